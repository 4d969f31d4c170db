using System;
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>
/// The race-card scene as the start joins it (StartUp's Racing or Tutorial mode, clicks at the
/// 960x640 layout, the game-server stand-in in-process on 127.0.0.2), then the rules under its jobs:
/// edits and undo, the tip strings, and the client's reading of the F01, U01 and C01 replies.
/// </summary>
public class RaceCardTests : SceneTest
{
	/// <summary>
	/// A random name per test instance, so each test gets its own user file; the constructor fills
	/// it and Dispose deletes it.
	/// </summary>
	readonly string lUserFile = Path.Combine(Path.GetTempPath(), "signin_user_" + Path.GetRandomFileName() + ".json");

	public RaceCardTests() : base("127.0.0.2", 1, "racecard")
	{
		// User 501 has three friends, and only 502 and 504 have installed set, so the social test
		// expects the IDs 501, 502 and 504 after sign-in, with 503 left out.
		File.WriteAllText(lUserFile, "{\"id\":\"501\",\"name\":\"Ann Lee\",\"friends\":["
			+ "{\"id\":\"502\",\"installed\":true},{\"id\":\"503\",\"installed\":false},{\"id\":\"504\",\"installed\":true}]}");
		Environment.SetEnvironmentVariable(SignInService.UserFileVariable, lUserFile);
		// These statics outlive a test. An empty check time reads as already reached, so the first
		// version check can start at once.
		RaceCard.gDisplayErrMsg = false;
		RaceCard.gCheckVersionDateTime = string.Empty;
		RaceCard.gNeverStopCheckVersion = false;
		RaceCard.lFBRefreshTime = string.Empty;
		RaceCard.ClearUndoList();
		New_ResultLogger.gFBLoginStatus = 0;
		FacebookAndroid.logout();
		FBF.gFBFriendID = new string[0];
		FBF.gFBFriendName = new string[0];
	}

	public override void Dispose()
	{
		base.Dispose();
		// File.Delete does not throw when the file is already gone, as it is after
		// SocialTabSignInWithNoLocalUserGivesMessage2.
		File.Delete(lUserFile);
		StartupF.gFBStatus = 0;
		New_ResultLogger.gFBLoginStatus = 0;
		FacebookAndroid.logout();
	}

	/// <summary>
	/// Valid only once the RaceCard scene runs; it takes the first RaceCard among the host's
	/// scripts.
	/// </summary>
	static RaceCard Card() { return EngineHost.Scripts.OfType<RaceCard>().First(); }

	/// <summary>
	/// Reads the [race, runner] table for the current race, so runner numbers start at 1.
	/// </summary>
	static int Ability(int horse) { return StartupF.gSRunAbility[RunV.gRacNo, horse]; }

	/// <summary>Racing mode (race 1) or Tutorial mode (the practice race), past the how-to-play overlay.</summary>
	void Enter(bool racing, bool closeHints = true)
	{
		// With this cleared the tutorial does not start; TutorialStepsRunThroughTheCard taps the
		// same button without clearing it and lands on step 2.
		StartupF.gShowHowToPlay = 0;
		Tap(481, racing ? 177 : 403);
		Assert.Equal("RaceCard", lHost.Scene);
		lHost.Frames(31);
		// Screen 9 is the input-hints overlay, and this tap returns the card to screen 1;
		// InputHintsDontShowAgainIsSaved passes false to see the overlay.
		if (closeHints && RaceCard.gRaceCardScreen == 9) Tap(478, 280);
	}

	/// <summary>Taps runner <paramref name="horse"/>'s cell in a column, then a value of the pop-up that opens.</summary>
	void Edit(float cellX, int horse, float popX, float popY)
	{
		// Rows start at y 127 and are 38 apart, so runner 4's cell is at 127 + 3 * 38 = 241.
		Tap(cellX, 127 + (horse - 1) * 38);
		Tap(popX, popY);
	}

	[Fact]
	public void RacePickerShowsTheCardOfEachRace()
	{
		Serve(Data("racecard.txt"));
		StartMenu(true);
		Enter(true);
		Assert.True(Drawn("Race 1, Class 4, 1200M"));
		Assert.True(Drawn("Harbour Breeze"));
		// Opens the race picker; the next tap chooses race 2.
		Tap(534, 42);
		Assert.True(Drawn("SelectRace_box"));
		Tap(775, 152);
		Assert.Equal(2, RunV.gRacNo);
		Assert.True(Drawn("Race 2, Class 3, 1400M"));
		Assert.True(Drawn("Tai Mo Shan"));
	}

