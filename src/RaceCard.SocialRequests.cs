/*
 * Runs the social-network screens of the race card as step-by-step state machines: Facebook login
 * and friend-list lookup, friends' tips, friend register, add and login, and a version check. Each
 * step method is called repeatedly. It advances the shared progress value lFBLoginBar, draws it
 * with DrawDownloadBar and, once ready, calls a *FromServer or CheckNewVersion builder. Each
 * builder sends a separator-joined request ending in RunV.gInd through NetF.NetConnect, records
 * lSendFunc and lLastSendData for retries, and sets lDataArrived. While lDataArrived is set,
 * DataArrived polls NetF, and TCPSocketProcess routes the reply by its code to a TCPResult_*
 * handler, which updates the StartupF arrays and moves the status on.
 */
using UnityEngine;

public partial class RaceCard : MonoBehaviour
{
	/// <summary>
	/// StartupF.gFBStatus runs 1 (wait for the first login result), 2 (wait for the second), 3
	/// (build the arrays), 4 (send the next batch of IDs) and 5 (poll the reply). TCPResult_FBLogin
	/// sets it back to 4 for each further batch, or to 6 when done.
	/// </summary>
	public virtual void getFacebookFriendList(){
		int i;
		i = 0;
		int j;
		j = 0;
		if( StartupF.gFBStatus >= 1 && StartupF.gFBStatus <= 5) {
			lFBLoginBar += RunV.gTimeElapsed / 1000;
			if( lFBLoginBar >= 100) 
				lFBLoginBar = 100;
			DrawDownloadBar( TexTP_new_select03_connect_FB, 272, 429 );
		}
		if(StartupF.gFBStatus ==1) {
			if( New_ResultLogger.gFBLoginStatus == 0) { // login ok
				FBF.FacebookLogin(5,false,false);
				StartupF.gFBStatus = 2;
			}
			else if( New_ResultLogger.gFBLoginStatus == -1) { // login fail
				// Login failure returns to status 0, resets the bar, queues error message 2,
				// clears the result flag for the next attempt and logs out.
				StartupF.gFBStatus = 0;	//'Go back Social net
				lFBLoginBar = 0;
				gDisplayErrMsg = true;
				lMsgNo = 2;
				New_ResultLogger.gFBLoginStatus = 0;
				FBF.FacebookLogout();
			}
		}
		else if( StartupF.gFBStatus ==2) {
			if( New_ResultLogger.gFBLoginStatus == 0)
				StartupF.gFBStatus = 3;
			else if( New_ResultLogger.gFBLoginStatus == -1 ) {
				StartupF.gFBStatus = 0;	//'Go back Social net
				lFBLoginBar = 0;
				gDisplayErrMsg = true;
				lMsgNo = 2;
				New_ResultLogger.gFBLoginStatus = 0;
				FBF.FacebookLogout();
			}
		}
		else if( StartupF.gFBStatus ==3) {
			Debug.Log("StartupF.gFBStatus==3");
			// Arrays are sized friend count + 2 because index 0 is unused, index 1 is the player's
			// own account and friends fill 2..count+1. For example, 3 friends give length 5, with
			// friends at 2, 3 and 4.
			StartupF.gFBID = new string[FBF.gFBNoofFriend + 2];
			StartupF.gFBServerID = new long[FBF.gFBNoofFriend + 2];
			StartupF.gFBName = new string[FBF.gFBNoofFriend + 2];
			StartupF.gFBTex = new Texture[FBF.gFBNoofFriend + 2];
			StartupF.gFBStrNo = new int[FBF.gFBNoofFriend + 2];
			StartupF.gFBTipRace = new string[FBF.gFBNoofFriend + 2, 13];
			StartupF.ButFBTip = new Rect[FBF.gFBNoofFriend + 2];
			lFBWWW = new WWW[FBF.gFBNoofFriend + 2];
			lFBGetPic = new int[FBF.gFBNoofFriend + 2];
			lFBActID = new int[FBF.gFBNoofFriend + 2];
			StartupF.gFBID[1] = FBF.gFBMeID;
			StartupF.gFBName[1] = FBF.gFBMeName;
			i = 2;
		 	// Friend slot i reads FBF.gFBFriendID[i - 1], so the FBF friend arrays are read from
		 	// index 1 up to the friend count.
		 	while(i < StartupF.gFBID.Length){	 		
				StartupF.gFBID[i] = FBF.gFBFriendID[i - 1];
				StartupF.gFBName[i] = FBF.gFBFriendName[i - 1];
				i++;
			}
			// Every slot from 1 starts unregistered (server ID 0), with no tips, and with the
			// identity display order that CalFBActualID later replaces.
			i = 1;
		 	while(i < StartupF.gFBID.Length){
				StartupF.gFBServerID[i] = 0;
				lFBActID[i] = i;
				StartupF.gFBStrNo[i] = 0;
				j = 1;
				while(j <= 12){
					StartupF.gFBTipRace[i, j] = string.Empty;
					j++;
				}
				i++;
			}
			lFBGetList = false;
			StartupF.gFBStatus = 4;
			lFBGetAllPic = false;			
			lFBLoginBar = 0;
			lDataArrived = false;
			// Batch bounds start at index 2, the first friend; getFBUserFromServer computes the
			// real end.
			lFBgetStartNo = 2;
			lFBgetEndNo = 2;					
		}
		else if( StartupF.gFBStatus ==4) {
			// Status 4 sends only when no reply is pending; the switch to 5 comes first, so the
			// batch is sent once.
			if(! lDataArrived)	{
				StartupF.gFBStatus = 5;
				getFBUserFromServer();
			}
		}
		else if( StartupF.gFBStatus ==5) {
			if( lFBLoginBar >100)
				lFBLoginBar = 100;
			if( lDataArrived)
				DataArrived();
			
		}
		

	}
	
