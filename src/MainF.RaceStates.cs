/*
 * Drives the per-frame look and pacing of a race. For each horse it picks horse and jockey
 * animation clips and cross-fades them in, then scales their playback speed against the fastest
 * horse. It also eases the follow camera behind a point, places and turns the starting gate for
 * the track and distance, and steps the race status machine. State is shared through static RunV
 * fields and MainF fields such as lRunInterval, lRunCurCamMove and gGateObject.
 * ChangeAnimationAction writes the action numbers that ChangeAnimationSpeed reads, and SetGatePos
 * must have found gGateObject before CalHorsePos plays "OpenGate" on it.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour {
	/// <summary>
	/// A horse with a positive gRacRunHor gets a running clip chosen from its gRacRunImageNo;
	/// otherwise it gets a random standing clip. A new pair is chosen only when no horse clip from
	/// slots 1 to 11 is playing, so a clip that is still running is never cut off. Image numbers 4
	/// to 8 map to action n-1 for both models; 9 to 12 keep horse action 8 and give jockey action
	/// 21-n, so 9 gives 12 and 12 gives 9.
	/// </summary>
	public virtual void ChangeAnimationAction (int lHorseNo)
	{
		if (RunV.gRacRunHor[lHorseNo] > 0) {
			if (RunV.gHorseAnimationFirstTime[lHorseNo]) {
				// The standing clips (horse actions 9 to 11) are inside the range that
				// CheckHorseAnimationIsPlay scans. Stopping them on the first moving frame lets
				// the check below return false at once, so a running clip starts in the same call.
				gRunHorse[lHorseNo].animation.Stop();
				gRunJockey[lHorseNo].animation.Stop();
				RunV.gHorseAnimationFirstTime[lHorseNo] = false;
			}
			if(!CheckHorseAnimationIsPlay(lHorseNo)) {
				if (RunV.gRacRunImageNo[lHorseNo] == 2) {
					RunV.gRacRunHorseActionNo[lHorseNo]  = 2 ;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 2 ;
				}else if (RunV.gRacRunImageNo[lHorseNo] == 3) {
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 8;
				}else if (RunV.gRacRunImageNo[lHorseNo] == 4) {
					RunV.gRacRunHorseActionNo[lHorseNo]  = 3;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 3;
				}else if (RunV.gRacRunImageNo[lHorseNo] == 5) {
					RunV.gRacRunHorseActionNo[lHorseNo]  = 4;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 4;
				}else if (RunV.gRacRunImageNo[lHorseNo] == 6) {
					RunV.gRacRunHorseActionNo[lHorseNo]  = 5;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 5;
				}else if (RunV.gRacRunImageNo[lHorseNo] == 7) {
					RunV.gRacRunHorseActionNo[lHorseNo]  = 6;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 6;
				}else if (RunV.gRacRunImageNo[lHorseNo] == 8) {
					RunV.gRacRunHorseActionNo[lHorseNo]  = 7;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 7;
				}else if (RunV.gRacRunImageNo[lHorseNo] == 9) {
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 12;
				}else if (RunV.gRacRunImageNo[lHorseNo] == 10) {
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 11;
				}else if (RunV.gRacRunImageNo[lHorseNo] == 11) {
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 10;
				}else if (RunV.gRacRunImageNo[lHorseNo] == 12) {
					RunV.gRacRunHorseActionNo[lHorseNo]  = 8;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 9;
				}else if (RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[4]) {
					RunV.gRacRunHorseActionNo[lHorseNo] = 8;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 8;
				}else {
					RunV.gRacRunHorseActionNo[lHorseNo] = 1 ;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 1 ;
				}
				// The action numbers index the gRunHorseAction and gRunJockeyAction name arrays;
				// the 0.02 second cross-fade makes the switch almost immediate.
				gRunHorse[lHorseNo].animation.CrossFade(RunV.gRunHorseAction[RunV.gRacRunHorseActionNo[lHorseNo]],0.02f);
				gRunJockey[lHorseNo].animation.CrossFade(RunV.gRunJockeyAction[RunV.gRacRunJockeyActionNo[lHorseNo]],0.02f);
			}
		}else {
			if(!CheckHorseAnimationIsPlay(lHorseNo)) {
				// Values 2 to 5 pick the specific pairs below; any other result falls to the
				// default pair 9/13.
				float IDnum = PubF.Int( Random.value*5 )+1;
				if (IDnum == 2) {
					RunV.gRacRunHorseActionNo[lHorseNo] = 10;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 14;
				}else if (IDnum == 3) {
					RunV.gRacRunHorseActionNo[lHorseNo] = 9;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 15;
				}else if (IDnum == 4) {
					RunV.gRacRunHorseActionNo[lHorseNo] = 9;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 16;
				}else if (IDnum == 5) {
					RunV.gRacRunHorseActionNo[lHorseNo] = 11;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 17;
				}else {
					RunV.gRacRunHorseActionNo[lHorseNo] = 9;
					RunV.gRacRunJockeyActionNo[lHorseNo] = 13;
				}
				gRunHorse[lHorseNo].animation.CrossFade(RunV.gRunHorseAction[RunV.gRacRunHorseActionNo[lHorseNo]],0.02f);
				gRunJockey[lHorseNo].animation.CrossFade(RunV.gRunJockeyAction[RunV.gRacRunJockeyActionNo[lHorseNo]],0.02f);
				// Marks the horse so that the standing clip is stopped the first time it is seen
				// moving.
				RunV.gHorseAnimationFirstTime[lHorseNo] = true;
			}
		} 
	}
	/// <summary>
	/// Only the horse model is checked, never the jockey, and slot 0 of gRunHorseAction is skipped;
	/// the loop returns true on the first playing clip it finds.
	/// </summary>
	public virtual bool CheckHorseAnimationIsPlay (int lHorseNo)
	{
		bool lI = false;
		for(int i = 1; i <= 11; i++){
			if (gRunHorse[lHorseNo].animation.IsPlaying(RunV.gRunHorseAction[i])){
				lI = true;
				break;
			}
		}
		return lI;
	}
	/// <summary>
	/// The user's horse gets a fixed speed, which the status 5 to 7 branch never reaches. Other
	/// horses get a random 1.0 to 1.3 during statuses 5 to 7, otherwise a value from the gap to the
	/// fastest horse. A horse with zero current speed outside those cases keeps 0, which freezes
	/// its clips.
	/// </summary>
	public virtual void ChangeAnimationSpeed (int lHorseNo)
	{
		float lValue = 0;
		if (lHorseNo == RunV.gRacUserControlHorse) {
			if (RunV.gRacMode >= 8) {
				lValue = 1.15f;
			}else {
				lValue = 1.2f;   
			}
		}else if (RunV.gRacStatus >= 5 && RunV.gRacStatus <= 7) {
			lValue = 1+Random.value*3/10;
		}else if (RunV.gRacRunCurSpeed[lHorseNo] > 0) {
			if (RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4]) {
				// Before gRacRunDistance[4] a gap of 30 takes 0.2 off 1.25. For example, a gap of
				// 15 gives 1.25 - 0.1 = 1.15, and a gap of 30 or more clamps to 1.05.
				lValue = 1.25f -  (RunV.gRacRunCurSpeed[RunV.gRacRunTheFastestHorseNo] - RunV.gRacRunCurSpeed[lHorseNo]) / 30f*0.2f;
				if (lValue > 1.25f ) {
					lValue = 1.25f ;
				}else if (lValue < 1.05f) {
					lValue = 1.05f;
				}
			}else {
				// After that distance the scale is wider: a gap of 40 gives 1.35 - 40/80*0.3 =
				// 1.2, clamped to the range 1.05 to 1.35.
				lValue = 1.35f -  (RunV.gRacRunCurSpeed[RunV.gRacRunTheFastestHorseNo] - RunV.gRacRunCurSpeed[lHorseNo]) / 80f*0.3f;
				if (lValue > 1.35f ) {
					lValue = 1.35f;
				}else if (lValue < 1.05f) {
					lValue = 1.05f;
				}
			}
		}
		
		// Action number 0 means no clip has been assigned yet, so nothing is indexed.
		if (RunV.gRacRunHorseActionNo[lHorseNo] > 0)  gRunHorse[lHorseNo].animation[RunV.gRunHorseAction[RunV.gRacRunHorseActionNo[lHorseNo]]].speed = lValue;
		if (RunV.gRacRunJockeyActionNo[lHorseNo] > 0) gRunJockey[lHorseNo].animation[RunV.gRunJockeyAction[RunV.gRacRunJockeyActionNo[lHorseNo]]].speed = lValue;
	}
	/// <summary>
	/// Eases the pan offset lRunCurCamMove toward lRunCamMove at 150 per 1000 units of
	/// gTimeElapsed, clamping so that it never overshoots. It then places the camera lDiffDistance
	/// behind lVec along lAngle-180 degrees, converted to radians with RunV.gPI.
	/// </summary>
	public virtual void SetCamfocusVector (Vector3 lVec, float lAngle, float lDiffDistance, float lY)
	{
		Vector3 lTVec = new Vector3();
		if (lRunCurCamMove > lRunCamMove) { 
			lRunCurCamMove -= 150*RunV.gTimeElapsed*0.001f;
			if(lRunCurCamMove < lRunCamMove ) lRunCurCamMove = lRunCamMove;
		}else if (lRunCurCamMove < lRunCamMove){
			lRunCurCamMove += 150*RunV.gTimeElapsed*0.001f;
			if(lRunCurCamMove > lRunCamMove ) lRunCurCamMove = lRunCamMove;
		}
		lTVec.x = lVec.x - lDiffDistance * Mathf.Sin ((lAngle-180)/ 180.0f*RunV.gPI);
		lTVec.z = lVec.z - lDiffDistance * Mathf.Cos ((lAngle-180)/ 180.0f*RunV.gPI);
		
		if (lControlHorseCamNo == 1) {
			// Track coordinates become Unity units divided by 100 with the axes swapped: world x
			// comes from track z and world z from minus track x. Camera 1 sits higher (300) with a
			// 10 degree pitch; the other sits at 220 with a 14 degree pitch.
			RunV.gMainCamPos.x= lTVec.z/100.0f;
			RunV.gMainCamPos.y= (300+lY)/100.0f;
			RunV.gMainCamPos.z= lTVec.x*-1/100.0f;					
			RunV.gMainCamRot.x=10;	
			RunV.gMainCamRot.y= lAngle+lRunCurCamMove-270;
			RunV.gMainCamRot.z=0;
		}else {
			RunV.gMainCamPos.x= lTVec.z/100.0f;
			RunV.gMainCamPos.y= (220+lY)/100.0f;
			RunV.gMainCamPos.z= lTVec.x*-1/100.0f;					
			RunV.gMainCamRot.x=14;	
			RunV.gMainCamRot.y= lAngle+lRunCurCamMove-270;
			RunV.gMainCamRot.z=0;
		}
		
		Camera.main.transform.position = RunV.gMainCamPos;
		Camera.main.transform.eulerAngles = RunV.gMainCamRot;
		Camera.main.fieldOfView =25;
		
	}
	
	/// <summary>
	/// Finds the gate, sets its idle clip to loop and "OpenGate" to play once, and starts idle. On
	/// device 3 with gDisplayHML of 2 or less the shaders are left as they are; otherwise the gate
	/// materials switch to unlit shaders, which requires materials 1 and 2 to exist.
	/// </summary>
	public virtual void SetGatePos ()
	{
		gGateObject = GameObject.Find("PlayGround_HK_StartPointGate");
		if (PubF.gDevice == 3 && PubF.gDisplayHML <=2) {
			
		}else {
			GameObject.Find("StartPointGate_model").renderer.materials[1].shader = Shader.Find("Unlit/Texture");
			GameObject.Find("StartPointGate_model").renderer.materials[2].shader = Shader.Find("Unlit/Transparent");
			GameObject.Find("StartPointGateLight").renderer.material.shader = Shader.Find("Unlit/Transparent");
		}
		gGateObject.animation["idle"].wrapMode = WrapMode.Loop ;
		gGateObject.animation["OpenGate"].wrapMode = WrapMode.Once ;
		gGateObject.animation.Play("idle");
		int lRunLand = RunV.gRacLand;
		float lDistance;
		// Yaw is added to the gate's current angles, so each call turns it further. A distance
		// with no matching case leaves lGatePos and the yaw unchanged. On lands 1 and 3, a start
		// offset of -140 on z goes with +90 and +140 goes with +270.
		if (lRunLand == 1) {
			lDistance = RunV.gRacDistance;
			if (lDistance == 1000) {
				lGatePos = new Vector3(RunV.gRunGrass1000StartX, 0,RunV.gRunGrass1000StartZ-140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+90,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 1200) {
				lGatePos = new Vector3(RunV.gRunGrass1200StartX, 0,RunV.gRunGrass1200StartZ+140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+270,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 1400) {
				lGatePos = new Vector3(RunV.gRunGrass1400StartX, 0,RunV.gRunGrass1400StartZ+140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+270,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 1600) {
				lGatePos = new Vector3(RunV.gRunGrass1600StartX, 0,RunV.gRunGrass1600StartZ+140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+270,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 1800) {
				lGatePos = new Vector3(RunV.gRunGrass1800StartX, 0,RunV.gRunGrass1800StartZ+140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+270,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 2000) {
				lGatePos = new Vector3(RunV.gRunGrass2000StartX, 0,RunV.gRunGrass2000StartZ-140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+90,gGateObject.transform.eulerAngles.z);
			}else  if (lDistance == 2200) {
				lGatePos = new Vector3(RunV.gRunGrass2200StartX, 0,RunV.gRunGrass2200StartZ-140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+90,gGateObject.transform.eulerAngles.z);
			}else  if (lDistance == 2400) {
				lGatePos = new Vector3(RunV.gRunGrass2400StartX, 0,RunV.gRunGrass2400StartZ-140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+90,gGateObject.transform.eulerAngles.z);
			}
		}else if (lRunLand == 2) {
			lDistance = RunV.gRacDistance;
			if (lDistance == 1000) {
				// Land 2 uses fixed track coordinates and the straight angles from RunV instead of
				// computed start points.
				lGatePos = new Vector3(-12544.57f, 258.5528f, -23781.59f);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+RunV.gRunHVStraightD_Angle,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 1200) {
				lGatePos = new Vector3(8435.887f, 263.3779f, -32698.12f);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+RunV.gRunHVStraightC_Angle,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 1650) {
				lGatePos = new Vector3(10769.96f, 0,12556.08f);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+RunV.gRunHVStraightB_Angle,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 1800) {
				lGatePos = new Vector3(5863.536f, 0,26506.78f);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+RunV.gRunHVStraightB_Angle,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 2200) {
				lGatePos = new Vector3(-12482.69f, 2.32383f, 1071.739f);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+RunV.gRunHVStraightD_Angle,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 2400) {
				lGatePos = new Vector3(-12545.54f, 257.33f, -18714.77f);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+RunV.gRunHVStraightD_Angle,gGateObject.transform.eulerAngles.z);
			}
		}else if (lRunLand == 3) {
			lDistance = RunV.gRacDistance;
			if(lDistance == 1200) {
				lGatePos = new Vector3(RunV.gRunDirt1200StartX, 0,RunV.gRunDirt1200StartZ+140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+270,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 1650) {
				lGatePos = new Vector3(RunV.gRunDirt1650StartX, 0,RunV.gRunDirt1650StartZ-140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+90,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 1800) {
				lGatePos = new Vector3(RunV.gRunDirt1800StartX, 0,RunV.gRunDirt1800StartZ-140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+90,gGateObject.transform.eulerAngles.z);
			}else if (lDistance == 2000) {
				lGatePos = new Vector3(RunV.gRunDirt2000StartX, 0,RunV.gRunDirt2000StartZ-140);
				gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+90,gGateObject.transform.eulerAngles.z);
			}
		}
		
		if (RunV.gRacLand == 2) {
			// Transform.position returns a copy, so each component is written through a new
			// Vector3; the three lines together give one full position.
			gGateObject.transform.position = new Vector3(lGatePos.x/100,gGateObject.transform.position.y,gGateObject.transform.position.z);
			gGateObject.transform.position = new Vector3(gGateObject.transform.position.x,lGatePos.y/100,gGateObject.transform.position.z);
			gGateObject.transform.position = new Vector3(gGateObject.transform.position.x,gGateObject.transform.position.y,lGatePos.z/100);
			gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y+270,gGateObject.transform.eulerAngles.z);
		}else {
			// Off land 2 the same axis swap as the camera is used: land 1 at 1000 turns +90 then
			// -90, a net 0, while 1200 turns +270 then -90, a net +180.
			gGateObject.transform.position = new Vector3(lGatePos.z/100,gGateObject.transform.position.y,gGateObject.transform.position.z);
			gGateObject.transform.position = new Vector3(gGateObject.transform.position.x,lGatePos.y/100,gGateObject.transform.position.z);
			gGateObject.transform.position = new Vector3(gGateObject.transform.position.x,gGateObject.transform.position.y,lGatePos.x/-100);		
			gGateObject.transform.eulerAngles = new Vector3(gGateObject.transform.eulerAngles.x,gGateObject.transform.eulerAngles.y-90,gGateObject.transform.eulerAngles.z);
		}
	}
	
	/// <summary>
	/// Advances the race one step per call. Modes 6 and 7 walk status 6, 7, 8 and then feed stored
	/// values on a timer. Mode 8 runs the live race: 4 jumps to 6, a 4000 wait, a 500 countdown,
	/// gate opening, simulation steps, and the results at 9. It then sets mode 6 after ReadyReplay,
	/// so later calls take the first branch. lProgramClose skips the waits.
	/// </summary>
	public virtual void CalHorsePos ()
	{
		if (RunV.gRacMode == 6 || RunV.gRacMode == 7) {
			if (RunV.gRacStatus == 6) {
				RunV.gRacStatus = 7;
			} else if (RunV.gRacStatus == 7) {
				RunV.gRacStatus = 8;
				RunV.gGateOpen = true; 
			} else if (RunV.gRacStatus == 8){
				if (lProgramClose) {
					lResultScreen = true;	
				}else {
					// The remainder is kept after subtracting, so leftover time carries into the
					// next frame. The first wait uses whatever lRunReplyInterval held before;
					// every later wait is 45.
					lRunInterval += RunV.gTimeElapsed;
					if (lRunInterval >= lRunReplyInterval) {
						lRunInterval -= lRunReplyInterval;
						getReplayRunningValue();
						lRunReplyInterval = 45;
						RunF.SortHorse();
					}
				}
			}
		} else if (RunV.gRacMode == 8) {
			if (RunV.gRacStatus == 4) {
				RunV.gRacStatus = 6;
			} else if (RunV.gRacStatus == 6) {
				if (lProgramClose) {
				    RunV.gRacStatus = 7;
				}else {
					// The 4000 wait counts gTimeElapsed across frames; reaching it plays the start
					// sound and hands speech cue 1 to SoundF.
					lGateDelateCount += RunV.gTimeElapsed;
					if (lGateDelateCount >= 4000) {
						SoundF.SoundPlay(0,SoundF.AudRacingStart,0.5f,false);
						RunV.gRacStatus = 7;
						SoundF.gSpeaking = true;
						SoundF.gSpeakNo = 1 ;
					}
				}
			} else if (RunV.gRacStatus == 7) {
				if (lProgramClose) {
					RunV.gRacStatus = 8;
				} else {
					// The int cast drops the fractional part of each frame's sum, so the countdown
					// only moves in whole units of elapsed time.
					lRunCountDownFlag = (int)(lRunCountDownFlag + RunV.gTimeElapsed);
					if (lRunCountDownFlag >= 500) {
						gGateObject.animation.Stop ();
						gGateObject.animation.Play ("OpenGate");
						RunV.gRacStatus = 8;
					}
				}
			} else if (RunV.gRacStatus == 8) {
				if (!RunV.gGateOpen) RunV.gGateOpen =true ;
				lGetOnlineValue = false;
				if (lProgramClose) {
					// Runs the whole rest of the race in one call. The loop ends only when
					// something it calls sets gRacStatus to 9.
					while (RunV.gRacStatus != 9) {
						StartCalRunning ();
						lGetOnlineValue = true;
						RunF.CalRacTime (0);
                        getPace();
						RunF.SortHorse ();
					}
				}else {	
					// When lLast200 is set and the horse in slot 1 of gRacRunSortHor is between
					// the start and gRacLastDistance[2], steps run in this frame until it reaches
					// that distance.
					if (lLast200 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 0 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[2]){ 
						while (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[2]) {
							StartCalRunning ();
							lGetOnlineValue = true;
							RunF.CalRacTime (0);
                            getPace();
							RunF.SortHorse ();
						}
					} else {
						// One step runs per 45 units of elapsed time, at most one per frame. An
						// elapsed time of 100 runs one step and leaves 55, so the next frame steps
						// at once. Replay data is stored only after slot 1 passes
						// gRacLastDistance[2].
						lRunInterval += RunV.gTimeElapsed;
						if (lRunInterval >= 45) {
							lRunInterval -= 45 ;
							if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacLastDistance[2]) RunF.StoreReplayStr ();
							StartCalRunning ();
							lGetOnlineValue = true;
							RunF.CalRacTime (0);
                            getPace();
							RunF.SortHorse ();
						}
					}
				}
			} else if (RunV.gRacStatus == 9) {
				// Results are built in either case; only a normal run goes on to prepare the
				// replay in mode 6.
				SoundF.StopAllSound();
				RacingResult_Start();
				if (lProgramClose) {
					lResultScreen = true;	
				}else { 
					RunV.gRacMode = 6;
					ReadyReplay ();
				}					
			}
		} 
	}
}
