// The host that plays Unity's part for the game: it builds each scene from the data below, runs the
// engine stand-in's frames, and takes the player's commands on standard input, one a line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the build list, builds a scene's objects when SceneManager asks, and turns each text
/// command into a message to the scene script or a call on Engine.
/// </summary>
public static class Host
{
	// The build list in order, each scene as name|script|objects. An object is name[>parent][@x]
	// with its components; a "hidden" one starts at scale 0 until its script shows it.
	public static readonly string[] Scenes =
	{
		"MainMenu|MainMenu|sound:AudioSource:BgSoundScript revokeConsent",
		"LoadingScreen 1|LoadingScreen|",
		"Scene1|SceneOne|move@0.5",
		"candy_color|SceneThree|P:ScrollRect sh:tk2dSprite:hidden next sp2:ParticleSystem swhite:tk2dSprite sgreen:tk2dSprite redcolor:tk2dSprite freez:tk2dSprite sn:ParticleSystem",
		"candy_stick|candy_stick|P:ScrollRect sh:tk2dSprite sgreen:tk2dSprite redcolor:tk2dSprite swhite:tk2dSprite freez:tk2dSprite s:tk2dSprite:hidden next sn:ParticleSystem",
		"candy_freezn|candy_freezn|sh:tk2dSprite sgreen:tk2dSprite redcolor:tk2dSprite swhite:tk2dSprite freez:tk2dSprite s:tk2dSprite next sn:ParticleSystem f3:hidden f4:hidden",
		"candypaint|candytoping|sh:tk2dSprite:BgSoundScript freez>sh:tk2dSprite sgreen:tk2dSprite redcolor:tk2dSprite swhite:tk2dSprite s:tk2dSprite sn:ParticleSystem paint icons p1:hidden",
		"candyeat|eatcup|sn:ParticleSystem",
		"cupcake1|cupcake|P:ScrollRect P1:ScrollRect bowl:tk2dSprite bowl_front:tk2dSprite bowl_bar baking_rect flour_rect egg_rect butter_rect milk_rect suger_rect food_rect baking_bar egg_bar flour_bar finger:Animator:hidden blender1:tk2dSprite:cakeDrag bar2 blenderbar blender_btn sn:ParticleSystem egg0:tk2dSpriteAnimator egg_layer:hidden spon",
		"cuptoping|cuptuping|P:ScrollRect cup:tk2dSprite:BgSoundScript:hidden cake1:hidden c1 cake cup1:tk2dSprite:hidden c2 cream:tk2dSprite:hidden sp:tk2dSprite:hidden f2:hidden sn:ParticleSystem",
		"cupeat|LastScene|sn:ParticleSystem",
		"watermelon_slice mixing|SceneFour|P:ScrollRect P2:ScrollRect bowl:tk2dSprite bowl_front:tk2dSprite bowl_bar baking_rect flour_rect egg_rect butter_rect suger_rect salt_rect food_rect baking_bar egg_bar flour_bar finger1:Animator:hidden blender:tk2dSprite:Drag bar2 blenderbar blender_btn sn:ParticleSystem egg0:tk2dSpriteAnimator egg_layer:hidden spon",
		"watermelon_slice|SceneFive|sn:ParticleSystem",
		"slice|SceneTwo|bred:BgSoundScript",
		"LastScene1|LastScene1|",
	};

	/// <summary>
	/// Set only by Build, at the end of the frame in which a load was asked for.
	/// </summary>
	public static string Scene;
	/// <summary>
	/// The object carrying the current scene's script; each Build replaces it, and tap and Arg
	/// address it.
	/// </summary>
	static GameObject script;