	/// <summary>
	/// gFBGetTipsStatus 1 waits until the bar passes 5 before sending; getFBTipsFromServer sets 2,
	/// and 2 polls until TCPResult_FBTips sets 0.
	/// </summary>
	public virtual void getFacebookUserTips(){
		
     	if( StartupF.gFBGetTipsStatus >0) {
     		lFBLoginBar += RunV.gTimeElapsed / 1000;
			if( lFBLoginBar >= 100) 
				lFBLoginBar = 100;
			DrawDownloadBar( TexTP_new_select03_loading, 272, 359 );
 	  	}
		// Because the send moves the status on to 2, the request is made once even though this
		// method keeps being called.
		if( StartupF.gFBGetTipsStatus ==1 &&  lFBLoginBar>5){
			getFBTipsFromServer();	
 		}
		else if( StartupF.gFBGetTipsStatus ==2) {
			if( lFBLoginBar >100)
				lFBLoginBar = 100;
			if( lDataArrived)
				DataArrived();
			
		}
		
	}
	
	/// <summary>
	/// lFriendRegisterStatus 2 waits until the bar passes 10, then sends; FriendRegisterFromServer
	/// sets 3, and 3 or more polls for the reply.
	/// </summary>
	public virtual void FriendRegister(){
		
		if( lFriendRegisterStatus >= 2 ) {
			lFBLoginBar += RunV.gTimeElapsed / 1000;
			if( lFBLoginBar >= 100) 
				lFBLoginBar = 100;
			DrawDownloadBar( TexTP_new_select04_Registration, 272, 359 );
		}

		if( lFriendRegisterStatus == 2 &&  lFBLoginBar>10) {
			FriendRegisterFromServer();	
 		}
		else if( lFriendRegisterStatus >= 3) {
			if( lFBLoginBar >100)
				lFBLoginBar = 100;
			if( lDataArrived)
				DataArrived();
			
		}
	}
	/// <summary>
	/// Same pattern as FriendRegister: status 2 waits for the bar to pass 10, FriendAddFromServer
	/// sets 3, and 3 or more polls.
	/// </summary>
	public virtual void FriendAdd(){
		if( lFriendAddFriend >=2 ) {
			lFBLoginBar += RunV.gTimeElapsed / 1000;
			if( lFBLoginBar >= 100) 
				lFBLoginBar = 100;
			DrawDownloadBar( TexTP_new_select04_AddFriend_loading, 272, 359 );
		}
		if( lFriendAddFriend ==2 &&  lFBLoginBar>10) {
			FriendAddFromServer();	
 		}
		else if( lFriendAddFriend >= 3) {
			if( lFBLoginBar >100)
				lFBLoginBar = 100;
			if( lDataArrived)
				DataArrived();
			
		}
		
	}
	
