/*
 * Holds shared race state as public static fields on one MonoBehaviour: course geometry constants,
 * start coordinates derived from them, per-horse arrays, replay records, and camera, screen and
 * timing values. The class only declares and initializes these fields; its single method has an
 * empty body, so every later value comes from other code assigning the fields directly. Because
 * the fields are static, all RunV instances share one copy, and it keeps its values across scene
 * loads until the domain reloads. The initializers run once, top to bottom, when the type is first
 * used.
 */
using UnityEngine;
using System;

/// <summary>
/// Every field is static and marked NonSerialized, so none appears in the Inspector or in saved
/// scene data; values can only be set from code.
/// </summary>
[Serializable]
public class RunV : MonoBehaviour {
	//** Static Var
	[NonSerialized] public static int gLang;
	
	/// <summary>
	/// Defaults to 14. The per-horse arrays further down are each allocated with 15 elements when
	/// the type initializes and are never resized, so valid indexes stay 0 to 14 whatever value
	/// this field holds.
	/// </summary>
	[NonSerialized] public static int gNoofRacingHorse = 14; //[Val]
	
	//** Session Var.
	[NonSerialized] public static int gRacNo;
	
	//** Racing Rule Flag
	[NonSerialized] public static int gRacTimeFlag = 45;
	
	//** Static Var
	[NonSerialized] public static int gRunRaceCourseTop;
	/// <summary>
	/// With gRunRaceCourseTop left at its default of 0, the span between the two bounds is 2748.
	/// </summary>
	[NonSerialized] public static int gRunRaceCourseBottom = 2748; //* for realize the 3D space map location to 2D interface map location
	
	//** Horse Pic 
	//[Val]   
	[NonSerialized] public static int gRunHorseActualWidth  = 320;
	[NonSerialized] public static int gRunHorseActualHeight = 82;
	[NonSerialized] public static int gRunHorsePicWidth  = 110;
	[NonSerialized] public static int gRunHorsePicHeight = 73;
	[NonSerialized] public static int gRunJockeyPicWidth = 110;
	[NonSerialized] public static int gRunJockeyPicHeight = 50;
	
	
	//** Map Path Description
	//[Val] 
	[NonSerialized] public static float gRunGrassHalfRoundLenght = 45242.703f;
	/// <summary>
	/// Reassigning either length at run time does not move the start Z values, because those were
	/// computed from these lengths once, at type initialization.
	/// </summary>
	[NonSerialized] public static float gRunDirtHalfRoundLenght  = 32183.104f;
	
	/// <summary>
	/// Holds the same single-precision value as Mathf.PI.
	/// </summary>
	[NonSerialized] public static float gPI = 3.1415927f;
	