	public static void Main()
	{
		// MainMenu is loaded, and one frame is run, before the first command is read.
		Start();
		// Ends when standard input closes, because ReadLine then returns null.
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// Only FormatException is caught, so "wait x" or "drag bowl a 1" prints a message and
			// the loop reads on; any other exception ends Main.
			try
			{
				Do(line);
			}
			catch (FormatException)
			{
				Console.WriteLine("not a number: " + line);
			}
		}
	}

	/// <summary>
	/// Engine gets only the names, the text before the first bar, and calls Build with one of them
	/// when a load takes effect.
	/// </summary>
	public static void Start() => Engine.Start(Scenes.Select(s => s.Split('|')[0]).ToArray(), Build);

	static void Build(string scene)
	{
		// The bar after the name keeps "watermelon_slice" from matching "watermelon_slice
		// mixing|...".
		string[] data = Scenes.First(s => s.StartsWith(scene + "|")).Split('|');
		// Objects are made in the order listed, so a parent must come before its child; an empty
		// list, as for the loading screen, makes none.
		foreach (string spec in data[2].Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = spec.Split(':');
			string[] name = parts[0].Split('>', '@');
			var g = new GameObject(name[0]);
			// GameObject.Find sees only active objects, so the parent must be active when its
			// child is built.
			if (parts[0].Contains('>'))
				g.transform.parent = GameObject.Find(name[1]).transform;
			if (parts[0].Contains('@'))
				g.transform.position = new Vector3(float.Parse(name[1]), 0, 0);
			// Each further part is a component type name or "hidden"; AddComponent runs Awake at
			// once, before later objects in the list exist.
			foreach (string part in parts.Skip(1))
			{
				if (part == "hidden")
					g.transform.localScale = new Vector3(0, 0, 0);
				else
					g.AddComponent(Part(part));
			}
		}
		// The script is added last, and its fields are set only after its Awake has run; Start,
		// called on the next frame, sees them set.
		script = new GameObject(data[1]);
		var behaviour = script.AddComponent(Part(data[1]));
		// The scene's wiring: a GameObject field of the script holds the object of that name.
		foreach (var field in behaviour.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
			field.SetValue(behaviour, GameObject.Find(field.Name));
		Scene = scene;
		Console.WriteLine(scene);
	}

	/// <summary>
	/// Names are matched without namespace, game types before the engine's, and the first match
	/// wins; an unknown name makes First throw.
	/// </summary>
	static Type Part(string name) => typeof(MainMenu).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()).First(t => t.Name == name);

	public static void Do(string line)
	{
		// rest is everything after the first space, so "load LoadingScreen 1" keeps the scene's
		// space; with no space IndexOf gives -1 and rest is the whole line.
		string[] w = line.Split(' ');
		string rest = line.Substring(line.IndexOf(' ') + 1);
		GameObject o = w.Length > 1 ? Engine.Lookup(w[1]) : null;
		switch (w[0])
		{
			// "tap shap_cg 1-Round" sends shap_cg a Sprite named 1-Round, or an int when the
			// script has a shap_cg taking an int; the frame after lets Start, Update and any load
			// run.
			case "tap" when w.Length > 1:
				script.SendMessage(w[1], w.Length > 2 ? Arg(w[1], w[2]) : null);
				Engine.Frame();
				break;
			// Engine.Drag runs its own frame.
			case "drag" when o != null && w.Length > 3:
				Engine.Drag(o, new Vector3(float.Parse(w[2]), float.Parse(w[3]), 0));
				break;
			case "escape":
				// The key counts as pressed only in the first of the frames, one frame when no
				// count is given.
				Engine.Press(KeyCode.Escape, w.Length > 1 ? int.Parse(w[1]) : 1);
				break;
			case "wait" when w.Length > 1:
				// Runs seconds times 60 frames, so "wait 0.5" runs 30.
				Engine.Run(float.Parse(w[1]));
				break;
			case "show" when w.Length == 1:
				// Lists each public instance field of GameManager.Instance as name=value.
				Console.WriteLine(string.Join(" ", typeof(GameManager).GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + "=" + f.GetValue(GameManager.Instance))));
				break;
			case "show" when o != null:
				// A missing component leaves its value blank, since ?. yields null.
				Console.WriteLine($"{o.name}: position {o.transform.position} scale {o.transform.localScale} sprite {o.GetComponent<tk2dSprite>()?.CurrentSprite.name} order {o.GetComponent<tk2dSprite>()?.SortingOrder} active {o.activeSelf} particles {o.GetComponent<ParticleSystem>()?.isPlaying} sound {o.GetComponent<AudioSource>()?.isPlaying} animation {o.GetComponent<tk2dSpriteAnimator>()?.Playing}");
				break;
			case "consent":
				MoPubAndroid.GrantConsent();
				Engine.Frame();
				break;
			// The load is only pending until the frame ends, so Frame must follow for Build to
			// run.
			case "load" when Scenes.Any(s => s.StartsWith(rest + "|")):
				SceneManager.LoadScene(rest);
				Engine.Frame();
				break;
			// Also reached when a guard fails: tap with no method name, a drag of an unknown
			// object, or a load of a scene not in the list.
			default:
				Console.WriteLine("unknown command or object: " + line);
				break;
		}
	}

	// A button hands on a number where its method takes one, else the sprite of that name.
	static object Arg(string method, string value) =>
		script.GetComponent<MonoBehaviour>().GetType().GetMethod(method, new[] { typeof(int) }) != null ? int.Parse(value) : new Sprite { name = value };
}
