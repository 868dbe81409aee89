/*
 * Runs an in-app store screen on Google Play billing. On start it hides the buttons for products
 * already marked as bought, sets up billing, subscribes to its events and asks for the products
 * the account owns. Each mouse press is tested against five purchase buttons and three free-reward
 * buttons. A purchase tap starts a billing request, and onTimeclick blocks further purchase taps
 * until a success or failure event clears it. Billing events write "true" flags and coin totals
 * into PlayerPrefs, and checkLocks then hides every button whose flag is set.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class Store : MonoBehaviour {

	GUITexture StoreBg;

	GUITexture Stitle;
	GUITexture alllevels;
	GUITexture alltrucks;
	GUITexture backbutton;
	GUITexture dummybg;
    GUITexture buybutton;
    GUITexture buybutton1;

    GUITexture shadow1;

    GUITexture lockTex1;
    GUITexture lockTex3;

	GUITexture mgames;
    public GUITexture noads;
    public GUITexture pack1;
    public GUITexture pack2;
    public GUITexture pack3;
    public GUITexture pack4;

	int nextlevel;
	bool onTimeclick;
	public GUITexture like_free;
	public GUITexture share_free;
	public GUITexture download_free;

	/// <summary>
	/// Static so other scripts can set or read them. Inside this class Inminiscreen gates the
	/// free-reward buttons and InbuyScreen gates the purchase buttons.
	/// </summary>
	public static bool Inminiscreen=false;
	public static bool InbuyScreen;

	/// <summary>
	/// Each is set as soon as a reward is scheduled, so a second tap before the delayed grant runs
	/// cannot schedule it twice. Being static, they keep their value across Store instances.
	/// </summary>
	public static bool addedLikeMoney;
	public static bool addedShareMoney;
	public static bool addedDownloadMoney;

	bool mgamesclicked;

	Vector3 alllevelsPos = new Vector3(0.5f,0.06f,1);


	/// <summary>
	/// Listed in the same order as the noads, pack1, pack2, pack3 and pack4 buttons. The array is
	/// sent with every inventory query.
	/// </summary>
	string[] allSkus = new string[] { "com.cyrivo.streetracer3d.noads","com.cyrivo.streetracer3d.boosterpack","com.cyrivo.streetracer3d.propack","com.cyrivo.streetracer3d.superpack","com.cyrivo.streetracer3d.megapack"};
	
	string gameID = "com.cyrivo.streetracer3d";

	// Use this for initialization
	void Start () {
        // Runs before billing starts, so products already recorded in PlayerPrefs are hidden at
        // once without waiting for the inventory reply.
        checkLocks();
        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(key);
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		onTimeclick = false;
		// The reply arrives in queryInventorySucceededEvent, which restores flags for owned
		// products that PlayerPrefs lacks.
		GoogleIAB.queryInventory(allSkus);
	}

	void OnDisable () {
		// Removes the handlers added in Start, as GSConfig does, so a store left behind by a scene
		// change is not called for later purchases.
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			// Clicks are ignored entirely while ismoreGamesShowing is true.
			if(!WebViewTest.ismoreGamesShowing)
			{
				Mouseclicked(Input.mousePosition);
			}
		}
	}

	void Mouseclicked(Vector2 position)
	{
		// These are separate ifs, but each one sets onTimeclick, so at most one purchase starts
		// per click. Later taps do nothing until a purchase event resets the flag.
		if(noads.GetScreenRect().Contains(position) && !onTimeclick && InbuyScreen)
		{
            print("No adsss");
			GoogleIAB.purchaseProduct("com.cyrivo.streetracer3d.noads","payload that gets stored and returned");
			onTimeclick = true;
		}
		if(pack1.GetScreenRect().Contains(position) && !onTimeclick && InbuyScreen)
		{
			GoogleIAB.purchaseProduct("com.cyrivo.streetracer3d.boosterpack","payload that gets stored and returned");
			onTimeclick = true;
		}
		if(pack2.GetScreenRect().Contains(position) && !onTimeclick && InbuyScreen)
		{
			GoogleIAB.purchaseProduct("com.cyrivo.streetracer3d.propack","payload that gets stored and returned");
			onTimeclick = true;
		}
		if(pack3.GetScreenRect().Contains(position) && !onTimeclick && InbuyScreen)
		{
			GoogleIAB.purchaseProduct("com.cyrivo.streetracer3d.superpack","payload that gets stored and returned");
			onTimeclick = true;
		}
		if(pack4.GetScreenRect().Contains(position) && !onTimeclick && InbuyScreen)
		{
			GoogleIAB.purchaseProduct("com.cyrivo.streetracer3d.megapack","payload that gets stored and returned");
			onTimeclick = true;
		}


		// A free reward is offered only while its flag is not "true" and the mini screen is open.
		// These checks read Input.mousePosition, which is the same value Update passes in.
		if(PlayerPrefs.GetString(GameEnums.likedFree) != "true")
		{
			if(like_free.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen==true && addedLikeMoney==false)
			{
				addedLikeMoney = true;
				// The grant runs 5 seconds later through Invoke, which finds givemoneyLike by its
				// name string. Renaming the method without updating this string stops the grant.
				Invoke("givemoneyLike",5);
			}
		}



		if(PlayerPrefs.GetString(GameEnums.sharefree) != "true")
		{
			if(share_free.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen==true && addedShareMoney==false)
			{
				GameConfigs2015.shareNew();
				addedShareMoney = true;
				Invoke("givemoneyShare",5);
			}
		}


		if(PlayerPrefs.GetString(GameEnums.downloadfree) != "true")
		{
			if(download_free.GetScreenRect().Contains(Input.mousePosition) && Inminiscreen==true && addedDownloadMoney==false)
			{
				// Opens the game's store page. The 2500-coin grant follows 3 seconds later
				// whatever the user does on that page.
				Application.OpenURL ("market://details?id=" + gameID);
				Invoke("givemoneyDownload",3);
				addedDownloadMoney = true;
			}
		}
	
	}

	void givemoneyLike()
	{
		PlayerPrefs.SetString(GameEnums.likedFree,"true");
		// Adds 1000 to the stored total, so 4000 becomes 5000. The total is saved and shown as "$
		// 5000" in the GUIText of the object named Scoredisplay.
		PlayerPrefs.SetInt(GameEnums.TotalScoreNsr,PlayerPrefs.GetInt(GameEnums.TotalScoreNsr)+1000);
		PlayerPrefs.Save();
		like_free.gameObject.SetActive(false);
		GameObject.Find("Scoredisplay").guiText.text = "$ " + PlayerPrefs.GetInt(GameEnums.TotalScoreNsr);
	}

	void givemoneyShare()
	{
		PlayerPrefs.SetString(GameEnums.sharefree,"true");
		PlayerPrefs.SetInt(GameEnums.TotalScoreNsr,PlayerPrefs.GetInt(GameEnums.TotalScoreNsr)+1000);
		PlayerPrefs.Save();
		share_free.gameObject.SetActive(false);
		GameObject.Find("Scoredisplay").guiText.text = "$ " + PlayerPrefs.GetInt(GameEnums.TotalScoreNsr);
	}

	void givemoneyDownload()
	{
		PlayerPrefs.SetString(GameEnums.downloadfree,"true");
		PlayerPrefs.SetInt(GameEnums.TotalScoreNsr,PlayerPrefs.GetInt(GameEnums.TotalScoreNsr)+2500);
		PlayerPrefs.Save();
		download_free.gameObject.SetActive(false);
		GameObject.Find("Scoredisplay").guiText.text = "$ " + PlayerPrefs.GetInt(GameEnums.TotalScoreNsr);
	}
	

	/// <summary>
	/// Only ever hides buttons and never shows them again. A flag that is missing, or holds
	/// anything but "true", leaves its button visible.
	/// </summary>
	void checkLocks()
	{
		if(PlayerPrefs.GetString(GameEnums.NoAdsDone) == "true")
		{
			noads.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(GameEnums.Pack1) == "true")
		{
			pack1.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(GameEnums.Pack2) == "true")
		{
			pack2.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(GameEnums.Pack3) == "true")
		{
			pack3.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString(GameEnums.Pack4) == "true")
		{
			pack4.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Clears the tap lock first, so a new purchase can start. Then it sets the bought product's
	/// flag and credits coins by pack: 40000, 80000, 300000 or 650000. The noads product gets only
	/// its flag.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		onTimeclick = false;
		if(purchase.productId=="com.cyrivo.streetracer3d.noads")
		{
			PlayerPrefs.SetString(GameEnums.NoAdsDone,"true");
			noads.gameObject.SetActive(false);
		}
		if(purchase.productId=="com.cyrivo.streetracer3d.boosterpack")
		{
			PlayerPrefs.SetString(GameEnums.Pack1,"true");
			pack1.gameObject.SetActive(false);
			PlayerPrefs.SetInt(GameEnums.TotalScoreNsr,PlayerPrefs.GetInt(GameEnums.TotalScoreNsr)+40000);
			PlayerPrefs.Save();
			GameObject.Find("Scoredisplay").guiText.text = "$ " + PlayerPrefs.GetInt(GameEnums.TotalScoreNsr);
		}
		if(purchase.productId=="com.cyrivo.streetracer3d.propack")
		{
			PlayerPrefs.SetString(GameEnums.Pack2,"true");
			pack2.gameObject.SetActive(false);
			PlayerPrefs.SetInt(GameEnums.TotalScoreNsr,PlayerPrefs.GetInt(GameEnums.TotalScoreNsr)+80000);
			PlayerPrefs.Save();
			GameObject.Find("Scoredisplay").guiText.text = "$ " + PlayerPrefs.GetInt(GameEnums.TotalScoreNsr);
		}
		if(purchase.productId=="com.cyrivo.streetracer3d.superpack")
		{
			PlayerPrefs.SetString(GameEnums.Pack3,"true");
			pack3.gameObject.SetActive(false);
			PlayerPrefs.SetInt(GameEnums.TotalScoreNsr,PlayerPrefs.GetInt(GameEnums.TotalScoreNsr)+300000);
			PlayerPrefs.Save();
			GameObject.Find("Scoredisplay").guiText.text = "$ " + PlayerPrefs.GetInt(GameEnums.TotalScoreNsr);
		}
		if(purchase.productId=="com.cyrivo.streetracer3d.megapack")
		{
			PlayerPrefs.SetString(GameEnums.Pack4,"true");
			pack4.gameObject.SetActive(false);
			PlayerPrefs.SetInt(GameEnums.TotalScoreNsr,PlayerPrefs.GetInt(GameEnums.TotalScoreNsr)+650000);
			PlayerPrefs.Save();
			GameObject.Find("Scoredisplay").guiText.text = "$ " + PlayerPrefs.GetInt(GameEnums.TotalScoreNsr);
		}

		// Hides buttons from the flags just written, on top of the direct SetActive calls above.
		checkLocks();
	}
	
	void purchaseFailedEvent( string error, int response )
	{
		onTimeclick = false;
		print( "purchaseFailedEvent: " + error + ", response: " + response );
		// Queries the inventory again, so products the account already owns are still marked and
		// hidden after a failed attempt.
		GoogleIAB.queryInventory(allSkus);
        
		// refresh our inventory
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		print( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Utils.logObject( purchases );
		Utils.logObject( skus );

		// Sets ownership flags only and credits no coins. A pack found here therefore hides its
		// button without adding its coins a second time.
		foreach(GooglePurchase p in purchases)
		{
			if(p.productId=="com.cyrivo.streetracer3d.noads")
			{
				PlayerPrefs.SetString(GameEnums.NoAdsDone,"true");
			}
			if(p.productId=="com.cyrivo.streetracer3d.boosterpack")
			{
				PlayerPrefs.SetString(GameEnums.Pack1,"true");
			}
			if(p.productId=="com.cyrivo.streetracer3d.propack")
			{
				PlayerPrefs.SetString(GameEnums.Pack2,"true");
			}
			if(p.productId=="com.cyrivo.streetracer3d.superpack")
			{
				PlayerPrefs.SetString(GameEnums.Pack3,"true");
			}
			if(p.productId=="com.cyrivo.streetracer3d.megapack")
			{
				PlayerPrefs.SetString(GameEnums.Pack4,"true");
			}
		}

		checkLocks();
	}
}
