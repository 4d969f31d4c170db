/*
 * Draws the race-card tips screens, and saves and parses the tip strings behind them. Everything
 * is laid out in a 960×640 design space through the PubF helpers. A tip string starts with a
 * result such as "3-7-1", then a "/" and fixed-width per-horse blocks. SaveTips builds that string
 * from the current horse settings, getHorseDataFromTipStr turns it back into settings, and the
 * SaveResultTo helpers rewrite only the result part. DrawTips picks one of four tabs from
 * gSelectTip, and while a panel's status field is past a threshold it calls the matching request
 * method on every frame. DrawTips and DrawInputHints share the lInputHintsShrink/lInputHintsUpDown
 * pulse state.
 */
using System;
using Boo.Lang;
using UnityEngine;

public partial class RaceCard : MonoBehaviour
{
	public virtual void DrawNewVersion()
	{
		GUI.color = Color.white;
		// The box is centred by halving the spare space in the 960×640 layout; for a 400-wide box
		// the left edge is (960-400)/2 = 280.
		GUI.DrawTexture(PubF.ARect((960 - TexSave_confirm_box.width) / 2, (640 - TexSave_confirm_box.height) / 2, TexSave_confirm_box.width, TexSave_confirm_box.height), TexSave_confirm_box, ScaleMode.StretchToFill, true, 0f);
		if (RunV.gLang == 1)
		{
			// The English prompt is placed from 950 and drawn 5 units narrower than the Chinese
			// one, at a smaller text scale.
			PubF.DrawTextWrap("The Race Card information have been updated. Download now?", (950 - TexSave_confirm_box.width) / 2, (640 - TexSave_confirm_box.height) / 2, TexSave_confirm_box.width - 5, TexSave_confirm_box.height, 1.4f, 1.5f, Color.yellow, Color.white, 4);
		}
		else
		{
			PubF.DrawTextWrap("排位表資料已更新，下載新資料?", (960 - TexSave_confirm_box.width) / 2, (640 - TexSave_confirm_box.height) / 2, TexSave_confirm_box.width, TexSave_confirm_box.height, 1.5f, 1.6f, Color.yellow, Color.white, 4);
		}
		// GUI.color is set to white only for these draws and then restored, so later OnGUI drawing
		// keeps the default tint.
		GUI.color = lDefaultColor;
	}

	public virtual void DrawTipsMessage()
	{
		GUI.color = Color.white;
		GUI.DrawTexture(PubF.ARect(553, 246, Texsystem_box.width, Texsystem_box.height), Texsystem_box, ScaleMode.StretchToFill, true, 0f);
		GUI.color = lDefaultColor;
	}

