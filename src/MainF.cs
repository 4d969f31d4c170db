/*
 * Runs the race-viewing scene's per-frame lifecycle. Start resets the shared RunV race state, lays
 * out the on-screen buttons and sets gFirstLoad. The first Update then builds the scenery for the
 * course chosen by RunV.gRacLand, and each later Update renders the race unless it is paused.
 * OnGUI draws one of two overlays. The result screen carries sharing, message boxes and the
 * loading bar back to the RaceCard level. The race screen carries the mini map, running-order
 * boxes for the leading eight, buttons and race time. Most state is held in static fields of other
 * classes, so the order of Start, Update and OnGUI matters.
 */
using System;
using Prime31;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class MainF : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every instance and is not serialized with the component.
	/// </summary>
	[NonSerialized]
	public static FacebookAndroid FacebookAccess;

	public GUISkin MenuSkin;
	public Vector3 lGatePos;
	public bool lGateHide;
	/// <summary>
	/// Per-horse arrays hold 15 slots. The loops in this class start at index 1, so slot 0 goes
	/// unused and horse or position numbers map straight to indices.
	/// </summary>
	public Vector3[] lHorsePos = new Vector3[15];
	public Vector3[] lHorseRot = new Vector3[15];
	public Vector3[] lHorseCamRot = new Vector3[15];
	public float[] lHorseLRRotY = new float[15];
	public float[] lHorseLRRotZ = new float[15];
	public float[] lHorseLRBoomMoveZ = new float[15];
	public float[] lHorseLRBoomZ = new float[15];
	public float[] lOldHorseHor = new float[15];
	public int[] lHorseHoleCur = new int[15];
	public int lScreenUpDownMove;
	public float lScreenUpDown;
	public int lRunViewerFocusHorse;
	public long lGateStartingFlag;
	public bool lGateStartingUp;
	public long lGateControlFlag;
	public bool lGateControlUp;
	public float lGateDelateCount;
	public bool lGateDelateOK;
	public float lGateColor;
	public int lRunCountDownFlag;
	public float lRunInterval;
	public float lRunReplyInterval;
	public int lRunReplyTurn;
	public bool lRunReplayStop;
	public string[] lRunReplayHorStr = new string[7];
	public string[] lRunReplayVerStr = new string[7];
	public string[] lRunReplayImageNoStr = new string[7];
	public string[] lRunReplayCurSpeedStr = new string[7];
	public string[] lRunReplayMaxSpeedStr = new string[7];
	public string[] lRunReplaySoundStr = new string[7];
	public int[] lRunSortVER = new int[15];
	public int lRunClickLR;
	public float lRunCurCamMove;
	public float lRunCamMove;
	public float lRunCamRotY;
	public float lRunCamPosX;
	public long lLastTime;
	public bool lGetOnlineValue;
	public Vector3 lOrigin1;
	public Vector3 lOrigin2;
	public Vector3 lOrigin3;
	public Vector3 lOrigin4;
	public int lLastPeopleSoundHorNo;
	public float lLastPeopleSoundVolume;
	public int lRunningSoundUpDown = 1;
	public float lRunningSoundVolume;
	public int lLastPeopleRandomSound;
	public float lLastPeopleRandomInterval;
	public float lCCTempHor;
	public float lCCTempVer;
	public bool lCCCamStop;
	public bool lCCSpecialCam;
	public int lCCHorSortNo;
	public Vector3 lCCCamPosVector;
	public Vector3 lCCOldPos;
	public Vector3 lCCOldLookAt;
	public Vector3 lCCNewPos;
	public Vector3 lCCNewLookAt;
	public float lCCHorVer;
	public int lCCOldStatus;
	public int lCCStatus;
	public float lCCSecond;
	public float lCCDistance;
	public float lCCCurDistance;
	public float lCCFlagDistance;
	public Vector3 lCCAdj;
	public Vector3 lCCCurAdj;
	public Vector3 lCCFlagAdj;
	public Vector3 lCCLookAtAdj;
	public Vector3 lCCLookAtCurAdj;
	public Vector3 lCCLookAtFlagAdj;
	public float lCCViewFrustum;
	public float lCCCurViewFrustum;
	public float lCCFlagViewFrustum;
	public float lLast400CamMove;
	public int lControlHorseCamNo;
	public string lTempPrevAction;
	public string lTempAction;
	public string lTempSendData;
	public float lSpAddSpeed;
	public bool lisRound;
	public bool lWinAction;
	public bool lTakePhoto;
	public bool lResultScreen;
	public float lTimeCount;
	public float lTimeStartPaid;
	public int lSoundChannel;
	public long lUserTotalWin;
	public long lUserTotalQ;
	public long lUserTotalTemp;
	public int lUserTotalCount;
	public int lQNo1;
	public int lQNo2;
	public bool lExit;
	public float lSkipScreenLeft;
	public int lSkipScreenNo;
	public Rect ButSoundOnOff;
	public Rect ButPauseOnOff;
	public Rect ButCloseOnOff;
	/// <summary>
	/// Screen rectangles for the running-order boxes, indexed by race position 1 to 14. Init_Button
	/// parks every slot off-screen and then places only the visible ones.
	/// </summary>
	public Rect[] ButRace_box_no = new Rect[15];
	public Rect ButCloseResult;
	public Rect ButShareResult;
	public Rect ButHowToPlayNext;
	public Rect ButHowToPlayClose;
	public Rect ButLast200;
	public Rect ButMessageQuit;
	public bool lSaveMenuSetup;
	public int lFinishStep;
	public float lPressHold;
	public bool lButtonUp;
	public Vector2 lPressPos;
	public bool isPress;
	public bool lProgramClose;
	public bool lProgramPause;
	public float PopMenuMouseOverInterval;
	public bool lTerminationPos;
	public GameObject[] ObjHorseShadow = new GameObject[15];
	public int[] lShadowCount = new int[15];
	public float[] lShadowInterval = new float[15];
	public GameObject lHorsePointer;
	/// <summary>
	/// A 15 by 31 grid of objects, built with Array.CreateInstance as a rectangular array.
	/// </summary>
	public GameObject[,] ObjFootHole = (GameObject[,])Array.CreateInstance(typeof(GameObject), new int[]{15, 31});
	public Texture2D[] TexHorse = new Texture2D[15];
	public Texture2D[] TexHorseHair = new Texture2D[15];
	public Texture2D[] TexJockey = new Texture2D[15];
	public Texture2D[] TexHorse_Shadow = new Texture2D[6];
	public GameObject ObjLugger_W_Race1000;
	public GameObject ObjLugger_W_Race1800;
	public Texture TexResult_heading;
	public Texture TexResult_bar;
	public Texture TexResult_bar1;
	public Texture TexResult_bar2;
	public Texture TexResult_share;
	public Texture TexResult_share_light;
	/// <summary>
	/// Indexed 1 to 4 by OnGUI for the first four positions. Positions 5 to 8 share TexRace_box5_14
	/// instead.
	/// </summary>
	public Texture[] TexRace_box = new Texture[5];
	public Texture TexRace_box5_14;
	public Texture TexRace_box_light;
	public Texture[] TexRace_box_no = new Texture[15];
	public Texture TexRace_box_selected_light;
	public Texture TexRace_cancel;
	public Texture TexRace_cancel_light;
	public Texture TexRace_music_light;
	public Texture TexRace_music_OFF;
	public Texture TexRace_music_ON;
	public Texture TexRace_pause;
	public Texture TexRace_play;
	public Texture TexRace_play_pause_light;
	public Texture TexResult_back_light;
	public Texture TexRace_last200m;
	public Texture TexRace_last200m_light;
	public Texture TexTP_new_select03_uploading;
	public Texture TexTP_connect_FB_sign;
	public Texture TexTP_new_select03_connect_FB;
	public Texture TexTP_new_select03_connect_FB_bar;
	public Texture2D TexMM_BG;
	public Texture2D[] TexMM_Distance = new Texture2D[14];
	public Texture2D TexMM_Line;
	public Texture2D TexMM_Mine;
	public Texture2D[] TexMM_No = new Texture2D[15];
	public Texture2D TexMM_OtherP;
	public int lDefStopSound;
	public bool lBackLoading;
	public bool lisLoading;
	public GameObject[] gRunHorse = new GameObject[15];
	public GameObject[] gRunJockey = new GameObject[15];
	public GameObject[] gRunHorseRenderer = new GameObject[15];
	public GameObject[] gRunJockeyRenderer = new GameObject[15];
	public GameObject gGateObject;
	public GameObject gTV5Object;
	public GameObject gTV6Object;
	public Texture2D lTexShirtBG;
	public Texture2D lTexCap0;
	public Texture2D lTexBody0;
	public Texture2D lTexSleeve0;
	public Texture2D lTexTempCap;
	public Texture2D lTexTempBody;
	public Texture2D lTexTempSleeve;
	public bool lLast200;
	public int lPace;
	public int lPaceLightShrinkUD;
	public float lPaceLightShrink;
	public float lPaceLightTime;
	public int lShareType;
	public int lShareStatus;
	public float lShareBar;
	public string lLastSendData;
	public int lConnectionTrial;
	public float lShareRotateAngle;
	public bool lDataArrived;
	public string lShareTipStr = string.Empty;
	public bool lPostImage;
	public int lMsgNo;
	public float lPlayRun2Sound = 2000f;
	public string TempError;
	public int lFBLoginStatus;
	public bool lFBGetMe;
	public float lFBGetMeInterval;
	/// <summary>
	/// Strategy for an empty initial value: initialised to string.Empty rather than null, so string
	/// operations on it do not throw.
	/// </summary>
	public string lSanTime = string.Empty;

	/// <summary>
	/// Lowers scene cost according to device class (PubF.gDevice), the HD/SD flag and the display
	/// level (PubF.gDisplayHML). Lighter devices have decorative objects destroyed, and lit
	/// materials are switched to unlit shaders. GameObject.Find returns null for a missing object,
	/// and reading .renderer on null throws, so every named object must exist in the loaded scene.
	/// </summary>
	public virtual void SetDisplayLevel()
	{
		// Course 2 has its own set of named objects. Every other course value uses the second set
		// further below.
		if (RunV.gRacLand == 2)
		{
			// Device 3 at display level 1 or 2 keeps its original shaders. Every other combination
			// gets the unlit swap.
			if ((PubF.gDevice == 3) && (PubF.gDisplayHML <= 2))
			{
			}
			else
			{
				GameObject.Find("Temp_HappyValleyNewLugger/Lugger_Corner_A").renderer.material.shader = Shader.Find("Unlit/Texture");
				GameObject.Find("Temp_HappyValleyLamp/lightpole_01").renderer.material.shader = Shader.Find("Unlit/Texture");
				// Only material slots 1 and 2 of this track mesh are switched. Slot 0 keeps its
				// shader.
				GameObject.Find("PlayGround_Model_HK_HappyV_Track/GrassTrack01").renderer.materials[1].shader = Shader.Find("Unlit/Texture");
				GameObject.Find("PlayGround_Model_HK_HappyV_Track/GrassTrack01").renderer.materials[2].shader = Shader.Find("Unlit/Texture");
			}
		}
		else
		{
			// The tree group is destroyed on device 1, on device 2 with gHDSD equal to 1, and on
			// device 3 at display level 3. In all other cases it stays.
			if (PubF.gDevice == 1)
			{
				UnityEngine.Object.Destroy(GameObject.Find("PlayGround_HK_SaiTin_Tree"));
			}
			else
			{
				if (((PubF.gDevice == 2) && (StartupF.gHDSD == 1)))
				{
					UnityEngine.Object.Destroy(GameObject.Find("PlayGround_HK_SaiTin_Tree"));
				}
				else
				{
					if (((PubF.gDevice == 3) && (PubF.gDisplayHML == 3)))
					{
						UnityEngine.Object.Destroy(GameObject.Find("PlayGround_HK_SaiTin_Tree"));
					}
				}
			}
			if ((PubF.gDevice == 3) && (PubF.gDisplayHML <= 2))
			{
			}
			else
			{
				GameObject.Find("PlayGround_HK_SaiTin_Building/Box3583").renderer.materials[0].shader = Shader.Find("Unlit/Texture");
				// Slot 0 of this mesh becomes opaque unlit and slot 1 becomes transparent unlit,
				// so the two materials get different shaders.
				GameObject.Find("PlayGround_HK_SaiTin_Building/Box3583").renderer.materials[1].shader = Shader.Find("Unlit/Transparent");
				GameObject.Find("PlayGround_HK_SaiTin_Building/GreenViewCounter01").renderer.materials[0].shader = Shader.Find("Unlit/Texture");
				GameObject.Find("PlayGround_HK_SaiTin_Building/GreenViewCounter01").renderer.materials[1].shader = Shader.Find("Unlit/Transparent");
				GameObject.Find("PlayGround_HK_SaiTin_Building/GSLowLugger_01").renderer.material.shader = Shader.Find("Unlit/Transparent");
				GameObject.Find("LightTower00").renderer.material.shader = Shader.Find("Unlit/Transparent");
				GameObject.Find("RotateHighLugger01").renderer.material.shader = Shader.Find("Unlit/Transparent");
				GameObject.Find("SHighLugger01").renderer.material.shader = Shader.Find("Unlit/Transparent");
				GameObject.Find("Lugger_W_RA01").renderer.material.shader = Shader.Find("Unlit/Texture");
			}
		}
		// The FootHole object is removed under the same three device conditions that remove the
		// trees, whatever the course.
		if (PubF.gDevice == 1)
		{
			UnityEngine.Object.Destroy(GameObject.Find("FootHole"));
		}
		else
		{
			if (((PubF.gDevice == 2) && (StartupF.gHDSD == 1)))
			{
				UnityEngine.Object.Destroy(GameObject.Find("FootHole"));
			}
			else
			{
				if (((PubF.gDevice == 3) && (PubF.gDisplayHML == 3)))
				{
					UnityEngine.Object.Destroy(GameObject.Find("FootHole"));
				}
			}
		}
	}

	/// <summary>
	/// Runs once when the scene loads, before any Update. It resets the shared race timers and
	/// screen state, then sets gFirstLoad so the heavy scene setup happens in the first Update
	/// instead of here.
	/// </summary>
	public virtual void Start()
	{
		// Only device 1 with gHDSD equal to 1 frees the race card textures.
		if ((PubF.gDevice == 1) && (StartupF.gHDSD == 1))
		{
			RaceCard.ClearTexture();
		}
		// Objects are destroyed before Update's Prepare_ calls run on the next frame.
		this.SetDisplayLevel();
		RunV.gTimeElapsed = 0;
		RunV.gScreenShowPrev = 0;
		RunV.gScreenShow = 1;
		RunV.gFirstLoad = true;
		RunV.gRacStartTime = string.Empty;
		this.lSaveMenuSetup = false;
		this.lProgramClose = false;
		this.lProgramPause = false;
		// Records the sound-off setting at entry. Other code can compare against it later.
		this.lDefStopSound = SoundF.gStopSound;
		// Button rectangles depend on RunV.gNoofRacingHorse and RunV.gRacNoofScratch, so those
		// must already be set when the scene starts.
		this.Init_Button();
		// Moves the tutorial to its race-scene step. Step 3 becomes 4 and step 10 becomes 11, and
		// any other step is left unchanged.
		if (StartupF.gShowHowToPlay == 1)
		{
			if (StartupF.gHowToPlayStep == 3)
			{
				StartupF.gHowToPlayStep = 4;
			}
			else
			{
				if (StartupF.gHowToPlayStep == 10)
				{
					StartupF.gHowToPlayStep = 11;
				}
			}
		}
		this.lShareType = 0;
		// Sharing is enabled only outside the tutorial, for a race number above 0, on a device
		// other than 3, and when gFBID holds at least two entries. Index 1 is the entry read
		// below.
		if (((StartupF.gShowHowToPlay == 0) && (RunV.gRacNo > 0)) && ((PubF.gDevice != 3) && (Extensions.get_length(StartupF.gFBID) >= 2)))
		{
			this.lShareType = 1;
		}
		if (Extensions.get_length(StartupF.gFBID) >= 2)
		{
			FBF.gFBMeID = StartupF.gFBID[1];
			FBF.gFBMeName = StartupF.gFBName[1];
		}
		FBF.gFBMeID = string.Empty;
		return;
	}

	/// <summary>
	/// Time.deltaTime is in seconds, so gTimeElapsed holds the frame time in milliseconds. Example:
	/// 0.02 s becomes 20, giving an FPS of 50.
	/// </summary>
	public virtual void Update()
	{
		RunV.gTimeElapsed = Time.deltaTime * 1000;
		// The FPS update is skipped when the frame time is zero, so the division by zero cannot
		// happen.
		if (!(RunV.gTimeElapsed <= 0))
		{
			RunV.gFPS = PubF.Int(1000 / RunV.gTimeElapsed);
		}
		// Done once, on the first frame. gFirstLoad is cleared before the setup calls so the block
		// cannot run again.
		if (RunV.gFirstLoad)
		{
			RunV.gFirstLoad = false;
			if (RunV.gRacLand == 2)
			{
			}
			else
			{
				// Only the non-2 course runs ShatinScr_Init, and it runs before the horses and
				// jockeys are prepared.
				this.ShatinScr_Init();
			}
			this.Prepare_HorseJockey();
			SoundF.Prepare_AudioChannel();
			if (RunV.gRacLand == 2)
			{
				this.Prepare_Lugger_HV();
				this.Prepare_Tree_HV();
				this.Prepare_Lamp_HV();
				this.Prepare_Land_HV();
			}
			else
			{
				this.Prepare_Lugger();
				this.Prepare_Building();
				this.Prepare_Land();
			}
			// Gate setup and ShatinScr_Start run for every course, after the course-specific
			// scenery. gRacMode is then set to 8.
			this.Prepare_HVGate();
			this.ShatinScr_Start();
			RunV.gRacMode = 8;
		}
		else
		{
			// While paused, nothing is rendered. Time and FPS are still updated above.
			if (!this.lProgramPause)
			{
				this.ShatinScr_RenderAll();
			}
		}
		return;
	}

	/// <summary>
	/// Computes every button rectangle in a 960-wide reference layout, converted to screen space by
	/// PubF.ALeft, ATop, AWidth and AHeight.
	/// </summary>
	public virtual void Init_Button()
	{
		int startLeft;
		int gap;
		int i;
		this.ButSoundOnOff = new Rect(PubF.ALeft(6), PubF.ATop(5), PubF.AWidth(75), PubF.AHeight(52));
		this.ButPauseOnOff = new Rect(PubF.ALeft(80), PubF.ATop(5), PubF.AWidth(75), PubF.AHeight(52));
		this.ButCloseOnOff = new Rect(PubF.ALeft(892), PubF.ATop(5), PubF.AWidth(64), PubF.AHeight(52));
		this.ButCloseResult = new Rect(PubF.ALeft(879), PubF.ATop(5), PubF.AWidth(72), PubF.AHeight(75));
		this.ButShareResult = new Rect(PubF.ALeft(800), PubF.ATop(5), PubF.AWidth(72), PubF.AHeight(75));
		this.ButLast200 = new Rect(PubF.ALeft(742), PubF.ATop(5), PubF.AWidth(150), PubF.AHeight(52));
		this.ButMessageQuit = new Rect(PubF.ALeft(678), PubF.ATop(192), PubF.AWidth(60), PubF.AHeight(60));
		this.ButHowToPlayNext = new Rect(PubF.ALeft(798), PubF.ATop(587), PubF.AWidth(162), PubF.AHeight(53));
		this.ButHowToPlayClose = new Rect(PubF.ALeft(900), PubF.ATop(368), PubF.AWidth(60), PubF.AHeight(80));
		int boxCount;
		// Only the first eight running positions get boxes. The count is the runners minus the
		// scratched horses, capped at 8.
		if ((RunV.gNoofRacingHorse - RunV.gRacNoofScratch) > 8)
		{
			boxCount = 8;
		}
		else
		{
			boxCount = RunV.gNoofRacingHorse - RunV.gRacNoofScratch;
		}
		// Spreads the 64-wide boxes evenly across 960 units using integer division. Example: 8
		// boxes give (960 - 512) / 9 = 49, so startLeft is 50 and box i starts at 50 + (i - 1) *
		// 113. The last box then spans 841 to 905.
		gap = (960 - (boxCount * 64)) / (boxCount + 1);
		startLeft = gap + 1;
		i = 1;
		// First moves every slot to 100 pixels past the bottom-right corner, so unused positions
		// cannot be drawn on screen or hit by a touch.
		for (; i < ButRace_box_no.Length; i++)
		{
			this.ButRace_box_no[i] = (new Rect(Screen.width + 100, Screen.height + 100, 1, 1));
		}
		i = 1;
		for (; i <= boxCount; i++)
		{
			this.ButRace_box_no[i] = (new Rect(PubF.ALeft(startLeft + ((i - 1) * (gap + 64))), PubF.ATop(540), PubF.AWidth(64), PubF.AHeight(64)));
		}
		return;
	}

	/// <summary>
	/// Unity may call OnGUI several times per frame, so the one-shot actions here are guarded by
	/// flags.
	/// </summary>
	public virtual void OnGUI()
	{
		int c;
		if (this.MenuSkin)
		{
			GUI.skin = this.MenuSkin;
		}
		if (this.lResultScreen)
		{
			this.Draw_RacingResult();
			this.DisplayRacingResult();
			if (this.lShareStatus > 0)
			{
				this.Result_Share();
			}
			if (StartupF.gShowHowToPlay == 1)
			{
				StartupF.DrawHowToPlay();
			}
			if (RaceCard.gDisplayErrMsg)
			{
				int msgNo;
				msgNo = this.lMsgNo;
				// lMsgNo selects the English and Chinese texts. Values 1, 2, 5 and 6 share the
				// connection-problem text, 3 confirms publishing and 4 asks for a login. Any other
				// value shows no box.
				switch (msgNo)
				{
				case 1:
					StartupF.DisplayMsgBox("There may be a problem with Facebook connection. Please try again later.", string.Empty, "  連接至Facebook時發生問題，  請稍後再試。", string.Empty);
					break;
				case 2:
					StartupF.DisplayMsgBox("There may be a problem with Facebook connection. Please try again later.", string.Empty, "  連接至Facebook時發生問題，  請稍後再試。", string.Empty);
					break;
				case 3:
					StartupF.DisplayMsgBox("Result has been published to Facebook.", string.Empty, "模擬賽果已分享至Facebook。", string.Empty);
					break;
				case 4:
					StartupF.DisplayMsgBox("Please Login Facebook", string.Empty, "請先登入 Facebook", string.Empty);
					break;
				case 5:
					StartupF.DisplayMsgBox("There may be a problem with Facebook connection. Please try again later.", string.Empty, "  連接至Facebook時發生問題，  請稍後再試。", string.Empty);
					break;
				case 6:
					StartupF.DisplayMsgBox("There may be a problem with Facebook connection. Please try again later.", string.Empty, "  連接至Facebook時發生問題，  請稍後再試。", string.Empty);
					break;
				}
			}
			if (this.lBackLoading)
			{
				StartupF.DrawLoadingBar();
				// lisLoading ensures Application.LoadLevel is issued only once, while the loading
				// bar keeps drawing on later calls.
				if (!this.lisLoading)
				{
					this.lisLoading = true;
					Application.LoadLevel("RaceCard");
				}
			}
		}
		else
		{
			this.Draw_MiniMap();
			// Boxes are shown only while the horse at position 1 has a run distance above zero and
			// is still under gRacLastDistance[1] + 11000. Before the start and after that point
			// only the mini map, buttons and time are drawn.
			if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <= 0))
			{
				if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] >= (RunV.gRacLastDistance[1] + 11000)))
				{
					c = 1;
					for (; c <= RunV.gNoofRacingHorse; c++)
					{
						// gRacRunSortHor[c] gives the horse number at position c, and boxes are
						// drawn for positions 1 to 8 only. Positions 1 to 4 use their own frame
						// textures, and 5 to 8 share one.
						if (c <= 8)
						{
							if (c <= 4)
							{
								GUI.DrawTexture(new Rect(this.ButRace_box_no[c].xMin, this.ButRace_box_no[c].yMin, PubF.AWidth(this.TexRace_box[c].width), PubF.AHeight(this.TexRace_box[c].height)), this.TexRace_box[c], ScaleMode.StretchToFill, true, 0);
							}
							else
							{
								GUI.DrawTexture(new Rect(this.ButRace_box_no[c].xMin, this.ButRace_box_no[c].yMin, PubF.AWidth(this.TexRace_box5_14.width), PubF.AHeight(this.TexRace_box5_14.height)), this.TexRace_box5_14, ScaleMode.StretchToFill, true, 0);
							}
							GUI.DrawTexture(new Rect(this.ButRace_box_no[c].xMin, this.ButRace_box_no[c].yMin, PubF.AWidth(this.TexRace_box_no[RunV.gRacRunSortHor[c]].width), PubF.AHeight(this.TexRace_box_no[RunV.gRacRunSortHor[c]].height)), this.TexRace_box_no[RunV.gRacRunSortHor[c]], ScaleMode.StretchToFill, true, 0);
							// Horse names under the boxes appear only on iPhone for device 2, or
							// on any platform for device 3.
							if (((Application.platform == RuntimePlatform.IPhonePlayer) && (PubF.gDevice == 2)) || (PubF.gDevice == 3))
							{
								if (RunV.gLang == 1)
								{
									// English names alternate between two heights, offset 62 for
									// odd positions and 77 for even ones, so long names on
									// neighbouring boxes do not overlap. Each name is drawn twice:
									// first in black shifted one pixel right and down as a shadow,
									// then in white.
									switch (c)
									{
									case 1:
									case 3:
									case 5:
									case 7:
										PubF.DrawText2(StartupF.gSRunHorEName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)(this.ButRace_box_no[c].xMin - PubF.ALeft(120) + 1), (int)(this.ButRace_box_no[c].yMin + PubF.ATop(62) + 1), (int)(this.ButRace_box_no[c].width + PubF.AWidth(240)), (int)this.ButRace_box_no[c].height, PubF.AWidth(0.65f), PubF.AHeight(0.8f), Color.black, Color.white, 1);
										PubF.DrawText2(StartupF.gSRunHorEName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)(this.ButRace_box_no[c].xMin - PubF.ALeft(120)), (int)(this.ButRace_box_no[c].yMin + PubF.ATop(62)), (int)(this.ButRace_box_no[c].width + PubF.AWidth(240)), (int)this.ButRace_box_no[c].height, PubF.AWidth(0.65f), PubF.AHeight(0.8f), Color.white, Color.white, 1);
										break;

									default:
										PubF.DrawText2(StartupF.gSRunHorEName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)(this.ButRace_box_no[c].xMin - PubF.ALeft(120) + 1), (int)(this.ButRace_box_no[c].yMin + PubF.ATop(77) + 1), (int)(this.ButRace_box_no[c].width + PubF.AWidth(240)), (int)this.ButRace_box_no[c].height, PubF.AWidth(0.65f), PubF.AHeight(0.8f), Color.black, Color.white, 1);
										PubF.DrawText2(StartupF.gSRunHorEName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)(this.ButRace_box_no[c].xMin - PubF.ALeft(120)), (int)(this.ButRace_box_no[c].yMin + PubF.ATop(77)), (int)(this.ButRace_box_no[c].width + PubF.AWidth(240)), (int)this.ButRace_box_no[c].height, PubF.AWidth(0.65f), PubF.AHeight(0.8f), Color.white, Color.white, 1);
										break;
									}
								}
								else
								{
									// Chinese names all use offset 62, with a larger text scale
									// than the English ones.
									PubF.DrawText2(StartupF.gSRunHorCName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)(this.ButRace_box_no[c].xMin - PubF.ALeft(120) + 1), (int)(this.ButRace_box_no[c].yMin + PubF.ATop(62) + 1), (int)(this.ButRace_box_no[c].width + PubF.AWidth(240)), (int)this.ButRace_box_no[c].height, PubF.AWidth(0.85f), PubF.AHeight(0.95f), Color.black, Color.white, 1);
									PubF.DrawText2(StartupF.gSRunHorCName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)(this.ButRace_box_no[c].xMin - PubF.ALeft(120)), (int)(this.ButRace_box_no[c].yMin + PubF.ATop(62)), (int)(this.ButRace_box_no[c].width + PubF.AWidth(240)), (int)this.ButRace_box_no[c].height, PubF.AWidth(0.85f), PubF.AHeight(0.95f), Color.white, Color.white, 1);
								}
							}
						}
					}
					// Highlights the box of the horse the viewer follows and writes its name above
					// the box in yellow over a black shadow. The loop stops at the first match.
					if (this.lRunViewerFocusHorse > 0)
					{
						c = 1;
						// This loop runs to every runner, not only to 8. For positions past the
						// visible eight, the rectangle is the parked off-screen one.
						for (; c <= RunV.gNoofRacingHorse; c++)
						{
							if (RunV.gRacRunSortHor[c] == this.lRunViewerFocusHorse)
							{
								GUI.DrawTexture(new Rect(this.ButRace_box_no[c].xMin, this.ButRace_box_no[c].yMin, PubF.AWidth(this.TexRace_box_selected_light.width), PubF.AHeight(this.TexRace_box_selected_light.height)), this.TexRace_box_selected_light, ScaleMode.StretchToFill, true, 0);
								if (RunV.gLang == 1)
								{
									// Positions 8 and above get a 250-wide label whose right edge
									// lines up with the box's right edge. Position 1 gets a label
									// starting at the box's left edge. Other positions get a label
									// widened by 100 on each side, and each case passes a
									// different last argument to DrawText2.
									if (c >= 8)
									{
										PubF.DrawText2(StartupF.gSRunHorEName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)((this.ButRace_box_no[c].xMin + this.ButRace_box_no[c].width) - PubF.AWidth(250) + 1), (int)(this.ButRace_box_no[c].yMin - PubF.ATop(72) + 1), (int)PubF.AWidth(250), (int)this.ButRace_box_no[c].height, PubF.AWidth(1), PubF.AHeight(1.2f), Color.black, Color.white, 8);
										PubF.DrawText2(StartupF.gSRunHorEName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)((this.ButRace_box_no[c].xMin + this.ButRace_box_no[c].width) - PubF.AWidth(250)), (int)(this.ButRace_box_no[c].yMin - PubF.ATop(72)), (int)PubF.AWidth(250), (int)this.ButRace_box_no[c].height, PubF.AWidth(1), PubF.AHeight(1.2f), Color.yellow, Color.white, 8);
									}
									else
									{
										if (c <= 1)
										{
											PubF.DrawText2(StartupF.gSRunHorEName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)(this.ButRace_box_no[c].xMin + 1), (int)(this.ButRace_box_no[c].yMin - PubF.ATop(72) + 1), (int)PubF.AWidth(250), (int)this.ButRace_box_no[c].height, PubF.AWidth(1), PubF.AHeight(1.2f), Color.black, Color.white, 6);
											PubF.DrawText2(StartupF.gSRunHorEName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)this.ButRace_box_no[c].xMin, (int)(this.ButRace_box_no[c].yMin - PubF.ATop(72)), (int)PubF.AWidth(250), (int)this.ButRace_box_no[c].height, PubF.AWidth(1), PubF.AHeight(1.2f), Color.yellow, Color.white, 6);
										}
										else
										{
											PubF.DrawText2(StartupF.gSRunHorEName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)(this.ButRace_box_no[c].xMin - PubF.AWidth(100) + 1), (int)(this.ButRace_box_no[c].yMin - PubF.ATop(72) + 1), (int)(this.ButRace_box_no[c].width + PubF.AWidth(200)), (int)this.ButRace_box_no[c].height, PubF.AWidth(1), PubF.AHeight(1.2f), Color.black, Color.white, 7);
											PubF.DrawText2(StartupF.gSRunHorEName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)(this.ButRace_box_no[c].xMin - PubF.AWidth(100)), (int)(this.ButRace_box_no[c].yMin - PubF.ATop(72)), (int)(this.ButRace_box_no[c].width + PubF.AWidth(200)), (int)this.ButRace_box_no[c].height, PubF.AWidth(1), PubF.AHeight(1.2f), Color.yellow, Color.white, 7);
										}
									}
								}
								else
								{
									PubF.DrawText2(StartupF.gSRunHorCName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)(this.ButRace_box_no[c].xMin - PubF.AWidth(100) + 1), (int)(this.ButRace_box_no[c].yMin - PubF.ATop(72) + 1), (int)(this.ButRace_box_no[c].width + PubF.AWidth(200)), (int)this.ButRace_box_no[c].height, PubF.AWidth(1.3f), PubF.AHeight(1.3f), Color.black, Color.white, 7);
									PubF.DrawText2(StartupF.gSRunHorCName[RunV.gRacNo, RunV.gRacRunSortHor[c]], (int)(this.ButRace_box_no[c].xMin - PubF.AWidth(100)), (int)(this.ButRace_box_no[c].yMin - PubF.ATop(72)), (int)(this.ButRace_box_no[c].width + PubF.AWidth(200)), (int)this.ButRace_box_no[c].height, PubF.AWidth(1.3f), PubF.AHeight(1.3f), Color.yellow, Color.white, 7);
								}
								break;
							}
						}
					}
				}
			}
			this.Draw_Button();
			this.Display_RacTime();
		}
		// lPressHold counts down in milliseconds by the last frame time. Once it reaches zero or
		// below, MouseUp is called on every OnGUI pass, with GUI.color reset to white before and
		// after.
		if (!(this.lPressHold <= 0))
		{
			this.lPressHold -= RunV.gTimeElapsed;
		}
		else
		{
			GUI.color = Color.white;
			this.MouseUp();
			GUI.color = Color.white;
		}
		// Drawn last in every state, so the system information appears on top of both the race and
		// result screens.
		StartupF.DisplaySystemInfo();
		return;
	}
}
