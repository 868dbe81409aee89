using UnityEngine;

/// <summary>
/// The more-games web view; while it shows, the store leaves taps to it.
/// </summary>
public class WebViewTest : MonoBehaviour {

	public static bool ismoreGamesShowing;
}
