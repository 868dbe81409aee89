/*
 * Seeds default saved progress on first launch, tracks Play Games sign-in through an event, and
 * unlocks achievements from saved level counts. Start initialises the service, subscribes to the
 * success event, and writes each group of default PlayerPrefs values only when that group's key is
 * missing, so existing progress is kept. OnDisable removes the subscription, and checkAchievments
 * is static and reads stored counts whenever it is called.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {

	/// <summary>
	/// Set to true once a sign-in succeeds; this class never sets it back to false.
	/// </summary>
	public static bool isSignG;

	public static string LB_1="CgkIj-iUl-QNEAIQAA";

	public static string ACH_1="CgkIj-iUl-QNEAIQAQ";
	public static string ACH_2="CgkIj-iUl-QNEAIQAg";
	public static string ACH_3="CgkIj-iUl-QNEAIQAw";
	public static string ACH_4="CgkIj-iUl-QNEAIQBA";
	public static string ACH_5="CgkIj-iUl-QNEAIQBQ";

	/// <summary>
	/// Overwrites any saved progress with an unlocked level count of 11.
	/// </summary>
	void unlockelevels()
	{
		PlayerPrefs.SetInt (GameEnums.TotalUnlockedLevels, 11);
	}
	// Use this for initialization
	void Start () 
	{

			PlayGameServices.init("YOUR_PLAY_GAMES_APP_ID", true, true, true);
		
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;

		
		
		// Only the first car key is checked, so if it exists the whole block is skipped; otherwise
		// the first car starts unlocked and the other eight locked.
		if(!PlayerPrefs.HasKey(GameEnums.unlokallcars[0]))
		{

			PlayerPrefs.SetString(GameEnums.unlokallcars[0],"true");
			PlayerPrefs.SetString(GameEnums.unlokallcars[1],"false");
			PlayerPrefs.SetString(GameEnums.unlokallcars[2],"false");
			PlayerPrefs.SetString(GameEnums.unlokallcars[3],"false");
			PlayerPrefs.SetString(GameEnums.unlokallcars[4],"false");
			PlayerPrefs.SetString(GameEnums.unlokallcars[5],"false");
			PlayerPrefs.SetString(GameEnums.unlokallcars[6],"false");
			PlayerPrefs.SetString(GameEnums.unlokallcars[7],"false");
			PlayerPrefs.SetString(GameEnums.unlokallcars[8],"false");

		}

		// New players start with one unlocked level.
		if(!PlayerPrefs.HasKey(GameEnums.TotalUnlockedLevels))
		{
			
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevels,1);
		}



		if(!PlayerPrefs.HasKey(GameEnums.Score))
		{
			
			PlayerPrefs.SetInt(GameEnums.Score,0);
		}


		
		// Pack1 guards all four pack flags, so they are written together only when Pack1 has never
		// been saved.
		if(!PlayerPrefs.HasKey(GameEnums.Pack1))
		{
			
			PlayerPrefs.SetString(GameEnums.Pack1,"false");
			PlayerPrefs.SetString(GameEnums.Pack2,"false");
			PlayerPrefs.SetString(GameEnums.Pack3,"false");
			PlayerPrefs.SetString(GameEnums.Pack4,"false");
		
		}





		if(!PlayerPrefs.HasKey(GameEnums.likedFree))
		{
			PlayerPrefs.SetString(GameEnums.likedFree,"false");
			PlayerPrefs.SetString(GameEnums.sharefree,"false");
			PlayerPrefs.SetString(GameEnums.downloadfree,"false");
		}
		
		
		
		// The first track bonus key stands for all ten, so indexes 0 to 9 are set to false
		// together.
		if(!PlayerPrefs.HasKey(GameEnums.trackBonus[0]))
		{
			PlayerPrefs.SetString(GameEnums.trackBonus[0],"false");
			PlayerPrefs.SetString(GameEnums.trackBonus[1],"false");
			PlayerPrefs.SetString(GameEnums.trackBonus[2],"false");
			PlayerPrefs.SetString(GameEnums.trackBonus[3],"false");
			PlayerPrefs.SetString(GameEnums.trackBonus[4],"false");
			PlayerPrefs.SetString(GameEnums.trackBonus[5],"false");
			PlayerPrefs.SetString(GameEnums.trackBonus[6],"false");
			PlayerPrefs.SetString(GameEnums.trackBonus[7],"false");
			PlayerPrefs.SetString(GameEnums.trackBonus[8],"false");
			PlayerPrefs.SetString(GameEnums.trackBonus[9],"false");
		}


		if (!PlayerPrefs.HasKey ("newgamename")) {
			PlayerPrefs.SetString ("newgamename", "somegame");
		}
		

		if (!PlayerPrefs.HasKey ("oldgames")) {
			PlayerPrefs.SetString ("oldgames", "alloldgames");
		}
	 
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnDisable()
	{

		// Pairs with the subscription in Start, so a disabled object's handler stops receiving
		// sign-in events.
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	}

	void authenticationSucceededEvent( string param ) 
	{
		isSignG = true;
	}



	
	/// <summary>
	/// Each threshold is checked on its own, so with 10 unlocked levels one call unlocks
	/// achievements 1, 3, 4 and 5, while achievement 2 needs time-mode levels to reach 4.
	/// </summary>
	public static void checkAchievments()
	{
		
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevels)>=2) {
			PlayGameServices.unlockAchievement(ACH_1,true);
		}
		
		
		
		if (PlayerPrefs.GetInt (GameEnums.TimeModeUnlockedLevs)>=4) {
			PlayGameServices.unlockAchievement(ACH_2,true);
		}
		
		
		
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevels)>=6) {
			PlayGameServices.unlockAchievement(ACH_3,true);
		}
		
		
		
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevels)>=8) {
			PlayGameServices.unlockAchievement(ACH_4,true);
		}
		
		
		
		if (PlayerPrefs.GetInt (GameEnums.TotalUnlockedLevels)>=10) {
			PlayGameServices.unlockAchievement(ACH_5,true);
		}
		
	}
	
	
	
	
}
