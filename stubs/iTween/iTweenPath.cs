// Replacement for iTween: only the members this game calls (the named path component).
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour {
	public string pathName;
	public List<Vector3> nodes = new List<Vector3>();

	static readonly List<iTweenPath> paths = new List<iTweenPath>();   // the enabled ones

	void OnEnable () {
		paths.Add(this);
	}

	void OnDisable () {
		paths.RemoveAll(p => ReferenceEquals(p, this));
	}

	public static Vector3[] GetPath (string requestedName) {
		foreach (iTweenPath p in paths) {
			if (string.Equals(p.pathName, requestedName, StringComparison.OrdinalIgnoreCase)) return p.nodes.ToArray();
		}
		Debug.Log("GetPath: no path is named " + requestedName);
		return null;
	}
}
