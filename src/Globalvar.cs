/*
 * GameEnums holds named static strings and string arrays. Globalvar holds mutable static values
 * such as currency, level, win state, the current car and camera distance. These can be read and
 * changed anywhere in the game.
 */
using UnityEngine;


public static class GameEnums {
	public static string Score = "Scoredata";
	public static string TimeModeUnlockedLevs = "timemodeleveldata1";
	public static string knockoutModeUnlockedLevs = "knockoutmodeleveldata1";
	public static string careerModeUnlockedLevs = "careermodeleveldata1";
	public static string TotalScoreNsr = "totalScoreTest";
	public static string NoAdsDone = "noadsdata";
	public static string gplusclicked = "gplus";
	public static string car2unlock = "2ndcarunlock";
	public static string car3unlock = "3rdcarunlock";
	public static string car4unlock = "4thcarunlock";
	public static string car5unlock = "5thcarunlock";
	public static string car6unlock = "6thcarunlock";
	/// <summary>
	/// car7unlock and car8unlock hold the same string as car6unlock, so all three name one entry.
	/// </summary>
	public static string car7unlock = "6thcarunlock";
	public static string car8unlock = "6thcarunlock";
	public static string TotalUnlockedLevels = "TotalUnlockedLevels";
	/// <summary>
	/// Nine names, c1 through c9.
	/// </summary>
	public static string[] unlokallcars = {"c1","c2","c3","c4","c5","c6","c7","c8","c9"};
	public static string Pack1 = "pack1";
	public static string Pack2 = "pack2";
	public static string Pack3 = "pack3";
	public static string Pack4 = "pack4";
	public static string likedFree = "likedFree";
	public static string sharefree = "sharefree";
	public static string downloadfree = "downloadfree";
	/// <summary>
	/// Ten names, ca1 through ca10.
	/// </summary>
	public static string[] trackBonus = {"ca1","ca2","ca3","ca4","ca5","ca6","ca7","ca8","ca9","ca10"};
}

public static class Globalvar
{
	private enum gamestate{
		circuit,
		lapknock,
		timeattack
	}
	/// <summary>
	/// currency, allcoins, bonus and stars start at zero, and win starts false.
	/// </summary>
	public static int currency;
	public static int allcoins;
	/// <summary>
	/// Levels count from 1, not 0. levelno starts at 1 as well.
	/// </summary>
	public static int  currentlvl = 1;
    public static bool hideHud = true;
	/// <summary>
	/// level and gamestates start as empty strings rather than null, so string work on them needs
	/// no null check.
	/// </summary>
	public static string level = string.Empty;
	public  static int levelno = 1;
	public static bool win;
	public static string gamestates = string.Empty;
	public static GameObject car;
	/// <summary>
	/// Starts at 3.5, while carUpgrade starts at 1 and autoBoost starts true.
	/// </summary>
	public static float camDist = 3.5f;
	public static int carUpgrade = 1;
	public static bool autoBoost = true;
	public static int bonus;
	public static int stars;


}
