/*
 * Drives a boss that moves into reach and back out again while the player lives. When in reach it
 * accepts ball hits for a fixed window, then it retreats and has the enemy manager run a missile
 * phase. Each ball hit lowers curEnerge and the shared health bar, and the hit that reaches zero
 * starts a fade-out and a burst of explosion effects together. After the fade, the boss drops a
 * random item, hides the bar, hands control back to the enemy manager, adds bossPoint to the score
 * and destroys itself.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Boss1Move : MonoBehaviour
{
		public int minMi = 5, maxMi = 8;
		public float miTime = 0.5f;
		public int ApperTime = 3;
		public int MissailWaitTime = 4;
		public GameObject bossMissail;
		public int curEnerge;
		public int bossEnerge = 20;
		public UISlider sliderEnergy;

		public float bossPoint = 1000;

		public EnemyUI ui;
		public SkinnedMeshRenderer smr;

		bool hitBoss, bossDie;
		public GameObject Effect;
		public Transform[] RadomPos;
		public GameObject[] bossDieItem;
		public AudioClip effectSound;

		void Start ()
		{
				// Borrows the first child of the object tagged "pro" as its health bar and aims
				// that bar's EnemyUI at this boss, so the bar follows it on screen.
				GameObject tempP = GameObject.FindGameObjectWithTag ("pro");
				tempP.transform.GetChild (0).gameObject.SetActive (true);
				sliderEnergy = tempP.transform.GetChild (0).GetComponent<UISlider> ();
				ui = sliderEnergy.gameObject.GetComponent<EnemyUI> ();
				ui.target = gameObject;
				ui.posX = 0.64f;
				ui.posY = -0.6f;
				sliderEnergy.gameObject.SetActive (true);
				sliderEnergy.sliderValue = 1;
				curEnerge = bossEnerge;
				StartCoroutine ("BossMove");
		}

		IEnumerator BossMove ()
		{
		// One cycle with the defaults: the boss becomes hittable 0.5 s into its 1 s approach and
		// stays so for ApperTime (3 s), then takes 1 s to retreat and waits MissailWaitTime (4 s),
		// 8.5 s in all. The loop, and the coroutine, end once the player dies.
		while (!InEnemyManager.enemymanager.diePlayer) {
						HOTween.To (transform, 1f, "localPosition", new Vector3 (2.5f, 0, 15.5f));
						yield return new WaitForSeconds (0.5f);
						hitBoss = true;
						yield return new WaitForSeconds (ApperTime);
						hitBoss = false;
						HOTween.To (transform, 1f, "localPosition", new Vector3 (6f, 0, 15.5f));
						yield return new WaitForSeconds (1f);
						// The missile coroutine runs on this component, so it ends when the boss
						// object is destroyed.
						StartCoroutine (InEnemyManager.enemymanager.BossMissaleState ());
						yield return new WaitForSeconds (MissailWaitTime);
				}
		}

		void OnTriggerEnter (Collider col)
		{
				if (col.tag == "ball" && hitBoss) {
						col.gameObject.SetActive (false); 
						curEnerge--;
						// With bossEnerge 20, the fifth hit leaves 15 and sets the bar to
						// InverseLerp(0, 20, 15) = 0.75.
						sliderEnergy.value = Mathf.InverseLerp (0, bossEnerge, curEnerge);
						// bossDie keeps any later hit from starting the death sequence a second
						// time.
						if (curEnerge <= 0 && !bossDie) {
								bossDie = true;
								StartCoroutine ("Off");
								StartCoroutine ("DieEffect");
						}

			
				}
		}

		IEnumerator DieEffect ()
		{
				yield return null;
				int count = 0;
				while (true) {
						Instantiate (Effect, RadomPos [Random.Range(0,RadomPos.Length)].position, Effect.transform.rotation);
						SoundManager.sm.audio.PlayOneShot (effectSound, 1f);
						// count runs from 0 to 8, so nine effects spawn, about 0.3 s apart.
						if (count > 7)
								break;
						yield return new WaitForSeconds (0.3f);
						count++;
				}
		}

		IEnumerator Off ()
		{
				yield return null;
				// Stopping BossMove by name works only because Start began it by name.
				StopCoroutine ("BossMove");
				float fadeTime = 2;
				while (true) {
						yield return null;
						fadeTime -= Time.deltaTime;
						// The alpha falls from 2 toward 0 over about two seconds of frames.
						smr.material.color = new Color (1, 1, 1, fadeTime);
						if (fadeTime <= 0)
								break;
				}
				int ran = Random.Range (0, bossDieItem.Length);
				Instantiate (bossDieItem [ran], transform.position, bossDieItem [ran].transform.rotation);
				sliderEnergy.gameObject.SetActive (false);
				InEnemyManager.enemymanager.bossOn = false;
				GameObject.FindGameObjectWithTag ("Player").SendMessage ("BossOn", SendMessageOptions.DontRequireReceiver);
				InEnemyManager.enemymanager.AllStart ();
				InEnemyManager.enemymanager.BossDie ();

				GameObject.FindGameObjectWithTag ("point").SendMessage ("DistancePlus", bossPoint, SendMessageOptions.DontRequireReceiver);
				SendMessage ("EatCoinitem", bossPoint.ToString (), SendMessageOptions.DontRequireReceiver);
				Destroy (gameObject);
		}
}
