// Plain stand-in of the social sign-in service, not the real SDK: one local user read from a
// small file, replies and session events delivered from a per-frame pump.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Prime31
{
	/// <summary>
	/// The pump and the local user file. The host calls Tick once per frame; everything the
	/// service answers is queued and delivered there, so it reaches the game on a later frame.
	/// </summary>
	public static class SignInService
	{
		/// <summary>Names the local user file; unset, signin_user.json beside the program is used.</summary>
		public const string UserFileVariable = "SIGNIN_USER_FILE";

		static readonly Queue<Action> sPending = new Queue<Action>();

		/// <summary>
		/// Delivers what was queued before this call. Anything queued while delivering (a request made
		/// by a handler) waits for the next frame.
		/// </summary>
		public static void Tick()
		{
			int lCount = sPending.Count;
			for (int i = 0; i < lCount; i++) {
				sPending.Dequeue()();
			}
		}

		internal static void Post(Action lAction)
		{
			sPending.Enqueue(lAction);
		}

		internal static string UserFilePath()
		{
			string lPath = Environment.GetEnvironmentVariable(UserFileVariable);
			if (string.IsNullOrEmpty(lPath)) {
				lPath = Path.Combine(AppContext.BaseDirectory, "signin_user.json");
			}
			return lPath;
		}

		/// <summary>The local user, or null when the file is missing, unreadable or has no id.</summary>
		internal static LocalUser LoadUser()
		{
			string lPath = UserFilePath();
			if (!File.Exists(lPath)) return null;
			LocalUser lUser;
			try {
				lUser = JsonSerializer.Deserialize<LocalUser>(File.ReadAllText(lPath), new JsonSerializerOptions { IncludeFields = true });
			} catch (JsonException) {
				return null;
			}
			if (lUser == null || string.IsNullOrEmpty(lUser.id)) return null;
			if (lUser.friends == null) lUser.friends = new List<LocalFriend>();
			return lUser;
		}
	}

	internal class LocalUser
	{
		public string id;
		public string name;
		public List<LocalFriend> friends;
	}

	internal class LocalFriend
	{
		public string id;
		public bool installed;
	}
}
