/*
 * Opens the pause panel and freezes game time.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {
	public GameObject pausePanel;

	void OnClick()
	{
		pausePanel.SetActive(true);
		Time.timeScale = 0;
	}
}
