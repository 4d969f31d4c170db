/*
 * Builds the per-race tip lists, runs the version-check polling and draws the race card screen
 * each GUI pass. PrepareSystemTips and PrepareUserInput fill the tip data and call
 * getHorseDataFromTipStr, while getDistanceLand and getNoofRacingHorse set the shared RunV race
 * fields that the draw methods read. OnGUI draws the layers in a fixed order, then the overlay for
 * the current gRaceCardScreen, then any error box, and handles input last. Most state is shared
 * through the static StartupF and RunV fields, indexed by the current race number RunV.gRacNo.
 */
using UnityEngine;
using Boo.Lang;
using System;

public partial class RaceCard : MonoBehaviour
{
    #region Public Void

    public virtual void PrepareSystemTips()
    {
        //Cache all current value
        int i = 0;
        int lTempLineNo = 0;
        int lTempStrNo = 0;

        if ((RunV.gRacNo > 0) && (gSelectTip == 1))
        {
            // Remembers which source tip index the currently selected line pointed to, so the
            // selection can be found again after the lines are rebuilt.
            lTempStrNo = StartupF.gSysTempTipNo[gCurTipLineNo];

            //Clear all current value
            for (i = 1; i < lSysTipRace.Length; i++)
            {
                // Clears slots from 1 up; slot 0 is not touched by this loop.
                StartupF.gSysTempTipNo[i] = 0;
                lSysTipEName[i] = string.Empty;
                lSysTipCName[i] = string.Empty;
                lSysTipRace[i] = string.Empty;
                lSysTipResult[i] = string.Empty;
            }
            lTempLineNo = 0;
            gCurTipLineNo = 0;
            for (i = 1; i < StartupF.gSysTipStrNo.Length; i++)
            {
                if ((StartupF.gSysTipStrNo[i] == StartupF.gStrNo) && (StartupF.gSysTipRace[i, RunV.gRacNo] != string.Empty))
                {
                    lTempLineNo++;
                    if (lTempStrNo == (long)i) gCurTipLineNo = lTempLineNo;
                    StartupF.gSysTempTipNo[lTempLineNo] = i;
                    lSysTipEName[lTempLineNo] = StartupF.gSysTipEName[i];
                    lSysTipCName[lTempLineNo] = StartupF.gSysTipCName[i];
                    lSysTipRace[lTempLineNo] = StartupF.gSysTipRace[i, RunV.gRacNo];

                    // The stored race entry is split on "/": element 1 becomes the race text and
                    // element 0 the result text, so each entry needs at least two parts.
                    RunV.gGDArr = PubF.getData(lSysTipRace[lTempLineNo], "/");
                    lSysTipRace[lTempLineNo] = RunV.gGDArr[1];
                    lSysTipResult[lTempLineNo] = RunV.gGDArr[0];
                }
            }

            if ((gCurTipLineNo > 0) && (lSysTipRace[gCurTipLineNo] != string.Empty))
                getHorseDataFromTipStr(lSysTipRace[gCurTipLineNo], RunV.gRacNo, false);
            else if (lSysTipRace[1] != string.Empty)
            {
                gCurTipLineNo = 1;
                getHorseDataFromTipStr(lSysTipRace[1], RunV.gRacNo, false);
            }
        }
    }

    /// <summary>
    /// Selects the user's saved entry for this race when user input is the chosen source
    /// (gSelectTip 2). Only slot 1 is checked, and gCurUserInputNo stays 0 when that slot is empty
    /// or belongs to another string number.
    /// </summary>
    public virtual void PrepareUserInput()
    {
        gCurUserInputNo = 0;

        if ((RunV.gRacNo > 0) && (gSelectTip == 2))
        {
            if ((StartupF.gUserInputStrNo[1, RunV.gRacNo] == StartupF.gStrNo) && (StartupF.gUserInputRace[1, RunV.gRacNo] != string.Empty))
            {
                gCurUserInputNo = 1;
                // The true flag marks the data as coming from user input rather than system tips.
                getHorseDataFromTipStr(StartupF.gUserInputRace[1, RunV.gRacNo], RunV.gRacNo, true);
            }
        }
    }

