using UnityEngine;

public static class GameConfigs2015 {

	public static string gameID = "com.cyrivo.streetracer3d";

	/// <summary>
	/// Shares the game's store page, for the store's share-for-coins button.
	/// </summary>
	public static void shareNew () {
		string page = "https://play.google.com/store/apps/details?id=" + gameID;
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString(page));
	}
}
