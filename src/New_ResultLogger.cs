using System.Collections;
using System.Globalization;
using Prime31;

/// <summary>
/// Keeps the social sign-in status FBF steps through, and the flattened result its handlers read.
/// gFBLoginStatus: 0 idle or last step ok, 1 waiting for login, 2 session open, 3 waiting for the
/// publish permission, 4 request running, -1 failed (the caller resets it to 0).
/// </summary>
public static class New_ResultLogger
{
	public static int gFBLoginStatus;
	public static string gRLStr = string.Empty;
	public static int gRLCount;

	/// <summary>
	/// The session listener is hooked the first time the status is touched, which is before
	/// FBF.FacebookLogin asks the service for a login.
	/// </summary>
	static New_ResultLogger()
	{
		FacebookAndroid.sessionOpenedEvent += SessionOpened;
		FacebookAndroid.loginFailedEvent += LoginFailed;
	}

	/// <summary>
	/// Login done or publish permission granted: FBF's next Update goes on from state 2.
	/// </summary>
	static void SessionOpened()
	{
		if (gFBLoginStatus == 1 || gFBLoginStatus == 3) {
			gFBLoginStatus = 2;
		}
	}

	/// <summary>
	/// Login or permission refused. Only a pending wait fails, so a late event cannot overwrite a
	/// status the game has already reset.
	/// </summary>
	static void LoginFailed(string error)
	{
		if (gFBLoginStatus == 1 || gFBLoginStatus == 3) {
			gFBLoginStatus = -1;
		}
	}

	/// <summary>
	/// Flattens a sign-in result into gRLStr as key~value~ in document order, walking dictionaries
	/// and lists; gRLCount is the number of list elements seen (the friend count for a friend list,
	/// 0 for "me"). An empty or null value is left out with its key, since an empty token stops
	/// FBF's token loop.
	/// </summary>
	public static void logObject(object result)
	{
		gRLStr = string.Empty;
		gRLCount = 0;
		LogValue(result);
	}

	static void LogValue(object lValue)
	{
		if (lValue is IDictionary) {
			foreach (DictionaryEntry lEntry in (IDictionary)lValue) {
				if (lEntry.Value == null || lEntry.Value as string == string.Empty) continue;
				gRLStr = gRLStr + lEntry.Key + "~";
				LogValue(lEntry.Value);
			}
		} else if (lValue is IList) {
			foreach (object lItem in (IList)lValue) {
				gRLCount++;
				LogValue(lItem);
			}
		} else if (lValue != null && lValue as string != string.Empty) {
			gRLStr = gRLStr + System.Convert.ToString(lValue, CultureInfo.InvariantCulture) + "~";
		}
	}
}
