// Stand-in for the Play Games plug-in: no sign-in happens here. It remembers which achievements were
// unlocked, and a test can raise the sign-in event.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PlayGameServices
{
	public static readonly HashSet<string> unlocked = new HashSet<string>();

	public static void init (string clientId, bool scopeA, bool scopeB, bool scopeC)
	{
		Debug.Log("PlayGameServices.init: not signed in");
	}

	public static void unlockAchievement (string achievementId, bool showNotification)
	{
		unlocked.Add(achievementId);
		Debug.Log("achievement unlocked: " + achievementId);
	}
}

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;

	/// <summary>For a test only: raises the sign-in event.</summary>
	public static void authenticationSucceeded (string param)
	{
		authenticationSucceededEvent?.Invoke(param);
	}
}
