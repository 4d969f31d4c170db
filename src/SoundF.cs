/*
 * Keeps the race audio state in static fields: four AudioSource channels added to one scene
 * object, clips loaded from Resources, and the random phrase numbers and tags used for race
 * commentary. Prepare_AudioChannel has to run before SoundPlay or StopAllSound, because both index
 * AudSource and call methods on its entries. SoundPlay sends a clip to one channel, and two flags
 * can mute it. SortHorArr fills the ranking arrays, and RandNearHorseNo picks new phrase numbers
 * with their "F1"/"B1" tags.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundF : MonoBehaviour
{
	[NonSerialized]
	public static bool gGateOpenSound = default(bool);

	[NonSerialized]
	public static string[] g200SideFB = new string[4];

	[NonSerialized]
	public static int[] g200SpeakNo = new int[4];

	[NonSerialized]
	public static int[] g200SpeakPos = new int[4];

	[NonSerialized]
	public static int gStopSpeaker = default(int);

	[NonSerialized]
	public static bool gSpeaking = default(bool);

	[NonSerialized]
	public static int gSpeakNo = default(int);

	/// <summary>
	/// Sized one past RunV.gNoofRacingHorse when the class initializes, so slots 1..N hold the
	/// ranking and slot 0 is never written by SortHorArr.
	/// </summary>
	[NonSerialized]
	public static int[] lSortHorNo = new int[RunV.gNoofRacingHorse + 1];

	[NonSerialized]
	public static int[] lSortHorDistance = new int[RunV.gNoofRacingHorse + 1];

	[NonSerialized]
	public static bool gisSpeaking = default(bool);

	[NonSerialized]
	public static bool gisSpeakingNo = default(bool);

	[NonSerialized]
	public static string gStartSlowHorseFB = default(string);

	[NonSerialized]
	public static string gFirst200FB = default(string);

	[NonSerialized]
	public static string gSeeFrontLeadFB = default(string);

	[NonSerialized]
	public static int gSpeakNearRndNo = default(int);

	[NonSerialized]
	public static string gSpeakNearFB = default(string);

	[NonSerialized]
	public static int gSpeakNearInSideRndNo = default(int);

	[NonSerialized]
	public static string gSpeakNearInSideFB = default(string);

	[NonSerialized]
	public static int gSpeakNearOutSideRndNo = default(int);

	[NonSerialized]
	public static string gSpeakNearOutSideFB = default(string);

	[NonSerialized]
	public static int gSpeak1BodyRndNo = default(int);

	[NonSerialized]
	public static string gSpeak1BodyFB = default(string);

	[NonSerialized]
	public static int gSpeak2BodyRndNo = default(int);

	[NonSerialized]
	public static string gSpeak2BodyFB = default(string);

	[NonSerialized]
	public static int gSpeak3BodyRndNo = default(int);

	[NonSerialized]
	public static string gSpeak3BodyFB = default(string);

	[NonSerialized]
	public static int gBackHorseRndNo = default(int);

	[NonSerialized]
	public static string gBackHorseFB = default(string);

	[NonSerialized]
	public static string gFinishWinFB = default(string);

	[NonSerialized]
	public static string gFinishWinPhotoFB = default(string);

	[NonSerialized]
	public static string gFinishSecondFB = default(string);

	[NonSerialized]
	public static string gFinishSecondPhotoFB = default(string);

	[NonSerialized]
	public static string gFinishThirdFB = default(string);

	[NonSerialized]
	public static string g400FirstFB = default(string);

	[NonSerialized]
	public static string g400SecondFB = default(string);

	[NonSerialized]
	public static string g400ThirdFB = default(string);

	[NonSerialized]
	public static string g400FourthFB = default(string);

	[NonSerialized]
	public static string g400FifthFB = default(string);

	[NonSerialized]
	public static int g50RunFlag = default(int);

	/// <summary>
	/// Channel 3 is muted by gStopSpeaker in SoundPlay, and channels 0–2 are muted by gStopSound.
	/// </summary>
	[NonSerialized]
	public static AudioSource[] AudSource = new AudioSource[4];

	[NonSerialized]
	public static GameObject AudioChannel = default(GameObject);

	[NonSerialized]
	public static bool gSoundOpen = default(bool);

	/// <summary>
	/// A value of 1 makes SoundPlay ignore requests for every channel except 3.
	/// </summary>
	[NonSerialized]
	public static int gStopSound = default(int);

	[NonSerialized]
	public static AudioClip AudHorseRun = null;

	[NonSerialized]
	public static AudioClip AudHorseRun2 = null;

	[NonSerialized]
	public static AudioClip AudHorseRun200 = null;

	[NonSerialized]
	public static AudioClip AudHorseRun400 = null;

	[NonSerialized]
	public static AudioClip AudRacingStart = null;

	[NonSerialized]
	public static AudioClip AudStandOpen = null;

	[NonSerialized]
	public static AudioClip AudRunningBG = null;

	[NonSerialized]
	public static AudioClip AudBETSelect = null;

	[NonSerialized]
	public static AudioClip AudBETCoin = null;

	[NonSerialized]
	public static AudioClip AudBETCancel = null;

	[NonSerialized]
	public static AudioClip AudUpPer = null;

	public static void Prepare_AudioChannel()
	{
		int num = default(int);
		// GameObject.Find returns null when no active object has this name, and AddComponent would
		// then throw. Each call adds four new AudioSource components and overwrites the array
		// entries.
		AudioChannel = GameObject.Find("AudioChannel");
		num = 0;
		while (num < AudSource.Length)
		{
			AudSource[num] = (AudioSource)AudioChannel.AddComponent(typeof(AudioSource));
			num = num + 1;
		}
	}

	public static void Prepare_PubSound()
	{
		// Resources.Load returns null for a missing path, so any of these fields can stay null.
		AudBETSelect = (AudioClip)Resources.Load("BETSelect", typeof(AudioClip));
		AudBETCoin = (AudioClip)Resources.Load("BETCoin", typeof(AudioClip));
		AudBETCancel = (AudioClip)Resources.Load("BETCancel", typeof(AudioClip));
		AudUpPer = (AudioClip)Resources.Load("tran_coin", typeof(AudioClip));
	}

	public static void Prepare_Speaker()
	{
		AudHorseRun = (AudioClip)Resources.Load("Horse1", typeof(AudioClip));
		AudHorseRun2 = (AudioClip)Resources.Load("Horse1", typeof(AudioClip));
		AudHorseRun200 = (AudioClip)Resources.Load("Horse1_200", typeof(AudioClip));
		AudHorseRun400 = (AudioClip)Resources.Load("Horse1_400", typeof(AudioClip));
		AudRacingStart = (AudioClip)Resources.Load("RacingStart", typeof(AudioClip));
		AudStandOpen = (AudioClip)Resources.Load("StandOpen", typeof(AudioClip));
	}

	public static void SpeakerControl()
	{
	}

	public static void SpeakerSound(AudioClip lSound1, string lNoStr, int lHorseNo, int lHorseNo2)
	{
	}

	public static void SortHorArr()
	{
		int num = default(int);
		num = 1;
		while (num < lSortHorNo.Length)
		{
			// For each rank num starting at 1, stores RunF.FindHorsePos(num), then uses that value
			// as the index into RunV.gRacRunHor. The distance is cast to int, so 12.7 becomes 12.
			lSortHorNo[num] = RunF.FindHorsePos(num);
			lSortHorDistance[num] = (int)RunV.gRacRunHor[lSortHorNo[num]];
			num = num + 1;
		}
	}

	public static void RandNearHorseNo()
	{
		int num = default(int);
		// num starts at 0, so this loop draws at least once. It keeps drawing until the result is
		// nonzero and differs from the previous gSpeakNearRndNo, so the same phrase number never
		// comes twice in a row.
		while (gSpeakNearRndNo == num | num == 0)
		{
			num = PubF.Int(UnityEngine.Random.value * 3) + 1;
		}
		gSpeakNearRndNo = num;
		// Only 1 gives "F1". Both 2 and 3 give "B1", and any other value leaves gSpeakNearFB as it
		// was.
		switch (gSpeakNearRndNo)
		{
			case 1:
				gSpeakNearFB = "F1";
				break;
			case 2:
				gSpeakNearFB = "B1";
				break;
			case 3:
				gSpeakNearFB = "B1";
				break;
			default:
				break;
		}
		// The inside and outside choices are not random: both are fixed at 1 with "B1".
		gSpeakNearInSideRndNo = 1;
		gSpeakNearInSideFB = "B1";
		gSpeakNearOutSideRndNo = 1;
		gSpeakNearOutSideFB = "B1";
		// num carries over from the previous pick, so no redraw happens if it already differs from
		// the stored value. For example, if num is 2 and gSpeak1BodyRndNo was 3, gSpeak1BodyRndNo
		// becomes 2 without a new draw. The later loops behave the same way.
		while (gSpeak1BodyRndNo == num | num == 0)
		{
			num = PubF.Int(UnityEngine.Random.value * 4) + 1;
		}
		gSpeak1BodyRndNo = num;
		gSpeak1BodyFB = "B1";
		while (gSpeak2BodyRndNo == num | num == 0)
		{
			num = PubF.Int(UnityEngine.Random.value * 4) + 1;
		}
		gSpeak2BodyRndNo = num;
		gSpeak2BodyFB = "B1";
		while (gSpeak3BodyRndNo == num | num == 0)
		{
			num = PubF.Int(UnityEngine.Random.value * 3) + 1;
		}
		gSpeak3BodyRndNo = num;
		gSpeak3BodyFB = "B1";
		while (gBackHorseRndNo == num | num == 0)
		{
			num = PubF.Int(UnityEngine.Random.value * 3) + 1;
		}
		gBackHorseRndNo = num;
		gBackHorseFB = "B1";
	}

	public static void SoundPlay(int lChannel, AudioClip lSound, float lVolume, bool lLoop)
	{
		bool flag2 = default(bool);
		flag2 = true;
		// Channel 3 answers only to gStopSpeaker, and every other channel answers only to
		// gStopSound.
		if (lChannel != 3 && gStopSound == 1)
		{
			flag2 = false;
		}
		else if (lChannel == 3 && gStopSpeaker == 1)
		{
			flag2 = false;
		}
		if (!flag2)
		{
			return;
		}
		// A one-shot first stops the channel, so it cuts off any clip that is playing there,
		// looped or not.
		if (!lLoop)
		{
			AudSource[lChannel].Stop();
			AudSource[lChannel].PlayOneShot(lSound, lVolume);
		}
		else
		{
			// A looped request is dropped while the channel is busy. The new clip and volume take
			// effect only once the channel has stopped.
			if (AudSource[lChannel].isPlaying)
			{
				return;
			}
			AudSource[lChannel].clip = lSound;
			AudSource[lChannel].volume = lVolume;
			AudSource[lChannel].Play();
		}
	}

	/// <summary>
	/// Halts all four channels. This throws if Prepare_AudioChannel has not filled AudSource,
	/// because the entries are still null.
	/// </summary>
	public static void StopAllSound()
	{
		int num = default(int);
		num = 0;
		while (num < AudSource.Length)
		{
			AudSource[num].Stop();
			num = num + 1;
		}
	}

	public virtual void Main()
	{
	}
}
