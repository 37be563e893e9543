/*
 * Drifts an item along x at speed with a bob on y, pinned to z 14.5. A player or foot touch grants
 * one crystal, life or small vacuum by state, plays eatClip and hides it.
 */
using UnityEngine;

public class EatBossItem : MonoBehaviour {
	public	AudioClip	eatClip;
	private	Vector3	dis = Vector3.zero;
	public float speed = 3f;
	
	public	enum	itemstate
	{
		_crystal,
		_reborn,
		_vacuum
	};
	
	public itemstate state;
	
	void Start () {
	
		dis.x = speed;
		dis.z = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		// Sin(Time.time) gives a vertical speed between -1 and 1, so the item bobs with a period
		// of about 6.3 seconds.
		dis.y= Mathf.Sin(Time.time);
		transform.Translate(dis * Time.deltaTime);
		
		// 3d 보스
		if(transform.position.z != 14.5f)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y, 14.5f);
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player" || col.tag == "foot")
		{
			switch(state)
			{
			case itemstate._crystal:
					InApp.m_Instance.DoubleCoinCrystal(1);
				break;
				
			case itemstate._reborn:
					InApp.m_Instance.Life(1);
				break;	
				
			case itemstate._vacuum:
					InApp.m_Instance.VacuumSmall(1);
				break;	
			}	
			
			if(eatClip)
			{
				SoundManager.sm.audio.PlayOneShot(eatClip, 1.0f);
			}
			
			gameObject.SetActive(false);
		}
	}
}
