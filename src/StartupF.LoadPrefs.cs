/*
 * Loads a race meeting, its races, their runners and the system tips from PlayerPrefs into
 * StartupF's arrays, and can reset or count that state. Each stored record is one string peeled
 * field by field with PubF.getData: the code takes RunV.gGDArr[0] as the current field and
 * RunV.gGDArr[1] as the rest. The field order in these methods must therefore match the order in
 * which the records were written. All arrays are filled from index 1 up, and slot 0 is never
 * touched here. DrawTagMouseOver is a separate static helper that draws a hover label in the
 * current language once a delay has built up.
 */
using UnityEngine;

public partial class StartupF : MonoBehaviour
{
	/// <summary>
	/// Fills the meeting fields and every race and runner slot from PlayerPrefs. It then records
	/// the loaded meeting number and publish date as the old values, sets gNoofRace and derives the
	/// weekday. Call this only after the gSRac and gSRun arrays are allocated, because their
	/// lengths bound the loops.
	/// </summary>
	public virtual void  getRaceInfoFromPP ()
	{
		int i;
		int j;
		string gTemp;
	
		
		// PlayerPrefs.GetInt gives 0 for a missing key, so a meeting that was never saved loads as
		// number 0.
		gStrNo = (PlayerPrefs.GetInt ("StrNo"));
		gStrDate = PlayerPrefs.GetString ("StrDate");
		// This stored weekday does not last: getDateofWeek at the end of the method recomputes
		// gStrEngDayofWeek from gStrDate.
		gStrEngDayofWeek = PlayerPrefs.GetString ("StrEngDayofWeek");
		gStrEngVenue = PlayerPrefs.GetString ("StrEngVenue");
        // Only the Chinese text fields pass through PubF.gUTF8ToStr on the way in; the English and
        // numeric fields are used as stored.
        gStrChiVenue = PubF.gUTF8ToStr (PlayerPrefs.GetString("StrChiVenue"));  
		gStrEngTrack = PlayerPrefs.GetString ("StrEngTrack");
		gStrChiTrack = PubF.gUTF8ToStr (PlayerPrefs.GetString("StrChiTrack")); 
		gStrEngCourse = PlayerPrefs.GetString ("StrEngCourse");
		gStrChiCourse = PubF.gUTF8ToStr (PlayerPrefs.GetString("StrChiCourse")); 
		gStrRaceStr = PlayerPrefs.GetString ("StrRaceStr");
		gStrPubDate = PlayerPrefs.GetString ("StrPubDate");
		// Race slots run from 1 to gSRacNo.Length-1, so the length of gSRacNo sets how many
		// RacInfo_ keys are read, whether or not they exist.
		for (i=1; i<=gSRacNo.Length-1; i++)
			
		{
			// The RacInfo_ record holds thirteen fields in this order: race no, meeting no, class,
			// English class, Chinese class, distance, English track, Chinese track, min point, max
			// point, date, time and publish date.
			gTemp = (PlayerPrefs.GetString ("RacInfo_" + i.ToString ()));	
			// RunV.gGDArr is a shared static buffer that each split overwrites. Only the value
			// taken from it straight after each call is meaningful.
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);	
			gTemp = RunV.gGDArr [1];	                                                
			// Numeric fields go through PubF.Val and are cast to int. A race whose number comes
			// out 0 or less is not counted by CheckNoofRace.
			gSRacNo [i] = (int)PubF.Val (RunV.gGDArr [0]);	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);	
			gTemp = RunV.gGDArr [1];	                                                
			gSRacStrNo [i] = (int)PubF.Val (RunV.gGDArr [0]);	
            RunV.gGDArr = PubF.getData(gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSRacClass [i] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSRacEClass [i] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSRacCClass [i] = PubF.gUTF8ToStr(RunV.gGDArr [0]);	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSRacDistance [i] = (int)PubF.Val (RunV.gGDArr [0]);	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSRacETrack [i] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSRacCTrack [i] = PubF.gUTF8ToStr(RunV.gGDArr [0]);	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSRacMinPoint [i] = (int)PubF.Val (RunV.gGDArr [0]);	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSRacMaxPoint [i] = (int)PubF.Val (RunV.gGDArr [0]);	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSRacDate [i] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSRacTime [i] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSRacPubDate [i] = RunV.gGDArr [0];	
		
            // Each race reads a fixed 14 runner slots, so the second dimension of every gSRun
            // array must be at least 15.
            for (j = 1; j <= 14; j++)
				
			{
                // Runner records are keyed by race and slot. For example, race 3 runner 7 is read
                // from "SRunner_3_7".
                gTemp = (PlayerPrefs.GetString("SRunner_" + i.ToString() + "_" + j.ToString()));
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				// The meeting number of a runner is read with PubF.ValLong. The other numeric
				// runner fields use PubF.ValInt.
				gSRunStrNo [i, j] = PubF.ValLong (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunRacNo [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunNo [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSHorNo [i, j] = RunV.gGDArr [0];	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunHorEName [i, j] = RunV.gGDArr [0];	                      
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunHorCName [i, j] = PubF.gUTF8ToStr(RunV.gGDArr [0]);	

                    // The jockey code is a plain string that sits between the Chinese horse name
                    // and the English jockey name. Moving it would shift every later field by one.
                    RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
                gTemp = RunV.gGDArr [1];
                gSRunJockeyCode[i, j] = RunV.gGDArr[0];
                RunV.gGDArr = PubF.getData(gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunJockeyEName [i, j] = RunV.gGDArr [0];	               
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunJockeyCName [i, j] = PubF.gUTF8ToStr(RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunJockeyGrade [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunJockeyRM1 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunJockeyRM2 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunJockeyRM3 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunJockeyRM4 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunDraw [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunHandWeight [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunLessWeight [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunRating [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunScratch [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunStarting [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunMinDistance1 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunMinDistance2 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunMaxDistance1 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunMaxDistance2 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunRunningMethod1 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunRunningMethod2 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				// This field and the two good-distance fields further down are kept as raw
				// strings, not converted to numbers.
				gSRunBRunningMethod [i, j] = RunV.gGDArr [0];	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunFirst400Pos [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunLast400Ver [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunGoodGreenDistance [i, j] = RunV.gGDArr [0];	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunGoodDirtDistance [i, j] = RunV.gGDArr [0];	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunGreen [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunDirt [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunRain [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunHR [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunHair [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunAbility1 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunAbility2 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunCondition1 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunCondition2 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunBodyStyle [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				// The body, sleeve and cap fields each come as a style followed by three colour
				// values, indexed 0 to 2.
				gSRunBodyColour0 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunBodyColour1 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunBodyColour2 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunSleeveStyle [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunSleeveColour0 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunSleeveColour1 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunSleeveColour2 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunCapStyle [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunCapColour0 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunCapColour1 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				gSRunCapColour2 [i, j] = PubF.ValInt (RunV.gGDArr [0]);	
				RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
				gTemp = RunV.gGDArr [1];	                                                
				// The publish date is the last field, so whatever remains in gTemp after this
				// split is ignored.
				gSRunPubdate [i, j] = RunV.gGDArr [0];	
				
			} // j
		} // i
	
		// Copying the loaded values into the old fields makes the current and old meeting agree
		// straight after a load.
		gOldStrNo = gStrNo;
		gOldStrPubDate = gStrPubDate;
        // The count is taken only after every gSRacNo slot has been refilled, so it reflects the
        // data just loaded.
        gNoofRace = CheckNoofRace();

        // This must run after gStrDate is loaded. It overwrites both weekday fields, including the
        // English one read from PlayerPrefs above.
        getDateofWeek();
	}
	 
	/// <summary>
	/// Sets the English and Chinese day of the week of the meeting from gStrDate; an empty or
	/// unreadable date leaves both empty.
	/// </summary>
	public virtual void getDateofWeek()
	{
		System.DateTime aDate;
		gStrEngDayofWeek = "";
		gStrChiDayofWeek = "";
		// DateTime.TryParse uses the current culture, so the same stored date text can parse
		// differently or fail on another device locale.
		if (gStrDate == null || !System.DateTime.TryParse(gStrDate, out aDate)) return;
		gStrEngDayofWeek = aDate.DayOfWeek.ToString();
		// DayOfWeek counts Sunday as 0 up to Saturday as 6, which indexes the seven-character
		// string. For example, Wednesday is 3, giving "星期三".
		gStrChiDayofWeek = "星期" + "日一二三四五六".Substring((int)aDate.DayOfWeek, 1);
	}

	/// <summary>
	/// Fills each system tip slot from 1 to gSysTipStrNo.Length-1 from the key "SystemTip_" plus
	/// the slot number. Each record holds a meeting number, an English name, a Chinese name, twelve
	/// race entries and an update time, in that order.
	/// </summary>
	public virtual void  getSystemTipsFromPP ()
	{
		int i;
		string gTemp;
		i = 1;
		for (i=1; i<=gSysTipStrNo.Length-1; i++)
		{
			gTemp = PlayerPrefs.GetString ("SystemTip_" + i.ToString ());
            RunV.gGDArr = PubF.getData(gTemp, RunV.gSep);
            gTemp = RunV.gGDArr[1];                                                
            // The tip's meeting number goes through PubF.Val and is cast to long, unlike the int
            // race numbers.
            gSysTipStrNo[i] = (long)PubF.Val(RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipEName [i] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipCName [i] = PubF.gUTF8ToStr(RunV.gGDArr [0]);	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			// The twelve race entries go into columns 1 to 12 of gSysTipRace as raw strings, so
			// its second dimension must be at least 13.
			gSysTipRace [i, 1] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipRace [i, 2] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipRace [i, 3] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipRace [i, 4] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipRace [i, 5] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipRace [i, 6] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipRace [i, 7] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipRace [i, 8] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipRace [i, 9] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipRace [i, 10] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipRace [i, 11] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			gSysTipRace [i, 12] = RunV.gGDArr [0];	
			RunV.gGDArr = PubF.getData (gTemp, RunV.gSep);
			gTemp = RunV.gGDArr [1];	                                                
			// The update time is the last field read from the record.
			gSysTipUpdateDateTime [i] = RunV.gGDArr [0];	
				
		} // i
			
		
	}
	 
	/// <summary>
	/// Resets the meeting-level fields and all tips. The per-race and per-runner arrays and
	/// gNoofRace keep their values.
	/// </summary>
	public virtual void  ClearStarterInfo ()
	{
		gStrNo = 0;
		gStrPubDate = "";
		gStrDate = "";
		gStrEngDayofWeek = "";
		gStrEngVenue = "";
		gStrChiVenue = "";
		gStrEngTrack = "";
		gStrChiTrack = "";
		gStrEngCourse = "";
		gStrChiCourse = "";
		gStrRaceStr = "";
		// The old values are set to the cleared values, so after a reset the current and old
		// meeting match at 0 and empty.
		gOldStrNo = gStrNo;
		gOldStrPubDate = gStrPubDate;
		// ClearTips runs last and empties every tip slot as well.
		ClearTips ();
	}
	 
	/// <summary>
	/// Empties tip slots 1 to gSysTipStrNo.Length-1, including all twelve race columns. Slot 0 is
	/// left as it is.
	/// </summary>
	public virtual void  ClearTips ()
	{
		int i;
		
			
		for (i=1; i<=gSysTipStrNo.Length-1; i++)
		{
			gSysTipStrNo [i] = 0;
			gSysTipEName [i] = "";
			gSysTipCName [i] = "";
			gSysTipRace [i, 1] = "";
			gSysTipRace [i, 2] = "";
			gSysTipRace [i, 3] = "";
			gSysTipRace [i, 4] = "";
			gSysTipRace [i, 5] = "";
			gSysTipRace [i, 6] = "";
			gSysTipRace [i, 7] = "";
			gSysTipRace [i, 8] = "";
			gSysTipRace [i, 9] = "";
			gSysTipRace [i, 10] = "";
			gSysTipRace [i, 11] = "";
			gSysTipRace [i, 12] = "";
			gSysTipUpdateDateTime [i] = "";
			
				
				
		} // i
			
		
	}
	 
	/// <summary>
	/// Returns the count of race slots whose number is above 0. Filled slots need not be
	/// contiguous, so the count is not the highest race number.
	/// </summary>
	public virtual int  CheckNoofRace ()
	{
		int i;
		int _NoofRace;
		_NoofRace = 0;
		
		for (i=1; i<=gSRacNo.Length-1; i++)
		{
			// For example, if slots 1 to 4 hold 1, 2, 0 and 4, the result is 3.
			if (gSRacNo [i] > 0)
			{
				_NoofRace++;
			}
		} // i
		
		return _NoofRace;
	}
	
    /// <summary>
    /// Draws a label box with text at a screen point, but only after
    /// StartupF.PopMenuMouseOverInterval has built up to 1000. The shared interval persists between
    /// calls, and the caller's own timing decides when the label first appears.
    /// </summary>
    public static void DrawTagMouseOver(int x, int y, string lETag, string lCTag)
    {
        bool lMouseOver = true;
        // The interval grows by RunV.gTimeElapsed while it is below 1000, and drawing is skipped
        // in the same call that crosses the limit. For example, 990 plus 20 gives 1010 with
        // nothing drawn; the next call draws.
        if (StartupF.PopMenuMouseOverInterval < 1000)
        {
            StartupF.PopMenuMouseOverInterval += RunV.gTimeElapsed;
            lMouseOver = false;
        }
        GUI.color = Color.white;

        if (lMouseOver == true)
        {
            // y is capped at 592 before it is scaled, so a point lower on the screen draws the
            // label at that height.
            if (y > 592)
                y = 592;

            // The box is placed to the left of x by the texture width plus 3 and up by 4, all
            // scaled through PubF.ALeft and PubF.ATop. The text below uses the same rectangle.
            GUI.DrawTexture(new Rect((x - PubF.ALeft(StartupF.Texlabel_box.width + 3)), (y - PubF.ATop(4)), PubF.AWidth(StartupF.Texlabel_box.width), PubF.ATop(StartupF.Texlabel_box.height)), StartupF.Texlabel_box, ScaleMode.StretchToFill, true, 0);
            // Language 1 shows the English tag; any other value shows the Chinese tag. The two
            // DrawText2 calls differ only in the horizontal inset, 1.1 against 1.4.
            if (RunV.gLang == 1)
                PubF.DrawText2(lETag, (int)(x - PubF.ALeft(StartupF.Texlabel_box.width + 3)), (int)(y - PubF.ATop(4)), (int)PubF.AWidth(StartupF.Texlabel_box.width), (int)PubF.ATop(StartupF.Texlabel_box.height), PubF.ALeft(1.1f), PubF.ATop(1.3f), Color.yellow, lDefaultColor, 4);
            else
                PubF.DrawText2(lCTag, (int)(x - PubF.ALeft(StartupF.Texlabel_box.width + 3)), (int)(y - PubF.ATop(4)), (int)PubF.AWidth(StartupF.Texlabel_box.width), (int)PubF.ATop(StartupF.Texlabel_box.height), PubF.ALeft(1.4f), PubF.ATop(1.3f), Color.yellow, lDefaultColor, 4);

        }

        // GUI.color is restored to the default whether or not the label was drawn, so the white
        // set above never leaks to later GUI calls.
        GUI.color = StartupF.lDefaultColor;
    }
} // StartupF
