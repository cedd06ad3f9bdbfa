using UnityEngine;

/// <summary>
/// A button of a screen: a touch on its visible GUITexture or GUIText reaches the screen while it
/// is enabled and not disabled.
/// </summary>
public class GUIItemButton : GUIItem
{
	private bool mbDisabled;

	public void setDisabled(bool bDisabled)
	{
		mbDisabled = bDisabled;
	}

	public bool IsTouched(Vector3 v3ScreenPos)
	{
		GUIElement element = GetComponent<GUIElement>();
		return enabled && !mbDisabled && gameObject.activeInHierarchy && element != null && element.enabled
			&& element.HitTest(v3ScreenPos);
	}
}