	//** Straight Path
	//[Val]
	//** for grass racing	
	// 1000
	[NonSerialized] public static int gRunGrass1000StartX = 1028;
	/// <summary>
	/// Has no initializer, so it stays 0, unlike the other grass start Z values, which are
	/// computed.
	/// </summary>
	[NonSerialized] public static int gRunGrass1000StartZ;
	// 1200
	[NonSerialized] public static float gRunGrass1200StartX = 32534.4f;
	/// <summary>
	/// Worked value: 55000 + (120000 - 45242.703 - 45000) = 55000 + 29757.297 = 84757.297. Each
	/// further step of 20000 in the distance term adds 20000 to Z, giving 104757.297, 124757.297
	/// and 144757.297 for the 1400, 1600 and 1800 fields.
	/// </summary>
	[NonSerialized] public static float gRunGrass1200StartZ = 55000 + (120000 - gRunGrassHalfRoundLenght - 45000);
	// 1400
	[NonSerialized] public static float gRunGrass1400StartX = 32534.4f;
	[NonSerialized] public static float gRunGrass1400StartZ = 55000 + (140000 - gRunGrassHalfRoundLenght - 45000);
	// 1600
	[NonSerialized] public static float gRunGrass1600StartX = 32534.4f;
	[NonSerialized] public static float gRunGrass1600StartZ = 55000 + (160000 - gRunGrassHalfRoundLenght - 45000);
	// 1800
	[NonSerialized] public static float gRunGrass1800StartX = 32534.4f;
	[NonSerialized] public static float gRunGrass1800StartZ = 55000 + (180000 - gRunGrassHalfRoundLenght - 45000);
	// 2000
	[NonSerialized] public static int gRunGrass2000StartX = 2228;
	/// <summary>
	/// Here the remainder is subtracted from 105000 instead of added: 45000 + 45242.703 + 50000 +
	/// 45242.703 = 185485.406, then 200000 - 185485.406 = 14514.594, so Z = 90485.406. Each extra
	/// 20000 lowers Z by 20000, giving 70485.406 for 2200 and 50485.406 for 2400.
	/// </summary>
	[NonSerialized] public static float gRunGrass2000StartZ = 105000 - (200000 - (45000 + gRunGrassHalfRoundLenght + 50000 + gRunGrassHalfRoundLenght));
	// 2200
	[NonSerialized] public static int gRunGrass2200StartX = 2228;
	[NonSerialized] public static float gRunGrass2200StartZ = 105000 - (220000 - (45000 + gRunGrassHalfRoundLenght + 50000 + gRunGrassHalfRoundLenght));
	// 2400
	[NonSerialized] public static int gRunGrass2400StartX = 2228;
	[NonSerialized] public static float gRunGrass2400StartZ = 105000 - (240000 - (45000 + gRunGrassHalfRoundLenght + 50000 + gRunGrassHalfRoundLenght));
    
    //** for dirt racing
	// 1200
	[NonSerialized] public static int gRunDirt1200StartX = 28377;
	/// <summary>
	/// Worked value: 55500 + (120000 - 32183.104 - 44500) = 55500 + 43316.896 = 98816.896.
	/// </summary>
	[NonSerialized] public static float gRunDirt1200StartZ = 55500 + (120000 - gRunDirtHalfRoundLenght - 44500);
	// 1650
	[NonSerialized] public static int gRunDirt1650StartX = 6385;
	/// <summary>
	/// Follows the pattern of the long grass starts, using the dirt constants: 44500 + 32183.104 +
	/// 49000 + 32183.104 = 157866.208, then 165000 - 157866.208 = 7133.792, so Z = 104500 -
	/// 7133.792 = 97366.208. The 1800 and 2000 fields work out to 82366.208 and 62366.208.
	/// </summary>
	[NonSerialized] public static float gRunDirt1650StartZ = 104500 - (165000 - (44500 + gRunDirtHalfRoundLenght + 49000 + gRunDirtHalfRoundLenght));
	// 1800
	[NonSerialized] public static int gRunDirt1800StartX = 6385;
	[NonSerialized] public static float gRunDirt1800StartZ = 104500 - (180000 - (44500 + gRunDirtHalfRoundLenght + 49000 + gRunDirtHalfRoundLenght));
	// 2000
	[NonSerialized] public static int gRunDirt2000StartX = 6385;
	[NonSerialized] public static float gRunDirt2000StartZ = 104500 - (200000 - (44500 + gRunDirtHalfRoundLenght + 49000 + gRunDirtHalfRoundLenght));
	
	//** Round A & F
	//[Val]
	[NonSerialized] public static float gRunHVRoundA_Radius = 18316; //[Val]
	/// <summary>
	/// Length agrees with Radius times the angle that Start and End make at the origin. For A that
	/// angle is about 0.489 rad, and 0.489 × 18316 ≈ 8950.
	/// </summary>
	[NonSerialized] public static float gRunHVRoundA_Length = 8950.887f;
	[NonSerialized] public static float gRunHVRoundF_Radius = 9468;  //[Val]
	[NonSerialized] public static float gRunHVRoundF_Length = 26439.65f;
	
	//** Vector 
	//[Val]
	[NonSerialized] public static Vector3 gRunHVRoundA_Origin = new Vector3(-337.2851f, 0, -13651.24f);
	[NonSerialized] public static Vector3 gRunHVRoundA_Start  = new Vector3(16980.83f, 0, -7688.134f);
	/// <summary>
	/// A's End equals B's Start, so the two arcs meet exactly. Moving one of these vectors without
	/// the other opens a gap.
	/// </summary>
	[NonSerialized] public static Vector3 gRunHVRoundA_End    = new Vector3(17753.21f, 0, -16516.5f);
	
