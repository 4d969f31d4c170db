using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The race scene (MainF) as the start runs it: from RaceCard's Run, clicks at the 960x640 layout,
/// frames through the host. Card races come from the game-server stand-in in-process on 127.0.0.3;
/// the practice race needs none.
/// </summary>
public class RaceTests : SceneTest
{
	public RaceTests() : base("127.0.0.3", 0, "race") { }

	static MainF Race() { return EngineHost.Scripts.OfType<MainF>().First(); }

	static bool DrawnAt(string name, float x, float y) { return EngineHost.Drawn.Exists(d => d.Text == name && d.Rect.x == x && d.Rect.y == y); }

	/// <summary>Steps frames until done (6000 at most), the race's tests stepping on themselves.</summary>
	protected override void Until(Func<bool> done)
	{
		for (int i = 0; i < 6000 && !done(); i++) lHost.Step();
		Assert.True(done());
	}

	static float BoxX(int c) { return 82 + (c - 1) * 113; }

	/// <summary>StartUp's Tutorial button, then RaceCard's Run (after the tutorial's Next when it is on).</summary>
	void Practice(bool tutorial, Action onCard = null)
	{
		lHost = new Host("StartUp");
		StartupF.gFirstTimeAutoLoading = false;
		if (!tutorial) StartupF.gShowHowToPlay = 0;
		lHost.Frames(31);
		Tap(480, 403);
		Assert.Equal("RaceCard", lHost.Scene);
		if (tutorial) Tap(879, 613);
		onCard?.Invoke();
		lHost.Click(839, 42);
		lHost.Frames(2);
		Assert.Equal("PlayGround_HK_SaiTin", lHost.Scene);
	}

	/// <summary>The card of a data file downloaded by StartUp, Racing mode, then Run on its race 1.</summary>
	void Card(string dataFile, string scene, Func<string, string> edit = null)
	{
		string lFile = Path.Combine(lDataDir, dataFile);
		if (edit != null) {
			string lCopy = Path.Combine(Application.persistentDataPath, dataFile);
			File.WriteAllText(lCopy, edit(File.ReadAllText(lFile)));
			lFile = lCopy;
		}
		StartServer(lFile);
		Host.FrameMs = 1;
		if (lHost == null) lHost = new Host("StartUp");
		lHost.Frames(31);
		Until(() => StartupF.gStartupScreen != 3);
		Assert.Equal(1, StartupF.gStartupScreen);
		StartupF.gShowHowToPlay = 0;
		StartupF.gInputHints = 1;
		Tap(480, 177);
		Assert.Equal("RaceCard", lHost.Scene);
		Host.FrameMs = 0;
		lHost.Click(839, 42);
		lHost.Frames(2);
		Assert.Equal(scene, lHost.Scene);
	}

	/// <summary>Every runner not scratched is placed once, and times rise with the place.</summary>
	static void AssertEveryRunnerPlaced()
	{
		int lRunners = RunV.gNoofRacingHorse - RunV.gRacNoofScratch;
		int[] lOrder = RunV.gRacRunResult.Skip(1).Take(lRunners).ToArray();
		int[] lNotScratched = Enumerable.Range(1, RunV.gNoofRacingHorse).Where(h => RunV.gRacRunScratch[h] == 0).ToArray();
		Assert.Equal(lNotScratched, lOrder.OrderBy(h => h).ToArray());
		for (int p = 1; p < lRunners; p++)
			Assert.True(RunV.gRacRunTime[lOrder[p - 1]] <= RunV.gRacRunTime[lOrder[p]]);
	}

	//** Jobs

