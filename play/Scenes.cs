using System;
using System.Collections.Generic;
using RacingGameKit;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code from the objects that the scripts look up, with editor values.
/// The screen is 800 by 480; each camera sits at z = -10 and sees the colliders at z = 0.
/// </summary>
public static class Scenes
{
	/// <summary>Replaces the scene's objects; the statics and the saved keys stay.</summary>
	public static void Load (string name)
	{
		// Clearing first sends OnDisable to each active object of the old scene. An unknown name
		// throws only after that, so the scene is left empty and the start program prints the line
		// after a question mark.
		Engine.Clear();
		switch (name)
		{
		case "menu": Menu(); break;
		case "cars": Cars(); break;
		case "tracks": Tracks(); break;
		case "race": Race(); break;
		default: throw new ArgumentException(name);
		}
	}

	static void Menu ()
	{
		new GameObject("GSConfig").AddComponent<GSConfig>();
		Store store = new GameObject("Store").AddComponent<Store>();
		// Texture leaves its object at the origin, so each screen rect equals its inset: pack1
		// covers x 175 to 315 and y 300 to 380, and the five buy buttons sit 155 pixels apart.
		store.noads = Texture("noads", 20, 300, 140, 80);
		store.pack1 = Texture("pack1", 175, 300, 140, 80);
		store.pack2 = Texture("pack2", 330, 300, 140, 80);
		store.pack3 = Texture("pack3", 485, 300, 140, 80);
		store.pack4 = Texture("pack4", 640, 300, 140, 80);
		store.like_free = Texture("like_free", 100, 100, 160, 80);
		store.share_free = Texture("share_free", 320, 100, 160, 80);
		store.download_free = Texture("download_free", 540, 100, 160, 80);
		Label("Scoredisplay", 0.8f, 0.95f, "");
		// The buy and free-coins panels are open, as the menu that opens them would leave them.
		Store.InbuyScreen = true;
		Store.Inminiscreen = true;
	}

	static void Cars ()
	{
		MainCamera();
		carSelection showroom = new GameObject("carSelection").AddComponent<carSelection>();
		int[] costs = { 0, 3000, 50000 };
		showroom.cars = new GameObject[costs.Length];
		for (int i = 0; i < costs.Length; i++)
		{
			// The cars are prefabs, kept out of the scene, so they get no Awake and no frames.
			// carinfo goes on each before any clone is made, so Instantiate copies the cost. With
			// the 5000 coins the start program sets, car1 at 3000 is affordable and car2 at 50000
			// is not.
			showroom.cars[i] = Engine.Prefab("car" + i);
			showroom.cars[i].AddComponent<carinfo>().carcost = costs[i];
		}
		showroom.spawbPos = Obj("spawn", 0, 0, 10).transform;
		showroom.spawbPos.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		// With the camera at the origin, next_btn at x -340 and 100 wide covers screen x 10 to 110
		// and y 190 to 290.
		Box("next_btn", -340, 0, 100, 100, "next_btn");
		Box("pre_btn", 340, 0, 100, 100, "pre_btn");
		Box("home_btn", -340, 180, 100, 100, "home_btn");
		Box("back_btn", 340, 180, 100, 100, "back_btn");
		showroom._buy = Texture("_buy", 330, 30, 140, 60);
		// Deactivating _buy also takes this child label out of Find and the frames; the parent
		// does not move it.
		Label("_buy_text", 0.5f, 0.12f, "").transform.parent = showroom._buy.transform;
		showroom._lock = Texture("_lock", 370, 200, 60, 60);
		showroom.nomoney = Label("nomoney", 0.4f, 0.8f, "NOT ENOUGH MONEY");
		showroom.carcost = Label("carcost", 0.45f, 0.3f, "");
		showroom.status = Label("status", 0.45f, 0.25f, "");
	}

