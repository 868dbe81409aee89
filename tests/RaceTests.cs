/*
 * Runs the race scene to check the HUD text, the fire's particle, light and sound levels,
 * respawning at the nearest point, and the log lines for the AI car lookup and for mouse hover.
 */
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	[Fact]
	public void TheHudShowsLapSpeedAndPositionOnceTheShowroomHasOpened ()
	{
		// With hideHud set, the lap text stays empty until the cars scene has been loaded before
		// the race.
		Globalvar.hideHud = true;
		Scenes.Load("race");
		Frames(2);
		Assert.Equal("", Find("lap").guiText.text);

		Scenes.Load("cars");
		Scenes.Load("race");
		Frames(2);
		Assert.Equal("LAP  1 / 3", Find("lap").guiText.text);
		Assert.Equal("SPEED  87", Find("speed").guiText.text);
		Assert.Equal("POS  2 / 3", Find("pos").guiText.text);
	}

	[Fact]
	public void TheFireRaisesOnlyItsFlaggedPropertiesUpToTheirLimits ()
	{
		Scenes.Load("race");
		GameObject fire = Find("fire");
		ParticleHelper helper = fire.GetComponent<Fire>().particles[0];
		ParticleSystem flames = fire.GetComponent<ParticleSystem>();
		Light glow = fire.GetComponent<Light>();
		// With variation off, the fire keeps its starting values: alpha 0.11, emission 21,
		// intensity 1, range 5 and volume 0.22.
		helper.varyIntensity = helper.varyRange = false;
		Frames();
		Assert.Equal(0.11f, flames.startColor.a, 0.0001f);
		Assert.Equal(21, flames.emissionRate, 0.001f);
		Assert.Equal(1, glow.intensity);
		Assert.Equal(5, glow.range);
		Assert.Equal(0.22f, fire.GetComponent<AudioSource>().volume, 0.0001f);

		helper.varyIntensity = helper.varyRange = true;
		// After 100 seconds with variation on, each value has reached its max and the volume has
		// reached 1.
		Program.Wait(100);
		Assert.Equal(helper.maxAlpha, flames.startColor.a);
		Assert.Equal(helper.maxEmission, flames.emissionRate);
		Assert.Equal(helper.maxIntensity, glow.intensity);
		Assert.Equal(helper.maxRange, glow.range);
		Assert.Equal(1, fire.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void ThePlayerRespawnsAtTheClosestPoint ()
	{
		Scenes.Load("race");
		Frames();
		Transform player = Find("player").transform;
		Example.mee.PlayerPosition();
		Assert.Equal(Find("respawn_1").transform.position, player.position);
		Assert.Equal(Find("respawn_1").transform.rotation, player.rotation);

		// From (190, 0, 10), pressing F moves the player to respawn_2, the nearer point.
		player.position = new Vector3(190, 0, 10);
		Input.Press(KeyCode.F);
		Frames();
		Assert.Equal(Find("respawn_2").transform.position, player.position);
	}

	[Fact]
	public void TheAiCarIsFoundAndLogged ()
	{
		Assert.Contains("aiasdj:ai_car", Logged(() => { Scenes.Load("race"); Frames(); }));
	}

	[Fact]
	public void HoverLogsOnlyOverItsCollider ()
	{
		Scenes.Load("race");
		Frames();
		// The mouse at (400, 90) is over the collider and logs; at (100, 400) it logs nothing.
		Input.mousePosition = new Vector3(400, 90, 0);
		Assert.Contains("aaya re", Logged(() => Frames()));
		Input.mousePosition = new Vector3(100, 400, 0);
		Assert.DoesNotContain("aaya re", Logged(() => Frames()));
	}
}
