/*
 * Rates the early pace of a simulated race and turns the rating into text, and runs a step-by-step
 * flow that sends the user's race tips to a server and then posts a message through FBF. getPace
 * waits until the leading horse passes a checkpoint set by venue and distance, then adds up the
 * early sectional times. getPaceShatinGreen rates that total as 1, 2 or 3 and stores it in lPace,
 * and getPaceStr turns lPace into English or Chinese text. Result_Share moves lShareStatus forward
 * one step per call and, between FBF.FacebookLogin calls, waits on
 * New_ResultLogger.gFBLoginStatus. It uses ShareTips, DataArrived, TCPSocketProcess and
 * TCPResult_ShareTips for the server exchange and ShareToFacebook for the post. The failure
 * branches set lShareStatus and lShareBar back to 0 and set RaceCard.gDisplayErrMsg, with a
 * message number in lMsgNo.
 */
using UnityEngine;

public partial class MainF :  MonoBehaviour
{
	/// <summary>
	/// Chooses one block from the venue code in RunV.gRacLand and the race distance. A venue or
	/// distance with no block leaves lPace and lSanTime as they were.
	/// </summary>
	public virtual void getPace() {
		//New Territories
		if (RunV.gRacLand == 1) {
			//Sha Tin
			if (RunV.gRacDistance == 1000) {
				// While lPace is non-zero, later calls skip this block, so the rating is made once
				// for each time lPace is back at 0.
				if (lPace==0) {
					// Goes on only when the horse first in gRacRunSortHor has reached
					// gRacLastDistance[4]. Until then nothing changes and the next call checks
					// again.
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[4])) {
						// Adds the first two sectional times, formats the sum with DispRacTime2
						// and parses it back to float with PubF.Val. It then passes seven
						// start/end pairs in the order of getPaceShatinGreen's parameters: G,
						// classes 1 to 5, then N.
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]), 2)), 33.88f,34.70f,33.58f,34.39f,33.73f,34.55f,33.68f,34.50f,33.97f,34.80f,34.32f,35.16f,33.92f,34.75f);
						// The long pace text gives the distance that the summed sectionals stand
						// for here.
						lSanTime = getPaceStr(600, 1);
					}
				} //lPace==0
				
			//Sha Tin
			} else if (RunV.gRacDistance == 1200) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[4])) {
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]), 2)), 45.48f,46.59f,45.73f,46.84f,45.93f,47.04f,46.18f,47.30f,46.4f,47.4f,46.7f,47.6f,47.1f,47.65f);
						lSanTime = getPaceStr(800, 1);
					}
				} //lPace==0

			//Sha Tin
			} else if (RunV.gRacDistance == 1400) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[8])) {
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]), 2)), 34.72f,35.56f,34.92f,35.77f,35.07f,35.92f,35.07f,35.92f,35.12f,35.97f,35.26f,36.12f,35.76f,36.55f);
						lSanTime = getPaceStr(600, 1);
					}
				} //lPace==0

			//Sha Tin				
			} else if (RunV.gRacDistance == 1600) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[8])) {
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]), 2)), 47.37f,48.35f,47.61f,48.55f,47.61f,48.65f,47.47f,48.62f,47.42f,48.57f,47.32f,48.47f,47.32f,48.47f);
						lSanTime = getPaceStr(800, 1);
					}
				} //lPace==0

			//Sha Tin
			} else if (RunV.gRacDistance == 1800) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[8])) {			
						// At 1800 and above, the first three sectional times are added instead of
						// two, and the distance in the text grows to match.
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]+RunV.gRacTime[3]), 2)), 60.00f, 61.22f,60.00f,61.22f,60.06f,61.05f,59.80f,61.20f,60.00f,61.25f,60.05f,61.37f,59.92f,61.37f);
						lSanTime = getPaceStr(1000, 1);
					}
				} //lPace==0

			//Sha Tin
			} else if (RunV.gRacDistance == 2000) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[8])) {			
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]+RunV.gRacTime[3]),2)), 74.95f, 76.05f,75.05f,76.25f,75.45f,76.65f,74.59f,75.70f,75.30f,76.50f,74.15f,75.35f,74.20f,76f);
						lSanTime = getPaceStr(1200, 1);
					}
				} //lPace==0

			//Sha Tin
			} else if (RunV.gRacDistance == 2200) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[8])) {
						// Four sectional times are added from this distance on.
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]+RunV.gRacTime[3]+RunV.gRacTime[4]),2)), 
							86.80f, 88.20f,86.80f,88.20f,86.80f,88.20f,87.15f,88.55f,88.65f,89.85f,88.80f,90.20f,88.15f,89.55f);
						lSanTime = getPaceStr(1400, 1);
					}
				} //lPace==0

			//Sha Tin
			} else if (RunV.gRacDistance == 2400) {
				if (lPace==0) {
					// This checkpoint uses gRacLastDistance[10] plus 20000, not a plain entry of
					// the table.
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[10]+20000)) {			
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]+RunV.gRacTime[3]+RunV.gRacTime[4]),2)), 
						99.45f, 100.65f,99.45f,100.85f,99.15f,100.85f,99.15f,100.85f,99.15f,100.85f,99.150f,100.850f,99.15f,100.85f);
						lSanTime = getPaceStr(1600, 1);
					}
				} //lPace==0
			} // gRacDistance
		
		//Happy Valley
		} else if (RunV.gRacLand == 2) {
			//Happy Valley
			if (RunV.gRacDistance == 1000) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[4])) {
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]), 2)), 33.48f,34.29f,33.48f,34.29f,33.63f,34.45f,33.73f,34.55f,33.83f,34.65f,34.07f,34.90f,34.07f,34.90f);
						lSanTime = getPaceStr(600, 1);
					}
				} //lPace==0
				
			//Happy Valley	
			} else if (RunV.gRacDistance == 1200) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[4])) {
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]), 2)), 45.58f,46.69f,45.58f,46.69f,45.68f,46.79f,46.18f,47.20f,46.23f,47.35f,46.47f,47.40f,46.47f,47.60f);
						lSanTime = getPaceStr(800, 1);
					}
				} //lPace==0
				
			//Happy Valley
			} else if (RunV.gRacDistance == 1650) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[8])) {
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]+RunV.gRacTime[3]), 2)), 50.34f,51.57f,50.34f,51.57f,50.84f,52.40f,51.28f,52.50f,51.38f,52.63f,51.53f,52.78f,51.53f,52.78f);
						lSanTime = getPaceStr(850, 1);
					}
				} //lPace==0
				
			//Happy Valley
			} else if (RunV.gRacDistance == 1800) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[8])) {
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]+RunV.gRacTime[3]), 2)), 60.90f,62.03f,60.90f,62.03f,60.06f,61.32f,60.90f,61.98f,60.91f,62.00f,60.90f,62.00f,60.76f,62.23f);
						lSanTime = getPaceStr(1000, 1);
						// Writes the formatted sectional total to the Unity log, in this block
						// only.
						Debug.Log(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]+RunV.gRacTime[3]),2));
					}
				} //lPace==0
				
			//Happy Valley
			} else if (RunV.gRacDistance == 2200) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[8])) {
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]+RunV.gRacTime[3]+RunV.gRacTime[4]),2)), 
							86.80f, 88.20f,86.80f,88.20f,86.80f,88.00f,87.15f,88.35f,88.15f,89.35f,88.80f,90.00f,88.15f,89.55f);
						lSanTime = getPaceStr(1400, 1);
					}
				} //lPace==0
			} // Happy Valley

		//Conghua
		} else if (RunV.gRacLand == 3) {
			//Conghua
			if (RunV.gRacDistance == 1200) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[4])) {
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]), 2)), 44.79f,45.88f,44.79f,45.88f,44.80f,45.80f,45.35f,46.28f,45.58f,46.60f,45.63f,46.74f,45.63f,46.74f);
						lSanTime = getPaceStr(800, 1);
					}
				} //lPace==0

			//Conghua	
			} else if (RunV.gRacDistance == 1650) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[8])) {
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]+RunV.gRacTime[3]), 2)), 50.64f,51.80f,50.64f,51.70f,50.95f,52.05f,50.85f,52.05f,50.65f,51.75f,51.19f,52.30f,51.19f,52.43f);
						lSanTime = getPaceStr(850, 1);
					}
				} //lPace==0
				
			//Conghua
			} else if (RunV.gRacDistance == 1800) {
				if (lPace==0) {
					if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<RunV.gRacLastDistance[8])) {
						lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float) PubF.Val(DispRacTime2((RunV.gRacTime[1]+RunV.gRacTime[2]+RunV.gRacTime[3]), 2)), 59.67f,61.12f,59.67f,61.12f,59.67f,61.12f,59.75f,60.95f,59.82f,60.90f,60.15f,61.35f,60.41f,61.88f);
						lSanTime = getPaceStr(1000, 1);
					}
				} //lPace==0
			} // Conghua 	
		}
	}
	
	/// <summary>
	/// Returns 3 when the time is below the start bound, 2 when it is above the end bound, and 1
	/// when it lies between them; getPaceStr reads these as fast, slow and normal. Example: a 1000
	/// m Sha Tin race of class "3" uses 33.68 and 34.50, so 33.50 gives 3, 34.00 gives 1 and 34.90
	/// gives 2.
	/// </summary>
	public virtual int getPaceShatinGreen(string lClass, float lLast400, float lGStart, float lGEnd, float lC1Start, float lC1End, float lC2Start, float lC2End, float lC3Start, float lC3End, float lC4Start, float lC4End, float lC5Start, float lC5End, float lNStart, float lNEnd) {
		int lReturnEnd = 0;
		// The bounds are chosen by the upper-cased class string of the current race, so "hkg1" and
		// "HKG1" pick the same pair.
		string lRacClass = StartupF.gSRacClass[RunV.gRacNo].ToUpper();
		
		//Globals
		if (lRacClass=="G1" || lRacClass=="G2" || lRacClass=="G3" || lRacClass=="HKG1" || lRacClass=="HKG2" || lRacClass=="HKG3") {
			// Because the test is negated, a NaN time fails the comparison and is rated 3.
			if (!(lLast400>=lGStart)) 
				lReturnEnd = 3;
			else if (!(lLast400<=lGEnd))
				lReturnEnd = 2;
			else
				lReturnEnd = 1;
		} else if (lRacClass=="1") {
			if (!(lLast400>=lC1Start)) 
				lReturnEnd = 3;
			else if (!(lLast400<=lC1End))
				lReturnEnd = 2;
			else
				lReturnEnd = 1;
		} else if (lRacClass=="2") {
			if (!(lLast400>=lC2Start)) 
				lReturnEnd = 3;
			else if (!(lLast400<=lC2End))
				lReturnEnd = 2;
			else
				lReturnEnd = 1;
		} else if (lRacClass=="3") {
			if (!(lLast400>=lC3Start)) 
				lReturnEnd = 3;
			else if (!(lLast400<=lC3End))
				lReturnEnd = 2;
			else
				lReturnEnd = 1;
		} else if (lRacClass=="4") {
			if (!(lLast400>=lC4Start)) 
				lReturnEnd = 3;
			else if (!(lLast400<=lC4End))
				lReturnEnd = 2;
			else
				lReturnEnd = 1;
		} else if (lRacClass=="5") {
			if (!(lLast400>=lC5Start)) 
				lReturnEnd = 3;
			else if (!(lLast400<=lC5End))
				lReturnEnd = 2;
			else
				lReturnEnd = 1;
		} else if (lRacClass=="GRIFFIN" || lRacClass=="GRIFF") {
			if (!(lLast400>=lNStart)) 
				lReturnEnd = 3;
			else if (!(lLast400<=lNEnd))
				lReturnEnd = 2;
			else
				lReturnEnd = 1;
				
		} else {
			// Any class string not matched above falls back to the class 4 bounds.
			if (!(lLast400>=lC4Start)) 
				lReturnEnd = 3;
			else if (!(lLast400<=lC4End))
				lReturnEnd = 2;
			else
				lReturnEnd = 1;
		}				
		return lReturnEnd;
	}
	
	/// <summary>
	/// Builds the text from the current lPace. lLongStr equal to 1 adds the distance, and
	/// RunV.gLang equal to 1 chooses English.
	/// </summary>
	public virtual string getPaceStr(int lDistance, int lLongStr) {
		// Stays null when lPace is 0 or outside 1 to 3, so callers may get null before the pace
		// has been rated.
		string lRetPace = null;
		
		if (lPace==1) {
			if (RunV.gLang == 1) {
				if (lLongStr==1) {
					lRetPace = "Normal pace for the first "+PubF.CStr(lDistance)+"M";
				} else {
					lRetPace = "Normal pace";
				}
			} else {		
				if (lLongStr==1) {
					lRetPace = "前"+PubF.CStr(lDistance)+"米步速正常";
				} else {
					lRetPace = "步速正常";
				}
			}
			
		}
		else if (lPace==2) {
			if (RunV.gLang == 1) {
				if (lLongStr==1) {
					lRetPace = "Slow pace for the first "+PubF.CStr(lDistance)+"M";
				} else {
					lRetPace = "Slow pace";
				}
			} else {		
				if (lLongStr==1) {
					lRetPace = "前"+PubF.CStr(lDistance)+"米步速偏慢";
				} else {
					lRetPace = "步速偏慢";
				}
			}	
		}
		else if (lPace==3) {
			if (RunV.gLang == 1) {
				if (lLongStr==1) {
					lRetPace = "Fast pace for the first "+PubF.CStr(lDistance)+"M";
				} else {
					lRetPace = "Fast pace";
				}
			} else {		
				if (lLongStr==1) {
					lRetPace = "前"+PubF.CStr(lDistance)+"米步速偏快";
				} else {
					lRetPace = "步速偏快";
				}
			}	
		}
		
		return lRetPace;
	}
	
	//Result Window

	public virtual void Result_Share() {		
		
		//lShareStatus
		//0: Normal 
		//1: Start: gFBLoginStatus
		//2: After gFBLoginStatus
		//3: Start gFBLoginStatus
		//4: After gFBLoginStatus
		//5: Start Share Tips
		//6: Calling Share Tips
		//7: After Data Received
		//8: After gFBLoginStatus
		
		//Bar
		if (lShareStatus>=3) {
			// The bar only moves from status 3 onward. It is capped at 100 so that
			// DrawDownloadBar's fraction lShareBar/100 never goes past the full width.
			lShareBar = lShareBar + (RunV.gTimeElapsed/1000);
			if (lShareBar>=100) lShareBar=100;
			// Statuses 3 to 6 cover login and the tip upload and draw the uploading image; 7 and 8
			// draw the connect image.
			if (lShareStatus>=3 && lShareStatus<=6) {
				DrawDownloadBar(TexTP_new_select03_uploading, 334, 259);
			} else {
				DrawDownloadBar(TexTP_new_select03_connect_FB, 334, 259);
			}	
		}

		// Status 1 is the entry step. It starts a login in mode 4, then waits in status 2.
		if (lShareStatus==1) {
			FBF.FacebookLogin(4, false, false);
			
			lShareStatus= 2;
			lShareBar = 0;

		} else if (lShareStatus==2) {
			// 0 moves on and -1 aborts with message 5. Any other value leaves the status
			// unchanged, so the next call checks again. gFBLoginStatus is set back to 0 on failure
			// so the next attempt starts from 0.
			if (New_ResultLogger.gFBLoginStatus==0) {
				lShareStatus=3;
			} else if (New_ResultLogger.gFBLoginStatus==-1) {
				lShareStatus=0;
				lShareBar = 0;
				RaceCard.gDisplayErrMsg = true;
				lMsgNo = 5;
				New_ResultLogger.gFBLoginStatus = 0;
			}
			
		} else if (lShareStatus==3) {
			// The second login step works the same way: mode 3, then wait in status 4, with
			// message 1 on failure.
			FBF.FacebookLogin(3, false, true);

			lShareStatus=4;
			
		} else if (lShareStatus==4) {
			if (New_ResultLogger.gFBLoginStatus==0) {
				lShareStatus=5;
			} else if (New_ResultLogger.gFBLoginStatus==-1) {
				lShareStatus=0;
				lShareBar = 0;
				RaceCard.gDisplayErrMsg = true;
				lMsgNo = 1;
				New_ResultLogger.gFBLoginStatus = 0;
			}
			
		} else if (lShareStatus==5) {
			// ShareTips moves the status to 6 itself, so this branch runs once.
			ShareTips();

		} else if (lShareStatus==6) {
			if (lShareBar>100) 
				lShareBar = 100;
				
			// Status 6 keeps polling while lDataArrived is true. TCPResult_ShareTips or an error
			// path sets it back to false.
			if (lDataArrived) {
				DataArrived();
			} 
			
		} else if (lShareStatus==7) {
			// Runs once, then status 8 waits for the post to finish.
			ShareToFacebook();

			lShareStatus=8;
			
		} else if (lShareStatus==8) {
			if (New_ResultLogger.gFBLoginStatus==0) {
				lShareStatus=0;
				lShareBar = 0;
				
				RaceCard.gDisplayErrMsg = true;
				lMsgNo = 3;
				// Success shows message 3 and sets lPostImage.
				lPostImage = true;
			} else if (New_ResultLogger.gFBLoginStatus==-1) {
				lShareStatus=0;
				lShareBar = 0;
				RaceCard.gDisplayErrMsg = true;
				lMsgNo = 5;
				New_ResultLogger.gFBLoginStatus = 0;
			}
		}	
	}
	
	public virtual void ShareTips() {
		string lData = null;
		// The status is set before the network call so that Result_Share does not send the request
		// twice.
		lShareStatus = 6;
		
		if (RaceCard.lPortNo==0) {
			// The port is chosen once from 11001 upward, scaled by Random.value times 5, and kept
			// in RaceCard.lPortNo. Retries reuse it.
			RaceCard.lPortNo = 11001 + PubF.Int(Random.value * 5);
		}
				
		lShareTipStr = getTipsStr();
		
		// The request is command "U02A" followed by store number, user id, user name, race number
		// and the tip string, each followed by RunV.gSep, and closed by the end marker RunV.gInd.
		lData = "U02A"+RunV.gSep;
		lData = lData+PubF.CStr(StartupF.gStrNo)+RunV.gSep;
		lData = lData+FBF.gFBMeID+RunV.gSep;
		lData = lData+FBF.gFBMeName+RunV.gSep;
		lData = lData+PubF.CStr(RunV.gRacNo)+RunV.gSep;
		lData = lData+lShareTipStr+RunV.gSep;
		lData = lData+RunV.gInd;
		
		// Kept so that DataArrived can resend the same request.
		lLastSendData = lData;
		
		// Resets the retry count used by DataArrived.
		lConnectionTrial = 0;
		Debug.Log("Share Tips Connecting - ");
		NetF.NetConnect(StartupF.gIPAddress3, RaceCard.lPortNo, lData, 6);	
		
		// Turns on polling in status 6.
		lDataArrived = true;
	}
	
	public virtual string getTipsStr() {
		
		int lCount8=0;
		
		string lRetStr = null;
		
		// Format: the first three finishers joined by "-" and ended by "/", then one group for
		// each racing horse.
		lRetStr=string.Empty;
        lRetStr = lRetStr+PubF.CStr(RunV.gRacRunResult[1])+"-";
        lRetStr = lRetStr+PubF.CStr(RunV.gRacRunResult[2])+"-";
        lRetStr = lRetStr+PubF.CStr(RunV.gRacRunResult[3])+"/";
			
		// Horses are numbered from 1 to RunV.gNoofRacingHorse. With zero horses, only the results
		// part is returned.
		for (lCount8=1; lCount8<=RunV.gNoofRacingHorse; lCount8++) {
			// "000" is appended before PubF.Left keeps three characters, so a value shorter than
			// three characters is padded with zeros. For example, 1000 gives "100" and 95 gives
			// "950".
			lRetStr = lRetStr + PubF.Left(PubF.CStr(StartupF.gSRunMinDistance[RunV.gRacNo,lCount8])+"000", 3);
			lRetStr = lRetStr + PubF.Left(PubF.CStr(StartupF.gSRunMaxDistance[RunV.gRacNo,lCount8])+"000", 3);
			// Only the first character of the running method is kept. Ability and condition follow
			// in full, each ended by "/".
			lRetStr = lRetStr + PubF.Left(PubF.CStr(StartupF.gSRunRunningMethod[RunV.gRacNo,lCount8]),1)+"/";
			lRetStr = lRetStr + PubF.CStr(StartupF.gSRunAbility[RunV.gRacNo,lCount8])+"/";
			lRetStr = lRetStr + PubF.CStr(StartupF.gSRunCondition[RunV.gRacNo,lCount8])+"/";
		}
		
		return lRetStr;
	} 
	
	public virtual void DataArrived() {
		string lData = null;
		//Errornous
		if (NetF.gNetError>0) {
			// Counts failed attempts. The first and second errors resend lLastSendData, and the
			// third gives up with message 1, so there are at most three attempts.
			lConnectionTrial++;
			Debug.Log("Trail:"+lConnectionTrial);
			
			//Retry
			if (lConnectionTrial<3) {
				NetF.NetConnect(StartupF.gDefaultIPAddress, RaceCard.lPortNo, lLastSendData, 6);	
				lDataArrived = true;
			} else {
				lDataArrived = false;
				lShareStatus = 0;
				lShareBar = 0;
				
				RaceCard.gDisplayErrMsg = true;
				lMsgNo = 1;
			}
			
		//Normal
		} else if (NetF.gNetStatus == 0 && NetF.gNetFinish && PubF.inStr(NetF.gNetReceiveStr, RunV.gInd)>0) {
			// A reply is handled only when the connection reports status 0, has finished, and the
			// received text contains the end marker. Otherwise the next call polls again.
			TCPSocketProcess();
		}
	}
	
	public virtual void TCPSocketProcess() {
		string lCode = null;
		if (PubF.inStr(NetF.gNetReceiveStr, RunV.gInd)>0) {
			// Keeps only the text before the end marker.
			RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr, RunV.gInd);
			NetF.gNetReceiveStr = RunV.gGDArr[0];
			
			// Splits off the first field as the reply code. Field 1 becomes the rest, which is
			// handed on.
			RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr, RunV.gSep);
			NetF.gNetReceiveStr = RunV.gGDArr[1];
			lCode = RunV.gGDArr[0];
		
			//Cmd
			if (lCode == "U02") {
				// "U02" answers the "U02A" request sent by ShareTips. Any other code is treated as
				// an error.
				TCPResult_ShareTips(NetF.gNetReceiveStr);
			//Error
			} else {
				Debug.Log("Error 1");
				lDataArrived = false;
				lShareStatus = 0;
				lShareBar = 0;
				
				RaceCard.gDisplayErrMsg = true;
				lMsgNo = 1;
			}
		} else {
			Debug.Log("Error 2");
			lDataArrived = false;
			lShareStatus = 0;
			lShareBar = 0;
				
			RaceCard.gDisplayErrMsg = true;
			lMsgNo = 1;
		}
	}
	
	public virtual void TCPResult_ShareTips(string lData) {
		int lCount8=0;
		int lCount9=0;
		string lRetCode = null;
		
		// The first field of the reply body is the result code: "E" means failure and an empty
		// string means success.
		RunV.gGDArr = PubF.getData(lData, RunV.gSep);
		lData = RunV.gGDArr[1];
		lRetCode = RunV.gGDArr[0];
		
		//Errornous
		if (lRetCode=="E") {
			lDataArrived = false;
			lShareStatus = 0;
			lShareBar = 0;
			
			RaceCard.gDisplayErrMsg = true;
			lMsgNo = 1;
		
		//Normal	
		} else if (lRetCode==string.Empty) {
			// When lShareType is non-zero, the sent tip string is also stored in slot 1 for this
			// race and saved through StartupF before the flow goes on.
			if (lShareType!=0) {
				StartupF.gFBStrNo[1] = StartupF.gStrNo;				
				StartupF.gFBTipRace[1, RunV.gRacNo ] = lShareTipStr;
				StartupF.SaveFBSingleTips(1);
				StartupF.PrefsSave();
			}
			
			lDataArrived = false;		
			// Moves on to posting in status 7 and starts the bar again from 0.
			lShareStatus = 7;
			lShareBar = 0;
		} 
	}	
	
	public virtual void ShareToFacebook() {
		// DateTime.Parse throws FormatException if the stored race date cannot be parsed.
		System.DateTime lRaceDate = System.DateTime.Parse(StartupF.gSRacDate[RunV.gRacNo]);		
		FBF.gFBPostMsg = string.Empty;
		if (RunV.gLang == 1) {
			// The English text writes day/month, and the Chinese text below writes month then day.
			FBF.gFBPostMsg = "I just used the Race Simulator to check out Race "+PubF.CStr(RunV.gRacNo)+" on "+lRaceDate.Day.ToString()+"/"+lRaceDate.Month.ToString()+". \n";
			FBF.gFBPostMsg = FBF.gFBPostMsg+"Visualise Hong Kong races by downloading the Race Simulator app now!\n";
			FBF.gFBPostMsg = FBF.gFBPostMsg+" \n";
			FBF.gFBPostMsg = FBF.gFBPostMsg+"Download Race Simulator now at http://www.app-download.example/download_e";   
		} else {
			FBF.gFBPostMsg = "我剛剛用模擬賽馬試跑"+lRaceDate.Month.ToString()+"月"+lRaceDate.Day.ToString()+"日的第 "+PubF.CStr(RunV.gRacNo)+" 場賽事。\n";
			FBF.gFBPostMsg = FBF.gFBPostMsg+"你亦可下載《模擬賽馬》，按自己心水改動數值，預賞賽事！\n";
			FBF.gFBPostMsg = FBF.gFBPostMsg+" \n";
			FBF.gFBPostMsg = FBF.gFBPostMsg+"下載: http://www.app-download.example/download";  
		}
		
        // Hands the message in FBF.gFBPostMsg to FBF.FacebookLogin in mode 2. Status 8 then waits
        // on gFBLoginStatus for the result.
        FBF.FacebookLogin(2, false, false);
		
	}
	
	public virtual void DrawDownloadBar(Texture lTex, int lLeft, int lTop) {
		// The background is always drawn. The fill and the spinner appear only once lShareBar is
		// above 0.
		PubF.DrawSimpleTexture(lTex, lLeft, lTop);
		if (lShareBar>0) {
			// The fill bar is drawn at offset (24, 41). Its screen width and its source rectangle
			// width both scale by lShareBar/100, so the texture is cropped to the filled part
			// rather than stretched.
			Graphics.DrawTexture(new Rect(PubF.ALeft(lLeft+24), PubF.ATop(lTop+41), PubF.AWidth(TexTP_new_select03_connect_FB_bar.width)*lShareBar/100, PubF.AHeight(TexTP_new_select03_connect_FB_bar.height)),
			TexTP_new_select03_connect_FB_bar, new Rect(0, 0, lShareBar/100, 1), 0, 0, 0, 0);
			// The spinner angle changes by -120 per second, scaled by the frame time.
			// DrawTextureRotate returns the angle, which is stored for the next call.
			lShareRotateAngle = lShareRotateAngle + (-120)*Time.deltaTime;
			lShareRotateAngle = PubF.DrawTextureRotate(TexTP_connect_FB_sign, lLeft+259, lTop+23, lShareRotateAngle);
		}
	}
		
	public virtual void Main() {
	}
}
