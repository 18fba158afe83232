// The host's typed commands: what a player's finger, the phone's keys and the physics engine
// would hand to the game. Each command runs through the engine stand-in and the game's scripts.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Commands
{
	public const string Help =
		"run SECONDS | send PATH MESSAGE [ARG] | key KEYCODE | swipe left|right|up|down | gui TEXT |\n" +
		"touch TAG [PATH] | leave TAG [PATH] | hit TAG | type PATH TEXT | show PATH | net on|off | help | quit\n" +
		"(TAG may be layer:N; PATH is a GameObject path such as Anchor/Game_Over_HUD)";

	/// <summary>Starts the game: registers the scene builder and loads level 1.</summary>
	public static void Start()
	{
		Host.SceneBuilder = Scene.Build;
		Host.LoadScene();
		Host.Frame();
	}

	/// <summary>Runs one command line; returns false when the game has ended.</summary>
	public static bool Execute(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return !Host.Quit;
		string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
		switch (words[0])
		{
			case "run":
				Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "send":
				Host.StartPending();
				Find(words[1]).SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
				break;
			case "key":
				Host.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				Host.Frame();
				break;
			case "swipe":
				Swipe(words[1]);
				break;
			case "gui":
				Host.ClickGui(rest);
				Host.Frame();
				break;
			case "touch":
			case "leave":
				Contact(words[0] == "touch" ? "OnTriggerEnter" : "OnTriggerExit", words[1], words.Length > 2 ? words[2] : "MainPlayer");
				break;
			case "hit":
				Find("MainPlayer").SendMessage("OnControllerColliderHit", new ControllerColliderHit(Nearest(words[1], Find("MainPlayer"))), SendMessageOptions.DontRequireReceiver);
				break;
			case "type":
				Find(words[1]).GetComponent<UILabel>().text = rest.Substring(words[1].Length).Trim();
				break;
			case "show":
				Console.Write(Show(Find(words[1]).transform, ""));
				break;
			case "net":
				Host.Settings["RUNNER_NET"] = words[1];
				break;
			case "help":
				Console.WriteLine(Help);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command; " + Help);
				break;
		}
		return !Host.Quit;
	}

	static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null) throw new ArgumentException("no active object at " + path);
		return go;
	}

	/// <summary>A number, true or false, or a GameObject by name (a bare one where the scene has none).</summary>
	static object Argument(string word)
	{
		if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
		if (bool.TryParse(word, out bool b)) return b;
		return GameObject.Find(word) ?? new GameObject(word);
	}

	/// <summary>A finger drag over two frames from the middle of the screen.</summary>
	static void Swipe(string direction)
	{
		Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Vector2 delta = direction == "left" ? new Vector2(-200, 0) : direction == "right" ? new Vector2(200, 0)
			: direction == "up" ? new Vector2(0, 200) : new Vector2(0, -200);
		Host.Pointer(true, start);
		Host.Frame();
		Host.Pointer(false, start + delta);
		Host.Frame();
	}

	/// <summary>The nearest active object with that tag (or layer:N) to the one at PATH, or a bare one where none is.</summary>
	static GameObject Nearest(string tag, GameObject from)
	{
		bool byLayer = tag.StartsWith("layer:");
		int layer = byLayer ? int.Parse(tag.Substring(6)) : 0;
		GameObject best = null;
		foreach (GameObject go in byLayer ? Host.ActiveObjects().ToArray() : GameObject.FindGameObjectsWithTag(tag))
		{
			if (go == from || (byLayer && go.layer != layer)) continue;
			if (best == null || Vector3.Distance(go.transform.position, from.transform.position) < Vector3.Distance(best.transform.position, from.transform.position))
				best = go;
		}
		if (best != null) return best;
		best = new GameObject(tag);
		if (byLayer) best.layer = layer; else best.tag = tag;
		best.AddComponent<BoxCollider>().isTrigger = true;
		best.transform.position = from.transform.position;
		return best;
	}

	/// <summary>The object at PATH meets or leaves the nearest object with TAG: both objects' scripts are told.</summary>
	static void Contact(string message, string tag, string path)
	{
		GameObject self = Find(path);
		GameObject other = Nearest(tag, self);
		Collider selfCollider = self.GetComponent<Collider>() ?? self.AddComponent<BoxCollider>();
		Collider otherCollider = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
		self.SendMessage(message, otherCollider, SendMessageOptions.DontRequireReceiver);
		if (other != null && other.activeInHierarchy)
			other.SendMessage(message, selfCollider, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The active objects under a transform with their labels, sprites, sliders and buttons, and where world objects are.</summary>
	public static string Show(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return "";
		StringBuilder text = new StringBuilder(indent + t.name);
		UILabel label = t.GetComponent<UILabel>();
		if (label != null) text.Append(" label=\"" + label.text + "\"");
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null) text.Append(" sprite=" + sprite.spriteName);
		UISlider slider = t.GetComponent<UISlider>();
		if (slider != null) text.Append(" slider=" + slider.sliderValue.ToString(CultureInfo.InvariantCulture));
		UIButton button = t.GetComponent<UIButton>();
		if (button != null) text.Append(button.isEnabled ? " enabled" : " disabled");
		if (t.root.name != "Anchor") text.Append(" at " + t.position);
		text.Append('\n');
		for (int i = 0; i < t.childCount; i++) text.Append(Show(t.GetChild(i), indent + "  "));
		return text.ToString();
	}
}
