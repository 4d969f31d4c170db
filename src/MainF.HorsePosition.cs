/*
 * Advances one horse by one simulation step. When the horse's step counter gRacRunRemindCount is
 * zero, a planning pass runs first. It calls the computer controller, turns the pending action
 * code into speed, stamina and gRacRunImageNo changes and queued sideways moves, applies
 * pack-spacing and start-of-race adjustments, and clamps the maximum speed. It then splits the
 * planned forward, left and right amounts into a per-step quotient and remainder. Every call,
 * planning or not, pays out one step's share through the Horse*Move calls and decrements the
 * counter. Data is shared through RunV arrays indexed by horse number and through the members
 * lisRound, lTempAction and lWinAction.
 */
using System;
using UnityEngine;

public partial class MainF : MonoBehaviour
{
	/// <summary>
	/// A plan covers gRacRunCount calls. For example, with gRacRunCount 4 the planning call sets
	/// the counter to 4 and pays one share, leaving 3. The next three calls pay the remaining
	/// shares and bring it to 0, so the fifth call plans again.
	/// </summary>
	public virtual void getHorsePosition(int lHorseNo)
	{
		float lRemind = 0f;
		float lTargetSpeed = 0f;
		float lRatio = 0f;
		float lOldMaxSpeed = 0f;
		float lRunSpeed = 0f;
		long lLimit = 0L;
		int lIndex = 0;
		// Turn detection is recomputed on every call. On land 2 it is delegated to
		// RunF.CheckisRound. Otherwise a 1000 race never counts as turning, 2000–2400 races have
		// two windows (gRacRoundDistance[1..2] and [3..4]), and other distances only [3..4].
		lisRound = false;
		if (RunV.gRacLand == 2)
		{
			if (RunF.CheckisRound((float)RunV.gRacRunHor[lHorseNo]) > 0)
			{
				lisRound = true;
			}
		}
		else if (RunV.gRacDistance != 1000)
		{
			if (RunV.gRacDistance >= 2000 && RunV.gRacDistance <= 2400)
			{
				if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[1] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[2])
				{
					lisRound = true;
				}
				else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[3] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[4])
				{
					lisRound = true;
				}
			}
			else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[3] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[4])
			{
				lisRound = true;
			}
		}
		// The planning pass starts here. Sideways queues and boom values are cleared, and the stop
		// counter gRacUserActionStopLR is counted down by one without going below zero.
		if (RunV.gRacRunRemindCount[lHorseNo] == 0)
		{
			RunV.gRacRunRemindCount[lHorseNo] = RunV.gRacRunCount;
			RunV.gRacRunRemindLeft[lHorseNo] = 0;
			RunV.gRacRunRemindRight[lHorseNo] = 0;
			RunV.gRacUserActionLRClick[lHorseNo] = 0;
			RunV.gRacUserActionStopLR[lHorseNo]--;
			if (RunV.gRacUserActionStopLR[lHorseNo] < 0)
			{
				RunV.gRacUserActionStopLR[lHorseNo] = 0;
			}
			RunV.gRacRunLeftBoom[lHorseNo] = 0;
			RunV.gRacRunRightBoom[lHorseNo] = 0;
			// Position is kept at 100 units per distance unit, so a 1200 race finishes at
			// gRacRunHor 120000. Horses past that point skip action handling and go straight to
			// the shared physics below.
			if (RunV.gRacRunHor[lHorseNo] < RunV.gRacDistance * 100)
			{
				if (RunV.gRacLand == 2)
				{
					RunF.ComputerControl_HV(lHorseNo, lisRound, RunV.gRacComputerControl[lHorseNo]);
				}
				else
				{
					RunF.ComputerControl(lHorseNo, lisRound, RunV.gRacComputerControl[lHorseNo]);
				}
				// Only PubF.Right(...,2) of the action is kept. PubF.Left(...,1) of it selects the
				// case, and an empty action takes case "".
				RunV.gRacUserAction[lHorseNo] = PubF.Right(RunV.gRacUserAction[lHorseNo], 2);
				// A queued image from gRacUserImageNext is used for this plan only, then cleared.
				RunV.gRacRunImageNo[lHorseNo] = RunV.gRacUserImageNext[lHorseNo];
				if (RunV.gRacUserImageNext[lHorseNo] > 0)
				{
					RunV.gRacUserImageNext[lHorseNo] = 0;
				}
				switch (PubF.Left(RunV.gRacUserAction[lHorseNo], 1))
				{
				case "":
					RunV.gRacUserActionPrev[lHorseNo] = " ";
					break;
				case "1":
				{
					// Previous and current codes are joined so that a repeated "1" can be seen as
					// "11". The target is the current max minus 50, or minus 80 past
					// gRacRunDistance[4]. For example, with max 1500 the target is 1450 or 1420.
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					lTargetSpeed = ((!(RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[4])) ? (RunV.gRacRunCurMaxSpeed[lHorseNo] - 50) : (RunV.gRacRunCurMaxSpeed[lHorseNo] - 80));
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4])
					{
						RunV.gRacRunImageNo[lHorseNo] = 3;
						// The boost is 20 when gRacRandomJockey is 0 or gMode is 2. Otherwise it
						// is 19 plus PubF.Int of a random value scaled by 4.
						if (StartupF.gRandomJockey == 0 || StartupF.gMode == 2)
						{
							RunF.AddSpeed(lHorseNo, 20, lTargetSpeed);
						}
						else
						{
							RunF.AddSpeed(lHorseNo, 19 + PubF.Int(UnityEngine.Random.value * 4f), lTargetSpeed);
						}
						RunF.ReduceTopPower(lHorseNo, 3f);
						// Storing "11" makes any later "1" join to "11", so the strong push
						// continues. The weak branch clears the previous code instead, so a single
						// "1" after it stays weak.
						RunV.gRacUserActionPrev[lHorseNo] = "11";
					}
					else if (PubF.Right(lTempAction, 2) == "11")
					{
						RunV.gRacRunImageNo[lHorseNo] = 3;
						if (StartupF.gRandomJockey == 0 || StartupF.gMode == 2)
						{
							RunF.AddSpeed(lHorseNo, 20, lTargetSpeed);
						}
						else
						{
							RunF.AddSpeed(lHorseNo, 19 + PubF.Int(UnityEngine.Random.value * 4f), lTargetSpeed);
						}
						RunF.ReduceTopPower(lHorseNo, 3f);
						RunV.gRacUserActionPrev[lHorseNo] = "11";
					}
					else
					{
						// The weak push still gives the full boost (cost 3) before
						// gRacFirstDistance[1]. After that it gives about 5 and costs only 1 top
						// power.
						RunV.gRacRunImageNo[lHorseNo] = 2;
						if (RunV.gRacRunHor[lHorseNo] < RunV.gRacFirstDistance[1])
						{
							if (StartupF.gRandomJockey == 0 || StartupF.gMode == 2)
							{
								RunF.AddSpeed(lHorseNo, 20, lTargetSpeed);
							}
							else
							{
								RunF.AddSpeed(lHorseNo, 19 + PubF.Int(UnityEngine.Random.value * 4f), lTargetSpeed);
							}
							RunF.ReduceTopPower(lHorseNo, 3f);
						}
						else
						{
							if (StartupF.gRandomJockey == 0 || StartupF.gMode == 2)
							{
								RunF.AddSpeed(lHorseNo, 5, lTargetSpeed);
							}
							else
							{
								RunF.AddSpeed(lHorseNo, 4 + PubF.Int(UnityEngine.Random.value * 3f), lTargetSpeed);
							}
							RunF.ReduceTopPower(lHorseNo, 1f);
						}
						RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
					}
					break;
				}
				case "2":
				{
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					if (PubF.Right(lTempAction, 2) == "22")
					{
						// The image is switched to 6 and held for 5 steps. This is skipped while a
						// left image (5 or 6) is already being held, so a repeat does not restart
						// it.
						if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 6 && RunV.gRacUserImagePrev[lHorseNo] != 5))
						{
							RunV.gRacRunImageNo[lHorseNo] = 6;
							RunV.gRacUserLeftImageCount[lHorseNo] = 5;
							RunV.gRacUserImagePrev[lHorseNo] = 6;
						}
						// The left amount is 100 after gRacRoundDistance[4] and 80 outside the
						// control window. Inside the window it is 30, plus half of (100 −
						// gRacHORTurnRound), plus 40, 50 or 60 depending on how close speed is to
						// max. For example, turn round 60 and speed 1460 with max 1500 gives 30 +
						// 20 + 60 = 110.
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4])
						{
							lRemind = 100f;
						}
						else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd)
						{
							lRemind = 30f;
							lRemind += PubF.Int((100f - RunV.gRacHORTurnRound[lHorseNo]) / 2f);
							lRemind += ((!(RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 50)) ? ((!(RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 100)) ? 40 : 50) : 60);
							RunF.ReduceTopPower(lHorseNo, 1f);
						}
						else
						{
							lRemind = 80f;
						}
						RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
					}
					else
					{
						// A single "2" gives a weaker move held for 3 steps. Inside the control
						// window it is 60 plus the turn-round term, at a cost of 0.5.
						if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6))
						{
							RunV.gRacRunImageNo[lHorseNo] = 5;
							RunV.gRacUserLeftImageCount[lHorseNo] = 3;
							RunV.gRacUserImagePrev[lHorseNo] = 5;
						}
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4])
						{
							lRemind = 80f;
						}
						else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd)
						{
							lRemind = 60f;
							lRemind += PubF.Int((100f - RunV.gRacHORTurnRound[lHorseNo]) / 2f);
							RunF.ReduceTopPower(lHorseNo, 0.5f);
						}
						else
						{
							lRemind = 40f;
						}
						RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
					}
					// The amount is added to the left queue. The boom is the amount minus what
					// CheckLeftHorse returns, bucketed to 0, 2, 4 or 6. Ties go to the lower
					// bucket, so exactly 20 gives 2. For example, 80 − 50 = 30 gives 4, and
					// anything under 10, including negatives, gives 0.
					RunV.gRacRunRemindLeft[lHorseNo] += lRemind;
					RunV.gRacRunLeftBoom[lHorseNo] = (int)(lRemind - RunF.CheckLeftHorse(lHorseNo, lRemind));
					if (RunV.gRacRunLeftBoom[lHorseNo] >= 10 && RunV.gRacRunLeftBoom[lHorseNo] <= 20)
					{
						RunV.gRacRunLeftBoom[lHorseNo] = 2;
						break;
					}
					if (RunV.gRacRunLeftBoom[lHorseNo] >= 20 && RunV.gRacRunLeftBoom[lHorseNo] <= 40)
					{
						RunV.gRacRunLeftBoom[lHorseNo] = 4;
						break;
					}
					if (RunV.gRacRunLeftBoom[lHorseNo] >= 40 && RunV.gRacRunLeftBoom[lHorseNo] <= 60)
					{
						RunV.gRacRunLeftBoom[lHorseNo] = 6;
						break;
					}
					if (RunV.gRacRunLeftBoom[lHorseNo] >= 60)
					{
						RunV.gRacRunLeftBoom[lHorseNo] = 6;
						break;
					}
					RunV.gRacRunLeftBoom[lHorseNo] = 0;
					break;
				}
				case "3":
				{
					// This mirrors case "2" for the right side. The control-window amounts are
					// fixed at 40 or 20, with no turn-round term.
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					if (PubF.Right(lTempAction, 2) == "33")
					{
						if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 8 && RunV.gRacUserImagePrev[lHorseNo] != 7))
						{
							RunV.gRacRunImageNo[lHorseNo] = 8;
							RunV.gRacUserLeftImageCount[lHorseNo] = 5;
							RunV.gRacUserImagePrev[lHorseNo] = 8;
						}
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4])
						{
							lRemind = 100f;
						}
						else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd)
						{
							lRemind = 40f;
							RunF.ReduceTopPower(lHorseNo, 1f);
						}
						else
						{
							lRemind = 80f;
						}
						RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
					}
					else
					{
						if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 7 && RunV.gRacUserImagePrev[lHorseNo] != 8))
						{
							RunV.gRacRunImageNo[lHorseNo] = 7;
							RunV.gRacUserLeftImageCount[lHorseNo] = 3;
							RunV.gRacUserImagePrev[lHorseNo] = 7;
						}
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4])
						{
							lRemind = 80f;
						}
						else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd)
						{
							lRemind = 20f;
							RunF.ReduceTopPower(lHorseNo, 0.5f);
						}
						else
						{
							lRemind = 40f;
						}
						RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
					}
					RunV.gRacRunRemindRight[lHorseNo] += lRemind;
					// The same bucketing as the left side, using CheckRightHorse.
					RunV.gRacRunRightBoom[lHorseNo] = (int)(lRemind - RunF.CheckRightHorse(lHorseNo, lRemind));
					if (RunV.gRacRunRightBoom[lHorseNo] >= 10 && RunV.gRacRunRightBoom[lHorseNo] <= 20)
					{
						RunV.gRacRunRightBoom[lHorseNo] = 2;
						break;
					}
					if (RunV.gRacRunRightBoom[lHorseNo] >= 20 && RunV.gRacRunRightBoom[lHorseNo] <= 40)
					{
						RunV.gRacRunRightBoom[lHorseNo] = 4;
						break;
					}
					if (RunV.gRacRunRightBoom[lHorseNo] >= 40 && RunV.gRacRunRightBoom[lHorseNo] <= 60)
					{
						RunV.gRacRunRightBoom[lHorseNo] = 6;
						break;
					}
					if (RunV.gRacRunRightBoom[lHorseNo] >= 60)
					{
						RunV.gRacRunRightBoom[lHorseNo] = 6;
						break;
					}
					RunV.gRacRunRightBoom[lHorseNo] = 0;
					break;
				}
				case "4":
				{
					lWinAction = false;
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					// Past gRacLastDistance[1], when SortHorseHOR returns 1, a previous "55", "66"
					// or "11" shows a special image (20, 21, or 22/19) instead of braking. The
					// previous code is left unchanged.
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacLastDistance[1] && RunF.SortHorseHOR(lHorseNo) == 1)
					{
						if (RunV.gRacUserActionPrev[lHorseNo] == "55")
						{
							RunV.gRacRunImageNo[lHorseNo] = 20;
							lWinAction = true;
						}
						else if (RunV.gRacUserActionPrev[lHorseNo] == "66")
						{
							RunV.gRacRunImageNo[lHorseNo] = 21;
							lWinAction = true;
						}
						else if (RunV.gRacUserActionPrev[lHorseNo] == "11")
						{
							// Image 22 is used only between 9000 and 10000 units after
							// gRacLastDistance[1]; image 19 is used elsewhere.
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacLastDistance[1] + 9000 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacLastDistance[1] + 10000)
							{
								RunV.gRacRunImageNo[lHorseNo] = 22;
							}
							else
							{
								RunV.gRacRunImageNo[lHorseNo] = 19;
							}
							lWinAction = true;
						}
					}
					if (!lWinAction)
					{
						// A repeated "4" brakes by 4 in the control window before
						// gRacRunDistance[4], and by about 9 before gRacRunDistance[3]. On land 2
						// between gRacRunDistance[3] and the window it brakes by 8. Elsewhere
						// there is no braking, but 3 top power is still spent.
						if (PubF.Right(lTempAction, 2) == "44")
						{
							RunV.gRacRunImageNo[lHorseNo] = 4;
							RunV.gRacUserLeftImageCount[lHorseNo] = 3;
							RunV.gRacUserImagePrev[lHorseNo] = 4;
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4])
							{
								RunF.ReduceSpeed(lHorseNo, 4, 0);
							}
							else if (RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[3])
							{
								if (StartupF.gRandomJockey == 0 || StartupF.gMode == 2)
								{
									RunF.ReduceSpeed(lHorseNo, 9, 0);
								}
								else
								{
									RunF.ReduceSpeed(lHorseNo, 8 + PubF.Int(UnityEngine.Random.value * 3f), 0);
								}
							}
							else if (RunV.gRacLand == 2 && RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[3] && RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart)
							{
								RunF.ReduceSpeed(lHorseNo, 8, 0);
							}
							RunF.ReduceTopPower(lHorseNo, 3f);
							RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
						}
						else
						{
							// On land 2 the early segments brake by 8 before the generic checks. A
							// land-2 horse exactly at gRacRunDistance[3] matches neither land-2
							// test and falls through to the later checks.
							if (RunV.gRacLand == 2 && RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[3] && RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart)
							{
								RunF.ReduceSpeed(lHorseNo, 8, 0);
							}
							else if (RunV.gRacLand == 2 && RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[3])
							{
								RunF.ReduceSpeed(lHorseNo, 8, 0);
							}
							else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4])
							{
								RunF.ReduceSpeed(lHorseNo, 2, 0);
							}
							else if (RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[3])
							{
								RunF.ReduceSpeed(lHorseNo, 4, 0);
							}
							RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
						}
					}
					break;
				}
				case "5":
				{
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					// A repeat, or a "5" following a "6", gives the strong form. That form passes
					// the full gRacUserActionClickFlag and stores "55", so the next "5" stays
					// strong. Otherwise the flag divided by 3 is used; for example, 9 becomes 3.
					if (PubF.Right(lTempAction, 2) == "55" || PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "6")
					{
						RunV.gRacRunImageNo[lHorseNo] = 10;
						RunF.HorseClick(lHorseNo, RunV.gRacUserActionClickFlag[lHorseNo], 2, 2);
						RunF.ReduceTopPower(lHorseNo, 5f);
						RunV.gRacUserActionPrev[lHorseNo] = "55";
					}
					else
					{
						RunV.gRacRunImageNo[lHorseNo] = 9;
						RunF.HorseClick(lHorseNo, PubF.Int(RunV.gRacUserActionClickFlag[lHorseNo] / 3f), 2, 1);
						RunF.ReduceTopPower(lHorseNo, 3f);
						RunV.gRacUserActionPrev[lHorseNo] = "5";
					}
					break;
				}
				case "6":
				{
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					// This mirrors case "5", with 1 instead of 2 as the third HorseClick argument;
					// "6" after "5" is also strong.
					if (PubF.Right(lTempAction, 2) == "66" || PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "5")
					{
						RunV.gRacRunImageNo[lHorseNo] = 12;
						RunF.HorseClick(lHorseNo, RunV.gRacUserActionClickFlag[lHorseNo], 1, 2);
						RunF.ReduceTopPower(lHorseNo, 5f);
						RunV.gRacUserActionPrev[lHorseNo] = "66";
					}
					else
					{
						RunV.gRacRunImageNo[lHorseNo] = 11;
						RunF.HorseClick(lHorseNo, PubF.Int(RunV.gRacUserActionClickFlag[lHorseNo] / 3f), 1, 1);
						RunF.ReduceTopPower(lHorseNo, 3f);
						RunV.gRacUserActionPrev[lHorseNo] = "6";
					}
					break;
				}
				}
				// Keeps a history of the last three characters of the stored previous codes.
				RunV.gRacUserActionClick[lHorseNo] += RunV.gRacUserActionPrev[lHorseNo];
				RunV.gRacUserActionClick[lHorseNo] = PubF.Right(RunV.gRacUserActionClick[lHorseNo], 3);
				switch (PubF.Left(RunV.gRacUserAction[lHorseNo], 1))
				{
				case "":
					// With no action, pack rules apply. Only horses in sort positions 1–3 (or 1–2)
					// are affected, only when the leader is inside the window from
					// gRacLastDistance[10] − 2000 up to the control start. Bunched horses get a
					// lower addition adjust, floored at −10 or −5, and more top-power reduction.
					if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] - RunV.gRacRunHor[RunV.gRacRunSortHor[3]] < 300)
					{
						if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacLastDistance[10] - 2000 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacControlLFStart && (lHorseNo == RunV.gRacRunSortHor[1] || lHorseNo == RunV.gRacRunSortHor[2] || lHorseNo == RunV.gRacRunSortHor[3]))
						{
							RunV.gRacHorRunningAdditionAdj[lHorseNo] -= 0.2f;
							if (RunV.gRacHorRunningAdditionAdj[lHorseNo] < -10f)
							{
								RunV.gRacHorRunningAdditionAdj[lHorseNo] = -10f;
							}
							RunV.gRacRunReduceTopPowerCur[lHorseNo] += 0.7f;
						}
					}
					else if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] - RunV.gRacRunHor[RunV.gRacRunSortHor[2]] < 200)
					{
						if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacLastDistance[10] - 2000 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacControlLFStart && (lHorseNo == RunV.gRacRunSortHor[1] || lHorseNo == RunV.gRacRunSortHor[2]))
						{
							RunV.gRacHorRunningAdditionAdj[lHorseNo] -= 0.1f;
							if (RunV.gRacHorRunningAdditionAdj[lHorseNo] < -5f)
							{
								RunV.gRacHorRunningAdditionAdj[lHorseNo] = -5f;
							}
							RunV.gRacRunReduceTopPowerCur[lHorseNo] += 0.4f;
						}
					}
					else if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] - RunV.gRacRunHor[RunV.gRacRunSortHor[2]] > 320 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacLastDistance[10] - 4000 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacControlLFEnd && lHorseNo == RunV.gRacRunSortHor[1])
					{
						// When the leader is more than 320 clear and this horse is the leader, all
						// 14 sorted horses, the leader included, get +5 adjust capped at 15 and
						// more cover power. This repeats on each of the leader's planning passes.
						for (lIndex = 1; lIndex <= 14; lIndex++)
						{
							RunV.gRacHorRunningAdditionAdj[RunV.gRacRunSortHor[lIndex]] += 5f;
							RunV.gRacRunAddCoverTopPowerCur[RunV.gRacRunSortHor[lIndex]] += 0.2f;
							if (RunV.gRacHorRunningAdditionAdj[RunV.gRacRunSortHor[lIndex]] > 15f)
							{
								RunV.gRacHorRunningAdditionAdj[RunV.gRacRunSortHor[lIndex]] = 15f;
							}
						}
					}
					// A horse within 640 of the horse ahead, between gRacFirstDistance[2] and the
					// control start, gains cover power by running method. Method 2, 3 or 4 gains
					// 0.1, 0.2 or 0.3; other methods gain nothing.
					if (RunV.gRacRunHor[lHorseNo] > RunV.gRacFirstDistance[2] && RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart && RunF.CheckFrontHorseDistance(lHorseNo) < 640f)
					{
						if (RunV.gRacHORRunningMethod[lHorseNo] == 2)
						{
							RunV.gRacRunAddCoverTopPowerCur[lHorseNo] += 0.1f;
						}
						else if (RunV.gRacHORRunningMethod[lHorseNo] == 3)
						{
							RunV.gRacRunAddCoverTopPowerCur[lHorseNo] += 0.2f;
						}
						else if (RunV.gRacHORRunningMethod[lHorseNo] == 4)
						{
							RunV.gRacRunAddCoverTopPowerCur[lHorseNo] += 0.3f;
						}
					}
					break;
				}
				// The action is cleared so each input is handled by one plan only.
				RunV.gRacUserAction[lHorseNo] = string.Empty;
			}
			// After the finish the horse slows by 50 per plan. From 10000 units past the finish,
			// gRacRunWind is set to 1.
			if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacDistance * 100 + 5000)
			{
				RunF.ReduceSpeed(lHorseNo, 50, 0);
			}
			if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacDistance * 100 + 10000)
			{
				RunV.gRacRunWind[lHorseNo] = 1;
			}
			RunF.BallOut(lHorseNo);
			// The old max is captured before the top-power updates so that any later drop can be
			// applied to speed.
			lOldMaxSpeed = RunV.gRacRunCurMaxSpeed[lHorseNo];
			if (RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4])
			{
				RunF.ChangeTopPowerDependonSpeed(lHorseNo);
			}
			RunF.ChangeMaxSpeedDependonTopPower(lHorseNo);
			if (RunV.gRacRunCurPower[lHorseNo] <= 0f || RunV.gRacRunCurTopPower[lHorseNo] <= 0f)
			{
				RunF.ReduceSpeed(lHorseNo, 50, 0);
			}
			// The speed recorded for the average is max − 30 from gRacLastDistance[4] onward.
			// Before that it is the current speed capped at max − 30. For example, with max 1500,
			// 1490 becomes 1470 and 1400 stays 1400.
			lRunSpeed = ((RunV.gRacRunHor[lHorseNo] >= RunV.gRacLastDistance[4]) ? (RunV.gRacRunCurMaxSpeed[lHorseNo] - 30) : ((!(RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 30)) ? RunV.gRacRunCurSpeed[lHorseNo] : (RunV.gRacRunCurMaxSpeed[lHorseNo] - 30)));
			CalHorseRunAvgSpeed(lHorseNo, lRunSpeed);
			// Max speed is kept within 500 below gRacHORMaxSpeed. For example, with 1600, a max of
			// 1650 becomes 1600 and 1050 becomes 1100.
			if (RunV.gRacRunCurMaxSpeed[lHorseNo] > RunV.gRacHORMaxSpeed[lHorseNo])
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo];
			}
			else if (RunV.gRacRunCurMaxSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo] - 500)
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 500;
			}
			// The change in max is passed to ReduceSpeed. A drop from 1550 to 1500 reduces by 50,
			// and an increase passes a negative amount.
			if (lOldMaxSpeed != RunV.gRacRunCurMaxSpeed[lHorseNo])
			{
				RunF.ReduceSpeed(lHorseNo, lOldMaxSpeed - RunV.gRacRunCurMaxSpeed[lHorseNo], 0);
			}
			// The forward amount for this plan starts at the current speed, capped at max and then
			// adjusted by ReduceSpeedRound.
			RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunCurSpeed[lHorseNo];
			if (RunV.gRacRunRemindSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo])
			{
				RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunCurMaxSpeed[lHorseNo];
			}
			RunV.gRacRunRemindSpeed[lHorseNo] = RunF.ReduceSpeedRound(lHorseNo, RunV.gRacRunRemindSpeed[lHorseNo]);
			if (RunV.gRacDistance != 1000 || (RunV.gRacLand == 2 && RunV.gRacDistance == 1000))
			{
				// Early in the race the right queue gets a floor top-up, which adds rather than
				// sets. For example, a 1200 race with 30 queued goes to 80, while 50 or more is
				// unchanged.
				if (RunV.gRacRunHor[lHorseNo] >= 2000 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacFirstDistance[2])
				{
					float lDistance = RunV.gRacDistance;
					if (lDistance == 1200)
					{
						if (RunV.gRacRunRemindRight[lHorseNo] < 50)
						{
							RunV.gRacRunRemindRight[lHorseNo] += 50;
						}
					}
					else if (lDistance == 1650 || lDistance == 2000)
					{
						if (RunV.gRacRunRemindRight[lHorseNo] < 60)
						{
							RunV.gRacRunRemindRight[lHorseNo] += 60;
						}
					}
					else if (RunV.gRacRunRemindRight[lHorseNo] < 10)
					{
						RunV.gRacRunRemindRight[lHorseNo] += 10;
					}
				}
			}
			else if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000 && RunV.gRacRunHor[lHorseNo] >= 2000 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacFirstDistance[1] && RunV.gRacRunRemindLeft[lHorseNo] < 50)
			{
				RunV.gRacRunRemindLeft[lHorseNo] += 50;
			}
			RunF.ReduceCurPower(lHorseNo, RunV.gRacRunRemindSpeed[lHorseNo]);
			if (RunV.gRacUserLeftImageCount[lHorseNo] > 0)
			{
				RunV.gRacUserLeftImageCount[lHorseNo]--;
			}
			RunF.CalRightMove(lHorseNo, RunV.gRacRunRemindRight[lHorseNo], false, false);
			RunF.CalLeftMove(lHorseNo, RunV.gRacRunRemindLeft[lHorseNo], false, false);
			// Past gRacRunDistance[4], when both next values are set, the right one is dropped so
			// only left can apply.
			if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4] && RunV.gRacRunRemindLeftNext[lHorseNo] > 0 && RunV.gRacRunRemindRightNext[lHorseNo] > 0)
			{
				RunV.gRacRunRemindRightNext[lHorseNo] = 0f;
			}
			// The extra forward amount is added once and then cleared, only up to
			// gRacRunDistance[4].
			if (RunV.gRacRunRemindFrontNext[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[4])
			{
				RunV.gRacRunRemindSpeed[lHorseNo] += RunV.gRacRunRemindFrontNext[lHorseNo];
				RunV.gRacRunRemindFrontNext[lHorseNo] = 0f;
			}
			if (RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[1])
			{
				// Until gRacRunDistance[1], each running method has a limit 3000 units further out
				// than the previous one. Below the limit, the planned speed loses (speed −
				// (gRacHORMaxSpeed − 500)) × lRatio, with lRatio computed from (lLimit − position)
				// / lLimit.
				switch (RunV.gRacHORRunningMethod[lHorseNo])
				{
				case 1:
					lLimit = (long)RunV.gRacFirstDistance[1];
					if (RunV.gRacRunHor[lHorseNo] < lLimit)
					{
						lRatio = (float)((lLimit - RunV.gRacRunHor[lHorseNo]) / lLimit);
						RunV.gRacRunRemindSpeed[lHorseNo] -= (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 500)) * lRatio;
					}
					break;
				case 2:
					lLimit = (long)(RunV.gRacFirstDistance[1] + 3000);
					if (RunV.gRacRunHor[lHorseNo] < lLimit)
					{
						lRatio = (float)((lLimit - RunV.gRacRunHor[lHorseNo]) / lLimit);
						RunV.gRacRunRemindSpeed[lHorseNo] -= (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 500)) * lRatio;
					}
					break;
				case 3:
					lLimit = (long)(RunV.gRacFirstDistance[1] + 6000);
					if (RunV.gRacRunHor[lHorseNo] < lLimit)
					{
						lRatio = (float)((lLimit - RunV.gRacRunHor[lHorseNo]) / lLimit);
						RunV.gRacRunRemindSpeed[lHorseNo] -= (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 500)) * lRatio;
					}
					break;
				case 4:
					lLimit = (long)(RunV.gRacFirstDistance[1] + 9000);
					if (RunV.gRacRunHor[lHorseNo] < lLimit)
					{
						lRatio = (float)((lLimit - RunV.gRacRunHor[lHorseNo]) / lLimit);
						RunV.gRacRunRemindSpeed[lHorseNo] -= (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 500)) * lRatio;
					}
					break;
				}
			}
			// Runs after every speed adjustment and before the split, so its changes are included
			// in the per-step shares.
			RALLELIA_FineTune(lHorseNo);
			// The forward amount is split over the counter. For a whole-number speed, 103 over 4
			// gives flag 25 (from PubF.Int) and remainder 3, so the steps pay 26, 26, 26 and 25. A
			// non-positive amount pays nothing.
			if (RunV.gRacRunRemindSpeed[lHorseNo] > 0f)
			{
				RunV.gRacRunRemindSpeedFlag[lHorseNo] = PubF.Int(RunV.gRacRunRemindSpeed[lHorseNo] / RunV.gRacRunRemindCount[lHorseNo]);
				RunV.gRacRunRemindSpeedMod[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] % RunV.gRacRunRemindCount[lHorseNo];
			}
			else
			{
				RunV.gRacRunRemindSpeedFlag[lHorseNo] = 0;
				RunV.gRacRunRemindSpeedMod[lHorseNo] = 0;
			}
			// A next value replaces the queue only when it is larger, and is always cleared
			// afterwards.
			if (RunV.gRacRunRemindLeftNext[lHorseNo] > RunV.gRacRunRemindLeft[lHorseNo])
			{
				RunV.gRacRunRemindLeft[lHorseNo] = RunV.gRacRunRemindLeftNext[lHorseNo];
			}
			RunV.gRacRunRemindLeftNext[lHorseNo] = 0f;
			if (RunV.gRacRunRemindRightNext[lHorseNo] > RunV.gRacRunRemindRight[lHorseNo])
			{
				RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRightNext[lHorseNo];
			}
			RunV.gRacRunRemindRightNext[lHorseNo] = 0f;
			// Opposing queues cancel and the larger one keeps the difference. For example, left 80
			// and right 30 become 50 and 0. Equal values are both kept.
			if (RunV.gRacRunRemindLeft[lHorseNo] > 0 && RunV.gRacRunRemindRight[lHorseNo] > 0)
			{
				if (RunV.gRacRunRemindLeft[lHorseNo] > RunV.gRacRunRemindRight[lHorseNo])
				{
					RunV.gRacRunRemindLeft[lHorseNo] -= RunV.gRacRunRemindRight[lHorseNo];
					RunV.gRacRunRemindRight[lHorseNo] = 0f;
				}
				else if (RunV.gRacRunRemindRight[lHorseNo] > RunV.gRacRunRemindLeft[lHorseNo])
				{
					RunV.gRacRunRemindRight[lHorseNo] -= RunV.gRacRunRemindLeft[lHorseNo];
					RunV.gRacRunRemindLeft[lHorseNo] = 0f;
				}
			}
			if (RunV.gRacRunRemindLeft[lHorseNo] > 0)
			{
				RunV.gRacRunRemindLeftFlag[lHorseNo] = PubF.Int(RunV.gRacRunRemindLeft[lHorseNo] / RunV.gRacRunRemindCount[lHorseNo]);
				// The remainder uses the integer part of the queue, so 50.7 over 4 gives remainder
				// 2.
				RunV.gRacRunRemindLeftMod[lHorseNo] = (int)RunV.gRacRunRemindLeft[lHorseNo] % RunV.gRacRunRemindCount[lHorseNo];
			}
			else
			{
				RunV.gRacRunRemindLeftFlag[lHorseNo] = 0;
				RunV.gRacRunRemindLeftMod[lHorseNo] = 0;
			}
			if (RunV.gRacRunRemindRight[lHorseNo] > 0)
			{
				RunV.gRacRunRemindRightFlag[lHorseNo] = PubF.Int(RunV.gRacRunRemindRight[lHorseNo] / RunV.gRacRunRemindCount[lHorseNo]);
				RunV.gRacRunRemindRightMod[lHorseNo] = (int)RunV.gRacRunRemindRight[lHorseNo] % RunV.gRacRunRemindCount[lHorseNo];
			}
			else
			{
				RunV.gRacRunRemindRightFlag[lHorseNo] = 0;
				RunV.gRacRunRemindRightMod[lHorseNo] = 0;
			}
			// The fastest horse is recomputed each time any horse plans.
			RunV.gRacRunTheFastestHorseNo = RunF.FindTheFastestHorseNo();
		}
		// Left is paid first. Right is paid only once the left queue is no longer positive, so
		// both never move in the same step.
		if (RunV.gRacRunRemindLeft[lHorseNo] > 0)
		{
			lRemind = RunV.gRacRunRemindLeftFlag[lHorseNo];
			if (RunV.gRacRunRemindLeftMod[lHorseNo] > 0)
			{
				lRemind += 1f;
				RunV.gRacRunRemindLeftMod[lHorseNo]--;
			}
			RunV.gRacRunRemindLeft[lHorseNo] -= lRemind;
			if (lRemind > 0f)
			{
				RunF.HorseLeftMove(lHorseNo, lRemind, false);
			}
		}
		else if (RunV.gRacRunRemindRight[lHorseNo] > 0)
		{
			lRemind = RunV.gRacRunRemindRightFlag[lHorseNo];
			if (RunV.gRacRunRemindRightMod[lHorseNo] > 0)
			{
				lRemind += 1f;
				RunV.gRacRunRemindRightMod[lHorseNo]--;
			}
			RunV.gRacRunRemindRight[lHorseNo] -= lRemind;
			if (lRemind > 0f)
			{
				RunF.HorseRightMove(lHorseNo, lRemind, false);
			}
		}
		// Forward movement is paid on every call. CalFrontMove runs only on the last step of a
		// plan (counter 1), and the counter then reaches 0 so the next call plans again.
		lRemind = RunV.gRacRunRemindSpeedFlag[lHorseNo];
		if (RunV.gRacRunRemindSpeedMod[lHorseNo] > 0)
		{
			lRemind += 1f;
			RunV.gRacRunRemindSpeedMod[lHorseNo]--;
		}
		RunV.gRacRunRemindSpeed[lHorseNo] -= lRemind;
		if (RunV.gRacRunRemindCount[lHorseNo] == 1)
		{
			RunF.CalFrontMove(lHorseNo, lRemind, lisRound);
		}
		RunF.HorseFrontMove(lHorseNo, lRemind);
		RunV.gRacRunRemindCount[lHorseNo]--;
	}
}