	/// <summary>
	/// gFriendStatus 1 waits for the bar to pass 5 and sends; FriendLoginFromServer sets 2, and 2
	/// or more polls the reply.
	/// </summary>
	public virtual void FriendLogin(){
		if(StartupF.gFriendStatus >= 1) { 
			lFBLoginBar += RunV.gTimeElapsed / 1000;
			if( lFBLoginBar >= 100) 
				lFBLoginBar = 100;
			DrawDownloadBar( TexTP_new_select04_LoginProgram, 272, 359 );
		}
		if( StartupF.gFriendStatus ==1 &&  lFBLoginBar>5){
			FriendLoginFromServer();	
 		}
		else if( StartupF.gFriendStatus >=2) {
			if( lFBLoginBar >100)
				lFBLoginBar = 100;
			if( lDataArrived)
				DataArrived();
			
		}
		
	}
	
	/// <summary>
	/// lFBGetPic states per friend index are 0 not requested, 1 downloading and 2 finished (picture
	/// or null). The first call after the friend list exists only resets these arrays; later calls
	/// start and collect downloads.
	/// </summary>
	public virtual void getFacebookPic(){
		int i;
		i = 0;
		int j;
		j = 0;
		if( StartupF.gFBStatus >= 4 ){
			if(! lFBGetAllPic) {
				lFBWWW = new WWW[StartupF.gFBID.Length];
				lFBGetPic = new int[StartupF.gFBID.Length];
				i = 1;
				while(i < lFBWWW.Length){
						lFBGetPic[i] = 0;
						i++;
					}
				lFBGetAllPic = true;
			}
			else{
				// i is a display slot and j = lFBActID[i] the friend it shows, so the button
				// rectangle is looked up by slot while ID, picture and state use the friend index.
				i = 1;
				while(i < lFBWWW.Length){
					j = lFBActID[i];
					// Only slots whose button lies between ATop(170) and ATop(640) load pictures,
					// so slots outside that band are not requested yet.
					if(StartupF.ButFBTip[i].y >= PubF.ATop(170) && StartupF.ButFBTip[i].y <= PubF.ATop(640)){
						// A friend with an empty ID is marked finished at once and never
						// requested.
						if( lFBGetPic[j] == 0)
							if( StartupF.gFBID[j] != string.Empty) {
								lFBGetPic[j] = 1;
								lFBWWW[j] = new WWW("http://graph.facebook.com/"+StartupF.gFBID[j]+"/picture");
								lFBWWW[j].threadPriority = ThreadPriority.Low;
							}
							else lFBGetPic[j] = 2;
						// On a download error the texture is set to null, and state 2 keeps it
						// from being requested again.
						if( lFBGetPic[j] == 1 && lFBWWW[j].isDone ) {
							lFBGetPic[j] = 2;
							if( lFBWWW[j].error == null ) StartupF.gFBTex[j] = lFBWWW[j].texture;
							else StartupF.gFBTex[j] = null;
						}
					}
					i++;
				}
			}
		}
	}
	
	/// <summary>
	/// Draws lTex at (lLeft, lTop). When progress is above 0 it also draws the bar at offset (24,
	/// 41) and a spinning sign at (259, 23).
	/// </summary>
	public virtual void DrawDownloadBar( Texture lTex, int lLeft, int lTop ){
		PubF.DrawSimpleTexture( lTex, lLeft, lTop );
		if( lFBLoginBar >0) {
			// The bar's on-screen width and its source rectangle both scale with lFBLoginBar /
			// 100, so the texture is cropped, not squashed; at 40 the left 40% is shown.
			Graphics.DrawTexture(new Rect(PubF.ALeft(lLeft + 24), PubF.ATop(lTop + 41), PubF.AWidth(TexTP_new_select03_connect_FB_bar.width) * lFBLoginBar / 100, PubF.AHeight(TexTP_new_select03_connect_FB_bar.height)), TexTP_new_select03_connect_FB_bar, new Rect(0, 0, lFBLoginBar / 100, 1f), 0, 0, 0, 0);
		
			// Time.deltaTime is in seconds, so the sign turns 120 degrees per second; the angle
			// returned by DrawTextureRotate is kept for the next call.
			lFBRotateAngle += -120 * Time.deltaTime;
			lFBRotateAngle =PubF.DrawTextureRotate( TexTP_connect_FB_sign, lLeft + 259, lTop + 23, lFBRotateAngle );
		}
		
	}
	