	/// <summary>
	/// Round F shares no endpoint with any other round declared here; its Start lies about 9468
	/// from its Origin, matching its radius.
	/// </summary>
	[NonSerialized] public static Vector3 gRunHVRoundF_Origin = new Vector3(-2235.581f, 0, 19073.47f);
	[NonSerialized] public static Vector3 gRunHVRoundF_Start  = new Vector3(-11697.81f, 0, 19403.9f);
	[NonSerialized] public static Vector3 gRunHVRoundF_End    = new Vector3(6769.022f, 0, 21999.24f);
	
	//** Round B
	//[Val]
	[NonSerialized] public static float gRunHVRoundB_Radius = 15254; //[Val]
	[NonSerialized] public static float gRunHVRoundB_Length = 12512.93f;
	
	//** Vector 
	//[Val]
	[NonSerialized] public static Vector3 gRunHVRoundB_Origin = new Vector3(2612.917f, 0, -14657.5f);
	[NonSerialized] public static Vector3 gRunHVRoundB_Start  = new Vector3(17753.21f, 0, -16516.5f);
	/// <summary>
	/// B's End equals C's Start, so B and C join at that point.
	/// </summary>
	[NonSerialized] public static Vector3 gRunHVRoundB_End    = new Vector3(11578.99f, 0, -26998.25f);
	
	//** Round C
	//[Val]
	[NonSerialized] public static float gRunHVRoundC_Radius = 12356; //[Val]
	[NonSerialized] public static float gRunHVRoundC_Length = 12076.56f;
	
	//** Vector 
	//[Val]
	[NonSerialized] public static Vector3 gRunHVRoundC_Origin = new Vector3(4669.605f, 0, -16754.65f);
	[NonSerialized] public static Vector3 gRunHVRoundC_Start  = new Vector3(11578.99f, 0, -26998.25f);
	[NonSerialized] public static Vector3 gRunHVRoundC_End    = new Vector3(40.165f, 0, -28210.93f);
	
	//** Round D
	//[Val]
	[NonSerialized] public static float gRunHVRoundD_Radius = 8778; //[Val]
	[NonSerialized] public static float gRunHVRoundD_Length = 3983.33f;
	
	//** Vector 
	//[Val]
	[NonSerialized] public static Vector3 gRunHVRoundD_Origin = new Vector3(-2393.226f, 0, -17477.28f);
	[NonSerialized] public static Vector3 gRunHVRoundD_Start  = new Vector3(-5681.526f, 0, -25616.1f);
	/// <summary>
	/// D's End equals E's Start, so D and E join at that point.
	/// </summary>
	[NonSerialized] public static Vector3 gRunHVRoundD_End    = new Vector3(-8916.552f, 0, -23350.91f);
	
	//** Round E
	//[Val]
	[NonSerialized] public static float gRunHVRoundE_Radius = 13090; //[Val]
	[NonSerialized] public static float gRunHVRoundE_Length = 8910.081f;
	
	//** Vector 
	//[Val]
	[NonSerialized] public static Vector3 gRunHVRoundE_Origin = new Vector3(1256.288f, 0, -15113.1f);
	[NonSerialized] public static Vector3 gRunHVRoundE_Start  = new Vector3(-8916.552f, 0, -23350.91f);
	/// <summary>
	/// E's End has the same Z as E's Origin and lies exactly 13090 from it along X, which is E's
	/// radius. Its X of -11833.71 also equals the X of gRunHV1000Start and gRunHV2400Start.
	/// </summary>
	[NonSerialized] public static Vector3 gRunHVRoundE_End    = new Vector3(-11833.71f, 0, -15113.1f);
	
	//** Straight A
	//[Val]
	[NonSerialized] public static float gRunHVStraightA_Length = 30306.4f;
	[NonSerialized] public static float gRunHVStraightA_Angle  = 160.852f;
	