	[Fact]
	public void PracticeRaceRunsFromTheGateToItsResult()
	{
		Practice(false);
		MainF m = Race();
		// Gate delay: the horses stand until about 4000 ms, then the start, then the gate opens.
		Until(() => RunV.gRacStatus == 7);
		Assert.True(m.lGateDelateCount >= 4000);
		Assert.True(Enumerable.Range(1, RunV.gNoofRacingHorse).All(h => RunV.gRacRunHor[h] == 0));
		Until(() => RunV.gRacStatus == 8);
		lHost.Frames(300);
		Assert.True(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 0);
		// The runner boxes show the running order.
		for (int c = 1; c <= 8; c++)
			Assert.True(DrawnAt("Race_box_no" + RunV.gRacRunSortHor[c], BoxX(c) - 32, 540));
		// The finish, then the replay of the last 200 m, then the result.
		Until(() => RunV.gRacMode == 6);
		Assert.False(m.lResultScreen);
		Assert.True(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacDistance * 100);
		Until(() => m.lResultScreen);
		lHost.Step();
		AssertEveryRunnerPlaced();
		long lTotal = 0;
		for (int p = 1; p <= RunV.gNoofRacingHorse; p++) {
			int h = RunV.gRacRunResult[p];
			float y = 108 + (p - 1) * 38;
			Assert.True(DrawnAt(p.ToString(), 9, y));
			Assert.True(DrawnAt(StartupF.gSRunHorEName[0, h], 114, y));
			if (p > 1) {
				lTotal += RunV.gRacRunWinDistance[RunV.gRacRunResult[p - 1]];
				Assert.True(DrawnAt(RunF.getWinDistance(lTotal, 1), 649, y));
			}
		}
		Assert.True(DrawnAt(m.DispRacTime(RunV.gRacRunTime[RunV.gRacRunResult[1]], 2), 801, 108));
	}

	[Fact]
	public void HappyValleyRaceRunsToItsResultOnTheValleyCourse()
	{
		Card("racecard-hv.txt", "PlayGroun_HK_HappyValley");
		MainF m = Race();
		Assert.Equal(2, RunV.gRacLand);
		Until(() => RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 50000);
		Vector3 lAt = m.gRunHorse[1].transform.position;
		lHost.Frames(60);
		Assert.True(Vector3.Distance(lAt, m.gRunHorse[1].transform.position) > 10);
		Until(() => m.lResultScreen);
		AssertEveryRunnerPlaced();
	}

	[Fact]
	public void RunnerBoxClickFollowsThatHorseAndAgainClearsIt()
	{
		// Race 1 with its last runner (12) scratched: it never starts.
		Card("racecard.txt", "PlayGround_HK_SaiTin", t => t.Replace("~Y L Cheung~張彥霖~0~0~1~1~1~9~114~5~41~0~", "~Y L Cheung~張彥霖~0~0~1~1~1~9~114~5~41~1~"));
		MainF m = Race();
		Assert.Equal(1, RunV.gRacNoofScratch);
		Until(() => RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 20000);
		Tap(BoxX(4), 572);
		int lHorse = m.lRunViewerFocusHorse;
		Assert.NotEqual(0, lHorse);
		Assert.NotEqual(RunV.gRacRunSortHor[1], lHorse);
		Assert.Equal(lHorse, m.lCCHorSortNo);
		Assert.Equal(m.gRunHorse[lHorse].transform.position.x, m.lHorsePointer.transform.position.x);
		Assert.Equal(m.gRunHorse[lHorse].transform.position.z, m.lHorsePointer.transform.position.z);
		int c = Array.IndexOf(RunV.gRacRunSortHor, lHorse, 1);
		Assert.True(DrawnAt("Race_box_selected_light", BoxX(c) - 32, 540));
		Tap(BoxX(c), 572);
		Assert.Equal(0, m.lRunViewerFocusHorse);
		Assert.NotEqual(lHorse, m.lCCHorSortNo);
		Until(() => m.lResultScreen);
		AssertEveryRunnerPlaced();
		Assert.Equal(0, RunV.gRacRunResult[12]);
	}

