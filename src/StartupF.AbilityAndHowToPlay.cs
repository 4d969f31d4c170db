/*
 * Turns a runner's display ability, race class, lLand value and race distance into a max speed and
 * top power, and stores them in the shared static run arrays. It also draws several screens in a
 * 960x640 layout that PubF scales to the device: a centred message box, the twelve how-to-play
 * tutorial pages with a pulsing highlight, and a loading image. CheckRaceCardInfo checks the
 * loaded race card before it is used. On pause or quit the network is closed, a few flags are
 * reset and Init runs again.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

public partial class StartupF : MonoBehaviour{
	/// <summary>
	/// Starts from a base of 1010 speed and 353 top power. Set_AbilitytoSpeedTopPower then takes a
	/// class-dependent amount off the speed for the given lLand and distance. After that, both
	/// values are shifted by the five-point band the display ability falls in. Nothing is returned;
	/// results are written into gSRunMaxSpeed and gSRunTopPower at the same [lRacNo, lHorseNo] slot
	/// that was read.
	/// </summary>
	public static void AbilitytoSpeedTopPower(int lRacNo, int lHorseNo, int lLand, int lRacDistance){
		int lMaxSpeed = default(int);
		int lTopPower = default(int);
		int lRetDisplayAbility = default(int);
		lMaxSpeed = 1010;
		lTopPower = 353;
		// This converted value picks the adjustment band further down; the race's min and max
		// points go into the conversion along with the runner's raw ability.
		lRetDisplayAbility = StartupF.DisplayAbilityToAbility(StartupF.gSRunAbility[lRacNo, lHorseNo], StartupF.gSRacMinPoint[lRacNo], StartupF.gSRacMaxPoint[lRacNo]);
		// Only the listed lLand values (1, 2, 3) and distances get a class deduction. Any other
		// pair, such as lLand 2 at 1400, keeps the base 1010 before the ability adjustment.
		if (lLand == 1 ){
			if (lRacDistance == 1000 ){
				// The seven numbers are deductions by class group, in order: graded classes, then
				// classes "1" to "5", then GRIFFIN. For example, class "3" here uses the fourth
				// value, 8, so speed becomes 1010 - 8 = 1002.
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 10, 17, 4, 8, 10, 22, 8);
			}
			else if (lRacDistance == 1200 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 10, 20, 11, 11, 16, 24, 22);
			}
			else if (lRacDistance == 1400 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 7, 17, 15, 15, 18, 21, 23);
			}
			else if (lRacDistance == 1600 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 12, 25, 15, 12, 13, 24, 13);
			}
			else if (lRacDistance == 1800 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 1, 8, 4, 2, 8, 15, 12);
			}
			else if (lRacDistance == 2000 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 19, 25, 20, 21, 25, 34, 17);
			}
			else if (lRacDistance == 2200 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 6, 6, 9, 11, 7, 19, 17);
			}
			else if (lRacDistance == 2400 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 9, 9, 9, 11, 17, 19, 17);
			}
		}
		else if (lLand == 2 ){
			if (lRacDistance == 1000 ){
				// Some deductions in these tables are zero, so those classes at that distance keep
				// the full base speed.
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 0, 0, 1, 1, 3, 5, 3);
			}
			else if (lRacDistance == 1200 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 4, 4, 4, 5, 7, 9, 7);
			}
			else if (lRacDistance == 1650 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 12, 12, 12, 18, 22, 25, 18);
			}
			else if (lRacDistance == 1800 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 5, 5, 4, 9, 11, 15, 11);
			}
			else if (lRacDistance == 2200 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 0, 0, 0, 0, 5, 8, 5);
			}
		}
		else if (lLand == 3 ){
			if (lRacDistance == 1200 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 17, 17, 11, 14, 21, 31, 15);
			}
			else if (lRacDistance == 1650 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 20, 20, 16, 16, 17, 33, 11);
			}
			else if (lRacDistance == 1800 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 0, 0, 3, 8, 11, 18, 11);
			}
			else if (lRacDistance == 2000 ){
				lMaxSpeed = StartupF.Set_AbilitytoSpeedTopPower(StartupF.gSRacClass[lRacNo], lMaxSpeed, 0, 0, 3, 6, 11, 14, 11);
			}
		}
		// Above 100 the bonus keeps growing. (lRetDisplayAbility - 96) / 5 is integer division, so
		// PubF.Round receives a whole number. At 101 it receives 1 and speed gains 3; at 110 it
		// receives 2 and speed gains 4.
		if (lRetDisplayAbility > 100 ){
			lTopPower -= 0;
			lMaxSpeed = (int)(lMaxSpeed + (2 + PubF.Round((lRetDisplayAbility - 96) / 5, 0)));
		}
		else if (lRetDisplayAbility >= 96 && lRetDisplayAbility <= 100 ){
			lMaxSpeed += 2;
			lTopPower -= 0;
		}
		else if (lRetDisplayAbility >= 91 && lRetDisplayAbility <= 95 ){
			lMaxSpeed++;
			lTopPower -= 0;
		}
		else if (lRetDisplayAbility >= 86 && lRetDisplayAbility <= 90 ){
			lMaxSpeed += 0;
			lTopPower--;
		}
		else if (lRetDisplayAbility >= 81 && lRetDisplayAbility <= 85 ){
			lMaxSpeed--;
			lTopPower--;
		}
		else if (lRetDisplayAbility >= 76 && lRetDisplayAbility <= 80 ){
			lMaxSpeed -= 2;
			lTopPower -= 2;
		}
		else if (lRetDisplayAbility >= 71 && lRetDisplayAbility <= 75 ){
			lMaxSpeed -= 3;
			lTopPower -= 2;
		}
		else if (lRetDisplayAbility >= 66 && lRetDisplayAbility <= 70 ){
			lMaxSpeed -= 4;
			lTopPower -= 3;
		}
		else if (lRetDisplayAbility >= 61 && lRetDisplayAbility <= 65 ){
			lMaxSpeed -= 5;
			lTopPower -= 3;
		}
		else if (lRetDisplayAbility >= 56 && lRetDisplayAbility <= 60 ){
			lMaxSpeed -= 6;
			lTopPower -= 4;
		}
		else if (lRetDisplayAbility >= 51 && lRetDisplayAbility <= 55 ){
			lMaxSpeed -= 7;
			lTopPower -= 4;
		}
		else if (lRetDisplayAbility >= 46 && lRetDisplayAbility <= 50 ){
			lMaxSpeed -= 8;
			lTopPower -= 5;
		}
		else if (lRetDisplayAbility >= 41 && lRetDisplayAbility <= 45 ){
			lMaxSpeed -= 9;
			lTopPower -= 5;
		}
		else if (lRetDisplayAbility >= 36 && lRetDisplayAbility <= 40 ){
			lMaxSpeed -= 10;
			lTopPower -= 6;
		}
		else if (lRetDisplayAbility >= 31 && lRetDisplayAbility <= 35 ){
			lMaxSpeed -= 11;
			lTopPower -= 6;
		}
		else if (lRetDisplayAbility >= 26 && lRetDisplayAbility <= 30 ){
			lMaxSpeed -= 12;
			lTopPower -= 7;
		}
		else if (lRetDisplayAbility >= 21 && lRetDisplayAbility <= 25 ){
			lMaxSpeed -= 13;
			lTopPower -= 7;
		}
		else if (lRetDisplayAbility >= 16 && lRetDisplayAbility <= 20 ){
			lMaxSpeed -= 14;
			lTopPower -= 8;
		}
		else if (lRetDisplayAbility >= 11 && lRetDisplayAbility <= 15 ){
			lMaxSpeed -= 15;
			lTopPower -= 8;
		}
		else if (lRetDisplayAbility >= 6 && lRetDisplayAbility <= 10 ){
			lMaxSpeed -= 16;
			lTopPower -= 9;
		}
		else if (lRetDisplayAbility >= 0 && lRetDisplayAbility <= 5 ){
			lMaxSpeed -= 17;
			lTopPower -= 9;
		}
		else if (lRetDisplayAbility < 0 ){
			lTopPower -= 9;
			lMaxSpeed = (int)(lMaxSpeed - (18 - PubF.Round((lRetDisplayAbility - 4) / 5, 0)));
		}
		// Only these two writes leave the method; callers read the values back from the shared
		// arrays.
		StartupF.gSRunMaxSpeed[lRacNo, lHorseNo] = lMaxSpeed;
		StartupF.gSRunTopPower[lRacNo, lHorseNo] = lTopPower;
	}
	/// <summary>
	/// Returns lRetMaxSpeed minus one of the seven amounts, chosen by class string. All six graded
	/// labels (G1-G3 and HKG1-HKG3) use lF1. "R" shares lF5 with "4", and any unrecognised class
	/// falls back to lF4, the same as "3". Matching is case-sensitive except for GRIFFIN/GRIFF,
	/// which compare upper-cased. A null class passes every equality test and then throws at
	/// ToUpper.
	/// </summary>
	public static int Set_AbilitytoSpeedTopPower(string lClass, int lRetMaxSpeed, int lF1, int lF2, int lF3, int lF4, int lF5, int lF6, int lF7){
		if (lClass == "G1" ){
			lRetMaxSpeed -= lF1;
		}
		else if (lClass == "G2" ){
			lRetMaxSpeed -= lF1;
		}
		else if (lClass == "G3" ){
			lRetMaxSpeed -= lF1;
		}
		else if (lClass == "HKG1" ){
			lRetMaxSpeed -= lF1;
		}
		else if (lClass == "HKG2" ){
			lRetMaxSpeed -= lF1;
		}
		else if (lClass == "HKG3" ){
			lRetMaxSpeed -= lF1;
		}
		else if (lClass == "1" ){
			lRetMaxSpeed -= lF2;
		}
		else if (lClass == "2" ){
			lRetMaxSpeed -= lF3;
		}
		else if (lClass == "3" ){
			lRetMaxSpeed -= lF4;
		}
		else if (lClass == "4" ){
			lRetMaxSpeed -= lF5;
		}
		else if (lClass == "5" ){
			lRetMaxSpeed -= lF6;
		}
		else if (lClass.ToUpper() == "GRIFFIN" || lClass.ToUpper() == "GRIFF" ){
			lRetMaxSpeed -= lF7;
		}
		else if (lClass == "R" ){
			lRetMaxSpeed -= lF5;
		}
		else {
			lRetMaxSpeed -= lF4;
		}
		return lRetMaxSpeed;
	}
	/// <summary>
	/// Draws the message box centred in the 960x640 space. The lE pair is shown when RunV.gLang is
	/// 1, otherwise the lC pair. An empty second line means the first message is wrapped over the
	/// whole box. Otherwise the two lines go in the top and bottom halves, pulled 35 units toward
	/// the middle. Text width is the box width minus 30, centred.
	/// </summary>
	public static void DisplayMsgBox(string lEMsg1, string lEMsg2, string lCMsg1, string lCMsg2){
		// The caller's tint is saved here and restored at the end, so the box can force white
		// without leaking that colour into later GUI calls.
		Color lDefaultColor = GUI.color;
		GUI.color = Color.white;
		GUI.DrawTexture(new Rect(PubF.ALeft((960 - StartupF.Texmsg_box.width) / 2), PubF.ATop((640 - StartupF.Texmsg_box.height) / 2), PubF.AWidth(Texmsg_box.width), PubF.AHeight(Texmsg_box.height)), StartupF.Texmsg_box, ScaleMode.StretchToFill, true, 0);
		if (RunV.gLang == 1 ){
			if (lEMsg2 == string.Empty ){
				PubF.DrawTextWrap(lEMsg1, (960 - (StartupF.Texmsg_box.width - 30)) / 2, (640 - StartupF.Texmsg_box.height) / 2, StartupF.Texmsg_box.width - 30, Texmsg_box.height, (float)(1.4), (float)(1.5), Color.yellow, lDefaultColor, 4);
			}
			else {
				PubF.DrawText(lEMsg1, (960 - (StartupF.Texmsg_box.width - 30)) / 2, (640 - StartupF.Texmsg_box.height) / 2 + 35, StartupF.Texmsg_box.width - 30, StartupF.Texmsg_box.height / 2, (float)(1.4), (float)(1.5), Color.yellow, lDefaultColor, 4);
				PubF.DrawText(lEMsg2, (960 - (StartupF.Texmsg_box.width - 30)) / 2, (640 - StartupF.Texmsg_box.height) / 2 + StartupF.Texmsg_box.height / 2 - 35, StartupF.Texmsg_box.width - 30, StartupF.Texmsg_box.height / 2, (float)(1.4), (float)(1.5), Color.yellow, lDefaultColor, 4);
			}
		}
		else {
			if (lCMsg2 == string.Empty ){
				PubF.DrawTextWrap(lCMsg1, (960 - (StartupF.Texmsg_box.width - 30)) / 2, (640 - StartupF.Texmsg_box.height) / 2, StartupF.Texmsg_box.width - 30, Texmsg_box.height, (float)(1.5), (float)(1.6), Color.yellow, lDefaultColor, 4);
			}
			else {
				PubF.DrawText(lCMsg1, (960 - (StartupF.Texmsg_box.width - 30)) / 2, (640 - StartupF.Texmsg_box.height) / 2 + 35, StartupF.Texmsg_box.width - 30, StartupF.Texmsg_box.height / 2, (float)(1.5), (float)(1.6), Color.yellow, lDefaultColor, 4);
				PubF.DrawText(lCMsg2, (960 - (StartupF.Texmsg_box.width - 30)) / 2, (640 - StartupF.Texmsg_box.height) / 2 + StartupF.Texmsg_box.height / 2 - 35, StartupF.Texmsg_box.width - 30, StartupF.Texmsg_box.height / 2, (float)(1.5), (float)(1.6), Color.yellow, lDefaultColor, 4);
			}
		}
		GUI.color = lDefaultColor;
	}
	/// <summary>
	/// Walks every race slot from index 1; slot 0 is never checked. Each race with a number above
	/// zero must have a nonzero gSRunStrNo and a non-empty gSHorNo for its runner 1; the first
	/// failure stops the scan. A card with no race numbered above zero is also rejected. Only
	/// runner 1 of each race is inspected.
	/// </summary>
	public virtual bool CheckRaceCardInfo(){
		int lPos = default(int);
		bool lRetOK = default(bool);
		int lReqCount = default(int);
		lRetOK = true;
		lReqCount = 0;
		for (lPos = 1; lPos < StartupF.gSRacNo.Length; lPos++){
			if (StartupF.gSRacNo[lPos] > 0 ){
				lReqCount++;
				if ((int)(StartupF.gSRunStrNo[lPos, 1]) == 0 ){
					lRetOK = false;
					break;
				}
				if (StartupF.gSHorNo[lPos, 1] == string.Empty ){
					lRetOK = false;
					break;
				}
			}
		}
		if (lReqCount == 0 ){
			lRetOK = false;
		}
		return lRetOK;
	}
	/// <summary>
	/// Same body as OnApplicationQuit. Both close the connection first, then reset auto-loading,
	/// the tips status and the refresh flag, and only then call Init, so Init runs with those flags
	/// already set.
	/// </summary>
	public virtual void OnApplicationPause(){
		NetF.NetClose();
		StartupF.gFirstTimeAutoLoading = true;
		StartupF.gFBGetTipsStatus = 1;
		StartupF.gPressInfoRefresh = false;
		Init();
	}
	public virtual void OnApplicationQuit(){
		NetF.NetClose();
		StartupF.gFirstTimeAutoLoading = true;
		StartupF.gFBGetTipsStatus = 1;
		StartupF.gPressInfoRefresh = false;
		Init();
	}
	/// <summary>
	/// Draws the tutorial page for gHowToPlayStep 1 to 12. Any other value draws nothing but still
	/// restores the colour. Most pages put their panel at the bottom-right corner (960 - width, 640
	/// - height). A highlight (arrow or skip light) is then drawn at fixed layout coordinates.
	/// </summary>
	public static void DrawHowToPlay(){
		GUI.color = Color.white;
		switch (StartupF.gHowToPlayStep){
			case 1:{
				GUI.DrawTexture(new Rect(PubF.ALeft(0), PubF.ATop(0), PubF.AWidth(Textutorial_part1_light_bg.width), PubF.ATop(Textutorial_part1_light_bg.height)), StartupF.Textutorial_part1_light_bg, ScaleMode.StretchToFill, true, 0);
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part1.width), PubF.ATop(0), PubF.AWidth(Textutorial_part1.width), PubF.ATop(Textutorial_part1.height)), StartupF.Textutorial_part1, ScaleMode.StretchToFill, true, 0);
				// The "don't show" marker is overlaid only while gDefaultHowToPlay is 0.
				if (StartupF.gDefaultHowToPlay == 0 ){
					GUI.DrawTexture(PubF.ARect(567, 209, Texdont_show_click.width, Texdont_show_click.height), StartupF.Texdont_show_click, ScaleMode.StretchToFill, true, 0);
				}
				// This call sets GUI.color's alpha to the current pulse value, so it must come
				// right before the highlight draw. The reset to white afterwards keeps later draws
				// opaque.
				StartupF.getHowToPlayLightShrinkColor();
				GUI.DrawTexture(new Rect(PubF.ALeft(41), PubF.ATop(336), PubF.AWidth(Texarrow_light_part1_5b2.width), PubF.ATop(Texarrow_light_part1_5b2.height)), StartupF.Texarrow_light_part1_5b2, ScaleMode.StretchToFill, true, 0);
				GUI.color = Color.white;
				break;
			}
			case 2:{
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part2a.width), PubF.ATop(640 - StartupF.Textutorial_part2a.height), PubF.AWidth(Textutorial_part2a.width), PubF.ATop(Textutorial_part2a.height)), StartupF.Textutorial_part2a, ScaleMode.StretchToFill, true, 0);
				StartupF.getHowToPlayLightShrinkColor();
				// The skip light is drawn under the pulsing alpha set just above, at the same spot
				// on each page that shows it.
				StartupF.DrawSkipLight(798, 582);
				GUI.color = Color.white;
				break;
			}
			case 3:{
				// Pages 3, 10 and 12 first lay a full-screen background from the top-left before
				// the bottom-right panel is drawn over it.
				GUI.DrawTexture(new Rect(PubF.ALeft(0), PubF.ATop(0), PubF.AWidth(Textutorial_part5b_light_bg.width), PubF.ATop(Textutorial_part5b_light_bg.height)), StartupF.Textutorial_part5b_light_bg, ScaleMode.StretchToFill, true, 0);
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part2b.width), PubF.ATop(640 - StartupF.Textutorial_part2b.height), PubF.AWidth(Textutorial_part2b.width), PubF.ATop(Textutorial_part2b.height)), StartupF.Textutorial_part2b, ScaleMode.StretchToFill, true, 0);
				StartupF.getHowToPlayLightShrinkColor();
				GUI.DrawTexture(new Rect(PubF.ALeft(782), PubF.ATop(-13), PubF.AWidth(Texarrow_light_part2b_4c.width), PubF.ATop(Texarrow_light_part2b_4c.height)), StartupF.Texarrow_light_part2b_4c, ScaleMode.StretchToFill, true, 0);
				GUI.color = Color.white;
				break;
			}
			case 4:{
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part3a.width), PubF.ATop(640 - StartupF.Textutorial_part3a.height), PubF.AWidth(Textutorial_part3a.width), PubF.ATop(Textutorial_part3a.height)), StartupF.Textutorial_part3a, ScaleMode.StretchToFill, true, 0);
				StartupF.getHowToPlayLightShrinkColor();
				StartupF.DrawSkipLight(798, 582);
				GUI.color = Color.white;
				break;
			}
			case 5:{
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part3b.width), PubF.ATop(640 - StartupF.Textutorial_part3b.height), PubF.AWidth(Textutorial_part3b.width), PubF.ATop(Textutorial_part3b.height)), StartupF.Textutorial_part3b, ScaleMode.StretchToFill, true, 0);
				StartupF.getHowToPlayLightShrinkColor();
				GUI.DrawTexture(new Rect(PubF.ALeft(860), PubF.ATop(-13), PubF.AWidth(Texarrow_light_part2b_4c.width), PubF.ATop(Texarrow_light_part2b_4c.height)), StartupF.Texarrow_light_part2b_4c, ScaleMode.StretchToFill, true, 0);
				GUI.color = Color.white;
				break;
			}
			case 6:{
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part4a.width), PubF.ATop(640 - StartupF.Textutorial_part4a.height), PubF.AWidth(Textutorial_part4a.width), PubF.ATop(Textutorial_part4a.height)), StartupF.Textutorial_part4a, ScaleMode.StretchToFill, true, 0);
				StartupF.getHowToPlayLightShrinkColor();
				StartupF.DrawSkipLight(798, 582);
				GUI.color = Color.white;
				break;
			}
			case 7:{
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part4b1.width), PubF.ATop(640 - StartupF.Textutorial_part4b1.height), PubF.AWidth(Textutorial_part4b1.width), PubF.ATop(Textutorial_part4b1.height)), StartupF.Textutorial_part4b1, ScaleMode.StretchToFill, true, 0);
				StartupF.getHowToPlayLightShrinkColor();
				StartupF.DrawSkipLight(798, 582);
				GUI.DrawTexture(new Rect(PubF.ALeft(538), PubF.ATop(97), PubF.AWidth(Texarrow_light_part4b1_4b2.width), PubF.ATop(Texarrow_light_part4b1_4b2.height)), StartupF.Texarrow_light_part4b1_4b2, ScaleMode.StretchToFill, true, 0);
				GUI.color = Color.white;
				break;
			}
			case 8:{
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part4b2.width), PubF.ATop(640 - StartupF.Textutorial_part4b2.height), PubF.AWidth(Textutorial_part4b2.width), PubF.ATop(Textutorial_part4b2.height)), StartupF.Textutorial_part4b2, ScaleMode.StretchToFill, true, 0);
				StartupF.getHowToPlayLightShrinkColor();
				StartupF.DrawSkipLight(798, 582);
				GUI.DrawTexture(new Rect(PubF.ALeft(745), PubF.ATop(97), PubF.AWidth(Texarrow_light_part4b1_4b2.width), PubF.ATop(Texarrow_light_part4b1_4b2.height)), StartupF.Texarrow_light_part4b1_4b2, ScaleMode.StretchToFill, true, 0);
				GUI.color = Color.white;
				break;
			}
			case 9:{
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part4b3.width), PubF.ATop(640 - StartupF.Textutorial_part4b3.height), PubF.AWidth(Textutorial_part4b3.width), PubF.ATop(Textutorial_part4b3.height)), StartupF.Textutorial_part4b3, ScaleMode.StretchToFill, true, 0);
				StartupF.getHowToPlayLightShrinkColor();
				StartupF.DrawSkipLight(798, 582);
				GUI.DrawTexture(new Rect(PubF.ALeft(812), PubF.ATop(97), PubF.AWidth(Texarrow_light_part4b1_4b2.width), PubF.ATop(Texarrow_light_part4b1_4b2.height)), StartupF.Texarrow_light_part4b1_4b2, ScaleMode.StretchToFill, true, 0);
				GUI.color = Color.white;
				break;
			}
			case 10:{
				GUI.DrawTexture(new Rect(PubF.ALeft(0), PubF.ATop(0), PubF.AWidth(Textutorial_part5b_light_bg.width), PubF.ATop(Textutorial_part5b_light_bg.height)), StartupF.Textutorial_part5b_light_bg, ScaleMode.StretchToFill, true, 0);
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part4c.width), PubF.ATop(640 - StartupF.Textutorial_part4c.height), PubF.AWidth(Textutorial_part4c.width), PubF.ATop(Textutorial_part4c.height)), StartupF.Textutorial_part4c, ScaleMode.StretchToFill, true, 0);
				StartupF.getHowToPlayLightShrinkColor();
				GUI.DrawTexture(new Rect(PubF.ALeft(782), PubF.ATop(-13), PubF.AWidth(Texarrow_light_part2b_4c.width), PubF.ATop(Texarrow_light_part2b_4c.height)), StartupF.Texarrow_light_part2b_4c, ScaleMode.StretchToFill, true, 0);
				GUI.color = Color.white;
				break;
			}
			case 11:{
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part5a.width), PubF.ATop(640 - StartupF.Textutorial_part5a.height), PubF.AWidth(Textutorial_part5a.width), PubF.ATop(Textutorial_part5a.height)), StartupF.Textutorial_part5a, ScaleMode.StretchToFill, true, 0);
				StartupF.getHowToPlayLightShrinkColor();
				GUI.DrawTexture(new Rect(PubF.ALeft(860), PubF.ATop(-13), PubF.AWidth(Texarrow_light_part2b_4c.width), PubF.ATop(Texarrow_light_part2b_4c.height)), StartupF.Texarrow_light_part2b_4c, ScaleMode.StretchToFill, true, 0);
				GUI.color = Color.white;
				break;
			}
			case 12:{
				GUI.DrawTexture(new Rect(PubF.ALeft(0), PubF.ATop(0), PubF.AWidth(Textutorial_part2b_light_bg.width), PubF.ATop(Textutorial_part2b_light_bg.height)), StartupF.Textutorial_part2b_light_bg, ScaleMode.StretchToFill, true, 0);
				GUI.DrawTexture(new Rect(PubF.ALeft(960 - StartupF.Textutorial_part5b.width), PubF.ATop(640 - StartupF.Textutorial_part5b.height), PubF.AWidth(Textutorial_part5b.width), PubF.ATop(Textutorial_part5b.height)), StartupF.Textutorial_part5b, ScaleMode.StretchToFill, true, 0);
				StartupF.getHowToPlayLightShrinkColor();
				GUI.DrawTexture(new Rect(PubF.ALeft(860), PubF.ATop(-13), PubF.AWidth(Texarrow_light_part2b_4c.width), PubF.ATop(Texarrow_light_part2b_4c.height)), StartupF.Texarrow_light_part2b_4c, ScaleMode.StretchToFill, true, 0);
				GUI.color = Color.white;
				break;
			}
		}
		// This restores the shared StartupF.lDefaultColor, not whatever colour was active when the
		// method was entered.
		GUI.color = StartupF.lDefaultColor;
	}
	/// <summary>
	/// Moves the tutorial highlight alpha back and forth between 0.3 and 1 and applies it to
	/// GUI.color. gHowToPlayLightShrinkUD gives the direction: 0 rising, 1 falling. Each call moves
	/// gHowToPlayLightShrink by gTimeElapsed / 1500. Every page calls it once per draw, so the
	/// pulse advances once per frame and carries on across step changes.
	/// </summary>
	public static void getHowToPlayLightShrinkColor(){
		if (StartupF.gHowToPlayLightShrinkUD == 0 ){
			StartupF.gHowToPlayLightShrink +=  RunV.gTimeElapsed / 1500;
			// On reaching 1 the value is clamped and the direction flips. With a step of 0.02, a
			// full rise from 0.3 to 1 takes 35 calls.
			if (! (StartupF.gHowToPlayLightShrink < 1) ){
				StartupF.gHowToPlayLightShrink = 1;
				StartupF.gHowToPlayLightShrinkUD = 1;
			}
		}
		else {
			StartupF.gHowToPlayLightShrink -=  RunV.gTimeElapsed / 1500;
			// The floor is 0.3, not zero, so the highlight never fully disappears before it starts
			// rising again.
			if (! (StartupF.gHowToPlayLightShrink > 0.3f) ){
				StartupF.gHowToPlayLightShrink = 0.3f;
				StartupF.gHowToPlayLightShrinkUD = 0;
			}
		}
		GUI.color = new Color(1, 1, 1, StartupF.gHowToPlayLightShrink);
	}
	/// <summary>
	/// Places the skip light at layout coordinates through PubF.ARect. It uses whatever GUI.color
	/// is current, which is why the tutorial pages call it after setting the pulse alpha.
	/// </summary>
	public static void DrawSkipLight(int lLeft, int lTop){
		GUI.DrawTexture(PubF.ARect(lLeft, lTop, Texnext_light.width, Texnext_light.height), StartupF.Texnext_light, ScaleMode.StretchToFill, true, 0);
	}
	/// <summary>
	/// Draws the loading image centred in the 960x640 layout, fully opaque. It then restores the
	/// shared default colour rather than the colour that was active on entry.
	/// </summary>
	public static void DrawLoadingBar(){
		GUI.color = Color.white;
		GUI.DrawTexture(PubF.ARect((960 - StartupF.Texloading.width) / 2, (640 - StartupF.Texloading.height) / 2, Texloading.width, Texloading.height), StartupF.Texloading, ScaleMode.StretchToFill, true, 0);
		GUI.color = StartupF.lDefaultColor;
	}
	public virtual void Main(){
	}
}
