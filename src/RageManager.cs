using UnityEngine;

/// <summary>
/// The active hero's rage settings: the multiplier its armour gives and the chosen ability.
/// </summary>
public class RageManager : MonoBehaviour {
	public static RageManager instance;

	[System.NonSerialized]
	public float rageMultiplier;
	[System.NonSerialized]
	public string rageAbility;

	void Awake () {
		instance = this;
	}
}
