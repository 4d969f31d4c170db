/*
 * Loads race and runner data into the static arrays that this partial class shares, and converts
 * display scores. getPracticeModeInfo fills race slot 0 and its runners 1 to 8 in two passes:
 * first shared defaults and a names table chosen by lCase, then per-horse and per-jockey
 * attributes looked up by the English names just written. So the name-setting step must run before
 * the attribute loop. getSelectJockeyList reads runner rows from race slot 1 upward into the
 * gSelect arrays, keeping each jockey code once. DisplayAbilityToAbility is a standalone
 * conversion from a display value in a min–max range to a 0–100 score.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

public partial class StartupF : MonoBehaviour
{
    /// <summary>
    /// Writes a fixed practice race into index 0 of every gSRac array and columns 1 to 8 of row 0
    /// in the gSRun arrays; it returns nothing. lCase 1, 2 or 3 picks the line-up, and some runners
    /// get case-specific overrides. Any other lCase skips the name assignment. The attribute pass
    /// then works from whatever names row 0 already holds, and a name that matches no branch keeps
    /// its earlier attribute values.
    /// </summary>
    public static void getPracticeModeInfo(int lCase) {
        int kk = 0;
        // Min and max points of 0 and 0 are the pair that DisplayAbilityToAbility treats as its
        // default 0–100 range, if these values are passed to it.
        gSRacNo[0] = 0;
        gSRacStrNo[0] = 1;
        gSRacClass[0] = "HKG3";
        gSRacEClass[0] = "HK G3";
        gSRacCClass[0] = "本地三級賽";
        gSRacDistance[0] = 1200;
        gSRacETrack[0] = "Turf";
        gSRacCTrack[0] = "草地";
        gSRacMinPoint[0] = 0;
        gSRacMaxPoint[0] = 0;
        // The date is built as year/month/day with no zero padding, so 5 March comes out as
        // "yyyy/3/5".
        gSRacDate[0] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(DateTime.Now.Year.ToString(), "/"), DateTime.Now.Month.ToString()), "/"), DateTime.Now.Day.ToString());
        // Hour and minute are joined with no separator or padding, so 9:30 gives "930" and 14:07
        // gives "147".
        gSRacTime[0] = RuntimeServices.op_Addition(DateTime.Now.Hour.ToString(), DateTime.Now.Minute.ToString());
        kk = 1;
        // Every runner first gets the same defaults: weight 126, rating 0 and condition 100. The
        // later passes overwrite only the fields they name, so these defaults survive for anything
        // not overridden.
        while (kk <= 8) {
            {
                gSRunStrNo[0, kk] = 1;
                gSRunRacNo[0, kk] = 0;
                gSRunNo[0, kk] = kk;
                // Draws run in reverse of runner number: runner 1 gets 8 and runner 8 gets 1 (8 -
                // (1 - 1) = 8, 8 - (8 - 1) = 1).
                gSRunDraw[0, kk] = (8 - (kk - 1));
                gSRunHandWeight[0, kk] = 126;
                gSRunLessWeight[0, kk] = 0;
                gSRunRating[0, kk] = 0;
                gSRunFirst400Pos[0, kk] = 0;
                gSRunLast400Ver[0, kk] = 0;
                gSRunGoodGreenDistance[0, kk] = "12";
                gSRunGoodDirtDistance[0, kk] = string.Empty;
                gSRunGreen[0, kk] = 1;
                gSRunDirt[0, kk] = 0;
                gSRunRain[0, kk] = 0;
                gSRunCondition[0, kk] = 100;
            }
            kk++;
        }
        // The three cases choose which horse and jockey sit in slots 1 to 8. Cases 2 and 3 share
        // the same horse order and differ only in some jockeys.
        if (lCase == 1) {
            gSRunHorEName[0, 1] = "Silent Witness";
            gSRunHorCName[0, 1] = "精英大師";
            gSRunHorEName[0, 2] = "Turbo King";
            gSRunHorCName[0, 2] = "文武維揚";
            gSRunHorEName[0, 3] = "Lucky Nine";
            gSRunHorCName[0, 3] = "天久";
            gSRunHorEName[0, 4] = "Able Speed";
            gSRunHorCName[0, 4] = "步步快";
            gSRunHorEName[0, 5] = "At Moment In Time";
            gSRunHorCName[0, 5] = "此時此刻";
            gSRunHorEName[0, 6] = "Sacred Kingdom";
            gSRunHorCName[0, 6] = "蓮華生輝";
            gSRunHorEName[0, 7] = "Amigo";
            gSRunHorCName[0, 7] = "好友福";
            gSRunHorEName[0, 8] = "Fairy King Prawn";
            gSRunHorCName[0, 8] = "靚蝦王";
            gSRunJockeyEName[0, 1] = "F Coetzee";
            gSRunJockeyCName[0, 1] = "高雅志";
            gSRunJockeyEName[0, 2] = "M L Yeung";
            gSRunJockeyCName[0, 2] = "楊明綸";
            gSRunJockeyEName[0, 3] = "B Prebble";
            gSRunJockeyCName[0, 3] = "柏寶";
            gSRunJockeyEName[0, 4] = "D Beadman";
            gSRunJockeyCName[0, 4] = "白德民";
            gSRunJockeyEName[0, 5] = "Y T Cheng";
            gSRunJockeyCName[0, 5] = "鄭雨滇";
            gSRunJockeyEName[0, 6] = "Z Purton";
            gSRunJockeyCName[0, 6] = "潘頓";
            gSRunJockeyEName[0, 7] = "O Doleuze";
            gSRunJockeyCName[0, 7] = "杜利萊";
            gSRunJockeyEName[0, 8] = "WC Marwing";
            gSRunJockeyCName[0, 8] = "馬偉昌";
            // Case 1 swaps two default draws: runner 1 goes from 8 to 2 and runner 7 goes from 2
            // to 8. The draws stay a permutation of 1 to 8.
            gSRunDraw[0, 1] = 2;
            gSRunDraw[0, 7] = 8;
        } else if (lCase == 2) {
            gSRunHorEName[0, 1] = "Silent Witness";
            gSRunHorCName[0, 1] = "精英大師";
            gSRunHorEName[0, 2] = "Lucky Nine";
            gSRunHorCName[0, 2] = "天久";
            gSRunHorEName[0, 3] = "Amigo";
            gSRunHorCName[0, 3] = "好友福";
            gSRunHorEName[0, 4] = "Fairy King Prawn";
            gSRunHorCName[0, 4] = "靚蝦王";
            gSRunHorEName[0, 5] = "Turbo King";
            gSRunHorCName[0, 5] = "文武維揚";
            gSRunHorEName[0, 6] = "Sacred Kingdom";
            gSRunHorCName[0, 6] = "蓮華生輝";
            gSRunHorEName[0, 7] = "Good Words";
            gSRunHorCName[0, 7] = "讚賞";
            gSRunHorEName[0, 8] = "Romatic City";
            gSRunHorCName[0, 8] = "錢照驘";
            gSRunJockeyEName[0, 1] = "F Coetzee";
            gSRunJockeyCName[0, 1] = "高雅志";
            gSRunJockeyEName[0, 2] = "B Prebble";
            gSRunJockeyCName[0, 2] = "柏寶";
            gSRunJockeyEName[0, 3] = "O Doleuze";
            gSRunJockeyCName[0, 3] = "杜利萊";
            gSRunJockeyEName[0, 4] = "WC Marwing";
            gSRunJockeyCName[0, 4] = "馬偉昌";
            gSRunJockeyEName[0, 5] = "M L Yeung";
            gSRunJockeyCName[0, 5] = "楊明綸";
            gSRunJockeyEName[0, 6] = "Z Purton";
            gSRunJockeyCName[0, 6] = "潘頓";
            gSRunJockeyEName[0, 7] = "M Chadwick";
            gSRunJockeyCName[0, 7] = "蔡明紹";
            gSRunJockeyEName[0, 8] = "H W Lai";
            gSRunJockeyCName[0, 8] = "黎海榮";
        } else if (lCase == 3) {
            gSRunHorEName[0, 1] = "Silent Witness";
            gSRunHorCName[0, 1] = "精英大師";
            gSRunHorEName[0, 2] = "Lucky Nine";
            gSRunHorCName[0, 2] = "天久";
            gSRunHorEName[0, 3] = "Amigo";
            gSRunHorCName[0, 3] = "好友福";
            gSRunHorEName[0, 4] = "Fairy King Prawn";
            gSRunHorCName[0, 4] = "靚蝦王";
            gSRunHorEName[0, 5] = "Turbo King";
            gSRunHorCName[0, 5] = "文武維揚";
            gSRunHorEName[0, 6] = "Sacred Kingdom";
            gSRunHorCName[0, 6] = "蓮華生輝";
            gSRunHorEName[0, 7] = "Good Words";
            gSRunHorCName[0, 7] = "讚賞";
            gSRunHorEName[0, 8] = "Romatic City";
            gSRunHorCName[0, 8] = "錢照驘";
            gSRunJockeyEName[0, 1] = "W M Lai";
            gSRunJockeyCName[0, 1] = "賴維銘";
            gSRunJockeyEName[0, 2] = "B Prebble";
            gSRunJockeyCName[0, 2] = "柏寶";
            gSRunJockeyEName[0, 3] = "O Doleuze";
            gSRunJockeyCName[0, 3] = "杜利萊";
            gSRunJockeyEName[0, 4] = "G Mosse";
            gSRunJockeyCName[0, 4] = "巫斯義";
            gSRunJockeyEName[0, 5] = "M L Yeung";
            gSRunJockeyCName[0, 5] = "楊明綸";
            gSRunJockeyEName[0, 6] = "C K Tong";
            gSRunJockeyCName[0, 6] = "湯智傑";
            gSRunJockeyEName[0, 7] = "M Chadwick";
            gSRunJockeyCName[0, 7] = "蔡明紹";
            gSRunJockeyEName[0, 8] = "H W Lai";
            gSRunJockeyCName[0, 8] = "黎海榮";
        }
        // Second pass over the same eight slots. It must come after the names are set, because
        // each branch is chosen by matching the exact English horse name string, and later by the
        // jockey name.
        kk = 1;
        while (kk <= 8) {
            // Each horse branch sets distance range, running method (numeric and string forms),
            // ability, condition, starting value and the cap, body and sleeve style and colour
            // codes. Some branches then apply lCase-specific overrides at their end.
            if (gSRunHorEName[0, kk] == "Amigo") {
                gSRunMinDistance[0, kk] = 1200;
                gSRunMaxDistance[0, kk] = 1400;
                gSRunRunningMethod[0, kk] = 3;
                gSRunBRunningMethod[0, kk] = "3";
                gSRunAbility[0, kk] = 60;
                gSRunCondition[0, kk] = 100;
                gSRunStarting[0, kk] = 65;
                gSRunHR[0, kk] = 7;
                gSRunHair[0, kk] = 3;
                gSRunCapStyle[0, kk] = 0;
                gSRunCapColour0[0, kk] = 12;
                gSRunCapColour1[0, kk] = 0;
                gSRunCapColour2[0, kk] = 0;
                gSRunBodyStyle[0, kk] = 31;
                gSRunBodyColour0[0, kk] = 12;
                gSRunBodyColour1[0, kk] = 15;
                gSRunBodyColour2[0, kk] = 0;
                gSRunSleeveStyle[0, kk] = 13;
                gSRunSleeveColour0[0, kk] = 12;
                gSRunSleeveColour1[0, kk] = 15;
                gSRunSleeveColour2[0, kk] = 0;
            } else if (gSRunHorEName[0, kk] == "Turbo King") {
                gSRunMinDistance[0, kk] = 1000;
                gSRunMaxDistance[0, kk] = 1200;
                gSRunRunningMethod[0, kk] = 4;
                gSRunBRunningMethod[0, kk] = "4";
                gSRunAbility[0, kk] = 65;
                gSRunCondition[0, kk] = 100;
                gSRunStarting[0, kk] = 55;
                gSRunHR[0, kk] = 6;
                gSRunHair[0, kk] = 3;
                gSRunCapStyle[0, kk] = 1;
                gSRunCapColour0[0, kk] = 6;
                gSRunCapColour1[0, kk] = 1;
                gSRunCapColour2[0, kk] = 0;
                gSRunBodyStyle[0, kk] = 0;
                gSRunBodyColour0[0, kk] = 6;
                gSRunBodyColour1[0, kk] = 0;
                gSRunBodyColour2[0, kk] = 0;
                gSRunSleeveStyle[0, kk] = 13;
                gSRunSleeveColour0[0, kk] = 1;
                gSRunSleeveColour1[0, kk] = 6;
                gSRunSleeveColour2[0, kk] = 0;
            } else if (gSRunHorEName[0, kk] == "Lucky Nine") {
                gSRunMinDistance[0, kk] = 1200;
                gSRunMaxDistance[0, kk] = 1600;
                gSRunRunningMethod[0, kk] = 2;
                gSRunBRunningMethod[0, kk] = "2";
                gSRunAbility[0, kk] = 90;
                gSRunCondition[0, kk] = 100;
                gSRunStarting[0, kk] = 70;
                gSRunHR[0, kk] = 6;
                gSRunHair[0, kk] = 3;
                gSRunCapStyle[0, kk] = 0;
                gSRunCapColour0[0, kk] = 5;
                gSRunCapColour1[0, kk] = 0;
                gSRunCapColour2[0, kk] = 0;
                gSRunBodyStyle[0, kk] = 14;
                gSRunBodyColour0[0, kk] = 1;
                gSRunBodyColour1[0, kk] = 5;
                gSRunBodyColour2[0, kk] = 0;
                gSRunSleeveStyle[0, kk] = 14;
                gSRunSleeveColour0[0, kk] = 1;
                gSRunSleeveColour1[0, kk] = 5;
                gSRunSleeveColour2[0, kk] = 0;
                // Only in case 2 does this entry's running method change to 1, in both fields. The
                // same case-2 override appears in one other branch below.
                if (lCase == 2) {
                    gSRunRunningMethod[0, kk] = 1;
                    gSRunBRunningMethod[0, kk] = "1";
                }
            } else if (gSRunHorEName[0, kk] == "Good Words") {
                gSRunMinDistance[0, kk] = 1000;
                gSRunMaxDistance[0, kk] = 1200;
                gSRunRunningMethod[0, kk] = 1;
                gSRunBRunningMethod[0, kk] = "1";
                gSRunAbility[0, kk] = 60;
                gSRunCondition[0, kk] = 100;
                gSRunStarting[0, kk] = 100;
                gSRunHR[0, kk] = 1;
                gSRunHair[0, kk] = 1;
                gSRunCapStyle[0, kk] = 12;
                gSRunCapColour0[0, kk] = 17;
                gSRunCapColour1[0, kk] = 5;
                gSRunCapColour2[0, kk] = 0;
                gSRunBodyStyle[0, kk] = 12;
                gSRunBodyColour0[0, kk] = 17;
                gSRunBodyColour1[0, kk] = 12;
                gSRunBodyColour2[0, kk] = 0;
                gSRunSleeveStyle[0, kk] = 13;
                gSRunSleeveColour0[0, kk] = 12;
                gSRunSleeveColour1[0, kk] = 17;
                gSRunSleeveColour2[0, kk] = 0;
            } else if (gSRunHorEName[0, kk] == "Romatic City") {
                gSRunMinDistance[0, kk] = 1000;
                gSRunMaxDistance[0, kk] = 1200;
                gSRunRunningMethod[0, kk] = 1;
                gSRunBRunningMethod[0, kk] = "1";
                gSRunAbility[0, kk] = 65;
                gSRunCondition[0, kk] = 100;
                gSRunStarting[0, kk] = 100;
                gSRunHR[0, kk] = 6;
                gSRunHair[0, kk] = 3;
                gSRunCapStyle[0, kk] = 10;
                gSRunCapColour0[0, kk] = 16;
                gSRunCapColour1[0, kk] = 5;
                gSRunCapColour2[0, kk] = 0;
                gSRunBodyStyle[0, kk] = 31;
                gSRunBodyColour0[0, kk] = 16;
                gSRunBodyColour1[0, kk] = 5;
                gSRunBodyColour2[0, kk] = 0;
                gSRunSleeveStyle[0, kk] = 14;
                gSRunSleeveColour0[0, kk] = 16;
                gSRunSleeveColour1[0, kk] = 5;
                gSRunSleeveColour2[0, kk] = 0;
            } else if (gSRunHorEName[0, kk] == "Sacred Kingdom") {
                gSRunMinDistance[0, kk] = 1000;
                gSRunMaxDistance[0, kk] = 1200;
                gSRunRunningMethod[0, kk] = 3;
                gSRunBRunningMethod[0, kk] = "3";
                gSRunAbility[0, kk] = 92;
                gSRunCondition[0, kk] = 100;
                gSRunStarting[0, kk] = 70;
                gSRunHR[0, kk] = 6;
                gSRunHair[0, kk] = 3;
                gSRunCapStyle[0, kk] = 1;
                gSRunCapColour0[0, kk] = 0;
                gSRunCapColour1[0, kk] = 7;
                gSRunCapColour2[0, kk] = 0;
                gSRunBodyStyle[0, kk] = 29;
                gSRunBodyColour0[0, kk] = 12;
                gSRunBodyColour1[0, kk] = 15;
                gSRunBodyColour2[0, kk] = 0;
                gSRunSleeveStyle[0, kk] = 5;
                gSRunSleeveColour0[0, kk] = 0;
                gSRunSleeveColour1[0, kk] = 7;
                gSRunSleeveColour2[0, kk] = 0;
                // In case 3 this entry gets condition 65 and hand weight 133, up from the 126
                // default. The numeric running method and the string field are set to different
                // values here, 1 and "3".
                if (lCase == 3) {
                    gSRunRunningMethod[0, kk] = 1;
                    gSRunBRunningMethod[0, kk] = "3";
                    gSRunCondition[0, kk] = 65;
                    gSRunHandWeight[0, kk] = 133;
                }
            } else if (gSRunHorEName[0, kk] == "Silent Witness") {
                gSRunMinDistance[0, kk] = 1000;
                gSRunMaxDistance[0, kk] = 1400;
                gSRunRunningMethod[0, kk] = 1;
                gSRunBRunningMethod[0, kk] = "1";
                gSRunAbility[0, kk] = 100;
                gSRunCondition[0, kk] = 100;
                gSRunStarting[0, kk] = 100;
                gSRunHR[0, kk] = 6;
                gSRunHair[0, kk] = 3;
                gSRunCapStyle[0, kk] = 0;
                gSRunCapColour0[0, kk] = 20;
                gSRunCapColour1[0, kk] = 0;
                gSRunCapColour2[0, kk] = 0;
                gSRunBodyStyle[0, kk] = 13;
                gSRunBodyColour0[0, kk] = 20;
                gSRunBodyColour1[0, kk] = 8;
                gSRunBodyColour2[0, kk] = 0;
                gSRunSleeveStyle[0, kk] = 0;
                gSRunSleeveColour0[0, kk] = 20;
                gSRunSleeveColour1[0, kk] = 0;
                gSRunSleeveColour2[0, kk] = 0;
                // The case 3 override mirrors the one above with condition 65 and weight 133. Its
                // running-method fields are 3 and "1", the opposite pairing.
                if (lCase == 3) {
                    gSRunRunningMethod[0, kk] = 3;
                    gSRunBRunningMethod[0, kk] = "1";
                    gSRunCondition[0, kk] = 65;
                    gSRunHandWeight[0, kk] = 133;
                }
            } else if (gSRunHorEName[0, kk] == "Fairy King Prawn") {
                gSRunMinDistance[0, kk] = 1000;
                gSRunMaxDistance[0, kk] = 1600;
                gSRunRunningMethod[0, kk] = 4;
                gSRunBRunningMethod[0, kk] = "4";
                gSRunAbility[0, kk] = 96;
                gSRunCondition[0, kk] = 100;
                gSRunStarting[0, kk] = 60;
                gSRunHR[0, kk] = 9;
                gSRunHair[0, kk] = 3;
                gSRunCapStyle[0, kk] = 6;
                gSRunCapColour0[0, kk] = 4;
                gSRunCapColour1[0, kk] = 13;
                gSRunCapColour2[0, kk] = 0;
                gSRunBodyStyle[0, kk] = 22;
                gSRunBodyColour0[0, kk] = 4;
                gSRunBodyColour1[0, kk] = 13;
                gSRunBodyColour2[0, kk] = 0;
                gSRunSleeveStyle[0, kk] = 13;
                gSRunSleeveColour0[0, kk] = 4;
                gSRunSleeveColour1[0, kk] = 13;
                gSRunSleeveColour2[0, kk] = 0;
                if (lCase == 2) {
                    gSRunRunningMethod[0, kk] = 1;
                    gSRunBRunningMethod[0, kk] = "1";
                }
            } else if (gSRunHorEName[0, kk] == "Able Speed") {
                gSRunMinDistance[0, kk] = 1000;
                gSRunMaxDistance[0, kk] = 1200;
                gSRunRunningMethod[0, kk] = 3;
                gSRunBRunningMethod[0, kk] = "3";
                gSRunAbility[0, kk] = 60;
                gSRunCondition[0, kk] = 100;
                gSRunStarting[0, kk] = 60;
                gSRunHR[0, kk] = 8;
                gSRunHair[0, kk] = 5;
                gSRunCapStyle[0, kk] = 0;
                gSRunCapColour0[0, kk] = 16;
                gSRunCapColour1[0, kk] = 0;
                gSRunCapColour2[0, kk] = 0;
                gSRunBodyStyle[0, kk] = 1;
                gSRunBodyColour0[0, kk] = 20;
                gSRunBodyColour1[0, kk] = 16;
                gSRunBodyColour2[0, kk] = 0;
                gSRunSleeveStyle[0, kk] = 1;
                gSRunSleeveColour0[0, kk] = 20;
                gSRunSleeveColour1[0, kk] = 16;
                gSRunSleeveColour2[0, kk] = 0;
            } else if (gSRunHorEName[0, kk] == "At Moment In Time") {
                gSRunMinDistance[0, kk] = 1000;
                gSRunMaxDistance[0, kk] = 1400;
                gSRunRunningMethod[0, kk] = 2;
                gSRunBRunningMethod[0, kk] = "2";
                gSRunAbility[0, kk] = 55;
                gSRunCondition[0, kk] = 100;
                gSRunStarting[0, kk] = 70;
                gSRunHR[0, kk] = 3;
                gSRunHair[0, kk] = 4;
                gSRunCapStyle[0, kk] = 12;
                gSRunCapColour0[0, kk] = 16;
                gSRunCapColour1[0, kk] = 14;
                gSRunCapColour2[0, kk] = 0;
                gSRunBodyStyle[0, kk] = 18;
                gSRunBodyColour0[0, kk] = 16;
                gSRunBodyColour1[0, kk] = 14;
                gSRunBodyColour2[0, kk] = 0;
                gSRunSleeveStyle[0, kk] = 10;
                gSRunSleeveColour0[0, kk] = 14;
                gSRunSleeveColour1[0, kk] = 16;
                gSRunSleeveColour2[0, kk] = 0;
            }
            // Case 1 lowers every runner's starting value by 20 after its horse branch has set it,
            // for example 100 becomes 80 and 55 becomes 35. This line must stay after the horse
            // branches, or the branch assignment would undo the reduction.
            if (lCase == 1) gSRunStarting[0, kk] = gSRunStarting[0, kk] - 20;
            // The jockey attributes are keyed by the jockey's English name and set independently
            // of the horse. The grade is 1 or 2, and RM1 to RM4 each hold 0, 1 or 2 in the shown
            // branches.
            if (gSRunJockeyEName[0, kk] == "O Doleuze") {
                gSRunJockeyGrade[0, kk] = 2;
                gSRunJockeyRM1[0, kk] = 0;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 2;
                gSRunJockeyRM4[0, kk] = 1;
            } else if (gSRunJockeyEName[0, kk] == "M L Yeung") {
                gSRunJockeyGrade[0, kk] = 1;
                gSRunJockeyRM1[0, kk] = 0;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 1;
                gSRunJockeyRM4[0, kk] = 0;
            } else if (gSRunJockeyEName[0, kk] == "B Prebble") {
                gSRunJockeyGrade[0, kk] = 2;
                gSRunJockeyRM1[0, kk] = 1;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 1;
                gSRunJockeyRM4[0, kk] = 0;
            } else if (gSRunJockeyEName[0, kk] == "M Chadwick") {
                gSRunJockeyGrade[0, kk] = 1;
                gSRunJockeyRM1[0, kk] = 1;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 1;
                gSRunJockeyRM4[0, kk] = 0;
            } else if (gSRunJockeyEName[0, kk] == "H W Lai") {
                gSRunJockeyGrade[0, kk] = 1;
                gSRunJockeyRM1[0, kk] = 0;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 1;
                gSRunJockeyRM4[0, kk] = 0;
            } else if (gSRunJockeyEName[0, kk] == "Z Purton") {
                gSRunJockeyGrade[0, kk] = 2;
                gSRunJockeyRM1[0, kk] = 0;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 2;
                gSRunJockeyRM4[0, kk] = 1;
            } else if (gSRunJockeyEName[0, kk] == "F Coetzee") {
                gSRunJockeyGrade[0, kk] = 2;
                gSRunJockeyRM1[0, kk] = 2;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 1;
                gSRunJockeyRM4[0, kk] = 0;
            } else if (gSRunJockeyEName[0, kk] == "WC Marwing") {
                gSRunJockeyGrade[0, kk] = 2;
                gSRunJockeyRM1[0, kk] = 0;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 2;
                gSRunJockeyRM4[0, kk] = 1;
            } else if (gSRunJockeyEName[0, kk] == "D Beadman") {
                gSRunJockeyGrade[0, kk] = 2;
                gSRunJockeyRM1[0, kk] = 0;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 1;
                gSRunJockeyRM4[0, kk] = 2;
            } else if (gSRunJockeyEName[0, kk] == "Y T Cheng") {
                gSRunJockeyGrade[0, kk] = 1;
                gSRunJockeyRM1[0, kk] = 0;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 2;
                gSRunJockeyRM4[0, kk] = 0;
            } else if (gSRunJockeyEName[0, kk] == "G Mosse") {
                gSRunJockeyGrade[0, kk] = 2;
                gSRunJockeyRM1[0, kk] = 0;
                gSRunJockeyRM2[0, kk] = 0;
                gSRunJockeyRM3[0, kk] = 2;
                gSRunJockeyRM4[0, kk] = 2;
            } else if (gSRunJockeyEName[0, kk] == "C K Tong") {
                gSRunJockeyGrade[0, kk] = 1;
                gSRunJockeyRM1[0, kk] = 0;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 1;
                gSRunJockeyRM4[0, kk] = 0;
            } else if (gSRunJockeyEName[0, kk] == "W M Lai") {
                gSRunJockeyGrade[0, kk] = 1;
                gSRunJockeyRM1[0, kk] = 1;
                gSRunJockeyRM2[0, kk] = 1;
                gSRunJockeyRM3[0, kk] = 0;
                gSRunJockeyRM4[0, kk] = 0;
            }
            kk++;
        }
    }
    /// <summary>
    /// Builds a de-duplicated jockey list in the gSelect arrays from the runner rows of every race
    /// except slot 0. The first row seen for a code supplies that jockey's weight allowance, grade
    /// and RM values, and gNoofSelectJockey ends as the count of entries.
    /// </summary>
    public virtual void getSelectJockeyList() {
        int i = 0;
        int kk = 0;
        string jString = null;
        // The count is reset and slots 1 upward are cleared before filling, so entries from an
        // earlier call cannot linger. Index 0 of each select array is left untouched.
        gNoofSelectJockey = 0;
        i = 1;
        while (i < gSelectJockeyCode.Length) {
            {
                gSelectJockeyCode[i] = string.Empty;
                gSelectJockeyEName[i] = string.Empty;
                gSelectJockeyCName[i] = string.Empty;
                gSelectLessWeight[i] = 0;
                gSelectJockeyGrade[i] = 0;
                gSelectJockeyRM1[i] = 0;
                gSelectJockeyRM2[i] = 0;
                gSelectJockeyRM3[i] = 0;
                gSelectJockeyRM4[i] = 0;
            }
            i++;
        }
        // jString collects each added code followed by RunV.gSep. The separator after each code
        // keeps the appended pieces distinct when the string is searched.
        jString = string.Empty;
        i = 1;
        // The race loop starts at 1, so race slot 0 (the one getPracticeModeInfo fills) is never
        // scanned.
        while (i < gSRacNo.Length) {
            {
                kk = 1;
                // Up to 14 runner columns are checked per race, starting at column 1.
                while (kk <= 14) {
                    {
                        // A row is added only when three things hold: there is room (the count
                        // stays below Length - 1, so the highest index written is Length - 1), the
                        // code is non-empty, and code plus separator is not already in jString
                        // (PubF.inStr returning -1). Further rows are silently dropped once the
                        // list is full.
                        if (gNoofSelectJockey < (gSelectJockeyCode.Length - 1) && gSRunJockeyCode[i, kk] != string.Empty && PubF.inStr(jString, RuntimeServices.op_Addition(gSRunJockeyCode[i, kk], RunV.gSep)) == - 1) {
                            gNoofSelectJockey++;
                            gSelectJockeyCode[gNoofSelectJockey] = gSRunJockeyCode[i, kk];
                            gSelectJockeyEName[gNoofSelectJockey] = gSRunJockeyEName[i, kk];
                            gSelectJockeyCName[gNoofSelectJockey] = gSRunJockeyCName[i, kk];
                            gSelectLessWeight[gNoofSelectJockey] = gSRunLessWeight[i, kk];
                            gSelectJockeyGrade[gNoofSelectJockey] = gSRunJockeyGrade[i, kk];
                            gSelectJockeyRM1[gNoofSelectJockey] = gSRunJockeyRM1[i, kk];
                            gSelectJockeyRM2[gNoofSelectJockey] = gSRunJockeyRM2[i, kk];
                            gSelectJockeyRM3[gNoofSelectJockey] = gSRunJockeyRM3[i, kk];
                            gSelectJockeyRM4[gNoofSelectJockey] = gSRunJockeyRM4[i, kk];
                            // The code is recorded only after its row is copied. A later row with
                            // the same code therefore fails the check and cannot replace the first
                            // row's values.
                            jString = RuntimeServices.op_Addition(RuntimeServices.op_Addition(jString, gSRunJockeyCode[i, kk]), RunV.gSep);
                        }
                    }
                    kk++;
                }
            }
            i++;
        }
    }
    /// <summary>
    /// Maps lDisplayAbility linearly from the range [lMinPoint, lMaxPoint] onto 0 to 100. The
    /// result is not clamped, so values outside the range give results below 0 or above 100.
    /// </summary>
    public static int DisplayAbilityToAbility(float lDisplayAbility, int lMinPoint, int lMaxPoint) {
        int result = 0;
        // Both a 0/0 range and any range whose max does not exceed its min fall back to 0 to 100.
        // This also keeps the divisor non-zero, and with the fallback the result is just the input
        // rounded.
        if (lMinPoint == 0 && lMaxPoint == 0) {
            lMinPoint = 0;
            lMaxPoint = 100;
        } else if (lMaxPoint <= lMinPoint) {
            lMinPoint = 0;
            lMaxPoint = 100;
        }
        // The numerator is a float, so the division is not integer division. For example, min 40,
        // max 80 and display 60 gives (20 / 40) * 100 = 50. PubF.Round is called with 0 places and
        // its result is cast to int.
        result = (int)PubF.Round(((lDisplayAbility - lMinPoint) / (lMaxPoint - lMinPoint)) * 100, 0);
        return result;
    }
}
