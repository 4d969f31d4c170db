/*
 * Draws the race screen's buttons, pace label and race clock, loads the textures it uses, and on
 * each render call places every racing horse, its jockey, the focus pointer and the camera.
 * ShatinScr_Init and ShatinScr_Start prepare the scene first: origin points, textures, gate
 * position, per-horse arrays and the main camera. ShatinScr_RenderAll then runs repeatedly,
 * calling CalHorsePos and a per-course position helper before it copies lHorsePos and lHorseRot
 * into the horse and jockey transforms. All methods share state through MainF fields and the
 * static RunV, PubF, SoundF and RunF members, such as race status, distances, sort orders and
 * RunV.gTimeElapsed, which scales every eased value. Display_RacTime relies on DispRacTime to
 * format times and on getPaceShrinkColor to pulse the pace label.
 */
using System;
using UnityEngine;

public partial class MainF : MonoBehaviour
{
   /// <summary>
   /// Draws the row of race buttons at fixed screen positions given to PubF.ARect, each sized to
   /// its texture. Only the music and play/pause buttons swap textures, and the last-200m button
   /// may be left out.
   /// </summary>
   public new virtual void Draw_Button()
    {
        // A gStopSound of 0 means music is playing, so the ON texture shows; any other value shows
        // OFF.
        if (SoundF.gStopSound == 0)
        {
            GUI.DrawTexture(PubF.ARect(5, 5, TexRace_music_ON.width, TexRace_music_ON.height), TexRace_music_ON, ScaleMode.StretchToFill, true, 0f);
        }
        else
        {
            GUI.DrawTexture(PubF.ARect(5, 5, TexRace_music_OFF.width, TexRace_music_OFF.height), TexRace_music_OFF, ScaleMode.StretchToFill, true, 0f);
        }

        // The button shows the action a press would take: pause while running and play while
        // paused.
        if (!lProgramPause)
        {
            GUI.DrawTexture(PubF.ARect(81, 5, TexRace_pause.width, TexRace_pause.height), TexRace_pause, ScaleMode.StretchToFill, true, 0f);
        }
        else
        {
            GUI.DrawTexture(PubF.ARect(81, 5, TexRace_play.width, TexRace_play.height), TexRace_play, ScaleMode.StretchToFill, true, 0f);
        }

        // gRacRunSortHor[1] is the horse in first place, so this reads the leader's distance run.
        // The button shows only after that horse has started (distance above 0) and before it
        // reaches gRacLastDistance[2]. It is also hidden once lLast200 is set.
        if (!lLast200 && (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 0) && (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[2]))
        {
            GUI.DrawTexture(PubF.ARect(741, 5, TexRace_last200m.width, TexRace_last200m.height), TexRace_last200m, ScaleMode.StretchToFill, true, 0f);
        }

        // The cancel button is drawn in every state.
        GUI.DrawTexture(PubF.ARect(891, 5, TexRace_cancel.width, TexRace_cancel.height), TexRace_cancel, ScaleMode.StretchToFill, true, 0f);
    }

