// Stand-in for the iTween plug-in: MoveTo, ScaleTo and RotateTo with the Hash keys the scripts
// pass (position, x, z, scale, time, delay, islocal, easeType). Each tween is a component on its
// object that waits out its delay, moves linearly frame by frame and ends exactly at the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	char kind;
	Hashtable args;
	float delay, time, elapsed;
	bool begun, islocal;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, 'm', args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, 's', args); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, 'r', args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			Destroy(tween);
	}

	/// Tweens waiting or running on the object.
	public static int Count(GameObject target) { return target.GetComponents<iTween>().Count; }

	static void Add(GameObject target, char kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay", 0);
		tween.time = Number(args, "time", 1);
		tween.islocal = kind != 'm' || (args["islocal"] is bool local && local);
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	Vector3 Current
	{
		get
		{
			if (kind == 's') return transform.localScale;
			if (kind == 'r') return transform.localRotation.eulerAngles;
			return islocal ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == 's') transform.localScale = value;
			else if (kind == 'r') transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
			else if (islocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = Current;
			to = (Vector3)(args[kind == 's' ? "scale" : "position"] ?? from);
			to = new Vector3(Number(args, "x", to.x), Number(args, "y", to.y), Number(args, "z", to.z));
		}
		float t = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
		Current = t >= 1 ? to : Vector3.Lerp(from, to, t);
		if (t >= 1)
			Destroy(this);
	}
}
