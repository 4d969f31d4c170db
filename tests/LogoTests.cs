using System.IO;
using UnityEngine;
using Xunit;

// The start: the Logo scene applies the saved display settings and hands on to StartUp.
public class LogoTests
{
	[Fact]
	public void LogoAppliesSavedDisplayAndLoadsStartUp()
	{
		Host.Log = s => { };
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "logo-" + Path.GetRandomFileName());
		PlayerPrefs.Reload();
		PlayerPrefs.SetInt("DisplaySize", 2);
		PlayerPrefs.SetInt("DisplayHML", 3);
		Host host = new Host("Logo");
		Assert.Equal(1024, Screen.width);
		Assert.Equal(1, QualitySettings.level);
		host.Frames(4);
		Assert.Equal("StartUp", host.Scene);
		Screen.SetResolution(960, 640, false);
	}
}