	/// <summary>
	/// Builds lFBActID, the display order: slot 1 is the player. Next come friends with a server
	/// ID, the current gStrNo and a tip for race RunV.gRacNo. Then registered friends without such
	/// a tip, then friends with no server ID. The three groups split indices 2 onward, so every
	/// slot is filled once. Example: 2 registered with tip, 3 unregistered and 4 registered without
	/// tip give 1, 2, 4, 3.
	/// </summary>
	public virtual void CalFBActualID(){
		int i;
		i = 0;
		int j;
		j = 0;
		if(StartupF.gFBID.Length > 0){
			lFBActID = new int[StartupF.gFBID.Length];
			i = 1;
			lFBActID[i] = 1;
			j = 2;
			while(j < StartupF.gFBID.Length){
				if(StartupF.gFBStrNo[j] == StartupF.gStrNo && StartupF.gFBTipRace[j, RunV.gRacNo] != string.Empty && StartupF.gFBServerID[j] != 0){
					i++;
					lFBActID[i] = j;
				}
				j = j + 1;
			}
			j = 2;
			while(j < StartupF.gFBID.Length){
				if(StartupF.gFBStrNo[j] != StartupF.gStrNo || StartupF.gFBTipRace[j, RunV.gRacNo] == string.Empty)
					if(StartupF.gFBServerID[j] != 0){
						i++;
						lFBActID[i] = j;
					}
				j = j + 1;
			}
			j = 2;
			while(j < StartupF.gFBID.Length){
				if(StartupF.gFBServerID[j] == 0){
					i++;
					lFBActID[i] = j;
				}
				j = j + 1;
			}
		}
	}
	
	/// <summary>
	/// Same ordering for the friend list (indices 1..gFriendCount): slot 1 fixed, then friends with
	/// the current gStrNo and a tip for the current race, then all others.
	/// </summary>
	public virtual void CalFriendActualID(){
		int i;
		i = 0;
		int j;
		j = 0;
		if( StartupF.gFriendCount > 0) {
			lFriendActID = new int[StartupF.gFriendCount + 1];
			i = 1;
			lFriendActID[i] = 1;
			j = 2;
			while(j <= StartupF.gFriendCount){
				if(StartupF.gFriendStrNo[j] == StartupF.gStrNo && StartupF.gFriendTipRace[j, RunV.gRacNo] != string.Empty){
					i++;
					lFriendActID[i] = j;
				}
				j = j + 1;
			}
			j = 2;
			while(j <= StartupF.gFriendCount){
				if(StartupF.gFriendStrNo[j] != StartupF.gStrNo || StartupF.gFriendTipRace[j, RunV.gRacNo] == string.Empty){
					i++;
					lFriendActID[i] = j;
				}
				j = j + 1;
			}
		}
	}
	
	public virtual void getFBUserFromServer(){
		string lSendData;
		lSendData = null;
		int i;
		i = 0;
		// A batch covers at most 201 IDs (start to start + 200), clamped to the last index. For
		// example, 450 friends (last index 451) go as 2..202, 203..403 and 404..451.
		lFBgetEndNo = lFBgetStartNo + 200;
		if(lFBgetEndNo > StartupF.gFBID.Length - 1) lFBgetEndNo = StartupF.gFBID.Length - 1;
		lSendData = "F01A" + RunV.gSep;
		lSendData = lSendData + FBF.gFBMeEmail + RunV.gSep;
		// The name is sent as is when PubF.CheckisEnglish accepts it, otherwise after
		// PubF.gStrToUTF8.
		if( PubF.CheckisEnglish( FBF.gFBMeName ) ) lSendData = lSendData + FBF.gFBMeName + RunV.gSep;
		else lSendData = lSendData + PubF.gStrToUTF8( FBF.gFBMeName ) + RunV.gSep;
		// The player's own Facebook ID goes only with the first batch; later batches send an empty
		// field in its place.
		if( lFBgetStartNo == 2 ) lSendData = lSendData + StartupF.gFBID[1] + RunV.gSep; 
		else lSendData = lSendData + string.Empty + RunV.gSep; 
		// Count field: end - start + 1, the number of IDs that follow.
		lSendData = lSendData + PubF.CStr( lFBgetEndNo - lFBgetStartNo + 1) + RunV.gSep; 
		i = lFBgetStartNo;
		while(i <= lFBgetEndNo){
			lSendData = lSendData + StartupF.gFBID[i] + RunV.gSep; 
			i = i + 1;
		}
		lSendData = lSendData + RunV.gInd;
		lSendFunc = "F01";
		lLastSendData = lSendData;
		lConnectionTrial=0;
		Debug.Log("Facebook Login Connecting - ");
		NetF.NetConnect(StartupF.gIPAddress2, lPortNo , lSendData, 6);
		// Set after sending so the caller's polling state hands the reply to DataArrived.
		lDataArrived = true;
	}
	