	/// <summary>
	/// Draws one of four tabs chosen by gSelectTip (1 system tips, 2 saved user tips, 3 Facebook, 4
	/// friends), then the pulsing input hint. Every list row is 38 units tall; row n sits at y =
	/// 213 + (n-1)*38, so row 3 is at 289.
	/// </summary>
	public virtual void DrawTips()
	{
		int num = 0;
		GUI.color = Color.white;
		PubF.DrawSimpleTexture(TexTP_new_select01, 260, 82);
		PubF.DrawSimpleTexture(TexTP_TempDark, 492, 85);
		if (gSelectTip == 1)
		{
			PubF.DrawSimpleTexture(TexTP_select_dark, 343, 94);
			PubF.DrawSimpleTexture(TexTP_select_dark, 420, 94);
			PubF.DrawSimpleTexture(TexTP_tips_light, 267, 99);
			num = 1;
			// Slot 0 is never shown, because the tip arrays are used from index 1. A row whose
			// race string is empty is skipped but still keeps its place, so the rows below do not
			// move up.
			while (num < lSysTipRace.Length)
			{
				if (lSysTipRace[num] != string.Empty)
				{
					PubF.DrawText(PubF.CStr(num), 262, 213 + (num - 1) * 38, 30, 38, 1f, 1, Color.white, Color.white, 4);
					if (RunV.gLang == 1)
					{
						PubF.DrawText(lSysTipEName[num], 298, 213 + (num - 1) * 38, 187, 38, 0.85f, 1, Color.white, Color.white, 4);
					}
					else
					{
						PubF.DrawText(lSysTipCName[num], 298, 213 + (num - 1) * 38, 187, 38, 1f, 1, Color.white, Color.white, 4);
					}
					PubF.DrawText(lSysTipResult[num], 484, 213 + (num - 1) * 38, 85, 38, 0.88f, 1, Color.white, Color.white, 4);
				}
				num++;
			}
			// The focus highlight is drawn only when the current line index is inside the array.
			if (gCurTipLineNo > 0 && gCurTipLineNo < lSysTipRace.Length)
			{
				PubF.DrawSimpleTexture(TexTP_focus_select_light1, 263, 213 + (gCurTipLineNo - 1) * 38);
			}
		}
		else if (gSelectTip == 2)
		{
			PubF.DrawSimpleTexture(TexTP_new_select02, 263, 182);
			PubF.DrawSimpleTexture(TexTP_select_dark, 420, 94);
			PubF.DrawSimpleTexture(TexTP_select_dark, 267, 94);
			PubF.DrawSimpleTexture(TexTP_file_light, 343, 99);
			num = 1;
			// User tips live in slots 1–10 for each race. A slot is listed only if it was saved
			// under the current gStrNo and is not empty.
			while (num <= 10)
			{
				if (StartupF.gUserInputStrNo[num, RunV.gRacNo] == StartupF.gStrNo && StartupF.gUserInputRace[num, RunV.gRacNo] != string.Empty)
				{
					PubF.DrawText(PubF.CStr(num), 262, 213 + (num - 1) * 38, 30, 38, 1f, 1, Color.white, Color.white, 4);
					PubF.DrawText(StartupF.gUserInputUpdateTime[num, RunV.gRacNo], 295, 213 + (num - 1) * 38, 124, 38, 0.85f, 1, Color.white, Color.white, 4);
					PubF.DrawText(getResultFromTipStr(StartupF.gUserInputRace[num, RunV.gRacNo]), 422, 213 + (num - 1) * 38, 87, 38, 0.88f, 1, Color.white, Color.white, 4);
					PubF.DrawSimpleTexture(TexTP_button_delete, 512, 217 + (num - 1) * 38);
				}
				num++;
			}
			if (gCurUserInputNo > 0 && gCurUserInputNo <= 10)
			{
				PubF.DrawSimpleTexture(TexTP_focus_select_light1_S, 263, 213 + (gCurUserInputNo - 1) * 38);
			}
		}
		else if (gSelectTip == 3)
		{
			PubF.DrawSimpleTexture(TexTP_new_select03, 264, 181);
			PubF.DrawSimpleTexture(TexTP_select_dark, 267, 94);
			PubF.DrawSimpleTexture(TexTP_select_dark, 343, 94);
			PubF.DrawSimpleTexture(TexTP_facebook_light, 420, 99);
			// A gFBStatus of 6 or more is treated as having a friend list to show; below that,
			// only the login button is drawn.
			if (StartupF.gFBStatus >= 6)
			{
				if (StartupF.gFBID.Length > 1)
				{
					// The scroll content is one 38-unit row per entry after index 0, so 12 IDs
					// give 11*38 = 418. A list with no entries after index 0 uses 378, the height
					// of the visible view.
					lFBScrollHigh = (StartupF.gFBID.Length - 1) * 38;
				}
				else
				{
					lFBScrollHigh = 378f;
				}
				lFBScrollPos = GUI.BeginScrollView(PubF.ARect(264, 213, 318, 378), lFBScrollPos, PubF.ARect(0, 0, 290, (int)lFBScrollHigh), false, false);
				num = 1;
				// The hit rectangles are stored in scaled screen coordinates with the scroll
				// offset subtracted, so hit tests outside this method can match them against the
				// rows as they appear.
				while (num < StartupF.ButFBTip.Length)
				{
					StartupF.ButFBTip[num] = new Rect(PubF.ALeft(264), PubF.ATop(215 + (num - 1) * 38) - lFBScrollPos.y, PubF.AWidth(280), PubF.AHeight(38));
					num++;
				}
				for (num = 1; num < StartupF.gFBID.Length; num++)
				{
					// Rows far outside the visible band (170–640 in design units) are not drawn,
					// which keeps drawing cost low for long lists.
					if (StartupF.ButFBTip[num].y >= PubF.ATop(170) && StartupF.ButFBTip[num].y <= PubF.ATop(640))
					{
						// lFBActID maps a display row to a data index. Data index 1 is drawn with
						// the "own" bar.
						int num2 = lFBActID[num];
						if (num2 == 1)
						{
							PubF.DrawSimpleTexture(TexTP_new_select03_ScrollBar_bar1_OWN, 0, (num - 1) * 38);
						}
						else if (StartupF.gFBStrNo[num2] == StartupF.gStrNo && StartupF.gFBTipRace[num2, RunV.gRacNo] != string.Empty && StartupF.gFBServerID[num2] != 0)
						{
							PubF.DrawSimpleTexture(TexTP_new_select03_ScrollBar_bar3_RS_Result, 0, (num - 1) * 38);
						}
						else
						{
							// A friend with a server ID but no tip for this race and draw gets the
							// RS bar. The continue skips the plain bar below, which is drawn only
							// for friends without a server ID.
							if (StartupF.gFBStrNo[num2] != StartupF.gStrNo || StartupF.gFBTipRace[num2, RunV.gRacNo] == string.Empty)
							{
								if (StartupF.gFBServerID[num2] != 0)
								{
									PubF.DrawSimpleTexture(TexTP_new_select03_ScrollBar_bar2_RS, 0, (num - 1) * 38);
									continue;
								}
							}
							PubF.DrawSimpleTexture(TexTP_new_select03_bar, 0, (num - 1) * 38);
						}
					}
				}
				// Called once per frame before the avatars are drawn, so the picture state in
				// lFBGetPic is up to date.
				getFacebookPic();
				for (num = 1; num < lFBWWW.Length; num++)
				{
					if (StartupF.ButFBTip[num].y >= PubF.ATop(170) && StartupF.ButFBTip[num].y <= PubF.ATop(640))
					{
						int num3 = lFBActID[num];
						if (lFBGetPic[num3] == 2)
						{
							// An avatar is shown only when its download state is 2 and the texture
							// is at least 30×30. Any other case falls back to the TexTP_PIC
							// placeholder.
							if (StartupF.gFBTex[num3] != null && StartupF.gFBTex[num3].width >= 30 && StartupF.gFBTex[num3].height >= 30)
							{
								GUI.DrawTexture(PubF.ARect(2, (num - 1) * 38, 35, 36), StartupF.gFBTex[num3], ScaleMode.StretchToFill, true, 0f);
							}
							else
							{
								GUI.DrawTexture(PubF.ARect(2, (num - 1) * 38, 35, 36), TexTP_PIC, ScaleMode.StretchToFill, true, 0f);
							}
						}
						else
						{
							GUI.DrawTexture(PubF.ARect(2, (num - 1) * 38, 35, 36), TexTP_PIC, ScaleMode.StretchToFill, true, 0f);
						}
					}
				}
				if (gCurFBLineNo > 0)
				{
					PubF.DrawSimpleTexture(TexTP_focus_select_light2, 0, (gCurFBLineNo - 1) * 38);
				}
				GUI.EndScrollView();
				// Names and results are drawn after EndScrollView with DrawText_Scroll, which
				// receives the scroll offset. The 183–590 check keeps text out of the top and
				// bottom bar areas.
				for (num = 1; num < StartupF.gFBID.Length; num++)
				{
					int num4 = lFBActID[num];
					if (PubF.ATop(213 + (num - 1) * 38) - lFBScrollPos.y >= PubF.ATop(183) && PubF.ATop(213 + (num - 1) * 38) - lFBScrollPos.y <= PubF.ATop(590))
					{
						// Text that CheckisEnglish accepts is drawn at scale 0.75; any other text
						// is drawn at 1.1.
						if (PubF.CheckisEnglish(StartupF.gFBName[num4]))
						{
							PubF.DrawText_Scroll(StartupF.gFBName[num4], 304, 213 + (num - 1) * 38, 166, 38, 0.75f, 1, lFBScrollPos.y, Color.white, Color.white, 4);
						}
						else
						{
							PubF.DrawText_Scroll(StartupF.gFBName[num4], 304, 213 + (num - 1) * 38, 166, 38, 1.1f, 1, lFBScrollPos.y, Color.white, Color.white, 4);
						}
						PubF.DrawText_Scroll(getResultFromTipStr(StartupF.gFBTipRace[num4, RunV.gRacNo]), 464, 213 + (num - 1) * 38, 97, 38, 0.85f, 1, lFBScrollPos.y, Color.white, Color.white, 4);
					}
				}
				// The top and bottom bars are drawn last so they cover any row that scrolls past
				// the view edges.
				PubF.DrawSimpleTexture(TexTP_new_select03_ScrollBar_TopBar, 264, 181);
				PubF.DrawSimpleTexture(TexTP_new_select0304_ScrollBar_BottomBar, 264, 592);
				// The refresh button is hidden while a tips fetch is running, which is when
				// gFBGetTipsStatus is not 0.
				if (StartupF.gFBGetTipsStatus == 0)
				{
					PubF.DrawSimpleTexture(TexTP_refresh, 267, 598);
				}
				PubF.DrawSimpleTexture(TexTP_new_select03_logout, 330, 597);
			}
			else
			{
				PubF.DrawSimpleTexture(TexTP_new_select03_FB_login, 310, 300);
			}
			// These fetches are driven from the draw loop and run on every frame while their
			// status conditions hold.
			if (StartupF.gFBStatus >= 1)
			{
				getFacebookFriendList();
			}
			if (StartupF.gFBStatus >= 6 && StartupF.gFBGetTipsStatus > 0)
			{
				getFacebookUserTips();
			}
		}
		else if (gSelectTip == 4)
		{
			PubF.DrawSimpleTexture(TexTP_new_select04_ScrollBar, 264, 181);
			PubF.DrawSimpleTexture(TexTP_select_dark, 420, 94);
			PubF.DrawSimpleTexture(TexTP_select_dark, 267, 94);
			PubF.DrawSimpleTexture(TexTP_select_dark, 343, 94);
			PubF.DrawSimpleTexture(TexTP_data_light, 496, 99);
			// A gFriendStatus of 3 shows the friend list. Otherwise either the login panel or the
			// registration panel is shown, chosen by lFriendRegisterStatus.
			if (StartupF.gFriendStatus == 3)
			{
				if (StartupF.gFriendCount > 0)
				{
					// Unlike the Facebook tab, the height counts every friend (gFriendCount*38),
					// because friends are indexed from 1 to gFriendCount inclusive.
					lFBScrollHigh = StartupF.gFriendCount * 38;
				}
				else
				{
					lFBScrollHigh = 378f;
				}
				lFBScrollPos = GUI.BeginScrollView(PubF.ARect(264, 213, 318, 378), lFBScrollPos, PubF.ARect(0, 0, 290, (int)lFBScrollHigh), false, false);
				num = 1;
				while (num <= StartupF.gFriendCount)
				{
					StartupF.ButFriendTip[num] = new Rect(PubF.ALeft(264), PubF.ATop(215 + (num - 1) * 38) - lFBScrollPos.y, PubF.AWidth(260), PubF.AHeight(38));
					// Row 1 gets no delete rectangle, and the matching draw loop shows no delete
					// button for data index 1.
					if (num != 1)
					{
						StartupF.ButFriendDelete[num] = new Rect(PubF.ALeft(527), PubF.ATop(215 + (num - 1) * 38) - lFBScrollPos.y, PubF.AWidth(38), PubF.AHeight(38));
					}
					num++;
				}
				for (num = 1; num <= StartupF.gFriendCount; num++)
				{
					if (StartupF.ButFriendTip[num].y >= PubF.ATop(170) && StartupF.ButFriendTip[num].y <= PubF.ATop(640))
					{
						int num5 = lFriendActID[num];
						if (num5 == 1)
						{
							PubF.DrawSimpleTexture(TexTP_new_select04_ScrollBar_bar1_OWN, 0, (num - 1) * 38);
						}
						else if (StartupF.gFriendStrNo[num5] == StartupF.gStrNo && StartupF.gFriendTipRace[num5, RunV.gRacNo] != string.Empty)
						{
							PubF.DrawSimpleTexture(TexTP_new_select04_ScrollBar_bar3_RSResult, 0, (num - 1) * 38);
						}
						else if (StartupF.gFriendStrNo[num5] != StartupF.gStrNo || StartupF.gFriendTipRace[num5, RunV.gRacNo] == string.Empty)
						{
							PubF.DrawSimpleTexture(TexTP_new_select04_ScrollBar_bar2_RS, 0, (num - 1) * 38);
						}
						if (num5 != 1)
						{
							PubF.DrawSimpleTexture(TexTP_button_delete_Small, 268, 4 + (num - 1) * 38);
						}
					}
				}
				if (gCurFriendLineNo > 0)
				{
					PubF.DrawSimpleTexture(TexTP_focus_select_light2, 0, (gCurFriendLineNo - 1) * 38);
				}
				GUI.EndScrollView();
				for (num = 1; num <= StartupF.gFriendCount; num++)
				{
					if (!(PubF.ATop(213 + (num - 1) * 38) - lFBScrollPos.y < PubF.ATop(183)) && !(PubF.ATop(213 + (num - 1) * 38) - lFBScrollPos.y > PubF.ATop(590)))
					{
						int num6 = lFriendActID[num];
						if (PubF.CheckisEnglish(StartupF.gFriendName[num6]))
						{
							PubF.DrawText_Scroll(StartupF.gFriendName[num6], 266, 213 + (num - 1) * 38, 171, 38, 0.75f, 1, lFBScrollPos.y, Color.white, Color.white, 4);
						}
						else
						{
							PubF.DrawText_Scroll(StartupF.gFriendName[num6], 266, 213 + (num - 1) * 38, 171, 38, 1.1f, 1, lFBScrollPos.y, Color.white, Color.white, 4);
						}
						PubF.DrawText_Scroll(getResultFromTipStr(StartupF.gFriendTipRace[num6, RunV.gRacNo]), 436, 213 + (num - 1) * 38, 90, 38, 0.85f, 1, lFBScrollPos.y, Color.white, Color.white, 4);
					}
				}
				PubF.DrawSimpleTexture(TexTP_new_select04_ScrollBar_TopBar, 264, 181);
				PubF.DrawSimpleTexture(TexTP_new_select0304_ScrollBar_BottomBar, 264, 592);
				PubF.DrawSimpleTexture(TexTP_refresh, 267, 598);
				PubF.DrawSimpleTexture(TexTP_new_select03_logout, 330, 597);
				PubF.DrawSimpleTexture(TexTP_new_select04_AddFriends, 390, 597);
				// A value of 1 shows the add-friend input. At 2 or more, FriendAdd is also called
				// on each frame.
				if (lFriendAddFriend > 0)
				{
					PubF.DrawSimpleTexture(TexTP_new_select04_AddFriends_Input, 264, 303);
					lAddEmail = GUI.TextField(PubF.ARect(280, 346, 277, 27), lAddEmail);
					if (RunV.gLang == 1)
					{
						PubF.DrawText("Friend Email Address", 280, 314, 800, 27, 1f, 1, Color.white, Color.white, 3);
					}
					else
					{
						PubF.DrawText("朋友電郵地址", 280, 314, 800, 27, 1f, 1, Color.white, Color.white, 3);
					}
					if (lFriendAddFriend >= 2)
					{
						FriendAdd();
					}
				}
			}
			else if (lFriendRegisterStatus == 0)
			{
				PubF.DrawSimpleTexture(TexTP_new_select04_Registation_P1, 264, 303);
				StartupF.gFriendLoginEmail = GUI.TextField(PubF.ARect(280, 346, 277, 27), StartupF.gFriendLoginEmail);
				if (RunV.gLang == 1)
				{
					PubF.DrawText("Email Address", 280, 314, 800, 27, 1f, 1, Color.white, Color.white, 3);
				}
				else
				{
					PubF.DrawText("電郵地址", 280, 314, 800, 27, 1f, 1, Color.white, Color.white, 3);
				}
				// FriendLogin is called on each frame while gFriendStatus is 1 or 2.
				if (StartupF.gFriendStatus >= 1 && StartupF.gFriendStatus <= 2)
				{
					FriendLogin();
				}
			}
			else if (lFriendRegisterStatus >= 1)
			{
				PubF.DrawSimpleTexture(TexTP_new_select04_Registation_P2, 264, 303);
				lRegisterEmail = GUI.TextField(PubF.ARect(280, 346, 277, 27), lRegisterEmail);
				lNickName = GUI.TextField(PubF.ARect(280, 415, 277, 27), lNickName);
				if (RunV.gLang == 1)
				{
					PubF.DrawText("Email Address", 280, 314, 800, 27, 1f, 1, Color.white, Color.white, 3);
					PubF.DrawText("Nice Name", 280, 383, 800, 27, 1f, 1, Color.white, Color.white, 3);
				}
				else
				{
					PubF.DrawText("電郵地址", 280, 314, 800, 27, 1f, 1, Color.white, Color.white, 3);
					PubF.DrawText("用戶名", 280, 383, 800, 27, 1f, 1, Color.white, Color.white, 3);
				}
				// A value of 1 shows the registration form. At 2 or more, FriendRegister is also
				// called on each frame.
				if (lFriendRegisterStatus >= 2)
				{
					FriendRegister();
				}
			}
		}
		// The hint pulses only while lInputHintsInterval is positive; getHorseDataFromTipStr sets
		// it to 400. Each frame subtracts gTimeElapsed from it.
		if (!(lInputHintsInterval <= 0f))
		{
			lInputHintsInterval -= RunV.gTimeElapsed;
			if (lInputHintsUpDown == 0)
			{
				// Alpha moves by gTimeElapsed/1000 per frame and bounces between 0.3 and 0.8. With
				// gTimeElapsed at 16 that is 0.016 per step, so about 32 frames for each sweep.
				lInputHintsShrink += RunV.gTimeElapsed / 1000f;
				if (lInputHintsShrink >= 0.8f)
				{
					lInputHintsShrink = 0.8f;
					lInputHintsUpDown = 1;
				}
			}
			else
			{
				lInputHintsShrink -= RunV.gTimeElapsed / 1000f;
				if (lInputHintsShrink <= 0.3f)
				{
					lInputHintsShrink = 0.3f;
					lInputHintsUpDown = 0;
				}
			}
			GUI.color = new Color(1f, 1f, 1f, lInputHintsShrink);
			GUI.DrawTexture(PubF.ARect(576, 108, Texpulsing_effect01.width, Texpulsing_effect01.height), Texpulsing_effect01, ScaleMode.StretchToFill, true, 0f);
			// The column is built from a top cap at row 1, middle pieces for rows 2 to
			// gNoofRacingHorse-1, and a bottom cap at the last row. With 14 horses the bottom cap
			// sits at y = 108 + 13*38 = 602.
			for (num = 2; num <= RunV.gNoofRacingHorse - 1; num++)
			{
				GUI.DrawTexture(PubF.ARect(576, 108 + (num - 1) * 38, Texpulsing_effect02.width, Texpulsing_effect02.height), Texpulsing_effect02, ScaleMode.StretchToFill, true, 0f);
			}
			GUI.DrawTexture(PubF.ARect(576, 108 + (RunV.gNoofRacingHorse - 1) * 38, Texpulsing_effect03.width, Texpulsing_effect03.height), Texpulsing_effect03, ScaleMode.StretchToFill, true, 0f);
			GUI.color = Color.white;
		}
		GUI.color = lDefaultColor;
	}

