// The game's scenes, built in code as the engine would load them: the objects, names, children
// and components the scripts look for, each script's public fields wired to them, and each
// Button's onClick wired to the handler it stands for. Art is blank.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class Scenes
{
	/// <summary>
	/// This tint marks buttons created as not interactable.
	/// </summary>
	static readonly Color Grey = new Color32(128, 128, 128, 255);

	/// <summary>
	/// The last object created under a name wins. In Selection every level button gets Star1 to
	/// Star3, so "Star1" ends up as the last level's star in category 3.
	/// </summary>
	readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

	GameObject Obj(string name, GameObject parent, bool active, params Type[] types)
	{
		var go = new GameObject(name, types);
		// Passing false keeps the local position, so a child starts at its parent's origin.
		go.transform.SetParent(parent == null ? null : parent.transform, false);
		go.SetActive(active);
		named[name] = go;
		return go;
	}

	GameObject Obj(string name, params Type[] types) { return Obj(name, null, true, types); }

	/// <summary>
	/// Interactable buttons keep the Image's default colour; only the others are greyed.
	/// </summary>
	GameObject Button(string name, UnityAction click, GameObject parent = null, bool interactable = true)
	{
		GameObject go = Obj(name, parent, true, typeof(Image), typeof(Button));
		go.GetComponent<Button>().onClick.AddListener(click);
		go.GetComponent<Button>().interactable = interactable;
		if (!interactable)
			go.GetComponent<Image>().color = Grey;
		return go;
	}

	/// Sets each public GameObject field of the script to the scene object of the same name, or of
	/// the name the aliases give for it.
	void Wire(MonoBehaviour script, params string[] aliases)
	{
		// Only public fields declared as GameObject are set; array and Sprite fields are left
		// alone. A field whose name matches no object keeps its value.
		foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
		{
			int alias = Array.IndexOf(aliases, field.Name);
			// Only an even index is a field name; the odd index after it is the object's name.
			// Dollar20 at index 8 gives "20D". "Wallet" sits at index 33, which is odd, so a field
			// named Wallet keeps its own name.
			string name = alias >= 0 && alias % 2 == 0 ? aliases[alias + 1] : field.Name;
			if (named.TryGetValue(name, out GameObject go))
				field.SetValue(script, go);
		}
	}

	static Sprite[] Sprites(string name, int count)
	{
		// A count of 10 gives sprites named LevelsUnlock1 through LevelsUnlock10.
		return Enumerable.Range(1, count).Select(i => new Sprite(name + i)).ToArray();
	}

	public static void SplashLogo()
	{
		var s = new Scenes();
		s.Obj("BackgroundMusic", typeof(AudioSource), typeof(DontDestroy));
		s.Obj("SplashManager", typeof(SplashManager));
	}

	public static void Menu()
	{
		var s = new Scenes();
		var script = s.Obj("SplashScript", typeof(SplashScript)).GetComponent<SplashScript>();
		s.Obj("FAdeObj", typeof(EasyTween));
		s.Obj("TapSound", typeof(AudioSource));
		s.Obj("MGAndRate", typeof(AudioSource));
		s.Button("PlayBtn", script.playClicked).transform.localScale = Vector3.zero;
		s.Button("moreBtn", script.MoreClicked).transform.localPosition = new Vector3(-400, -200);
		s.Button("rateUsBtn", script.RateUsClicked).transform.localPosition = new Vector3(-400, -200);
		s.Button("PrivacyBtn", script.PrivacyClicked);
		s.Button("FreeCoinsBtn", script.FreeRewardedCoinsClick);
		GameObject loading = s.Obj("LoadingScreen", null, false);
		for (int i = 1; i <= 3; i++)
			s.Obj("LoadingCoin" + i, loading, true, typeof(Animator)).GetComponent<Animator>().enabled = false;
		GameObject popup = s.Obj("RewardPopup", null, false);
		s.Button("WatchNow", script.WatchNowPress, popup);
		s.Button("CloseBtn", script.CloseButtonPress, popup);
		s.Wire(script);
	}

	public static void Selection()
	{
		var s = new Scenes();
		var script = s.Obj("SelectionScript", typeof(SelectionScript)).GetComponent<SelectionScript>();
		s.Obj("FAdeObj", typeof(EasyTween));
		foreach (string sound in new[] { "category1Sound", "category2Sound", "category3Sound", "BackBtn", "PopupSound", "TapSound" })
			s.Obj(sound, typeof(AudioSource));
		GameObject categories = s.Obj("categoryObj");
		s.Button("babyItemCategory1", () => script.CategorySelection(1), categories);
		s.Button("CleaningItemCategory2", () => script.CategorySelection(2), categories, false);
		s.Button("DairyItemCategory3", () => script.CategorySelection(3), categories, false);
		s.Button("CategoryBack", () => script.CategoryBack(null), categories);
		GameObject back = null;
		// back starts as null so that the lambda can capture the variable. The button is assigned
		// to it before any click can run.
		back = s.Button("BackButton", () => script.BackButton(back));
		GameObject levels = s.Obj("LevelScreen", null, false);
		s.Button("LevelBack", () => script.LevelBack(null), levels);
		s.Button("LevelScreenBack", script.LevelScreenBack, levels);
		var lists = new GameObject[3][];
		for (int c = 1; c <= 3; c++)
		{
			// Each category builds Level1 to Level10 under its own list, so these names repeat and
			// named keeps category 3's buttons.
			GameObject list = s.Obj("LevelCategory" + c, levels, false);
			s.Obj("Scroller" + c, levels, false);
			lists[c - 1] = new GameObject[10];
			for (int i = 1; i <= 10; i++)
			{
				// The level is copied for the lambda because the loop variable i is shared across
				// passes.
				int level = i;
				GameObject button = s.Button("Level" + i, () => script.GamePlayStart(level), list, false);
				for (int j = 1; j <= 3; j++)
					s.Obj("Star" + j, button, false, typeof(Image));
				lists[c - 1][i - 1] = button;
			}
		}
		// These arrays are set by hand because Wire only fills GameObject fields.
		script.LevelsC1 = lists[0];
		script.LevelsC2 = lists[1];
		script.LevelsC3 = lists[2];
		script.LevelsUnlock = Sprites("LevelsUnlock", 10);
		script.LevelsClear = Sprites("LevelsClear", 10);
		s.Obj("Particles");
		s.Obj("LevelScreenPar");
		s.Obj("LoadingScreen", null, false);
		GameObject popup = s.Obj("NotEnoughtStarsPopup", null, false);
		s.Obj("StarsText", popup, true, typeof(Text));
		s.Button("CloseButton", script.CloseButton, popup);
		s.Wire(script);
	}
}
