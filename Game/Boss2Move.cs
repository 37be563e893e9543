/*
 * Drives a boss that tweens into place, then pulses its scale without end. While the player lives,
 * it bobs up and down and fires a missile every 0.75 s. Ball hits count only once the first attack
 * cycle has begun, and they lower curEnerge and the shared health bar. The hit that empties it
 * starts the fade-out and the explosion burst. After the fade, the boss drops a random item, hides
 * the bar, tells the player and the enemy manager the fight is over, adds bossPoint to the score
 * and destroys itself.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
public class Boss2Move : MonoBehaviour {

	public int MissailWaitTime = 4;
	public GameObject bossMissail;
	public int curEnerge;
	public int bossEnerge = 20;
	UISlider sliderEnergy;
	EnemyUI ui;
	public MeshRenderer smr;
	
	bool hitBoss,bossDie;
	public GameObject Effect;
	public Transform[] RadomPos;
	public GameObject[] bossDieItem;
	public AudioClip effectSound;
	public float bossPoint = 1000;
	// Use this for initialization
	void Start () {
		// Takes the first child of the object tagged "pro" as the health bar and points its
		// EnemyUI at this boss, with a smaller horizontal offset than the other boss uses.
		GameObject tempP = GameObject.FindGameObjectWithTag("pro");
		tempP.transform.GetChild(0).gameObject.SetActive(true);
		sliderEnergy = tempP.transform.GetChild(0).GetComponent<UISlider>();
		ui = sliderEnergy.gameObject.GetComponent<EnemyUI>();
		ui.target = gameObject;
		ui.posX = 0.29f;
		ui.posY = -0.6f;
		sliderEnergy.gameObject.SetActive(true);
		sliderEnergy.sliderValue = 1;
		curEnerge = bossEnerge;

		StartCoroutine("BossMove");
	}
	
	IEnumerator BossMove()
	{
		yield return null;
		HOTween.To (transform, 1f, "localPosition", new Vector3 (2.5f, 0, 14.5f));
		// Loops(-1) repeats the 0.25 s grow-and-back pulse forever.
		HOTween.To (transform, 0.25f, new TweenParms ().Prop ("localScale", new Vector3 (2.4f, 2.4f, 2.4f)).Ease (EaseType.Linear).Loops (-1, LoopType.YoyoInternal));
		yield return new WaitForSeconds (1f);
		// When the player dies, the inner loop exits and this outer loop waits a frame at a time.
		// Attacks resume once diePlayer is false again.
		while (true) {
						while (!InEnemyManager.enemymanager.diePlayer) {
								// Once set here, hitBoss is never cleared, so the boss stays
								// hittable from then on.
								hitBoss = true;
								// Each 1.5 s move up or down spans two shots 0.75 s apart, so a
								// full 3 s cycle fires four missiles from the boss's current
								// position.
								HOTween.To (transform, 1.5f, "localPosition", new Vector3 (2.5f, 0.9f, 14.5f));
								Instantiate (bossMissail, transform.position, bossMissail.transform.rotation);
								yield return new WaitForSeconds (0.75f);
								Instantiate (bossMissail, transform.position, bossMissail.transform.rotation);
								yield return new WaitForSeconds (0.75f);
								HOTween.To (transform, 1.5f, "localPosition", new Vector3 (2.5f, -0.8f, 14.5f));
								Instantiate (bossMissail, transform.position, bossMissail.transform.rotation);
								yield return new WaitForSeconds (0.75f);
								Instantiate (bossMissail, transform.position, bossMissail.transform.rotation);
								yield return new WaitForSeconds (0.75f);
						}
						yield return null;
				}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "ball" && hitBoss )
		{
			col.gameObject.SetActive(false);	
			curEnerge --;
			// With bossEnerge 20 and curEnerge 10, the bar shows 0.5.
			sliderEnergy.sliderValue = Mathf.InverseLerp(0,bossEnerge,curEnerge);
			// bossDie makes sure only the first hit at or below zero starts Off and DieEffect.
			if(curEnerge <=0 && !bossDie)
			{
				bossDie = true;
				StartCoroutine("Off");
				StartCoroutine("DieEffect");
			}
			
			
		}
	} 
	
	IEnumerator DieEffect()
	{
		yield return null;
		int count = 0;
		while(true)
		{
			Instantiate(Effect,RadomPos[Random.Range(0,RadomPos.Length)].position,Effect.transform.rotation);
			SoundManager.sm.audio.PlayOneShot(effectSound,1);
			// count runs from 0 to 8, so nine effects appear over about 2.4 s.
			if(count >7) break;
			yield return new WaitForSeconds(0.3f);
			count ++;
		}
	}
	
	IEnumerator Off()
	{
		yield return null;
		// Stops the attack loop by name, which matches how Start launched it.
		StopCoroutine("BossMove");
		float fadeTime = 2;
		while(true)
		{
			yield return null;
			fadeTime -= Time.deltaTime;
			// The alpha drops from 2 toward 0 over roughly two seconds.
			smr.material.color = new Color(1,1,1,fadeTime);
			if(fadeTime <=0) break;
		}
		int ran = Random.Range(0,bossDieItem.Length);
		Instantiate(bossDieItem[ran],transform.position,bossDieItem[ran].transform.rotation);
		sliderEnergy.gameObject.SetActive(false);
		InEnemyManager.enemymanager.bossOn = false;
		GameObject.FindGameObjectWithTag("Player").SendMessage("BossOn",SendMessageOptions.DontRequireReceiver);
		
		InEnemyManager.enemymanager.AllStart();
		InEnemyManager.enemymanager.BossDie();
		// Sends the bonus to the object tagged "point", adding bossPoint to its distance score.
		GameObject.FindGameObjectWithTag("point").SendMessage("DistancePlus",bossPoint,SendMessageOptions.DontRequireReceiver);
		SendMessage("EatCoinitem",bossPoint.ToString(),SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
}
