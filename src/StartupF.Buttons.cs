/*
 * Handles the startup screen's buttons: their hit rectangles, textures that depend on the chosen
 * language, and a timed highlight on the OK button that applies the chosen settings. Init_Button
 * turns fixed layout coordinates into screen rectangles through PubF's scaling helpers.
 * ReloadTextureDependLang picks one of two texture sets based on RunV.gLang. DrawButtonShine must
 * run inside a Unity GUI pass; while its timer is positive it draws the highlight, and when the
 * timer runs out it copies the pending lNew* values into the live settings, saves them, and sets
 * gStartupScreen to 1.
 */
using UnityEngine;

public partial class StartupF : MonoBehaviour
{
	public virtual void ClearAppInfoTexture()
	{
		// Setting these fields to null drops this object's references to the info and licence
		// textures. For Texlic_LA, only indexes 1 through 9 are cleared; index 0 and any index
		// above 9 keep their references.
		Texinfo_credit = null;
		Texinfo_credit_button_light = null;
		Texlic_close_light = null;
		Texlic_LA[1] = null;
		Texlic_LA[2] = null;
		Texlic_LA[3] = null;
		Texlic_LA[4] = null;
		Texlic_LA[5] = null;
		Texlic_LA[6] = null;
		Texlic_LA[7] = null;
		Texlic_LA[8] = null;
		Texlic_LA[9] = null;
		Texlic_RG_L_button_light = null;
		Texlic_RG_R_button_light = null;
	}

	public virtual void ReloadTextureDependLang()
	{
		// The value 1 selects the _ENG assets, and every other value, 0 included, falls through to
		// the _CHI assets. Resources.Load returns null for a name it cannot find.
		if (RunV.gLang == 1)
		{
			Texselect_mode = Resources.Load<Texture>("select_mode_ENG");
			Texsetting = Resources.Load<Texture>("setting_ENG");
			Texdownloading = Resources.Load<Texture>("downloading_ENG");
			TexPC_box = Resources.Load<Texture>("PC_box_ENG");
			TexPC_btn_FullScreen = Resources.Load<Texture>("PC_btn_FullScreen_ENG");
			TexPC_btn_High = Resources.Load<Texture>("PC_btn_High_ENG");
			TexPC_btn_Low = Resources.Load<Texture>("PC_btn_Low_ENG");
			TexPC_btn_Standard = Resources.Load<Texture>("PC_btn_Standard_ENG");
		}
		else
		{
			Texselect_mode = Resources.Load<Texture>("select_mode_CHI");
			Texsetting = Resources.Load<Texture>("setting_CHI");
			Texdownloading = Resources.Load<Texture>("downloading_CHI");
			TexPC_box = Resources.Load<Texture>("PC_box_CHI");
			TexPC_btn_FullScreen = Resources.Load<Texture>("PC_btn_FullScreen_CHI");
			TexPC_btn_High = Resources.Load<Texture>("PC_btn_High_CHI");
			TexPC_btn_Low = Resources.Load<Texture>("PC_btn_Low_CHI");
			TexPC_btn_Standard = Resources.Load<Texture>("PC_btn_Standard_CHI");
		}
	}