	/// <summary>
	/// Draws the hint box with the same pulsing column, but with no countdown and a brighter range
	/// of 0.5–1.0. It shares its pulse fields with DrawTips, so switching between the two continues
	/// from the current alpha.
	/// </summary>
	public virtual void DrawInputHints()
	{
		int num = 0;
		GUI.color = Color.white;
		GUI.DrawTexture(PubF.ARect(100, 246, Texpulsing_effect_box.width, Texpulsing_effect_box.height), Texpulsing_effect_box, ScaleMode.StretchToFill, true, 0f);
		// The click graphic is drawn only when lTempInputHintsClick is 1.
		if (lTempInputHintsClick == 1)
		{
			GUI.DrawTexture(PubF.ARect(111, 455, Texpulsing_effect_click.width, Texpulsing_effect_click.height), Texpulsing_effect_click, ScaleMode.StretchToFill, true, 0f);
		}
		if (lInputHintsUpDown == 0)
		{
			lInputHintsShrink += RunV.gTimeElapsed / 1000f;
			if (lInputHintsShrink >= 1f)
			{
				lInputHintsShrink = 1f;
				lInputHintsUpDown = 1;
			}
		}
		else
		{
			lInputHintsShrink -= RunV.gTimeElapsed / 1000f;
			if (lInputHintsShrink <= 0.5f)
			{
				lInputHintsShrink = 0.5f;
				lInputHintsUpDown = 0;
			}
		}
		GUI.color = new Color(1f, 1f, 1f, lInputHintsShrink);
		GUI.DrawTexture(PubF.ARect(576, 108, Texpulsing_effect01.width, Texpulsing_effect01.height), Texpulsing_effect01, ScaleMode.StretchToFill, true, 0f);
		for (num = 2; num <= RunV.gNoofRacingHorse - 1; num++)
		{
			GUI.DrawTexture(PubF.ARect(576, 108 + (num - 1) * 38, Texpulsing_effect02.width, Texpulsing_effect02.height), Texpulsing_effect02, ScaleMode.StretchToFill, true, 0f);
		}
		GUI.DrawTexture(PubF.ARect(576, 108 + (RunV.gNoofRacingHorse - 1) * 38, Texpulsing_effect03.width, Texpulsing_effect03.height), Texpulsing_effect03, ScaleMode.StretchToFill, true, 0f);
		GUI.color = Color.white;
		GUI.color = lDefaultColor;
	}

