using UnityEngine;

public class NimusBattleManager : MonoBehaviour {
	public static NimusBattleManager instance;

	/// <summary>
	/// Set when the finishing cutscene kicks Nimus away; a new run clears it.
	/// </summary>
	[System.NonSerialized]
	public bool nimusDefeated;

	void Awake () {
		instance = this;
	}
}
