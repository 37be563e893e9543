/*
 * Clears three GameManager flags, restores normal time and loads the Main scene.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {

	void OnClick()
	{
		GameManager.gm._vacuum = false;
		GameManager.gm._reborn =false;
		GameManager.gm._crystal = false;
		// The time scale is global, so a paused value of 0 would carry into the next scene.
		Time.timeScale =1;
		Application.LoadLevel("Main");
	}

}