	/// <summary>
	/// Pushes the current horse settings into user slot 1 of this race and writes them out. It then
	/// switches to the saved-tips tab with the new entry focused.
	/// </summary>
	public virtual void SaveTips()
	{
		int num = 0;
		string text = null;
		int num2 = 0;
		// The copy runs from slot 9 down to slot 1, so no slot is overwritten before it is copied.
		// The old slot 10 is dropped.
		for (num = 9; num >= 1; num--)
		{
			StartupF.gUserInputStrNo[num + 1, RunV.gRacNo] = StartupF.gUserInputStrNo[num, RunV.gRacNo];
			StartupF.gUserInputRace[num + 1, RunV.gRacNo] = StartupF.gUserInputRace[num, RunV.gRacNo];
			StartupF.gUserInputUpdateTime[num + 1, RunV.gRacNo] = StartupF.gUserInputUpdateTime[num, RunV.gRacNo];
		}
		StartupF.gUserInputStrNo[1, RunV.gRacNo] = StartupF.gStrNo;
		// The string starts with "/", so the result part before the first "/" is empty until
		// SaveResultToUserInputStr fills it.
		text = "/";
		for (num2 = 1; num2 <= RunV.gNoofRacingHorse; num2++)
		{
			// "000" is appended and the first 3 characters are kept, so a distance of 1200 becomes
			// "120". getHorseDataFromTipStr adds a "0" back to get 1200. One horse with min 1200,
			// max 1600, method 2, ability 85 and condition 78 gives "1201602/85/78/".
			text = text + PubF.Left(PubF.CStr(StartupF.gSRunMinDistance[RunV.gRacNo, num2]) + "000", 3);
			text = text + PubF.Left(PubF.CStr(StartupF.gSRunMaxDistance[RunV.gRacNo, num2]) + "000", 3);
			text = text + PubF.Left(PubF.CStr(StartupF.gSRunRunningMethod[RunV.gRacNo, num2]), 1) + "/";
			text = text + PubF.CStr(StartupF.gSRunAbility[RunV.gRacNo, num2]) + "/";
			text = text + PubF.CStr(StartupF.gSRunCondition[RunV.gRacNo, num2]) + "/";
		}
		StartupF.gUserInputRace[1, RunV.gRacNo] = text;
		// The "hh" specifier gives the hour on a 12-hour clock.
		StartupF.gUserInputUpdateTime[1, RunV.gRacNo] = DateTime.Now.ToString("dd/MM hh:mm");
		lSaveButton = true;
		// The undo history is cleared before the slot is persisted through StartupF.SaveUserInput.
		ClearUndoList();
		StartupF.SaveUserInput(RunV.gRacNo);
		gHaveSaveTips = true;
		gSelectTip = 2;
		gCurUserInputNo = 1;
	}

