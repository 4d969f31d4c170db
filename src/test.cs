/*
 * Runs a scripted race in Unity. Start sets gRacDistance to 2200 and twelve horses, builds the
 * course tables in RunV through PrepareDistance, and turns one scene horse model into twelve.
 * After a gate countdown, each Update moves every horse by one shared hor distance and gives each
 * horse a fixed ver offset. CalHVActualHorPosition turns hor and ver into a track position and
 * heading: it interpolates along straights, follows circle arcs on rounds, and takes height from
 * CalHVActualUpDown. getHVViewerCam then follows the leading or chosen horse, picks a staged
 * camera setup from its hor, and eases toward it with CalFlagBySecond and CalNewCur.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// The component keeps per-horse pose and tilt state in arrays indexed by horse number from 1. It
/// also keeps camera state that carries over between frames, so the order of calls inside Update
/// matters.
/// </summary>
[Serializable]
public class test : MonoBehaviour
{
    public float lAngle;

    public float lPartAngle;

    /// <summary>
    /// Shared hor distance that Update copies into gRacRunHor for all twelve horses. It stays 0
    /// while the gate countdown runs and then grows by 1500 per second.
    /// </summary>
    public float lHor;

    public float lVer;

    /// <summary>
    /// Milliseconds left before the horses start moving. Update subtracts gTimeElapsed each frame,
    /// so the constructor's 5000 gives a five-second hold.
    /// </summary>
    public float lWaitOpenGate;

    /// <summary>
    /// Per-horse position in course units, written by CalHVActualHorPosition. Update divides x and
    /// z by 100 to place the model.
    /// </summary>
    public Vector3[] lHorsePos;

    /// <summary>
    /// Per-horse rotation in degrees. y is the track heading plus the lHorseLRRotY offset, and z is
    /// the lean plus the lHorseLRBoomZ swing. x is never written in this class.
    /// </summary>
    public Vector3[] lHorseRot;

    /// <summary>
    /// Copy of lHorseRot taken before the current call adds its roll and extra yaw, so its z is the
    /// value left by the previous call.
    /// </summary>
    public Vector3[] lHorseCamRot;

    /// <summary>
    /// Yaw offset per horse. It moves at 20 degrees per second within -2 to 2 while the horse's ver
    /// changes, and eases back to 0 while only hor changes.
    /// </summary>
    public float[] lHorseLRRotY;

    /// <summary>
    /// Lean per horse. It ramps toward 4 or toward 0 at 10 per second depending on lLRStatus, and
    /// is reset to 0 for any other status.
    /// </summary>
    public float[] lHorseLRRotZ;

    /// <summary>
    /// Swing phase per horse: 0 while lHorseLRBoomZ moves away from 0, and 1 while it returns. Each
    /// phase flip uses up one count of gRacRunLeftBoom or gRacRunRightBoom.
    /// </summary>
    public float[] lHorseLRBoomMoveZ;

    /// <summary>
    /// Swing amount per horse: 0 to 1 for a left swing and -1 to 0 for a right swing. It is added
    /// to the lean in lHorseRot z.
    /// </summary>
    public float[] lHorseLRBoomZ;

    /// <summary>
    /// Camera values come in threes. The plain field is the target of the current stage, the Cur
    /// field is what the camera uses now, and the Flag field is the per-second rate that moves Cur
    /// to the target. This trio shifts only the look-at point, on top of lCCCurAdj.
    /// </summary>
    public Vector3 lCCLookAtAdj;

    public Vector3 lCCLookAtCurAdj;

    public Vector3 lCCLookAtFlagAdj;

    /// <summary>
    /// Set once the stop view has saved the rendered camera pose, so that save happens only on the
    /// first frame past the finish. Stage 144 clears it again.
    /// </summary>
    public bool lTerminationPos;

    public float lCCTempHor;

    public float lCCTempVer;

    /// <summary>
    /// True while the followed horse is past the finish. The camera then stays on lCCOldPos and
    /// lCCOldLookAt instead of tracking.
    /// </summary>
    public bool lCCCamStop;

    /// <summary>
    /// True while a distance-specific opening view applies. It keeps the general stage chain in
    /// getHVViewerCam from running.
    /// </summary>
    public bool lCCSpecialCam;

    /// <summary>
    /// Horse the camera follows: the one with the largest gRacRunHor, or lRunViewerFocusHorse when
    /// that is not 0.
    /// </summary>
    public int lCCHorSortNo;

    /// <summary>
    /// Fixed point the camera backs away from. The camera sits on the line from here to the look-at
    /// point, lCCCurDistance short of the look-at point.
    /// </summary>
    public Vector3 lCCCamPosVector;

    /// <summary>
    /// Camera and look-at points from the last tracking frame, without offsets, in course units. On
    /// the first stop frame they are replaced by the rendered pose times 100.
    /// </summary>
    public Vector3 lCCOldPos;

    public Vector3 lCCOldLookAt;

    public Vector3 lCCNewPos;

    /// <summary>
    /// Look-at point, filled by CalHVActualHorPosition when it is called with lCalPosOnly true.
    /// </summary>
    public Vector3 lCCNewLookAt;

    /// <summary>
    /// Smoothed ver for the look-at point. It is 0 until the followed horse passes
    /// gRunHVPartDistance[14], then moves toward that horse's ver at 200 per second, capped at
    /// 1000.
    /// </summary>
    public float lCCHorVer;

    /// <summary>
    /// Status the current Flag rates were computed for. When lCCStatus differs, every rate is
    /// recomputed from the current values.
    /// </summary>
    public int lCCOldStatus;

    public int lCCStatus;

    /// <summary>
    /// Seconds a stage change takes. A value of 0 makes CalNewCur jump straight to the targets.
    /// </summary>
    public float lCCSecond;

    /// <summary>
    /// Target distance from the look-at point back toward lCCCamPosVector. lCCCurDistance eases
    /// toward it at lCCFlagDistance per second.
    /// </summary>
    public float lCCDistance;

    public float lCCCurDistance;

    public float lCCFlagDistance;

    public Vector3 lCCAdj;

    public Vector3 lCCCurAdj;

    public Vector3 lCCFlagAdj;

    /// <summary>
    /// Target frustum value. The camera's fieldOfView gets half of the current value.
    /// </summary>
    public float lCCViewFrustum;

    public float lCCCurViewFrustum;

    public float lCCFlagViewFrustum;

    public float lLast400CamMove;

    public int lControlHorseCamNo;

    /// <summary>
    /// Horse number the camera should follow; 0 means follow whichever horse leads in gRacRunHor.
    /// </summary>
    public int lRunViewerFocusHorse;

    public float lVerAdjust;

    public float lCurAdjust;

    public float lCurAdjustFlag;

    /// <summary>
    /// Model instances indexed by horse number 1 to 12, with slot 0 left empty. The array is
    /// static, so all instances of this component share it, and it is excluded from serialization.
    /// </summary>
    [NonSerialized]
    public static GameObject[] lHorseObject;

    /// <summary>
    /// Sets the five-second gate hold and sizes the per-horse arrays at 15 slots, which covers
    /// horse numbers up to 14 with slot 0 unused.
    /// </summary>
    public test()
    {
        lWaitOpenGate = 5000f;
        lHorsePos = new Vector3[15];
        lHorseRot = new Vector3[15];
        lHorseCamRot = new Vector3[15];
        lHorseLRRotY = new float[15];
        lHorseLRRotZ = new float[15];
        lHorseLRBoomMoveZ = new float[15];
        lHorseLRBoomZ = new float[15];
    }
    /// <summary>
    /// Allocates the shared model array with 13 slots, so Start and Update can index horses 1 to
    /// 12.
    /// </summary>
    static test()
    {
        lHorseObject = new GameObject[13];
    }

    /// <summary>
    /// Sets the race in RunV, builds the course tables, and turns the single scene model into
    /// twelve named horses. gNoofRacingHorse must stay at 12 or below, because lHorseObject has
    /// only 13 slots.
    /// </summary>
    public virtual void Start()
    {
        // These values must be set before PrepareDistance, which places every part boundary from
        // gRacDistance.
        RunV.gRacDistance = 2200;
        RunV.gRacLand = 2;
        RunV.gNoofRacingHorse = 12;
        PrepareDistance();
        var lHorse = default(int);
        lHorse = 1;
        // Gives every racing horse the same gRacHORHR and gRacHORHair values; horse numbers start
        // at 1.
        for (; lHorse <= RunV.gNoofRacingHorse; lHorse++)
        {
            RunV.gRacHORHR[lHorse] = 1;
            RunV.gRacHORHair[lHorse] = 3;
        }
        // GameObject.Find returns null when no active object has this name, and the next line
        // would then throw, so the scene must contain Horse_Model.
        lHorseObject[1] = GameObject.Find("Horse_Model");
        lHorseObject[1].transform.position = new Vector3(0, 0, 0 - 30);
        lHorseObject[1].transform.rotation = Quaternion.identity;
        // Turns the model 90 degrees about y from identity. The local lAngle shadows the field of
        // the same name. Update replaces this rotation on its first frame.
        var lAngle = lHorseObject[1].transform.eulerAngles.y + 90;
        var lPos = lHorseObject[1].transform.eulerAngles;
        lPos.y = lAngle;
        lHorseObject[1].transform.eulerAngles = lPos;
        // After the rename, the clones below are named Horse_Model2 to Horse_Model12, giving one
        // number sequence.
        lHorseObject[1].name = "Horse_Model1";
        lHorse = 2;
        for (; lHorse <= RunV.gNoofRacingHorse; lHorse++)
        {
            // Each clone copies horse 1, which is already renamed and turned. The same position
            // and 90-degree turn are then applied explicitly.
            lHorseObject[lHorse] = (GameObject)Instantiate(lHorseObject[1],
                lHorseObject[1].transform.position, Quaternion.identity);
            lHorseObject[lHorse].transform.position = new Vector3(0, 0, 0 - 30);
            lHorseObject[lHorse].transform.rotation = Quaternion.identity;
            var lNewAngle = lHorseObject[lHorse].transform.eulerAngles.y + 90;
            var lNewRot = lHorseObject[lHorse].transform.eulerAngles;
            lNewRot.y = lNewAngle;
            lHorseObject[lHorse].transform.eulerAngles = lNewRot;
            lHorseObject[lHorse].name = RuntimeServices.op_Addition("Horse_Model", lHorse.ToString());
        }
    }

    /// <summary>
    /// Turns a hor distance along the course and a ver offset across it into a position and
    /// heading, then updates the horse's lean, swing and yaw state. lCamOnly takes hor from
    /// lHorseHor; lCalPosOnly takes hor and ver from lPosHor and lPosVer and writes only
    /// lCCNewLookAt. Otherwise the horse's gRacRun values are read, and unless lCalPosOnly is set,
    /// the result goes to lHorsePos and lHorseRot of lHorse. PrepareHVDistance must have run first.
    /// </summary>
    public virtual void CalHVActualHorPosition(int lHorse, bool lCamOnly, float lHorseHor, float lHorseVer,
        bool lCalPosOnly, float lPosHor, float lPosVer)
    {
        float lRatio;
        lRatio = default(float);
        Vector3 lPos;
        lPos = default(Vector3);
        Vector3 lRot;
        lRot = default(Vector3);
        var lLRStatus = default(int);
        float lActualHor;
        lActualHor = default(float);
        float lActualVer;
        lActualVer = default(float);
        int lCount;
        lCount = default(int);
        float lCurAngle;
        lCurAngle = default(float);
        var lAddAngle = default(float);
        var lStraightA = false;
        float lStraightAStart;
        lStraightAStart = default(float);
        var lStraightB = false;
        float lStraightBStart;
        lStraightBStart = default(float);
        var lStraightC = false;
        float lStraightCStart;
        lStraightCStart = default(float);
        var lRoundA = false;
        float lRoundAStart;
        lRoundAStart = default(float);
        var lRoundB = false;
        float lRoundBStart;
        lRoundBStart = default(float);
        var lStraightD = false;
        float lStraightDStart;
        lStraightDStart = default(float);
        var lRoundC = false;
        float lRoundCStart;
        lRoundCStart = default(float);
        var lRoundF = false;
        float lRoundFStart;
        lRoundFStart = default(float);
        var lRoundD = false;
        float lRoundDStart;
        lRoundDStart = default(float);
        var lRoundE = false;
        float lRoundEStart;
        lRoundEStart = default(float);
        lLRStatus = 0;
        if (lCamOnly)
        {
            // Camera-only mode takes hor from the argument but still reads ver from RunV.
            lActualHor = lHorseHor;
            if (lHorse == 0)
            {
                // With lHorse 0, ver comes from the first horse whose gRacRunStandNo is 7; if none
                // matches, ver stays 0.
                lCount = 1;
                for (; lCount <= RunV.gNoofRacingHorse; lCount++)
                    if (RunV.gRacRunStandNo[lCount] == 7)
                    {
                        lActualVer = (float)RunV.gRacRunVer[lCount];
                        break;
                    }
            }
            else
                lActualVer = (float)RunV.gRacRunVer[lHorse];
        }
        else if (lCalPosOnly)
        {
            lActualHor = lPosHor;
            lActualVer = lPosVer;
        }
        else
        {
            // Until the last 10 of the race distance (219000 for a 2200 race), hor is pulled back
            // by 215. From there on, gRacRunActualHor is used as it is.
            if (!(RunV.gRacRunHor[lHorse] >= (RunV.gRacDistance - 10) * 100))
                lActualHor = (float)(RunV.gRacRunHor[lHorse] - 215f);
            else
                lActualHor = RunV.gRacRunActualHor[lHorse];
            lActualVer = (float)RunV.gRacRunVer[lHorse];
        }
        // Past the finish, the after-finish boundaries are checked from the highest down, so the
        // first one hor exceeds picks the part and its start. Example: a hor above
        // gRunHVAfterPartDistance[1] but not above [2] lands in RoundA, starting at [1].
        if (!(lActualHor <= RunV.gRacDistance * 100))
        {
            if (!(lActualHor <= RunV.gRunHVAfterPartDistance[7]))
            {
                lStraightD = true;
                lStraightDStart = RunV.gRunHVAfterPartDistance[7];
            }
            else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[6]))
            {
                lRoundE = true;
                lRoundEStart = RunV.gRunHVAfterPartDistance[6];
            }
            else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[5]))
            {
                lRoundD = true;
                lRoundDStart = RunV.gRunHVAfterPartDistance[5];
            }
            else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[4]))
            {
                lStraightC = true;
                lStraightCStart = RunV.gRunHVAfterPartDistance[4];
            }
            else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[3]))
            {
                lRoundC = true;
                lRoundCStart = RunV.gRunHVAfterPartDistance[3];
            }
            else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[2]))
            {
                lRoundB = true;
                lRoundBStart = RunV.gRunHVAfterPartDistance[2];
            }
            else if (!(lActualHor <= RunV.gRunHVAfterPartDistance[1]))
            {
                lRoundA = true;
                lRoundAStart = RunV.gRunHVAfterPartDistance[1];
            }
            else if (!(lActualHor <= RunV.gRacDistance * 100))
            {
                // Inside this branch hor is already above the finish, so anything not past
                // gRunHVAfterPartDistance[1] runs on StraightB, starting from the finish.
                lStraightB = true;
                lStraightBStart = RunV.gRacDistance * 100;
            }
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[14]) && !(lActualHor > RunV.gRacDistance * 100))
        {
            // Up to the finish, each check covers one part with both ends included, tried from the
            // last part backward. A hor exactly on a boundary goes to the later part. A hor below
            // gRunHVPartDistance[1] matches nothing and leaves position and heading at zero.
            lStraightA = true;
            lStraightAStart = RunV.gRunHVPartDistance[14];
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[13]) && !(lActualHor > RunV.gRunHVPartDistance[14]))
        {
            lRoundF = true;
            lRoundFStart = RunV.gRunHVPartDistance[13];
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[12]) && !(lActualHor > RunV.gRunHVPartDistance[13]))
        {
            lStraightD = true;
            lStraightDStart = RunV.gRunHVPartDistance[12];
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[11]) && !(lActualHor > RunV.gRunHVPartDistance[12]))
        {
            // For a 1000 race this stretch is one line from gRunHV1000Start to the end of RoundE,
            // with the StraightD heading. The ratio hor / gRunHVPartDistance[12] runs from 0 at
            // hor 0 to 1 at that boundary, and the next range uses the same formula.
            if (RunV.gRacDistance == 1000)
            {
                lRatio = lActualHor / RunV.gRunHVPartDistance[12];
                lPos = Vector3.Lerp(RunV.gRunHV1000Start, RunV.gRunHVRoundE_End, lRatio);
                lRot.y = RunV.gRunHVStraightD_Angle;
            }
            else
            {
                lRoundE = true;
                lRoundEStart = RunV.gRunHVPartDistance[11];
            }
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[10]) && !(lActualHor > RunV.gRunHVPartDistance[11]))
        {
            if (RunV.gRacDistance == 1000)
            {
                lRatio = lActualHor / RunV.gRunHVPartDistance[12];
                lPos = Vector3.Lerp(RunV.gRunHV1000Start, RunV.gRunHVRoundE_End, lRatio);
                lRot.y = RunV.gRunHVStraightD_Angle;
            }
            else
            {
                lRoundD = true;
                lRoundDStart = RunV.gRunHVPartDistance[10];
            }
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[9]) && !(lActualHor > RunV.gRunHVPartDistance[10]))
        {
            lStraightC = true;
            lStraightCStart = RunV.gRunHVPartDistance[9];
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[8]) && !(lActualHor > RunV.gRunHVPartDistance[9]))
        {
            // Same pattern for a 1200 race: one line ending at the end of RoundC at
            // gRunHVPartDistance[9]. Other distances use RoundC here.
            if (RunV.gRacDistance == 1200)
            {
                lRatio = lActualHor / RunV.gRunHVPartDistance[9];
                lPos = Vector3.Lerp(RunV.gRunHV1200Start, RunV.gRunHVRoundC_End, lRatio);
                lRot.y = RunV.gRunHVStraightC_Angle;
            }
            else
            {
                lRoundC = true;
                lRoundCStart = RunV.gRunHVPartDistance[8];
            }
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[7]) && !(lActualHor > RunV.gRunHVPartDistance[8]))
        {
            lRoundB = true;
            lRoundBStart = RunV.gRunHVPartDistance[7];
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[6]) && !(lActualHor > RunV.gRunHVPartDistance[7]))
        {
            lRoundA = true;
            lRoundAStart = RunV.gRunHVPartDistance[6];
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[5]) && !(lActualHor > RunV.gRunHVPartDistance[6]))
        {
            lStraightB = true;
            lStraightBStart = RunV.gRunHVPartDistance[5];
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[4]) && !(lActualHor > RunV.gRunHVPartDistance[5]))
        {
            lStraightA = true;
            lStraightAStart = RunV.gRunHVPartDistance[4];
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[3]) && !(lActualHor > RunV.gRunHVPartDistance[4]))
        {
            // Same pattern for an 1800 race: one line ending at the end of RoundF, with the
            // StraightA heading.
            if (RunV.gRacDistance == 1800)
            {
                lRatio = lActualHor / RunV.gRunHVPartDistance[4];
                lPos = Vector3.Lerp(RunV.gRunHV1800Start, RunV.gRunHVRoundF_End, lRatio);
                lRot.y = RunV.gRunHVStraightA_Angle;
            }
            else
            {
                lRoundF = true;
                lRoundFStart = RunV.gRunHVPartDistance[3];
            }
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[2]) && !(lActualHor > RunV.gRunHVPartDistance[3]))
        {
            lStraightD = true;
            lStraightDStart = RunV.gRunHVPartDistance[2];
        }
        else if (!(lActualHor < RunV.gRunHVPartDistance[1]) && !(lActualHor > RunV.gRunHVPartDistance[2]))
        {
            // The earliest part is one line from gRunHV2400Start to the end of RoundE, with ratio
            // hor / gRunHVPartDistance[2]. Vector3.Lerp clamps the ratio to 0..1, so a negative
            // hor holds at the start point.
            lRatio = lActualHor / RunV.gRunHVPartDistance[2];
            lPos = Vector3.Lerp(RunV.gRunHV2400Start, RunV.gRunHVRoundE_End, lRatio);
            lRot.y = RunV.gRunHVStraightD_Angle;
        }
        // Straights interpolate between two fixed points by the share of the part covered.
        // Example: 3000 into a 10000-long straight gives 0.3. Because Vector3.Lerp clamps that
        // share, StraightD after the finish holds at the start of RoundF once hor runs past its
        // length.
        if (lStraightA)
        {
            lRatio = (lActualHor - lStraightAStart) / RunV.gRunHVStraightA_Length;
            lPos = Vector3.Lerp(RunV.gRunHVRoundF_End, RunV.gRunHVDist, lRatio);
            lRot.y = RunV.gRunHVStraightA_Angle;
        }
        else if (lStraightB)
        {
            lRatio = (lActualHor - lStraightBStart) / RunV.gRunHVStraightB_Length;
            lPos = Vector3.Lerp(RunV.gRunHVDist, RunV.gRunHVRoundA_Start, lRatio);
            lRot.y = RunV.gRunHVStraightB_Angle;
        }
        else if (lStraightC)
        {
            lRatio = (lActualHor - lStraightCStart) / RunV.gRunHVStraightC_Length;
            lPos = Vector3.Lerp(RunV.gRunHVRoundC_End, RunV.gRunHVRoundD_Start, lRatio);
            lRot.y = RunV.gRunHVStraightC_Angle;
        }
        else if (lStraightD)
        {
            lRatio = (lActualHor - lStraightDStart) / RunV.gRunHVStraightD_Length;
            lPos = Vector3.Lerp(RunV.gRunHVRoundE_End, RunV.gRunHVRoundF_Start, lRatio);
            lRot.y = RunV.gRunHVStraightD_Angle;
        }
        else if (lRoundA)
        {
            // Rounds are circular arcs. The share covered times the sweep (28 degrees here) is
            // added to the start angle, and the point is the origin minus the radius times the
            // sine and cosine of that angle plus 90, converted by (angle / 180) * gPI. Example:
            // halfway through RoundA, lAddAngle is 14 and lCurAngle 175, so 265 degrees is used.
            lAddAngle = ((lActualHor - lRoundAStart) / RunV.gRunHVRoundA_Length) * 28;
            lCurAngle = 161 + lAddAngle;
            lPos.x = RunV.gRunHVRoundA_Origin.x -
                  (RunV.gRunHVRoundA_Radius * Mathf.Sin(((lCurAngle + 90) / 180f) * RunV.gPI));
            lPos.z = RunV.gRunHVRoundA_Origin.z -
                  (RunV.gRunHVRoundA_Radius * Mathf.Cos(((lCurAngle + 90) / 180f) * RunV.gPI));
            // The heading begins close to the arc's start angle and turns by the same lAddAngle,
            // so it follows the curve.
            lRot.y = 160.852f + lAddAngle;
        }
        else if (lRoundB)
        {
            lAddAngle = ((lActualHor - lRoundBStart) / RunV.gRunHVRoundB_Length) * 47;
            lCurAngle = 187 + lAddAngle;
            lPos.x = RunV.gRunHVRoundB_Origin.x -
                  (RunV.gRunHVRoundB_Radius * Mathf.Sin(((lCurAngle + 90) / 180f) * RunV.gPI));
            lPos.z = RunV.gRunHVRoundB_Origin.z -
                  (RunV.gRunHVRoundB_Radius * Mathf.Cos(((lCurAngle + 90) / 180f) * RunV.gPI));
            lRot.y = 188.852f + lAddAngle;
        }
        else if (lRoundC)
        {
            lAddAngle = ((lActualHor - lRoundCStart) / RunV.gRunHVRoundC_Length) * 56;
            lCurAngle = 236 + lAddAngle;
            lPos.x = RunV.gRunHVRoundC_Origin.x -
                  (RunV.gRunHVRoundC_Radius * Mathf.Sin(((lCurAngle + 90) / 180f) * RunV.gPI));
            lPos.z = RunV.gRunHVRoundC_Origin.z -
                  (RunV.gRunHVRoundC_Radius * Mathf.Cos(((lCurAngle + 90) / 180f) * RunV.gPI));
            lRot.y = 235.852f + lAddAngle;
        }
        else if (lRoundD)
        {
            lAddAngle = ((lActualHor - lRoundDStart) / RunV.gRunHVRoundD_Length) * 26;
            lCurAngle = 292 + lAddAngle;
            lPos.x = RunV.gRunHVRoundD_Origin.x -
                  (RunV.gRunHVRoundD_Radius * Mathf.Sin(((lCurAngle + 90) / 180f) * RunV.gPI));
            lPos.z = RunV.gRunHVRoundD_Origin.z -
                  (RunV.gRunHVRoundD_Radius * Mathf.Cos(((lCurAngle + 90) / 180f) * RunV.gPI));
            lRot.y = 293.834f + lAddAngle;
        }
        else if (lRoundE)
        {
            lAddAngle = ((lActualHor - lRoundEStart) / RunV.gRunHVRoundE_Length) * 39;
            lCurAngle = 321 + lAddAngle;
            lPos.x = RunV.gRunHVRoundE_Origin.x -
                  (RunV.gRunHVRoundE_Radius * Mathf.Sin(((lCurAngle + 90) / 180f) * RunV.gPI));
            lPos.z = RunV.gRunHVRoundE_Origin.z -
                  (RunV.gRunHVRoundE_Radius * Mathf.Cos(((lCurAngle + 90) / 180f) * RunV.gPI));
            lRot.y = 319.834f + lAddAngle;
        }
        else if (lRoundF)
        {
            // RoundF sweeps 160 degrees from a start angle of 2. Its heading starts from the
            // StraightD heading rather than from a fixed number.
            lAddAngle = ((lActualHor - lRoundFStart) / RunV.gRunHVRoundF_Length) * 160;
            lCurAngle = 2 + lAddAngle;
            lPos.x = RunV.gRunHVRoundF_Origin.x -
                  (RunV.gRunHVRoundF_Radius * Mathf.Sin(((lCurAngle + 90) / 180f) * RunV.gPI));
            lPos.z = RunV.gRunHVRoundF_Origin.z -
                  (RunV.gRunHVRoundF_Radius * Mathf.Cos(((lCurAngle + 90) / 180f) * RunV.gPI));
            lRot.y = RunV.gRunHVStraightD_Angle + lAddAngle;
        }
        // Height depends only on hor, through the up-down tables, and not on ver.
        lPos.y = CalHVActualUpDown(lActualHor);
        // A positive ver moves the point sideways by ver units, along the heading turned 90
        // degrees; ver of 0 or below stays on the base line. Example: Update gives horse 12 a ver
        // of 880, which becomes 8.8 scene units from horse 1 after the divide by 100.
        if (!(lActualVer <= 0))
        {
            lPos.x = lPos.x - (lActualVer * Mathf.Sin(((lRot.y + 90) / 180f) * RunV.gPI));
            lPos.z = lPos.z - (lActualVer * Mathf.Cos(((lRot.y + 90) / 180f) * RunV.gPI));
        }
        // Look-at mode fills only lCCNewLookAt. The steps after this block still run and update
        // lHorse's lean, swing and yaw state.
        if (lCalPosOnly)
        {
            lCCNewLookAt.x = lPos.x;
            lCCNewLookAt.y = lPos.y;
            lCCNewLookAt.z = lPos.z;
        }
        else
        {
            lHorsePos[lHorse].x = lPos.x;
            lHorsePos[lHorse].y = lPos.y;
            lHorsePos[lHorse].z = lPos.z;
            lHorseRot[lHorse].y = lRot.y;
            lHorseCamRot[lHorse].x = lHorseRot[lHorse].x;
            lHorseCamRot[lHorse].y = lHorseRot[lHorse].y;
            lHorseCamRot[lHorse].z = lHorseRot[lHorse].z;
        }
        // Lean ramps at 10 per second with gTimeElapsed in milliseconds. Status 1 climbs to at
        // most 4, and status 2 falls to at least 0. Example: a 20 ms frame changes it by 0.2.
        if (lLRStatus == 1)
        {
            if (!(lHorseLRRotZ[lHorse] >= 4))
            {
                lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse] + (10 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRRotZ[lHorse] <= 4))
                    lHorseLRRotZ[lHorse] = 4;
            }
        }
        else if (lLRStatus == 2)
        {
            if (!(lHorseLRRotZ[lHorse] <= 0))
            {
                lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse] - (10 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRRotZ[lHorse] >= 0))
                    lHorseLRRotZ[lHorse] = 0;
            }
        }
        else
            lHorseLRRotZ[lHorse] = 0;
        // Left swings take priority over right ones. Each count is a half swing at 40 per second:
        // going out to 1 flips the phase and uses a count, and coming back to 0 uses another. A
        // count of 2 therefore gives one full out-and-back. Example: at 16 ms per frame the step
        // is 0.64, so the swing reaches 1 on the second frame.
        if (RunV.gRacRunLeftBoom[lHorse] > 0)
        {
            if (lHorseLRBoomMoveZ[lHorse] == 0)
            {
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] + (40 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRBoomZ[lHorse] <= 1))
                {
                    lHorseLRBoomZ[lHorse] = 1;
                    lHorseLRBoomMoveZ[lHorse] = 1;
                    RunV.gRacRunLeftBoom[lHorse] = RunV.gRacRunLeftBoom[lHorse] - 1;
                }
            }
            else if (lHorseLRBoomMoveZ[lHorse] == 1)
            {
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] - (40 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRBoomZ[lHorse] >= 0))
                {
                    lHorseLRBoomZ[lHorse] = 0;
                    lHorseLRBoomMoveZ[lHorse] = 0;
                    RunV.gRacRunLeftBoom[lHorse] = RunV.gRacRunLeftBoom[lHorse] - 1;
                }
            }
        }
        else if (RunV.gRacRunRightBoom[lHorse] > 0)
        {
            if (lHorseLRBoomMoveZ[lHorse] == 0)
            {
                // Right swings mirror the left ones toward -1, with the same phase flips and count
                // use.
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] - (40 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRBoomZ[lHorse] >= -1))
                {
                    lHorseLRBoomZ[lHorse] = -1;
                    lHorseLRBoomMoveZ[lHorse] = 1;
                    RunV.gRacRunRightBoom[lHorse] = RunV.gRacRunRightBoom[lHorse] - 1;
                }
            }
            else if (lHorseLRBoomMoveZ[lHorse] == 1)
            {
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] + (40 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRBoomZ[lHorse] <= 0))
                {
                    lHorseLRBoomZ[lHorse] = 0;
                    lHorseLRBoomMoveZ[lHorse] = 0;
                    RunV.gRacRunRightBoom[lHorse] = RunV.gRacRunRightBoom[lHorse] - 1;
                }
            }
        }
        else
            lHorseLRBoomZ[lHorse] = 0;
        // Roll is lean plus swing, so it ranges from -1 to 5.
        lHorseRot[lHorse].z = lHorseLRRotZ[lHorse] + lHorseLRBoomZ[lHorse];
        // A drop in ver since the last call turns the yaw offset up to at most 2, and a rise turns
        // it down to at least -2, both at 20 per second. gRacRunTempVer then takes the new ver, so
        // each change is counted once.
        if (!(RunV.gRacRunTempVer[lHorse] <= RunV.gRacRunVer[lHorse]))
        {
            lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] + (20 * RunV.gTimeElapsed * 0.001f);
            if (!(lHorseLRRotY[lHorse] <= 2))
                lHorseLRRotY[lHorse] = 2;
            RunV.gRacRunTempVer[lHorse] = (float)RunV.gRacRunVer[lHorse];
        }
        else if (!(RunV.gRacRunTempVer[lHorse] >= RunV.gRacRunVer[lHorse]))
        {
            lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] - (20 * RunV.gTimeElapsed * 0.001f);
            if (!(lHorseLRRotY[lHorse] >= -2))
                lHorseLRRotY[lHorse] = -2;
            RunV.gRacRunTempVer[lHorse] = (float)RunV.gRacRunVer[lHorse];
        }
        else if (RunV.gRacRunTempHor[lHorse] != RunV.gRacRunHor[lHorse])
        {
            // With ver unchanged but hor moving, the offset eases back toward 0 from either side
            // at the same rate. If neither ver nor hor changed, the offset is left as it is.
            if (!(lHorseLRRotY[lHorse] <= 0))
            {
                lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] - (20 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRRotY[lHorse] >= 0))
                    lHorseLRRotY[lHorse] = 0;
            }
            else if (!(lHorseLRRotY[lHorse] >= 0))
            {
                lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] + (20 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRRotY[lHorse] <= 0))
                    lHorseLRRotY[lHorse] = 0;
            }
            RunV.gRacRunTempHor[lHorse] = (float)RunV.gRacRunHor[lHorse];
        }
        // The yaw offset is added on top of the heading set above, so lHorseRot y ends up as
        // heading plus offset.
        lHorseRot[lHorse].y = lHorseRot[lHorse].y + lHorseLRRotY[lHorse];
    }

    /// <summary>
    /// Places the main camera for this frame. It picks the horse to follow and chooses a stage from
    /// that horse's hor: target distance, offsets, field of view, transition seconds and a status
    /// code. When the status changes it sets up easing, then asks CalHVActualHorPosition for the
    /// look-at point. Past the finish it freezes the camera on the last pose. Course units are
    /// divided by 100 for the scene.
    /// </summary>
    public virtual void getHVViewerCam()
    {
        var lHorse = default(int);
        // These flags and lCCSecond are reset every frame, so a stage that does not set lCCSecond
        // gets 0 and snaps straight to its targets.
        lCCCamStop = false;
        lCCSpecialCam = false;
        lCCSecond = 0;
        // The leader search starts from 0 and needs a strictly larger hor. Ties keep the lower
        // horse number, and if no horse is past 0, horse 1 is followed.
        if (lRunViewerFocusHorse == 0)
        {
            lCCHorSortNo = 1;
            lCCTempHor = 0;
            lHorse = 1;
            for (; lHorse <= RunV.gNoofRacingHorse; lHorse++)
                if (!(RunV.gRacRunHor[lHorse] <= lCCTempHor))
                {
                    lCCTempHor = (float)RunV.gRacRunHor[lHorse];
                    lCCHorSortNo = lHorse;
                }
        }
        else
            lCCHorSortNo = lRunViewerFocusHorse;
        // Only after gRunHVPartDistance[14] does the look-at point follow the horse's ver; before
        // that, lCCHorVer is 0. Example: following a horse at ver 880 from 0, a 16 ms frame moves
        // lCCHorVer by 3.2.
        if (!(RunV.gRacRunHor[lCCHorSortNo] <= RunV.gRunHVPartDistance[14]))
        {
            if (!(lCCHorVer <= RunV.gRacRunVer[lCCHorSortNo]))
            {
                if (!(lCCHorVer >= RunV.gRacRunVer[lCCHorSortNo]))
                    lCCHorVer = (float)RunV.gRacRunVer[lCCHorSortNo];
                else
                    lCCHorVer -= 200 * RunV.gTimeElapsed * 0.001f;
                if (!(lCCHorVer >= RunV.gRacRunVer[lCCHorSortNo]))
                    lCCHorVer = (float)RunV.gRacRunVer[lCCHorSortNo];
            }
            else if (!(lCCHorVer >= RunV.gRacRunVer[lCCHorSortNo]))
            {
                if (!(lCCHorVer <= RunV.gRacRunVer[lCCHorSortNo]))
                    lCCHorVer = (float)RunV.gRacRunVer[lCCHorSortNo];
                else
                    lCCHorVer += 200 * RunV.gTimeElapsed * 0.001f;
                if (!(lCCHorVer <= RunV.gRacRunVer[lCCHorSortNo]))
                    lCCHorVer = (float)RunV.gRacRunVer[lCCHorSortNo];
            }
            if (!(lCCHorVer <= 1000))
                lCCHorVer = 1000;
        }
        else
            lCCHorVer = 0;
        // Opening views apply while the followed horse is early in a race of 1000, 1200, 1650,
        // 1800 or 2200. They set lCCSpecialCam, so the general chain below is skipped; other
        // distances have no opening view.
        var Racdistance = RunV.gRacDistance;
        if (Racdistance == 1000)
        {
            if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[12]))
            {
                lCCSpecialCam = true;
                // Below 500 the stage is status 1 with lCCSecond left at 0, so the current values
                // match the targets and the camera starts without easing.
                if (!(RunV.gRacRunHor[lCCHorSortNo] >= 500))
                {
                    lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                    lCCDistance = 3500;
                    lCCCurDistance = 3500;
                    lCCAdj = new Vector3(0 - 990, 440, 0);
                    lCCCurAdj = new Vector3(0 - 990, 440, 0);
                    lCCLookAtAdj = new Vector3(0, 0, 0);
                    lCCLookAtCurAdj = new Vector3(0, 0, 0);
                    lCCViewFrustum = 30;
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 1;
                }
                else
                {
                    // From 500 the stage is status 121 with a 2-second ease, the same code as the
                    // general stage at gRunHVPartDistance[12]. When the chain then picks 121 too,
                    // the rates are not recomputed, and the current values move toward the new
                    // targets at the old rates.
                    lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                    lCCDistance = 3000;
                    lCCAdj = new Vector3(250, 340, 0 - 400);
                    lCCStatus = 121;
                    lCCSecond = 2;
                    lCCViewFrustum = 35;
                }
            }
        }
        else if (Racdistance == 1200)
        {
            if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[9]))
            {
                lCCSpecialCam = true;
                if (!(RunV.gRacRunHor[lCCHorSortNo] >= 500))
                {
                    lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                    lCCDistance = 2000;
                    lCCCurDistance = 2000;
                    lCCAdj = new Vector3(0 - 200, 540, 200);
                    lCCCurAdj = new Vector3(0 - 200, 540, 200);
                    lCCLookAtAdj = new Vector3(0, 0, 0);
                    lCCLookAtCurAdj = new Vector3(0, 0, 0);
                    lCCViewFrustum = 30;
                    lCCCurViewFrustum = lCCViewFrustum;
                    lCCStatus = 1;
                }
                else
                {
                    lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                    lCCDistance = 2500;
                    lCCAdj = new Vector3(700, 500, 0);
                    lCCLookAtAdj = new Vector3(0, 0, 0);
                    lCCSecond = 3;
                    lCCViewFrustum = 30;
                    lCCStatus = 12;
                }
            }
        }
        else if (Racdistance == 1650)
        {
            // These opening views last for the first 10000 of hor. The -200 current look-at offset
            // never shows, because lCCSecond is 0 and CalNewCur sets it to the 250 target in the
            // same frame.
            if (!(RunV.gRacRunHor[lCCHorSortNo] >= 10000))
            {
                lCCSpecialCam = true;
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                lCCDistance = 4000;
                lCCCurDistance = 4000;
                lCCAdj = new Vector3(1000, 0 - 270, 0);
                lCCCurAdj = new Vector3(1000, 0 - 270, 0);
                lCCLookAtAdj = new Vector3(0, 250, 0);
                lCCLookAtCurAdj = new Vector3(0, 0 - 200, 0);
                lCCViewFrustum = 35;
                lCCCurViewFrustum = lCCViewFrustum;
                lCCStatus = 1;
            }
        }
        else if (Racdistance == 1800)
        {
            if (!(RunV.gRacRunHor[lCCHorSortNo] >= 10000))
            {
                lCCSpecialCam = true;
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                lCCDistance = 3500;
                lCCCurDistance = 3500;
                lCCAdj = new Vector3(1000, 0 - 170, 0);
                lCCCurAdj = new Vector3(1000, 0 - 170, 0);
                lCCLookAtAdj = new Vector3(0, 250, 0);
                lCCLookAtCurAdj = new Vector3(0, 0 - 200, 0);
                lCCViewFrustum = 35;
                lCCCurViewFrustum = lCCViewFrustum;
                lCCStatus = 1;
            }
        }
        else if (Racdistance == 2200)
            if (!(RunV.gRacRunHor[lCCHorSortNo] >= 8000))
            {
                // A 2200 race uses its own fixed point for the first 8000 of hor. lCCCurDistance
                // is not set here, but with lCCSecond at 0, CalNewCur sets it to 4000 in the same
                // frame.
                lCCSpecialCam = true;
                lCCCamPosVector = new Vector3(0 - 9446.789f, 3331.364f, 27418.98f);
                lCCDistance = 4000;
                lCCAdj = new Vector3(0 - 700, 0, 0);
                lCCCurAdj = new Vector3(0 - 700, 0, 0);
                lCCLookAtAdj = new Vector3(0, 0, 0);
                lCCLookAtCurAdj = new Vector3(0, 0, 0);
                lCCViewFrustum = 30;
                lCCCurViewFrustum = lCCViewFrustum;
                lCCStatus = 1;
            }
        // The general chain maps the followed horse's hor to a stage by part boundaries, ends
        // included, trying earlier ranges first, so a hor on a boundary takes the earlier stage. A
        // hor below gRunHVPartDistance[2] matches nothing and keeps the previous frame's stage.
        if (!lCCSpecialCam && !lCCCamStop)
            if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[2]) &&
                !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[3]))
            {
                // Stages 21 to 23, 31, 121 to 123 and 131 do not set lCCLookAtAdj, so it keeps
                // whatever the last stage that set it chose.
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                lCCDistance = 3000;
                if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[2] + 10000))
                {
                    lCCAdj = new Vector3(250, 300, 0 - 800);
                    lCCStatus = 21;
                }
                else if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[2] + 20000))
                {
                    lCCAdj = new Vector3(250, 100, 0 - 900);
                    lCCStatus = 22;
                }
                else
                {
                    lCCAdj = new Vector3(250, 280, 0 - 1200);
                    lCCStatus = 23;
                }
                lCCSecond = 3;
                lCCViewFrustum = 40;
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[3]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[4]))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                // Sub-stages depend on how far the horse is into the part: the first 15000 get
                // stage 31 and the rest get stage 32.
                if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[3] + 15000))
                {
                    lCCDistance = 2700;
                    lCCAdj = new Vector3(250, 280, 0 - 1700);
                    lCCSecond = 5;
                    lCCStatus = 31;
                }
                else
                {
                    lCCDistance = 1000;
                    lCCAdj = new Vector3(700, 200, 0 - 700);
                    lCCLookAtAdj = new Vector3(0, 100, 0);
                    lCCSecond = 5;
                    lCCStatus = 32;
                }
                lCCViewFrustum = 40;
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[4]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[5]))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[4] + 8000))
                {
                    lCCDistance = 1500;
                    lCCAdj = new Vector3(500, 100, 0 - 200);
                    lCCLookAtAdj = new Vector3(0, 100, 0);
                    lCCSecond = 2;
                    lCCStatus = 41;
                    lCCViewFrustum = 30;
                }
                else if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[4] + 17000))
                {
                    lCCDistance = 2000;
                    lCCAdj = new Vector3(400, 0 - 200, 100);
                    lCCLookAtAdj = new Vector3(0, 400, 0);
                    lCCSecond = 5;
                    lCCStatus = 42;
                    lCCViewFrustum = 30;
                }
                else if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[4] + 26000))
                {
                    lCCDistance = 3000;
                    lCCAdj = new Vector3(500, 0 - 1000, 550);
                    lCCLookAtAdj = new Vector3(0, 1200, 0);
                    lCCSecond = 5;
                    lCCStatus = 43;
                    lCCViewFrustum = 40;
                }
                else
                {
                    lCCDistance = 5000;
                    lCCAdj = new Vector3(0, 0 - 1900, 1200);
                    lCCLookAtAdj = new Vector3(0, 1900, 0);
                    lCCSecond = 3;
                    lCCStatus = 44;
                    lCCViewFrustum = 50;
                }
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[5]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[6]))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                lCCDistance = 5000;
                lCCAdj = new Vector3(0, 0 - 1900, 1200);
                lCCLookAtAdj = new Vector3(0, 1900, 0);
                lCCSecond = 2;
                lCCViewFrustum = 50;
                lCCStatus = 5;
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[6]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[7]))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                lCCDistance = 4000;
                lCCAdj = new Vector3(0, 0 - 600, 1200);
                lCCLookAtAdj = new Vector3(0, 400, 0);
                lCCSecond = 3;
                lCCViewFrustum = 40;
                lCCStatus = 6;
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[7]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[8]))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[7] + 6000))
                {
                    lCCDistance = 3500;
                    lCCAdj = new Vector3(600, 0 - 200, 1200);
                    lCCLookAtAdj = new Vector3(0, 100, 0);
                    lCCSecond = 3;
                    lCCViewFrustum = 40;
                    lCCStatus = 71;
                }
                else
                {
                    lCCDistance = 4000;
                    lCCAdj = new Vector3(2000, 100, 1200);
                    lCCLookAtAdj = new Vector3(0, 0, 0);
                    lCCSecond = 5;
                    lCCViewFrustum = 40;
                    lCCStatus = 72;
                }
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[8]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[9]))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                lCCDistance = 2500;
                lCCAdj = new Vector3(2600, 600, 1200);
                lCCLookAtAdj = new Vector3(0, 0, 0);
                lCCSecond = 5;
                lCCViewFrustum = 40;
                lCCStatus = 8;
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[9]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[10]))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                lCCDistance = 2500;
                lCCAdj = new Vector3(1800, 500, 0);
                lCCLookAtAdj = new Vector3(0, 0, 0);
                lCCSecond = 5;
                lCCViewFrustum = 40;
                lCCStatus = 9;
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[10]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[11]))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                lCCDistance = 3000;
                lCCAdj = new Vector3(1200, 400, 0 - 600);
                lCCLookAtAdj = new Vector3(0, 0, 0);
                lCCSecond = 5;
                lCCViewFrustum = 40;
                lCCStatus = 10;
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[11]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[12]))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                lCCDistance = 3000;
                lCCAdj = new Vector3(800, 300, 0 - 650);
                lCCLookAtAdj = new Vector3(0, 0, 0);
                lCCSecond = 5;
                lCCViewFrustum = 40;
                lCCStatus = 11;
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[12]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[13]))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                lCCDistance = 3000;
                if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[12] + 10000))
                {
                    lCCAdj = new Vector3(250, 300, 0 - 750);
                    lCCStatus = 121;
                    if (RunV.gRacDistance == 1000)
                        lCCSecond = 2;
                    else
                        lCCSecond = 3;
                }
                else if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[12] + 20000))
                {
                    lCCAdj = new Vector3(250, 100, 0 - 900);
                    lCCStatus = 122;
                    lCCSecond = 3;
                }
                else
                {
                    lCCAdj = new Vector3(250, 280, 0 - 1100);
                    lCCStatus = 123;
                    lCCSecond = 3;
                }
                lCCViewFrustum = 40;
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[13]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[14]))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[13] + 15000))
                {
                    lCCDistance = 2700;
                    lCCAdj = new Vector3(250, 280, 0 - 1700);
                    lCCSecond = 5;
                    lCCStatus = 131;
                }
                else
                {
                    lCCDistance = 1000;
                    lCCAdj = new Vector3(700, 150, 0 - 700);
                    lCCLookAtAdj = new Vector3(0, 100, 0);
                    lCCSecond = 5;
                    lCCStatus = 132;
                }
                lCCViewFrustum = 40;
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRunHVPartDistance[14]) &&
                     !(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRacDistance * 100))
            {
                lCCCamPosVector = new Vector3(22314.91f, 5000, -4684.104f);
                if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[14] + 8000))
                {
                    lCCDistance = 1500;
                    lCCAdj = new Vector3(700, 50, 0 - 200);
                    lCCLookAtAdj = new Vector3(0, 50, 0);
                    lCCSecond = 4;
                    lCCStatus = 141;
                    lCCViewFrustum = 40;
                }
                else if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[14] + 17000))
                {
                    lCCDistance = 2000;
                    lCCAdj = new Vector3(700, 0 - 200, 0);
                    lCCLookAtAdj = new Vector3(0, 250, 0);
                    // When gRacMode is 6, stage 142 snaps to its targets instead of easing over 4
                    // seconds.
                    if (RunV.gRacMode == 6)
                        lCCSecond = 0;
                    else
                        lCCSecond = 4;
                    lCCStatus = 142;
                    lCCViewFrustum = 40;
                }
                else if (!(RunV.gRacRunHor[lCCHorSortNo] > RunV.gRunHVPartDistance[14] + 24000))
                {
                    lCCDistance = 3500;
                    lCCAdj = new Vector3(400, 0 - 1200, 400);
                    lCCLookAtAdj = new Vector3(0, 1200, 0);
                    lCCSecond = 4;
                    lCCStatus = 143;
                    lCCViewFrustum = 40;
                }
                else
                {
                    lCCDistance = 5000;
                    lCCAdj = new Vector3(0, 0 - 2500, 0);
                    lCCLookAtAdj = new Vector3(0, 2500, 0);
                    lCCSecond = 3;
                    lCCStatus = 144;
                    lCCViewFrustum = 40;
                    // Stage 144 clears lTerminationPos, so the next pass over the finish saves the
                    // camera pose again.
                    lTerminationPos = false;
                }
            }
            else if (!(RunV.gRacRunHor[lCCHorSortNo] < RunV.gRacDistance * 100))
            {
                // A hor exactly at the finish still takes the stage-14x branch, so tracking stops
                // only once the horse is beyond the finish.
                lCCCamStop = true;
                // Tracking frames store lCCOldPos without the offsets. On the first stop frame,
                // the pose actually rendered is therefore copied back from gMainCamPos, times 100
                // to return to course units, so the frozen view stays where the camera was.
                if (!lTerminationPos)
                {
                    lTerminationPos = true;
                    lCCOldPos.x = RunV.gMainCamPos.x * 100;
                    lCCOldPos.y = RunV.gMainCamPos.y * 100;
                    lCCOldPos.z = RunV.gMainCamPos.z * 100;
                    lCCOldLookAt.x = RunV.gMainCamLookAt.x * 100;
                    lCCOldLookAt.y = RunV.gMainCamLookAt.y * 100;
                    lCCOldLookAt.z = RunV.gMainCamLookAt.z * 100;
                }
                lCCCurViewFrustum = 40;
                lCCStatus = 15;
                lCCSecond = 0;
            }
        if (!lCCCamStop)
        {
            // On a status change, each rate becomes the gap between target and current divided by
            // lCCSecond, so all components arrive together. Example: current distance 3000, target
            // 1000, 5 seconds gives 400 per second, or 6.4 in a 16 ms frame.
            if (lCCOldStatus != lCCStatus)
            {
                lCCFlagDistance = CalFlagBySecond(lCCDistance, lCCCurDistance, lCCSecond);
                lCCFlagViewFrustum = CalFlagBySecond(lCCViewFrustum, lCCCurViewFrustum, lCCSecond);
                lCCFlagAdj.x = CalFlagBySecond(lCCAdj.x, lCCCurAdj.x, lCCSecond);
                lCCFlagAdj.y = CalFlagBySecond(lCCAdj.y, lCCCurAdj.y, lCCSecond);
                lCCFlagAdj.z = CalFlagBySecond(lCCAdj.z, lCCCurAdj.z, lCCSecond);
                lCCLookAtFlagAdj.x = CalFlagBySecond(lCCLookAtAdj.x, lCCLookAtCurAdj.x, lCCSecond);
                lCCLookAtFlagAdj.y = CalFlagBySecond(lCCLookAtAdj.y, lCCLookAtCurAdj.y, lCCSecond);
                lCCLookAtFlagAdj.z = CalFlagBySecond(lCCLookAtAdj.z, lCCLookAtCurAdj.z, lCCSecond);
                lCCOldStatus = lCCStatus;
            }
            // CalNewCur then steps each current value toward its target by rate times elapsed
            // time, stopping at the target.
            lCCCurDistance = CalNewCur(lCCDistance, lCCCurDistance, lCCFlagDistance, lCCSecond, RunV.gTimeElapsed);
            lCCCurViewFrustum = CalNewCur(lCCViewFrustum, lCCCurViewFrustum, lCCFlagViewFrustum, lCCSecond,
                RunV.gTimeElapsed);
            lCCCurAdj.x = CalNewCur(lCCAdj.x, lCCCurAdj.x, lCCFlagAdj.x, lCCSecond, RunV.gTimeElapsed);
            lCCCurAdj.y = CalNewCur(lCCAdj.y, lCCCurAdj.y, lCCFlagAdj.y, lCCSecond, RunV.gTimeElapsed);
            lCCCurAdj.z = CalNewCur(lCCAdj.z, lCCCurAdj.z, lCCFlagAdj.z, lCCSecond, RunV.gTimeElapsed);
            lCCLookAtCurAdj.x = CalNewCur(lCCLookAtAdj.x, lCCLookAtCurAdj.x, lCCLookAtFlagAdj.x, lCCSecond,
                RunV.gTimeElapsed);
            lCCLookAtCurAdj.y = CalNewCur(lCCLookAtAdj.y, lCCLookAtCurAdj.y, lCCLookAtFlagAdj.y, lCCSecond,
                RunV.gTimeElapsed);
            lCCLookAtCurAdj.z = CalNewCur(lCCLookAtAdj.z, lCCLookAtCurAdj.z, lCCLookAtFlagAdj.z, lCCSecond,
                RunV.gTimeElapsed);
            // The look-at point uses the raw gRacRunHor, without the 215 pull-back applied to the
            // horse models, together with the smoothed lCCHorVer.
            CalHVActualHorPosition(lCCHorSortNo, false, 0, 0, true, (float)RunV.gRacRunHor[lCCHorSortNo], lCCHorVer);
            // The cast to long drops the fraction of lCCCurDistance.
            lCCNewPos = MovePointBetweenVector(lCCCamPosVector, lCCNewLookAt, (long)lCCCurDistance);
            // lCCCurAdj shifts the camera and the look-at point together, while lCCLookAtCurAdj
            // moves only the look-at point. Dividing by 100 turns course units into scene units.
            RunV.gMainCamPos.x = (lCCNewPos.x + lCCCurAdj.x) / 100f;
            RunV.gMainCamPos.y = (lCCNewPos.y + lCCCurAdj.y) / 100f;
            RunV.gMainCamPos.z = (lCCNewPos.z + lCCCurAdj.z) / 100f;
            RunV.gMainCamLookAt.x = (lCCNewLookAt.x + lCCCurAdj.x + lCCLookAtCurAdj.x) / 100f;
            RunV.gMainCamLookAt.y = (lCCNewLookAt.y + lCCCurAdj.y + lCCLookAtCurAdj.y) / 100f;
            RunV.gMainCamLookAt.z = (lCCNewLookAt.z + lCCCurAdj.z + lCCLookAtCurAdj.z) / 100f;
            Camera.main.transform.position = RunV.gMainCamPos;
            Camera.main.transform.LookAt(RunV.gMainCamLookAt);
            // Half the frustum value becomes the field of view, so 40 gives 20 degrees.
            Camera.main.fieldOfView = lCCCurViewFrustum / 2;
            // These are saved without offsets; the stop branch relies on its own capture to get
            // the rendered pose.
            lCCOldPos = lCCNewPos;
            lCCOldLookAt = lCCNewLookAt;
        }
        else
        {
            // The frozen view reuses the saved pose and the current frustum, which the stop stage
            // sets to 40.
            RunV.gMainCamPos.x = lCCOldPos.x / 100f;
            RunV.gMainCamPos.y = lCCOldPos.y / 100f;
            RunV.gMainCamPos.z = lCCOldPos.z / 100f;
            RunV.gMainCamLookAt.x = lCCOldLookAt.x / 100f;
            RunV.gMainCamLookAt.y = lCCOldLookAt.y / 100f;
            RunV.gMainCamLookAt.z = lCCOldLookAt.z / 100f;
            Camera.main.transform.position = RunV.gMainCamPos;
            Camera.main.transform.LookAt(RunV.gMainCamLookAt);
            Camera.main.fieldOfView = lCCCurViewFrustum / 2;
        }
    }

    /// <summary>
    /// Each frame converts the frame time to milliseconds, moves all horses by one shared hor after
    /// the gate hold, and positions and turns every model. The camera update comes last because it
    /// reads the hor values written here.
    /// </summary>
    public virtual void Update()
    {
        var lHor = default(int);
        // gTimeElapsed is shared in milliseconds; the easing and swing code multiplies it by 0.001
        // to work per second.
        RunV.gTimeElapsed = Time.deltaTime * 1000;
        // While the gate counts down, hor is held at 0. Afterwards it grows 1500 per second, so
        // the 2200 finish at 220000 is reached about 147 seconds after the gate.
        if (!(lWaitOpenGate > 0))
            this.lHor += 1500 * Time.deltaTime;
        else
        {
            lWaitOpenGate -= RunV.gTimeElapsed;
            this.lHor = 0;
        }
        lHor = 1;
        // The local lHor is the horse number and shadows the field, which is why the distance is
        // read through this.lHor.
        for (; lHor <= 12; lHor++)
        {
            RunV.gRacRunHor[lHor] = this.lHor;
            // Horses are spaced 80 apart across the track: horse 1 at 0, horse 12 at 880.
            RunV.gRacRunVer[lHor] = (lHor - 1) * 80;
            CalHVActualHorPosition(lHor, false, 0, 0, false, 0, 0);
            // Only x and z are divided by 100, because the height comes from gRunUDPoint y values,
            // which PrepareHVUDPoint leaves unscaled.
            lHorseObject[lHor].transform.position = new Vector3(lHorsePos[lHor].x / 100, lHorsePos[lHor].y,
                lHorsePos[lHor].z / 100);
            // Rotation is rebuilt from identity each frame with only the heading in y, replacing
            // the 90-degree turn from Start.
            lHorseObject[lHor].transform.rotation = Quaternion.identity;
            var lNewAngle = lHorseObject[lHor].transform.eulerAngles.y + lHorseRot[lHor].y;
            var lNewRot = lHorseObject[lHor].transform.eulerAngles;
            lNewRot.y = lNewAngle;
            lHorseObject[lHor].transform.eulerAngles = lNewRot;
        }
        // The current frustum starts at 50 before the camera first runs.
        if (lCCCurViewFrustum == 0)
            lCCCurViewFrustum = 50;
        getHVViewerCam();
    }

    /// <summary>
    /// Fills the distance tables in RunV from gRacDistance: ten steps of 10000 measured from the
    /// start and from the finish, the part boundaries, the height tables, and marks copied from
    /// them. Example for 2200: gRacFirstDistance[3] is 30000 and gRacLastDistance[3] is 190000.
    /// </summary>
    public virtual void PrepareDistance()
    {
        var lHor = default(int);
        lHor = 1;
        for (; lHor <= 10; lHor++)
        {
            RunV.gRacFirstDistance[lHor] = 10000 * lHor;
            RunV.gRacLastDistance[lHor] = RunV.gRacDistance * 100 - 10000 * lHor;
        }
        // The part boundaries must exist before the marks below are copied from them.
        PrepareHVDistance();
        PrepareHVUDPoint();
        RunV.gRacRunDistance[1] = RunV.gRacFirstDistance[2];
        RunV.gRacRunDistance[2] = RunV.gRacFirstDistance[4];
        RunV.gRacRunDistance[3] = RunV.gRunHVPartDistance[13];
        RunV.gRacRunDistance[4] = RunV.gRunHVPartDistance[14];
        // This window covers the 12000 before the last part and ends where that part starts.
        RunV.gRacControlLFStart = RunV.gRunHVPartDistance[14] - 12000;
        RunV.gRacControlLFEnd = RunV.gRunHVPartDistance[14];
        RunV.gRacRoundDistance[1] = RunV.gRunHVPartDistance[6];
        RunV.gRacRoundDistance[2] = RunV.gRunHVPartDistance[12];
        RunV.gRacRoundDistance[3] = RunV.gRunHVPartDistance[13];
        RunV.gRacRoundDistance[4] = RunV.gRunHVPartDistance[14];
    }

    /// <summary>
    /// Lays out part boundaries by walking back from the finish (gRacDistance times 100) and
    /// subtracting each part length, which must already be set in RunV. gRunHVAfterPartDistance
    /// builds forward from the finish in the same way for the parts run after it.
    /// </summary>
    public virtual void PrepareHVDistance()
    {
        // In running order, the spans between entries have the lengths of RoundE, StraightD,
        // RoundF, StraightA, StraightB, RoundA, RoundB, RoundC, StraightC, RoundD, RoundE,
        // StraightD and RoundF, and entry 14 to the finish is StraightA. When the lengths add up
        // to more than the race, early entries fall below 0.
        RunV.gRunHVPartDistance[14] = RunV.gRacDistance * 100 - RunV.gRunHVStraightA_Length;
        RunV.gRunHVPartDistance[13] = RunV.gRunHVPartDistance[14] - RunV.gRunHVRoundF_Length;
        RunV.gRunHVPartDistance[12] = RunV.gRunHVPartDistance[13] - RunV.gRunHVStraightD_Length;
        RunV.gRunHVPartDistance[11] = RunV.gRunHVPartDistance[12] - RunV.gRunHVRoundE_Length;
        RunV.gRunHVPartDistance[10] = RunV.gRunHVPartDistance[11] - RunV.gRunHVRoundD_Length;
        RunV.gRunHVPartDistance[9] = RunV.gRunHVPartDistance[10] - RunV.gRunHVStraightC_Length;
        RunV.gRunHVPartDistance[8] = RunV.gRunHVPartDistance[9] - RunV.gRunHVRoundC_Length;
        RunV.gRunHVPartDistance[7] = RunV.gRunHVPartDistance[8] - RunV.gRunHVRoundB_Length;
        RunV.gRunHVPartDistance[6] = RunV.gRunHVPartDistance[7] - RunV.gRunHVRoundA_Length;
        RunV.gRunHVPartDistance[5] = RunV.gRunHVPartDistance[6] - RunV.gRunHVStraightB_Length;
        RunV.gRunHVPartDistance[4] = RunV.gRunHVPartDistance[5] - RunV.gRunHVStraightA_Length;
        RunV.gRunHVPartDistance[3] = RunV.gRunHVPartDistance[4] - RunV.gRunHVRoundF_Length;
        RunV.gRunHVPartDistance[2] = RunV.gRunHVPartDistance[3] - RunV.gRunHVStraightD_Length;
        RunV.gRunHVPartDistance[1] = RunV.gRunHVPartDistance[2] - RunV.gRunHVRoundE_Length;
        // After the finish, the parts continue as StraightB, RoundA, RoundB, RoundC, StraightC,
        // RoundD, RoundE and StraightD; each entry marks where the next part begins.
        RunV.gRunHVAfterPartDistance[1] = RunV.gRacDistance * 100 + RunV.gRunHVStraightB_Length;
        RunV.gRunHVAfterPartDistance[2] = RunV.gRunHVAfterPartDistance[1] + RunV.gRunHVRoundA_Length;
        RunV.gRunHVAfterPartDistance[3] = RunV.gRunHVAfterPartDistance[2] + RunV.gRunHVRoundB_Length;
        RunV.gRunHVAfterPartDistance[4] = RunV.gRunHVAfterPartDistance[3] + RunV.gRunHVRoundC_Length;
        RunV.gRunHVAfterPartDistance[5] = RunV.gRunHVAfterPartDistance[4] + RunV.gRunHVStraightC_Length;
        RunV.gRunHVAfterPartDistance[6] = RunV.gRunHVAfterPartDistance[5] + RunV.gRunHVRoundD_Length;
        RunV.gRunHVAfterPartDistance[7] = RunV.gRunHVAfterPartDistance[6] + RunV.gRunHVRoundE_Length;
        RunV.gRunHVAfterPartDistance[8] = RunV.gRunHVAfterPartDistance[7] + RunV.gRunHVStraightD_Length;
    }

    /// <summary>
    /// Builds the height profile from 53 course points and the distances between them. It fills two
    /// tables that pair cumulative hor with height: one running back from the finish and one
    /// running forward past it. CalHVActualUpDown interpolates in these tables.
    /// </summary>
    public virtual void PrepareHVUDPoint()
    {
        var lCount = default(int);
        // Point 1 sits at the finish, and both height tables start from its y.
        RunV.gRunUDPoint[1] = new Vector3(166.2655f, -0.05364258f, -66.59215f);
        RunV.gRunUDPoint[2] = new Vector3(67.34678f, -0.05364258f, 218.1693f);
        RunV.gRunUDPoint[3] = new Vector3(10.85347f, -0.01364258f, 278.6629f);
        RunV.gRunUDPoint[4] = new Vector3(-8.28213f, 0.1520551f, 283.6935f);
        RunV.gRunUDPoint[5] = new Vector3(-67.89087f, 0.8921861f, 272.7323f);
        RunV.gRunUDPoint[6] = new Vector3(-103.629f, 1.748828f, 237.7563f);
        RunV.gRunUDPoint[7] = new Vector3(-117.0126f, 2.445357f, 193.9455f);
        RunV.gRunUDPoint[8] = new Vector3(-117.2413f, 2.449564f, 188.5117f);
        RunV.gRunUDPoint[9] = new Vector3(-117.2894f, 2.387052f, 175.791f);
        RunV.gRunUDPoint[10] = new Vector3(-117.3376f, 2.271038f, 164.8104f);
        RunV.gRunUDPoint[11] = new Vector3(-117.3856f, 2.165069f, 155.1399f);
        RunV.gRunUDPoint[12] = new Vector3(-117.4338f, 2.065254f, 146.4619f);
        RunV.gRunUDPoint[13] = new Vector3(-117.4818f, 1.967704f, 138.4591f);
        RunV.gRunUDPoint[14] = new Vector3(-117.53f, 1.86853f, 130.8138f);
        RunV.gRunUDPoint[15] = new Vector3(-117.5781f, 1.763843f, 123.2088f);
        RunV.gRunUDPoint[16] = new Vector3(-117.6263f, 1.649752f, 115.3264f);
        RunV.gRunUDPoint[17] = new Vector3(-117.6744f, 1.522368f, 106.8493f);
        RunV.gRunUDPoint[18] = new Vector3(-117.7225f, 1.429956f, 97.78781f);
        RunV.gRunUDPoint[19] = new Vector3(-117.7706f, 1.240911f, 88.70425f);
        RunV.gRunUDPoint[20] = new Vector3(-117.8187f, 1.1081206f, 79.62062f);
        RunV.gRunUDPoint[21] = new Vector3(-117.8669f, 0.8452006f, 70.53707f);
        RunV.gRunUDPoint[22] = new Vector3(-117.9149f, 0.6257608f, 61.45348f);
        RunV.gRunUDPoint[23] = new Vector3(-117.9631f, 0.4234172f, 52.36986f);
        RunV.gRunUDPoint[24] = new Vector3(-118.0112f, 0.281781f, 43.28627f);
        RunV.gRunUDPoint[25] = new Vector3(-118.0593f, 0.0644667f, 34.20269f);
        RunV.gRunUDPoint[26] = new Vector3(-118.1074f, 0, 25.1191f);
        RunV.gRunUDPoint[27] = new Vector3(-118.1555f, 0, 16.03547f);
        RunV.gRunUDPoint[28] = new Vector3(-118.2037f, 0.028629f, 6.951894f);
        RunV.gRunUDPoint[29] = new Vector3(-118.2518f, 0.1580232f, -2.131719f);
        RunV.gRunUDPoint[30] = new Vector3(-118.2999f, 0.3311819f, -11.21527f);
        RunV.gRunUDPoint[31] = new Vector3(-118.348f, 0.5344929f, -20.29896f);
        RunV.gRunUDPoint[32] = new Vector3(-118.3962f, 0.7543409f, -29.3825f);
        RunV.gRunUDPoint[33] = new Vector3(-118.4443f, 0.9771149f, -38.46609f);
        RunV.gRunUDPoint[34] = new Vector3(-118.4924f, 1.189201f, -47.54972f);
        RunV.gRunUDPoint[35] = new Vector3(-118.5405f, 1.376987f, -56.6333f);
        RunV.gRunUDPoint[36] = new Vector3(-118.5887f, 1.527889f, -65.68574f);
        RunV.gRunUDPoint[37] = new Vector3(-118.6367f, 1.654652f, -74.13232f);
        RunV.gRunUDPoint[38] = new Vector3(-118.6849f, 1.768282f, -81.99711f);
        RunV.gRunUDPoint[39] = new Vector3(-118.733f, 1.872668f, -89.59756f);
        RunV.gRunUDPoint[40] = new Vector3(-118.7812f, 1.971699f, -97.25113f);
        RunV.gRunUDPoint[41] = new Vector3(-118.8292f, 2.069265f, -105.2754f);
        RunV.gRunUDPoint[42] = new Vector3(-118.8774f, 2.169255f, -113.9877f);
        RunV.gRunUDPoint[43] = new Vector3(-118.9255f, 2.275559f, -123.7056f);
        RunV.gRunUDPoint[44] = new Vector3(-118.9736f, 2.442066f, -134.7465f);
        RunV.gRunUDPoint[45] = new Vector3(-118.9383f, 2.563932f, -151.925f);
        RunV.gRunUDPoint[46] = new Vector3(99.62022f, 2.634927f, -279.5313f);
        RunV.gRunUDPoint[47] = new Vector3(108.395f, 2.700598f, -275.2233f);
        RunV.gRunUDPoint[48] = new Vector3(140.0274f, 2.15261f, -248.2361f);
        RunV.gRunUDPoint[49] = new Vector3(162.0852f, 1.648838f, -214.4859f);
        RunV.gRunUDPoint[50] = new Vector3(177.1728f, 0.8676144f, -169.3465f);
        RunV.gRunUDPoint[51] = new Vector3(178.5945f, -0.05364258f, -114.499f);
        RunV.gRunUDPoint[52] = new Vector3(177.7275f, -0.05364258f, -108.565f);
        RunV.gRunUDPoint[53] = new Vector3(170.1373f, -0.05364258f, -77.86813f);
        lCount = 1;
        // x and z are scaled into course units; y stays in scene units, as Update expects.
        for (; lCount < RunV.gRunUDPoint.Length; lCount++)
        {
            RunV.gRunUDPoint[lCount].x = RunV.gRunUDPoint[lCount].x * 100;
            RunV.gRunUDPoint[lCount].z = RunV.gRunUDPoint[lCount].z * 100;
        }
        // Entry k is the distance between point k and point k+1, and entry 53 is the distance
        // between point 53 and point 1.
        RunV.gRunUDPointLength[1] = 30306.4f;
        RunV.gRunUDPointLength[2] = 8547.268f;
        RunV.gRunUDPointLength[3] = 1982.072f;
        RunV.gRunUDPointLength[4] = 6196.97f;
        RunV.gRunUDPointLength[5] = 5075.148f;
        RunV.gRunUDPointLength[6] = 4638.192f;
        RunV.gRunUDPointLength[7] = 543.8599f;
        RunV.gRunUDPointLength[8] = 1272.079f;
        RunV.gRunUDPointLength[9] = 1098.071f;
        RunV.gRunUDPointLength[10] = 967.0617f;
        RunV.gRunUDPointLength[11] = 867.8132f;
        RunV.gRunUDPointLength[12] = 800.2937f;
        RunV.gRunUDPointLength[13] = 764.5455f;
        RunV.gRunUDPointLength[14] = 760.5152f;
        RunV.gRunUDPointLength[15] = 788.2549f;
        RunV.gRunUDPointLength[16] = 847.7236f;
        RunV.gRunUDPointLength[17] = 806.1612f;
        RunV.gRunUDPointLength[18] = 809.3692f;
        RunV.gRunUDPointLength[19] = 908.3755f;
        RunV.gRunUDPointLength[20] = 908.3677f;
        RunV.gRunUDPointLength[21] = 908.3716f;
        RunV.gRunUDPointLength[22] = 908.3746f;
        RunV.gRunUDPointLength[23] = 908.3721f;
        RunV.gRunUDPointLength[24] = 908.3707f;
        RunV.gRunUDPointLength[25] = 908.3716f;
        RunV.gRunUDPointLength[26] = 908.376f;
        RunV.gRunUDPointLength[27] = 908.3703f;
        RunV.gRunUDPointLength[28] = 908.3741f;
        RunV.gRunUDPointLength[29] = 908.3679f;
        RunV.gRunUDPointLength[30] = 908.3818f;
        RunV.gRunUDPointLength[31] = 908.3668f;
        RunV.gRunUDPointLength[32] = 908.3719f;
        RunV.gRunUDPointLength[33] = 908.3758f;
        RunV.gRunUDPointLength[34] = 908.3707f;
        RunV.gRunUDPointLength[35] = 905.2565f;
        RunV.gRunUDPointLength[36] = 844.6713f;
        RunV.gRunUDPointLength[37] = 786.4943f;
        RunV.gRunUDPointLength[38] = 760.0602f;
        RunV.gRunUDPointLength[39] = 765.3726f;
        RunV.gRunUDPointLength[40] = 802.4411f;
        RunV.gRunUDPointLength[41] = 871.2438f;
        RunV.gRunUDPointLength[42] = 971.801f;
        RunV.gRunUDPointLength[43] = 1104.101f;
        RunV.gRunUDPointLength[44] = 1717.853f;
        // Entries 7 to 44 each get the same fixed amount added.
        lCount = 7;
        for (; lCount <= 44; lCount++)
            RunV.gRunUDPointLength[lCount] = RunV.gRunUDPointLength[lCount] + 3.3755262f;
        RunV.gRunUDPointLength[45] = 29428.041f;
        RunV.gRunUDPointLength[46] = 971.802f;
        RunV.gRunUDPointLength[47] = 4195.452f;
        RunV.gRunUDPointLength[48] = 4051.982f;
        RunV.gRunUDPointLength[49] = 4784.908f;
        RunV.gRunUDPointLength[50] = 5519.821f;
        RunV.gRunUDPointLength[51] = 599.739f;
        RunV.gRunUDPointLength[52] = 3165.355f;
        RunV.gRunUDPointLength[53] = 1088.205f;
        // Backward table: entry 99 is the finish at point 1's height. Each step down subtracts the
        // next length and takes the next point's height, so entry 98 lies length 1 before the
        // finish, at point 2. Horses therefore pass the points in falling order toward point 1.
        RunV.gRunHVUDPartDistance[99] = RunV.gRacDistance * 100;
        RunV.gRunHVUDPartPosY[99] = RunV.gRunUDPoint[1].y;
        lCount = 1;
        for (; lCount <= 98; lCount++)
        {
            // After 53 steps the walk has gone once round the points, so steps 54 to 98 reuse
            // lengths 1 to 45. Entry 46 is back at point 1's height.
            if (lCount <= 53)
                RunV.gRunHVUDPartDistance[99 - lCount] = RunV.gRunHVUDPartDistance[100 - lCount] -
                                                         RunV.gRunUDPointLength[lCount];
            else
                RunV.gRunHVUDPartDistance[99 - lCount] = RunV.gRunHVUDPartDistance[100 - lCount] -
                                                         RunV.gRunUDPointLength[lCount - 53];
            if (lCount <= 52)
                RunV.gRunHVUDPartPosY[99 - lCount] = RunV.gRunUDPoint[lCount + 1].y;
            else
                RunV.gRunHVUDPartPosY[99 - lCount] = RunV.gRunUDPoint[lCount - 53 + 1].y;
        }
        // Forward table: entry 1 is the finish, and entry n adds gRunUDPointLength[55 - n] and
        // takes that point's height. Entry 2 is therefore point 53 after length 53, continuing in
        // falling order. The array must be short enough that 55 - n stays a valid index.
        RunV.gRunHVUDAfterPartDistance[1] = RunV.gRacDistance * 100;
        RunV.gRunHVUDAfterPartPosY[1] = RunV.gRunUDPoint[1].y;
        lCount = 2;
        for (; lCount < RunV.gRunHVUDAfterPartDistance.Length; lCount++)
        {
            RunV.gRunHVUDAfterPartDistance[lCount] = RunV.gRunHVUDAfterPartDistance[lCount - 1] +
                                                     RunV.gRunUDPointLength[55 - lCount];
            RunV.gRunHVUDAfterPartPosY[lCount] = RunV.gRunUDPoint[55 - lCount].y;
        }
    }

    /// <summary>
    /// Returns the height at hor by linear interpolation in the backward table (finish included) or
    /// the forward table past it. It uses the first neighbouring pair that brackets hor and has a
    /// positive gap, and returns 0 when none does. Example: halfway between heights 1.0 and 2.0
    /// gives 1.5.
    /// </summary>
    public virtual float CalHVActualUpDown(float lHor)
    {
        float lPosY;
        lPosY = default(float);
        float lXPosOffset;
        lXPosOffset = default(float);
        int lCount;
        lCount = default(int);
        lPosY = 0;
        if (!(lHor <= RunV.gRacDistance * 100))
        {
            lCount = 1;
            // Pairs with zero or negative width are skipped, which also keeps the division below
            // away from zero.
            for (; lCount < RunV.gRunHVUDAfterPartDistance.Length - 1; lCount++)
                if (!(lHor < RunV.gRunHVUDAfterPartDistance[lCount]) &&
                    !(lHor > RunV.gRunHVUDAfterPartDistance[lCount + 1]) &&
                    !(RunV.gRunHVUDAfterPartDistance[lCount + 1] - RunV.gRunHVUDAfterPartDistance[lCount] <= 0))
                {
                    lXPosOffset = (lHor - RunV.gRunHVUDAfterPartDistance[lCount]) /
                                  (RunV.gRunHVUDAfterPartDistance[lCount + 1] -
                                      RunV.gRunHVUDAfterPartDistance[lCount]);
                    lPosY = RunV.gRunHVUDAfterPartPosY[lCount] +
                            ((RunV.gRunHVUDAfterPartPosY[lCount + 1] - RunV.gRunHVUDAfterPartPosY[lCount]) *
                             lXPosOffset);
                    break;
                }
        }
        else
        {
            lCount = 1;
            for (; lCount < RunV.gRunHVUDPartDistance.Length - 1; lCount++)
                if (!(lHor < RunV.gRunHVUDPartDistance[lCount]) &&
                    !(lHor > RunV.gRunHVUDPartDistance[lCount + 1]) &&
                    !(RunV.gRunHVUDPartDistance[lCount + 1] - RunV.gRunHVUDPartDistance[lCount] <= 0))
                {
                    lXPosOffset = (lHor - RunV.gRunHVUDPartDistance[lCount]) /
                                  (RunV.gRunHVUDPartDistance[lCount + 1] - RunV.gRunHVUDPartDistance[lCount]);
                    lPosY = RunV.gRunHVUDPartPosY[lCount] +
                            ((RunV.gRunHVUDPartPosY[lCount + 1] - RunV.gRunHVUDPartPosY[lCount]) * lXPosOffset);
                    break;
                }
        }
        return lPosY;
    }

    /// <summary>
    /// Moves lCur toward lNew by lFlag per second, with lTimeElapsed in milliseconds, and never
    /// overshoots. A zero lSecond returns lNew at once, and a zero lFlag with lSecond above 0
    /// leaves lCur where it is. Example: lCur 50, lNew 40, lFlag 2 and 500 ms give 49.
    /// </summary>
    public virtual float CalNewCur(float lNew, float lCur, float lFlag, float lSecond, float lTimeElapsed)
    {
        if (lSecond == 0)
            lCur = lNew;
        else if (!(lCur <= lNew))
        {
            lCur -= lFlag * lTimeElapsed * 0.001f;
            if (!(lCur >= lNew))
                lCur = lNew;
        }
        else if (!(lCur >= lNew))
        {
            lCur += lFlag * lTimeElapsed * 0.001f;
            if (!(lCur <= lNew))
                lCur = lNew;
        }
        return lCur;
    }

    /// <summary>
    /// Returns the per-second rate that closes the gap between the two values in lSecond seconds;
    /// callers pass the target first. A zero lSecond gives 0, avoiding a division by zero. Example:
    /// 1000 and 3000 over 5 seconds give 400.
    /// </summary>
    public virtual float CalFlagBySecond(float lOld, float lNew, float lSecond)
    {
        float lFlag;
        lFlag = default(float);
        if (lSecond == 0)
            lFlag = 0;
        else
            lFlag = Mathf.Abs(lOld - lNew) / lSecond;
        return lFlag;
    }

    /// <summary>
    /// Returns the point on the line from lFirstVec to lSecondVec that lies lDistance before
    /// lSecondVec. If lDistance exceeds the gap, the point falls behind lFirstVec; equal vectors
    /// divide zero by zero and give NaN. Example: from (0,0,0) to (10000,0,0) with 3000 gives
    /// (7000,0,0).
    /// </summary>
    public virtual Vector3 MovePointBetweenVector(Vector3 lFirstVec, Vector3 lSecondVec, long lDistance)
    {
        float lVecDistance = Vector3.Distance(lFirstVec, lSecondVec);
        return new Vector3() {
            x = (((lSecondVec.x - lFirstVec.x) * (lVecDistance - lDistance)) / lVecDistance) + lFirstVec.x,
            y = (((lSecondVec.y - lFirstVec.y) * (lVecDistance - lDistance)) / lVecDistance) + lFirstVec.y,
            z = (((lSecondVec.z - lFirstVec.z) * (lVecDistance - lDistance)) / lVecDistance) + lFirstVec.z
        };
    }
}