	[Fact]
	public void InputHintsDontShowAgainIsSaved()
	{
		Serve(Data("racecard.txt"));
		StartMenu(true);
		Enter(true, false);
		Assert.True(Drawn("pulsing_effect_box_ENG"));
		Tap(133, 476);
		Assert.True(Drawn("pulsing_effect_click"));
		Tap(478, 280);
		Assert.Equal(1, RaceCard.gRaceCardScreen);
		PlayerPrefs.Reload();
		Assert.Equal(1, PlayerPrefs.GetInt("InputHints"));
		Tap(534, 42);
		Tap(775, 152);
		// The saved InputHints flag keeps the overlay from coming back after the race change.
		Assert.Equal(1, RaceCard.gRaceCardScreen);
	}

	[Fact]
	public void GridEditsOfARaceSelectAllClearAllAndUndo()
	{
		Serve(Data("racecard.txt"));
		StartMenu(true);
		Enter(true);
		// Columns by x: 612 ability, 681 minimum distance, 753 maximum distance, 822 condition,
		// 911 running method.
		Edit(612, 1, 716, 279);
		Assert.Equal(53, Ability(1));
		Edit(681, 2, 583, 450);
		Assert.Equal(1800, StartupF.gSRunMinDistance[1, 2]);
		Edit(753, 1, 849, 602);
		Assert.Equal(2400, StartupF.gSRunMaxDistance[1, 1]);
		Edit(822, 3, 909, 621);
		Assert.Equal("E", Card().getCondition(StartupF.gSRunCondition[1, 3]));
		Edit(911, 4, 796, 146);
		Assert.Equal(1, StartupF.gSRunRunningMethod[1, 4]);
		// After a grid edit the card counts as the player's own tip, number 2, the same value
		// SaveTips sets.
		Assert.Equal(2, RaceCard.gSelectTip);

		// Opens runner 1's ability pop-up, turns on select-all, then picks 51, which goes to all
		// twelve runners.
		Tap(612, 127);
		Tap(689, 42);
		Tap(716, 184);
		Assert.All(Enumerable.Range(1, 12), h => Assert.Equal(51, Ability(h)));
		// Pressing select-all again takes it to status 2, and a third press closes the pop-up.
		Tap(612, 127);
		Tap(689, 42);
		Assert.Equal(2, Card().lSelectAllButtonStatus);
		Tap(689, 42);
		Assert.False(Card().lSelAbilityPopMenu);

		// Six undos bring the index to 0 and every edit back to the card's own values, including
		// all twelve abilities set at once.
		for (int i = 0; i < 6; i++) Tap(763, 42);
		Assert.Equal(0, RaceCard.lUndoIndex);
		Assert.Equal(64, Ability(1));
		Assert.Equal(61, Ability(2));
		Assert.Equal(1400, StartupF.gSRunMinDistance[1, 2]);
		Assert.Equal(1600, StartupF.gSRunMaxDistance[1, 1]);
		Assert.Equal("A+", Card().getCondition(StartupF.gSRunCondition[1, 3]));
		Assert.Equal(4, StartupF.gSRunRunningMethod[1, 4]);
	}

	[Fact]
	public void PracticeRaceSwapsDrawsAndChangesWeightAndJockey()
	{
		StartMenu(false);
		Enter(false);
		Assert.Equal(0, RunV.gRacNo);
		Edit(329, 1, 407, 203);
		// Picking a draw swaps it with the runner that held it, so runner 6 ends with a draw
		// runner 1 gave up.
		Assert.Equal(3, StartupF.gSRunDraw[0, 1]);
		Assert.Equal(2, StartupF.gSRunDraw[0, 6]);
		Edit(384, 2, 456, 279);
		Assert.Equal(129, StartupF.gSRunHandWeight[0, 2]);
		Edit(492, 3, 665, 165);
		Assert.Equal(StartupF.gSelectJockeyEName[2], StartupF.gSRunJockeyEName[0, 3]);
		// One undo reverts only the latest change, the jockey.
		Tap(763, 42);
		Assert.Equal("B Prebble", StartupF.gSRunJockeyEName[0, 3]);
	}