    /// <summary>
    /// Removes one saved user entry for the current race by shifting every later slot down one
    /// place, then reselects an entry and saves.
    /// </summary>
    public virtual void DeleteUserInput(int lCurUserInputNo)
    {
        int i;
        // Reads slot i + 1 up to slot 10, so the arrays need index 10. Deleting slot 3 moves 4
        // into 3, and so on up to 10 into 9.
        for (i = lCurUserInputNo; i <= 9; i++)
        {
            StartupF.gUserInputStrNo[i, RunV.gRacNo] = StartupF.gUserInputStrNo[i + 1, RunV.gRacNo];
            StartupF.gUserInputRace[i, RunV.gRacNo] = StartupF.gUserInputRace[i + 1, RunV.gRacNo];
            StartupF.gUserInputUpdateTime[i, RunV.gRacNo] = StartupF.gUserInputUpdateTime[i + 1, RunV.gRacNo];
        }

        // The last slot is left as a duplicate by the shift, so it is blanked here.
        StartupF.gUserInputStrNo[10, RunV.gRacNo] = 0;
        StartupF.gUserInputRace[10, RunV.gRacNo] = string.Empty;
        StartupF.gUserInputUpdateTime[10, RunV.gRacNo] = string.Empty;

        //Update Curent Input_No
        gCurUserInputNo = 1;
        // Slots are kept packed from 1, so an empty slot 1 (null or "") means no saved entry is left
        // for this race. The card then falls back to system tips.
        if (string.IsNullOrEmpty(StartupF.gUserInputRace[1, RunV.gRacNo]))
        {
            gCurUserInputNo = 0;
            //Use System tips
            gSelectTip = 1;
            PrepareSystemTips();
        }
        else
        {
            // Slot 1 is still filled, so PrepareUserInput reloads the horses from it.
            PrepareUserInput();
        }

        // Saves after the list and selection are settled, and raises gHaveSaveTips so the change
        // is known elsewhere.
        StartupF.SaveUserInput(RunV.gRacNo);
        gHaveSaveTips = true;
    }

    /// <summary>
    /// Sets the race surface and distance in RunV for the current race; interval, class and weather
    /// always get the fixed values below.
    /// </summary>
    public virtual void getDistanceLand()
    {
        RunV.gRacInt = 0;
        RunV.gRacClass = 8;
        RunV.gRacWeather = 2;

        // In mode 1 the land code comes from the venue and track: Sha Tin on AWT gives 3, Sha Tin
        // otherwise gives 1, and Happy Valley gives 2. Any other venue leaves gRacLand as it was.
        if (StartupF.gMode == 1)
        {
            /* * * * * 1 = Sha Tin (Turf) * * * * * */
            /* * * * * 2 = Happy Valley * * * * * */
            /* * * * * 3 = Sha Tin (AWT) * * * * * */
            if (StartupF.gStrEngVenue == "Sha Tin")
                if (StartupF.gSRacETrack[RunV.gRacNo] == "AWT") RunV.gRacLand = 3;
                else RunV.gRacLand = 1;
            else if (StartupF.gStrEngVenue == "Happy Valley") RunV.gRacLand = 2;
            RunV.gRacDistance = StartupF.gSRacDistance[RunV.gRacNo];
        }
        else
        {
            // Outside mode 1 the surface is always 1 and the distance is taken from slot 0 rather
            // than from the race number.
            RunV.gRacLand = 1;
            RunV.gRacDistance = StartupF.gSRacDistance[0];
        }
    }

    /// <summary>
    /// Counts the runner slots 1 to 14 that have both a non-zero string number and a non-zero
    /// runner number.
    /// </summary>
    public virtual void getNoofRacingHorse()
    {
        int i;
        RunV.gNoofRacingHorse = 0;
        for (i = 1; i <= 14; i++)
        {
            // DrawRaceInfo and DisplayRaceInfo loop from 1 to this count, so only the first that
            // many slots are drawn.
            if ((StartupF.gSRunStrNo[RunV.gRacNo, i] > 0) && (StartupF.gSRunNo[RunV.gRacNo, i] > 0)) RunV.gNoofRacingHorse++;
        }
    }

    /// <summary>
    /// Runs the version check as a two-step state machine, and only when a race is open, default
    /// tips exist, the how-to-play overlay is off and checking is not stopped.
    /// </summary>
    public virtual void Update()
    {
        if ((RunV.gRacNo != 0) && (lHaveDefaultTip == true) && (StartupF.gShowHowToPlay == 0) && (gStopCheckVersion == false) && (gNeverStopCheckVersion == false))
        {
            if (gCheckVersionStatus == 1)
            {
                // The status moves to 2 before CheckNewVersion is called, so the request is sent
                // only once and later frames only poll for the reply.
                gCheckVersionStatus = 2;
                CheckNewVersion();
            }
            else if (gCheckVersionStatus == 2)
            {
                // Receive from TCPSocketProcess
                if ((NetF.gNetStatus == 0) && (NetF.gNetFinish == true))
                {
                    // Waits until the network layer reports status 0 and finished, and hands the
                    // reply to TCPSocketProcess only if it contains the RunV.gInd marker.
                    if (PubF.inStr(NetF.gNetReceiveStr, RunV.gInd) > 0) TCPSocketProcess();
                }
            }
        }
    }

