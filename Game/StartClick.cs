/*
 * On click, loads the scene named Game, replacing the current one.
 */
using UnityEngine;

public class StartClick : MonoBehaviour
{
	// Use this for initialization
	void OnClick ()
	{
		Application.LoadLevel("Game");
	}
}