	[Fact]
	public void PracticeCasesLoadTheirRunners()
	{
		StartMenu(false);
		Enter(false);
		// The practice cases are at y 547, with x 168, 479 and 790 for cases 1, 2 and 3.
		Tap(479, 547);
		Assert.Equal(2, StartupF.gSelectCase);
		Assert.True(Drawn("Lucky Nine"));
		Tap(790, 547);
		Assert.Equal(3, StartupF.gSelectCase);
		Assert.True(Drawn("W M Lai"));
		Tap(168, 547);
		Assert.Equal(1, StartupF.gSelectCase);
		Assert.True(Drawn("Turbo King"));
	}

	[Fact]
	public void SavedParametersAreListedAfterARestartAndLoadAndDelete()
	{
		Serve(Data("racecard.txt"));
		StartMenu(true);
		Enter(true);
		Edit(612, 1, 716, 279);
		// Save, confirm with yes, then leave the card.
		Tap(614, 42);
		Assert.True(Drawn("Save current setting?"));
		Tap(373, 408);
		Tap(914, 42);
		Assert.Equal("Startup", lHost.Scene);

		// Acts out a restart: the in-memory slot is emptied and the saved prefs are read again.
		StartupF.gUserInputRace[1, 1] = string.Empty;
		StartupF.gStartupFirstLoad = true;
		PlayerPrefs.Reload();
		// 512 is the card number, then runner 1's fields: "1001603" is minimum 1000, maximum 1600,
		// method 3, followed by ability 53 and condition 80.
		Assert.StartsWith("512~/1001603/53/80/1402002/", PlayerPrefs.GetString("UserInput_1"));
		StartMenu(true);
		Enter(true);
		// A saved setting is not applied on entry; the card shows the system tip until the entry
		// is loaded from the tips picker.
		Assert.Equal(64, Ability(1));
		Tap(380, 42);
		Tap(379, 134);
		Assert.True(Drawn(StartupF.gUserInputUpdateTime[1, 1]));
		Tap(386, 231);
		Assert.Equal(53, Ability(1));
		// Deleting the entry goes back to system tip 1 and empties the slot to "0~~~".
		Tap(545, 231);
		Assert.Equal(1, RaceCard.gSelectTip);
		Assert.StartsWith("0~~~", PlayerPrefs.GetString("UserInput_1"));
	}

	[Fact]
	public void DeletingTheOnlySavedEntryOnANewProfileFallsBackToTheSystemTips()
	{
		// A new process: no saved slot has been read.
		StartupF.gUserInputRace = new string[11, StartupF.lDownloadMaxRace + 1];
		Serve(Data("racecard.txt"));
		StartMenu(true);
		Enter(true);
		int lTipAbility = Ability(1);
		Edit(612, 1, 716, 279);
		Tap(614, 42);
		Tap(373, 408);
		Tap(380, 42);
		Tap(379, 134);
		Tap(545, 231);
		Assert.Equal(1, RaceCard.gSelectTip);
		Assert.Equal(lTipAbility, Ability(1));
	}

	[Fact]
	public void RunningMethodPopUpTagShowsTheHoveredEntrysStyle()
	{
		Serve(Data("racecard.txt"));
		StartMenu(true);
		Enter(true);
		// Opens runner 5's method pop-up; the pointer then rests on the entry that chose method 1
		// in the grid test, for 200 frames.
		Tap(911, 127 + 4 * 38);
		Event.current.mousePosition = new Vector2(796, 146);
		lHost.Frames(200);
		Assert.Equal(2, EngineHost.Drawn.Count(d => d.Text == "big_bar_style1"));
	}

	[Fact]
	public void LeavingWithUnsavedEditsAsksToSave()
	{
		Serve(Data("racecard.txt"));
		StartMenu(true);
		Enter(true);
		Edit(612, 1, 716, 279);
		Tap(914, 42);
		// Screen 5 asks whether to save; yes saves the edit and then leaves.
		Assert.Equal(5, RaceCard.gRaceCardScreen);
		Assert.True(Drawn("Save current setting?"));
		Tap(373, 408);
		Assert.Equal("Startup", lHost.Scene);
		Assert.StartsWith("512~/1001603/53/", PlayerPrefs.GetString("UserInput_1"));
	}

