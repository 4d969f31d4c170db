/*
 * Draws whichever pop-up picker is open as columns of striped bars with yellow labels, works out
 * the select-all button state from the per-slot selection arrays, and highlights the hovered bar,
 * adding an enlarged tag after a hover delay. DrawPopMenu finds the open picker from the
 * lSel...PopMenu flags, places each bar through DrawPopMenuBar and labels it with PubF.DrawText
 * using the same row formula, 108 + (row - 1) * 38 or * 76. DrawPopMenuMouseOver reuses the picker
 * buttons' rectangles and the same label values, and hands the zoom drawing to DrawTag or
 * DrawTagRunningMethod. Positions are layout units that pass through PubF's ARect, ALeft, ATop,
 * AWidth and AHeight before drawing. The hover delay lives in the shared
 * StartupF.PopMenuMouseOverInterval.
 */
using UnityEngine;

public partial class RaceCard : MonoBehaviour
{
    /// <summary>
    /// Only the first set flag in the chain is drawn, so if several were true the earlier picker
    /// wins. Each picker branch ends by computing lSelectAllButtonStatus: 2 when every slot that
    /// has a start number and is not scratched already has a nonzero pick, 1 as soon as one such
    /// slot still holds 0.
    /// </summary>
    public virtual void DrawPopMenu()
    {
        // Zero means no picker is open; it survives to the end only when none of the flags is set,
        // which selects the dark select-all image.
        lSelectAllButtonStatus = 0;
        if (this.lSelDrawPopMenu)
        {
            // Slots run from 1 to RunV.gNoofRacingHorse. A slot without a start number or marked
            // scratched leaves its row empty instead of closing the gap, so the row number always
            // equals the slot number. For slot 3 the bar and label sit at top 108 + 2 * 38 = 184.
            int num1 = 1;
            while (num1 <= RunV.gNoofRacingHorse)
            {
                if ((StartupF.gSRunStrNo[RunV.gRacNo, num1] > 0) && (StartupF.gSRunScratch[RunV.gRacNo, num1] == 0))
                {
                    // Bar size 1 is the short bar; the 93 by 38 label box covers exactly one row.
                    this.DrawPopMenuBar(num1, 361, 1);
                    PubF.DrawText(num1.ToString(), 361, 108 + ((num1 - 1) * 38), 93, 38, 1f, 1f, Color.yellow, this.lDefaultColor, 4);
                }
                num1++;
            }
        }
        else if (this.lSelWeightPopMenu)
        {
            // 28 bars in two columns of 14: values 1 to 14 go at left 410 in rows 1 to 14, values
            // 15 to 28 at left 503 in rows 1 to 14 again. For i = 15 the bar is at left 503, row
            // 1.
            int i = 1;
            while (i <= 28)
            {
                int num3;
                int num4;
                if (i <= 14)
                {
                    num4 = 410;
                    num3 = i;
                }
                else
                {
                    num4 = 503;
                    num3 = i - 14;
                }
                this.DrawPopMenuBar(num3, num4, 1);
                // Only the first 21 bars get a label, counting down as 134 - i: i = 1 shows 133
                // and i = 21 shows 113, while bars 22 to 28 stay blank. DrawPopMenuMouseOver
                // builds the zoom tag with the same 134 - x, so both must change together.
                if (i <= 21)
                {
                    PubF.DrawText((134 - i).ToString(), num4, 108 + ((num3 - 1) * 38), 93, 38, 1f, 1f, Color.yellow, this.lDefaultColor, 4);
                }
                i++;
            }
            this.lSelectAllButtonStatus = 2;
            // The scan starts at index 1, so index 0 of the selection array is never checked. The
            // loop bound is the selection array's length, and the same index is used for the slot
            // tests in StartupF.gSRunStrNo and gSRunScratch.
            i = 1;
            while (i < this.lSelWeight.Length)
            {
                if ((((this.lSelWeight[i] == 0) && (StartupF.gSRunStrNo[RunV.gRacNo, i] > 0)) && (StartupF.gSRunScratch[RunV.gRacNo, i] == 0)))
                {
                    this.lSelectAllButtonStatus = 1;
                    break;
                }
                i++;
            }
        }
        else if (this.lSelJockeyPopMenu)
        {
            // Same two-column layout as the weight picker, at lefts 576 and 752 with wide bars
            // (size 2).
            int j = 1;
            while (j <= 28)
            {
                int num6;
                int num7;
                if (j <= 14)
                {
                    num7 = 576;
                    num6 = j;
                }
                else
                {
                    num7 = 752;
                    num6 = j - 14;
                }
                this.DrawPopMenuBar(num6, num7, 2);
                // Rows past StartupF.gNoofSelectJockey keep an empty bar. A nonzero
                // StartupF.gSelectLessWeight entry is appended as "(-n)", so 3 gives "(-3)".
                // RunV.gLang == 1 picks the English name array with a smaller text scale; any
                // other value picks the second name array.
                if (j <= StartupF.gNoofSelectJockey)
                {
                    string str = string.Empty;
                    if (StartupF.gSelectLessWeight[j] != 0)
                    {
                        str = "(-" + StartupF.gSelectLessWeight[j] + ")";
                    }
                    if (RunV.gLang == 1)
                    {
                        PubF.DrawText(StartupF.gSelectJockeyEName[j] + str, num7, 108 + ((num6 - 1) * 38), 176, 38, 0.9f, 1.1f, Color.yellow, this.lDefaultColor, 4);
                    }
                    else
                    {
                        PubF.DrawText(StartupF.gSelectJockeyCName[j] + str, num7, 108 + ((num6 - 1) * 38), 176, 38, 1.3f, 1.2f, Color.yellow, this.lDefaultColor, 4);
                    }
                }
                j++;
            }
            this.lSelectAllButtonStatus = 2;
            j = 1;
            while (j < this.lSelJockey.Length)
            {
                if ((((this.lSelJockey[j] == 0) && (StartupF.gSRunStrNo[RunV.gRacNo, j] > 0)) && (StartupF.gSRunScratch[RunV.gRacNo, j] == 0)))
                {
                    this.lSelectAllButtonStatus = 1;
                    break;
                }
                j++;
            }
        }
        else if (this.lSelAbilityPopMenu)
        {
            // Ten half bars (size 4) fill rows 3 to 12 of the single column at left 650. Rows 1
            // and 2 and row 13 are left free for the two paging bars drawn next.
            int k = 1;
            while (k <= 10)
            {
                int num9 = 650;
                int num10 = k + 2;
                this.DrawPopMenuBar(num10, num9, 4);
                PubF.DrawText(this.lSelAbilityList[k].ToString(), num9, 108 + ((num10 - 1) * 38), 133, 38, 1f, 1f, Color.yellow, this.lDefaultColor, 4);
                k++;
            }
            // The paging bars are tall bars 76 high, at top 108 over rows 1 and 2 and at top 564
            // (108 + 12 * 38) over the row after the list.
            GUI.DrawTexture(PubF.ARect(650, 108, Texbutton_bar_H_bg01.width, Texbutton_bar_H_bg01.height), Texbutton_bar_H_bg01, ScaleMode.StretchToFill, true);
            GUI.DrawTexture(PubF.ARect(650, 564, Texbutton_bar_H_bg02.width, Texbutton_bar_H_bg02.height), Texbutton_bar_H_bg02, ScaleMode.StretchToFill, true);
            // The upper paging label needs lSelectAbilityStart of at least 11 and reads start - 10
            // to start - 1. The lower one needs start at most 131 and reads start + 10 to start +
            // 19. With start 21 they show "11...20" and "31...40".
            if (this.lSelectAbilityStart >= 11)
            {
                PubF.DrawText(((this.lSelectAbilityStart - 10).ToString() + "...") + (this.lSelectAbilityStart - 1).ToString(), 648, 108, 133, 76, 1.1f, 1.2f, Color.yellow, this.lDefaultColor, 4);
            }
            if (this.lSelectAbilityStart <= 131)
            {
                PubF.DrawText(((this.lSelectAbilityStart + 10).ToString() + "...") + (this.lSelectAbilityStart + 19).ToString(), 648, 564, 133, 76, 1.1f, 1.2f, Color.yellow, this.lDefaultColor, 4);
            }
            this.lSelectAllButtonStatus = 2;
            k = 1;
            while (k < this.lSelAbility.Length)
            {
                if ((((this.lSelAbility[k] == 0) && (StartupF.gSRunStrNo[RunV.gRacNo, k] > 0)) && (StartupF.gSRunScratch[RunV.gRacNo, k] == 0)))
                {
                    this.lSelectAllButtonStatus = 1;
                    break;
                }
                k++;
            }
        }
        else if (this.lSelMinDistancePopMenu)
        {
            // Seven tall bars at left 518, spaced 76 apart, so bar m sits at 108 + (m - 1) * 76
            // and bar 7 at 564. A bar gets its distance plus "m" only while m is inside
            // lSelDistanceList, so a shorter list leaves the lower bars blank.
            int m = 1;
            while (m <= 7)
            {
                this.DrawPopMenuBar(m, 518, 3);
                if (m < this.lSelDistanceList.Length)
                {
                    PubF.DrawText(this.lSelDistanceList[m].ToString() + "m", 518, 108 + ((m - 1) * 76), 131, 76, 1.2f, 1.2f, Color.yellow, this.lDefaultColor, 4);
                }
                m++;
            }
            this.lSelectAllButtonStatus = 2;
            m = 1;
            while (m < this.lSelMinDistance.Length)
            {
                if ((((this.lSelMinDistance[m] == 0) && (StartupF.gSRunStrNo[RunV.gRacNo, m] > 0)) && (StartupF.gSRunScratch[RunV.gRacNo, m] == 0)))
                {
                    this.lSelectAllButtonStatus = 1;
                    break;
                }
                m++;
            }
        }
        else if (this.lSelMaxDistancePopMenu)
        {
            // Laid out like the minimum distance picker from the same lSelDistanceList, but at
            // left 784; only the selection array checked for select-all differs.
            int n = 1;
            while (n <= 7)
            {
                this.DrawPopMenuBar(n, 784, 3);
                if (n < this.lSelDistanceList.Length)
                {
                    PubF.DrawText(this.lSelDistanceList[n].ToString() + "m", 784, 108 + ((n - 1) * 76), 131, 76, 1.2f, 1.2f, Color.yellow, this.lDefaultColor, 4);
                }
                n++;
            }
            this.lSelectAllButtonStatus = 2;
            n = 1;
            while (n < this.lSelMaxDistance.Length)
            {
                if ((((this.lSelMaxDistance[n] == 0) && (StartupF.gSRunStrNo[RunV.gRacNo, n] > 0)) && (StartupF.gSRunScratch[RunV.gRacNo, n] == 0)))
                {
                    this.lSelectAllButtonStatus = 1;
                    break;
                }
                n++;
            }
        }
        else if (this.lSelConditionPopMenu)
        {
            // One bar per entry of lSelConditionList from index 1, so the column grows with the
            // list. Each label is the text getCondition returns for the stored value.
            int num11 = 1;
            while (num11 < this.lSelConditionList.Length)
            {
                this.DrawPopMenuBar(num11, 863, 1);
                PubF.DrawText(this.getCondition(this.lSelConditionList[num11]), 863, 108 + ((num11 - 1) * 38), 93, 38, 1f, 1f, Color.yellow, this.lDefaultColor, 4);
                num11++;
            }
            this.lSelectAllButtonStatus = 2;
            num11 = 1;
            while (num11 < this.lSelCondition.Length)
            {
                if ((((this.lSelCondition[num11] == 0) && (StartupF.gSRunStrNo[RunV.gRacNo, num11] > 0)) && (StartupF.gSRunScratch[RunV.gRacNo, num11] == 0)))
                {
                    this.lSelectAllButtonStatus = 1;
                    break;
                }
                num11++;
            }
        }
        else if (this.lSelRunningMethodPopMenu)
        {
            // Seven tall bars at left 731, but only four are filled. Texbig_bar_style[1] to [4]
            // are drawn scaled by 1.1, inset 8 units right and 16 down from each bar, so the image
            // for n = 2 starts at top 200. Bars 5 to 7 stay empty.
            int num12 = 1;
            while (num12 <= 7)
            {
                this.DrawPopMenuBar(num12, 731, 3);
                num12++;
            }
            int num13 = 1;
            while (num13 <= 4)
            {
                GUI.DrawTexture(PubF.ARect(739, 124 + ((num13 - 1) * 76), (int) (Texbig_bar_style[num13].width * 1.1f), (int) (Texbig_bar_style[num13].height * 1.1f)), Texbig_bar_style[num13], ScaleMode.StretchToFill, true);
                num13++;
            }
            this.lSelectAllButtonStatus = 2;
            num13 = 1;
            while (num13 < this.lSelRunningMethod.Length)
            {
                if ((((this.lSelRunningMethod[num13] == 0) && (StartupF.gSRunStrNo[RunV.gRacNo, num13] > 0)) && (StartupF.gSRunScratch[RunV.gRacNo, num13] == 0)))
                {
                    this.lSelectAllButtonStatus = 1;
                    break;
                }
                num13++;
            }
        }
        // Status 1 matches neither test, so no overlay image is drawn while at least one eligible
        // slot is still unset.
        if (this.lSelectAllButtonStatus == 0)
        {
            GUI.DrawTexture(PubF.ARect(651, 4, Texselect_all_dark.width, Texselect_all_dark.height), Texselect_all_dark, ScaleMode.StretchToFill, true);
        }
        else if (this.lSelectAllButtonStatus == 2)
        {
            GUI.DrawTexture(PubF.ARect(651, 4, Texselect_all_non.width, Texselect_all_non.height), Texselect_all_non, ScaleMode.StretchToFill, true);
        }
    }

