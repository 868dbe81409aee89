/*
 * Each frame, advances every listed ParticleHelper in whichever of alpha, emission, intensity and
 * range it is flagged to vary.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fire : MonoBehaviour {
	public List<ParticleHelper> particles;

	void Update () {
		foreach(ParticleHelper ph in particles)
		{
			if(ph.varyAlpha)		ph.IncreaseAlpha();		
			if(ph.varyEmission)		ph.IncreaseEmission();		
			if(ph.varyIntensity)	ph.IncreaseIntensity();	
			if(ph.varyRange)		ph.IncreaseRange();		
		}
	}
}