    /// <summary>
    /// Draws the pace label and the race clock, but only while RunV.gRacStatus is 8. Each text is
    /// drawn twice, first offset by one pixel in a darker colour and then in place, which gives it
    /// a drop shadow.
    /// </summary>
    public new virtual void Display_RacTime()
    {
        if (RunV.gRacStatus == 8)
        {
            // lPace 1 draws a steady white label. Values 2 and 3 draw a pulsing yellow label. Any
            // other value, such as the 0 set in ShatinScr_Start, draws no label.
            if (lPace == 1)
            {
                // gLang 1 selects English. Any other value selects the Chinese text, which is
                // drawn 3 pixels higher with a taller vertical scale.
                if (RunV.gLang == 1)
                {
                    PubF.DrawText("Normal Pace", 501, 97, 280, 200, 1.3f, 1.3f, Color.gray, Color.white, 2);
                    PubF.DrawText("Normal Pace", 500, 96, 280, 200, 1.3f, 1.3f, Color.white, Color.white, 2);
                }
                else
                {
                    PubF.DrawText("正常步速", 501, 94, 280, 200, 1.3f, 1.4f, Color.gray, Color.white, 2);
                    PubF.DrawText("正常步速", 500, 93, 280, 200, 1.3f, 1.4f, Color.white, Color.white, 2);
                }
            }
            else
            {
                if (lPace == 2)
                {
                    // This call updates lPaceLightShrink before it is used as the alpha of both
                    // the shadow and the text.
                    getPaceShrinkColor();
                    if (RunV.gLang == 1)
                    {
                        PubF.DrawText("Slow Pace", 501, 97, 280, 200, 1.3f, 1.3f, new Color(0, 0, 0, lPaceLightShrink), Color.white, 2);
                        PubF.DrawText("Slow Pace", 500, 96, 280, 200, 1.3f, 1.3f, new Color(1, 1, 0, lPaceLightShrink), Color.white, 2);
                    }
                    else
                    {
                        PubF.DrawText("慢步速", 501, 94, 280, 200, 1.3f, 1.4f, new Color(0, 0, 0, lPaceLightShrink), Color.white, 2);
                        PubF.DrawText("慢步速", 500, 93, 280, 200, 1.3f, 1.4f, new Color(1, 1, 0, lPaceLightShrink), Color.white, 2);
                    }
                }
                else if (lPace == 3)
                {
                    getPaceShrinkColor();
                    if (RunV.gLang == 1)
                    {
                        PubF.DrawText("Fast Pace", 501, 97, 280, 200, 1.3f, 1.3f, new Color(0, 0, 0, lPaceLightShrink), Color.white, 2);
                        PubF.DrawText("Fast Pace", 500, 96, 280, 200, 1.3f, 1.3f, new Color(1, 1, 0, lPaceLightShrink), Color.white, 2);
                    }
                    else
                    {
                        PubF.DrawText("快步速", 501, 94, 280, 200, 1.3f, 1.4f, new Color(0, 0, 0, lPaceLightShrink), Color.white, 2);
                        PubF.DrawText("快步速", 500, 93, 280, 200, 1.3f, 1.4f, new Color(1, 1, 0, lPaceLightShrink), Color.white, 2);
                    }
                }
            }

            // Once the first result slot holds a horse number, the clock freezes at that horse's
            // finishing time. Until then it shows the running race total.
            if (RunV.gRacRunResult[1] > 0)
            {
                PubF.DrawText(DispRacTime(RunV.gRacRunTime[RunV.gRacRunResult[1]], 2), 721, 91, 200, 100, 1.5f, 1.5f, Color.black, Color.white, 2);
                PubF.DrawText(DispRacTime(RunV.gRacRunTime[RunV.gRacRunResult[1]], 2), 720, 90, 200, 100, 1.5f, 1.5f, Color.yellow, Color.white, 2);
            }
            else
            {
                PubF.DrawText(DispRacTime(RunV.gRacTotalTime, 2), 721, 91, 200, 100, 1.5f, 1.5f, Color.black, Color.white, 2);
                PubF.DrawText(DispRacTime(RunV.gRacTotalTime, 2), 720, 90, 200, 100, 1.5f, 1.5f, Color.yellow, Color.white, 2);
            }
        }
    }

    /// <summary>
    /// Pulses the pace label alpha between 0.3 and 1 by RunV.gTimeElapsed/500 on each call.
    /// lPaceLightShrinkUD holds the direction: 0 means rising and 1 means falling. A full 0.3-to-1
    /// sweep takes 350 units of elapsed time. lPaceLightTime adds up elapsed time, and after it
    /// passes 8000 the alpha stays at 1. Nothing in this method resets that counter.
    /// </summary>
    public new virtual void getPaceShrinkColor()
    {
        if (lPaceLightTime <= 8000)
        {
            lPaceLightTime = lPaceLightTime + RunV.gTimeElapsed;
            if (lPaceLightShrinkUD == 0)
            {
                lPaceLightShrink = lPaceLightShrink + RunV.gTimeElapsed / 500;
                // Clamping to the bound and flipping the direction in one step keeps the alpha
                // inside 0.3..1 even when one large elapsed step overshoots.
                if (lPaceLightShrink >= 1f)
                {
                    lPaceLightShrink = 1f;
                    lPaceLightShrinkUD = 1;
                }
            }
            else
            {
                lPaceLightShrink = lPaceLightShrink - RunV.gTimeElapsed / 500;
                if (lPaceLightShrink <= 0.3f)
                {
                    lPaceLightShrink = 0.3f;
                    lPaceLightShrinkUD = 0;
                }
            }
        }
        else
        {
            lPaceLightShrink = 1f;
        }
    }

