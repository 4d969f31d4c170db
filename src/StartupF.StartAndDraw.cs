/*
 * Runs the startup scene. Start restores menu settings and cached race data from PlayerPrefs on
 * the first load only, picks the server host set, and loads textures, sounds and buttons. OnGUI
 * then redraws the scene on every GUI event as a state machine keyed on gStartupScreen. The states
 * are: the default screen (1), the settings panel (2), download progress (3), a message box chosen
 * by lMsgNo (4), and a loading bar that opens the RaceCard level (5). Start must run before OnGUI,
 * because the first OnGUI pass consumes gFirstTimeAutoLoading, set in Start, to jump straight into
 * the download screen.
 */
using UnityEngine;
using System;
public partial class StartupF : MonoBehaviour
{
	// Use this for initialization
	public virtual  void Start (){
			Debug.Log (DispRacTime (83335, 2));
            Debug.Log(typeof(System.Net.NetworkInformation.IPAddressInformation));
			// On device 1 with the SD option (gHDSD 1, since 0 is the HD choice in DrawSetting),
			// RaceCard's textures are cleared before anything else is loaded.
			if(PubF.gDevice == 1 && gHDSD == 1){RaceCard.ClearTexture();}
			// Init runs on every Start, not only the first, so each entry to the scene begins on
			// screen 1 with gDataArrived cleared.
			Init();
			// lPressHold is in milliseconds: each OnGUI call subtracts the elapsed frame time in
			// milliseconds, and MouseUp is skipped until it reaches zero, so taps are ignored for
			// roughly the first second. OnGUI can run more than once per frame, which can end the
			// wait sooner.
			lPressHold = 1000;
			// Cleared here and set to true in OnGUI only when the cached race records are missing.
			lgetAllData = false;
			// This block runs only while gStartupFirstLoad is true and clears the flag at its end,
			// so later calls to Start skip the settings restore as long as the flag keeps its
			// value.
			if (gStartupFirstLoad){
					// Development and testing modes both use the test host, and production uses
					// the other host. Within each mode, all four address fields get the same host.
					if (gDevelopmentMode){
							gDefaultIPAddress = "racetest.sample-host.example";
							gIPAddress1 = "racetest.sample-host.example";
							gIPAddress2 = "racetest.sample-host.example";
							gIPAddress3 = "racetest.sample-host.example";
					}else if (gTestingVersion){
							gDefaultIPAddress = "racetest.sample-host.example";
							gIPAddress1 = "racetest.sample-host.example";
							gIPAddress2 = "racetest.sample-host.example";
							gIPAddress3 = "racetest.sample-host.example";
					}else{
							gDefaultIPAddress = "race.sample-host.example";
							gIPAddress1 = "race.sample-host.example";
							gIPAddress2 = "race.sample-host.example";
							gIPAddress3 = "race.sample-host.example";
					}
					gFirstTimeAutoLoading = true;
					gPressInfoRefresh = false;
					// The presence of "Lang" is taken to mean that all menu settings were saved
					// before. Each value is then read with its own fallback default.
					if (PlayerPrefs.HasKey("Lang")){
						RunV.gLang = PlayerPrefs.GetInt("Lang", 1);
						SoundF.gStopSound = PlayerPrefs.GetInt("StopSound", 0);
						gHDSD = PlayerPrefs.GetInt("HDSD", 0);
						gRandomJockey = PlayerPrefs.GetInt("RandomJockey", 0);
						gDefaultHowToPlay = PlayerPrefs.GetInt("ShowHowToPlay", 1);
						gInputHints = PlayerPrefs.GetInt("InputHints", 0);
						// The overlay starts visible or hidden according to the saved preference.
						gShowHowToPlay = gDefaultHowToPlay;
						// A stored value outside its range, such as a language of 3, is reset to
						// its default and rewritten through SaveMenuSetup. Each check saves on its
						// own, so several bad values cause several saves.
						if (RunV.gLang < 1 || RunV.gLang > 2){
							RunV.gLang = 1;
							SaveMenuSetup();
						}
						if (SoundF.gStopSound < 0 || SoundF.gStopSound > 1){
							SoundF.gStopSound = 0;
							SaveMenuSetup();
						}
						if (gHDSD < 0 || gHDSD > 1){
							gHDSD = 0;
							SaveMenuSetup();
						}
						if (gRandomJockey < 0 || gRandomJockey > 1){
							gRandomJockey = 0;
							SaveMenuSetup();
						}
						if (gInputHints < 0 || gInputHints > 1){
							gInputHints = 0;
							SaveMenuSetup();
						}
					}else{
							// First run with no saved settings: sound on, HD, no random jockey and
							// no input hints.
							gHDSD = 0;
							SoundF.gStopSound = 0;
							gRandomJockey = 0;
							gInputHints = 0;
							// A Chinese or "Unknown" system language selects language 2, and
							// anything else selects 1. For example, a device reporting English
							// gets 1.
							if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage.ToString() == "Unknown"){
								RunV.gLang = 2;
							}else{
								RunV.gLang = 1;
							}
							// Saving here makes the next launch take the HasKey branch above.
							SaveMenuSetup();
							gDefaultHowToPlay = 1;
							gShowHowToPlay = 1;
							SaveDefaultHowToPlay();
					}
					// Cached race data is used only when both keys exist. Otherwise the number is
					// reset to 0 and the date to empty, both are written back, and the old copies
					// are set equal to them so both pairs start identical.
					if (PlayerPrefs.HasKey("StrNo") && PlayerPrefs.HasKey("StrPubDate")){
						getRaceInfoFromPP();
						getSystemTipsFromPP();
						getUserInputFromPP();
					}else{
							gStrNo = 0;
							gStrPubDate = String.Empty;
							PlayerPrefs.SetInt("StrNo", gStrNo);
							PlayerPrefs.SetString("StrPubDate", gStrPubDate);
							PlayerPrefs.Save();
							gOldStrNo = gStrNo;
							gOldStrPubDate = gStrPubDate;
					}
					// FB tips are read on every device except device 3, while friend tips are
					// always read.
					if (PubF.gDevice != 3){getFBTipsFromPP();}
					getFriendTipsFromPP();
					// How-to-play textures are loaded only when the overlay will be shown, and the
					// tutorial starts at step 1.
					if (gShowHowToPlay == 1){LoadHowToPlayTexture();gHowToPlayStep = 1;}
					LoadPublicTexture();
					gStartupFirstLoad = false;
					Debug.Log ("Start 1");
			}
			// Private textures, sounds and buttons are prepared on every Start, unlike the
			// first-load block above.
			Debug.Log ("LoadPrivateTexture");
			LoadPrivateTexture();
			SoundF.Prepare_AudioChannel();
			SoundF.Prepare_PubSound();
			SoundF.Prepare_Speaker();
			Init_Button();
	}
	
	/// <summary>
	/// Returns the scene to screen 1 and resets the arrival flag and gSelectCase. It is static, so
	/// it can be called without an instance.
	/// </summary>
	public static void  Init (){
			gStartupScreen = 1;
			gDataArrived = false;
			gSelectCase = 1;
	}
	
	/// <summary>
	/// Each pass computes elapsed time and draws the backdrop and race info. It then draws the part
	/// for the current screen, then the overlays, then handles input, and finally checks for the
	/// one-shot automatic download.
	/// </summary>
	public virtual void  OnGUI (){
			// Stored in milliseconds; the press hold-off and lScreenResChange both count down with
			// it.
			RunV.gTimeElapsed = Time.deltaTime * 1000;
			if (MenuSkin) GUI.skin = MenuSkin;
			// Any screen other than 1 dims the backdrop and text colours to gray so that the panel
			// drawn on top stands out.
			if (gStartupScreen == 1){lDefaultColor = Color.white;lYellowColor = Color.yellow;lWhiteColor = Color.white;}else{lDefaultColor = Color.gray;lYellowColor = Color.gray;lWhiteColor = Color.gray;}
			GUI.color = lDefaultColor;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texselect_mode, ScaleMode.StretchToFill, false, 0);
			// The PC back button is drawn on every platform except iOS.
			if (!PubF.gIOSDevice){GUI.DrawTexture(PubF.ARect(583, 572, Texback_PC.width, Texback_PC.height), Texback_PC, ScaleMode.StretchToFill, true, 0);}
			DisplayRaceInfo();
			if (gStartupScreen == 2){DrawSetting();
			}else if (gStartupScreen == 3){DrawDownloading();
			}else if (gStartupScreen == 4){
					// Values 1 to 5 pick a message, and any other value leaves screen 4 with no
					// box. Each call passes the English text, a link, the Chinese text and a link.
					// Messages 2 and 4 show the same wording.
					int msgNo = lMsgNo;
					if (msgNo == 1) {
							DisplayMsgBox("   There may be a problem        with your Internet connection.      Please check your Internet connection and try again.", String.Empty, "無法連接到網絡，請檢查你的網絡連線並重新嘗試。", String.Empty);
					} else if (msgNo == 2) {
							DisplayMsgBox("There was an error downloading the data. Please try again later.", String.Empty, "   下載排位表時發生錯誤，   請稍後再試。", String.Empty);
					} else if (msgNo == 3) {
							DisplayMsgBox("Race Card information not available. Please try again later.", String.Empty, "   暫時未能提供排位表資料，   請稍後再試。", String.Empty);
					} else if (msgNo == 4) {
							DisplayMsgBox("There was an error downloading the data. Please try again later.", String.Empty, "   下載排位表時發生錯誤，   請稍後再試。", String.Empty);
					} else if (msgNo == 5) {
						// The update prompt names the store by platform: iOS, devices 1 or 2, or
						// generic wording for the rest. All three pass lDownloadLink.
						if(PubF.gIOSDevice){
								DisplayMsgBox("Please Update New Version (App Store)", lDownloadLink, "請下載更新版本 (App Store)", lDownloadLink);
						}else if(PubF.gDevice == 1 || PubF.gDevice == 2){
								DisplayMsgBox("Please Update New Version (Market)", lDownloadLink, "請下載更新版本 (Market)", lDownloadLink);
						}else{
								DisplayMsgBox("Please Update New Version", lDownloadLink, "請下載更新版本", lDownloadLink);
						}
					}
			}else if (gStartupScreen == 5){
					DrawLoadingBar();
					// lisLoading makes Application.LoadLevel run once, even though OnGUI keeps
					// calling this branch and drawing the bar until the level switch happens.
					if (!lisLoading){lisLoading = true;Application.LoadLevel("RaceCard");}
			}
			// The how-to-play overlay is drawn only on screen 1, after the screen content, so it
			// sits on top.
			if (gStartupScreen == 1 && gShowHowToPlay == 1){DrawHowToPlay();}
			DrawButtonShine();
			DisplaySystemInfo();
			// MouseUp is called with white GUI colour, and the colour is restored afterward for
			// anything drawn later in the pass.
			if (lPressHold <= 0){
				GUI.color = Color.white;
				MouseUp();
				GUI.color = lDefaultColor;
			}else{
				lPressHold -= RunV.gTimeElapsed;
			}
			// One-shot: the first OnGUI after a first-load Start switches to the download screen
			// with a 2-second fast countdown and an empty bar.
			if (gFirstTimeAutoLoading){
					gFirstTimeAutoLoading = false;
					gStartupScreen = 3;
					lAfterSecDownload = 2;
					lFastDownload = true;
					lDownloadingBarPer = 0;
					string RacInfo_st = null;
					string SRunner_st = null;
					RacInfo_st = PlayerPrefs.GetString("RacInfo_1", String.Empty);
					SRunner_st = PlayerPrefs.GetString("SRunner_1_1", String.Empty);
					// If either the first race record or the first runner record is missing from
					// PlayerPrefs, a full data fetch is requested and the tips are cleared. A
					// fresh install with no RacInfo_1 takes this path.
					if (RacInfo_st == String.Empty || SRunner_st == String.Empty){lgetAllData = true;ClearTips();}
			}
	}
	
	/// <summary>
	/// Draws the settings panel centred on screen. The selection marks follow the pending lNew*
	/// values, not the applied settings, except the title offset, which follows the applied
	/// RunV.gLang.
	/// </summary>
	public virtual void  DrawSetting (){
			GUI.color = Color.white;
			GUI.DrawTexture(new Rect((Screen.width - PubF.AWidth(Texsetting_box.width)) / 2, (Screen.height - PubF.AHeight(Texsetting_box.height)) / 2, PubF.AWidth(Texsetting_box.width), PubF.AHeight(Texsetting_box.height)), Texsetting_box, ScaleMode.StretchToFill, true, 0);
			if (RunV.gLang == 1){
				GUI.DrawTexture(PubF.ARect(136, 135, Texsetting.width, Texsetting.height), Texsetting, ScaleMode.StretchToFill, true, 0);
			}else{
				GUI.DrawTexture(PubF.ARect(97, 135, Texsetting.width, Texsetting.height), Texsetting, ScaleMode.StretchToFill, true, 0);
			}
			if (lNewLang == 1){
				GUI.DrawTexture(PubF.ARect(318, 253, Texon_ENG.width, Texon_ENG.height), Texon_ENG, ScaleMode.StretchToFill, true, 0);
			}else{
				GUI.DrawTexture(PubF.ARect(318, 320, Texon_CHI.width, Texon_CHI.height), Texon_CHI, ScaleMode.StretchToFill, true, 0);
			}
			// Devices 3 and 4 show the monitor button in place of the HD/SD marks.
			if (PubF.gDevice == 3 || PubF.gDevice == 4){
				GUI.DrawTexture(PubF.ARect(487, 244, TexPC_btn_MON.width, TexPC_btn_MON.height), TexPC_btn_MON, ScaleMode.StretchToFill, true, 0);
			}else if (lNewHDSD == 0){
				GUI.DrawTexture(PubF.ARect(495, 253, Texon_HD.width, Texon_HD.height), Texon_HD, ScaleMode.StretchToFill, true, 0);
			}else{
				GUI.DrawTexture(PubF.ARect(495, 320, Texon_SD.width, Texon_SD.height), Texon_SD, ScaleMode.StretchToFill, true, 0);
			}
			// The music mark is lit when lNewStopSound is 0, meaning sound is on.
			if (lNewStopSound == 0){
				GUI.DrawTexture(PubF.ARect(150, 252, Texon_mucis.width, Texon_mucis.height), Texon_mucis, ScaleMode.StretchToFill, true, 0);
			}
			if (lNewRandomJockey == 1){
				GUI.DrawTexture(PubF.ARect(672, 253, Texon_random.width, Texon_random.height), Texon_random, ScaleMode.StretchToFill, true, 0);
			}
			// Display sub-panel: size and quality each have rows at design tops 200, 277 and 351
			// for values 1 to 3. Any other value lights no row.
			if (lDisplayScreen){
				GUI.DrawTexture(new Rect((Screen.width - PubF.AWidth(TexPC_box.width)) / 2, (Screen.height - PubF.AHeight(TexPC_box.height)) / 2, PubF.AWidth(TexPC_box.width), PubF.AHeight(TexPC_box.height)), TexPC_box, ScaleMode.StretchToFill, true, 0);
				if (lNewDisplaySize == 1){
					GUI.DrawTexture(new Rect(PubF.ALeft(146), PubF.ATop(200), PubF.AWidth(317), PubF.AHeight(85)), TexPC_btn_FullScreen, ScaleMode.StretchToFill, true, 0);
				}else if (lNewDisplaySize == 2){
					GUI.DrawTexture(new Rect(PubF.ALeft(146), PubF.ATop(277), PubF.AWidth(317), PubF.AHeight(85)), TexPC_btn_1024x768, ScaleMode.StretchToFill, true, 0);
				}else if (lNewDisplaySize == 3){
					GUI.DrawTexture(new Rect(PubF.ALeft(146), PubF.ATop(351), PubF.AWidth(317), PubF.AHeight(85)), TexPC_btn_800x600, ScaleMode.StretchToFill, true, 0);
				}
				if (lNewDisplayHML == 1){
					GUI.DrawTexture(new Rect(PubF.ALeft(501), PubF.ATop(200), PubF.AWidth(317), PubF.AHeight(85)), TexPC_btn_High, ScaleMode.StretchToFill, true, 0);
				}else if (lNewDisplayHML == 2){
					GUI.DrawTexture(new Rect(PubF.ALeft(501), PubF.ATop(277), PubF.AWidth(317), PubF.AHeight(85)), TexPC_btn_Standard, ScaleMode.StretchToFill, true, 0);
				}else if (lNewDisplayHML == 3){
					GUI.DrawTexture(new Rect(PubF.ALeft(501), PubF.ATop(351), PubF.AWidth(317), PubF.AHeight(85)), TexPC_btn_Low, ScaleMode.StretchToFill, true, 0);
				}
				// lScreenResChange is a millisecond countdown shown with the loading bar. When it
				// reaches zero, the buttons are rebuilt and the display sub-panel closes. For
				// example, a value of 1000 keeps the bar up for about one second of elapsed time.
				if (lScreenResChange > 0){
					DrawLoadingBar();
					lScreenResChange -= RunV.gTimeElapsed;
					if (lScreenResChange <= 0){
						Init_Button();
						lDisplayScreen = false;
					}
				}
			}
			if (lShowInfo){
				GUI.DrawTexture(new Rect((Screen.width - PubF.AWidth(Texinfo_credit.width)) / 2, (Screen.height - PubF.AHeight(Texinfo_credit.height)) / 2, PubF.AWidth(Texinfo_credit.width), PubF.AHeight(Texinfo_credit.height)), Texinfo_credit, ScaleMode.StretchToFill, true, 0);
				PubF.DrawText(gVersion, 40, 315, 184, 200, 1.4f, 1.5f, Color.black, Color.white, 1);
				// Language 1 has licence pages 1 to 9 and language 2 has pages 1 to 7, matching
				// the loops in LoadAppInfoTexture. A page outside that range resets to 0, which
				// closes the viewer. For example, English page 10 becomes 0.
				if (lShowLicencePage > 0) {
						if (RunV.gLang == 1) {
								if (lShowLicencePage >= 1 && lShowLicencePage <= 9) {
										// Each page is centred in the 960x640 design space, so a
										// 600-wide page sits at x = 180 before PubF.ARect scales
										// it.
										GUI.DrawTexture(PubF.ARect((960 - Texlic_LA[lShowLicencePage].width) / 2, (640 - Texlic_LA[lShowLicencePage].height) / 2, Texlic_LA[lShowLicencePage].width, Texlic_LA[lShowLicencePage].height), Texlic_LA[lShowLicencePage], ScaleMode.StretchToFill, true, 0);
								} else {
										lShowLicencePage = 0;
								}
						} else {
								if (lShowLicencePage >= 1 && lShowLicencePage <= 7) {
										GUI.DrawTexture(PubF.ARect((960 - Texlic_LA[lShowLicencePage].width) / 2, (640 - Texlic_LA[lShowLicencePage].height) / 2, Texlic_LA[lShowLicencePage].width, Texlic_LA[lShowLicencePage].height), Texlic_LA[lShowLicencePage], ScaleMode.StretchToFill, true, 0);
								} else {
										lShowLicencePage = 0;
								}
						}
				}
			}
			GUI.color = lDefaultColor;
	}
	
	public virtual void  DrawDownloading (){
			GUI.color = Color.white;
			// Countdown in seconds before the request. The bar fills to 40 percent as the
			// countdown drains. Fast mode: with 2 s left the bar shows 0, with 1 s left it shows
			// 20, and at 0 it shows 40. The slow formula divides by 5 instead, so for example 2.5
			// s left gives 20.
			if (lAfterSecDownload > 0){
				if (lFastDownload){
					lAfterSecDownload -= Time.deltaTime;
					lDownloadingBarPer = 40 - 40 * lAfterSecDownload / 2;
				}else{
					lAfterSecDownload -= Time.deltaTime;
					lDownloadingBarPer = 40 - 40 * lAfterSecDownload / 5;
				}
				if (lAfterSecDownload <= 0){
					// When the countdown ends, lDownloadRacNo restarts at 0. Development mode uses
					// port 2001. Otherwise the port is 11001 plus an offset from Random.value * 5,
					// a value between 0 and 5 before PubF.Int converts it.
					lDownloadRacNo = 0;
					if (gDevelopmentMode){
						lPortNo = 2001;
					}else{
						lPortNo = 11001 + PubF.Int(UnityEngine.Random.value * 5);
					}
					// Called only once per countdown, because the outer branch stops matching
					// after lAfterSecDownload drops to zero or below.
					getDataFromServer();
				}
			}
			// Polled on every pass while the download screen is shown.
			if (gDataArrived){DataArrived();}
			GUI.DrawTexture(new Rect((Screen.width - PubF.AWidth(Texinfo_refresh_box.width)) / 2, PubF.ATop(340), PubF.AWidth(Texinfo_refresh_box.width), PubF.AHeight(Texinfo_refresh_box.height)), Texinfo_refresh_box, ScaleMode.StretchToFill, true, 0);
			GUI.DrawTexture(new Rect((Screen.width - PubF.AWidth(Texinfo_refresh_box_light.width)) / 2, PubF.ATop(348), PubF.AWidth(Texinfo_refresh_box_light.width), PubF.AHeight(Texinfo_refresh_box_light.height)), Texinfo_refresh_box_light, ScaleMode.StretchToFill, true, 0);
			// The sign spins at 120 degrees per second, and DrawTextureRotate's return value
			// becomes the stored angle for the next pass.
			lSignRotateAngle += -120 * Time.deltaTime;
			lSignRotateAngle = PubF.DrawTextureRotate(Texdownloading_sign, 755, 402, lSignRotateAngle);
			GUI.DrawTexture(new Rect((Screen.width - PubF.AWidth(Texdownloading.width)) / 2, PubF.ATop(369), PubF.AWidth(Texdownloading.width), PubF.AHeight(Texdownloading.height)), Texdownloading, ScaleMode.StretchToFill, true, 0);
			// The bar appears once the percentage is positive. Both the on-screen width and the
			// source rectangle use lDownloadingBarPer / 100, so the bar texture is shown in
			// proportion to the percentage.
			if (lDownloadingBarPer > 0){
				GUI.DrawTexture(new Rect((Screen.width - PubF.AWidth(Texloading_bar_bg.width)) / 2, PubF.ATop(435), PubF.AWidth(Texloading_bar_bg.width), PubF.AHeight(Texloading_bar_bg.height)), Texloading_bar_bg, ScaleMode.StretchToFill, true, 0);
				Graphics.DrawTexture(new Rect((Screen.width - PubF.AWidth(Texloading_bar.width)) / 2, PubF.ATop(435), PubF.AWidth(Texloading_bar.width) * lDownloadingBarPer / 100, PubF.AHeight(Texloading_bar.height)), Texloading_bar, new Rect(0, 0, lDownloadingBarPer / 100, 1), 0, 0, 0, 0);
			}
			GUI.color = lDefaultColor;
	}
	
	/// <summary>
	/// A mode banner is drawn first. An end-date message then takes priority over the race line,
	/// which needs both a nonzero gStrNo and a non-empty gStrDate.
	/// </summary>
	public virtual void  DisplayRaceInfo (){
		string st = null;
		DateTime aDate;
		if (gDevelopmentMode){
			PubF.DrawText("Development Mode", 0, 20, 960, 100, 1.2f, 1.2f, Color.yellow, lDefaultColor, 1);
		}else if (gTestingVersion){
			PubF.DrawText("Testing Mode", 0, 20, 960, 100, 1.2f, 1.2f, Color.yellow, lDefaultColor, 1);
		}
		if (gEndDateEMsg != String.Empty){
			if (RunV.gLang == 1){
				st = gEndDateEMsg;
			}else{
				st = gEndDateCMsg;
			}
			PubF.DrawText(st, 0, 233, 960, 100, 1.2f, 1.2f, lWhiteColor, lDefaultColor, 1);
		}else if (gStrNo != 0 && gStrDate != String.Empty && gStrDate != null){
			// DateTime.Parse uses the current culture and throws FormatException if gStrDate
			// cannot be parsed.
			aDate = DateTime.Parse(gStrDate);
			if (RunV.gLang == 1){
				st = "Race : ";
			}else{
				st = "賽事：";
			}
			// Produces day/month/year without zero padding; day 5 of month 3 gives "5/3/" followed
			// by the year.
			st = (((((((st + aDate.Day) + "/") + aDate.Month) + "/") + aDate.Year) + ", "));
			if (RunV.gLang == 1){
				st = ((((((st + gStrEngDayofWeek) + ", ") + gStrEngVenue) + " (") + gStrEngTrack) + ")");
			}else{
				st = ((((((st + gStrChiDayofWeek) + ", ") + gStrChiVenue) + " ﹝") + gStrChiTrack) + "﹞");
			}
			PubF.DrawText(st, 0, 233, 960, 100, 1.2f, 1.2f, lWhiteColor, lDefaultColor, 1);
		}
		// The news line is shown whenever the English text is set. In language 2 it shows gCNew,
		// even if that is empty.
		if (gENew != String.Empty){
			if (RunV.gLang == 1){
				st = gENew;
			}else{
				st = gCNew;
			}
			PubF.DrawText(st, 0, 502, 960, 100, 1.2f, 1.2f, lYellowColor, lDefaultColor, 1);
		}
	}
	
	/// <summary>
	/// Called on every OnGUI pass and currently draws nothing.
	/// </summary>
	public static void  DisplaySystemInfo (){
	}
	
	/// <summary>
	/// Runs only inside the first-load block of Start.
	/// </summary>
	public virtual void  LoadPublicTexture (){
		Texloading = (Texture)Resources.Load("loading");
		Texlabel_box = (Texture)Resources.Load("label_box");
		Texmsg_box = (Texture)Resources.Load("msg_box");
	}
	
	/// <summary>
	/// The English or Chinese tutorial set is chosen when this runs. Changing RunV.gLang afterward
	/// does not replace the loaded images until this is called again.
	/// </summary>
	public virtual void  LoadHowToPlayTexture (){
		Texarrow_light_part1_5b2 = (Texture)Resources.Load("arrow_light_part1_5b2");
		Texarrow_light_part2b_4c = (Texture)Resources.Load("arrow_light_part2b_4c");
		Texarrow_light_part4b1_4b2 = (Texture)Resources.Load("arrow_light_part4b1_4b2");
		Texarrow_light_part5b = (Texture)Resources.Load("arrow_light_part5b");
		Texclose_light = (Texture)Resources.Load("close_light");
		Texdont_show_click = (Texture)Resources.Load("dont_show_click");
		Texnext_light = (Texture)Resources.Load("next_light");
		Textutorial_part1_light_bg = (Texture)Resources.Load("tutorial_part1_light_bg");
		Textutorial_part2b_light_bg = (Texture)Resources.Load("tutorial_part2b_light_bg");
		Textutorial_part5b_light_bg = (Texture)Resources.Load("tutorial_part5b_light_bg");
		if (RunV.gLang == 1){
			Textutorial_part1 = (Texture)Resources.Load("tutorial_part1_ENG");
			Textutorial_part2a = (Texture)Resources.Load("tutorial_part2a_ENG");
			Textutorial_part2b = (Texture)Resources.Load("tutorial_part2b_ENG");
			Textutorial_part3a = (Texture)Resources.Load("tutorial_part3a_ENG");
			Textutorial_part3b = (Texture)Resources.Load("tutorial_part3b_ENG");
			Textutorial_part4a = (Texture)Resources.Load("tutorial_part4a_ENG");
			Textutorial_part4b1 = (Texture)Resources.Load("tutorial_part4b1_ENG");
			Textutorial_part4b2 = (Texture)Resources.Load("tutorial_part4b2_ENG");
			Textutorial_part4b3 = (Texture)Resources.Load("tutorial_part4b3_ENG");
			Textutorial_part4c = (Texture)Resources.Load("tutorial_part4c_ENG");
			Textutorial_part5a = (Texture)Resources.Load("tutorial_part5a_ENG");
			Textutorial_part5b = (Texture)Resources.Load("tutorial_part5b_ENG");
		}else{
			Textutorial_part1 = (Texture)Resources.Load("tutorial_part1_CHI");
			Textutorial_part2a = (Texture)Resources.Load("tutorial_part2a_CHI");
			Textutorial_part2b = (Texture)Resources.Load("tutorial_part2b_CHI");
			Textutorial_part3a = (Texture)Resources.Load("tutorial_part3a_CHI");
			Textutorial_part3b = (Texture)Resources.Load("tutorial_part3b_CHI");
			Textutorial_part4a = (Texture)Resources.Load("tutorial_part4a_CHI");
			Textutorial_part4b1 = (Texture)Resources.Load("tutorial_part4b1_CHI");
			Textutorial_part4b2 = (Texture)Resources.Load("tutorial_part4b2_CHI");
			Textutorial_part4b3 = (Texture)Resources.Load("tutorial_part4b3_CHI");
			Textutorial_part4c = (Texture)Resources.Load("tutorial_part4c_CHI");
			Textutorial_part5a = (Texture)Resources.Load("tutorial_part5a_CHI");
			Textutorial_part5b = (Texture)Resources.Load("tutorial_part5b_CHI");
		}
	}
	
	/// <summary>
	/// Drops every how-to-play texture reference, so LoadHowToPlayTexture must run again before the
	/// overlay can be drawn.
	/// </summary>
	public static void  ClearHowToPlayTexture (){
		Texarrow_light_part1_5b2 = null;
		Texarrow_light_part2b_4c = null;
		Texarrow_light_part4b1_4b2 = null;
		Texarrow_light_part5b = null;
		Texclose_light = null;
		Texdont_show_click = null;
		Texnext_light = null;
		Textutorial_part1_light_bg = null;
		Textutorial_part2b_light_bg = null;
		Textutorial_part5b_light_bg = null;
		Textutorial_part1 = null;
		Textutorial_part2a = null;
		Textutorial_part2b = null;
		Textutorial_part3a = null;
		Textutorial_part3b = null;
		Textutorial_part4a = null;
		Textutorial_part4b1 = null;
		Textutorial_part4b2 = null;
		Textutorial_part4b3 = null;
		Textutorial_part4c = null;
		Textutorial_part5a = null;
		Textutorial_part5b = null;
	}
	
	/// <summary>
	/// Language-dependent textures are reloaded first, and then the fixed set is loaded.
	/// </summary>
	public virtual void  LoadPrivateTexture (){
		ReloadTextureDependLang();
		Texracing_mode_light = (Texture)Resources.Load("racing_mode_light");
		Textutorial_mode_light = (Texture)Resources.Load("tutorial_mode_light");
		Texinfo_refresh_light = (Texture)Resources.Load("info_refresh_light");
		Texsetting_light = (Texture)Resources.Load("setting_light");
		Texsetting_box = (Texture)Resources.Load("setting_box");
		Texon_CHI = (Texture)Resources.Load("on_CHI");
		Texon_ENG = (Texture)Resources.Load("on_ENG");
		Texon_HD = (Texture)Resources.Load("on_HD");
		Texon_SD = (Texture)Resources.Load("on_SD");
		Texon_mucis = (Texture)Resources.Load("on_mucis");
		Texon_random = (Texture)Resources.Load("on_random");
		Texback_light = (Texture)Resources.Load("back_light");
		TexStartup_OK_light = (Texture)Resources.Load("Startup_OK_light");
		Texinfo_refresh_box = (Texture)Resources.Load("info_refresh_box");
		Texinfo_refresh_box_light = (Texture)Resources.Load("info_refresh_box_light");
		Texloading_bar = (Texture)Resources.Load("loading_bar");
		Texloading_bar_bg = (Texture)Resources.Load("loading_bar_bg");
		Texdownloading_sign = (Texture)Resources.Load("downloading_sign");
		Texback_PC = (Texture)Resources.Load("back_PC");
		Texback_PC_light = (Texture)Resources.Load("back_PC_light");
		Texhow_light = (Texture)Resources.Load("how_light");
		TexPC_btn_800x600 = (Texture)Resources.Load("PC_btn_800x600");
		TexPC_btn_1024x768 = (Texture)Resources.Load("PC_btn_1024x768");
		TexPC_btn_MON = (Texture)Resources.Load("PC_btn_MON");
		TexPC_close_light = (Texture)Resources.Load("PC_close_light");
		TexPC_OK_light = (Texture)Resources.Load("PC_OK_light");
		Texinfo_credit_light = (Texture)Resources.Load("info_credit_light");
	}
	
	/// <summary>
	/// Index 0 of Texlic_LA is left unused. Names are built by appending the page number, for
	/// example "lic_LA_ENG3". The page counts of 9 and 7 are the limits that DrawSetting checks.
	/// </summary>
	public virtual void  LoadAppInfoTexture (){
		int i = default(int);
		if (RunV.gLang == 1){
			Texinfo_credit = (Texture)Resources.Load("info_credit_ENG");
			for (i = 1; i <= 9; i++){
				Texlic_LA[i] = (Texture)Resources.Load("lic_LA_ENG" + i);
			}
		}else{
			Texinfo_credit = (Texture)Resources.Load("info_credit_CHI");
			for (i = 1; i <= 7; i++){
				Texlic_LA[i] = (Texture)Resources.Load("lic_LA_CHI" + i);
			}
		}
		Texinfo_credit_button_light = (Texture)Resources.Load("info_credit_button_light");
		Texlic_close_light = (Texture)Resources.Load("lic_close_light");
		Texlic_RG_L_button_light = (Texture)Resources.Load("lic_RG_L_button_light");
		Texlic_RG_R_button_light = (Texture)Resources.Load("lic_RG_R_button_light");
	}

}