	[Fact]
	public void TipsPickerShowsSystemTipResultsOnTheirRowsAndDesktopSocialGivesMessage7()
	{
		// Tip 1 has nothing for race 2, so tips 2 and 3 are its rows 1 and 2.
		string[] lLines = Data("racecard.txt").Split('\n');
		for (int i = 0; i < lLines.Length; i++) {
			string[] f = lLines[i].Split('~');
			if (f[0] != "Tip") continue;
			// For a Tip line of tip 2, field 6 becomes "3-1-2" followed by its old value, the
			// result before the first slash that getResultFromTipStr reads; tip 1's field is
			// emptied.
			f[6] = f[1] == "1" ? "" : (f[1] == "2" ? "3-1-2" : "5-6-7") + f[6];
			lLines[i] = string.Join("~", f);
		}
		Serve(string.Join("\n", lLines));
		StartMenu(true);
		Enter(true);
		Tap(534, 42);
		Tap(775, 152);
		// Closes the input hints, which come back on the race change.
		Tap(478, 280);
		Tap(380, 42);
		// Screen 6 is the tips picker.
		Assert.Equal(6, RaceCard.gRaceCardScreen);
		Assert.Equal(new[] { "Speed Rating", "Track Expert" }, Card().lSysTipEName.Skip(1).Take(2));
		Assert.Equal(new[] { "3-1-2", "5-6-7" }, Card().lSysTipResult.Skip(1).Take(2));
		// Row 2 is Track Expert, which sets runner 1's ability to 80.
		Tap(418, 250);
		Assert.Equal(2, RaceCard.gCurTipLineNo);
		Assert.Equal(80, Ability(1));

		Tap(456, 134);
		Assert.Equal(7, Card().lMsgNo);
		Assert.True(Drawn("Facebook feature is only available on IOS and Android version"));
		// Dismisses message 7, then closes the picker, back to screen 1.
		Tap(708, 222);
		Tap(550, 619);
		Assert.Equal(1, RaceCard.gRaceCardScreen);
	}

	/// <summary>Racing mode on a phone, the tips picker's social tab.</summary>
	void SocialTab()
	{
		// Set before PlatformSetup and StartMenu, so the phone path is taken.
		Application.platform = RuntimePlatform.Android;
		PubF.PlatformSetup();
		StartMenu(true);
		Enter(true);
		Tap(380, 42);
		Tap(456, 134);
		Assert.Equal(3, RaceCard.gSelectTip);
		Assert.True(Drawn("TP_new_select03_FB_login_ENG"));
		Tap(420, 330);
	}

	[Fact]
	public void SocialTabSignsInShowsAFriendsTipRefreshesAndSignsOut()
	{
		Serve(Data("racecard.txt"));
		// A tip from friend 502 for card 512, race 1, with ability 99.
		lServer.Reply("U02A~512~502~Bo~1~3-1-2/1001603/99/80/~|");
		SocialTab();
		Until(() => StartupF.gFBStatus == 6 && StartupF.gFBGetTipsStatus == 0);
		Assert.Equal(new[] { "501", "502", "504" }, StartupF.gFBID.Skip(1));
		Assert.True(Drawn("Ann Lee"));
		Assert.True(Drawn("3-1-2"));
		// lFBActID maps rows to friend slots; slot 2 holds 502, and its row is tapped 38 points
		// per row below 234.
		int lRow = Array.IndexOf(RaceCard.lFBActID, 2);
		Tap(400, 234 + (lRow - 1) * 38);
		Assert.Equal(99, Ability(1));

		// The first refresh of the hour signs in again; a second one only fetches the tips.
		Tap(288, 619);
		// The first refresh records the time, so a second one within the hour skips the sign-in.
		Assert.NotEqual(string.Empty, RaceCard.lFBRefreshTime);
		Until(() => StartupF.gFBStatus == 6 && StartupF.gFBGetTipsStatus == 0);
		Tap(288, 619);
		Assert.Equal(6, StartupF.gFBStatus);
		Assert.Equal(1, StartupF.gFBGetTipsStatus);
		Until(() => StartupF.gFBGetTipsStatus == 0);

		// Signing out resets the status, removes the saved friend tip and shows the sign-in button
		// again.
		Tap(345, 619);
		Assert.Equal(0, StartupF.gFBStatus);
		Assert.False(PlayerPrefs.HasKey("FBTip_1"));
		Assert.True(Drawn("TP_new_select03_FB_login_ENG"));
	}