	static void Tracks ()
	{
		cameraTwin twin = MainCamera().gameObject.AddComponent<cameraTwin>();
		twin.place = new Transform[10];
		// Each lvl box shares its x with place1 to place6, so seen from that place it is centred
		// on the screen; place7 to place10 have no box.
		for (int i = 0; i < 10; i++) twin.place[i] = Obj("place" + (i + 1), i * 600, 0, -10).transform;
		for (int i = 0; i < 6; i++) Box("lvl_" + (i + 1), i * 600, 0, 500, 300);
		Box("options", 0, 200, 200, 60);
		Box("home_btn", -330, 200, 100, 60);
		GUITexture options = Texture("OptionScreen", 200, 90, 400, 300);
		Texture("sound", 250, 250, 300, 60).transform.parent = options.transform;
		Texture("music", 250, 150, 300, 60).transform.parent = options.transform;
		twin.locked = Texture("locked", 300, 170, 200, 140);
		twin._lock = Texture("_lock", 370, 300, 60, 60);
		twin.back = Texture("back", 700, 20, 80, 60);
		twin.home = Texture("home", 20, 20, 80, 60);
	}

	static void Race ()
	{
		MainCamera();
		GameObject manager = new GameObject("RaceManager");
		Race_Manager race = manager.AddComponent<Race_Manager>();
		race.RaceLaps = 3;
		race.RaceActiveLap = 1;
		race.RegisteredRacers.Add(new Racer_Detail { RacerStanding = 1 });
		race.RegisteredRacers.Add(new Racer_Detail { IsPlayer = true, RacerStanding = 2 });
		race.RegisteredRacers.Add(new Racer_Detail { RacerStanding = 3 });
		manager.AddComponent<RaceUIMobileSample>().PlayerSpeed = 87.4f;
		_hudUI hud = manager.AddComponent<_hudUI>();
		hud.hudGUI = new GUISkin();
		hud.lapdisplay = Label("lap", 0.05f, 0.95f, "");
		hud.speeddisplay = Label("speed", 0.05f, 0.9f, "");
		hud.possdisplay = Label("pos", 0.05f, 0.85f, "");
		Obj("ai_car", 30, 0, 40, "AI").AddComponent<AiControll>();
		Obj("player", 0, 0, 0).AddComponent<Example>();
		Obj("respawn_1", 50, 0, 20, "Respawn").transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		Obj("respawn_2", 200, 0, 0, "Respawn");
		Obj("respawn_3", -120, 0, -60, "Respawn");
		GameObject fire = Obj("fire", -200, 50, 100);
		ParticleSystem flames = fire.AddComponent<ParticleSystem>();
		// These start values are below every ParticleHelper limit (alpha 1, emission 100,
		// intensity 4, range 20), so increases show. At the 0.1 s step, one IncreaseAlpha call
		// adds 0.01.
		flames.startColor.a = 0.1f;
		flames.emissionRate = 20;
		Light glow = fire.AddComponent<Light>();
		glow.intensity = 1;
		glow.range = 5;
		fire.AddComponent<Fire>().particles = new List<ParticleHelper> { new ParticleHelper { particle = flames, light = glow, varyAlpha = true, varyEmission = true, varyIntensity = true, varyRange = true } };
		fire.AddComponent<AudioSource>();
		fire.AddComponent<FireAudio>();
		// The hover box covers screen x 300 to 500 and y 40 to 140. A pointer at 400 90 makes each
		// frame send OnMouseOver to mouseOver.
		Box("hover", 0, -150, 200, 100).gameObject.AddComponent<mouseOver>();
	}

	static GameObject Obj (string name, float x, float y, float z, string tag = "Untagged")
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.tag = tag;
		return o;
	}

	static Camera MainCamera ()
	{
		return Obj("Main Camera", 0, 0, -10, "MainCamera").AddComponent<Camera>();
	}

	static Collider Box (string name, float x, float y, float width, float height, string tag = "Untagged")
	{
		// The box is 10 deep around z = 0, so a ray from a camera at z = -10 meets it at distance
		// 5.
		Collider box = Obj(name, x, y, 0, tag).AddComponent<Collider>();
		box.size = new Vector3(width, height, 10);
		return box;
	}

	static GUITexture Texture (string name, float x, float y, float width, float height)
	{
		GUITexture texture = new GameObject(name).AddComponent<GUITexture>();
		texture.pixelInset = new Rect(x, y, width, height);
		return texture;
	}

	static GUIText Label (string name, float x, float y, string text)
	{
		GUIText label = Obj(name, x, y, 0).AddComponent<GUIText>();
		label.text = text;
		return label;
	}
}