    /// <summary>
    /// x is the row: odd rows up to 29 use the _01 textures, and every other value (even rows and
    /// anything above 29) uses the _02 ones, which gives alternating stripes. lBarSize 1, 2 and 3
    /// choose the S, L and H textures, and any other value, such as the 4 used by the ability
    /// picker, chooses the H half texture. Only size 3 uses a 76 row pitch; the rest use 38.
    /// </summary>
    public virtual void DrawPopMenuBar(int x, int lLeft, int lBarSize)
    {
        switch (x)
        {
            case 1:
            case 3:
            case 5:
            case 7:
            case 9:
            case 11:
            case 13:
            case 15:
            case 17:
            case 19:
            case 21:
            case 23:
            case 25:
            case 27:
            case 29:
            {
                if (lBarSize == 1)
                {
                    GUI.DrawTexture(PubF.ARect(lLeft, 108 + ((x - 1) * 38), Texbutton_bar_S_bg01.width, Texbutton_bar_S_bg01.height), Texbutton_bar_S_bg01, ScaleMode.StretchToFill, true);
                    return;
                }
                if (lBarSize == 2)
                {
                    GUI.DrawTexture(PubF.ARect(lLeft, 108 + ((x - 1) * 38), Texbutton_bar_L_bg01.width, Texbutton_bar_L_bg01.height), Texbutton_bar_L_bg01, ScaleMode.StretchToFill, true);
                    return;
                }
                if (lBarSize == 3)
                {
                    GUI.DrawTexture(PubF.ARect(lLeft, 108 + ((x - 1) * 76), Texbutton_bar_H_bg01.width, Texbutton_bar_H_bg01.height), Texbutton_bar_H_bg01, ScaleMode.StretchToFill, true);
                    return;
                }
                GUI.DrawTexture(PubF.ARect(lLeft, 108 + ((x - 1) * 38), Texbutton_bar_H_half_01.width, Texbutton_bar_H_half_01.height), Texbutton_bar_H_half_01, ScaleMode.StretchToFill, true);
                return;
            }
            default:
            {
                if (lBarSize == 1)
                {
                    GUI.DrawTexture(PubF.ARect(lLeft, 108 + ((x - 1) * 38), Texbutton_bar_S_bg02.width, Texbutton_bar_S_bg02.height), Texbutton_bar_S_bg02, ScaleMode.StretchToFill, true);
                    return;
                }
                if (lBarSize == 2)
                {
                    GUI.DrawTexture(PubF.ARect(lLeft, 108 + ((x - 1) * 38), Texbutton_bar_L_bg02.width, Texbutton_bar_L_bg02.height), Texbutton_bar_L_bg02, ScaleMode.StretchToFill, true);
                    return;
                }
                if (lBarSize == 3)
                {
                    GUI.DrawTexture(PubF.ARect(lLeft, 108 + ((x - 1) * 76), Texbutton_bar_H_bg02.width, Texbutton_bar_H_bg02.height), Texbutton_bar_H_bg02, ScaleMode.StretchToFill, true);
                    return;
                }
                GUI.DrawTexture(PubF.ARect(lLeft, 108 + ((x - 1) * 38), Texbutton_bar_H_half_02.width, Texbutton_bar_H_half_02.height), Texbutton_bar_H_half_02, ScaleMode.StretchToFill, true);
                return;
            }
        }
    }