	/// <summary>
	/// Finishes the action that was waiting on the save-confirmation prompt, as coded in
	/// lAfterConfirmSaveAction. Any unlisted value returns to screen 1.
	/// </summary>
	public virtual void ConfirmSaveAction()
	{
		if (lAfterConfirmSaveAction == 1)
		{
			gRaceCardScreen = 7;
		}
		else if (lAfterConfirmSaveAction == 2)
		{
			// If the race info is not valid, the run does not start and gRaceCardScreen is left
			// unchanged.
			if (CheckRaceInfoValid())
			{
				MainF.StartRun();
				gRaceCardScreen = 3;
			}
		}
		else if (lAfterConfirmSaveAction == 3)
		{
			gRaceCardScreen = 1;
			// The race number is set before ClearUndoList and ChangeRace run, so both act on the
			// newly chosen race.
			RunV.gRacNo = lAfterConfirmSaveRacNo;
			gSelectTip = 1;
			ClearUndoList();
			ChangeRace();
		}
		else if (lAfterConfirmSaveAction == 4)
		{
			gRaceCardScreen = 1;
			StartupF.gCurTipsNo = lAfterConfirmSaveTipsNo;
		}
		else if (lAfterConfirmSaveAction == 5)
		{
			gRaceCardScreen = 6;
		}
		else
		{
			gRaceCardScreen = 1;
		}
	}