    /// <summary>
    /// Draws the race card and its overlays each GUI pass, then handles input. The order matters:
    /// later calls draw on top of earlier ones.
    /// </summary>
    public virtual void OnGUI()
    {
        // Frame time in milliseconds, which the lPressHold countdown below subtracts from.
        RunV.gTimeElapsed = Time.deltaTime * 1000;
        if (MenuSkin) GUI.skin = MenuSkin;
        // Text is full color only on the card itself and the input hints; every other screen dims
        // the card to gray behind its overlay.
        if ((gRaceCardScreen == (int)RaceCard_Screen.RaceCard) || (gRaceCardScreen == (int)RaceCard_Screen.InputHints))
        {
            lDefaultColor = Color.white;
            lYellowColor = Color.yellow;
            lWhiteColor = Color.white;
        }
        else
        {
            lDefaultColor = Color.gray;
            lYellowColor = Color.gray;
            lWhiteColor = Color.gray;
        }
        GUI.color = lDefaultColor;

        DrawBG();
        DrawRaceInfo();
        // The case drawing is only shown on the race 0 card.
        if (RunV.gRacNo == 0) DrawCase();
        DisplayRaceInfo();

        DrawSelectGrid();
        DrawPopMenu();
        // Under the same conditions as the check in Update, a found new version replaces the plain
        // race card with the message box screen.
        if ((RunV.gRacNo != 0) && (lHaveDefaultTip == true) && (StartupF.gShowHowToPlay == 0) && (gStopCheckVersion == false) && (gNeverStopCheckVersion == false))
        {
            if (gHaveNewVersion == true)
            {
                if (gRaceCardScreen == (int)RaceCard_Screen.RaceCard) gRaceCardScreen = (int)RaceCard_Screen.MessageBox;
            }
        }
        // Without default tips the tips message is drawn whatever screen is showing.
        if (!lHaveDefaultTip) DrawTipsMessage();

        if (gRaceCardScreen == (int)RaceCard_Screen.SelectRace)
        {
            DrawSelectRace();
        }
        else if (gRaceCardScreen == (int)RaceCard_Screen.Exercise)
        {
            StartupF.DrawLoadingBar();
            // lisLoading makes sure the scene load starts only once, even though OnGUI keeps
            // running while the loading bar is shown.
            if (!lisLoading)
            {
                lisLoading = true;
                // Land code 2 (Happy Valley) picks the Happy Valley scene; every other code loads
                // the Sha Tin scene.
                if (RunV.gRacLand == 2)
                    Application.LoadLevel("PlayGroun_HK_HappyValley");
                else
                    Application.LoadLevel("PlayGround_HK_SaiTin");

            }
        }
        else if (gRaceCardScreen == (int)RaceCard_Screen.HowToPlay)
        {
            DrawHelp();
        }
        else if (gRaceCardScreen == (int)RaceCard_Screen.History)
        {
            DrawSave();
        }
        else if (gRaceCardScreen == (int)RaceCard_Screen.TipsMessage)
        {
            // The tips screen only draws when default tips exist.
            if (lHaveDefaultTip == true) DrawTips();
        }
        else if (gRaceCardScreen == (int)RaceCard_Screen.ExitGame)
        {
            StartupF.DrawLoadingBar();
            if (!lisLoading)
            {
                lisLoading = true;
                // The undo list is cleared before going back to the startup scene.
                ClearUndoList();
                Application.LoadLevel("Startup");
            }
        }
        else if (gRaceCardScreen == (int)RaceCard_Screen.InputHints)
        {
            DrawInputHints();
        }
        else if (gRaceCardScreen == (int)RaceCard_Screen.MessageBox)
        {
            DrawNewVersion();
        }

        // The error box is drawn after the screen overlays so it sits on top. lMsgNo picks a fixed
        // English and Chinese pair; a number outside 1 to 21 shows nothing.
        if (gDisplayErrMsg == true)
        {
            switch (lMsgNo)
            {
                case 1:
                    StartupF.DisplayMsgBox("Barrier Draw information not available. Please try again later.", string.Empty, "   暫時未能提供排位抽籤結果。   請稍後再試。", string.Empty);
                    break;
                case 2:
                    StartupF.DisplayMsgBox("There may be a problem with Facebook connection. Please try again later.", string.Empty, "  連接至Facebook時發生問題，  請稍後再試。", string.Empty);
                    break;
                case 3:
                    StartupF.DisplayMsgBox("   There may be a problem        with your Internet connection.      Please check your Internet connection and try again.", string.Empty, "無法連接到網絡，請檢查你的網絡連線並重新嘗試。", string.Empty);
                    break;
                case 4:
                    StartupF.DisplayMsgBox("There was an error downloading the data. Please try again later.", string.Empty, "   下載排位表時發生錯誤，   請稍後再試。", string.Empty);
                    break;
                case 5:
                    StartupF.DisplayMsgBox("Email address Registered", string.Empty, "電郵地址已登記", string.Empty);
                    break;
                case 6:
                    StartupF.DisplayMsgBox("Email address registered in other devices", string.Empty, "電郵地址已在其他裝置內登記", string.Empty);
                    break;
                case 7:
                    StartupF.DisplayMsgBox("Facebook feature is only available on IOS and Android version", string.Empty, "Facebook 功能只適用於 IOS 及 Android 版本", string.Empty);
                    break;
                case 8:
                    StartupF.DisplayMsgBox("Enter the email address", string.Empty, "輸入電郵地址", string.Empty);
                    break;
                case 9:
                    StartupF.DisplayMsgBox("Enter the nick name", string.Empty, "輸入用戶名", string.Empty);
                    break;
                case 10:
                    StartupF.DisplayMsgBox("Email address invalid", string.Empty, "電郵地址格式錯誤", string.Empty);
                    break;
                case 11:
                    StartupF.DisplayMsgBox("Email address is too long", string.Empty, "電郵地址太長", string.Empty);
                    break;
                case 12:
                    StartupF.DisplayMsgBox("Nick name is too long", "Maximum 20 characters", "用戶名太長", "最多 20 個字母或符號");
                    break;
                case 13:
                    StartupF.DisplayMsgBox("Registration is successful", string.Empty, "登記成功", string.Empty);
                    break;
                case 14:
                    StartupF.DisplayMsgBox("Email address does not exist", string.Empty, "電郵地址不存在", string.Empty);
                    break;
                case 15:
                    StartupF.DisplayMsgBox("Email address must be used in", "the registration device", "電郵地址必須在登記裝置內使用", string.Empty);
                    break;
                case 16:
                    StartupF.DisplayMsgBox("Email address does not exist", string.Empty, "電郵地址不存在", string.Empty);
                    break;
                case 17:
                    StartupF.DisplayMsgBox("Input friend's email address", string.Empty, "輸入朋友電郵地址", string.Empty);
                    break;
                case 18:
                    StartupF.DisplayMsgBox("Friend has added", string.Empty, "朋友已經加入了", string.Empty);
                    break;
                case 19:
                    StartupF.DisplayMsgBox("Add friend is successful", string.Empty, "成功新增朋友", string.Empty);
                    break;
                case 20:
                    StartupF.DisplayMsgBox("Can't add friend", "A maximum of 50 people", "不能新增朋友", "上限為 50 人");
                    break;
                case 21:
                    StartupF.DisplayMsgBox("Nick name is too long", "Maximum 4 Chinese characters", "用戶名太長", "最多 4 個中文字");
                    break;
            }
        }

        // The how-to-play overlay only appears on top of the plain race card.
        if ((gRaceCardScreen == (int)RaceCard_Screen.RaceCard) && (StartupF.gShowHowToPlay == 1)) StartupF.DrawHowToPlay();

        DrawButtonShine();

        StartupF.DisplaySystemInfo();

        // Help textures are released once the user is back on the race card, and the flag stops
        // this from repeating every frame.
        if ((gRaceCardScreen == (int)RaceCard_Screen.RaceCard) && (lLoadHelpTexture == true))
        {
            lLoadHelpTexture = false;
            ClearHelpTexture();
        }

        // While lPressHold is above zero, input is ignored and the hold time counts down by the
        // frame time.
        if (lPressHold > 0) lPressHold -= RunV.gTimeElapsed;
        else
        {
            GUI.color = Color.white;
            // At most one handler acts per pass: MouseDown only runs when MouseMove returns false,
            // and MouseUp only when both return false.
            if (!MouseMove())
                if (!MouseDown())
                    MouseUp();

            // Restores the dim or full color chosen above, since input handling drew with white.
            GUI.color = lDefaultColor;
        }
    }