    /// <summary>
    /// Formats a time in thousandths of a second as m:ss.f or s.f. lRoundUp is the number of
    /// fraction digits kept; extra digits are cut off, not rounded. Zero or negative input returns
    /// an empty string, so a horse with no time shows nothing.
    /// </summary>
    public new virtual string DispRacTime(long lTime, int lRoundUp)
    {
        double _min;
        double _sec;
        double _iTime;
        string _minStr = null;
        string _secStr = null;
        string _iTimeStr = null;
        string _ret = null;
        if ((int)lTime == 0 | lTime <= -1)
        {
            _ret = string.Empty;
        }
        else
        {
            lTime = (long)PubF.Round(lTime, 0);
            // Long division truncates, so 83456 gives 83456/1000 = 83 seconds and 83/60 = 1
            // minute. The next step gives 83 % 60 = 23 seconds.
            _min = PubF.Int(lTime / 1000 / 60);
            _minStr = _min.ToString();
            _sec = PubF.Int(lTime / 1000) % 60;
            _secStr = _sec.ToString();
            // The fraction comes from the last three characters of the number's text. For 83456
            // that is "456"; with lRoundUp 2 the result is "1:23.45".
            _iTime = PubF.Val(PubF.Right(PubF.CStr(lTime), 3));
            // Val drops leading zeros, for example 9050 gives "050", which becomes 50. Prefixing
            // "000" and keeping the right three characters restores "050", so the result is "9.05"
            // and not "9.50".
            _iTimeStr = PubF.Right((("000") + _iTime.ToString()), 3);
            if (_min > 0)
            {
                // Seconds are padded to two digits only when a minute part comes before them. With
                // no minutes, 9 seconds stays "9".
                _secStr = PubF.Right((("0") + _secStr.ToString()), 2);
                _ret = _minStr + ":" + _secStr + "." + PubF.Left(_iTimeStr, lRoundUp);
            }
            else
            {
                _ret = _secStr + "." + PubF.Left(_iTimeStr, lRoundUp);
            }
        }

        return _ret;
    }

    /// <summary>
    /// Works like DispRacTime but never splits out minutes. All whole seconds come before the
    /// point, so 83456 with lRoundUp 2 gives "83.45".
    /// </summary>
    public new virtual string DispRacTime2(long lTime, int lRoundUp)
    {
        double _sec;
        double _iTime;
        string _secStr = null;
        string _iTimeStr = null;
        string _ret = null;
        if ((int)lTime == 0 | lTime <= -1)
        {
            _ret = string.Empty;
        }
        else
        {
            lTime = (long)PubF.Round(lTime, 0);
            _sec = PubF.Int(lTime / 1000);
            _secStr = _sec.ToString();
            _iTime = PubF.Val(PubF.Right(PubF.CStr(lTime), 3));
            _iTimeStr = PubF.Right((("000") + _iTime.ToString()), 3);
            _ret = _secStr + "." + PubF.Left(_iTimeStr, lRoundUp);
        }

        return _ret;
    }