	[Fact]
	public void SocialTabSignInWithNoLocalUserGivesMessage2()
	{
		Serve(Data("racecard.txt"));
		// With the file gone LoadUser returns null, the login fails and the card shows message 2.
		File.Delete(lUserFile);
		SocialTab();
		Until(() => RaceCard.gDisplayErrMsg);
		Assert.Equal(2, Card().lMsgNo);
		Assert.Equal(0, StartupF.gFBStatus);
		Assert.Equal(0, New_ResultLogger.gFBLoginStatus);
	}

	[Fact]
	public void HelpPagesTurnAndClose()
	{
		StartMenu(false);
		Enter(false);
		Tap(459, 42);
		Assert.True(Drawn("help_select_button_ENG"));
		Tap(482, 272);
		// Four taps on next reach page 4; back gives page 3, and 892,59 closes the help.
		for (int i = 0; i < 4; i++) Tap(873, 585);
		Assert.True(Drawn("RG_ENG4"));
		Tap(92, 585);
		Assert.True(Drawn("RG_ENG3"));
		Tap(892, 59);
		Assert.Equal(1, RaceCard.gRaceCardScreen);
		Tap(459, 42);
		Tap(462, 374);
		Tap(92, 585);
		Assert.True(Drawn("USING_ENG1"));
		Tap(873, 585);
		Assert.True(Drawn("USING_ENG2"));
		Tap(892, 59);
		Tap(459, 42);
		Tap(720, 427);
		Assert.Equal(1, RaceCard.gRaceCardScreen);
	}

	[Fact]
	public void NewDataFromC01YesReloadsStartUpAndDownloadsAgain()
	{
		string lFile = Serve(Data("racecard.txt"));
		StartMenu(true);
		// The served card changes after StartUp read it, moving the publication time from 18:00 to
		// 19:00, so the card's check finds new data.
		File.WriteAllText(lFile, Data("racecard.txt").Replace("~512~2015/01/03 18:00~", "~512~2015/01/03 19:00~"));
		Enter(true);
		// Screen 10 is the download prompt; yes returns to StartUp, which downloads and stores the
		// new time.
		Until(() => RaceCard.gRaceCardScreen == 10);
		Assert.True(Drawn("The Race Card information have been updated. Download now?"));
		Tap(373, 408);
		Assert.Equal("Startup", lHost.Scene);
		Until(() => StartupF.gStartupScreen == 1 && StartupF.gOldStrPubDate == "2015/01/03 19:00");
		Assert.Equal("2015/01/03 19:00", PlayerPrefs.GetString("StrPubDate"));
	}

	[Fact]
	public void TutorialStepsRunThroughTheCard()
	{
		StartMenu(false);
		Assert.Equal(1, StartupF.gShowHowToPlay);
		Tap(481, 403);
		lHost.Frames(31);
		Assert.Equal(2, StartupF.gHowToPlayStep);
		Assert.True(Drawn("tutorial_part2a_ENG"));
		Tap(879, 613);
		Tap(839, 42);
		Assert.Equal("PlayGround_HK_SaiTin", lHost.Scene);
		Assert.Equal(4, StartupF.gHowToPlayStep);

		// Back from the result of the practice race, as the race scene leaves it.
		StartupF.gHowToPlayStep = 5;
		// A new host enters the scene at the given step, as the race scene would on return.
		lHost = new Host("RaceCard");
		lHost.Frames(31);
		for (int i = 0; i < 4; i++) Tap(879, 613);
		Assert.Equal(10, StartupF.gHowToPlayStep);
		// The tutorial sets runner 1 of the practice race to ability 70, condition 43 and method
		// 4.
		Assert.Equal(70, StartupF.gSRunAbility[0, 1]);
		Assert.Equal(43, StartupF.gSRunCondition[0, 1]);
		Assert.Equal(4, StartupF.gSRunRunningMethod[0, 1]);

		StartupF.gHowToPlayStep = 11;
		lHost = new Host("RaceCard");
		lHost.Frames(31);
		// Entering at step 11 moves on to 12, and leaving the card ends the tutorial.
		Assert.Equal(12, StartupF.gHowToPlayStep);
		Tap(914, 42);
		Assert.Equal(0, StartupF.gShowHowToPlay);
		Assert.Equal("Startup", lHost.Scene);
	}