	//** Vector  
	//[Val]
	[NonSerialized] public static Vector3 gRunHV1000Start  = new Vector3(-11833.71f, 0, -23849.78f);
	
	//** Straight B
	//[Val]
	[NonSerialized] public static float gRunHVStraightB_Length = 1088.205f;
	/// <summary>
	/// Straight B uses the same angle, 160.852, as Straight A.
	/// </summary>
	[NonSerialized] public static float gRunHVStraightB_Angle  = 160.852f;
	
	//** Vector
	//[Val]
	[NonSerialized] public static Vector3 gRunHV1200Start  = new Vector3(8784.85f, 0, -32074);
	
	//** Straight C
	//[Val]
	[NonSerialized] public static float gRunHVStraightC_Length = 6283.312f;
	[NonSerialized] public static float gRunHVStraightC_Angle  = 293.834f;
	
	//** Vector
	//[Val]
	[NonSerialized] public static Vector3 gRunHV1650Start  = new Vector3(10143.63f, 0, 12188.36f);
	
	//** Straight D
	//[Val]
	[NonSerialized] public static float gRunHVStraightD_Length = 34517.27f;
	/// <summary>
	/// Has no initializer, so this angle is 0 until some code assigns it.
	/// </summary>
	[NonSerialized] public static float gRunHVStraightD_Angle;
	
	//** Vector 
	//[Val]
	[NonSerialized] public static Vector3 gRunHV1800Start  = new Vector3(5168.734f, 0, 26339.57f);
	
	//** Vector
	//[Val]
	[NonSerialized] public static Vector3 gRunHV2200Start = new Vector3(-11769.41f, 0, 1218.716f);
	[NonSerialized] public static Vector3 gRunHV2400Start = new Vector3(-11833.71f, 0, -18781.16f);
	
	//** Vector /* Distance from Right to Left (Z-Axis)  */
	//[Val]
	[NonSerialized] public static Vector3 gRunHVDist = new Vector3(16626.55f, 0, -6659.215f);
	
	//** Static Var   3D area 
	[NonSerialized] public static float[] gRunHVPartDistance		 = new float[15];
	[NonSerialized] public static float[] gRunHVAfterPartDistance	 = new float[9];
	
	/// <summary>
	/// Parallel arrays of 54 entries: index i pairs a point with a length, so both arrays must keep
	/// the same size.
	/// </summary>
	[NonSerialized] public static Vector3[] gRunUDPoint      = new Vector3[54];
	[NonSerialized] public static float[] gRunUDPointLength = new float[54];
	
	/// <summary>
	/// Two parallel pairs follow: distance and PosY with 100 entries each, then the After versions
	/// with 49 entries each. An index valid for one array of a pair is valid for the other.
	/// </summary>
	[NonSerialized] public static float[] gRunHVUDPartDistance		 = new float[100];
	[NonSerialized] public static float[] gRunHVUDPartPosY      	 = new float[100];
	[NonSerialized] public static float[] gRunHVUDAfterPartDistance	 = new float[49];
	[NonSerialized] public static float[] gRunHVUDAfterPartPosY      = new float[49];
	
	//** Racing Status
	[NonSerialized] public static int gRacSession;
	[NonSerialized] public static int gRacWT;
	/// <summary>
	/// The first and last distance tables hold 11 entries each, and the run and round tables hold 5
	/// each; all start at 0.
	/// </summary>
	[NonSerialized] public static float[] gRacFirstDistance = new float[11];
    [NonSerialized] public static float[] gRacLastDistance  = new float[11];
    [NonSerialized] public static float[] gRacRunDistance   = new float[5];
    [NonSerialized] public static float[] gRacRoundDistance = new float[5];
    [NonSerialized] public static int gRacClass;
    [NonSerialized] public static int gRacType;
    [NonSerialized] public static int gRacGroup;
    [NonSerialized] public static int gRacNoofScratch;
    [NonSerialized] public static float gRacDistance;
    [NonSerialized] public static int gRacLand;
    [NonSerialized] public static int gRacWeather;
    /// <summary>
    /// Stored as long, unlike the int status fields around it.
    /// </summary>
    [NonSerialized] public static long gRacLastTime;
    
