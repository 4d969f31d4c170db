/*
 * Holds the startup screen's state for a Unity MonoBehaviour and a large set of public static
 * tables that other code can read and write. The instance fields carry GUI textures, button
 * rectangles, pending setting choices and download progress. The static arrays store downloaded
 * race, runner, tip, friend and jockey data. Race and runner tables have lDownloadMaxRace + 1
 * rows, indexes 0 through 12, and runner tables add 15 columns per race. The one method,
 * DispRacTime, turns a millisecond count into a minutes:seconds.fraction string.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
[System.Serializable]
public partial class StartupF  : MonoBehaviour {
	/// <summary>
	/// GUI skin assigned in the Unity inspector, since the field is public and serialized.
	/// </summary>
	public GUISkin MenuSkin;
	 /// <summary>
	 /// Static flags and modes are held once per process, so every StartupF instance and any other
	 /// class sees and changes the same values.
	 /// </summary>
	 public static bool gDevelopmentMode;
	 public static bool gTestingVersion;
	 public static int gMode;
	 public static int gStartupScreen;
	 public static int gHDSD;
	 public static int gRandomJockey;
	 public static int gInputHints;
	 public static int gDefaultHowToPlay;
	 public static int gShowHowToPlay;
	 public static int gHowToPlayStep;
	 public static int gHowToPlayLightShrinkUD;
	/// <summary>
	/// Per-instance startup state, kept apart from the static fields above and reset whenever a new
	/// component is created.
	/// </summary>
	public int lConnectionTrial;
	public string lLastSendData;
	public bool lDisplayScreen;
	public bool lShowInfo;
	public int lShowLicencePage;
	public Texture Texselect_mode;
	public Texture Texracing_mode_light;
	public Texture Textutorial_mode_light;
	public Texture Texinfo_refresh_light;
	public Texture Texsetting_light;
	public Texture Texsetting_box;
	public Texture Texsetting;
	public Texture Texon_CHI;
	public Texture Texon_ENG;
	public Texture Texon_HD;
	public Texture Texon_SD;
	public Texture Texon_mucis;
	public Texture Texon_random;
	public Texture Texback_light;
	public Texture TexStartup_OK_light;
	public Texture Texinfo_refresh_box;
	public Texture Texinfo_refresh_box_light;
	public Texture Texloading_bar;
	public Texture Texloading_bar_bg;
	public Texture Texdownloading_sign;
	public Texture Texdownloading;
	public Texture Texback_PC;
	public Texture Texback_PC_light;
	public Texture Texhow_light;
	public Texture TexPC_box;
	public Texture TexPC_btn_800x600;
	public Texture TexPC_btn_1024x768;
	public Texture TexPC_btn_FullScreen;
	public Texture TexPC_btn_High;
	public Texture TexPC_btn_Low;
	public Texture TexPC_btn_Standard;
	public Texture TexPC_btn_MON;
	public Texture TexPC_close_light;
	public Texture TexPC_OK_light;
	public Texture Texinfo_credit;
	public Texture Texinfo_credit_light;
	public Texture Texinfo_credit_button_light;
	public Texture Texlic_close_light;
	/// <summary>
	/// Ten texture slots for Texlic_LA. An unassigned slot stays null until the inspector or other
	/// code fills it.
	/// </summary>
	public Texture[] Texlic_LA = new Texture[10];
	public Texture Texlic_RG_L_button_light;
	public Texture Texlic_RG_R_button_light;
	 /// <summary>
	 /// These textures are static, so one assignment serves all instances. They are not serialized
	 /// by the inspector and must be set in code.
	 /// </summary>
	 public static Texture Texarrow_light_part1_5b2;
	 public static Texture Texarrow_light_part2b_4c;
	 public static Texture Texarrow_light_part4b1_4b2;
	 public static Texture Texarrow_light_part5b;
	 public static Texture Texclose_light;
	 public static Texture Texdont_show_click;
	 public static Texture Texnext_light;
	 public static Texture Textutorial_part1;
	 public static Texture Textutorial_part1_light_bg;
	 public static Texture Textutorial_part2a;
	 public static Texture Textutorial_part2b;
	 public static Texture Textutorial_part2b_light_bg;
	 public static Texture Textutorial_part3a;
	 public static Texture Textutorial_part3b;
	 public static Texture Textutorial_part4a;
	 public static Texture Textutorial_part4b1;
	 public static Texture Textutorial_part4b2;
	 public static Texture Textutorial_part4b3;
	 public static Texture Textutorial_part4c;
	 public static Texture Textutorial_part5a;
	 public static Texture Textutorial_part5b;
	 public static Texture Textutorial_part5b_light_bg;
	 public static Texture Texlabel_box;
	 public static Texture Texmsg_box;
	 public static Texture Texloading;
	/// <summary>
	/// Pending choices for language, sound, HD/SD and random jockey. The lNew prefix marks them as
	/// new values separate from the static g fields.
	/// </summary>
	public int lNewLang;
	public int lNewStopSound;
	public int lNewHDSD;
	public int lNewRandomJockey;
	/// <summary>
	/// Display size and quality choices start at 3 and 1 rather than zero.
	/// </summary>
	public int lNewDisplaySize = 3;
	public int lNewDisplayHML = 1;
	public bool lButtonUp;
	/// <summary>
	/// Press position and flag, tracked together with lPressHold below.
	/// </summary>
	public Vector2 lPressPos;
	public bool isPress;
	/// <summary>
	/// Screen rectangles used as hit areas for the buttons, each paired with a texture above.
	/// </summary>
	public Rect ButRacingMode;
	public Rect ButTutorialMode;
	public Rect ButinfoRefreshLight;
	public Rect ButSettingLight;
	public Rect Buton_CHI;
	public Rect Buton_ENG;
	public Rect Buton_HD;
	public Rect Buton_SD;
	public Rect Buton_Sound;
	public Rect Buton_random;
	public Rect Buton_info;
	public Rect ButDisp_Close;
	public Rect ButDisp_OK;
	public Rect ButDisp_FullScr;
	public Rect ButDisp_800x600;
	public Rect ButDisp_1024x768;
	public Rect ButDisp_High;
	public Rect ButDisp_Mid;
	public Rect ButDisp_Low;
	public Rect Butback_light;
	public Rect ButStartup_OK_light;
	public Rect ButQuit;
	public Rect ButMessageQuit;
	public Rect ButHowToPlayClose;
	public Rect ButHowToPlayClick;
	public Rect ButHowClick;
	public Rect ButInfoClose;
	public Rect ButLicence;
	public Rect ButLicenceNext;
	public Rect ButLicencePrev;
	public Rect ButLicenceClose;
	/// <summary>
	/// Timers kept as floats, presumably seconds accumulated per frame. The code here never updates
	/// them.
	/// </summary>
	public float lStartup_OK_lightInterval;
	public float lPressHold;
	public bool lisLoading;
	 public static float PopMenuMouseOverInterval;
	 /// <summary>
	 /// Version string held in a static field, so any class can read it without an instance.
	 /// </summary>
	 public static string gVersion = "2.12";
	 /// <summary>
	 /// Starts true, so the first startup load can be told apart from later ones.
	 /// </summary>
	 public static bool gStartupFirstLoad = true;
	 public static float gHowToPlayLightShrink = 0.3f;
	/// <summary>
	/// Download progress: which race and which tip are being fetched, plus their text forms.
	/// </summary>
	public int lDownloadRacNo;
	public string lDownloadRacNoStr;
	public int lDownloadTipNo;
	public int lDownloadNoofTipNo;
	public int lDownloadCurTipNo;
	public string lDownloadTipNoStr;
	public bool lDownLoadTip;
	 public static int gNoofRace;
	 public static bool gDataArrived;
	 /// <summary>
	 /// Must stay above the arrays that use it. C# runs static field initializers in textual order
	 /// within a file, so if it moved below them they would be sized from 0, giving one row. The
	 /// field is not readonly, but changing it later does not resize arrays already built.
	 /// </summary>
	 public static int lDownloadMaxRace = 12;
	 public static string gDefaultIPAddress = "host.example";
	 public static string gIPAddress1 = "host.example";
	 public static string gIPAddress2 = "host.example";
	 public static string gIPAddress3 = "host.example";
	 /// <summary>
	 /// End-date messages start as empty strings rather than null, so concatenation and length
	 /// checks work before any data arrives.
	 /// </summary>
	 public static string gEndDateEMsg = string.Empty;
	 public static string gEndDateCMsg = string.Empty;

	 /// <summary>
	 /// Per-race table with 13 slots, indexes 0 through 12 from lDownloadMaxRace = 12.
	 /// </summary>
	 public static int[] gSRacNo = new int[lDownloadMaxRace + 1];
	 public static int[] gSRacStrNo = new int[lDownloadMaxRace + 1];
	 public static string[] gSRacClass = new string[lDownloadMaxRace + 1];
	 public static string[] gSRacEClass = new string[lDownloadMaxRace + 1];
	 public static string[] gSRacCClass = new string[lDownloadMaxRace + 1];
	 public static int[] gSRacDistance = new int[lDownloadMaxRace + 1];
	 public static string[] gSRacETrack = new string[lDownloadMaxRace + 1];
	 public static string[] gSRacCTrack = new string[lDownloadMaxRace + 1];
	 public static int[] gSRacMinPoint = new int[lDownloadMaxRace + 1];
	 public static int[] gSRacMaxPoint = new int[lDownloadMaxRace + 1];
	 public static string[] gSRacDate = new string[lDownloadMaxRace + 1];
	 public static string[] gSRacTime = new string[lDownloadMaxRace + 1];
	 public static string[] gSRacPubDate = new string[lDownloadMaxRace + 1];
	 /// <summary>
	 /// Per-runner tables indexed [race, runner], 13 by 15. The store number is a long here, while
	 /// the per-race gSRacStrNo is an int.
	 /// </summary>
	 public static long[,] gSRunStrNo = new long[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunRacNo = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunNo = new int[lDownloadMaxRace + 1, 15];
	 public static string[,] gSHorNo = new string[lDownloadMaxRace + 1, 15];
	 public static string[,] gSRunHorEName = new string[lDownloadMaxRace + 1, 15];
	 public static string[,] gSRunHorCName = new string[lDownloadMaxRace + 1, 15];
	 public static string[,] gSRunJockeyCode = new string[lDownloadMaxRace + 1, 15];
	 public static string[,] gSRunJockeyEName = new string[lDownloadMaxRace + 1, 15];
	 public static string[,] gSRunJockeyCName = new string[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunJockeyGrade = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunJockeyRM1 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunJockeyRM2 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunJockeyRM3 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunJockeyRM4 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunDraw = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunHandWeight = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunLessWeight = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunRating = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunScratch = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunMaxSpeed = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunTopPower = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunStarting = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunMinDistance = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunMinDistance1 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunMinDistance2 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunMaxDistance = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunMaxDistance1 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunMaxDistance2 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunRunningMethod = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunRunningMethod1 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunRunningMethod2 = new int[lDownloadMaxRace + 1, 15];
	 public static string[,] gSRunBRunningMethod = new string[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunFirst400Pos = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunLast400Ver = new int[lDownloadMaxRace + 1, 15];
	 public static string[,] gSRunGoodGreenDistance = new string[lDownloadMaxRace + 1, 15];
	 public static string[,] gSRunGoodDirtDistance = new string[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunGreen = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunDirt = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunRain = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunHR = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunHair = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunAbility = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunAbility1 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunAbility2 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunCondition = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunCondition1 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunCondition2 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunBodyStyle = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunBodyColour0 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunBodyColour1 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunBodyColour2 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunSleeveStyle = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunSleeveColour0 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunSleeveColour1 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunSleeveColour2 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunCapStyle = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunCapColour0 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunCapColour1 = new int[lDownloadMaxRace + 1, 15];
	 public static int[,] gSRunCapColour2 = new int[lDownloadMaxRace + 1, 15];
	 public static string[,] gSRunPubdate = new string[lDownloadMaxRace + 1, 15];
	 
	 /// <summary>
	 /// Eleven system tip slots, each holding one pick string per race slot in gSysTipRace.
	 /// </summary>
	 public static long[] gSysTipStrNo = new long[11];
	 public static string[] gSysTipEName = new string[11];
	 public static string[] gSysTipCName = new string[11];
	 public static string[,] gSysTipRace = new string[11, lDownloadMaxRace + 1];
	 public static string[] gSysTipUpdateDateTime = new string[11];
	 public static int[] gSysTempTipNo = new int[11];
	 /// <summary>
	 /// User-entered tips use the same 11 by 13 layout as gSysTipRace, so one index pair can
	 /// address both.
	 /// </summary>
	 public static long[,] gUserInputStrNo = new long[11, lDownloadMaxRace + 1];
	 public static string[,] gUserInputRace = new string[11, lDownloadMaxRace + 1];
	 public static string[,] gUserInputUpdateTime = new string[11, lDownloadMaxRace + 1];
	 
	 /// <summary>
	 /// Fields describing the current race day and its publish date, with separate English and
	 /// Chinese text.
	 /// </summary>
	 public static int gStrNo;
	 public static string gStrDate; 
	 public static string gStrEngDayofWeek;
	 public static string gStrChiDayofWeek;
	 public static string gStrEngVenue;
	 public static string gStrChiVenue;
	 public static string gStrEngTrack;
	 public static string gStrChiTrack;
	 public static string gStrEngCourse;
	 public static string gStrChiCourse;
	 public static string gStrRaceStr; 
	 public static string gStrPubDate;
	 
	 public static string gENew;
	 public static string gCNew;
	 
	 /// <summary>
	 /// Previous store number and publish date, kept next to gStrNo and gStrPubDate so the two can
	 /// be compared.
	 /// </summary>
	 public static int gOldStrNo;
	 public static string gOldStrPubDate;
	
	 /// <summary>
	 /// These arrays start with zero length. Any index fails until other code assigns new arrays,
	 /// and the Rect array ButFBTip must grow with them.
	 /// </summary>
	 public static string[] gFBID = new string[] { };
	 
	 public static long[] gFBServerID = new long[] { };
	 public static string[] gFBName = new string[] { };
	 public static Texture[] gFBTex = new Texture[] { };
	 
	 public static int[] gFBStrNo = new int[] { };
	 /// <summary>
	 /// Two-dimensional array with zero rows and zero columns, so it likewise needs replacing
	 /// before use.
	 /// </summary>
	 public static string[,] gFBTipRace = new string[0, 0];
	 public static Rect[] ButFBTip = new Rect[] { };
	 
	 public static int gFBStatus;
	 public static bool gFBQuitLogout;
	 public static int gFBGetTipsStatus;
	 
	 public static int gFriendStatus;
	 public static int gFriendCount;

	 
	 /// <summary>
	 /// Room for 52 friends. Each friend has a tip string per race slot plus tip and delete button
	 /// rectangles at the same index.
	 /// </summary>
	 public static string[] gFriendLoginID = new string[52];
	 public static long[] gFriendServerID = new long[52];
	 public static string[] gFriendName = new string[52];
	 public static int[] gFriendStrNo = new int[52];
	 public static string[,] gFriendTipRace = new string[52, lDownloadMaxRace + 1];
	 public static Rect[] ButFriendTip = new Rect[52];
	 public static Rect[] ButFriendDelete = new Rect[52];
	 public static string gFriendLoginEmail = string.Empty;
	 
	 /// <summary>
	 /// Room for 29 selectable jockeys in parallel arrays that share one index.
	 /// </summary>
	 public static string[] gSelectJockeyCode = new string[29];
	 public static string[] gSelectJockeyEName = new string[29];
	 public static string[] gSelectJockeyCName = new string[29];
	 public static int[] gSelectLessWeight = new int[29];
	 public static int[] gSelectJockeyGrade = new int[29];
	 public static int[] gSelectJockeyRM1 = new int[29];
	 public static int[] gSelectJockeyRM2 = new int[29];
	 public static int[] gSelectJockeyRM3 = new int[29];
	 public static int[] gSelectJockeyRM4 = new int[29];
	
	 public static int gNoofSelectJockey;
	
	 public static int gSelectCase;
	 /// <summary>
	 /// Tip number starts at 1, not 0.
	 /// </summary>
	 public static int gCurTipsNo = 1;
	
	/// <summary>
	/// Downloading-sign rotation and progress-bar values, plus flags for fast download, fetching
	/// all data and clearing records.
	/// </summary>
	public float lSignRotateAngle;
	public float lSignRotateInteger;
	public float lDownloadingBarPer;
	public float lAfterSecDownload;
	public bool lFastDownload;
	public bool lgetAllData;
	public bool lClearRecord;
	 public static bool gFirstTimeAutoLoading;
	 public static bool gPressInfoRefresh;
	 
	 /// <summary>
	 /// Default and white are the same opaque white, and yellow is opaque yellow. These are static
	 /// and not readonly, so any assignment changes them everywhere.
	 /// </summary>
	 public static Color lDefaultColor = new Color(1, 1, 1, 1);
	 public static Color lYellowColor = new Color(1, 1, 0, 1);
	 public static Color lWhiteColor = new Color(1, 1, 1, 1);
	
	/// <summary>
	/// Port number starts at 0 until set.
	/// </summary>
	public int lPortNo = 0;
	public string lDownloadLink;
	
	public int lMsgNo;
	
	public float lScreenResChange;
	
	public float lStartRaceCardInterval;
	
	/// <summary>
	/// Formats lTime, taken as milliseconds, into text, keeping lRoundUp digits after the point.
	/// Example: 83456 gives minutes 1, seconds 83 % 60 = 23 and fraction "456", so lRoundUp 2
	/// returns "1:23.45". With 7089 the minutes are 0, so the result is "7.08" and the seconds are
	/// not padded.
	/// </summary>
	public virtual string DispRacTime(  long lTime,   int lRoundUp){
		double lMin = default(double);
		double lSec = default(double);
		double lMSec = default(double);
		string lMinStr = null;
		string lSecStr = null;
		string lMSecStr = null;
		string lTimeStr = null;
		// Zero or negative times yield an empty string, so the caller shows nothing.
		if (((int)lTime == 0) || (lTime <= -1)) {
			lTimeStr = string.Empty;
		} else {
			// Integer division of the long drops the remainder: 83456 / 1000 / 60 = 1.
			lMin = PubF.Int(lTime / 1000 / 60);
			lMinStr = lMin.ToString();
			// Whole seconds modulo 60 give the seconds within the minute: 83456 / 1000 = 83 and 83
			// % 60 = 23.
			lSec = PubF.Int(lTime / 1000) % 60;
			lSecStr = lSec.ToString();
			// The fraction is the last three characters of the time as text, turned back into a
			// number. For 7089 this is "089", which becomes 89 and loses its leading zero.
			lMSec = PubF.Val(PubF.Right(PubF.CStr(PubF.Round(lTime, 0)), 3));
			// Sends the parsed fraction to the Unity console on every call.
			Debug.Log( Boo.Lang.Runtime.RuntimeServices.op_Addition("lMSec=", lMSec.ToString() ) );
			// Puts back the leading zeros lost in the numeric step: "000" + "89" = "00089", and
			// the right three characters give "089".
			lMSecStr = PubF.Right(Boo.Lang.Runtime.RuntimeServices.op_Addition( "000", lMSec.ToString() ), 3);
			// Only when minutes are present are the seconds padded to two digits, so 65000 ms
			// reads "1:05.000" with lRoundUp 3. Times under a minute keep unpadded seconds.
			if (lMin > 0) {
				lSecStr = PubF.Right(Boo.Lang.Runtime.RuntimeServices.op_Addition( "0", lSecStr.ToString() ), 2);
				// The Boo runtime op_Addition calls join the strings as minutes, colon, seconds,
				// point and the first lRoundUp fraction digits.
				lTimeStr = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition( lMinStr, ":"), lSecStr), "."), PubF.Left(lMSecStr, lRoundUp));
			} else {
				lTimeStr = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(lSecStr, "."), PubF.Left(lMSecStr, lRoundUp));
			}
		}
		// Returns either the empty string or the formatted time. No other path is possible.
		return lTimeStr;
	}
}
