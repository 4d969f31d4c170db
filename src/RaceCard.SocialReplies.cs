/*
 * Handles server replies for friend registration, friend login, adding a friend and version
 * checks, each arriving as one string of separator-delimited fields that is read front to back
 * through PubF.getData and the shared RunV.gGDArr buffer. A leading "E" field marks an error; the
 * next field is a numeric code that is appended to a prefix such as "L02" and passed to
 * TCPErrorProc, which picks a message number and resets the matching status field. An empty
 * leading field marks success, and the reply is copied into the StartupF friend tables, where slot
 * 1 holds the user's own record and later slots hold friends. Each handler clears lDataArrived for
 * the status values it handles. The application pause and quit hooks reset startup flags and may
 * log out of Facebook.
 */
using UnityEngine;

public partial class RaceCard : MonoBehaviour {

	public virtual void TCPResult_FriendRegister(string lData)
	{
		int lTmpInt;
		
		// RunV.gGDArr is shared state that each getData call overwrites. Index [0] is taken as the
		// next field and [1] as the rest of the reply, which is written back into lData so the
		// next call continues from there.
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		// Only "E" and an empty status field are handled; any other status leaves every state
		// field, including lDataArrived, untouched.
		switch (RunV.gGDArr[0])
		{
			case "E":
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				lTmpInt = ((int)(PubF.Val(RunV.gGDArr[0])));
				lDataArrived = false;
				Debug.Log("L01" + lTmpInt);
				// The code is appended as digits, so a server code of 1 gives "L011" and 2 gives
				// "L012", which TCPErrorProc maps to messages 5 and 6.
				TCPErrorProc("L01" + lTmpInt);
				break;
			case "":
				lFBLoginBar = 0;
				lDataArrived = false;
				
				lFriendRegisterStatus = 0;
				// Registration leaves the user's own record as the only entry: a gFriendCount of 1
				// means slot 1 only, with no friends yet.
				StartupF.gFriendLoginEmail = lRegisterEmail;
				StartupF.gFriendCount = 1;
				CalFriendActualID();
				gCurFriendLineNo = 1;
				gDisplayErrMsg = true; // so that when go back to main screen, it can still display msg
				lMsgNo = 13;
				break;
		}
	}
	
