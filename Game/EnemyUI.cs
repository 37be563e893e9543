using UnityEngine;

public class EnemyUI : MonoBehaviour
{
	public GameObject target;
	// set the target in the inspector

	public float posX;
	public float posY =0.18f;

	void Start()
	{
		// if the target is inactive then hide this UI object
		if (!target.activeSelf)
		{
			gameObject.SetActive(false);
			return;
		}
	}
	
	// LateUpdate is called after all Update functions and aniimations
	// Use this if you want to update recently moved objects, which is a common use case for UI elements.
	void LateUpdate ()
	{
		Camera goCamera = NGUITools.FindCameraForLayer(target.layer);
		var labelCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		// Calculate the world position of the HUD.
		var worldPos = labelCamera.ViewportToWorldPoint(goCamera.WorldToViewportPoint(target.transform.position));
		worldPos.z = 0.0f;
		worldPos.y -= posY;
		worldPos.x -=posX;
		transform.position = worldPos;

		if (!target.activeSelf)
		{
			gameObject.SetActive(false);
			return;
		}
	}
}
