using System.Collections;
using UnityEngine;

public partial class StartupF : MonoBehaviour
{
	/// <summary>
	/// Reads the J02 reply (layout in the README): status, new-version link,
	/// news, end-date messages, the meeting header, the system-tip numbers, then the races, each
	/// followed by its runners, in the PlayerPrefs record orders. No races means the card held is
	/// still current. A new card is saved race by race while the bar moves from 40 to 90 %; then
	/// J03 fetches each tip. Status "E" or counts out of range give message 2; a link, once the news and
	/// end-date messages are taken, message 5.
	/// </summary>
	public virtual IEnumerator Result_getRaceInfo(string lData)
	{
		int x;
		int y;
		int lNoofRace;
		int lNoofRunner;
		string lTipNo;
		// Peels the next field off the front of lData.
		string Next() { RunV.gGDArr = PubF.getData(lData, RunV.gSep); lData = RunV.gGDArr[1]; return RunV.gGDArr[0]; }

		gDataArrived = false;
		if (Next() != string.Empty) {
			Debug.Log("J02 Error " + Next());
			ClearStarterInfo(); gStartupScreen = 4; lMsgNo = 2;
			yield break;
		}
		lDownloadLink = Next();
		gENew = Next();
		gCNew = PubF.gUTF8ToStr(Next());
		gEndDateEMsg = Next();
		gEndDateCMsg = PubF.gUTF8ToStr(Next());
		if (lDownloadLink != string.Empty) {
			gStartupScreen = 4; lMsgNo = 5;
			yield break;
		}
		gStrDate = Next();
		gStrEngDayofWeek = Next();
		gStrEngVenue = Next();
		gStrChiVenue = PubF.gUTF8ToStr(Next());
		gStrEngTrack = Next();
		gStrChiTrack = PubF.gUTF8ToStr(Next());
		gStrEngCourse = Next();
		gStrChiCourse = PubF.gUTF8ToStr(Next());
		gStrRaceStr = Next();
		gStrNo = (int)PubF.Val(Next());
		gStrPubDate = Next();
		// The tip numbers are kept as a gSep list for getSystemTipFromServer; each must be a tip slot.
		lDownloadNoofTipNo = (int)PubF.Val(Next());
		lDownloadTipNoStr = string.Empty;
		for (x = 1; x <= lDownloadNoofTipNo; x++) {
			lTipNo = Next();
			if (PubF.Val(lTipNo) < 1 || PubF.Val(lTipNo) > gSysTipStrNo.Length - 1) {
				ClearStarterInfo(); gStartupScreen = 4; lMsgNo = 2;
				yield break;
			}
			lDownloadTipNoStr = lDownloadTipNoStr + lTipNo + RunV.gSep;
		}
		lNoofRace = (int)PubF.Val(Next());
		if (lNoofRace > lDownloadMaxRace) {
			ClearStarterInfo(); gStartupScreen = 4; lMsgNo = 2;
			yield break;
		}
		if (lNoofRace > 0) {
			for (x = 1; x <= lDownloadMaxRace; x++) {
				// Slots past the last race read from nothing, which blanks them.
				if (x > lNoofRace) lData = string.Empty;
				gSRacNo[x] = (int)PubF.Val(Next());
				gSRacStrNo[x] = (int)PubF.Val(Next());
				gSRacClass[x] = Next();
				gSRacEClass[x] = Next();
				gSRacCClass[x] = PubF.gUTF8ToStr(Next());
				gSRacDistance[x] = (int)PubF.Val(Next());
				gSRacETrack[x] = Next();
				gSRacCTrack[x] = PubF.gUTF8ToStr(Next());
				gSRacMinPoint[x] = (int)PubF.Val(Next());
				gSRacMaxPoint[x] = (int)PubF.Val(Next());
				gSRacDate[x] = Next();
				gSRacTime[x] = Next();
				gSRacPubDate[x] = Next();
				SaveRaceInfo(x);
				lNoofRunner = (int)PubF.Val(Next());
				if (lNoofRunner > 14) {
					ClearStarterInfo(); gStartupScreen = 4; lMsgNo = 2;
					yield break;
				}
				for (y = 1; y <= 14; y++) {
					if (y > lNoofRunner) {
						ClearRunner(x, y);
						continue;
					}
					gSRunStrNo[x, y] = PubF.ValLong(Next());
					gSRunRacNo[x, y] = PubF.ValInt(Next());
					gSRunNo[x, y] = PubF.ValInt(Next());
					gSHorNo[x, y] = Next();
					gSRunHorEName[x, y] = Next();
					gSRunHorCName[x, y] = PubF.gUTF8ToStr(Next());
					gSRunJockeyCode[x, y] = Next();
					gSRunJockeyEName[x, y] = Next();
					gSRunJockeyCName[x, y] = PubF.gUTF8ToStr(Next());
					gSRunJockeyGrade[x, y] = PubF.ValInt(Next());
					gSRunJockeyRM1[x, y] = PubF.ValInt(Next());
					gSRunJockeyRM2[x, y] = PubF.ValInt(Next());
					gSRunJockeyRM3[x, y] = PubF.ValInt(Next());
					gSRunJockeyRM4[x, y] = PubF.ValInt(Next());
					gSRunDraw[x, y] = PubF.ValInt(Next());
					gSRunHandWeight[x, y] = PubF.ValInt(Next());
					gSRunLessWeight[x, y] = PubF.ValInt(Next());
					gSRunRating[x, y] = PubF.ValInt(Next());
					gSRunScratch[x, y] = PubF.ValInt(Next());
					gSRunStarting[x, y] = PubF.ValInt(Next());
					gSRunMinDistance1[x, y] = PubF.ValInt(Next());
					gSRunMinDistance2[x, y] = PubF.ValInt(Next());
					gSRunMaxDistance1[x, y] = PubF.ValInt(Next());
					gSRunMaxDistance2[x, y] = PubF.ValInt(Next());
					gSRunRunningMethod1[x, y] = PubF.ValInt(Next());
					gSRunRunningMethod2[x, y] = PubF.ValInt(Next());
					gSRunBRunningMethod[x, y] = Next();
					gSRunFirst400Pos[x, y] = PubF.ValInt(Next());
					gSRunLast400Ver[x, y] = PubF.ValInt(Next());
					gSRunGoodGreenDistance[x, y] = Next();
					gSRunGoodDirtDistance[x, y] = Next();
					gSRunGreen[x, y] = PubF.ValInt(Next());
					gSRunDirt[x, y] = PubF.ValInt(Next());
					gSRunRain[x, y] = PubF.ValInt(Next());
					gSRunHR[x, y] = PubF.ValInt(Next());
					gSRunHair[x, y] = PubF.ValInt(Next());
					gSRunAbility1[x, y] = PubF.ValInt(Next());
					gSRunAbility2[x, y] = PubF.ValInt(Next());
					gSRunCondition1[x, y] = PubF.ValInt(Next());
					gSRunCondition2[x, y] = PubF.ValInt(Next());
					gSRunBodyStyle[x, y] = PubF.ValInt(Next());
					gSRunBodyColour0[x, y] = PubF.ValInt(Next());
					gSRunBodyColour1[x, y] = PubF.ValInt(Next());
					gSRunBodyColour2[x, y] = PubF.ValInt(Next());
					gSRunSleeveStyle[x, y] = PubF.ValInt(Next());
					gSRunSleeveColour0[x, y] = PubF.ValInt(Next());
					gSRunSleeveColour1[x, y] = PubF.ValInt(Next());
					gSRunSleeveColour2[x, y] = PubF.ValInt(Next());
					gSRunCapStyle[x, y] = PubF.ValInt(Next());
					gSRunCapColour0[x, y] = PubF.ValInt(Next());
					gSRunCapColour1[x, y] = PubF.ValInt(Next());
					gSRunCapColour2[x, y] = PubF.ValInt(Next());
					gSRunPubdate[x, y] = Next();
					SaveRunnerInfo(x, y);
				}
				lDownloadingBarPer = 40 + 50 * x / lDownloadMaxRace;
				yield return null;
			}
			SaveStarterInfo();
			gNoofRace = CheckNoofRace();
			getDateofWeek();
		}
		lDownloadingBarPer = 90;
		lDownloadCurTipNo = 0;
		if (lDownloadNoofTipNo > 0) {
			lDownLoadTip = true;
			getSystemTipFromServer();
		} else {
			PrefsSave();
			lDownloadingBarPer = 100;
			gStartupScreen = 1;
		}
	}

