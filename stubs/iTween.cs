// Replacement for iTween, the tweening library: moves, turns, scales, fades and shakes objects over time, written from the game's calls.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInOutSine, easeOutSine, easeInOutElastic }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	Vector3 from, to;
	Vector3[] path;
	float time, delay, elapsed;
	EaseType ease;
	LoopType loop;
	bool local, realTime, running;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[(string)args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, "moveAdd", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, "rotateAdd", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void LookTo(GameObject target, Hashtable args) { Launch(target, "look", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shakePosition", args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, "shakeRotation", args); }
	public static void Stop(GameObject target) { foreach (iTween t in target.GetComponents<iTween>()) Destroy(t); }

	// A new tween of a kind replaces the one of that kind that runs on the object.
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponents<iTween>().Where(t => t.kind == kind)) Destroy(old);
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.time = Number("time", 1);
		t.delay = Number("delay", 0);
		t.local = args["islocal"] is bool l && l;
		t.realTime = args["ignoretimescale"] is bool r && r;
		t.loop = args["looptype"] is LoopType lt ? lt : LoopType.none;
		object e = args["easetype"];
		// Defaults to easeInOutSine; iTween's default ease is easeOutExpo.
		t.ease = e is EaseType et ? et : e is string s && Enum.TryParse(s, true, out et) ? et : EaseType.easeInOutSine;
		float Number(string key, float value) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value; }
	}

	float Arg(string key, float value) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value; }
	Vector3 Axes(Vector3 v) { return new Vector3(Arg("x", v.x), Arg("y", v.y), Arg("z", v.z)); }
	Vector3 Amount() { return Axes(Vector3.zero); }
	Vector3 Position { get { return local ? transform.localPosition : transform.position; } set { if (local) transform.localPosition = value; else transform.position = value; } }

	float Alpha
	{
		get { GUITexture g = GetComponent<GUITexture>(); return g != null ? g.color.a : GetComponent<Renderer>()?.material.color.a ?? 1; }
		set
		{
			GUITexture g = GetComponent<GUITexture>();
			// Fades only this object; iTween's FadeTo also fades the children unless
			// includechildren is false.
			if (g != null) g.color = new Color(g.color.r, g.color.g, g.color.b, value);
			else if (GetComponent<Renderer>() != null) GetComponent<Renderer>().material.color.a = value;
		}
	}

	void Begin()
	{
		switch (kind)
		{
			case "move":
				from = Position;
				to = Axes(from);
				if (args["path"] is Vector3[] nodes) { path = new[] { from }.Concat(nodes).ToArray(); to = path.Last(); }
				break;
			case "moveAdd": from = Position; to = from + Amount(); break;
			case "rotate": from = transform.eulerAngles; to = Axes(from); break;
			case "rotateAdd": from = transform.eulerAngles; to = from + Amount(); break;
			case "scale": from = transform.localScale; to = Axes(from); break;
			case "fade": from = new Vector3(Alpha, 0); to = new Vector3(Arg("alpha", 0), 0); break;
			case "look":
				Vector3 at = args["looktarget"] is Transform tr ? tr.position : (Vector3)args["looktarget"];
				Vector3 d = at - transform.position;
				from = transform.eulerAngles;
				to = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), from.z);
				break;
			case "shakePosition": from = Position; to = Amount(); break;
			case "shakeRotation": from = transform.eulerAngles; to = Amount(); break;
		}
		if (args.ContainsKey("speed")) time = Length() / Arg("speed", 1);
	}

	float Length()
	{
		if (path == null) return (to - from).magnitude;
		float sum = 0;
		for (int i = 1; i < path.Length; i++) sum += (path[i] - path[i - 1]).magnitude;
		return sum;
	}

	Vector3 Along(float e)
	{
		if (path == null) return from + (to - from) * e;
		float left = e * Length();
		for (int i = 1; i < path.Length; i++)
		{
			float step = (path[i] - path[i - 1]).magnitude;
			if (left <= step && step > 0) return path[i - 1] + (path[i] - path[i - 1]) * (left / step);
			left -= step;
		}
		return to;
	}

	void Apply(float e, bool end)
	{
		Vector3 shake = end ? Vector3.zero : new Vector3(to.x * Random.Range(-1f, 1f), to.y * Random.Range(-1f, 1f), to.z * Random.Range(-1f, 1f)) * (1 - e);
		switch (kind)
		{
			case "move": case "moveAdd": Position = Along(e); break;
			case "rotate": case "rotateAdd": case "look": transform.eulerAngles = Along(e); break;
			case "scale": transform.localScale = Along(e); break;
			case "fade": Alpha = Along(e).x; break;
			case "shakePosition": Position = from + shake; break;
			case "shakeRotation": transform.eulerAngles = from + shake; break;
		}
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.linear: return t;
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			// spring and easeInOutElastic fall back to the in-out sine curve here, unlike iTween,
			// which has its own curve for each.
			default: return (float)(1 - Math.Cos(t * Math.PI)) / 2;
		}
	}

	void Update()
	{
		float dt = realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0) { delay -= dt; return; }
		if (!running) { running = true; Begin(); }
		elapsed += dt;
		float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		Apply(Ease(ease, t), t >= 1);
		if (t < 1) return;
		elapsed = 0;
		if (loop == LoopType.pingPong) { Vector3 f = from; from = to; to = f; }
		if (loop != LoopType.none) return;
		Destroy(this);
		// Only oncomplete is handled here; iTween also honours oncompleteparams, onstart and
		// onupdate.
		if (args["oncomplete"] is string message) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
	}
}
