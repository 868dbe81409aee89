using UnityEngine;

/// <summary>
/// One entry of Fire.particles. Each Increase call raises one property by its own rate per second,
/// up to its own limit: the start-colour alpha and emission rate of the particle system, and the
/// intensity and range of the light.
/// </summary>
[System.Serializable]
public class ParticleHelper {
	public ParticleSystem particle;
	public Light light;

	public bool varyAlpha;
	public bool varyEmission;
	public bool varyIntensity;
	public bool varyRange;

	public float alphaSpeed = 0.1f;
	public float maxAlpha = 1f;
	public float emissionSpeed = 10f;
	public float maxEmission = 100f;
	public float intensitySpeed = 0.5f;
	public float maxIntensity = 4f;
	public float rangeSpeed = 1f;
	public float maxRange = 20f;

	public void IncreaseAlpha () {
		Color c = particle.startColor;
		c.a = Mathf.Min(c.a + alphaSpeed * Time.deltaTime, maxAlpha);
		particle.startColor = c;
	}

	public void IncreaseEmission () {
		particle.emissionRate = Mathf.Min(particle.emissionRate + emissionSpeed * Time.deltaTime, maxEmission);
	}

	public void IncreaseIntensity () {
		light.intensity = Mathf.Min(light.intensity + intensitySpeed * Time.deltaTime, maxIntensity);
	}

	public void IncreaseRange () {
		light.range = Mathf.Min(light.range + rangeSpeed * Time.deltaTime, maxRange);
	}
}
