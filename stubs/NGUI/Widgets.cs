// Stand-in for the NGUI widget library: widgets keep alpha, spriteName, fillAmount, mainTexture and
// isEnabled and draw nothing. UICamera.Click is how a host clicks a widget, as NGUI's UICamera
// sends OnClick to what was touched.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIImageButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class TweenAlpha : MonoBehaviour
{
}

public static class UICamera
{
	/// <summary>Sends OnClick to an active object whose UIImageButton, if it has one, is enabled;
	/// returns whether it was sent.</summary>
	public static bool Click(GameObject go)
	{
		UIImageButton button = go.GetComponent<UIImageButton>();
		if (!go.activeInHierarchy || (button != null && !button.isEnabled)) return false;
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}
}
