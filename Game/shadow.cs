/*
 * Keeps a shadow sprite under this object: x follows it, y and z stay as at start, and the scale
 * shrinks as the object nears upflow.
 */
using UnityEngine;

public class shadow : MonoBehaviour {
	public tk2dSprite shadowTexture;
	public Transform upflow;
	public Transform underflow;
	
	Vector3 pos;
	// Use this for initialization
	void Start () {
		if(!shadowTexture){
			shadowTexture = this.gameObject.GetComponent<tk2dSprite>();
		}
		pos = shadowTexture.transform.position;
		
	}
	void LateUpdate()
	{
		pos.x = this.transform.position.x;
		shadowTexture.transform.position = pos;
		// InverseLerp gives 0 at upflow and 1 at underflow; halfway gives 0.5, and anything below
		// 0.3 is raised to 0.3.
		float lerp = Mathf.InverseLerp(upflow.position.y,underflow.position.y,this.transform.position.y);
		if(lerp <= 0.3){
			lerp = 0.3f;
		}
		shadowTexture.scale = new Vector3(lerp,lerp,1);
		
	}

}