    /// <summary>
    /// Loads every texture the race screen draws from Resources. The heading, last-200m, uploading
    /// and connect textures come in an _ENG or _CHI version chosen by RunV.gLang; the rest are
    /// shared. Resources.Load returns null for a missing asset, and the field then holds null.
    /// </summary>
    public new virtual void LoadPrivateTexture()
    {
        int lHorNo;
        if (RunV.gLang == 1)
        {
            TexResult_heading = (Texture)Resources.Load("Result_heading_ENG");
            TexRace_last200m = (Texture)Resources.Load("Race_last200m_ENG");
            TexTP_new_select03_uploading = (Texture)Resources.Load("TP_new_select03_uploading_ENG");
            TexTP_new_select03_connect_FB = (Texture)Resources.Load("TP_new_select03_connect_FB_ENG");
        }
        else
        {
            TexResult_heading = (Texture)Resources.Load("Result_heading_CHI");
            TexRace_last200m = (Texture)Resources.Load("Race_last200m_CHI");
            TexTP_new_select03_uploading = (Texture)Resources.Load("TP_new_select03_uploading_CHI");
            TexTP_new_select03_connect_FB = (Texture)Resources.Load("TP_new_select03_connect_FB_CHI");
        }

        TexTP_connect_FB_sign = (Texture)Resources.Load("TP_connect_FB_sign");
        TexTP_new_select03_connect_FB_bar = (Texture)Resources.Load("TP_new_select03_connect_FB_bar");
        TexResult_bar = (Texture)Resources.Load("Result_bar");
        TexResult_bar1 = (Texture)Resources.Load("Result_bar1");
        TexResult_bar2 = (Texture)Resources.Load("Result_bar2");
        TexResult_share = (Texture)Resources.Load("Result_facebook");
        TexResult_share_light = (Texture)Resources.Load("TP_facebook_light");
        // TexRace_box fills slots 1 to 4 only, so the array needs at least 5 slots. Slot 0 stays
        // unset.
        TexRace_box[1] = (Texture)Resources.Load("Race_box1");
        TexRace_box[2] = (Texture)Resources.Load("Race_box2");
        TexRace_box[3] = (Texture)Resources.Load("Race_box3");
        TexRace_box[4] = (Texture)Resources.Load("Race_box4");
        TexRace_box5_14 = (Texture)Resources.Load("Race_box5_14");
        TexRace_box_light = (Texture)Resources.Load("Race_box_light");
        lHorNo = 1;
        // One number texture is loaded per racing horse, from Race_box_no1 up to gNoofRacingHorse.
        // TexRace_box_no must therefore be longer than the horse count.
        while (lHorNo <= RunV.gNoofRacingHorse)
        {
            TexRace_box_no[lHorNo] = (Texture)Resources.Load(("Race_box_no") + lHorNo.ToString());
            lHorNo = lHorNo + 1;
        }

        TexRace_box_selected_light = (Texture)Resources.Load("Race_box_selected_light");
        TexRace_cancel = (Texture)Resources.Load("Race_cancel");
        TexRace_cancel_light = (Texture)Resources.Load("Race_cancel_light");
        TexRace_music_light = (Texture)Resources.Load("Race_music_light");
        TexRace_music_OFF = (Texture)Resources.Load("Race_music_OFF");
        TexRace_music_ON = (Texture)Resources.Load("Race_music_ON");
        TexRace_pause = (Texture)Resources.Load("Race_pause");
        TexRace_play = (Texture)Resources.Load("Race_play");
        TexRace_play_pause_light = (Texture)Resources.Load("Race_play_pause_light");
        TexResult_back_light = (Texture)Resources.Load("Result_back_light");
        TexRace_last200m_light = (Texture)Resources.Load("Race_last200m_light");
        TexMM_BG = (Texture2D)Resources.Load("MM_BG");
        TexMM_Line = (Texture2D)Resources.Load("MM_Line");
        TexMM_Mine = (Texture2D)Resources.Load("MM_Mine");
        TexMM_OtherP = (Texture2D)Resources.Load("MM_OtherP");
        lHorNo = 1;
        // Both minimap arrays are filled from index 1 to Length-1, so slot 0 stays empty. The
        // number of assets loaded follows the array size set elsewhere in MainF.
        while (lHorNo < TexMM_Distance.Length)
        {
            TexMM_Distance[lHorNo] = (Texture2D)Resources.Load(("MM_Distance") + lHorNo.ToString());
            lHorNo = lHorNo + 1;
        }

        lHorNo = 1;
        while (lHorNo < TexMM_No.Length)
        {
            TexMM_No[lHorNo] = (Texture2D)Resources.Load(("MM_No") + lHorNo.ToString());
            lHorNo = lHorNo + 1;
        }
    }

    /// <summary>
    /// Sets four fixed origin points. All share x 17381.2 and y 32 and differ only in z.
    /// </summary>
    public new virtual void ShatinScr_Init()
    {
        lOrigin1.x = 17381.2f;
        lOrigin1.y = 32;
        lOrigin1.z = 55000;
        lOrigin2.x = 17381.2f;
        lOrigin2.y = 32;
        lOrigin2.z = 105000;
        lOrigin3.x = 17381.2f;
        lOrigin3.y = 32;
        lOrigin3.z = 55500;
        lOrigin4.x = 17381.2f;
        lOrigin4.y = 32;
        lOrigin4.z = 104500;
    }

    /// <summary>
    /// The only setup step here is texture loading. ShatinScr_Start calls it before anything else,
    /// so the HUD textures exist before the first draw.
    /// </summary>
    public new virtual void GUI_Init()
    {
        LoadPrivateTexture();
    }