	[Fact]
	public void RunGoesToTheRaceSceneAndBackReturnsToStartUp()
	{
		StartMenu(false);
		Enter(false);
		// Run goes to the race scene.
		Tap(839, 42);
		Assert.Equal("PlayGround_HK_SaiTin", lHost.Scene);
		StartMenu(false);
		Enter(false);
		Tap(914, 42);
		Assert.Equal("Startup", lHost.Scene);
	}

	/// <summary>A card of two runners in race 1, as the grid edits see it.</summary>
	static RaceCard TwoRunners()
	{
		RaceCard rc = new RaceCard();
		StartupF.gMode = 1;
		RunV.gRacNo = 1;
		RunV.gNoofRacingHorse = 2;
		StartupF.gStrNo = 512;
		StartupF.gSRacDistance[1] = 1400;
		StartupF.gSRacClass[1] = "4";
		for (int h = 1; h <= 2; h++) {
			StartupF.gSRunStrNo[1, h] = 512;
			StartupF.gSRunScratch[1, h] = 0;
			StartupF.gSRunDraw[1, h] = h;
			StartupF.gSRunHandWeight[1, h] = 120;
			StartupF.gSRunMinDistance[1, h] = 1200;
			StartupF.gSRunMaxDistance[1, h] = 1600;
			StartupF.gSRunRunningMethod[1, h] = h;
			StartupF.gSRunAbility[1, h] = 60 + h;
			StartupF.gSRunCondition[1, h] = 80;
		}
		// Slots 3 to 14 get card number 0, unlike gStrNo 512, so Init sees two runners.
		for (int h = 3; h < 15; h++) StartupF.gSRunStrNo[1, h] = 0;
		rc.Init();
		return rc;
	}

	[Fact]
	public void EditsKeepMinNotAboveMaxSkipNoOpsAndUndoInReverse()
	{
		RaceCard rc = TwoRunners();
		rc.lSelMinDistance[1] = 1;
		// Runner 1's minimum goes to 2400 and its maximum is raised to match; below, runner 2's
		// maximum goes to 1000 and its minimum follows down.
		rc.ChangeMinDistance(7);
		Assert.Equal(2400, StartupF.gSRunMinDistance[1, 1]);
		Assert.Equal(2400, StartupF.gSRunMaxDistance[1, 1]);
		rc.lSelMaxDistance[2] = 1;
		rc.ChangeMaxDistance(1);
		Assert.Equal(1000, StartupF.gSRunMinDistance[1, 2]);
		Assert.Equal(1000, StartupF.gSRunMaxDistance[1, 2]);
		rc.lSelWeight[1] = 1;
		rc.ChangeWeight(14);
		// The weight pick added no record, as the index stays at 2 from the two distance edits.
		Assert.Equal(2, RaceCard.lUndoIndex);
		rc.lSelDraw[2] = 1;
		rc.SwapDrawNo(1);
		Assert.Equal(new[] { 2, 1 }, new[] { StartupF.gSRunDraw[1, 1], StartupF.gSRunDraw[1, 2] });

		// Three undos revert the swap and both distance edits, each of which restores minimum and
		// maximum in one step.
		rc.UndoProcess();
		rc.UndoProcess();
		rc.UndoProcess();
		Assert.Equal(0, RaceCard.lUndoIndex);
		Assert.Equal(new[] { 1, 2 }, new[] { StartupF.gSRunDraw[1, 1], StartupF.gSRunDraw[1, 2] });
		Assert.Equal(new[] { 1200, 1600, 1200, 1600 }, new[] { StartupF.gSRunMinDistance[1, 1], StartupF.gSRunMaxDistance[1, 1], StartupF.gSRunMinDistance[1, 2], StartupF.gSRunMaxDistance[1, 2] });

		// A full list drops its oldest record.
		for (int i = 0; i < 150; i++) rc.SaveUndoList("4~" + i + "~");
		// 150 saves into a list that holds 149, so the first record "4~0~" is dropped and slot 1
		// holds "4~1~".
		Assert.Equal(149, RaceCard.lUndoIndex);
		Assert.Equal("4~1~", RaceCard.lUndoList[1]);
	}