	[Fact]
	public void PauseHoldsTheRaceAndPlayGoesOn()
	{
		Practice(false);
		MainF m = Race();
		Until(() => RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 10000);
		Tap(118, 31);
		Assert.True(m.lProgramPause);
		double[] lHeld = (double[])RunV.gRacRunHor.Clone();
		int lLeader = RunV.gRacRunSortHor[1];
		lHost.Frames(60);
		Assert.Equal(lHeld, RunV.gRacRunHor);
		Assert.True(Drawn("Race_play"));
		Tap(118, 31);
		Assert.False(m.lProgramPause);
		Assert.True(RunV.gRacRunHor[lLeader] > lHeld[lLeader]);
	}

	[Fact]
	public void Last200JumpsToTheLast200mInOneFrame()
	{
		Practice(false);
		MainF m = Race();
		Until(() => RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 10000);
		Assert.True(Drawn("Race_last200m_ENG"));
		lHost.Click(817, 31);
		Assert.True(m.lLast200);
		lHost.Step();
		Assert.True(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] >= RunV.gRacLastDistance[2]);
		Assert.False(Drawn("Race_last200m_ENG"));
		Until(() => m.lResultScreen);
		AssertEveryRunnerPlaced();
	}

	[Fact]
	public void CancelGoesStraightToTheResult()
	{
		Practice(false);
		MainF m = Race();
		Until(() => RunV.gRacStatus == 8);
		lHost.Click(924, 31);
		lHost.Frames(2);
		Assert.True(m.lResultScreen);
		Assert.Equal(8, RunV.gRacMode);
		AssertEveryRunnerPlaced();
	}

	[Fact]
	public void BackSavesTheFirstThreeIntoTheTipAndTheSoundSetting()
	{
		Card("racecard.txt", "PlayGround_HK_SaiTin");
		Until(() => RunV.gRacStatus == 8);
		Tap(43, 31);
		Assert.Equal(1, SoundF.gStopSound);
		Tap(924, 31);
		int[] lOrder = RunV.gRacRunResult.Skip(1).Take(12).ToArray();
		long[] lTimes = lOrder.Select(h => RunV.gRacRunTime[h]).ToArray();
		string lTip = lOrder[0] + "-" + lOrder[1] + "-" + lOrder[2];
		Tap(915, 42);
		Assert.Equal("RaceCard", lHost.Scene);
		Assert.StartsWith(lTip + "/", StartupF.gSysTipRace[StartupF.gSysTempTipNo[RaceCard.gCurTipLineNo], 1]);
		PlayerPrefs.Reload();
		Assert.Equal(1, PlayerPrefs.GetInt("StopSound"));
		Assert.Contains("~" + lTip + "/", PlayerPrefs.GetString("SystemTip_" + StartupF.gSysTempTipNo[RaceCard.gCurTipLineNo]));
		// The tips picker shows that result.
		Tap(380, 42);
		Assert.True(DrawnAt(lTip, 484, 213 + (RaceCard.gCurTipLineNo - 1) * 38));
		// With the random jockey off, the same card runs the same race again.
		Tap(380, 42);
		lHost.Click(839, 42);
		lHost.Frames(2);
		Until(() => RunV.gRacStatus == 8);
		lHost.Click(924, 31);
		lHost.Step();
		Assert.Equal(lOrder, RunV.gRacRunResult.Skip(1).Take(12).ToArray());
		Assert.Equal(lTimes, lOrder.Select(h => RunV.gRacRunTime[h]).ToArray());
	}

	[Fact]
	public void TutorialNextAndCloseOnTheResult()
	{
		Practice(true);
		MainF m = Race();
		Assert.Equal(4, StartupF.gHowToPlayStep);
		Until(() => RunV.gRacStatus == 8);
		lHost.Click(924, 31);
		lHost.Frames(31);
		Assert.True(Drawn("tutorial_part3a_ENG"));
		Tap(879, 613);
		Assert.Equal(5, StartupF.gHowToPlayStep);
		Assert.True(Drawn("tutorial_part3b_ENG"));
		Tap(930, 408);
		Assert.Equal(0, StartupF.gShowHowToPlay);
	}

	[Fact]
	public void ShareSendsTheTipToTheServerAndPostsItAndOKClosesTheMessage()
	{
		// A phone player who signed in on an earlier day.
		string lUser = Path.Combine(Application.persistentDataPath, "user.json");
		File.WriteAllText(lUser, "{\"id\":\"100001\",\"name\":\"Local Player\",\"friends\":[]}");
		Environment.SetEnvironmentVariable(Prime31.SignInService.UserFileVariable, lUser);
		Prime31.FacebookAndroid.logout();
		New_ResultLogger.gFBLoginStatus = 0;
		PlayerPrefs.SetInt("Lang", 1);
		PlayerPrefs.SetInt("FBLoginStatus", 6);
		PlayerPrefs.SetInt("NoofFBUser", 2);
		PlayerPrefs.SetString("FBTip_1", "100001~1~Local Player~0~~~~~~~~~~~~~");
		PlayerPrefs.Save();
		Application.platform = RuntimePlatform.Android;
		lHost = new Host("Logo");
		lHost.Frames(10);
		Assert.Equal("StartUp", lHost.Scene);
		Card("racecard.txt", "PlayGround_HK_SaiTin");
		MainF m = Race();
		Until(() => RunV.gRacStatus == 8);
		lHost.Click(924, 31);
		lHost.Frames(31);
		Assert.Equal(1, m.lShareType);
		Assert.True(Drawn("Result_facebook"));
		string lTip = RunV.gRacRunResult[1] + "-" + RunV.gRacRunResult[2] + "-" + RunV.gRacRunResult[3] + "/";

		Host.FrameMs = 1;
		lHost.Click(836, 42);
		Until(() => m.lShareStatus == 0);
		Assert.Equal(3, m.lMsgNo);
		Assert.True(Drawn("Result has been published to Facebook."));
		// U02 reached the server, which hands the tip out to friends (U01).
		string lIDs = lServer.Reply("F01A~~~100001~0~|");
		string lServerID = lIDs.Split('~')[5];
		Assert.Contains("~" + lTip, lServer.Reply("U01~512~1~" + lServerID + "~~|"));
		Assert.StartsWith(lTip, StartupF.gFBTipRace[1, 1]);
		string lPost = File.ReadAllText(Path.Combine(Application.persistentDataPath, "SignInPosts.txt"));
		Assert.Contains("post by 100001 (Local Player)", lPost);
		Assert.Contains("Race 1 on 4/1", lPost);
		// The message box's OK.
		Tap(708, 222);
		Assert.False(RaceCard.gDisplayErrMsg);
		Assert.False(Drawn("Result has been published to Facebook."));
	}

	[Fact]
	public void TestBenchMovesItsHorsesAlongTheHappyValleyCourseWithItsCamera()
	{
		lHost = new Host("test");
		lHost.Frames(300);
		Vector3 lAt = test.lHorseObject[1].transform.position;
		lHost.Frames(600);
		Vector3 lNow = test.lHorseObject[1].transform.position;
		Assert.True(Vector3.Distance(lAt, lNow) > 50);
		// Lanes 80 apart: twelve horses side by side.
		Assert.Equal(11 * 80 / 100f, Vector3.Distance(lNow, test.lHorseObject[12].transform.position), 1);
		Assert.True(Vector3.Distance(lNow, Camera.main.transform.position) < 60);
		// The camera has eased to its section's framing (the view is half the frustum).
		Assert.Equal(EngineHost.Scripts.OfType<test>().First().lCCViewFrustum / 2, Camera.main.fieldOfView);
	}

	//** Rules

	[Fact]
	public void FinishOrderFollowsTheCrossingTimesAndMarginsTheGapAtTheCrossing()
	{
		Practice(false);
		MainF m = Race();
		double[] lStep = new double[15];
		while (RunV.gRacStatus != 9) {
			bool[] lDone = (bool[])RunV.gRacRunFinish.Clone();
			double[] lHor = (double[])RunV.gRacRunHor.Clone();
			lHost.Step();
			for (int h = 1; h <= RunV.gNoofRacingHorse; h++)
				if (!lDone[h] && RunV.gRacRunFinish[h]) lStep[h] = RunV.gRacRunHor[h] - lHor[h];
		}
		AssertEveryRunnerPlaced();
		// A margin is the distance the next horse still had to run when this one crossed: its
		// time behind at its own speed over the last step (45 ms).
		for (int p = 1; p < RunV.gNoofRacingHorse; p++) {
			int a = RunV.gRacRunResult[p], b = RunV.gRacRunResult[p + 1];
			double lGap = (RunV.gRacRunTime[b] - RunV.gRacRunTime[a]) * lStep[b] / 45;
			Assert.InRange(RunV.gRacRunWinDistance[a], lGap * 0.97 - 10, lGap * 1.03 + 10);
		}
	}

	[Fact]
	public void TimeLimitEndsTheRaceWithTheOthersUnplaced()
	{
		Practice(false);
		MainF m = Race();
		Until(() => RunV.gRacRunResult[3] > 0);
		int lPlaced = RunV.gRacTempResult;
		// A limit that falls just after the third finisher.
		RunV.gRacLastTime = RunV.gRacRunTime[RunV.gRacRunResult[lPlaced]];
		Until(() => RunV.gRacStatus == 9 || m.lResultScreen);
		lPlaced = Enumerable.Range(1, RunV.gNoofRacingHorse).Count(p => RunV.gRacRunTime[RunV.gRacRunResult[p]] > 0);
		Assert.True(lPlaced >= 3 && lPlaced < RunV.gNoofRacingHorse);
		for (int p = lPlaced + 1; p <= RunV.gNoofRacingHorse; p++)
			Assert.Equal(-p, RunV.gRacRunTime[RunV.gRacRunResult[p]]);
		Assert.Equal(9999, RunV.gRacRunWinDistance[RunV.gRacRunResult[lPlaced]]);
		Assert.Equal(Enumerable.Range(1, RunV.gNoofRacingHorse).ToArray(), RunV.gRacRunResult.Skip(1).Take(RunV.gNoofRacingHorse).OrderBy(h => h).ToArray());
		Until(() => m.lResultScreen);
		lHost.Step();
		// The unplaced show no margin and no time.
		Assert.True(DrawnAt("Nil", 649, 108 + lPlaced * 38));
		Assert.True(DrawnAt(string.Empty, 801, 108 + lPlaced * 38));
	}

	[Fact]
	public void TimeLimitPlacesAScratchedRunnerAfterEveryRunningOne()
	{
		// Race 1 with runner 1 scratched, ended by a limit just after the third finisher.
		Card("racecard.txt", "PlayGround_HK_SaiTin", t => t.Replace("~M K Lam~林文傑~1~0~1~2~1~1~133~0~60~0~", "~M K Lam~林文傑~1~0~1~2~1~1~133~0~60~1~"));
		MainF m = Race();
		Until(() => RunV.gRacRunResult[3] > 0);
		RunV.gRacLastTime = RunV.gRacRunTime[RunV.gRacRunResult[RunV.gRacTempResult]];
		Until(() => m.lResultScreen);
		Assert.True(RunV.gRacTempResult < RunV.gNoofRacingHorse - 1);
		// Places 1 to N - 1 are the running horses; the scratched runner comes last.
		Assert.Equal(Enumerable.Range(2, RunV.gNoofRacingHorse - 1).ToArray(), RunV.gRacRunResult.Skip(1).Take(RunV.gNoofRacingHorse - 1).OrderBy(h => h).ToArray());
	}

	[Fact]
	public void TopPowerIsCutByTheDistanceRunBeyondThePreferredMaximum()
	{
		// Runners 1 and 2 alike but for the preferred maximum: 200 short of the race for runner 1,
		// the race's own for runner 2. Both minima are 1000 short.
		Practice(false, () => {
			foreach (var f in typeof(StartupF).GetFields().Where(field => field.Name.StartsWith("gSRun") && field.Name != "gSRunDraw" && field.FieldType == typeof(int[,]))) {
				var a = (int[,])f.GetValue(null);
				a[RunV.gRacNo, 2] = a[RunV.gRacNo, 1];
			}
			StartupF.gSRunMinDistance[RunV.gRacNo, 1] = StartupF.gSRunMinDistance[RunV.gRacNo, 2] = (int)RunV.gRacDistance - 1000;
			StartupF.gSRunMaxDistance[RunV.gRacNo, 1] = (int)RunV.gRacDistance - 200;
			StartupF.gSRunMaxDistance[RunV.gRacNo, 2] = (int)RunV.gRacDistance;
		});
		Assert.Equal(200 / 20, RunV.gRacHORBTopPower[2] - RunV.gRacHORBTopPower[1]);
	}

	[Fact]
	public void PaceIsRatedOnceFromTheLeadersFirst800m()
	{
		Practice(false);
		MainF m = Race();
		Until(() => m.lPace != 0);
		// Practice race: HK G3 over 1200 m at Sha Tin; the band for the first 800 m is 45.48 to 46.59 s.
		Assert.True(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] >= RunV.gRacLastDistance[4]);
		double lSeconds = (RunV.gRacTime[1] + RunV.gRacTime[2]) / 1000.0;
		int lExpected = lSeconds < 45.48 ? 3 : lSeconds > 46.59 ? 2 : 1;
		Assert.Equal(lExpected, m.lPace);
		string[] lWord = { "", "Normal", "Slow", "Fast" };
		Assert.Equal(lWord[lExpected] + " pace for the first 800M", m.lSanTime);
		lHost.Step();
		Assert.True(Drawn(lWord[lExpected] + " Pace"));
		Until(() => m.lResultScreen);
		lHost.Step();
		Assert.Equal(lExpected, m.lPace);
		Assert.True(DrawnAt(m.lSanTime, 355, 44));
	}

	[Fact]
	public void ReplayPlaysBackTheStoredLast200mAsRun()
	{
		Practice(false);
		MainF m = Race();
		List<string> lLive = new List<string>();
		while (RunV.gRacMode == 8) {
			string lAt = string.Join("~", RunV.gRacRunHor.Skip(1).Take(RunV.gNoofRacingHorse));
			lHost.Step();
			if (lLive.Count == 0 || lLive[lLive.Count - 1] != lAt) lLive.Add(lAt);
		}
		// One "~"-ended value per runner per stored step, from the leader 200 m out.
		string lStored = string.Concat(RunV.gRacReplayHorStr.Skip(1));
		string[] lValues = lStored.Split('~');
		Assert.Equal(string.Empty, lValues[lValues.Length - 1]);
		int n = RunV.gNoofRacingHorse;
		Assert.Equal(0, (lValues.Length - 1) % n);
		List<string> lFrames = new List<string>();
		for (int i = 0; i + n < lValues.Length; i += n) lFrames.Add(string.Join("~", lValues.Skip(i).Take(n)));
		Assert.True(lFrames[0].Split('~').Select(double.Parse).Max() > RunV.gRacLastDistance[2]);
		int lFrom = lLive.IndexOf(lFrames[0]);
		Assert.True(lFrom > 0);
		Assert.Equal(lLive.Skip(lFrom).Take(lFrames.Count), lFrames);
		// The replay reads them back one per 45 ms.
		List<string> lShown = new List<string>();
		while (!m.lResultScreen) {
			string lAt = string.Join("~", RunV.gRacRunHor.Skip(1).Take(n));
			if (lShown.Count == 0 || lShown[lShown.Count - 1] != lAt) lShown.Add(lAt);
			lHost.Step();
		}
		Assert.Equal(lFrames.Take(lShown.Count), lShown);
		Assert.True(lShown.Count > 20);
	}
}
