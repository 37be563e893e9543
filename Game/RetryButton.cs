/*
 * Clears three GameManager flags, restores normal time and reloads the Game scene.
 */
using UnityEngine;

public class RetryButton : MonoBehaviour {

	void OnClick()
	{
		GameManager.gm._vacuum = false;
		GameManager.gm._reborn =false;
		GameManager.gm._crystal = false;
		Time.timeScale =1;
		Application.LoadLevel("Game");
	}
}