	[Fact]
	public void TipStringsEncodeDecodeAndTakeResults()
	{
		RaceCard rc = TwoRunners();
		rc.SaveTips();
		// Each runner is distance/10 for minimum and maximum plus the method, then ability and
		// condition: 1200, 1600, method 1 give "1201601".
		Assert.Equal("/1201601/61/80/1201602/62/80/", StartupF.gUserInputRace[1, 1]);
		Assert.StartsWith("512~/1201601/61/80/1201602/62/80/~", PlayerPrefs.GetString("UserInput_1"));
		Assert.Equal(2, RaceCard.gSelectTip);

		// Out-of-range fields fall back: distance to the race's, method 1, ability 70, condition 78.
		rc.SaveUndoList("4~0~");
		// The load with true leaves the undo index at 0. Runner 2's "0509999" reads as minimum 50,
		// maximum 999, method 9, so the fallbacks apply, as they do for ability 170 and condition
		// 101.
		rc.getHorseDataFromTipStr("3-1-2/1001802/90/12/0509999/170/101/", 1, true);
		Assert.Equal(0, RaceCard.lUndoIndex);
		Assert.Equal(new[] { 1000, 1800, 2, 90, 12 }, new[] { StartupF.gSRunMinDistance[1, 1], StartupF.gSRunMaxDistance[1, 1], StartupF.gSRunRunningMethod[1, 1], StartupF.gSRunAbility[1, 1], StartupF.gSRunCondition[1, 1] });
		Assert.Equal(new[] { 1400, 1400, 1, 70, 78 }, new[] { StartupF.gSRunMinDistance[1, 2], StartupF.gSRunMaxDistance[1, 2], StartupF.gSRunRunningMethod[1, 2], StartupF.gSRunAbility[1, 2], StartupF.gSRunCondition[1, 2] });

		Assert.Equal("3-1-2", RaceCard.getResultFromTipStr("3-1-2/1001802/90/12/"));
		Assert.Equal("", RaceCard.getResultFromTipStr("/1001802/90/12/"));

		StartupF.gRandomJockey = 0;
		StartupF.gSysTipStrNo[1] = 512;
		StartupF.gSysTipRace[1, 1] = "/1001802/90/12/";
		// The result 3, 1, 2 goes in front of the tip string and is saved in SystemTip_1; the call
		// with true takes it off again.
		RaceCard.SaveResultToSysTipStr(1, 1, 3, 1, 2, false);
		Assert.Equal("3-1-2/1001802/90/12/", StartupF.gSysTipRace[1, 1]);
		Assert.Contains("~3-1-2/1001802/90/12/~", PlayerPrefs.GetString("SystemTip_1"));
		RaceCard.SaveResultToSysTipStr(1, 1, 0, 0, 0, true);
		Assert.Equal("/1001802/90/12/", StartupF.gSysTipRace[1, 1]);
		StartupF.gRandomJockey = 1;
		// With random jockeys on, or a race index equal to the array length, the string stays
		// unchanged.
		RaceCard.SaveResultToSysTipStr(1, 1, 3, 1, 2, false);
		StartupF.gRandomJockey = 0;
		RaceCard.SaveResultToSysTipStr(StartupF.gSysTipStrNo.Length, 1, 3, 1, 2, false);
		Assert.Equal("/1001802/90/12/", StartupF.gSysTipRace[1, 1]);
	}

	/// <summary>Hands the client a reply as NetF does when a transfer ends.</summary>
	static void Reply(RaceCard rc, string reply)
	{
		// Closes the connection and sets the received text and the finish flag, then lets the card
		// read the reply.
		NetF.NetClose();
		NetF.gNetReceiveStr = reply;
		NetF.gNetFinish = true;
		rc.DataArrived();
	}