    [NonSerialized] public static int gRacStatus;
    [NonSerialized] public static int gRacInt;
    
    [NonSerialized] public static int gRacUserControlHorse;
    /// <summary>
    /// A float pair that starts at 0 and 0 until assigned.
    /// </summary>
    [NonSerialized] public static float gRacControlLFStart;
    [NonSerialized] public static float gRacControlLFEnd;
    
    [NonSerialized] public static int gRacMode;
    /// <summary>
    /// Starts false, like every bool field here without an initializer.
    /// </summary>
    [NonSerialized] public static bool gRacControlView;
    
   	[NonSerialized] public static int gRacTempResult;
   	[NonSerialized] public static int gRacReplayCount;
	
	//** Record
	[NonSerialized] public static string[] gRacReplayHorStr = new string[7];
	[NonSerialized] public static string[] gRacReplayVerStr = new string[7];
	[NonSerialized] public static string[] gRacReplayImageNoStr = new string[7];
	[NonSerialized] public static string[] gRacReplayCurSpeedStr = new string[7];
	[NonSerialized] public static string[] gRacReplayMaxSpeedStr = new string[7];
	
	[NonSerialized] public static long[] gRacTime = new long[7];
	[NonSerialized] public static long gRacTotalTime;
    [NonSerialized] public static int gRacFastRecord;
    
    [NonSerialized] public static bool gRacHaveRunning;
    [NonSerialized] public static long gRacRunUserTime;
    [NonSerialized] public static float gRunTempInterval;
    
    /// <summary>
    /// From here on, per-horse state is split across many parallel arrays of 15, all indexed by the
    /// same horse slot. None of them is resized, so every array must cover any slot that is used.
    /// </summary>
    [NonSerialized] public static int[] gRacRunStandNo = new int[15];
    [NonSerialized] public static int[] gRacRunImageNo = new int[15];
    [NonSerialized] public static double[] gRacRunHor = new double[15];
    [NonSerialized] public static double[] gRacRunVer = new double[15];
    [NonSerialized] public static float[] gRacRunActualHor = new float[15];
    [NonSerialized] public static int[]   gRacRunSortHor = new int[15];
    [NonSerialized] public static int[]   gRacRunSortVer = new int[15];
    [NonSerialized] public static bool[]  gRacRunFinish = new bool[15];
    [NonSerialized] public static int[]   gRacRunResult = new int[15];
    [NonSerialized] public static long[]  gRacRunTime = new long[15];
    /// <summary>
    /// gRacRunTime1 to gRacRunTime6 are six separate arrays rather than one two-dimensional table;
    /// each holds one long per horse slot and starts at 0.
    /// </summary>
    [NonSerialized] public static long[]  gRacRunTime1 = new long[15];
    [NonSerialized] public static long[]  gRacRunTime2 = new long[15];
    [NonSerialized] public static long[]  gRacRunTime3 = new long[15];
    [NonSerialized] public static long[]  gRacRunTime4 = new long[15];
    [NonSerialized] public static long[]  gRacRunTime5 = new long[15];
    [NonSerialized] public static long[]  gRacRunTime6 = new long[15];
    [NonSerialized] public static float[] gRacRunLastHor = new float[15];
    [NonSerialized] public static float[] gRacRunLastVer = new float[15];
    [NonSerialized] public static float[] gRacRunLastSpeed = new float[15];
    [NonSerialized] public static int[] gRacRunFirst400Pos = new int[15];
    [NonSerialized] public static int[] gRacRunLast400Ver = new int[15];
    [NonSerialized] public static float[] gRacRunTempHor = new float[15];
    [NonSerialized] public static float[] gRacRunTempVer = new float[15];
    [NonSerialized] public static int[]   gRacRunTempResult  = new int[15];
    [NonSerialized] public static long[]  gRacRunTempDiffTime = new long[15];
    [NonSerialized] public static long[]  gRacRunTempActTime = new long[15];
    