	/// <summary>
	/// Returns the text before the first "/", which is the "first-second-third" result, or an empty
	/// string for a freshly saved tip. The code treats element 0 of getData as the part before the
	/// separator and element 1 as the rest. Note that this overwrites the shared RunV.gGDArr.
	/// </summary>
	public static string getResultFromTipStr(string lTipStr)
	{
		string result = null;
		RunV.gGDArr = PubF.getData(lTipStr, "/");
		lTipStr = RunV.gGDArr[1];
		result = RunV.gGDArr[0];
		return result;
	}

	/// <summary>
	/// Replaces the result part of a system tip for a race and persists that tip only if the result
	/// changed. An invalid race or tip number, or a nonzero gRandomJockey, makes it return without
	/// doing anything.
	/// </summary>
	public static void SaveResultToSysTipStr(int lTipNo, int lRacNo, int lFirstHorse, int lSecondHorse, int lThirdHorse, bool lClear)
	{
		string text = null;
		string text2 = null;
		string text3 = string.Empty;
		if (lRacNo <= 0 || StartupF.gRandomJockey != 0 || lTipNo < 1 || lTipNo >= StartupF.gSysTipStrNo.Length)
		{
			return;
		}
		text = StartupF.gSysTipRace[lTipNo, lRacNo];
		RunV.gGDArr = PubF.getData(text, "/");
		text = RunV.gGDArr[1];
		text2 = RunV.gGDArr[0];
		if (!lClear)
		{
			// Horses 3, 7 and 1 give "3-7-1". When lClear is true the result stays empty, which
			// erases it.
			text3 = PubF.CStr(lFirstHorse) + "-" + PubF.CStr(lSecondHorse) + "-" + PubF.CStr(lThirdHorse);
		}
		if (!(text3 == text2))
		{
			// The remainder after the first "/" is kept as it is. "/1201602/85/78/" with result
			// "3-7-1" becomes "3-7-1/1201602/85/78/".
			StartupF.gSysTipRace[lTipNo, lRacNo] = text3 + "/" + text;
			StartupF.SaveSystemTips(lTipNo);
		}
	}

