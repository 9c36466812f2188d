// Stand-in for iTween (animation): Hash, MoveTo and RotateTo with the keys the scripts pass
// ("position" or "x"/"y"/"z", "time", "islocal", "looptype", "easetype"; keys in any case, as
// iTween reads them). As in iTween, each call adds an iTween component to the target, which
// moves or turns it over the given time in Update (Time.deltaTime), pingPong going back and forth
// for ever, and removes itself when done; a new tween of the same kind replaces a running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, pingPong }
	public enum EaseType { easeInQuad, easeOutCubic, easeInOutCubic, easeInOutQuad, easeOutExpo }

	string type;
	Hashtable args;
	bool isLocal, running, reverse;
	float time, elapsed;
	LoopType loopType;
	EaseType easeType;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return null; }
		Hashtable hashTable = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length - 1; i += 2) hashTable.Add(args[i], args[i + 1]);
		return hashTable;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }

	static void Launch(GameObject target, Hashtable args, string type)
	{
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry e in args) clean[e.Key.ToString().ToLower()] = e.Value;
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = clean;
		tween.time = clean.Contains("time") ? Convert.ToSingle(clean["time"]) : 1f;
		tween.isLocal = clean.Contains("islocal") && (bool)clean["islocal"];
		tween.loopType = clean.Contains("looptype") ? (LoopType)clean["looptype"] : LoopType.none;
		tween.easeType = EaseType.easeOutExpo;
		object ease = clean["easetype"];
		if (ease is EaseType) tween.easeType = (EaseType)ease;
		else if (ease != null && !Enum.TryParse(ease.ToString(), true, out tween.easeType)) tween.easeType = EaseType.easeOutExpo;
	}

	// The start is read when the tween starts (the frame after the call), as iTween does.
	void Start()
	{
		foreach (iTween other in GetComponents<iTween>())
			if (other != this && other.running && other.type == type) other.Dispose();
		if (type == "move")
		{
			from = isLocal ? transform.localPosition : transform.position;
			to = args.Contains("position") ? (Vector3)args["position"] : from;
			Read(ref to);
		}
		else
		{
			from = isLocal ? transform.localEulerAngles : transform.eulerAngles;
			to = from;
			Read(ref to);
			to = new Vector3(from.x + Mathf.DeltaAngle(from.x, to.x), from.y + Mathf.DeltaAngle(from.y, to.y), from.z + Mathf.DeltaAngle(from.z, to.z));
		}
		running = true;
	}

	void Read(ref Vector3 v)
	{
		if (args.Contains("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) v.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) v.z = Convert.ToSingle(args["z"]);
	}

	void Update()
	{
		if (!running) return;
		elapsed += Time.deltaTime;
		float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(reverse ? 1f - t : t);
		if (t < 1f) return;
		if (loopType == LoopType.none) { Dispose(); return; }
		elapsed = 0;
		if (loopType == LoopType.pingPong) reverse = !reverse;
	}

	void Apply(float t)
	{
		Vector3 v = new Vector3(Ease(from.x, to.x, t), Ease(from.y, to.y, t), Ease(from.z, to.z, t));
		if (type == "move")
		{
			if (isLocal) transform.localPosition = v; else transform.position = v;
		}
		else
		{
			if (isLocal) transform.localRotation = Quaternion.Euler(v); else transform.rotation = Quaternion.Euler(v);
		}
	}

	void Dispose()
	{
		running = false;
		Destroy(this);
	}

	float Ease(float start, float end, float t)
	{
		float d = end - start;
		switch (easeType)
		{
			case EaseType.easeInQuad:
				return start + d * t * t;
			case EaseType.easeOutCubic:
				t -= 1f;
				return start + d * (t * t * t + 1f);
			case EaseType.easeInOutCubic:
				t *= 2f;
				if (t < 1f) return start + d / 2f * t * t * t;
				t -= 2f;
				return start + d / 2f * (t * t * t + 2f);
			case EaseType.easeInOutQuad:
				t *= 2f;
				if (t < 1f) return start + d / 2f * t * t;
				t -= 1f;
				return start - d / 2f * (t * (t - 2f) - 1f);
			default:
				return t >= 1f ? end : start + d * (1f - Mathf.Pow(2f, -10f * t));
		}
	}
}
