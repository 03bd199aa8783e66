// Stand-in for the Unity player loop and scene manager: the host registers a builder for each
// scene in build order and drives frames with Tick or Run; Start, Update, coroutines, Invoke,
// delayed destruction and scene loads happen here as the engine would do them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.02f;

		internal class Pending
		{
			internal MonoBehaviour owner;
			internal string method;
			internal double at;
			internal float repeat;
		}

		internal static readonly List<GameObject> Live = new List<GameObject>();
		internal static readonly HashSet<GameObject> Kept = new HashSet<GameObject>();
		internal static readonly List<Coroutine> Routines = new List<Coroutine>();
		internal static readonly List<Pending> Invokes = new List<Pending>();
		internal static readonly List<(Object obj, double at)> Doomed = new List<(Object, double)>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static (int index, AsyncOperation op)? loading;

		internal static int Frame;

		public static IReadOnlyList<GameObject> Objects { get { return Live; } }
		public static string Scene { get; private set; }

		/// Forgets every object, setting and scene, as a fresh start of the player.
		public static void Reset()
		{
			Live.Clear(); Kept.Clear(); Routines.Clear(); Invokes.Clear(); Doomed.Clear(); scenes.Clear();
			loading = null;
			Scene = null;
			Frame = 0;
			Time.now = 0;
			Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Random.InitState(0);
			Input.mousePosition = Vector3.zero;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.lastURL = null;
		}

		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

		/// Takes an object out of the running scene, as a prefab asset that only Instantiate copies.
		public static void MakeAsset(GameObject go)
		{
			go.asset = true;
			Live.Remove(go);
			foreach (Transform child in go.transform.children)
				MakeAsset(child.gameObject);
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / Step); i < n; i++)
				Tick(Step);
		}

		public static void Tick(float dt)
		{
			Frame++;
			Time.deltaTime = dt;
			Time.now += dt;
			List<MonoBehaviour> scripts = Live.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				if (!Running(script))
					continue;
				script.started = true;
				script.Call("Start");
			}
			foreach (MonoBehaviour script in scripts.Where(s => s.started))
			{
				if (Running(script))
					script.Call("Update");
			}
			foreach (Pending p in Invokes.ToList())
			{
				if (p.at > Time.now + 1e-6 || !Invokes.Contains(p))
					continue;
				if (p.repeat < 0)
					Invokes.Remove(p);
				else
					p.at += p.repeat;
				p.owner.Call(p.method);
			}
			foreach (Coroutine c in Routines.ToList())
			{
				if (!Routines.Contains(c) || !c.Ready())
					continue;
				if (!c.Step())
					Routines.Remove(c);
			}
			foreach (var d in Doomed.Where(d => d.at <= Time.now + 1e-6).ToList())
			{
				Doomed.Remove(d);
				Kill(d.obj);
			}
			if (loading != null)
				Build();
		}

		static bool Running(MonoBehaviour script)
		{
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed)
				return;
			obj.destroyed = true;
			if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
			}
			else if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList())
					Kill(child.gameObject);
				go.SetParentQuiet(null);
				Live.Remove(go);
				Kept.Remove(go);
				foreach (Component part in go.components)
					part.destroyed = true;
			}
			Routines.RemoveAll(r => r.owner.destroyed);
			Invokes.RemoveAll(p => p.owner.destroyed);
		}

		internal static AsyncOperation Load(int index)
		{
			loading = (index, new AsyncOperation());
			return loading.Value.op;
		}

		internal static AsyncOperation Load(string name)
		{
			return Load(scenes.FindIndex(s => s.name == name));
		}

		static void Build()
		{
			var (index, op) = loading.Value;
			loading = null;
			foreach (GameObject go in Live.Where(g => g.transform.parent == null && !Kept.Contains(g)).ToList())
				Kill(go);
			Scene = scenes[index].name;
			Debug.Log("[scene " + index + "] " + Scene);
			scenes[index].build();
			op.isDone = true;
		}
	}
}
