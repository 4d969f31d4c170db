/*
 * Draws the race-selection panel, the help pages and the case bar with Unity's immediate-mode GUI,
 * and loads or drops the help-page textures for the current language. DrawSelectRace reads the
 * parallel StartupF race arrays by index and places each present race in a two-column grid.
 * DrawHelp shows one help texture chosen by lHelpNo, so LoadHelpTexture must have filled the
 * matching set first: lFlag 1 loads the RG pages, any other value loads the USING pages, and it
 * sets lLoadHelpTexture. ClearHelpTexture nulls the same fields. DrawSelectRace and DrawHelp set
 * GUI.color to white and end by restoring lDefaultColor.
 */
using UnityEngine;

public partial class RaceCard : MonoBehaviour {

    public virtual void DrawSelectRace() {
        GUI.color = Color.white;
        // The background box is drawn first so that every race entry drawn afterwards in this call
        // appears on top of it.
        GUI.DrawTexture(new Rect(PubF.ALeft(497), PubF.AHeight(82),
            PubF.AWidth(TexSelectRace_box.width), PubF.AHeight(TexSelectRace_box.height)),
            TexSelectRace_box, ScaleMode.ScaleAndCrop, true, 0);

        int xx;
        int yy = 0;
        int yy1;
        int cc = 0;
        // Index 0 is skipped, and a race is shown only when its gSRacNo entry is positive.
        // TexSelectRace_no, gSRacETrack, the class arrays and gSRacDistance are read at the same
        // index, so they need at least as many entries as gSRacNo.
        for (int i = 1; i < StartupF.gSRacNo.Length; i++) {
            if (StartupF.gSRacNo[i] > 0) {
                cc++;
                // The column comes from the index's parity: odd indices go to x 510 and even ones
                // to x 688.
                switch (i) {
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 9:
                    case 11:
                        xx = 510;
                        break;
                    default:
                        xx = 688;
                        break;
                }
                // Each pair of indices shares a row, and rows are 78 apart starting at 117. For
                // example, i = 6 gives x 688 and y 273. An index above 12 matches no case here, so
                // it keeps the previous yy and goes in the 688 column.
                switch (i) {
                    case 1:
                    case 2:
                        yy = 117;
                        break;
                    case 3:
                    case 4:
                        yy = 195;
                        break;
                    case 5:
                    case 6:
                        yy = 273;
                        break;
                    case 7:
                    case 8:
                        yy = 351;
                        break;
                    case 9:
                    case 10:
                        yy = 429;
                        break;
                    case 11:
                    case 12:
                        yy = 507;
                        break;
                }
                // The race-number texture is drawn at the cell's top-left, and the track overlay
                // goes at the same point.
                GUI.DrawTexture(PubF.ARect(xx, yy, TexSelectRace_no[i].width, TexSelectRace_no[i].height), TexSelectRace_no[i],
                    ScaleMode.ScaleAndCrop, true, 5);

                // A track code of exactly "AWT" selects the dirt overlay. Any other value,
                // including null, falls to the green overlay.
                if (StartupF.gSRacETrack[i] == "AWT")
                    GUI.DrawTexture(PubF.ARect(xx, yy, TexSelectRace_Dirt.width, TexSelectRace_Dirt.height), TexSelectRace_Dirt,
                        ScaleMode.ScaleAndCrop, true, 5);
                else
                    GUI.DrawTexture(PubF.ARect(xx, yy, TexSelectRace_Green.width, TexSelectRace_Green.height), TexSelectRace_Green,
                        ScaleMode.ScaleAndCrop, true, 0);

                // 賽事名稱
                if (RunV.gLang == 1) {
                    // The name is drawn twice: white one pixel down and right, then red on top,
                    // which leaves a white edge around the red text. gLang 1 uses gSRacEClass, and
                    // any other value uses gSRacCClass.
                    PubF.DrawText(StartupF.gSRacEClass[i], xx + 9, yy + 9, 150, 200, 0.9f, 1, Color.white, Color.white, 2);
                    PubF.DrawText(StartupF.gSRacEClass[i], xx + 8, yy + 8, 150, 200, 0.9f, 1, Color.red, Color.white, 2);
                } else {
                    PubF.DrawText(StartupF.gSRacCClass[i], xx + 9, yy + 9, 150, 200, 0.9f, 1, Color.white, Color.white, 2);
                    PubF.DrawText(StartupF.gSRacCClass[i], xx + 8, yy + 8, 150, 200, 0.9f, 1, Color.red, Color.white, 2);
                }
                // 距離
                PubF.DrawText(StartupF.gSRacDistance[i].ToString(), xx + 101, yy + 31, 200, 200, 1f, 1.1f, Color.white, Color.white, 0);
            }
        }
        // Restoring lDefaultColor keeps the white tint set at the start from leaking into later
        // GUI drawing.
        GUI.color = lDefaultColor;
    }

