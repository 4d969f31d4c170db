// The game's own enums. Only the members the code names are declared; their values are the
// ones the int fields they are compared with carry (gRaceCardScreen, gLang, gRacLand and the
// running method are all ints).

/// <summary>
/// Values of RaceCard.gRaceCardScreen. 8 is never used.
/// </summary>
public enum RaceCard_Screen
{
	RaceCard = 1,
	SelectRace = 2,
	Exercise = 3,
	HowToPlay = 4,
	History = 5,
	TipsMessage = 6,
	ExitGame = 7,
	InputHints = 9,
	MessageBox = 10
}

/// <summary>
/// Values of RunV.gLang: 1 English; 2, the only other value, is Chinese and is never named.
/// </summary>
public enum Language
{
	EN = 1
}

/// <summary>
/// Values of RunV.gRacLand: 1 Sha Tin turf, 2 Happy Valley, 3 the all-weather track.
/// </summary>
public enum Land
{
	AWT = 3
}

/// <summary>
/// Running method of a runner, 1..4; the two methods between are never named.
/// </summary>
public enum Style
{
	ALLOUT = 1,
	WAIT = 4
}
