/*
 * Splash screen. Start applies saved display settings for the platform and starts Facebook where
 * gDevice is not 3. OnGUI then stretches the Logo2 texture over the screen until a 100 ms
 * countdown ends and the StartUp scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class LogoScrF : MonoBehaviour
{
	public Texture TexLogo2;
	public float   lLogoInterval;

	public virtual void Start()
	{
		PubF.PlatformSetup();
		Debug.Log(PubF.gStrToUTF8("皇廷珈加"));
		Debug.Log(PubF.gUTF8ToStr("11 231154135229187183231143136229138160{["));
		if (PubF.gDevice == 3)
		{
			// With nothing saved, DisplaySize 3 gives windowed 800x600 and DisplayHML 1 gives
			// quality level 5.
			PubF.gDisplaySize = PlayerPrefs.GetInt("DisplaySize", 3); 
			PubF.gDisplayHML  = PlayerPrefs.GetInt("DisplayHML", 1);
			if (PubF.gDisplayHML == 1) {
				QualitySettings.SetQualityLevel(5, true);
			} else if (PubF.gDisplayHML == 2) {
				QualitySettings.SetQualityLevel(3, true);
			} else if (PubF.gDisplayHML == 3) {
				QualitySettings.SetQualityLevel(1, true);
			}
			if (PubF.gDisplaySize == 1) {
                Screen.SetResolution(800, 600, true);
			} else if (PubF.gDisplaySize == 2) {
                Screen.SetResolution(1024, 768,  false);
			} else {
                Screen.SetResolution(800, 600, false);
			}
		} else if (PubF.gDevice == 1) { 
			StartupF.gHDSD = PlayerPrefs.GetInt("HDSD", 0);
			if (StartupF.gHDSD == 1) { 
				QualitySettings.SetQualityLevel(0, true);
			}
		}
		if (PubF.gDevice != 3) { 
			FBF.FacebookInit("YOUR_FACEBOOK_APP_ID");
		}
		lLogoInterval = 100;
		TexLogo2 = (Texture)Resources.Load("Logo2");
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TexLogo2, ScaleMode.StretchToFill, false, 0);
		// Countdown in milliseconds, reduced by the frame time on every OnGUI call.
		lLogoInterval -= Time.deltaTime * 1000;
		if (lLogoInterval <= 0) {
			Application.LoadLevel("StartUp");
		}
	}
}
