/*
 * Fills the texture fields used by the race card screen from Unity's Resources folder, and later
 * drops those references again. LoadPrivateTexture picks language-specific assets by RunV.gLang (1
 * selects the _ENG files, any other value the _CHI files). It picks the horse-name grid highlights
 * by StartupF.gMode, fills several indexed arrays from numbered asset names, and loads three
 * further groups only when RunV.gRacNo is non-zero. ClearTexture is static yet assigns the same
 * fields, so those fields are static and shared by every RaceCard instance, and a load after a
 * clear fills them again. Both methods start their array loops at index 1, so slot 0 of each array
 * is never touched.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

public partial class RaceCard : MonoBehaviour
{
    /// <summary>
    /// Resolves each texture with Resources.Load followed by an explicit cast to Texture. Unity
    /// returns null for a name that has no asset, so a missing file leaves the field null instead
    /// of failing here, while an asset of some other type would make the cast throw
    /// InvalidCastException. Because the fields are static, one call serves all instances, and any
    /// field this method does not reach on a given run keeps the value it already had.
    /// </summary>
    public virtual void LoadPrivateTexture()
    {
        // Single counter reused by every indexed-array loop below; each loop sets it back to 1
        // before starting.
        int icount;
        icount = default(int);
        // Only the value 1 chooses the English set; 0, 2 or any other value falls through to the
        // Chinese set, so these five fields are set on every call one way or the other.
        if (RunV.gLang == 1)
        {
            Texheading = ((Texture)Resources.Load("heading_ENG"));
            Texheading_2 = ((Texture)Resources.Load("heading_ENG_2"));
            Texhelp_select_button = ((Texture)Resources.Load("help_select_button_ENG"));
            Texcase = ((Texture)Resources.Load("case_ENG"));
            TexSave_confirm_box = ((Texture)Resources.Load("Save_confirm_box_ENG"));
        }
        else
        {
            // Branch taken for every gLang other than 1.
            Texheading = ((Texture)Resources.Load("heading_CHI"));
            Texheading_2 = ((Texture)Resources.Load("heading_CHI_2"));
            Texhelp_select_button = ((Texture)Resources.Load("help_select_button_CHI"));
            Texcase = ((Texture)Resources.Load("case_CHI"));
            TexSave_confirm_box = ((Texture)Resources.Load("Save_confirm_box_CHI"));
        }
        // From here the asset names carry no language suffix, so the same files load for every
        // language.
        TexRaceCard_bar1 = ((Texture)Resources.Load("RaceCard_bar1"));
        TexRaceCard_bar2 = ((Texture)Resources.Load("RaceCard_bar2"));
        TexRaceCard_bar1_2 = ((Texture)Resources.Load("RaceCard_bar1_2"));
        TexRaceCard_bar2_2 = ((Texture)Resources.Load("RaceCard_bar2_2"));
        TexRaceCard_bar1_3 = ((Texture)Resources.Load("RaceCard_bar1_3"));
        TexRaceCard_bar2_3 = ((Texture)Resources.Load("RaceCard_bar2_3"));
        TexRaceCard_barBG = ((Texture)Resources.Load("RaceCard_barBG"));
        // Each pair such as undo_light and undo_dark, or the three select_all states, is a
        // separate texture field, so every state has to be loaded here for the screen to have it.
        Texhelp_light = ((Texture)Resources.Load("help_light"));
        TexRaceCard_back_light = ((Texture)Resources.Load("RaceCard_back_light"));
        Texplay_light = ((Texture)Resources.Load("play_light"));
        Texrace_light = ((Texture)Resources.Load("race_light"));
        Texrace_light_Dirt = ((Texture)Resources.Load("race_light_Dirt"));
        Textips_light = ((Texture)Resources.Load("tips_light"));
        Texsave_light = ((Texture)Resources.Load("save_light"));
        Texundo_light = ((Texture)Resources.Load("undo_light"));
        Texundo_dark = ((Texture)Resources.Load("undo_dark"));
        Texselect_all_light = ((Texture)Resources.Load("select_all_light"));
        Texselect_all_dark = ((Texture)Resources.Load("select_all_dark"));
        Texselect_all_non = ((Texture)Resources.Load("select_all_non"));
        Texfocus_light = ((Texture)Resources.Load("focus_light"));
        TexSelectRace_back_light = ((Texture)Resources.Load("SelectRace_back_light"));
        TexSelectRace_box = ((Texture)Resources.Load("SelectRace_box"));
        // Loads slots 1 to Length-1 from names built by appending the decimal index to the prefix.
        // For example, an array of length 5 loads SelectRace_no1 through SelectRace_no4 into slots
        // 1 to 4, and slot 0 stays as it was. UnboxInt32 turns the length into the int bound the
        // loop compares against.
        for (icount = 1; icount < RuntimeServices.UnboxInt32(TexSelectRace_no.Length); icount++)
            TexSelectRace_no[icount] = ((Texture)Resources.Load(RuntimeServices.op_Addition("SelectRace_no", icount.ToString())));
        TexSelectRace_no_light = ((Texture)Resources.Load("SelectRace_no_light"));
        TexSelectRace_Green = ((Texture)Resources.Load("SelectRace_Green"));
        TexSelectRace_Dirt = ((Texture)Resources.Load("SelectRace_Dirt"));
        Texrace_button_Dirt = ((Texture)Resources.Load("race_button_Dirt"));
        // One counter, bounded by Texstyle.Length, fills Texstyle and Texbig_bar_style at the same
        // index. Texbig_bar_style must therefore be at least as long as Texstyle, or the write
        // throws IndexOutOfRangeException. With Texstyle of length 4, style1 to style3 and
        // big_bar_style1 to big_bar_style3 are loaded.
        for (icount = 1; icount < RuntimeServices.UnboxInt32(Texstyle.Length); icount++)
        {
            Texstyle[icount] = ((Texture)Resources.Load(RuntimeServices.op_Addition("style", icount.ToString())));
            Texbig_bar_style[icount] = ((Texture)Resources.Load(RuntimeServices.op_Addition("big_bar_style", icount.ToString())));
        }
        // Mode 1 swaps in the _S variants of the two horse-name highlights, e.g.
        // grid_light_HorseName_S and grid_light_HorseName_2_S. Every other mode uses the plain
        // names, and the remaining grid highlights are the same in all modes.
        if (StartupF.gMode == 1)
        {
            Texgrid_light_HorseName = ((Texture)Resources.Load("grid_light_HorseName_S"));
            Texgrid_light_HorseName_2 = ((Texture)Resources.Load("grid_light_HorseName_2_S"));
        }
        else
        {
            Texgrid_light_HorseName = ((Texture)Resources.Load("grid_light_HorseName"));
            Texgrid_light_HorseName_2 = ((Texture)Resources.Load("grid_light_HorseName_2"));
        }
        // Each grid column highlight has a plain and a _2 texture, and both are loaded
        // unconditionally, so drawing code can switch between them without a reload.
        Texgrid_light_Ability = ((Texture)Resources.Load("grid_light_Ability"));
        Texgrid_light_Condition = ((Texture)Resources.Load("grid_light_Condition"));
        Texgrid_light_Distance = ((Texture)Resources.Load("grid_light_Distance"));
        Texgrid_light_Draw = ((Texture)Resources.Load("grid_light_Draw"));
        Texgrid_light_Jockey = ((Texture)Resources.Load("grid_light_Jockey"));
        Texgrid_light_Wt = ((Texture)Resources.Load("grid_light_Wt"));
        Texgrid_light_Style = ((Texture)Resources.Load("grid_light_Style"));
        Texgrid_light_Ability_2 = ((Texture)Resources.Load("grid_light_Ability_2"));
        Texgrid_light_Condition_2 = ((Texture)Resources.Load("grid_light_Condition_2"));
        Texgrid_light_Distance_2 = ((Texture)Resources.Load("grid_light_Distance_2"));
        Texgrid_light_Draw_2 = ((Texture)Resources.Load("grid_light_Draw_2"));
        Texgrid_light_Jockey_2 = ((Texture)Resources.Load("grid_light_Jockey_2"));
        Texgrid_light_Wt_2 = ((Texture)Resources.Load("grid_light_Wt_2"));
        Texgrid_light_Style_2 = ((Texture)Resources.Load("grid_light_Style_2"));
        // Background, highlight, half and zoom textures for the L, S and H button bars; none of
        // them depends on language or mode.
        Texbutton_bar_L_bg01 = ((Texture)Resources.Load("button_bar_L_bg01"));
        Texbutton_bar_L_bg02 = ((Texture)Resources.Load("button_bar_L_bg02"));
        Texbutton_bar_L_light = ((Texture)Resources.Load("button_bar_L_light"));
        Texbutton_bar_S_bg01 = ((Texture)Resources.Load("button_bar_S_bg01"));
        Texbutton_bar_S_bg02 = ((Texture)Resources.Load("button_bar_S_bg02"));
        Texbutton_bar_S_light = ((Texture)Resources.Load("button_bar_S_light"));
        Texbutton_bar_H_bg01 = ((Texture)Resources.Load("button_bar_H_bg01"));
        Texbutton_bar_H_bg02 = ((Texture)Resources.Load("button_bar_H_bg02"));
        Texbutton_bar_H_light = ((Texture)Resources.Load("button_bar_H_light"));
        Texbutton_bar_H_half_01 = ((Texture)Resources.Load("button_bar_H_half_01"));
        Texbutton_bar_H_half_02 = ((Texture)Resources.Load("button_bar_H_half_02"));
        Texbutton_bar_H_half_light = ((Texture)Resources.Load("button_bar_H_half_light"));
        Texbutton_bar_S_ZOOM = ((Texture)Resources.Load("button_bar_S_ZOOM"));
        Texbutton_bar_L_ZOOM = ((Texture)Resources.Load("button_bar_L_ZOOM"));
        // Same pattern as the other numbered arrays: RacNo_tag1 up to RacNo_tag followed by
        // Length-1 are loaded, and slot 0 is left untouched.
        for (icount = 1; icount < RuntimeServices.UnboxInt32(TexRacNo_tag.Length); icount++)
            TexRacNo_tag[icount] = ((Texture)Resources.Load(RuntimeServices.op_Addition("RacNo_tag", icount.ToString())));
        TexS_ZOOM = ((Texture)Resources.Load("S_ZOOM"));
        TexL_ZOOM = ((Texture)Resources.Load("L_ZOOM"));
        // The case highlights come in two sets of three, with _light and _light2 suffixes, while
        // the case texture itself was chosen by language at the top.
        Texcase1_light = ((Texture)Resources.Load("case1_light"));
        Texcase2_light = ((Texture)Resources.Load("case2_light"));
        Texcase3_light = ((Texture)Resources.Load("case3_light"));
        Texcase1_light2 = ((Texture)Resources.Load("case1_light2"));
        Texcase2_light2 = ((Texture)Resources.Load("case2_light2"));
        Texcase3_light2 = ((Texture)Resources.Load("case3_light2"));
        Texhelp_close_light = ((Texture)Resources.Load("help_close_light"));
        Texhelp_select_button_light1 = ((Texture)Resources.Load("help_select_button_light1"));
        Texhelp_select_button_light2 = ((Texture)Resources.Load("help_select_button_light2"));
        Texhelp_select_close_light = ((Texture)Resources.Load("help_select_close_light"));
        TexRG_L_button_light = ((Texture)Resources.Load("RG_L_button_light"));
        TexRG_R_button_light = ((Texture)Resources.Load("RG_R_button_light"));
        TexSave_box_light = ((Texture)Resources.Load("Save_box_light"));
        TexSave_close_light = ((Texture)Resources.Load("Save_close_light"));
        TexSave_save_dark = ((Texture)Resources.Load("Save_save_dark"));
        // Fixed indices 1 to 4 are used here instead of a loop, so Textips_tag needs a length of
        // at least 5. ClearTexture does not reset these four entries.
        Textips_tag[1] = ((Texture)Resources.Load("tips_tag1"));
        Textips_tag[2] = ((Texture)Resources.Load("tips_tag2"));
        Textips_tag[3] = ((Texture)Resources.Load("tips_tag3"));
        Textips_tag[4] = ((Texture)Resources.Load("tips_tag4"));
        // The three pulsing effect frames load unconditionally, unlike the box, click and close
        // textures guarded below.
        Texpulsing_effect01 = ((Texture)Resources.Load("pulsing_effect01"));
        Texpulsing_effect02 = ((Texture)Resources.Load("pulsing_effect02"));
        Texpulsing_effect03 = ((Texture)Resources.Load("pulsing_effect03"));
        // Loaded only when gRacNo is non-zero and gInputHints is 0. Otherwise these three fields
        // keep their previous value, which is null before any load has set them and again after
        // ClearTexture.
        if ((RuntimeServices.UnboxInt32(RunV.gRacNo) != 0) && (RuntimeServices.UnboxInt32(StartupF.gInputHints) == 0))
        {
            // Same language rule as above: 1 gives the English box and anything else gives the
            // Chinese one.
            if (RunV.gLang == 1) Texpulsing_effect_box = ((Texture)Resources.Load("pulsing_effect_box_ENG")); else Texpulsing_effect_box = ((Texture)Resources.Load("pulsing_effect_box_CHI"));
            Texpulsing_effect_click = ((Texture)Resources.Load("pulsing_effect_click"));
            Texpulsing_effect_close_light = ((Texture)Resources.Load("pulsing_effect_close_light"));
        }
        // Requires a non-zero gRacNo and lHaveDefaultTip false. lHaveDefaultTip has to hold its
        // intended value before this method runs, because a later change does not trigger loading
        // of these three textures.
        if ((RuntimeServices.UnboxInt32(RunV.gRacNo) != 0) && (!lHaveDefaultTip))
        {
            if (RunV.gLang == 1) Texsystem_box = ((Texture)Resources.Load("system_box_ENG")); else Texsystem_box = ((Texture)Resources.Load("system_box_CHI"));
            Texplay_dark = ((Texture)Resources.Load("play_dark"));
            Textips_dark = ((Texture)Resources.Load("tips_dark"));
        }
        // The whole TP group loads only for a non-zero gRacNo. With gRacNo 0, none of these fields
        // is written, and they keep whatever they held before.
        if (RuntimeServices.UnboxInt32(RunV.gRacNo) != 0)
        {
            TexTP_back_light = ((Texture)Resources.Load("TP_back_light"));
            TexTP_data = ((Texture)Resources.Load("TP_data"));
            TexTP_data_light = ((Texture)Resources.Load("TP_data_light"));
            TexTP_facebook = ((Texture)Resources.Load("TP_facebook"));
            TexTP_facebook_light = ((Texture)Resources.Load("TP_facebook_light"));
            TexTP_focus_select_light1 = ((Texture)Resources.Load("TP_focus_select_light1"));
            TexTP_focus_select_light2 = ((Texture)Resources.Load("TP_focus_select_light2"));
            TexTP_focus_select_light1_S = ((Texture)Resources.Load("TP_focus_select_light1_S"));
            TexTP_focus_select_light2_S = ((Texture)Resources.Load("TP_focus_select_light2_S"));
            TexTP_refresh = ((Texture)Resources.Load("TP_refresh"));
            TexTP_refresh_light = ((Texture)Resources.Load("TP_refresh_light"));
            TexTP_file = ((Texture)Resources.Load("TP_file"));
            TexTP_file_light = ((Texture)Resources.Load("TP_file_light"));
            TexTP_select_dark = ((Texture)Resources.Load("TP_select_dark"));
            TexTP_tips_light = ((Texture)Resources.Load("TP_tips_light"));
            TexTP_button_delete = ((Texture)Resources.Load("TP_button_delete"));
            TexTP_button_delete_light = ((Texture)Resources.Load("TP_button_delete_light"));
            TexTP_button_delete_Small = ((Texture)Resources.Load("TP_button_delete_Small"));
            TexTP_button_delete_Small_light = ((Texture)Resources.Load("TP_button_delete_Small_light"));
            TexTP_new_select03_bar = ((Texture)Resources.Load("TP_new_select03_bar"));
            TexTP_connect_FB_sign = ((Texture)Resources.Load("TP_connect_FB_sign"));
            TexTP_new_select03_connect_FB_bar = ((Texture)Resources.Load("TP_new_select03_connect_FB_bar"));
            TexTP_new_select03_FB_login_light = ((Texture)Resources.Load("TP_new_select03_FB_login_light"));
            TexTP_new_select03_FB_photo_box = ((Texture)Resources.Load("TP_new_select03_FB_photo_box"));
            TexTP_new_select03_logout = ((Texture)Resources.Load("TP_new_select03_logout"));
            TexTP_new_select03_logout_light = ((Texture)Resources.Load("TP_new_select03_logout_light"));
            TexTP_new_select03_ScrollBar_bar1_OWN = ((Texture)Resources.Load("TP_new_select03_ScrollBar_bar1_OWN"));
            TexTP_new_select03_ScrollBar_bar2_RS = ((Texture)Resources.Load("TP_new_select03_ScrollBar_bar2_RS"));
            TexTP_new_select03_ScrollBar_bar3_RS_Result = ((Texture)Resources.Load("TP_new_select03_ScrollBar_bar3_RS_Result"));
            TexTP_new_select04_ScrollBar_bar1_OWN = ((Texture)Resources.Load("TP_new_select04_ScrollBar_bar1_OWN"));
            TexTP_new_select04_ScrollBar_bar2_RS = ((Texture)Resources.Load("TP_new_select04_ScrollBar_bar2_RS"));
            // The field name ends in RSResult, while the asset name ends in RS_Result, so here the
            // field and file names do not match letter for letter.
            TexTP_new_select04_ScrollBar_bar3_RSResult = ((Texture)Resources.Load("TP_new_select04_ScrollBar_bar3_RS_Result"));
            TexTP_new_select04_Registation_P1_light1 = ((Texture)Resources.Load("TP_new_select04_Registation_P1_light1"));
            TexTP_new_select04_Registation_P1_light2 = ((Texture)Resources.Load("TP_new_select04_Registation_P1_light2"));
            TexTP_new_select04_Registation_P2_light1 = ((Texture)Resources.Load("TP_new_select04_Registation_P2_light1"));
            TexTP_new_select04_Registation_P2_light2 = ((Texture)Resources.Load("TP_new_select04_Registation_P2_light2"));
            TexTP_PIC = ((Texture)Resources.Load("TP_PIC"));
            TexTP_new_select0304_ScrollBar_BottomBar = ((Texture)Resources.Load("TP_new_select0304_ScrollBar_BottomBar"));
            TexTP_new_select04_AddFriends = ((Texture)Resources.Load("TP_new_select04_AddFriends"));
            TexTP_new_select04_AddFriends_light = ((Texture)Resources.Load("TP_new_select04_AddFriends_light"));
            TexTP_TempDark = ((Texture)Resources.Load("TP_TempDark"));
            // Only the TP textures listed in this branch have language variants; the TP art loaded
            // above is the same for both languages.
            if (RunV.gLang == 1)
            {
                TexTP_new_select03_connect_FB = ((Texture)Resources.Load("TP_new_select03_connect_FB_ENG"));
                TexTP_new_select03_FB_login = ((Texture)Resources.Load("TP_new_select03_FB_login_ENG"));
                TexTP_new_select01 = ((Texture)Resources.Load("TP_new_select01_ENG"));
                TexTP_new_select02 = ((Texture)Resources.Load("TP_new_select02_ENG"));
                TexTP_new_select03 = ((Texture)Resources.Load("TP_new_select03_ENG"));
                TexTP_new_select03_loading = ((Texture)Resources.Load("TP_new_select03_loading_ENG"));
                TexTP_new_select03_ScrollBar_TopBar = ((Texture)Resources.Load("TP_new_select03_ScrollBar_TopBar_ENG"));
                TexTP_new_select04_ScrollBar = ((Texture)Resources.Load("TP_new_select04_ScrollBar_ENG"));
                TexTP_new_select04_Registation_P1 = ((Texture)Resources.Load("TP_new_select04_Registation_P1_ENG"));
                TexTP_new_select04_Registation_P2 = ((Texture)Resources.Load("TP_new_select04_Registation_P2_ENG"));
                TexTP_new_select04_LoginProgram = ((Texture)Resources.Load("TP_new_select04_LoginProgram_ENG"));
                TexTP_new_select04_Registration = ((Texture)Resources.Load("TP_new_select04_Registration_ENG"));
                TexTP_new_select04_ScrollBar_TopBar = ((Texture)Resources.Load("TP_new_select04_ScrollBar_TopBar_ENG"));
                TexTP_new_select04_AddFriends_Input = ((Texture)Resources.Load("TP_new_select04_AddFriends_Input_ENG"));
                TexTP_new_select04_AddFriend_loading = ((Texture)Resources.Load("TP_new_select04_AddFriend_loading_ENG"));
            }
            else
            {
                TexTP_new_select03_connect_FB = ((Texture)Resources.Load("TP_new_select03_connect_FB_CHI"));
                TexTP_new_select03_FB_login = ((Texture)Resources.Load("TP_new_select03_FB_login_CHI"));
                TexTP_new_select01 = ((Texture)Resources.Load("TP_new_select01_CHI"));
                TexTP_new_select02 = ((Texture)Resources.Load("TP_new_select02_CHI"));
                TexTP_new_select03 = ((Texture)Resources.Load("TP_new_select03_CHI"));
                TexTP_new_select03_loading = ((Texture)Resources.Load("TP_new_select03_loading_CHI"));
                TexTP_new_select03_ScrollBar_TopBar = ((Texture)Resources.Load("TP_new_select03_ScrollBar_TopBar_CHI"));
                TexTP_new_select04_ScrollBar = ((Texture)Resources.Load("TP_new_select04_ScrollBar_CHI"));
                TexTP_new_select04_Registation_P1 = ((Texture)Resources.Load("TP_new_select04_Registation_P1_CHI"));
                TexTP_new_select04_Registation_P2 = ((Texture)Resources.Load("TP_new_select04_Registation_P2_CHI"));
                TexTP_new_select04_LoginProgram = ((Texture)Resources.Load("TP_new_select04_LoginProgram_CHI"));
                TexTP_new_select04_Registration = ((Texture)Resources.Load("TP_new_select04_Registration_CHI"));
                TexTP_new_select04_ScrollBar_TopBar = ((Texture)Resources.Load("TP_new_select04_ScrollBar_TopBar_CHI"));
                TexTP_new_select04_AddFriends_Input = ((Texture)Resources.Load("TP_new_select04_AddFriends_Input_CHI"));
                TexTP_new_select04_AddFriend_loading = ((Texture)Resources.Load("TP_new_select04_AddFriend_loading_CHI"));
            }
        }

    }
    /// <summary>
    /// 清除預讀texture的占用記憶體
    /// </summary>
    public static void ClearTexture()
    {
        // Sets every texture reference that LoadPrivateTexture fills, plus several others, to
        // null. This only drops the references held in these static fields; Unity reclaims a
        // texture's memory once nothing else refers to it and unused assets are unloaded.
        int icount;
        icount = default(int);
        // Each assignment is independent, so their order does not matter. Nulling a field that was
        // never loaded, such as the conditional ones when gRacNo was 0, has no effect beyond
        // leaving it null.
        Texheading = null;
        Texheading_2 = null;
        TexRaceCard_bar1 = null;
        TexRaceCard_bar2 = null;
        TexRaceCard_bar1_2 = null;
        TexRaceCard_bar2_2 = null;
        TexRaceCard_bar1_3 = null;
        TexRaceCard_bar2_3 = null;
        TexRaceCard_barBG = null;
        Texhelp_light = null;
        TexRaceCard_back_light = null;
        Texplay_light = null;
        Texrace_light = null;
        Texrace_light_Dirt = null;
        Textips_light = null;
        Texsave_light = null;
        Texundo_light = null;
        Texundo_dark = null;
        Texselect_all_light = null;
        Texselect_all_dark = null;
        Texselect_all_non = null;
        // play_dark and tips_dark load only when the gRacNo and lHaveDefaultTip condition holds,
        // but they are cleared here unconditionally.
        Texplay_dark = null;
        Textips_dark = null;
        Texfocus_light = null;
        TexSelectRace_back_light = null;
        TexSelectRace_box = null;
        // Clears the same slots the loader fills, 1 to Length-1; slot 0 keeps its value.
        for (icount = 1; icount < RuntimeServices.UnboxInt32(TexSelectRace_no.Length); icount++)
            (TexSelectRace_no[icount]) = null;
        TexSelectRace_no_light = null;
        TexSelectRace_Green = null;
        TexSelectRace_Dirt = null;
        Texrace_button_Dirt = null;
        // Again bounded by Texstyle.Length for both arrays, matching the loader, so the same
        // length requirement on Texbig_bar_style applies here.
        for (icount = 1; icount < RuntimeServices.UnboxInt32(Texstyle.Length); icount++)
        {
            (Texstyle[icount]) = null;
            (Texbig_bar_style[icount]) = null;
        }
        // Only one pair of horse-name fields exists, so clearing these two covers whichever
        // variant gMode selected at load time.
        Texgrid_light_HorseName = null;
        Texgrid_light_Ability = null;
        Texgrid_light_Condition = null;
        Texgrid_light_Distance = null;
        Texgrid_light_Draw = null;
        Texgrid_light_Jockey = null;
        Texgrid_light_Wt = null;
        Texgrid_light_Style = null;
        Texgrid_light_HorseName_2 = null;
        Texgrid_light_Ability_2 = null;
        Texgrid_light_Condition_2 = null;
        Texgrid_light_Distance_2 = null;
        Texgrid_light_Draw_2 = null;
        Texgrid_light_Jockey_2 = null;
        Texgrid_light_Wt_2 = null;
        Texgrid_light_Style_2 = null;
        Texbutton_bar_L_bg01 = null;
        Texbutton_bar_L_bg02 = null;
        Texbutton_bar_L_light = null;
        Texbutton_bar_S_bg01 = null;
        Texbutton_bar_S_bg02 = null;
        Texbutton_bar_S_light = null;
        Texbutton_bar_H_bg01 = null;
        Texbutton_bar_H_bg02 = null;
        Texbutton_bar_H_light = null;
        Texbutton_bar_H_half_01 = null;
        Texbutton_bar_H_half_02 = null;
        Texbutton_bar_H_half_light = null;
        Texbutton_bar_S_ZOOM = null;
        Texbutton_bar_L_ZOOM = null;
        // Same 1 to Length-1 range as the RacNo_tag load loop.
        for (icount = 1; icount < RuntimeServices.UnboxInt32(TexRacNo_tag.Length); icount++)
            (TexRacNo_tag[icount]) = null;
        TexS_ZOOM = null;
        TexL_ZOOM = null;
        Texcase1_light = null;
        Texcase2_light = null;
        Texcase3_light = null;
        Texcase1_light2 = null;
        Texcase2_light2 = null;
        Texcase3_light2 = null;
        Texcase = null;
        Texhelp_close_light = null;
        Texhelp_select_button = null;
        Texhelp_select_button_light1 = null;
        Texhelp_select_button_light2 = null;
        Texhelp_select_close_light = null;
        // TexRG_1 to TexRG_3, TexRG_ENG4, the TexUSING fields and Textips_back_light are not
        // assigned in LoadPrivateTexture; they are reset here along with the rest.
        TexRG_1 = null;
        TexRG_2 = null;
        TexRG_3 = null;
        TexRG_ENG4 = null;
        TexRG_L_button_light = null;
        TexRG_R_button_light = null;
        TexUSING_1 = null;
        TexUSING_2 = null;
        TexUSING_3 = null;
        TexUSING_4 = null;
        TexUSING_5 = null;
        TexUSING_6 = null;
        TexUSING_7 = null;
        TexUSING_8 = null;
        TexUSING_9 = null;
        TexSave_box_light = null;
        TexSave_close_light = null;
        TexSave_confirm_box = null;
        // Texsystem_box, and below it the pulsing box, click and close textures, are cleared
        // whether or not their load conditions held.
        Texsystem_box = null;
        TexSave_save_dark = null;
        Textips_back_light = null;
        Texpulsing_effect01 = null;
        Texpulsing_effect02 = null;
        Texpulsing_effect03 = null;
        Texpulsing_effect_box = null;
        Texpulsing_effect_click = null;
        Texpulsing_effect_close_light = null;
        // The whole TP group is cleared without checking gRacNo, including the fields whose assets
        // differ by language, so one clear covers whichever language was loaded.
        TexTP_back_light = null;
        TexTP_data = null;
        TexTP_data_light = null;
        TexTP_facebook = null;
        TexTP_facebook_light = null;
        TexTP_focus_select_light1 = null;
        TexTP_focus_select_light2 = null;
        TexTP_focus_select_light1_S = null;
        TexTP_focus_select_light2_S = null;
        TexTP_refresh = null;
        TexTP_refresh_light = null;
        TexTP_file = null;
        TexTP_file_light = null;
        TexTP_select_dark = null;
        TexTP_tips_light = null;
        TexTP_button_delete = null;
        TexTP_button_delete_light = null;
        TexTP_button_delete_Small = null;
        TexTP_button_delete_Small_light = null;
        TexTP_new_select01 = null;
        TexTP_new_select02 = null;
        TexTP_new_select03 = null;
        TexTP_new_select03_bar = null;
        TexTP_connect_FB_sign = null;
        TexTP_new_select03_connect_FB = null;
        TexTP_new_select03_connect_FB_bar = null;
        TexTP_new_select03_FB_login = null;
        TexTP_new_select03_FB_login_light = null;
        TexTP_new_select03_FB_photo_box = null;
        TexTP_new_select03_logout = null;
        TexTP_new_select03_logout_light = null;
        TexTP_new_select03_ScrollBar_bar1_OWN = null;
        TexTP_new_select03_ScrollBar_bar2_RS = null;
        TexTP_new_select03_ScrollBar_bar3_RS_Result = null;
        TexTP_new_select03_loading = null;
        TexTP_new_select03_ScrollBar_TopBar = null;
        TexTP_new_select04_ScrollBar_bar1_OWN = null;
        TexTP_new_select04_ScrollBar_bar2_RS = null;
        TexTP_new_select04_ScrollBar_bar3_RSResult = null;
        TexTP_new_select04_ScrollBar = null;
        TexTP_new_select04_Registation_P1 = null;
        TexTP_new_select04_Registation_P1_light1 = null;
        TexTP_new_select04_Registation_P1_light2 = null;
        TexTP_new_select04_Registation_P2 = null;
        TexTP_new_select04_Registation_P2_light1 = null;
        TexTP_new_select04_Registation_P2_light2 = null;
        TexTP_new_select04_LoginProgram = null;
        TexTP_new_select04_Registration = null;
        TexTP_new_select04_ScrollBar_TopBar = null;
        TexTP_PIC = null;
        TexTP_new_select0304_ScrollBar_BottomBar = null;
        TexTP_new_select04_AddFriends = null;
        TexTP_new_select04_AddFriends_Input = null;
        TexTP_new_select04_AddFriends_light = null;
        TexTP_new_select04_AddFriend_loading = null;
        TexTP_TempDark = null;
    }
}
