public partial class MainF : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Handles one pass of pointer input: the first button under the pointer either acts (on
    /// release) or draws its highlight (on hover), and everything after it is skipped through
    /// isPress. The screen decides which buttons are live, checked in order: share in progress,
    /// error message, result screen, then the race view.
    /// </summary>
    public void MouseUp() {

        int lBoxNo;
        lBoxNo = default(int);

        UnityEngine.Event lEvent;
        lEvent = UnityEngine.Event.current;

        // The position is read from the current IMGUI event, so it is in GUI coordinates rather
        // than Input.mousePosition's bottom-left screen space.
        lPressPos.x = lEvent.mousePosition.x;
        lPressPos.y = lEvent.mousePosition.y;

        lButtonUp = false;

        // Only the left button's release counts as a press; every click test below also requires
        // lButtonUp.
        if (UnityEngine.Input.GetMouseButtonUp(0)) lButtonUp = true;
        else {
        // On devices 1 and 2 with no finger down, the position is moved to (-100, -100) so that no
        // hover test matches and no highlight is drawn for a finger that has lifted.
        if (PubF.gDevice == 1 || PubF.gDevice == 2) {
        if (UnityEngine.Input.touchCount == 0) {
        lPressPos.x = -100;
        lPressPos.y = -100;
        }
        }

        // Cleared whenever no release happened this pass; the string is a value that
        // PubF.isButtonUp is given alongside each button's name.
        PubF.gButUpLastStr = string.Empty;
        }

        // Reset each call; once any branch sets it, every later block is skipped, so one release
        // or hover is handled per call.
        isPress = false;

        // While a share is running (lShareStatus above zero), this empty branch swallows all input
        // for every screen.
        if (lShareStatus > 0) {
        } else if (RaceCard.gDisplayErrMsg) {
        if (!isPress) {
        // The error message blocks every other screen's buttons until it is dismissed; unlike the
        // result screen, this check ignores lPressHold.
        if (lButtonUp && PubF.isButtonUp(ButMessageQuit, lPressPos.x, lPressPos.y, "ButMessageQuit", RunV.gTimeElapsed)) {
        // A handled press sets lPressHold to 1000; the result screen ignores its buttons while it
        // is positive.
        lPressHold = 1000;
        RaceCard.gDisplayErrMsg = false;
        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
        isPress = true;
        }
        }
        } else if (lResultScreen) {
        if (!(lPressHold > 0)) {
        if (!isPress) {
        // With && binding tighter than ||, this reads as: the tutorial is off, or it is on at step
        // 5 or 11, the tutorial points where closing the result is allowed.
        if (StartupF.gShowHowToPlay == 0 || StartupF.gShowHowToPlay == 1 && (StartupF.gHowToPlayStep == 5 || StartupF.gHowToPlayStep == 11)) {
        if (lButtonUp && PubF.isButtonUp(ButCloseResult, lPressPos.x, lPressPos.y, "ButCloseResult", RunV.gTimeElapsed)) {
        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);

        // The top three finishers are stored against the chosen tip: 1 writes into the system tip
        // for the current tip line and saves prefs, 2 writes into the current user-input entry.
        if (RaceCard.gSelectTip == 1) {
        RaceCard.SaveResultToSysTipStr(StartupF.gSysTempTipNo[RaceCard.gCurTipLineNo], RunV.gRacNo, RunV.gRacRunResult[1], RunV.gRacRunResult[2], RunV.gRacRunResult[3], false);
        StartupF.PrefsSave();
        } else if (RaceCard.gSelectTip == 2) {
        RaceCard.SaveResultToUserInputStr(RaceCard.gCurUserInputNo, RunV.gRacNo, RunV.gRacRunResult[1], RunV.gRacRunResult[2], RunV.gRacRunResult[3], false);
        }

        // The sound setting is written to PlayerPrefs only if it differs from lDefStopSound,
        // avoiding a Save call when nothing changed.
        if (lDefStopSound != SoundF.gStopSound) {
        UnityEngine.PlayerPrefs.SetInt("StopSound", SoundF.gStopSound);

        UnityEngine.PlayerPrefs.Save();
        }

        // lBackLoading is what leaves the result screen once the results are stored.
        lBackLoading = true;
        lPressHold = 1000;
        isPress = true;
        } else if (PubF.isMouseOver(ButCloseResult, lPressPos.x, lPressPos.y)) {
        // The highlight is placed at fixed design coordinates (879, 2) through PubF.ARect, not at
        // the button's own rectangle.
        UnityEngine.GUI.DrawTexture(PubF.ARect(879, 2, TexResult_back_light.width, TexResult_back_light.height), TexResult_back_light, UnityEngine.ScaleMode.StretchToFill, true, 0);

        StartupF.DrawTagMouseOver((int)ButCloseResult.xMin, (int)ButCloseResult.yMin, "Back", "返回");

        isPress = true;
        }
        }

        // Share starts the chain in Result_Share: screenshot, sign-in, tips to the server, post.
        if (!isPress && lShareType == 1) {
        // Setting lShareStatus to 1 makes the top-level branch swallow input from the next call
        // until the share chain resets it.
        if (lButtonUp && PubF.isButtonUp(ButShareResult, lPressPos.x, lPressPos.y, "ButShareResult", RunV.gTimeElapsed)) {
        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
        lShareStatus = 1;
        lPressHold = 1000;
        isPress = true;
        } else if (PubF.isMouseOver(ButShareResult, lPressPos.x, lPressPos.y)) {
        UnityEngine.GUI.DrawTexture(ButShareResult, TexResult_share_light, UnityEngine.ScaleMode.StretchToFill, true, 0);
        isPress = true;
        }
        }

        if (!isPress) {
        // The tutorial is shown only during race number 0.
        if (RunV.gRacNo == 0 && StartupF.gShowHowToPlay == 1) {

        // At step 4 both Next and Close are live; at step 11 only Close is. Next moves to step 5,
        // and because it sets isPress the block below cannot also close the tutorial on the same
        // release.
        if (StartupF.gHowToPlayStep == 4 || StartupF.gHowToPlayStep == 11) {
        if (StartupF.gHowToPlayStep == 4 && lButtonUp && PubF.isButtonUp(ButHowToPlayNext, lPressPos.x, lPressPos.y, "ButHowToPlayNext", RunV.gTimeElapsed)) {
        StartupF.gHowToPlayStep = 5;
        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
        isPress = true;
        }

        if (lButtonUp && PubF.isButtonUp(ButHowToPlayClose, lPressPos.x, lPressPos.y, "ButHowToPlayClose", RunV.gTimeElapsed)) {
        // The tutorial texture is released before gShowHowToPlay is cleared, so the overlay is not
        // drawn again.
        StartupF.ClearHowToPlayTexture();
        StartupF.gShowHowToPlay = 0;
        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
        isPress = true;
        }
        }
        }
        }

        if (!isPress) {
        if (RunV.gRacNo == 0 && StartupF.gShowHowToPlay == 1) {

        // Step 5 has only a Close button; a release there ends the tutorial just as Close at step
        // 4 or 11 does.
        if (StartupF.gHowToPlayStep == 5 && lButtonUp && PubF.isButtonUp(ButHowToPlayClose, lPressPos.x, lPressPos.y, "ButHowToPlayClose", RunV.gTimeElapsed)) {
        StartupF.ClearHowToPlayTexture();
        StartupF.gShowHowToPlay = 0;
        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
        isPress = true;
        }
        }
        }
        }
        }
        } else {
        // Race view: the checks run in a fixed priority of horse boxes, sound, pause, last 200,
        // then close.
        if (!isPress) {
        // Horse boxes are clickable only once the last horse has started (the last running place;
        // scratched runners never start), and until the leader is 5000 past the last distance mark.
        if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[RunV.gNoofRacingHorse - RunV.gRacNoofScratch]] <= 0) && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] >= RunV.gRacLastDistance[1] + 5000)) {
        // The boxes are numbered by running place 1..gNoofRacingHorse, and gRacRunSortHor maps
        // each place to the horse in it.
        lBoxNo = 1;
        while (lBoxNo <= RunV.gNoofRacingHorse) {
        if (lButtonUp && PubF.isButtonUp(ButRace_box_no[lBoxNo], lPressPos.x, lPressPos.y, "Race_Box_no" + lBoxNo, RunV.gTimeElapsed)) {
        // Clicking the box of the horse already in focus sets focus to 0 (none). Otherwise focus
        // moves to the horse in that place, for example the horse now third.
        if (lRunViewerFocusHorse == RunV.gRacRunSortHor[lBoxNo]) lRunViewerFocusHorse = 0;
        else lRunViewerFocusHorse = RunV.gRacRunSortHor[lBoxNo];

        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
        lPressHold = 1000;
        isPress = true;
        // break stops the scan at the first box that is released or hovered, so boxes overlapping
        // further down the list never react.
        break;
        } else if (PubF.isMouseOver(ButRace_box_no[lBoxNo], lPressPos.x, lPressPos.y)) {
        DrawRaceBoxMouseOver(lBoxNo);
        isPress = true;
        break;
        }

        lBoxNo++;
        }
        }
        }

        if (!isPress) {
        if (lButtonUp && PubF.isButtonUp(ButSoundOnOff, lPressPos.x, lPressPos.y, "ButSoundOnOff", RunV.gTimeElapsed)) {
        // gStopSound is a 0/1 flag: 0 becomes 1 and every playing sound is stopped, and any other
        // value becomes 0.
        if (SoundF.gStopSound == 0) {
        SoundF.gStopSound = 1;

        SoundF.StopAllSound();
        } else {
        SoundF.gStopSound = 0;
        }

        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
        lPressHold = 1000;
        isPress = true;
        } else if (PubF.isMouseOver(ButSoundOnOff, lPressPos.x, lPressPos.y)) {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(ButSoundOnOff.xMin, ButSoundOnOff.yMin, PubF.AWidth(TexRace_music_light.width), PubF.AHeight(TexRace_music_light.height)), TexRace_music_light, UnityEngine.ScaleMode.StretchToFill, true, 0);

        isPress = true;
        }
        }

        if (!isPress) {
        if (lButtonUp && PubF.isButtonUp(ButPauseOnOff, lPressPos.x, lPressPos.y, "ButPauseOnOff", RunV.gTimeElapsed)) {
        // Pause is a plain toggle of lProgramPause.
        if (!lProgramPause) lProgramPause = true;
        else lProgramPause = false;

        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
        lPressHold = 1000;
        isPress = true;
        } else if (PubF.isMouseOver(ButPauseOnOff, lPressPos.x, lPressPos.y)) {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(ButPauseOnOff.xMin, ButPauseOnOff.yMin, PubF.AWidth(TexRace_play_pause_light.width), PubF.AHeight(TexRace_play_pause_light.height)), TexRace_play_pause_light, UnityEngine.ScaleMode.StretchToFill, true, 0);

        isPress = true;
        }
        }

        if (!isPress) {
        // Last 200 is one-way: the button only sets lLast200, and once it is set the button is
        // neither clickable nor highlighted.
        if (!lLast200) {
        // It is offered only while the leader has started (distance above 0) and has not yet
        // reached gRacLastDistance[2].
        if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <= 0) && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] >= RunV.gRacLastDistance[2])) {
        if (lButtonUp && PubF.isButtonUp(ButLast200, lPressPos.x, lPressPos.y, "ButLast200", RunV.gTimeElapsed)) {
        lLast200 = true;
        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
        lPressHold = 1000;
        isPress = true;
        } else if (PubF.isMouseOver(ButLast200, lPressPos.x, lPressPos.y)) {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(ButLast200.xMin, ButLast200.yMin, PubF.AWidth(TexRace_last200m_light.width), PubF.AHeight(TexRace_last200m_light.height)), TexRace_last200m_light, UnityEngine.ScaleMode.StretchToFill, true, 0);

        isPress = true;
        }
        }
        }
        }

        if (!isPress) {
        if (lButtonUp && PubF.isButtonUp(ButCloseOnOff, lPressPos.x, lPressPos.y, "ButCloseOnOff", RunV.gTimeElapsed)) {
        // Pause is cleared before lProgramClose is set, so a paused race does not stay paused
        // while it closes.
        lProgramPause = false;
        lProgramClose = true;
        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
        lPressHold = 1000;
        isPress = true;
        } else if (PubF.isMouseOver(ButCloseOnOff, lPressPos.x, lPressPos.y)) {
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(ButCloseOnOff.xMin, ButCloseOnOff.yMin, PubF.AWidth(TexRace_cancel_light.width), PubF.AHeight(TexRace_cancel_light.height)), TexRace_cancel_light, UnityEngine.ScaleMode.StretchToFill, true, 0);

        isPress = true;
        }
        }
        }

        // When nothing was released or hovered this pass, the pop-menu hover interval is reset to
        // 0.
        if (!isPress) StartupF.PopMenuMouseOverInterval = 0;
    }

    /// <summary>
    /// Draws the box highlight at the top-left of box x (a running place, not a horse number), with
    /// its size taken from the highlight texture through PubF.AWidth and AHeight.
    /// </summary>
    public void DrawRaceBoxMouseOver(int x) {

        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(ButRace_box_no[x].xMin, ButRace_box_no[x].yMin, PubF.AWidth(TexRace_box_light.width), PubF.AHeight(TexRace_box_light.height)), TexRace_box_light, UnityEngine.ScaleMode.StretchToFill, true, 0);
    }

    /// <summary>
    /// Maps a distance along the course plus a sideways offset to a world position and yaw on the
    /// course's straights and round sections. It also advances the per-horse lean, bump and
    /// yaw-wobble animation for lHorse. Distances here are in hundredths of a race unit, so the
    /// finish line is gRacDistance * 100.
    /// </summary>
    public void CalHVActualHorPosition(int lHorse, bool lCamOnly, float lHorseHor, float lHorseVer, bool lCalPosOnly, float lPosHor, float lPosVer) {

        float lRatio;
        lRatio = default(float);

        UnityEngine.Vector3 lPos;
        lPos = default(UnityEngine.Vector3);

        UnityEngine.Vector3 lRot;
        lRot = default(UnityEngine.Vector3);

        int lLRStatus;
        lLRStatus = default(int);

        float lActualHor;
        lActualHor = default(float);

        float lActualVer;
        lActualVer = default(float);

        int lCount;
        lCount = default(int);

        float lCurAngle;
        lCurAngle = default(float);

        float lAddAngle;
        lAddAngle = default(float);

        bool lStraightA;
        lStraightA = false;
        float lStraightAStart;
        lStraightAStart = default(float);

        bool lStraightB;
        lStraightB = false;
        float lStraightBStart;
        lStraightBStart = default(float);

        bool lStraightC;
        lStraightC = false;
        float lStraightCStart;
        lStraightCStart = default(float);

        bool lStraightD;
        lStraightD = false;
        float lStraightDStart;
        lStraightDStart = default(float);

        bool lRoundA;
        lRoundA = false;
        float lRoundAStart;
        lRoundAStart = default(float);

        bool lRoundB;
        lRoundB = false;
        float lRoundBStart;
        lRoundBStart = default(float);

        bool lRoundC;
        lRoundC = false;
        float lRoundCStart;
        lRoundCStart = default(float);

        bool lRoundD;
        lRoundD = false;
        float lRoundDStart;
        lRoundDStart = default(float);

        bool lRoundE;
        lRoundE = false;
        float lRoundEStart;
        lRoundEStart = default(float);

        bool lRoundF;
        lRoundF = false;
        float lRoundFStart;
        lRoundFStart = default(float);

        // lLRStatus is only ever 0 here, so the lean block further down always resets the lean.
        lLRStatus = 0;

        // The distance comes from one of three sources. Camera mode uses the given lHorseHor, with
        // the lateral offset taken from lHorse. Calc-pos mode uses lPosHor/lPosVer as given.
        // Otherwise both come from the race state for lHorse.
        if (lCamOnly) {
        lActualHor = lHorseHor;

        // For horse 0 the lateral offset is taken from the first runner whose gRacRunStandNo is 7.
        // If no runner matches, lActualVer stays 0 and the point lies on the base line.
        if (lHorse == 0) {
        lCount = 1;
        while (lCount <= RunV.gNoofRacingHorse) {
        if (RunV.gRacRunStandNo[lCount] == 7) {
        lActualVer = (float)RunV.gRacRunVer[lCount];
        break;
        }

        lCount++;
        }
        } else {
        lActualVer = (float)RunV.gRacRunVer[lHorse];
        }
        } 
        else if (lCalPosOnly) {
        lActualHor = lPosHor;
        lActualVer = lPosVer;
        } 
        else {
        // Until the horse is within 10 race units of the finish, its run distance less 215 is
        // used; from there on the stored actual distance is used. In a 1200 race the switch is at
        // (1200 - 10) * 100 = 119000.
        if (!(RunV.gRacRunHor[lHorse] >= (RunV.gRacDistance - 10) * 100)) {
        lActualHor = (float)(RunV.gRacRunHor[lHorse] - 215f);
        } else {
        lActualHor = RunV.gRacRunActualHor[lHorse];
        }

        lActualVer = (float)RunV.gRacRunVer[lHorse];
        }

        // Past the finish, the after-part thresholds are tested from the farthest down, so the
        // first one exceeded picks the section. Anything not beyond part 1 falls through to
        // straight B, which starts at the finish line.
        if (!(lActualHor <= RunV.gRacDistance * 100)) {
        if (!(lActualHor <= RunV.gRunHVAfterPartDistance[7])) {
        lStraightD = true;
        lStraightDStart = RunV.gRunHVAfterPartDistance[7];
        } else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[6])) {
        lRoundE = true;
        lRoundEStart = RunV.gRunHVAfterPartDistance[6];
        } else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[5])) {
        lRoundD = true;
        lRoundDStart = RunV.gRunHVAfterPartDistance[5];
        } else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[4])) {
        lStraightC = true;
        lStraightCStart = RunV.gRunHVAfterPartDistance[4];
        } else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[3])) {
        lRoundC = true;
        lRoundCStart = RunV.gRunHVAfterPartDistance[3];
        } else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[2])) {
        lRoundB = true;
        lRoundBStart = RunV.gRunHVAfterPartDistance[2];
        } else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[1])) {
        lRoundA = true;
        lRoundAStart = RunV.gRunHVAfterPartDistance[1];
        } else if (!(lActualHor <= RunV.gRacDistance * 100)) {
        lStraightB = true;
        lStraightBStart = RunV.gRacDistance * 100;
        }
        } else if (!(lActualHor < RunV.gRunHVPartDistance[14]) && !(lActualHor > RunV.gRacDistance * 100)) {
        lStraightA = true;
        lStraightAStart = RunV.gRunHVPartDistance[14];
        } else if (!(lActualHor < RunV.gRunHVPartDistance[13]) && !(lActualHor > RunV.gRunHVPartDistance[14])) {
        lRoundF = true;
        lRoundFStart = RunV.gRunHVPartDistance[13];
        } else if (!(lActualHor < RunV.gRunHVPartDistance[12]) && !(lActualHor > RunV.gRunHVPartDistance[13])) {
        lStraightD = true;
        lStraightDStart = RunV.gRunHVPartDistance[12];
        } else if (!(lActualHor < RunV.gRunHVPartDistance[11]) && !(lActualHor > RunV.gRunHVPartDistance[12])) {
        // A 1000 race starts on this stretch, so it is lerped from its own start point. The
        // fraction is the distance over the whole span to part 12, e.g. lActualHor 3000 of 6000 gives 0.5.
        if (RunV.gRacDistance == 1000) {
        lRatio = lActualHor / RunV.gRunHVPartDistance[12];
        lPos = UnityEngine.Vector3.Lerp(RunV.gRunHV1000Start, RunV.gRunHVRoundE_End, lRatio);
        lRot.y = RunV.gRunHVStraightD_Angle;
        } 
        else {
        lRoundE = true;
        lRoundEStart = RunV.gRunHVPartDistance[11];
        }
        } else if (!(lActualHor < RunV.gRunHVPartDistance[10]) && !(lActualHor > RunV.gRunHVPartDistance[11])) {
        if (RunV.gRacDistance == 1000) {
        lRatio = lActualHor / RunV.gRunHVPartDistance[12];
        lPos = UnityEngine.Vector3.Lerp(RunV.gRunHV1000Start, RunV.gRunHVRoundE_End, lRatio);
        lRot.y = RunV.gRunHVStraightD_Angle;
        } 
        else {
        lRoundD = true;
        lRoundDStart = RunV.gRunHVPartDistance[10];
        }
        } else if (!(lActualHor < RunV.gRunHVPartDistance[9]) && !(lActualHor > RunV.gRunHVPartDistance[10])) {
        lStraightC = true;
        lStraightCStart = RunV.gRunHVPartDistance[9];
        } else if (!(lActualHor < RunV.gRunHVPartDistance[8]) && !(lActualHor > RunV.gRunHVPartDistance[9])) {
        // A 1200 race starts on this stretch, so it is lerped from the 1200 start to the end of
        // round C by distance over part 9. A 1200 race is not sent into round C here.
        if (RunV.gRacDistance == 1200) {
        lRatio = lActualHor / RunV.gRunHVPartDistance[9];
        lPos = UnityEngine.Vector3.Lerp(RunV.gRunHV1200Start, RunV.gRunHVRoundC_End, lRatio);
        lRot.y = RunV.gRunHVStraightC_Angle;
        } 
        else {
        lRoundC = true;
        lRoundCStart = RunV.gRunHVPartDistance[8];
        }
        } else if (!(lActualHor < RunV.gRunHVPartDistance[7]) && !(lActualHor > RunV.gRunHVPartDistance[8])) {
        lRoundB = true;
        lRoundBStart = RunV.gRunHVPartDistance[7];
        } else if (!(lActualHor < RunV.gRunHVPartDistance[6]) && !(lActualHor > RunV.gRunHVPartDistance[7])) {
        lRoundA = true;
        lRoundAStart = RunV.gRunHVPartDistance[6];
        } else if (!(lActualHor < RunV.gRunHVPartDistance[5]) && !(lActualHor > RunV.gRunHVPartDistance[6])) {
        lStraightB = true;
        lStraightBStart = RunV.gRunHVPartDistance[5];
        } else if (!(lActualHor < RunV.gRunHVPartDistance[4]) && !(lActualHor > RunV.gRunHVPartDistance[5])) {
        lStraightA = true;
        lStraightAStart = RunV.gRunHVPartDistance[4];
        } else if (!(lActualHor < RunV.gRunHVPartDistance[3]) && !(lActualHor > RunV.gRunHVPartDistance[4])) {
        // Likewise, an 1800 race begins here and is lerped from its start point to the end of
        // round F, with the fraction taken against part 4.
        if (RunV.gRacDistance == 1800) {
        lRatio = lActualHor / RunV.gRunHVPartDistance[4];
        lPos = UnityEngine.Vector3.Lerp(RunV.gRunHV1800Start, RunV.gRunHVRoundF_End, lRatio);
        lRot.y = RunV.gRunHVStraightA_Angle;
        } 
        else {
        lRoundF = true;
        lRoundFStart = RunV.gRunHVPartDistance[3];
        }
        } else if (!(lActualHor < RunV.gRunHVPartDistance[2]) && !(lActualHor > RunV.gRunHVPartDistance[3])) {
        lStraightD = true;
        lStraightDStart = RunV.gRunHVPartDistance[2];
        } else if (!(lActualHor < RunV.gRunHVPartDistance[1]) && !(lActualHor > RunV.gRunHVPartDistance[2])) {
        // The first stretch is always lerped from the 2400 start. A distance below part 1 matches
        // no range, leaves every flag false, and keeps lPos at the zero vector with yaw 0.
        lRatio = lActualHor / RunV.gRunHVPartDistance[2];
        lPos = UnityEngine.Vector3.Lerp(RunV.gRunHV2400Start, RunV.gRunHVRoundE_End, lRatio);
        lRot.y = RunV.gRunHVStraightD_Angle;
        }

        // Straights are linear lerps from the section start, e.g. 50 units into a 200-long
        // straight gives lRatio = 0.25. No clamp is applied, so a distance past the section's length
        // extrapolates beyond its end point.
        if (lStraightA) {
        lRatio = (lActualHor - lStraightAStart) / RunV.gRunHVStraightA_Length;
        lPos = UnityEngine.Vector3.Lerp(RunV.gRunHVRoundF_End, RunV.gRunHVDist, lRatio);
        lRot.y = RunV.gRunHVStraightA_Angle;
        } else if (lStraightB) {
        lRatio = (lActualHor - lStraightBStart) / RunV.gRunHVStraightB_Length;
        lPos = UnityEngine.Vector3.Lerp(RunV.gRunHVDist, RunV.gRunHVRoundA_Start, lRatio);
        lRot.y = RunV.gRunHVStraightB_Angle;
        } else if (lStraightC) {
        lRatio = (lActualHor - lStraightCStart) / RunV.gRunHVStraightC_Length;
        lPos = UnityEngine.Vector3.Lerp(RunV.gRunHVRoundC_End, RunV.gRunHVRoundD_Start, lRatio);
        lRot.y = RunV.gRunHVStraightC_Angle;
        } else if (lStraightD) {
        lRatio = (lActualHor - lStraightDStart) / RunV.gRunHVStraightD_Length;
        lPos = UnityEngine.Vector3.Lerp(RunV.gRunHVRoundE_End, RunV.gRunHVRoundF_Start, lRatio);
        lRot.y = RunV.gRunHVStraightD_Angle;
        } else if (lRoundA) {
        // On a round, the angle turned grows linearly with distance: halfway through round A adds
        // 28 * 0.5 = 14 degrees, so lCurAngle becomes 161 + 14 = 175.
        lAddAngle = (lActualHor - lRoundAStart) / RunV.gRunHVRoundA_Length * 28;
        lCurAngle = 161 + lAddAngle;
        // The point sits on the circle around the section's origin, at origin minus radius times
        // (sin, cos) of lCurAngle + 90. Degrees are converted with gPI / 180.
        lPos.x = RunV.gRunHVRoundA_Origin.x - RunV.gRunHVRoundA_Radius * UnityEngine.Mathf.Sin((lCurAngle + 90) / 180f * RunV.gPI);
        lPos.z = RunV.gRunHVRoundA_Origin.z - RunV.gRunHVRoundA_Radius * UnityEngine.Mathf.Cos((lCurAngle + 90) / 180f * RunV.gPI);
        // The yaw turns by the same lAddAngle as the position, so the horse stays tangent to the
        // curve.
        lRot.y = 160.852F + lAddAngle;
        } else if (lRoundB) {
        lAddAngle = (lActualHor - lRoundBStart) / RunV.gRunHVRoundB_Length * 47;
        lCurAngle = 187 + lAddAngle;
        lPos.x = RunV.gRunHVRoundB_Origin.x - RunV.gRunHVRoundB_Radius * UnityEngine.Mathf.Sin((lCurAngle + 90) / 180f * RunV.gPI);
        lPos.z = RunV.gRunHVRoundB_Origin.z - RunV.gRunHVRoundB_Radius * UnityEngine.Mathf.Cos((lCurAngle + 90) / 180f * RunV.gPI);
        lRot.y = 188.852F + lAddAngle;
        } else if (lRoundC) {
        lAddAngle = (lActualHor - lRoundCStart) / RunV.gRunHVRoundC_Length * 56;
        lCurAngle = 236 + lAddAngle;
        lPos.x = RunV.gRunHVRoundC_Origin.x - RunV.gRunHVRoundC_Radius * UnityEngine.Mathf.Sin((lCurAngle + 90) / 180f * RunV.gPI);
        lPos.z = RunV.gRunHVRoundC_Origin.z - RunV.gRunHVRoundC_Radius * UnityEngine.Mathf.Cos((lCurAngle + 90) / 180f * RunV.gPI);
        lRot.y = 235.852F + lAddAngle;
        } else if (lRoundD) {
        lAddAngle = (lActualHor - lRoundDStart) / RunV.gRunHVRoundD_Length * 26;
        lCurAngle = 292 + lAddAngle;
        lPos.x = RunV.gRunHVRoundD_Origin.x - RunV.gRunHVRoundD_Radius * UnityEngine.Mathf.Sin((lCurAngle + 90) / 180f * RunV.gPI);
        lPos.z = RunV.gRunHVRoundD_Origin.z - RunV.gRunHVRoundD_Radius * UnityEngine.Mathf.Cos((lCurAngle + 90) / 180f * RunV.gPI);
        lRot.y = 293.834F + lAddAngle;
        } else if (lRoundE) {
        lAddAngle = (lActualHor - lRoundEStart) / RunV.gRunHVRoundE_Length * 39;
        lCurAngle = 321 + lAddAngle;
        lPos.x = RunV.gRunHVRoundE_Origin.x - RunV.gRunHVRoundE_Radius * UnityEngine.Mathf.Sin((lCurAngle + 90) / 180f * RunV.gPI);
        lPos.z = RunV.gRunHVRoundE_Origin.z - RunV.gRunHVRoundE_Radius * UnityEngine.Mathf.Cos((lCurAngle + 90) / 180f * RunV.gPI);
        lRot.y = 319.834F + lAddAngle;
        } else if (lRoundF) {
        // Round F turns through 160 degrees in total. For example, halfway through it adds 80
        // degrees to the straight D heading.
        lAddAngle = (lActualHor - lRoundFStart) / RunV.gRunHVRoundF_Length * 160;
        lCurAngle = 2 + lAddAngle;
        lPos.x = RunV.gRunHVRoundF_Origin.x - RunV.gRunHVRoundF_Radius * UnityEngine.Mathf.Sin((lCurAngle + 90) / 180f * RunV.gPI);
        lPos.z = RunV.gRunHVRoundF_Origin.z - RunV.gRunHVRoundF_Radius * UnityEngine.Mathf.Cos((lCurAngle + 90) / 180f * RunV.gPI);
        lRot.y = RunV.gRunHVStraightD_Angle + lAddAngle;
        }

        // Height is looked up from the distance alone, so the lateral offset does not change it.
        lPos.y = RunF.CalHVActualUpDown(lActualHor);

        // A positive lateral offset shifts the point sideways along the direction at yaw + 90. A
        // zero or negative one leaves it on the base line.
        if (!(lActualVer <= 0)) {
        lPos.x = lPos.x - lActualVer * UnityEngine.Mathf.Sin((lRot.y + 90) / 180f * RunV.gPI);
        lPos.z = lPos.z - lActualVer * UnityEngine.Mathf.Cos((lRot.y + 90) / 180f * RunV.gPI);
        }

        // Calc-pos mode writes only the camera look-at target. The lean, bump and wobble updates
        // below still run for lHorse in every mode.
        if (lCalPosOnly) {
        lCCNewLookAt.x = lPos.x;
        lCCNewLookAt.y = lPos.y;
        lCCNewLookAt.z = lPos.z;
        } 
        else {
        lHorsePos[lHorse].x = lPos.x;
        lHorsePos[lHorse].y = lPos.y;
        lHorsePos[lHorse].z = lPos.z;

        lHorseRot[lHorse].y = lRot.y;

        // The camera rotation is copied here, before the bump roll and yaw wobble are added below,
        // so the camera does not shake with them.
        lHorseCamRot[lHorse].x = lHorseRot[lHorse].x;
        lHorseCamRot[lHorse].y = lHorseRot[lHorse].y;
        lHorseCamRot[lHorse].z = lHorseRot[lHorse].z;
        }

        // lLRStatus is set to 0 above and never changed, so this always takes the else branch and zeroes
        // the lean.
        if (lLRStatus == 1) {
        if (!(lHorseLRRotZ[lHorse] >= 4)) {
        lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse] + 10 * RunV.gTimeElapsed * 0.001f;

        if (!(lHorseLRRotZ[lHorse] <= 4)) lHorseLRRotZ[lHorse] = 4;
        }
        } else if (lLRStatus == 2) {
        if (!(lHorseLRRotZ[lHorse] <= 0)) {
        lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse] - 10 * RunV.gTimeElapsed * 0.001f;

        if (!(lHorseLRRotZ[lHorse] >= 0)) lHorseLRRotZ[lHorse] = 0;
        }
        } else {
        lHorseLRRotZ[lHorse] = 0;
        }

        // A bump swings the roll out at 40 units per second (gTimeElapsed is in ms). At 16 ms per
        // frame that is 0.64 per frame, so the roll reaches the limit of 1 in two frames and then
        // swings back to 0. Each half-swing uses up one count, so a full swing costs 2. Left bumps
        // take precedence over right ones.
        if (RunV.gRacRunLeftBoom[lHorse] > 0) {
        if (lHorseLRBoomMoveZ[lHorse] == 0) {
        lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] + 40 * RunV.gTimeElapsed * 0.001f;

        if (!(lHorseLRBoomZ[lHorse] <= 1)) {
        lHorseLRBoomZ[lHorse] = 1;
        lHorseLRBoomMoveZ[lHorse] = 1;
        RunV.gRacRunLeftBoom[lHorse] = RunV.gRacRunLeftBoom[lHorse] - 1;
        }
        } else if (lHorseLRBoomMoveZ[lHorse] == 1) {
        lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] - 40 * RunV.gTimeElapsed * 0.001f;

        if (!(lHorseLRBoomZ[lHorse] >= 0)) {
        lHorseLRBoomZ[lHorse] = 0;
        lHorseLRBoomMoveZ[lHorse] = 0;
        RunV.gRacRunLeftBoom[lHorse] = RunV.gRacRunLeftBoom[lHorse] - 1;
        }
        }
        } else if (RunV.gRacRunRightBoom[lHorse] > 0) {
        // A right bump mirrors the left one, swinging out to -1 and back to 0.
        if (lHorseLRBoomMoveZ[lHorse] == 0) {
        lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] - 40 * RunV.gTimeElapsed * 0.001f;

        if (!(lHorseLRBoomZ[lHorse] >= -1)) {
        lHorseLRBoomZ[lHorse] = -1;
        lHorseLRBoomMoveZ[lHorse] = 1;
        RunV.gRacRunRightBoom[lHorse] = RunV.gRacRunRightBoom[lHorse] - 1;
        }
        } else if (lHorseLRBoomMoveZ[lHorse] == 1) {
        lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] + 40 * RunV.gTimeElapsed * 0.001f;

        if (!(lHorseLRBoomZ[lHorse] <= 0)) {
        lHorseLRBoomZ[lHorse] = 0;
        lHorseLRBoomMoveZ[lHorse] = 0;
        RunV.gRacRunRightBoom[lHorse] = RunV.gRacRunRightBoom[lHorse] - 1;
        }
        }
        } else {
        // With no bump pending, the roll snaps to 0; lHorseLRBoomMoveZ is left as it is.
        lHorseLRBoomZ[lHorse] = 0;
        }

        // The final roll is the lean plus the bump.
        lHorseRot[lHorse].z = lHorseLRRotZ[lHorse] + lHorseLRBoomZ[lHorse];

        // When the lateral offset rises since the last call, a yaw wobble builds at 20 degrees per
        // second, capped at 2 (0.32 degrees per 16 ms frame). When it falls, the wobble builds
        // toward -2.
        if (!(RunV.gRacRunTempVer[lHorse] <= RunV.gRacRunVer[lHorse])) {
        lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] + 20 * RunV.gTimeElapsed * 0.001f;

        if (!(lHorseLRRotY[lHorse] <= 2)) lHorseLRRotY[lHorse] = 2;
        RunV.gRacRunTempVer[lHorse] = (float)RunV.gRacRunVer[lHorse];
        } else if (!(RunV.gRacRunTempVer[lHorse] >= RunV.gRacRunVer[lHorse])) {
        lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] - 20 * RunV.gTimeElapsed * 0.001f;

        if (!(lHorseLRRotY[lHorse] >= -2)) lHorseLRRotY[lHorse] = -2;
        RunV.gRacRunTempVer[lHorse] = (float)RunV.gRacRunVer[lHorse];
        } else if (RunV.gRacRunTempHor[lHorse] != RunV.gRacRunHor[lHorse]) {
        if (!(lHorseLRRotY[lHorse] <= 0)) {
        lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] - 20 * RunV.gTimeElapsed * 0.001f;

        if (!(lHorseLRRotY[lHorse] >= 0)) lHorseLRRotY[lHorse] = 0;
        } else if (!(lHorseLRRotY[lHorse] >= 0)) {
        lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] + 20 * RunV.gTimeElapsed * 0.001f;

        if (!(lHorseLRRotY[lHorse] <= 0)) lHorseLRRotY[lHorse] = 0;
        }

        RunV.gRacRunTempHor[lHorse] = (float)RunV.gRacRunHor[lHorse];
        }

        // The wobble is added on top of the course yaw set above, so the yaw stored for the horse
        // includes it while the camera's copy does not.
        lHorseRot[lHorse].y = lHorseRot[lHorse].y + lHorseLRRotY[lHorse];
    }
}
