/*
 * Turns a runner's distance along the course (lHor) and offset across it (lVer) into a world
 * position and heading, then advances that horse's lean and sway angles. RunV.gRacLand,
 * RunV.gRacDistance and the RunV.gRacRoundDistance boundaries pick which straight or arc the
 * distance falls on. Arcs turn distance into an angle around one of the lOrigin points, and
 * straights map it directly onto z. Results go to the lHorsePos, lHorseRot and lHorseCamRot
 * entries for a racing horse, to lCCNewLookAt when lCalPosOnly is set, and nowhere when lCamOnly
 * is set. Lean and sway state persists between calls and moves by RunV.gTimeElapsed on each call.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour { 
	/// <summary>
	/// lHorse indexes the per-horse arrays; lCamOnly takes precedence over lCalPosOnly, and
	/// lPosHor/lPosVer are read only in the lCalPosOnly case.
	/// </summary>
	public void CalActualHorPosition (int lHorse, bool lCamOnly, float lHorseHor, float lHorseVer, bool lCalPosOnly, float lPosHor, float lPosVer) {
      Vector3 lPos = new Vector3();
      float lHorseRotY = 0;
      float lGrassDistance = 0;
      float lGrassRadius = 0;
      float lAngle = 0;
      float lTempAngle = 0;
      float lHor = 0;
      float lVer = 0;
      // 0 means no lean target, 1 means an arc (lean builds up) and 2 means a straight after a
      // bend (lean decays); it stays 0 whenever lCamOnly is set.
      int lCamMode = 0;
      int lRun = 0;
      lCamMode = 0;
      if (lCamOnly) {
        lHor = lHorseHor;
        // With lHorse 0 the cross-track offset is taken from the first runner whose gRacRunStandNo
        // is 7; if none matches, lVer stays 0.
        if (lHorse == 0) {
          for (lRun = 1; lRun <= RunV.gNoofRacingHorse; lRun++) {
            if (RunV.gRacRunStandNo[lRun] == 7) {
              lVer = (float)RunV.gRacRunVer[lRun] + RunV.gRunHorseActualHeight / (float)2;
              break;
            }
          }
        }
        else {
          lVer = (float)RunV.gRacRunVer[lHorse] + RunV.gRunHorseActualHeight / (float)2;
        }
      }
      else if (lCalPosOnly) {
        lHor = lPosHor;
        lVer = lPosVer;
      }
      else {
        // Within the last 10 distance units (for example from 119000 onward when gRacDistance is
        // 1200) the stored actual position is used; before that a fixed 215 is subtracted from the
        // raw position.
        if (RunV.gRacRunHor[lHorse] >= (RunV.gRacDistance - 10) * 100) {
          lHor = RunV.gRacRunActualHor[lHorse];
        }
        else {
          lHor = (float)RunV.gRacRunHor[lHorse] - 215;
        }
        lVer = (float)RunV.gRacRunVer[lHorse] + RunV.gRunHorseActualHeight / (float)2;
      }
      if (RunV.gRacLand == 1) {
        // Positions beyond gRacDistance*100+5000 follow an extra arc and then a straight running
        // back toward smaller z, and lGateHide is set.
        if (lHor > RunV.gRacDistance * 100 + 5000) {
          lGateHide = true;
          if (lHor <= RunV.gRacDistance * 100 + 5000 + RunV.gRunGrassHalfRoundLenght) {
            // Scales the distance into the arc by (half-round length + lVer*π)/half-round length,
            // so an offset lane covers more ground. With a length of 10000 and lVer 100 the factor
            // is about 1.0314.
            lGrassDistance = (float)(lHor - (RunV.gRacDistance * 100 + 5000)) * (RunV.gRunGrassHalfRoundLenght + lVer * RunV.gPI) / RunV.gRunGrassHalfRoundLenght;
            lAngle = 0;
            lGrassRadius = Vector2.Distance(new Vector2(31782.4f + lVer, 105000), new Vector2(lOrigin2.x, lOrigin2.z));
            // Converts arc length to degrees as a fraction of the full circumference at
            // lGrassRadius.
            lTempAngle = (float)(lGrassDistance / (2 * RunV.gPI * lGrassRadius) * 360);
            lAngle += lTempAngle;
            // Keeps the fractional part, wraps PubF.Int's whole part modulo 360, then adds the
            // fraction back. For example 370.25 becomes 10 + 0.25 = 10.25.
            lTempAngle = lAngle - PubF.Int(lAngle);
            lAngle = PubF.Int(lAngle) % 360 + lTempAngle;
            // Degrees become radians via /180*gPI; the +90 phase and the +180 heading below apply
            // to this arc, while the arc around lOrigin1 uses -90 and no offset.
            lPos.x = lOrigin2.x - lGrassRadius * Mathf.Sin((lAngle + 90) / 180 * RunV.gPI);
            lPos.z = lOrigin2.z - lGrassRadius * Mathf.Cos((lAngle + 90) / 180 * RunV.gPI);
            lHorseRotY = lAngle + 180;
            if (lCamOnly == false) {
              lCamMode = 1;
            }
          }
          else {
            lPos.x = 31782.4f + lVer;
            lPos.y = 0;
            // At the start of this straight lHor equals gRacDistance*100+5000+half-round length,
            // giving z = 105000; z then falls by one unit per unit of lHor.
            lPos.z = 55000 + (RunV.gRacDistance * 100 + 5000 + RunV.gRunGrassHalfRoundLenght + 50000 - lHor);
            lHorseRotY = 0;
            if (lCamOnly == false) {
              lCamMode = 2;
            }
          }
        }
        else {
          // A 1000 race maps lHor straight onto z with no arcs.
          if (RunV.gRacDistance == 1000) {
            lPos.x = 2980 - lVer;
            lPos.y = 0;
            lPos.z = lHor;
            lHorseRotY = 180;
          }
          else if (RunV.gRacDistance == 1200 || RunV.gRacDistance == 1400 || RunV.gRacDistance == 1600 || RunV.gRacDistance == 1800 || RunV.gRacDistance == 2000 || RunV.gRacDistance == 2200 || RunV.gRacDistance == 2400) {
            // Past gRacRoundDistance[4] the runner is on the straight after the lOrigin1 arc, and
            // z starts at 55000.
            if (lHor > RunV.gRacRoundDistance[4]) {
              lPos.x = 2980 - lVer;
              lPos.y = 0;
              lPos.z = 55000 + (lHor - RunV.gRacRoundDistance[4]);
              lHorseRotY = 180;
              if (lCamOnly == false) {
                lCamMode = 2;
              }
            }
            else if (lHor < RunV.gRacRoundDistance[3]) {
              // The leading straight, which ends at z = 105000, and the lOrigin2 arc exist only
              // for 2000 and longer. Shorter races with lHor below gRacRoundDistance[3] fall to
              // the final else branch.
              if (RunV.gRacDistance >= 2000 && lHor < RunV.gRacRoundDistance[1]) {
                lPos.x = 2980 - lVer;
                lPos.y = 0;
                lPos.z = 105000 - (RunV.gRacRoundDistance[1] - lHor);
                lHorseRotY = 180;
              }
              else if (RunV.gRacDistance >= 2000 && lHor <= RunV.gRacRoundDistance[2]) {
                lGrassDistance = (float)(lHor - RunV.gRacRoundDistance[1]) * (RunV.gRunGrassHalfRoundLenght + lVer * RunV.gPI) / RunV.gRunGrassHalfRoundLenght;
                lAngle = 0;
                lGrassRadius = Vector2.Distance(new Vector2(31782.4f + lVer, 105000), new Vector2(lOrigin2.x, lOrigin2.z));
                lTempAngle = (float)(lGrassDistance / (2 * RunV.gPI * lGrassRadius) * 360);
                lAngle += lTempAngle;
                lTempAngle = lAngle - PubF.Int(lAngle);
                lAngle = PubF.Int(lAngle) % 360 + lTempAngle;
                lPos.x = lOrigin2.x - lGrassRadius * Mathf.Sin((lAngle + 90) / 180 * RunV.gPI);
                lPos.z = lOrigin2.z - lGrassRadius * Mathf.Cos((lAngle + 90) / 180 * RunV.gPI);
                lPos.y = 0;
                lHorseRotY = lAngle + 180;
                if (lCamOnly == false) {
                  lCamMode = 1;
                }
              }
              else {
                lPos.x = 31782.4f + lVer;
                lPos.y = 0;
                // z counts down toward 55000 as lHor approaches gRacRoundDistance[3], where the
                // lOrigin1 arc begins.
                lPos.z = 55000 + (RunV.gRacRoundDistance[3] - lHor);
                lHorseRotY = 0;
                if (lCamOnly == false) {
                  lCamMode = 2;
                }
              }
            }
            else if (lHor >= RunV.gRacRoundDistance[3] && lHor <= RunV.gRacRoundDistance[4]) {
              lGrassDistance = (float)(lHor - RunV.gRacRoundDistance[3]) * (RunV.gRunGrassHalfRoundLenght + lVer * RunV.gPI) / RunV.gRunGrassHalfRoundLenght;
              lAngle = 0;
              lGrassRadius = Vector2.Distance(new Vector2(31782.4f + lVer, 55000), new Vector2(lOrigin1.x, lOrigin1.z));
              lTempAngle = (float)(lGrassDistance / (2 * RunV.gPI * lGrassRadius) * 360);
              lAngle += lTempAngle;
              lTempAngle = lAngle - PubF.Int(lAngle);
              lAngle = PubF.Int(lAngle) % 360 + lTempAngle;
              lPos.x = lOrigin1.x - lGrassRadius * Mathf.Sin((lAngle - 90) / 180 * RunV.gPI);
              lPos.z = lOrigin1.z - lGrassRadius * Mathf.Cos((lAngle - 90) / 180 * RunV.gPI);
              lPos.y = 0;
              lHorseRotY = lAngle;
              if (lCamOnly == false) {
                lCamMode = 1;
              }
            }
          }
        }
      }
      else if (RunV.gRacLand == 3) {
        // Same layout as the branch above, with the dirt half-round length, the 4500 and 49000
        // offsets and the lOrigin3/lOrigin4 centres. The leading straight and its arc apply at
        // every distance.
        if (lHor > RunV.gRacDistance * 100 + 4500) {
          lGateHide = true;
          if (lHor <= RunV.gRacDistance * 100 + 4500 + RunV.gRunDirtHalfRoundLenght) {
            lGrassDistance = (float)(lHor - (RunV.gRacDistance * 100 + 4500)) * (RunV.gRunDirtHalfRoundLenght + lVer * RunV.gPI) / RunV.gRunDirtHalfRoundLenght;
            lAngle = 0;
            lGrassRadius = Vector2.Distance(new Vector2(27625 + lVer, 104500), new Vector2(lOrigin4.x, lOrigin4.z));
            lTempAngle = (float)(lGrassDistance / (2 * RunV.gPI * lGrassRadius) * 360);
            lAngle += lTempAngle;
            lTempAngle = lAngle - PubF.Int(lAngle);
            lAngle = PubF.Int(lAngle) % 360 + lTempAngle;
            lPos.x = lOrigin4.x - lGrassRadius * Mathf.Sin((lAngle + 90) / 180 * RunV.gPI);
            lPos.z = lOrigin4.z - lGrassRadius * Mathf.Cos((lAngle + 90) / 180 * RunV.gPI);
            lPos.y = 0;
            lHorseRotY = lAngle + 180;
            if (lCamOnly == false) {
              lCamMode = 1;
            }
          }
          else {
            lPos.x = 27625 + lVer;
            lPos.y = 0;
            // At the start of this straight z is 104500, matching the z used for the lOrigin4
            // radius.
            lPos.z = 55500 + (RunV.gRacDistance * 100 + 4500 + RunV.gRunDirtHalfRoundLenght + 49000 - lHor);
            lHorseRotY = 0;
            if (lCamOnly == false) {
              lCamMode = 2;
            }
          }
        }
        else {
          if (lHor > RunV.gRacRoundDistance[4]) {
            lPos.x = 7137 - lVer;
            lPos.y = 0;
            lPos.z = 55500 + (lHor - RunV.gRacRoundDistance[4]);
            lHorseRotY = 180;
            if (lCamOnly == false) {
              lCamMode = 2;
            }
          }
          else if (lHor < RunV.gRacRoundDistance[3]) {
            if (lHor < RunV.gRacRoundDistance[1]) {
              lPos.x = 7137 - lVer;
              lPos.y = 0;
              lPos.z = 104500 - (RunV.gRacRoundDistance[1] - lHor);
              lHorseRotY = 180;
            }
            else if (lHor <= RunV.gRacRoundDistance[2]) {
              lGrassDistance = (float)(lHor - RunV.gRacRoundDistance[1]) * (RunV.gRunDirtHalfRoundLenght + lVer * RunV.gPI) / RunV.gRunDirtHalfRoundLenght;
              lAngle = 0;
              lGrassRadius = Vector2.Distance(new Vector2(27625 + lVer, 104500), new Vector2(lOrigin4.x, lOrigin4.z));
              lTempAngle = (float)(lGrassDistance / (2 * RunV.gPI * lGrassRadius) * 360);
              lAngle += lTempAngle;
              lTempAngle = lAngle - PubF.Int(lAngle);
              lAngle = PubF.Int(lAngle) % 360 + lTempAngle;
              lPos.x = lOrigin4.x - lGrassRadius * Mathf.Sin((lAngle + 90) / 180 * RunV.gPI);
              lPos.z = lOrigin4.z - lGrassRadius * Mathf.Cos((lAngle + 90) / 180 * RunV.gPI);
              lPos.y = 0;
              lHorseRotY = lAngle + 180;
              if (lCamOnly == false) {
                lCamMode = 1;
              }
            }
            else {
              lPos.x = 27625 + lVer;
              lPos.y = 0;
              lPos.z = 55500 + (RunV.gRacRoundDistance[3] - lHor);
              lHorseRotY = 0;
              if (lCamOnly == false) {
                lCamMode = 2;
              }
            }
          }
          else if (lHor >= RunV.gRacRoundDistance[3] && lHor <= RunV.gRacRoundDistance[4]) {
            lGrassDistance = (float)(lHor - RunV.gRacRoundDistance[3]) * (RunV.gRunDirtHalfRoundLenght + lVer * RunV.gPI) / RunV.gRunDirtHalfRoundLenght;
            lAngle = 0;
            lGrassRadius = Vector2.Distance(new Vector2(27625 + lVer, 55500), new Vector2(lOrigin3.x, lOrigin3.z));
            lTempAngle = (float)(lGrassDistance / (2 * RunV.gPI * lGrassRadius) * 360);
            lAngle += lTempAngle;
            lTempAngle = lAngle - PubF.Int(lAngle);
            lAngle = PubF.Int(lAngle) % 360 + lTempAngle;
            lPos.x = lOrigin3.x - lGrassRadius * Mathf.Sin((lAngle - 90) / 180 * RunV.gPI);
            lPos.z = lOrigin3.z - lGrassRadius * Mathf.Cos((lAngle - 90) / 180 * RunV.gPI);
            lPos.y = 0;
            lHorseRotY = lAngle;
            if (lCamOnly == false) {
              lCamMode = 1;
            }
          }
        }
      }
      // Camera-only calls compute lPos but store nothing; the lean and sway updates below still
      // run for index lHorse.
      if (lCamOnly) {
      }
      else if (lCalPosOnly) {
        lCCNewLookAt.x = lPos.x;
        lCCNewLookAt.y = lPos.y;
        lCCNewLookAt.z = lPos.z;
      }
      else {
        lHorsePos[lHorse].x = lPos.x;
        lHorsePos[lHorse].y = lPos.y;
        lHorsePos[lHorse].z = lPos.z;
        lHorseRot[lHorse].y = lHorseRotY;
        // Copied before this call adds its lean and sway, so the camera rotation holds the base
        // yaw plus the z tilt left by the previous call.
        lHorseCamRot[lHorse].x = lHorseRot[lHorse].x;
        lHorseCamRot[lHorse].y = lHorseRot[lHorse].y;
        lHorseCamRot[lHorse].z = lHorseRot[lHorse].z;
      }
      // Lean grows 10 units per 1000 of gTimeElapsed, capped at 4. With a gTimeElapsed of 16 that
      // is 0.16 per call, reaching 4 after 25 calls from zero.
      if (lCamMode == 1) {
        if (lHorseLRRotZ[lHorse] < 4) {
          lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse] + 10 * RunV.gTimeElapsed * 0.001f;
          if (lHorseLRRotZ[lHorse] > 4) {
            lHorseLRRotZ[lHorse] = 4;
          }
        }
      }
      else if (lCamMode == 2) {
        // Off the arcs the lean decays at the same rate and is clamped at 0.
        if (lHorseLRRotZ[lHorse] > 0) {
          lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse] - 10 * RunV.gTimeElapsed * 0.001f;
          if (lHorseLRRotZ[lHorse] < 0) {
            lHorseLRRotZ[lHorse] = 0;
          }
        }
      }
      else {
        lHorseLRRotZ[lHorse] = 0;
      }
      // Each pending left bump drives one half swing at 40 units per 1000 of gTimeElapsed, from 0
      // to 1 or back to 0. Each half swing consumes one count, so a count of 2 makes one full
      // out-and-back swing.
      if (RunV.gRacRunLeftBoom[lHorse] > 0) {
        // lHorseLRBoomMoveZ 0 means swinging out and 1 means returning; it flips at each end of
        // the swing.
        if (lHorseLRBoomMoveZ[lHorse] == 0) {
          lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] + 40 * RunV.gTimeElapsed * 0.001f;
          if (lHorseLRBoomZ[lHorse] > 1) {
            lHorseLRBoomZ[lHorse] = 1;
            lHorseLRBoomMoveZ[lHorse] = 1;
            RunV.gRacRunLeftBoom[lHorse] -= 1;
          }
        }
        else if (lHorseLRBoomMoveZ[lHorse] == 1) {
          lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] - 40 * RunV.gTimeElapsed * 0.001f;
          if (lHorseLRBoomZ[lHorse] < 0) {
            lHorseLRBoomZ[lHorse] = 0;
            lHorseLRBoomMoveZ[lHorse] = 0;
            RunV.gRacRunLeftBoom[lHorse] -= 1;
          }
        }
      }
      else if (RunV.gRacRunRightBoom[lHorse] > 0) {
        if (lHorseLRBoomMoveZ[lHorse] == 0) {
          lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] - 40 * RunV.gTimeElapsed * 0.001f;
          if (lHorseLRBoomZ[lHorse] < -1) {
            lHorseLRBoomZ[lHorse] = -1;
            lHorseLRBoomMoveZ[lHorse] = 1;
            RunV.gRacRunRightBoom[lHorse] -= 1;
          }
        }
        else if (lHorseLRBoomMoveZ[lHorse] == 1) {
          lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] + 40 * RunV.gTimeElapsed * 0.001f;
          if (lHorseLRBoomZ[lHorse] > 0) {
            lHorseLRBoomZ[lHorse] = 0;
            lHorseLRBoomMoveZ[lHorse] = 0;
            RunV.gRacRunRightBoom[lHorse] -= 1;
          }
        }
      }
      else {
        lHorseLRBoomZ[lHorse] = 0;
      }
      // The final roll is the arc lean plus the bump swing.
      lHorseRot[lHorse].z = lHorseLRRotZ[lHorse] + lHorseLRBoomZ[lHorse];
      // A falling gRacRunVer swings the yaw offset up toward 2 and a rising one swings it down
      // toward -2, at 20 units per 1000 of gTimeElapsed. The stored previous value is then
      // refreshed, so each change acts only once.
      if (RunV.gRacRunTempVer[lHorse] > RunV.gRacRunVer[lHorse]) {
        lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] + 20 * RunV.gTimeElapsed * 0.001f;
        if (lHorseLRRotY[lHorse] > 2) {
          lHorseLRRotY[lHorse] = 2;
        }
        RunV.gRacRunTempVer[lHorse] = (float)RunV.gRacRunVer[lHorse];
      }
      else if (RunV.gRacRunTempVer[lHorse] < RunV.gRacRunVer[lHorse]) {
        lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] - 20 * RunV.gTimeElapsed * 0.001f;
        if (lHorseLRRotY[lHorse] < -2) {
          lHorseLRRotY[lHorse] = -2;
        }
        RunV.gRacRunTempVer[lHorse] = (float)RunV.gRacRunVer[lHorse];
      }
      else if (RunV.gRacRunTempHor[lHorse] != RunV.gRacRunHor[lHorse]) {
        if (lHorseLRRotY[lHorse] > 0) {
          lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] - 20 * RunV.gTimeElapsed * 0.001f;
          if (lHorseLRRotY[lHorse] < 0) {
            lHorseLRRotY[lHorse] = 0;
          }
        }
        else if (lHorseLRRotY[lHorse] < 0) {
          lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] + 20 * RunV.gTimeElapsed * 0.001f;
          if (lHorseLRRotY[lHorse] > 0) {
            lHorseLRRotY[lHorse] = 0;
          }
        }
        RunV.gRacRunTempHor[lHorse] = (float)RunV.gRacRunHor[lHorse];
      }
      // The sway is added after lHorseRot.y was set from the course heading. Calls that skip that
      // assignment add onto the existing value.
      lHorseRot[lHorse].y = lHorseRot[lHorse].y + lHorseLRRotY[lHorse];
    }
}
