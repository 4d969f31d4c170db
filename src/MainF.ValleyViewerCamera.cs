using UnityEngine;

public partial class MainF : MonoBehaviour {

public virtual void getHVViewerCam () { // if RunViewer selected
    // Procedure for HV Viewer Camera
    // lCCCamPosVector is Camera position, lookAt where camera is looking, always face the place of lookAt
    // Actual Camera position = lCCCamPosVector + lCCCurAdj (i.e. adjust left, right, top, down)
    // Actual LoopAt position = lCCNewLookAt + lCCCurAdj + lCCLookAtCurAdj (i.e. adjust left, right, top, down)
    // so if lCCLookAtCurAdj = 0, it will look at same place with lCCCamAdj, so the viewer will see the thing from right angle
    // Every status, following variables need to be adjusted:-
    // 1) lCCCamPosVector = lookAt position & 2) lCCDistance = distance between position & LookAt+lCCCurAdj + lCCLookAtCurAdj
    // 3) lCCAdj = specify camera angle 4) lCCViewFrustum = camera view field 5) lCCSecond = to see the field in how many second
    // 6) lCCHorVer = use to specify horse vertical position 7) lCCHorSortNo = use to specify whose horse to be seen
    // Current variables are CurDistance, CurAdj, LookAtCurAdj, CurViewFrustum these will gradually adjust to lCCDistance, lCCAdj, lCCLookAtCurAdj, lCCViewFrustum every 1/60 second upto the lCCSecond time
    // e.g.  from current viewfrustum 50 to 40 in 2 seconds, i.e. (50-40/2) eachtime it will automatically adjust viewfrustum

	int a;
	// in some case at last few second 1.) side camera at 2nd arch - when horse pass finished striaght distance then enter the slope distance
	lCCCamStop = false;
	lCCSpecialCam = false;
	lCCSecond=0; // default - some status dont use, the program use auto. will overwrite by specified second only in certain status
	// specified one horse to view (, otherwise will view the leading horse)
	if (lRunViewerFocusHorse == 0) { // no specify horse to view
		// This defaults to horse 1 when no horse has moved past zero. On equal distances the lower
		// index is kept, because the comparison is strict.
		lCCHorSortNo = 1;
		lCCTempHor=0;
		// find out which horse are leading
		for (a = 1; a <= RunV.gNoofRacingHorse; a++) {
			if (RunV.gRacRunHor [a] > lCCTempHor) {
				lCCTempHor = (float)RunV.gRacRunHor[a];
				lCCHorSortNo = a;
			}
		}
	} else {
		lCCHorSortNo = lRunViewerFocusHorse;
	}
	// Actual horse height adjust, use lCCHorVer, try to bring all horse to same vertical line
	if (RunV.gRacRunHor [lCCHorSortNo] > RunV.gRunHVPartDistance [14]) {
		if (lCCHorVer > RunV.gRacRunVer [lCCHorSortNo]) { // if positive, need to bring it down
			// The vertical value moves toward the horse's value at 200 per second, assuming
			// gTimeElapsed is in milliseconds. It is clamped so that it never overshoots in one
			// step, and it is capped at 1000.
			lCCHorVer -= 200*RunV.gTimeElapsed*0.001f;   // this if is to ensure var not exceed the set
			if (lCCHorVer < RunV.gRacRunVer [lCCHorSortNo]) {
				lCCHorVer = (float)RunV.gRacRunVer[lCCHorSortNo];
			}
		} else if (lCCHorVer < RunV.gRacRunVer [lCCHorSortNo]) { // if negative, need to bring it up
			lCCHorVer += 200*RunV.gTimeElapsed*0.001f;
			if (lCCHorVer > RunV.gRacRunVer [lCCHorSortNo]) {
				lCCHorVer = (float)RunV.gRacRunVer[lCCHorSortNo];
			}
		}
		if (lCCHorVer > 1000) { // limit the top
			lCCHorVer = 1000;
		}
	} else {
		lCCHorVer=0;
	}

	float totDistance = RunV.gRacDistance;
	// Only these race distances get a special opening shot, and each covers just the first part of
	// the run. While it applies, the generic section presets are skipped entirely.
	if (totDistance == 1650 || totDistance == 1000 || totDistance == 1200 ||  totDistance == 1800 ||  totDistance == 2200) {
		if (totDistance == 1000) {
			if (RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [12]) {	// end of 4th corner
				lCCSpecialCam = true;
				// In the first 500 of run distance the current values are set equal to the
				// targets, so the opening shot appears at once with no easing. Past that point
				// only the targets are set, so the camera eases from wherever it is.
				if (RunV.gRacRunHor [lCCHorSortNo] < 500) {
					lCCCamPosVector = new Vector3 (22314.91f, 5000, -4684.104f);
					lCCDistance = 3500;
					lCCCurDistance = 3500;
					lCCAdj = new Vector3 (-990, 440, 0);
					lCCCurAdj = new Vector3 (-990, 440, 0);
					lCCLookAtAdj = new Vector3 (0, 0, 0);
					lCCLookAtCurAdj = new Vector3 (0, 0, 0);
					lCCViewFrustum = 30;
					lCCCurViewFrustum = lCCViewFrustum;
					lCCStatus = 1;
				} else {
					lCCCamPosVector = new Vector3 (22314.91f, 5000, -4684.104f);
					lCCDistance = 3000;
					lCCAdj = new Vector3 (250, 340, -400);
					// Status 121 and a 2 second time match the first generic preset of the home
					// straight, so the shot does not reset when the generic code takes over after
					// section 12.
					lCCStatus = 121;
					lCCSecond = 2;
					lCCViewFrustum = 35;
				}
			}
		} else if (totDistance == 1200) { // 4letr(-4sec)
			if (RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [9]) { // just before 4th corner
				lCCSpecialCam = true;
				if (RunV.gRacRunHor [lCCHorSortNo] < 500) {
					lCCCamPosVector = new Vector3 (22314.91f, 5000, -4684.104f);
					lCCDistance = 2000;
					lCCCurDistance = 2000;
					lCCAdj = new Vector3 (-200, 540, 200);
					lCCCurAdj = new Vector3 (-200, 540, 200);
					lCCLookAtAdj = new Vector3 (0, 0, 0);
					lCCLookAtCurAdj = new Vector3 (0, 0, 0);
					lCCViewFrustum = 30;
					lCCCurViewFrustum = lCCViewFrustum;
					lCCStatus = 1;
				} else {
					lCCCamPosVector = new Vector3 (22314.91f, 5000, -4684.104f);
					lCCDistance = 2500;
					lCCAdj = new Vector3 (700, 500, 0);
					lCCLookAtAdj = new Vector3 (0, 0, 0);
					lCCSecond=3;
					lCCViewFrustum = 30;
					lCCStatus = 12;
				}
			}
		} else if (totDistance == 1650) {
			if (RunV.gRacRunHor [lCCHorSortNo] < 10000) {
				lCCSpecialCam = true;
				lCCCamPosVector = new Vector3 (22314.91f, 5000, -4684.104f);
				lCCDistance = 4000;
				lCCCurDistance = 4000;
				lCCAdj = new Vector3 (1000, -270, 0);
				lCCCurAdj = new Vector3 (1000, -270, 0);
				lCCLookAtAdj = new Vector3 (0, 250, 0);
				lCCLookAtCurAdj = new Vector3 (0, -200, 0);
				lCCViewFrustum = 35;
				lCCCurViewFrustum = lCCViewFrustum;
				lCCStatus = 1;
			}
		} else if (totDistance == 1800) {
			if (RunV.gRacRunHor [lCCHorSortNo] < 10000) {
				lCCSpecialCam = true;
				lCCCamPosVector = new Vector3 (22314.91f, 5000, -4684.104f);
				lCCDistance = 3500;
				lCCCurDistance = 3500;
				lCCAdj = new Vector3 (1000, -170, 0);
				lCCCurAdj = new Vector3 (1000, -170, 0);
				lCCLookAtAdj = new Vector3 (0, 250, 0);
				lCCLookAtCurAdj = new Vector3 (0, -200, 0);
				lCCViewFrustum = 35;
				lCCCurViewFrustum = lCCViewFrustum;
				lCCStatus = 1;
			}
		} else if (totDistance == 2200) {
			// before 4th corner
			if (RunV.gRacRunHor [lCCHorSortNo] < 8000) {
				lCCSpecialCam = true;
				// The 2200 opening uses a different anchor from every other preset. lCCCurDistance
				// is not set here, so the distance still eases from its previous value.
				lCCCamPosVector = new Vector3 (-9446.789f, 3331.364f, 27418.98f);
				lCCDistance = 4000;
				lCCAdj = new Vector3 (-700, 0, 0);
				lCCCurAdj = new Vector3 (-700, 0, 0);
				lCCLookAtAdj = new Vector3 (0, 0, 0);
				lCCLookAtCurAdj = new Vector3 (0, 0, 0);
				lCCViewFrustum = 30;
				lCCCurViewFrustum = lCCViewFrustum;
				lCCStatus = 1;
			}
		}
	}
	
	// The generic presets run only when no distance-specific opening shot has claimed this frame.
	// Each range shares its boundary with the next, so at an exact boundary value the earlier
	// range wins.
	if (!lCCSpecialCam && !lCCCamStop) {
		// for all other racM and race dist, 
		// 1st starting point - side view 
		if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [2] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [3]) {
			//In even, there are different racM - flat, finish, turf, inner, practice, i=2, in practice, dont need to calculate every 50M, straight go in flat race, the star is moved, cos people got lost by squeezing
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			lCCDistance = 3000;
			// Within a section, the sub-preset, and so the status, steps every 10000 of run
			// distance. This gives a small camera change per segment.
			if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [2]+10000) {
				lCCAdj = new Vector3(250, 300, -800);
				lCCStatus=21;
			} else if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [2]+20000) {
				lCCAdj = new Vector3(250, 100, -900);
				lCCStatus=22;
			} else  {
				lCCAdj = new Vector3(250, 280, -1200);
				lCCStatus=23;
			}
			lCCSecond=3;
			lCCViewFrustum=40;
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [3] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [4]) {		
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [3]+15000) {
				lCCDistance = 2700;
				lCCAdj = new Vector3(250, 280, -1700);
				lCCSecond=5;
				lCCStatus=31;
			} else  {
				lCCDistance = 1000;
				lCCAdj = new Vector3(700, 200, -700);
				lCCLookAtAdj=new Vector3(0, 100, 0);
				lCCSecond=5;
				lCCStatus=32;
			}
			lCCViewFrustum=40;
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [4] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [5]) {
			// in front or behind
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [4]+8000) {
				lCCDistance = 1500;
				lCCAdj = new Vector3(500, 100, -200);
				lCCLookAtAdj=new Vector3(0, 100, 0);
				lCCSecond=2;
				lCCStatus=41;
				lCCViewFrustum=30;
			} else if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [4]+17000) {
				lCCDistance = 2000;
				lCCAdj = new Vector3(400, -200, 100);
				lCCLookAtAdj=new Vector3(0, 400, 0);
				lCCSecond=5;
				lCCStatus=42;
				lCCViewFrustum=30;
			} else if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [4]+26000) {
				lCCDistance = 3000;
				lCCAdj = new Vector3(500, -1000, 550);
				lCCLookAtAdj=new Vector3(0, 1200, 0);
				lCCSecond=5;
				lCCStatus=43;
				lCCViewFrustum=40;
			} else {
				lCCDistance = 5000;
				// next centre
				lCCAdj = new Vector3(0, -1900, 1200);
				lCCLookAtAdj=new Vector3(0, 1900, 0);
				lCCSecond=3;
				lCCStatus=44;
				lCCViewFrustum=50;
			}
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [5] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [6]) {
			// top centre 
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			lCCDistance = 5000;
			lCCAdj = new Vector3(0, -1900, 1200);
            lCCLookAtAdj = new Vector3(0, 1900, 0);
			lCCSecond=2;
			lCCViewFrustum=50;
			lCCStatus=5;
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [6] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [7]) {
			// out front, centre, and down
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			lCCDistance = 4000;
			lCCAdj = new Vector3(0, -600, 1200);
			lCCLookAtAdj=new Vector3(0, 400, 0);
			lCCSecond=3;
			lCCViewFrustum=40;
			lCCStatus=6;
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [7] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [8]) {
			// at 3rd corner 
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [7]+6000) {
				lCCDistance = 3500;
				lCCAdj = new Vector3(600, -200, 1200);
				lCCLookAtAdj=new Vector3(0, 100, 0);
				lCCSecond=3;
				lCCViewFrustum=40;
				lCCStatus=71;
			} else {
				lCCDistance = 4000;
				lCCAdj = new Vector3(2000, 100, 1200);
				lCCLookAtAdj=new Vector3(0, 0, 0);
				lCCSecond=5;
				lCCViewFrustum=40;
				lCCStatus=72;
			}
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [8] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [9]) {
			// out front and centre
			// Actual Camera position
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			lCCDistance = 2500;
			lCCAdj = new Vector3(2600, 600, 1200);
			lCCLookAtAdj=new Vector3(0, 0, 0);
			lCCSecond=5;
			lCCViewFrustum=40;
			lCCStatus=8;
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [9] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [10]) {
			// out right,  up,  runHor9-10
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			lCCDistance = 2500;
			lCCAdj = new Vector3(1800, 500, 0);
			lCCLookAtAdj=new Vector3(0, 0, 0);
			lCCSecond=5;
			lCCViewFrustum=40;
			lCCStatus=9;
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [10] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [11]) {
			// runHor10-11 right side - before 4th corner		
			// Actual Camera position
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			lCCDistance = 3000;
			lCCAdj = new Vector3(1200, 400, -600);
			lCCLookAtAdj=new Vector3(0, 0, 0);
			lCCSecond=5;
			lCCViewFrustum=40;
			lCCStatus=10;
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [11] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [12]) {
			// 4th corner - side view
			// Actual Camera position
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			lCCDistance = 3000;
			lCCAdj = new Vector3(800, 300, -650);
			lCCLookAtAdj=new Vector3(0, 0, 0);
			lCCSecond=5;
			lCCViewFrustum=40;
			lCCStatus=11;
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [12] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [13]) {
			// end 4 corner, start straight runHor 12-13, runHor[13] = 2000, total 4 corners + 2400
			// improve such that the status increased by every 10000cm, camera change a bit
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			lCCDistance = 3000;
			if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [12]+10000) {
				lCCAdj = new Vector3(250, 300, -750);
				lCCStatus=121;
				if (RunV.gRacDistance==1000) lCCSecond=2; else  lCCSecond=3;
			} else if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [12]+20000) {
				lCCAdj = new Vector3(250, 100, -900);
				lCCStatus=122;
				lCCSecond=3;
			} else  {
				lCCAdj = new Vector3(250, 280, -1100);
				lCCStatus=123;
				lCCSecond=3;
			}
			lCCViewFrustum=40;
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [13] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRunHVPartDistance [14]) {
			// runHor13-14 straight (2000) before 2500
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [13]+15000) { // if runHor[14]=2000
				lCCDistance = 2700;
				lCCAdj = new Vector3(250, 280, -1700);
				lCCSecond=5;
				lCCStatus=131;
			} else  {
				lCCDistance = 1000;
				lCCAdj = new Vector3(700, 150, -700);
				lCCLookAtAdj=new Vector3(0, 100, 0);
				lCCSecond=5;
				lCCStatus=132;
			}
			lCCViewFrustum=40;
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRunHVPartDistance [14] && RunV.gRacRunHor [lCCHorSortNo] <= RunV.gRacDistance*100) {
			// runHor14-end, last 36, if runHor[14]=2000
			lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
			if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [14]+8000) {
				lCCDistance = 1500;
				lCCAdj = new Vector3(700, 50, -200);
				lCCLookAtAdj=new Vector3(0, 50, 0);
				lCCSecond=4;
				lCCStatus=141;
				lCCViewFrustum=40;
			} else if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [14]+17000) {
				lCCDistance = 2000;
				lCCAdj = new Vector3(700, -200, 0);
				lCCLookAtAdj=new Vector3(0, 250, 0);
				// time sky done abt 17100, but using 200 only long to sky, so last 200 use 0 second
				if (RunV.gRacMode==6 || lLast200) lCCSecond=0; else lCCSecond=5;
				lCCStatus=142;
				lCCViewFrustum=40;
			} else if (RunV.gRacRunHor [lCCHorSortNo]<=RunV.gRunHVPartDistance [14]+24000) {
				lCCDistance = 3500;
				lCCAdj = new Vector3(400, -1200, 400);
				lCCLookAtAdj=new Vector3(0, 1200, 0);
				lCCSecond=6;
				lCCStatus=143;
				lCCViewFrustum=40;
			} else {
				lCCDistance = 5000;
				lCCAdj = new Vector3(0, -2500, 0);
				lCCLookAtAdj = new Vector3(0, 2500, 0);
				lCCSecond = 3;
				lCCStatus = 144;
				lCCViewFrustum = 40;
				// This clears the termination latch, so the freeze that follows captures the
				// camera as it stands in the final stretch rather than a position left over from
				// an earlier race.
				lTerminationPos = false;
			}
		} else if (RunV.gRacRunHor [lCCHorSortNo] >= RunV.gRacDistance*100) {
			// Once the selected horse reaches the race distance, the camera freezes. The first
			// frame here copies the last applied camera position and aim point back into
			// centimetres, and every later frame reuses those stored values.
			lCCCamStop = true;
			if (!lTerminationPos) { // last position
				lTerminationPos = true;
				lCCOldPos.x=RunV.gMainCamPos.x*100;
				lCCOldPos.y=RunV.gMainCamPos.y*100;
				lCCOldPos.z=RunV.gMainCamPos.z*100;
				lCCOldLookAt.x = RunV.gMainCamLookAt.x*100; // convert back from metres to cm
				lCCOldLookAt.y = RunV.gMainCamLookAt.y*100;
				lCCOldLookAt.z = RunV.gMainCamLookAt.z*100;
			}
			lCCCurViewFrustum = 40;
			lCCStatus=15;
			lCCSecond=0;
		}
	} // for all other race dist


	// Camera Move
	if (!lCCCamStop) {
		// Targets are turned into per-step increments only when the status changes, so calls
		// within one status keep a constant rate of change; changing a preset's values without
		// changing its status number has no effect until some other status is entered first.
		if (lCCOldStatus != lCCStatus) {
			// lCCSecond is zero unless a preset sets it. Zero is passed through as the transition
			// time here, so any status that does not set a time changes without a timed ease.
			lCCFlagDistance = RunF.CalFlagBySecond (lCCDistance, lCCCurDistance, lCCSecond);
			lCCFlagViewFrustum = RunF.CalFlagBySecond (lCCViewFrustum, lCCCurViewFrustum, lCCSecond);
			lCCFlagAdj.x = RunF.CalFlagBySecond (lCCAdj.x, lCCCurAdj.x, lCCSecond);
			lCCFlagAdj.y = RunF.CalFlagBySecond (lCCAdj.y, lCCCurAdj.y, lCCSecond);
			lCCFlagAdj.z = RunF.CalFlagBySecond (lCCAdj.z, lCCCurAdj.z, lCCSecond);
			lCCLookAtFlagAdj.x = RunF.CalFlagBySecond (lCCLookAtAdj.x, lCCLookAtCurAdj.x, lCCSecond);
			lCCLookAtFlagAdj.y = RunF.CalFlagBySecond (lCCLookAtAdj.y, lCCLookAtCurAdj.y, lCCSecond);
			lCCLookAtFlagAdj.z = RunF.CalFlagBySecond (lCCLookAtAdj.z, lCCLookAtCurAdj.z, lCCSecond);
			lCCOldStatus = lCCStatus;
		}
		lCCCurDistance = RunF.CalNewCur (lCCDistance, lCCCurDistance, lCCFlagDistance, lCCSecond, RunV.gTimeElapsed);
		lCCCurViewFrustum = RunF.CalNewCur (lCCViewFrustum, lCCCurViewFrustum, lCCFlagViewFrustum, lCCSecond, RunV.gTimeElapsed);
		lCCCurAdj.x = RunF.CalNewCur (lCCAdj.x, lCCCurAdj.x, lCCFlagAdj.x, lCCSecond, RunV.gTimeElapsed);
		lCCCurAdj.y = RunF.CalNewCur (lCCAdj.y, lCCCurAdj.y, lCCFlagAdj.y, lCCSecond, RunV.gTimeElapsed);
		lCCCurAdj.z = RunF.CalNewCur (lCCAdj.z, lCCCurAdj.z, lCCFlagAdj.z, lCCSecond, RunV.gTimeElapsed);
		lCCLookAtCurAdj.x = RunF.CalNewCur (lCCLookAtAdj.x, lCCLookAtCurAdj.x, lCCLookAtFlagAdj.x, lCCSecond, RunV.gTimeElapsed);
		lCCLookAtCurAdj.y = RunF.CalNewCur (lCCLookAtAdj.y, lCCLookAtCurAdj.y, lCCLookAtFlagAdj.y, lCCSecond, RunV.gTimeElapsed);
		lCCLookAtCurAdj.z = RunF.CalNewCur (lCCLookAtAdj.z, lCCLookAtCurAdj.z, lCCLookAtFlagAdj.z, lCCSecond, RunV.gTimeElapsed);

		// This sets lCCNewLookAt to the tracked horse's world position, using the smoothed
		// vertical value, before the camera position is derived from it.
		CalHVActualHorPosition (lCCHorSortNo, false, 0, 0, true, (float)RunV.gRacRunHor[lCCHorSortNo], lCCHorVer);

		// The camera sits on the line from the fixed anchor vector towards the horse's point, the
		// current distance away from that point. The anchor is the same for every preset except
		// the 2200 start, so distance and offset are what give each preset its own angle.
		lCCNewPos = PubF.MovePointBetweenVector (lCCCamPosVector, lCCNewLookAt, (long)lCCCurDistance);
		// adj reposition in according cm then convert to metre
		RunV.gMainCamPos.x = (lCCNewPos.x + lCCCurAdj.x) / 100;
		RunV.gMainCamPos.y = (lCCNewPos.y + lCCCurAdj.y) / 100;
		RunV.gMainCamPos.z = (lCCNewPos.z + lCCCurAdj.z) / 100;
        // The aim point gets the same offset as the camera plus its own look-at offset. With a
        // look-at offset of zero, the camera keeps the same viewing angle and only shifts sideways
        // or vertically.
        RunV.gMainCamLookAt.x = (lCCNewLookAt.x + lCCCurAdj.x + lCCLookAtCurAdj.x) / 100;
        RunV.gMainCamLookAt.y = (lCCNewLookAt.y + lCCCurAdj.y + lCCLookAtCurAdj.y) / 100;
        RunV.gMainCamLookAt.z = (lCCNewLookAt.z + lCCCurAdj.z + lCCLookAtCurAdj.z) / 100;
		Camera.main.transform.position = RunV.gMainCamPos;
		Camera.main.transform.LookAt(RunV.gMainCamLookAt);
		// The field of view applied is half the stored value. For example, a preset of 40 gives a
		// 20 degree vertical field of view, so presets are written at double the angle wanted.
		Camera.main.fieldOfView = lCCCurViewFrustum/2; // V Veiwfrestrum no need divide by 2
		lCCOldPos = lCCNewPos;
		lCCOldLookAt = lCCNewLookAt;

	} else {
		// centimetre convert back to metre
		RunV.gMainCamPos.x = lCCOldPos.x/100;
		RunV.gMainCamPos.y = lCCOldPos.y/100;
		RunV.gMainCamPos.z = lCCOldPos.z/100;
		RunV.gMainCamLookAt.x = lCCOldLookAt.x/100;
		RunV.gMainCamLookAt.y = lCCOldLookAt.y/100;
		RunV.gMainCamLookAt.z = lCCOldLookAt.z/100;
		Camera.main.transform.position = RunV.gMainCamPos;
		Camera.main.transform.LookAt(RunV.gMainCamLookAt);
		Camera.main.fieldOfView = lCCCurViewFrustum/2; // V Veiwfrestrum no need divide by 2
	}//end of notLCCCamStop camera movement

}
	
}
