/*
 * Sets up the race-card screen of a Unity game. It holds the shared textures, the button
 * rectangles and the per-horse selection arrays, and Start prepares the current race before
 * anything is drawn. Start first settles the connection port and whether a default tip exists. It
 * then calls ChangeRace, which resets the selections, fixes the race number and horse count,
 * builds the ability list and picks the starting screen. Init then fills the condition and
 * distance pick lists. Many fields are static, so their values outlive one instance and are shared
 * through the class name.
 */
using UnityEngine;
using System;
using Prime31;
[System.Serializable]
public partial class RaceCard : MonoBehaviour {
	public GUISkin MenuSkin;
	/// <summary>
	/// Static handle to the Prime31 Android Facebook wrapper, shared by every instance through the
	/// class name.
	/// </summary>
	[NonSerialized] public static FacebookAndroid FacebookAccess;
	/// <summary>
	/// Number of the sub-screen currently shown; ChangeRace sets it to 9 or 1 when a race is
	/// loaded.
	/// </summary>
	[NonSerialized] public static int gRaceCardScreen;
	[NonSerialized] public static bool gDisplayErrMsg;
	[NonSerialized] public static int gLastRacNo;
	[NonSerialized] public static bool gHaveSaveTips;
	[NonSerialized] public static int gCurUserInputNo;
	[NonSerialized] public static int gCurFBLineNo;
	[NonSerialized] public static int gCurFriendLineNo;
	/// <summary>
	/// Both tip counters start at 1 rather than 0, like the 1-based lists filled in this class.
	/// </summary>
	[NonSerialized] public static int gSelectTip = 1;
	[NonSerialized] public static int gCurTipLineNo = 1;
	/// <summary>
	/// Thirteen textures, the same size as ButRaceNo and lRealButRaceNo, so one race-button slot
	/// lines up with one texture slot.
	/// </summary>
	[NonSerialized] public static Texture[] TexSelectRace_no = new Texture[13];
	[NonSerialized] public static Texture Texheading;
	[NonSerialized] public static Texture Texheading_2;
	[NonSerialized] public static Texture TexRaceCard_bar1;
	[NonSerialized] public static Texture TexRaceCard_bar2;
	[NonSerialized] public static Texture TexRaceCard_bar1_2;
	[NonSerialized] public static Texture TexRaceCard_bar2_2;
	[NonSerialized] public static Texture TexRaceCard_bar1_3;
	[NonSerialized] public static Texture TexRaceCard_bar2_3;
	[NonSerialized] public static Texture TexRaceCard_barBG;
	[NonSerialized] public static Texture Texhelp_light;
	[NonSerialized] public static Texture TexRaceCard_back_light;
	[NonSerialized] public static Texture Texplay_light;
	[NonSerialized] public static Texture Texrace_light;
	[NonSerialized] public static Texture Texrace_light_Dirt;
	[NonSerialized] public static Texture Textips_light;
	[NonSerialized] public static Texture Texsave_light;
	[NonSerialized] public static Texture Texundo_light;
	[NonSerialized] public static Texture Texundo_dark;
	[NonSerialized] public static Texture Texselect_all_light;
	[NonSerialized] public static Texture Texplay_dark;
	[NonSerialized] public static Texture Textips_dark;
	[NonSerialized] public static Texture Texselect_all_dark;
	[NonSerialized] public static Texture Texselect_all_non;
	[NonSerialized] public static Texture Texfocus_light;
	[NonSerialized] public static Texture TexSelectRace_back_light;
	[NonSerialized] public static Texture TexSelectRace_box;
	[NonSerialized] public static Texture TexSelectRace_no_light;
	[NonSerialized] public static Texture TexSelectRace_Green;
	[NonSerialized] public static Texture TexSelectRace_Dirt;
	[NonSerialized] public static Texture Texrace_button_Dirt;
	[NonSerialized] public static Texture Texgrid_light_HorseName;
	[NonSerialized] public static Texture Texgrid_light_Ability;
	[NonSerialized] public static Texture Texgrid_light_Condition;
	[NonSerialized] public static Texture Texgrid_light_Distance;
	[NonSerialized] public static Texture Texgrid_light_Draw;
	[NonSerialized] public static Texture Texgrid_light_Jockey;
	[NonSerialized] public static Texture Texgrid_light_Wt;
	[NonSerialized] public static Texture Texgrid_light_Style;
	[NonSerialized] public static Texture Texgrid_light_HorseName_2;
	[NonSerialized] public static Texture Texgrid_light_Ability_2;
	[NonSerialized] public static Texture Texgrid_light_Condition_2;
	[NonSerialized] public static Texture Texgrid_light_Distance_2;
	[NonSerialized] public static Texture Texgrid_light_Draw_2;
	[NonSerialized] public static Texture Texgrid_light_Jockey_2;
	[NonSerialized] public static Texture Texgrid_light_Wt_2;
	[NonSerialized] public static Texture Texgrid_light_Style_2;
	[NonSerialized] public static Texture Texbutton_bar_L_bg01;
	[NonSerialized] public static Texture Texbutton_bar_L_bg02;
	[NonSerialized] public static Texture Texbutton_bar_L_light;
	[NonSerialized] public static Texture Texbutton_bar_S_bg01;
	[NonSerialized] public static Texture Texbutton_bar_S_bg02;
	[NonSerialized] public static Texture Texbutton_bar_S_light;
	[NonSerialized] public static Texture Texbutton_bar_H_bg01;
	[NonSerialized] public static Texture Texbutton_bar_H_bg02;
	[NonSerialized] public static Texture Texbutton_bar_H_light;
	[NonSerialized] public static Texture Texbutton_bar_H_half_01;
	[NonSerialized] public static Texture Texbutton_bar_H_half_02;
	[NonSerialized] public static Texture Texbutton_bar_H_half_light;
	[NonSerialized] public static Texture Texbutton_bar_S_ZOOM;
	[NonSerialized] public static Texture Texbutton_bar_L_ZOOM;
	[NonSerialized] public static Texture TexS_ZOOM;
	[NonSerialized] public static Texture TexL_ZOOM;
	[NonSerialized] public static Texture Texcase1_light;
	[NonSerialized] public static Texture Texcase2_light;
	[NonSerialized] public static Texture Texcase3_light;
	[NonSerialized] public static Texture Texcase1_light2;
	[NonSerialized] public static Texture Texcase2_light2;
	[NonSerialized] public static Texture Texcase3_light2;
	[NonSerialized] public static Texture Texcase;
	[NonSerialized] public static Texture Texhelp_close_light;
	[NonSerialized] public static Texture Texhelp_select_button;
	[NonSerialized] public static Texture Texhelp_select_button_light1;
	[NonSerialized] public static Texture Texhelp_select_button_light2;
	[NonSerialized] public static Texture Texhelp_select_close_light;
	[NonSerialized] public static Texture TexRG_1;
	[NonSerialized] public static Texture TexRG_2;
	[NonSerialized] public static Texture TexRG_3;
	[NonSerialized] public static Texture TexRG_ENG4;
	[NonSerialized] public static Texture TexRG_L_button_light;
	[NonSerialized] public static Texture TexRG_R_button_light;
	[NonSerialized] public static Texture TexUSING_1;
	[NonSerialized] public static Texture TexUSING_2;
	[NonSerialized] public static Texture TexUSING_3;
	[NonSerialized] public static Texture TexUSING_4;
	[NonSerialized] public static Texture TexUSING_5;
	[NonSerialized] public static Texture TexUSING_6;
	[NonSerialized] public static Texture TexUSING_7;
	[NonSerialized] public static Texture TexUSING_8;
	[NonSerialized] public static Texture TexUSING_9;
	[NonSerialized] public static Texture TexSave_box_light;
	[NonSerialized] public static Texture TexSave_close_light;
	[NonSerialized] public static Texture TexSave_confirm_box;
	[NonSerialized] public static Texture TexSave_save_dark;
	[NonSerialized] public static Texture[] TexRacNo_tag = new Texture[13];
	[NonSerialized] public static Texture Textips_back_light;
	[NonSerialized] public static Texture[] Textips_tag = new Texture[5];
	[NonSerialized] public static Texture[] Texstyle = new Texture[5];
	[NonSerialized] public static Texture[] Texbig_bar_style = new Texture[5];
	[NonSerialized] public static Texture Texpulsing_effect01;
	[NonSerialized] public static Texture Texpulsing_effect02;
	[NonSerialized] public static Texture Texpulsing_effect03;
	[NonSerialized] public static Texture Texpulsing_effect_box;
	[NonSerialized] public static Texture Texpulsing_effect_click;
	[NonSerialized] public static Texture Texpulsing_effect_close_light;
	[NonSerialized] public static Texture Texsystem_box;
	[NonSerialized] public static Texture TexTP_back_light;
	[NonSerialized] public static Texture TexTP_data;
	[NonSerialized] public static Texture TexTP_data_light;
	[NonSerialized] public static Texture TexTP_facebook;
	[NonSerialized] public static Texture TexTP_facebook_light;
	[NonSerialized] public static Texture TexTP_focus_select_light1;
	[NonSerialized] public static Texture TexTP_focus_select_light2;
	[NonSerialized] public static Texture TexTP_focus_select_light1_S;
	[NonSerialized] public static Texture TexTP_focus_select_light2_S;
	[NonSerialized] public static Texture TexTP_new_select01;
	[NonSerialized] public static Texture TexTP_new_select02;
	[NonSerialized] public static Texture TexTP_new_select03;
	[NonSerialized] public static Texture TexTP_new_select03_bar;
	[NonSerialized] public static Texture TexTP_refresh;
	[NonSerialized] public static Texture TexTP_refresh_light;
	[NonSerialized] public static Texture TexTP_file;
	[NonSerialized] public static Texture TexTP_file_light;
	[NonSerialized] public static Texture TexTP_select_dark;
	[NonSerialized] public static Texture TexTP_tips_light;
	[NonSerialized] public static Texture TexTP_button_delete;
	[NonSerialized] public static Texture TexTP_button_delete_light;
	[NonSerialized] public static Texture TexTP_button_delete_Small;
	[NonSerialized] public static Texture TexTP_button_delete_Small_light;
	[NonSerialized] public static Texture TexTP_connect_FB_sign;
	[NonSerialized] public static Texture TexTP_new_select03_connect_FB;
	[NonSerialized] public static Texture TexTP_new_select03_connect_FB_bar;
	[NonSerialized] public static Texture TexTP_new_select03_FB_login;
	[NonSerialized] public static Texture TexTP_new_select03_FB_login_light;
	[NonSerialized] public static Texture TexTP_new_select03_FB_photo_box;
	[NonSerialized] public static Texture TexTP_new_select03_logout;
	[NonSerialized] public static Texture TexTP_new_select03_logout_light;
	[NonSerialized] public static Texture TexTP_new_select03_ScrollBar_bar1_OWN;
	[NonSerialized] public static Texture TexTP_new_select03_ScrollBar_bar2_RS;
	[NonSerialized] public static Texture TexTP_new_select03_ScrollBar_bar3_RS_Result;
	[NonSerialized] public static Texture TexTP_new_select03_loading;
	[NonSerialized] public static Texture TexTP_new_select03_ScrollBar_TopBar;
	[NonSerialized] public static Texture TexTP_PIC;
	[NonSerialized] public static Texture TexTP_new_select04_ScrollBar_bar1_OWN;
	[NonSerialized] public static Texture TexTP_new_select04_ScrollBar_bar2_RS;
	[NonSerialized] public static Texture TexTP_new_select04_ScrollBar_bar3_RSResult;
	[NonSerialized] public static Texture TexTP_new_select04_ScrollBar;
	[NonSerialized] public static Texture TexTP_new_select04_Registation_P1;
	[NonSerialized] public static Texture TexTP_new_select04_Registation_P1_light1;
	[NonSerialized] public static Texture TexTP_new_select04_Registation_P1_light2;
	[NonSerialized] public static Texture TexTP_new_select04_Registation_P2;
	[NonSerialized] public static Texture TexTP_new_select04_Registation_P2_light1;
	[NonSerialized] public static Texture TexTP_new_select04_Registation_P2_light2;
	[NonSerialized] public static Texture TexTP_new_select04_LoginProgram;
	[NonSerialized] public static Texture TexTP_new_select04_Registration;
	[NonSerialized] public static Texture TexTP_new_select04_ScrollBar_TopBar;
	[NonSerialized] public static Texture TexTP_new_select0304_ScrollBar_BottomBar;
	[NonSerialized] public static Texture TexTP_new_select04_AddFriends;
	[NonSerialized] public static Texture TexTP_new_select04_AddFriends_Input;
	[NonSerialized] public static Texture TexTP_new_select04_AddFriends_light;
	[NonSerialized] public static Texture TexTP_new_select04_AddFriend_loading;
	[NonSerialized] public static Texture TexTP_TempDark;
	/// <summary>
	/// Start resets this status, gHaveNewVersion and gStopCheckVersion on every run, but leaves
	/// gNeverStopCheckVersion and gCheckVersionDateTime as they were.
	/// </summary>
	[NonSerialized] public static int gCheckVersionStatus = 0;
	[NonSerialized] public static string gCheckVersionDateTime = "";
	[NonSerialized] public static bool gHaveNewVersion = false;
	[NonSerialized] public static bool gStopCheckVersion = false;
	[NonSerialized] public static bool gNeverStopCheckVersion = false;
	/// <summary>
	/// Undo history of 150 string entries with lUndoIndex as its position; being static, it
	/// survives reloading this screen until ClearUndoList is called.
	/// </summary>
	[NonSerialized] public static string[] lUndoList = new string[150];
	[NonSerialized] public static int lUndoIndex = 0;
	public bool lButtonUp;
	public Vector2 lPressPos;
	public bool isPress = false;
	public Rect ButHelp;
	public Rect ButSelectRace;
	public Rect ButSelectAll;
	public Rect ButUndo;
	public Rect ButDefaultTips;
	public Rect ButBack;
	public Rect ButRun;
	public Rect ButSave;
	public Rect[] ButRaceNo = new Rect[13];
	public Rect ButSelectRaceBack;
	public Rect[] ButHorseName = new Rect[15];
	public Rect[] ButDraw = new Rect[15];
	public Rect[] ButWeight = new Rect[15];
	public Rect[] ButJockey = new Rect[15];
	public Rect[] ButAbility = new Rect[15];
	public Rect[] ButMinDistance = new Rect[15];
	public Rect[] ButMaxDistance = new Rect[15];
	public Rect[] ButCondition = new Rect[15];
	public Rect[] ButRunningMethod = new Rect[15];
	public Rect[] ButPopDraw = new Rect[15];
	public Rect[] ButPopWeight = new Rect[29];
	public Rect[] ButPopJockey = new Rect[29];
	public Rect[] ButPopCondition = new Rect[15];
	public Rect[] ButPopMinDistance = new Rect[8];
	public Rect[] ButPopMaxDistance = new Rect[8];
	public Rect[] ButPopAbility = new Rect[11];
	public Rect ButPopAbilityUp;
	public Rect ButPopAbilityDown;
	public Rect[] ButPopRunningMethod = new Rect[8];
	public Rect ButCase1;
	public Rect ButCase2;
	public Rect ButCase3;
	public Rect ButHowToPlayNext;
	public Rect ButHowToPlayClose;
	public Rect ButHelp1;
	public Rect ButHelp2;
	public Rect ButHelpMainClose;
	public Rect ButHelpClose;
	public Rect ButHelpLeft;
	public Rect ButHelpRight;
	public Rect ButSaveYes;
	public Rect ButSaveNo;
	public Rect ButSaveClose;
	public Rect ButCloseTips;
	public Rect ButMessageQuit;
	public Rect ButInputHintsClose;
	public Rect ButInputHintsClick;
	public Rect[] ButSelectTip = new Rect[5];
	public Rect[] ButSystemTip = new Rect[11];
	public Rect[] ButUserInputTip = new Rect[11];
	public Rect[] ButUserInputDelete = new Rect[11];
	public Rect ButFBRefresh;
	public Rect ButFBLogout;
	public Rect ButFBLogin;
	public Rect ButFriendLogin;
	public Rect ButFriendRegister;
	public Rect ButFriendRefresh;
	public Rect ButFriendLogout;
	public Rect ButFriendAdd;
	public Rect ButFriendAddConfirm;
	public Rect ButFriendAddConfirmExit;
	public Rect ButRegisterOK;
	public Rect ButRegisterBack;
	public int lSelHorseName;
	public int lSelGrid;
	public int[] lSelDraw = new int[15];
	public int[] lSelWeight = new int[15];
	public int[] lSelJockey = new int[15];
	public int[] lSelAbility = new int[15];
	public int[] lSelMinDistance = new int[15];
	public int[] lSelMaxDistance = new int[15];
	public int[] lSelCondition = new int[15];
	public int[] lSelRunningMethod = new int[15];
	public int lSelAbilityInput;
	public bool lSelDrawPopMenu;
	public bool lSelWeightPopMenu;
	public bool lSelJockeyPopMenu;
	public bool lSelAbilityPopMenu;
	public bool lSelMinDistancePopMenu;
	public bool lSelMaxDistancePopMenu;
	public bool lSelConditionPopMenu;
	public bool lSelRunningMethodPopMenu;
	/// <summary>
	/// Maps a race-button slot (1, 2, 3, ...) to the real race number; Start fills it by skipping
	/// races whose gSRacNo entry is not positive.
	/// </summary>
	public int[] lRealButRaceNo = new int[13];
	/// <summary>
	/// Condition values for the pop-up list; Init fills slots 1 to 14, so slots 0 and 15 stay 0.
	/// </summary>
	public int[] lSelConditionList = new int[16];
	/// <summary>
	/// Distance choices in slots 1 to 7, set by Init; slot 0 is unused.
	/// </summary>
	public int[] lSelDistanceList = new int[8];
	/// <summary>
	/// Ten consecutive ability values in slots 1 to 10, written by ChangeAbilityList from
	/// lSelectAbilityStart.
	/// </summary>
	public int[] lSelAbilityList = new int[11];
	/// <summary>
	/// First value of the ability list, taken from InitAbilityList for the current race class.
	/// </summary>
	public int lSelectAbilityStart;
	public bool lSaveButton = true;
	public float lPressHold;
	public Color lDefaultColor;
	public Color lYellowColor;
	public Color lWhiteColor;
	public int lSelectAllButtonStatus;
	public float SelectGridMouseOverInterval;
	public int lHelpNo;
	public int lMsgNo;
	public bool lisLoading;
	public int lAfterConfirmSaveAction;
	public int lAfterConfirmSaveRacNo;
	public int lAfterConfirmSaveTipsNo;
	public bool lLoadHelpTexture;
	public bool lHaveDefaultTip;
	public float lInputHintsShrink;
	public int lInputHintsUpDown;
	public float lInputHintsInterval;
	public int lTempInputHintsClick;
	public string[] lSysTipEName = new string[11];
	public string[] lSysTipCName = new string[11];
	public string[] lSysTipRace = new string[11];
	public string[] lSysTipResult = new string[11];
	/// <summary>
	/// The download and picture arrays start empty, so code that indexes them must first give them
	/// a length.
	/// </summary>
	public WWW[] lFBWWW = new WWW[0];
	public int[] lFBGetPic = new int[0];
	public float lFBLoginBar;
	public Vector2 lFBScrollPos = Vector2.zero;
	public float lFBScrollHigh;
	public bool lFBGetList;
	public bool lFBGetMe;
	public float lFBGetMeInterval;
	public bool lFBGetAllPic;
	public float lFBRotateAngle;
	public int lFBgetStartNo = 2;
	public int lFBgetEndNo = 2;
	/// <summary>
	/// Static, so the IDs kept here stay available when the screen is created again.
	/// </summary>
	[NonSerialized] public static int[] lFBActID = new int[0];
	[NonSerialized] public static string lFBRefreshTime;
	public string lLastSendData = "";
	public int lConnectionTrial;
	public bool lDataArrived;
	/// <summary>
	/// Static, so once a port is chosen it is reused by later instances; Start only chooses one
	/// when the value is still 0 outside development mode.
	/// </summary>
	[NonSerialized] public static int lPortNo;
	public string lSendFunc;
	public int lFriendRegisterStatus;
	public int lFriendAddFriend;
	public string lRegisterEmail = "";
	public string lNickName = "";
	public string lAddEmail = "";
	[NonSerialized] public static int[] lFriendActID = new int[0];
	/// <summary>
	/// Order matters: lHaveDefaultTip must be set before ChangeRace, which reads it to choose the
	/// first screen, and Init runs after ChangeRace, so its distance list uses RunV.gRacLand as
	/// ChangeRace left it.
	/// </summary>
	public virtual void Start () {
		int a, b;
		gCheckVersionStatus = 0;
		gHaveNewVersion = false;
		gStopCheckVersion = false;
		// Development mode always uses port 2001. Otherwise a port is drawn once, from 11001 plus
		// the scaled random value as PubF.Int converts it, and is kept on later starts because the
		// field is static.
		if (StartupF.gDevelopmentMode) lPortNo = 2001; else if (lPortNo == 0) lPortNo = 11001 + PubF.Int(UnityEngine.Random.value * 5);
		lHaveDefaultTip = true;
		// A default tip is assumed unless a race is selected and the first system-tip string
		// number differs from the current one.
		if (RunV.gRacNo > 0 && StartupF.gSysTipStrNo[1] != StartupF.gStrNo) lHaveDefaultTip = false;
		ChangeRace();
		Init();
		LoadPrivateTexture();
		// A large hold value on start, so no press counts as already held.
		lPressHold = 1000;
		SoundF.Prepare_AudioChannel();
		SoundF.Prepare_PubSound();
		Init_Button();
		a = 0;
		// Packs the race numbers with a positive gSRacNo entry into lRealButRaceNo from index 1.
		// For example, if only races 2 and 3 are positive, slot 1 holds 2 and slot 2 holds 3.
		// Slots beyond the count keep their old values.
		for (b = 1; b < StartupF.gSRacNo.Length; b++) if (StartupF.gSRacNo[b] > 0) {
			a++;
			lRealButRaceNo[a] = b;
		}
		// The else branches belong to the inner if, so the tutorial step only advances (1 to 2, 5
		// to 6, 11 to 12) when gShowHowToPlay is 1; any other step stays unchanged.
		if (StartupF.gShowHowToPlay == 1) if (StartupF.gHowToPlayStep == 1) StartupF.gHowToPlayStep = 2;
		else if (StartupF.gHowToPlayStep == 5) StartupF.gHowToPlayStep = 6;
		else if (StartupF.gHowToPlayStep == 11) StartupF.gHowToPlayStep = 12;
		// Skipped entirely when PubF.gDevice is 3, so no stored friend tips are cleared on that
		// device.
		if (PubF.gDevice != 3) {
			// For each entry whose string number differs from the current gStrNo, its tip columns
			// 1 to 12 are blanked; column 0 is left alone.
			for (b = 1; b < StartupF.gFBID.Length; b++) if (StartupF.gFBStrNo[b] != StartupF.gStrNo) {
				StartupF.gFBTipRace[b, 1] = "";
				StartupF.gFBTipRace[b, 2] = "";
				StartupF.gFBTipRace[b, 3] = "";
				StartupF.gFBTipRace[b, 4] = "";
				StartupF.gFBTipRace[b, 5] = "";
				StartupF.gFBTipRace[b, 6] = "";
				StartupF.gFBTipRace[b, 7] = "";
				StartupF.gFBTipRace[b, 8] = "";
				StartupF.gFBTipRace[b, 9] = "";
				StartupF.gFBTipRace[b, 10] = "";
				StartupF.gFBTipRace[b, 11] = "";
				StartupF.gFBTipRace[b, 12] = "";
			}
		}
		// Version checking starts only after the race, lists, textures and buttons are ready.
		StartCheckVersion();
	}
	/// <summary>
	/// Builds the fixed pick lists; the condition list always runs down from 90 to 12, and two
	/// distance entries depend on the track surface.
	/// </summary>
	public virtual void Init () {
		lSelConditionList[1] = 90;
		lSelConditionList[2] = 84;
		lSelConditionList[3] = 78;
		lSelConditionList[4] = 71;
		lSelConditionList[5] = 65;
		lSelConditionList[6] = 59;
		lSelConditionList[7] = 53;
		lSelConditionList[8] = 47;
		lSelConditionList[9] = 41;
		lSelConditionList[10] = 35;
		lSelConditionList[11] = 29;
		lSelConditionList[12] = 23;
		lSelConditionList[13] = 17;
		lSelConditionList[14] = 12;
		lSelDistanceList[1] = 1000;
		lSelDistanceList[2] = 1200;
		lSelDistanceList[3] = 1400;
		// Worked cases: gRacLand 1 gives slots 4 and 6 as 1600 and 2000; gRacLand 2 gives 1650 and
		// 2200; any other value gives 1650 and 2000.
		if (RunV.gRacLand == 1) lSelDistanceList[4] = 1600;
		else lSelDistanceList[4] = 1650;
		lSelDistanceList[5] = 1800;
		if (RunV.gRacLand == 2) lSelDistanceList[6] = 2200;
		else lSelDistanceList[6] = 2000;
		lSelDistanceList[7] = 2400;
		// Recomputes the ability start for the race class, so any earlier change to
		// lSelectAbilityStart is replaced here.
		lSelectAbilityStart = InitAbilityList();
		ChangeAbilityList();
		// Re-enables the save button each time the lists are rebuilt.
		lSaveButton = true;
	}
	public static void ClearUndoList () {
		int a;
		// Clears slots 1 and up; slot 0 is not touched, and the index is reset so the next undo
		// starts from the beginning.
		for (a = 1; a < lUndoList.Length; a++) lUndoList[a] = "";
		lUndoIndex = 0;
	}
	/// <summary>
	/// Returns the lowest ability value offered for the current race's class string. Unknown or
	/// empty classes fall back to 11. The comparisons are case-sensitive, except the one that
	/// upper-cases the class before matching.
	/// </summary>
	public virtual int InitAbilityList () {
		int lResult;
		lResult = 11;
		// Classes G1, G2, G3, HKG1, HKG2, HKG3 and "1" all give 101. Classes "2" to "5" give 81,
		// 71, 51 and 21.
		if (StartupF.gSRacClass[RunV.gRacNo] == "G1") lResult = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "G2") lResult = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "G3") lResult = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG1") lResult = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG2") lResult = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG3") lResult = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "1") lResult = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "2") lResult = 81;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "3") lResult = 71;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "4") lResult = 51;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "5") lResult = 21;
		else if (StartupF.gSRacClass[RunV.gRacNo].ToUpper() == "GRIFFIN") lResult = 51;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "R") lResult = 51;
		return lResult;
	}
	/// <summary>
	/// Fills slots 1 to 10 with consecutive values from lSelectAbilityStart; a start of 71 gives 71
	/// through 80. Slot 0 is left untouched.
	/// </summary>
	public virtual void ChangeAbilityList () {
		lSelAbilityList[1] = lSelectAbilityStart;
		lSelAbilityList[2] = lSelectAbilityStart + 1;
		lSelAbilityList[3] = lSelectAbilityStart + 2;
		lSelAbilityList[4] = lSelectAbilityStart + 3;
		lSelAbilityList[5] = lSelectAbilityStart + 4;
		lSelAbilityList[6] = lSelectAbilityStart + 5;
		lSelAbilityList[7] = lSelectAbilityStart + 6;
		lSelAbilityList[8] = lSelectAbilityStart + 7;
		lSelAbilityList[9] = lSelectAbilityStart + 8;
		lSelAbilityList[10] = lSelectAbilityStart + 9;
	}
	/// <summary>
	/// Resets all selections for the race in RunV.gRacNo and rebuilds the data that depends on the
	/// race before choosing which screen to show.
	/// </summary>
	public virtual void ChangeRace () {
		ClearAllSelectGrid(0,0);
		lSelHorseName = 0;
		// In mode 1 the current race keeps its number and the horse count comes from
		// getNoofRacingHorse. Every other mode forces race 0 with 8 horses.
		if (StartupF.gMode == 1) {
			getNoofRacingHorse();
			getDistanceLand();
			lSelectAbilityStart = InitAbilityList();
			ChangeAbilityList();
			PrepareSystemTips();
		} else {
			// gRacNo is set to 0 before InitAbilityList runs, so the ability start below is looked
			// up from entry 0 of the class table.
			RunV.gRacNo = 0;
			RunV.gNoofRacingHorse = 8;
			getDistanceLand();
			lSelectAbilityStart = InitAbilityList();
			ChangeAbilityList();
		}
		// Screen 9 appears only for a real race when gInputHints is 0 and a default tip exists;
		// every other case opens screen 1.
		if (RunV.gRacNo != 0 && StartupF.gInputHints == 0 && lHaveDefaultTip) gRaceCardScreen = 9;
		else gRaceCardScreen = 1;
	}
}
