/*
 * Persists friend and user-input tip data to Unity PlayerPrefs as separator-joined strings, and
 * reads the friend and user-input data back into the static arrays. Each record is built by
 * appending one field and then RunV.gSep, so every stored string ends with a separator. Records
 * are read back by repeated PubF.getData calls, where element 0 is taken as the next field and
 * element 1 as the remainder to keep parsing. All per-slot loops start at index 1, so slot 0 is
 * never saved, loaded or cleared. The save and load sides must keep the same field order, and
 * PrefsSave is the only place that flushes PlayerPrefs.
 */
using UnityEngine;
using Boo.Lang.Runtime;

public partial class StartupF : MonoBehaviour
{
	/// <summary>
	/// Writes one "FBTip_n" key for each slot n from 1 to gFBID.Length-1, then the array length and
	/// login status. For example, a length of 3 writes FBTip_1 and FBTip_2 and stores NoofFBUser =
	/// 3, because the unused slot 0 is counted. With an empty array the loop does not run and
	/// NoofFBUser becomes 0.
	/// </summary>
	public static void SaveFBTips()
	{
		string text = null;
		int num;
		num = default(int);
		num = 1;
		while (num < gFBID.Length)
		{
			// text is reset for each slot so each key holds only its own record rather than the
			// accumulated previous ones.
			text = string.Empty;
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBID[num]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.CStr(gFBServerID[num])), RunV.gSep);
			// The name goes through PubF.gStrToUTF8 before storing, and a reader has to apply
			// PubF.gUTF8ToStr to get it back, as getFriendTipsFromPP does for friend names.
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.gStrToUTF8(gFBName[num])), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.CStr(gFBStrNo[num])), RunV.gSep);
			// Only columns 1 to 12 of gFBTipRace are written, so the array needs at least 13
			// columns; column 0 is never stored.
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 1]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 2]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 3]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 4]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 5]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 6]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 7]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 8]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 9]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 10]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 11]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[num, 12]), RunV.gSep);
			PlayerPrefs.SetString(RuntimeServices.op_Addition("FBTip_", num.ToString()), text);
			num++;
		}
		// This is the array length, not the number of FBTip keys, which is one less.
		PlayerPrefs.SetInt("NoofFBUser", gFBID.Length);
		PlayerPrefs.SetInt("FBLoginStatus", gFBStatus);
	}

	/// <summary>
	/// Rewrites only FBTip_x with the same 16-field layout as SaveFBTips; x must be a valid index
	/// into every FB array. NoofFBUser and FBLoginStatus are left unchanged.
	/// </summary>
	public static void SaveFBSingleTips(int x)
	{
		string text = null;
		text = string.Empty;
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBID[x]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.CStr(gFBServerID[x])), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.gStrToUTF8(gFBName[x])), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.CStr(gFBStrNo[x])), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 1]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 2]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 3]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 4]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 5]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 6]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 7]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 8]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 9]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 10]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 11]), RunV.gSep);
		text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFBTipRace[x, 12]), RunV.gSep);
		PlayerPrefs.SetString(RuntimeServices.op_Addition("FBTip_", x.ToString()), text);
	}

	/// <summary>
	/// Keys are deleted before the arrays are replaced because the loop bound is gFBID.Length; once
	/// the array is emptied the loop would delete nothing. NoofFBUser and FBLoginStatus stay in
	/// PlayerPrefs.
	/// </summary>
	public static void ClearFBTips()
	{
		int num;
		num = default(int);
		num = 1;
		while (num < gFBID.Length)
		{
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition("FBTip_", num.ToString()));
			num++;
		}
		gFBID = new string[0];
		gFBServerID = new long[0];
		gFBName = new string[0];
		gFBTex = new Texture[0];
		gFBStrNo = new int[0];
		// The empty tip array keeps its 13-column shape, matching the column indexes 1 to 12 used
		// by the save methods.
		gFBTipRace = new string[0, 13];
		ButFBTip = new Rect[0];
	}

	/// <summary>
	/// Restores friend state: it reads status and email, blanks every slot, and only parses
	/// FriendTip_n entries when the saved status is 3. Any other status is forced to 0 in memory,
	/// though the stored value is not rewritten here.
	/// </summary>
	public virtual void getFriendTipsFromPP()
	{
		int num;
		num = default(int);
		string text = null;
		gFriendStatus = PlayerPrefs.GetInt("FriendStatus", 0);
		gFriendLoginEmail = PlayerPrefs.GetString("FriendLoginEmail", string.Empty);
		// ClearAllFriend also zeroes gFriendCount, so the count below starts from 0; without it a
		// second load would add to the count from the first.
		ClearAllFriend();
		if (gFriendStatus == 3)
		{
			num = 1;
			while (num < (gFriendLoginID.Length))
			{
				// A slot with no saved key reads as string.Empty and is parsed like any other
				// record.
				text = PlayerPrefs.GetString(RuntimeServices.op_Addition("FriendTip_", num.ToString()), string.Empty);
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				// Putting element 1 back into text walks the record one field at a time, in the
				// order SaveFriendTips wrote them.
				text = RunV.gGDArr[1];
				gFriendLoginID[num] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				// PubF.Val's result is cast to long here and to int for StrNo below.
				gFriendServerID[num] = (long)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendName[num] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendStrNo[num] = (int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 1] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 2] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 3] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 4] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 5] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 6] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 7] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 8] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 9] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 10] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 11] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gFriendTipRace[num, 12] = RunV.gGDArr[0];
				// Only slots with a non-empty login ID are counted, so gaps between filled slots
				// are allowed.
				if (gFriendLoginID[num] != string.Empty)
				{
					gFriendCount++;
				}
				num++;
			}
			// For example, a saved status of 3 with every FriendTip key empty gives a count of 0,
			// and the status drops to 0.
			if (gFriendCount == 0)
			{
				gFriendStatus = 0;
			}
		}
		else
		{
			gFriendStatus = 0;
		}
	}

	/// <summary>
	/// Blanks the data of every slot from 1 upward and sets both button rectangles to (-1, -1, -1,
	/// -1). Only memory is changed; PlayerPrefs keys are untouched.
	/// </summary>
	public static void ClearAllFriend()
	{
		int num;
		num = default(int);
		num = 1;
		while (num < gFriendLoginID.Length)
		{
			gFriendLoginID[num] = string.Empty;
			gFriendServerID[num] = 0L;
			gFriendName[num] = string.Empty;
			gFriendStrNo[num] = 0;
			gFriendTipRace[num, 1] = string.Empty;
			gFriendTipRace[num, 2] = string.Empty;
			gFriendTipRace[num, 3] = string.Empty;
			gFriendTipRace[num, 4] = string.Empty;
			gFriendTipRace[num, 5] = string.Empty;
			gFriendTipRace[num, 6] = string.Empty;
			gFriendTipRace[num, 7] = string.Empty;
			gFriendTipRace[num, 8] = string.Empty;
			gFriendTipRace[num, 9] = string.Empty;
			gFriendTipRace[num, 10] = string.Empty;
			gFriendTipRace[num, 11] = string.Empty;
			gFriendTipRace[num, 12] = string.Empty;
			ButFriendTip[num] = new Rect(-1f, -1f, -1f, -1f);
			ButFriendDelete[num] = new Rect(-1f, -1f, -1f, -1f);
			num++;
		}
		gFriendCount = 0;
	}

	/// <summary>
	/// Clears one slot's data only; the button rectangles and gFriendCount are not changed here.
	/// </summary>
	public static void ClearSingleFriend(int x)
	{
		gFriendLoginID[x] = string.Empty;
		gFriendServerID[x] = 0L;
		gFriendName[x] = string.Empty;
		gFriendStrNo[x] = 0;
		gFriendTipRace[x, 1] = string.Empty;
		gFriendTipRace[x, 2] = string.Empty;
		gFriendTipRace[x, 3] = string.Empty;
		gFriendTipRace[x, 4] = string.Empty;
		gFriendTipRace[x, 5] = string.Empty;
		gFriendTipRace[x, 6] = string.Empty;
		gFriendTipRace[x, 7] = string.Empty;
		gFriendTipRace[x, 8] = string.Empty;
		gFriendTipRace[x, 9] = string.Empty;
		gFriendTipRace[x, 10] = string.Empty;
		gFriendTipRace[x, 11] = string.Empty;
		gFriendTipRace[x, 12] = string.Empty;
	}

	/// <summary>
	/// Writes FriendTip_n only for slots with a login ID, using the field order getFriendTipsFromPP
	/// parses. Empty slots are skipped, so any key already stored under that index is neither
	/// overwritten nor deleted. The email and status are saved after the loop.
	/// </summary>
	public static void SaveFriendTips()
	{
		string text = null;
		int num;
		num = default(int);
		num = 1;
		while (num < (gFriendLoginID.Length))
		{
			if (gFriendLoginID[num] != string.Empty)
			{
				text = string.Empty;
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendLoginID[num]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.CStr(gFriendServerID[num])), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.gStrToUTF8(gFriendName[num])), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.CStr(gFriendStrNo[num])), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 1]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 2]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 3]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 4]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 5]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 6]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 7]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 8]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 9]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 10]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 11]), RunV.gSep);
				text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[num, 12]), RunV.gSep);
				PlayerPrefs.SetString(RuntimeServices.op_Addition("FriendTip_", num.ToString()), text);
			}
			num++;
		}
		PlayerPrefs.SetString("FriendLoginEmail", gFriendLoginEmail);
		PlayerPrefs.SetInt("FriendStatus", gFriendStatus);
	}

	/// <summary>
	/// Single-slot form of SaveFriendTips; nothing is written when the slot's login ID is empty.
	/// </summary>
	public static void SaveFriendSingleTips(int x)
	{
		string text = null;
		if (gFriendLoginID[x] != string.Empty)
		{
			text = string.Empty;
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendLoginID[x]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.CStr(gFriendServerID[x])), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.gStrToUTF8(gFriendName[x])), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.CStr(gFriendStrNo[x])), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 1]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 2]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 3]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 4]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 5]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 6]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 7]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 8]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 9]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 10]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 11]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gFriendTipRace[x, 12]), RunV.gSep);
			PlayerPrefs.SetString(RuntimeServices.op_Addition("FriendTip_", x.ToString()), text);
		}
	}

	/// <summary>
	/// Deletes FriendTip_1 up to the last slot and then blanks memory. The FriendStatus and
	/// FriendLoginEmail keys remain. Unlike ClearFBTips, the arrays keep their size because
	/// ClearAllFriend only resets contents.
	/// </summary>
	public static void ClearFriendTips()
	{
		int num;
		num = default(int);
		num = 1;
		while (num < gFriendLoginID.Length)
		{
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition("FriendTip_", num.ToString()));
			num++;
		}
		ClearAllFriend();
	}

	/// <summary>
	/// Loads UserInput_r for each race r from 1 to lDownloadMaxRace inclusive. Each string holds 10
	/// entries of three fields (StrNo, race value, update time), 30 fields in all, matching what
	/// SaveUserInput writes. The arrays are indexed [entry, race].
	/// </summary>
	public virtual void getUserInputFromPP()
	{
		int num;
		num = default(int);
		int race;
		race = default(int);
		string text = null;
		long strNo;
		strNo = default(long);
		race = 1;
		while (race <= lDownloadMaxRace)
		{
			// A missing key gives string.Empty, which is parsed through all 30 field reads the
			// same way.
			text = PlayerPrefs.GetString(RuntimeServices.op_Addition("UserInput_", race.ToString()), string.Empty);
			num = 1;
			while (num <= 10)
			{
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				// The StrNo field is converted with PubF.Val and cast to long before it is stored.
				strNo = (long)PubF.Val(RunV.gGDArr[0]);
				gUserInputStrNo[num, race] = strNo;
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gUserInputRace[num, race] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(text, RunV.gSep);
				text = RunV.gGDArr[1];
				gUserInputUpdateTime[num, race] = RunV.gGDArr[0];
				num++;
			}
			race++;
		}
	}

	/// <summary>
	/// Builds a single string for race lRacNo from entries 1 to 10. text is not reset inside the
	/// loop because all ten triples share one key. For example, lRacNo 4 writes UserInput_4 with 30
	/// separator-terminated fields.
	/// </summary>
	public static void SaveUserInput(int lRacNo)
	{
		string text = null;
		int num;
		num = default(int);
		text = string.Empty;
		num = 1;
		while (num <= 10)
		{
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, PubF.CStr(gUserInputStrNo[num, lRacNo])), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gUserInputRace[num, lRacNo]), RunV.gSep);
			text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(text, gUserInputUpdateTime[num, lRacNo]), RunV.gSep);
			num++;
		}
		PlayerPrefs.SetString(RuntimeServices.op_Addition("UserInput_", lRacNo.ToString()), text);
	}

	/// <summary>
	/// PlayerPrefs.Save writes pending changes to disk, and none of the save methods above call it
	/// themselves.
	/// </summary>
	public static void PrefsSave() => PlayerPrefs.Save();
}
