// The start: plays the game's scenes on the engine stand-in. Reads one command a line from standard
// input (scene, click, swipe, key, wait, look, prefs) and prints what the game logs and asks.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public const float step = 0.1f;

	static void Main ()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The coins that the races would have earned before the showroom.
		Globalvar.currency = 5000;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line);
			try { Command(words); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("? " + line);
			}
		}
	}

	static void Command (string[] words)
	{
		Func<int, float> n = i => float.Parse(words[i + 1], CultureInfo.InvariantCulture);
		switch (words[0])
		{
		case "scene": Scenes.Load(words[1]); break;
		case "click": Press(n(0), n(1), n(0), n(1)); break;
		case "swipe": Press(n(0), n(1), n(2), n(3)); break;
		case "key":
			Input.Press(Enum.Parse<KeyCode>(words[1], true));
			Engine.Step(step);
			break;
		case "wait": Wait(n(0)); break;
		case "look": Look(); break;
		case "prefs":
			foreach (var pref in PlayerPrefs.saved) Console.WriteLine(pref.Key + " = " + pref.Value);
			break;
		default: throw new ArgumentException();
		}
	}

	/// <summary>Presses at the first point on one frame and releases at the second on the next.</summary>
	public static void Press (float x1, float y1, float x2, float y2)
	{
		Input.mousePosition = new Vector3(x1, y1, 0);
		Input.Press(KeyCode.Mouse0);
		Engine.Step(step);
		Input.mousePosition = new Vector3(x2, y2, 0);
		Input.Release(KeyCode.Mouse0);
		Engine.Step(step);
	}

	public static void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / step); i++) Engine.Step(step);
	}

	static void Look ()
	{
		foreach (GameObject o in Engine.objects.Where(g => g.activeInHierarchy))
		{
			string seen = o.name + " at " + o.transform.position;
			GUIText text = o.GetComponent<GUIText>();
			if (text != null) seen += text.enabled ? " text \"" + text.text + "\"" : " text hidden";
			GUITexture texture = o.GetComponent<GUITexture>();
			if (texture != null)
			{
				Rect r = texture.GetScreenRect();
				seen += texture.enabled ? string.Format(" texture at {0},{1} {2}x{3}", r.x, r.y, r.width, r.height) : " texture hidden";
			}
			AudioSource audio = o.GetComponent<AudioSource>();
			if (audio != null) seen += string.Format(" volume {0:0.00}", audio.volume);
			ParticleSystem fire = o.GetComponent<ParticleSystem>();
			if (fire != null) seen += string.Format(" alpha {0:0.00} emission {1:0.0}", fire.startColor.a, fire.emissionRate);
			Light light = o.GetComponent<Light>();
			if (light != null) seen += string.Format(" light {0:0.00} range {1:0.0}", light.intensity, light.range);
			Camera camera = o.GetComponent<Camera>();
			if (camera != null && !camera.enabled) seen += " camera off";
			Console.WriteLine(seen);
		}
	}
}
