/*
 * Drives the main Unity camera while a race is being watched, once per call. It picks a focus
 * horse and eases that horse's lateral value toward its current lane. It then walks
 * course-specific and shared position ranges to choose a camera target: an anchor point, a
 * distance from the look-at point, an offset and a view angle, tagged with a status number. When
 * the status changes, RunF helpers rebuild per-value flags from target, current and lCCSecond, and
 * each frame the current values step toward the targets and are converted into Unity space. Fixed
 * shots and the finish instead set lCCCamStop and replay a stored position and look-at.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{
	public virtual void  getViewerCam()
	{
		
		int a;
		a=0;
		
		// These three are cleared on every call, so a special camera or fixed shot holds only
		// while its condition is met again this frame. A branch that sets no lCCSecond leaves it
		// at 0.
		lCCCamStop=false;
		lCCSpecialCam=false;
		lCCSecond=0;
		
		//find which horse is analyzing
		if (lRunViewerFocusHorse == 0) {
			// Automatic focus: the horse with the largest run value leads. Indexes run from 1 to
			// gNoofRacingHorse, and the strict > keeps the lowest index on a tie. If no value
			// exceeds 0, horse 1 is used. Example: run values 500, 800, 800 pick horse 2.
			lCCHorSortNo=1;
			lCCTempHor=0;
			for (a=1; a <= RunV.gNoofRacingHorse; a++)
				//if find max hor, that is focus horse
			{
				if (RunV.gRacRunHor[a] > lCCTempHor) {
					lCCTempHor=(float)RunV.gRacRunHor[a];
					lCCHorSortNo=a;
				}
			}
		} else {
			// A nonzero lRunViewerFocusHorse is used directly as the horse index.
			lCCHorSortNo=lRunViewerFocusHorse;
		}
		
		// Only after the focus horse passes gRacLastDistance[4] does lCCHorVer follow the horse's
		// lateral value; before that it is held at 0.
		if (RunV.gRacRunHor[lCCHorSortNo] > RunV.gRacLastDistance[4]) {
			// Moving down toward the target, the value drops by 200 per 1000 units of gTimeElapsed
			// and is clamped at the target so it never overshoots. Example: at 1000 with target
			// 990 and 20 elapsed, each step is 4, giving 996, 992, then 988, which is clamped to
			// 990.
			if (lCCHorVer > RunV.gRacRunVer[lCCHorSortNo]) {
				if (lCCHorVer < RunV.gRacRunVer[lCCHorSortNo]) {
					lCCHorVer=(float)RunV.gRacRunVer[lCCHorSortNo];
				} else {
					lCCHorVer=lCCHorVer - 200 * RunV.gTimeElapsed * 0.001f;
				}
				if (lCCHorVer < RunV.gRacRunVer[lCCHorSortNo])
					lCCHorVer=(float)RunV.gRacRunVer[lCCHorSortNo];
			} else {
				// Mirror case moving up at the same rate, again clamped at the target; an equal
				// value is left alone.
				if (lCCHorVer < RunV.gRacRunVer[lCCHorSortNo]) {
					if (lCCHorVer > RunV.gRacRunVer[lCCHorSortNo]) {
						lCCHorVer=(float)RunV.gRacRunVer[lCCHorSortNo];
					} else {
						lCCHorVer=lCCHorVer + 200 * RunV.gTimeElapsed * 0.001f;
					}
					if (lCCHorVer > RunV.gRacRunVer[lCCHorSortNo])
						lCCHorVer=(float)RunV.gRacRunVer[lCCHorSortNo];
				}
			}
		} else {
			lCCHorVer=0;
		}
		
		//decide camera position for race distance
		switch (RunV.gRacLand) {
			case 1:
				// RoundToInt lets a float distance such as 1599.6 match case 1600.
				switch (Mathf.RoundToInt(RunV.gRacDistance)) {
					case 1000:
						//special check 50 m then cam not change to another position
						if (RunV.gRacRunHor[lCCHorSortNo] < RunV.gRacFirstDistance[3] + 5000) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(10000, 5000, 40000);
							lCCDistance=4000;
							lCCCurDistance=4000;
							lCCAdj=new Vector3(- 2100, 0, 0);
							lCCCurAdj=new Vector3(- 2100, 0, 0);
							lCCViewFrustum=28; 
							iPhoneVersionAdjectView ();
							lCCCurViewFrustum=lCCViewFrustum;
							lCCStatus=1;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacFirstDistance[3] + 5000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[4]) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2400;
							lCCAdj=new Vector3(- 600, 200, 0);
							lCCCurAdj=new Vector3(- 600, 200, 0);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCHorVer=1800;
							lCCStatus=2;
							lCCCurViewFrustum=lCCViewFrustum;
						}
						break;
					case 1200:
						// Opening 500 units only.
						if (RunV.gRacRunHor[lCCHorSortNo] < 500) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2200;
							lCCCurDistance=2200;
							lCCAdj=new Vector3(- 500, 150, - 100);
							lCCCurAdj=new Vector3(- 500, 150, - 100);
							lCCViewFrustum=30; 
							iPhoneVersionAdjectView ();
							lCCCurViewFrustum=lCCViewFrustum;
							lCCStatus=4;
						}
						break;
					case 1400:
						if (RunV.gRacRunHor[lCCHorSortNo] < 500) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=1500;
							lCCCurDistance=1500;
							lCCAdj=new Vector3(0, 150, - 500);
							lCCCurAdj=new Vector3(0, 150, - 500);
							lCCViewFrustum=50; 
							iPhoneVersionAdjectView ();
							lCCCurViewFrustum=lCCViewFrustum;
							lCCStatus=5;
						}
						break;
					case 1600:
						// Special cameras for this distance last until 50000 units before
						// gRacLastDistance[10].
						if (RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 50000) {
							// When gRacType is above 0, the first 3000 units use a fixed shot:
							// lCCCamStop makes the end of the method replay the stored position
							// and look-at. Status 0 is never compared, because the status check is
							// skipped while stopped.
							if (RunV.gRacType > 0 && RunV.gRacRunHor[lCCHorSortNo] < 3000) {
								lCCSpecialCam=true;
								lCCCamStop=true;
								lCCOldPos=new Vector3(31729.89f, 94.54091f, 121195.9f);
								lCCOldLookAt=new Vector3(31730.17f, 94.5468f, 121196.9f);
								lCCViewFrustum=35; 
								iPhoneVersionAdjectView ();
								lCCCurViewFrustum=lCCViewFrustum;
								lCCStatus=0;
							} else {
								lCCSpecialCam=true;
								lCCCamPosVector=new Vector3(40000, 12000, 60000);
								lCCDistance=4000;
								lCCCurDistance=4000;
								lCCAdj=new Vector3(800, 0, 0);
								lCCCurAdj=new Vector3(800, 0, 0);
								lCCViewFrustum=30; 
								iPhoneVersionAdjectView ();
								lCCCurViewFrustum=lCCViewFrustum;
								lCCStatus=6;
							}
						}
						break;
					case 1800:
						if (RunV.gRacRunHor[lCCHorSortNo] < RunV.gRacFirstDistance[1]) {
							if (RunV.gRacType > 0 && RunV.gRacRunHor[lCCHorSortNo] < 3000) {
								lCCSpecialCam=true;
								lCCCamStop=true;
								lCCOldPos=new Vector3(31753.15f, 96.89787f, 141636.4f);
								lCCOldLookAt=new Vector3(31753.42f, 96.88253f, 141637.4f);
								lCCViewFrustum=40; 
								iPhoneVersionAdjectView ();
								lCCCurViewFrustum=lCCViewFrustum;
								lCCStatus=0;
							} else {
								lCCSpecialCam=true;
								lCCCamPosVector=new Vector3(40000, 12000, 60000);
								lCCDistance=4000;
								lCCCurDistance=4000;
								lCCAdj=new Vector3(900, 0, - 200);
								lCCCurAdj=new Vector3(900, 0, - 200);
								lCCViewFrustum=30; 
								iPhoneVersionAdjectView ();
								lCCCurViewFrustum=lCCViewFrustum;
								lCCStatus=7;
							}
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacFirstDistance[1] & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 50000) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(40000, 12000, 60000);
							lCCDistance=3000;
							lCCAdj=new Vector3(500, 0, - 200);
							lCCViewFrustum=30; 
							iPhoneVersionAdjectView ();
							lCCSecond=3;
							lCCStatus=8;
						}
						break;
					case 2000:
						// Only when gRacType is 0; other race types fall through to the ordinary
						// chain.
						if (RunV.gRacRunHor[lCCHorSortNo] < 500 & RunV.gRacType == 0) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=3300;
							lCCCurDistance=3300;
							lCCAdj=new Vector3(- 1000, 200, 400);
							lCCCurAdj=new Vector3(- 1000, 200, 400);
							lCCViewFrustum=30; 
							iPhoneVersionAdjectView ();
							lCCCurViewFrustum=lCCViewFrustum;
							lCCStatus=9;
						}
						break;
					case 2200:
						if (RunV.gRacRunHor[lCCHorSortNo] < 500) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCCurDistance=2000;
							lCCAdj=new Vector3(- 1200, 200, 0);
							lCCCurAdj=new Vector3(- 1200, 200, 0);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCCurViewFrustum=lCCViewFrustum;
							lCCStatus=10;
						}
						break;
					case 2400:
						if (RunV.gRacRunHor[lCCHorSortNo] < 500) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=4000;
							lCCCurDistance=4000;
							lCCAdj=new Vector3(- 1000, 200, 0);
							lCCCurAdj=new Vector3(- 1000, 200, 0);
							lCCViewFrustum=30; 
							iPhoneVersionAdjectView ();
							lCCCurViewFrustum=lCCViewFrustum;
							lCCStatus=11;
						}
						break;
				}
				break;
			// Land 2 has no special cameras.
			case 2:
				break;
			case 3:
				// Land 3 specials cover only the opening 500 units.
				switch (Mathf.RoundToInt(RunV.gRacDistance)) {
					case 1200:
						if (RunV.gRacRunHor[lCCHorSortNo] < 500) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2200;
							lCCCurDistance=2200;
							lCCAdj=new Vector3(- 500, 150, - 300);
							lCCCurAdj=new Vector3(- 500, 150, - 300);
							lCCViewFrustum=30; 
							iPhoneVersionAdjectView ();
							lCCCurViewFrustum=lCCViewFrustum;
							lCCStatus=32;
						}
						break;
					case 1650:
						if (RunV.gRacRunHor[lCCHorSortNo] < 500) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=3300;
							lCCCurDistance=3300;
							lCCAdj=new Vector3(- 1000, 200, 400);
							lCCCurAdj=new Vector3(- 1000, 200, 400);
							lCCViewFrustum=30; 
							iPhoneVersionAdjectView ();
							lCCCurViewFrustum=lCCViewFrustum;
							lCCStatus=33;
						}
						break;
					case 1800:
						if (RunV.gRacRunHor[lCCHorSortNo] < 500) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCCurDistance=2000;
							lCCAdj=new Vector3(- 1200, 200, 250);
							lCCCurAdj=new Vector3(- 1200, 200, 250);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCCurViewFrustum=lCCViewFrustum;
							lCCStatus=34;
						}
						break;
					case 2000:
						if (RunV.gRacRunHor[lCCHorSortNo] < 500) {
							lCCSpecialCam=true;
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2800;
							lCCCurDistance=2800;
							lCCAdj=new Vector3(- 1100, 200, 400);
							lCCCurAdj=new Vector3(- 1100, 200, 400);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCCurViewFrustum=lCCViewFrustum;
							lCCStatus=35;
						}
						break;
				}
				break;
		}
		
		//decide camera of custome is switch to position of camera by normal
		// if not speical distant camera
		if (! lCCSpecialCam & !lCCCamStop) {
			//as hor position, decide camera position for each horse by every distance
			
			//lane land
			switch (RunV.gRacLand) {
				// Land 1 ranges are measured back from gRacLastDistance[10] and around
				// gRacRoundDistance[1]. Neighbouring ranges share an end value, and in each
				// else-if chain the earlier range wins on that value.
				case 1: //land
					// Races of 2000 or more get extra ranges, from 140000 before
					// gRacLastDistance[10] up to 50001 before it.
					if (RunV.gRacDistance >= 2000) {
						//racing distance more than 2000 meter
						if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 140000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 120001) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 1300, 200, 300);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=5;
							lCCStatus=12;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 120001 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 100001) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 1500, 200, 0);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							// A 2200 race eases over 4 here, other long races over 5.
							if (RunV.gRacDistance == 2200) {
								lCCSecond=4;
							} else {
								lCCSecond=5;
							}
							lCCStatus=13;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 100001 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] - 5000) {
							// A 2000 race with gRacType above 0 and the horse under 3000 switches
							// to a fixed shot here as well.
							if (RunV.gRacType > 0 && RunV.gRacDistance == 2000 && RunV.gRacRunHor[lCCHorSortNo] < 3000) {
								lCCSpecialCam=true;
								lCCCamStop=true;
								lCCOldPos=new Vector3(2973.777f, 76.81837f, 93586.47f);
								lCCOldLookAt=new Vector3(2973.516f, 76.81143f, 93585.5f);
								lCCViewFrustum=40; 
								iPhoneVersionAdjectView ();
								lCCCurViewFrustum=lCCViewFrustum;
								lCCStatus=0;
							} else {
								lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
								lCCDistance=2000;
								lCCAdj=new Vector3(- 1800, 200, - 200);
								lCCViewFrustum=40; 
								iPhoneVersionAdjectView ();
								// These race types pass lCCSecond 0 to the RunF helpers.
								if (RunV.gRacType > 0 && RunV.gRacDistance == 2000) {
									lCCSecond=0;
								} else {
									lCCSecond=5;
								}
								lCCStatus=14;
							}
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] - 5000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 13000) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 1800, 200, - 1000);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=6;
							lCCSecond=4;
							lCCStatus=15;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 13000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 16000) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 2500, 200, - 1000);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=3;
							lCCStatus=16;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 16000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 20000) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 2800, 200, - 800);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=5;
							lCCStatus=17;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 20000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 28000) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 2100, 200, 200);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=5;
							lCCStatus=18;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 28000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 50001) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 1700, 200, 0);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=3;
							lCCStatus=19;
						}
					}
					// This pair applies to every land 1 distance, not only the long ones. Because
					// it runs after the chain above, it overwrites any earlier choice on its
					// ranges' end values.
					if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 50001 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 40000) {
						lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
						lCCDistance=2800;
						lCCAdj=new Vector3(- 300, 200, 750);
						lCCViewFrustum=45; 
						iPhoneVersionAdjectView ();
						// For 1600 and 1800 the current values are set too, so the camera jumps to
						// this shot on arrival instead of easing.
						if (RunV.gRacDistance == 1600 || RunV.gRacDistance == 1800) {
							lCCCurDistance=2800;
							lCCCurAdj=new Vector3(- 300, 200, 750);
							lCCCurViewFrustum=lCCViewFrustum;
							lCCSecond=0;
						} else {
							lCCSecond=5;
						}
						lCCStatus=20;
					} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 40000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 10000) {
						lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
						lCCDistance=2800;
						lCCAdj=new Vector3(- 300, 200, 750);
						lCCViewFrustum=40; 
						iPhoneVersionAdjectView ();
						if (RunV.gRacDistance == 1200) {
							lCCSecond=5;
						} else if (RunV.gRacDistance == 1400) {
							lCCSecond=5;
						} else {
							lCCSecond=3;
						}
						lCCStatus=21;
					}
					break;
				// Dirt gets only the shared ranges below.
				case 2: //dirt
					break;
				case 3: //snow
					// Snow mirrors the land 1 layout for races of 1650 or more. Statuses 38 and 43
					// are each used by two ranges. Because easing flags are rebuilt only when the
					// status number changes, crossing between such ranges keeps the earlier flags.
					if (RunV.gRacDistance >= 1650) {
						if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 100000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 90000) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 1500, 200, 200);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=3;
							lCCStatus=38;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 90000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1]) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 1500, 200, - 650);
							lCCViewFrustum=50; 
							iPhoneVersionAdjectView ();
							if (RunV.gRacDistance == 1800) {
								lCCSecond=6;
							} else {
								lCCSecond=4;
							}
							lCCStatus=38;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 10000) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 1800, 200, - 800);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=4;
							lCCStatus=39;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 10000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 15000) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 1200, 200, - 300);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=5;
							lCCStatus=40;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 15000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 20000) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 1500, 200, 200);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=5;
							lCCStatus=41;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 20000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRoundDistance[1] + 30000) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2000;
							lCCAdj=new Vector3(- 1500, 200, 600);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=5;
							lCCStatus=42;
						} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRoundDistance[1] + 30000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 10000) {
							lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
							lCCDistance=2800;
							lCCAdj=new Vector3(- 500, 200, 700);
							lCCViewFrustum=40; 
							iPhoneVersionAdjectView ();
							lCCSecond=4;
							lCCStatus=43;
						}
					}
					// Applies at every snow distance. It replaces the status 43 range's targets
					// over that range's last 10000 units.
					if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 20000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[10] - 10000) {
						lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
						lCCDistance=2800;
						lCCAdj=new Vector3(0, 200, 700);
						lCCViewFrustum=40; 
						iPhoneVersionAdjectView ();
						lCCSecond=4;
						lCCStatus=43;
					}
					break;
			}//end by select race land
			
			//set wide camera when racing
			if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[10] - 10000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[8]) {
				// On land 1, races over 1200 with gRacType above 0 get a closer, lower shot. It
				// covers the window from 12000 before gRacLastDistance[10] to 5000 before
				// gRacLastDistance[9].
				if (RunV.gRacType > 0 && RunV.gRacLand == 1 && RunV.gRacDistance > 1200 && RunV.gRacRunHor[lCCHorSortNo] > RunV.gRacLastDistance[10] - 12000 && RunV.gRacRunHor[lCCHorSortNo] < RunV.gRacLastDistance[9] - 5000) {
					lCCCamPosVector=new Vector3(10000, 4000, 50000);
					lCCDistance=1200;
					lCCAdj=new Vector3(- 300, 180, 0);
					lCCSecond=0;
					lCCViewFrustum=30; 
					iPhoneVersionAdjectView ();
					lCCCurViewFrustum=lCCViewFrustum;
					lCCStatus=21;
				} else {
					lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
					lCCDistance=2800;
					if (RunV.gRacLand == 3) {
						lCCAdj=new Vector3(0, 200, 800);
					} else {
						lCCAdj=new Vector3(- 100, 200, 1000);
					}
					if (RunV.gRacDistance > 1200 && RunV.gRacType > 0 && RunV.gRacLand == 1) {
						lCCSecond=0;
					} else {
						lCCSecond=3;
					}
					lCCViewFrustum=40; 
					iPhoneVersionAdjectView ();
					lCCCurViewFrustum=lCCViewFrustum;
					lCCStatus=22;
				}
			} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[8] & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[7]) {
				lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
				lCCDistance=2600;
				if (RunV.gRacLand == 3) {
					lCCAdj=new Vector3(- 200, 200, 1400);
				} else {
					lCCAdj=new Vector3(- 100, 200, 1700);
				}
				lCCViewFrustum=40; 
				iPhoneVersionAdjectView ();
				lCCSecond=7;
				lCCStatus=23;
			} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[7] & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[6]) {
				lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
				lCCDistance=2300;
				if (RunV.gRacLand == 3) {
					lCCAdj=new Vector3(0, 200, 700);
				} else {
					lCCAdj=new Vector3(- 100, 200, 600);
				}
				lCCViewFrustum=30; 
				iPhoneVersionAdjectView ();
				lCCSecond=4;
				lCCStatus=24;
			} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[6] & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[5]) {
				lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
				lCCDistance=2000;
				lCCAdj=new Vector3(- 400, 200, 0);
				lCCViewFrustum=30; 
				iPhoneVersionAdjectView ();
				lCCSecond=4;
				lCCStatus=25;
			} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[5] & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacRunDistance[4]) {
				lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
				lCCDistance=2200;
				lCCAdj=new Vector3(- 800, 200, 0);
				lCCViewFrustum=30; 
				iPhoneVersionAdjectView ();
				if (RunV.gRacLand == 3) {
					lCCSecond=5;
				} else {
					lCCSecond=3;
				}
				// lCCHorVer is forced to 1800 for a 1000 race on land 1 and otherwise capped at
				// 1200. The later ranges use caps of 1100, 1200, 1600 and 1300 the same way,
				// reapplied every frame after the smoothing.
				if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000) {
					lCCHorVer=1800;
				} else if (! (lCCHorVer <= 1200)) {
					lCCHorVer=1200;
				}
				lCCStatus=26;
			} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacRunDistance[4] & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[3]) {
				lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
				lCCDistance=2400;
				lCCAdj=new Vector3(- 600, 200, - 200);
				lCCViewFrustum=40; 
				iPhoneVersionAdjectView ();
				if (RunV.gRacDistance == 1000) {
					lCCSecond=3;
					lCCAdj=new Vector3(- 600, 200, 0);
				} else {
					lCCSecond=3;
				}
				if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000) {
					lCCHorVer=1800;
				} else if (! (lCCHorVer <= 1100)) {
					lCCHorVer=1100;
				}
				lCCStatus=27;
			} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[3] & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[2]) {
				lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
				lCCDistance=2800;
				lCCAdj=new Vector3(- 600, 200, - 200);
				lCCViewFrustum=40; 
				iPhoneVersionAdjectView ();
				lCCSecond=3;
				if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000) {
					lCCHorVer=1800;
				} else if (! (lCCHorVer <= 1200)) {
					lCCHorVer=1200;
				}
				lCCStatus=28;
			} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[2] & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacLastDistance[1] + 5000) {
				//check first pos of 200 for camera over viewer cam and mask to solve in userfollow function
				if (RunV.gRacMode == 6 && RunV.gRacType > 0 && RunV.gRacLand == 1 && RunV.gRacRunHor[lCCHorSortNo] < RunV.gRacLastDistance[1] + 2000) {
					lCCCamPosVector=new Vector3(18000, 1500, 100000);
					lCCDistance=1500;
					lCCAdj=new Vector3(0, 100, - 300);
					lCCSecond=0;
					lCCViewFrustum=30; 
					iPhoneVersionAdjectView ();
					lCCCurViewFrustum=lCCViewFrustum;
					lCCStatus=29;
				} else {
					lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
					lCCDistance=2800;
					lCCAdj=new Vector3(- 800, 200, 0);
					lCCViewFrustum=40; 
					iPhoneVersionAdjectView ();
					if (RunV.gRacType > 0 && RunV.gRacLand == 1) {
						lCCSecond=2;
					} else {
						lCCSecond=3;
					}
					// In mode 6 the current distance and offset are reset each frame, so the
					// camera starts from 1300 and eases toward 2800.
					if (RunV.gRacMode == 6) {
						lCCCurDistance=1300;
						lCCCurAdj=new Vector3(- 800, 200, 0);
						lCCCurViewFrustum=lCCViewFrustum;
					}
					if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000) {
						lCCHorVer=1800;
					} else if (! (lCCHorVer <= 1600)) {
						lCCHorVer=1600;
					}
					lCCStatus=29;
				}
				// lLast200 sets lCCSecond to 0 for either branch.
				if (lLast200) {
					lCCSecond=0;
				}
			} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacLastDistance[1] + 5000 & RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRacDistance * 100) {
				lCCCamPosVector=new Vector3(- 30000, 8000, 100000);
				lCCDistance=2800;
				lCCAdj=new Vector3(0, 0, 0);
				lCCViewFrustum=50; 
				iPhoneVersionAdjectView ();
				lCCSecond=3;
				if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000) {
					lCCHorVer=1800;
				} else if (! (lCCHorVer <= 1300)) {
					lCCHorVer=1300;
				}
				lCCStatus=30;
			} else if (RunV.gRacRunHor[lCCHorSortNo] >= RunV.gRacDistance * 100) {
				lCCCamStop=true;
				lCCOldPos.z=100000;
				lCCOldLookAt.z=100000;
				lCCStatus=31;
				lCCSecond=0;
			}
		}
		//end by speical distance camera
		
		//real camera work
		//keep old status
		if (!lCCCamStop) {
			// Flags are rebuilt only on a status change, from target, current and lCCSecond. A
			// branch that snapped the lCCCur values to the target makes the gap zero at that
			// moment.
			if (lCCOldStatus != lCCStatus) {
				lCCFlagDistance=RunF.CalFlagBySecond(lCCDistance, lCCCurDistance, lCCSecond);
				lCCFlagViewFrustum=RunF.CalFlagBySecond(lCCViewFrustum, lCCCurViewFrustum, lCCSecond);
				lCCFlagAdj.x=RunF.CalFlagBySecond(lCCAdj.x, lCCCurAdj.x, lCCSecond);
				lCCFlagAdj.y=RunF.CalFlagBySecond(lCCAdj.y, lCCCurAdj.y, lCCSecond);
				lCCFlagAdj.z=RunF.CalFlagBySecond(lCCAdj.z, lCCCurAdj.z, lCCSecond);
				lCCOldStatus=lCCStatus;
			}
			
			// Every frame each current value is advanced toward its target by CalNewCur, using the
			// stored flag, lCCSecond and gTimeElapsed.
			lCCCurDistance=RunF.CalNewCur(lCCDistance, lCCCurDistance, lCCFlagDistance, lCCSecond, RunV.gTimeElapsed);
			lCCCurViewFrustum=RunF.CalNewCur(lCCViewFrustum, lCCCurViewFrustum, lCCFlagViewFrustum, lCCSecond, RunV.gTimeElapsed);
			lCCCurAdj.x=RunF.CalNewCur(lCCAdj.x, lCCCurAdj.x, lCCFlagAdj.x, lCCSecond, RunV.gTimeElapsed);
			lCCCurAdj.y=RunF.CalNewCur(lCCAdj.y, lCCCurAdj.y, lCCFlagAdj.y, lCCSecond, RunV.gTimeElapsed);
			lCCCurAdj.z=RunF.CalNewCur(lCCAdj.z, lCCCurAdj.z, lCCFlagAdj.z, lCCSecond, RunV.gTimeElapsed);
			// Called with the focus horse's run value and the smoothed lCCHorVer. lCCNewLookAt,
			// read on the next line, is not assigned anywhere in this method.
			CalActualHorPosition(lCCHorSortNo, false, 0, 0, true, (float)RunV.gRacRunHor[lCCHorSortNo], lCCHorVer);
			
			// The current distance is truncated to a whole number by the cast to long before the
			// point is placed.
			lCCNewPos=PubF.MovePointBetweenVector(lCCCamPosVector, lCCNewLookAt, (long)lCCCurDistance);
			
			//for x up
			RunV.gMainCamPos.x=(lCCNewPos.z + lCCCurAdj.z) / 100f;
			
			//for y is just height
			RunV.gMainCamPos.y=(lCCNewPos.y + lCCCurAdj.y) / 100f;
			
			//z is side
			RunV.gMainCamPos.z=((lCCNewPos.x + lCCCurAdj.x) * (- 1)) / 100f;
			
			// The look-at gets the same offset as the position, shifting the shot without turning
			// it. Both are remapped the same way: game z goes to Unity x, y is kept, and game x is
			// negated into Unity z, all divided by 100. Example: a game point (1000, 500, 20000)
			// with zero offset becomes (200, 5, -10).
			RunV.gMainCamLookAt.x=(lCCNewLookAt.z + lCCCurAdj.z) / 100f;
			RunV.gMainCamLookAt.y=(lCCNewLookAt.y + lCCCurAdj.y) / 100f;
			RunV.gMainCamLookAt.z=((lCCNewLookAt.x + lCCCurAdj.x) * (- 1)) / 100f;
			
			Camera.main.transform.position=RunV.gMainCamPos;
			Camera.main.transform.LookAt(RunV.gMainCamLookAt);
			
			// Unity's fieldOfView is the vertical angle in degrees. It gets half of
			// lCCCurViewFrustum, so 40 gives 20.
			Camera.main.fieldOfView=lCCCurViewFrustum / 2;
			
			// Stored in game space, without the offset, so a stopped camera can replay this
			// frame's view.
			lCCOldPos=lCCNewPos;
			lCCOldLookAt=lCCNewLookAt;
		}else {
			// Stopped: the stored points are converted the same way, but no offset is added. For a
			// fixed shot they are the hard-coded points set this frame; after the finish they are
			// last frame's points with z replaced.
			RunV.gMainCamPos.x=lCCOldPos.z / 100f;
			RunV.gMainCamPos.y=lCCOldPos.y / 100f;
			RunV.gMainCamPos.z=(lCCOldPos.x * (- 1)) / 100f;
			
			RunV.gMainCamLookAt.x=lCCOldLookAt.z / 100f;
			RunV.gMainCamLookAt.y=lCCOldLookAt.y / 100f;
			RunV.gMainCamLookAt.z=(lCCOldLookAt.x * (- 1)) / 100f;
			
			Camera.main.transform.position=RunV.gMainCamPos;
			Camera.main.transform.LookAt(RunV.gMainCamLookAt);
			
			// lCCCurViewFrustum is not eased while stopped. Fixed shots set it directly, and the
			// finish keeps the last value.
			Camera.main.fieldOfView=lCCCurViewFrustum / 2;
		}
	}
}
