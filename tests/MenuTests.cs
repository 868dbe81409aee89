/*
 * Drives the menu scene through taps, frames and static flags to check the first-run defaults in
 * PlayerPrefs, how long the sign-in callback is heard, the achievement thresholds, and in-app
 * purchases granting coins, packs or no-ads. Purchases go through GoogleIAB.setPaid, which decides
 * whether a tap on a buy button succeeds. Timed free-coin rewards are checked with Program.Wait.
 * Several tests reset static fields first, because their values outlive a single scene load.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstLaunchWritesTheDefaultsAndLeavesASaveAsItIs ()
	{
		Scenes.Load("menu");
		Frames();
		Assert.Equal("true", PlayerPrefs.GetString(GameEnums.unlokallcars[0]));
		Assert.All(GameEnums.unlokallcars.Skip(1), car => Assert.Equal("false", PlayerPrefs.GetString(car)));
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevels));
		Assert.True(PlayerPrefs.HasKey(GameEnums.Score));
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.Score));
		string[] flags = { GameEnums.Pack1, GameEnums.Pack2, GameEnums.Pack3, GameEnums.Pack4, GameEnums.likedFree, GameEnums.sharefree, GameEnums.downloadfree };
		Assert.All(flags.Concat(GameEnums.trackBonus), flag => Assert.Equal("false", PlayerPrefs.GetString(flag)));

		// Second pass: a partial save is written by hand, and loading the menu must keep its
		// values and must not add the missing car keys.
		PlayerPrefs.saved.Clear();
		PlayerPrefs.SetString(GameEnums.unlokallcars[0], "false");
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevels, 7);
		PlayerPrefs.SetString(GameEnums.Pack1, "true");
		Scenes.Load("menu");
		Frames();
		Assert.Equal("false", PlayerPrefs.GetString(GameEnums.unlokallcars[0]));
		Assert.False(PlayerPrefs.HasKey(GameEnums.unlokallcars[1]));
		Assert.Equal(7, PlayerPrefs.GetInt(GameEnums.TotalUnlockedLevels));
		Assert.Equal("true", PlayerPrefs.GetString(GameEnums.Pack1));
	}

	[Fact]
	public void SignInIsHeardUntilTheSceneGoes ()
	{
		GSConfig.isSignG = false;
		Scenes.Load("menu");
		Frames();
		GPGManager.authenticationSucceeded("player");
		Assert.True(GSConfig.isSignG);

		GSConfig.isSignG = false;
		// Once the scene is cleared, the same callback must no longer set the flag, so the
		// listener lives only as long as the menu.
		Engine.Clear();
		GPGManager.authenticationSucceeded("player");
		Assert.False(GSConfig.isSignG);
	}

	[Fact]
	public void AchievementsUnlockAtTheirThresholdsOnly ()
	{
		PlayGameServices.unlocked.Clear();
		// Level 1 with time mode 3 unlocks nothing, level 8 unlocks ACH_1, ACH_3 and ACH_4, and
		// level 10 with time mode 4 brings the count to five.
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevels, 1);
		PlayerPrefs.SetInt(GameEnums.TimeModeUnlockedLevs, 3);
		GSConfig.checkAchievments();
		Assert.Empty(PlayGameServices.unlocked);

		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevels, 8);
		GSConfig.checkAchievments();
		Assert.True(PlayGameServices.unlocked.SetEquals(new[] { GSConfig.ACH_1, GSConfig.ACH_3, GSConfig.ACH_4 }));

		PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevels, 10);
		PlayerPrefs.SetInt(GameEnums.TimeModeUnlockedLevs, 4);
		GSConfig.checkAchievments();
		Assert.Equal(5, PlayGameServices.unlocked.Count);
	}

	[Fact]
	public void BuyingGrantsOnlyWhatIsPaid ()
	{
		Scenes.Load("menu");
		Frames();
		// With nothing paid, each of the two taps on the pack1 spot logs one failed purchase and
		// grants no coins and no pack.
		string log = Logged(() => { Tap(200, 330); Frames(); Tap(200, 330); Frames(); });
		Assert.Equal(2, Regex.Matches(log, "purchaseFailedEvent").Count);
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.TotalScoreNsr));
		Assert.NotEqual("true", PlayerPrefs.GetString(GameEnums.Pack1));
		Assert.NotNull(Find("pack1"));

		// Once the product is marked paid, the tap grants 80000 coins and Pack2, removes its
		// button and updates the score text.
		GoogleIAB.setPaid("com.cyrivo.streetracer3d.propack");
		Tap(400, 330);
		Frames();
		Assert.Equal(80000, PlayerPrefs.GetInt(GameEnums.TotalScoreNsr));
		Assert.Equal("true", PlayerPrefs.GetString(GameEnums.Pack2));
		Assert.Null(Find("pack2"));
		Assert.Equal("$ 80000", Find("Scoredisplay").guiText.text);

		// The no-ads flag is checked again after a reload: the button must stay hidden in a fresh
		// scene.
		GoogleIAB.setPaid("com.cyrivo.streetracer3d.noads");
		Tap(90, 340);
		Frames();
		Assert.Equal("true", PlayerPrefs.GetString(GameEnums.NoAdsDone));
		Scenes.Load("menu");
		Frames();
		Assert.Null(Find("noads"));
	}

	[Fact]
	public void TapsWaitWhileTheBuyPanelIsClosedOrTheWebViewShows ()
	{
		Scenes.Load("menu");
		Frames();
		// Taps must be ignored both when the buy panel is closed and when the web view shows; the
		// finally clears the web view flag so other tests are not blocked.
		Store.InbuyScreen = false;
		Assert.DoesNotContain("purchaseFailedEvent", Logged(() => { Tap(200, 330); Frames(); }));
		Store.InbuyScreen = true;
		WebViewTest.ismoreGamesShowing = true;
		try { Assert.DoesNotContain("purchaseFailedEvent", Logged(() => { Tap(200, 330); Frames(); })); }
		finally { WebViewTest.ismoreGamesShowing = false; }
	}

	[Fact]
	public void OwnedPurchasesAreRestoredAtStart ()
	{
		// Marking the product paid before the load lets it be restored at start: Pack3 is set and
		// its button is gone, while unpaid pack1 stays.
		GoogleIAB.setPaid("com.cyrivo.streetracer3d.superpack");
		Scenes.Load("menu");
		Frames(2);
		Assert.Equal("true", PlayerPrefs.GetString(GameEnums.Pack3));
		Assert.Null(Find("pack3"));
		Assert.NotNull(Find("pack1"));
	}

	[Fact]
	public void FreeCoinsPayOnceAfterTheirDelay ()
	{
		// These are static fields, so they are reset in case an earlier test left a reward already
		// paid.
		Store.addedLikeMoney = Store.addedShareMoney = Store.addedDownloadMoney = false;
		Scenes.Load("menu");
		Frames();
		Tap(150, 130);
		Tap(380, 130);
		Assert.Contains(GameConfigs2015.gameID, Application.urlOpened);
		Tap(600, 130);
		Assert.Equal("market://details?id=" + GameConfigs2015.gameID, Application.urlOpened);
		// Three seconds in, 2500 have been paid and like_free still shows; two seconds later the
		// total is 4500 and all three buttons are gone.
		Program.Wait(3);
		Assert.Equal(2500, PlayerPrefs.GetInt(GameEnums.TotalScoreNsr));
		Assert.NotNull(Find("like_free"));
		Program.Wait(2);
		Assert.Equal(4500, PlayerPrefs.GetInt(GameEnums.TotalScoreNsr));
		Assert.Equal("$ 4500", Find("Scoredisplay").guiText.text);
		Assert.All(new[] { "like_free", "share_free", "download_free" }, button => Assert.Null(Find(button)));

		// A second round of taps at the same spots adds nothing, even after six seconds.
		Tap(150, 130);
		Tap(380, 130);
		Tap(600, 130);
		Program.Wait(6);
		Assert.Equal(4500, PlayerPrefs.GetInt(GameEnums.TotalScoreNsr));
	}
}