    [NonSerialized] public static float[] gRacRunCurSpeed = new float[15];
    /// <summary>
    /// Starts at 10, while the other counters here start at 0.
    /// </summary>
    [NonSerialized] public static int     gRacRunCount = 10;
    [NonSerialized] public static int[]   gRacRunRemindCount = new int[15];
    [NonSerialized] public static int gTempMaxReduceSpeed;
    /// <summary>
    /// Speed, left and right each come as a triple of float arrays (value, Flag, Mod), with one
    /// entry per horse slot.
    /// </summary>
    [NonSerialized] public static float[] gRacRunRemindSpeed = new float[15];
    [NonSerialized] public static float[] gRacRunRemindSpeedFlag = new float[15];
    [NonSerialized] public static float[] gRacRunRemindSpeedMod = new float[15];
    
    [NonSerialized] public static float[] gRacRunRemindLeft = new float[15];
    [NonSerialized] public static float[] gRacRunRemindLeftFlag = new float[15];
    [NonSerialized] public static float[] gRacRunRemindLeftMod = new float[15];
    [NonSerialized] public static float[] gRacRunRemindRight = new float[15];
    [NonSerialized] public static float[] gRacRunRemindRightFlag = new float[15];
    [NonSerialized] public static float[] gRacRunRemindRightMod = new float[15];
    
    /// <summary>
    /// The three Next arrays pair with front, left and right by name and start at 0 for every slot.
    /// </summary>
    [NonSerialized] public static float[] gRacRunRemindFrontNext  = new float[15];
    [NonSerialized] public static float[] gRacRunRemindLeftNext   = new float[15];
    [NonSerialized] public static float[] gRacRunRemindRightNext  = new float[15];
    [NonSerialized] public static float[] gRacRunCurMaxSpeed  = new float[15];
    [NonSerialized] public static float[] gRacHORMaxPower  = new float[15];
    [NonSerialized] public static float[] gRacRunCurPower  = new float[15];
    [NonSerialized] public static int[]   gRacRunTopAddSpeed  = new int[15];
    [NonSerialized] public static float[] gRacRunTopPower  = new float[15];
    [NonSerialized] public static float[] gRacRunCurTopPower  = new float[15];
    
    [NonSerialized] public static int[]    gRacRunImageCount = new int[15];
    /// <summary>
    /// Image strings start as null for every slot, so readers must assign them before calling
    /// string methods on them.
    /// </summary>
    [NonSerialized] public static string[] gRacRunImageStr = new string[15];
    
    /// <summary>
    /// These separator strings are ordinary mutable static fields, not constants, so a change by
    /// any code affects every later reader. gEnc and gUTF8 use the same two characters in opposite
    /// order.
    /// </summary>
    [NonSerialized] public static string gSep = "~";
	[NonSerialized] public static string gInd = "|";
	[NonSerialized] public static string gEnc = "[{";
	[NonSerialized] public static string gUTF8 = "{[";
	/// <summary>
	/// Two string slots, both null until assigned.
	/// </summary>
	[NonSerialized] public static string[] gGDArr = new string[2];
	
    [NonSerialized] public static int[] gRacRunGateDelate = new int[15];
    [NonSerialized] public static int[] gRacRunStoreGateDelate = new int[15];
    [NonSerialized] public static int[] gRacRunLeftBoom  = new int[15];
    [NonSerialized] public static int[] gRacRunRightBoom = new int[15];
    [NonSerialized] public static int[] gRacRunWind = new int[15];
    [NonSerialized] public static long[] gRacRunWinDistance = new long[15];
    
    /// <summary>
    /// Tables of 12 and 18 strings, all null until filled. The per-horse action number arrays below
    /// are plain ints, and nothing here ties their values to these table lengths.
    /// </summary>
    [NonSerialized] public static string[] gRunHorseAction  = new string[12];
    [NonSerialized] public static string[] gRunJockeyAction = new string[18];
    [NonSerialized] public static int[] gRacRunHorseActionNo = new int[15];
    [NonSerialized] public static int[] gRacRunJockeyActionNo = new int[15];
    [NonSerialized] public static int[] gRacRunHorseLastActionNo = new int[15];
    [NonSerialized] public static int[] gRacRunJockeyLastActionNo = new int[15];
    
