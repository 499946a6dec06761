using UnityEngine;

/// <summary>
/// The active hero's level, read from "Level_" + hero.
/// </summary>
public class XPManager : MonoBehaviour {
	public static XPManager instance;

	[System.NonSerialized]
	public int level;

	void Awake () {
		instance = this;
	}

	void Start () {
		CachePlayerLevel();
	}

	public void CachePlayerLevel () {
		level = PlayerPrefs.GetInt("Level_" + GameManager.instance.activePlayer);
	}

	/// <summary>
	/// The XP modifier of the cached level: each level adds a tenth, so level 1 gives 1.1.
	/// </summary>
	public float XPMod () {
		return 1f + level / 10f;
	}
}
