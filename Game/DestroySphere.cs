/*
 * Follows the player 7 units behind on x, keeping its own y and z, and hides whatever its trigger
 * touches after sending it LastMi.
 */
using UnityEngine;

public class DestroySphere : MonoBehaviour {
	
	private Transform	player;
	private Vector3	pos;
	
	void Start()
	{
		
		player = GameObject.FindGameObjectWithTag("Player").transform;
		pos = transform.position;
		
	}
	
	void LateUpdate()
	{
		
		pos.x = player.position.x - 7;
		
		transform.position = pos;
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		col.SendMessage("LastMi",SendMessageOptions.DontRequireReceiver);
		if(col.tag!= "coin")
		{	
			

			// For a non-coin child collider, the parent is hidden, which removes the whole group.
			if(col.transform.parent == null)
			{
				col.gameObject.SetActive(false);	
			}
			else if(col.transform.parent!= null)
			{
				col.transform.parent.gameObject.SetActive(false);	
			}
		

		}
		else 
		{
			col.gameObject.SetActive(false);

		}
		
	}
	
	
}