    /// <summary>
    /// One int per horse slot, starting at 0.
    /// </summary>
    [NonSerialized] public static int[]   gRacRunScratch   = new int[15];
    

	//** Static Var   Work with NPCControl Algorithm
	[NonSerialized] public static int gRacRunTheFastestHorseNo;
	/// <summary>
	/// Both speed limits are ints and start at 0, while the per-horse speed values above are
	/// floats.
	/// </summary>
	[NonSerialized] public static int gRacFastHorseMaxSpeed;
	[NonSerialized] public static int gRacSlowHorseMaxSpeed;
	[NonSerialized] public static bool gRacUseSuperComHorse;
	
	//[Val] 
	[NonSerialized] public static float[] gRacHorRunningMethodAdj1 = new float[15];
	[NonSerialized] public static float[] gRacHorRunningMethodAdj2 = new float[15];
	[NonSerialized] public static float[] gRacHorRunningMethodAdj3 = new float[15];
	[NonSerialized] public static float[] gRacHorRunningMethodLeftMove = new float[15];
	[NonSerialized] public static float[] gRacRunReduceTopPowerAdj = new float[15];
	[NonSerialized] public static float[] gRacRunReduceTopPowerCur = new float[15];
	[NonSerialized] public static float[] gRacRunAddCoverTopPowerCur = new float[15];
	[NonSerialized] public static float[] gRacHorRunningAdditionAdj = new float[15];
	[NonSerialized] public static float[] gRacHorSelectLR = new float[15];
	
	[NonSerialized] public static float[] gRacHorRunningMethodAdjHit = new float[15];
	
	//[Hv]
	[NonSerialized] public static string[] gRacHorTempClickRec = new string[15];
	[NonSerialized] public static string[] gRacHorTempLastClickLR = new string[15];
	
	/// <summary>
	/// Every slot starts false, so no horse counts as computer controlled until code sets its
	/// entry.
	/// </summary>
	[NonSerialized] public static bool[]   gRacComputerControl = new bool[15];
	/// <summary>
	/// User IDs are longs and start at 0 for every slot.
	/// </summary>
	[NonSerialized] public static long[]   gRacUserID = new long[15];
	[NonSerialized] public static string[] gRacUserJockeyName = new string[15];
	[NonSerialized] public static int[]    gRacUserLeftImageCount     = new int[15];
	[NonSerialized] public static string[] gRacUserAction     = new string[15];
	[NonSerialized] public static string[] gRacUserActionPrev = new string[15];
	[NonSerialized] public static string[] gRacUserActionClick = new string[15];
	[NonSerialized] public static int[]    gRacComputerDefaultHitLR = new int[15];  //* for get random Left/Right value
	[NonSerialized] public static int[]    gRacUserActionLRClick = new int[15];
	[NonSerialized] public static float[]  gRacUserActionClickFlag = new float[15];
	[NonSerialized] public static int[]    gRacUserActionStopLR = new int[15];
	[NonSerialized] public static int[] gRacUserImagePrev   = new int[15];
	[NonSerialized] public static int[] gRacUserImageNext   = new int[15];
    /// <summary>
    /// Starts false for every slot.
    /// </summary>
    [NonSerialized] public static bool[] gHorseAnimationFirstTime = new bool[15];
    
	//[Val]
	[NonSerialized] public static int[] gRacHORRunningMethod = new int[15];
	[NonSerialized] public static string[] gRacHORBRunningMethod = new string[15];
	[NonSerialized] public static int[] gRacHORRMPos = new int[15];
	[NonSerialized] public static float[] gRacHORDistance = new float[15];
	
