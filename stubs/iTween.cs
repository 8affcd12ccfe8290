// Stand-in for iTween, the tween library that the scripts call: a small working replacement written
// from its callers. Each tween is a component on the tweened object, run by the frame loop: after
// "delay" it moves or scales the object from the value it has then to x, y, z over "time" along
// "easetype", ends exactly on the target, then sends "oncomplete" to "oncompletetarget" (or to the
// tweened object). This engine's transforms hold local values only, so every tween is local.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInBack }

	Hashtable args;
	bool scale, running;
	float begin, duration;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	static void Launch(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
		tween.begin = Time.time + Number("delay", 0f, args);
		tween.duration = Number("time", 1f, args);
	}

	static float Number(string key, float fallback, Hashtable args)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void Update()
	{
		if (Time.time < begin)
			return;
		if (!running)
		{
			running = true;
			from = scale ? transform.localScale : transform.localPosition;
			to = new Vector3(Number("x", from.x, args), Number("y", from.y, args), Number("z", from.z, args));
		}
		float t = duration > 0f ? Math.Min(1f, (Time.time - begin) / duration) : 1f;
		float eased = Ease(t);
		Vector3 value = t >= 1f ? to : new Vector3(from.x + (to.x - from.x) * eased, from.y + (to.y - from.y) * eased, from.z + (to.z - from.z) * eased);
		if (scale)
			transform.localScale = value;
		else
			transform.localPosition = value;
		if (t >= 1f)
		{
			Destroy(this);
			if (args["oncomplete"] is string message)
				((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
		}
	}

	float Ease(float t)
	{
		switch (args["easetype"])
		{
			case EaseType.spring:
				// Overshoots the target and settles on it.
				return 1f - (float)(Math.Cos(t * Math.PI * 2.5) * Math.Exp(-6.0 * t));
			case EaseType.easeInBack:
				// Pulls back first, then runs to the target.
				const float back = 1.70158f;
				return t * t * ((back + 1f) * t - back);
			default:
				return t;
		}
	}
}