    /// <summary>
    /// lSelGrid selects the picker (1 to 8, or 41 and 42 for the ability paging bars) and x is
    /// the hovered item. The highlight is always drawn; the enlarged tag appears only once the
    /// hover interval reaches 1000.
    /// </summary>
    public virtual void DrawPopMenuMouseOver(int lSelGrid, int x)
    {
        // While the interval is under 1000 it grows by RunV.gTimeElapsed and the tag is held back.
        // The call that pushes it past 1000 still draws no tag; the next one does. With 400 per
        // call the interval goes 400, 800, 1200 with no tag, and the fourth call shows it.
        bool flag2 = true;
        if (StartupF.PopMenuMouseOverInterval < 1000)
        {
            StartupF.PopMenuMouseOverInterval += RunV.gTimeElapsed;
            flag2 = false;
        }
        // GUI.color is set to white so the highlight and tag draw untinted. The last line restores
        // lDefaultColor, so a return added in between would leave the colour white.
        GUI.color = Color.white;
        int num = lSelGrid;
        if (num == 1)
        {
            // The highlight takes the hovered button's xMin and yMin unchanged; only its size goes
            // through PubF, with the height scaled by ATop rather than AHeight.
            GUI.DrawTexture(new Rect(this.ButPopDraw[x].xMin, this.ButPopDraw[x].yMin, PubF.AWidth(Texbutton_bar_S_light.width), PubF.ATop(Texbutton_bar_S_light.height)), Texbutton_bar_S_light, ScaleMode.StretchToFill, true);
            if (flag2)
            {
                // For the first picker the tag shows the slot number itself, matching the bar
                // label.
                this.DrawTag(x, this.ButPopDraw[x], Texbutton_bar_S_ZOOM, x.ToString(), 170, 115, 190, 150, this.lYellowColor, this.lDefaultColor, 2f, 2f);
            }
        }
        else
        {
            string str;
            switch (num)
            {
                case 2:
                    GUI.DrawTexture(new Rect(this.ButPopWeight[x].xMin, this.ButPopWeight[x].yMin, PubF.AWidth(Texbutton_bar_S_light.width), PubF.ATop(Texbutton_bar_S_light.height)), Texbutton_bar_S_light, ScaleMode.StretchToFill, true);
                    if (flag2)
                    {
                        this.DrawTag(x, this.ButPopWeight[x], Texbutton_bar_S_ZOOM, (134 - x).ToString(), 170, 115, 190, 150, this.lYellowColor, this.lDefaultColor, 2f, 2f);
                    }
                    break;

                case 3:
                    GUI.DrawTexture(new Rect(this.ButPopJockey[x].xMin, this.ButPopJockey[x].yMin, PubF.AWidth(Texbutton_bar_L_light.width), PubF.ATop(Texbutton_bar_L_light.height)), Texbutton_bar_L_light, ScaleMode.StretchToFill, true);
                    if (flag2)
                    {
                        // Builds the same label as the jockey picker row, including the "(-n)"
                        // suffix, but with the wide zoom texture and larger text ratios.
                        str = string.Empty;
                        if (StartupF.gSelectLessWeight[x] != 0)
                        {
                            str = "(-" + StartupF.gSelectLessWeight[x] + ")";
                        }
                        if (RunV.gLang == 1)
                        {
                            this.DrawTag(x, this.ButPopJockey[x], Texbutton_bar_L_ZOOM, StartupF.gSelectJockeyEName[x] + str.ToString(), 338, 115, 356, 150, this.lYellowColor, this.lDefaultColor, 1.35f, 1.95f);
                        }
                        else
                        {
                            this.DrawTag(x, this.ButPopJockey[x], Texbutton_bar_L_ZOOM, StartupF.gSelectJockeyCName[x] + str.ToString(), 338, 115, 356, 150, this.lYellowColor, this.lDefaultColor, 1.95f, 1.8f);
                        }
                    }
                    break;

                case 4:
                    GUI.DrawTexture(new Rect(this.ButPopAbility[x].xMin, this.ButPopAbility[x].yMin, PubF.AWidth(Texbutton_bar_H_half_light.width), PubF.ATop(Texbutton_bar_H_half_light.height)), Texbutton_bar_H_half_light, ScaleMode.StretchToFill, true);
                    if (flag2)
                    {
                        this.DrawTag(x, this.ButPopAbility[x], Texbutton_bar_S_ZOOM, this.lSelAbilityList[x].ToString(), 170, 115, 190, 150, this.lYellowColor, this.lDefaultColor, 2f, 2f);
                    }
                    break;

                case 5:
                    GUI.DrawTexture(new Rect(this.ButPopMinDistance[x].xMin, this.ButPopMinDistance[x].yMin, PubF.AWidth(Texbutton_bar_H_light.width), PubF.ATop(Texbutton_bar_H_light.height)), Texbutton_bar_H_light, ScaleMode.StretchToFill, true);
                    if (flag2)
                    {
                        this.DrawTag(x, this.ButPopMinDistance[x], Texbutton_bar_S_ZOOM, this.lSelDistanceList[x] + "m", 170, 115, 190, 150, this.lYellowColor, this.lDefaultColor, 2f, 2f);
                    }
                    break;

                case 6:
                    GUI.DrawTexture(new Rect(this.ButPopMaxDistance[x].xMin, this.ButPopMaxDistance[x].yMin, PubF.AWidth(Texbutton_bar_H_light.width), PubF.ATop(Texbutton_bar_H_light.height)), Texbutton_bar_H_light, ScaleMode.StretchToFill, true);
                    if (flag2)
                    {
                        this.DrawTag(x, this.ButPopMaxDistance[x], Texbutton_bar_S_ZOOM, this.lSelDistanceList[x] + "m", 170, 115, 190, 150, this.lYellowColor, this.lDefaultColor, 2f, 2f);
                    }
                    break;

                case 7:
                    GUI.DrawTexture(new Rect(this.ButPopCondition[x].xMin, this.ButPopCondition[x].yMin, PubF.AWidth(Texbutton_bar_S_light.width), PubF.ATop(Texbutton_bar_S_light.height)), Texbutton_bar_S_light, ScaleMode.StretchToFill, true);
                    if (flag2)
                    {
                        this.DrawTag(x, this.ButPopCondition[x], Texbutton_bar_S_ZOOM, this.getCondition(this.lSelConditionList[x]), 170, 115, 190, 150, this.lYellowColor, this.lDefaultColor, 2f, 2f);
                    }
                    break;

                case 8:
                    GUI.DrawTexture(new Rect(this.ButPopRunningMethod[x].xMin, this.ButPopRunningMethod[x].yMin, PubF.AWidth(Texbutton_bar_H_light.width), PubF.ATop(Texbutton_bar_H_light.height)), Texbutton_bar_H_light, ScaleMode.StretchToFill, true);
                    if (flag2)
                    {
                        // The tag image is the hovered entry's own style image.
                        this.DrawTagRunningMethod(x, this.ButPopRunningMethod[x], Texbutton_bar_S_ZOOM, Texbig_bar_style[x], 172, 115, 190, 150);
                    }
                    break;

                case 41:
                    GUI.DrawTexture(new Rect(this.ButPopAbilityUp.xMin, this.ButPopAbilityUp.yMin, PubF.AWidth(Texbutton_bar_H_light.width), PubF.ATop(Texbutton_bar_H_light.height)), Texbutton_bar_H_light, ScaleMode.StretchToFill, true);
                    if (flag2)
                    {
                        // The paging tags use the same start - 10 to start - 1 and start + 10 to
                        // start + 19 ranges as the paging bar labels in DrawPopMenu.
                        this.DrawTag(x, this.ButPopAbilityUp, Texbutton_bar_L_ZOOM, ((this.lSelectAbilityStart - 10).ToString() + "...") + (this.lSelectAbilityStart - 1), 338, 115, 356, 150, this.lYellowColor, this.lDefaultColor, 2f, 2f);
                    }
                    break;

                case 42:
                    GUI.DrawTexture(new Rect(this.ButPopAbilityDown.xMin, this.ButPopAbilityDown.yMin, PubF.AWidth(Texbutton_bar_H_light.width), PubF.ATop(Texbutton_bar_H_light.height)), Texbutton_bar_H_light, ScaleMode.StretchToFill, true);
                    if (flag2)
                    {
                        this.DrawTag(x, this.ButPopAbilityDown, Texbutton_bar_L_ZOOM, ((this.lSelectAbilityStart + 10).ToString() + "...") + (this.lSelectAbilityStart + 19), 338, 115, 356, 150, this.lYellowColor, this.lDefaultColor, 2f, 2f);
                    }
                    break;
            }
        }
        // Restores the colour replaced at the top, so later GUI drawing is tinted as before.
        GUI.color = this.lDefaultColor;
    }

