/*
 * Keeps the camera's x at playerForward ahead of the object tagged Player, leaving y and z fixed;
 * LateUpdate runs after the player has moved.
 */
using UnityEngine;

public class MovePlayerCamera : MonoBehaviour 
{
	Transform player;
	public float playerForward = 5.0f;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		transform.position = new Vector3 (player.position.x + playerForward, transform.position.y, transform.position.z);
	}
}
