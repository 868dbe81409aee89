using UnityEngine;

public class FireAudio : MonoBehaviour {
	


	/// <summary>
	/// An alpha of 0.5 already gives full volume, since volume is clamped to 0..1.
	/// </summary>
	void  Update (){
		// Boost volume proportionally to the alpha color of the trail
		audio.volume = particleSystem.startColor.a*2;
	}
}