	/// <summary>
	/// Collects every slot with a positive server ID, including the player at index 1, and asks for
	/// their tips for StartupF.gStrNo.
	/// </summary>
	public virtual void getFBTipsFromServer(){
		string lSendData;
		lSendData = null;
		string lSendDataID;
		lSendDataID = null;
		int lnoof;
		lnoof = 0;
		int i;
		i = 0;
		// Status 2 is set first so getFacebookUserTips switches to polling on its next call.
		StartupF.gFBGetTipsStatus =2;
		lSendDataID = string.Empty;
		lnoof = 0;
		i = 1;
		while(i < StartupF.gFBID.Length){
			if(StartupF.gFBServerID[i] > 0) {
				lnoof++;
				lSendDataID = lSendDataID + PubF.CStr( StartupF.gFBServerID[i] ) + RunV.gSep;
			}
			i = i + 1;
		}
		lSendData = "U01" + RunV.gSep;
		lSendData = lSendData + PubF.CStr( StartupF.gStrNo ) + RunV.gSep;
		lSendData = lSendData + PubF.CStr( lnoof ) + RunV.gSep;
		lSendData = lSendData + lSendDataID + RunV.gSep;
		lSendData = lSendData + RunV.gInd;
		lSendFunc = "U01";
		lLastSendData = lSendData;
		lConnectionTrial=0;
		Debug.Log("get FB Tips Connecting - ");
		NetF.NetConnect(StartupF.gIPAddress3, lPortNo , lSendData, 6);
		lDataArrived = true;
	}
	
	public virtual void FriendRegisterFromServer(){
		string lSendData;
		lSendData = null;
		string lSendDataID;
		lSendDataID = null;
		int lnoof;
		lnoof = 0;
		int i;
		i = 0;
		lFriendRegisterStatus = 3;
		lSendData = "L01" + RunV.gSep;
		lSendData = lSendData + lRegisterEmail + RunV.gSep;
		// Device tag: gDevice 1 gives I1 or A1 by gIOSDevice, 2 gives I2 or A2, 3 and any unlisted
		// value give P, and 4 gives W.
		if( PubF.gDevice == 1 ){
			if( PubF.gIOSDevice) lSendData = lSendData + "I1" + RunV.gSep; 
			else  lSendData = lSendData + "A1" + RunV.gSep; 
		}
		else if( PubF.gDevice == 2 ){
			if( PubF.gIOSDevice) lSendData = lSendData + "I2" + RunV.gSep; 
			else   lSendData = lSendData + "A2" + RunV.gSep; 
		}
		else if( PubF.gDevice == 3 ){ lSendData = lSendData + "P" + RunV.gSep; }
		else if( PubF.gDevice == 4 ){ lSendData = lSendData + "W" + RunV.gSep; }
		else lSendData = lSendData + "P" + RunV.gSep; 
		// Device field is model and unique identifier joined by "/".
		lSendData = lSendData + SystemInfo.deviceModel + "/" + SystemInfo.deviceUniqueIdentifier + RunV.gSep;
		if( PubF.CheckisEnglish( lNickName ) ) lSendData = lSendData + lNickName + RunV.gSep;
		else lSendData = lSendData + PubF.gStrToUTF8( lNickName ) + RunV.gSep;
		lSendData = lSendData + RunV.gInd;
		lSendFunc = "L01";
		lLastSendData = lSendData;
		lConnectionTrial=0;
		Debug.Log("Friend Register Connecting - ");
		NetF.NetConnect(StartupF.gIPAddress3, lPortNo , lSendData, 6);
		lDataArrived = true;
	}
	
