using UnityEngine;

public class IAP_Manager : MonoBehaviour {
	public static IAP_Manager instance;

	/// <summary>
	/// The store's balance labels: 0 coins, 1 gems.
	/// </summary>
	public UILabel[] menuLabels;

	void Awake () {
		instance = this;
	}
}
