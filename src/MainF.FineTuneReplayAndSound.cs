/*
 * Adjusts each running horse's remaining-speed value in RunV by race land, distance, progress band
 * and race class, and adds a position-based correction while the horse is still inside the opening
 * stretch. It also applies a one-time top-power change late in the race, and replays a recorded
 * race by copying and consuming per-horse value strings. It drives running sound volume and tracks
 * from the race state. All these methods read and write the shared static arrays in RunV and
 * fields of this partial class. ReadyReplay must run before getReplayRunningValue, because
 * getReplayRunningValue consumes the local copies that ReadyReplay fills.
 */
using System;
using UnityEngine;

public partial class MainF : MonoBehaviour 
{
	/// <summary>
	/// Picks one row of eight class offsets from gRacLand, gRacDistance and the horse's progress
	/// gRacRunHor, then lets RALLELIA_FineTune_Class apply the one matching the race class.
	/// Progress uses the same scale as distance × 100, so for distance 1000 the bands run up to
	/// 100000. A land value not tested here, a distance not listed for that land, or progress past
	/// the last band gets no class offset. Some distances start their first band at "&gt; 0" and
	/// others at "&gt;= 0", so at progress 0 only the "&gt;= 0" distances apply an offset.
	/// </summary>
	public virtual void RALLELIA_FineTune(int lHorseNo)
	{
		if(RunV.gRacLand == 1)
		{
			if(RunV.gRacDistance == 1000)
			{
				// For this land and distance, a horse at 15000 falls in the first band and gets
				// -28 in a G1 race, or -35 in class 2.
				if(RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -28, -28, -28, -35, -30, -40, -28, -30);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 3, 3, 5, -6, -6, -6, -5, -6);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 38, 38, 40, 30, 30, 23, 45, 30);
				}
			}
			else if(RunV.gRacDistance == 1200)
			{
				if(RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -7, -7, -2, -18, -18, -14, -15, -18);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 3, 3, 10, -1, -6, -9, -5, -6);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 80000 && RunV.gRacRunHor[lHorseNo] <= 120000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 25, 25, 30, 26, 23, 23, 23, 23);
				}
			}
			else if(RunV.gRacDistance == 1400)
			{
				if(RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 3, 3, 5, 5, 5, 5, 5, 5);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 6, 6, 4, -3, -3, -3, 0, -3);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -12, -12, -14, -28, -28, -28, -25, -28);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 8, 8, 25, 18, 18, 12, 15, 18);
				}
			}
			else if(RunV.gRacDistance == 1600)
			{
				if(RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 2, 2, 15, 6, 3, 3, 12, 3);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -19, -19, -20, -25, -25, -25, -12, -25);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 80000 && RunV.gRacRunHor[lHorseNo] <= 120000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 2, -2, -1, -10, -15, -20, -12, -15);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 120000 && RunV.gRacRunHor[lHorseNo] <= 160000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 38, 38, 35, 32, 18, 18, 18, 18);
				}
			}
			else if(RunV.gRacDistance == 1800)
			{
				if(RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -7, -7, -7, -15, -15, -10, -8, -15);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 7, 7, 4, 13, 15, 18, 18, 15);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -33, -33, -20, -25, -28, -30, -30, -28);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 7, 7, 15, 5, -7, -7, -7, -7);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 140000 && RunV.gRacRunHor[lHorseNo] <= 180000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 38, 38, 38, 38, 30, 18, 23, 30);
				}
			}
			else if(RunV.gRacDistance == 2000)
			{
				if(RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 20, 20, 25, 15, 20, 20, 26, 20);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 8, 8, 8, -3, 2, 1, 10, 2);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 80000 && RunV.gRacRunHor[lHorseNo] <= 120000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -50, -50, -40, -45, -40, -40, -20, -40);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 120000 && RunV.gRacRunHor[lHorseNo] <= 160000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -15, -15, 0, 0, -25, -25, -30, -25);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 160000 && RunV.gRacRunHor[lHorseNo] <= 200000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 45, 45, 30, 23, 23, 15, 15, 23);
				}
			}
			else if(RunV.gRacDistance == 2200)
			{
				if(RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 5, 5, 5, 5, 5, 5, 5, 5);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000)
				{
					// This distance uses the same offset for all eight class slots, so the race
					// class makes no difference here.
					RALLELIA_FineTune_Class(lHorseNo, 30, 30, 30, 30, 30, 30, 30, 30);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -15, -15, -15, -15, -15, -15, -15, -15);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -30, -30, -30, -30, -30, -30, -30, -30);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 140000 && RunV.gRacRunHor[lHorseNo] <= 180000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -20, -20, -20, -20, -20, -20, -20, -20);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 180000 && RunV.gRacRunHor[lHorseNo] <= 220000)
				{
					// The last band for this distance passes zeros, so the call changes nothing.
					RALLELIA_FineTune_Class(lHorseNo, 0, 0, 0, 0, 0, 0, 0, 0);
				}
			}
			else if(RunV.gRacDistance == 2400)
			{
				if(RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 22, 22, 22, 22, 22, 22, 22, 22);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 15, 15, 15, 15, 15, 15, 15, 15);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 80000 && RunV.gRacRunHor[lHorseNo] <= 120000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -28, -28, -28, -28, -28, -28, -28, -28);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 120000 && RunV.gRacRunHor[lHorseNo] <= 160000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -40, -40, -40, -40, -40, -40, -40, -40);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 160000 && RunV.gRacRunHor[lHorseNo] <= 200000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -17, -17, -17, -17, -17, -17, -17, -17);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 200000 && RunV.gRacRunHor[lHorseNo] <= 240000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 2, 2, 2, 2, 2, 2, 2, 2);
				}
			}
		}
		else if(RunV.gRacLand == 2)
		{
			if(RunV.gRacDistance == 1000)
			{
				if(RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 2, 2, 2, -2, 0, -2, -5, 0);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -4, -4, -4, -10, -10, -10, -15, -10);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 28, 28, 28, 28, 20, 12, 10, 20);
				}
			}
			else if(RunV.gRacDistance == 1200)
			{
				if(RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 1, 1, 1, -1, -4, -4, -6, -4);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 0, 0, 0, 5, -3, -4, -9, -3);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 80000 && RunV.gRacRunHor[lHorseNo] <= 120000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 32, 32, 32, 12, 22, 17, 29, 22);
				}
			}
			else if(RunV.gRacDistance == 1650)
			{
				// This distance is split into 40000-wide bands that start at 45000 rather than
				// 40000.
				if(RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 45000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 0, 0, 0, -11, 0, 0, -3, 0);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 45000 && RunV.gRacRunHor[lHorseNo] <= 85000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 24, 24, 24, 21, 7, 14, 8, 7);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 85000 && RunV.gRacRunHor[lHorseNo] <= 125000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 3, 3, 3, 2, 1, 12, -14, 1);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 125000 && RunV.gRacRunHor[lHorseNo] <= 165000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 32, 32, 32, 23, 23, 33, 26, 23);
				}
			}
			else if(RunV.gRacDistance == 1800)
			{
				if(RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -7, -7, -7, -5, -6, -6, -4, -6);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 7, 7, 7, 30, 22, 18, 24, 22);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -19, -19, -19, -17, -18, -16, -16, -18);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 2, 2, 2, -30, -18, -27, -26, -18);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 140000 && RunV.gRacRunHor[lHorseNo] <= 180000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 51, 51, 51, 38, 22, 15, 16, 22);
				}
			}
			else if(RunV.gRacDistance == 2200)
			{
				if(RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 10, 10, 10, 10, 5, 5, 10, 5);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 52, 52, 52, 52, 54, 43, 44, 54);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -25, -25, -25, -25, -28, -38, -45, -28);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -27, -27, -27, -27, -24, -32, -42, -27);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 140000 && RunV.gRacRunHor[lHorseNo] <= 180000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -9, -9, -9, -9, 1, 5, -10, -9);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 180000 && RunV.gRacRunHor[lHorseNo] <= 220000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 40, 40, 40, 40, 32, 26, 34, 32);
				}
			}
		}
		else if(RunV.gRacLand == 3)
		{
			if(RunV.gRacDistance == 1200)
			{
				if(RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 8, 8, 8, 5, -1, 2, 8, -1);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -18, -18, -18, -20, -30, -28, -20, -30);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 80000 && RunV.gRacRunHor[lHorseNo] <= 120000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 35, 35, 35, 23, 24, 18, 22, 24);
				}
			}
			else if(RunV.gRacDistance == 1650)
			{
				if(RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 45000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 20, 20, 20, 7, 8, 8, 14, 8);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 45000 && RunV.gRacRunHor[lHorseNo] <= 85000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -20, -20, -20, -23, -19, -14, -13, -19);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 85000 && RunV.gRacRunHor[lHorseNo] <= 125000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -48, -48, -48, -38, -42, -49, -48, -42);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 125000 && RunV.gRacRunHor[lHorseNo] <= 165000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 60, 60, 60, 60, 42, 38, 30, 42);
				}
			}
			else if(RunV.gRacDistance == 1800)
			{
				if(RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -10, -10, -10, -10, -10, -17, -12, -10);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 49, 49, 49, 49, 49, 37, 47, 40);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -43, -43, -43, -43, -43, -26, -39, -38);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000)
				{
					RALLELIA_FineTune_Class(lHorseNo, -42, -42, -42, -42, -42, -46, -39, -38);
				}
				else if(RunV.gRacRunHor[lHorseNo] > 140000 && RunV.gRacRunHor[lHorseNo] <= 180000)
				{
					RALLELIA_FineTune_Class(lHorseNo, 40, 40, 40, 40, 40, 23, 30, 36);
				}
			}
		}
		
		// After the class offset, a horse with a recorded opening position that has not yet passed
		// gRacFirstDistance[4] is nudged by ±20 by comparing that position with the value from
		// RunF.SortHorseHOR.
		int horseRaceVerP;
		if(RunV.gRacRunFirst400Pos[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacFirstDistance[4])
		{
			horseRaceVerP = RunF.SortHorseHOR(lHorseNo);
			// A horse recorded 1st or 2nd gains 20 when the returned position is worse than 2, or
			// when gRacRunVer exceeds 180.
			if(RunV.gRacRunFirst400Pos[lHorseNo] == 1 || RunV.gRacRunFirst400Pos[lHorseNo] == 2)
			{
				if((horseRaceVerP > 2) || (RunV.gRacRunVer[lHorseNo] > 180))
				{
					RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] + 20;
				}
			}
			else
			{
				// When gRacRunVer is over 180, the horse passes this test whatever its position.
				// With position 5 and value 3, it loses 20 here (3 < 5 and 3 ≤ 7) and gets nothing
				// in the next block.
				if((horseRaceVerP < RunV.gRacRunFirst400Pos[lHorseNo]) || (RunV.gRacRunVer[lHorseNo] > 180))
				{
					if(horseRaceVerP <= (RunV.gRacRunFirst400Pos[lHorseNo] + 2))
					{
						RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] - 20;
					}
				}
				
				// Runs after the previous block, so both can fire in one call. With gRacRunVer
				// over 180 and value equal to position (5 and 5), the horse loses 20 and then
				// gains 20, for no net change. With value 6 and position 5, it only gains 20.
				if((horseRaceVerP > RunV.gRacRunFirst400Pos[lHorseNo]) || (RunV.gRacRunVer[lHorseNo] > 180))
				{
					if(horseRaceVerP >= RunV.gRacRunFirst400Pos[lHorseNo])
					{
						RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] + 20;
					}
				}
			}
		}
	}

	/// <summary>
	/// Adds exactly one of the eight offsets to gRacRunRemindSpeed, chosen by the race class string
	/// for gRacNo. The class is upper-cased first, so "g1" and "G1" match alike. G1 and G2 share
	/// the first offset. Any class string not listed, including an empty one, falls through to the
	/// class-4 offset lC4.
	/// </summary>
	public virtual void RALLELIA_FineTune_Class(int lHorseNo, int lG1_2, int lG3, int lC1, int lC2, int lC3, int lC4, int lC5, int lGriff)
	{
		string rc = StartupF.gSRacClass[RunV.gRacNo].ToUpper();
		if(rc == "G1" || rc == "G2" || rc == "HKG1" || rc == "HKG2")
		{
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lG1_2);
		}
		else if(rc == "G3" || rc == "HKG3")
		{
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lG3);
		}
		else if(rc == "1")
		{
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC1);
		}
		else if(rc == "2")
		{
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC2);
		}
		else if(rc == "3")
		{
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC3);
		}
		else if(rc == "4")
		{
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC4);
		}
		else if(rc == "5")
		{
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC5);
		}
		else if (rc == "GRIFFIN" || rc == "GRIFF")
		{
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lGriff);
		}
		else
		{
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC4);
		}
	}

	/// <summary>
	/// Applies a top-power change once per horse: gRacRunWind acts as a flag that is set to 1 the
	/// first time the horse passes gRacLastDistance[4], so later calls do nothing. The lTempSpeed
	/// argument is not read here.
	/// </summary>
	public virtual void CalHorseRunAvgSpeed(int lHorseNo, float lTempSpeed)
	{
		if(RunV.gRacRunWind[lHorseNo] == 0)
		{
			if(RunV.gRacRunHor[lHorseNo] > RunV.gRacLastDistance[4])
			{
				RunV.gRacRunWind[lHorseNo] = 1;
				// The adjustment is subtracted in full, while the next two amounts are capped
				// first. Example: top power 500, adjustment 5, reduction 20 (capped to 15), cover
				// 12 (capped to 10) gives 500 − 5 − 15 + 10 = 490.
				RunV.gRacRunCurTopPower[lHorseNo] = (RunV.gRacRunCurTopPower[lHorseNo] - RunV.gRacRunReduceTopPowerAdj[lHorseNo]);
				// The cap is written back into the array, so the stored reduction stays at 15
				// after this call.
				if(RunV.gRacRunReduceTopPowerCur[lHorseNo] > 15)
				{
					RunV.gRacRunReduceTopPowerCur[lHorseNo] = 15;
				}
				RunV.gRacRunCurTopPower[lHorseNo] = (RunV.gRacRunCurTopPower[lHorseNo] - RunV.gRacRunReduceTopPowerCur[lHorseNo]);
				// The cover bonus is likewise capped at 10 and the capped value is kept in its
				// array.
				if(RunV.gRacRunAddCoverTopPowerCur[lHorseNo] > 10)
				{
					RunV.gRacRunAddCoverTopPowerCur[lHorseNo] = 10;
				}
				RunV.gRacRunCurTopPower[lHorseNo] = (RunV.gRacRunCurTopPower[lHorseNo] + RunV.gRacRunAddCoverTopPowerCur[lHorseNo]);
			}
		}
	}

	/// <summary>
	/// Prepares a replay: it turns off the view control, copies the recorded strings into this
	/// class's arrays, resets gate and interval state, and loads the first frame. The copy is
	/// needed because getReplayRunningValue cuts each string down as it reads it, which leaves the
	/// RunV originals intact for another replay.
	/// </summary>
	public virtual void ReadyReplay()
	{
		int i;
		int horNo;
		RunV.gRacControlView = false;
		RunV.gRacStatus = 5;
		// When both first entries are empty there is nothing to replay, so the method returns with
		// gRacStatus left at 5 and no state reset.
		if(RunV.gRacReplayHorStr[1] == string.Empty && RunV.gRacReplayVerStr[1] == string.Empty)
		{
			return;
		}
		// Index 0 is skipped, matching the 1-based use of replay entries. The local arrays must be
		// at least as long as RunV.gRacReplayHorStr.
		for(i = 1; i < RunV.gRacReplayHorStr.Length; i++)
		{
			lRunReplayHorStr[i] = RunV.gRacReplayHorStr[i];
			lRunReplayVerStr[i] = RunV.gRacReplayVerStr[i];
			lRunReplayImageNoStr[i] = RunV.gRacReplayImageNoStr[i];
			lRunReplayCurSpeedStr[i] = RunV.gRacReplayCurSpeedStr[i];
			lRunReplayMaxSpeedStr[i] = RunV.gRacReplayMaxSpeedStr[i];
		}
		RunV.gRacReplayCount = 1;	
		lGateDelateOK = false;
		RunV.gGateOpen = false;
		lGateHide = false;
		lGateColor = 0;
		lRunReplyInterval = 45;

		lRunReplyTurn = 0;
		lRunInterval = 0;

		// Clears per-horse values for horses 1 to gNoofRacingHorse so the replay does not start
		// from the last live frame.
		for(horNo = 1; horNo <= RunV.gNoofRacingHorse; horNo++)
		{
			lHorseHoleCur[horNo] = 0;
			lOldHorseHor[horNo] = 0;
		}
		RunV.gRacStatus = 6;
		
		// Loads the first frame immediately, so the horses have replay positions as soon as status
		// becomes 6.
		getReplayRunningValue();
	}

	/// <summary>
	/// Loads one replay frame: for every horse it takes the leading separated field from each of
	/// five strings and stores the rest back. Each call therefore consumes one value per horse from
	/// the current entry.
	/// </summary>
	public virtual void getReplayRunningValue()
	{
		int horNo;
		// Skips at most one empty entry per call and never moves past the last index. If the entry
		// it moves to is also empty, the replay ends below.
		if(lRunReplayHorStr[RunV.gRacReplayCount] == string.Empty && RunV.gRacReplayCount < (lRunReplayHorStr.Length - 1) )
		{
			RunV.gRacReplayCount++;
		}
		if(lRunReplayHorStr[RunV.gRacReplayCount] != string.Empty)
		{
			for(horNo = 1; horNo <= RunV.gNoofRacingHorse; horNo++)
			{
				// gGDArr[0] is used as the head value and gGDArr[1] as the remaining text, which
				// is written back so the next horse and the next frame read the following field.
				RunV.gGDArr = PubF.getData(lRunReplayHorStr[RunV.gRacReplayCount], RunV.gSep);
				// double.Parse throws on text it cannot read and follows the current culture's
				// number format, so the recorded values must match the format they were written
				// in.
				RunV.gRacRunHor[horNo] = double.Parse(RunV.gGDArr[0]);
				lRunReplayHorStr[RunV.gRacReplayCount] = RunV.gGDArr[1];
				
				RunV.gGDArr = PubF.getData(lRunReplayVerStr[RunV.gRacReplayCount], RunV.gSep);
				RunV.gRacRunVer[horNo] = double.Parse(RunV.gGDArr[0]);
				lRunReplayVerStr[RunV.gRacReplayCount] = RunV.gGDArr[1];
				
				RunV.gGDArr = PubF.getData(lRunReplayImageNoStr[RunV.gRacReplayCount], RunV.gSep);
				// The separator is appended again, so gRacRunImageStr keeps the separator after
				// the image value it had in the recorded string.
				RunV.gRacRunImageStr[horNo] = RunV.gGDArr[0] + RunV.gSep;
				lRunReplayImageNoStr[RunV.gRacReplayCount] = RunV.gGDArr[1];
				
				RunV.gGDArr = PubF.getData(lRunReplayCurSpeedStr[RunV.gRacReplayCount], RunV.gSep);
				RunV.gRacRunCurSpeed[horNo] = (float) double.Parse(RunV.gGDArr[0]);
				lRunReplayCurSpeedStr[RunV.gRacReplayCount] = RunV.gGDArr[1];
				
				RunV.gGDArr = PubF.getData(lRunReplayMaxSpeedStr[RunV.gRacReplayCount], RunV.gSep);
				// The maximum speed is parsed as a double and then truncated to int, so 12.9
				// becomes 12.
				RunV.gRacHORMaxSpeed[horNo] = (int) double.Parse(RunV.gGDArr[0]);
				lRunReplayMaxSpeedStr[RunV.gRacReplayCount] = RunV.gGDArr[1];
			}
			RunV.gRacRunTheFastestHorseNo = RunF.FindTheFastestHorseNo();
			// The replay ends when the horse held in gRacRunSortHor[3] reaches (distance + 20) ×
			// 100. For distance 1200 that is 122000.
			if(RunV.gRacRunHor[RunV.gRacRunSortHor[3]] >= (RunV.gRacDistance + 20) * 100)
			{
				lResultScreen = true;
			}
		}
		else
		{
			// An empty current entry means the recording has run out, so the result screen is
			// shown.
			lResultScreen = true;
		}
	}


	/// <summary>
	/// Chooses which horse the sound follows, then sets volume and tracks. Channel 0 plays a
	/// phase-dependent track and channel 1 the base running track, for any mode other than 6. Mode
	/// 6 uses its own background track with a fade after the finish. Volume ramps scale with
	/// gTimeElapsed, so they run at the same rate whatever the frame time.
	/// </summary>
	public virtual void SoundControl()
	{
		// A user-controlled horse takes priority, then the viewer's focus horse, and with neither
		// the horse in gRacRunSortHor[1].
		if(RunV.gRacUserControlHorse > 0)
		{
			lLastPeopleSoundHorNo = RunV.gRacUserControlHorse;
		}
		else if(lRunViewerFocusHorse == 0)
		{
			lLastPeopleSoundHorNo = RunV.gRacRunSortHor[1] ;
		}
		else
		{
			lLastPeopleSoundHorNo = lRunViewerFocusHorse;
		}
		if(RunV.gRacMode != 6 && SoundF.gSoundOpen && RunV.gRacStatus >= 8)
		{	
			// Running sounds are updated only when no horse is user-controlled. With a controlled
			// horse, this branch leaves the sound as it is.
			if(RunV.gRacUserControlHorse == 0) //no controlling horse.
			{	
				if(lRunningSoundUpDown == 1)
				{
					// Volume rises at 0.3 per 1000 units of gTimeElapsed. The cap is applied on
					// the following call, so one step can pass 0.3: for example 0.299 + 16 ×
					// 0.0003 = 0.3038, which the next call resets to 0.3.
					if(lRunningSoundVolume >= (0.3f))
					{
						lRunningSoundVolume = 0.3f;
					}
					else
					{
						lRunningSoundVolume = lRunningSoundVolume + 0.3f * RunV.gTimeElapsed * 0.001f;
					}
				}
				else
				{
					// The fall works the same way, so volume can dip slightly below 0 for one call
					// before it is set to 0.
					if(lRunningSoundVolume <= 0)
					{
						lRunningSoundVolume = 0;
					}
					else
					{
						lRunningSoundVolume = lRunningSoundVolume - 0.3f * RunV.gTimeElapsed * 0.001f;
					}
				}
				// Checked in order: the 200 track once lLast200 is set and the horse has passed
				// gRacRunDistance[2], then the 400 track past gRacRunDistance[4] + 5000, otherwise
				// the general track. The base track on channel 1 always plays 0.1 quieter than
				// channel 0.
				if(lLast200 == true && RunV.gRacRunHor[lLastPeopleSoundHorNo] >= RunV.gRacRunDistance[2])
				{
					SoundF.SoundPlay(0,SoundF.AudHorseRun200,lRunningSoundVolume,true);
					SoundF.SoundPlay(1,SoundF.AudHorseRun,lRunningSoundVolume-0.1f,true);
				}
				else if(RunV.gRacRunHor[lLastPeopleSoundHorNo] >= (RunV.gRacRunDistance[4] + 5000))
				{
						SoundF.SoundPlay(0,SoundF.AudHorseRun400,lRunningSoundVolume,true);
					SoundF.SoundPlay(1,SoundF.AudHorseRun,lRunningSoundVolume-0.1f,true);
				}
				else
				{
					// While lPlayRun2Sound is positive it counts down by the elapsed time, and
					// channel 0 is not refreshed until it reaches zero or below.
					if(lPlayRun2Sound <= 0)
					{ 
						SoundF.SoundPlay(0,SoundF.AudHorseRun2,lRunningSoundVolume,true);
					}
					else
					{
						lPlayRun2Sound -= RunV.gTimeElapsed;
					}
					SoundF.SoundPlay(1,SoundF.AudHorseRun,lRunningSoundVolume-0.1f,true);
				}
			}
		}
		else if(RunV.gRacMode == 6 && SoundF.gSoundOpen)
		{
			// In mode 6, once the followed horse passes distance × 100 the volume falls by 0.4 per
			// 1000 units of elapsed time, and the background stops being refreshed when the volume
			// drops below 0.
			if(RunV.gRacRunHor[lLastPeopleSoundHorNo] > RunV.gRacDistance * 100)
			{
				lRunningSoundVolume -= 0.4f * RunV.gTimeElapsed * 0.001f;
				if(lRunningSoundVolume >= 0)
				{
					// Here the class string is compared as stored, without upper-casing. Only the
					// exact values "1" to "4" get the 0.4 boost.
					string rc = StartupF.gSRacClass[RunV.gRacNo];
					if(rc == "1" || rc == "2" || rc == "3" || rc == "4")
					{
						SoundF.SoundPlay(1,SoundF.AudRunningBG,lRunningSoundVolume+0.4f,true);
					}
					else
					{
						SoundF.SoundPlay(1,SoundF.AudRunningBG,lRunningSoundVolume,true);
					}
				}
			}
			else
			{
				// Before the finish the volume is held at 0.4, so the fade always starts from 0.4,
				// and boosted classes play at 0.8.
				lRunningSoundVolume = 0.4f;
				string rc = StartupF.gSRacClass[RunV.gRacNo];
				if(rc == "1" || rc == "2" || rc == "3" || rc == "4")
				{
					SoundF.SoundPlay(1,SoundF.AudRunningBG,lRunningSoundVolume+0.4f,true);
				}
				else
				{
					SoundF.SoundPlay(1,SoundF.AudRunningBG,lRunningSoundVolume,true);
				}
			}
		}
	}
}
