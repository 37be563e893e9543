/*
 * Recycles a background segment: each time it becomes invisible it moves to the next texture,
 * wrapping to 0, and jumps forward on x by moveMapX times waveCount.
 */
using UnityEngine;

public class MapMove : MonoBehaviour {

	private	Transform	maincamera;
	public  Texture2D[]	backGround;
	public 	int backGroundCount;
	public	int moveMapX =25;
	public	int	waveCount = 6;
	public bool isFloor = false;
	// Use this for initialization
	void Start () {
		
		gameObject.renderer.material.mainTexture= backGround[backGroundCount];	
	
	}
	
	void OnBecameInvisible () {
		if(!enabled)return;
		
		
		backGroundCount ++;
		
		if(backGround.Length <= backGroundCount)
		{
		 backGroundCount = 0;
		
		}
		
		if(isFloor)
		{
		transform.Translate((moveMapX * waveCount),0,0, Space.World);		
		}
		else
		{
			// Non-floor segments alternate depth: with defaults they jump 150 units on x, and at
			// counts 1, 3 and 5 they shift z by +0.2 and hide their first child. Otherwise they
			// shift z by -0.2 and show it.
			if(backGroundCount == 1|| backGroundCount == 3|| backGroundCount == 5)
			{
				transform.Translate((moveMapX * waveCount),0,0.2f, Space.World);		
				if(transform.childCount!=0)transform.GetChild(0).gameObject.SetActive(false);
			}
			else
			{
				transform.Translate((moveMapX * waveCount),0,-0.2f, Space.World);		
				if(transform.childCount!=0)transform.GetChild(0).gameObject.SetActive(true);
			}
		}
		
		gameObject.renderer.material.mainTexture= backGround[backGroundCount];
	}	
	
}