    /// <summary>
    /// Sets GUI.color to white and straight back, so the net effect of a call is GUI.color =
    /// lDefaultColor.
    /// </summary>
    public virtual void DrawButtonShine()
    {
        GUI.color = Color.white;
        GUI.color = this.lDefaultColor;
    }

    /// <summary>
    /// Draws the zoom texture at its own size through AWidth and AHeight, with its top-left lLeft
    /// units left of and lTop units above the hovered button. The text then goes in an lWidth by
    /// lHeight box starting 30 units higher than the texture. With lLeft 170 and lTop 115, the tag
    /// starts 170 units left and 115 up and the text box 145 up. The text ratios pass through ALeft
    /// and ATop before PubF.DrawText2.
    /// </summary>
    public virtual void DrawTag(int x, Rect ButRect, Texture Tex1, string lText, int lLeft, int lTop, int lWidth, int lHeight, Color lColor, Color lDefaultColor, float lTextWRatio, float lTextHRatio)
    {
        GUI.DrawTexture(new Rect(ButRect.xMin - PubF.ALeft(lLeft), ButRect.yMin - PubF.ATop(lTop), PubF.AWidth(Tex1.width), PubF.AHeight(Tex1.height)), Tex1, ScaleMode.StretchToFill, true);
        PubF.DrawText2(lText, (int) (ButRect.xMin - PubF.ALeft(lLeft)), (int) (ButRect.yMin - PubF.ATop(lTop + 30)), (int) PubF.AWidth(lWidth), (int) PubF.AHeight(lHeight), PubF.ALeft(lTextWRatio), PubF.ATop(lTextHRatio), lColor, lDefaultColor, 4);
    }

    /// <summary>
    /// Places the background like DrawTag, then draws Tex2 at 1.3 times its size, 27 units right of
    /// and 20 units below the tag's corner. With lLeft 172 and lTop 115, Tex2 starts 145 units left
    /// of and 95 units above the button.
    /// </summary>
    public virtual void DrawTagRunningMethod(int x, Rect ButRect, Texture Tex1, Texture Tex2, int lLeft, int lTop, int lWidth, int lHeight)
    {
        GUI.DrawTexture(new Rect(ButRect.xMin - PubF.ALeft(lLeft), ButRect.yMin - PubF.ATop(lTop), PubF.AWidth(Tex1.width), PubF.AHeight(Tex1.height)), Tex1, ScaleMode.StretchToFill, true);
        GUI.DrawTexture(new Rect(ButRect.xMin - PubF.ALeft(lLeft - 27), ButRect.yMin - PubF.ATop(lTop - 20), PubF.AWidth(Tex2.width * 1.3f), PubF.AHeight(Tex2.height * 1.3f)), Tex2, ScaleMode.StretchToFill, true);
    }
}
