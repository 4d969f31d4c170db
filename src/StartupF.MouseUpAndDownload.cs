   /*
    * Handles button input for the startup screens and the request and reply exchange with the game
    * server. MouseUp reads the current pointer position and walks a chain of button checks for the
    * active gStartupScreen value: 1 is the main screen, 2 is settings with its info, licence and
    * display sub-pages, and 4 is a message. The first button that is released or hovered sets
    * isPress, which blocks every later check. getDataFromServer and getSystemTipFromServer build
    * separator-delimited requests, keep a copy in lLastSendData, reset the retry count, connect
    * through NetF and set gDataArrived. DataArrived then either retries after an error or passes a
    * complete reply to TCPSocketProcess, which dispatches on its command code.
    */
   using UnityEngine;

public partial class StartupF : MonoBehaviour

{
 
/// <summary>
/// Must run while Unity is handling GUI events, because it reads Event.current and draws highlight
/// textures with GUI.DrawTexture. Each button block first tests a release (lButtonUp plus
/// PubF.isButtonUp), then a hover (PubF.isMouseOver). Either one sets isPress, so block order is
/// the priority order, and a hovered button also stops the buttons after it from being checked.
/// </summary>
public virtual void MouseUp(){

		Event lCurEvent  = Event.current;
		// The position comes from the GUI event, so it is in GUI coordinates with the origin at
		// the top left, the same space as the button rectangles.
		lPressPos.x = lCurEvent.mousePosition.x;
		lPressPos.y = lCurEvent.mousePosition.y;
		lButtonUp = false;
		// True only in the frame where the left button or a touch is released. In every other
		// frame the blocks below can only draw hover highlights.
		if (UnityEngine.Input.GetMouseButtonUp(0)){
			lButtonUp = true;
		}else { // can detect on pad
			// On devices 1 and 2, when no finger is on the screen the point is moved to
			// (-100,-100), off the top-left edge, so a lifted finger does not leave a hover
			// highlight on the last button touched.
			if ((PubF.gDevice == 1) || (PubF.gDevice == 2)){  //android, iphone
				if (UnityEngine.Input.touchCount == 0){
					lPressPos.x = -100;
					lPressPos.y = -100;
				}
			}
			// Cleared in every frame without a left-button release. This shared value is read or
			// written through the PubF button helpers.
			PubF.gButUpLastStr = "";
		}
		// Reset every frame so that each release or hover can claim at most one button.
		isPress = false;
		
		if (gStartupScreen == 1) { // main screen
			
			// Toggles gDefaultHowToPlay between 0 and 1 and saves it immediately, not through the
			// settings OK button.
			if (!isPress && gShowHowToPlay == 1){ 
				if (lButtonUp && PubF.isButtonUp(ButHowToPlayClick, lPressPos.x, lPressPos.y, "ButHowToPlayClick", RunV.gTimeElapsed)){
					if (gDefaultHowToPlay == 0){
						gDefaultHowToPlay = 1;
					}else{
						gDefaultHowToPlay = 0;
					}
					SaveDefaultHowToPlay();
					isPress = true;
				}
			}

			if (!isPress && gShowHowToPlay == 1){ // close how to play
				if (lButtonUp && PubF.isButtonUp(ButHowToPlayClose, lPressPos.x, lPressPos.y, "ButHowToPlayClose", RunV.gTimeElapsed)){
					// Frees the textures that LoadHowToPlayTexture loaded when the page was
					// opened.
					ClearHowToPlayTexture(); //clear mem
					gShowHowToPlay = 0;
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					isPress = true;
				}
			}
			
			if (!isPress && gShowHowToPlay == 0 && gEndDateEMsg=="") { // Racing Mode
				if (lButtonUp && PubF.isButtonUp(ButRacingMode, lPressPos.x, lPressPos.y, "RacingMode", RunV.gTimeElapsed)){
					if (gStrNo == 0){
						gStartupScreen = 4;
						lMsgNo = 3;
					}else{
						if (!CheckRaceCardInfo()){//double check
							gStartupScreen = 4;
							lMsgNo = 4;
						}else{
							gMode = 1;
							getSelectJockeyList();
							RunV.gRacNo = 1;
							RaceCard.gSelectTip = 1;
							RaceCard.gCurTipLineNo = 1;
							gStartupScreen = 5;
						}
					}
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					isPress = true;
				}else if (PubF.isMouseOver(ButRacingMode, lPressPos.x, lPressPos.y)){
					// The highlight is drawn at a fixed design position through PubF.ARect, sized
					// from the texture itself. This is the same hover pattern every button below
					// uses.
					GUI.DrawTexture(PubF.ARect(105, 107, Texracing_mode_light.width, Texracing_mode_light.height), Texracing_mode_light, ScaleMode.StretchToFill, true, 0);
					isPress = true;
				}
			}

			// Gated only by isPress, not by gShowHowToPlay. It differs from racing mode by gMode
			// 2, by loading practice data for gSelectCase, and by RunV.gRacNo 0.
			if (!isPress ){ // practice Mode
				if (lButtonUp && PubF.isButtonUp(ButTutorialMode, lPressPos.x, lPressPos.y, "TutorialMode", RunV.gTimeElapsed)){
					gMode = 2;
					getPracticeModeInfo(gSelectCase);
					getSelectJockeyList();
					RunV.gRacNo = 0;
					gStartupScreen = 5;
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					isPress = true;
				}else if (PubF.isMouseOver(ButTutorialMode, lPressPos.x, lPressPos.y)){
					GUI.DrawTexture(PubF.ARect(105, 333, Textutorial_mode_light.width, Textutorial_mode_light.height), Textutorial_mode_light, ScaleMode.StretchToFill, true, 0);
					isPress = true;
				}
			}
			
			// The quit button is skipped on iOS devices and while how-to-play is open.
			if (!isPress && !PubF.gIOSDevice && gShowHowToPlay == 0){ // same as iOS policy, don't have quit
        if (lButtonUp && PubF.isButtonUp(ButQuit, lPressPos.x, lPressPos.y, "ButQuit", RunV.gTimeElapsed)){
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
        Application.Quit();
        isPress = true;
				}else if (PubF.isMouseOver(ButQuit, lPressPos.x, lPressPos.y)){
					GUI.DrawTexture(PubF.ARect(583, 572, Texback_PC_light.width, Texback_PC_light.height), Texback_PC_light, ScaleMode.StretchToFill, true, 0);
					DrawTagMouseOver ((int)ButQuit.xMin, (int)ButQuit.yMin,"Quit","離開");
					isPress = true;
				}
			}
			
			if (!isPress && gShowHowToPlay == 0){ // how to play
				if (lButtonUp && PubF.isButtonUp(ButHowClick, lPressPos.x, lPressPos.y, "ButHowClick", RunV.gTimeElapsed)){
					// Textures are loaded before the page is flagged as shown, and the page starts
					// at step 1.
					LoadHowToPlayTexture();
					gShowHowToPlay = 1;
					gHowToPlayStep = 1;
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					isPress = true;
				}else if (PubF.isMouseOver(ButHowClick, lPressPos.x, lPressPos.y)){
					GUI.DrawTexture(PubF.ARect(16, 573, Texhow_light.width, Texhow_light.height), Texhow_light, ScaleMode.StretchToFill, true, 0);
					DrawTagMouseOver ((int)ButHowClick.xMin + 300, (int)ButHowClick.yMin,"How To Play","點樣玩");
					isPress = true;
				}
			}
			
			if (!isPress && gShowHowToPlay == 0){ // refresh
				if (lButtonUp && PubF.isButtonUp(ButinfoRefreshLight, lPressPos.x, lPressPos.y, "infoRefreshLight", RunV.gTimeElapsed)){
					// Screen 3 starts a fresh download with lAfterSecDownload at 5 and the
					// progress bar at 0. lgetAllData set to true makes getDataFromServer send
					// empty previous-number and date fields. The current tips are cleared first.
					gStartupScreen = 3;
					lAfterSecDownload = 5;
					lDownloadingBarPer = 0;
					lgetAllData = true;
					ClearTips();
					lFastDownload = false;
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					isPress = true;
				}else if (PubF.isMouseOver(ButinfoRefreshLight, lPressPos.x, lPressPos.y)){
					GUI.DrawTexture(PubF.ARect(720, 575, Texinfo_refresh_light.width, Texinfo_refresh_light.height), Texinfo_refresh_light, ScaleMode.StretchToFill, true, 0);
					DrawTagMouseOver ((int)ButinfoRefreshLight.xMin, (int)ButinfoRefreshLight.yMin,"Refresh Racecard","更新排位表");
					isPress = true;
				}
			}
			
			if (!isPress && gShowHowToPlay == 0){ // setting
				if (lButtonUp && PubF.isButtonUp(ButSettingLight, lPressPos.x, lPressPos.y, "SettingLight", RunV.gTimeElapsed)){
					// Copies the live settings into lNew working copies. The settings screen edits
					// only these copies; the OK button commits them and the back button drops
					// them.
					lNewLang  = RunV.gLang;
					lNewStopSound = SoundF.gStopSound;
					lNewHDSD = gHDSD;
					lNewRandomJockey = gRandomJockey;
					gStartupScreen = 2;
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					isPress = true;
				}else if (PubF.isMouseOver(ButSettingLight, lPressPos.x, lPressPos.y)){
					GUI.DrawTexture(PubF.ARect(847, 577, Texsetting_light.width, Texsetting_light.height), Texsetting_light, ScaleMode.StretchToFill, true, 0);

					DrawTagMouseOver ((int)ButSettingLight.xMin, (int)ButSettingLight.yMin,"Setting","設定");
					isPress = true;
				}
			}
			
		}else if (gStartupScreen == 2){  // menu screen

			// While the info page is open, only its close and licence buttons respond. The licence
			// pages exist only on devices 1 and 2.
			if (lShowInfo){
				if (lShowLicencePage == 0){
					if (!isPress){
						if (lButtonUp && PubF.isButtonUp(ButInfoClose, lPressPos.x, lPressPos.y, "ButInfoClose", RunV.gTimeElapsed)){
							// Frees the info textures that LoadAppInfoTexture loaded when the info
							// button was pressed.
							ClearAppInfoTexture();
							lShowInfo = false;
							SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
							isPress = true;
							lPressHold = 1000;
						}else if (PubF.isMouseOver(ButInfoClose, lPressPos.x, lPressPos.y)){
							GUI.DrawTexture(PubF.ARect(875, 40, Texlic_close_light.width, Texlic_close_light.height), Texlic_close_light, ScaleMode.StretchToFill, true, 0);
							isPress = true;
						}
					}
	 
					if (!isPress){ //license
						if (PubF.gDevice == 1 || PubF.gDevice == 2){
							if (lButtonUp && PubF.isButtonUp(ButLicence, lPressPos.x, lPressPos.y, "ButLicence", RunV.gTimeElapsed)){
								lShowLicencePage = 1;
								SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
								isPress = true;
								lPressHold = 1000;
							}else if (PubF.isMouseOver(ButLicence, lPressPos.x, lPressPos.y)){
								GUI.DrawTexture(PubF.ARect(89, 207, Texinfo_credit_button_light.width, Texinfo_credit_button_light.height), Texinfo_credit_button_light, ScaleMode.StretchToFill, true, 0);
								isPress = true;
							}
						}
					}
				}

			if (lShowLicencePage > 0){ //license
				if (PubF.gDevice == 1 || PubF.gDevice == 2){
					if (!isPress){
						if (lButtonUp && PubF.isButtonUp(ButLicenceClose , lPressPos.x, lPressPos.y, "ButLicenceClose", RunV.gTimeElapsed)){
							lShowLicencePage = 0 ;
							SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
							isPress = true;
							lPressHold = 1000;
						}else if (PubF.isMouseOver(ButLicenceClose , lPressPos.x, lPressPos.y)){
							GUI.DrawTexture(PubF.ARect(875, 37, Texlic_close_light.width, Texlic_close_light.height), Texlic_close_light, ScaleMode.StretchToFill, true, 0);
							isPress = true;
						}
					}
					if (!isPress){
						if (lButtonUp && PubF.isButtonUp(ButLicencePrev , lPressPos.x, lPressPos.y, "ButLicencePrev", RunV.gTimeElapsed)){
							// Page 1 is the lower bound. A press on page 1 is still consumed, but
							// it plays no sound and changes nothing.
							if (lShowLicencePage > 1){							
								lShowLicencePage = lShowLicencePage - 1 ;
								SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
								lPressHold = 500;
							}
							isPress = true;
						}else if (PubF.isMouseOver(ButLicencePrev , lPressPos.x, lPressPos.y)){
							if (lShowLicencePage > 1){		
								GUI.DrawTexture(PubF.ARect(64, 560, Texlic_RG_L_button_light.width, Texlic_RG_L_button_light.height), Texlic_RG_L_button_light, ScaleMode.StretchToFill, true, 0);
							}
							isPress = true;
						}
					}
		
					if (!isPress){
						if (lButtonUp && PubF.isButtonUp(ButLicenceNext , lPressPos.x, lPressPos.y, "ButLicenceNext", RunV.gTimeElapsed)){
							// The last licence page depends on language: 9 for gLang 1 and 7 for
							// gLang 2. For example, with gLang 2 on page 6 a press moves to 7, and
							// the next press does nothing. Any other language value has no upper
							// limit here.
							if ((RunV.gLang == 1 && lShowLicencePage == 9) || (RunV.gLang == 2 && lShowLicencePage == 7)){
							}else{							
								lShowLicencePage = lShowLicencePage + 1 ;
								SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
								lPressHold = 500;
							}
							isPress = true;
						}else if (PubF.isMouseOver(ButLicenceNext , lPressPos.x, lPressPos.y)){
							if ((RunV.gLang == 1 && lShowLicencePage == 9) || (RunV.gLang == 2 && lShowLicencePage == 7)){
							}else{		
								GUI.DrawTexture(PubF.ARect(850, 560, Texlic_RG_R_button_light.width, Texlic_RG_R_button_light.height), Texlic_RG_R_button_light, ScaleMode.StretchToFill, true, 0);
							}
							isPress = true;
						}
					}
				}
			}
			}else if (lDisplayScreen){ //display page

				// Every display-page button is disabled while lScreenResChange is above 0, which
				// is set after a resolution change below.
				if (!isPress && ! (lScreenResChange > 0)){ //close page
					if (lButtonUp && PubF.isButtonUp(ButDisp_Close , lPressPos.x, lPressPos.y, "ButDisp_Close", RunV.gTimeElapsed)){
						lDisplayScreen = false;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
						lPressHold = 1000;
					}else if (PubF.isMouseOver(ButDisp_Close , lPressPos.x, lPressPos.y)){
						GUI.DrawTexture(PubF.ARect(749, 133, TexPC_close_light.width, TexPC_close_light.height), TexPC_close_light, ScaleMode.StretchToFill, true, 0);
						isPress = true;
					}
				}
				if (!isPress && ! (lScreenResChange > 0)){
					if (lButtonUp && PubF.isButtonUp(ButDisp_OK , lPressPos.x, lPressPos.y, "ButDisp_OK", RunV.gTimeElapsed)){
						// Applies the quality choice only when it changed: 1 maps to quality level
						// 5, 2 to level 3 and 3 to level 1. The true argument lets Unity also
						// apply costly changes. The choice is stored under "DisplayHML".
						if (lNewDisplayHML != PubF.gDisplayHML){
							PubF.gDisplayHML = lNewDisplayHML;
							if (lNewDisplayHML == 1){ // Hi
								QualitySettings.SetQualityLevel(5, true);
							}else if (lNewDisplayHML == 2){ // Mid
								QualitySettings.SetQualityLevel(3, true);
							}else if (lNewDisplayHML == 3){ // Low
								QualitySettings.SetQualityLevel(1, true);
							}
							PlayerPrefs.SetInt ("DisplayHML", PubF.gDisplayHML);
							PlayerPrefs.Save();
						}
						
						// Size 1 is full screen at 800x600, 2 is a 1024x768 window and 3 is an
						// 800x600 window. lScreenResChange is then set to 3000, which keeps the
						// page open and locks its buttons.
						if (PubF.gDisplaySize != lNewDisplaySize){
							if (lNewDisplaySize == 1){ //full
								Screen.SetResolution(800, 600, true);
							}else if (lNewDisplaySize == 2){	//1024x768
								Screen.SetResolution(1024, 768, false);
							}else if (lNewDisplaySize == 3){  //800x600
								Screen.SetResolution(800, 600, false);
							}
							lScreenResChange = 3000;
							PubF.gDisplaySize = lNewDisplaySize;
							PlayerPrefs.SetInt ("DisplaySize", PubF.gDisplaySize);
							PlayerPrefs.Save();
						}
						
						// Without a pending resolution change the page closes at once. Otherwise
						// it stays open until lScreenResChange falls back to 0.
						if (! (lScreenResChange > 0)){
							lDisplayScreen = false;
						}
						
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						lPressHold = 1000;
						isPress = true;
					}else if (PubF.isMouseOver(ButDisp_OK , lPressPos.x, lPressPos.y)){
						GUI.DrawTexture(PubF.ARect(742, 462, TexPC_OK_light.width, TexPC_OK_light.height), TexPC_OK_light, ScaleMode.StretchToFill, true, 0);
						isPress = true;
					}
				}
				if (!isPress && ! (lScreenResChange > 0)){
					// The size and quality buttons only record the choice in lNewDisplaySize or
					// lNewDisplayHML. Nothing is applied until OK is pressed, and these buttons
					// have no hover highlight.
					if (lButtonUp && PubF.isButtonUp(ButDisp_FullScr, lPressPos.x, lPressPos.y, "ButDisp_FullScr", RunV.gTimeElapsed)){
						lNewDisplaySize = 1 ;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}
				}
				if (!isPress && ! (lScreenResChange > 0)){
					if (lButtonUp && PubF.isButtonUp(ButDisp_1024x768, lPressPos.x, lPressPos.y, "ButDisp_1024x768", RunV.gTimeElapsed)){
						lNewDisplaySize = 2 ;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}
				}
				if (!isPress && ! (lScreenResChange > 0)){
					if (lButtonUp && PubF.isButtonUp(ButDisp_800x600, lPressPos.x, lPressPos.y, "ButDisp_800x600", RunV.gTimeElapsed)){
						lNewDisplaySize = 3 ;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}
				}
		
				if (!isPress && ! (lScreenResChange > 0)){
					if (lButtonUp && PubF.isButtonUp(ButDisp_High, lPressPos.x, lPressPos.y, "ButDisp_High", RunV.gTimeElapsed)){
						lNewDisplayHML = 1 ;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}
				}
				if (!isPress && ! (lScreenResChange > 0)){
					if (lButtonUp && PubF.isButtonUp(ButDisp_Mid, lPressPos.x, lPressPos.y, "ButDisp_Mid", RunV.gTimeElapsed)){
						lNewDisplayHML = 2 ;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}
				}
				if (!isPress && ! (lScreenResChange > 0)){
					if (lButtonUp && PubF.isButtonUp(ButDisp_Low, lPressPos.x, lPressPos.y, "ButDisp_Low", RunV.gTimeElapsed)){
						lNewDisplayHML = 3 ;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}
				}
		
			}else{
				
				if (!isPress){//sound
					if (lButtonUp && PubF.isButtonUp(Buton_Sound, lPressPos.x, lPressPos.y, "on_mucis", RunV.gTimeElapsed)){
						// The hover label shows "Sound On" when lNewStopSound is 1, which is the
						// state a press would switch to.
						if (lNewStopSound == 1){
							lNewStopSound = 0;
						}else{
							lNewStopSound = 1;
						}
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}else if (PubF.isMouseOver(Buton_Sound, lPressPos.x, lPressPos.y)){
	           if (lNewStopSound == 1){
							DrawTagMouseOver ((int)Buton_Sound.xMin + 168, (int)Buton_Sound.yMin - 50,"Sound On","聲效開放");
						}else{
							DrawTagMouseOver ((int)Buton_Sound.xMin + 168, (int)Buton_Sound.yMin - 50,"Sound Off","聲效關閉");
						}

						isPress = true;
					}
				}
	
				if (!isPress){ //LANG
					// Each language button responds only when the other language is selected.
					// Pressing the current language does not set isPress, so the release falls
					// through to later checks.
					if (lButtonUp && lNewLang == 1 && PubF.isButtonUp(Buton_CHI, lPressPos.x, lPressPos.y, "on_CHI", RunV.gTimeElapsed)){ 	
						lNewLang = 2;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}
				}
	
				if (!isPress){ //LANG
					if (lButtonUp && lNewLang == 2 && PubF.isButtonUp(Buton_ENG, lPressPos.x, lPressPos.y, "on_ENG", RunV.gTimeElapsed)){ 	
						lNewLang = 1;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}
				}
	
				// On devices 3 and 4, either the SD or the HD button opens the display page, with
				// its working copies seeded from the current PubF size and quality.
				if (PubF.gDevice == 3 || PubF.gDevice == 4){
					if (!isPress){//Graphic
						if (lButtonUp && (PubF.isButtonUp(Buton_SD, lPressPos.x, lPressPos.y, "on_SD", RunV.gTimeElapsed) || PubF.isButtonUp(Buton_HD, lPressPos.x, lPressPos.y, "on_HD", RunV.gTimeElapsed))){
							lDisplayScreen = true;
							lNewDisplaySize = PubF.gDisplaySize;
							lNewDisplayHML = PubF.gDisplayHML;
							SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
							lPressHold = 1000;
							isPress = true;
						}else if (PubF.isMouseOver(Buton_SD, lPressPos.x, lPressPos.y)|| PubF.isMouseOver(Buton_HD, lPressPos.x, lPressPos.y)){
							DrawTagMouseOver ((int)Buton_HD.xMin, (int)Buton_HD.yMin,"Display Setting","顯示設定");
							isPress = true;
						}
					}
				}else{
					if (!isPress){
						// On other devices SD responds only when lNewHDSD is 0 and sets it to 1,
						// and HD responds only when it is 1 and sets it to 0. The two buttons
						// therefore toggle a single flag.
						if (lButtonUp && lNewHDSD == 0 && PubF.isButtonUp(Buton_SD, lPressPos.x, lPressPos.y, "on_SD", RunV.gTimeElapsed)){
							lNewHDSD = 1;
							SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
							isPress = true;
						}else if (PubF.isMouseOver(Buton_SD, lPressPos.x, lPressPos.y)){
							DrawTagMouseOver ((int)Buton_SD.xMin, (int)Buton_SD.yMin,"Standard Density","標準畫質");
							isPress = true;
						}
					}
					if (!isPress){ //HD
						if (lButtonUp && lNewHDSD == 1 && PubF.isButtonUp(Buton_HD, lPressPos.x, lPressPos.y, "on_HD", RunV.gTimeElapsed)){ 	
							lNewHDSD = 0;
							SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
							isPress = true;
						}else if (PubF.isMouseOver(Buton_HD, lPressPos.x, lPressPos.y)){
							DrawTagMouseOver ((int)Buton_HD.xMin, (int)Buton_HD.yMin,"High Density","高畫質");
							isPress = true;
						}
					}
				}
				
				if (!isPress){ //jockey AI
					if (lButtonUp && PubF.isButtonUp(Buton_random, lPressPos.x, lPressPos.y, "on_random", RunV.gTimeElapsed)){
						if (lNewRandomJockey == 1){
							lNewRandomJockey = 0;
						}else{
							lNewRandomJockey = 1;
						}
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}else if (PubF.isMouseOver(Buton_random, lPressPos.x, lPressPos.y)){
            if (lNewRandomJockey == 1){
							DrawTagMouseOver ((int)Buton_random.xMin + 168, (int)Buton_random.yMin - 50,"Jockey AI Off","騎師AI關閉");
						}else{
							DrawTagMouseOver ((int)Buton_random.xMin + 168, (int)Buton_random.yMin - 50,"Jockey AI On","騎師AI開放");
						}
						isPress = true;
					}
				}
				if (!isPress){ //back
					if (lButtonUp && PubF.isButtonUp(Butback_light, lPressPos.x, lPressPos.y, "back_light", RunV.gTimeElapsed)){
						gStartupScreen = 1;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}else if (PubF.isMouseOver(Butback_light, lPressPos.x, lPressPos.y)){
						GUI.DrawTexture(PubF.ARect(646, 452, Texback_light.width, Texback_light.height), Texback_light, ScaleMode.StretchToFill, true, 0);
						DrawTagMouseOver ((int)Butback_light.xMin, (int)Butback_light.yMin,"Undo/Back","取消/返回");
						isPress = true;
					}
				}
	
	
				if (!isPress){ //Startup_OK
					if (lButtonUp && PubF.isButtonUp(ButStartup_OK_light, lPressPos.x, lPressPos.y, "Startup_OK_light", RunV.gTimeElapsed)){
						// Textures are reloaded only when the language actually changed, because
						// ReloadTextureDependLang depends on RunV.gLang being set first.
						if (RunV.gLang != lNewLang){
							RunV.gLang = lNewLang;
							ReloadTextureDependLang();
						}
						
						SoundF.gStopSound = lNewStopSound;
						gHDSD = lNewHDSD;
						// Only on device 1 does the HD/SD flag change quality: gHDSD 0 selects
						// level 1 and any other value selects level 0.
						if (PubF.gDevice == 1){ //ipad mid
							if (gHDSD == 0){
								QualitySettings.SetQualityLevel(1, true);
							}else{
								QualitySettings.SetQualityLevel(0, true);
							}
						}
						gRandomJockey = lNewRandomJockey;
						// Stores the committed settings and returns to the main screen.
						SaveMenuSetup();
						gStartupScreen = 1;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}else if (PubF.isMouseOver(ButStartup_OK_light, lPressPos.x, lPressPos.y)){
						GUI.DrawTexture(PubF.ARect(742, 455, TexStartup_OK_light.width, TexStartup_OK_light.height), TexStartup_OK_light, ScaleMode.StretchToFill, true, 0);
            DrawTagMouseOver ((int)ButStartup_OK_light.xMin, (int)ButStartup_OK_light.yMin,"Confirm","確定");
						isPress = true;
					}
				}
				
				if (!isPress){  //info
					if (lButtonUp && PubF.isButtonUp(Buton_info, lPressPos.x, lPressPos.y, "Buton_info", RunV.gTimeElapsed)){
						LoadAppInfoTexture();
						lShowInfo = true;
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						isPress = true;
					}else if (PubF.isMouseOver(Buton_info, lPressPos.x, lPressPos.y)){
						GUI.DrawTexture(PubF.ARect(155, 460, Texinfo_credit_light.width, Texinfo_credit_light.height), Texinfo_credit_light, ScaleMode.StretchToFill, true, 0);
						DrawTagMouseOver ((int)Buton_info.xMin + 280, (int)Buton_info.yMin,"Version No.","版本編號");
						isPress = true;
					}
				}
				
			}
			
		}else if (gStartupScreen == 4){ // message
			// The message screen has a single button, which returns to the main screen.
			if (!isPress){
				if (lButtonUp && PubF.isButtonUp(ButMessageQuit, lPressPos.x, lPressPos.y, "ButMessageQuit", RunV.gTimeElapsed)){
					lPressHold = 1000;
					gStartupScreen = 1;
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					isPress = true;
				}
			}
		}
		
		// Zeroed whenever no button was released or hovered in this frame.
		if (!isPress) PopMenuMouseOverInterval = 0;
}
/// <summary>
/// Builds the race-data request in this field order: "J02F", gVersion, a platform code, device
/// model and unique identifier, the previous number and publish date, lDownloadRacNo, then the
/// RunV.gInd terminator. For example, device 2 on a non-iOS system sends "A2". The request goes to
/// gDefaultIPAddress with 6 as the last NetConnect argument.
/// </summary>
public virtual void getDataFromServer()
{

		string lSendStr;
		lSendStr = "J02F" + RunV.gSep + gVersion + RunV.gSep;
		if (PubF.gDevice == 1){ //ipad
			if (PubF.gIOSDevice){
				lSendStr = lSendStr + "I1" + RunV.gSep;
			}else{
				lSendStr = lSendStr + "A1" + RunV.gSep;
			}
		}else if (PubF.gDevice == 2){ //android
			if (PubF.gIOSDevice){
				lSendStr = lSendStr + "I2" + RunV.gSep;
			}else{
				lSendStr = lSendStr + "A2" + RunV.gSep;
			}
		}else if (PubF.gDevice == 3){
			lSendStr = lSendStr + "P" + RunV.gSep;
		}else if (PubF.gDevice == 4){ // webplayer
			lSendStr = lSendStr + "W" + RunV.gSep;
		}else {
			lSendStr = lSendStr + "P" + RunV.gSep;
		}
		lSendStr = lSendStr + SystemInfo.deviceModel + "/" + SystemInfo.deviceUniqueIdentifier + RunV.gSep;
		
		if (lgetAllData) {
			// Empty previous-number and date fields follow the refresh path, where lgetAllData is
			// set.
			lSendStr = lSendStr + "" + RunV.gSep;
			lSendStr = lSendStr + "" + RunV.gSep;
		}else{
			lSendStr = lSendStr + gOldStrNo + RunV.gSep;
			lSendStr = lSendStr + gOldStrPubDate + RunV.gSep;
		}
		lSendStr = lSendStr + lDownloadRacNo + RunV.gSep;
		lSendStr = lSendStr + RunV.gInd;
		// Kept so that DataArrived can resend exactly the same request after a network error.
		lLastSendData = lSendStr;
      Debug.Log("Login Process Connecting"+gDefaultIPAddress + "/" + lPortNo);
      // The retry counter restarts for every new request.
      lConnectionTrial = 0;
      NetF.NetConnect (gDefaultIPAddress, lPortNo, lSendStr, 6);
		// Marks a request as in flight. DataArrived clears this flag only after the final failure.
		gDataArrived = true;
		
}
/// <summary>
/// Each call takes the leading entry of lDownloadTipNoStr: index 0 of the split is parsed as the
/// tip number, and index 1 is written back as the remainder for the next call. lDownloadCurTipNo
/// counts the requests made. The tip number indexes gSysTipUpdateDateTime, so it must be within
/// that array.
/// </summary>
public virtual void getSystemTipFromServer()
{
		string lSendStr = null; 
		RunV.gGDArr = PubF.getData(lDownloadTipNoStr, RunV.gSep); 
		lDownloadTipNoStr = RunV.gGDArr[1];
		lDownloadTipNo = (int)PubF.Val(RunV.gGDArr[0]); 
		lDownloadCurTipNo  = lDownloadCurTipNo + 1;
		
		// The request is "J03", the tip number and that tip's stored update time, followed by the
		// terminator.
		lSendStr = "J03" + RunV.gSep;
		lSendStr = lSendStr + PubF.CStr(lDownloadTipNo) + RunV.gSep;
		lSendStr = lSendStr + gSysTipUpdateDateTime[lDownloadTipNo] + RunV.gSep;
		lSendStr = lSendStr + RunV.gInd;
		lLastSendData = lSendStr;
		lConnectionTrial = 0;
		
		Debug.Log("System Tip Process Connecting - " + lDownloadTipNo);
		// Sent to gIPAddress1, while the retries in DataArrived use gDefaultIPAddress.
		NetF.NetConnect (gIPAddress1, lPortNo, lSendStr, 6);
		gDataArrived = true;
}
/// <summary>
/// Handles a network error or a finished reply. After an error the counter rises and the saved
/// request is resent while the count stays below 3, so three failures in a row end at the message
/// screen. Error codes 3 and 31 clear the starter info and show message 2; every other error shows
/// message 1.
/// </summary>
public virtual void DataArrived()
{

		if (NetF.gNetError > 0) {
			lConnectionTrial = lConnectionTrial + 1;
			Debug.Log("Trail:" + lConnectionTrial);
			if (lConnectionTrial < 3){
				NetF.NetConnect (gDefaultIPAddress, lPortNo, lLastSendData, 6);
				gDataArrived = true;
			}else{
				if (NetF.gNetError == 3 || NetF.gNetError == 31){
					gDataArrived = false;
					ClearStarterInfo();
					gStartupScreen = 4;
					lMsgNo = 2;
				}else{
					gDataArrived = false;
					gStartupScreen = 4;
					lMsgNo = 1;
				}
			}
		} else if ((NetF.gNetStatus == 0) && NetF.gNetFinish && (PubF.inStr(NetF.gNetReceiveStr, RunV.gInd) > 0)) {
			TCPSocketProcess();
		}
}
/// <summary>
/// Cuts the received text at RunV.gInd and keeps the part before it. It then splits off the first
/// RunV.gSep field as the command code and leaves the rest in NetF.gNetReceiveStr as the payload.
/// </summary>
public virtual void TCPSocketProcess()
{
		string lCmdStr = null; 
		
		if (PubF.inStr(NetF.gNetReceiveStr, RunV.gInd) > 0){
			RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr, RunV.gInd); 
			NetF.gNetReceiveStr = RunV.gGDArr[0]; 
			RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr, RunV.gSep);
			NetF.gNetReceiveStr =RunV.gGDArr[1];
			lCmdStr = RunV.gGDArr[0];
			 
			if (lCmdStr == "J02" ) {
				// "J02" race data is handled by the Result_getRaceInfo coroutine, so it can span
				// several frames. "J03" tips are handled directly by getSystemTip.
				StartCoroutine_Auto(Result_getRaceInfo(NetF.gNetReceiveStr));
			}else if (lCmdStr  == "J03") {
				getSystemTip(NetF.gNetReceiveStr);
			}else{
				// An unknown command, or a reply without a terminator, ends the request, clears
				// the starter info and shows message 2.
				Debug.Log("Error 1");
				gDataArrived = false;
				ClearStarterInfo();
				gStartupScreen = 4;
				lMsgNo = 2;
			}
		}else {
			Debug.Log("Error 2");
			gDataArrived = false;
			ClearStarterInfo();
			gStartupScreen = 4;
			lMsgNo = 2;
		}

}
}
