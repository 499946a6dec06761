using UnityEngine;

/// <summary>
/// An ability in the abilities screen. A click picks it and opens the Yes/No panel; that panel's
/// Button_YesAbility and Button_NoAbility undo what is done here.
/// </summary>
public class Button_Ability : MonoBehaviour {
	/// <summary>
	/// The ability's name as Button_YesAbility knows it: Protection, FrenziedBlade, KingOfThieves,
	/// SwiftRunner, FavorOfGods or Faedora.
	/// </summary>
	public string ability;

	void OnClick () {
		UIManager.instance.newAbility = ability;
		foreach (Collider item in UIManager.instance.abilityButtonColliders) {
			item.enabled = false;
		}
		UIManager.instance.abilityViewCam.parent.gameObject.SetActive(false);
		UIManager.instance.abilitySetPanel.SetActive(true);
		UIManager.instance.abilityCam.depth = 0;
	}
}
