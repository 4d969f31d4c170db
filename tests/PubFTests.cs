using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// PubF's rules that the game's parsing, timing, prefs and buttons rest on.
/// </summary>
public class PubFTests
{
	//** Strings

	// 0-based; callers test == -1 for "absent" (emails, jockey list) and > 0 for "found".
	[Theory]
	[InlineData("J02~~a~|", "|", 7)]
	[InlineData("~a", "~", 0)]
	[InlineData("abc", "@", -1)]
	[InlineData(null, "|", -1)]
	public void InStrIsZeroBasedAndMinusOneWhenAbsent(string s, string find, int expected)
	{
		Assert.Equal(expected, PubF.inStr(s, find));
	}

	// Each call peels one field; a missing prefs key ("" or null) gives empty fields, never null.
	[Theory]
	[InlineData("J02~E1~x~|", "~", "J02", "E1~x~|")]
	[InlineData("last", "~", "last", "")]
	[InlineData(null, "~", "", "")]
	public void GetDataSplitsAtTheFirstSeparator(string s, string sep, string before, string after)
	{
		string[] r = PubF.getData(s, sep);
		Assert.Equal(new[] { before, after }, r);
	}

	[Theory]
	[InlineData("Left", "1400", 3, "140")]
	[InlineData("Left", "5", 3, "5")]
	[InlineData("Right", "007", 2, "07")]
	[InlineData("Right", null, 2, "")]
	public void LeftAndRightFollowVbAndNeverThrow(string fn, string s, int n, string expected)
	{
		Assert.Equal(expected, fn == "Left" ? PubF.Left(s, n) : PubF.Right(s, n));
	}

	// The tip field "1401601" holds min 140, max 160 and method 1; short fields must not throw.
	[Theory]
	[InlineData("1401601", 4, 3, "160")]
	[InlineData("14016", 4, 3, "16")]
	[InlineData("140", 4, 3, "")]
	public void MidIsOneBasedAndNeverThrows(string s, int start, int len, string expected)
	{
		Assert.Equal(expected, PubF.Mid(s, start, len));
	}

	//** Numbers

	[Theory]
	[InlineData("", 0.0)]
	[InlineData("33.45", 33.45)]
	[InlineData(" -12.5kg", -12.5)]
	[InlineData("1.2.3", 1.2)]
	[InlineData("abc", 0.0)]
	public void ValReadsTheLeadingNumber(string s, double expected)
	{
		Assert.Equal(expected, PubF.Val(s), 10);
	}

	[Theory]
	[InlineData(3.99, 3)]
	[InlineData(-0.5, -1)]
	public void IntIsFloor(double x, int expected)
	{
		int n = PubF.Int(x);
		Assert.Equal(expected, n);
	}

	// Halves round away from zero.
	[Theory]
	[InlineData(2.5, 0, 3.0)]
	[InlineData(1.25, 1, 1.3)]
	public void RoundSendsHalvesAwayFromZero(double x, int digits, double expected)
	{
		Assert.Equal(expected, PubF.Round(x, digits), 10);
	}

	// Invariant culture, whatever the machine's; whole values print without decimals.
	[Theory]
	[InlineData(5, "5")]
	[InlineData(70032.0, "70032")]
	[InlineData(33.45, "33.45")]
	public void CStrPrintsInvariantText(object x, string expected)
	{
		CultureInfo saved = CultureInfo.CurrentCulture;
		try {
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			Assert.Equal(expected, PubF.CStr(x));
		} finally {
			CultureInfo.CurrentCulture = saved;
		}
	}

	//** Time

	// Race time limits are "MM:SS:cc.c" read as milliseconds.
	[Theory]
	[InlineData(1000f, 65000L)]
	public void RaceTimeLimitIsInMilliseconds(float distance, long expected)
	{
		Assert.Equal(expected, RunF.getRacLastTime(distance, 2));
	}

	[Fact]
	public void TimeToNumberReadsTheThirdFieldAsHundredths()
	{
		Assert.Equal(65125L, PubF.TimeToNumber("01:05:12.5"));
	}

	// The version check starts from "" and must read it as a time already passed.
	[Fact]
	public void EmptyCheckDateIsAlreadyReached()
	{
		Assert.True(PubF.DateBetweenToSecond(DateTime.Now, PubF.StrToDate("")) <= 0);
		DateTime t = new DateTime(2014, 3, 15, 18, 30, 5);
		Assert.Equal(t, PubF.StrToDate(PubF.DateToStr(t)));
	}

