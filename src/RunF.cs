/*
 * Simulates a horse race through static RunV arrays indexed by horse number from 1 to
 * gNoofRacingHorse, with the finish at gRacDistance × 100. PrepareDistance and InitRunVariable lay
 * out checkpoints and starting lanes. getComputerHorse and CalHorseRunningValue then seed each
 * horse's speed, power and pace offsets. During the race, ComputerControl or ComputerControl_HV
 * turns track position into short action strings in gRacUserAction, and HorseClick, AddSpeed and
 * the Check/Cal move methods change speed and lane. The Check methods report the blocking horse
 * through RunV globals that the next check overwrites, so callers read them straight after each
 * call.
 */
using System;
using UnityEngine;

/// <summary>
/// Every member is static and works on RunV, PubF and StartupF globals, so the MonoBehaviour base
/// holds no per-instance state used here.
/// </summary>
[Serializable]
public class RunF : MonoBehaviour
{
	/// <summary>
	/// Maps a race distance to a fixed time string and converts it with PubF.TimeToNumber. Only
	/// exact float matches select a row: 1000 gives "01:05:00.0" and 1600 gives "01:45:00.0". Any
	/// distance not in the table, 2400 included, falls through to "02:40:00.0".
	/// </summary>
	public static long getRacLastTime(float lDistance, int lWeather)
	{
		string strTime = null;
		float distance = lDistance;
		// The ternary chain tests distances from shortest to longest, and each failed test moves
		// on to the next comparison, so the innermost false branch is the default.
		strTime = ((!(distance == 1000f)) ? ((!(distance == 1200f)) ? ((!(distance == 1400f)) ? ((!(distance == 1600f)) ? ((!(distance == 1650f)) ? ((!(distance == 1800f)) ? ((!(distance == 2000f)) ? ((!(distance == 2200f)) ? "02:40:00.0" : "02:30:00.0") : "02:10:00.0") : "02:00:00.0") : "01:52:00.0") : "01:45:00.0") : "01:26:00.0") : "01:15:00.0") : "01:05:00.0");
		return PubF.TimeToNumber(strTime);
	}

	/// <summary>
	/// Scales a horse's top speed by a factor chosen from the land code (1, 2 or 3) and the race
	/// distance, then passes the result through PubF.Int. Pairs without a row keep factor 1, so
	/// land 2 at 1400 just returns PubF.Int(lMaxSpeed). Worked case: land 1, 1600, lMaxSpeed 972
	/// gives 972 × 0.959 = 932.148 before PubF.Int.
	/// </summary>
	public static double CalMaxSpeedDependDistance(string lClass, int lLand, int lRacDistance, int lMaxSpeed)
	{
		double CalMaxSpeedDependDistance = default(double);
		CalMaxSpeedDependDistance = lMaxSpeed;
		// On land 1 only the 1000 row raises speed (1.005). Longer races get steadily smaller
		// factors, down to 0.89 at 2400, and 1200 has no row.
		if (lLand == 1)
		{
			switch (lRacDistance)
			{
			case 1000:
				CalMaxSpeedDependDistance = lMaxSpeed * 1.005f;
				break;
			case 1400:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.968f;
				break;
			case 1600:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.959f;
				break;
			case 1800:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.937f;
				break;
			case 2000:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.915f;
				break;
			case 2200:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.9025f;
				break;
			case 2400:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.89f;
				break;
			}
		}
		else if (lLand == 2)
		{
			// Land 2 keeps 1000 and 1200 at factor 1 and has no rows for 1400, 1600, 2000 or 2400.
			switch (lRacDistance)
			{
			case 1000:
				CalMaxSpeedDependDistance = lMaxSpeed * 1f;
				break;
			case 1200:
				CalMaxSpeedDependDistance = lMaxSpeed * 1f;
				break;
			case 1650:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.97f;
				break;
			case 1800:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.95f;
				break;
			case 2200:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.9025f;
				break;
			}
		}
		else if (lLand == 3)
		{
			// Land 3 has rows only for 1200, 1650, 1800 and 2000, and 1200 is the one factor above
			// 1.
			switch (lRacDistance)
			{
			case 1200:
				CalMaxSpeedDependDistance = lMaxSpeed * 1.012f;
				break;
			case 1650:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.96f;
				break;
			case 1800:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.95f;
				break;
			case 2000:
				CalMaxSpeedDependDistance = lMaxSpeed * 0.94f;
				break;
			}
		}
		// PubF.Int is applied after the factor, so the stored max speed is whole.
		// CalHorseRunningValue also casts the result to int.
		CalMaxSpeedDependDistance = PubF.Int(CalMaxSpeedDependDistance);
		return CalMaxSpeedDependDistance;
	}

	/// <summary>
	/// Moves lCur toward lNew by lFlag per 1000 units of lTimeElapsed and stops exactly at lNew
	/// instead of overshooting. When lSecond is 0 it snaps straight to lNew. Example: lCur 10, lNew
	/// 4, lFlag 2, lTimeElapsed 500 gives 10 − 2 × 500 × 0.001 = 9, and any step that would pass 4
	/// is clamped to 4.
	/// </summary>
	public static float CalNewCur(float lNew, float lCur, float lFlag, float lSecond, float lTimeElapsed)
	{
		if (lSecond == 0f)
		{
			lCur = lNew;
		}
		else if (!(lCur <= lNew))
		{
			// Falling branch: subtract the step, then clamp at lNew so a large lTimeElapsed cannot
			// carry lCur below the target.
			lCur -= lFlag * lTimeElapsed * 0.001f;
			if (!(lCur >= lNew))
			{
				lCur = lNew;
			}
		}
		else if (!(lCur >= lNew))
		{
			// The rising branch mirrors the falling one. Equal values take neither branch and
			// return lCur unchanged.
			lCur += lFlag * lTimeElapsed * 0.001f;
			if (!(lCur <= lNew))
			{
				lCur = lNew;
			}
		}
		return lCur;
	}

	/// <summary>
	/// Returns the per-second rate that closes the gap between lOld and lNew in lSecond, e.g. |10 −
	/// 4| / 3 = 2. lSecond 0 yields 0 instead of dividing by zero, which fits CalNewCur snapping at
	/// once when its own lSecond is 0.
	/// </summary>
	public static float CalFlagBySecond(float lOld, float lNew, float lSecond)
	{
		float CalFlagBySecond = default(float);
		CalFlagBySecond = ((!(lSecond == 0f)) ? (Mathf.Abs(lOld - lNew) / lSecond) : 0f);
		return CalFlagBySecond;
	}

	/// <summary>
	/// Draws a random position value from a grade and a running method. The grade sets how often
	/// the result starts at 1. Grades 6 and 7 pick 1 when PubF.Int(Random.value × 3) is 1 and 2
	/// otherwise. Grade 5 tests Random.value × 5, grade 4 tests × 10, and any other grade tests ×
	/// 15. Example: grade 4, method 3, a miss on the 1-in-10 test and a fallback of 2 gives 2 + 5 =
	/// 7.
	/// </summary>
	public static int getRNDRMPos(int lGrade, int lRunningMethod)
	{
		int getRNDRMPos = default(int);
		getRNDRMPos = 0;
		switch (lGrade)
		{
		case 6:
		case 7:
			getRNDRMPos = ((!(PubF.Int(UnityEngine.Random.value * 3f) == 1)) ? 2 : 1);
			break;
		case 5:
			if (PubF.Int(UnityEngine.Random.value * 5f) == 1)
			{
				getRNDRMPos = 1;
			}
			break;
		case 4:
			if (PubF.Int(UnityEngine.Random.value * 10f) == 1)
			{
				getRNDRMPos = 1;
			}
			break;
		default:
			if (PubF.Int(UnityEngine.Random.value * 15f) == 1)
			{
				getRNDRMPos = 1;
			}
			break;
		}
		// Grades 6 and 7 always set 1 or 2 above, so only the other grades can reach this fallback
		// of PubF.Int(Random.value × 2) + 2.
		if (getRNDRMPos == 0)
		{
			getRNDRMPos = PubF.Int(UnityEngine.Random.value * 2f) + 2;
		}
		// Running methods 2, 3 and 4 add 2, 5 and 8. Method 1 and any other value add nothing.
		// getComputerHorse calls this with grade 4.
		switch (lRunningMethod)
		{
		case 2:
			getRNDRMPos += 2;
			break;
		case 3:
			getRNDRMPos += 5;
			break;
		case 4:
			getRNDRMPos += 8;
			break;
		}
		return getRNDRMPos;
	}

	/// <summary>
	/// Looks up a default maximum power by exact distance. 1000 and 1200 share 135000, and 1650 and
	/// 1800 share 200000. An unlisted distance returns 0, which leaves a computer horse with no
	/// current power after CalHorseRunningValue copies it, and AddSpeed and HorseClick do nothing
	/// while power is 0.
	/// </summary>
	public static float getDefaultMaxPower(float lDistance)
	{
		float getDefaultMaxPower = default(float);
		float distance = lDistance;
		getDefaultMaxPower = ((!(distance == 1000f) && !(distance == 1200f)) ? ((!(distance == 1400f)) ? ((!(distance == 1600f)) ? ((!(distance == 1650f) && !(distance == 1800f)) ? ((!(distance == 2000f)) ? ((!(distance == 2200f)) ? ((!(distance == 2400f)) ? 0f : 265000f) : 243000f) : 220000f) : 200000f) : 178000f) : 150000f) : 135000f);
		return getDefaultMaxPower;
	}

	/// <summary>
	/// Returns "F" only when PubF.Int(Random.value × 30) is 0 and "M" otherwise, so "F" is the rare
	/// outcome.
	/// </summary>
	public static string getRNDSex()
	{
		return (PubF.Int(UnityEngine.Random.value * 30f) != 0) ? "M" : "F";
	}

	/// <summary>
	/// Returns false for every horse number and flag value. The too-slow branches in CalFrontMove
	/// test this result.
	/// </summary>
	public static bool CheckHorseTooSlow(int lHorseNo, bool lCheckVeryVerySlow)
	{
		bool CheckHorseTooSlow = default(bool);
		CheckHorseTooSlow = false;
		return CheckHorseTooSlow;
	}

