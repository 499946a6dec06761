// Replacement for iTween: only the members this game calls.
using System;
using System.Collections;
using UnityEngine;

// A tween is this component on the moved object, driven by its own Update in scaled time.
public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	Vector3[] path;
	float time, elapsed;
	bool orientToPath;

	// Keys are matched without regard to case.
	public static Hashtable Hash (params object[] args) {
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// Moves at even speed along the path points, from the first to the last, over "time" seconds.
	public static void MoveTo (GameObject target, Hashtable args) {
		var path = args["path"] as Vector3[];
		if (path == null || path.Length == 0) {
			Debug.Log("iTween: MoveTo on '" + target.name + "' has no path.");
			return;
		}
		Stop(target);
		iTween tween = target.AddComponent<iTween>();
		tween.path = path;
		tween.time = args["time"] != null ? Convert.ToSingle(args["time"]) : 1;
		tween.orientToPath = args["orienttopath"] is bool orient && orient;
		tween.Move(0);
	}

	public static void Stop (GameObject target) {
		foreach (Component c in target.components.ToArray()) if (c is iTween) Destroy(c);
	}

	public static void Stop () {
		foreach (GameObject g in EngineLoop.objects.ToArray()) Stop(g);
	}

	void Update () {
		elapsed += Time.deltaTime;
		Move(elapsed + 1e-4f >= time ? 1 : elapsed / time);
	}

	void Move (float fraction) {
		float total = 0;
		for (int i = 1; i < path.Length; i++) total += (path[i] - path[i - 1]).magnitude;
		float left = fraction * total;
		Vector3 position = path[path.Length - 1], direction = Vector3.zero;
		for (int i = 1; i < path.Length; i++) {
			Vector3 segment = path[i] - path[i - 1];
			float length = segment.magnitude;
			if (length <= 0) continue;
			direction = segment;
			if (left <= length) {
				position = path[i - 1] + segment * (left / length);
				break;
			}
			left -= length;
		}
		transform.position = position;
		if (orientToPath && direction != Vector3.zero) transform.rotation = Quaternion.LookRotation(direction);
		if (fraction >= 1) Destroy(this);
	}
}
