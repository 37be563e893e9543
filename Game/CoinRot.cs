/*
 * Spins the pickup on y in a continuous loop and, once it enters a trigger tagged vacuum, moves it
 * toward the player every frame. When it touches the player it plays eatItemSound, spawns the
 * effect and passes coinCount to the coin label update.
 */
using UnityEngine;

public class CoinRot : MonoBehaviour {
	
	public	float	moveSpeed = 10;
	public	AudioClip	eatItemSound;
	public GameObject effect;

	private	bool	findPlayer = false;
	public	GameObject	player = null;
	private	Vector3	targetDir = Vector3.zero; 	
	public int coinCount = 1;
	// Use this for initialization
	void Start () {
	
		iTween.RotateTo(gameObject,iTween.Hash("y",720,"time",1f,"looptype",iTween.LoopType.loop, "easetype", iTween.EaseType.linear));

		if(player == null)
			player = GameObject.FindGameObjectWithTag("Player");
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!findPlayer)return;
		
		MargPlayer();
		
	}
	
	void MargPlayer()
	{
		targetDir = player.transform.position - this.transform.position;
		targetDir = targetDir.normalized;
		// The direction is normalized, so the step is always moveSpeed units per second whatever
		// the distance; e.g. moveSpeed 10 at 60 fps moves about 0.17 units a frame.
		this.transform.Translate (targetDir * moveSpeed * Time.deltaTime  , Space.World);
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag =="Player")
		{
			if(eatItemSound)
			{
				SoundManager.sm.audioSound[0].PlayOneShot(eatItemSound, 1f);
			}
			if(effect)
			{
				Instantiate(effect, transform.position, effect.transform.rotation);
			}
			InEnemyManager.enemymanager.CoinLabelUpdate(coinCount);
		}
		else if(col.tag=="vacuum")
		{
			if(player == null)
				player = GameObject.FindGameObjectWithTag("Player");			
			
			findPlayer = true;
		}
		

		
	}
	
}
