using UnityEngine;

/// <summary>
/// Simple script that just activates the specified target when called.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick()
	{
		// Without a target the click does nothing; state false hides it instead.
		if (target != null)
			NGUITools.SetActive(target, state);
	}
}
