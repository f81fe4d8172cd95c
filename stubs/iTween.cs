// Stand-in for the iTween tweening library: MoveTo really moves the target, local or world, over
// "time" seconds of frames, then sends "onComplete" to "onCompleteTarget". Keys are read without
// regard to case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	bool isLocal;
	float time = 1, elapsed;
	bool done;
	string onComplete;
	GameObject onCompleteTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>A new tween on an object replaces the one it runs.</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		foreach (Component c in target.components)
		{
			iTween old = c as iTween;
			if (old != null && !old.done) { old.done = true; Destroy(old); }
		}
		iTween tween = target.AddComponent(typeof(iTween)) as iTween;
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.from = tween.isLocal ? target.transform.localPosition : target.transform.position;
		tween.to = (Vector3)args["position"];
		if (args.ContainsKey("time")) tween.time = Convert.ToSingle(args["time"]);
		tween.onComplete = args["oncomplete"] as string;
		tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
	}

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1 : Math.Min(1, elapsed / time + 0.0001f);
		Vector3 pos = t >= 1 ? to : from + (to - from) * t;
		if (isLocal) transform.localPosition = pos; else transform.position = pos;
		if (t < 1) return;
		done = true;
		Destroy(this);
		if (onComplete != null && onCompleteTarget != null) onCompleteTarget.SendMessage(onComplete);
	}
}
