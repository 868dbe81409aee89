/*
 * Checks two helpers on their own: fitting a GUITexture found by name to the screen width, and
 * reading back every byte written to a ByteArray.
 */
using UnityEngine;
using Xunit;

public class HelperTests : GameTest
{
	[Fact]
	public void FindAndFitScalesAButtonByScreenWidthKeepingItsAspect ()
	{
		GUITexture button = new GameObject("button").AddComponent<GUITexture>();
		button.pixelInset = new Rect(30, 40, 200, 100);
		Screen.width = 640;
		// The 200 by 100 inset becomes 100 by 50 at width 640, so the 2:1 ratio holds; the finally
		// puts 800 back for later tests.
		try { GUIItils.FindAndFit("button"); }
		finally { Screen.width = 800; }
		Assert.Equal(0, button.pixelInset.x);
		Assert.Equal(100, button.pixelInset.width, 0.001f);
		Assert.Equal(50, button.pixelInset.height, 0.001f);
	}

	[Fact]
	public void ByteArrayReadsBackAllItsBytes ()
	{
		ByteArray bytes = new ByteArray();
		bytes.writeByte(1);
		bytes.writeByte(2);
		bytes.writeByte(255);
		Assert.Equal(new byte[] { 1, 2, 255 }, bytes.GetAllBytes());
	}
}
