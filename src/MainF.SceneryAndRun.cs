/*
 * Sets up the race scene and the race state. The Prepare_ methods each find one source object by
 * name, rename it so later name lookups skip it, and pass it to SharedMaterialSameName, which
 * gives every object with a listed name the source's materials and renames each one as it goes.
 * StartRun copies one race's per-horse entry data from StartupF into RunV, adjusts each horse's
 * top power and maximum speed, turns the field's running methods into a pacing ratio, and then
 * calls RunF.CalHorseRunningValue per horse. StartCalRunning advances the race one step per call
 * and ranks horses crossing the line by interpolated time and margin. Once a stop condition holds,
 * it settles the remaining places and ties and sets gRacStatus to 9.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
public partial class MainF : MonoBehaviour
{
	public virtual void  Prepare_Tree_HV()
	{
		GameObject lTmpObj = null;
		int i;
		// Pine Tree 1
		lTmpObj = GameObject.Find("HVBGTree_03");
		// The source is renamed before the loops so that GameObject.Find on its old name no longer
		// returns it. The object must exist, because Find returns null when no object matches.
		lTmpObj.name = "HVBGTree_03_Source";
		for (i = 4; i <= 9; i++)
		{
			// Each target name is the prefix plus "0" and the index, passed through PubF.Right
			// with length 2. One name may match several objects, and all of them get the source's
			// materials.
			SharedMaterialSameName(lTmpObj, "HVBGTree_" + PubF.Right(("0" + Convert.ToString(i)), 2), null);
		}
		for (i = 1; i <= 71; i++)
		{
			SharedMaterialSameName(lTmpObj, "HVBGTreeA_" + PubF.Right(("0" + Convert.ToString(i)), 2), null);
		}
		SharedMaterialSameName(lTmpObj, "Object13", null);
		lTmpObj = null;
		// Bamboo
		lTmpObj = null;
		lTmpObj = GameObject.Find("HVBGTreeB_01");
		lTmpObj.name = "HVBGTreeB_Source";
		for (i = 6; i <= 10; i++)
		{
			SharedMaterialSameName(lTmpObj, "HVBGTreeB_" + PubF.Right(("0" + Convert.ToString(i)), 2), null);
		}
		lTmpObj = null;
	}
	
	public virtual void  Prepare_Lamp_HV()
	{
		GameObject lTmpLApm = null;
		int i;
		lTmpLApm = GameObject.Find("lightpole_01");
		lTmpLApm.name = "lightpole_01_Source";
		for (i = 2; i <= 17; i++)
		{
			SharedMaterialSameName(lTmpLApm, "lightpole_" + PubF.Right(("0" + Convert.ToString(i)), 2), null);
		}
		lTmpLApm = null;
	}
	
	public virtual void  Prepare_HVGate()
	{
		if (RunV.gRacLand == 2)
		{
			Texture lTmpTex = null;
			lTmpTex = (Texture) Resources.Load("StartGate2b");
			GameObject.Find("PlayGround_HK_StartPointGate/StartPointGate_model").renderer.materials[0].mainTexture = lTmpTex;
		}
	}
	
	public virtual void  Prepare_Building()
	{
		GameObject lTmpObj = null;
		// Building 1
		lTmpObj = GameObject.Find("WinPointObj_A");
		lTmpObj.name = "WinPointObj_A_Source";
		// The source was renamed first, so this lookup of WinPointObj_A finds only the other
		// objects with that name. Without the rename, the source would also be restyled from
		// itself.
		SharedMaterialSameName(lTmpObj, "WinPointObj_A", null);
		SharedMaterialSameName(lTmpObj, "WinPointOBJ_BFlower", null);
		lTmpObj = null;
		
		// Building 2
		lTmpObj = null;
		lTmpObj = GameObject.Find("SPGrasswall01");
		lTmpObj.name = "SPGrasswall01_Source";
		SharedMaterialSameName(lTmpObj, "SPGrasswall01", null);
		lTmpObj = null;
		
		// Building 3
		gTV5Object = GameObject.Find("TV05");
		gTV6Object = GameObject.Find("TV06");
		// TV05 keeps its name. The object found as TV06 is renamed TV06_SM1, so a later Find for
		// TV06 misses it, although gTV6Object still refers to it.
		SharedMaterialSameName(gTV5Object, "TV06", null);
		
		// Building 4
		lTmpObj = null;
		lTmpObj = GameObject.Find("Box3583");
		lTmpObj.name = "Box3583_Source";
		SharedMaterialSameName(lTmpObj, "Box3582", null);
		SharedMaterialSameName(lTmpObj, "Box3584", null);
		lTmpObj = null;
	}
	
	/// <summary>
	/// There are four independent families, each using its 01 object as the source: Track_Grass up
	/// to 38, Track_Grass_Rotat and Track_Land up to 14, and Track_Land_Rotat up to 20.
	/// </summary>
	public virtual void  Prepare_Land()
	{
		GameObject lTmpObj = null;
		int i;
		int j;
		lTmpObj = GameObject.Find("Track_Grass01");
		lTmpObj.name = "Track_Grass01_Source";
		for (i = 2; i <= 38; i++)
		{
			SharedMaterialSameName(lTmpObj, "Track_Grass" + PubF.Right(("0" + Convert.ToString(i)), 2), null);
		}
		lTmpObj = GameObject.Find("Track_Grass_Rotat01");
		lTmpObj.name = "Track_Grass_Rotat01_Source";
		for (i = 2; i <= 14; i++)
		{
			SharedMaterialSameName(lTmpObj, "Track_Grass_Rotat" + PubF.Right(("0" + Convert.ToString(i)), 2), null);
		}
		lTmpObj = GameObject.Find("Track_Land01");
		lTmpObj.name = "Track_Land01_Source";
		for (i = 2; i <= 14; i++)
		{
			SharedMaterialSameName(lTmpObj, "Track_Land" + PubF.Right(("0" + Convert.ToString(i)), 2), null);
		}
		lTmpObj = GameObject.Find("Track_Land_Rotat01");
		lTmpObj.name = "Track_Land_Rotat01_Source";
		for (i = 2; i <= 20; i++)
		{
			SharedMaterialSameName(lTmpObj, "Track_Land_Rotat" + PubF.Right(("0" + Convert.ToString(i)), 2), null);
		}
		lTmpObj = null;
	}
	
	public virtual void  Prepare_Land_HV()
	{
		GameObject lTmpObj = null;
		int i;
		int j;
		lTmpObj = GameObject.Find("GrassTrack01");
		lTmpObj.name = "GrassTrack01_Source";
		for (i = 2; i <= 18; i++)
		{
			SharedMaterialSameName(lTmpObj, "GrassTrack" + PubF.Right(("0" + Convert.ToString(i)), 2), null);
		}
		lTmpObj = null;
	}
	
	/// <summary>
	/// With a non-empty name, this keeps finding an object by that name, appends _SM and a running
	/// count to its name, and assigns it the source's materials. The rename stops the next Find
	/// from returning the same object, so the loop ends when no object with the name is left. With
	/// an empty name, it works only on lTargetObj and appends _SM once.
	/// </summary>
	public virtual void  SharedMaterialSameName(GameObject lSourceObj, string lName, GameObject lTargetObj)
	{
		int lCount;
		if (lName != string.Empty)
		{
			GameObject lObj = null;
			lCount = 1;
			while (true)
			{
				lObj = GameObject.Find(lName);
				if (lObj == null)
				{
					break;
				}
				else
				{
					// For example, three objects named lightpole_02 become lightpole_02_SM1, _SM2
					// and _SM3, in the order Find returns them.
					lObj.name = lName + "_SM" + Convert.ToString(lCount);
					lObj.renderer.sharedMaterials = lSourceObj.renderer.materials;
					lCount++;
				}
			}
			lObj = null;
		}
		else
		{
			lTargetObj.name = lTargetObj.name + "_SM";
			lTargetObj.renderer.sharedMaterials = lSourceObj.renderer.materials;
		}
	}
	
	// Start Run
	public static void  StartRun()
	{
		// Reads RunV.gRacNo, gRacDistance, gRacLand, gRacWeather, gRacClass and gNoofRacingHorse,
		// which must be set first. The per-horse arrays are indexed from 1 to gNoofRacingHorse.
		int i;
		// ===================================================================================
		// INITIAL all DATA
		PrepareReplayMusic();
		
		// ================================================
		// INITIAL RACE
		// ================================================
		RunV.gRacGroup = 0;
		// Group 1 covers classes G1 to G3 and HKG1 to HKG3, group 2 covers class "1", and every
		// other class stays in group 0.
		if (StartupF.gSRacClass[RunV.gRacNo] == "G1" || StartupF.gSRacClass[RunV.gRacNo] == "G2" || StartupF.gSRacClass[RunV.gRacNo] == "G3" || StartupF.gSRacClass[RunV.gRacNo] == "HKG1" || StartupF.gSRacClass[RunV.gRacNo] == "HKG2" || StartupF.gSRacClass[RunV.gRacNo] == "HKG3")
		{
			RunV.gRacGroup = 1;
		}
		else if (StartupF.gSRacClass[RunV.gRacNo] == "1")
		{
			RunV.gRacGroup = 2;
		}
		
		RunV.gRacType = 1;
		//0=Normal,1=Special(Interaction Besure Add Higher Level first)
		RunV.gRacFastRecord = 0;
		RunV.gRacUserControlHorse = 0;
		RunV.gRacControlView = false;
		RunV.gRacLastTime = RunF.getRacLastTime(RunV.gRacDistance, RunV.gRacWeather);
		RunF.PrepareDistance();
		RunV.gRacNoofScratch = 0;
		// ===================================================================================
		// INITIAL ALL DATA
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			RunF.getComputerHorse(i, RunV.gRacClass, (int) (RunV.gRacDistance));
			RunV.gRacRunStandNo[i] = StartupF.gSRunDraw[RunV.gRacNo, i];
			if (RunV.gLang == 1)
			{
				RunV.gRacUserJockeyName[i] = StartupF.gSRunJockeyEName[RunV.gRacNo, i];
			}
			else
			{
				RunV.gRacUserJockeyName[i] = StartupF.gSRunJockeyCName[RunV.gRacNo, i];
			}
			RunV.gRacUserLeftImageCount[i] = 0;
			RunV.gRacUserImagePrev[i] = 0;
			RunV.gRacHORRunningMethod[i] = StartupF.gSRunRunningMethod[RunV.gRacNo, i];
			RunV.gRacHORDistance[i] = RunV.gRacDistance;
			//----------------------------
			RunV.gRacHORMaxPower[i] = RunF.getDefaultMaxPower(RunV.gRacDistance);
			// gSRunMaxSpeed and gSRunTopPower are read only after this call. The adjustments below
			// change the RunV copies, not the StartupF arrays.
			StartupF.AbilitytoSpeedTopPower(RunV.gRacNo, i, RunV.gRacLand, (int) (RunV.gRacDistance));
			RunV.gRacHORMaxSpeed[i] = StartupF.gSRunMaxSpeed[RunV.gRacNo, i];
			RunV.gRacHORTopPower[i] = StartupF.gSRunTopPower[RunV.gRacNo, i];
			//equal to old system
			if (StartupF.gSRunCondition[RunV.gRacNo, i] < 85)
			{
				// A condition below 85 costs 50 - 50*condition/100 in top power. For example,
				// condition 60 costs 50 - 30 = 20, and condition 84 costs 8.
				RunV.gRacHORTopPower[i] = RunV.gRacHORTopPower[i] - (50 - 50 * StartupF.gSRunCondition[RunV.gRacNo, i] / 100);
			}
			//equal to old system
			if (StartupF.gSRunHandWeight[RunV.gRacNo, i] - StartupF.gSRunLessWeight[RunV.gRacNo, i] > 126)
			{
				// Net weight is hand weight minus the allowance. Each unit above 126 costs 3 top
				// power (130 gives -12), each unit below adds 1 (120 gives +6), and exactly 126
				// leaves it unchanged.
				RunV.gRacHORTopPower[i] = RunV.gRacHORTopPower[i] - (StartupF.gSRunHandWeight[RunV.gRacNo, i] - StartupF.gSRunLessWeight[RunV.gRacNo, i] - 126) * 3;
			}
			else if (StartupF.gSRunHandWeight[RunV.gRacNo, i] - StartupF.gSRunLessWeight[RunV.gRacNo, i] < 126)
			{
				RunV.gRacHORTopPower[i] = RunV.gRacHORTopPower[i] + (126 - (StartupF.gSRunHandWeight[RunV.gRacNo, i] - StartupF.gSRunLessWeight[RunV.gRacNo, i]));
			}
			if (!(StartupF.gSRunMinDistance[RunV.gRacNo, i] <= RunV.gRacDistance))
			{
				// A race shorter than the horse's minimum distance costs one speed per 100 of
				// shortfall. For example, a minimum of 1400 in a 1200 race gives -2.
				RunV.gRacHORMaxSpeed[i] = (int) (RunV.gRacHORMaxSpeed[i] - ((StartupF.gSRunMinDistance[RunV.gRacNo, i] - RunV.gRacDistance) / 100));
			}
			if (!(StartupF.gSRunMaxDistance[RunV.gRacNo, i] >= RunV.gRacDistance))
			{
				int lTmpv0;
				// equal to old system
				lTmpv0 = (int) ((RunV.gRacDistance - StartupF.gSRunMaxDistance[RunV.gRacNo, i]) / 20);
				if (lTmpv0 > 40)
				{
					lTmpv0 = 40;
				}
				RunV.gRacHORTopPower[i] = RunV.gRacHORTopPower[i] - lTmpv0;
			}
			// On land 3, a positive dirt value adds 2 speed. On any other land, a green value of 0
			// takes 2 away.
			if (RunV.gRacLand == 3)
			{
				if (StartupF.gSRunDirt[RunV.gRacNo, i] > 0)
				{
					RunV.gRacHORMaxSpeed[i] = RunV.gRacHORMaxSpeed[i] + 2;
				}
			}
			else if (StartupF.gSRunGreen[RunV.gRacNo, i] == 0)
			{
				RunV.gRacHORMaxSpeed[i] = RunV.gRacHORMaxSpeed[i] - 2;
			}
			// inStr returning -1 means the chosen running method is not among the listed
			// preferences.
			if (PubF.inStr(StartupF.gSRunBRunningMethod[RunV.gRacNo, i], Convert.ToString(RunV.gRacHORRunningMethod[i])) < 0)
			{
				RunV.gRacHORMaxSpeed[i] = RunV.gRacHORMaxSpeed[i] - 2;
				Debug.Log("Less RM 1");
			}
			// This penalty comes on top of the one above. Method 1 with a preference string
			// lacking both "1" and "2" loses 3 speed in total, while a string holding only "2"
			// loses just 2. Methods 1 and 2 accept each other, as do methods 3 and 4.
			if (RunV.gRacHORRunningMethod[i] == 1)
			{
				if (PubF.inStr(StartupF.gSRunBRunningMethod[RunV.gRacNo, i], "1") < 0 && PubF.inStr(StartupF.gSRunBRunningMethod[RunV.gRacNo, i], "2") < 0)
				{
					RunV.gRacHORMaxSpeed[i] = RunV.gRacHORMaxSpeed[i] - 1;
					Debug.Log("Less RM 2");
				}
			}
			else if (RunV.gRacHORRunningMethod[i] == 2)
			{
				if (PubF.inStr(StartupF.gSRunBRunningMethod[RunV.gRacNo, i], "2") < 0 && PubF.inStr(StartupF.gSRunBRunningMethod[RunV.gRacNo, i], "1") < 0)
				{
					RunV.gRacHORMaxSpeed[i] = RunV.gRacHORMaxSpeed[i] - 1;
					Debug.Log("Less RM 3");
				}
			}
			else if (RunV.gRacHORRunningMethod[i] == 3)
			{
				if (PubF.inStr(StartupF.gSRunBRunningMethod[RunV.gRacNo, i], "3") < 0 && PubF.inStr(StartupF.gSRunBRunningMethod[RunV.gRacNo, i], "4") < 0)
				{
					RunV.gRacHORMaxSpeed[i] = RunV.gRacHORMaxSpeed[i] - 1;
					Debug.Log("Less RM 4");
				}
			}
			else if (RunV.gRacHORRunningMethod[i] == 4)
			{
				if (PubF.inStr(StartupF.gSRunBRunningMethod[RunV.gRacNo, i], "4") < 0 && PubF.inStr(StartupF.gSRunBRunningMethod[RunV.gRacNo, i], "3") < 0)
				{
					RunV.gRacHORMaxSpeed[i] = RunV.gRacHORMaxSpeed[i] - 1;
					Debug.Log("Less RM 5");
				}
			}
			RunV.gRacRunFirst400Pos[i] = StartupF.gSRunFirst400Pos[RunV.gRacNo, i];
			RunV.gRacRunLast400Ver[i] = StartupF.gSRunLast400Ver[RunV.gRacNo, i];
			if (RunV.gRacHORRunningMethod[i] > 0)
			{
				// For any positive method, jockey grade adds 5 top power per point, and the
				// jockey's rating for the method in use adds another 5 per point.
				RunV.gRacHORTopPower[i] = RunV.gRacHORTopPower[i] + StartupF.gSRunJockeyGrade[RunV.gRacNo, i] * 5;
			}
			if (RunV.gRacHORRunningMethod[i] == 1)
			{
				RunV.gRacHORTopPower[i] = RunV.gRacHORTopPower[i] + StartupF.gSRunJockeyRM1[RunV.gRacNo, i] * 5;
			}
			else if (RunV.gRacHORRunningMethod[i] == 2)
			{
				RunV.gRacHORTopPower[i] = RunV.gRacHORTopPower[i] + StartupF.gSRunJockeyRM2[RunV.gRacNo, i] * 5;
			}
			else if (RunV.gRacHORRunningMethod[i] == 3)
			{
				RunV.gRacHORTopPower[i] = RunV.gRacHORTopPower[i] + StartupF.gSRunJockeyRM3[RunV.gRacNo, i] * 5;
			}
			else if (RunV.gRacHORRunningMethod[i] == 4)
			{
				RunV.gRacHORTopPower[i] = RunV.gRacHORTopPower[i] + StartupF.gSRunJockeyRM4[RunV.gRacNo, i] * 5;
			}
			// The adjusted values are also copied into the B arrays and gRacRunTopPower.
			RunV.gRacHORBMaxSpeed[i] = RunV.gRacHORMaxSpeed[i];
			RunV.gRacHORBTopPower[i] = RunV.gRacHORTopPower[i];
			RunV.gRacRunTopPower[i] = RunV.gRacHORTopPower[i];
			RunV.gRacHORGreen[i] = StartupF.gSRunGreen[RunV.gRacNo, i];
			RunV.gRacHORDirt[i] = StartupF.gSRunDirt[RunV.gRacNo, i];
			RunV.gRacHORRain[i] = StartupF.gSRunRain[RunV.gRacNo, i];
			RunV.gRacRunScratch[i] = StartupF.gSRunScratch[RunV.gRacNo, i];
			if (RunV.gRacRunScratch[i] > 0)
			{
				// A scratched horse gets stand number 1000 and is counted in gRacNoofScratch.
				// StartCalRunning uses that count to find the last place a running horse can take.
				RunV.gRacRunStandNo[i] = 1000;
				RunV.gRacNoofScratch = RunV.gRacNoofScratch + 1;
			}
			RunV.gRacHORHR[i] = StartupF.gSRunHR[RunV.gRacNo, i];
			RunV.gRacHORHair[i] = StartupF.gSRunHair[RunV.gRacNo, i];
			RunV.gRacHORHA[i] = 4;
			RunV.gRacHORHB[i] = 21;
			RunV.gRacHORHC[i] = 21;
			RunV.gRacHORHD[i] = 4;
			// The starting value falls with the method number: 80, 70, 60 and 50 for methods 1 to
			// 4. Any other method leaves the previous value.
			if (RunV.gRacHORRunningMethod[i] == 1)
			{
				RunV.gRacHORStarting[i] = 80;
			}
			else if (RunV.gRacHORRunningMethod[i] == 2)
			{
				RunV.gRacHORStarting[i] = 70;
			}
			else if (RunV.gRacHORRunningMethod[i] == 3)
			{
				RunV.gRacHORStarting[i] = 60;
			}
			else if (RunV.gRacHORRunningMethod[i] == 4)
			{
				RunV.gRacHORStarting[i] = 50;
			}
			RunV.gRacHORControl[i] = 100;
			RunV.gRacHORTurnRound[i] = 100;
			RunV.gRacHORBoomLR[i] = 100;
			RunV.gRacHORAcceptHit[i] = 100;
		}
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			RunV.gHorseAnimationFirstTime[i] = true;
		}
		int lTotalRM;
		// gHorPos[1..4] count horses per method, and scratched horses are included.
		RunV.gHorPos[1] = 0;
		RunV.gHorPos[2] = 0;
		RunV.gHorPos[3] = 0;
		RunV.gHorPos[4] = 0;
		lTotalRM = 0;
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			int lRunningMethod = RunV.gRacHORRunningMethod[i];
			if (lRunningMethod == 1)
			{
				RunV.gHorPos[1] = RunV.gHorPos[1] + 1;
				lTotalRM = lTotalRM + 1;
			}
			else if (lRunningMethod == 2)
			{
				RunV.gHorPos[2] = RunV.gHorPos[2] + 1;
				lTotalRM = lTotalRM + 2;
			}
			else if (lRunningMethod == 3)
			{
				RunV.gHorPos[3] = RunV.gHorPos[3] + 1;
				lTotalRM = lTotalRM + 3;
			}
			else if (lRunningMethod == 4)
			{
				RunV.gHorPos[4] = RunV.gHorPos[4] + 1;
				lTotalRM = lTotalRM + 4;
			}
		}
		RunV.gPacingRatio = 65f;
		if (RunV.gNoofRacingHorse > 0)
		{
			// The pacing ratio is the mean method number as a percentage of 4. For example, ten
			// horses all on method 2 give 20 / 40 * 100 = 50. The float factor keeps the division
			// fractional, and with no horses the ratio stays at 65.
			RunV.gPacingRatio = lTotalRM / (RunV.gNoofRacingHorse * 4.0f) * 100.0f;
		}
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			// Runs only after every horse's data and gPacingRatio are set.
			RunF.CalHorseRunningValue(i);
		}
		Debug.Log("Start Run Finished");
	}
	
	public virtual void  StartCalRunning()
	{
		int i;
		float lTmpv0;
		int lCount;
		int lPos = 0;
		float lTmpHor;
		long lTmpActTime;
		bool lTimeSame;
		int lStopRacingPos;
		int lHorse;
		int lRacePos = 0;
		lStopRacingPos = 0;
		// Stop reason 1 is when the horse in the last place a running horse can take (field minus
		// scratches) is over 20 units past the line. Positions are in hundredths, so at distance
		// 1200 the test is beyond 122000.
		if (RunV.gRacRunHor[RunV.gRacRunResult[RunV.gNoofRacingHorse - RunV.gRacNoofScratch]] > (RunV.gRacDistance + 20) * 100)
		{
			lStopRacingPos = 1;
		}
		else
		{
			// Stop reason 2 needs at least three places filled and some horse's run time past
			// gRacLastTime.
			if (RunV.gRacRunResult[3] > 0)
			{
				for (lCount = 1; lCount <= RunV.gNoofRacingHorse; lCount++)
				{
					if (RunV.gRacRunTime[lCount] > RunV.gRacLastTime)
					{
						lStopRacingPos = 2;
						break;
					}
				}
			}
		}
		if (lStopRacingPos == 0)
		{
			for (lCount = 1; lCount <= RunV.gNoofRacingHorse; lCount++)
			{
				if (RunV.gRacRunScratch[lCount] == 0)
				{
					// While the gate delay is positive, it drops by 7 per call and only the
					// horse's clock runs; its position is not updated.
					if (RunV.gRacRunGateDelate[lCount] > 0)
					{
						RunV.gRacRunGateDelate[lCount] = RunV.gRacRunGateDelate[lCount] - 7;
						if (!RunV.gRacRunFinish[lCount])
						{
							RunF.CalRacTime(lCount);
							RunV.gRacRunTime[lCount] = RunV.gRacRunTime[lCount] + RunV.gRacTimeFlag;
						}
					}
					else
					{
						// The old position is saved before getHorsePosition, so the distance
						// covered in this step can be used to interpolate the crossing time.
						RunV.gRacRunTempHor[lCount] = (float) RunV.gRacRunHor[lCount];
						getHorsePosition(lCount);
						// PUT HORSE IN POSITION
						if (!RunV.gRacRunFinish[lCount])
						{
							RunF.CalRacTime(lCount);
							RunV.gRacRunTime[lCount] = RunV.gRacRunTime[lCount] + RunV.gRacTimeFlag;
							if (!(RunV.gRacRunHor[lCount] < RunV.gRacDistance * 100))
							{
								RunV.gRacUserAction[lCount] = string.Empty;
								RunV.gRacUserActionPrev[lCount] = string.Empty;
								// Horses crossing in this step are collected in horse order in
								// gRacRunTempResult[1..lPos]. The loop below ranks them by
								// interpolated time.
								lPos = lPos + 1;
								RunV.gRacRunTempResult[lPos] = lCount;
								// GET HORSE PASS GOAL THIS TIME 
								if (RunV.gRacRunHor[lCount] - RunV.gRacRunTempHor[lCount] > 0)
								{
									// The overshoot is the part of the step spent past the line.
									// With the line at 120000, an old position of 119900, a new
									// one of 120100 and a step of 10, it is 100 / 200 * 10 = 5, so
									// the finish time is the run time less 5.
									lTmpActTime = PubF.Int(((RunV.gRacRunHor[lCount] - (RunV.gRacDistance) * 100) / (RunV.gRacRunHor[lCount] - RunV.gRacRunTempHor[lCount]) * RunV.gRacTimeFlag));
								}
								else
								{
									lTmpActTime = 0;
								}
								RunV.gRacRunTempDiffTime[lCount] = lTmpActTime;
								RunV.gRacRunTempActTime[lCount] = RunV.gRacRunTime[lCount] - lTmpActTime;
							}
						}
					}
				}
			}
			if (lPos > 0)
			{
				// Each pass takes the pending entry with the smallest actual time, ranks it and
				// clears its slot. A strict less-than means the earlier entry wins a tie. Setting
				// lCount to 0 restarts the scan from 1, and the loop ends when every slot is 0.
				for (lCount = 1; lCount <= lPos; lCount++)
				{
					if (RunV.gRacRunTempResult[lCount] > 0)
					{
						for (i = 2; i <= lPos; i++)
						{
							if (RunV.gRacRunTempResult[i] > 0 && RunV.gRacRunTempActTime[RunV.gRacRunTempResult[i]] < RunV.gRacRunTempActTime[RunV.gRacRunTempResult[lCount]])
							{
								lCount = i;
							}
						}
						lHorse = RunV.gRacRunTempResult[lCount];
						RunV.gRacRunTempResult[lCount] = 0;
						lTimeSame = false;
						for (i = 1; i <= lPos; i++)
						{
							if (lCount != i && RunV.gRacRunTempResult[i] > 0 && RunV.gRacRunTempActTime[RunV.gRacRunTempResult[i]] == RunV.gRacRunTempActTime[lHorse])
							{
								lTimeSame = true;
								break;
							}
						}
						// -110 marks that no margin has been found yet, and an exact tie with
						// another horse from this step gives 0.
						lTmpv0 = -110;
						if (lTimeSame)
						{
							lTmpv0 = 0;
						}
						else
						{
							for (i = 1; i <= RunV.gNoofRacingHorse; i++)
							{
								if (lHorse != i && !RunV.gRacRunFinish[i])
								{
									// Each other unfinished horse is wound back by the same
									// fraction of the step, to where it was when this horse
									// crossed. Unranked horses from this step still count as
									// unfinished. For example, old 119800, new 120000 and an
									// overshoot of 5 out of 10 give 119900, a gap of 100.
									lTmpHor = (float) (RunV.gRacRunHor[i] - PubF.Int((double)RunV.gRacRunTempDiffTime[lHorse] / RunV.gRacTimeFlag * (RunV.gRacRunHor[i] - RunV.gRacRunTempHor[i])));
									if (lTmpHor < RunV.gRacDistance * 100)
									{
										// The smallest gap to the line becomes the margin, and a
										// horse already past the line at that moment sets it to 1.
										if (lTmpv0 == -110 || lTmpv0 > (RunV.gRacDistance) * 100 - lTmpHor)
										{
											lTmpv0 = (RunV.gRacDistance) * 100 - lTmpHor;
										}
									}
									else
									{
										lTmpv0 = 1;
									}
								}
							}
						}
						RunV.gRacTempResult = RunV.gRacTempResult + 1;
						RunV.gRacRunResult[RunV.gRacTempResult] = lHorse;
						RunV.gRacRunTime[lHorse] = RunV.gRacRunTempActTime[lHorse];
						if (lHorse == 5)
						{
							Debug.Log("RunV.gRacRunTime[5]=" + Convert.ToString(RunV.gRacRunTime[lHorse]));
						}
						RunV.gRacRunFinish[lHorse] = true;
						// With no other unfinished horse, the margin stays -110 and no winning
						// distance is written.
						if (lTmpv0 != -110)
						{
							RunV.gRacRunWinDistance[lHorse] = (long) lTmpv0;
						}
						lCount = 0;
					}
				}
			}
		}
		else
		{
			if (lStopRacingPos == 2)
			{
				for (i = 1; i <= RunV.gNoofRacingHorse - 1; i++)
				{
					// Placed times are made non-decreasing by place: a time below the one above
					// becomes that time plus 1.
					if (RunV.gRacRunResult[i] > 0 && RunV.gRacRunResult[i + 1] > 0 && RunV.gRacRunTime[RunV.gRacRunResult[i]] > RunV.gRacRunTime[RunV.gRacRunResult[i + 1]])
					{
						RunV.gRacRunTime[RunV.gRacRunResult[i + 1]] = RunV.gRacRunTime[RunV.gRacRunResult[i]] + 1;
					}
				}
				for (i = 1; i <= RunV.gNoofRacingHorse; i++)
				{
					if (RunV.gRacRunResult[i] == 0)
					{
						lRacePos = i;
						break;
					}
				}
				// Running non-finishers first, then the scratched runners, as the normal ending has them.
				for (int lScratchPass = 0; lScratchPass <= 1; lScratchPass++)
				for (i = 1; i <= RunV.gNoofRacingHorse; i++)
				{
					if (!RunV.gRacRunFinish[i] && (lScratchPass == 1 || RunV.gRacRunScratch[i] == 0))
					{
						// Each remaining horse takes the next place, with a run time of minus its
						// place (place 6 gets -6), and the horse one place ahead gets winning
						// distance 9999. The first pass places the running horses, and the second
						// places only the scratched ones.
						RunV.gRacRunResult[lRacePos] = i;
						RunV.gRacRunTime[i] = -lRacePos * 1;
						RunV.gRacRunWinDistance[RunV.gRacRunResult[lRacePos - 1]] = 9999;
						RunV.gRacRunFinish[i] = true;
						lRacePos = lRacePos + 1;
					}
				}
			}
			// When places 1, 2 and 3 share a time, place 3 moves 1 later and place 2 gets margin
			// 1. The push then cascades while a time is not below the next one. For example, 700,
			// 700, 700, 701 becomes 700, 700, 701, 702, while a fourth time of 705 stops the
			// cascade at 701.
			if (RunV.gRacRunTime[RunV.gRacRunResult[1]] == RunV.gRacRunTime[RunV.gRacRunResult[2]] && RunV.gRacRunTime[RunV.gRacRunResult[2]] == RunV.gRacRunTime[RunV.gRacRunResult[3]])
			{
				RunV.gRacRunTime[RunV.gRacRunResult[3]] = RunV.gRacRunTime[RunV.gRacRunResult[3]] + 1;
				RunV.gRacRunWinDistance[RunV.gRacRunResult[2]] = 1;
				for (i = 3; i <= RunV.gNoofRacingHorse - 1; i++)
				{
					if (RunV.gRacRunTime[RunV.gRacRunResult[i]] >= RunV.gRacRunTime[RunV.gRacRunResult[i + 1]])
					{
						RunV.gRacRunTime[RunV.gRacRunResult[i + 1]] = RunV.gRacRunTime[RunV.gRacRunResult[i]] + 1;
						RunV.gRacRunWinDistance[RunV.gRacRunResult[i]] = 1;
					}
					else
					{
						break;
					}
				}
			}
			// The same treatment applies when places 2, 3 and 4 share a time, starting by pushing
			// place 4.
			if (RunV.gRacRunTime[RunV.gRacRunResult[2]] == RunV.gRacRunTime[RunV.gRacRunResult[3]] && RunV.gRacRunTime[RunV.gRacRunResult[3]] == RunV.gRacRunTime[RunV.gRacRunResult[4]])
			{
				RunV.gRacRunTime[RunV.gRacRunResult[4]] = RunV.gRacRunTime[RunV.gRacRunResult[4]] + 1;
				RunV.gRacRunWinDistance[RunV.gRacRunResult[3]] = 1;
				for (i = 4; i <= RunV.gNoofRacingHorse - 1; i++)
				{
					if (RunV.gRacRunTime[RunV.gRacRunResult[i]] >= RunV.gRacRunTime[RunV.gRacRunResult[i + 1]])
					{
						RunV.gRacRunTime[RunV.gRacRunResult[i + 1]] = RunV.gRacRunTime[RunV.gRacRunResult[i]] + 1;
						RunV.gRacRunWinDistance[RunV.gRacRunResult[i]] = 1;
					}
					else
					{
						break;
					}
				}
			}
			// The last two checks need only a pair, first places 3 and 4 and then 4 and 5, and
			// cascade from the later place in the same way.
			if (RunV.gRacRunTime[RunV.gRacRunResult[3]] == RunV.gRacRunTime[RunV.gRacRunResult[4]])
			{
				RunV.gRacRunTime[RunV.gRacRunResult[4]] = RunV.gRacRunTime[RunV.gRacRunResult[4]] + 1;
				RunV.gRacRunWinDistance[RunV.gRacRunResult[3]] = 1;
				for (i = 4; i <= RunV.gNoofRacingHorse - 1; i++)
				{
					if (RunV.gRacRunTime[RunV.gRacRunResult[i]] >= RunV.gRacRunTime[RunV.gRacRunResult[i + 1]])
					{
						RunV.gRacRunTime[RunV.gRacRunResult[i + 1]] = RunV.gRacRunTime[RunV.gRacRunResult[i]] + 1;
						RunV.gRacRunWinDistance[RunV.gRacRunResult[i]] = 1;
					}
					else
					{
						break;
					}
				}
			}
			if (RunV.gRacRunTime[RunV.gRacRunResult[4]] == RunV.gRacRunTime[RunV.gRacRunResult[5]])
			{
				RunV.gRacRunTime[RunV.gRacRunResult[5]] = RunV.gRacRunTime[RunV.gRacRunResult[5]] + 1;
				RunV.gRacRunWinDistance[RunV.gRacRunResult[4]] = 1;
				for (i = 5; i <= RunV.gNoofRacingHorse - 1; i++)
				{
					if (RunV.gRacRunTime[RunV.gRacRunResult[i]] >= RunV.gRacRunTime[RunV.gRacRunResult[i + 1]])
					{
						RunV.gRacRunTime[RunV.gRacRunResult[i + 1]] = RunV.gRacRunTime[RunV.gRacRunResult[i]] + 1;
						RunV.gRacRunWinDistance[RunV.gRacRunResult[i]] = 1;
					}
					else
					{
						break;
					}
				}
			}
			// Status 9 is set for both stop reasons and is set only here.
			RunV.gRacStatus = 9;
		}
	}
}