	/// <summary>
	/// Reads a J03 reply: status, then the SystemTip record (StrNo, EName, CName, races 1 to 12,
	/// UpdateDateTime) of the tip asked for. It is saved, and the next tip asked for; after the
	/// last one the download ends on screen 1. Status "E" gives message 2.
	/// </summary>
	public virtual void getSystemTip(string lData)
	{
		int x;
		string Next() { RunV.gGDArr = PubF.getData(lData, RunV.gSep); lData = RunV.gGDArr[1]; return RunV.gGDArr[0]; }

		if (Next() != string.Empty) {
			Debug.Log("J03 Error " + Next());
			gDataArrived = false; lDownLoadTip = false;
			ClearStarterInfo(); gStartupScreen = 4; lMsgNo = 2;
			return;
		}
		gSysTipStrNo[lDownloadTipNo] = (long)PubF.Val(Next());
		gSysTipEName[lDownloadTipNo] = Next();
		gSysTipCName[lDownloadTipNo] = PubF.gUTF8ToStr(Next());
		for (x = 1; x <= lDownloadMaxRace; x++) gSysTipRace[lDownloadTipNo, x] = Next();
		gSysTipUpdateDateTime[lDownloadTipNo] = Next();
		SaveSystemTips(lDownloadTipNo);
		lDownloadingBarPer = 90 + 10 * lDownloadCurTipNo / lDownloadNoofTipNo;
		if (lDownloadCurTipNo < lDownloadNoofTipNo) {
			getSystemTipFromServer();
		} else {
			gDataArrived = false; lDownLoadTip = false;
			PrefsSave();
			gStartupScreen = 1;
		}
	}
}
