/*
 * Handles the race-view and result-screen drawing for a horse race, working mostly on the static
 * race state in RunV and the race-card data in StartupF. PrepareReplayMusic picks the background
 * clip for the current race's class. RacingResult_Start rewrites the last sectional time so the
 * sections add up to the winner's run time. Draw_HorseShadow and Draw_FootHole move pooled scene
 * objects to follow each horse, and Draw_MiniMap paints the progress strip during the race. For
 * the result screen, Draw_RacingResult paints the background bars and DisplayRacingResult writes
 * the text; IMGUI paints in call order, so the text lands on the bars only when it is called after
 * Draw_RacingResult in the same pass.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class MainF : MonoBehaviour
{
	/// <summary>
	/// Chooses a clip from the class string of the current race (StartupF.gSRacClass indexed by
	/// RunV.gRacNo) and stores it in SoundF.AudRunningBG without playing it. The six group classes
	/// share one clip, classes 1 and 2 share another, 3 and 4 share another, and 5 has its own. Any
	/// other string, null included, falls through to the final else.
	/// </summary>
	public static void PrepareReplayMusic()
	{
		if (StartupF.gSRacClass[RunV.gRacNo] == "G1")
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		}
		else if (StartupF.gSRacClass[RunV.gRacNo] == "G2")
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		}
		else if (StartupF.gSRacClass[RunV.gRacNo] == "G3")
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		}
		else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG1")
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		}
		else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG2")
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		}
		else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG3")
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		}
		else if (StartupF.gSRacClass[RunV.gRacNo] == "1")
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG4", typeof(AudioClip));
		}
		else if (StartupF.gSRacClass[RunV.gRacNo] == "2")
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG4", typeof(AudioClip));
		}
		else if (StartupF.gSRacClass[RunV.gRacNo] == "3")
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG5", typeof(AudioClip));
		}
		else if (StartupF.gSRacClass[RunV.gRacNo] == "4")
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG5", typeof(AudioClip));
		}
		else if (StartupF.gSRacClass[RunV.gRacNo] == "5")
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG2", typeof(AudioClip));
		}
		else
		{
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG3", typeof(AudioClip));
		}
	}

	/// <summary>
	/// Overwrites the last recorded sectional time with whatever remains of the winner's total run
	/// time (RunV.gRacRunResult[1] is the winner) after the earlier sections. The branches are
	/// tried in order: slot 3 if it is positive and slot 4 is zero, otherwise slot 4 if it is
	/// positive and slot 5 is zero, and so on up to slot 6, which only has to be positive. Slots 1
	/// and 2 are never rewritten.
	/// </summary>
	public virtual void RacingResult_Start()
	{
		if (RunV.gRacTime[3] > 0L && (int)RunV.gRacTime[4] == 0)
		{
			// Each term is divided by 10 before the subtraction and the difference is multiplied
			// back, so the stored value is a multiple of 10. Example: winner 71234, slot 1 23000,
			// slot 2 22500 gives 7123 - (2300 + 2250) = 2573, stored as 25730.
			RunV.gRacTime[3] = PubF.Int(RunV.gRacRunTime[RunV.gRacRunResult[1]] / 10) - PubF.Int(RunV.gRacTime[1] / 10 + RunV.gRacTime[2] / 10);
			RunV.gRacTime[3] = RunV.gRacTime[3] * 10;
		}
		else if (RunV.gRacTime[4] > 0L && (int)RunV.gRacTime[5] == 0)
		{
			RunV.gRacTime[4] = RunV.gRacRunTime[RunV.gRacRunResult[1]] / 10 - (RunV.gRacTime[1] / 10 + RunV.gRacTime[2] / 10 + RunV.gRacTime[3] / 10);
			RunV.gRacTime[4] = RunV.gRacTime[4] * 10;
		}
		else if (RunV.gRacTime[5] > 0L && (int)RunV.gRacTime[6] == 0)
		{
			RunV.gRacTime[5] = PubF.Int(RunV.gRacRunTime[RunV.gRacRunResult[1]] / 10) - PubF.Int(RunV.gRacTime[1] / 10 + PubF.Int(RunV.gRacTime[2] / 10) + PubF.Int(RunV.gRacTime[3] / 10) + PubF.Int(RunV.gRacTime[4] / 10));
			RunV.gRacTime[5] = RunV.gRacTime[5] * 10;
		}
		else if (RunV.gRacTime[6] > 0L)
		{
			RunV.gRacTime[6] = RunV.gRacRunTime[RunV.gRacRunResult[1]] / 10 - (RunV.gRacTime[1] / 10 + RunV.gRacTime[2] / 10 + RunV.gRacTime[3] / 10 + RunV.gRacTime[4] / 10 + RunV.gRacTime[5] / 10);
			RunV.gRacTime[6] = RunV.gRacTime[6] * 10;
		}
	}

	/// <summary>
	/// Keeps the shadow on its horse: same x and z, y raised 0.01 above the horse's origin, and the
	/// horse's rotation. Each axis goes through a copied Vector3 because transform.position returns
	/// a copy, so its fields cannot be set in place.
	/// </summary>
	public virtual void Draw_HorseShadow(int lHorseNo)
	{
		Vector3 position = ObjHorseShadow[lHorseNo].transform.position;
		position.x = gRunHorse[lHorseNo].transform.position.x;
		ObjHorseShadow[lHorseNo].transform.position = position;
		position = ObjHorseShadow[lHorseNo].transform.position;
		position.y = gRunHorse[lHorseNo].transform.position.y + 0.01f;
		ObjHorseShadow[lHorseNo].transform.position = position;
		position = ObjHorseShadow[lHorseNo].transform.position;
		position.z = gRunHorse[lHorseNo].transform.position.z;
		ObjHorseShadow[lHorseNo].transform.position = position;
		ObjHorseShadow[lHorseNo].transform.rotation = Quaternion.identity;
		ObjHorseShadow[lHorseNo].transform.rotation = gRunHorse[lHorseNo].transform.rotation;
	}

	/// <summary>
	/// Drops a hoof mark after every 250 units of progress in RunV.gRacRunHor. lOldHorseHor holds
	/// the position of the last drop, and lHorseHoleCur holds the slot it used. Each horse reuses a
	/// ring of 30 mark objects (slots 1 to 30), so the oldest mark is moved instead of a new one
	/// being created.
	/// </summary>
	public virtual void Draw_FootHole(int lHorseNo)
	{
		bool showHole = default(bool);
		showHole = true;
		// The saved position moves only when the threshold is passed, so small steps add up. From
		// 1000, frames at 1100 and 1240 drop nothing, and 1250 drops a mark and saves 1250. The
		// position is saved even when the check below then suppresses the mark.
		if (RunV.gRacRunHor[lHorseNo] - lOldHorseHor[lHorseNo] >= 250)
		{
			lOldHorseHor[lHorseNo] = (float)RunV.gRacRunHor[lHorseNo];
		}
		else
		{
			showHole = false;
		}
		// With no user-controlled horse, marks stop 2500 units past the finish at
		// RunV.gRacDistance * 100. For a distance of 1200 that means beyond 122500.
		if (RunV.gRacUserControlHorse == 0 && RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] > RunV.gRacDistance * 100 + 2500)
		{
			showHole = false;
		}
		if (!showHole)
		{
			return;
		}
		// Slots start at 1, so after slot 30 the counter returns to 1 and that object is the one
		// moved.
		lHorseHoleCur[lHorseNo] = lHorseHoleCur[lHorseNo] + 1;
		if (lHorseHoleCur[lHorseNo] > 30)
		{
			lHorseHoleCur[lHorseNo] = 1;
		}
		Vector3 position = ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.position;
		position.x = gRunHorse[lHorseNo].transform.position.x;
		ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.position = position;
		position = ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.position;
		position.y = gRunHorse[lHorseNo].transform.position.y + 0.01f;
		ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.position = position;
		position = ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.position;
		position.z = gRunHorse[lHorseNo].transform.position.z - PubF.Int(UnityEngine.Random.value * 5) / 10;
		ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.position = position;
		Quaternion rotation = ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.rotation;
		rotation.x = gRunHorse[lHorseNo].transform.rotation.x;
		ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.rotation = rotation;
		rotation = ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.rotation;
		rotation.y = gRunHorse[lHorseNo].transform.rotation.y;
		ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.rotation = rotation;
		rotation = ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.rotation;
		rotation.z = gRunHorse[lHorseNo].transform.rotation.z;
		ObjFootHole[lHorseNo, lHorseHoleCur[lHorseNo]].transform.rotation = rotation;
	}

	/// <summary>
	/// Runs only while RunV.gRacStatus is 8 and the last horse in running order
	/// (RunV.gRacRunSortHor[RunV.gNoofRacingHorse]) has not reached the finish. Progress runs right
	/// to left: a position is doubled, divided by 20 (one pixel per 10 units) and subtracted from
	/// the right edge.
	/// </summary>
	public virtual void Draw_MiniMap()
	{
		if (RunV.gRacStatus != 8 || RunV.gRacRunHor[RunV.gRacRunSortHor[RunV.gNoofRacingHorse]] >= RunV.gRacDistance * 100)
		{
			return;
		}
		int i = default(int);
		int horse = default(int);
		float offset = default(float);
		float viewStart = default(float);
		bool nearFinish = default(bool);
		float posX = default(float);
		float markDistance = default(float);
		float posY = default(float);
		float focusX = default(float);
		float focusY = default(float);
		nearFinish = false;
		// viewStart follows the leader but never drops below 6600, and the window's right edge
		// sits 6600 units behind it, so the leader itself is drawn at 958 - 13200/20 = 298. Once
		// the leader is within 20 distance units of the finish, viewStart freezes at (distance +
		// 10) * 100 and nearFinish moves the base to 9600 behind it. For 1200 that gives a base of
		// 111400, and the finish at 120000 lands at 958 - 17200/20 = 98.
		viewStart = (float)RunV.gRacRunHor[RunV.gRacRunSortHor[1]];
		if (!(viewStart >= 6600f))
		{
			viewStart = 6600f;
		}
		else if (!(viewStart < (float)((RunV.gRacDistance - 20) * 100)))
		{
			viewStart = (float)(RunV.gRacDistance + 10) * 100f;
			nearFinish = true;
		}
		PubF.DrawSimpleTexture(TexMM_BG, 0, 0);
		// Tick lines every 20 distance units, counted back from the finish. Positions are clamped
		// to the right edge at 958, and anything at that edge or left of 20 is skipped, so only
		// ticks inside the window are drawn.
		for (i = 0; i <= RunV.gRacDistance; i += 20)
		{
			markDistance = RunV.gRacDistance - i;
			if (!(markDistance < 0f))
			{
				offset = (nearFinish ? ((markDistance * 100f - (viewStart - 9600f)) * 2f) : ((markDistance * 100f - (viewStart - 6600f)) * 2f));
				posX = 958f - PubF.Int(offset / 20f);
				if (!(posX <= 958f))
				{
					posX = 958f;
				}
				if (!(posX < 20f) && !(posX >= 958f))
				{
					PubF.DrawSimpleTexture(TexMM_Line, (int)posX, 13);
				}
			}
		}
		// Labels sit 100 and 200 before the finish, then every further 200 up to 2400, one per
		// TexMM_Distance slot starting at 1. Negative values, which fall before the start on
		// shorter races, are skipped. The labels use edge 944 and left limit 12 instead of the
		// tick bounds.
		for (i = 1; i < TexMM_Distance.Length; i++)
		{
			switch (i)
			{
			case 1:
				markDistance = RunV.gRacDistance - 100;
				break;
			case 2:
				markDistance = RunV.gRacDistance - 200;
				break;
			case 3:
				markDistance = RunV.gRacDistance - 400;
				break;
			case 4:
				markDistance = RunV.gRacDistance - 600;
				break;
			case 5:
				markDistance = RunV.gRacDistance - 800;
				break;
			case 6:
				markDistance = RunV.gRacDistance - 1000;
				break;
			case 7:
				markDistance = RunV.gRacDistance - 1200;
				break;
			case 8:
				markDistance = RunV.gRacDistance - 1400;
				break;
			case 9:
				markDistance = RunV.gRacDistance - 1600;
				break;
			case 10:
				markDistance = RunV.gRacDistance - 1800;
				break;
			case 11:
				markDistance = RunV.gRacDistance - 2000;
				break;
			case 12:
				markDistance = RunV.gRacDistance - 2200;
				break;
			case 13:
				markDistance = RunV.gRacDistance - 2400;
				break;
			}
			if (!(markDistance < 0f))
			{
				offset = (nearFinish ? ((markDistance * 100f - (viewStart - 9600f)) * 2f) : ((markDistance * 100f - (viewStart - 6600f)) * 2f));
				posX = 944f - PubF.Int(offset / 20f);
				if (!(posX <= 944f))
				{
					posX = 944f;
				}
				if (!(posX < 12f) && !(posX >= 944f))
				{
					PubF.DrawSimpleTexture(TexMM_Distance[i], (int)posX, 20);
				}
			}
		}
		// Scratched horses (nonzero StartupF.gSRunScratch) get no marker. The focus horse's
		// position is only recorded here and drawn after the loop, so its marker sits on top of
		// the others.
		for (horse = 1; horse <= RunV.gNoofRacingHorse; horse++)
		{
			if (StartupF.gSRunScratch[RunV.gRacNo, horse] != 0)
			{
				continue;
			}
			if (nearFinish)
			{
				offset = ((float)RunV.gRacRunHor[horse] - (viewStart - 9600f)) * 2f;
			}
			else
			{
				offset = ((float)RunV.gRacRunHor[horse] - (viewStart - 6600f)) * 2f;
			}
			// The right edge is pulled in by the marker width plus 4 so markers stay inside the
			// strip; horses farther back are clamped to that edge.
			posX = 960 - TexMM_Mine.width - 4 - (float)PubF.Int(offset / 20f);
			if (!(posX <= 960 - TexMM_Mine.width - 4))
			{
				posX = 960 - TexMM_Mine.width - 4;
			}
			// Lateral position RunV.gRacRunVer is divided by 39 on 1000 races and by 16 otherwise,
			// with the second case capped at 64; 9 is the top margin. For example, 480 gives 480 /
			// 16 + 9 = 39.
			if (RunV.gRacDistance == 1000)
			{
				posY = PubF.Int(RunV.gRacRunVer[horse] / 39) + 9;
			}
			else
			{
				posY = PubF.Int(RunV.gRacRunVer[horse] / 16) + 9;
				if (!(posY <= 64f))
				{
					posY = 64f;
				}
			}
			if (horse == lRunViewerFocusHorse)
			{
				focusX = posX;
				focusY = posY;
			}
			else
			{
				// Other horses appear only right of x 0, and every marker is shifted 20 px right.
				// The background marker shows only while RunV.gRacRunWind is 2 or less, but the
				// number texture is always drawn.
				if (!(posX <= 0f))
				{
					if (RunV.gRacRunWind[horse] <= 2)
					{
						PubF.DrawSimpleTexture(TexMM_OtherP, (int)(20f + posX), (int)posY);
					}
					PubF.DrawSimpleTexture(TexMM_No[horse], (int)(20f + posX), (int)posY);
				}
			}
		}
		// With no focus horse (0 or less) nothing more is drawn. The focus horse skips the x > 0
		// check the others get.
		if (lRunViewerFocusHorse <= 0)
		{
			return;
		}
		if (RunV.gRacRunWind[lRunViewerFocusHorse] <= 2)
		{
			PubF.DrawSimpleTexture(TexMM_Mine, (int)(20f + focusX), (int)focusY);
		}
		PubF.DrawSimpleTexture(TexMM_No[lRunViewerFocusHorse], (int)(20f + focusX), (int)focusY);
	}

	/// <summary>
	/// Paints the heading, then seven base bars 76 px apart from y 108, then a 38 px row bar for
	/// each counted row, then the share button when lShareType is 1.
	/// </summary>
	public virtual void Draw_RacingResult()
	{
		int i = default(int);
		int barStyle = default(int);
		int row = default(int);
		GUI.DrawTexture(PubF.ARect(0, 0, TexResult_heading.width, TexResult_heading.height), TexResult_heading, ScaleMode.StretchToFill, false, 0f);
		for (i = 1; i <= 7; i++)
		{
			GUI.DrawTexture(PubF.ARect(0, 108 + (i - 1) * 76, TexResult_bar.width, TexResult_bar.height), TexResult_bar, ScaleMode.StretchToFill, false, 0f);
		}
		barStyle = 1;
		// The row count leaves out scratched horses. A row without a starter number in
		// StartupF.gSRunStrNo is skipped without toggling the style, so bar1 and bar2 alternate
		// over drawn rows only, while y still comes from row and a skipped row leaves a gap.
		for (row = 1; row <= RunV.gNoofRacingHorse - RunV.gRacNoofScratch; row++)
		{
			if (StartupF.gSRunStrNo[RunV.gRacNo, row] <= 0)
			{
				continue;
			}
			if (barStyle == 1)
			{
				GUI.DrawTexture(PubF.ARect(0, 108 + (row - 1) * 38, TexResult_bar1.width, TexResult_bar1.height), TexResult_bar1, ScaleMode.StretchToFill, false, 0f);
				barStyle = 2;
			}
			else
			{
				GUI.DrawTexture(PubF.ARect(0, 108 + (row - 1) * 38, TexResult_bar2.width, TexResult_bar2.height), TexResult_bar2, ScaleMode.StretchToFill, false, 0f);
				barStyle = 1;
			}
		}
		if (lShareType == 1)
		{
			GUI.DrawTexture(ButShareResult, TexResult_share, ScaleMode.StretchToFill, true, 0f);
		}
		// Sets the shared lFinishStep to 4 on every call.
		lFinishStep = 4;
	}

	/// <summary>
	/// Writes the header only when StartupF.gStrNo is nonzero or the race number is 0, and only
	/// when the race has a date string. DateTime.Parse throws if it cannot read that string. Race 0
	/// gets the fixed Sha Tin turf venue and no date, time or race number.
	/// </summary>
	public virtual void DisplayRacingResult()
	{
		int place = default(int);
		int prevHorse = default(int);
		int horseNo = default(int);
		string lessWeight = null;
		string venueLine = null;
		string raceLine = null;
		long totalWinDistance = default(long);
		if (StartupF.gStrNo != 0 || RunV.gRacNo == 0)
		{
			// Both checks are needed because null does not compare equal to string.Empty.
			if (!(StartupF.gSRacDate[RunV.gRacNo] == string.Empty) && StartupF.gSRacDate[RunV.gRacNo] != null)
			{
				DateTime dateTime = DateTime.Parse(StartupF.gSRacDate[RunV.gRacNo]);
				venueLine = string.Empty;
				if (RunV.gRacNo == 0)
				{
					if (RunV.gLang == 1)
					{
						venueLine = RuntimeServices.op_Addition(venueLine, "Sha Tin (Turf) ");
					}
					else
					{
						venueLine = RuntimeServices.op_Addition(venueLine, "沙田 (草地) ");
					}
				}
				else if (RunV.gLang == 1)
				{
					venueLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(venueLine, StartupF.gStrEngVenue), " (");
					venueLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(venueLine, StartupF.gSRacETrack[RunV.gRacNo]), ") ");
				}
				else
				{
					venueLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(venueLine, StartupF.gStrChiVenue), " (");
					venueLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(venueLine, StartupF.gSRacCTrack[RunV.gRacNo]), ") ");
				}
				// Appends the date as day/month/two-digit year, then the first and last two
				// characters of StartupF.gSRacTime joined by a colon, so "1430" becomes "14:30".
				if (RunV.gRacNo != 0)
				{
					venueLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(venueLine, dateTime.Day.ToString()), "/");
					venueLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(venueLine, dateTime.Month.ToString()), "/");
					venueLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(venueLine, PubF.Right(dateTime.Year.ToString(), 2)), " ");
					venueLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(venueLine, PubF.Left(StartupF.gSRacTime[RunV.gRacNo], 2)), ":"), PubF.Right(StartupF.gSRacTime[RunV.gRacNo], 2));
				}
				raceLine = string.Empty;
				if (RunV.gLang == 1)
				{
					if (RunV.gRacNo > 0)
					{
						raceLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(raceLine, "Race "), RunV.gRacNo.ToString()), ", ");
					}
					raceLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(raceLine, StartupF.gSRacEClass[RunV.gRacNo]), ", ");
					raceLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(raceLine, StartupF.gSRacDistance[RunV.gRacNo]), "M");
				}
				else
				{
					if (RunV.gRacNo > 0)
					{
						raceLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(raceLine, "場次 "), RunV.gRacNo.ToString()), ", ");
					}
					raceLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(raceLine, StartupF.gSRacCClass[RunV.gRacNo]), ", ");
					raceLine = RuntimeServices.op_Addition(RuntimeServices.op_Addition(raceLine, StartupF.gSRacDistance[RunV.gRacNo]), "米");
				}
				if (RunV.gLang == 1)
				{
					PubF.DrawText(venueLine, 19, 9, 800, 100, 0.9f, 1.1f, Color.yellow, Color.white, 0);
					PubF.DrawText(raceLine, 19, 44, 800, 100, 0.9f, 1.1f, Color.yellow, Color.white, 0);
				}
				else
				{
					PubF.DrawText(venueLine, 19, 9, 800, 100, 1f, 1.1f, Color.yellow, Color.white, 0);
					PubF.DrawText(raceLine, 19, 44, 800, 100, 1f, 1.1f, Color.yellow, Color.white, 0);
				}
			}
		}
		// lSanTime is drawn whether or not the header was.
		PubF.DrawText(lSanTime, 355, 44, 800, 100, 1.2f, 1.2f, Color.blue, Color.white, 0);
		// Rows follow finishing order in RunV.gRacRunResult. Row y comes from the place, not from
		// a count of drawn rows, so a skipped entry leaves its row empty and later rows keep their
		// positions.
		for (place = 1; place <= RunV.gNoofRacingHorse; place++)
		{
			horseNo = RunV.gRacRunResult[place];
			if (StartupF.gSRunStrNo[RunV.gRacNo, horseNo] <= 0 || StartupF.gSRunScratch[RunV.gRacNo, horseNo] != 0)
			{
				continue;
			}
			PubF.DrawText(place.ToString(), 9, 108 + (place - 1) * 38, 39, 38, 1f, 1f, Color.yellow, Color.white, 4);
			PubF.DrawText(horseNo.ToString(), 58, 108 + (place - 1) * 38, 55, 38, 1f, 1f, Color.white, Color.white, 4);
			if (RunV.gLang == 1)
			{
				PubF.DrawText(StartupF.gSRunHorEName[RunV.gRacNo, horseNo], 114, 108 + (place - 1) * 38, 259, 38, 0.9f, 1.1f, Color.white, Color.white, 4);
			}
			else
			{
				PubF.DrawText(StartupF.gSRunHorCName[RunV.gRacNo, horseNo], 114, 108 + (place - 1) * 38, 259, 38, 1.3f, 1.2f, Color.white, Color.white, 4);
			}
			lessWeight = string.Empty;
			// A nonzero weight allowance is appended to the jockey name; for example, 5 becomes
			// "(-5)".
			if (StartupF.gSRunLessWeight[RunV.gRacNo, horseNo] != 0)
			{
				lessWeight = RuntimeServices.op_Addition(RuntimeServices.op_Addition("(-", StartupF.gSRunLessWeight[RunV.gRacNo, horseNo].ToString()), ")");
			}
			if (RunV.gLang == 1)
			{
				PubF.DrawText(RuntimeServices.op_Addition(StartupF.gSRunJockeyEName[RunV.gRacNo, horseNo], lessWeight), 375, 108 + (place - 1) * 38, 165, 38, 0.9f, 1.1f, Color.white, Color.white, 4);
			}
			else
			{
				PubF.DrawText(RuntimeServices.op_Addition(StartupF.gSRunJockeyCName[RunV.gRacNo, horseNo], lessWeight), 375, 108 + (place - 1) * 38, 165, 38, 1.3f, 1.2f, Color.white, Color.white, 4);
			}
			PubF.DrawText(StartupF.gSRunHandWeight[RunV.gRacNo, horseNo].ToString(), 542, 108 + (place - 1) * 38, 48, 38, 1f, 1f, Color.white, Color.white, 4);
			PubF.DrawText(StartupF.gSRunDraw[RunV.gRacNo, horseNo].ToString(), 592, 108 + (place - 1) * 38, 59, 38, 1f, 1f, Color.white, Color.white, 4);
			// totalWinDistance adds up the margins in RunV.gRacRunWinDistance of the horses placed
			// above, so each row shows the distance behind the winner. If the winner's margin is
			// 100 and second's is 50, the third row shows 150.
			if (place > 1)
			{
				prevHorse = RunV.gRacRunResult[place - 1];
				totalWinDistance += RunV.gRacRunWinDistance[prevHorse];
				PubF.DrawText(RunF.getWinDistance(totalWinDistance, RunV.gLang), 649, 108 + (place - 1) * 38, 152, 38, 1.2f, 1.1f, Color.white, Color.white, 4);
				// Non-winners get a time derived from the winner's time plus their cumulative
				// margin, not their own recorded run time. A horse that did not finish (negative
				// time) gets none: 9999 leaves the column blank.
				PubF.DrawText(DisplayFinishTime(RunV.gRacRunTime[horseNo] < 0 ? 9999 : totalWinDistance, RunV.gRacRunTime[RunV.gRacRunResult[1]]), 801, 108 + (place - 1) * 38, 158, 38, 1f, 1f, Color.white, Color.white, 4);
			}
			else
			{
				// The winner's time comes straight from its recorded run time.
				PubF.DrawText(DispRacTime(RunV.gRacRunTime[horseNo], 2), 801, 108 + (place - 1) * 38, 158, 38, 1f, 1f, Color.white, Color.white, 4);
			}
		}
	}

	/// <summary>
	/// Turns a cumulative margin into a finish time by adding half a unit per margin unit
	/// (winDistance / 320 * 160) to the winner's time. The sum is rounded and formatted as m:ss.hh,
	/// or s.hh under a minute, with hundredths cut off rather than rounded. Example: winner 71234
	/// plus margin 300 gives 71384, shown as "1:11.38".
	/// </summary>
	public virtual string DisplayFinishTime(long lWinDistance, long lFirstHorseTime)
	{
		string result = null;
		double totalTime = default(double);
		double minutes = default(double);
		double seconds = default(double);
		double millis = default(double);
		string minuteText = null;
		string secondText = null;
		string millisText = null;
		float winDistance = default(float);
		if (lWinDistance == 9999)
		{
			result = string.Empty;
			return result;
		}
		winDistance = lWinDistance;
		totalTime = lFirstHorseTime + winDistance / 320f * 160f;
		totalTime = PubF.Round((float)totalTime, 0);
		minutes = PubF.Int(totalTime / 1000 / 60);
		minuteText = minutes.ToString();
		// Times are taken as milliseconds: 71384 gives 1 minute and Int(71.384) % 60 = 11 seconds.
		seconds = PubF.Int(totalTime / 1000) % 60;
		secondText = seconds.ToString();
		// The last three digits are read back from the text form of the total, which drops their
		// leading zeros. Padding with "000" restores them, so 59050 gives 50, then "050", and
		// "59.05" after the first two digits are kept.
		millis = PubF.Val(PubF.Right(PubF.CStr(totalTime), 3));
		millisText = PubF.Right(RuntimeServices.op_Addition("000", millis.ToString()), 3);
		if (minutes > 0)
		{
			secondText = PubF.Right(RuntimeServices.op_Addition("0", secondText), 2);
			result = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(minuteText, ":"), secondText), "."), PubF.Left(millisText, 2));
		}
		else
		{
			result = RuntimeServices.op_Addition(RuntimeServices.op_Addition(secondText, "."), PubF.Left(millisText, 2));
		}
		return result;
	}
}
