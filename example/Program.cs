// The start: does the engine's part for the game's scripts (the scenes built in code, frames, a
// player's clicks and drags) and reads a player's commands from standard input until it ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	/// A fresh start of the player on its first scene.
	public static void Start()
	{
		// Using the invariant culture keeps the decimal point a '.'. Then float.Parse reads "wait
		// 0.5", and TotalPrice.ToString() gives "2.5", which can match keys typed with the dot;
		// under a comma culture it would read "2,5".
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Application.platform = RuntimePlatform.Android;
		Engine.AddScene("SplashLogo", Scenes.SplashLogo);
		Engine.AddScene("Splash", Scenes.Menu);
		Engine.AddScene("SelectionScene", Scenes.Selection);
		// CalculationScript later loads "SelectionScene" by this name.
		Engine.AddScene("GamePlay", Scenes.GamePlay);
		Application.LoadLevel(0);
		Engine.Tick(0f);
	}

	/// <summary>
	/// Only blank lines and lines whose first character is '#' are skipped. The '#' test reads the
	/// untrimmed line, so an indented "# x" runs as a command.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0 && !line.StartsWith("#"))
				Do(line.Trim());
		}
	}

	/// The object of that name, an active one first, the newest first.
	public static GameObject Find(string name)
	{
		// Where keeps engine order and Reverse puts the newest first. OrderBy is stable, so the
		// newest stays first among the active objects and again among the inactive ones.
		return Engine.Objects.Where(g => g.name == name).Reverse().OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
	}

	public static void Do(string line)
	{
		Console.WriteLine("> " + line);
		// The line splits at its first space only, so the argument keeps its own spaces.
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		if (words[0] == "wait")
		{
			Engine.Run(float.Parse(arg));
		}
		else if (words[0] == "pref")
		{
			string[] kv = arg.Split(' ', 2);
			// A whole number is stored with SetInt, so "pref BarCode1 1" sets the value FirstItem
			// reads with GetInt. Anything else is stored as a string.
			if (int.TryParse(kv[1], out int value))
				PlayerPrefs.SetInt(kv[0], value);
			else
				PlayerPrefs.SetString(kv[0], kv[1]);
		}
		else if (words[0] == "click")
		{
			Click(arg);
		}
		else if (words[0] == "drag")
		{
			// The target is the last word, so "drag A B C" drags "A B" onto "C".
			int split = arg.LastIndexOf(' ');
			Drag(arg.Substring(0, split), arg.Substring(split + 1));
		}
		else if (words[0] == "show")
		{
			Console.WriteLine(Show(arg));
		}
		else
		{
			Console.WriteLine("commands: wait S, click NAME, drag NAME TARGET, show NAME, pref KEY VALUE");
		}
	}

	static void Click(string name)
	{
		// Only the newest active object that has a Button counts. A button that is not
		// interactable is reported and never invoked.
		GameObject go = Engine.Objects.LastOrDefault(g => g.name == name && g.activeInHierarchy && g.GetComponent<Button>() != null);
		if (go == null)
			Console.WriteLine("no active button " + name);
		else if (!go.GetComponent<Button>().interactable)
			Console.WriteLine(name + " is not interactable");
		else
			go.GetComponent<Button>().onClick.Invoke();
	}

	/// BeginDrag, Drag to the target and EndDrag through the scene's ItemsDrag, on the newest
	/// movable object of that name; between Drag and EndDrag the target's scripts get
	/// OnTriggerEnter2D as physics would.
	static void Drag(string name, string targetName)
	{
		// A movable active copy is preferred. Find is the fallback, so an unmovable object is
		// still found and reported.
		GameObject item = Engine.Objects.LastOrDefault(g => g.name == name && g.activeInHierarchy && g.tag != "NotMove") ?? Find(name);
		GameObject target = Find(targetName);
		ItemsDrag drag = Engine.Objects.Select(g => g.GetComponent<ItemsDrag>()).FirstOrDefault(d => d != null);
		if (item == null || !item.activeInHierarchy || target == null)
		{
			Console.WriteLine("nothing to drag: " + name + " onto " + targetName);
			return;
		}
		bool movable = item.tag != "NotMove";
		if (!movable)
			Console.WriteLine(name + " can't be moved");
		var rect = item.GetComponent<RectTransform>();
		drag.BeginDrag(rect);
		// The mouse is placed on the target's world position before Drag, so ItemsDrag moves the
		// item there.
		Input.mousePosition = target.transform.position;
		drag.Drag(rect);
		Collider2D a = item.GetComponent<Collider2D>(), b = target.GetComponent<Collider2D>();
		// The trigger is sent only when the item is movable, both colliders exist and are enabled,
		// and the target is active and carries scripts.
		if (movable && target.activeInHierarchy && a != null && a.enabled && b != null && b.enabled
			&& target.GetComponents<MonoBehaviour>().Count > 0)
			target.SendMessage("OnTriggerEnter2D", a);
		drag.EndDrag(rect);
	}

	public static string Show(string name)
	{
		GameObject go = Find(name);
		if (go == null)
			return "no object " + name;
		Transform t = go.transform;
		// Show returns one line of state for the object Find picks, plus whichever component
		// values it carries.
		string s = name + ": active=" + go.activeInHierarchy + " pos=" + t.localPosition + " scale=" + t.localScale + " tag=" + go.tag;
		Image image = go.GetComponent<Image>();
		if (image != null)
			s += " sprite=" + (image.sprite == null ? "none" : image.sprite.name) + " color=" + image.color + " fill=" + image.fillAmount;
		if (go.GetComponent<Text>() != null)
			s += " text=\"" + go.GetComponent<Text>().text + "\"";
		if (go.GetComponent<Button>() != null)
			s += " interactable=" + go.GetComponent<Button>().interactable;
		if (go.GetComponent<Collider2D>() != null)
			s += " collider=" + go.GetComponent<Collider2D>().enabled;
		if (go.GetComponent<AudioSource>() != null)
			s += " playing=" + go.GetComponent<AudioSource>().isPlaying;
		if (go.GetComponent<Animator>() != null)
			s += " animator=" + go.GetComponent<Animator>().enabled;
		if (go.GetComponent<ParticleSystem>() != null)
			s += " particles=" + go.GetComponent<ParticleSystem>().isPlaying;
		return s + " children=[" + string.Join(", ", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name)) + "]";
	}
}