	[NonSerialized] public static int[] gRacHORMinDistance = new int[15];
	[NonSerialized] public static int[] gRacHORMaxDistance = new int[15];
	[NonSerialized] public static int[] gRacHORGreen = new int[15];
	[NonSerialized] public static int[] gRacHORDirt = new int[15];
	[NonSerialized] public static int[] gRacHORRain = new int[15];
	[NonSerialized] public static int[] gRacHORHR = new int[15];
	[NonSerialized] public static int[] gRacHORHA = new int[15];
	[NonSerialized] public static int[] gRacHORHB = new int[15];
	[NonSerialized] public static int[] gRacHORHC = new int[15];
	[NonSerialized] public static int[] gRacHORHD = new int[15];
	[NonSerialized] public static int[] gRacHORHair = new int[15];
	[NonSerialized] public static int[] gRacHORAction = new int[15];
	
	/// <summary>
	/// Each B array sits beside a plain array of the same name (max speed, top power), as two
	/// separate int arrays of 15.
	/// </summary>
	[NonSerialized] public static int[] gRacHORMaxSpeed = new int[15];
	[NonSerialized] public static int[] gRacHORBMaxSpeed = new int[15];
	[NonSerialized] public static int[] gRacHORTopPower = new int[15];
	[NonSerialized] public static int[] gRacHORBTopPower = new int[15];
	[NonSerialized] public static int[] gRacHORStarting = new int[15];
	[NonSerialized] public static int[] gRacHORControl = new int[15];
	[NonSerialized] public static int[] gRacHORTurnRound = new int[15];
	[NonSerialized] public static int[] gRacHORBoomLR = new int[15];
	[NonSerialized] public static int[] gRacHORAcceptHit = new int[15];
	
	/// <summary>
	/// Only 5 entries, unlike the per-horse arrays of 15.
	/// </summary>
	[NonSerialized] public static int[] gHorPos = new int[5];
	
	
    /// <summary>
    /// The camera reference is null until assigned, and the three Vector3 fields start at
    /// Vector3.zero.
    /// </summary>
    [NonSerialized] public static Camera gMainCamera;
    [NonSerialized] public static Vector3 gMainCamPos;
    [NonSerialized] public static Vector3 gMainCamRot;
    [NonSerialized] public static Vector3 gMainCamLookAt;
    
    [NonSerialized] public static bool gMainViewOpen;
    [NonSerialized] public static int gRecActionTime;
    [NonSerialized] public static int lTempVolume;
    [NonSerialized] public static int lTempPen;
    
    [NonSerialized] public static int lRegNo;
    [NonSerialized] public static int lHORNo;
    [NonSerialized] public static int gScreenShowPrev;
    [NonSerialized] public static int gScreenShow;
    /// <summary>
    /// Both floats start at 0 until other code assigns them.
    /// </summary>
    [NonSerialized] public static float gTimeElapsed;
    [NonSerialized] public static float gFPS;
    
    /// <summary>
    /// Stored as a long and starts at 0.
    /// </summary>
    [NonSerialized] public static long gCredits;
    
    /// <summary>
    /// The wait counters are floats, and gFinishWait3 starts false.
    /// </summary>
    [NonSerialized] public static float gFinishWait18Count;
    [NonSerialized] public static bool  gFinishWait3;
    [NonSerialized] public static float gFinishWait3Count;
    [NonSerialized] public static int gViewerMode;
    [NonSerialized] public static bool gFirstLoad;
    /// <summary>
    /// Null until assigned.
    /// </summary>
    [NonSerialized] public static string gRacStartTime;
    
    /// <summary>
    /// Three pairs of the same shape follow, each a returned horse number and a count: CRH for
    /// right, CLH for left and CFH for front. All start at 0.
    /// </summary>
    [NonSerialized] public static int gCRHRetHorseNo;
	[NonSerialized] public static int gCRHNoofRightHorse;
	
	[NonSerialized] public static int gCLHRetHorseNo;
	[NonSerialized] public static int gCLHNoofLeftHorse;
	
	[NonSerialized] public static int gCFHRetHorseNo;
	[NonSerialized] public static int gCFHNoofFrontHorse;
	
	//** Static Var for FinishView
	[NonSerialized] public static bool gGateOpen;
	[NonSerialized] public static float gPacingRatio;
	
	
	//****** Function *******//
	
    public virtual void  Main () {
		
    }
	
}
