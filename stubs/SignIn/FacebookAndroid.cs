// Plain stand-in of the social sign-in service, not the real SDK: the session of the one local
// user, and the events that tell the game the session opened or sign-in failed.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public class FacebookAndroid
	{
		/// <summary>Login finished, or the asked permissions were granted (the session is reopened with them).</summary>
		public static event Action sessionOpenedEvent;
		/// <summary>Login or permission request failed; the argument says why.</summary>
		public static event Action<string> loginFailedEvent;

		// The signed-in user, null when signed out.
		internal static LocalUser gUser;
		static readonly List<object> sPermissions = new List<object>();

		public static void init(bool lLog)
		{
		}

		public static void login()
		{
			SignInService.Post(() => Open(new string[0]));
		}

		public static void loginWithPublishPermissions(string[] lPermissions)
		{
			SignInService.Post(() => Open(lPermissions));
		}

		public static void logout()
		{
			gUser = null;
			sPermissions.Clear();
		}

		public static List<object> getSessionPermissions()
		{
			return new List<object>(sPermissions);
		}

		static void Open(string[] lPermissions)
		{
			if (gUser == null) {
				gUser = SignInService.LoadUser();
				if (gUser == null) {
					if (loginFailedEvent != null) loginFailedEvent("no local user in " + SignInService.UserFilePath());
					return;
				}
				sPermissions.Add("public_profile");
				sPermissions.Add("user_friends");
			}
			foreach (string lPerm in lPermissions) {
				if (!sPermissions.Contains(lPerm)) sPermissions.Add(lPerm);
			}
			if (sessionOpenedEvent != null) sessionOpenedEvent();
		}
	}
}