    public virtual void MsgBoxFunc()
    {
    }
    
    /// <summary>
    /// Draws the header texture (a different one for race 0) and seven background bars.
    /// </summary>
    public virtual void DrawBG()
    {
    	int i;
        if (RunV.gRacNo == 0) GUI.DrawTexture(PubF.ARect(0, 0, Texheading_2.width, Texheading_2.height), Texheading_2, ScaleMode.StretchToFill, false);
        else GUI.DrawTexture(PubF.ARect(0, 0, Texheading.width, Texheading.height), Texheading, ScaleMode.StretchToFill, false);
        // Each bar is 76 units tall, so bar i starts at 108 + (i - 1) * 76: bar 1 at 108 and bar 7
        // at 564.
        for (i = 1; i <= 7; i++) GUI.DrawTexture(PubF.ARect(0, 108 + ((i - 1) * 76), TexRaceCard_barBG.width, TexRaceCard_barBG.height), TexRaceCard_barBG, ScaleMode.StretchToFill, false);
    }
    
    /// <summary>
    /// Draws the race number tag, the dimmed buttons, the tip source marker, the striped runner
    /// rows and the running style icons.
    /// </summary>
    public virtual void DrawRaceInfo()
    {
        int i, lareano;
        if ((RunV.gRacNo >= 1) && (RunV.gRacNo < TexRacNo_tag.Length))
        {
            // On an AWT race the dirt button goes down first and the race tag is drawn over it at
            // the same spot.
            if (RunV.gRacLand == (int)Land.AWT)
                GUI.DrawTexture(PubF.ARect(497, 3, Texrace_button_Dirt.width, Texrace_button_Dirt.height), Texrace_button_Dirt, ScaleMode.StretchToFill, true);
            GUI.DrawTexture(PubF.ARect(497, 3, TexRacNo_tag[RunV.gRacNo].width, TexRacNo_tag[RunV.gRacNo].height), TexRacNo_tag[RunV.gRacNo], ScaleMode.StretchToFill, true);
        }

        // Undo is drawn dimmed when there is nothing to undo, and Save is drawn dimmed when saving
        // is not enabled.
        if (lUndoIndex == 0) GUI.DrawTexture(PubF.ARect(727, 4, Texundo_dark.width, Texundo_dark.height), Texundo_dark, ScaleMode.StretchToFill, true);
        if ((RunV.gRacNo >= 1) && (!lSaveButton)) GUI.DrawTexture(PubF.ARect(576, 4, TexSave_save_dark.width, TexSave_save_dark.height), TexSave_save_dark, ScaleMode.StretchToFill, true);

        if ((RunV.gRacNo >= 1) && (!lHaveDefaultTip))
        {
            // Without default tips the tips and play buttons are both dimmed.
            GUI.DrawTexture(PubF.ARect(346, 2, Textips_dark.width, Textips_dark.height), Textips_dark, ScaleMode.StretchToFill, true);
            GUI.DrawTexture(PubF.ARect(802, 2, Texplay_dark.width, Texplay_dark.height), Texplay_dark, ScaleMode.StretchToFill, true);
        }

        if ((RunV.gRacNo >= 1) && (lHaveDefaultTip == true))
        {
            // gSelectTip picks the marker: 1 shows the system tip line number, 2 shows the file
            // icon plus the user slot number (1 to 10), 3 and 4 show their own icons.
            if (gSelectTip == 1)
            {
                if ((gCurTipLineNo >= 1) && (gCurTipLineNo < lSysTipRace.Length))
                    GUI.DrawTexture(PubF.ARect(342, 3, TexRacNo_tag[gCurTipLineNo].width, TexRacNo_tag[gCurTipLineNo].height), TexRacNo_tag[gCurTipLineNo], ScaleMode.StretchToFill, true);
            }
            else if (gSelectTip == 2)
            {
                GUI.DrawTexture(PubF.ARect(347, 4, TexTP_file.width, TexTP_file.height), TexTP_file, ScaleMode.StretchToFill, true);
                if ((gCurUserInputNo >= 1) && (gCurUserInputNo <= 10))
                    GUI.DrawTexture(PubF.ARect(342, 3, TexRacNo_tag[gCurUserInputNo].width, TexRacNo_tag[gCurUserInputNo].height), TexRacNo_tag[gCurUserInputNo], ScaleMode.StretchToFill, true);
            }
            else if (gSelectTip == 3)
            {
                GUI.DrawTexture(PubF.ARect(347, 4, TexTP_facebook.width, TexTP_facebook.height), TexTP_facebook, ScaleMode.StretchToFill, true);
            }
            else if (gSelectTip == 4)
            {
                GUI.DrawTexture(PubF.ARect(347, 4, TexTP_data.width, TexTP_data.height), TexTP_data, ScaleMode.StretchToFill, true);
            }
        }

        // lareano flips only for rows that are drawn, so the two stripe colors alternate among
        // shown runners rather than by slot number.
        lareano = 1;
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            if (StartupF.gSRunStrNo[RunV.gRacNo, i] > 0)
            {
                if (lareano == 1)
                {
                    // Scratched runners get the _3 bar; otherwise race cards use the _2 bar and
                    // the race 0 card uses the plain bar.
                    if (StartupF.gSRunScratch[RunV.gRacNo, i] > 0)
                        GUI.DrawTexture(PubF.ARect(0, 108 + ((i - 1) * 38), TexRaceCard_bar1_3.width, TexRaceCard_bar1_3.height), TexRaceCard_bar1_3, ScaleMode.StretchToFill, false);
                    else if (RunV.gRacNo != 0) GUI.DrawTexture(PubF.ARect(0, 108 + ((i - 1) * 38), TexRaceCard_bar1_2.width, TexRaceCard_bar1_2.height), TexRaceCard_bar1_2, ScaleMode.StretchToFill, false);
                    else GUI.DrawTexture(PubF.ARect(0, 108 + ((i - 1) * 38), TexRaceCard_bar1.width, TexRaceCard_bar1.height), TexRaceCard_bar1, ScaleMode.StretchToFill, false);
                    lareano = 2;
                }
                else
                {
                    if (StartupF.gSRunScratch[RunV.gRacNo, i] > 0)
                        GUI.DrawTexture(PubF.ARect(0, 108 + ((i - 1) * 38), TexRaceCard_bar2_3.width, TexRaceCard_bar2_3.height), TexRaceCard_bar2_3, ScaleMode.StretchToFill, false);
                    else if (RunV.gRacNo != 0) GUI.DrawTexture(PubF.ARect(0, 108 + ((i - 1) * 38), TexRaceCard_bar2_2.width, TexRaceCard_bar2_2.height), TexRaceCard_bar2_2, ScaleMode.StretchToFill, false);
                    else GUI.DrawTexture(PubF.ARect(0, 108 + ((i - 1) * 38), TexRaceCard_bar2.width, TexRaceCard_bar2.height), TexRaceCard_bar2, ScaleMode.StretchToFill, false);
                    lareano = 1;
                }

                // The style icon is only drawn for a runner that is not scratched, when default
                // tips exist and the running method lies between ALLOUT and WAIT, because that
                // value indexes Texstyle directly.
                if ((StartupF.gSRunScratch[RunV.gRacNo, i] == 0) && (lHaveDefaultTip == true))
                    if ((StartupF.gSRunRunningMethod[RunV.gRacNo, i] >= (int)Style.ALLOUT) && (StartupF.gSRunRunningMethod[RunV.gRacNo, i] <= (int)Style.WAIT))
                        GUI.DrawTexture(PubF.ARect(861, 108 + ((i - 1) * 38), Texstyle[StartupF.gSRunRunningMethod[RunV.gRacNo, i]].width, Texstyle[StartupF.gSRunRunningMethod[RunV.gRacNo, i]].height), Texstyle[StartupF.gSRunRunningMethod[RunV.gRacNo, i]], ScaleMode.StretchToFill, true);
            }
        }
    }
    
    /// <summary>
    /// Writes the header text (venue, date, time, race, class, distance) and one text row per
    /// runner. Rows are 38 units tall starting at 108, so runner 3 sits at 184.
    /// </summary>
    public virtual void DisplayRaceInfo()
    {
        int i;
        string lTempStr1 = null, lTempStr2 = null, lTempStr5 = null;
        // The header is shown for race 0 or when a string number is set, and only when the race
        // date is not empty.
        if ((StartupF.gStrNo != 0) || (RunV.gRacNo == 0))
        {
            if ((StartupF.gSRacDate[RunV.gRacNo] != string.Empty) && (StartupF.gSRacDate[RunV.gRacNo] != null))
            {
                // DateTime.Parse throws FormatException on a date string it cannot read, and
                // nothing here catches it.
                DateTime RaceDate = System.DateTime.Parse(StartupF.gSRacDate[RunV.gRacNo]);
                lTempStr1 = string.Empty;
                // Race 0 always shows a fixed Sha Tin turf label and no date; other races show the
                // venue with that race's track.
                if (RunV.gRacNo == 0)
                    if (RunV.gLang == (int)Language.EN) lTempStr1 += "Sha Tin (Turf) "; else lTempStr1 += "沙田 (草地) ";
                else
                {
                    if (RunV.gLang == (int)Language.EN)
                    {
                        lTempStr1 += StartupF.gStrEngVenue + " (";
                        lTempStr1 += StartupF.gSRacETrack[RunV.gRacNo] + ") ";
                    }
                    else
                    {
                        lTempStr1 += StartupF.gStrChiVenue + " (";
                        lTempStr1 += StartupF.gSRacCTrack[RunV.gRacNo] + ") ";
                    }
                }
                //Race Card Info
                //Date Venue
                if (RunV.gRacNo != 0)
                {
                    lTempStr1 += RaceDate.Day + "/";
                    lTempStr1 += RaceDate.Month + "/";
                    // The year is cut to its last two digits, and the time is built from the first
                    // two and last two characters of gSRacTime with a colon between them.
                    lTempStr1 += PubF.Right(RaceDate.Year.ToString(), 2) + " ";
                    lTempStr1 += PubF.Left(StartupF.gSRacTime[RunV.gRacNo], 2) + ":" + PubF.Right(StartupF.gSRacTime[RunV.gRacNo], 2);
                }
                //Race Class Distance
                lTempStr2 = string.Empty;
                if (RunV.gLang == (int)Language.EN)
                {
                    if (RunV.gRacNo > 0) lTempStr2 += "Race " + RunV.gRacNo + ", ";
                    lTempStr2 += StartupF.gSRacEClass[RunV.gRacNo] + ", ";
                    lTempStr2 += StartupF.gSRacDistance[RunV.gRacNo] + "M";
                }
                else
                {
                    if (RunV.gRacNo > 0) lTempStr2 += "場次 " + RunV.gRacNo + ", ";
                    lTempStr2 += StartupF.gSRacCClass[RunV.gRacNo] + ", ";
                    lTempStr2 += StartupF.gSRacDistance[RunV.gRacNo] + "米";
                }

                if (RunV.gLang == (int)Language.EN)
                {
                    PubF.DrawText(lTempStr1, 19, 9, 800, 100, 0.9f, 1.1f, lYellowColor, lDefaultColor, 0);
                    PubF.DrawText(lTempStr2, 19, 44, 800, 100, 0.9f, 1.1f, lYellowColor, lDefaultColor, 0);
                }
                else
                {
                    // Chinese text uses a horizontal scale of 1 instead of 0.9; the positions are
                    // the same.
                    PubF.DrawText(lTempStr1, 19, 9, 800, 100, 1f, 1.1f, lYellowColor, lDefaultColor, 0);
                    PubF.DrawText(lTempStr2, 19, 44, 800, 100, 1f, 1.1f, lYellowColor, lDefaultColor, 0);
                }
                //Race Card Info
            }
        }
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            if (StartupF.gSRunStrNo[RunV.gRacNo, i] > 0)
            {
                // Horse No
                PubF.DrawText(i.ToString(), 2, 108 + ((i - 1) * 38), 35, 38, 1, 1, lWhiteColor, lDefaultColor, 4);
                // Horse Name
                if (RunV.gRacNo > 0)
                {
                    if (RunV.gLang == (int)Language.EN) PubF.DrawText(StartupF.gSRunHorEName[RunV.gRacNo, i], 39, 108 + ((i - 1) * 38), 223, 38, 0.9f, 1.1f, lWhiteColor, lDefaultColor, 4);
                    else PubF.DrawText(StartupF.gSRunHorCName[RunV.gRacNo, i], 39, 108 + ((i - 1) * 38), 223, 38, 1.3f, 1.2f, lWhiteColor, lDefaultColor, 4);
                }
                else
                {
                    if (RunV.gLang == (int)Language.EN) PubF.DrawText(StartupF.gSRunHorEName[RunV.gRacNo, i], 39, 108 + ((i - 1) * 38), 261, 38, 0.9f, 1.1f, lWhiteColor, lDefaultColor, 4);
                    else PubF.DrawText(StartupF.gSRunHorCName[RunV.gRacNo, i], 39, 108 + ((i - 1) * 38), 261, 38, 1.3f, 1.2f, lWhiteColor, lDefaultColor, 4);
                }
                // Scratched
                if (StartupF.gSRunScratch[RunV.gRacNo, i] == 0)
                {
                    // Draw
                    if (StartupF.gSRunDraw[RunV.gRacNo, i] > 0)
                    {
                        if (RunV.gRacNo > 0) PubF.DrawText(StartupF.gSRunDraw[RunV.gRacNo, i].ToString(), 262, 108 + ((i - 1) * 38), 59, 38, 1, 1, lWhiteColor, lDefaultColor, 4);
                        else PubF.DrawText(StartupF.gSRunDraw[RunV.gRacNo, i].ToString(), 300, 108 + ((i - 1) * 38), 59, 38, 1, 1, lWhiteColor, lDefaultColor, 4);
                    }
                    // Hand Weight
                    if (RunV.gRacNo > 0) PubF.DrawText(StartupF.gSRunHandWeight[RunV.gRacNo, i].ToString(), 319, 108 + ((i - 1) * 38), 48, 38, 1, 1, lWhiteColor, lDefaultColor, 4);
                    else PubF.DrawText(StartupF.gSRunHandWeight[RunV.gRacNo, i].ToString(), 360, 108 + ((i - 1) * 38), 48, 38, 1, 1, lWhiteColor, lDefaultColor, 4);
                    // Jockey Name
                    lTempStr5 = string.Empty;
                    // A non-zero weight allowance is added after the jockey name as "(-n)".
                    if (StartupF.gSRunLessWeight[RunV.gRacNo, i] != 0)
                        lTempStr5 = "(-" + StartupF.gSRunLessWeight[RunV.gRacNo, i] + ")";
                    if (RunV.gRacNo > 0)
                    {
                        if (RunV.gLang == (int)Language.EN) PubF.DrawText(StartupF.gSRunJockeyEName[RunV.gRacNo, i] + lTempStr5, 371, 108 + ((i - 1) * 38), 153, 38, 0.9f, 1.1f, lWhiteColor, lDefaultColor, 4);
                        else PubF.DrawText(StartupF.gSRunJockeyCName[RunV.gRacNo, i] + lTempStr5, 371, 108 + ((i - 1) * 38), 153, 38, 1.3f, 1.2f, lWhiteColor, lDefaultColor, 4);
                        // Horse Raing
                        PubF.DrawText(StartupF.gSRunRating[RunV.gRacNo, i].ToString(), 525, 108 + ((i - 1) * 38), 48, 38, 1, 1, lWhiteColor, lDefaultColor, 4);
                    }
                    else
                    {
                        if (RunV.gLang == (int)Language.EN) PubF.DrawText(StartupF.gSRunJockeyEName[RunV.gRacNo, i] + lTempStr5, 410, 108 + ((i - 1) * 38), 165, 38, 0.9f, 1.1f, lWhiteColor, lDefaultColor, 4);
                        else PubF.DrawText(StartupF.gSRunJockeyCName[RunV.gRacNo, i] + lTempStr5, 410, 108 + ((i - 1) * 38), 165, 38, 1.3f, 1.2f, lWhiteColor, lDefaultColor, 4);
                    }

                    // The ability, distance range and condition columns only appear when default
                    // tips exist.
                    if (lHaveDefaultTip == true)
                    {
                        //Ability
                        PubF.DrawText(StartupF.gSRunAbility[RunV.gRacNo, i].ToString(), 579, 108 + ((i - 1) * 38), 66, 38, 1, 1, lWhiteColor, lDefaultColor, 4);
                        //Distance
                        PubF.DrawText(StartupF.gSRunMinDistance[RunV.gRacNo, i].ToString(), 650, 108 + ((i - 1) * 38), 60, 38, 1, 1, lWhiteColor, lDefaultColor, 4);
                        PubF.DrawText("-", 711, 108 + ((i - 1) * 38), 10, 38, 1, 1, lWhiteColor, lDefaultColor, 4);
                        PubF.DrawText(StartupF.gSRunMaxDistance[RunV.gRacNo, i].ToString(), 723, 108 + ((i - 1) * 38), 60, 38, 1, 1, lWhiteColor, lDefaultColor, 4);
                        //Condition
                        PubF.DrawText(getCondition(StartupF.gSRunCondition[RunV.gRacNo, i]), 784, 108 + ((i - 1) * 38), 78, 38, 1, 1, lWhiteColor, lDefaultColor, 4);
                    }
                }
                else
                {
                    // A scratched runner shows only its number, its name and a yellow scratched
                    // label where the jockey would be.
                    if (RunV.gLang == (int)Language.EN) PubF.DrawText("( SCR )", 410, 108 + ((i - 1) * 38), 165, 38, 0.9f, 1.1f, lYellowColor, lDefaultColor, 4);
                    else PubF.DrawText("( 退出 )", 410, 108 + ((i - 1) * 38), 165, 38, 1.3f, 1.2f, lYellowColor, lDefaultColor, 4);
                }
            }

        }
    }

    /// <summary>
    /// Maps an ability on a 0 to 100 scale onto the range lMinPoint to lMaxPoint, returning
    /// lMinPoint + Round(lAbility / 100 * (lMaxPoint - lMinPoint)).
    /// </summary>
    public virtual int AbilityToDisplayAbility(float lAbility, int lMinPoint, int lMaxPoint)
    {
        int lStar;
        /* * * * * lMinPoint & lMaxPoint default setting * * * * * * * * * * * * */
        if ((lMinPoint == 0) && (lMaxPoint == 0))
        {
            lMinPoint = 0;
            lMaxPoint = 100;
        }
        else if (lMaxPoint <= lMinPoint)
        {
            lMinPoint = 0;
            lMaxPoint = 100;
        }
        /* * * * * lMinPoint & lMaxPoint default setting * * * * * * * * * * * * */

        lStar = (int)((lMinPoint) +
                      (PubF.Round((lAbility / 100f) * (lMaxPoint - lMinPoint), 0)));
        // With lMinPoint 1 and lMaxPoint 6, an ability of 80 gives 0.8 * 5 = 4, so the result is
        // 5.
        return lStar;
    }
    
    #endregion
}