	/// <summary>
	/// Picks this call's action code for one horse and writes it to gRacUserAction. A computer
	/// horse has its action cleared and rebuilt from where gRacRunHor falls: a start phase up to
	/// gRacFirstDistance[1], a middle phase up to gRacRunDistance[3], a late phase up to
	/// gRacControlLFEnd − 3000, and a final phase beyond that. A player horse only gets lane help,
	/// and only when no action is already queued. The codes themselves come from ComputerPushHorse,
	/// ComputerStopHorse, ComputerLeftHorse, ComputerRightHorse and ComputerClickHorse.
	/// </summary>
	public static void ComputerControl(int lHorseNo, bool lisRound, bool lComputerHorse)
	{
		int leftHorseNo = default(int);
		leftHorseNo = 0;
		float rightSpace = default(float);
		rightSpace = 0f;
		int position = default(int);
		position = 0;
		// Computer horses start each call from an empty action. The first branch below that sets
		// gRacUserAction wins, and later steps check for empty before acting.
		if (lComputerHorse)
		{
			RunV.gRacUserAction[lHorseNo] = string.Empty;
			// Start phase: only speed is managed. The target is the current max speed minus Adj1,
			// the extra offset and the bend reduction. Pushing is tried first and stopping only
			// when push returns empty; their bands never overlap, so at most one of them acts.
			if (!(RunV.gRacRunHor[lHorseNo] < 0) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacFirstDistance[1]))
			{
				RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj1[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: true);
				if (RunV.gRacUserAction[lHorseNo] == string.Empty)
				{
					RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj1[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: false);
				}
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacFirstDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[3]))
			{
				// Middle phase lanes: before gRacRunDistance[1] the horse drifts right with fixed
				// power, strong when more than 40 of an 80 check is free and weak when any of a 40
				// check is free. After that it drifts right only while gRacUserActionStopLR is 0
				// and room exists.
				if (RunV.gRacUserAction[lHorseNo] == string.Empty)
				{
					if (!(RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[1]))
					{
						if (!(CheckRightHorse(lHorseNo, 80f) <= 40f))
						{
							RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: true, 2);
						}
						else if (!(CheckRightHorse(lHorseNo, 40f) <= 0f))
						{
							RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: true, 1);
						}
					}
					else if (RunV.gRacUserActionStopLR[lHorseNo] == 0 && !(CheckRightHorse(lHorseNo, 40f) <= 0f))
					{
						RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
					}
				}
				// A lane move chosen this call skips the speed step. Up to gRacFirstDistance[2]
				// the Adj1 target with big pushes applies. Beyond it the Adj2 target is used, and
				// big pushes are not allowed.
				if (RunV.gRacUserAction[lHorseNo] == string.Empty && RunV.gRacUserAction[lHorseNo] == string.Empty)
				{
					if (!(RunV.gRacRunHor[lHorseNo] > RunV.gRacFirstDistance[2]))
					{
						RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj1[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: true);
						if (RunV.gRacUserAction[lHorseNo] == string.Empty)
						{
							RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj1[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: false);
						}
					}
					else
					{
						RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj2[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: false);
						if (RunV.gRacUserAction[lHorseNo] == string.Empty)
						{
							RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj2[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: false);
						}
					}
				}
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[3]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd - 3000))
			{
				// From gRacControlLFStart + 5000 onward, gRacRunLast400Ver picks a lane rule. Rule
				// 0 moves left when the horse is close behind another: within 960 for places 1 to
				// 6, or within 640 otherwise. Rules 1 to 3 compare gRacRunVer with 150 and 300 and
				// move right or left, each gated on the 10 check on the right side being clear.
				if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart + 5000))
				{
					if (RunV.gRacRunLast400Ver[lHorseNo] == 0)
					{
						position = SortHorseHOR(lHorseNo);
						if ((position <= 6 && CheckFrontHorseDistance(lHorseNo) <= 960f) || (position > 6 && !(CheckFrontHorseDistance(lHorseNo) > 640f)))
						{
							// If the left lane is not clear, CheckLeftHorse has left the blocking
							// horse in gCLHRetHorseNo. A restricted left move ignores free space,
							// so it is issued anyway when that blocker is computer-controlled.
							if (CheckLeftHorse(lHorseNo, 10f) == 10f)
							{
								RunV.gRacUserAction[lHorseNo] = ComputerLeftHorse(lHorseNo, lisRound, lRestrict: true, 2);
							}
							else
							{
								leftHorseNo = RunV.gCLHRetHorseNo;
								if (leftHorseNo > 0 && RunV.gRacComputerControl[leftHorseNo])
								{
									RunV.gRacUserAction[lHorseNo] = ComputerLeftHorse(lHorseNo, lisRound, lRestrict: true, 2);
								}
							}
						}
					}
					else if (RunV.gRacRunLast400Ver[lHorseNo] == 1)
					{
						if (!(RunV.gRacRunVer[lHorseNo] <= 150) && CheckRightHorse(lHorseNo, 10f) == 10f)
						{
							RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
						}
					}
					else if (RunV.gRacRunLast400Ver[lHorseNo] == 2)
					{
						if (!(RunV.gRacRunVer[lHorseNo] <= 300))
						{
							if (CheckRightHorse(lHorseNo, 10f) == 10f)
							{
								RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
							}
						}
						else if (!(RunV.gRacRunVer[lHorseNo] >= 150) && CheckRightHorse(lHorseNo, 10f) == 10f)
						{
							RunV.gRacUserAction[lHorseNo] = ComputerLeftHorse(lHorseNo, lisRound, lRestrict: false, 2);
						}
					}
					else if (RunV.gRacRunLast400Ver[lHorseNo] == 3 && !(RunV.gRacRunVer[lHorseNo] >= 300) && CheckRightHorse(lHorseNo, 10f) == 10f)
					{
						RunV.gRacUserAction[lHorseNo] = ComputerLeftHorse(lHorseNo, lisRound, lRestrict: false, 2);
					}
				}
				else if (RunV.gRacUserAction[lHorseNo] == string.Empty)
				{
					// Before the lane rules: more than 10000 before gRacControlLFStart the horse
					// drifts right whenever room exists. In the last 10000 before it, the horse
					// moves right only if CheckFrontHorse finds 600 of clear track in the lane
					// shifted right by the free space, which is passed as a negative lAdjVer.
					if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart - 10000))
					{
						if (RunV.gRacUserActionStopLR[lHorseNo] == 0 && !(CheckRightHorse(lHorseNo, 40f) <= 0f))
						{
							RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
						}
					}
					else if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart) && RunV.gRacUserActionStopLR[lHorseNo] == 0)
					{
						rightSpace = CheckRightHorse(lHorseNo, 40f);
						if (!(rightSpace <= 0f) && CheckFrontHorse(lHorseNo, 600f, rightSpace * -1f) == 600f)
						{
							RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
						}
					}
				}
				// Late-phase speed control uses the Adj3 offset and allows big pushes. It runs
				// only if no lane move was chosen.
				if (RunV.gRacUserAction[lHorseNo] == string.Empty)
				{
					RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj3[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: true);
					if (RunV.gRacUserAction[lHorseNo] == string.Empty)
					{
						RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj3[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: false);
					}
				}
			}
			else
			{
				// Final phase, which also takes any position the tests above miss, including a
				// negative gRacRunHor. When another horse is within 960 ahead in the same lane, a
				// drift of 30 is queued and the default hit side is set: right (1) only for land 1
				// 1000 races, left (2) otherwise.
				if (!(CheckFrontHorseDistance(lHorseNo) > 960f))
				{
					if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000)
					{
						RunV.gRacRunRemindRight[lHorseNo] = 30f;
						RunV.gRacComputerDefaultHitLR[lHorseNo] = 1;
					}
					else
					{
						RunV.gRacRunRemindLeft[lHorseNo] = 30f;
						RunV.gRacComputerDefaultHitLR[lHorseNo] = 2;
					}
				}
				int hitMode = default(int);
				hitMode = 0;
				// gRacLastDistance[i] is the finish − 10000·i. For a 1200 race with hit offset 0,
				// beyond 90000 is mode 2, which clicks every call. From 80000 to 90000 is mode 1.
				// At 80000 or less is mode 0, a push toward max speed − 30.
				if (!(RunV.gRacRunHor[lHorseNo] <= RunV.gRacLastDistance[3] + RunV.gRacHorRunningMethodAdjHit[lHorseNo]))
				{
					hitMode = 2;
				}
				else if (!(RunV.gRacRunHor[lHorseNo] <= RunV.gRacLastDistance[4]))
				{
					hitMode = 1;
				}
				if (hitMode == 0)
				{
					RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - 30f, lAllowBigPower: true);
				}
				else if (hitMode == 1)
				{
					// Mode 1 alternates. A click stores its code in gRacHorTempLastClickLR, and
					// the next call clears that value instead of clicking, so clicks land on every
					// other call.
					if (RunV.gRacHorTempLastClickLR[lHorseNo] == string.Empty)
					{
						ComputerClickHorse(lHorseNo, RunV.gRacComputerDefaultHitLR[lHorseNo]);
					}
					else
					{
						RunV.gRacHorTempLastClickLR[lHorseNo] = string.Empty;
					}
				}
				else
				{
					ComputerClickHorse(lHorseNo, RunV.gRacComputerDefaultHitLR[lHorseNo]);
				}
			}
		}
		else if (RunV.gRacUserAction[lHorseNo] == string.Empty)
		{
			// Player horse: only right-drift lane help, using the same rules as the computer
			// middle phase and the stretch before gRacControlLFStart. Speed is left entirely to
			// the player.
			if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacFirstDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[1]))
			{
				if (!(CheckRightHorse(lHorseNo, 80f) <= 40f))
				{
					RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: true, 2);
				}
				else if (!(CheckRightHorse(lHorseNo, 40f) <= 0f))
				{
					RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: true, 1);
				}
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFStart - 10000))
			{
				if (RunV.gRacUserActionStopLR[lHorseNo] == 0 && !(CheckRightHorse(lHorseNo, 40f) <= 0f))
				{
					RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
				}
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart - 10000) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFStart) && RunV.gRacUserActionStopLR[lHorseNo] == 0)
			{
				rightSpace = CheckRightHorse(lHorseNo, 40f);
				if (!(rightSpace <= 0f) && CheckFrontHorse(lHorseNo, 600f, rightSpace * -1f) == 600f)
				{
					RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
				}
			}
		}
	}

	/// <summary>
	/// Variant of ComputerControl with the same start and middle phases. Its late phase runs all
	/// the way to gRacControlLFEnd, and its lane rules begin at gRacControlLFStart + 6000. Rule 0
	/// can choose right as well as left. The final phase always sets the left default hit side, and
	/// its hit modes use gRacLastDistance[2] and gRunHVPartDistance[14].
	/// </summary>
	public static void ComputerControl_HV(int lHorseNo, bool lisRound, bool lComputerHorse)
	{
		int leftHorseNo = default(int);
		leftHorseNo = 0;
		float rightSpace = default(float);
		rightSpace = 0f;
		int position = default(int);
		position = 0;
		if (lComputerHorse)
		{
			RunV.gRacUserAction[lHorseNo] = string.Empty;
			if (!(RunV.gRacRunHor[lHorseNo] < 0) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacFirstDistance[1]))
			{
				RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj1[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: true);
				if (RunV.gRacUserAction[lHorseNo] == string.Empty)
				{
					RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj1[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: false);
				}
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacFirstDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[3]))
			{
				if (RunV.gRacUserAction[lHorseNo] == string.Empty)
				{
					if (!(RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[1]))
					{
						if (!(CheckRightHorse(lHorseNo, 80f) <= 40f))
						{
							RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: true, 2);
						}
						else if (!(CheckRightHorse(lHorseNo, 40f) <= 0f))
						{
							RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: true, 1);
						}
					}
					else if (RunV.gRacUserActionStopLR[lHorseNo] == 0 && !(CheckRightHorse(lHorseNo, 40f) <= 0f))
					{
						RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
					}
				}
				if (RunV.gRacUserAction[lHorseNo] == string.Empty && RunV.gRacUserAction[lHorseNo] == string.Empty)
				{
					if (!(RunV.gRacRunHor[lHorseNo] > RunV.gRacFirstDistance[2]))
					{
						RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj1[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: true);
						if (RunV.gRacUserAction[lHorseNo] == string.Empty)
						{
							RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj1[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: false);
						}
					}
					else
					{
						RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj2[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: false);
						if (RunV.gRacUserAction[lHorseNo] == string.Empty)
						{
							RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj2[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: false);
						}
					}
				}
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[3]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd))
			{
				// Lane rules start 6000 past gRacControlLFStart here, against 5000 in
				// ComputerControl.
				if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart + 6000))
				{
					if (RunV.gRacRunLast400Ver[lHorseNo] == 0)
					{
						position = SortHorseHOR(lHorseNo);
						if ((position <= 6 && CheckFrontHorseDistance(lHorseNo) <= 960f) || (position > 6 && !(CheckFrontHorseDistance(lHorseNo) > 640f)))
						{
							// Rule 0 first tries right when 30 is free and no left choice is
							// recorded, then left when 10 is free and no right choice is recorded.
							// gRacHorSelectLR keeps the choice (2 right, 1 left) across calls, so
							// each branch is skipped after the other side was picked. The
							// computer-blocker fallback below moves left either way.
							if (CheckRightHorse(lHorseNo, 30f) == 30f && RunV.gRacHorSelectLR[lHorseNo] != 1)
							{
								RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: true, 2);
								RunV.gRacHorSelectLR[lHorseNo] = 2;
							}
							else if (CheckLeftHorse(lHorseNo, 10f) == 10f && RunV.gRacHorSelectLR[lHorseNo] != 2)
							{
								RunV.gRacUserAction[lHorseNo] = ComputerLeftHorse(lHorseNo, lisRound, lRestrict: true, 2);
								RunV.gRacHorSelectLR[lHorseNo] = 1;
							}
							else
							{
								leftHorseNo = RunV.gCLHRetHorseNo;
								if (leftHorseNo > 0 && RunV.gRacComputerControl[leftHorseNo])
								{
									RunV.gRacUserAction[lHorseNo] = ComputerLeftHorse(lHorseNo, lisRound, lRestrict: true, 2);
								}
							}
						}
					}
					else if (RunV.gRacRunLast400Ver[lHorseNo] == 1)
					{
						if (!(RunV.gRacRunVer[lHorseNo] <= 150) && CheckRightHorse(lHorseNo, 10f) == 10f)
						{
							RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
						}
					}
					else if (RunV.gRacRunLast400Ver[lHorseNo] == 2)
					{
						if (!(RunV.gRacRunVer[lHorseNo] <= 300))
						{
							if (CheckRightHorse(lHorseNo, 10f) == 10f)
							{
								RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
							}
						}
						else if (!(RunV.gRacRunVer[lHorseNo] >= 150) && CheckRightHorse(lHorseNo, 10f) == 10f)
						{
							RunV.gRacUserAction[lHorseNo] = ComputerLeftHorse(lHorseNo, lisRound, lRestrict: false, 2);
						}
					}
					else if (RunV.gRacRunLast400Ver[lHorseNo] == 3 && !(RunV.gRacRunVer[lHorseNo] >= 300) && CheckRightHorse(lHorseNo, 10f) == 10f)
					{
						RunV.gRacUserAction[lHorseNo] = ComputerLeftHorse(lHorseNo, lisRound, lRestrict: false, 2);
					}
				}
				else if (RunV.gRacUserAction[lHorseNo] == string.Empty)
				{
					if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart - 10000))
					{
						if (RunV.gRacUserActionStopLR[lHorseNo] == 0 && !(CheckRightHorse(lHorseNo, 40f) <= 0f))
						{
							RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
						}
					}
					else if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart) && RunV.gRacUserActionStopLR[lHorseNo] == 0)
					{
						rightSpace = CheckRightHorse(lHorseNo, 40f);
						if (!(rightSpace <= 0f) && CheckFrontHorse(lHorseNo, 600f, rightSpace * -1f) == 600f)
						{
							RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
						}
					}
				}
				if (RunV.gRacUserAction[lHorseNo] == string.Empty)
				{
					RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj3[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: true);
					if (RunV.gRacUserAction[lHorseNo] == string.Empty)
					{
						RunV.gRacUserAction[lHorseNo] = ComputerStopHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - (RunV.gRacHorRunningMethodAdj3[lHorseNo] + RunV.gRacHorRunningAdditionAdj[lHorseNo] + RoundReduceSpeedAdj(lHorseNo)), lAllowBigPower: false);
					}
				}
			}
			else
			{
				// Final phase: when another horse is within 960 ahead, the default hit side is
				// always left (2) here, whatever the distance.
				if (!(CheckFrontHorseDistance(lHorseNo) > 960f))
				{
					RunV.gRacRunRemindLeft[lHorseNo] = 30f;
					RunV.gRacComputerDefaultHitLR[lHorseNo] = 2;
				}
				int hitMode = default(int);
				hitMode = 0;
				// Mode 2 starts past gRacLastDistance[2] plus the per-horse hit offset. Mode 1
				// covers the stretch past gRunHVPartDistance[14], which PrepareHVDistance sets to
				// the finish minus gRunHVStraightA_Length.
				if (!(RunV.gRacRunHor[lHorseNo] <= RunV.gRacLastDistance[2] + RunV.gRacHorRunningMethodAdjHit[lHorseNo]))
				{
					hitMode = 2;
				}
				else if (!(RunV.gRacRunHor[lHorseNo] <= RunV.gRunHVPartDistance[14]))
				{
					hitMode = 1;
				}
				if (hitMode == 0)
				{
					RunV.gRacUserAction[lHorseNo] = ComputerPushHorse(lHorseNo, RunV.gRacRunCurMaxSpeed[lHorseNo] - 30f, lAllowBigPower: true);
				}
				else if (hitMode == 1)
				{
					if (RunV.gRacHorTempLastClickLR[lHorseNo] == string.Empty)
					{
						ComputerClickHorse(lHorseNo, RunV.gRacComputerDefaultHitLR[lHorseNo]);
					}
					else
					{
						RunV.gRacHorTempLastClickLR[lHorseNo] = string.Empty;
					}
				}
				else
				{
					ComputerClickHorse(lHorseNo, RunV.gRacComputerDefaultHitLR[lHorseNo]);
				}
			}
		}
		else if (RunV.gRacUserAction[lHorseNo] == string.Empty)
		{
			if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacFirstDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[1]))
			{
				if (!(CheckRightHorse(lHorseNo, 80f) <= 40f))
				{
					RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: true, 2);
				}
				else if (!(CheckRightHorse(lHorseNo, 40f) <= 0f))
				{
					RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: true, 1);
				}
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFStart - 10000))
			{
				if (RunV.gRacUserActionStopLR[lHorseNo] == 0 && !(CheckRightHorse(lHorseNo, 40f) <= 0f))
				{
					RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
				}
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart - 10000) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFStart) && RunV.gRacUserActionStopLR[lHorseNo] == 0)
			{
				rightSpace = CheckRightHorse(lHorseNo, 40f);
				if (!(rightSpace <= 0f) && CheckFrontHorse(lHorseNo, 600f, rightSpace * -1f) == 600f)
				{
					RunV.gRacUserAction[lHorseNo] = ComputerRightHorse(lHorseNo, lisRound, lRestrict: false, 2);
				}
			}
		}
	}

	/// <summary>
	/// Returns how much speed to subtract while the horse is on a bend, as a percentage of
	/// gRacHORMaxSpeed. The arithmetic is integer: max speed 972 at 8 percent gives 972 × 8 / 100 =
	/// 77. The result is 0 off bends and for unknown land codes.
	/// </summary>
	public static int RoundReduceSpeedAdj(int lHorseNo)
	{
		int RoundReduceSpeedAdj = default(int);
		RoundReduceSpeedAdj = 0;
		// Land 1 races other than 1000 use bend window 1–2 for distances 2000 to 2400 and window
		// 3–4 otherwise. Land 2 asks CheckisRound and uses 2 to 8 percent by bend number. Land 3
		// uses either window.
		switch (RunV.gRacLand)
		{
		case 1:
			if (RunV.gRacDistance != 1000f)
			{
				if (!(RunV.gRacDistance < 2000f) && !(RunV.gRacDistance > 2400f))
				{
					if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[2]))
					{
						RoundReduceSpeedAdj = 8;
					}
				}
				else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[3]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[4]))
				{
					RoundReduceSpeedAdj = 8;
				}
			}
			break;
		case 2:
		{
			int roundNo = default(int);
			// CheckisRound returns 0 on straights, which matches no case and leaves the reduction
			// at 0.
			roundNo = CheckisRound((float)RunV.gRacRunHor[lHorseNo]);
			switch (roundNo)
			{
			case 6:
				RoundReduceSpeedAdj = 8;
				break;
			case 4:
			case 5:
				RoundReduceSpeedAdj = 2;
				break;
			case 1:
				RoundReduceSpeedAdj = 2;
				break;
			case 2:
				RoundReduceSpeedAdj = 3;
				break;
			case 3:
				RoundReduceSpeedAdj = 5;
				break;
			}
			break;
		}
		case 3:
			if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[2]))
			{
				RoundReduceSpeedAdj = 8;
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[3]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[4]))
			{
				RoundReduceSpeedAdj = 8;
			}
			break;
		}
		return (RoundReduceSpeedAdj > 0) ? (RunV.gRacHORMaxSpeed[lHorseNo] * RoundReduceSpeedAdj / 100) : 0;
	}

	/// <summary>
	/// Returns a push code sized by how far current speed is below lAllowMaxSpeed. More than 20
	/// below gives "11" with lAllowBigPower, or "1" without it. From 5 to 20 below gives "1".
	/// Within 5 or above gives empty. Example with target 900: 875 → "11" or "1", 890 → "1", 897 →
	/// empty, which leaves ComputerStopHorse to decide.
	/// </summary>
	public static string ComputerPushHorse(int lHorseNo, float lAllowMaxSpeed, bool lAllowBigPower)
	{
		string ComputerPushHorse = null;
		ComputerPushHorse = string.Empty;
		if (!(RunV.gRacRunCurSpeed[lHorseNo] >= lAllowMaxSpeed - 20f))
		{
			ComputerPushHorse = (lAllowBigPower ? "11" : "1");
		}
		else if (!(RunV.gRacRunCurSpeed[lHorseNo] >= lAllowMaxSpeed - 5f))
		{
			ComputerPushHorse = "1";
		}
		return ComputerPushHorse;
	}

	/// <summary>
	/// Mirror of ComputerPushHorse for slowing. At least 10 above lAllowMaxSpeed gives "44", or "4"
	/// without big power. Less than 10 above gives "4". At or below the target gives empty.
	/// Together with the push rule this leaves a band from target − 5 to target where neither acts:
	/// 895 to 900 for target 900.
	/// </summary>
	public static string ComputerStopHorse(int lHorseNo, float lAllowMaxSpeed, bool lAllowBigPower)
	{
		string ComputerStopHorse = null;
		ComputerStopHorse = string.Empty;
		if (!(RunV.gRacRunCurSpeed[lHorseNo] < lAllowMaxSpeed + 10f))
		{
			ComputerStopHorse = (lAllowBigPower ? "44" : "4");
		}
		else if (!(RunV.gRacRunCurSpeed[lHorseNo] <= lAllowMaxSpeed))
		{
			ComputerStopHorse = "4";
		}
		return ComputerStopHorse;
	}

	/// <summary>
	/// Builds a left-move code. For 1000 races on any land code except 2 it always returns empty,
	/// so computer horses hold their lane there. Unrestricted calls size the move by free space:
	/// more than 40 of an 80 check gives "22", any room within 40 gives "2", and none gives empty.
	/// Restricted calls skip the space check and return "2" for lPower 1 and "22" otherwise.
	/// </summary>
	public static string ComputerLeftHorse(int lHorseNo, bool lisRound, bool lRestrict, int lPower)
	{
		string ComputerLeftHorse = null;
		ComputerLeftHorse = string.Empty;
		if (RunV.gRacDistance != 1000f || (RunV.gRacLand == 2 && RunV.gRacDistance == 1000f))
		{
			if (!lRestrict)
			{
				if (!(CheckLeftHorse(lHorseNo, 80f) <= 40f))
				{
					ComputerLeftHorse = "22";
				}
				else if (!(CheckLeftHorse(lHorseNo, 40f) <= 0f))
				{
					ComputerLeftHorse = "2";
				}
			}
			else
			{
				ComputerLeftHorse = ((lPower != 1) ? "22" : "2");
			}
		}
		return ComputerLeftHorse;
	}

	/// <summary>
	/// Same rules as ComputerLeftHorse, using CheckRightHorse and the codes "33" and "3".
	/// </summary>
	public static string ComputerRightHorse(int lHorseNo, bool lisRound, bool lRestrict, int lPower)
	{
		string ComputerRightHorse = null;
		ComputerRightHorse = string.Empty;
		if (RunV.gRacDistance != 1000f || (RunV.gRacLand == 2 && RunV.gRacDistance == 1000f))
		{
			if (!lRestrict)
			{
				if (!(CheckRightHorse(lHorseNo, 80f) <= 40f))
				{
					ComputerRightHorse = "33";
				}
				else if (!(CheckRightHorse(lHorseNo, 40f) <= 0f))
				{
					ComputerRightHorse = "3";
				}
			}
			else
			{
				ComputerRightHorse = ((lPower != 1) ? "33" : "3");
			}
		}
		return ComputerRightHorse;
	}

	/// <summary>
	/// Picks a click code for a computer horse and records it as both the last click and this
	/// call's action. A queued record in gRacHorTempClickRec is read first: PubF.getData splits it
	/// on gSep, element 0 is used now and element 1 is written back. With nothing queued, the
	/// default is "6" for lDefaultLR 1 and "5" otherwise, then adjusted for space on each side.
	/// </summary>
	public static string ComputerClickHorse(int lHorseNo, int lDefaultLR)
	{
		string text = null;
		text = string.Empty;
		if (RunV.gRacHorTempClickRec[lHorseNo] != string.Empty)
		{
			RunV.gGDArr = PubF.getData(RunV.gRacHorTempClickRec[lHorseNo], RunV.gSep);
			text = RunV.gGDArr[0];
			RunV.gRacHorTempClickRec[lHorseNo] = RunV.gGDArr[1];
		}
		if (text == string.Empty)
		{
			// Space checks within 20: if both sides are tight, the previous click is repeated when
			// one exists. If only the left is tight, "6" is used. If only the right is tight, "5"
			// is used.
			text = ((lDefaultLR != 1) ? "5" : "6");
			if (!(CheckLeftHorse(lHorseNo, 20f) >= 20f) && !(CheckRightHorse(lHorseNo, 20f) >= 20f))
			{
				if (RunV.gRacHorTempLastClickLR[lHorseNo] != string.Empty)
				{
					text = RunV.gRacHorTempLastClickLR[lHorseNo];
				}
			}
			else if (!(CheckLeftHorse(lHorseNo, 20f) >= 20f))
			{
				text = "6";
			}
			else if (!(CheckRightHorse(lHorseNo, 20f) >= 20f))
			{
				text = "5";
			}
			// The chosen code is queued five times, each followed by a separator, and the read at
			// the top uses this queue on later calls. CalFrontMove empties it when it changes the
			// default side, so the next click is chosen afresh.
			RunV.gRacHorTempClickRec[lHorseNo] = text + RunV.gSep + text + RunV.gSep + text + RunV.gSep + text + RunV.gSep + text + RunV.gSep;
		}
		RunV.gRacHorTempLastClickLR[lHorseNo] = text;
		RunV.gRacUserAction[lHorseNo] = text;
		return text;
	}

	/// <summary>
	/// Adds gRacTimeFlag to section timers based on position. lHorseNo 0 times the race as a whole:
	/// it uses the leader's gRacRunHor, adds to gRacTotalTime and fills gRacTime[1..6]. Any other
	/// number uses that horse's own position and fills gRacRunTime1 to 6, also adding to
	/// gRacRunUserTime for the player horse. Section edges depend on the distance group, and later
	/// sections count only when the race is long enough to contain them.
	/// </summary>
	public static void CalRacTime(int lHorseNo)
	{
		long lead = default(long);
		int i = default(int);
		i = 0;
		if (lHorseNo == 0)
		{
			lead = 0L;
			i = 1;
			// Finds the largest gRacRunHor. lead stays 0 when every horse is at or behind the
			// start.
			while (i <= RunV.gNoofRacingHorse)
			{
				if (!(RunV.gRacRunHor[i] <= lead))
				{
					lead = (long)RunV.gRacRunHor[i];
				}
				i++;
			}
			RunV.gRacTotalTime += RunV.gRacTimeFlag;
		}
		else
		{
			lead = (long)RunV.gRacRunHor[lHorseNo];
			if (RunV.gRacUserControlHorse == lHorseNo)
			{
				RunV.gRacRunUserTime += RunV.gRacTimeFlag;
			}
		}
		float distance = RunV.gRacDistance;
		// For 1000, 1400, 1800 and 2200 the first section ends at 20000 and later ones are 40000
		// wide. Sections 4, 5 and 6 count only from 1400, 1800 and 2200. Example: a 1400 race with
		// lead 75000 adds to section 3. Lead 0 matches no section here because the first test is
		// lead > 0.
		if (distance == 1000f || distance == 1400f || distance == 1800f || distance == 2200f)
		{
			if (lead > 0 && lead <= 20000)
			{
				if (lHorseNo == 0)
				{
					RunV.gRacTime[1] = RunV.gRacTime[1] + RunV.gRacTimeFlag;
				}
				else
				{
					RunV.gRacRunTime1[lHorseNo] = RunV.gRacRunTime1[lHorseNo] + RunV.gRacTimeFlag;
				}
			}
			else if (lead > 20000 && lead <= 60000)
			{
				if (lHorseNo == 0)
				{
					RunV.gRacTime[2] = RunV.gRacTime[2] + RunV.gRacTimeFlag;
				}
				else
				{
					RunV.gRacRunTime2[lHorseNo] = RunV.gRacRunTime2[lHorseNo] + RunV.gRacTimeFlag;
				}
			}
			else if (lead > 60000 && lead <= 100000)
			{
				if (lHorseNo == 0)
				{
					RunV.gRacTime[3] = RunV.gRacTime[3] + RunV.gRacTimeFlag;
				}
				else
				{
					RunV.gRacRunTime3[lHorseNo] = RunV.gRacRunTime3[lHorseNo] + RunV.gRacTimeFlag;
				}
			}
			else if (lead > 100000 && lead <= 140000)
			{
				if (lHorseNo == 0)
				{
					if (!(RunV.gRacDistance < 1400f))
					{
						RunV.gRacTime[4] = RunV.gRacTime[4] + RunV.gRacTimeFlag;
					}
				}
				else if (!(RunV.gRacDistance < 1400f))
				{
					RunV.gRacRunTime4[lHorseNo] = RunV.gRacRunTime4[lHorseNo] + RunV.gRacTimeFlag;
				}
			}
			else if (lead > 140000 && lead <= 180000)
			{
				if (lHorseNo == 0)
				{
					if (!(RunV.gRacDistance < 1800f))
					{
						RunV.gRacTime[5] = RunV.gRacTime[5] + RunV.gRacTimeFlag;
					}
				}
				else if (!(RunV.gRacDistance < 1800f))
				{
					RunV.gRacRunTime5[lHorseNo] = RunV.gRacRunTime5[lHorseNo] + RunV.gRacTimeFlag;
				}
			}
			else if (lead > 180000 && lead <= 220000)
			{
				if (lHorseNo == 0)
				{
					if (!(RunV.gRacDistance < 2200f))
					{
						RunV.gRacTime[6] = RunV.gRacTime[6] + RunV.gRacTimeFlag;
					}
				}
				else if (!(RunV.gRacDistance < 2200f))
				{
					RunV.gRacRunTime6[lHorseNo] = RunV.gRacRunTime6[lHorseNo] + RunV.gRacTimeFlag;
				}
			}
			return;
		}
		float checkDistance = RunV.gRacDistance;
		// 1650 uses a 45000 first section and then 40000-wide ones. 1200, 1600, 2000 and 2400 use
		// 40000-wide sections from 0, in the chain at the end. Other distances record nothing. A
		// shared edge such as 40000 goes to the earlier section because that test comes first.
		if (!(checkDistance == 1200f) && !(checkDistance == 1600f) && !(checkDistance == 2000f) && !(checkDistance == 2400f))
		{
			if (checkDistance == 1650f)
			{
				if (lead >= 0 && lead <= 45000)
				{
					if (lHorseNo == 0)
					{
						RunV.gRacTime[1] = RunV.gRacTime[1] + RunV.gRacTimeFlag;
					}
					else
					{
						RunV.gRacRunTime1[lHorseNo] = RunV.gRacRunTime1[lHorseNo] + RunV.gRacTimeFlag;
					}
				}
				else if (lead >= 45000 && lead <= 85000)
				{
					if (lHorseNo == 0)
					{
						RunV.gRacTime[2] = RunV.gRacTime[2] + RunV.gRacTimeFlag;
					}
					else
					{
						RunV.gRacRunTime2[lHorseNo] = RunV.gRacRunTime2[lHorseNo] + RunV.gRacTimeFlag;
					}
				}
				else if (lead >= 85000 && lead <= 125000)
				{
					if (lHorseNo == 0)
					{
						RunV.gRacTime[3] = RunV.gRacTime[3] + RunV.gRacTimeFlag;
					}
					else
					{
						RunV.gRacRunTime3[lHorseNo] = RunV.gRacRunTime3[lHorseNo] + RunV.gRacTimeFlag;
					}
				}
				else if (lead >= 125000 && lead <= 165000)
				{
					if (lHorseNo == 0)
					{
						RunV.gRacTime[4] = RunV.gRacTime[4] + RunV.gRacTimeFlag;
					}
					else
					{
						RunV.gRacRunTime4[lHorseNo] = RunV.gRacRunTime4[lHorseNo] + RunV.gRacTimeFlag;
					}
				}
			}
		}
		else if (lead >= 0 && lead <= 40000)
		{
			if (lHorseNo == 0)
			{
				RunV.gRacTime[1] = RunV.gRacTime[1] + RunV.gRacTimeFlag;
			}
			else
			{
				RunV.gRacRunTime1[lHorseNo] = RunV.gRacRunTime1[lHorseNo] + RunV.gRacTimeFlag;
			}
		}
		else if (lead >= 40000 && lead <= 80000)
		{
			if (lHorseNo == 0)
			{
				RunV.gRacTime[2] = RunV.gRacTime[2] + RunV.gRacTimeFlag;
			}
			else
			{
				RunV.gRacRunTime2[lHorseNo] = RunV.gRacRunTime2[lHorseNo] + RunV.gRacTimeFlag;
			}
		}
		else if (lead >= 80000 && lead <= 120000)
		{
			if (lHorseNo == 0)
			{
				RunV.gRacTime[3] = RunV.gRacTime[3] + RunV.gRacTimeFlag;
			}
			else
			{
				RunV.gRacRunTime3[lHorseNo] = RunV.gRacRunTime3[lHorseNo] + RunV.gRacTimeFlag;
			}
		}
		else if (lead >= 120000 && lead <= 160000)
		{
			// In the 40000-wide group, sections 4 to 6 count only when the race reaches 1600, 2000
			// and 2400 respectively, so a 1200 race stops timing past 120000.
			if (lHorseNo == 0)
			{
				if (!(RunV.gRacDistance < 1600f))
				{
					RunV.gRacTime[4] = RunV.gRacTime[4] + RunV.gRacTimeFlag;
				}
			}
			else if (!(RunV.gRacDistance < 1600f))
			{
				RunV.gRacRunTime4[lHorseNo] = RunV.gRacRunTime4[lHorseNo] + RunV.gRacTimeFlag;
			}
		}
		else if (lead >= 160000 && lead <= 200000)
		{
			if (lHorseNo == 0)
			{
				if (!(RunV.gRacDistance < 2000f))
				{
					RunV.gRacTime[5] = RunV.gRacTime[5] + RunV.gRacTimeFlag;
				}
			}
			else if (!(RunV.gRacDistance < 2000f))
			{
				RunV.gRacRunTime5[lHorseNo] = RunV.gRacRunTime5[lHorseNo] + RunV.gRacTimeFlag;
			}
		}
		else if (lead >= 200000 && lead <= 240000)
		{
			if (lHorseNo == 0)
			{
				if (!(RunV.gRacDistance < 2400f))
				{
					RunV.gRacTime[6] = RunV.gRacTime[6] + RunV.gRacTimeFlag;
				}
			}
			else if (!(RunV.gRacDistance < 2400f))
			{
				RunV.gRacRunTime6[lHorseNo] = RunV.gRacRunTime6[lHorseNo] + RunV.gRacTimeFlag;
			}
		}
	}

	public static void getTimeFlag(int lHorseNo)
	{
	}

	/// <summary>
	/// Raises gRacRunCurSpeed by lAddFlag toward lMaxSpeed, but only while top power and current
	/// power are both above 0 and the horse has not finished. The cap applies even when nothing was
	/// added, so a horse already above lMaxSpeed is pulled down to it. HorseClick passes caps below
	/// gRacRunCurMaxSpeed, so a click can lower speed.
	/// </summary>
	public static void AddSpeed(int lHorseNo, float lAddFlag, float lMaxSpeed)
	{
		if (!(RunV.gRacRunCurTopPower[lHorseNo] <= 0f) && !(RunV.gRacRunCurPower[lHorseNo] <= 0f) && !RunV.gRacRunFinish[lHorseNo])
		{
			if (!(RunV.gRacRunCurSpeed[lHorseNo] >= lMaxSpeed))
			{
				RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacRunCurSpeed[lHorseNo] + lAddFlag;
			}
			if (!(RunV.gRacRunCurSpeed[lHorseNo] <= lMaxSpeed))
			{
				RunV.gRacRunCurSpeed[lHorseNo] = lMaxSpeed;
			}
		}
	}

	/// <summary>
	/// Lowers speed but never below gRacHORMaxSpeed − 300. With lReduceFinalValue 0 it subtracts
	/// lReduceFlag only while speed is above that floor. A nonzero lReduceFinalValue sets speed
	/// directly. The final clamp raises any lower result to the floor: max 972, speed 700 and flag
	/// 50 give 650, then 672.
	/// </summary>
	public static void ReduceSpeed(int lHorseNo, float lReduceFlag, float lReduceFinalValue)
	{
		if (lReduceFinalValue == 0f)
		{
			if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo] - 300))
			{
				RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacRunCurSpeed[lHorseNo] - lReduceFlag;
			}
		}
		else
		{
			RunV.gRacRunCurSpeed[lHorseNo] = lReduceFinalValue;
		}
		if (!(RunV.gRacRunCurSpeed[lHorseNo] >= RunV.gRacHORMaxSpeed[lHorseNo] - 300))
		{
			RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 300;
		}
	}

	/// <summary>
	/// Scales a speed gain down while the horse is on a bend, more so at larger gRacRunVer, and
	/// never returns less than 20. The bend tests repeat RoundReduceSpeedAdj's windows. The factor
	/// is (R − gRacRunVer × k × gPI) / R, where R is the half-round length or the land 2 bend
	/// radius. k is 0.4 on land 1, 0.5 on land 3, and on land 2 it is 0.3, 0.2 or 0.5 by bend.
	/// </summary>
	public static float ReduceSpeedRound(int lHorseNo, float lAddSpeed)
	{
		bool isRound = default(bool);
		isRound = false;
		int roundNo = default(int);
		switch (RunV.gRacLand)
		{
		case 1:
			if (RunV.gRacDistance != 1000f)
			{
				if (!(RunV.gRacDistance < 2000f) && !(RunV.gRacDistance > 2400f))
				{
					if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[2]))
					{
						isRound = true;
					}
				}
				else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[3]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[4]))
				{
					isRound = true;
				}
			}
			break;
		case 2:
			roundNo = CheckisRound((float)RunV.gRacRunHor[lHorseNo]);
			if (roundNo > 0)
			{
				isRound = true;
			}
			break;
		case 3:
			if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[2]))
			{
				isRound = true;
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[3]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[4]))
			{
				isRound = true;
			}
			break;
		}
		// Illustration with R = 10000 and gPI = 3.1416: on land 1 at gRacRunVer 200 the factor is
		// (10000 − 200 × 0.4 × 3.1416) / 10000 ≈ 0.975, so a gain of 100 becomes about 97.5.
		if (isRound)
		{
			switch (RunV.gRacLand)
			{
			case 1:
				if (!(RunV.gRacDistance < 2000f))
				{
					lAddSpeed = (float)((double)lAddSpeed * (double)(RunV.gRunGrassHalfRoundLenght - (float)RunV.gRacRunVer[lHorseNo] * 0.4f * RunV.gPI) / RunV.gRunGrassHalfRoundLenght);
				}
				else
				{
					lAddSpeed = (float)((double)lAddSpeed * (double)(RunV.gRunGrassHalfRoundLenght - (float)RunV.gRacRunVer[lHorseNo] * 0.4f * RunV.gPI) / RunV.gRunGrassHalfRoundLenght);
				}
				break;
			case 2:
				switch (roundNo)
				{
				case 1:
					lAddSpeed = (float)((double)lAddSpeed * (double)(RunV.gRunHVRoundA_Radius - (float)RunV.gRacRunVer[lHorseNo] * 0.3f * RunV.gPI) / RunV.gRunHVRoundA_Radius);
					break;
				case 2:
					lAddSpeed = (float)((double)lAddSpeed * (double)(RunV.gRunHVRoundB_Radius - (float)RunV.gRacRunVer[lHorseNo] * 0.3f * RunV.gPI) / RunV.gRunHVRoundB_Radius);
					break;
				case 3:
					lAddSpeed = (float)((double)lAddSpeed * (double)(RunV.gRunHVRoundC_Radius - (float)RunV.gRacRunVer[lHorseNo] * 0.3f * RunV.gPI) / RunV.gRunHVRoundC_Radius);
					break;
				case 4:
					lAddSpeed = (float)((double)lAddSpeed * (double)(RunV.gRunHVRoundD_Radius - (float)RunV.gRacRunVer[lHorseNo] * 0.2f * RunV.gPI) / RunV.gRunHVRoundD_Radius);
					break;
				case 5:
					lAddSpeed = (float)((double)lAddSpeed * (double)(RunV.gRunHVRoundE_Radius - (float)RunV.gRacRunVer[lHorseNo] * 0.2f * RunV.gPI) / RunV.gRunHVRoundE_Radius);
					break;
				case 6:
					lAddSpeed = (float)((double)lAddSpeed * (double)(RunV.gRunHVRoundF_Radius - (float)RunV.gRacRunVer[lHorseNo] * 0.5f * RunV.gPI) / RunV.gRunHVRoundF_Radius);
					break;
				}
				break;
			case 3:
				if (!(RunV.gRacDistance < 1650f))
				{
					lAddSpeed = (float)((double)lAddSpeed * (double)(RunV.gRunDirtHalfRoundLenght - (float)RunV.gRacRunVer[lHorseNo] * 0.5f * RunV.gPI) / RunV.gRunDirtHalfRoundLenght);
				}
				else
				{
					lAddSpeed = (float)((double)lAddSpeed * (double)(RunV.gRunDirtHalfRoundLenght - (float)RunV.gRacRunVer[lHorseNo] * 0.5f * RunV.gPI) / RunV.gRunDirtHalfRoundLenght);
				}
				break;
			}
		}
		// The floor of 20 applies on straights as well, so any gain below 20 is raised to 20.
		if (!(lAddSpeed >= 20f))
		{
			lAddSpeed = 20f;
		}
		return lAddSpeed;
	}

	/// <summary>
	/// Adds leftward drift while the horse is inside the gRacControlLFStart to gRacControlLFEnd
	/// window. 1000 races on land codes other than 2 return at once. The drift is a base from 24
	/// down to 4 times turnFactor. The base depends on how far this horse's speed is below the
	/// current max speed of the player horse gRacUserControlHorse. More than 140 below adds
	/// nothing.
	/// </summary>
	public static void BallOut(int lHorseNo)
	{
		if (!(RunV.gRacDistance != 1000f) && (RunV.gRacLand != 2 || !(RunV.gRacDistance == 1000f)))
		{
			return;
		}
		float turnFactor = default(float);
		if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd))
		{
			turnFactor = 0f;
			if (RunV.gRacLand == 2)
			{
				// turnFactor is 1.5 minus gRacHORTurnRound / 100; on land 2 it starts from 1.7 for
				// horses in places 1 to 7. With the 100 that getComputerHorse assigns on land 1 it
				// is 0.5, so a speed 60 below the reference hits the second band and adds 20 × 0.5
				// = 10.
				turnFactor = ((SortHorseHOR(lHorseNo) >= 8f) ? (turnFactor + (1.5f - RunV.gRacHORTurnRound[lHorseNo] / 100)) : (turnFactor + (1.7f - RunV.gRacHORTurnRound[lHorseNo] / 100)));
			}
			else
			{
				turnFactor = turnFactor + (1.5f - RunV.gRacHORTurnRound[lHorseNo] / 100);
			}
			if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse] - 50))
			{
				RunV.gRacRunRemindLeft[lHorseNo] += 24f * turnFactor;
			}
			else if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse] - 100))
			{
				RunV.gRacRunRemindLeft[lHorseNo] += 20f * turnFactor;
			}
			else if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse] - 110))
			{
				RunV.gRacRunRemindLeft[lHorseNo] += 16f * turnFactor;
			}
			else if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse] - 120))
			{
				RunV.gRacRunRemindLeft[lHorseNo] += 12f * turnFactor;
			}
			else if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse] - 130))
			{
				RunV.gRacRunRemindLeft[lHorseNo] += 8f * turnFactor;
			}
			else if (!(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse] - 140))
			{
				RunV.gRacRunRemindLeft[lHorseNo] += 4f * turnFactor;
			}
		}
	}

	/// <summary>
	/// Subtracts lReduceFlag from current power and clamps at 0. A horse already at 0 is left
	/// alone. Once power reaches 0, AddSpeed and HorseClick stop acting.
	/// </summary>
	public static void ReduceCurPower(int lHorseNo, float lReduceFlag)
	{
		if (!(RunV.gRacRunCurPower[lHorseNo] <= 0f))
		{
			RunV.gRacRunCurPower[lHorseNo] = RunV.gRacRunCurPower[lHorseNo] - lReduceFlag;
			if (!(RunV.gRacRunCurPower[lHorseNo] >= 0f))
			{
				RunV.gRacRunCurPower[lHorseNo] = 0f;
			}
		}
	}

	public static void ChangeTopPowerDependonSpeed(int lHorseNo)
	{
	}

	/// <summary>
	/// Sets the current max speed from remaining top power. At 80 percent or more of
	/// gRacRunTopPower the full gRacHORMaxSpeed applies. Below that it drops by (80 − percent)
	/// times a rate that never grows with distance. Example: max 972, land 1, 1600, 50 percent
	/// gives 972 − 30 × 5 = 822. Zero gRacRunTopPower counts as 0 percent. Land and distance pairs
	/// without a row keep the previous gRacRunCurMaxSpeed.
	/// </summary>
	public static void ChangeMaxSpeedDependonTopPower(int lHorseNo)
	{
		float powerPercent = (!(RunV.gRacRunTopPower[lHorseNo] <= 0f)) ? (RunV.gRacRunCurTopPower[lHorseNo] / RunV.gRacRunTopPower[lHorseNo] * 100f) : 0f;
		if (!(powerPercent < 80f))
		{
			RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo];
			return;
		}
		if (RunV.gRacLand == 1)
		{
			if (RunV.gRacDistance == 1000f || RunV.gRacDistance == 1200f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 6f;
			}
			else if (RunV.gRacDistance == 1400f || RunV.gRacDistance == 1600f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 5f;
			}
			else if (RunV.gRacDistance == 1800f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 4.5f;
			}
			else if (RunV.gRacDistance == 2000f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 3f;
			}
			else if (RunV.gRacDistance == 2200f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 3f;
			}
			else if (RunV.gRacDistance == 2400f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 2.5f;
			}
		}
		else if (RunV.gRacLand == 2)
		{
			if (RunV.gRacDistance == 1000f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 6f;
			}
			else if (RunV.gRacDistance == 1200f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 6f;
			}
			else if (RunV.gRacDistance == 1650f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 5f;
			}
			else if (RunV.gRacDistance == 1800f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 4.5f;
			}
			else if (RunV.gRacDistance == 2200f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 3f;
			}
		}
		else if (RunV.gRacLand == 3)
		{
			if (RunV.gRacDistance == 1200f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 6f;
			}
			else if (RunV.gRacDistance == 1650f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 5f;
			}
			else if (RunV.gRacDistance == 1800f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 4.5f;
			}
			else if (RunV.gRacDistance == 2000f)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - (80f - powerPercent) * 3f;
			}
		}
	}

	/// <summary>
	/// Same clamp-at-zero rule as ReduceCurPower, applied to top power.
	/// ChangeMaxSpeedDependonTopPower turns the lost top power into a lower max speed.
	/// </summary>
	public static void ReduceTopPower(int lHorseNo, float lPower)
	{
		if (!(RunV.gRacRunCurTopPower[lHorseNo] <= 0f))
		{
			RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] - lPower;
			if (!(RunV.gRacRunCurTopPower[lHorseNo] >= 0f))
			{
				RunV.gRacRunCurTopPower[lHorseNo] = 0f;
			}
		}
	}

	/// <summary>
	/// Returns the horizontal gap to the nearest horse ahead whose lateral span, gRacRunVer to
	/// gRacRunVer + gRunHorseActualHeight, touches this horse's span. Returns 2000 when there is
	/// none. Horses level with this one or behind it are ignored. ComputerControl compares the
	/// result with 640 and 960.
	/// </summary>
	public static float CheckFrontHorseDistance(int lHorseNo)
	{
		float top = default(float);
		top = 0f;
		float bottom = default(float);
		bottom = 0f;
		float otherTop = default(float);
		otherTop = 0f;
		float otherBottom = default(float);
		otherBottom = 0f;
		float distance = default(float);
		distance = 0f;
		int i = default(int);
		i = 0;
		top = (float)RunV.gRacRunVer[lHorseNo];
		bottom = top + RunV.gRunHorseActualHeight;
		distance = -1f;
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			if (lHorseNo != i)
			{
				otherTop = (float)RunV.gRacRunVer[i];
				otherBottom = otherTop + RunV.gRunHorseActualHeight;
				// The two halves of this test are the same interval check written from each side.
				// Spans that only touch at an edge count as overlapping.
				if ((!(otherTop > bottom) && !(otherBottom < top)) || (!(top > otherBottom) && !(bottom < otherTop)))
				{
					if (!(RunV.gRacRunHor[i] <= RunV.gRacRunHor[lHorseNo]) && (distance == -1f || !(RunV.gRacRunHor[i] - RunV.gRacRunHor[lHorseNo] >= distance)))
					{
						distance = (float)(RunV.gRacRunHor[i] - RunV.gRacRunHor[lHorseNo]);
					}
				}
			}
		}
		// −1 marks that nothing was found, so 2000 is returned, which is beyond every threshold
		// the callers use.
		if (distance == -1f)
		{
			distance = 2000f;
		}
		return distance;
	}

	/// <summary>
	/// Advances the horse by as much of lMove as CheckFrontHorse allows. If the move was cut short
	/// and this horse is faster than the blocker, gRacRunRemindFrontNext is set to 60.
	/// gCFHRetHorseNo is read right after the check, because any later check resets it. It is 0
	/// only when nothing limited the move; then move equals lMove and the blocker's speed is never
	/// read.
	/// </summary>
	public static void HorseFrontMove(int lHorseNo, float lMove)
	{
		float move = default(float);
		int frontHorseNo = default(int);
		move = CheckFrontHorse(lHorseNo, lMove, 0f);
		frontHorseNo = RunV.gCFHRetHorseNo;
		if (!(move <= 0f))
		{
			RunV.gRacRunHor[lHorseNo] = RunV.gRacRunHor[lHorseNo] + move;
		}
		if (move != lMove && !(RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurSpeed[frontHorseNo]))
		{
			RunV.gRacRunRemindFrontNext[lHorseNo] = 60;
		}
	}

	/// <summary>
	/// Returns how far the horse may move forward before reaching the back of a horse ahead in an
	/// overlapping lateral span, stopping 1 short and never below 0. lAdjVer shifts this horse's
	/// span first, so callers can test a lane they have not entered. The nearest limiting horse
	/// goes to gCFHRetHorseNo and the count in reach to gCFHNoofFrontHorse. A clear path returns
	/// lMove itself, which callers test with ==.
	/// </summary>
	public static float CheckFrontHorse(int lHorseNo, float lMove, float lAdjVer)
	{
		int frontHorseNo = default(int);
		frontHorseNo = 0;
		float hor = default(float);
		hor = 0f;
		float top = default(float);
		top = 0f;
		float bottom = default(float);
		bottom = 0f;
		float otherHor = default(float);
		otherHor = 0f;
		float otherBack = default(float);
		otherBack = 0f;
		float otherTop = default(float);
		otherTop = 0f;
		float allowedMove = default(float);
		RunV.gCFHRetHorseNo = 0;
		RunV.gCFHNoofFrontHorse = 0;
		allowedMove = lMove;
		hor = (float)RunV.gRacRunHor[lHorseNo];
		top = (float)(RunV.gRacRunVer[lHorseNo] + lAdjVer);
		bottom = top + RunV.gRunHorseActualHeight;
		frontHorseNo = 0;
		for (int i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			if (lHorseNo != i)
			{
				otherHor = (float)RunV.gRacRunHor[i];
				otherBack = otherHor - RunV.gRunHorseActualWidth;
				otherTop = (float)RunV.gRacRunVer[i];
				float otherBottom = otherTop + RunV.gRunHorseActualHeight;
				if ((!(otherTop > bottom) && !(otherBottom < top)) || (!(top > otherBottom) && !(bottom < otherTop)))
				{
					// A horse counts only if its back edge (gRacRunHor − width) lies beyond the
					// current front and within reach, so a horse already alongside does not block.
					// Example: hor 1000, lMove 50, other at 1100 with width 80 gives back 1020 and
					// allowed 1020 − 1000 − 1 = 19.
					if (!(hor + lMove < otherBack) && !(hor >= otherBack))
					{
						if (!(allowedMove <= otherBack - hor - 1f))
						{
							allowedMove = otherBack - hor - 1f;
							if (!(allowedMove >= 0f))
							{
								allowedMove = 0f;
							}
							frontHorseNo = i;
						}
						RunV.gCFHNoofFrontHorse++;
					}
				}
			}
		}
		RunV.gCFHRetHorseNo = frontHorseNo;
		return allowedMove;
	}

	/// <summary>
	/// Resolves a blocked forward move; the horse's own forward step is not applied here. It finds
	/// the horse ahead with CheckFrontHorse, and with none nothing changes. From gRacRunDistance[4]
	/// onward it picks one of four side moves. Between gRacRunDistance[1] and gRacControlLFStart a
	/// faster horse tries to pass on the left, possibly nudging up to two neighbours. Inside the
	/// control window only the too-slow rule applies.
	/// </summary>
	public static void CalFrontMove(int lHorseNo, float lMove, bool lisRound)
	{
		float allowedMove = default(float);
		allowedMove = 0f;
		int frontHorseNo = default(int);
		frontHorseNo = 0;
		int leftHorseNo = default(int);
		leftHorseNo = 0;
		bool blocked = default(bool);
		blocked = false;
		int speedMargin = default(int);
		speedMargin = 0;
		int leftHorseCount = default(int);
		leftHorseCount = 0;
		int secondLeftHorseNo = default(int);
		secondLeftHorseNo = 0;
		bool moveLeft = default(bool);
		moveLeft = false;
		blocked = false;
		allowedMove = CheckFrontHorse(lHorseNo, lMove, 0f);
		frontHorseNo = RunV.gCFHRetHorseNo;
		if (frontHorseNo > 0)
		{
			if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4]))
			{
				int moveChoice = default(int);
				moveChoice = 0;
				float leftGap = default(float);
				float rightGap = default(float);
				// leftGap is the move toward larger gRacRunVer that clears the front horse's span,
				// plus 5. rightGap is the move toward smaller gRacRunVer. Both are capped at
				// gRunHorseActualHeight + 5. Example with height 90, self at 300 and front at 330:
				// leftGap 90 + 30 + 5 = 125, capped to 95; rightGap 90 − 30 + 5 = 65.
				if (!(RunV.gRacRunVer[lHorseNo] > RunV.gRacRunVer[frontHorseNo]))
				{
					leftGap = (float)(RunV.gRunHorseActualHeight + (RunV.gRacRunVer[frontHorseNo] - RunV.gRacRunVer[lHorseNo]) + 5f);
				}
				else
				{
					leftGap = (float)(RunV.gRunHorseActualHeight - (RunV.gRacRunVer[lHorseNo] - RunV.gRacRunVer[frontHorseNo]) + 5f);
				}
				if (!(RunV.gRacRunVer[lHorseNo] > RunV.gRacRunVer[frontHorseNo]))
				{
					rightGap = (float)(RunV.gRunHorseActualHeight - (RunV.gRacRunVer[frontHorseNo] - RunV.gRacRunVer[lHorseNo]) + 5f);
				}
				else
				{
					rightGap = (float)(RunV.gRunHorseActualHeight + (RunV.gRacRunVer[lHorseNo] - RunV.gRacRunVer[frontHorseNo]) + 5f);
				}
				if (!(leftGap <= RunV.gRunHorseActualHeight + 5f))
				{
					leftGap = RunV.gRunHorseActualHeight + 5f;
				}
				if (!(rightGap <= RunV.gRunHorseActualHeight + 5f))
				{
					rightGap = RunV.gRunHorseActualHeight + 5f;
				}
				if (moveChoice == 0)
				{
					// Choices: 1 moves this horse left, 2 right, 3 pushes the front horse left, 4
					// pushes it right. When gRacRunVer − rightGap is below 1, this horse is never
					// moved right. Otherwise a horse on the smaller-Ver side of the blocker
					// prefers right, and one level or on the larger side prefers left. A pass
					// needs that side clear and 320 of clear track in the shifted lane. The
					// fallbacks push the blocker the other way or force the preferred move.
					if (!(RunV.gRacRunVer[lHorseNo] >= RunV.gRacRunVer[frontHorseNo]) && !(RunV.gRacRunVer[lHorseNo] - rightGap >= 1f))
					{
						if (CheckLeftHorse(frontHorseNo, rightGap) == rightGap)
						{
							moveChoice = 3;
						}
						else if (CheckLeftHorse(lHorseNo, leftGap) == leftGap)
						{
							moveChoice = 1;
						}
						else
						{
							moveChoice = 3;
						}
					}
					else if (!(RunV.gRacRunVer[lHorseNo] < RunV.gRacRunVer[frontHorseNo]) && !(RunV.gRacRunVer[lHorseNo] - rightGap >= 1f))
					{
						moveChoice = 1;
					}
					else if (!(RunV.gRacRunVer[lHorseNo] >= RunV.gRacRunVer[frontHorseNo]))
					{
						if (CheckRightHorse(lHorseNo, rightGap) == rightGap && CheckFrontHorse(lHorseNo, 320f, rightGap * -1f) == 320f)
						{
							moveChoice = 2;
						}
						else if (CheckLeftHorse(frontHorseNo, rightGap) == rightGap)
						{
							moveChoice = 3;
						}
						else if (CheckLeftHorse(lHorseNo, leftGap) == leftGap && CheckFrontHorse(lHorseNo, 320f, leftGap) == 320f)
						{
							moveChoice = 1;
						}
						else
						{
							moveChoice = 2;
						}
					}
					else if (CheckLeftHorse(lHorseNo, leftGap) == leftGap && CheckFrontHorse(lHorseNo, 320f, leftGap) == 320f)
					{
						moveChoice = 1;
					}
					else if (CheckRightHorse(frontHorseNo, leftGap) == leftGap)
					{
						moveChoice = 4;
					}
					else if (CheckRightHorse(lHorseNo, rightGap) == rightGap && CheckFrontHorse(lHorseNo, 320f, rightGap * -1f) == 320f)
					{
						moveChoice = 2;
					}
					else
					{
						moveChoice = 1;
					}
				}
				if (moveChoice == 0)
				{
					moveChoice = 1;
				}
				// Land 1 1000 races always pass on the right, overriding the choice above.
				if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000f)
				{
					moveChoice = 2;
				}
				if (CheckHorseTooSlow(frontHorseNo, lCheckVeryVerySlow: true))
				{
					CalLeftMove(frontHorseNo, 200f, true, false);
					ReduceTopPower(frontHorseNo, 50f);
					return;
				}
				if (CheckHorseTooSlow(frontHorseNo, lCheckVeryVerySlow: false))
				{
					CalLeftMove(frontHorseNo, 150f, true, false);
					ReduceTopPower(frontHorseNo, 20f);
					return;
				}
				switch (moveChoice)
				{
				// A player horse whose last click past gRacRunDistance[4] set
				// gRacUserActionLRClick to 1 or 3 moves right, and 2 or 4 moves left, whatever the
				// choice. Otherwise the chosen move is made, the default hit side is set to match,
				// and queued clicks are cleared so ComputerClickHorse rechooses.
				case 1:
					if (!RunV.gRacComputerControl[lHorseNo] && (RunV.gRacUserActionLRClick[lHorseNo] == 1 || RunV.gRacUserActionLRClick[lHorseNo] == 3))
					{
						CalRightMove(lHorseNo, rightGap, false, false);
						break;
					}
					if (!RunV.gRacComputerControl[lHorseNo] && (RunV.gRacUserActionLRClick[lHorseNo] == 2 || RunV.gRacUserActionLRClick[lHorseNo] == 4))
					{
						CalLeftMove(lHorseNo, leftGap, false, false);
						break;
					}
					CalLeftMove(lHorseNo, leftGap, false, false);
					RunV.gRacComputerDefaultHitLR[lHorseNo] = 2;
					RunV.gRacHorTempClickRec[lHorseNo] = string.Empty;
					break;
				case 2:
					if (!RunV.gRacComputerControl[lHorseNo] && (RunV.gRacUserActionLRClick[lHorseNo] == 1 || RunV.gRacUserActionLRClick[lHorseNo] == 3))
					{
						CalRightMove(lHorseNo, rightGap, false, false);
						break;
					}
					if (!RunV.gRacComputerControl[lHorseNo] && (RunV.gRacUserActionLRClick[lHorseNo] == 2 || RunV.gRacUserActionLRClick[lHorseNo] == 4))
					{
						CalLeftMove(lHorseNo, leftGap, false, false);
						break;
					}
					CalRightMove(lHorseNo, rightGap, false, false);
					RunV.gRacComputerDefaultHitLR[lHorseNo] = 1;
					RunV.gRacHorTempClickRec[lHorseNo] = string.Empty;
					break;
				// Choices 3 and 4 move the front horse instead, by the gap this horse needs, and
				// set that horse's default hit side.
				case 3:
					CalLeftMove(frontHorseNo, rightGap, false, false);
					RunV.gRacComputerDefaultHitLR[frontHorseNo] = 2;
					RunV.gRacHorTempClickRec[frontHorseNo] = string.Empty;
					break;
				case 4:
					CalRightMove(frontHorseNo, leftGap, false, false);
					RunV.gRacComputerDefaultHitLR[frontHorseNo] = 1;
					RunV.gRacHorTempClickRec[frontHorseNo] = string.Empty;
					break;
				}
				return;
			}
			// Between gRacRunDistance[1] and gRacControlLFStart passing only ever goes to the
			// left.
			if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[1]) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFStart))
			{
				if (CheckHorseTooSlow(frontHorseNo, lCheckVeryVerySlow: false))
				{
					if (CheckHorseTooSlow(frontHorseNo, lCheckVeryVerySlow: true))
					{
						RunV.gRacRunVer[frontHorseNo] = 800f;
						RunV.gRacRunHor[frontHorseNo] = RunV.gRacRunHor[frontHorseNo] - 1000f;
						ReduceSpeed(frontHorseNo, 150f, 0f);
						ReduceTopPower(frontHorseNo, 200f);
					}
					else if (CheckHorseTooSlow(frontHorseNo, lCheckVeryVerySlow: false))
					{
						CalLeftMove(frontHorseNo, 100f, true, false);
						if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6))
						{
							RunV.gRacUserLeftImageCount[lHorseNo] = 5;
							RunV.gRacUserImageNext[lHorseNo] = 6;
							RunV.gRacUserImagePrev[lHorseNo] = 6;
						}
						RunV.gRacUserActionStopLR[frontHorseNo] = 5;
						ReduceTopPower(frontHorseNo, 10f);
					}
				}
				else
				{
					if (RunV.gRacComputerControl[lHorseNo])
					{
						speedMargin = 15;
					}
					else
					{
						speedMargin = 5;
					}
					// Both tests state the same rule: speed minus the blocker's speed is at least
					// speedMargin. A computer horse at 900 behind one at 884 tries to pass; at 890
					// it does not.
					if (!(RunV.gRacRunCurSpeed[lHorseNo] - RunV.gRacRunCurSpeed[frontHorseNo] < speedMargin) && !(RunV.gRacRunCurSpeed[lHorseNo] - speedMargin < RunV.gRacRunCurSpeed[frontHorseNo]))
					{
						float sideGap = default(float);
						if (!(RunV.gRacRunVer[lHorseNo] > RunV.gRacRunVer[frontHorseNo]))
						{
							// sideGap is the left move that clears the front horse plus 1, with no
							// cap.
							sideGap = (float)(RunV.gRunHorseActualHeight + (RunV.gRacRunVer[frontHorseNo] - RunV.gRacRunVer[lHorseNo]) + 1f);
						}
						else
						{
							sideGap = (float)(RunV.gRunHorseActualHeight - (RunV.gRacRunVer[lHorseNo] - RunV.gRacRunVer[frontHorseNo]) + 1f);
						}
						moveLeft = false;
						// This call is made only for the gCLH globals it fills: the nearest left
						// blocker and the number of blockers.
						CheckLeftHorse(lHorseNo, sideGap);
						leftHorseNo = RunV.gCLHRetHorseNo;
						leftHorseCount = RunV.gCLHNoofLeftHorse;
						// With no left blocker the horse passes. With blockers, it passes if the
						// nearest one could itself shift sideGap left, which costs 1 top power and
						// sets that neighbour's gRacUserActionStopLR to 5. Failing that, it checks
						// the horse blocking that neighbour, which the previous call left in
						// gCLHRetHorseNo, at a cost of 2. If neither works and at least 3 of lMove
						// was lost, the horse is flagged blocked.
						if (leftHorseCount == 0)
						{
							moveLeft = true;
							// Image counters restart only when no sequence is running or the
							// previous image was not 5 or 6, so an ongoing sequence is not reset
							// on every call.
							if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6))
							{
								RunV.gRacUserLeftImageCount[lHorseNo] = 6;
								RunV.gRacUserImageNext[lHorseNo] = 5;
								RunV.gRacUserImagePrev[lHorseNo] = 5;
							}
						}
						else if (leftHorseCount >= 1)
						{
							if (CheckLeftHorse(leftHorseNo, sideGap) == sideGap)
							{
								moveLeft = true;
								RunV.gRacUserActionStopLR[leftHorseNo] = 5;
								ReduceTopPower(lHorseNo, 1f);
								if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6))
								{
									RunV.gRacUserLeftImageCount[lHorseNo] = 6;
									RunV.gRacUserImageNext[lHorseNo] = 6;
									RunV.gRacUserImagePrev[lHorseNo] = 6;
								}
							}
							else
							{
								secondLeftHorseNo = RunV.gCLHRetHorseNo;
								if (CheckLeftHorse(secondLeftHorseNo, sideGap) == sideGap)
								{
									moveLeft = true;
									RunV.gRacUserActionStopLR[leftHorseNo] = 5;
									RunV.gRacUserActionStopLR[secondLeftHorseNo] = 5;
									ReduceTopPower(lHorseNo, 2f);
									if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6))
									{
										RunV.gRacUserLeftImageCount[lHorseNo] = 6;
										RunV.gRacUserImageNext[lHorseNo] = 6;
										RunV.gRacUserImagePrev[lHorseNo] = 6;
									}
								}
								else if (!(lMove - allowedMove < 3f))
								{
									blocked = true;
								}
							}
						}
						if (moveLeft)
						{
							// CalLeftMove records pending moves for this horse and any horses it
							// shoves. The passer also gets gRacUserActionStopLR 5.
							CalLeftMove(lHorseNo, sideGap, false, false);
							RunV.gRacUserActionStopLR[lHorseNo] = 5;
						}
					}
				}
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart) && !(RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd) && CheckHorseTooSlow(frontHorseNo, lCheckVeryVerySlow: false))
			{
				CalLeftMove(frontHorseNo, 100f, true, false);
				RunV.gRacUserActionStopLR[frontHorseNo] = 5;
				ReduceTopPower(frontHorseNo, 10f);
			}
		}
		// A blocked horse is switched to image 4 unless that sequence is already showing.
		if (blocked && (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || RunV.gRacUserImagePrev[lHorseNo] != 4))
		{
			RunV.gRacUserLeftImageCount[lHorseNo] = 5;
			RunV.gRacUserImageNext[lHorseNo] = 4;
			RunV.gRacUserImagePrev[lHorseNo] = 4;
		}
	}

	/// <summary>
	/// Moves the horse right, which lowers gRacRunVer, by as much of lMove as CheckRightHorse
	/// allows. Unlike CalRightMove it never shoves other horses.
	/// </summary>
	public static void HorseRightMove(int lHorseNo, float lMove, bool lReducePower)
	{
		float move = default(float);
		move = CheckRightHorse(lHorseNo, lMove);
		RunV.gRacRunVer[lHorseNo] = RunV.gRacRunVer[lHorseNo] - move;
	}

	/// <summary>
	/// Returns how far the horse may shift toward smaller gRacRunVer before touching a horse whose
	/// horizontal span, gRacRunHor − width to gRacRunHor, overlaps its own. It stops 1 short, never
	/// goes below 0 and never passes gRunRaceCourseTop. The nearest limiting horse goes to
	/// gCRHRetHorseNo and the number in the path to gCRHNoofRightHorse. A clear path returns lMove
	/// exactly.
	/// </summary>
	public static float CheckRightHorse(int lHorseNo, float lMove)
	{
		float top = default(float);
		top = 0f;
		float back = default(float);
		back = 0f;
		float hor = default(float);
		hor = 0f;
		float bottom = default(float);
		bottom = 0f;
		float otherHor = default(float);
		otherHor = 0f;
		float otherBack = default(float);
		otherBack = 0f;
		float otherTop = default(float);
		otherTop = 0f;
		float allowedMove = default(float);
		allowedMove = 0f;
		bool overlap = default(bool);
		overlap = false;
		int i = default(int);
		i = 0;
		RunV.gCRHRetHorseNo = 0;
		RunV.gCRHNoofRightHorse = 0;
		hor = (float)RunV.gRacRunHor[lHorseNo];
		back = hor - RunV.gRunHorseActualWidth;
		top = (float)RunV.gRacRunVer[lHorseNo];
		bottom = top + RunV.gRunHorseActualHeight;
		allowedMove = lMove;
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			if (lHorseNo != i)
			{
				otherHor = (float)RunV.gRacRunHor[i];
				otherBack = otherHor - RunV.gRunHorseActualWidth;
				otherTop = (float)RunV.gRacRunVer[i];
				float otherBottom = otherTop + RunV.gRunHorseActualHeight;
				if ((!(otherBack > hor) && !(otherHor < back)) || (!(back > otherHor) && !(hor < otherBack)))
				{
					overlap = false;
					// A horse counts if the span after the full move overlaps it. For moves longer
					// than one body height, the span after moving exactly one height is also
					// tested, so a neighbour that the final span would clear is still caught.
					if (!(top - lMove > otherBottom) && !(bottom - lMove < otherTop))
					{
						overlap = true;
					}
					if (!overlap && !(lMove <= RunV.gRunHorseActualHeight) && !(top - RunV.gRunHorseActualHeight > otherBottom) && !(bottom - RunV.gRunHorseActualHeight < otherTop))
					{
						overlap = true;
					}
					if (overlap)
					{
						// Example: top 500, other bottom 440, lMove 80 gives allowed 500 − 441 =
						// 59.
						if (!(allowedMove <= top - (otherBottom + 1f)))
						{
							allowedMove = top - (otherBottom + 1f);
							if (!(allowedMove >= 0f))
							{
								allowedMove = 0f;
							}
							RunV.gCRHRetHorseNo = i;
						}
						RunV.gCRHNoofRightHorse++;
					}
				}
			}
		}
		// Course edge: top 250 with gRunRaceCourseTop 200 and allowed 80 limits the move to 50.
		if (!(top - allowedMove > RunV.gRunRaceCourseTop) && !(allowedMove <= top - RunV.gRunRaceCourseTop))
		{
			allowedMove = top - RunV.gRunRaceCourseTop;
		}
		return allowedMove;
	}

	/// <summary>
	/// Plans a right move that may shove up to four horses in a chain. Each step asks how far the
	/// current horse can move, and the shortfall becomes the push for the horse blocking it. The
	/// pushes are written as pending amounts into gRacRunRemindRightNext, raising but never
	/// lowering an existing value. This horse is recorded at the full lMove. No position changes
	/// here.
	/// </summary>
	public static void CalRightMove(int lHorseNo, float lMove, bool lBoomAllLeftHorse, bool lNoCheckBoomLR)
	{
		float firstMove = default(float);
		float secondMove = default(float);
		float thirdMove = default(float);
		float fourthMove = default(float);
		float push1 = default(float);
		float push2 = default(float);
		float push3 = default(float);
		float push4 = default(float);
		int horse1 = default(int);
		int horse2 = default(int);
		int horse3 = default(int);
		int horse4 = default(int);
		firstMove = CheckRightHorse(lHorseNo, lMove);
		horse1 = RunV.gCRHRetHorseNo;
		if (horse1 > 0)
		{
			push1 = lMove - firstMove;
			// When lNoCheckBoomLR is true, the first push is scaled by CheckHorseBoomLR and passed
			// through PubF.Int. Every call in this class passes false.
			if (lNoCheckBoomLR)
			{
				push1 = PubF.Int(push1 * CheckHorseBoomLR(lHorseNo));
			}
			if (!(push1 <= 0f))
			{
				secondMove = CheckRightHorse(horse1, push1);
				horse2 = RunV.gCRHRetHorseNo;
				if (horse2 > 0)
				{
					push2 = push1 - secondMove;
					if (!(push2 <= 0f))
					{
						thirdMove = CheckRightHorse(horse2, push2);
						horse3 = RunV.gCRHRetHorseNo;
						if (horse3 > 0)
						{
							push3 = push2 - thirdMove;
							if (!(push3 <= 0f))
							{
								fourthMove = CheckRightHorse(horse3, push3);
								horse4 = RunV.gCRHRetHorseNo;
								if (horse4 > 0)
								{
									push4 = push3 - fourthMove;
								}
							}
						}
					}
				}
			}
		}
		// Example: lMove 30 and a first move of 10 give push1 20 for horse1. If horse1 can move
		// 15, horse2 gets push2 5, and if horse2 can move its full 5 this branch records horse2 5,
		// horse1 20, this horse 30. If scaling makes push1 0 while horse1 is set, no branch
		// matches and nothing is recorded.
		if (horse4 > 0 && !(push4 <= 0f))
		{
			if (!(push4 <= RunV.gRacRunRemindRightNext[horse4]))
			{
				RunV.gRacRunRemindRightNext[horse4] = push4;
			}
			if (!(push3 <= RunV.gRacRunRemindRightNext[horse3]))
			{
				RunV.gRacRunRemindRightNext[horse3] = push3;
			}
			if (!(push2 <= RunV.gRacRunRemindRightNext[horse2]))
			{
				RunV.gRacRunRemindRightNext[horse2] = push2;
			}
			if (!(push1 <= RunV.gRacRunRemindRightNext[horse1]))
			{
				RunV.gRacRunRemindRightNext[horse1] = push1;
			}
			if (!(lMove <= RunV.gRacRunRemindRightNext[lHorseNo]))
			{
				RunV.gRacRunRemindRightNext[lHorseNo] = lMove;
			}
		}
		else if (horse3 > 0 && !(push3 <= 0f))
		{
			if (!(push3 <= RunV.gRacRunRemindRightNext[horse3]))
			{
				RunV.gRacRunRemindRightNext[horse3] = push3;
			}
			if (!(push2 <= RunV.gRacRunRemindRightNext[horse2]))
			{
				RunV.gRacRunRemindRightNext[horse2] = push2;
			}
			if (!(push1 <= RunV.gRacRunRemindRightNext[horse1]))
			{
				RunV.gRacRunRemindRightNext[horse1] = push1;
			}
			if (!(lMove <= RunV.gRacRunRemindRightNext[lHorseNo]))
			{
				RunV.gRacRunRemindRightNext[lHorseNo] = lMove;
			}
		}
		else if (horse2 > 0 && !(push2 <= 0f))
		{
			if (!(push2 <= RunV.gRacRunRemindRightNext[horse2]))
			{
				RunV.gRacRunRemindRightNext[horse2] = push2;
			}
			if (!(push1 <= RunV.gRacRunRemindRightNext[horse1]))
			{
				RunV.gRacRunRemindRightNext[horse1] = push1;
			}
			if (!(lMove <= RunV.gRacRunRemindRightNext[lHorseNo]))
			{
				RunV.gRacRunRemindRightNext[lHorseNo] = lMove;
			}
		}
		else if (horse1 > 0 && !(push1 <= 0f))
		{
			if (!(push1 <= RunV.gRacRunRemindRightNext[horse1]))
			{
				RunV.gRacRunRemindRightNext[horse1] = push1;
			}
			if (!(lMove <= RunV.gRacRunRemindRightNext[lHorseNo]))
			{
				RunV.gRacRunRemindRightNext[lHorseNo] = lMove;
			}
		}
		else if (horse1 == 0 && !(lMove <= RunV.gRacRunRemindRightNext[lHorseNo]))
		{
			RunV.gRacRunRemindRightNext[lHorseNo] = lMove;
		}
	}

	/// <summary>
	/// Shove scale: 0.5 plus half of gRacHORBoomLR / 100.
	/// </summary>
	public static float CheckHorseBoomLR(int lHorseNo)
	{
		return 0.5f + RunV.gRacHORBoomLR[lHorseNo] / 100 / 2;
	}

	/// <summary>
	/// Moves the horse left, which raises gRacRunVer, by as much of lMove as CheckLeftHorse allows,
	/// without shoving anyone.
	/// </summary>
	public static void HorseLeftMove(int lHorseNo, float lMove, bool lReducePower)
	{
		float move = default(float);
		move = CheckLeftHorse(lHorseNo, lMove);
		RunV.gRacRunVer[lHorseNo] = RunV.gRacRunVer[lHorseNo] + move;
	}

	/// <summary>
	/// Mirror of CheckRightHorse toward larger gRacRunVer. It stops 1 short of the nearest horse's
	/// top edge and keeps this horse's bottom edge within gRunRaceCourseBottom. Results go to
	/// gCLHRetHorseNo and gCLHNoofLeftHorse. CalFrontMove reads gCLHRetHorseNo after a failed check
	/// to find the horse that blocks a neighbour.
	/// </summary>
	public static float CheckLeftHorse(int lHorseNo, float lMove)
	{
		float top = default(float);
		top = 0f;
		float back = default(float);
		back = 0f;
		float hor = default(float);
		hor = 0f;
		float bottom = default(float);
		bottom = 0f;
		float otherHor = default(float);
		otherHor = 0f;
		float otherBack = default(float);
		otherBack = 0f;
		float otherTop = default(float);
		otherTop = 0f;
		float allowedMove = default(float);
		allowedMove = 0f;
		bool overlap = default(bool);
		overlap = false;
		int i = default(int);
		i = 0;
		RunV.gCLHRetHorseNo = 0;
		RunV.gCLHNoofLeftHorse = 0;
		hor = (float)RunV.gRacRunHor[lHorseNo];
		back = hor - RunV.gRunHorseActualWidth;
		top = (float)RunV.gRacRunVer[lHorseNo];
		bottom = top + RunV.gRunHorseActualHeight;
		allowedMove = lMove;
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			if (lHorseNo != i)
			{
				otherHor = (float)RunV.gRacRunHor[i];
				otherBack = otherHor - RunV.gRunHorseActualWidth;
				otherTop = (float)RunV.gRacRunVer[i];
				float otherBottom = otherTop + RunV.gRunHorseActualHeight;
				if ((!(otherBack > hor) && !(otherHor < back)) || (!(back > otherHor) && !(hor < otherBack)))
				{
					overlap = false;
					if (!(bottom + lMove < otherTop) && !(top + lMove > otherBottom))
					{
						overlap = true;
					}
					if (!overlap && !(lMove <= RunV.gRunHorseActualHeight) && !(bottom + RunV.gRunHorseActualHeight < otherTop) && !(top + RunV.gRunHorseActualHeight > otherBottom))
					{
						overlap = true;
					}
					if (overlap)
					{
						if (!(allowedMove <= otherTop - (bottom + 1f)))
						{
							allowedMove = otherTop - (bottom + 1f);
							if (!(allowedMove >= 0f))
							{
								allowedMove = 0f;
							}
							RunV.gCLHRetHorseNo = i;
						}
						RunV.gCLHNoofLeftHorse++;
					}
				}
			}
		}
		// Course edge: bottom 900 with gRunRaceCourseBottom 950 and allowed 80 limits the move to
		// 50.
		if (!(bottom + allowedMove < RunV.gRunRaceCourseBottom) && !(allowedMove <= RunV.gRunRaceCourseBottom - bottom))
		{
			allowedMove = RunV.gRunRaceCourseBottom - bottom;
		}
		return allowedMove;
	}

	/// <summary>
	/// Mirror of CalRightMove that uses CheckLeftHorse and records pending shoves in
	/// gRacRunRemindLeftNext, with the same four-horse depth and raise-only rule.
	/// </summary>
	public static void CalLeftMove(int lHorseNo, float lMove, bool lBoomAllLeftHorse, bool lNoCheckBoomLR)
	{
		float firstMove = default(float);
		float secondMove = default(float);
		float thirdMove = default(float);
		float fourthMove = default(float);
		int horse1 = default(int);
		int horse2 = default(int);
		int horse3 = default(int);
		int horse4 = default(int);
		float push1 = default(float);
		float push2 = default(float);
		float push3 = default(float);
		float push4 = default(float);
		firstMove = CheckLeftHorse(lHorseNo, lMove);
		horse1 = RunV.gCLHRetHorseNo;
		if (horse1 > 0)
		{
			push1 = lMove - firstMove;
			if (lNoCheckBoomLR)
			{
				push1 = PubF.Int(push1 * CheckHorseBoomLR(lHorseNo));
			}
			if (!(push1 <= 0f))
			{
				secondMove = CheckLeftHorse(horse1, push1);
				horse2 = RunV.gCLHRetHorseNo;
				if (horse2 > 0)
				{
					push2 = push1 - secondMove;
					if (!(push2 <= 0f))
					{
						thirdMove = CheckLeftHorse(horse2, push2);
						horse3 = RunV.gCLHRetHorseNo;
						if (horse3 > 0)
						{
							push3 = push2 - thirdMove;
							if (!(push3 <= 0f))
							{
								fourthMove = CheckLeftHorse(horse3, push3);
								horse4 = RunV.gCLHRetHorseNo;
								if (horse4 > 0)
								{
									push4 = push3 - fourthMove;
								}
							}
						}
					}
				}
			}
		}
		if (horse4 > 0 && !(push4 <= 0f))
		{
			if (!(push4 <= RunV.gRacRunRemindLeftNext[horse4]))
			{
				RunV.gRacRunRemindLeftNext[horse4] = push4;
			}
			if (!(push3 <= RunV.gRacRunRemindLeftNext[horse3]))
			{
				RunV.gRacRunRemindLeftNext[horse3] = push3;
			}
			if (!(push2 <= RunV.gRacRunRemindLeftNext[horse2]))
			{
				RunV.gRacRunRemindLeftNext[horse2] = push2;
			}
			if (!(push1 <= RunV.gRacRunRemindLeftNext[horse1]))
			{
				RunV.gRacRunRemindLeftNext[horse1] = push1;
			}
			if (!(lMove <= RunV.gRacRunRemindLeftNext[lHorseNo]))
			{
				RunV.gRacRunRemindLeftNext[lHorseNo] = lMove;
			}
		}
		else if (horse3 > 0 && !(push3 <= 0f))
		{
			if (!(push3 <= RunV.gRacRunRemindLeftNext[horse3]))
			{
				RunV.gRacRunRemindLeftNext[horse3] = push3;
			}
			if (!(push2 <= RunV.gRacRunRemindLeftNext[horse2]))
			{
				RunV.gRacRunRemindLeftNext[horse2] = push2;
			}
			if (!(push1 <= RunV.gRacRunRemindLeftNext[horse1]))
			{
				RunV.gRacRunRemindLeftNext[horse1] = push1;
			}
			if (!(lMove <= RunV.gRacRunRemindLeftNext[lHorseNo]))
			{
				RunV.gRacRunRemindLeftNext[lHorseNo] = lMove;
			}
		}
		else if (horse2 > 0 && !(push2 <= 0f))
		{
			if (!(push2 <= RunV.gRacRunRemindLeftNext[horse2]))
			{
				RunV.gRacRunRemindLeftNext[horse2] = push2;
			}
			if (!(push1 <= RunV.gRacRunRemindLeftNext[horse1]))
			{
				RunV.gRacRunRemindLeftNext[horse1] = push1;
			}
			if (!(lMove <= RunV.gRacRunRemindLeftNext[lHorseNo]))
			{
				RunV.gRacRunRemindLeftNext[lHorseNo] = lMove;
			}
		}
		else if (horse1 > 0 && !(push1 <= 0f))
		{
			if (!(push1 <= RunV.gRacRunRemindLeftNext[horse1]))
			{
				RunV.gRacRunRemindLeftNext[horse1] = push1;
			}
			if (!(lMove <= RunV.gRacRunRemindLeftNext[lHorseNo]))
			{
				RunV.gRacRunRemindLeftNext[lHorseNo] = lMove;
			}
		}
		else if (horse1 == 0 && !(lMove <= RunV.gRacRunRemindLeftNext[lHorseNo]))
		{
			RunV.gRacRunRemindLeftNext[lHorseNo] = lMove;
		}
	}

	/// <summary>
	/// Applies one click: a side drift and a speed gain. Nothing happens unless top power and
	/// current power are both positive. The drift and the gRacUserActionLRClick record apply only
	/// past gRacRunDistance[4]. The drift shrinks as gRacHORControl rises, from 6 (12 at power 2)
	/// for 0–10 down to 1 (2) for 90–100. A shared boundary such as 10 takes the earlier band, and
	/// values outside 0–100 give no drift.
	/// </summary>
	public static void HorseClick(int lHorseNo, float lMove, int lLR, int lPower)
	{
		float sideMove = default(float);
		sideMove = 0f;
		if (!(RunV.gRacRunCurTopPower[lHorseNo] <= 0f) && !(RunV.gRacRunCurPower[lHorseNo] <= 0f))
		{
			sideMove = 0f;
			if (!(RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[4]))
			{
				if (lLR == 1 && lPower == 1)
				{
					RunV.gRacUserActionLRClick[lHorseNo] = 1;
				}
				else if (lLR == 1 && lPower == 2)
				{
					RunV.gRacUserActionLRClick[lHorseNo] = 3;
				}
				else if (lLR == 2 && lPower == 1)
				{
					RunV.gRacUserActionLRClick[lHorseNo] = 2;
				}
				else if (lLR == 2 && lPower == 2)
				{
					RunV.gRacUserActionLRClick[lHorseNo] = 4;
				}
				if (RunV.gRacHORControl[lHorseNo] >= 0 && RunV.gRacHORControl[lHorseNo] <= 10)
				{
					sideMove = ((lPower == 1) ? 6f : 12f);
				}
				else if (RunV.gRacHORControl[lHorseNo] >= 10 && RunV.gRacHORControl[lHorseNo] <= 30)
				{
					sideMove = ((lPower == 1) ? 5f : 10f);
				}
				else if (RunV.gRacHORControl[lHorseNo] >= 30 && RunV.gRacHORControl[lHorseNo] <= 50)
				{
					sideMove = ((lPower == 1) ? 4f : 8f);
				}
				else if (RunV.gRacHORControl[lHorseNo] >= 50 && RunV.gRacHORControl[lHorseNo] <= 70)
				{
					sideMove = ((lPower == 1) ? 3f : 6f);
				}
				else if (RunV.gRacHORControl[lHorseNo] >= 70 && RunV.gRacHORControl[lHorseNo] <= 90)
				{
					sideMove = ((lPower == 1) ? 2f : 4f);
				}
				else if (RunV.gRacHORControl[lHorseNo] >= 90 && RunV.gRacHORControl[lHorseNo] <= 100)
				{
					sideMove = ((lPower == 1) ? 1f : 2f);
				}
			}
			// Side 1 adds to the right drift and side 2 to the left. If that side has no room
			// within 10, the speed gain is cut by 10 percent.
			if (lLR == 1)
			{
				if (!(sideMove <= 0f))
				{
					RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRight[lHorseNo] + sideMove;
					if (CheckRightHorse(lHorseNo, 10f) == 0f)
					{
						lMove *= 0.9f;
					}
				}
			}
			else if (lLR == 2 && !(sideMove <= 0f))
			{
				RunV.gRacRunRemindLeft[lHorseNo] = RunV.gRacRunRemindLeft[lHorseNo] + sideMove;
				if (CheckLeftHorse(lHorseNo, 10f) == 0f)
				{
					lMove *= 0.9f;
				}
			}
			// Computer horses in classes 8, 7 and 6 gain only up to a cap below the current max
			// speed: 60, 70 or 75 below at power 1, and 30, 40 or 45 below at power 2. Computer
			// horses in other classes gain nothing. Player horses cap at max − 30 for power 1 and
			// at the full max for power 2.
			if (RunV.gRacComputerControl[lHorseNo])
			{
				switch (RunV.gRacClass)
				{
				case 8:
					if (lPower == 1)
					{
						AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 60f);
					}
					else
					{
						AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 30f);
					}
					break;
				case 7:
					if (lPower == 1)
					{
						AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 70f);
					}
					else
					{
						AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 40f);
					}
					break;
				case 6:
					if (lPower == 1)
					{
						AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 75f);
					}
					else
					{
						AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 45f);
					}
					break;
				}
			}
			else if (lPower == 1)
			{
				AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo] - 30f);
			}
			else
			{
				AddSpeed(lHorseNo, lMove, RunV.gRacRunCurMaxSpeed[lHorseNo]);
			}
		}
	}

	/// <summary>
	/// Returns a 1-based place: 1 plus the horses strictly ahead plus level horses with a lower
	/// number, so places never repeat. Example with horses 1 to 3 at 500, 700 and 500: horse 2 is
	/// 1st, horse 1 is 2nd, horse 3 is 3rd.
	/// </summary>
	public static int SortHorseHOR(int lHorseNo)
	{
		int SortHorseHOR = default(int);
		SortHorseHOR = 1;
		int i = default(int);
		i = 1;
		while (i <= RunV.gNoofRacingHorse)
		{
			if (lHorseNo != i)
			{
				if (!(RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunHor[i]))
				{
					SortHorseHOR++;
				}
				else if (RunV.gRacRunHor[lHorseNo] == RunV.gRacRunHor[i] && lHorseNo > i)
				{
					SortHorseHOR++;
				}
			}
			i++;
		}
		return SortHorseHOR;
	}

	/// <summary>
	/// Inverse of SortHorseHOR: returns the horse now in place lNo by ranking each horse in turn.
	/// Returns 1 when no horse holds that place.
	/// </summary>
	public static int FindHorsePos(int lNo)
	{
		int horseNo = default(int);
		horseNo = 1;
		int i = default(int);
		i = 1;
		while (i <= RunV.gNoofRacingHorse)
		{
			if (SortHorseHOR(i) == lNo)
			{
				horseNo = i;
				break;
			}
			i++;
		}
		return horseNo;
	}

	/// <summary>
	/// Returns the horse with the highest gRacRunCurSpeed. On a tie the lower number is kept,
	/// because only a strictly faster horse replaces the current best.
	/// </summary>
	public static int FindTheFastestHorseNo()
	{
		int FindTheFastestHorseNo = default(int);
		FindTheFastestHorseNo = 1;
		int i = default(int);
		i = 2;
		while (i <= RunV.gNoofRacingHorse)
		{
			if (!(RunV.gRacRunCurSpeed[i] <= RunV.gRacRunCurSpeed[FindTheFastestHorseNo]))
			{
				FindTheFastestHorseNo = i;
			}
			i++;
		}
		return FindTheFastestHorseNo;
	}

	/// <summary>
	/// Fills one slot with a computer horse. It clears player identity and action state, draws a
	/// running method from PubF.Int(Random.value × 4) + 1 and a grade-4 position, and sets max
	/// power from the race distance. It then draws speed and power for gRacClass and fixes the
	/// other attributes. getRNDHorsePower must run before gRacRunTopPower is copied from
	/// gRacHORTopPower. CalHorseRunningValue later reads these fields.
	/// </summary>
	public static void getComputerHorse(int lHorseNo, int lClass, int lDistance)
	{
		RunV.gRacComputerControl[lHorseNo] = true;
		RunV.gRacUserID[lHorseNo] = 0L;
		RunV.gRacUserJockeyName[lHorseNo] = string.Empty;
		RunV.gRacUserAction[lHorseNo] = string.Empty;
		RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
		RunV.gRacUserLeftImageCount[lHorseNo] = 0;
		RunV.gRacUserImagePrev[lHorseNo] = 0;
		RunV.gRacRunScratch[lHorseNo] = 0;
		RunV.gRacHORRunningMethod[lHorseNo] = PubF.Int(UnityEngine.Random.value * 4f) + 1;
		RunV.gRacHORRMPos[lHorseNo] = getRNDRMPos(4, RunV.gRacHORRunningMethod[lHorseNo]);
		RunV.gRacHORDistance[lHorseNo] = RunV.gRacDistance;
		RunV.gRacHORMaxPower[lHorseNo] = getDefaultMaxPower(RunV.gRacDistance);
		getRNDHorseSpeed(lHorseNo, RunV.gRacClass);
		getRNDHorsePower(lHorseNo, RunV.gRacClass);
		RunV.gRacRunTopPower[lHorseNo] = RunV.gRacHORTopPower[lHorseNo];
		RunV.gRacHORGreen[lHorseNo] = 3;
		RunV.gRacHORDirt[lHorseNo] = 3;
		RunV.gRacHORRain[lHorseNo] = 2;
		RunV.gRacHORHR[lHorseNo] = 1;
		RunV.gRacHORHair[lHorseNo] = 0;
		RunV.gRacHORHA[lHorseNo] = 4;
		RunV.gRacHORHB[lHorseNo] = 21;
		RunV.gRacHORHC[lHorseNo] = 21;
		RunV.gRacHORHD[lHorseNo] = 4;
		// Starting 100 gives a gate delay of 0 in CalHorseRunningValue. Control 100 gives the
		// smallest click drift in HorseClick. Turn round 100 gives turnFactor 0.5 in BallOut on
		// land 1.
		RunV.gRacHORStarting[lHorseNo] = 100;
		RunV.gRacHORControl[lHorseNo] = 100;
		RunV.gRacHORTurnRound[lHorseNo] = 100;
		RunV.gRacHORBoomLR[lHorseNo] = 100;
		RunV.gRacHORAcceptHit[lHorseNo] = 100;
	}

	/// <summary>
	/// Every class uses the same draw, 972 + PubF.Int(Random.value × 2). The value is stored as
	/// both base and current max speed, and CalHorseRunningValue later rescales the current one for
	/// distance.
	/// </summary>
	public static void getRNDHorseSpeed(int lHorseNo, int lClass)
	{
		switch (lClass)
		{
		case 8:
		case 9:
			RunV.gRacHORBMaxSpeed[lHorseNo] = (int)(972.0 + PubF.Int(UnityEngine.Random.value * 2f));
			break;
		case 7:
			RunV.gRacHORBMaxSpeed[lHorseNo] = (int)(972.0 + PubF.Int(UnityEngine.Random.value * 2f));
			break;
		default:
			RunV.gRacHORBMaxSpeed[lHorseNo] = (int)(972.0 + PubF.Int(UnityEngine.Random.value * 2f));
			break;
		}
		RunV.gRacHORMaxSpeed[lHorseNo] = RunV.gRacHORBMaxSpeed[lHorseNo];
	}

	/// <summary>
	/// Top power is 390, 380 or 370 by class (8–9, 7, other) plus PubF.Int(Random.value × 20),
	/// stored as both base and current top power.
	/// </summary>
	public static void getRNDHorsePower(int lHorseNo, int lClass)
	{
		switch (lClass)
		{
		case 8:
		case 9:
			RunV.gRacHORBTopPower[lHorseNo] = (int)(390.0 + PubF.Int(UnityEngine.Random.value * 20f));
			break;
		case 7:
			RunV.gRacHORBTopPower[lHorseNo] = (int)(380.0 + PubF.Int(UnityEngine.Random.value * 20f));
			break;
		default:
			RunV.gRacHORBTopPower[lHorseNo] = (int)(370.0 + PubF.Int(UnityEngine.Random.value * 20f));
			break;
		}
		RunV.gRacHORTopPower[lHorseNo] = RunV.gRacHORBTopPower[lHorseNo];
	}

	/// <summary>
	/// Prepares one horse's race state. It clears results, timers, actions and drift reminders,
	/// rescales max speed for distance and sets the gate delay. For computer horses it derives the
	/// pace offsets. It then applies the pacing ratio and running-method factors before seeding
	/// current top power, speed and power. gRacHORMaxSpeed, the Adj offsets and gRacRunTopPower are
	/// scaled in place, so a second call for the same horse compounds the scaling.
	/// </summary>
	public static void CalHorseRunningValue(int lHorseNo)
	{
		RunV.gRacRunTempHor[lHorseNo] = 0;
		RunV.gRacRunTempResult[lHorseNo] = 0;
		RunV.gRacRunTempDiffTime[lHorseNo] = 0L;
		RunV.gRacRunTempActTime[lHorseNo] = 0L;
		RunV.gRacRunWinDistance[lHorseNo] = 0L;
		RunV.gRacRunFinish[lHorseNo] = false;
		RunV.gRacRunResult[lHorseNo] = 0;
		RunV.gRacRunTime[lHorseNo] = 0L;
		RunV.gRacRunTime1[lHorseNo] = 0L;
		RunV.gRacRunTime2[lHorseNo] = 0L;
		RunV.gRacRunTime3[lHorseNo] = 0L;
		RunV.gRacRunTime4[lHorseNo] = 0L;
		RunV.gRacRunTime5[lHorseNo] = 0L;
		RunV.gRacRunTime6[lHorseNo] = 0L;
		RunV.gRacRunUserTime = 0L;
		RunV.gRacRunImageCount[lHorseNo] = 0;
		RunV.gRacRunImageStr[lHorseNo] = string.Empty;
		RunV.gRacUserAction[lHorseNo] = string.Empty;
		RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
		RunV.gRacUserActionClick[lHorseNo] = string.Empty;
		RunV.gRacUserActionLRClick[lHorseNo] = 0;
		// gRacUserActionClickFlag is 10 + 20 × (gRacHORAcceptHit / 100), which is 30 for the
		// accept-hit value 100 set on computer horses.
		RunV.gRacUserActionClickFlag[lHorseNo] = 10 + 20 * (RunV.gRacHORAcceptHit[lHorseNo] / 100);
		RunV.gRacUserActionStopLR[lHorseNo] = 0;
		if (lHorseNo == 4)
		{
			Debug.Log("Before RunV.gRacHORMaxSpeed[4]=" + RunV.gRacHORMaxSpeed[lHorseNo]);
		}
		// The distance rescale uses the larger of the race distance and gRacHORDistance. A horse
		// with 1400 in a 1600 race uses the 1600 row; a horse with 2000 uses the 2000 row.
		if (!(RunV.gRacHORDistance[lHorseNo] >= RunV.gRacDistance))
		{
			RunV.gRacHORMaxSpeed[lHorseNo] = (int)CalMaxSpeedDependDistance(StartupF.gSRacClass[RunV.gRacNo], RunV.gRacLand, (int)RunV.gRacDistance, RunV.gRacHORMaxSpeed[lHorseNo]);
		}
		else
		{
			RunV.gRacHORMaxSpeed[lHorseNo] = (int)CalMaxSpeedDependDistance(StartupF.gSRacClass[RunV.gRacNo], RunV.gRacLand, (int)RunV.gRacHORDistance[lHorseNo], RunV.gRacHORMaxSpeed[lHorseNo]);
		}
		// The delay is a fixed 100 − starting when gRandomJockey is 0 or gMode is 2, and otherwise
		// a random value from 0 up to that. It is also saved in gRacRunStoreGateDelate.
		if (StartupF.gRandomJockey == 0 || StartupF.gMode == 2)
		{
			RunV.gRacRunGateDelate[lHorseNo] = 100 - RunV.gRacHORStarting[lHorseNo];
		}
		else
		{
			RunV.gRacRunGateDelate[lHorseNo] = PubF.Int(UnityEngine.Random.value * (100 - RunV.gRacHORStarting[lHorseNo]));
		}
		RunV.gRacRunStoreGateDelate[lHorseNo] = RunV.gRacRunGateDelate[lHorseNo];
		RunV.gRacRunLeftBoom[lHorseNo] = 0;
		RunV.gRacRunRightBoom[lHorseNo] = 0;
		RunV.gRacRunWind[lHorseNo] = 0;
		RunV.gRacRunRemindCount[lHorseNo] = 0;
		RunV.gRacRunRemindSpeed[lHorseNo] = 0f;
		RunV.gRacRunRemindSpeedFlag[lHorseNo] = 0;
		RunV.gRacRunRemindLeft[lHorseNo] = 0f;
		RunV.gRacRunRemindLeftFlag[lHorseNo] = 0;
		RunV.gRacRunRemindRight[lHorseNo] = 0f;
		RunV.gRacRunRemindRightFlag[lHorseNo] = 0;
		RunV.gRacRunRemindFrontNext[lHorseNo] = 0;
		RunV.gRacRunRemindLeftNext[lHorseNo] = 0;
		RunV.gRacRunRemindRightNext[lHorseNo] = 0;
		// Pace offsets are computed only for computer horses, from the max speed already rescaled
		// above.
		if (RunV.gRacComputerControl[lHorseNo])
		{
			getRunningMethodAdj123(lHorseNo);
			if (RunV.gRacLand == 3)
			{
				RunV.gRacHorRunningMethodLeftMove[lHorseNo] = RunV.gRacControlLFStart;
			}
			else
			{
				RunV.gRacHorRunningMethodLeftMove[lHorseNo] = RunV.gRacControlLFStart;
			}
			RunV.gRacHorRunningMethodAdjHit[lHorseNo] = 0;
			RunV.gRacComputerDefaultHitLR[lHorseNo] = 2;
		}
		float adj1Factor = default(float);
		adj1Factor = 1f;
		float adj2Factor = default(float);
		adj2Factor = 1f;
		float adj3Factor = default(float);
		adj3Factor = 1f;
		float topPowerFactor = default(float);
		topPowerFactor = 1f;
		float slowPaceFactor = default(float);
		slowPaceFactor = 0f;
		// Pacing ratio 62.5 is neutral. Above it the offsets grow by up to 20 percent on land 2
		// (30 elsewhere) and top power by up to 15 (20) percent at ratio 100. Below it the offsets
		// shrink by up to 20 percent at ratio 25, and slowPaceFactor rises from 0 to 1. Example
		// off land 2: ratio 81.25 gives fraction 0.5, so offsets ×1.15 and top power ×1.1.
		if (RunV.gRacLand == 2)
		{
			if (!(RunV.gPacingRatio <= 62.5f))
			{
				adj1Factor = 1f + 0.2f * ((RunV.gPacingRatio - 62.5f) / 37.5f);
				adj2Factor = adj1Factor;
				adj3Factor = adj1Factor;
				topPowerFactor = 1f + 0.15f * ((RunV.gPacingRatio - 62.5f) / 37.5f);
			}
			else if (!(RunV.gPacingRatio >= 62.5f))
			{
				adj1Factor = 1f - 0.2f * ((62.5f - RunV.gPacingRatio) / 37.5f);
				adj2Factor = adj1Factor;
				adj3Factor = adj1Factor;
				slowPaceFactor = (62.5f - RunV.gPacingRatio) / 37.5f;
			}
		}
		else if (!(RunV.gPacingRatio <= 62.5f))
		{
			adj1Factor = 1f + 0.3f * ((RunV.gPacingRatio - 62.5f) / 37.5f);
			adj2Factor = adj1Factor;
			adj3Factor = adj1Factor;
			topPowerFactor = 1f + 0.2f * ((RunV.gPacingRatio - 62.5f) / 37.5f);
		}
		else if (!(RunV.gPacingRatio >= 62.5f))
		{
			adj1Factor = 1f - 0.2f * ((62.5f - RunV.gPacingRatio) / 37.5f);
			adj2Factor = adj1Factor;
			adj3Factor = adj1Factor;
			slowPaceFactor = (62.5f - RunV.gPacingRatio) / 37.5f;
		}
		RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHorRunningMethodAdj1[lHorseNo] * adj1Factor;
		RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHorRunningMethodAdj2[lHorseNo] * adj2Factor;
		RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHorRunningMethodAdj3[lHorseNo] * adj3Factor;
		RunV.gRacRunTopPower[lHorseNo] = RunV.gRacRunTopPower[lHorseNo] * topPowerFactor;
		RunV.gRacRunReduceTopPowerAdj[lHorseNo] = 0;
		// slowPaceFactor affects only running methods 1 and 2, through an extra top-power
		// adjustment that grows with distance. Method 1 at 2000 with slowPaceFactor 0.5 gives 55 ×
		// 0.5 = 27.5. Other methods keep 0.
		switch (RunV.gRacHORRunningMethod[lHorseNo])
		{
		case 1:
			if (RunV.gRacDistance == 2400f)
			{
				RunV.gRacRunReduceTopPowerAdj[lHorseNo] = 60f * slowPaceFactor;
			}
			else if (RunV.gRacDistance == 2200f)
			{
				RunV.gRacRunReduceTopPowerAdj[lHorseNo] = 58f * slowPaceFactor;
			}
			else if (RunV.gRacDistance == 2000f)
			{
				RunV.gRacRunReduceTopPowerAdj[lHorseNo] = 55f * slowPaceFactor;
			}
			else if (RunV.gRacDistance == 1800f)
			{
				RunV.gRacRunReduceTopPowerAdj[lHorseNo] = 50f * slowPaceFactor;
			}
			else
			{
				RunV.gRacRunReduceTopPowerAdj[lHorseNo] = 40f * slowPaceFactor;
			}
			break;
		case 2:
			if (RunV.gRacDistance == 2400f)
			{
				RunV.gRacRunReduceTopPowerAdj[lHorseNo] = 50f * slowPaceFactor;
			}
			else if (RunV.gRacDistance == 2200f)
			{
				RunV.gRacRunReduceTopPowerAdj[lHorseNo] = 48f * slowPaceFactor;
			}
			else if (RunV.gRacDistance == 2000f)
			{
				RunV.gRacRunReduceTopPowerAdj[lHorseNo] = 45f * slowPaceFactor;
			}
			else if (RunV.gRacDistance == 1800f)
			{
				RunV.gRacRunReduceTopPowerAdj[lHorseNo] = 40f * slowPaceFactor;
			}
			else
			{
				RunV.gRacRunReduceTopPowerAdj[lHorseNo] = 30f * slowPaceFactor;
			}
			break;
		}
		// FineTuneHorsePowerAdj has to follow the pacing step and come before the copy into
		// gRacRunCurTopPower, so current top power starts from the fully adjusted value.
		FineTuneHorsePowerAdj(lHorseNo);
		RunV.gRacHorTempClickRec[lHorseNo] = string.Empty;
		RunV.gRacHorTempLastClickLR[lHorseNo] = string.Empty;
		RunV.gRacHorRunningAdditionAdj[lHorseNo] = 0;
		RunV.gRacRunReduceTopPowerCur[lHorseNo] = 0f;
		RunV.gRacRunAddCoverTopPowerCur[lHorseNo] = 0f;
		RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunTopPower[lHorseNo];
		// The race starts 500 below max speed, with the full current max speed and full power.
		RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 500;
		RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo];
		RunV.gRacRunCurPower[lHorseNo] = RunV.gRacHORMaxPower[lHorseNo];
		RunV.gRacHorSelectLR[lHorseNo] = 0;
	}

	/// <summary>
	/// Sets the three pace offsets as whole percentages of gRacHORMaxSpeed by land and distance,
	/// using integer division: 972 × 14 / 100 = 136. ComputerControl uses Adj1 early, Adj2 for the
	/// rest of the middle phase and Adj3 late. Land and distance pairs without a row leave the
	/// previous offsets in place.
	/// </summary>
	public static void getRunningMethodAdj123(int lHorseNo)
	{
		if (RunV.gRacLand == 1)
		{
			if (RunV.gRacDistance == 1000f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 14 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 13 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 17 / 100;
			}
			else if (RunV.gRacDistance == 1200f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 10 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 15 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 16 / 100;
			}
			else if (RunV.gRacDistance == 1400f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 17 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 13 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 17 / 100;
			}
			else if (RunV.gRacDistance == 1600f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 13 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 15 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 14 / 100;
			}
			else if (RunV.gRacDistance == 1800f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 13 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 16 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 14 / 100;
			}
			else if (RunV.gRacDistance == 2000f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 9 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 14 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 23 / 100;
			}
			else if (RunV.gRacDistance == 2200f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 9 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 16 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 17 / 100;
			}
			else if (RunV.gRacDistance == 2400f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 5 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 12 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 17 / 100;
			}
		}
		else if (RunV.gRacLand == 2)
		{
			if (RunV.gRacDistance == 1000f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 15 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 9 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 14 / 100;
			}
			else if (RunV.gRacDistance == 1200f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 7 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 15 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 16 / 100;
			}
			else if (RunV.gRacDistance == 1650f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 5 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 16 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 14 / 100;
			}
			else if (RunV.gRacDistance == 1800f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 13 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 17 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 13 / 100;
			}
			else if (RunV.gRacDistance == 2200f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 11 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 13 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 11 / 100;
			}
		}
		else if (RunV.gRacLand == 3)
		{
			if (RunV.gRacDistance == 1200f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 13 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 17 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 19 / 100;
			}
			if (RunV.gRacDistance == 1650f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 5 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 15 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 19 / 100;
			}
			else if (RunV.gRacDistance == 1800f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 13 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 15 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 19 / 100;
			}
			else if (RunV.gRacDistance == 2000f)
			{
				RunV.gRacHorRunningMethodAdj1[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 13 / 100;
				RunV.gRacHorRunningMethodAdj2[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 15 / 100;
				RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] * 16 / 100;
			}
		}
	}

	/// <summary>
	/// Multiplies gRacRunTopPower and gRacHorRunningMethodAdj3 by factors chosen from land,
	/// distance and running method. Unlisted combinations keep both factors at 1. In every row
	/// method 1 keeps Adj3 and each higher method lowers it, which raises the late-phase target max
	/// − Adj3 in ComputerControl. Example: land 1, 1400, method 4 gives top power ×1.26 and Adj3
	/// ×0.82.
	/// </summary>
	public static void FineTuneHorsePowerAdj(int lHorseNo)
	{
		float topPowerFactor = default(float);
		topPowerFactor = 1f;
		float adj3Factor = default(float);
		adj3Factor = 1f;
		if (RunV.gRacLand == 1)
		{
			float distance = RunV.gRacDistance;
			if (distance == 1000f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.98f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 0.98f;
					adj3Factor = 0.97f;
					break;
				case 3:
					topPowerFactor = 1.03f;
					adj3Factor = 0.94f;
					break;
				case 4:
					topPowerFactor = 1.08f;
					adj3Factor = 0.91f;
					break;
				}
			}
			else if (distance == 1200f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.98f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 0.99f;
					adj3Factor = 0.96f;
					break;
				case 3:
					topPowerFactor = 1.05f;
					adj3Factor = 0.93f;
					break;
				case 4:
					topPowerFactor = 1.09f;
					adj3Factor = 0.9f;
					break;
				}
			}
			else if (distance == 1400f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 1f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 1.05f;
					adj3Factor = 0.96f;
					break;
				case 3:
					topPowerFactor = 1.15f;
					adj3Factor = 0.89f;
					break;
				case 4:
					topPowerFactor = 1.26f;
					adj3Factor = 0.82f;
					break;
				}
			}
			else if (distance == 1600f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.98f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 1f;
					adj3Factor = 0.96f;
					break;
				case 3:
					topPowerFactor = 1.01f;
					adj3Factor = 0.89f;
					break;
				case 4:
					topPowerFactor = 1.13f;
					adj3Factor = 0.82f;
					break;
				}
			}
			else if (distance == 1800f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.98f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 1.01f;
					adj3Factor = 0.96f;
					break;
				case 3:
					topPowerFactor = 1.03f;
					adj3Factor = 0.89f;
					break;
				case 4:
					topPowerFactor = 1.1f;
					adj3Factor = 0.82f;
					break;
				}
			}
			else if (distance == 2000f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 1f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 1.01f;
					adj3Factor = 0.96f;
					break;
				case 3:
					topPowerFactor = 1.09f;
					adj3Factor = 0.89f;
					break;
				case 4:
					topPowerFactor = 1.16f;
					adj3Factor = 0.82f;
					break;
				}
			}
			else if (distance == 2200f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 1f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 1.06f;
					adj3Factor = 0.96f;
					break;
				case 3:
					topPowerFactor = 1.14f;
					adj3Factor = 0.89f;
					break;
				case 4:
					topPowerFactor = 1.21f;
					adj3Factor = 0.82f;
					break;
				}
			}
			else if (distance == 2400f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 1f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 1.03f;
					adj3Factor = 0.96f;
					break;
				case 3:
					topPowerFactor = 1.14f;
					adj3Factor = 0.89f;
					break;
				case 4:
					topPowerFactor = 1.32f;
					adj3Factor = 0.82f;
					break;
				}
			}
		}
		else if (RunV.gRacLand == 2)
		{
			// Every land 2 row cuts top power, with factors from 0.8 to 0.93, whatever the running
			// method.
			float distance = RunV.gRacDistance;
			if (distance == 1000f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.8f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 0.84f;
					adj3Factor = 0.96f;
					break;
				case 3:
					topPowerFactor = 0.9f;
					adj3Factor = 0.88f;
					break;
				case 4:
					topPowerFactor = 0.93f;
					adj3Factor = 0.86f;
					break;
				}
			}
			else if (distance == 1200f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.8f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 0.84f;
					adj3Factor = 0.96f;
					break;
				case 3:
					topPowerFactor = 0.89f;
					adj3Factor = 0.9f;
					break;
				case 4:
					topPowerFactor = 0.92f;
					adj3Factor = 0.88f;
					break;
				}
			}
			else if (distance == 1650f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.82f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 0.86f;
					adj3Factor = 0.95f;
					break;
				case 3:
					topPowerFactor = 0.89f;
					adj3Factor = 0.9f;
					break;
				case 4:
					topPowerFactor = 0.93f;
					adj3Factor = 0.88f;
					break;
				}
			}
			else if (distance == 1800f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.82f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 0.86f;
					adj3Factor = 0.95f;
					break;
				case 3:
					topPowerFactor = 0.89f;
					adj3Factor = 0.9f;
					break;
				case 4:
					topPowerFactor = 0.93f;
					adj3Factor = 0.88f;
					break;
				}
			}
			else if (distance == 2200f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.82f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 0.86f;
					adj3Factor = 0.95f;
					break;
				case 3:
					topPowerFactor = 0.89f;
					adj3Factor = 0.9f;
					break;
				case 4:
					topPowerFactor = 0.93f;
					adj3Factor = 0.88f;
					break;
				}
			}
		}
		else if (RunV.gRacLand == 3)
		{
			// Land 3 rows mostly cut top power. Only method 4 at 1200, 1650 and 2000 has a factor
			// above 1.
			float distance = RunV.gRacDistance;
			if (distance == 1200f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.92f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 0.95f;
					adj3Factor = 0.96f;
					break;
				case 3:
					topPowerFactor = 0.98f;
					adj3Factor = 0.93f;
					break;
				case 4:
					topPowerFactor = 1.01f;
					adj3Factor = 0.9f;
					break;
				}
			}
			else if (distance == 1650f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.92f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 0.95f;
					adj3Factor = 0.94f;
					break;
				case 3:
					topPowerFactor = 0.98f;
					adj3Factor = 0.91f;
					break;
				case 4:
					topPowerFactor = 1.01f;
					adj3Factor = 0.88f;
					break;
				}
			}
			else if (distance == 1800f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.9f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 0.91f;
					adj3Factor = 0.94f;
					break;
				case 3:
					topPowerFactor = 0.95f;
					adj3Factor = 0.91f;
					break;
				case 4:
					topPowerFactor = 0.98f;
					adj3Factor = 0.88f;
					break;
				}
			}
			else if (distance == 2000f)
			{
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					topPowerFactor = 0.92f;
					adj3Factor = 1f;
					break;
				case 2:
					topPowerFactor = 0.95f;
					adj3Factor = 0.94f;
					break;
				case 3:
					topPowerFactor = 0.99f;
					adj3Factor = 0.91f;
					break;
				case 4:
					topPowerFactor = 1.02f;
					adj3Factor = 0.88f;
					break;
				}
			}
		}
		RunV.gRacRunTopPower[lHorseNo] = RunV.gRacRunTopPower[lHorseNo] * topPowerFactor;
		RunV.gRacHorRunningMethodAdj3[lHorseNo] = RunV.gRacHorRunningMethodAdj3[lHorseNo] * adj3Factor;
	}

	/// <summary>
	/// Reads max speed and top power and writes the same values back, with top power passed through
	/// an int cast.
	/// </summary>
	public static void CalHorseRacingSpeedTopPower(int lHorseNo)
	{
		int maxSpeed = default(int);
		maxSpeed = 0;
		float topPower = default(float);
		topPower = 0f;
		maxSpeed = RunV.gRacHORMaxSpeed[lHorseNo];
		topPower = RunV.gRacHORTopPower[lHorseNo];
		RunV.gRacHORMaxSpeed[lHorseNo] = maxSpeed;
		RunV.gRacHORTopPower[lHorseNo] = (int)topPower;
	}

	/// <summary>
	/// Appends one replay frame. For each horse, position, lane, image number, current speed and
	/// max speed are added to five parallel strings, each value followed by gSep. Once the current
	/// horizontal string passes 6000 characters the next slot is used, if one remains; the last
	/// slot keeps growing. InitRunVariable starts counting at slot 1.
	/// </summary>
	public static void StoreReplayStr()
	{
		int i = default(int);
		i = 0;
		if (PubF.Len(RunV.gRacReplayHorStr[RunV.gRacReplayCount]) > 6000 && RunV.gRacReplayCount < RunV.gRacReplayHorStr.Length - 1)
		{
			RunV.gRacReplayCount++;
		}
		if (RunV.gRacReplayCount < RunV.gRacReplayHorStr.Length)
		{
			for (i = 1; i <= RunV.gNoofRacingHorse; i++)
			{
				RunV.gRacReplayHorStr[RunV.gRacReplayCount] = RunV.gRacReplayHorStr[RunV.gRacReplayCount] + RunV.gRacRunHor[i] + RunV.gSep;
				RunV.gRacReplayVerStr[RunV.gRacReplayCount] = RunV.gRacReplayVerStr[RunV.gRacReplayCount] + RunV.gRacRunVer[i] + RunV.gSep;
				RunV.gRacReplayImageNoStr[RunV.gRacReplayCount] = RunV.gRacReplayImageNoStr[RunV.gRacReplayCount] + RunV.gRacRunImageNo[i] + RunV.gSep;
				RunV.gRacReplayCurSpeedStr[RunV.gRacReplayCount] = RunV.gRacReplayCurSpeedStr[RunV.gRacReplayCount] + RunV.gRacRunCurSpeed[i] + RunV.gSep;
				RunV.gRacReplayMaxSpeedStr[RunV.gRacReplayCount] = RunV.gRacReplayMaxSpeedStr[RunV.gRacReplayCount] + RunV.gRacHORMaxSpeed[i] + RunV.gSep;
			}
		}
	}

	/// <summary>
	/// Resets race totals, section times, replay strings and starting positions. Mode 7 returns
	/// after clearing only gRacTempResult and leaves the rest as it was. Each horse starts at
	/// gRacRunHor 0 in a lane 96 apart by stand number, from 200 (or 1400 for land 1 1000 races).
	/// Stand 3 therefore starts at 96 × 2 + 200 = 392.
	/// </summary>
	public static void InitRunVariable()
	{
		int horseNo = default(int);
		horseNo = 0;
		RunV.gRacTempResult = 0;
		if (RunV.gRacMode == 7)
		{
			return;
		}
		RunV.gRacTotalTime = 0L;
		for (int i = 1; i < RunV.gRacTime.Length; i++)
		{
			RunV.gRacTime[i] = 0L;
		}
		// Replay slots from 1 upward are used, matching the starting slot of StoreReplayStr.
		RunV.gRacReplayCount = 1;
		for (int j = 1; j < RunV.gRacReplayHorStr.Length; j++)
		{
			RunV.gRacReplayHorStr[j] = string.Empty;
			RunV.gRacReplayVerStr[j] = string.Empty;
			RunV.gRacReplayImageNoStr[j] = string.Empty;
			RunV.gRacReplayCurSpeedStr[j] = string.Empty;
			RunV.gRacReplayMaxSpeedStr[j] = string.Empty;
		}
		// Last and temporary values are reset along with the positions, so the first frame starts
		// with no carried-over movement.
		for (horseNo = 1; horseNo <= RunV.gNoofRacingHorse; horseNo++)
		{
			RunV.gRacRunHor[horseNo] = 0;
			if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000f)
			{
				RunV.gRacRunVer[horseNo] = 96 * (RunV.gRacRunStandNo[horseNo] - 1) + 1400;
			}
			else
			{
				RunV.gRacRunVer[horseNo] = 96 * (RunV.gRacRunStandNo[horseNo] - 1) + 200;
			}
			RunV.gRacRunLastHor[horseNo] = 0;
			RunV.gRacRunLastVer[horseNo] = 0;
			RunV.gRacRunLastSpeed[horseNo] = 0;
			RunV.gRacRunTempHor[horseNo] = (float)RunV.gRacRunHor[horseNo];
			RunV.gRacRunTempVer[horseNo] = (float)RunV.gRacRunVer[horseNo];
			RunV.gRacRunImageNo[horseNo] = 1;
		}
	}

	/// <summary>
	/// Builds the checkpoints read by ComputerControl, CalFrontMove, HorseClick and the bend
	/// checks, with the finish at gRacDistance × 100. gRacFirstDistance[i] is 10000·i from the
	/// start, and gRacLastDistance[i] is 10000·i before the finish. Example for 1600:
	/// gRacFirstDistance[2] is 20000, gRacLastDistance[8] is 80000, and on land 1
	/// gRacRunDistance[4] is 120000 − 5000 = 115000.
	/// </summary>
	public static void PrepareDistance()
	{
		int i = default(int);
		i = 0;
		for (i = 1; i <= 10; i++)
		{
			RunV.gRacFirstDistance[i] = 10000 * i;
			RunV.gRacLastDistance[i] = (int)(RunV.gRacDistance * 100f) - 10000 * i;
		}
		switch (RunV.gRacLand)
		{
		case 1:
			RunV.gRacRunDistance[1] = RunV.gRacFirstDistance[2];
			RunV.gRacRunDistance[2] = RunV.gRacFirstDistance[4];
			RunV.gRacRunDistance[3] = RunV.gRacLastDistance[8];
			RunV.gRacRunDistance[4] = RunV.gRacLastDistance[4] - 5000;
			// Land 1 bends: window 3–4 ends 45000 before the finish and is one half-round long.
			// Window 1–2 sits a further 50000 back. The control window gRacControlLFStart to
			// gRacControlLFEnd is the 12000 before the end of window 4.
			RunV.gRacRoundDistance[1] = RunV.gRacDistance * 100f - (45000f + RunV.gRunGrassHalfRoundLenght + 50000f + RunV.gRunGrassHalfRoundLenght);
			RunV.gRacRoundDistance[2] = RunV.gRacDistance * 100f - (45000f + RunV.gRunGrassHalfRoundLenght + 50000f);
			RunV.gRacRoundDistance[3] = RunV.gRacDistance * 100f - (45000f + RunV.gRunGrassHalfRoundLenght);
			RunV.gRacRoundDistance[4] = RunV.gRacDistance * 100f - 45000f;
			RunV.gRacControlLFStart = RunV.gRacRoundDistance[4] - 12000f;
			RunV.gRacControlLFEnd = RunV.gRacRoundDistance[4];
			break;
		case 2:
			// PrepareHVDistance must run first, because the land 2 checkpoints are read from
			// gRunHVPartDistance. Land 2 bend checks use CheckisRound rather than these window
			// values.
			PrepareHVDistance();
			PrepareHVUDPoint();
			RunV.gRacRunDistance[1] = RunV.gRacFirstDistance[2];
			RunV.gRacRunDistance[2] = RunV.gRacFirstDistance[4];
			RunV.gRacRunDistance[3] = RunV.gRunHVPartDistance[13];
			RunV.gRacRunDistance[4] = RunV.gRunHVPartDistance[14];
			RunV.gRacControlLFStart = RunV.gRunHVPartDistance[14] - 12000f;
			RunV.gRacControlLFEnd = RunV.gRunHVPartDistance[14];
			RunV.gRacRoundDistance[1] = RunV.gRunHVPartDistance[6];
			RunV.gRacRoundDistance[2] = RunV.gRunHVPartDistance[12];
			RunV.gRacRoundDistance[3] = RunV.gRunHVPartDistance[13];
			RunV.gRacRoundDistance[4] = RunV.gRunHVPartDistance[14];
			break;
		case 3:
			RunV.gRacRunDistance[1] = RunV.gRacFirstDistance[2];
			RunV.gRacRunDistance[2] = RunV.gRacFirstDistance[4];
			RunV.gRacRunDistance[3] = RunV.gRacLastDistance[8];
			RunV.gRacRunDistance[4] = RunV.gRacLastDistance[4] - 4450;
			// Land 3 follows the land 1 layout, using 44500, 49000 and the dirt half-round length,
			// with an offset of 4450 for gRacRunDistance[4].
			RunV.gRacRoundDistance[1] = RunV.gRacDistance * 100f - (44500f + RunV.gRunDirtHalfRoundLenght + 49000f + RunV.gRunDirtHalfRoundLenght);
			RunV.gRacRoundDistance[2] = RunV.gRacDistance * 100f - (44500f + RunV.gRunDirtHalfRoundLenght + 49000f);
			RunV.gRacRoundDistance[3] = RunV.gRacDistance * 100f - (44500f + RunV.gRunDirtHalfRoundLenght);
			RunV.gRacRoundDistance[4] = RunV.gRacDistance * 100f - 44500f;
			RunV.gRacControlLFStart = RunV.gRacRoundDistance[4] - 12000f;
			RunV.gRacControlLFEnd = RunV.gRacRoundDistance[4];
			break;
		}
	}

	/// <summary>
	/// Formats a winning margin as text, English for lLang 1 and Chinese otherwise. 0 is level, and
	/// 1 to 340 map to named short margins. 340 to 9900 become whole lengths of 340 plus a quarter,
	/// half or three-quarter suffix taken from the remainder. 9999 and anything else unmatched give
	/// "Nil" in English. Bands share their edges and the first band listed wins, so 5 is "Nose".
	/// </summary>
	public static string getWinDistance(float lWinDistance, int lLang)
	{
		string text = null;
		float lengths = default(float);
		float remainder = default(float);
		text = " ";
		if (lWinDistance == 0f)
		{
			if (lLang == 1)
			{
				text = "Level";
			}
			else
			{
				text = "平頭";
			}
		}
		else if (!(lWinDistance < 1f) && !(lWinDistance > 5f))
		{
			if (lLang == 1)
			{
				text = "Nose";
			}
			else
			{
				text = "鼻";
			}
		}
		else if (!(lWinDistance < 5f) && !(lWinDistance > 29f))
		{
			if (lLang == 1)
			{
				text = "Short Head";
			}
			else
			{
				text = "短頭";
			}
		}
		else if (!(lWinDistance < 29f) && !(lWinDistance > 60f))
		{
			if (lLang == 1)
			{
				text = "Head";
			}
			else
			{
				text = "頭位";
			}
		}
		else if (!(lWinDistance < 60f) && !(lWinDistance > 120f))
		{
			if (lLang == 1)
			{
				text = "Neck";
			}
			else
			{
				text = "頸位";
			}
		}
		else if (!(lWinDistance < 120f) && !(lWinDistance > 200f))
		{
			if (lLang == 1)
			{
				text = "1/2";
			}
			else
			{
				text = "1/2 馬位";
			}
		}
		else if (!(lWinDistance < 200f) && !(lWinDistance > 280f))
		{
			if (lLang == 1)
			{
				text = "3/4";
			}
			else
			{
				text = "3/4 馬位";
			}
		}
		else if (!(lWinDistance < 280f) && !(lWinDistance > 340f))
		{
			if (lLang == 1)
			{
				text = "1";
			}
			else
			{
				text = "1 馬位";
			}
		}
		else if (!(lWinDistance < 340f) && !(lWinDistance > 9900f))
		{
			// Example: 900 gives lengths 2 and remainder 220, so "2-3/4 ". A remainder under 20
			// adds no suffix, and one from 280 to 340 rounds up to the next whole length.
			lengths = PubF.Int(lWinDistance / 340f);
			remainder = lWinDistance % 340f;
			text = lengths.ToString();
			if (!(remainder < 20f) && !(remainder > 120f))
			{
				text += "-1/4";
			}
			else if (!(remainder < 120f) && !(remainder > 200f))
			{
				text += "-1/2";
			}
			else if (!(remainder < 200f) && !(remainder > 280f))
			{
				text += "-3/4";
			}
			else if (!(remainder < 280f) && !(remainder > 340f))
			{
				text = (lengths + 1f).ToString();
			}
			if (lLang == 1)
			{
				text += " ";
			}
			else
			{
				text += " 馬位";
			}
		}
		else if (lWinDistance == 9999f)
		{
			if (lLang == 1)
			{
				text = "Nil";
			}
			else
			{
				text = "無紀錄";
			}
		}
		else if (lLang == 1)
		{
			text = "Nil";
		}
		else
		{
			text = "多位";
		}
		return text;
	}

	/// <summary>
	/// Returns a display offset for the horse's current image number from a fixed table. Images 1
	/// to 8, and any number not listed, give 215. Image numbers that share an offset are grouped in
	/// one case.
	/// </summary>
	public static float CalDispHor(int lHorseNo)
	{
		float CalDispHor = default(float);
		CalDispHor = 215f;
		switch (RunV.gRacRunImageNo[lHorseNo])
		{
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
			CalDispHor = 215f;
			break;
		case 9:
		case 89:
		case 97:
			CalDispHor = 221f;
			break;
		case 10:
		case 90:
		case 98:
			CalDispHor = 219f;
			break;
		case 11:
		case 91:
		case 99:
			CalDispHor = 216f;
			break;
		case 12:
		case 92:
		case 100:
			CalDispHor = 211f;
			break;
		case 13:
		case 93:
		case 101:
			CalDispHor = 208f;
			break;
		case 14:
		case 94:
		case 102:
			CalDispHor = 210f;
			break;
		case 15:
		case 95:
		case 103:
			CalDispHor = 214f;
			break;
		case 16:
		case 96:
		case 104:
			CalDispHor = 218f;
			break;
		case 17:
		case 25:
		case 33:
		case 41:
		case 73:
		case 81:
			CalDispHor = 222f;
			break;
		case 18:
		case 26:
		case 34:
		case 42:
		case 74:
		case 82:
			CalDispHor = 221f;
			break;
		case 19:
		case 27:
		case 35:
		case 43:
		case 75:
		case 83:
			CalDispHor = 218f;
			break;
		case 20:
		case 28:
		case 36:
		case 44:
		case 76:
		case 84:
			CalDispHor = 209f;
			break;
		case 21:
		case 29:
		case 37:
		case 45:
		case 77:
		case 85:
			CalDispHor = 200f;
			break;
		case 22:
		case 30:
		case 38:
		case 46:
		case 78:
		case 86:
			CalDispHor = 205f;
			break;
		case 23:
		case 31:
		case 39:
		case 47:
		case 79:
		case 87:
			CalDispHor = 217f;
			break;
		case 24:
		case 32:
		case 40:
		case 48:
		case 80:
		case 88:
			CalDispHor = 221f;
			break;
		case 49:
			CalDispHor = 225f;
			break;
		case 50:
			CalDispHor = 223f;
			break;
		case 51:
			CalDispHor = 221f;
			break;
		case 52:
			CalDispHor = 218f;
			break;
		case 53:
			CalDispHor = 214f;
			break;
		case 54:
			CalDispHor = 216f;
			break;
		case 55:
			CalDispHor = 219f;
			break;
		case 56:
			CalDispHor = 223f;
			break;
		case 57:
		case 65:
			CalDispHor = 221f;
			break;
		case 58:
		case 66:
			CalDispHor = 219f;
			break;
		case 59:
		case 67:
			CalDispHor = 216f;
			break;
		case 60:
		case 68:
			CalDispHor = 211f;
			break;
		case 61:
		case 69:
			CalDispHor = 208f;
			break;
		case 62:
		case 70:
			CalDispHor = 210f;
			break;
		case 63:
		case 71:
			CalDispHor = 214f;
			break;
		case 64:
		case 72:
			CalDispHor = 218f;
			break;
		}
		return CalDispHor;
	}

	/// <summary>
	/// Bubble-sorts two index lists in descending order: gRacRunSortHor by gRacRunHor, so entry 1
	/// is the leader, and gRacRunSortVer by gRacRunVer. Both passes share the outer loop. Only
	/// strictly smaller values swap, so equal values keep the lower horse number first.
	/// </summary>
	public static void SortHorse()
	{
		int i = default(int);
		i = 0;
		int j = default(int);
		j = 0;
		float tempHor = default(float);
		tempHor = 0f;
		float tempVer = default(float);
		tempVer = 0f;
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			RunV.gRacRunSortHor[i] = i;
			RunV.gRacRunSortVer[i] = i;
		}
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			for (j = 1; j <= RunV.gNoofRacingHorse - i; j++)
			{
				if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[j]] >= RunV.gRacRunHor[RunV.gRacRunSortHor[j + 1]]))
				{
					tempHor = RunV.gRacRunSortHor[j + 1];
					RunV.gRacRunSortHor[j + 1] = RunV.gRacRunSortHor[j];
					RunV.gRacRunSortHor[j] = (int)tempHor;
				}
			}
			for (j = 1; j <= RunV.gNoofRacingHorse - i; j++)
			{
				if (!(RunV.gRacRunVer[RunV.gRacRunSortVer[j]] >= RunV.gRacRunVer[RunV.gRacRunSortVer[j + 1]]))
				{
					tempVer = RunV.gRacRunSortVer[j + 1];
					RunV.gRacRunSortVer[j + 1] = RunV.gRacRunSortVer[j];
					RunV.gRacRunSortVer[j] = (int)tempVer;
				}
			}
		}
	}

	/// <summary>
	/// Lays out land 2 segment boundaries backwards from the finish at gRacDistance × 100. Entry 14
	/// is the finish minus straight A, and each earlier entry subtracts the next segment length
	/// further back around the course, down to entry 1. CheckisRound, PrepareDistance and
	/// ComputerControl_HV read these boundaries.
	/// </summary>
	public static void PrepareHVDistance()
	{
		RunV.gRunHVPartDistance[14] = RunV.gRacDistance * 100f - RunV.gRunHVStraightA_Length;
		RunV.gRunHVPartDistance[13] = RunV.gRunHVPartDistance[14] - RunV.gRunHVRoundF_Length;
		RunV.gRunHVPartDistance[12] = RunV.gRunHVPartDistance[13] - RunV.gRunHVStraightD_Length;
		RunV.gRunHVPartDistance[11] = RunV.gRunHVPartDistance[12] - RunV.gRunHVRoundE_Length;
		RunV.gRunHVPartDistance[10] = RunV.gRunHVPartDistance[11] - RunV.gRunHVRoundD_Length;
		RunV.gRunHVPartDistance[9] = RunV.gRunHVPartDistance[10] - RunV.gRunHVStraightC_Length;
		RunV.gRunHVPartDistance[8] = RunV.gRunHVPartDistance[9] - RunV.gRunHVRoundC_Length;
		RunV.gRunHVPartDistance[7] = RunV.gRunHVPartDistance[8] - RunV.gRunHVRoundB_Length;
		RunV.gRunHVPartDistance[6] = RunV.gRunHVPartDistance[7] - RunV.gRunHVRoundA_Length;
		RunV.gRunHVPartDistance[5] = RunV.gRunHVPartDistance[6] - RunV.gRunHVStraightB_Length;
		RunV.gRunHVPartDistance[4] = RunV.gRunHVPartDistance[5] - RunV.gRunHVStraightA_Length;
		RunV.gRunHVPartDistance[3] = RunV.gRunHVPartDistance[4] - RunV.gRunHVRoundF_Length;
		RunV.gRunHVPartDistance[2] = RunV.gRunHVPartDistance[3] - RunV.gRunHVStraightD_Length;
		RunV.gRunHVPartDistance[1] = RunV.gRunHVPartDistance[2] - RunV.gRunHVRoundE_Length;
		// The forward table continues past the finish through straight B, bends A to E and
		// straights C and D, for positions beyond the finish.
		RunV.gRunHVAfterPartDistance[1] = RunV.gRacDistance * 100f + RunV.gRunHVStraightB_Length;
		RunV.gRunHVAfterPartDistance[2] = RunV.gRunHVAfterPartDistance[1] + RunV.gRunHVRoundA_Length;
		RunV.gRunHVAfterPartDistance[3] = RunV.gRunHVAfterPartDistance[2] + RunV.gRunHVRoundB_Length;
		RunV.gRunHVAfterPartDistance[4] = RunV.gRunHVAfterPartDistance[3] + RunV.gRunHVRoundC_Length;
		RunV.gRunHVAfterPartDistance[5] = RunV.gRunHVAfterPartDistance[4] + RunV.gRunHVStraightC_Length;
		RunV.gRunHVAfterPartDistance[6] = RunV.gRunHVAfterPartDistance[5] + RunV.gRunHVRoundD_Length;
		RunV.gRunHVAfterPartDistance[7] = RunV.gRunHVAfterPartDistance[6] + RunV.gRunHVRoundE_Length;
		RunV.gRunHVAfterPartDistance[8] = RunV.gRunHVAfterPartDistance[7] + RunV.gRunHVStraightD_Length;
		Debug.Log("Part 1 = " + RunV.gRunHVPartDistance[1]);
		Debug.Log("Part 2 = " + RunV.gRunHVPartDistance[2]);
		Debug.Log("Part 3 = " + RunV.gRunHVPartDistance[3]);
		Debug.Log("Part 4 = " + RunV.gRunHVPartDistance[4]);
		Debug.Log("Part 5 = " + RunV.gRunHVPartDistance[5]);
		Debug.Log("Part 6 = " + RunV.gRunHVPartDistance[6]);
		Debug.Log("Part 7 = " + RunV.gRunHVPartDistance[7]);
		Debug.Log("Part 8 = " + RunV.gRunHVPartDistance[8]);
		Debug.Log("Part 9 = " + RunV.gRunHVPartDistance[9]);
		Debug.Log("Part 10= " + RunV.gRunHVPartDistance[10]);
		Debug.Log("Part 11= " + RunV.gRunHVPartDistance[11]);
		Debug.Log("Part 12= " + RunV.gRunHVPartDistance[12]);
		Debug.Log("Part 13= " + RunV.gRunHVPartDistance[13]);
		Debug.Log("Part 14= " + RunV.gRunHVPartDistance[14]);
	}

	/// <summary>
	/// Builds the land 2 height profile used by CalHVActualUpDown. The literal points and segment
	/// lengths are chained into two lookup tables. gRunHVUDPartDistance walks back from the finish
	/// and gRunHVUDAfterPartDistance forward from it, and each entry pairs a distance with a height
	/// taken from a point's y.
	/// </summary>
	public static void PrepareHVUDPoint()
	{
		int i = default(int);
		i = 0;
		RunV.gRunUDPoint[1] = new Vector3(166.2655f, -0.05364258f, -66.59215f);
		RunV.gRunUDPoint[2] = new Vector3(67.34678f, -0.05364258f, 218.1693f);
		RunV.gRunUDPoint[3] = new Vector3(10.85347f, -0.01364258f, 278.6629f);
		RunV.gRunUDPoint[4] = new Vector3(-8.28213f, 0.1520551f, 283.6935f);
		RunV.gRunUDPoint[5] = new Vector3(-67.89087f, 0.8921861f, 272.7323f);
		RunV.gRunUDPoint[6] = new Vector3(-103.629f, 1.748828f, 237.7563f);
		RunV.gRunUDPoint[7] = new Vector3(-117.0126f, 2.445357f, 193.9455f);
		RunV.gRunUDPoint[8] = new Vector3(-117.2413f, 2.449564f, 188.5117f);
		RunV.gRunUDPoint[9] = new Vector3(-117.2894f, 2.387052f, 175.791f);
		RunV.gRunUDPoint[10] = new Vector3(-117.3376f, 2.271038f, 164.8104f);
		RunV.gRunUDPoint[11] = new Vector3(-117.3856f, 2.165069f, 155.1399f);
		RunV.gRunUDPoint[12] = new Vector3(-117.4338f, 2.065254f, 146.4619f);
		RunV.gRunUDPoint[13] = new Vector3(-117.4818f, 1.967704f, 138.4591f);
		RunV.gRunUDPoint[14] = new Vector3(-117.53f, 1.86853f, 130.8138f);
		RunV.gRunUDPoint[15] = new Vector3(-117.5781f, 1.763843f, 123.2088f);
		RunV.gRunUDPoint[16] = new Vector3(-117.6263f, 1.649752f, 115.3264f);
		RunV.gRunUDPoint[17] = new Vector3(-117.6744f, 1.522368f, 106.8493f);
		RunV.gRunUDPoint[18] = new Vector3(-117.7225f, 1.429956f, 97.78781f);
		RunV.gRunUDPoint[19] = new Vector3(-117.7706f, 1.240911f, 88.70425f);
		RunV.gRunUDPoint[20] = new Vector3(-117.8187f, 1.1081206f, 79.62062f);
		RunV.gRunUDPoint[21] = new Vector3(-117.8669f, 0.8452006f, 70.53707f);
		RunV.gRunUDPoint[22] = new Vector3(-117.9149f, 0.6257608f, 61.45348f);
		RunV.gRunUDPoint[23] = new Vector3(-117.9631f, 0.4234172f, 52.36986f);
		RunV.gRunUDPoint[24] = new Vector3(-118.0112f, 0.281781f, 43.28627f);
		RunV.gRunUDPoint[25] = new Vector3(-118.0593f, 0.0644667f, 34.20269f);
		RunV.gRunUDPoint[26] = new Vector3(-118.1074f, 0f, 25.1191f);
		RunV.gRunUDPoint[27] = new Vector3(-118.1555f, 0f, 16.03547f);
		RunV.gRunUDPoint[28] = new Vector3(-118.2037f, 0.028629f, 6.951894f);
		RunV.gRunUDPoint[29] = new Vector3(-118.2518f, 0.1580232f, -2.131719f);
		RunV.gRunUDPoint[30] = new Vector3(-118.2999f, 0.3311819f, -11.21527f);
		RunV.gRunUDPoint[31] = new Vector3(-118.348f, 0.5344929f, -20.29896f);
		RunV.gRunUDPoint[32] = new Vector3(-118.3962f, 0.7543409f, -29.3825f);
		RunV.gRunUDPoint[33] = new Vector3(-118.4443f, 0.9771149f, -38.46609f);
		RunV.gRunUDPoint[34] = new Vector3(-118.4924f, 1.189201f, -47.54972f);
		RunV.gRunUDPoint[35] = new Vector3(-118.5405f, 1.376987f, -56.6333f);
		RunV.gRunUDPoint[36] = new Vector3(-118.5887f, 1.527889f, -65.68574f);
		RunV.gRunUDPoint[37] = new Vector3(-118.6367f, 1.654652f, -74.13232f);
		RunV.gRunUDPoint[38] = new Vector3(-118.6849f, 1.768282f, -81.99711f);
		RunV.gRunUDPoint[39] = new Vector3(-118.733f, 1.872668f, -89.59756f);
		RunV.gRunUDPoint[40] = new Vector3(-118.7812f, 1.971699f, -97.25113f);
		RunV.gRunUDPoint[41] = new Vector3(-118.8292f, 2.069265f, -105.2754f);
		RunV.gRunUDPoint[42] = new Vector3(-118.8774f, 2.169255f, -113.9877f);
		RunV.gRunUDPoint[43] = new Vector3(-118.9255f, 2.275559f, -123.7056f);
		RunV.gRunUDPoint[44] = new Vector3(-118.9736f, 2.442066f, -134.7465f);
		RunV.gRunUDPoint[45] = new Vector3(-118.9383f, 2.563932f, -151.925f);
		RunV.gRunUDPoint[46] = new Vector3(99.62022f, 2.634927f, -279.5313f);
		RunV.gRunUDPoint[47] = new Vector3(108.395f, 2.700598f, -275.2233f);
		RunV.gRunUDPoint[48] = new Vector3(140.0274f, 2.15261f, -248.2361f);
		RunV.gRunUDPoint[49] = new Vector3(162.0852f, 1.648838f, -214.4859f);
		RunV.gRunUDPoint[50] = new Vector3(177.1728f, 0.8676144f, -169.3465f);
		RunV.gRunUDPoint[51] = new Vector3(178.5945f, -0.05364258f, -114.499f);
		RunV.gRunUDPoint[52] = new Vector3(177.7275f, -0.05364258f, -108.565f);
		RunV.gRunUDPoint[53] = new Vector3(170.1373f, -0.05364258f, -77.86813f);
		// x and z are multiplied by 100, and y is left as given.
		for (i = 1; i < RunV.gRunUDPoint.Length; i++)
		{
			RunV.gRunUDPoint[i].x = RunV.gRunUDPoint[i].x * 100f;
			RunV.gRunUDPoint[i].z = RunV.gRunUDPoint[i].z * 100f;
		}
		RunV.gRunUDPointLength[1] = 30306.4f;
		RunV.gRunUDPointLength[2] = 8547.268f;
		RunV.gRunUDPointLength[3] = 1982.072f;
		RunV.gRunUDPointLength[4] = 6196.97f;
		RunV.gRunUDPointLength[5] = 5075.148f;
		RunV.gRunUDPointLength[6] = 4638.192f;
		RunV.gRunUDPointLength[7] = 543.8599f;
		RunV.gRunUDPointLength[8] = 1272.079f;
		RunV.gRunUDPointLength[9] = 1098.071f;
		RunV.gRunUDPointLength[10] = 967.0617f;
		RunV.gRunUDPointLength[11] = 867.8132f;
		RunV.gRunUDPointLength[12] = 800.2937f;
		RunV.gRunUDPointLength[13] = 764.5455f;
		RunV.gRunUDPointLength[14] = 760.5152f;
		RunV.gRunUDPointLength[15] = 788.2549f;
		RunV.gRunUDPointLength[16] = 847.7236f;
		RunV.gRunUDPointLength[17] = 806.1612f;
		RunV.gRunUDPointLength[18] = 809.3692f;
		RunV.gRunUDPointLength[19] = 908.3755f;
		RunV.gRunUDPointLength[20] = 908.3677f;
		RunV.gRunUDPointLength[21] = 908.3716f;
		RunV.gRunUDPointLength[22] = 908.3746f;
		RunV.gRunUDPointLength[23] = 908.3721f;
		RunV.gRunUDPointLength[24] = 908.3707f;
		RunV.gRunUDPointLength[25] = 908.3716f;
		RunV.gRunUDPointLength[26] = 908.376f;
		RunV.gRunUDPointLength[27] = 908.3703f;
		RunV.gRunUDPointLength[28] = 908.3741f;
		RunV.gRunUDPointLength[29] = 908.3679f;
		RunV.gRunUDPointLength[30] = 908.3818f;
		RunV.gRunUDPointLength[31] = 908.3668f;
		RunV.gRunUDPointLength[32] = 908.3719f;
		RunV.gRunUDPointLength[33] = 908.3758f;
		RunV.gRunUDPointLength[34] = 908.3707f;
		RunV.gRunUDPointLength[35] = 905.2565f;
		RunV.gRunUDPointLength[36] = 844.6713f;
		RunV.gRunUDPointLength[37] = 786.4943f;
		RunV.gRunUDPointLength[38] = 760.0602f;
		RunV.gRunUDPointLength[39] = 765.3726f;
		RunV.gRunUDPointLength[40] = 802.4411f;
		RunV.gRunUDPointLength[41] = 871.2438f;
		RunV.gRunUDPointLength[42] = 971.801f;
		RunV.gRunUDPointLength[43] = 1104.101f;
		RunV.gRunUDPointLength[44] = 1717.853f;
		// Segments 7 to 44 are each lengthened by the same constant after they are assigned.
		for (i = 7; i <= 44; i++)
		{
			RunV.gRunUDPointLength[i] = RunV.gRunUDPointLength[i] + 3.3755262f;
		}
		RunV.gRunUDPointLength[45] = 29428.041f;
		RunV.gRunUDPointLength[46] = 971.802f;
		RunV.gRunUDPointLength[47] = 4195.452f;
		RunV.gRunUDPointLength[48] = 4051.982f;
		RunV.gRunUDPointLength[49] = 4784.908f;
		RunV.gRunUDPointLength[50] = 5519.821f;
		RunV.gRunUDPointLength[51] = 599.739f;
		RunV.gRunUDPointLength[52] = 3165.355f;
		RunV.gRunUDPointLength[53] = 1088.205f;
		RunV.gRunHVUDPartDistance[99] = RunV.gRacDistance * 100f;
		RunV.gRunHVUDPartPosY[99] = RunV.gRunUDPoint[1].y;
		// Fills entries 98 down to 1 by subtracting segment lengths 1 to 53 and then 1 to 45 again
		// (i − 53), so the table reaches more than one lap before the finish. Entry 99 is the
		// finish itself.
		for (i = 1; i <= 98; i++)
		{
			if (i <= 53)
			{
				RunV.gRunHVUDPartDistance[99 - i] = RunV.gRunHVUDPartDistance[100 - i] - RunV.gRunUDPointLength[i];
			}
			else
			{
				RunV.gRunHVUDPartDistance[99 - i] = RunV.gRunHVUDPartDistance[100 - i] - RunV.gRunUDPointLength[i - 53];
			}
			// Heights follow the same order shifted by one point: the boundary before segment i
			// takes point i + 1, wrapping back to point 1 after point 53.
			if (i <= 52)
			{
				RunV.gRunHVUDPartPosY[99 - i] = RunV.gRunUDPoint[i + 1].y;
			}
			else
			{
				RunV.gRunHVUDPartPosY[99 - i] = RunV.gRunUDPoint[i - 53 + 1].y;
			}
		}
		RunV.gRunHVUDAfterPartDistance[1] = RunV.gRacDistance * 100f;
		RunV.gRunHVUDAfterPartPosY[1] = RunV.gRunUDPoint[1].y;
		// Forward table: entry i adds segment length 55 − i and takes its height from point 55 −
		// i, so it walks the points in reverse from 53.
		for (i = 2; i < RunV.gRunHVUDAfterPartDistance.Length; i++)
		{
			RunV.gRunHVUDAfterPartDistance[i] = RunV.gRunHVUDAfterPartDistance[i - 1] + RunV.gRunUDPointLength[55 - i];
			RunV.gRunHVUDAfterPartPosY[i] = RunV.gRunUDPoint[55 - i].y;
		}
	}

	/// <summary>
	/// Returns the interpolated height at position lHor. Past the finish it searches the forward
	/// table, otherwise the backward one, and it interpolates linearly between the two entries that
	/// bracket lHor. Entries at 1000 (height 1.0) and 2000 (height 2.0) give 1.25 at 1250.
	/// Zero-length segments are skipped, and a position outside every segment returns 0.
	/// </summary>
	public static float CalHVActualUpDown(float lHor)
	{
		float CalHVActualUpDown = default(float);
		float lProp = default(float);
		CalHVActualUpDown = 0f;
		if (!(lHor <= RunV.gRacDistance * 100f))
		{
			for (int i = 1; i < RunV.gRunHVUDAfterPartDistance.Length - 1; i++)
			{
				if (!(lHor < RunV.gRunHVUDAfterPartDistance[i]) && !(lHor > RunV.gRunHVUDAfterPartDistance[i + 1]) && !(RunV.gRunHVUDAfterPartDistance[i + 1] - RunV.gRunHVUDAfterPartDistance[i] <= 0f))
				{
					lProp = (lHor - RunV.gRunHVUDAfterPartDistance[i]) / (RunV.gRunHVUDAfterPartDistance[i + 1] - RunV.gRunHVUDAfterPartDistance[i]);
					CalHVActualUpDown = RunV.gRunHVUDAfterPartPosY[i] + (RunV.gRunHVUDAfterPartPosY[i + 1] - RunV.gRunHVUDAfterPartPosY[i]) * lProp;
					break;
				}
			}
		}
		else
		{
			for (int j = 1; j < RunV.gRunHVUDPartDistance.Length - 1; j++)
			{
				if (!(lHor < RunV.gRunHVUDPartDistance[j]) && !(lHor > RunV.gRunHVUDPartDistance[j + 1]) && !(RunV.gRunHVUDPartDistance[j + 1] - RunV.gRunHVUDPartDistance[j] <= 0f))
				{
					lProp = (lHor - RunV.gRunHVUDPartDistance[j]) / (RunV.gRunHVUDPartDistance[j + 1] - RunV.gRunHVUDPartDistance[j]);
					CalHVActualUpDown = RunV.gRunHVUDPartPosY[j] + (RunV.gRunHVUDPartPosY[j + 1] - RunV.gRunHVUDPartPosY[j]) * lProp;
					break;
				}
			}
		}
		return CalHVActualUpDown;
	}

	/// <summary>
	/// Returns the land 2 bend number, 1 to 6, at lHor, or 0 on a straight. Before the finish,
	/// boundaries 13–14 give bend 6, 11–12 bend 5, 10–11 bend 4, 8–9 bend 3, 7–8 bend 2, 6–7 bend
	/// 1, and 3–4 bend 6 again. These match the bend lengths PrepareHVDistance subtracts and the
	/// radii ReduceSpeedRound uses. After the finish, the forward boundaries give bends 1 to 5 in
	/// course order.
	/// </summary>
	public static int CheckisRound(float lHor)
	{
		int CheckisRound = default(int);
		CheckisRound = 0;
		if (!(lHor <= RunV.gRacDistance * 100f))
		{
			if (!(lHor <= RunV.gRunHVAfterPartDistance[7]))
			{
				return CheckisRound;
			}
			if (!(lHor <= RunV.gRunHVAfterPartDistance[6]))
			{
				CheckisRound = 5;
			}
			else if (!(lHor <= RunV.gRunHVAfterPartDistance[5]))
			{
				CheckisRound = 4;
			}
			else
			{
				if (!(lHor <= RunV.gRunHVAfterPartDistance[4]))
				{
					return CheckisRound;
				}
				if (!(lHor <= RunV.gRunHVAfterPartDistance[3]))
				{
					CheckisRound = 3;
				}
				else if (!(lHor <= RunV.gRunHVAfterPartDistance[2]))
				{
					CheckisRound = 2;
				}
				else if (!(lHor <= RunV.gRunHVAfterPartDistance[1]))
				{
					CheckisRound = 1;
				}
			}
		}
		else
		{
			// Boundaries are inclusive and earlier tests win, so exactly gRunHVPartDistance[14]
			// counts as the final straight (0), not bend 6.
			if (!(lHor < RunV.gRunHVPartDistance[14]) && !(lHor > RunV.gRacDistance * 100f))
			{
				return CheckisRound;
			}
			if (!(lHor < RunV.gRunHVPartDistance[13]) && !(lHor > RunV.gRunHVPartDistance[14]))
			{
				CheckisRound = 6;
			}
			else
			{
				if (!(lHor < RunV.gRunHVPartDistance[12]) && !(lHor > RunV.gRunHVPartDistance[13]))
				{
					return CheckisRound;
				}
				if (!(lHor < RunV.gRunHVPartDistance[11]) && !(lHor > RunV.gRunHVPartDistance[12]))
				{
					// Some distances skip a bend. 1000 races never report bends 5 and 4 here, 1200
					// races never report bend 3, and 1800 races never report the earlier bend 6.
					if (RunV.gRacDistance != 1000f)
					{
						CheckisRound = 5;
					}
				}
				else if (!(lHor < RunV.gRunHVPartDistance[10]) && !(lHor > RunV.gRunHVPartDistance[11]))
				{
					if (RunV.gRacDistance != 1000f)
					{
						CheckisRound = 4;
					}
				}
				else
				{
					if (!(lHor < RunV.gRunHVPartDistance[9]) && !(lHor > RunV.gRunHVPartDistance[10]))
					{
						return CheckisRound;
					}
					if (!(lHor < RunV.gRunHVPartDistance[8]) && !(lHor > RunV.gRunHVPartDistance[9]))
					{
						if (RunV.gRacDistance != 1200f)
						{
							CheckisRound = 3;
						}
					}
					else if (!(lHor < RunV.gRunHVPartDistance[7]) && !(lHor > RunV.gRunHVPartDistance[8]))
					{
						CheckisRound = 2;
					}
					else if (!(lHor < RunV.gRunHVPartDistance[6]) && !(lHor > RunV.gRunHVPartDistance[7]))
					{
						CheckisRound = 1;
					}
					else
					{
						if (!(lHor < RunV.gRunHVPartDistance[5]) && !(lHor > RunV.gRunHVPartDistance[6]))
						{
							return CheckisRound;
						}
						if (!(lHor < RunV.gRunHVPartDistance[4]) && !(lHor > RunV.gRunHVPartDistance[5]))
						{
							return CheckisRound;
						}
						if (!(lHor < RunV.gRunHVPartDistance[3]) && !(lHor > RunV.gRunHVPartDistance[4]))
						{
							if (RunV.gRacDistance != 1800f)
							{
								CheckisRound = 6;
							}
						}
					}
				}
			}
		}
		return CheckisRound;
	}
}