	//** Digit form of UTF-8

	// LogoScrF logs this pair both ways at startup.
	[Fact]
	public void DigitFormMatchesLogoSample()
	{
		const string sample = "皇廷珈加";
		const string digits = "11 231154135229187183231143136229138160{[";
		Assert.Equal(digits, PubF.gStrToUTF8(sample));
		Assert.Equal(sample, PubF.gUTF8ToStr(digits));
	}

	// Separators inside a name are hidden by the encoding and come back on decoding.
	[Theory]
	[InlineData("A", "0 065{[")]
	[InlineData("賽馬 No~1|", null)]
	public void DigitFormRoundTrips(string text, string encoded)
	{
		string e = PubF.gStrToUTF8(text);
		if (encoded != null) Assert.Equal(encoded, e);
		Assert.DoesNotContain("~", e);
		Assert.DoesNotContain("|", e);
		Assert.Equal(text, PubF.gUTF8ToStr(e));
	}

	// English names are stored raw, and friend names always go through the decoder.
	[Theory]
	[InlineData("Peter", "Peter")]
	[InlineData(null, "")]
	public void UnmarkedTextPassesThroughTheDecoder(string s, string expected)
	{
		Assert.Equal(expected, PubF.gUTF8ToStr(s));
	}

	//** Buttons

	// OnGUI runs several times a frame; callers clear gButUpLastStr on passes with no release.
	[Fact]
	public void IsButtonUpFiresOncePerRelease()
	{
		Rect ok = new Rect(10, 10, 100, 50);
		Rect cancel = new Rect(200, 10, 100, 50);
		PubF.gButUpLastStr = "";
		Assert.False(PubF.isButtonUp(ok, 500, 500, "Ok", 16));
		Assert.True(PubF.isButtonUp(ok, 20, 20, "Ok", 16));
		Assert.False(PubF.isButtonUp(ok, 20, 20, "Ok", 16));
		Assert.True(PubF.isButtonUp(cancel, 210, 20, "Cancel", 16));
		PubF.gButUpLastStr = "";
		Assert.True(PubF.isButtonUp(cancel, 210, 20, "Cancel", 16));
	}

	// A new name fires at once; the same name again only after 500 ms have gathered.
	[Fact]
	public void IsButtonRepeatsAfterTheInterval()
	{
		Rect r = new Rect(10, 10, 100, 50);
		PubF.gButLastStr = "";
		PubF.gButInterval = 0f;
		Assert.False(PubF.isButton(r, 5, 5, "Tip1", 16));
		Assert.True(PubF.isButton(r, 20, 20, "Tip1", 16));
		Assert.False(PubF.isButton(r, 20, 20, "Tip1", 300));
		Assert.True(PubF.isButton(r, 20, 20, "Tip1", 200));
		Assert.False(PubF.isButton(r, 20, 20, "Tip1", 16));
		Assert.True(PubF.isButton(r, 20, 20, "Tip2", 16));
		PubF.gButLastStr = "";
		PubF.gButInterval = 0f;
		Assert.True(PubF.isButton(r, 20, 20, "Tip2", 16));
	}

	//** Layout scaling

	// x scales by Screen.width/960, y by Screen.height/640, with no offset.
	[Theory]
	[InlineData(800, 600)]
	public void DesignUnitsScaleToTheScreen(int sw, int sh)
	{
		try {
			Screen.SetResolution(sw, sh, false);
			Assert.Equal(0f, PubF.ALeft(0));
			Assert.Equal(sw, PubF.ALeft(960), 3);
			Assert.Equal(sw / 2f, PubF.AWidth(480), 3);
			Assert.Equal(0f, PubF.ATop(0));
			Assert.Equal(sh, PubF.ATop(640), 3);
			Assert.Equal(sh / 4f, PubF.AHeight(160), 3);
			Rect r = PubF.ARect(480, 320, 96, 64);
			Assert.Equal(new[] { sw / 2f, sh / 2f, sw / 10f, sh / 10f }, new[] { r.x, r.y, r.width, r.height });
		} finally {
			Screen.SetResolution(960, 640, false);
		}
	}
}