	public virtual void Init_Button()
	{
		// Clearing the input axes stops a press held over from the previous screen from counting
		// here. With multi-touch off, only one touch is reported.
		Input.ResetInputAxes();
		Input.multiTouchEnabled = false;
		PubF.gButLastStr = string.Empty;
		PubF.gButInterval = 0f;
		// Each rectangle is computed once, from layout coordinates, using PubF's mapping at the
		// moment of this call.
		ButRacingMode = new Rect(PubF.ALeft(126f), PubF.ATop(132f), PubF.AWidth(710f), PubF.AHeight(90f));
		ButTutorialMode = new Rect(PubF.ALeft(126f), PubF.ATop(358f), PubF.AWidth(710f), PubF.AHeight(90f));
		ButHowClick = new Rect(PubF.ALeft(0f), PubF.ATop(574f), PubF.AWidth(100f), PubF.AHeight(68f));
		ButinfoRefreshLight = new Rect(PubF.ALeft(686f), PubF.ATop(574f), PubF.AWidth(132f), PubF.AHeight(68f));
		ButSettingLight = new Rect(PubF.ALeft(827f), PubF.ATop(574f), PubF.AWidth(132f), PubF.AHeight(68f));
		ButQuit = new Rect(PubF.ALeft(561f), PubF.ATop(574f), PubF.AWidth(117f), PubF.AHeight(68f));
		ButMessageQuit = new Rect(PubF.ALeft(678f), PubF.ATop(192f), PubF.AWidth(60f), PubF.AHeight(60f));
		ButHowToPlayClose = new Rect(PubF.ALeft(902f), PubF.ATop(0f), PubF.AWidth(58f), PubF.AHeight(66f));
		ButHowToPlayClick = new Rect(PubF.ALeft(564f), PubF.ATop(203f), PubF.AWidth(48f), PubF.AHeight(48f));
		Buton_ENG = new Rect(PubF.ALeft(317f), PubF.ATop(252f), PubF.AWidth(148f), PubF.AHeight(68f));
		Buton_CHI = new Rect(PubF.ALeft(317f), PubF.ATop(321f), PubF.AWidth(148f), PubF.AHeight(68f));
		Buton_HD = new Rect(PubF.ALeft(495f), PubF.ATop(252f), PubF.AWidth(148f), PubF.AHeight(68f));
		Buton_SD = new Rect(PubF.ALeft(495f), PubF.ATop(321f), PubF.AWidth(148f), PubF.AHeight(68f));
		Buton_Sound = new Rect(PubF.ALeft(148f), PubF.ATop(252f), PubF.AWidth(138f), PubF.AHeight(138f));
		Buton_random = new Rect(PubF.ALeft(674f), PubF.ATop(252f), PubF.AWidth(138f), PubF.AHeight(138f));
		Buton_info = new Rect(PubF.ALeft(137f), PubF.ATop(455f), PubF.AWidth(80f), PubF.AHeight(56f));
		ButDisp_Close = new Rect(PubF.ALeft(721f), PubF.ATop(128f), PubF.AWidth(100f), PubF.AHeight(60f));
		ButDisp_OK = new Rect(PubF.ALeft(721f), PubF.ATop(454f), PubF.AWidth(100f), PubF.AHeight(60f));
		ButDisp_FullScr = new Rect(PubF.ALeft(146f), PubF.ATop(200f), PubF.AWidth(317f), PubF.AHeight(85f));
		ButDisp_1024x768 = new Rect(PubF.ALeft(146f), PubF.ATop(277f), PubF.AWidth(317f), PubF.AHeight(85f));
		ButDisp_800x600 = new Rect(PubF.ALeft(146f), PubF.ATop(351f), PubF.AWidth(317f), PubF.AHeight(85f));
		ButDisp_High = new Rect(PubF.ALeft(501f), PubF.ATop(200f), PubF.AWidth(317f), PubF.AHeight(85f));
		ButDisp_Mid = new Rect(PubF.ALeft(501f), PubF.ATop(277f), PubF.AWidth(317f), PubF.AHeight(85f));
		ButDisp_Low = new Rect(PubF.ALeft(501f), PubF.ATop(351f), PubF.AWidth(317f), PubF.AHeight(85f));
		Butback_light = new Rect(PubF.ALeft(642f), PubF.ATop(455f), PubF.AWidth(78f), PubF.AHeight(56f));
		ButStartup_OK_light = new Rect(PubF.ALeft(730f), PubF.ATop(455f), PubF.AWidth(80f), PubF.AHeight(56f));
		ButInfoClose = new Rect(PubF.ALeft(866f), PubF.ATop(33f), PubF.AWidth(70f), PubF.AHeight(60f));
		ButLicence = new Rect(PubF.ALeft(82f), PubF.ATop(200f), PubF.AWidth(238f), PubF.AHeight(77f));
		ButLicenceNext = new Rect(PubF.ALeft(820f), PubF.ATop(560f), PubF.AWidth(106f), PubF.AHeight(50f));
		ButLicencePrev = new Rect(PubF.ALeft(39f), PubF.ATop(560f), PubF.AWidth(106f), PubF.AHeight(50f));
		ButLicenceClose = new Rect(PubF.ALeft(855f), PubF.ATop(34f), PubF.AWidth(75f), PubF.AHeight(50f));
	}

	public virtual void DrawButtonShine()
	{
		GUI.color = Color.white;
		// A positive interval means the highlight is active, and zero or below means it is idle.
		// For example, a start value of 0.5 with frame steps of 0.2 gives 0.3, then 0.1, then
		// -0.1, so the settings are applied on the third frame.
		if (!(lStartup_OK_lightInterval <= 0f))
		{
			lStartup_OK_lightInterval -= RunV.gTimeElapsed;
			// The highlight is drawn at the texture's own size, and it is still drawn on the frame
			// when the settings are applied.
			GUI.DrawTexture(PubF.ARect(742f, 455f, TexStartup_OK_light.width, TexStartup_OK_light.height), TexStartup_OK_light);
			if (!(lStartup_OK_lightInterval > 0f))
			{
				// This branch runs only once for each shine, because the interval is now at or
				// below zero and later calls skip the block. The fields are assigned before
				// SaveMenuSetup so that the new values are the ones saved.
				RunV.gLang = lNewLang;
				SoundF.gStopSound = lNewStopSound;
				gHDSD = lNewHDSD;
				gRandomJockey = lNewRandomJockey;
				SaveMenuSetup();
				gStartupScreen = 1;
			}
		}
		// The color goes back to lDefaultColor, not to the white set above.
		GUI.color = lDefaultColor;
	}
}