	/// <summary>
	/// Does the same for user slots 1–10, but does not write to storage. It only sets
	/// gHaveSaveTips, so saving to storage is left to other code.
	/// </summary>
	public static void SaveResultToUserInputStr(int lTipNo, int lRacNo, int lFirstHorse, int lSecondHorse, int lThirdHorse, bool lClear)
	{
		string text = null;
		string text2 = null;
		string text3 = string.Empty;
		if (lRacNo <= 0 || StartupF.gRandomJockey != 0 || lTipNo < 1 || lTipNo > 10)
		{
			return;
		}
		text = StartupF.gUserInputRace[lTipNo, lRacNo];
		RunV.gGDArr = PubF.getData(text, "/");
		text = RunV.gGDArr[1];
		text2 = RunV.gGDArr[0];
		if (!lClear)
		{
			text3 = PubF.CStr(lFirstHorse) + "-" + PubF.CStr(lSecondHorse) + "-" + PubF.CStr(lThirdHorse);
		}
		if (!(text3 == text2))
		{
			StartupF.gUserInputRace[lTipNo, lRacNo] = text3 + "/" + text;
			gHaveSaveTips = true;
		}
	}

	/// <summary>
	/// Decodes a tip string into the per-horse settings for race lRacNo. With lCutResult true, the
	/// leading result part is dropped first. Each horse takes three "/"-separated fields, and num4
	/// counts horses from 1.
	/// </summary>
	public virtual void getHorseDataFromTipStr(string lTipStr, int lRacNo, bool lCutResult)
	{
		string text = null;
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		int ability = 0;
		int condition = 0;
		int num4 = 0;
		Debug.Log(lTipStr);
		if (lTipStr != string.Empty)
		{
			ClearUndoList();
		}
		if (lCutResult)
		{
			RunV.gGDArr = PubF.getData(lTipStr, "/");
			lTipStr = RunV.gGDArr[1];
			text = RunV.gGDArr[0];
		}
		while (PubF.inStr(lTipStr, "/") > 0)
		{
			num4++;
			RunV.gGDArr = PubF.getData(lTipStr, "/");
			lTipStr = RunV.gGDArr[1];
			text = RunV.gGDArr[0];
			// Characters 1–3 are the min distance, 4–6 the max distance and 7 the running method.
			// "1201602" gives 1200, 1600 and 2.
			num = (int)PubF.Val(PubF.Left(text, 3) + "0");
			num2 = (int)PubF.Val(PubF.Mid(text, 4, 3) + "0");
			num3 = (int)PubF.Val(PubF.Mid(text, 7, 1));
			RunV.gGDArr = PubF.getData(lTipStr, "/");
			lTipStr = RunV.gGDArr[1];
			ability = (int)PubF.Val(RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lTipStr, "/");
			lTipStr = RunV.gGDArr[1];
			condition = (int)PubF.Val(RunV.gGDArr[0]);
			// If either distance is outside 1000–2400, both are reset to the race distance. That
			// keeps min and max consistent instead of fixing only one of them.
			if (num < 1000 || num > 2400 || num2 < 1000 || num2 > 2400)
			{
				num = StartupF.gSRacDistance[lRacNo];
				num2 = StartupF.gSRacDistance[lRacNo];
			}
			if (num3 < 1 || num3 > 4)
			{
				num3 = 1;
			}
			// Out-of-range values fall back to defaults: running method 1, ability 70 for values
			// outside 0–160, and condition 78 for values outside 0–100.
			if (ability < 0 || ability > 160)
			{
				ability = 70;
			}
			if (condition < 0 || condition > 100)
			{
				condition = 78;
			}
			StartupF.gSRunMinDistance[lRacNo, num4] = num;
			StartupF.gSRunMaxDistance[lRacNo, num4] = num2;
			StartupF.gSRunRunningMethod[lRacNo, num4] = num3;
			StartupF.gSRunAbility[lRacNo, num4] = ability;
			StartupF.gSRunCondition[lRacNo, num4] = condition;
			// Starts the hint pulse in DrawTips whenever at least one horse was decoded.
			lInputHintsInterval = 400f;
		}
	}

	/// <summary>
	/// Starts the Facebook login. Setting gFBStatus to 1 makes the Facebook tab of DrawTips begin
	/// calling getFacebookFriendList, and gFBGetTipsStatus 1 queues a tips fetch for when gFBStatus
	/// reaches 6.
	/// </summary>
	public virtual void FacebookLogin()
	{
		FBF.FacebookLogin(3, false, true);
		StartupF.gFBStatus = 1;
		StartupF.gFBGetTipsStatus = 1;
		lFBLoginBar = 0;
	}
}
