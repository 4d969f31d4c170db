/*
 * Handles one pass of pointer input for the race card screens. It reads the current GUI event
 * position, decides whether the left button was released this frame, and then walks a long
 * priority list of controls for whichever screen gRaceCardScreen selects. A claim flag, isPress,
 * starts false and is set by the first control that either takes a release or is hovered, so every
 * later check in the same pass is skipped. Hovering paints a highlight texture and often a
 * bilingual tag, while releases change shared state such as the screen code, tutorial step, tip
 * source, Facebook and friend status, and then play the select sound. When nothing claims the
 * pass, the two mouse-over timers are reset.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Prime31;
public partial class RaceCard : MonoBehaviour
{
    
    /// <summary>
    /// Reads Event.current and draws with GUI.DrawTexture, both of which Unity supports while OnGUI
    /// runs, so this has to be called from the GUI pass of a frame. The branches are tested in this
    /// order: the error message box, then screen 1, 2, 4, 5 or 10, 6 and 9. Any other
    /// gRaceCardScreen value, such as 3 or 7, only reaches the final timer reset at the bottom.
    /// </summary>
    public virtual void  MouseUp ()
    {
        // One loop counter is shared by every list scan below. Each scan sets it back to 1 before
        // starting, so slot 0 of every button array is never read by this method.
        int i = 0;
        Event l_ev= Event.current;
        // The position is copied into the lPressPos field rather than into a local, so it stays on
        // the object after this pass. Every click test and hover test below reads these two
        // coordinates, and nothing else here reads the event.
        lPressPos.x = l_ev.mousePosition.x;
        lPressPos.y = l_ev.mousePosition.y;
        // lButtonUp gates every action below. Hover highlights still run when it is false, but no
        // state changes unless the left button was released in this frame, because each click test
        // is joined to it with &&.
        lButtonUp = false;
        // Input.GetMouseButtonUp(0) is true only in the frame the left button goes up, so each
        // release is seen by exactly one pass of this method per frame.
        if ((Input.GetMouseButtonUp(0))) {
            lButtonUp = true;
        }
        else {
            // On device types 1 and 2, when the button is not held, the position is moved to
            // (-100, -100), outside every rectangle tested below, so no hover highlight or tag is
            // drawn. On other device values the real pointer position is kept and hovering still
            // highlights.
            if (((PubF.gDevice == 1) || (PubF.gDevice == 2))) {
                if (!Input.GetMouseButton(0)) {
                    lPressPos.x = - 100;
                    lPressPos.y = - 100;
                }
            }
            // PubF.gButUpLastStr is emptied on every pass that has no release in this frame,
            // including passes where the button is still held down.
            PubF.gButUpLastStr = String.Empty;
        }
        // Reset at the start of each pass. From here on, true means some control has already taken
        // this pass, by release or by hover, and almost every later block tests it before doing
        // anything.
        isPress = false;
        // While an error message is up, the message box quit button is the only control tested, so
        // every screen below ignores input until the message is dismissed. Any code that sets
        // gDisplayErrMsg therefore takes effect from the next pass.
        if (gDisplayErrMsg) {
            if ((!isPress && lButtonUp && PubF.isButtonUp(ButMessageQuit, lPressPos.x, lPressPos.y, "ButMessageQuit", RunV.gTimeElapsed))) {
                lPressHold = 1000;
                gDisplayErrMsg = false;
                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                isPress = true;
            }
        }
        else {
            // Screen 1 is the card itself. Its controls are tested in a fixed order: tutorial
            // buttons, then the toolbar from Race to Back, then any open popup list, then the
            // entry grid, and last the three case buttons. The first one that claims the pass
            // wins, so a control tested earlier always takes precedence over a later one at the
            // same position.
            if ((gRaceCardScreen == 1)) {
                // The how-to-play overlay only applies to race number 0. While it is shown
                // (gShowHowToPlay 1), most toolbar, popup and grid controls below require
                // gShowHowToPlay 0 and stay inactive.
                if (((!isPress) && (RunV.gRacNo == 0) && (StartupF.gShowHowToPlay == 1))) {
                    // Next is offered only at tutorial steps 2, 6, 7, 8 and 9. At other steps the
                    // Next button is not tested by this method at all.
                    if (((StartupF.gHowToPlayStep == 2) || (StartupF.gHowToPlayStep == 6) || (StartupF.gHowToPlayStep == 7) || (StartupF.gHowToPlayStep == 8) || (StartupF.gHowToPlayStep == 9))) {
                        if ((lButtonUp && PubF.isButtonUp(ButHowToPlayNext, lPressPos.x, lPressPos.y, "ButHowToPlayNext", RunV.gTimeElapsed))) {
                            // Each Next press moves exactly one step: 2 goes to 3, 6 to 7, 7 to 8,
                            // 8 to 9 and 9 to 10. The steps from 6 to 8 also write a fixed value
                            // into race 0, entry 1 of the ability, condition or running method
                            // table before the next step begins.
                            if ((StartupF.gHowToPlayStep == 2)) {
                                StartupF.gHowToPlayStep = 3;
                            }
                            else {
                                if ((StartupF.gHowToPlayStep == 6)) {
                                    StartupF.gHowToPlayStep = 7;
                                    StartupF.gSRunAbility[0, 1] = 70;
                                }
                                else {
                                    if ((StartupF.gHowToPlayStep == 7)) {
                                        StartupF.gHowToPlayStep = 8;
                                        StartupF.gSRunCondition[0, 1] = 43;
                                    }
                                    else {
                                        if ((StartupF.gHowToPlayStep == 8)) {
                                            StartupF.gHowToPlayStep = 9;
                                            StartupF.gSRunRunningMethod[0, 1] = 4;
                                        }
                                        else {
                                            if ((StartupF.gHowToPlayStep == 9)) {
                                                StartupF.gHowToPlayStep = 10;
                                            }
                                        }
                                    }
                                }
                            }
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                            isPress = true;
                        }
                    }
                    // Close is tested at every tutorial step, but only when Next has not already
                    // claimed this pass. It releases the tutorial textures before gShowHowToPlay
                    // is set to 0, which re-enables the toolbar and grid from the next test
                    // onward.
                    if ((!isPress && lButtonUp && PubF.isButtonUp(ButHowToPlayClose, lPressPos.x, lPressPos.y, "ButHowToPlayClose", RunV.gTimeElapsed))) {
                        StartupF.ClearHowToPlayTexture();
                        StartupF.gShowHowToPlay = 0;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                        isPress = true;
                    }
                }
                // Opens the race list on screen 2. It is not offered for race 0 or while the
                // tutorial is shown, and with no release the same rectangle gives a hover
                // highlight instead.
                if (((!isPress) && (RunV.gRacNo != 0) && (StartupF.gShowHowToPlay == 0))) {
                    if ((lButtonUp && PubF.isButtonUp(ButSelectRace, lPressPos.x, lPressPos.y, "SelectRace", RunV.gTimeElapsed))) {
                        gRaceCardScreen = 2;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                        isPress = true;
                    }
                    else {
                        if (PubF.isMouseOver(ButSelectRace, lPressPos.x, lPressPos.y)) {
                            // On gRacLand 3 the Dirt variant of the Race highlight is drawn,
                            // otherwise the plain one; both use the same position in the top
                            // toolbar.
                            if ((RunV.gRacLand == 3)) {
                                GUI.DrawTexture(PubF.ARect(496, 2, Texrace_light_Dirt.width, Texrace_light_Dirt.height), Texrace_light_Dirt, ScaleMode.StretchToFill, true, 0f);
                            }
                            else {
                                GUI.DrawTexture(PubF.ARect(496, 2, Texrace_light.width, Texrace_light.height), Texrace_light, ScaleMode.StretchToFill, true, 0f);
                            }
                            StartupF.DrawTagMouseOver(((int)(ButSelectRace.xMin)), ((int)(ButSelectRace.yMin)), "Race", "場次");
                            isPress = true;
                        }
                    }
                }
                // Help is offered on any race but not during the tutorial. It opens screen 4 and
                // sets lHelpNo to 0 so that the help menu, not a page, is shown first.
                if (((!isPress) && (StartupF.gShowHowToPlay == 0))) {
                    if ((lButtonUp && PubF.isButtonUp(ButHelp, lPressPos.x, lPressPos.y, "Help", RunV.gTimeElapsed))) {
                        gRaceCardScreen = 4;
                        lHelpNo = 0;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                        isPress = true;
                    }
                    else {
                        if (PubF.isMouseOver(ButHelp, lPressPos.x, lPressPos.y)) {
                            GUI.DrawTexture(PubF.ARect(421, 2, Texhelp_light.width, Texhelp_light.height), Texhelp_light, ScaleMode.StretchToFill, true, 0f);
                            StartupF.DrawTagMouseOver(((int)(ButHelp.xMin)), ((int)(ButHelp.yMin)), "Help", "說明");
                            isPress = true;
                        }
                    }
                }
                // The tip source button needs a non-zero race and a loaded default tip. With undo
                // history it goes through the save prompt on screen 5 with follow-up code 5; with
                // none it goes straight to the source picker on screen 6.
                if ((!isPress && (RunV.gRacNo != 0) && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    if ((lButtonUp && PubF.isButtonUp(ButDefaultTips, lPressPos.x, lPressPos.y, "DefaultTips", RunV.gTimeElapsed))) {
                        if (((lUndoIndex > 0) && (RunV.gRacNo != 0))) {
                            lAfterConfirmSaveAction = 5;
                            gRaceCardScreen = 5;
                        }
                        else {
                            gRaceCardScreen = 6;
                        }
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                        isPress = true;
                    }
                    else {
                        if (PubF.isMouseOver(ButDefaultTips, lPressPos.x, lPressPos.y)) {
                            // The hover icon follows the current tip source: 1 today's tips, 2
                            // user parameters, 3 Facebook, 4 friend, the same four sources as the
                            // ButSelectTip tabs on screen 6. Any other gSelectTip value draws
                            // nothing but still claims the pass.
                            if ((gSelectTip == 1)) {
                                GUI.DrawTexture(PubF.ARect(347, 2, Textips_light.width, Textips_light.height), Textips_light, ScaleMode.StretchToFill, true, 0f);
                                StartupF.DrawTagMouseOver(((int)(ButDefaultTips.xMin)), ((int)(ButDefaultTips.yMin)), "Today Tips", "是日提供");
                            }
                            else {
                                if ((gSelectTip == 2)) {
                                    GUI.DrawTexture(PubF.ARect(347, 2, TexTP_file_light.width, TexTP_file_light.height), TexTP_file_light, ScaleMode.StretchToFill, true, 0f);
                                    StartupF.DrawTagMouseOver(((int)(ButDefaultTips.xMin)), ((int)(ButDefaultTips.yMin)), "Your Parameters", "用家自定");
                                }
                                else {
                                    if ((gSelectTip == 3)) {
                                        GUI.DrawTexture(PubF.ARect(347, 2, TexTP_facebook_light.width, TexTP_facebook_light.height), TexTP_facebook_light, ScaleMode.StretchToFill, true, 0f);
                                        StartupF.DrawTagMouseOver(((int)(ButDefaultTips.xMin)), ((int)(ButDefaultTips.yMin)), "Facebook", "Facebook");
                                    }
                                    else {
                                        if ((gSelectTip == 4)) {
                                            GUI.DrawTexture(PubF.ARect(347, 2, TexTP_data_light.width, TexTP_data_light.height), TexTP_data_light, ScaleMode.StretchToFill, true, 0f);
                                            StartupF.DrawTagMouseOver(((int)(ButDefaultTips.xMin)), ((int)(ButDefaultTips.yMin)), "Friend", "朋友");
                                        }
                                    }
                                }
                            }
                            isPress = true;
                        }
                    }
                }
                // Save is offered when lSaveButton is set on a non-zero race with a loaded default
                // tip, and opens the save prompt with follow-up code 0. The follow-up codes set
                // before screen 5 in this method are 0 Save, 1 Back, 2 Run, 3 race switch and 5
                // tip source.
                if ((!isPress && (RunV.gRacNo != 0) && lSaveButton && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    if ((lButtonUp && PubF.isButtonUp(ButSave, lPressPos.x, lPressPos.y, "ButSave", RunV.gTimeElapsed))) {
                        lAfterConfirmSaveAction = 0;
                        gRaceCardScreen = 5;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                        isPress = true;
                    }
                    else {
                        if (PubF.isMouseOver(ButSave, lPressPos.x, lPressPos.y)) {
                            GUI.DrawTexture(PubF.ARect(576, 2, Texsave_light.width, Texsave_light.height), Texsave_light, ScaleMode.StretchToFill, true, 0f);
                            StartupF.DrawTagMouseOver(((int)(ButSave.xMin)), ((int)(ButSave.yMin)), "Save", "儲存");
                            isPress = true;
                        }
                    }
                }
                // lSelectAllButtonStatus 0 hides the button, 1 labels it Select All and 2 labels
                // it Clear All. A release calls SelectAll in either labelled state, so the label
                // is the only difference this method makes between them.
                if ((!isPress && (lSelectAllButtonStatus > 0) && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    if ((lButtonUp && PubF.isButtonUp(ButSelectAll, lPressPos.x, lPressPos.y, "SelectAll", RunV.gTimeElapsed))) {
                        SelectAll();
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                        isPress = true;
                    }
                    else {
                        if (PubF.isMouseOver(ButSelectAll, lPressPos.x, lPressPos.y)) {
                            GUI.DrawTexture(PubF.ARect(652, 2, Texselect_all_light.width, Texselect_all_light.height), Texselect_all_light, ScaleMode.StretchToFill, true, 0f);
                            if ((lSelectAllButtonStatus == 1)) {
                                StartupF.DrawTagMouseOver(((int)(ButSelectAll.xMin)), ((int)(ButSelectAll.yMin)), "Select All", "全選");
                            }
                            else {
                                if ((lSelectAllButtonStatus == 2)) {
                                    StartupF.DrawTagMouseOver(((int)(ButSelectAll.xMin)), ((int)(ButSelectAll.yMin)), "Clear All", "清除選擇");
                                }
                            }
                            isPress = true;
                        }
                    }
                }
                // Undo is live only while lUndoIndex is positive. The same count sends Run, Back,
                // the race switch and the tip source button through the save prompt first.
                if ((!isPress && (lUndoIndex > 0) && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    if ((lButtonUp && PubF.isButtonUp(ButUndo, lPressPos.x, lPressPos.y, "Undo", RunV.gTimeElapsed))) {
                        UndoProcess();
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                        isPress = true;
                    }
                    else {
                        if (PubF.isMouseOver(ButUndo, lPressPos.x, lPressPos.y)) {
                            GUI.DrawTexture(PubF.ARect(727, 2, Texundo_light.width, Texundo_light.height), Texundo_light, ScaleMode.StretchToFill, true, 0f);
                            StartupF.DrawTagMouseOver(((int)(ButUndo.xMin)), ((int)(ButUndo.yMin)), "Undo", "還原");
                            isPress = true;
                        }
                    }
                }
                // The test has two alternatives: no control has claimed the pass and the tutorial
                // is hidden; or the tutorial is shown at step 3 or 10. Run also needs a loaded
                // default tip.
                if (((!isPress) 
                            && (StartupF.gShowHowToPlay == 0) || ((StartupF.gShowHowToPlay == 1) && ((StartupF.gHowToPlayStep == 3) || (StartupF.gHowToPlayStep == 10))))) {
                    if (lHaveDefaultTip) {
                        if ((lButtonUp && PubF.isButtonUp(ButRun, lPressPos.x, lPressPos.y, "Run", RunV.gTimeElapsed))) {
                            // Run goes in three stages. A failed draw check shows message 1 and
                            // nothing else happens. Otherwise undo history on a non-zero race
                            // opens the save prompt with code 2. Only with no pending history does
                            // CheckRaceInfoValid gate MainF.StartRun and the switch to screen 3;
                            // if it returns false the screen does not change here.
                            if ((!CheckDrawValid())) {
                                // The message shows from the next pass, when the check at the top
                                // of this method limits input to the message box quit button.
                                gDisplayErrMsg = true;
                                lMsgNo = 1;
                            }
                            else {
                                if (((lUndoIndex > 0) && (RunV.gRacNo != 0))) {
                                    lAfterConfirmSaveAction = 2;
                                    gRaceCardScreen = 5;
                                }
                                else {
                                    if (CheckRaceInfoValid()) {
                                        MainF.StartRun();
                                        gRaceCardScreen = 3;
                                    }
                                }
                            }
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                            isPress = true;
                        }
                        else {
                            if (PubF.isMouseOver(ButRun, lPressPos.x, lPressPos.y)) {
                                GUI.DrawTexture(PubF.ARect(802, 2, Texplay_light.width, Texplay_light.height), Texplay_light, ScaleMode.StretchToFill, true, 0f);
                                StartupF.DrawTagMouseOver(((int)(ButRun.xMin)), ((int)(ButRun.yMin)), "Run", "開跑");
                                isPress = true;
                            }
                        }
                    }
                }
                // Back has two alternatives: no claim and the tutorial hidden; or the tutorial
                // shown at step 12, the only tutorial step where Back is tested.
                if (((!isPress) 
                            && (StartupF.gShowHowToPlay == 0) || ((StartupF.gShowHowToPlay == 1) && (StartupF.gHowToPlayStep == 12)))) {
                    if ((lButtonUp && PubF.isButtonUp(ButBack, lPressPos.x, lPressPos.y, "Back", RunV.gTimeElapsed))) {
                        // With undo history on a non-zero race, Back opens the save prompt with
                        // code 1 and does not set screen 7 here. Otherwise it ends the tutorial if
                        // it is at step 12, releasing its textures first, and switches to screen
                        // 7.
                        if (((lUndoIndex > 0) && (RunV.gRacNo != 0))) {
                            lAfterConfirmSaveAction = 1;
                            gRaceCardScreen = 5;
                        }
                        else {
                            if (((StartupF.gShowHowToPlay == 1) && (StartupF.gHowToPlayStep == 12))) {
                                StartupF.ClearHowToPlayTexture();
                                StartupF.gShowHowToPlay = 0;
                            }
                            gRaceCardScreen = 7;
                        }
                        // Runs after either branch above, so pending saved tips are written to
                        // prefs even when the save prompt has just been opened. The flag is
                        // cleared before PrefsSave, and race 0 never triggers this write.
                        if ((gHaveSaveTips && (RunV.gRacNo != 0))) {
                            gHaveSaveTips = false;
                            StartupF.PrefsSave();
                        }
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                        isPress = true;
                    }
                    else {
                        if (PubF.isMouseOver(ButBack, lPressPos.x, lPressPos.y)) {
                            GUI.DrawTexture(PubF.ARect(879, 2, TexRaceCard_back_light.width, TexRaceCard_back_light.height), TexRaceCard_back_light, ScaleMode.StretchToFill, true, 0f);
                            StartupF.DrawTagMouseOver(((int)(ButBack.xMin)), ((int)(ButBack.yMin)), "Back", "返回");
                            isPress = true;
                        }
                    }
                }
                // Popup lists are tested only while their own open flag is set. In the draw list a
                // row counts only if the current race has a gSRunStrNo above 0 at that index, so
                // rows for absent entries ignore both click and hover and let the pass fall
                // through. A pick calls SwapDrawNo, closes the list and clears the grid selection
                // for column code 1.
                if ((!isPress && lSelDrawPopMenu && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    i = 1;
                    for (; (i < ButPopDraw.Length); i++) {
                        if ((StartupF.gSRunStrNo[RunV.gRacNo, i] > 0)) {
                            // The name given to the click test is the list name followed by the
                            // index, so index 3 gives SelectRace_PopDraw3.
                            // RuntimeServices.op_Addition is the Boo runtime string concatenation.
                            if ((lButtonUp && PubF.isButtonUp(ButPopDraw[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_PopDraw", i.ToString()), RunV.gTimeElapsed))) {
                                SwapDrawNo(i);
                                lSelDrawPopMenu = false;
                                ClearAllSelectGrid(1, 0);
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                lPressHold = 1000;
                                isPress = true;
                                break;
                            }
                            else {
                                if (PubF.isMouseOver(ButPopDraw[i], lPressPos.x, lPressPos.y)) {
                                    DrawPopMenuMouseOver(1, i);
                                    isPress = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Only indices 1 to 21 are real weight choices. A click or hover past 21 still
                // claims the pass, so it changes nothing, leaves the list open and does not reach
                // the grid below.
                if ((!isPress && lSelWeightPopMenu && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    i = 1;
                    for (; (i < ButPopWeight.Length); i++) {
                        if ((lButtonUp && PubF.isButtonUp(ButPopWeight[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_PopWeight", i.ToString()), RunV.gTimeElapsed))) {
                            // A valid pick calls ChangeWeight, closes the list and clears the grid
                            // selection for column code 2.
                            if ((i <= 21)) {
                                ChangeWeight(i);
                                lSelWeightPopMenu = false;
                                ClearAllSelectGrid(2, 0);
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                lPressHold = 1000;
                            }
                            isPress = true;
                            break;
                        }
                        else {
                            if (PubF.isMouseOver(ButPopWeight[i], lPressPos.x, lPressPos.y)) {
                                if ((i <= 21)) {
                                    DrawPopMenuMouseOver(2, i);
                                }
                                isPress = true;
                                break;
                            }
                        }
                    }
                }
                // Jockey choices run from 1 to StartupF.gNoofSelectJockey. Slots beyond that count
                // claim the pass without acting, as in the weight list, so with a count of 5 a
                // press on slot 6 does nothing but also blocks everything tested after it.
                if ((!isPress && lSelJockeyPopMenu && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    i = 1;
                    for (; (i < ButPopJockey.Length); i++) {
                        if ((lButtonUp && PubF.isButtonUp(ButPopJockey[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_PopJockey", i.ToString()), RunV.gTimeElapsed))) {
                            // A valid pick calls ChangeJockey, closes the list and clears the grid
                            // selection for column code 3.
                            if ((i <= StartupF.gNoofSelectJockey)) {
                                ChangeJockey(i);
                                lSelJockeyPopMenu = false;
                                ClearAllSelectGrid(3, 0);
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                lPressHold = 1000;
                            }
                            isPress = true;
                            break;
                        }
                        else {
                            if (PubF.isMouseOver(ButPopJockey[i], lPressPos.x, lPressPos.y)) {
                                if ((i <= StartupF.gNoofSelectJockey)) {
                                    DrawPopMenuMouseOver(3, i);
                                }
                                isPress = true;
                                break;
                            }
                        }
                    }
                }
                // The ability list has no upper limit here: every slot in ButPopAbility acts.
                // ChangeAbility receives the slot index, while the page offset is kept separately
                // in lSelectAbilityStart and is changed only by the two arrows below.
                if ((!isPress && lSelAbilityPopMenu && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    i = 1;
                    for (; (i < ButPopAbility.Length); i++) {
                        if ((lButtonUp && PubF.isButtonUp(ButPopAbility[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_PopAbility", i.ToString()), RunV.gTimeElapsed))) {
                            ChangeAbility(i);
                            lSelAbilityPopMenu = false;
                            ClearAllSelectGrid(4, 0);
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                            lPressHold = 1000;
                            isPress = true;
                            break;
                        }
                        else {
                            if (PubF.isMouseOver(ButPopAbility[i], lPressPos.x, lPressPos.y)) {
                                DrawPopMenuMouseOver(4, i);
                                isPress = true;
                                break;
                            }
                        }
                    }
                }
                // The page arrows are tested only when no ability slot claimed the pass. Up moves
                // the offset back by 10 and is allowed only from 11 or more, so from 21 it goes to
                // 11, then to 1, and at 1 a press is swallowed without sound.
                if ((!isPress && lSelAbilityPopMenu && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    if ((lButtonUp && PubF.isButtonUp(ButPopAbilityUp, lPressPos.x, lPressPos.y, "SelectRace_PopAbilityUp", RunV.gTimeElapsed))) {
                        // ChangeAbilityList is called only when the offset actually moves, so the
                        // list contents are rebuilt only on a real page change.
                        if ((lSelectAbilityStart >= 11)) {
                            lSelectAbilityStart = (lSelectAbilityStart - 10);
                            ChangeAbilityList();
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                        }
                        lPressHold = 1000;
                        isPress = true;
                    }
                    else {
                        if (PubF.isMouseOver(ButPopAbilityUp, lPressPos.x, lPressPos.y)) {
                            if ((lSelectAbilityStart >= 11)) {
                                // i here is whatever the ability loop left behind; the codes
                                // 41 and 42 pick the up and down arrow highlights.
                                DrawPopMenuMouseOver(41, i);
                            }
                            isPress = true;
                        }
                    }
                }
                // Down moves the offset forward by 10 and is allowed only from 131 or less.
                // Starting at 1, thirteen presses reach 131 and a fourteenth reaches 141; at 141
                // further presses are swallowed without sound.
                if ((!isPress && lSelAbilityPopMenu && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    if ((lButtonUp && PubF.isButtonUp(ButPopAbilityDown, lPressPos.x, lPressPos.y, "SelectRace_PopAbilityDown", RunV.gTimeElapsed))) {
                        if ((lSelectAbilityStart <= 131)) {
                            lSelectAbilityStart = (lSelectAbilityStart + 10);
                            ChangeAbilityList();
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                        }
                        lPressHold = 1000;
                        isPress = true;
                    }
                    else {
                        if (PubF.isMouseOver(ButPopAbilityDown, lPressPos.x, lPressPos.y)) {
                            if ((lSelectAbilityStart <= 131)) {
                                DrawPopMenuMouseOver(42, i);
                            }
                            isPress = true;
                        }
                    }
                }
                // Distance choices are limited by lSelDistanceList.Length with a strict less-than,
                // so with a length of 8 only slots 1 to 7 act. Higher slots claim the pass without
                // acting.
                if ((!isPress && lSelMinDistancePopMenu && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    i = 1;
                    for (; (i < ButPopMinDistance.Length); i++) {
                        if ((lButtonUp && PubF.isButtonUp(ButPopMinDistance[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_PopMinDistance", i.ToString()), RunV.gTimeElapsed))) {
                            // A valid pick calls ChangeMinDistance, closes the list and clears the
                            // grid selection for column code 5.
                            if ((i < lSelDistanceList.Length)) {
                                ChangeMinDistance(i);
                                lSelMinDistancePopMenu = false;
                                ClearAllSelectGrid(5, 0);
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                lPressHold = 1000;
                            }
                            isPress = true;
                            break;
                        }
                        else {
                            if (PubF.isMouseOver(ButPopMinDistance[i], lPressPos.x, lPressPos.y)) {
                                if ((i < lSelDistanceList.Length)) {
                                    DrawPopMenuMouseOver(5, i);
                                }
                                isPress = true;
                                break;
                            }
                        }
                    }
                }
                // The maximum distance list uses the same lSelDistanceList limit as the minimum
                // list and clears the grid selection for column code 6 after ChangeMaxDistance.
                if ((!isPress && lSelMaxDistancePopMenu && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    i = 1;
                    for (; (i < ButPopMaxDistance.Length); i++) {
                        if ((lButtonUp && PubF.isButtonUp(ButPopMaxDistance[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_PopMaxDistance", i.ToString()), RunV.gTimeElapsed))) {
                            if ((i < lSelDistanceList.Length)) {
                                ChangeMaxDistance(i);
                                lSelMaxDistancePopMenu = false;
                                ClearAllSelectGrid(6, 0);
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                lPressHold = 1000;
                            }
                            isPress = true;
                            break;
                        }
                        else {
                            if (PubF.isMouseOver(ButPopMaxDistance[i], lPressPos.x, lPressPos.y)) {
                                if ((i < lSelDistanceList.Length)) {
                                    DrawPopMenuMouseOver(6, i);
                                }
                                isPress = true;
                                break;
                            }
                        }
                    }
                }
                // The condition list has no upper limit, like the ability list. A pick calls
                // ChangeCondition, closes the list and clears the grid selection for column code
                // 7.
                if ((!isPress && lSelConditionPopMenu && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    i = 1;
                    for (; (i < ButPopCondition.Length); i++) {
                        if ((lButtonUp && PubF.isButtonUp(ButPopCondition[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_PopCondition", i.ToString()), RunV.gTimeElapsed))) {
                            ChangeCondition(i);
                            lSelConditionPopMenu = false;
                            ClearAllSelectGrid(7, 0);
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                            lPressHold = 1000;
                            isPress = true;
                            break;
                        }
                        else {
                            if (PubF.isMouseOver(ButPopCondition[i], lPressPos.x, lPressPos.y)) {
                                DrawPopMenuMouseOver(7, i);
                                isPress = true;
                                break;
                            }
                        }
                    }
                }
                // Only running methods 1 to 4 are real choices. Higher slots claim the pass
                // without acting, so the list stays open when they are pressed.
                if ((!isPress && lSelRunningMethodPopMenu && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    i = 1;
                    for (; (i < ButPopRunningMethod.Length); i++) {
                        if ((lButtonUp && PubF.isButtonUp(ButPopRunningMethod[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_PopRunningMethod", i.ToString()), RunV.gTimeElapsed))) {
                            // A valid pick calls ChangeRunningMethod, closes the list and clears
                            // the grid selection for column code 8.
                            if ((i <= 4)) {
                                ChangeRunningMethod(i);
                                lSelRunningMethodPopMenu = false;
                                ClearAllSelectGrid(8, 0);
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                lPressHold = 1000;
                            }
                            isPress = true;
                            break;
                        }
                        else {
                            if (PubF.isMouseOver(ButPopRunningMethod[i], lPressPos.x, lPressPos.y)) {
                                if ((i <= 4)) {
                                    DrawPopMenuMouseOver(8, i);
                                }
                                isPress = true;
                                break;
                            }
                        }
                    }
                }
                // The entry grid is scanned by row. Column codes for lSelGrid, SelecGrid,
                // DrawSelectGridMouseOver, DrawPopMenuMouseOver and ClearAllSelectGrid match
                // throughout: 1 draw, 2 weight, 3 jockey, 4 ability, 5 min distance, 6 max
                // distance, 7 condition, 8 running method. The first cell that takes a click or a
                // hover breaks out of the whole row loop.
                if ((!isPress && (StartupF.gShowHowToPlay == 0) && lHaveDefaultTip)) {
                    i = 1;
                    for (; (i < ButDraw.Length); i++) {
                        // A row is live only if the entry exists for this race (gSRunStrNo above
                        // 0) and is not scratched (gSRunScratch 0); other rows are skipped for
                        // both click and hover.
                        if (((StartupF.gSRunStrNo[RunV.gRacNo, i] > 0) && (StartupF.gSRunScratch[RunV.gRacNo, i] == 0))) {
                            // For race 0 the draw, weight and jockey cells are tested first. For
                            // other races those three cells are skipped, and only the ability to
                            // running method cells react.
                            if ((RunV.gRacNo == 0)) {
                                // A cell press records the column in lSelGrid before calling
                                // SelecGrid with it and the row, and uses a hold value of 500
                                // where toolbar and list actions use 1000.
                                if ((lButtonUp && PubF.isButtonUp(ButDraw[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_Draw", i.ToString()), RunV.gTimeElapsed))) {
                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                    lSelGrid = 1;
                                    SelecGrid(lSelGrid, i);
                                    lPressHold = 500;
                                    isPress = true;
                                    break;
                                }
                                else {
                                    if (PubF.isMouseOver(ButDraw[i], lPressPos.x, lPressPos.y)) {
                                        // The draw cell still claims the pass on hover, but the
                                        // highlight is drawn only when a draw number above 0 is
                                        // set for that row.
                                        if ((StartupF.gSRunDraw[RunV.gRacNo, i] > 0)) {
                                            DrawSelectGridMouseOver(1, i);
                                        }
                                        isPress = true;
                                        break;
                                    }
                                    else {
                                        if ((lButtonUp && PubF.isButtonUp(ButWeight[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_Weight", i.ToString()), RunV.gTimeElapsed))) {
                                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                            lSelGrid = 2;
                                            SelecGrid(lSelGrid, i);
                                            lPressHold = 500;
                                            isPress = true;
                                            break;
                                        }
                                        else {
                                            if (PubF.isMouseOver(ButWeight[i], lPressPos.x, lPressPos.y)) {
                                                DrawSelectGridMouseOver(2, i);
                                                isPress = true;
                                                break;
                                            }
                                            else {
                                                if ((lButtonUp && PubF.isButtonUp(ButJockey[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_Jockey", i.ToString()), RunV.gTimeElapsed))) {
                                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                    lSelGrid = 3;
                                                    SelecGrid(lSelGrid, i);
                                                    lPressHold = 500;
                                                    isPress = true;
                                                    break;
                                                }
                                                else {
                                                    if (PubF.isMouseOver(ButJockey[i], lPressPos.x, lPressPos.y)) {
                                                        DrawSelectGridMouseOver(3, i);
                                                        isPress = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Reached on every live row when the race-0 cells above found nothing,
                            // and directly for races other than 0. Each cell is tested for a click
                            // first and then for a hover before moving to the next cell.
                            if ((lButtonUp && PubF.isButtonUp(ButAbility[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_Ability", i.ToString()), RunV.gTimeElapsed))) {
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                lSelGrid = 4;
                                SelecGrid(lSelGrid, i);
                                lPressHold = 500;
                                isPress = true;
                                break;
                            }
                            else {
                                if (PubF.isMouseOver(ButAbility[i], lPressPos.x, lPressPos.y)) {
                                    DrawSelectGridMouseOver(4, i);
                                    isPress = true;
                                    break;
                                }
                                else {
                                    if ((lButtonUp && PubF.isButtonUp(ButMinDistance[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_MinDistance", i.ToString()), RunV.gTimeElapsed))) {
                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                        lSelGrid = 5;
                                        SelecGrid(lSelGrid, i);
                                        lPressHold = 500;
                                        isPress = true;
                                        break;
                                    }
                                    else {
                                        if (PubF.isMouseOver(ButMinDistance[i], lPressPos.x, lPressPos.y)) {
                                            DrawSelectGridMouseOver(5, i);
                                            isPress = true;
                                            break;
                                        }
                                        else {
                                            if ((lButtonUp && PubF.isButtonUp(ButMaxDistance[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_MaxDistance", i.ToString()), RunV.gTimeElapsed))) {
                                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                lSelGrid = 6;
                                                SelecGrid(lSelGrid, i);
                                                lPressHold = 500;
                                                isPress = true;
                                                break;
                                            }
                                            else {
                                                if (PubF.isMouseOver(ButMaxDistance[i], lPressPos.x, lPressPos.y)) {
                                                    DrawSelectGridMouseOver(6, i);
                                                    isPress = true;
                                                    break;
                                                }
                                                else {
                                                    if ((lButtonUp && PubF.isButtonUp(ButCondition[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_Condition", i.ToString()), RunV.gTimeElapsed))) {
                                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                        lSelGrid = 7;
                                                        SelecGrid(lSelGrid, i);
                                                        lPressHold = 500;
                                                        isPress = true;
                                                        break;
                                                    }
                                                    else {
                                                        if (PubF.isMouseOver(ButCondition[i], lPressPos.x, lPressPos.y)) {
                                                            DrawSelectGridMouseOver(7, i);
                                                            isPress = true;
                                                            break;
                                                        }
                                                        else {
                                                            if ((lButtonUp && PubF.isButtonUp(ButRunningMethod[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("SelectRace_RunningMethod", i.ToString()), RunV.gTimeElapsed))) {
                                                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                lSelGrid = 8;
                                                                SelecGrid(lSelGrid, i);
                                                                lPressHold = 500;
                                                                isPress = true;
                                                                break;
                                                            }
                                                            else {
                                                                if (PubF.isMouseOver(ButRunningMethod[i], lPressPos.x, lPressPos.y)) {
                                                                    DrawSelectGridMouseOver(8, i);
                                                                    isPress = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The three case buttons exist only for race 0 with the tutorial hidden, and they
                // are tested last on screen 1, so any control above at the same spot wins.
                if (((RunV.gRacNo == 0) && (StartupF.gShowHowToPlay == 0))) {
                    if ((!isPress)) {
                        // Each case button stores its number in gSelectCase and passes the same
                        // number to getPracticeModeInfo; case 2 stores 2 and then calls
                        // getPracticeModeInfo(2).
                        if ((lButtonUp && PubF.isButtonUp(ButCase1, lPressPos.x, lPressPos.y, "ButCase1", RunV.gTimeElapsed))) {
                            StartupF.gSelectCase = 1;
                            StartupF.getPracticeModeInfo(1);
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                            lPressHold = 1000;
                            isPress = true;
                        }
                        else {
                            if (PubF.isMouseOver(ButCase1, lPressPos.x, lPressPos.y)) {
                                // The case highlights are drawn at the button's own top-left
                                // corner, with width and height passed through PubF.AWidth and
                                // PubF.AHeight instead of through PubF.ARect.
                                GUI.DrawTexture(new Rect(ButCase1.xMin, ButCase1.yMin, PubF.AWidth(Texcase1_light.width), PubF.AHeight(Texcase1_light.height)), Texcase1_light, ScaleMode.StretchToFill, true, 0f);
                                isPress = true;
                            }
                        }
                    }
                    if ((!isPress)) {
                        if ((lButtonUp && PubF.isButtonUp(ButCase2, lPressPos.x, lPressPos.y, "ButCase2", RunV.gTimeElapsed))) {
                            StartupF.gSelectCase = 2;
                            StartupF.getPracticeModeInfo(2);
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                            lPressHold = 1000;
                            isPress = true;
                        }
                        else {
                            if (PubF.isMouseOver(ButCase2, lPressPos.x, lPressPos.y)) {
                                GUI.DrawTexture(new Rect(ButCase2.xMin, ButCase2.yMin, PubF.AWidth(Texcase2_light.width), PubF.AHeight(Texcase2_light.height)), Texcase2_light, ScaleMode.StretchToFill, true, 0f);
                                isPress = true;
                            }
                        }
                    }
                    if ((!isPress)) {
                        if ((lButtonUp && PubF.isButtonUp(ButCase3, lPressPos.x, lPressPos.y, "ButCase3", RunV.gTimeElapsed))) {
                            StartupF.gSelectCase = 3;
                            StartupF.getPracticeModeInfo(3);
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                            lPressHold = 1000;
                            isPress = true;
                        }
                        else {
                            if (PubF.isMouseOver(ButCase3, lPressPos.x, lPressPos.y)) {
                                GUI.DrawTexture(new Rect(ButCase3.xMin, ButCase3.yMin, PubF.AWidth(Texcase3_light.width), PubF.AHeight(Texcase3_light.height)), Texcase3_light, ScaleMode.StretchToFill, true, 0f);
                                isPress = true;
                            }
                        }
                    }
                }
            }
            else {
                // Screen 2 is the race list. lRealButRaceNo maps a button slot to a race number,
                // and a slot is tested only if its race has a gSRacNo above 0. Every slot uses the
                // same click-test name, SelectRace_RaceNo, unlike the index-suffixed names
                // elsewhere.
                if ((gRaceCardScreen == 2)) {
                    if ((!isPress)) {
                        i = 1;
                        for (; (i < ButRaceNo.Length); i++) {
                            if ((StartupF.gSRacNo[lRealButRaceNo[i]] > 0)) {
                                if ((lButtonUp && PubF.isButton(ButRaceNo[i], lPressPos.x, lPressPos.y, "SelectRace_RaceNo", RunV.gTimeElapsed))) {
                                    // With undo history on a non-zero current race, the switch is
                                    // deferred to the save prompt with code 3 and the target race
                                    // held in lAfterConfirmSaveRacNo.
                                    if (((lUndoIndex > 0) && (RunV.gRacNo != 0))) {
                                        lAfterConfirmSaveAction = 3;
                                        lAfterConfirmSaveRacNo = lRealButRaceNo[i];
                                        gRaceCardScreen = 5;
                                    }
                                    else {
                                        // The new race number is set before ChangeRace is called,
                                        // so ChangeRace sees the chosen race. The tip source is
                                        // reset to 1 on each switch.
                                        StartCheckVersion();
                                        gRaceCardScreen = 1;
                                        RunV.gRacNo = lRealButRaceNo[i];
                                        gSelectTip = 1;
                                        ChangeRace();
                                    }
                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                    lPressHold = 1000;
                                    isPress = true;
                                    break;
                                }
                                else {
                                    if (PubF.isMouseOver(ButRaceNo[i], lPressPos.x, lPressPos.y)) {
                                        // The list highlight is drawn PubF.ALeft(2) to the left of
                                        // the slot rectangle, at the slot's own top edge.
                                        GUI.DrawTexture(new Rect((ButRaceNo[i].xMin - PubF.ALeft(2)), ButRaceNo[i].yMin, PubF.AWidth(TexSelectRace_no_light.width), PubF.AHeight(TexSelectRace_no_light.height)), TexSelectRace_no_light, ScaleMode.StretchToFill, true, 0f);
                                        isPress = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // The toolbar Race button also closes the list and returns to screen 1. It has
                    // no hover branch on this screen.
                    if ((!isPress && lButtonUp && PubF.isButtonUp(ButSelectRace, lPressPos.x, lPressPos.y, "SelectRace", RunV.gTimeElapsed))) {
                        StartCheckVersion();
                        gRaceCardScreen = 1;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                        lPressHold = 1000;
                        isPress = true;
                    }
                    if ((!isPress)) {
                        // The list's own Back button does the same as the Race button, including
                        // the call to StartCheckVersion before returning to screen 1.
                        if ((lButtonUp && PubF.isButton(ButSelectRaceBack, lPressPos.x, lPressPos.y, "SelectRace_Back", RunV.gTimeElapsed))) {
                            StartCheckVersion();
                            gRaceCardScreen = 1;
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                            lPressHold = 1000;
                            isPress = true;
                        }
                        else {
                            if (PubF.isMouseOver(ButSelectRaceBack, lPressPos.x, lPressPos.y)) {
                                GUI.DrawTexture(PubF.ARect(806, 592, TexSelectRace_back_light.width, TexSelectRace_back_light.height), TexSelectRace_back_light, ScaleMode.StretchToFill, true, 0f);
                                isPress = true;
                            }
                        }
                    }
                }
                else {
                    // Screen 4 is help. lHelpNo 0 is the help menu; set 1 starts at page 1 and set
                    // 2 at page 11, and the arrow limits below keep each set within its own pages.
                    if ((gRaceCardScreen == 4)) {
                        // The toolbar Help button closes help only from the menu page. On a help
                        // page the Close button is the way back.
                        if ((!isPress && (lHelpNo == 0) && lButtonUp && PubF.isButtonUp(ButHelp, lPressPos.x, lPressPos.y, "Help", RunV.gTimeElapsed))) {
                            gRaceCardScreen = 1;
                            lHelpNo = 0;
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                            lPressHold = 1000;
                            isPress = true;
                        }
                        if (((!isPress) && (lHelpNo == 0))) {
                            if ((lButtonUp && PubF.isButton(ButHelp1, lPressPos.x, lPressPos.y, "ButHelp1", RunV.gTimeElapsed))) {
                                // The texture for the chosen set is loaded before lHelpNo moves to
                                // that set's first page.
                                LoadHelpTexture(1);
                                lHelpNo = 1;
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                lPressHold = 1000;
                                isPress = true;
                            }
                            else {
                                if (PubF.isMouseOver(ButHelp1, lPressPos.x, lPressPos.y)) {
                                    GUI.DrawTexture(PubF.ARect(213, 186, Texhelp_select_button_light1.width, Texhelp_select_button_light1.height), Texhelp_select_button_light1, ScaleMode.StretchToFill, true, 0f);
                                    isPress = true;
                                }
                            }
                        }
                        if (((!isPress) && (lHelpNo == 0))) {
                            if ((lButtonUp && PubF.isButton(ButHelp2, lPressPos.x, lPressPos.y, "ButHelp2", RunV.gTimeElapsed))) {
                                LoadHelpTexture(2);
                                lHelpNo = 11;
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                lPressHold = 1000;
                                isPress = true;
                            }
                            else {
                                if (PubF.isMouseOver(ButHelp2, lPressPos.x, lPressPos.y)) {
                                    GUI.DrawTexture(PubF.ARect(213, 294, Texhelp_select_button_light2.width, Texhelp_select_button_light2.height), Texhelp_select_button_light2, ScaleMode.StretchToFill, true, 0f);
                                    isPress = true;
                                }
                            }
                        }
                        // The menu close button resets lHelpNo to 0 as well as leaving the screen,
                        // so help always reopens at the menu.
                        if (((!isPress) && (lHelpNo == 0))) {
                            if ((lButtonUp && PubF.isButton(ButHelpMainClose, lPressPos.x, lPressPos.y, "ButHelpMainClose", RunV.gTimeElapsed))) {
                                gRaceCardScreen = 1;
                                lHelpNo = 0;
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                lPressHold = 1000;
                                isPress = true;
                            }
                            else {
                                if (PubF.isMouseOver(ButHelpMainClose, lPressPos.x, lPressPos.y)) {
                                    GUI.DrawTexture(PubF.ARect(700, 403, Texhelp_select_close_light.width, Texhelp_select_close_light.height), Texhelp_select_close_light, ScaleMode.StretchToFill, true, 0f);
                                    isPress = true;
                                }
                            }
                        }
                        // Close on any page returns to screen 1 and resets lHelpNo to 0.
                        if (((!isPress) && (lHelpNo >= 1))) {
                            if ((lButtonUp && PubF.isButton(ButHelpClose, lPressPos.x, lPressPos.y, "ButHelpClose", RunV.gTimeElapsed))) {
                                gRaceCardScreen = 1;
                                lHelpNo = 0;
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                lPressHold = 1000;
                                isPress = true;
                            }
                            else {
                                if (PubF.isMouseOver(ButHelpClose, lPressPos.x, lPressPos.y)) {
                                    GUI.DrawTexture(PubF.ARect(875, 37, Texhelp_close_light.width, Texhelp_close_light.height), Texhelp_close_light, ScaleMode.StretchToFill, true, 0f);
                                    isPress = true;
                                }
                            }
                        }
                        // Left is tested only above page 1. At page 11, the first page of set 2, a
                        // press is swallowed without moving and hover draws no arrow. For example,
                        // from page 13 two presses reach 11 and a third does nothing.
                        if (((!isPress) && (lHelpNo > 1))) {
                            if ((lButtonUp && PubF.isButton(ButHelpLeft, lPressPos.x, lPressPos.y, "ButHelpLeft", RunV.gTimeElapsed))) {
                                if (((lHelpNo == 1) || (lHelpNo == 11))) {
                                }
                                else {
                                    lHelpNo--;
                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                    lPressHold = 500;
                                }
                                isPress = true;
                            }
                            else {
                                if (PubF.isMouseOver(ButHelpLeft, lPressPos.x, lPressPos.y)) {
                                    if (((lHelpNo == 1) || (lHelpNo == 11))) {
                                    }
                                    else {
                                        GUI.DrawTexture(PubF.ARect(64, 560, TexRG_L_button_light.width, TexRG_L_button_light.height), TexRG_L_button_light, ScaleMode.StretchToFill, true, 0f);
                                    }
                                    isPress = true;
                                }
                            }
                        }
                        // Right stops at page 4 when gLang is 1, at page 3 when gLang is 2, and at
                        // page 19 in any case. For example, set 1 with gLang 2 goes 1, 2, 3 and
                        // stops there, while set 2 runs from 11 up to 19.
                        if (((!isPress) && (lHelpNo >= 1))) {
                            if ((lButtonUp && PubF.isButton(ButHelpRight, lPressPos.x, lPressPos.y, "ButHelpRight", RunV.gTimeElapsed))) {
                                if (((RunV.gLang == 1) && (lHelpNo == 4))) {
                                }
                                else {
                                    if (((RunV.gLang == 2) && (lHelpNo == 3))) {
                                    }
                                    else {
                                        if ((lHelpNo == 19)) {
                                        }
                                        else {
                                            lHelpNo++;
                                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                            lPressHold = 500;
                                        }
                                    }
                                }
                                isPress = true;
                            }
                            else {
                                if (PubF.isMouseOver(ButHelpRight, lPressPos.x, lPressPos.y)) {
                                    if (((RunV.gLang == 1) && (lHelpNo == 4))) {
                                    }
                                    else {
                                        if (((RunV.gLang == 2) && (lHelpNo == 3))) {
                                        }
                                        else {
                                            if ((lHelpNo == 19)) {
                                            }
                                            else {
                                                GUI.DrawTexture(PubF.ARect(850, 560, TexRG_R_button_light.width, TexRG_R_button_light.height), TexRG_R_button_light, ScaleMode.StretchToFill, true, 0f);
                                            }
                                        }
                                    }
                                    isPress = true;
                                }
                            }
                        }
                    }
                    else {
                        // Screens 5 and 10 share one dialog with Yes, No and Close. On screen 5 it
                        // is the save prompt: Yes calls SaveTips before ConfirmSaveAction, and No
                        // calls ConfirmSaveAction without saving, so both answers lead to
                        // ConfirmSaveAction.
                        if (((gRaceCardScreen == 5) || (gRaceCardScreen == 10))) {
                            if ((!isPress)) {
                                if ((lButtonUp && PubF.isButton(ButSaveYes, lPressPos.x, lPressPos.y, "ButSaveYes", RunV.gTimeElapsed))) {
                                    if ((gRaceCardScreen == 5)) {
                                        SaveTips();
                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                        lPressHold = 1000;
                                        ConfirmSaveAction();
                                    }
                                    else {
                                        // On screen 10, Yes clears gHaveNewVersion, sets
                                        // gStopCheckVersion and gFirstTimeAutoLoading, and moves
                                        // to screen 7.
                                        if ((gRaceCardScreen == 10)) {
                                            gHaveNewVersion = false;
                                            gStopCheckVersion = true;
                                            StartupF.gFirstTimeAutoLoading = true;
                                            gRaceCardScreen = 7;
                                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                            lPressHold = 1000;
                                        }
                                    }
                                    isPress = true;
                                }
                                else {
                                    if (PubF.isMouseOver(ButSaveYes, lPressPos.x, lPressPos.y)) {
                                        GUI.DrawTexture(PubF.ARect(303, 373, TexSave_box_light.width, TexSave_box_light.height), TexSave_box_light, ScaleMode.StretchToFill, true, 0f);
                                        isPress = true;
                                    }
                                }
                            }
                            if ((!isPress)) {
                                if ((lButtonUp && PubF.isButton(ButSaveNo, lPressPos.x, lPressPos.y, "ButSaveNo", RunV.gTimeElapsed))) {
                                    if ((gRaceCardScreen == 5)) {
                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                        lPressHold = 1000;
                                        ConfirmSaveAction();
                                    }
                                    else {
                                        // On screen 10, No clears gHaveNewVersion and sets
                                        // gStopCheckVersion like Yes, but returns to the card on
                                        // screen 1.
                                        if ((gRaceCardScreen == 10)) {
                                            gHaveNewVersion = false;
                                            gStopCheckVersion = true;
                                            gRaceCardScreen = 1;
                                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                            lPressHold = 1000;
                                        }
                                    }
                                    isPress = true;
                                }
                                else {
                                    if (PubF.isMouseOver(ButSaveNo, lPressPos.x, lPressPos.y)) {
                                        GUI.DrawTexture(PubF.ARect(519, 373, TexSave_box_light.width, TexSave_box_light.height), TexSave_box_light, ScaleMode.StretchToFill, true, 0f);
                                        isPress = true;
                                    }
                                }
                            }
                            if ((!isPress)) {
                                // Close returns to screen 1 without calling ConfirmSaveAction, so
                                // the stored follow-up code is not acted on in this pass. On
                                // screen 10 Close clears gHaveNewVersion but, unlike Yes and No,
                                // sets gStopCheckVersion to false.
                                if ((lButtonUp && PubF.isButton(ButSaveClose, lPressPos.x, lPressPos.y, "ButSaveClose", RunV.gTimeElapsed))) {
                                    if ((gRaceCardScreen == 10)) {
                                        gHaveNewVersion = false;
                                        gStopCheckVersion = false;
                                    }
                                    gRaceCardScreen = 1;
                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                    lPressHold = 1000;
                                    isPress = true;
                                }
                                else {
                                    if (PubF.isMouseOver(ButSaveClose, lPressPos.x, lPressPos.y)) {
                                        GUI.DrawTexture(PubF.ARect(682, 218, TexSave_close_light.width, TexSave_close_light.height), TexSave_close_light, ScaleMode.StretchToFill, true, 0f);
                                        isPress = true;
                                    }
                                }
                            }
                        }
                        else {
                            // Screen 6 picks the tip source. Four guards leave every control
                            // inert: Facebook with gFBGetTipsStatus above 0 and gFBStatus 6 or
                            // more; Facebook with gFBStatus from 1 to 5; friend with
                            // lFriendRegisterStatus 2 or more; friend with gFriendStatus 1 or 2.
                            if ((gRaceCardScreen == 6)) {
                                if (((StartupF.gFBGetTipsStatus > 0) && (gSelectTip == 3) && (StartupF.gFBStatus >= 6))) {
                                }
                                else {
                                    if (((gSelectTip == 3) && (StartupF.gFBStatus >= 1) && (StartupF.gFBStatus <= 5))) {
                                    }
                                    else {
                                        if (((gSelectTip == 4) && (lFriendRegisterStatus >= 2))) {
                                        }
                                        else {
                                            if (((gSelectTip == 4) && (StartupF.gFriendStatus >= 1) && (StartupF.gFriendStatus <= 2))) {
                                            }
                                            else {
                                                // The toolbar tip button closes the picker back to
                                                // screen 1 whenever the guards allow input.
                                                if (((!isPress) 
                                                            && lButtonUp 
                                                            && (PubF.isButtonUp(ButDefaultTips, lPressPos.x, lPressPos.y, "DefaultTips", RunV.gTimeElapsed)))) {
                                                    gRaceCardScreen = 1;
                                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                    lPressHold = 1000;
                                                    isPress = true;
                                                }
                                                if ((!isPress)) {
                                                    if (((lButtonUp) 
                                                                && PubF.isButton(ButSelectTip[1], lPressPos.x, lPressPos.y, "ButSelectTip1", RunV.gTimeElapsed))) {
                                                        // The source tabs each set gSelectTip. Tab 1 then
                                                        // calls PrepareSystemTips and tab 2 calls
                                                        // PrepareUserInput, both after gSelectTip is set.
                                                        gSelectTip = 1;
                                                        PrepareSystemTips();
                                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                        lPressHold = 500;
                                                        isPress = true;
                                                    }
                                                    else {
                                                        if (PubF.isMouseOver(ButSelectTip[1], lPressPos.x, lPressPos.y)) {
                                                            StartupF.DrawTagMouseOver(((int)(ButSelectTip[1].xMin)), ((int)(ButSelectTip[1].yMin)), "Today Tips", "是日提供");
                                                            isPress = true;
                                                        }
                                                    }
                                                }
                                                if ((!isPress)) {
                                                    if (((lButtonUp) 
                                                                && PubF.isButton(ButSelectTip[2], lPressPos.x, lPressPos.y, "ButSelectTip2", RunV.gTimeElapsed))) {
                                                        gSelectTip = 2;
                                                        PrepareUserInput();
                                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                        lPressHold = 500;
                                                        isPress = true;
                                                    }
                                                    else {
                                                        if (PubF.isMouseOver(ButSelectTip[2], lPressPos.x, lPressPos.y)) {
                                                            StartupF.DrawTagMouseOver(((int)(ButSelectTip[2].xMin)), ((int)(ButSelectTip[2].yMin)), "Your Parameters", "用家自定");
                                                            isPress = true;
                                                        }
                                                    }
                                                }
                                                if ((!isPress)) {
                                                    if (((lButtonUp) 
                                                                && PubF.isButton(ButSelectTip[3], lPressPos.x, lPressPos.y, "ButSelectTip3", RunV.gTimeElapsed))) {
                                                        // On device type 3 the Facebook tab shows message 7
                                                        // and leaves the source unchanged. Elsewhere
                                                        // CalFBActualID runs before gSelectTip is set to 3.
                                                        if ((PubF.gDevice == 3)) {
                                                            gDisplayErrMsg = true;
                                                            lMsgNo = 7;
                                                        }
                                                        else {
                                                            CalFBActualID();
                                                            gSelectTip = 3;
                                                        }
                                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                        lPressHold = 500;
                                                        isPress = true;
                                                    }
                                                    else {
                                                        if (PubF.isMouseOver(ButSelectTip[3], lPressPos.x, lPressPos.y)) {
                                                            StartupF.DrawTagMouseOver(((int)(ButSelectTip[3].xMin)), ((int)(ButSelectTip[3].yMin)), "Facebook", "Facebook");
                                                            isPress = true;
                                                        }
                                                    }
                                                }
                                                if ((!isPress)) {
                                                    if (((lButtonUp) 
                                                                && PubF.isButton(ButSelectTip[4], lPressPos.x, lPressPos.y, "ButSelectTip4", RunV.gTimeElapsed))) {
                                                        // The friend tab calls CalFriendActualID before
                                                        // setting gSelectTip to 4, in the same order as the
                                                        // Facebook tab.
                                                        CalFriendActualID();
                                                        gSelectTip = 4;
                                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                        lPressHold = 500;
                                                        isPress = true;
                                                    }
                                                    else {
                                                        if (PubF.isMouseOver(ButSelectTip[4], lPressPos.x, lPressPos.y)) {
                                                            StartupF.DrawTagMouseOver(((int)(ButSelectTip[4].xMin)), ((int)(ButSelectTip[4].yMin)), "Friend", "朋友");
                                                            isPress = true;
                                                        }
                                                    }
                                                }
                                                // Today's tips rows are live only where lSysTipRace
                                                // holds a non-empty string. A press stores the row
                                                // in gCurTipLineNo and loads that string into the
                                                // card through getHorseDataFromTipStr with false as
                                                // the last argument, where the other three sources
                                                // pass true.
                                                if (((!isPress) && (gSelectTip == 1))) {
                                                    i = 1;
                                                    for (; (i < ButSystemTip.Length); i++) {
                                                        if ((lSysTipRace[i] != String.Empty)) {
                                                            if (((lButtonUp) 
                                                                        && PubF.isButton(ButSystemTip[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("ButSystemTip", i.ToString()), RunV.gTimeElapsed))) {
                                                                gCurTipLineNo = i;
                                                                getHorseDataFromTipStr(lSysTipRace[gCurTipLineNo], RunV.gRacNo, false);
                                                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                isPress = true;
                                                                break;
                                                            }
                                                            else {
                                                                if (PubF.isMouseOver(ButSystemTip[i], lPressPos.x, lPressPos.y)) {
                                                                    // Rows are 38 design units apart from y 213, so row
                                                                    // 1 highlights at 213 and row 3 at 289. Unlike the
                                                                    // row click, a hover does not break the loop, though
                                                                    // later rows are skipped once isPress is set.
                                                                    PubF.DrawSimpleTexture(TexTP_focus_select_light2, 263, (213 + ((i - 1) * 38)));
                                                                    isPress = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // User input tips use a fixed 10 rows. A row is live
                                                // only if its stored gStrNo matches StartupF.gStrNo
                                                // and its race string for this race is not empty.
                                                // The arrays are indexed by row first and race
                                                // second.
                                                if (((!isPress) && (gSelectTip == 2))) {
                                                    i = 1;
                                                    for (; (i <= 10); i++) {
                                                        if (((StartupF.gUserInputStrNo[i, RunV.gRacNo] == StartupF.gStrNo) && (StartupF.gUserInputRace[i, RunV.gRacNo] != String.Empty))) {
                                                            if (((lButtonUp) 
                                                                        && PubF.isButton(ButUserInputTip[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("ButUserInputTip", i.ToString()), RunV.gTimeElapsed))) {
                                                                gCurUserInputNo = i;
                                                                getHorseDataFromTipStr(StartupF.gUserInputRace[gCurUserInputNo, RunV.gRacNo], RunV.gRacNo, true);
                                                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                isPress = true;
                                                                break;
                                                            }
                                                            else {
                                                                if (PubF.isMouseOver(ButUserInputTip[i], lPressPos.x, lPressPos.y)) {
                                                                    PubF.DrawSimpleTexture(TexTP_focus_select_light2_S, 263, (213 + ((i - 1) * 38)));
                                                                    isPress = true;
                                                                }
                                                            }
                                                            // Each row's delete button is tested in the same
                                                            // iteration, after the row itself and only if the
                                                            // row did not claim the pass. Its highlight sits 4
                                                            // units lower than the row, from y 217.
                                                            if ((!isPress)) {
                                                                if (((lButtonUp) 
                                                                            && PubF.isButton(ButUserInputDelete[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("ButUserInputDelete", i.ToString()), RunV.gTimeElapsed))) {
                                                                    DeleteUserInput(i);
                                                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                    lPressHold = 1000;
                                                                    isPress = true;
                                                                    break;
                                                                }
                                                                else {
                                                                    if (PubF.isMouseOver(ButUserInputDelete[i], lPressPos.x, lPressPos.y)) {
                                                                        PubF.DrawSimpleTexture(TexTP_button_delete_light, 512, (217 + ((i - 1) * 38)));
                                                                        isPress = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                if ((!isPress)) {
                                                    if ((gSelectTip == 3)) {
                                                        // Facebook rows are tested only when gFBStatus is 6
                                                        // or more and the press lies between ATop(215) and
                                                        // ATop(594); presses above or below that band skip
                                                        // the rows and fall through to the buttons.
                                                        if ((!isPress) 
                                                                    && (StartupF.gFBStatus >= 6) 
                                                                    && (!((lPressPos.y < PubF.ATop(215)))) 
                                                                    && (!((lPressPos.y > PubF.ATop(594)))))
                                                         {
                                                            i = 1;
                                                            for (; (i < StartupF.ButFBTip.Length); i++) {
                                                                // lFBActID maps a row to a Facebook entry, and a row
                                                                // is live only if that entry's gFBServerID is above
                                                                // 0. These rows have no hover branch.
                                                                if (((StartupF.gFBServerID[lFBActID[i]] > 0) 
                                                                            && lButtonUp 
                                                                            && PubF.isButton(StartupF.ButFBTip[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("StartupF.ButFBTip", i.ToString()), RunV.gTimeElapsed))) {
                                                                    gCurFBLineNo = i;
                                                                    getHorseDataFromTipStr(StartupF.gFBTipRace[lFBActID[gCurFBLineNo], RunV.gRacNo], RunV.gRacNo, true);
                                                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                    isPress = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        if (((!isPress) && (StartupF.gFBStatus >= 6))) {
                                                            if (((lButtonUp) 
                                                                        && PubF.isButton(ButFBRefresh, lPressPos.x, lPressPos.y, "ButFBRefresh", RunV.gTimeElapsed))) {
                                                                // The refresh stamp is built as month, slash, day,
                                                                // space, hour, so two presses within the same clock
                                                                // hour produce equal strings. In that case only
                                                                // gFBGetTipsStatus is set to 1 and the login bar
                                                                // reset; otherwise FacebookLogin runs and the stamp
                                                                // is stored for the next comparison.
                                                                if ((lFBRefreshTime == RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(System.DateTime.Now.Month.ToString(), "/"), System.DateTime.Now.Day.ToString()), " "), System.DateTime.Now.Hour.ToString()))) {
                                                                    StartupF.gFBGetTipsStatus = 1;
                                                                    lFBLoginBar = 0;
                                                                }
                                                                else {
                                                                    FacebookLogin();
                                                                    lFBRefreshTime = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(System.DateTime.Now.Month.ToString(), "/"), System.DateTime.Now.Day.ToString()), " "), System.DateTime.Now.Hour.ToString());
                                                                }
                                                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                lPressHold = 1000;
                                                                isPress = true;
                                                            }
                                                            else {
                                                                if (PubF.isMouseOver(ButFBRefresh, lPressPos.x, lPressPos.y)) {
                                                                    PubF.DrawSimpleTexture(TexTP_refresh_light, 267, 598);
                                                                    StartupF.DrawTagMouseOver(((int)(ButFBRefresh.xMin)), ((int)(ButFBRefresh.yMin)), "Refresh", "更新");
                                                                    isPress = true;
                                                                }
                                                            }
                                                        }
                                                        if (((!isPress) && (StartupF.gFBStatus >= 6))) {
                                                            if (((lButtonUp) 
                                                                        && PubF.isButton(ButFBLogout, lPressPos.x, lPressPos.y, "ButFBLogout", RunV.gTimeElapsed))) {
                                                                // Logout calls the Prime31 Android Facebook logout,
                                                                // sets gFBQuitLogout, drops gFBStatus to 0 and
                                                                // resets the login bar, then clears the Facebook
                                                                // tips, saves them and saves prefs in that order.
                                                                Prime31.FacebookAndroid.logout();
                                                                StartupF.gFBQuitLogout = true;
                                                                StartupF.gFBStatus = 0;
                                                                lFBLoginBar = 0;
                                                                StartupF.ClearFBTips();
                                                                StartupF.SaveFBTips();
                                                                StartupF.PrefsSave();
                                                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                lPressHold = 1000;
                                                                isPress = true;
                                                            }
                                                            else {
                                                                if (PubF.isMouseOver(ButFBLogout, lPressPos.x, lPressPos.y)) {
                                                                    PubF.DrawSimpleTexture(TexTP_new_select03_logout_light, 330, 597);
                                                                    StartupF.DrawTagMouseOver(((int)(ButFBLogout.xMin)), ((int)(ButFBLogout.yMin)), "Logout", "登出");
                                                                    isPress = true;
                                                                }
                                                            }
                                                        }
                                                        // Login is offered when gFBStatus is 2 or less. The
                                                        // guard at the top of this screen already blocks
                                                        // input for status 1 to 5 with the Facebook source,
                                                        // so in practice it reacts only at 0 or below.
                                                        if (((!isPress) && (StartupF.gFBStatus <= 2))) {
                                                            if ((lButtonUp && PubF.isButton(ButFBLogin, lPressPos.x, lPressPos.y, "ButFBLogin", RunV.gTimeElapsed))) {
                                                                FacebookLogin();
                                                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                lPressHold = 1000;
                                                                isPress = true;
                                                            }
                                                            else {
                                                                if (PubF.isMouseOver(ButFBLogin, lPressPos.x, lPressPos.y)) {
                                                                    PubF.DrawSimpleTexture(TexTP_new_select03_FB_login_light, 310, 300);
                                                                    isPress = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if ((gSelectTip == 4)) {
                                                        // lFriendRegisterStatus 0 is the normal friend view,
                                                        // 1 the registration form. Status 2 or more is
                                                        // caught by the guard at the top of this screen, so
                                                        // the else branch here is reached only with status 1
                                                        // or below 0.
                                                        if ((lFriendRegisterStatus == 0)) {
                                                            // Friend rows, like Facebook rows, react only inside
                                                            // the band from ATop(215) to ATop(594), and only
                                                            // when gFriendStatus is 3 and the add form is
                                                            // closed. lFriendActID maps the row to the stored
                                                            // friend tip.
                                                            if ((!isPress) 
                                                                        && (StartupF.gFriendStatus == 3) 
                                                                        && (lFriendAddFriend == 0) 
                                                                        && (!((lPressPos.y < PubF.ATop(215)))) 
                                                                        && (!((lPressPos.y > PubF.ATop(594))))
                                                             ) {
                                                                i = 1;
                                                                for (; (i < StartupF.ButFriendTip.Length); i++) {
                                                                    if (((lButtonUp) 
                                                                                && PubF.isButton(StartupF.ButFriendTip[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("StartupF.ButFriendTip", i.ToString()), RunV.gTimeElapsed))) {
                                                                        gCurFriendLineNo = i;
                                                                        getHorseDataFromTipStr(StartupF.gFriendTipRace[lFriendActID[gCurFriendLineNo], RunV.gRacNo], RunV.gRacNo, true);
                                                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                        isPress = true;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            // A delete press records the row in gCurFriendLineNo
                                                            // and plays the sound; nothing else in this method
                                                            // acts on that value in the same pass.
                                                            if (((!isPress) 
                                                                        && (StartupF.gFriendStatus == 3) 
                                                                        && (lFriendAddFriend == 0) 
                                                                        && (!((lPressPos.y < PubF.ATop(215)))) 
                                                                        && (!((lPressPos.y > PubF.ATop(594))))
                                                             )) {
                                                                i = 1;
                                                                for (; (i < StartupF.ButFriendDelete.Length); i++) {
                                                                    if (((lButtonUp) 
                                                                                && PubF.isButton(StartupF.ButFriendDelete[i], lPressPos.x, lPressPos.y, RuntimeServices.op_Addition("StartupF.ButFriendDelete", i.ToString()), RunV.gTimeElapsed))) {
                                                                        gCurFriendLineNo = i;
                                                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                        isPress = true;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            // Friend refresh plays the sound, sets the hold
                                                            // value and claims the pass; it changes no friend
                                                            // state in this method.
                                                            if (((!isPress) && (StartupF.gFriendStatus == 3) && (lFriendAddFriend == 0))) {
                                                                if (((lButtonUp) 
                                                                            && PubF.isButton(ButFriendRefresh, lPressPos.x, lPressPos.y, "ButFriendRefresh", RunV.gTimeElapsed))) {
                                                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                    lPressHold = 1000;
                                                                    isPress = true;
                                                                }
                                                                else {
                                                                    if (PubF.isMouseOver(ButFriendRefresh, lPressPos.x, lPressPos.y)) {
                                                                        PubF.DrawSimpleTexture(TexTP_refresh_light, 267, 598);
                                                                        StartupF.DrawTagMouseOver(((int)(ButFriendRefresh.xMin)), ((int)(ButFriendRefresh.yMin)), "Refresh", "更新");
                                                                        isPress = true;
                                                                    }
                                                                }
                                                            }
                                                            // Friend logout sets gFriendStatus to 0, then clears
                                                            // the friend tips, saves them and saves prefs. From
                                                            // the next pass the login and register buttons below
                                                            // become the live ones.
                                                            if (((!isPress) && (StartupF.gFriendStatus == 3) && (lFriendAddFriend == 0))) {
                                                                if (((lButtonUp) 
                                                                            && PubF.isButton(ButFriendLogout, lPressPos.x, lPressPos.y, "ButFriendLogout", RunV.gTimeElapsed))) {
                                                                    StartupF.gFriendStatus = 0;
                                                                    StartupF.ClearFriendTips();
                                                                    StartupF.SaveFriendTips();
                                                                    StartupF.PrefsSave();
                                                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                    lPressHold = 1000;
                                                                    isPress = true;
                                                                }
                                                                else {
                                                                    if (PubF.isMouseOver(ButFriendLogout, lPressPos.x, lPressPos.y)) {
                                                                        PubF.DrawSimpleTexture(TexTP_new_select03_logout_light, 330, 597);
                                                                        StartupF.DrawTagMouseOver(((int)(ButFriendLogout.xMin)), ((int)(ButFriendLogout.yMin)), "Logout", "登出");
                                                                        isPress = true;
                                                                    }
                                                                }
                                                            }
                                                            // The add button opens the add form by setting
                                                            // lFriendAddFriend to 1, unless the count is already
                                                            // 51 or more. For example, with 50 friends the form
                                                            // opens, while with 51 message 20 is shown instead.
                                                            if (((!isPress) && (StartupF.gFriendStatus == 3) && (lFriendAddFriend == 0))) {
                                                                if ((lButtonUp && PubF.isButton(ButFriendAdd, lPressPos.x, lPressPos.y, "ButFriendAdd", RunV.gTimeElapsed))) {
                                                                    if ((StartupF.gFriendCount >= 51)) {
                                                                        gDisplayErrMsg = true;
                                                                        lMsgNo = 20;
                                                                    }
                                                                    else {
                                                                        lFriendAddFriend = 1;
                                                                    }
                                                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                    lPressHold = 1000;
                                                                    isPress = true;
                                                                }
                                                                else {
                                                                    if (PubF.isMouseOver(ButFriendAdd, lPressPos.x, lPressPos.y)) {
                                                                        PubF.DrawSimpleTexture(TexTP_new_select04_AddFriends_light, 390, 597);
                                                                        StartupF.DrawTagMouseOver(((int)(ButFriendAdd.xMin)), ((int)(ButFriendAdd.yMin)), "Add Friend", "新增朋友");
                                                                        isPress = true;
                                                                    }
                                                                }
                                                            }
                                                            // The add form checks the email in order. An empty
                                                            // string gives message 8. A string that
                                                            // CheckisEnglish rejects, or that lacks an @ or a
                                                            // dot, gives message 10. A length over 50 gives
                                                            // message 11. For example, "ab@cd" has no dot and
                                                            // gives 10. Only a string passing all checks sets
                                                            // lFriendAddFriend to 2.
                                                            if (((!isPress) && (StartupF.gFriendStatus == 3) && (lFriendAddFriend == 1))) {
                                                                if (((lButtonUp) 
                                                                            && PubF.isButton(ButFriendAddConfirm, lPressPos.x, lPressPos.y, "ButFriendAddConfirm", RunV.gTimeElapsed))) {
                                                                    if ((lAddEmail == String.Empty)) {
                                                                        gDisplayErrMsg = true;
                                                                        lMsgNo = 8;
                                                                    }
                                                                    else {
                                                                        if (((!PubF.CheckisEnglish(lAddEmail)) 
                                                                                    || ((PubF.inStr(lAddEmail, "@") == - 1)) 
                                                                                    || ((PubF.inStr(lAddEmail, ".") == - 1)))) {
                                                                            gDisplayErrMsg = true;
                                                                            lMsgNo = 10;
                                                                        }
                                                                        else {
                                                                            if ((PubF.Len(lAddEmail) > 50)) {
                                                                                gDisplayErrMsg = true;
                                                                                lMsgNo = 11;
                                                                            }
                                                                            else {
                                                                                lFriendAddFriend = 2;
                                                                            }
                                                                        }
                                                                    }
                                                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                    lPressHold = 1000;
                                                                    isPress = true;
                                                                }
                                                                else {
                                                                    if (PubF.isMouseOver(ButFriendAddConfirm, lPressPos.x, lPressPos.y)) {
                                                                        PubF.DrawSimpleTexture(TexTP_new_select04_Registation_P1_light1, 267, 385);
                                                                        isPress = true;
                                                                    }
                                                                }
                                                            }
                                                            // Leaving the add form sets lFriendAddFriend back to
                                                            // 0, which makes the friend rows and buttons above
                                                            // live again.
                                                            if (((!isPress) && (StartupF.gFriendStatus == 3) && (lFriendAddFriend == 1))) {
                                                                if (((lButtonUp) 
                                                                            && PubF.isButton(ButFriendAddConfirmExit, lPressPos.x, lPressPos.y, "ButFriendAddConfirmExit", RunV.gTimeElapsed))) {
                                                                    lFriendAddFriend = 0;
                                                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                    lPressHold = 1000;
                                                                    isPress = true;
                                                                }
                                                                else {
                                                                    if (PubF.isMouseOver(ButFriendAddConfirmExit, lPressPos.x, lPressPos.y)) {
                                                                        PubF.DrawSimpleTexture(TexTP_new_select04_Registation_P2_light2, 464, 450);
                                                                        isPress = true;
                                                                    }
                                                                }
                                                            }
                                                            // Login runs the same three email checks on
                                                            // gFriendLoginEmail as the add form. Success sets
                                                            // gFriendStatus to 1, which the guard at the top of
                                                            // this screen then treats as blocking, so no control
                                                            // on this screen reacts while it stays at 1 or 2.
                                                            if (((!isPress) && (StartupF.gFriendStatus == 0))) {
                                                                if ((lButtonUp && PubF.isButton(ButFriendLogin, lPressPos.x, lPressPos.y, "ButFriendLogin", RunV.gTimeElapsed))) {
                                                                    if ((StartupF.gFriendLoginEmail == String.Empty)) {
                                                                        gDisplayErrMsg = true;
                                                                        lMsgNo = 8;
                                                                    }
                                                                    else {
                                                                        if (((!PubF.CheckisEnglish(StartupF.gFriendLoginEmail)) 
                                                                                    || ((PubF.inStr(StartupF.gFriendLoginEmail, "@") == - 1)) 
                                                                                    || ((PubF.inStr(StartupF.gFriendLoginEmail, ".") == - 1)))) {
                                                                            gDisplayErrMsg = true;
                                                                            lMsgNo = 10;
                                                                        }
                                                                        else {
                                                                            if ((PubF.Len(StartupF.gFriendLoginEmail) > 50)) {
                                                                                gDisplayErrMsg = true;
                                                                                lMsgNo = 11;
                                                                            }
                                                                            else {
                                                                                StartupF.gFriendStatus = 1;
                                                                            }
                                                                        }
                                                                    }
                                                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                    lPressHold = 1000;
                                                                    isPress = true;
                                                                }
                                                                else {
                                                                    if (PubF.isMouseOver(ButFriendLogin, lPressPos.x, lPressPos.y)) {
                                                                        PubF.DrawSimpleTexture(TexTP_new_select04_Registation_P1_light1, 267, 385);
                                                                        isPress = true;
                                                                    }
                                                                }
                                                            }
                                                            // Register opens the registration form by setting
                                                            // lFriendRegisterStatus to 1, which swaps this view
                                                            // for the form branch below on the next pass.
                                                            if (((!isPress) && (StartupF.gFriendStatus == 0))) {
                                                                if ((lButtonUp && PubF.isButton(ButFriendRegister, lPressPos.x, lPressPos.y, "ButFriendRegister", RunV.gTimeElapsed))) {
                                                                    lFriendRegisterStatus = 1;
                                                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                    lPressHold = 1000;
                                                                    isPress = true;
                                                                }
                                                                else {
                                                                    if (PubF.isMouseOver(ButFriendRegister, lPressPos.x, lPressPos.y)) {
                                                                        PubF.DrawSimpleTexture(TexTP_new_select04_Registation_P1_light2, 410, 450);
                                                                        isPress = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else {
                                                            if ((lFriendRegisterStatus == 1)) {
                                                                if ((!isPress)) {
                                                                    // Registration checks the email as the other forms
                                                                    // do, then the nickname: empty gives message 9, an
                                                                    // English name over 20 gives 12, and a non-English
                                                                    // name over 4 gives 21.
                                                                    if ((lButtonUp && PubF.isButton(ButRegisterOK, lPressPos.x, lPressPos.y, "ButRegisterOK", RunV.gTimeElapsed))) {
                                                                        if ((lRegisterEmail == String.Empty)) {
                                                                            gDisplayErrMsg = true;
                                                                            lMsgNo = 8;
                                                                        }
                                                                        else {
                                                                            if (((!PubF.CheckisEnglish(lRegisterEmail)) 
                                                                                        || ((PubF.inStr(lRegisterEmail, "@") == - 1)) 
                                                                                        || ((PubF.inStr(lRegisterEmail, ".") == - 1)))) {
                                                                                gDisplayErrMsg = true;
                                                                                lMsgNo = 10;
                                                                            }
                                                                            else {
                                                                                if ((PubF.Len(lRegisterEmail) > 50)) {
                                                                                    gDisplayErrMsg = true;
                                                                                    lMsgNo = 11;
                                                                                }
                                                                                else {
                                                                                    if ((lNickName == String.Empty)) {
                                                                                        gDisplayErrMsg = true;
                                                                                        lMsgNo = 9;
                                                                                    }
                                                                                    else {
                                                                                        // Length is measured by PubF.Len in both cases; a
                                                                                        // 5-length name passes when CheckisEnglish accepts
                                                                                        // it but fails with message 21 when it does not.
                                                                                        if (((PubF.CheckisEnglish(lNickName)) 
                                                                                                    && (PubF.Len(lNickName) > 20))) {
                                                                                            gDisplayErrMsg = true;
                                                                                            lMsgNo = 12;
                                                                                        }
                                                                                        else {
                                                                                            if (((!PubF.CheckisEnglish(lNickName)) 
                                                                                                        && (PubF.Len(lNickName) > 4))) {
                                                                                                gDisplayErrMsg = true;
                                                                                                lMsgNo = 21;
                                                                                            }
                                                                                            else {
                                                                                                // Status 2 makes the screen guard block all input on
                                                                                                // the friend source, so no further presses are taken
                                                                                                // here while it holds.
                                                                                                lFriendRegisterStatus = 2;
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                        lPressHold = 1000;
                                                                        isPress = true;
                                                                    }
                                                                    else {
                                                                        if (PubF.isMouseOver(ButRegisterOK, lPressPos.x, lPressPos.y)) {
                                                                            PubF.DrawSimpleTexture(TexTP_new_select04_Registation_P2_light1, 267, 461);
                                                                            isPress = true;
                                                                        }
                                                                    }
                                                                }
                                                                if ((!isPress)) {
                                                                    // Back on the form returns to the normal friend view
                                                                    // by setting lFriendRegisterStatus to 0, without
                                                                    // validating or keeping anything from the form in
                                                                    // this method.
                                                                    if ((lButtonUp && PubF.isButton(ButRegisterBack, lPressPos.x, lPressPos.y, "ButRegisterBack", RunV.gTimeElapsed))) {
                                                                        lFriendRegisterStatus = 0;
                                                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                                        lPressHold = 1000;
                                                                        isPress = true;
                                                                    }
                                                                    else {
                                                                        if (PubF.isMouseOver(ButRegisterBack, lPressPos.x, lPressPos.y)) {
                                                                            PubF.DrawSimpleTexture(TexTP_new_select04_Registation_P2_light2, 464, 461);
                                                                            isPress = true;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // The close button is tested after every
                                                    // source-specific block, so it works on all four
                                                    // sources whenever the screen guards allow input and
                                                    // nothing above claimed the pass.
                                                    if ((!isPress)) {
                                                        if ((lButtonUp && PubF.isButton(ButCloseTips, lPressPos.x, lPressPos.y, "ButCloseTips", RunV.gTimeElapsed))) {
                                                            gRaceCardScreen = 1;
                                                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                                            lPressHold = 1000;
                                                            isPress = true;
                                                        }
                                                        else {
                                                            if (PubF.isMouseOver(ButCloseTips, lPressPos.x, lPressPos.y)) {
                                                                PubF.DrawSimpleTexture(TexTP_back_light, 528, 598);
                                                                StartupF.DrawTagMouseOver(((int)(ButCloseTips.xMin)), ((int)(ButCloseTips.yMin)), "Back", "返回");
                                                                isPress = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else {
                                // Screen 9 shows the input hints panel, with a close button and a
                                // tick box whose state is kept in lTempInputHintsClick until the
                                // panel is closed.
                                if ((gRaceCardScreen == 9)) {
                                    if ((!isPress)) {
                                        if (((lButtonUp) 
                                                    && PubF.isButtonUp(ButInputHintsClose, lPressPos.x, lPressPos.y, "ButInputHintsClose", RunV.gTimeElapsed))) {
                                            // Only a ticked box is written: gInputHints becomes 1
                                            // and is saved to PlayerPrefs under InputHints, with
                                            // PlayerPrefs.Save forcing the write. Closing with the
                                            // box clear leaves the stored setting untouched.
                                            if ((lTempInputHintsClick == 1)) {
                                                StartupF.gInputHints = 1;
                                                PlayerPrefs.SetInt("InputHints", StartupF.gInputHints);
                                                PlayerPrefs.Save();
                                            }
                                            gRaceCardScreen = 1;
                                            lPressHold = 1000;
                                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                            isPress = true;
                                        }
                                        else {
                                            if (PubF.isMouseOver(ButInputHintsClose, lPressPos.x, lPressPos.y)) {
                                                GUI.DrawTexture(PubF.ARect(458, 265, Texpulsing_effect_close_light.width, Texpulsing_effect_close_light.height), Texpulsing_effect_close_light, ScaleMode.StretchToFill, true, 0f);
                                                isPress = true;
                                            }
                                        }
                                    }
                                    // Each press flips the tick between 0 and 1. The box has no
                                    // hover branch.
                                    if (((!isPress) 
                                                && lButtonUp 
                                                && (PubF.isButtonUp(ButInputHintsClick, lPressPos.x, lPressPos.y, "ButInputHintsClick", RunV.gTimeElapsed)))) {
                                        if ((lTempInputHintsClick == 0)) {
                                            lTempInputHintsClick = 1;
                                        }
                                        else {
                                            lTempInputHintsClick = 0;
                                        }
                                        lPressHold = 1000;
                                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
                                        isPress = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // When no control claimed this pass, by release or by hover, both mouse-over timers return
        // to 0; any hover in this pass keeps them as they are.
        if ((!isPress)) {
            SelectGridMouseOverInterval = 0;
            StartupF.PopMenuMouseOverInterval = 0;
        }
    }
}
