using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The StartUp menu as the start runs it: clicks at the 960x640 layout, frames through the host, the
/// game-server stand-in in-process on 127.0.0.2 (beside any instance on 127.0.0.1) on the ports the
/// client picks.
/// </summary>
public class StartupTests : SceneTest
{
	public StartupTests() : base("127.0.0.2", 1, "startup")
	{
		// Display runs after the base constructor, so each test starts from the desktop display
		// whatever the previous test left.
		Display();
	}

	public override void Dispose()
	{
		base.Dispose();
		// Display runs again after teardown because the settings test leaves the screen at
		// 1024x768 and the quality level at 1.
		Display();
	}

	/// <summary>The desktop display before any setting: the host's screen, Logo's defaults.</summary>
	static void Display()
	{
		// The 960x640 size is the layout that every Tap coordinate in this class is written
		// against.
		Screen.SetResolution(960, 640, false);
		QualitySettings.SetQualityLevel(5, true);
		PubF.gDisplaySize = 3;
		PubF.gDisplayHML = 1;
	}

	/// <summary>
	/// Enumerable.First throws if no StartupF script is running, so a test fails at once rather
	/// than reading state from a missing menu.
	/// </summary>
	static StartupF Menu() { return EngineHost.Scripts.OfType<StartupF>().First(); }

	[Fact]
	public void FirstStartDownloadsAndSavesTheCard()
	{
		Serve(Data("racecard.txt"));
		StartMenu(true);
		Assert.Equal(1, StartupF.gStartupScreen);
		Assert.True(Drawn("Race : 4/1/2015, Sunday, Sha Tin (Turf)"));
		PlayerPrefs.Reload();
		// The saved StrNo comes from the served card; the refresh test expects it to move from 512
		// to 513.
		Assert.Equal(512, PlayerPrefs.GetInt("StrNo"));
		Assert.StartsWith("512~2~10~", PlayerPrefs.GetString("SRunner_2_10"));
	}

	[Fact]
	public void FirstStartWithNoServerGivesMessage1AfterThreeTries()
	{
		StartMenu(true);
		// With nothing served, the menu ends on screen 4 with message 1 after its third connection
		// trial.
		Assert.Equal(4, StartupF.gStartupScreen);
		Assert.Equal(1, Menu().lMsgNo);
		Assert.Equal(3, Menu().lConnectionTrial);
	}

	[Fact]
	public void FirstStartWithAServerErrorGivesMessage2()
	{
		// A reply of only the App line ends on screen 4 with message 2, not the no-server message
		// 1.
		Serve("App~2.12~~30~\n");
		StartMenu(true);
		Assert.Equal(4, StartupF.gStartupScreen);
		Assert.Equal(2, Menu().lMsgNo);
	}

	[Fact]
	public void RefreshFetchesTheCardAgain()
	{
		// Serve returns the path of the served file, and rewriting that file changes what the next
		// fetch gets.
		string lFile = Serve(Data("racecard.txt"));
		StartMenu(true);
		// Clearing gShowHowToPlay takes away the how-to-play overlay, so later taps reach the menu
		// buttons.
		StartupF.gShowHowToPlay = 0;
		File.WriteAllText(lFile, Data("racecard-hv.txt"));
		Tap(752, 608);
		// Until waits through frames while the refresh runs and the menu returns to screen 1.
		Until(() => StartupF.gStartupScreen == 1);
		Assert.True(Drawn("Race : 7/1/2015, Wednesday, Happy Valley (Turf)"));
		Assert.Equal(513, PlayerPrefs.GetInt("StrNo"));
	}

	[Fact]
	public void RacingModeGoesToTheRaceCard()
	{
		Serve(Data("racecard.txt"));
		StartMenu(true);
		StartupF.gShowHowToPlay = 0;
		Tap(481, 177);
		Assert.Equal("RaceCard", lHost.Scene);
		Assert.Equal(1, StartupF.gMode);
	}

	[Fact]
	public void RacingModeWithNoCardGivesMessage3()
	{
		// When StartMenu is given false and nothing is served, tapping racing mode gives message 3
		// instead of a scene change.
		StartMenu(false);
		StartupF.gShowHowToPlay = 0;
		Tap(481, 177);
		Assert.Equal(4, StartupF.gStartupScreen);
		Assert.Equal(3, Menu().lMsgNo);
	}

	[Fact]
	public void AnEndDateMessageFromTheServerBlocksRacingMode()
	{
		Serve(Data("racecard.txt").Replace("EndDate~~~", "EndDate~The season has ended.~本季已完結。~"));
		StartMenu(true);
		StartupF.gShowHowToPlay = 0;
		Assert.True(Drawn("The season has ended."));
		Tap(481, 177);
		Assert.Equal("StartUp", lHost.Scene);
		Assert.Equal(1, StartupF.gStartupScreen);
	}

	[Fact]
	public void ANewVersionLinkStillTakesTheEndDateMessageThatBlocksRacingMode()
	{
		string lFile = Serve(Data("racecard.txt"));
		StartMenu(true);
		StartupF.gShowHowToPlay = 0;
		// The card is rewritten with a higher App version and an end-date message, so the refresh
		// shows message 5. After that message is dismissed, racing mode must still be blocked.
		File.WriteAllText(lFile, Data("racecard.txt").Replace("App~2.12~", "App~2.13~").Replace("EndDate~~~", "EndDate~Game closed.~~"));
		Tap(752, 608);
		Until(() => StartupF.gStartupScreen == 4);
		Assert.Equal(5, Menu().lMsgNo);
		Tap(708, 222);
		Assert.Equal(1, StartupF.gStartupScreen);
		Tap(481, 177);
		Assert.Equal("StartUp", lHost.Scene);
	}