    public virtual void DrawHelp() {
        GUI.color = Color.white;
        // lHelpNo 0 shows the select-button hint, 1 to 4 show the RG pages and 11 to 19 show the
        // USING pages. Any other value draws nothing. Each page is centred in a 960 by 640 layout
        // with integer division; for example, a width of 801 gives x = 159 / 2 = 79.
        switch (lHelpNo) {
            case 0:
                GUI.DrawTexture(PubF.ARect((960 - Texhelp_select_button.width) / 2, (640 - Texhelp_select_button.height) / 2, Texhelp_select_button.width, Texhelp_select_button.height), Texhelp_select_button,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 1:
                GUI.DrawTexture(PubF.ARect((960 - TexRG_1.width) / 2, (640 - TexRG_1.height) / 2, TexRG_1.width, TexRG_1.height), TexRG_1,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 2:
                GUI.DrawTexture(PubF.ARect((960 - TexRG_2.width) / 2, (640 - TexRG_2.height) / 2, TexRG_2.width, TexRG_2.height), TexRG_2,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 3:
                GUI.DrawTexture(PubF.ARect((960 - TexRG_3.width) / 2, (640 - TexRG_3.height) / 2, TexRG_3.width, TexRG_3.height), TexRG_3,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 4:
                // TexRG_ENG4 is assigned only in the gLang 1 branch of LoadHelpTexture.
                GUI.DrawTexture(PubF.ARect((960 - TexRG_ENG4.width) / 2, (640 - TexRG_ENG4.height) / 2, TexRG_ENG4.width, TexRG_ENG4.height), TexRG_ENG4,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;

            #region -- using --
            case 11:
                GUI.DrawTexture(PubF.ARect((960 - TexUSING_1.width) / 2, (640 - TexUSING_1.height) / 2, TexUSING_1.width, TexUSING_1.height), TexUSING_1,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 12:
                GUI.DrawTexture(PubF.ARect((960 - TexUSING_2.width) / 2, (640 - TexUSING_2.height) / 2, TexUSING_2.width, TexUSING_2.height), TexUSING_2,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 13:
                GUI.DrawTexture(PubF.ARect((960 - TexUSING_3.width) / 2, (640 - TexUSING_3.height) / 2, TexUSING_3.width, TexUSING_3.height), TexUSING_3,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 14:
                GUI.DrawTexture(PubF.ARect((960 - TexUSING_4.width) / 2, (640 - TexUSING_4.height) / 2, TexUSING_4.width, TexUSING_4.height), TexUSING_4,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 15:
                GUI.DrawTexture(PubF.ARect((960 - TexUSING_5.width) / 2, (640 - TexUSING_5.height) / 2, TexUSING_5.width, TexUSING_5.height), TexUSING_5,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 16:
                GUI.DrawTexture(PubF.ARect((960 - TexUSING_6.width) / 2, (640 - TexUSING_6.height) / 2, TexUSING_6.width, TexUSING_6.height), TexUSING_6,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 17:
                GUI.DrawTexture(PubF.ARect((960 - TexUSING_7.width) / 2, (640 - TexUSING_7.height) / 2, TexUSING_7.width, TexUSING_7.height), TexUSING_7,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 18:
                GUI.DrawTexture(PubF.ARect((960 - TexUSING_8.width) / 2, (640 - TexUSING_8.height) / 2, TexUSING_8.width, TexUSING_8.height), TexUSING_8,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            case 19:
                GUI.DrawTexture(PubF.ARect((960 - TexUSING_9.width) / 2, (640 - TexUSING_9.height) / 2, TexUSING_9.width, TexUSING_9.height), TexUSING_9,
                    ScaleMode.ScaleAndCrop, true, 0);
                break;
            #endregion
            default:
                break;
        }
        GUI.color = lDefaultColor;
    }

    /// <summary>
    /// Draws the case bar along the bottom at y 436, then, unless gShowHowToPlay is non-zero,
    /// overlays a highlight at y 422 for the selected case. gSelectCase 2 puts the highlight at x
    /// 319 and 3 puts it at x 630. Any other value, including 1 or 0, puts it at x 8, so exactly
    /// one highlight shows whenever the check passes.
    /// </summary>
    public virtual void DrawCase() {
        GUI.DrawTexture(PubF.ARect(0, 436, Texcase.width, Texcase.height), Texcase,
            ScaleMode.ScaleAndCrop, true, 0);

        if (StartupF.gShowHowToPlay == 0) {
            if (StartupF.gSelectCase == 2)
                GUI.DrawTexture(PubF.ARect(319, 422, Texcase2_light2.width, Texcase2_light2.height),
                    Texcase2_light2, ScaleMode.ScaleAndCrop, true, 0);
            else if (StartupF.gSelectCase == 3)
                GUI.DrawTexture(PubF.ARect(630, 422, Texcase3_light2.width, Texcase3_light2.height),
                    Texcase3_light2, ScaleMode.ScaleAndCrop, true, 0);
            else
                GUI.DrawTexture(PubF.ARect(8, 422, Texcase1_light2.width, Texcase1_light2.height),
                    Texcase1_light2, ScaleMode.ScaleAndCrop, true, 0);
        }
    }

    /// <summary>
    /// gLang 1 picks the ENG asset names and any other value picks the CHI ones, while lFlag picks
    /// which page set is replaced; the other set's fields are left as they are. Resources.Load
    /// returns null for a missing asset, and the as-cast gives null for a non-texture, so a missing
    /// page leaves its field null. The CHI RG branch loads three pages and does not touch
    /// TexRG_ENG4.
    /// </summary>
    public virtual void LoadHelpTexture(int lFlag) {
        if (RunV.gLang == 1) {
            if (lFlag == 1) {
                TexRG_1 = Resources.Load("RG_ENG1") as Texture;
                TexRG_2 = Resources.Load("RG_ENG2") as Texture;
                TexRG_3 = Resources.Load("RG_ENG3") as Texture;
                TexRG_ENG4 = Resources.Load("RG_ENG4") as Texture;
            } else {
                TexUSING_1 = Resources.Load("USING_ENG1") as Texture;
                TexUSING_2 = Resources.Load("USING_ENG2") as Texture;
                TexUSING_3 = Resources.Load("USING_ENG3") as Texture;
                TexUSING_4 = Resources.Load("USING_ENG4") as Texture;
                TexUSING_5 = Resources.Load("USING_ENG5") as Texture;
                TexUSING_6 = Resources.Load("USING_ENG6") as Texture;
                TexUSING_7 = Resources.Load("USING_ENG7") as Texture;
                TexUSING_8 = Resources.Load("USING_ENG8") as Texture;
                TexUSING_9 = Resources.Load("USING_ENG9") as Texture;
            }
        } else {
            if (lFlag == 1) {
                TexRG_1 = Resources.Load("RG_CHI1") as Texture;
                TexRG_2 = Resources.Load("RG_CHI2") as Texture;
                TexRG_3 = Resources.Load("RG_CHI3") as Texture;
            } else {
                TexUSING_1 = Resources.Load("USING_CHI1") as Texture;
                TexUSING_2 = Resources.Load("USING_CHI2") as Texture;
                TexUSING_3 = Resources.Load("USING_CHI3") as Texture;
                TexUSING_4 = Resources.Load("USING_CHI4") as Texture;
                TexUSING_5 = Resources.Load("USING_CHI5") as Texture;
                TexUSING_6 = Resources.Load("USING_CHI6") as Texture;
                TexUSING_7 = Resources.Load("USING_CHI7") as Texture;
                TexUSING_8 = Resources.Load("USING_CHI8") as Texture;
                TexUSING_9 = Resources.Load("USING_CHI9") as Texture;
            }
        }
        // The flag is set after either branch, whether or not each load found its asset.
        lLoadHelpTexture = true;
    }

    /// <summary>
    /// Nulls every help-page field so that the page textures are no longer referenced from here. A
    /// DrawHelp call after this and before the next LoadHelpTexture passes null textures to
    /// DrawTexture.
    /// </summary>
    public virtual void ClearHelpTexture() {
        TexRG_1 = null;
        TexRG_2 = null;
        TexRG_3 = null;

        TexUSING_1 = null;
        TexUSING_2 = null;
        TexUSING_3 = null;
        TexUSING_4 = null;
        TexUSING_5 = null;
        TexUSING_6 = null;
        TexUSING_7 = null;
        TexUSING_8 = null;
        TexUSING_9 = null;


        // TexRG_ENG4 is nulled only under gLang 1, which matches the only branch of
        // LoadHelpTexture that assigns it.
        if (RunV.gLang == 1) TexRG_ENG4 = null;
    }

}
