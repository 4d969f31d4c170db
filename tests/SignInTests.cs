using System;
using System.Collections.Generic;
using System.IO;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>
/// The sign-in state machine as FBF steps it, with the sign-in stand-in answering on the next
/// frame, and the flattening rules of New_ResultLogger.logObject.
/// </summary>
public class SignInTests : IDisposable
{
	readonly string lUserFile;
	readonly FBF lFBF = new FBF();

	public SignInTests()
	{
		// A GUID in the name gives each test its own user file, so tests never share or delete
		// each other's file.
		lUserFile = Path.Combine(Path.GetTempPath(), "signin_user_" + Guid.NewGuid().ToString("N") + ".json");
		// Two of the three friends are installed, which is why the friends test expects exactly
		// 502 and 504.
		File.WriteAllText(lUserFile, "{\"id\":\"501\",\"name\":\"Ann Lee\",\"friends\":["
			+ "{\"id\":\"502\",\"installed\":true},{\"id\":\"503\",\"installed\":false},{\"id\":\"504\",\"installed\":true}]}");
		Environment.SetEnvironmentVariable(SignInService.UserFileVariable, lUserFile);
		New_ResultLogger.gFBLoginStatus = 0;
		FacebookAndroid.logout();
		// Anything an earlier test left queued is delivered now, into the idle status.
		SignInService.Tick();
		SignInService.Tick();
	}

	public void Dispose()
	{
		// Clearing the variable and logging out with status 0 leaves the next test, in any class,
		// idle and without a user file.
		Environment.SetEnvironmentVariable(SignInService.UserFileVariable, null);
		File.Delete(lUserFile);
		FacebookAndroid.logout();
		New_ResultLogger.gFBLoginStatus = 0;
	}

	/// <summary>
	/// Runs frames as the host does (the pump, then FBF.Update) until the status settles at 0 or -1,
	/// and returns every status seen, in order, without repeats.
	/// </summary>
	List<int> RunFrames()
	{
		// The list is seeded with the status FacebookLogin has already set, so the first entry is
		// the starting state (1 for mode 3, 4 for modes 5 and 2).
		List<int> lSeen = new List<int> { New_ResultLogger.gFBLoginStatus };
		// The loop is capped at 100 frames; if the status never settles, the partial list comes
		// back and the test's equality check fails.
		for (int i = 0; i < 100; i++) {
			SignInService.Tick();
			// Noting after both Tick and Update records a status set by either half of the frame.
			Note(lSeen);
			lFBF.Update();
			Note(lSeen);
			if (New_ResultLogger.gFBLoginStatus == 0 || New_ResultLogger.gFBLoginStatus == -1) break;
		}
		return lSeen;
	}

	static void Note(List<int> lSeen)
	{
		// Only a change is added, so a status held for several frames appears once, but a return
		// to an earlier value is kept, as with 2, 3, 2 in the login test.
		if (lSeen[lSeen.Count - 1] != New_ResultLogger.gFBLoginStatus) lSeen.Add(New_ResultLogger.gFBLoginStatus);
	}

	[Fact]
	public void LoginAsksPublishPermissionThenReadsMe()
	{
		FBF.FacebookLogin(3, false, true);
		Assert.Equal(new List<int> { 1, 2, 3, 2, 4, 0 }, RunFrames());
		Assert.Equal("501", FBF.gFBMeID);
		Assert.Equal("Ann Lee", FBF.gFBMeName);
	}

	[Fact]
	public void LoginThenFriendsKeepsOnlyInstalledFriends()
	{
		FBF.FacebookLogin(3, false, true);
		RunFrames();
		// As RaceCard.getFacebookFriendList does once the login status is back at 0.
		FBF.FacebookLogin(5, false, false);
		// A session already exists, so the friends request starts at 4 with no permission steps.
		Assert.Equal(new List<int> { 4, 0 }, RunFrames());
		Assert.Equal(2, FBF.gFBNoofFriend);
		Assert.Equal("502", FBF.gFBFriendID[1]);
		Assert.Equal("504", FBF.gFBFriendID[2]);
	}