    /// <summary>
    /// Resets the scene for a new race. It loads textures, positions the gate and calls
    /// RunF.InitRunVariable before clearing per-horse arrays. Those arrays are reset for all 14
    /// slots from 1 to 14, not just the racing horses. The method ends by setting gRacStatus to 4.
    /// </summary>
    public new virtual void ShatinScr_Start()
    {
        int lHorNo;
        int i;
        GUI_Init();
        SetGatePos();
        RunF.InitRunVariable();
        i = 1;
        while (i <= 14)
        {
            // Horses start spread along x at 200 + i*150, from 350 for slot 1 to 2300 for slot 14.
            // All start facing 180 degrees.
            lHorsePos[i] = new Vector3(200 + i * 150, 32, 0);
            lHorseRot[i] = new Vector3(0, 180, 0);
            lHorseCamRot[i] = new Vector3(0, 180, 0);
            lHorseLRRotY[i] = 0;
            lHorseLRRotZ[i] = 0;
            lHorseLRBoomMoveZ[i] = 0;
            lHorseLRBoomZ[i] = 0;
            lShadowCount[i] = 1;
            RunV.gRacRunImageStr[i] = string.Empty;
            RunV.gRacUserAction[i] = string.Empty;
            RunV.gRacUserActionPrev[i] = string.Empty;
            RunV.gRacUserActionClick[i] = string.Empty;
            RunV.gRacHorRunningAdditionAdj[i] = 0;
            RunV.gRacRunReduceTopPowerCur[i] = 0;
            RunV.gRacRunAddCoverTopPowerCur[i] = 0;
            RunV.gRacRunSortHor[i] = 0;
            RunV.gRacRunSortVer[i] = 0;
            i = i + 1;
        }

        // Both gate flags start from a random count based on Random.value times 300, plus 1. The
        // starting flag counts up and the control flag counts down.
        lGateStartingFlag = PubF.Int(UnityEngine.Random.value * 300) + 1;
        lGateStartingUp = true;
        lGateControlFlag = PubF.Int(UnityEngine.Random.value * 300) + 1;
        lGateControlUp = false;
        lGateDelateOK = false;
        RunV.gGateOpen = false;
        lGateColor = 0;
        lGateDelateCount = 0;
        lGateHide = false;
        lTakePhoto = false;
        lResultScreen = false;
        lExit = false;
        lPace = 0;
        SoundF.gGateOpenSound = false;
        SoundF.gSoundOpen = true;
        lHorNo = 1;
        // Hole and old-position counters are cleared only for horses actually racing, 1 to
        // gNoofRacingHorse.
        while (lHorNo <= RunV.gNoofRacingHorse)
        {
            lHorseHoleCur[lHorNo] = 0;
            lOldHorseHor[lHorNo] = 0;
            lHorNo = lHorNo + 1;
        }

        lRunCountDownFlag = 0;
        lRunCurCamMove = 0;
        lRunCamMove = 0;
        lRunCamRotY = 0;
        lScreenUpDownMove = 1;
        lScreenUpDown = 0;
        lLast400CamMove = 0;
        lCCOldStatus = 0;
        lCCStatus = 0;
        lRunViewerFocusHorse = 0;

        // Courses 1 and 3 share one camera pose and course 2 has its own. For any other gRacLand,
        // gMainCamPos and gMainCamRot keep their earlier values.
        if ((RunV.gRacLand == 1) || (RunV.gRacLand == 3))
        {
            RunV.gMainCamera = Camera.main;
            RunV.gMainCamPos = new Vector3(1019.725f, 5.005312f, -19.28081f);
            RunV.gMainCamRot = new Vector3(7.952269f, 250.5684f, 359.8602f);
        }
        else if (RunV.gRacLand == 2)
        {
            RunV.gMainCamera = Camera.main;
            RunV.gMainCamPos = new Vector3(180.3656f, 4.086757f, -72.03503f);
            RunV.gMainCamRot = new Vector3(19.241f, 300.1545f, 360.7122f);
        }

        Camera.main.transform.position = RunV.gMainCamPos;
        // Starting from identity and adding x, then y, then z to eulerAngles builds the stored
        // rotation in three separate writes. Each write reads back the angles left by the one
        // before it.
        Camera.main.transform.rotation = Quaternion.identity;
        Camera.main.transform.eulerAngles = new Vector3(Camera.main.transform.eulerAngles.x + RunV.gMainCamRot.x, Camera.main.transform.eulerAngles.y, Camera.main.transform.eulerAngles.z);
        Camera.main.transform.eulerAngles = new Vector3(Camera.main.transform.eulerAngles.x, Camera.main.transform.eulerAngles.y + RunV.gMainCamRot.y, Camera.main.transform.eulerAngles.z);
        Camera.main.transform.eulerAngles = new Vector3(Camera.main.transform.eulerAngles.x, Camera.main.transform.eulerAngles.y, Camera.main.transform.eulerAngles.z + RunV.gMainCamRot.z);
        Camera.main.fieldOfView = 30f;
        lControlHorseCamNo = 1;
        RunV.gRacHaveRunning = true;
        lTempAction = string.Empty;
        // RunV.gRacStatus 4 marks setup as finished. The camera follow code in ShatinScr_RenderAll
        // waits for a status above 5.
        RunV.gRacStatus = 4;
        if (RunV.gViewerMode > 0)
        {
            RunV.gRunTempInterval = 45;
        }
        else
        {
            RunV.gRunTempInterval = 45;
        }

        // The running sound starts at half volume with direction 1. These values are read by
        // SoundControl during rendering.
        lRunningSoundVolume = 0.5f;
        lRunningSoundUpDown = 1;
    }

