using UnityEngine;

/// <summary>
/// Very simple script that allows you to activate the specified target game object when the button is
/// clicked. This is just a simplified example of doing this.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick ()
	{
		// With state false, a click deactivates target. A null target does nothing.
		if (target != null) NGUITools.SetActive(target, state);
	}
}