	public virtual void FriendAddFromServer(){
		string lSendData;
		lSendData = null;
		string lSendDataID;
		lSendDataID = null;
		int lnoof;
		lnoof = 0;
		int i;
		i = 0;
		lFriendAddFriend = 3;
		// A port is chosen only if none is set yet: 11001 plus PubF.Int of Random.value times 5.
		// TCPResult_FBLogin can also set lPortNo from the server.
		if(lPortNo == 0) lPortNo = 11001 + PubF.Int(Random.value * 5);
		lSendData = "L04" + RunV.gSep;
		// Index 1 of gFriendServerID holds the player's own server ID, sent with the email to add.
		lSendData = lSendData + PubF.CStr(StartupF.gFriendServerID[1]) + RunV.gSep;
		lSendData = lSendData + lAddEmail + RunV.gSep;
		lSendData = lSendData + RunV.gInd;
		lSendFunc = "L04";
		lLastSendData = lSendData;
		lConnectionTrial=0;
		Debug.Log("Friend Add Connecting - " + lLastSendData );
		NetF.NetConnect(StartupF.gIPAddress3, lPortNo , lSendData, 6);
		lDataArrived = true;
	}
	
	public virtual void FriendLoginFromServer(){
		string lSendData;
		lSendData = null;
		string lSendDataID;
		lSendDataID = null;
		int lnoof;
		lnoof = 0;
		int i;
		i = 0;
		// Status 2 is set before sending so FriendLogin polls the reply instead of sending again.
		StartupF.gFriendStatus =2;
		if(lPortNo == 0) lPortNo = 11001 + PubF.Int(Random.value * 5);
		lSendData = "L02" + RunV.gSep;
		lSendData = lSendData + StartupF.gFriendLoginEmail + RunV.gSep;
		lSendData = lSendData + SystemInfo.deviceModel + "/" + SystemInfo.deviceUniqueIdentifier + RunV.gSep;
		lSendData = lSendData + PubF.CStr( StartupF.gStrNo ) + RunV.gSep;
		lSendData = lSendData + RunV.gInd;
		lSendFunc = "L02";
		lLastSendData = lSendData;
		lConnectionTrial=0;
		Debug.Log("Friend Login Connecting - ");
		NetF.NetConnect(StartupF.gIPAddress3, lPortNo , lSendData, 6);
		lDataArrived = true;
	}
	
	/// <summary>
	/// Only raises gCheckVersionStatus to 1 and sends nothing. It needs DateBetweenToSecond between
	/// now and gCheckVersionDateTime to be 0 or less, a race selected, a default tip, no
	/// how-to-play screen, and both stop flags clear.
	/// </summary>
	public virtual void StartCheckVersion(){
		if( PubF.DateBetweenToSecond(System.DateTime.Now, PubF.StrToDate( gCheckVersionDateTime )) <= 0 && RunV.gRacNo !=0
		    && lHaveDefaultTip  
		    && StartupF.gShowHowToPlay == 0 && !gStopCheckVersion  && !gNeverStopCheckVersion ) 
			gCheckVersionStatus = 1;
	}
	/// <summary>
	/// Sends the version, the older gStrNo and its publish date to gIPAddress2 under code C01.
	/// </summary>
	public virtual void CheckNewVersion(){
		string lSendData;
		lSendData = null;
		lSendData = "C01" + RunV.gSep;
		lSendData = lSendData + StartupF.gVersion + RunV.gSep;
		lSendData = lSendData + StartupF.gOldStrNo.ToString() + RunV.gSep;
		lSendData = lSendData + StartupF.gOldStrPubDate + RunV.gSep;
		lSendData = lSendData + RunV.gInd;
		Debug.Log("gOldStrNo=" + StartupF.gOldStrNo.ToString());
		Debug.Log("gOldStrPubDate=" + StartupF.gOldStrPubDate);
		Debug.Log("StartupF.gIPAddress2=" + StartupF.gIPAddress2.ToString());
		lSendFunc = "C01";
		lLastSendData = lSendData;
		lConnectionTrial=0;
		NetF.NetConnect(StartupF.gIPAddress2, lPortNo , lSendData, 6);
		lDataArrived = true;
	}
	
