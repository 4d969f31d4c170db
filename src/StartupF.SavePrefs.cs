/*
 * Writes the game's state to Unity PlayerPrefs and reads part of it back. Menu options and starter
 * details are stored one key per value and flushed at once. Race, runner and system-tip records
 * are each packed into a single string: every field is followed by RunV.gSep, and the record is
 * stored under a key built from its indices. ClearRunner and ClearAllHorseInfo reset that state.
 * getFBTipsFromPP rebuilds the FB tip arrays by peeling one field at a time off a stored string,
 * so the field order on each side is the storage format.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

public partial class StartupF : MonoBehaviour
{
	/// <summary>
	/// Resets every in-memory field of runner slot [x, y] and then rewrites that slot's stored
	/// record, so memory and PlayerPrefs agree. Numbers become 0 and strings become empty, except
	/// the three running-method fields, which become 1.
	/// </summary>
	public virtual void ClearRunner(int x, int y)
	{
		gSRunStrNo[x, y] = 0L;
		gSRunRacNo[x, y] = 0;
		gSRunNo[x, y] = 0;
		gSHorNo[x, y] = string.Empty;
		gSRunHorEName[x, y] = string.Empty;
		gSRunHorCName[x, y] = string.Empty;
		gSRunJockeyCode[x, y] = string.Empty;
		gSRunJockeyEName[x, y] = string.Empty;
		gSRunJockeyCName[x, y] = string.Empty;
		gSRunJockeyGrade[x, y] = 0;
		gSRunJockeyRM1[x, y] = 0;
		gSRunJockeyRM2[x, y] = 0;
		gSRunJockeyRM3[x, y] = 0;
		gSRunJockeyRM4[x, y] = 0;
		gSRunDraw[x, y] = 0;
		gSRunHandWeight[x, y] = 0;
		gSRunLessWeight[x, y] = 0;
		gSRunRating[x, y] = 0;
		gSRunScratch[x, y] = 0;
		// gSRunMaxSpeed, gSRunTopPower, the unsuffixed min/max distance, running method, ability
		// and condition are not part of the record SaveRunnerInfo writes. Those fields are reset
		// here in memory only.
		gSRunMaxSpeed[x, y] = 0;
		gSRunTopPower[x, y] = 0;
		gSRunStarting[x, y] = 0;
		gSRunMinDistance[x, y] = 0;
		gSRunMinDistance1[x, y] = 0;
		gSRunMinDistance2[x, y] = 0;
		gSRunMaxDistance[x, y] = 0;
		gSRunMaxDistance1[x, y] = 0;
		gSRunMaxDistance2[x, y] = 0;
		gSRunRunningMethod[x, y] = 1;
		gSRunRunningMethod1[x, y] = 1;
		gSRunRunningMethod2[x, y] = 1;
		gSRunBRunningMethod[x, y] = string.Empty;
		gSRunFirst400Pos[x, y] = 0;
		gSRunLast400Ver[x, y] = 0;
		gSRunGoodGreenDistance[x, y] = string.Empty;
		gSRunGoodDirtDistance[x, y] = string.Empty;
		gSRunGreen[x, y] = 0;
		gSRunDirt[x, y] = 0;
		gSRunRain[x, y] = 0;
		gSRunHR[x, y] = 0;
		gSRunHair[x, y] = 0;
		gSRunAbility[x, y] = 0;
		gSRunAbility1[x, y] = 0;
		gSRunAbility2[x, y] = 0;
		gSRunCondition[x, y] = 0;
		gSRunCondition1[x, y] = 0;
		gSRunCondition2[x, y] = 0;
		gSRunBodyStyle[x, y] = 0;
		gSRunBodyColour0[x, y] = 0;
		gSRunBodyColour1[x, y] = 0;
		gSRunBodyColour2[x, y] = 0;
		gSRunSleeveStyle[x, y] = 0;
		gSRunSleeveColour0[x, y] = 0;
		gSRunSleeveColour1[x, y] = 0;
		gSRunSleeveColour2[x, y] = 0;
		gSRunCapStyle[x, y] = 0;
		gSRunCapColour0[x, y] = 0;
		gSRunCapColour1[x, y] = 0;
		gSRunCapColour2[x, y] = 0;
		gSRunPubdate[x, y] = string.Empty;
		// Ability1 is now 0, so SaveRunnerInfo's fallback copies the "2" fields over the "1"
		// fields. Those are also 0, and running method is 1, so the stored record is all zeros and
		// empties with running methods of 1.
		SaveRunnerInfo(x, y);
	}
	
	/// <summary>
	/// Blanks the stored runner record for races 1..lDownloadMaxRace and runners 1..14; index 0 on
	/// either axis is never touched. In memory, only the start number and runner number are zeroed,
	/// and every other runner field keeps its value. Nothing calls PlayerPrefs.Save here, so the
	/// blanked keys reach disk on a later Save or when Unity saves at quit.
	/// </summary>
	public virtual void ClearAllHorseInfo()
	{
		int x;
		int y;
		x = default(int);
		y = default(int);
		x = 1;
		for (; x <= lDownloadMaxRace; x++)
		{
			y = 1;
			for (; y <= 14; y++)
			{
				gSRunStrNo[x, y] = 0L;
				gSRunNo[x, y] = 0;
				// Same key format SaveRunnerInfo writes, for example x=2, y=7 gives "SRunner_2_7".
				// An empty string is written rather than the key being deleted.
				UnityEngine.PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SRunner_", x.ToString()), "_"), y.ToString()), string.Empty);
			}
		}
		UnityEngine.Debug.Log("Clear All Horse Info");
	}
	
	/// <summary>
	/// Persists the menu settings under the keys Start reads back ("Lang" marks saved settings).
	/// </summary>
	public virtual void SaveMenuSetup()
	{
		PlayerPrefs.SetInt("Lang", RunV.gLang);
		PlayerPrefs.SetInt("StopSound", SoundF.gStopSound);
		PlayerPrefs.SetInt("HDSD", gHDSD);
		PlayerPrefs.SetInt("RandomJockey", gRandomJockey);
		PlayerPrefs.SetInt("InputHints", gInputHints);
		// Save flushes the values to disk now instead of waiting for application quit.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Persists the how-to-play "don't show again" choice.
	/// </summary>
	public virtual void SaveDefaultHowToPlay()
	{
		PlayerPrefs.SetInt("ShowHowToPlay", gDefaultHowToPlay);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Stores the starter-level details one PlayerPrefs key each and flushes them.
	/// </summary>
	public virtual void SaveStarterInfo()
	{
		PlayerPrefs.SetString("StrDate", gStrDate);
		PlayerPrefs.SetString("StrEngDayofWeek", gStrEngDayofWeek);
		PlayerPrefs.SetString("StrEngVenue", gStrEngVenue);
		// The Chinese venue, track and course names pass through PubF.gStrToUTF8 before storage;
		// the English ones are stored as they are.
		PlayerPrefs.SetString("StrChiVenue", PubF.gStrToUTF8(gStrChiVenue));
		PlayerPrefs.SetString("StrEngTrack", gStrEngTrack);
		PlayerPrefs.SetString("StrChiTrack", PubF.gStrToUTF8(gStrChiTrack));
		PlayerPrefs.SetString("StrEngCourse", gStrEngCourse);
		PlayerPrefs.SetString("StrChiCourse", PubF.gStrToUTF8(gStrChiCourse));
		PlayerPrefs.SetString("StrRaceStr", gStrRaceStr);
		PlayerPrefs.SetInt("StrNo", gStrNo);
		PlayerPrefs.SetString("StrPubDate", gStrPubDate);
		PlayerPrefs.Save();
		// The old start number and publish date are copied only after Save succeeds in returning.
		// They therefore hold the values that were last persisted.
		gOldStrNo = gStrNo;
		gOldStrPubDate = gStrPubDate;
	}
	
	/// <summary>
	/// Packs race x into one string of 13 fields: race number, start number, three class fields,
	/// distance, two track fields, min and max points, date, time and publish date. The record is
	/// stored under "RacInfo_" plus x, for example "RacInfo_3" for x=3. There is no Save call, so
	/// flushing is left to the caller or to Unity at quit.
	/// </summary>
	public virtual void SaveRaceInfo(int x)
	{
		string strTemp;
		strTemp = null;
		strTemp = string.Empty;
		// Every field, including the last, is followed by RunV.gSep, so a record always ends with
		// a separator. Numbers are converted with PubF.CStr, and Chinese text goes through
		// PubF.gStrToUTF8 as in SaveStarterInfo.
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRacNo[x])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRacStrNo[x])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRacClass[x]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRacEClass[x]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.gStrToUTF8(gSRacCClass[x])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRacDistance[x])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRacETrack[x]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.gStrToUTF8(gSRacCTrack[x])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRacMinPoint[x])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRacMaxPoint[x])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRacDate[x]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRacTime[x]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRacPubDate[x]), RunV.gSep);
		UnityEngine.PlayerPrefs.SetString(RuntimeServices.op_Addition("RacInfo_", x.ToString()), strTemp);
	}
	
	/// <summary>
	/// Packs runner [x, y] into a 53-field string stored under "SRunner_x_y", the key that
	/// ClearAllHorseInfo blanks. Before packing, it may overwrite in-memory fields, so calling it
	/// can change state as well as store it.
	/// </summary>
	public virtual void SaveRunnerInfo(int x, int y)
	{
		// If any one of Ability1, Condition1, MinDistance1 or MaxDistance1 is 0, all five "1"
		// fields are replaced by their "2" counterparts, including RunningMethod1 and any "1"
		// fields that were non-zero. For example, Ability1=5, Condition1=0 and Ability2=8 leaves
		// Ability1=8.
		if (gSRunAbility1[x, y] == 0 || gSRunCondition1[x, y] == 0 || gSRunMinDistance1[x, y] == 0 || gSRunMaxDistance1[x, y] == 0)
		{
			gSRunAbility1[x, y] = gSRunAbility2[x, y];
			gSRunCondition1[x, y] = gSRunCondition2[x, y];
			gSRunMinDistance1[x, y] = gSRunMinDistance2[x, y];
			gSRunMaxDistance1[x, y] = gSRunMaxDistance2[x, y];
			gSRunRunningMethod1[x, y] = gSRunRunningMethod2[x, y];
		}
		string strTemp;
		strTemp = null;
		strTemp = string.Empty;
		// The field order below is the stored layout: identifiers and names, jockey fields,
		// weights and ratings, the paired 1/2 distance and running-method values, track
		// preferences, ability and condition pairs, then body, sleeve and cap style and colours,
		// and finally the publish date. Inserting or moving a line shifts every later field for
		// whatever parses the record.
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunStrNo[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunRacNo[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunNo[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSHorNo[x, y]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRunHorEName[x, y]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.gStrToUTF8(gSRunHorCName[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRunJockeyCode[x, y]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRunJockeyEName[x, y]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.gStrToUTF8(gSRunJockeyCName[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunJockeyGrade[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunJockeyRM1[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunJockeyRM2[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunJockeyRM3[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunJockeyRM4[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunDraw[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunHandWeight[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunLessWeight[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunRating[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunScratch[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunStarting[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunMinDistance1[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunMinDistance2[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunMaxDistance1[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunMaxDistance2[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunRunningMethod1[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunRunningMethod2[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRunBRunningMethod[x, y]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunFirst400Pos[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunLast400Ver[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRunGoodGreenDistance[x, y]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRunGoodDirtDistance[x, y]), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunGreen[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunDirt[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunRain[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunHR[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunHair[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunAbility1[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunAbility2[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunCondition1[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunCondition2[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunBodyStyle[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunBodyColour0[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunBodyColour1[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunBodyColour2[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunSleeveStyle[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunSleeveColour0[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunSleeveColour1[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunSleeveColour2[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunCapStyle[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunCapColour0[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunCapColour1[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, PubF.CStr(gSRunCapColour2[x, y])), RunV.gSep);
		strTemp = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strTemp, gSRunPubdate[x, y]), RunV.gSep);
		// For example, x=2 and y=7 gives the key "SRunner_2_7". There is no PlayerPrefs.Save call
		// here.
		UnityEngine.PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SRunner_", x.ToString()), "_"), y.ToString()), strTemp);
	}
	
	/// <summary>
	/// Static method: it reads only static tip arrays and packs tip lTipNo into 16
	/// separator-terminated fields. These are the start number, English name, Chinese name
	/// (converted with gStrToUTF8), race columns 1..12 and the update time. The record is stored
	/// under "SystemTip_" plus lTipNo, and nothing is flushed.
	/// </summary>
	public static void SaveSystemTips(int lTipNo)
	{
		string strSysterm;
		strSysterm = null;
		strSysterm = string.Empty;
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, PubF.CStr(gSysTipStrNo[lTipNo])), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipEName[lTipNo]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, PubF.gStrToUTF8(gSysTipCName[lTipNo])), RunV.gSep);
		// Column 0 of gSysTipRace is never written; the stored tips occupy columns 1 through 12.
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 1]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 2]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 3]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 4]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 5]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 6]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 7]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 8]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 9]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 10]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 11]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipRace[lTipNo, 12]), RunV.gSep);
		strSysterm = RuntimeServices.op_Addition(RuntimeServices.op_Addition(strSysterm, gSysTipUpdateDateTime[lTipNo]), RunV.gSep);
		UnityEngine.PlayerPrefs.SetString(RuntimeServices.op_Addition("SystemTip_", lTipNo.ToString()), strSysterm);
	}
	
	/// <summary>
	/// Rebuilds the FB tip arrays from PlayerPrefs when the stored login status is 6 or more;
	/// otherwise it leaves the arrays as they are and zeroes the status. Each stored "FBTip_"
	/// record is read as 16 fields in fixed order: ID, server ID, name, start number and race tips
	/// 1..12.
	/// </summary>
	public virtual void getFBTipsFromPP()
	{
		int x;
		x = default(int);
		string strTemp;
		strTemp = null;
		int z;
		z = default(int);
		gFBStatus = UnityEngine.PlayerPrefs.GetInt("FBLoginStatus", 0);
		if (gFBStatus >= 6)
		{
			// A missing count reads as 0. That gives zero-length arrays, and the loop below is
			// skipped entirely.
			z = UnityEngine.PlayerPrefs.GetInt("NoofFBUser", 0);
			// Each call replaces the previous arrays outright. gFBTex and ButFBTip are sized here
			// but are not filled by this method.
			gFBID = new string[z];
			gFBServerID = new long[z];
			gFBName = new string[z];
			gFBTex = new Texture[z];
			gFBStrNo = new int[z];
			gFBTipRace = (string[,]) Array.CreateInstance(typeof(string), new int[]{z, 13});
			ButFBTip = new Rect[z];
			// The loop starts at 1, so element 0 of every array keeps its default (null or 0). For
			// example, z=3 reads only "FBTip_1" and "FBTip_2".
			x = 1;
			for (; x < gFBID.Length; x++)
			{
				// A missing key yields an empty string, which is then split like any other record.
				strTemp = UnityEngine.PlayerPrefs.GetString(RuntimeServices.op_Addition("FBTip_", x.ToString()), string.Empty);
				// As used here, PubF.getData returns the next field at [0] and the rest of the
				// string at [1]. The rest is kept in strTemp for the next step. RunV.gGDArr is a
				// shared static buffer that each call replaces.
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBID[x] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				// Numeric fields go through PubF.Val and are then cast, to long for the server ID
				// and to int for the start number.
				gFBServerID[x] = (long) (PubF.Val(RunV.gGDArr[0]));
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				// The name is the one field decoded with PubF.gUTF8ToStr, the inverse of the
				// gStrToUTF8 conversion used when saving.
				gFBName[x] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBStrNo[x] = (int) (PubF.Val(RunV.gGDArr[0]));
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				// Race tips fill columns 1..12 of the z-by-13 array; column 0 stays null.
				gFBTipRace[x, 1] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBTipRace[x, 2] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBTipRace[x, 3] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBTipRace[x, 4] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBTipRace[x, 5] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBTipRace[x, 6] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBTipRace[x, 7] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBTipRace[x, 8] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBTipRace[x, 9] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBTipRace[x, 10] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBTipRace[x, 11] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(strTemp, RunV.gSep);
				strTemp = RunV.gGDArr[1];
				gFBTipRace[x, 12] = RunV.gGDArr[0];
			}
		}
		else
		{
			// Any stored status below 6, including a negative one, is normalised to 0.
			gFBStatus = 0;
		}
	}
}