	[Fact]
	public void F01RepliesComeInBatchesU01FillsFriendsTipsAndErrorsGiveMessages3And4()
	{
		lServer = new GameServer.Server(Path.Combine(lDataDir, "racecard.txt"));
		lServer.Reply("U02A~512~f250~Bo~1~3-1-2/1001603/99/80/~|");
		RaceCard rc = TwoRunners();
		rc.LoadPrivateTexture();
		FBF.gFBMeID = "501";
		FBF.gFBMeName = "Ann Lee";
		FBF.gFBNoofFriend = 250;
		FBF.gFBFriendID = Enumerable.Range(0, 251).Select(i => "f" + i).ToArray();
		FBF.gFBFriendName = new string[251];
		StartupF.gFBStatus = 3;
		rc.getFacebookFriendList();
		rc.getFacebookFriendList();
		// First batch: the user, then 201 friends from f1 to f201; status goes from 3 to 4.
		Assert.StartsWith("F01A~~Ann Lee~501~201~f1~", rc.lLastSendData);
		Reply(rc, lServer.Reply(rc.lLastSendData));
		Assert.Equal(4, StartupF.gFBStatus);
		rc.getFacebookFriendList();
		// The second batch leaves out the user and sends the other 49, f202 to f250; status 6 ends
		// the list.
		Assert.StartsWith("F01A~~Ann Lee~~49~f202~", rc.lLastSendData);
		Reply(rc, lServer.Reply(rc.lLastSendData));
		Assert.Equal(6, StartupF.gFBStatus);
		Assert.Equal(2, StartupF.gFBServerID[1]);
		Assert.Equal(1, StartupF.gFBServerID[251]);
		Assert.Equal(11004, RaceCard.lPortNo);

		rc.getFBTipsFromServer();
		Reply(rc, lServer.Reply(rc.lLastSendData));
		Assert.Equal(0, StartupF.gFBGetTipsStatus);
		// The reply for f250 is kept in slot 251, both in memory and in FBTip_251, and row 2 shows
		// it.
		Assert.Equal("3-1-2/1001603/99/80/", StartupF.gFBTipRace[251, 1]);
		Assert.StartsWith("f250~1~", PlayerPrefs.GetString("FBTip_251"));
		Assert.Equal(251, RaceCard.lFBActID[2]);

		// An F01 error gives message 3 and drops the sign-in status to 0; a U01 error gives
		// message 4.
		Reply(rc, "F01~E~1~|");
		Assert.Equal(3, rc.lMsgNo);
		Assert.Equal(0, StartupF.gFBStatus);
		Reply(rc, "U01~E~1~|");
		Assert.Equal(4, rc.lMsgNo);
		rc.lMsgNo = 0;
		rc.lSendFunc = "U01";
		// An unknown code is read by the function last sent, here U01, so it also gives message 4.
		Reply(rc, "ERR~E~1~|");
		Assert.Equal(4, rc.lMsgNo);
	}

	[Fact]
	public void C01RepliesSetTheNewDataPromptAndTheNextCheck()
	{
		string lFile = Path.Combine(Application.persistentDataPath, "racecard.txt");
		File.WriteAllText(lFile, Data("racecard.txt"));
		lServer = new GameServer.Server(lFile);
		RaceCard rc = new RaceCard();
		StartupF.gOldStrPubDate = "2015/01/03 18:00";

		StartupF.gOldStrNo = 511;
		// Card 511 against the served 512 finds new data and sets the next check about 30 minutes
		// on.
		rc.CheckNewVersion();
		Reply(rc, lServer.Reply(rc.lLastSendData));
		Assert.True(RaceCard.gHaveNewVersion);
		double lMinutes = (PubF.StrToDate(RaceCard.gCheckVersionDateTime) - DateTime.Now).TotalMinutes;
		Assert.InRange(lMinutes, 28, 30);

		StartupF.gOldStrNo = 512;
		rc.CheckNewVersion();
		Reply(rc, lServer.Reply(rc.lLastSendData));
		Assert.False(RaceCard.gHaveNewVersion);

		File.Delete(lFile);
		// With no file the server's reply leaves both flags false.
		Reply(rc, lServer.Reply(rc.lLastSendData));
		Assert.False(RaceCard.gHaveNewVersion);
		Assert.False(RaceCard.gNeverStopCheckVersion);

		// An N reply sets gNeverStopCheckVersion.
		Reply(rc, "C01~N~0~|");
		Assert.False(RaceCard.gHaveNewVersion);
		Assert.True(RaceCard.gNeverStopCheckVersion);
	}
}
