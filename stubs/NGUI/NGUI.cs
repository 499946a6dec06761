// Replacement for NGUI: only the members this game calls.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
	public string font;   // the font's name
}

public class UISprite : MonoBehaviour {
	public Color color = Color.white;
	public string spriteName;
}

public class UITexture : MonoBehaviour {
	public Color color = Color.white;
}

public class UISlider : MonoBehaviour {
	public float sliderValue;
}

public class UICamera : MonoBehaviour {
	// Clicks the first object of that name, active and with an enabled collider, as NGUI delivers a click.
	public static bool Click (string name) {
		foreach (GameObject g in EngineLoop.objects.ToArray()) {
			Collider c = g.GetComponent<Collider>();
			if (g.name == name && g.activeInHierarchy && c is object && c.enabled) {
				g.SendMessage("OnClick");
				return true;
			}
		}
		return false;
	}
}