    /// <summary>
    /// Runs on each render pass. CalHorsePos comes first so every horse's lHorsePos and lHorseRot
    /// are current before they are copied into transforms. Then come the camera, the screen bob and
    /// the gate. Nothing after CalHorsePos runs once lProgramClose is set.
    /// </summary>
    public new virtual void ShatinScr_RenderAll()
    {
        int lHorNo;
        lGetOnlineValue = true;
        CalHorsePos();
        if (!lProgramClose)
        {
            if (lGetOnlineValue)
            {
                if (lRunViewerFocusHorse == 0)
                {
                    // With no focus horse, the pointer is moved to y -1000 so it sits out of view
                    // without being destroyed.
                    lHorsePointer.transform.position = new Vector3(lHorsePointer.transform.position.x, -1000, lHorsePointer.transform.position.z);
                }

                lHorNo = 1;
                while (lHorNo <= RunV.gNoofRacingHorse)
                {
                    // gRacDistance*100 - 5000 is the point 5000 units before the finish. For 1200
                    // that is 120000 - 5000 = 115000. Past it, the shown position is corrected by
                    // RunF.CalDispHor. Before it, the run distance is used as-is.
                    if (RunV.gRacRunHor[lHorNo] >= RunV.gRacDistance * 100 - 5000)
                    {
                        RunV.gRacRunActualHor[lHorNo] = (float)RunV.gRacRunHor[lHorNo] - RunF.CalDispHor(lHorNo);
                    }
                    else
                    {
                        RunV.gRacRunActualHor[lHorNo] = (float)RunV.gRacRunHor[lHorNo];
                    }

                    // Course 2 keeps scene axes matching lHorsePos: x/100, y unchanged and z/100,
                    // with yaw taken from lHorseRot. For example (5000, 32, 12000) is placed at
                    // (50, 32, 120).
                    if (RunV.gRacLand == 2)
                    {
                        CalHVActualHorPosition(lHorNo, false, 0f, 0f, false, 0f, 0f);
                        gRunHorse[lHorNo].transform.position = new Vector3(lHorsePos[lHorNo].x / 100, lHorsePos[lHorNo].y, lHorsePos[lHorNo].z / 100);
                        gRunHorse[lHorNo].transform.rotation = Quaternion.identity;
                        gRunHorse[lHorNo].transform.eulerAngles = new Vector3(gRunHorse[lHorNo].transform.eulerAngles.x, gRunHorse[lHorNo].transform.eulerAngles.y + lHorseRot[lHorNo].y, gRunHorse[lHorNo].transform.eulerAngles.z);
                        // Shadows are drawn on every device except device 3, where they appear
                        // only at display level 3.
                        if ((PubF.gDevice != 3) || (PubF.gDisplayHML == 3))
                        {
                            Draw_HorseShadow(lHorNo);
                        }

                        // Foot holes are skipped on device 1, on device 2 in HD/SD mode 1, and on
                        // device 3 at display level 3. All other cases draw them.
                        if (PubF.gDevice == 1)
                        {
                        }
                        else if ((PubF.gDevice == 2) && (StartupF.gHDSD == 1))
                        {
                        }
                        else
                        {
                            if ((PubF.gDevice == 3) && (PubF.gDisplayHML == 3))
                            {
                            }
                            else
                            {
                                Draw_FootHole(lHorNo);
                            }
                        }

                        // The jockey gets exactly the same position and yaw as its horse, so the
                        // two move as one unit.
                        gRunJockey[lHorNo].transform.position = new Vector3(lHorsePos[lHorNo].x / 100, lHorsePos[lHorNo].y, lHorsePos[lHorNo].z / 100);
                        gRunJockey[lHorNo].transform.rotation = Quaternion.identity;
                        gRunJockey[lHorNo].transform.eulerAngles = new Vector3(gRunJockey[lHorNo].transform.eulerAngles.x, gRunJockey[lHorNo].transform.eulerAngles.y + lHorseRot[lHorNo].y, gRunJockey[lHorNo].transform.eulerAngles.z);
                    }
                    else
                    {
                        CalActualHorPosition(lHorNo, false, 0f, 0f, false, 0f, 0f);
                        // Other courses swap axes: scene x = z/100, y = y/100 and z = -x/100, with
                        // yaw reduced by 90 degrees. For example (5000, 3200, 12000) is placed at
                        // (120, 32, -50).
                        gRunHorse[lHorNo].transform.position = new Vector3(lHorsePos[lHorNo].z / 100, gRunHorse[lHorNo].transform.position.y, gRunHorse[lHorNo].transform.position.z);
                        gRunHorse[lHorNo].transform.position = new Vector3(gRunHorse[lHorNo].transform.position.x, lHorsePos[lHorNo].y / 100, gRunHorse[lHorNo].transform.position.z);
                        gRunHorse[lHorNo].transform.position = new Vector3(gRunHorse[lHorNo].transform.position.x, gRunHorse[lHorNo].transform.position.y, lHorsePos[lHorNo].x / -100);
                        gRunHorse[lHorNo].transform.rotation = Quaternion.identity;
                        gRunHorse[lHorNo].transform.eulerAngles = new Vector3(0, lHorseRot[lHorNo].y - 90, 0);
                        if ((PubF.gDevice != 3) || (PubF.gDisplayHML == 3))
                        {
                            Draw_HorseShadow(lHorNo);
                        }

                        if (PubF.gDevice == 1)
                        {
                        }
                        else if ((PubF.gDevice == 2) && (StartupF.gHDSD == 1))
                        {
                        }
                        else
                        {
                            if ((PubF.gDevice == 3) && (PubF.gDisplayHML == 3))
                            {
                            }
                            else
                            {
                                Draw_FootHole(lHorNo);
                            }
                        }

                        gRunJockey[lHorNo].transform.position = new Vector3(lHorsePos[lHorNo].z / 100, gRunJockey[lHorNo].transform.position.y, gRunJockey[lHorNo].transform.position.z);
                        gRunJockey[lHorNo].transform.position = new Vector3(gRunJockey[lHorNo].transform.position.x, lHorsePos[lHorNo].y / 100, gRunJockey[lHorNo].transform.position.z);
                        gRunJockey[lHorNo].transform.position = new Vector3(gRunJockey[lHorNo].transform.position.x, gRunJockey[lHorNo].transform.position.y, lHorsePos[lHorNo].x / -100);
                        gRunJockey[lHorNo].transform.rotation = Quaternion.identity;
                        gRunJockey[lHorNo].transform.eulerAngles = new Vector3(0, lHorseRot[lHorNo].y - 90, 0);
                    }

                    // The animation action is set before its speed, so the speed applies to the
                    // action chosen in this pass.
                    ChangeAnimationAction(lHorNo);
                    ChangeAnimationSpeed(lHorNo);
                    lHorNo = lHorNo + 1;
                }

                if (lRunViewerFocusHorse > 0)
                {
                    // The pointer copies the focused horse's pose, is tilted 90 degrees back on x,
                    // and is lowered 1.2 units.
                    lHorsePointer.transform.position = gRunHorse[lRunViewerFocusHorse].transform.position;
                    lHorsePointer.transform.rotation = gRunHorse[lRunViewerFocusHorse].transform.rotation;
                    lHorsePointer.transform.eulerAngles = new Vector3(lHorsePointer.transform.eulerAngles.x - 90, lHorsePointer.transform.eulerAngles.y, lHorsePointer.transform.eulerAngles.z);
                    lHorsePointer.transform.position = new Vector3(lHorsePointer.transform.position.x, lHorsePointer.transform.position.y - 1.2f, lHorsePointer.transform.position.z);
                }

                SoundControl();
            }

            if (RunV.gRacControlView)
            {
                // In control view the camera follows the user's horse once the race status passes
                // 5.
                lCCCurViewFrustum = 50;
                if (RunV.gRacStatus > 5)
                {
                    if (lControlHorseCamNo == 1)
                    {
                        // After the user's horse reaches gRacRoundDistance[4], lLast400CamMove
                        // grows by 200 per 1000 elapsed, up to 200. This pulls the camera back
                        // from -400 to -600. With 16 elapsed per call it gains 3.2 each time and
                        // needs about 63 calls. An overshoot is clamped on the next call.
                        if (RunV.gRacRunHor[RunV.gRacUserControlHorse] >= RunV.gRacRoundDistance[4])
                        {
                            if (lLast400CamMove > 200)
                            {
                                lLast400CamMove = 200;
                            }
                            else if (lLast400CamMove < 200)
                            {
                                lLast400CamMove = lLast400CamMove + 200 * RunV.gTimeElapsed * 0.001f;
                            }

                            SetCamfocusVector(lHorsePos[RunV.gRacUserControlHorse], lHorseCamRot[RunV.gRacUserControlHorse].y - 180 + lRunCamRotY, (-400 - lLast400CamMove + lRunCamPosX), 0);
                        }
                        else
                        {
                            SetCamfocusVector(lHorsePos[RunV.gRacUserControlHorse], lHorseCamRot[RunV.gRacUserControlHorse].y - 180 + lRunCamRotY, (-400 + lRunCamPosX), 0);
                        }
                    }
                    else
                    {
                        // Any other camera number uses a fixed extra offset of 512 instead of the
                        // last-400 pull-back.
                        SetCamfocusVector(lHorsePos[RunV.gRacUserControlHorse], lHorseCamRot[RunV.gRacUserControlHorse].y - 180 + lRunCamRotY, (-400 + lRunCamPosX + 512), 0);
                    }
                }

                // The screen bob runs only after the user's horse has moved. lScreenUpDown swings
                // between 0 and 5 at 20 per 1000 elapsed.
                if (RunV.gRacRunHor[RunV.gRacUserControlHorse] > 0)
                {
                    if (lScreenUpDownMove == 1)
                    {
                        lScreenUpDown = lScreenUpDown + 20 * RunV.gTimeElapsed * 0.001f;
                        if (lScreenUpDown > 5)
                        {
                            lScreenUpDown = 5;
                        }

                        // The value is clamped before this equality test, so it reaches the bound
                        // exactly and the direction flip can fire.
                        if (lScreenUpDown == 5)
                        {
                            lScreenUpDownMove = 2;
                        }
                    }
                    else if (lScreenUpDownMove == 2)
                    {
                        lScreenUpDown = lScreenUpDown - 20 * RunV.gTimeElapsed * 0.001f;
                        if (lScreenUpDown < 0)
                        {
                            lScreenUpDown = 0;
                        }

                        if (lScreenUpDown == 0)
                        {
                            lScreenUpDownMove = 1;
                        }
                    }
                    else
                    {
                        lScreenUpDown = 0;
                    }
                }
            }
            else
            {
                // Without control view, the viewer camera takes over after status 5. Course 2 uses
                // its own camera routine.
                if (RunV.gRacStatus > 5)
                {
                    if (RunV.gRacLand == 2)
                    {
                        getHVViewerCam();
                    }
                    else
                    {
                        getViewerCam();
                    }
                }
            }

            // Once lGateHide is set these checks stop, so the gate is destroyed only once. Each
            // course has a distance band where the gate is hidden 60000 (20000 on course 2) short
            // of gRacLastDistance[10]. Outside that band it is hidden at gRacLastDistance[4]. In
            // both cases the gate must be open and the leader must be past the threshold. A
            // gRacLand other than 1 to 3 never hides it.
            if (!lGateHide)
            {
                {
                    int _caseSwitch = RunV.gRacLand;
                    if (_caseSwitch == 1)
                    {
                        if ((RunV.gRacDistance >= 2000) && (RunV.gRacDistance <= 2400))
                        {
                            if (RunV.gGateOpen && (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacLastDistance[10] - 60000))
                            {
                                lGateHide = true;
                            }
                        }
                        else if (RunV.gGateOpen && (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacLastDistance[4]))
                        {
                            lGateHide = true;
                        }
                    }
                    else if (_caseSwitch == 2)
                    {
                        if ((RunV.gRacDistance >= 1650) && (RunV.gRacDistance <= 2400))
                        {
                            if (RunV.gGateOpen && (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacLastDistance[10] - 20000))
                            {
                                lGateHide = true;
                            }
                        }
                        else if (RunV.gGateOpen && (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacLastDistance[4]))
                        {
                            lGateHide = true;
                        }
                    }
                    else if (_caseSwitch == 3)
                    {
                        if ((RunV.gRacDistance >= 1650) && (RunV.gRacDistance <= 2000))
                        {
                            if (RunV.gGateOpen && (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacLastDistance[10] - 60000))
                            {
                                lGateHide = true;
                            }
                        }
                        else if (RunV.gGateOpen && (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacLastDistance[4]))
                        {
                            lGateHide = true;
                        }
                    }
                }

                if (lGateHide)
                {
                    // Destroy removes the gate object from the scene. Any later use of gGateObject
                    // will find it gone.
                    UnityEngine.Object.Destroy(gGateObject);
                }
            }
        }
    }
}