	[Fact]
	public void LoginWithoutLocalUserFails()
	{
		Environment.SetEnvironmentVariable(SignInService.UserFileVariable, lUserFile + ".missing");
		FBF.FacebookLogin(3, false, true);
		Assert.Equal(new List<int> { 1, -1 }, RunFrames());
	}

	[Fact]
	public void FriendsWithoutSessionFail()
	{
		FBF.FacebookLogin(5, false, false);
		// The constructor logged out, so a friends request with no login ends at -1.
		Assert.Equal(new List<int> { 4, -1 }, RunFrames());
	}

	[Fact]
	public void PostAfterLoginIsAppendedToThePostsFile()
	{
		FBF.FacebookLogin(3, false, true);
		RunFrames();
		// The GUID makes the message unique, so the Contains check can only match this test's post
		// in the appended file.
		FBF.gFBPostMsg = "Race 3 tip " + Guid.NewGuid().ToString("N");
		FBF.FacebookLogin(2, false, false);
		Assert.Equal(new List<int> { 4, 0 }, RunFrames());
		Assert.Contains(FBF.gFBPostMsg, File.ReadAllText(Path.Combine(Application.persistentDataPath, "SignInPosts.txt")));
	}

	[Fact]
	public void LogObjectFlattensKeysAndValuesInOrder()
	{
		Dictionary<string, object> lMe = new Dictionary<string, object>();
		lMe["id"] = "501";
		lMe["name"] = "Ann Lee";
		New_ResultLogger.logObject(lMe);
		// Each key and value is followed by "~", the last one included, and a dictionary with no
		// list leaves the count at 0.
		Assert.Equal("id~501~name~Ann Lee~", New_ResultLogger.gRLStr);
		Assert.Equal(0, New_ResultLogger.gRLCount);
	}

	[Fact]
	public void LogObjectWalksListsAndCountsTheirElements()
	{
		List<object> lData = new List<object>();
		foreach (bool lInstalled in new[] { true, false }) {
			Dictionary<string, object> lItem = new Dictionary<string, object>();
			lItem["id"] = lInstalled ? "11" : "12";
			lItem["installed"] = lInstalled;
			lData.Add(lItem);
		}
		Dictionary<string, object> lReply = new Dictionary<string, object>();
		lReply["data"] = lData;
		New_ResultLogger.logObject(lReply);
		// The list's key is written once, each element's pairs follow in order, bools appear as
		// True and False, and the count is the two elements.
		Assert.Equal("data~id~11~installed~True~id~12~installed~False~", New_ResultLogger.gRLStr);
		Assert.Equal(2, New_ResultLogger.gRLCount);
	}

	[Fact]
	public void LogObjectWritesScalarsInvariantAndResetsEachCall()
	{
		New_ResultLogger.logObject(new List<object> { 1.5, 7L, "a" });
		New_ResultLogger.logObject(2.25);
		// Only the second call's scalar is left, written with a dot, and its count is 0 even
		// though the first call held three list elements.
		Assert.Equal("2.25~", New_ResultLogger.gRLStr);
		Assert.Equal(0, New_ResultLogger.gRLCount);
	}

	[Fact]
	public void LogObjectLeavesOutEmptyValuesWithTheirKeys()
	{
		Dictionary<string, object> lMe = new Dictionary<string, object>();
		lMe["email"] = string.Empty;
		lMe["id"] = "501";
		lMe["link"] = null;
		lMe["name"] = "Ann Lee";
		New_ResultLogger.logObject(lMe);
		// Both the empty string and the null value are dropped along with their keys.
		Assert.Equal("id~501~name~Ann Lee~", New_ResultLogger.gRLStr);
	}
}