	[Fact]
	public void TutorialModeGoesToTheRaceCardEvenUnderTheHowToPlayOverlay()
	{
		StartMenu(false);
		Tap(481, 403);
		Assert.Equal("RaceCard", lHost.Scene);
		Assert.Equal(2, StartupF.gMode);
	}

	[Fact]
	public void DesktopSettingsAndDisplayPageOkSaveAndSurviveARestart()
	{
		StartMenu(false);
		StartupF.gShowHowToPlay = 0;
		Tap(893, 608);
		Tap(391, 355);
		Tap(217, 321);
		Tap(569, 286);
		Tap(304, 319);
		Tap(659, 393);
		Tap(771, 484);
		// The new resolution and quality level take effect right after the tap, before the 90
		// frames pass.
		Assert.Equal(1024, Screen.width);
		Assert.Equal(768, Screen.height);
		Assert.Equal(1, QualitySettings.level);
		lHost.Frames(90);
		Tap(770, 483);
		Assert.Equal(1, StartupF.gStartupScreen);

		// These values are set opposite to what was saved and the display is reset. PlayerPrefs is
		// then reloaded and a new host starts from Logo, so the asserts can pass only through what
		// was saved.
		RunV.gLang = 1;
		SoundF.gStopSound = 0;
		Display();
		StartupF.gStartupFirstLoad = true;
		PlayerPrefs.Reload();
		lHost = new Host("Logo");
		lHost.Frames(5);
		Assert.Equal("StartUp", lHost.Scene);
		Assert.Equal(2, RunV.gLang);
		Assert.Equal(1, SoundF.gStopSound);
		Assert.Equal(1024, Screen.width);
		Assert.Equal(1, QualitySettings.level);
		Assert.True(Drawn("select_mode_CHI"));
	}

	[Fact]
	public void SettingsBackDiscards()
	{
		StartMenu(false);
		StartupF.gShowHowToPlay = 0;
		Tap(893, 608);
		Tap(391, 355);
		Tap(217, 321);
		Tap(681, 483);
		Assert.Equal(1, StartupF.gStartupScreen);
		// The back tap leaves both the live values and the saved Lang at their starting values.
		Assert.Equal(1, RunV.gLang);
		Assert.Equal(0, SoundF.gStopSound);
		PlayerPrefs.Reload();
		Assert.Equal(1, PlayerPrefs.GetInt("Lang"));
	}

	[Fact]
	public void HDSDOnAPhoneIsSaved()
	{
		Application.platform = RuntimePlatform.Android;
		// PlatformSetup runs after the platform is switched to Android, so the menu offers the
		// HD/SD choice.
		PubF.PlatformSetup();
		StartMenu(false);
		StartupF.gShowHowToPlay = 0;
		Tap(893, 608);
		Tap(569, 355);
		Tap(770, 483);
		Assert.Equal(1, StartupF.gHDSD);
		PlayerPrefs.Reload();
		Assert.Equal(1, PlayerPrefs.GetInt("HDSD"));
	}

	[Fact]
	public void HowToPlayDontShowAgainIsSaved()
	{
		StartMenu(false);
		Assert.True(Drawn("tutorial_part1_ENG"));
		Tap(588, 227);
		Assert.True(Drawn("dont_show_click"));
		Tap(931, 33);
		Assert.False(Drawn("tutorial_part1_ENG"));

		// A second start from saved prefs keeps the overlay hidden, and the tap at 50,608 brings
		// it back.
		StartupF.gStartupFirstLoad = true;
		PlayerPrefs.Reload();
		StartMenu(false);
		Assert.False(Drawn("tutorial_part1_ENG"));
		Tap(50, 608);
		Assert.True(Drawn("tutorial_part1_ENG"));
	}

	[Fact]
	public void InfoPageShowsTheVersionAndLicencePagesTurnOnAPhone()
	{
		Application.platform = RuntimePlatform.Android;
		PubF.PlatformSetup();
		StartMenu(false);
		StartupF.gShowHowToPlay = 0;
		Tap(893, 608);
		Tap(177, 483);
		Assert.True(Drawn(StartupF.gVersion));
		Tap(201, 238);
		Assert.True(Drawn("lic_LA_ENG1"));
		// On a phone the licence text turns between pages, and each close tap takes away one
		// layer.
		Tap(873, 585);
		Assert.True(Drawn("lic_LA_ENG2"));
		Tap(92, 585);
		Assert.True(Drawn("lic_LA_ENG1"));
		Tap(892, 59);
		Assert.False(Drawn("lic_LA_ENG1"));
		Tap(901, 63);
		Assert.False(Drawn(StartupF.gVersion));
	}

	[Fact]
	public void QuitEndsTheGame()
	{
		StartMenu(false);
		StartupF.gShowHowToPlay = 0;
		Tap(619, 608);
		Assert.True(EngineHost.QuitRequested);
	}
}
