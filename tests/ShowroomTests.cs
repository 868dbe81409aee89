/*
 * Taps and swipes through the cars and tracks scenes to check browsing, buying and equipping cars
 * against the currency, the camera bounds when swiping between tracks, the lock icon, level
 * requests and the options panel.
 */
using UnityEngine;
using Xunit;

public class ShowroomTests : GameTest
{
	[Fact]
	public void CarsAreBrowsedBoughtAndEquipped ()
	{
		Globalvar.currency = 5000;
		Scenes.Load("cars");
		Frames();
		Tap(740, 240);
		Assert.NotNull(Find("car1(Clone)"));
		Assert.Null(Find("car0(Clone)"));
		Tap(60, 240);
		Assert.NotNull(Find("car0(Clone)"));
		Tap(740, 240);

		// The buy costs 3000 of the 5000, and the 2000 left is kept both in Globalvar and under
		// the "currency" key.
		Tap(400, 60);
		Assert.Equal(2000, Globalvar.currency);
		Assert.Equal(2000, PlayerPrefs.GetInt("currency"));
		Assert.Equal("EQUIPED", Find("_buy_text").guiText.text);
		Assert.False(Find("_lock").guiTexture.enabled);

		// The next car costs more than the 2000 left, so nomoney shows, the currency stays the
		// same, and the text hides after about a second.
		Tap(740, 240);
		Tap(400, 60);
		Assert.True(Find("nomoney").guiText.enabled);
		Assert.Equal(2000, Globalvar.currency);
		Assert.Equal("BUY", Find("_buy_text").guiText.text);
		Assert.True(Find("_lock").guiTexture.enabled);
		Program.Wait(1.1f);
		Assert.False(Find("nomoney").guiText.enabled);

		// The bottom-left tap asks for level 0 and the bottom-right tap for level 2.
		Tap(60, 420);
		Assert.Equal(0, Application.levelAsked);
		Tap(740, 420);
		Assert.Equal(2, Application.levelAsked);
	}

	[Fact]
	public void SwipesMoveTheTrackWithinItsBoundsAndShowTheLock ()
	{
		Scenes.Load("tracks");
		Frames();
		Transform cam = Camera.main.transform;
		// A right swipe on the first track keeps the camera at x 0; each left swipe moves it 600
		// further.
		Program.Press(200, 240, 600, 240);
		Program.Wait(2);
		Assert.Equal(0, cam.position.x, 0.5f);
		Assert.False(Find("_lock").guiTexture.enabled);

		Program.Press(600, 240, 200, 240);
		Program.Wait(2);
		Assert.Equal(600, cam.position.x, 0.5f);
		Assert.True(Find("_lock").guiTexture.enabled);

		// Twelve more left swipes stop at 5400, which is nine steps of 600, and one right swipe
		// goes back to 4800.
		for (int i = 0; i < 12; i++) Program.Press(600, 240, 200, 240);
		Program.Wait(3);
		Assert.Equal(5400, cam.position.x, 0.5f);
		Program.Press(200, 240, 600, 240);
		Program.Wait(3);
		Assert.Equal(4800, cam.position.x, 0.5f);
	}

	[Fact]
	public void OnlyTheTrackInViewLoadsAndOptionsOpenAndClose ()
	{
		Scenes.Load("tracks");
		Frames();
		Globalvar.levelno = 5;
		// A tap at the edge loads nothing, while a tap in the middle sets levelno from 5 to 1 and
		// asks for level 3.
		Tap(780, 240);
		Assert.Equal(-1, Application.levelAsked);
		Tap(400, 240);
		Assert.Equal(1, Globalvar.levelno);
		Assert.Equal(3, Application.levelAsked);

		// The request is reset to -1 so that later checks can tell whether closing the options
		// asks for a level.
		Application.levelAsked = -1;
		Tap(400, 440);
		Assert.False(Camera.main.enabled);
		Assert.All(new[] { "OptionScreen", "sound", "music" }, name => Assert.True(Find(name).guiTexture.enabled));
		Tap(740, 50);
		Assert.True(Camera.main.enabled);
		Assert.False(Find("sound").guiTexture.enabled);
		Assert.Equal(-1, Application.levelAsked);
		// The first tap at (740, 50) only closes the panel; a second tap there asks for level 1.
		Tap(740, 50);
		Assert.Equal(1, Application.levelAsked);
	}
}
