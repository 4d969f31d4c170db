// Plain stand-in of the social sign-in service, not the real SDK: graph requests answered from
// the local user file, posts appended to a file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Prime31
{
	public class Facebook
	{
		public static Facebook instance = new Facebook();

		public void graphRequest(string path, Action<string, object> completionHandler)
		{
			SignInService.Post(() => Answer(path, completionHandler));
		}

		public void postMessageWithLinkAndLinkToImage(string message, string link, string linkName, string linkToImage, string caption, Action<string, object> completionHandler)
		{
			SignInService.Post(() => Publish(message, link, linkName, linkToImage, caption, completionHandler));
		}

		static void Answer(string lPath, Action<string, object> lHandler)
		{
			LocalUser lUser = FacebookAndroid.gUser;
			if (lUser == null) {
				lHandler("not signed in", null);
			} else if (lPath == "me?fields=id,name") {
				Dictionary<string, object> lMe = new Dictionary<string, object>();
				lMe["id"] = lUser.id;
				lMe["name"] = lUser.name;
				lHandler(null, lMe);
			} else if (lPath == "me/friends?fields=id,installed") {
				List<object> lData = new List<object>();
				foreach (LocalFriend lFriend in lUser.friends) {
					Dictionary<string, object> lItem = new Dictionary<string, object>();
					lItem["id"] = lFriend.id;
					lItem["installed"] = lFriend.installed;
					lData.Add(lItem);
				}
				Dictionary<string, object> lReply = new Dictionary<string, object>();
				lReply["data"] = lData;
				lHandler(null, lReply);
			} else {
				lHandler("unsupported request " + lPath, null);
			}
		}

		static void Publish(string lMessage, string lLink, string lLinkName, string lLinkToImage, string lCaption, Action<string, object> lHandler)
		{
			LocalUser lUser = FacebookAndroid.gUser;
			if (lUser == null || !FacebookAndroid.getSessionPermissions().Contains("publish_actions")) {
				lHandler("no publish permission", null);
				return;
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.AppendAllText(Path.Combine(Application.persistentDataPath, "SignInPosts.txt"),
				"post by " + lUser.id + " (" + lUser.name + ")\n" + lMessage + "\nlink: " + lLink + "\nlink name: " + lLinkName
				+ "\nimage: " + lLinkToImage + "\ncaption: " + lCaption + "\n\n");
			lHandler(null, null);
		}
	}
}
