/*
 * Sets up the race scene's horses, jockeys, shadows, footprints and track-side objects.
 * Prepare_HorseJockey finds one template of each model in the scene and clones it for every racing
 * horse. It registers the animation clip names and calls Prepare_HorseTexture and
 * Prepare_JockeyTexture for each horse to build that horse's textures, tinting the silks through
 * getJockeyColor. The jockey builder reuses scratch textures that Prepare_HorseJockey allocates
 * before its jockey loop, so those two must run in that order. Per-horse arrays are indexed from
 * 1, and slot 1 always holds the template object found in the scene.
 */
using System;
using UnityEngine;
using Boo.Lang;

public partial class MainF : MonoBehaviour
{
    /// <summary>
    /// Returns at once and has no effect.
    /// </summary>
    public virtual void iPhoneVersionAdjectView()
    {
        return;
    }

    /// <summary>
    /// Builds every horse, jockey and shadow from the scene templates and textures them. Each
    /// template is renamed as soon as it is found, so the next GameObject.Find with the original
    /// name returns a different object still carrying that name.
    /// </summary>
    public virtual void Prepare_HorseJockey()
    {
        int lCounter;
        int i;

        gRunHorse[1] = GameObject.Find("Horse_Model");
        // Parks the template at z = -30; resetting the rotation to identity before adding 90
        // leaves a yaw of exactly 90 degrees, whatever the model was imported with.
        gRunHorse[1].transform.position = new Vector3(0, 0, -30);
        gRunHorse[1].transform.rotation = Quaternion.identity;
        {
            var r = gRunHorse[1].transform.eulerAngles;
            r.y = gRunHorse[1].transform.eulerAngles.y + 90;
            gRunHorse[1].transform.eulerAngles = r;
        }
        // Clones made later are named Horse_Model2, Horse_Model3 and so on, so slot n always
        // answers to Horse_Model plus n.
        gRunHorse[1].name = "Horse_Model1";
        ObjHorseShadow[1] = GameObject.Find("HorseShadow");
        ObjHorseShadow[1].transform.localScale = new Vector3(0.13f, 1, 0.6f);
        ObjHorseShadow[1].name = "HorseShadow1";

        // With gDevice 3 and gDisplayHML at most 2, the Ridder_Model rig is kept and the low-poly
        // one destroyed; every other setting keeps Ridder_Model_LowPoly. The later Find calls for
        // Ridder, Whip and their LowPoly forms test this same condition, so they pick parts from
        // the rig that was kept.
        if ((PubF.gDevice == 3) && (PubF.gDisplayHML <= 2))
        {
            UnityEngine.Object.Destroy(GameObject.Find("Ridder_Model_LowPoly"));
            gRunJockey[1] = GameObject.Find("Ridder_Model");
        }
        else
        {
            UnityEngine.Object.Destroy(GameObject.Find("Ridder_Model"));
            gRunJockey[1] = GameObject.Find("Ridder_Model_LowPoly");
        }

        gRunJockey[1].transform.position = new Vector3(0, 0, -30);
        gRunJockey[1].transform.rotation = Quaternion.identity;
        {
            var r = gRunJockey[1].transform.eulerAngles;
            r.y = gRunJockey[1].transform.eulerAngles.y + 90;
            gRunJockey[1].transform.eulerAngles = r;
        }
        gRunJockey[1].name = "Ridder_Model1";

        // Clones from slot 1 for horses 2 through gNoofRacingHorse; with one horse or fewer this
        // loop does nothing and only the templates exist.
        for (lCounter = 2; lCounter <= RunV.gNoofRacingHorse; lCounter++)
        {
            gRunHorse[lCounter] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(gRunHorse[1], gRunHorse[1].transform.position, Quaternion.identity);
            gRunHorse[lCounter].transform.position = new Vector3(0, 0, -30);
            gRunHorse[lCounter].transform.rotation = Quaternion.identity;
            {
                var r = gRunHorse[lCounter].transform.eulerAngles;
                r.y = gRunHorse[lCounter].transform.eulerAngles.y + 90;
                gRunHorse[lCounter].transform.eulerAngles = r;
            }
            gRunHorse[lCounter].name = "Horse_Model" + lCounter;

            ObjHorseShadow[lCounter] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(ObjHorseShadow[1], ObjHorseShadow[1].transform.position, Quaternion.identity);
            ObjHorseShadow[lCounter].name = "HorseShadow" + lCounter;
            ObjHorseShadow[lCounter].transform.localScale = new Vector3(0.13f, 1, 0.6f);
            // Every shadow clone is given the template's material array, so all shadows share the
            // same materials.
            ObjHorseShadow[lCounter].GetComponent<Renderer>().sharedMaterials = ObjHorseShadow[1].GetComponent<Renderer>().materials;

            gRunJockey[lCounter] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(gRunJockey[1], gRunJockey[1].transform.position, Quaternion.identity);
            // Instantiate was passed Quaternion.identity, so adding 90 gives the same yaw of 90
            // that the template received.
            gRunJockey[lCounter].transform.position = new Vector3(0, 0, -30);
            {
                var r = gRunJockey[lCounter].transform.eulerAngles;
                r.y = gRunJockey[lCounter].transform.eulerAngles.y + 90;
                gRunJockey[lCounter].transform.eulerAngles = r;
            }
            gRunJockey[lCounter].name = "Ridder_Model" + lCounter;
        }

        //=============================================================
        // Animation Load
        RunV.gRunHorseAction[1] = "HRRunSp01"; RunV.gRunHorseAction[2] = "HRAddSp02";
        RunV.gRunHorseAction[3] = "HRStopSp00"; RunV.gRunHorseAction[4] = "HRTurnLASp01"; RunV.gRunHorseAction[5] = "HRTurnLBSp01"; RunV.gRunHorseAction[6] = "HRTurnRASp01";
        RunV.gRunHorseAction[7] = "HRTurnRBSp01"; RunV.gRunHorseAction[8] = "HRBigAddSp03";
        RunV.gRunHorseAction[9] = "HRStandA"; RunV.gRunHorseAction[10] = "HRStandB";
        RunV.gRunHorseAction[11] = "HRStandE";

        // The jockey table has 17 clip names against the horse's 11, matching the bounds of the
        // loops below.
        RunV.gRunJockeyAction[1] = "RdRunSp01"; RunV.gRunJockeyAction[2] = "RdAddSp02"; RunV.gRunJockeyAction[3] = "RdStopSp00";
        RunV.gRunJockeyAction[4] = "RdTurnLASp01"; RunV.gRunJockeyAction[5] = "RdTurnLBSp01"; RunV.gRunJockeyAction[6] = "RdTurnRASp01"; RunV.gRunJockeyAction[7] = "RdTurnRBSp01";
        RunV.gRunJockeyAction[8] = "RdBigAddSp03"; RunV.gRunJockeyAction[9] = "RdLFGASp03"; RunV.gRunJockeyAction[10] = "RdLFGBSp03"; RunV.gRunJockeyAction[11] = "RdRFGASp03"; RunV.gRunJockeyAction[12] = "RdRFGBSp03";
        RunV.gRunJockeyAction[13] = "RdStandA"; RunV.gRunJockeyAction[14] = "RdStandB"; RunV.gRunJockeyAction[15] = "RdStandC"; RunV.gRunJockeyAction[16] = "RdStandD"; RunV.gRunJockeyAction[17] = "RdStandE";

        for (lCounter = 1; lCounter <= RunV.gNoofRacingHorse; lCounter++)
        {
            // Each name in the tables is looked up as a clip on the model and set to play once, so
            // every name must exist on every clone.
            for (i = 1; i <= 11; i++) gRunHorse[lCounter].GetComponent<Animation>()[RunV.gRunHorseAction[i]].wrapMode = WrapMode.Once;
            for (i = 1; i <= 17; i++) gRunJockey[lCounter].GetComponent<Animation>()[RunV.gRunJockeyAction[i]].wrapMode = WrapMode.Once;
            // Synchronizes the clips on animation layer 0 for both horse and jockey of this
            // number.
            gRunHorse[lCounter].GetComponent<Animation>().SyncLayer(0);
            gRunJockey[lCounter].GetComponent<Animation>().SyncLayer(0);
        }
        //=============================================================

        for (lCounter = 1; lCounter <= RunV.gNoofRacingHorse; lCounter++)
        {
            // Each pass finds one object still named Horse (the mesh inside a horse model) and
            // renames it to Horse plus n, so the next pass finds another one. This only works
            // because the clones above were made before any mesh was renamed.
            gRunHorseRenderer[lCounter] = GameObject.Find("Horse");
            gRunHorseRenderer[lCounter].name = "Horse" + lCounter;

            // Outside the high-poly setting, the coat material switches to Unlit/Texture and the
            // hair material at index 1 to Unlit/Transparent.
            if (((PubF.gDevice == 3) && (PubF.gDisplayHML <= 2)) == false)
            {
                gRunHorseRenderer[lCounter].GetComponent<Renderer>().materials[0].shader = Shader.Find("Unlit/Texture");
                gRunHorseRenderer[lCounter].GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Transparent");
            }
            // Fills TexHorse[n] and TexHorseHair[n], which the next lines assign.
            Prepare_HorseTexture(lCounter);
            // For horses after the first, the material array is replaced by horse 1's materials;
            // the writes through material and materials below then give this renderer its own
            // instances, so each horse keeps its own coat.
            if (lCounter != 1) gRunHorseRenderer[lCounter].GetComponent<Renderer>().sharedMaterials = gRunHorseRenderer[1].GetComponent<Renderer>().materials;
            gRunHorseRenderer[lCounter].GetComponent<Renderer>().material.mainTexture = TexHorse[lCounter];
            //==========
            gRunHorseRenderer[lCounter].GetComponent<Renderer>().materials[1].SetTexture("_MainTex", TexHorseHair[lCounter]);
            // Every shadow uses TexHorse_Shadow[1], whatever its horse number.
            ObjHorseShadow[lCounter].GetComponent<Renderer>().material.mainTexture = TexHorse_Shadow[1];
        }


        // Silk layout buffers: a 128x128 background, a 64x128 cap, a 128x64 body and a 64x64
        // sleeve, each with a same-sized temp copy. These fields are reused for every horse by
        // Prepare_JockeyTexture, so they must exist before the loop below calls it.
        lTexShirtBG = new UnityEngine.Texture2D(128, 128, TextureFormat.RGBA32, false);
        lTexCap0 = new UnityEngine.Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height, TextureFormat.RGBA32, false);
        lTexBody0 = new UnityEngine.Texture2D(lTexShirtBG.width, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);
        lTexSleeve0 = new UnityEngine.Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);
        lTexTempCap = new UnityEngine.Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height, TextureFormat.RGBA32, false);
        lTexTempBody = new UnityEngine.Texture2D(lTexShirtBG.width, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);
        lTexTempSleeve = new UnityEngine.Texture2D(lTexShirtBG.width / 2, lTexShirtBG.height / 2, TextureFormat.RGBA32, false);

        // Final jockey textures are RGB24, so the composite carries no alpha channel.
        for (lCounter = 1; lCounter <= RunV.gNoofRacingHorse; lCounter++) TexJockey[lCounter] = new UnityEngine.Texture2D(lTexShirtBG.width, lTexShirtBG.height, TextureFormat.RGB24, false);

        for (lCounter = 1; lCounter <= RunV.gNoofRacingHorse; lCounter++)
        {
            // Same find-and-rename pattern as the horse meshes, picking the body mesh of the rig
            // kept earlier.
            if ((PubF.gDevice == 3) && (PubF.gDisplayHML <= 2)) gRunJockeyRenderer[lCounter] = GameObject.Find("Ridder");
            else gRunJockeyRenderer[lCounter] = GameObject.Find("Ridder_LowPoly");
            gRunJockeyRenderer[lCounter].name = "Ridder" + lCounter;

            if (((PubF.gDevice == 3) && (PubF.gDisplayHML <= 2)) == false)
            {
                gRunJockeyRenderer[lCounter].GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Texture");
            }

            Prepare_JockeyTexture(lCounter);
            if (lCounter != 1) gRunJockeyRenderer[lCounter].GetComponent<Renderer>().sharedMaterial = gRunHorseRenderer[1].GetComponent<Renderer>().material;
            // Writing through material gives this renderer its own instance, so the silks texture
            // applies to this jockey only.
            gRunJockeyRenderer[lCounter].GetComponent<Renderer>().material.mainTexture = TexJockey[lCounter];
            //==========

            if ((PubF.gDevice == 3) && (PubF.gDisplayHML <= 2)) gRunJockeyRenderer[lCounter] = GameObject.Find("Whip");
            else gRunJockeyRenderer[lCounter] = GameObject.Find("Whip_LowPoly");
            // The Find just above overwrites gRunJockeyRenderer[n] with the whip, so after this
            // loop each slot holds a whip and the jockey's body is reachable only by its new name,
            // Ridder plus n.
            gRunJockeyRenderer[lCounter].name = "Whip" + lCounter;
            if (lCounter != 1) gRunJockeyRenderer[lCounter].GetComponent<Renderer>().sharedMaterial = gRunHorseRenderer[1].GetComponent<Renderer>().material;
            // The whip is painted with the same silks texture as its jockey.
            gRunJockeyRenderer[lCounter].GetComponent<Renderer>().material.mainTexture = TexJockey[lCounter];
            //==========
        }

        // The pointer object is only turned to a yaw of 90; its position is left as found.
        lHorsePointer = GameObject.Find("Hr_Pointer_obj");
        lHorsePointer.transform.rotation = Quaternion.identity;
        {
            var r = lHorsePointer.transform.eulerAngles;
            r.y = lHorsePointer.transform.eulerAngles.y + 90;
            lHorsePointer.transform.eulerAngles = r;
        }

        // Footprints are skipped on gDevice 1, on gDevice 2 with gHDSD 1, and on gDevice 3 with
        // gDisplayHML 3; in those cases ObjFootHole keeps only whatever it held before.
        if (PubF.gDevice == 1) return;
        if ((PubF.gDevice == 2) && (StartupF.gHDSD == 1)) return;
        if ((PubF.gDevice == 3) && (PubF.gDisplayHML == 3)) return;

        // Slot [1,1] is the scene template for every footprint.
        ObjFootHole[1, 1] = GameObject.Find("FootHole");
        ObjFootHole[1, 1].transform.localScale = new Vector3(0.09f, 1, 0.13f);

        // Thirty footprints per horse; with 8 horses that is 240 slots, the template plus 239
        // clones, all sharing the template's materials.
        for (lCounter = 1; lCounter <= RunV.gNoofRacingHorse; lCounter++)
        {
            for (i = 1; i <= 30; i++)
            {
                // Skips the template's own slot so it is not cloned onto itself.
                if ((lCounter == 1) && (i == 1)) continue;
                ObjFootHole[lCounter, i] = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(ObjFootHole[1, 1], ObjFootHole[1, 1].transform.position, Quaternion.identity);
                ObjFootHole[lCounter, i].GetComponent<Renderer>().sharedMaterials = ObjFootHole[1, 1].GetComponent<Renderer>().materials;
            }
        }
    }

    /// <summary>
    /// Builds TexHorse[n] from the coat texture chosen by gRacHORHR[n], then layers on a common
    /// cloth, the horse's own cloth number and a randomly chosen number overlay. It also loads the
    /// hair texture chosen by gRacHORHair[n]. Because the overlay is random, two calls for the same
    /// horse can give different results.
    /// </summary>
    public virtual void Prepare_HorseTexture(int lHorseNo)
    {
        UnityEngine.Texture2D lq = null;
        UnityEngine.Texture2D lr = null;
        UnityEngine.Texture2D lc = null;
        UnityEngine.Texture2D lo = null;

        UnityEngine.Texture2D w = null;
        int i;

        // horse texture
        lq = (UnityEngine.Texture2D)Resources.Load("Horse0" + PubF.Right("00" + RunV.gRacHORHR[lHorseNo], 2));

        // Cloth
        lc = (UnityEngine.Texture2D)Resources.Load("Cloth_02");

        // The per-horse cloth overlay is chosen by horse number, so horse 3 loads Cloth_No3.
        lr = (UnityEngine.Texture2D)Resources.Load("Cloth_No" + lHorseNo);

        // number
        w = (UnityEngine.Texture2D)Resources.Load("Object_0" + PubF.Right("00" + (PubF.Int(UnityEngine.Random.value * 9) + 1), 2));

        // Creates an RGB24 texture the size of the coat and copies the coat into it. The cloth and
        // cloth-number layers are combined at x 0 and y at half the coat height (128 for a
        // 256-high coat), and the random overlay at 0,0, each call replacing TexHorse[n] with its
        // result.
        TexHorse[lHorseNo] = new UnityEngine.Texture2D(lq.width, lq.height, TextureFormat.RGB24, false);
        TexHorse[lHorseNo] = PubF.CopyTex(TexHorse[lHorseNo], lq);
        TexHorse[lHorseNo] = PubF.CombineTex(TexHorse[lHorseNo], lc, 0, lq.height / 2);
        TexHorse[lHorseNo] = PubF.CombineTex(TexHorse[lHorseNo], lr, 0, lq.height / 2);
        TexHorse[lHorseNo] = PubF.CombineTex(TexHorse[lHorseNo], w, 0, 0);

        // hair texture
        TexHorseHair[lHorseNo] = (UnityEngine.Texture2D)Resources.Load("HorseHair" + RunV.gRacHORHair[lHorseNo]);

        lq = null;
        lr = null;
        lc = null;
        lo = null;
        w = null;

        // Reloads shadow textures 1 to 5 on every call; only slot 1 is read in this file.
        for (i = 1; i <= 5; i++) TexHorse_Shadow[i] = (UnityEngine.Texture2D)Resources.Load("Horse_Shadow" + i);
    }

    /// <summary>
    /// Builds horse n's silks in TexJockey[n] from three parts: cap, body and sleeve. Each part
    /// starts from a base layer tinted with colour 0 for race gRacNo and horse n. It then adds up
    /// to two style layers, named from the style number with -1 and -2, tinted with colours 1 and
    /// 2. The scratch textures are shared fields, so each part is rebuilt from its base on every
    /// call before the result is copied into TexJockey[n].
    /// </summary>
    public virtual void Prepare_JockeyTexture(int lHorseNo)
    {
        string w;
        UnityEngine.Texture2D lw = null; // File

        //--------Shirt BG Color
        lTexShirtBG = PubF.CopyTex(lTexShirtBG, (UnityEngine.Texture2D)Resources.Load("Rd_Layer0"));
        //--------Cap Color 
        lTexCap0 = PubF.CopyTex(lTexCap0, (UnityEngine.Texture2D)Resources.Load("Cap0"));
        // TexAddcolor is given the cap's colour-0 code, turned into a colour by getJockeyColor.
        lTexCap0 = PubF.TexAddcolor(lTexCap0, getJockeyColor(StartupF.gSRunCapColour0[RunV.gRacNo, lHorseNo]));
        lw = null;
        // A cap style of 3 looks up Cap3-1 here and Cap3-2 below.
        lw = (UnityEngine.Texture2D)Resources.Load("Cap" + StartupF.gSRunCapStyle[RunV.gRacNo, lHorseNo] + "-1");
        // Resources.Load gives null when no such resource exists, so a style can add none, one or
        // both extra layers.
        if (lw != null)
        {
            lTexTempCap = PubF.CopyTex(lTexTempCap, lw);
            lTexTempCap = PubF.TexAddcolor(lTexTempCap, getJockeyColor(StartupF.gSRunCapColour1[RunV.gRacNo, lHorseNo]));
            PubF.CombineTex(lTexCap0, lTexTempCap, 0, 0);
        }
        lw = null;
        lw = (UnityEngine.Texture2D)Resources.Load("Cap" + StartupF.gSRunCapStyle[RunV.gRacNo, lHorseNo] + "-2");
        if (lw != null)
        {
            lTexTempCap = PubF.CopyTex(lTexTempCap, lw);
            lTexTempCap = PubF.TexAddcolor(lTexTempCap, getJockeyColor(StartupF.gSRunCapColour2[RunV.gRacNo, lHorseNo]));
            PubF.CombineTex(lTexCap0, lTexTempCap, 0, 0);
        }

        //--------Body Shirt Color
        lTexBody0 = PubF.CopyTex(lTexBody0, (UnityEngine.Texture2D)Resources.Load("Body0"));
        // Same base-plus-styles sequence as the cap, using the body colour and style tables.
        lTexBody0 = PubF.TexAddcolor(lTexBody0, getJockeyColor(StartupF.gSRunBodyColour0[RunV.gRacNo, lHorseNo]));
        lw = null;
        lw = (UnityEngine.Texture2D)Resources.Load("Body" + StartupF.gSRunBodyStyle[RunV.gRacNo, lHorseNo] + "-1");
        if (lw != null)
        {
            lTexTempBody = PubF.CopyTex(lTexTempBody, lw);
            lTexTempBody = PubF.TexAddcolor(lTexTempBody, getJockeyColor(StartupF.gSRunBodyColour1[RunV.gRacNo, lHorseNo]));
            PubF.CombineTex(lTexBody0, lTexTempBody, 0, 0);
        }
        lw = null;
        lw = (UnityEngine.Texture2D)Resources.Load("Body" + StartupF.gSRunBodyStyle[RunV.gRacNo, lHorseNo] + "-2");
        if (lw != null)
        {
            lTexTempBody = PubF.CopyTex(lTexTempBody, lw);
            lTexTempBody = PubF.TexAddcolor(lTexTempBody, getJockeyColor(StartupF.gSRunBodyColour2[RunV.gRacNo, lHorseNo]));
            PubF.CombineTex(lTexBody0, lTexTempBody, 0, 0);
        }

        //--------Sleeve Shirt Color 
        lTexSleeve0 = PubF.CopyTex(lTexSleeve0, (UnityEngine.Texture2D)Resources.Load("Sleeve0"));
        // Same sequence again for the sleeve, on the 64x64 buffer.
        lTexSleeve0 = PubF.TexAddcolor(lTexSleeve0, getJockeyColor(StartupF.gSRunSleeveColour0[RunV.gRacNo, lHorseNo]));
        lw = null;
        lw = (UnityEngine.Texture2D)Resources.Load("Sleeve" + StartupF.gSRunSleeveStyle[RunV.gRacNo, lHorseNo] + "-1");
        if (lw != null)
        {
            lTexTempSleeve = PubF.CopyTex(lTexTempSleeve, lw);
            lTexTempSleeve = PubF.TexAddcolor(lTexTempSleeve, getJockeyColor(StartupF.gSRunSleeveColour1[RunV.gRacNo, lHorseNo]));
            PubF.CombineTex(lTexSleeve0, lTexTempSleeve, 0, 0);
        }
        lw = null;
        lw = (UnityEngine.Texture2D)Resources.Load("Sleeve" + StartupF.gSRunSleeveStyle[RunV.gRacNo, lHorseNo] + "-2");
        if (lw != null)
        {
            lTexTempSleeve = PubF.CopyTex(lTexTempSleeve, lw);
            lTexTempSleeve = PubF.TexAddcolor(lTexTempSleeve, getJockeyColor(StartupF.gSRunSleeveColour2[RunV.gRacNo, lHorseNo]));
            PubF.CombineTex(lTexSleeve0, lTexTempSleeve, 0, 0);
        }
        //---------------
        TexJockey[lHorseNo] = PubF.CopyTex(TexJockey[lHorseNo], lTexShirtBG);
        TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], lTexCap0, 0, 0);
        // The cap goes at 0,0 and the body at y 64, half the background height.
        TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], lTexBody0, 0, lTexShirtBG.height / 2);
        // The 64x64 sleeve is combined at x 36, y 0.
        TexJockey[lHorseNo] = PubF.CombineTex(TexJockey[lHorseNo], lTexSleeve0, 36, 0);
    }

    /// <summary>
    /// Maps a silks colour code from 1 to 23 to a fixed opaque colour, mostly written as 0-255
    /// channel values divided by 255; for example, code 21 gives red 1, green 65/255 (about 0.255)
    /// and blue 0. Any other code, including 0 or a negative value, falls to the default and gives
    /// black, the same as code 1.
    /// </summary>
    public virtual UnityEngine.Color getJockeyColor(int lColor)
    {
        UnityEngine.Color lC = new UnityEngine.Color();
        switch (lColor)
        {
            case 1: lC = new UnityEngine.Color(0, 0, 0, 1); break; // 第一組 的 黑色 (4種)
            case 2: lC = new UnityEngine.Color(75.0f / 255.0f, 75.0f / 255.0f, 65.0f / 255.0f, 1); break;
            case 3: lC = new UnityEngine.Color(25.0f / 255.0f, 25.0f / 255.0f, 0.0f / 255.0f, 1); break;
            case 4: lC = new UnityEngine.Color(0.0f / 255.0f, 65.0f / 255.0f, 25.0f / 255.0f, 1); break;
            case 5: lC = new UnityEngine.Color(0.0f / 255.0f, 230.0f / 255.0f, 230.0f / 255.0f, 1); break; // 第二組 的 天藍色 (4種)
            case 6: lC = new UnityEngine.Color(55.0f / 255.0f, 225.0f / 255.0f, 195.0f / 255.0f, 1); break;
            case 7: lC = new UnityEngine.Color(255.0f / 255.0f, 55.0f / 255.0f, 225.0f / 255.0f, 1); break;
            case 8: lC = new UnityEngine.Color(165.0f / 255.0f, 0.0f / 255.0f, 175.0f / 255.0f, 1); break;
            case 9: lC = new UnityEngine.Color(225.0f / 255.0f, 165.0f / 255.0f, 255.0f / 255.0f, 1); break; // 第三組 的 淡紫色 (5種)
            case 10: lC = new UnityEngine.Color(215.0f / 255.0f, 215.0f / 255.0f, 50.0f / 255.0f, 1); break;
            case 11: lC = new UnityEngine.Color(125.0f / 255.0f, 25.0f / 255.0f, 0.0f / 255.0f, 1); break;
            case 12: lC = new UnityEngine.Color(225.0f / 255.0f, 195.0f / 255.0f, 125.0f / 255.0f, 1); break;
            case 13: lC = new UnityEngine.Color(0.2f, 0.19803f, 0.0f / 255.0f, 1); break; //汚金色(20071013)
            case 14: lC = new UnityEngine.Color(127.0f / 255.0f, 255.0f / 255.0f, 127.0f / 255.0f, 1); break; // 第四組 的 翠綠色 (4種)
            case 15: lC = new UnityEngine.Color(0.0f / 255.0f, 0.0f / 255.0f, 255.0f / 255.0f, 1); break;
            case 16: lC = new UnityEngine.Color(0.0f / 255.0f, 55.0f / 255.0f, 255.0f / 255.0f, 1); break;
            case 17: lC = new UnityEngine.Color(0.0f / 255.0f, 0.0f / 255.0f, 100.0f / 255.0f, 1); break;
            case 18: lC = new UnityEngine.Color(0.0f / 255.0f, 127.0f / 255.0f, 255.0f / 255.0f, 1); break; // 第五組 的 水藍色 (4種) 
            case 19: lC = new UnityEngine.Color(65.0f / 255.0f, 190.0f / 255.0f, 255.0f / 255.0f, 1); break;
            case 20: lC = new UnityEngine.Color(185.0f / 255.0f, 185.0f / 255.0f, 185.0f / 255.0f, 1); break;
            case 21: lC = new UnityEngine.Color(255.0f / 255.0f, 65.0f / 255.0f, 0.0f / 255.0f, 1); break;
            case 22: lC = new UnityEngine.Color(23.0f / 255.0f, 68.0f / 255.0f, 189.0f / 255.0f, 1); break;
            case 23: lC = new UnityEngine.Color(0.0f / 255.0f, 121.0f / 255.0f, 72.0f / 255.0f, 1); break;
            default: lC = new UnityEngine.Color(0, 0, 0, 1); break;
        }
        return lC;
    }

    /// <summary>
    /// For each group of track-side objects, finds the first member, renames it with a _Source
    /// suffix and passes it with each member name to SharedMaterialSameName. The loops cover
    /// GSLowLugger 2 to 20 (19 names), LightTower 1 to 4, RotateHighLugger 2 to 7 and SHighLugger 2
    /// to 20. It then shows or hides the two distance marker objects.
    /// </summary>
    public virtual void Prepare_Lugger()
    {
        UnityEngine.GameObject TempObject = null;
        int i;

        TempObject = GameObject.Find("Lugger_W_RA01");
        // After the rename, the source no longer carries the name Lugger_W_RA01 that is passed on
        // the next line.
        TempObject.name = "Lugger_W_RA01_Source";
        SharedMaterialSameName(TempObject, "Lugger_W_RA01", null);
        SharedMaterialSameName(TempObject, "Lugger_W_RB01", null);
        SharedMaterialSameName(TempObject, "Lugger_W_RACorner", null);
        SharedMaterialSameName(TempObject, "Lugger_W_RC01", null);
        SharedMaterialSameName(TempObject, "Lugger_W_RD01", null);
        SharedMaterialSameName(TempObject, "Lugger_W_S01", null);
        SharedMaterialSameName(TempObject, "Lugger_W_Sand_01", null);
        SharedMaterialSameName(TempObject, "Lugger_WinPoint_Grass", null);
        SharedMaterialSameName(TempObject, "Lugger_WinPoint_Sand", null);
        TempObject = GameObject.Find("GSLowLugger_01");
        TempObject.name = "GSLowLugger_Source";
        for (i = 2; i <= 20; i++) SharedMaterialSameName(TempObject, "GSLowLugger_" + PubF.Right("0" + i, 2), null);
        TempObject = GameObject.Find("LightTower00");
        TempObject.name = "LightTower_Source";
        for (i = 1; i <= 4; i++) SharedMaterialSameName(TempObject, "LightTower" + PubF.Right("0" + i, 2), null);
        TempObject = GameObject.Find("RotateHighLugger01");
        TempObject.name = "RotateHighLugger_Source";
        for (i = 2; i <= 7; i++) SharedMaterialSameName(TempObject, "RotateHighLugger" + PubF.Right("0" + i, 2), null);
        TempObject = GameObject.Find("SHighLugger01");
        TempObject.name = "SHighLugger_Source";
        for (i = 2; i <= 20; i++) SharedMaterialSameName(TempObject, "SHighLugger" + PubF.Right("0" + i, 2), null);
        TempObject = null;
        ObjLugger_W_Race1000 = GameObject.Find("Lugger_W_Race1000");
        ObjLugger_W_Race1800 = GameObject.Find("Lugger_W_Race1800");
        // A distance of 1000 shows only the 1000 marker, and 1600 or 1800 shows only the 1800
        // marker; any other distance hides both. The fields are cleared afterwards, but the
        // renderer states stay as set.
        if (RunV.gRacDistance == 1000) ObjLugger_W_Race1000.GetComponent<Renderer>().enabled = true; else ObjLugger_W_Race1000.GetComponent<Renderer>().enabled = false;
        if ((RunV.gRacDistance == 1600) || (RunV.gRacDistance == 1800)) ObjLugger_W_Race1800.GetComponent<Renderer>().enabled = true; else ObjLugger_W_Race1800.GetComponent<Renderer>().enabled = false;
        ObjLugger_W_Race1000 = null;
        ObjLugger_W_Race1800 = null;
    }

    /// <summary>
    /// Applies the same source-and-names pattern as Prepare_Lugger to another set of track objects,
    /// all keyed to Lugger_Corner_A. The hill loop covers 1 to 8, and the Lugger_W_S loops cover 0
    /// to 7 and 13 to 18, leaving 8 to 12 out.
    /// </summary>
    public virtual void Prepare_Lugger_HV()
    {
        GameObject TempObject = null;
        int i;


        TempObject = GameObject.Find("Lugger_Corner_A");
        // Renaming first keeps this source distinct from every name passed below.
        TempObject.name = "Lugger_Corner_A_Source";
        SharedMaterialSameName(TempObject, "Lugger_Corner_B", null);
        SharedMaterialSameName(TempObject, "Lugger_Corner_C", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnA_01a", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnA_01b", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnA_02a", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnA_02b", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnB01", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnB01", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnB_02", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnC01a", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnC01b", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnD01", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnE01", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnF01a", null);
        SharedMaterialSameName(TempObject, "Lugger_TurnF02a", null);
        for (i = 1; i <= 8; i++) SharedMaterialSameName(TempObject, "Lugger_W_Hill" + PubF.Right("0" + i, 2), null);
        for (i = 0; i <= 7; i++) SharedMaterialSameName(TempObject, "Lugger_W_S" + PubF.Right("0" + i, 2), null);
        for (i = 13; i <= 18; i++) SharedMaterialSameName(TempObject, "Lugger_W_S" + PubF.Right("0" + i, 2), null);
        SharedMaterialSameName(TempObject, "Lugger_W_Special01", null);
        SharedMaterialSameName(TempObject, "Temp_TurnF01b", null);
        SharedMaterialSameName(TempObject, "Temp_TurnF02b", null);
        TempObject = null;
    }
}
