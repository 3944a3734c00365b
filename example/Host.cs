// The example host. It does the engine's part for the scripts in src/ and no more: it builds the
// scenes in code from the project's components, runs the frame loop of the engine stand-in and feeds
// it the keyboard and mouse from typed commands. Every rule of the game is decided in src/.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	public static readonly string[] colors = { "red", "blue", "yellow", "white", "brown" };
	public static int level;
	static GameObject creature, ring, blast, daemon;

	public static void Main() {
		Start();
		Console.Write(Report());
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Run(line);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("Commands: KEY X Y, wait SECONDS, scene N");
			}
			Console.Write(Report());
		}
	}

	/// <summary>Starts the engine anew with the prefabs held out of the scene, and loads level 1.</summary>
	public static void Start() {
		Engine.Clear();
		Engine.buildLevel = Build;
		creature = Make("Creature", null, typeof(Collider2D), typeof(AIHandler), typeof(ImmunityHandler));
		creature.tag = "Creature";
		creature.GetComponent<Collider2D>().radius = 0.25f;
		foreach (string color in colors) {
			GameObject icon = Make("immunity_" + color, creature, typeof(SpriteRenderer), typeof(RotateImmunities));
			icon.GetComponent<SpriteRenderer>().enabled = false;
			icon.GetComponent<RotateImmunities>().rotationSpeed = 90;
		}
		ring = Make("Ring", null, typeof(RevealRing));
		Make("RingSprite", ring, typeof(RingBehavior), typeof(SpriteRenderer));
		Make("Crater", ring, typeof(CraterFader), typeof(SpriteRenderer));
		blast = Make("Blast", null, typeof(ExplosionColliders));
		Make("EffectZone", blast, typeof(Collider2D), typeof(EffectZoneCollider)).GetComponent<Collider2D>().radius = 1.5f;
		Make("KillZone", blast, typeof(Collider2D), typeof(KillZoneCollider)).GetComponent<Collider2D>().radius = 0.5f;
		daemon = Make("PersistantDaemon", null, typeof(PersistantDaemon));
		foreach (GameObject prefab in new[] { creature, ring, blast, daemon }) {
			Engine.Prefab(prefab);
		}
		Application.LoadLevel(1);
		// One frame carries out the load, the next starts the level.
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>Builds level n; the levels that this host doesn't build stay empty.</summary>
	static void Build(int n) {
		level = n;
		if (n == 1 || n == 2) {
			MovePower power = Make("Main Camera", null, typeof(Camera), typeof(MovePower)).GetComponent<MovePower>();
			power.ring = ring;
			power.explosionColliders = blast;
			GameObject canvas = Make("Canvas", null);
			Make("RemainingCount", canvas, typeof(Text), typeof(Counter));
			Make("TimeText", canvas, typeof(Text), typeof(Timer));
			Text victory = Make("VictoryText", canvas, typeof(Text), typeof(VictoryCondition)).GetComponent<Text>();
			victory.text = "Victory!";
			victory.color = new Color(1, 1, 1, 0);
			for (int i = 0; i < colors.Length; i++) {
				Make("Cooldown_" + colors[i], canvas, typeof(Text), typeof(CDTimer)).GetComponent<CDTimer>().element = i;
				GameObject elementLock = Make("ElementLock_" + colors[i], canvas, typeof(DisableOnLoad));
				typeof(MovePower).GetField("lockref_" + colors[i]).SetValue(power, elementLock);
			}
			GameObject field = Make("Field", null, typeof(Collider2D));
			field.tag = "Field";
			field.GetComponent<Collider2D>().radius = 4.5f;
			Make("DaemonSpawner", null, typeof(PDaemonSpawner)).GetComponent<PDaemonSpawner>().persistantDaemon = daemon;
			if (n == 1) {
				RadialCreatureSpawner spawner = Make("CreatureSpawner", null, typeof(RadialCreatureSpawner)).GetComponent<RadialCreatureSpawner>();
				spawner.creature = creature;
				spawner.numberOfCreatures = 5;
			}
			else {
				SpawnCreatures spawner = Make("CreatureSpawner", null, typeof(SpawnCreatures)).GetComponent<SpawnCreatures>();
				spawner.creature = creature;
				spawner.numberOfCreatures = 5;
			}
		}
		else if (n == 6) {
			Make("FinalTime", null, typeof(Text), typeof(GetFinalTime));
		}
		else if (n == 7) {
			Make("LossText", null, typeof(Text)).GetComponent<Text>().text = "The creatures are immune to everything.";
		}
	}

	static GameObject Make(string name, GameObject parent, params Type[] components) {
		GameObject o = new GameObject(name, components);
		if (parent != null) {
			o.transform.parent = parent.transform;
		}
		return o;
	}

	/// <summary>Runs one typed command: "KEY X Y", "wait SECONDS" or "scene N".</summary>
	public static void Run(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		if (words[0] == "wait") {
			for (int frames = (int)Math.Round(Number(words[1]) / Time.deltaTime); frames > 0; frames--) {
				Engine.Frame();
			}
		}
		else if (words[0] == "scene") {
			// What a scene's button does.
			GameObject.Find("PersistantDaemon").GetComponent<PersistantDaemon>().changeScene(int.Parse(words[1]));
			Engine.Frame();
			Engine.Frame();
		}
		else {
			Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
			Engine.Frame(words[0]);
			// The blast's frames: it hits in the next frame and is gone after the one after.
			Engine.Frame();
			Engine.Frame();
		}
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static string F(float value) {
		return value.ToString("0.00", CultureInfo.InvariantCulture);
	}

	/// <summary>The level, each Text, each lock, and each live creature with its shown immunities.</summary>
	public static string Report() {
		StringBuilder report = new StringBuilder("level " + level + "\n");
		foreach (GameObject o in Engine.objects) {
			Text text = o.GetComponent<Text>();
			if (text != null) {
				report.Append(o.name + ": " + text.text + (text.color.a < 1 ? " (alpha " + F(text.color.a) + ")" : "") + "\n");
			}
		}
		foreach (GameObject o in Engine.objects.Where(o => o.name.StartsWith("ElementLock_"))) {
			report.Append(o.name + (o.activeSelf ? " shown" : " hidden") + "\n");
		}
		foreach (GameObject o in Engine.objects.Where(o => o.tag == "Creature")) {
			Vector3 p = o.transform.position;
			string[] shown = colors.Where(c => o.transform.FindChild("immunity_" + c).GetComponent<SpriteRenderer>().enabled).ToArray();
			report.Append("creature at " + F(p.x) + " " + F(p.y) + ", immune to: " + string.Join(" ", shown) + "\n");
		}
		return report.ToString();
	}
}
