/*
 * Drives Facebook requests as a per-frame state machine built on the Prime31 plugin, with progress
 * kept in static fields and in New_ResultLogger.gFBLoginStatus. FacebookLogin arms a request of a
 * given type and may start login. Update then moves the status on each frame through login,
 * publish permission and the requested action: a post, a profile or friend query, or a screenshot.
 * Plugin callbacks store their results in the same statics and set the status to 0 on success or
 * -1 on failure. Millisecond countdowns end stuck steps, in some cases by logging out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

[Serializable]
public class FBF : MonoBehaviour
{
	[NonSerialized] public static FacebookAndroid FacebookAccess;
	/// <summary>
	/// Request kind: 1 profile id, 2 post, 3 profile id after a publish permission check, 4
	/// screenshot without login, 5 friends who have the app installed.
	/// </summary>
	[NonSerialized] public static int gFBType;
	[NonSerialized] public static int gFBPostStatus;
	[NonSerialized] public static int gFBGetIDStatus;
	[NonSerialized] public static int gFBCapScrStatus;
	[NonSerialized] public static int gFBGetFriendStatus;
	[NonSerialized] public static long gFBNoofFriend;
	/// <summary>
	/// Counts pause calls seen while a login or permission request is pending; the timeout
	/// countdown starts only once it reaches 2.
	/// </summary>
	[NonSerialized] public static int gFBLoginBox;
	/// <summary>
	/// Filled by FBGetFriendHandler from index 1 on; element 0 stays null.
	/// </summary>
	[NonSerialized] public static string[] gFBFriendID = new string[0] { };
	[NonSerialized] public static string[] gFBFriendName = new string[0] { };
	[NonSerialized] public static string[] gFBFriendInstalled = new string[0] { };
	/// <summary>
	/// PNG bytes of the last screenshot, read once the capture file exists.
	/// </summary>
	[NonSerialized] public static byte[] gFBbytes;
	[NonSerialized] public static bool gFBDisplayMsgBox;

	[NonSerialized] public static string gFBPostMsg = string.Empty;
	[NonSerialized] public static string gFBPostLink = string.Empty;
	[NonSerialized] public static string gFBPostLinkName = string.Empty;
	[NonSerialized] public static string gFBPostLinkToImage = string.Empty;
	[NonSerialized] public static string gFBPostCaption = string.Empty;

	/// <summary>
	/// Milliseconds left before the current waiting step gives up; each waiting step resets it, and
	/// the frame time is subtracted while it waits.
	/// </summary>
	[NonSerialized] public static float	gFBTimeoutInterval	= 2500;
	[NonSerialized] public static string gFBMeID			= string.Empty;
	[NonSerialized] public static string gFBMeName		= string.Empty;
	[NonSerialized] public static string gFBMeEmail		= string.Empty;

	public string[] permissions = new string[1];
	public string lDataPath = string.Empty;
	/// <summary>
	/// Milliseconds since the screenshot was requested.
	/// </summary>
	public float lCaptureInterval;
	public float lTimeElapsed;

	[NonSerialized] public static string[] gPerm = new string[2];
	[NonSerialized] public static string gWinError = string.Empty;

	/// <summary>
	/// Does nothing unless the status is 0, so a request in progress is never restarted. Type 4,
	/// and calls with lLogin false, skip login and go straight to the action step (status 4).
	/// Otherwise login starts, and status 1 waits with a 2500 ms timeout.
	/// </summary>
	public static void FacebookLogin(int lType, bool lDisplayMsgBox, bool lLogin)
	{
		if (New_ResultLogger.gFBLoginStatus == 0) {
			gFBType 			= lType;
			gFBDisplayMsgBox	= lDisplayMsgBox;
			gFBLoginBox			= 0;
			gFBPostStatus		= 0;
			// Id and friend queries start at 1, so Update sends them on its first pass through
			// status 4.
			gFBGetIDStatus		= 1;
			gFBCapScrStatus		= 0;
			gFBGetFriendStatus	= 1;
			if (gFBType == 4) {
				New_ResultLogger.gFBLoginStatus = 4;
			} else if (lLogin) {
				New_ResultLogger.gFBLoginStatus = 1;
				FacebookAndroid.login();
				Debug.Log("FacebookAccess.login()");
				gFBTimeoutInterval = 2500;
			} else {
				New_ResultLogger.gFBLoginStatus = 4;
			}
		}
	}

	public virtual void Update()
	{
		// Frame time in ms. At 60 fps this is about 16.7, so a 2500 ms timeout lasts roughly 150
		// frames once it is running.
		lTimeElapsed = Time.deltaTime * 1000;
		if (New_ResultLogger.gFBLoginStatus == 1) {
			// The countdown only runs after OnApplicationPause has counted two calls while this
			// step waits.
			if (gFBLoginBox >= 2) {
				FBTimeoutLogout();
			}
		} else if (New_ResultLogger.gFBLoginStatus == 2) {
			// Type 1 needs no publishing and goes straight to the action. Other types request
			// publish_actions unless the session already has it, then wait in status 3.
			if (gFBType == 1) {
				New_ResultLogger.gFBLoginStatus = 4;
			} else {
				List<System.Object> Perms = FacebookAndroid.getSessionPermissions();
				bool lPermCheck = false;
				foreach (string lS1 in Perms) {
					if (lS1 == "publish_actions") {
						lPermCheck = true;
						break;
					}
				}
				if (lPermCheck == false) {
					permissions[0] = "publish_actions";
					FacebookAndroid.loginWithPublishPermissions (permissions);
					New_ResultLogger.gFBLoginStatus = 3;
					gFBLoginBox = 0;
					gFBTimeoutInterval = 2500;
				} else {
					New_ResultLogger.gFBLoginStatus = 4;
				}
			}
		} else if (New_ResultLogger.gFBLoginStatus == 3) {
			if (gFBLoginBox >= 2) {
				FBTimeoutLogout();
			}
		} else if (New_ResultLogger.gFBLoginStatus == 4) {
			if (gFBType == 2) {
				// Going from 0 to 1 only delays the post by one frame. The post is sent on the
				// next frame, then waits up to 20000 ms for FBPostImageHandler.
				if (gFBPostStatus == 0) {
					gFBPostStatus = 1;
				} else if (gFBPostStatus == 1) {
					Facebook.instance.postMessageWithLinkAndLinkToImage (gFBPostMsg, gFBPostLink, gFBPostLinkName, gFBPostLinkToImage, gFBPostCaption, FBPostImageHandler);
					gFBPostStatus = 2;
					gFBTimeoutInterval = 20000;
				} else if (gFBPostStatus == 2) {
					// Still waiting: FBTimeoutLogout counts down and fails the request once the
					// time is used up.
					FBTimeoutLogout ();
				} else if (gFBPostStatus == 3) {
					New_ResultLogger.gFBLoginStatus = 0;
				} else if (gFBPostStatus == 4) {
					New_ResultLogger.gFBLoginStatus = -1;
				}
			}
			if (gFBType == 1 || gFBType == 3) {
				Debug.Log ("gFBGetIDStatus=" + gFBGetIDStatus);
				if (gFBGetIDStatus == 1) {
					// The old id and name are cleared, so a reply without an id counts as a
					// failure. The reply may take up to 15000 ms.
					gFBMeID = string.Empty;
					gFBMeName = string.Empty;
					Debug.Log ("Facebook.instance.graphRequest");
					Facebook.instance.graphRequest ("me?fields=id,name", FBGetIDHandler);
					gFBGetIDStatus = 2;
					gFBTimeoutInterval = 15000;
				} else if (gFBGetIDStatus == 2) {
					gFBTimeoutInterval -= lTimeElapsed;
					if (gFBTimeoutInterval <= 0) {
						gFBGetIDStatus = 4;
						New_ResultLogger.gFBLoginStatus = -1;
					}
				} else if (gFBGetIDStatus == 3) {
					New_ResultLogger.gFBLoginStatus = 0;
				} else if (gFBGetIDStatus == 4) {
					New_ResultLogger.gFBLoginStatus = -1;
				}
			}
			if (gFBType == 4) {
				if (gFBCapScrStatus == 0) {
					lDataPath = Application.persistentDataPath + "/TempScrShot.png";
					// An old file is deleted first, so the existence check below can only find the
					// new capture.
					if (System.IO.File.Exists(lDataPath)) {
						System.IO.File.Delete(lDataPath);
					} 
					Application.CaptureScreenshot ("TempScrShot.png");
					gFBCapScrStatus = 1;
					lCaptureInterval = 0;
				} else if (gFBCapScrStatus == 1) {
					// Waits at least 1000 ms before looking for the file and fails at 5000 ms. For
					// example, a file that appears at 1200 ms is read on that frame; if it is
					// still absent at 5000 ms, the status becomes -1.
					lCaptureInterval += lTimeElapsed;
					if (lCaptureInterval >= 5000) {
						gFBCapScrStatus = 3;
						New_ResultLogger.gFBLoginStatus = -1;
					} else if (lCaptureInterval >= 1000) {
						if (System.IO.File.Exists(lDataPath)) {
							gFBbytes = System.IO.File.ReadAllBytes (lDataPath);
							gFBCapScrStatus = 2;
							New_ResultLogger.gFBLoginStatus = 0;
						}
					} 
				}
			}
			if (gFBType == 5) {
				// Same timeout pattern as the id query: FBGetFriendHandler has 15000 ms to answer.
				if (gFBGetFriendStatus == 1) {
					Facebook.instance.graphRequest ("me/friends?fields=id,installed", FBGetFriendHandler);
					gFBGetFriendStatus = 2;
					gFBTimeoutInterval = 15000;
				} else if (gFBGetFriendStatus == 2) {
					gFBTimeoutInterval -= lTimeElapsed;
					if (gFBTimeoutInterval <= 0) {
						gFBGetFriendStatus = 4;
						New_ResultLogger.gFBLoginStatus = -1;
					}
				} else if (gFBGetFriendStatus == 3) {
					New_ResultLogger.gFBLoginStatus = 0;
				} else if (gFBGetFriendStatus == 4) {
					New_ResultLogger.gFBLoginStatus = -1;
				}
			}
		}
	}

	public static void FacebookInit(string lAppID)
	{
		FacebookAndroid.init(false);
	}

	public static void FacebookLogout()
	{
		FacebookAndroid.logout ();
	}
		
	/// <summary>
	/// Callback for the post; a null error means success. It sets the final status itself, so
	/// Update sees 0 or -1 directly.
	/// </summary>
	public virtual void FBPostImageHandler(string error, object result)
	{
		if (error == null) {
			gFBPostStatus = 3;
			Debug.Log ("Post Image Success");
			New_ResultLogger.gFBLoginStatus = 0;
		} else {
			gFBPostStatus = 4;
			Debug.Log ("FBPostImageHandler=" + error);
			New_ResultLogger.gFBLoginStatus = -1;
		}
	}

	public virtual void FBGetIDHandler(string error, object result)
	{
		Debug.Log ("FBGetIDHandler" + error);
		if (error == null) {
			Debug.Log ("FBGetIDHandler no error");
			New_ResultLogger.logObject(result);
			string lDataX = string.Empty;
			// logObject leaves the reply as text in gRLStr. The loop takes one ~-separated token
			// at a time; when the token is the key id or name, the next token is its value. Other
			// tokens are skipped.
			while (PubF.inStr(New_ResultLogger.gRLStr, "~") > 0) {
				RunV.gGDArr = PubF.getData(New_ResultLogger.gRLStr, "~");
				New_ResultLogger.gRLStr = RunV.gGDArr[1];
				lDataX = RunV.gGDArr[0];
				if (lDataX == "id") {
					RunV.gGDArr = PubF.getData(New_ResultLogger.gRLStr, "~");
					New_ResultLogger.gRLStr = RunV.gGDArr[1];
					gFBMeID = RunV.gGDArr[0];
				} else if (lDataX == "name") {
					RunV.gGDArr = PubF.getData(New_ResultLogger.gRLStr, "~");
					New_ResultLogger.gRLStr = RunV.gGDArr[1];
					gFBMeName = RunV.gGDArr[0];
				}
			}
			Debug.Log ("gRLStr=" + New_ResultLogger.gRLStr +  " / " + gFBMeID + " / " + gFBMeName);
			// Success needs a non-empty id; the name may be empty.
			if (gFBMeID == string.Empty) {
				New_ResultLogger.gFBLoginStatus = -1;
				gFBGetIDStatus = 4;
			} else {
				New_ResultLogger.gFBLoginStatus = 0;
				gFBGetIDStatus = 3;
			}
		} else {
			Debug.Log ("FBGetIDHandler error");
			if (error == string.Empty) {
				Debug.Log ("error=empty");
			}
			New_ResultLogger.gFBLoginStatus = -1;
			gFBGetIDStatus = 4;
		}
	}

	/// <summary>
	/// Works in two passes. First every friend is read into 1-based arrays sized from gRLCount.
	/// Then only friends whose installed value is the text True are copied into gFBFriendID.
	/// </summary>
	public virtual void FBGetFriendHandler(string error, object result)
	{
		long lCount;
		string[] gFBFriendID1;
		string[] gFBFriendInstalled1;
		long i;
		int x = 0;
		string lDataX = string.Empty;
		long gFBFriend;

		Debug.Log ("FBGetFriendHandler" + error);
		if (error == null) {
			New_ResultLogger.logObject(result);
			Debug.Log ("gRLCount=" + New_ResultLogger.gRLCount);
			Debug.Log ("gRLStr=" + New_ResultLogger.gRLStr);
			if (New_ResultLogger.gRLCount > 0) {
				lCount = New_ResultLogger.gRLCount;
				gFBFriendID1 		= new string[lCount + 1];
				gFBFriendInstalled1 = new string[lCount + 1];
				while (PubF.inStr(New_ResultLogger.gRLStr, "~") > 0) {
					RunV.gGDArr = PubF.getData(New_ResultLogger.gRLStr, "~");
					New_ResultLogger.gRLStr = RunV.gGDArr[1];
					lDataX = RunV.gGDArr[0];
					if (lDataX == "id") {
						x++;
						RunV.gGDArr = PubF.getData(New_ResultLogger.gRLStr, "~");
						New_ResultLogger.gRLStr = RunV.gGDArr[1];
						gFBFriendID1[x] = RunV.gGDArr[0];
					} else if (lDataX == "installed") {
						RunV.gGDArr = PubF.getData(New_ResultLogger.gRLStr, "~");
						New_ResultLogger.gRLStr = RunV.gGDArr[1];
						// Each installed value pairs with the most recent id, because x only
						// advances on an id token.
						gFBFriendInstalled1[x] = RunV.gGDArr[0];
					}
				}
				x = 0;
				// For example, three friends whose installed values are True, absent and True give
				// gFBFriendID as [null, first id, third id] and gFBNoofFriend 2.
				for (i = 1; i < gFBFriendID1.Length; i++) {
					if (gFBFriendInstalled1[i] == "True") {
						x++;
					}
				}
				gFBFriendID = new string[x + 1];
				gFBFriendName = new string[x + 1];
				gFBFriend = 0;
				for (i = 1; i < gFBFriendID1.Length; i++) {
					if (gFBFriendInstalled1[i] == "True") {
						gFBFriend ++;
						gFBFriendID[gFBFriend] = gFBFriendID1[i];
						Debug.Log ("OK" + gFBFriendID[gFBFriend]);
					}
				}
				gFBNoofFriend = x;
				Debug.Log ("OK" + gFBNoofFriend);
			}
			// A reply with a count of zero still ends in success and leaves the earlier friend
			// arrays unchanged.
			New_ResultLogger.gFBLoginStatus = 0;
			gFBGetFriendStatus = 3;
		} else {
			New_ResultLogger.gFBLoginStatus = -1;
			gFBGetFriendStatus = 4;
		}
	}


	public virtual void FBTimeoutLogout()
	{
		// Each call subtracts one frame's time; at zero it logs out and fails the request with -1.
		gFBTimeoutInterval -= lTimeElapsed;
		if (gFBTimeoutInterval <= 0) {
			FacebookAndroid.logout ();
			if (New_ResultLogger.gFBLoginStatus == 4 && gFBPostStatus == 2) {
				New_ResultLogger.gFBLoginStatus = -1;//not alllow Post feed / time out
			} else {
				New_ResultLogger.gFBLoginStatus = -1;//post feed, card etc. Not Found. If open + close biz window, simply treat as not found
			}
			Debug.Log ("FBTimeoutLogout=" + New_ResultLogger.gFBLoginStatus);
		} 
	}

	//WP8
	public static void FBWP8_LoginHandler(string lToken, object error)
	{
		// Appends to gWinError instead of replacing it. On success it jumps to the action step
		// (status 4).
		if (error == null) {
			gWinError = gWinError + "No Error";
			New_ResultLogger.gFBLoginStatus = 4;
		} else {
			gWinError = gWinError + error.ToString();
			New_ResultLogger.gFBLoginStatus = -1;
		}
	}

	public virtual void OnApplicationPause()
	{
		Debug.Log ("OnApplicationPause");
		// Counts pauses only while waiting in status 1 or 3, and never for type 1.
		if (gFBType != 1) { 
			if (New_ResultLogger.gFBLoginStatus == 1 || New_ResultLogger.gFBLoginStatus == 3) {
				gFBLoginBox++;
				Debug.Log ("gFBLoginBox=true=" + gFBLoginBox);
			}
		}
	}
}