	public virtual void TCPResult_FriendLogin(string lData)
	{
		int i;
		int lTmpInt;
		
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		switch (RunV.gGDArr[0])
		{
			case "E":
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				lTmpInt = ((int)(PubF.Val(RunV.gGDArr[0])));
				lDataArrived = false;
				Debug.Log("L02" + lTmpInt);
				TCPErrorProc("L02" + lTmpInt);
				break;
			case "":
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				lTmpInt = ((int)(PubF.Val(RunV.gGDArr[0])));
				// Caps the friend count at 50 so the slots filled below stay within 2..51, the
				// same ceiling that TCPResult_FriendAdd enforces.
				if (lTmpInt > 50)
					lTmpInt = 50;
				StartupF.ClearAllFriend();
				// This is one more than the friend count because slot 1 is reserved for the user's
				// own record; for example, 3 friends give a gFriendCount of 4 and fill slots 2, 3
				// and 4.
				StartupF.gFriendCount = lTmpInt + 1;
				// Each friend takes 16 fields in a fixed order: server ID, login ID, UTF-8 name,
				// StrNo, then 12 gFriendTipRace entries. Reading one field out of order shifts
				// every later field.
				for (i=2; i<=(lTmpInt+1);i++)
				{
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendServerID[i] = ((long)(PubF.Val(RunV.gGDArr[0])));
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendLoginID[i] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendName[i] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendStrNo[i] = ((int)(PubF.Val(RunV.gGDArr[0])));
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,1] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,2] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,3] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,4] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,5] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,6] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,7] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,8] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,9] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,10] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,11] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,12] = RunV.gGDArr[0];
				}
				// The user's own record follows all friend records in the reply, uses the same
				// 16-field layout, and goes into slot 1.
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendServerID[1] = ((long)(PubF.Val(RunV.gGDArr[0])));
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendLoginID[1] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendName[1] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendStrNo[1] = ((int)(PubF.Val(RunV.gGDArr[0])));
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,1] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,2] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,3] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,4] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,5] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,6] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,7] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,8] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,9] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,10] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,11] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				StartupF.gFriendTipRace[1,12] = RunV.gGDArr[0];
				
				// Marks the friend login as complete, then saves all friend tips and preferences
				// before recomputing friend IDs and selecting the first line.
				StartupF.gFriendStatus = 3;
				StartupF.SaveFriendTips();
				StartupF.PrefsSave();
				CalFriendActualID();
				gCurFriendLineNo = 1;
				
				lFBLoginBar = 0;
				lDataArrived = false;
				break;
		}
	}
	
	public virtual void TCPResult_FriendAdd(string lData)
	{
		int i;
		int lTmpInt;
		
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		switch (RunV.gGDArr[0])
		{
			case "E":
				RunV.gGDArr = PubF.getData(lData,RunV.gSep);
				lData = RunV.gGDArr[1];
				lTmpInt = ((int)(PubF.Val(RunV.gGDArr[0])));
				lDataArrived = false;
				Debug.Log("L04" + lTmpInt);
				TCPErrorProc("L04" + lTmpInt);
				break;
			case "":
				// Adds only while fewer than 51 slots are used; at 51 the reply's record is
				// dropped, but the flags below are still cleared.
				if (StartupF.gFriendCount < 51)
				{
					// The new friend goes into the next slot; for example, a gFriendCount of 5
					// becomes 6 and the record is written to slot 6.
					StartupF.gFriendCount++;
					i = StartupF.gFriendCount;
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendServerID[i] = ((long)(PubF.Val(RunV.gGDArr[0])));
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendLoginID[i] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendName[i] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendStrNo[i] = ((int)(PubF.Val(RunV.gGDArr[0])));
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,1] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,2] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,3] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,4] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,5] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,6] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,7] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,8] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,9] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,10] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,11] = RunV.gGDArr[0];
					RunV.gGDArr = PubF.getData(lData,RunV.gSep);
					lData = RunV.gGDArr[1];
					StartupF.gFriendTipRace[i,12] = RunV.gGDArr[0];
					
					// Saves only the new slot's tips, and selects that line so the added friend
					// becomes the current one.
					StartupF.SaveFriendSingleTips(i);
					StartupF.PrefsSave();
					CalFriendActualID();
					gCurFriendLineNo = i;
				}
				
				lFriendAddFriend = 0;
				lFBLoginBar = 0;
				lDataArrived = false;
				break;		
		}
	}
	
	public virtual void TCPResult_CheckNewVersion(string lData)
	{
		string TmpChkStatus;
		int lTmpInt;
		
		// The reply starts with two fields, a status and a number of minutes; there is no "E"
		// error branch here.
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		TmpChkStatus = RunV.gGDArr[0];
		RunV.gGDArr = PubF.getData(lData,RunV.gSep);
		lData = RunV.gGDArr[1];
		lTmpInt = ((int)(PubF.Val(RunV.gGDArr[0])));
		
		Debug.Log("lData=" + lData);
		if (TmpChkStatus == "N")
		{
			lDataArrived = false;
			gHaveNewVersion = true;
			gCheckVersionStatus = 0;
			Debug.Log("Have New Version ");
		}
		else
		{
			lDataArrived = false;
			gHaveNewVersion = false;
			gCheckVersionStatus = 0;
		}
		// Zero minutes turns checking off and clears gHaveNewVersion even after an "N" status. Any
		// other value sets the next check time; for example, 30 gives the current local time plus
		// 30 minutes, stored as text by PubF.DateToStr.
		if (lTmpInt == 0)
		{
			gHaveNewVersion = false;
			gStopCheckVersion = true;
			gNeverStopCheckVersion = true;
		}
		else
		{
			gNeverStopCheckVersion = false;
			System.DateTime lBasedDate = new System.DateTime();
			lBasedDate = System.DateTime.Now;
			lBasedDate = lBasedDate.AddMinutes(lTmpInt);
			gCheckVersionDateTime = PubF.DateToStr(lBasedDate);
		}
		
	}
	
	/// <summary>
	/// Logs the result only when error is null; when there is an error, the callback does nothing.
	/// </summary>
	public virtual void completionHandler(string error, object result) {
		if (error == null)
			New_ResultLogger.logObject(result);
	}
	
	/// <summary>
	/// Maps a prefixed error code to a message number and resets the status field of the operation
	/// that failed. L01 codes reset lFriendRegisterStatus, L02 codes reset gFriendStatus, and L04
	/// codes reset lFriendAddFriend. The login bar is always cleared and gDisplayErrMsg is always
	/// set, so an unmatched code still asks for a message but leaves lMsgNo at its previous value.
	/// </summary>
	public virtual void TCPErrorProc(string lFunc)
	{
		lFBLoginBar = 0;
		gDisplayErrMsg = true;
		if (lFunc == "F01")
		{
			StartupF.gFBStatus = 0;
			lMsgNo = 3;
		}
		else if (lFunc == "U01")
		{
			StartupF.gFBGetTipsStatus = 0;
			lMsgNo = 4;
		}
		else if (lFunc == "L01")
		{
			lFriendRegisterStatus = 0;
			lMsgNo = 3;
		}
		else if (lFunc == "L011")
		{
			lFriendRegisterStatus = 1;
			lMsgNo = 5;
		}
		else if (lFunc == "L012")
		{
			lFriendRegisterStatus = 1;
			lMsgNo = 6;
		}
		else if (lFunc == "L02")
		{
			StartupF.gFriendStatus = 0;
			lMsgNo = 3;
		}
		else if (lFunc == "L021")
		{
			StartupF.gFriendStatus = 0;
			lMsgNo = 15;
		}
		else if (lFunc == "L022")
		{
			StartupF.gFriendStatus = 0;
			lMsgNo = 14;
		}
		else if (lFunc == "L04")
		{
			lFriendAddFriend = 1;
			lMsgNo = 3;
		}
		else if (lFunc == "L041")
		{
			lFriendAddFriend = 1;
			lMsgNo = 16;
		}
		else if (lFunc == "L042")
		{
			lFriendAddFriend = 1;
			lMsgNo = 18;
		}
		else if (lFunc == "L043")
		{
			lFriendAddFriend = 1;
			lMsgNo = 17;
		}
	}
	
	/// <summary>
	/// When gFBLoginStatus is 0, sets the auto-loading flags before rerunning StartupF.Init, and
	/// logs out of Facebook only if gFBStatus is 0 and gFBQuitLogout is true. For any other
	/// gFBLoginStatus, nothing changes.
	/// </summary>
	public virtual void OnApplicationPause() {
		if (New_ResultLogger.gFBLoginStatus == 0)
		{
			StartupF.gFirstTimeAutoLoading=true;
			StartupF.gFBGetTipsStatus=1;
			StartupF.gPressInfoRefresh=false;
			StartupF.Init();
			if ((StartupF.gFBStatus == 0) && (StartupF.gFBQuitLogout == true))
			{
				Debug.Log("FBF.FacebookLogout()");
				FBF.FacebookLogout();
			}
		}
	}
	
	/// <summary>
	/// Runs the same steps as OnApplicationPause; Unity calls this method when the application is
	/// about to exit.
	/// </summary>
	public virtual void OnApplicationQuit() {
		if (New_ResultLogger.gFBLoginStatus == 0)
		{
			StartupF.gFirstTimeAutoLoading=true;
			StartupF.gFBGetTipsStatus=1;
			StartupF.gPressInfoRefresh=false;
			StartupF.Init();
			if ((StartupF.gFBStatus == 0) && (StartupF.gFBQuitLogout == true))
			{
				Debug.Log("FBF.FacebookLogout()");
				FBF.FacebookLogout();
			}
		}
	}
}