	/// <summary>
	/// Called while a request is pending. It returns without change until NetF reports an error or
	/// a finished receive.
	/// </summary>
	public virtual void DataArrived(){
		string clineStr;		
		clineStr = string.Empty;
		if( NetF.gNetError > 0) { //		'Error
			lConnectionTrial++;
			Debug.Log("Trail:"+lConnectionTrial);
			// Error count 1 or 2 resends lLastSendData to gDefaultIPAddress; the third error stops
			// and reports, so there are three attempts in all.
			if( lConnectionTrial < 3) {
				NetF.NetConnect(StartupF.gDefaultIPAddress, lPortNo, lLastSendData, 6);
				lDataArrived = true;
			}
			else {
				lDataArrived = false;
				TCPErrorProc( lSendFunc );
			}
		}
		else if( NetF.gNetStatus ==0 && NetF.gNetFinish) {
			// A finished receive without the RunV.gInd terminator leaves lDataArrived set, so it
			// is checked again on the next call.
			if( PubF.inStr(NetF.gNetReceiveStr , RunV.gInd) >0 ) TCPSocketProcess();
		}

	}
	
	/// <summary>
	/// Keeps the text before RunV.gInd, then splits off the first RunV.gSep field as the reply
	/// code. getData's [0] is used as the field and [1] as the rest.
	/// </summary>
	public virtual void TCPSocketProcess(){
		if( PubF.inStr(NetF.gNetReceiveStr, RunV.gInd) > 0){
			Debug.Log("NetF.gNetReceiveStr="+NetF.gNetReceiveStr);
			RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr, RunV.gInd);
			NetF.gNetReceiveStr = RunV.gGDArr[0];
			RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr, RunV.gSep);
			NetF.gNetReceiveStr = RunV.gGDArr[1];
			string lcstr;
			lcstr = RunV.gGDArr[0];
			// The handler gets the reply without its code; a code not listed here is treated as an
			// error for the last request.
			if( lcstr == "F01" ) TCPResult_FBLogin(NetF.gNetReceiveStr );
			else if( lcstr == "U01" ) TCPResult_FBTips(NetF.gNetReceiveStr );
			else if( lcstr == "L01" ) TCPResult_FriendRegister(NetF.gNetReceiveStr );
			else if( lcstr == "L02" ) TCPResult_FriendLogin(NetF.gNetReceiveStr );
			else if( lcstr == "L04" ) TCPResult_FriendAdd(NetF.gNetReceiveStr );
			else if( lcstr == "C01" ) TCPResult_CheckNewVersion(NetF.gNetReceiveStr );
			else {
				lDataArrived = false;
				TCPErrorProc( lSendFunc );
			}
		}
		else{
			lDataArrived = false;
			TCPErrorProc( lSendFunc );
		}
	}
	
	/// <summary>
	/// Reply fields: status ("E" error, empty ok), port offset, count, then pairs of Facebook ID
	/// and server ID. Any other status leaves all state as it is.
	/// </summary>
	public virtual void TCPResult_FBLogin( string lData ){
		int i;
		i = 0;
		int j;
		j = 0;
		long lServerID;
		lServerID = 0;
		string lFBID;
		lFBID = null;
		int lnoof;
		lnoof = 0;
		RunV.gGDArr = PubF.getData(lData, RunV.gSep);
		lData = RunV.gGDArr[1];
		string lcstr;
		lcstr = RunV.gGDArr[0];
		if( lcstr == "E" ) {
			lDataArrived = false;
			TCPErrorProc( "F01");
		}
		else if( lcstr == string.Empty ) {
			Debug.Log("TCPResult_FBLogin - " + lData);

			RunV.gGDArr = PubF.getData(lData, RunV.gSep);
			lData = RunV.gGDArr[1];
		    double lPortStr;
			// The port for later requests is 11000 plus the returned offset; "3" gives 11003.
			lPortStr = PubF.Val(RunV.gGDArr[0]);
			lPortNo = (int)(11000 + lPortStr);
			RunV.gGDArr = PubF.getData(lData, RunV.gSep);
			lData = RunV.gGDArr[1];
			lnoof = (int)PubF.Val(RunV.gGDArr[0]);
			i = 1;
			while(i <= lnoof){
				RunV.gGDArr = PubF.getData(lData, RunV.gSep);
				lData = RunV.gGDArr[1];
				lFBID = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lData, RunV.gSep);
				lData = RunV.gGDArr[1];
				lServerID = (long)PubF.Val(RunV.gGDArr[0]);
				j = 1;
				// Each returned Facebook ID is matched from index 1; the first equal entry gets
				// the server ID, and unmatched IDs are ignored.
				while(j < StartupF.gFBID.Length){
					if( lFBID == StartupF.gFBID[j] ) {
						StartupF.gFBServerID[j] = lServerID;
						break;
					}
					j = j + 1;
				}
				i++;
			}
			// After the last batch it orders the list, sets status 6 and saves. Otherwise it
			// returns to status 4 with the next start index, and getFacebookFriendList sends the
			// following batch.
			if( lFBgetEndNo >= StartupF.gFBID.Length-1){
				CalFBActualID();
				StartupF.gFBStatus = 6;
				StartupF.SaveFBTips();
				StartupF.PrefsSave();
				lFBLoginBar = 0;
				lDataArrived = false;
			}
			else{ 
				StartupF.gFBStatus = 4;
				lDataArrived = false;
				lFBgetStartNo =lFBgetEndNo+1;
			}
		}
	}
	
	/// <summary>
	/// Reply fields: status, count, then per user a server ID, gStrNo and 12 race tips. The fields
	/// after an ID are read only when it matches a known server ID.
	/// </summary>
	public virtual void TCPResult_FBTips( string lData ){
		int i;
		i = 0;
		int j;
		j = 0;
		long lServerID;
		lServerID = 0;
		int lnoof;
		lnoof = 0;
		bool loldlogin;
		loldlogin = false;
		RunV.gGDArr = PubF.getData(lData, RunV.gSep);
		lData = RunV.gGDArr[1];
		string lcstr;
		lcstr = RunV.gGDArr[0];
		if( lcstr == "E" ) {
			lDataArrived = false;
			TCPErrorProc( "U01");
		}
		else if( lcstr == string.Empty ) {
			RunV.gGDArr = PubF.getData(lData, RunV.gSep);
			lData = RunV.gGDArr[1];
			lnoof = (int)PubF.Val(RunV.gGDArr[0]);
			i = 1;
			while(i <= lnoof){
					RunV.gGDArr = PubF.getData(lData, RunV.gSep);
					lData = RunV.gGDArr[1];
					lServerID = (long)PubF.Val(RunV.gGDArr[0]);
					j = 1;
					while(j < StartupF.gFBID.Length){						
						if( lServerID == StartupF.gFBServerID[j] ) {
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBStrNo[j] = (int)PubF.Val(RunV.gGDArr[0]);
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,1] = RunV.gGDArr[0];
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,2] = RunV.gGDArr[0];
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,3] = RunV.gGDArr[0];
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,4] = RunV.gGDArr[0];
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,5] = RunV.gGDArr[0];
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,6] = RunV.gGDArr[0];
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,7] = RunV.gGDArr[0];
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,8] = RunV.gGDArr[0];
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,9] = RunV.gGDArr[0];
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,10] = RunV.gGDArr[0];
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,11] = RunV.gGDArr[0];
							RunV.gGDArr = PubF.getData(lData, RunV.gSep);
							lData = RunV.gGDArr[1];
							StartupF.gFBTipRace[j,12] = RunV.gGDArr[0];
							// Each matched friend's tips are saved at once; the display order and
							// prefs are updated once after the loop.
							StartupF.SaveFBSingleTips(j);
							loldlogin = true;
							break;
						}
						j = j + 1;
					} // 'while
					i++;
				} // 'while
				
				if( loldlogin) {
					CalFBActualID();
					StartupF.PrefsSave();
				}
				// Success always ends the tip fetch: bar reset, polling stopped and status back to
				// 0.
				lFBLoginBar = 0;
				lDataArrived = false;
				StartupF.gFBGetTipsStatus = 0;
		}
	}
}
