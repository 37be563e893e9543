/*
 * Runs one laser attack each time the object is enabled. Two emitters slide in from the sides and
 * play a charge animation. Then the beam shows and its collider is enabled for 1.5 s, the window
 * in which it can touch the player. AnimEnd hides the beam, slides the emitters back out, tells
 * the enemy manager the laser is done and finally deactivates the object. That deactivation stops
 * its coroutines, so the next enable starts the sequence again.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class laserTrigger : MonoBehaviour
{
		public tk2dSpriteAnimator animator;
		public Transform leftTrans, rightTrans;
		private float leftPos, rightPos;
		public AudioClip laser_shootClip, laserHitSound;
		public GameObject hitEffect;
		public float laserStartDelayTime = 2.2f;
		public tk2dSpriteAnimator leftAnim, rightAnim;

		void OnEnable ()
		{
				// The collider stays off until the beam appears, so the charge-up cannot touch the
				// player.
				if (gameObject.collider.enabled) {
						gameObject.collider.enabled = false;
				}
				animator.gameObject.SetActive (false);
				StartCoroutine (PlayAnim ());
		}

		IEnumerator PlayAnim ()
		{
				leftPos = -4.98f;
				rightPos = 4.8f;
				// The emitters start 7 units out on each side and slide to -4.98 and 4.8 in 0.5 s.
				leftTrans.localPosition = new Vector3 (-7f, leftTrans.localPosition.y, leftTrans.localPosition.z);
				rightTrans.localPosition = new Vector3 (7f, rightTrans.localPosition.y, rightTrans.localPosition.z);
				// The two-argument Vector3 sets z to 0, so the tween also brings each emitter to
				// local z 0.
				HOTween.To (leftTrans, 0.5f, new TweenParms ().Prop ("localPosition", new Vector3 (leftPos, leftTrans.localPosition.y)).Ease (EaseType.Linear));
				HOTween.To (rightTrans, 0.5f, new TweenParms ().Prop ("localPosition", new Vector3 (rightPos, rightTrans.localPosition.y)).Ease (EaseType.Linear));
				// With the default 2.2 s, this waits 1.2 s, and the 1 s charge animation below
				// makes the beam appear 2.2 s after enable.
				yield return new WaitForSeconds (laserStartDelayTime - 1f);
				leftAnim.gameObject.SetActive (true);
				rightAnim.gameObject.SetActive (true);
				leftAnim.Play ();
				rightAnim.Play ();
				yield return new WaitForSeconds (1f);
				leftAnim.gameObject.SetActive (false);
				rightAnim.gameObject.SetActive (false);
				animator.gameObject.SetActive (true);
				animator.Play ("run");
				SoundManager.sm.audio.PlayOneShot (laser_shootClip, 1f);
				gameObject.collider.enabled = true;
				yield return new WaitForSeconds (1.5f);
				animator.Stop ();
				gameObject.collider.enabled = false;
				StartCoroutine (AnimEnd ());
		}

		/// <summary>
		/// This has the signature of a tk2dSpriteAnimator completion callback and runs the same
		/// exit sequence as the end of PlayAnim.
		/// </summary>
		void AnimComplet (tk2dSpriteAnimator anim, tk2dSpriteAnimationClip clip)
		{
				StartCoroutine (AnimEnd ());
		}

		IEnumerator AnimEnd ()
		{
				animator.gameObject.SetActive (false);
				yield return new WaitForSeconds (0.5f);
				// Snaps both emitters to their inner positions before the 1 s slide that takes
				// each 5 units further out.
				leftTrans.localPosition = new Vector3 (leftPos, leftTrans.localPosition.y, leftTrans.localPosition.z);
				rightTrans.localPosition = new Vector3 (rightPos, rightTrans.localPosition.y, rightTrans.localPosition.z);
				HOTween.To (leftTrans, 1f, new TweenParms ().Prop ("localPosition", new Vector3 (leftPos - 5f, leftTrans.localPosition.y)).Ease (EaseType.Linear));
				HOTween.To (rightTrans, 1f, new TweenParms ().Prop ("localPosition", new Vector3 (rightPos + 5f, rightTrans.localPosition.y)).Ease (EaseType.Linear));
				InEnemyManager.enemymanager.laserOn = false;
				InEnemyManager.enemymanager.LaserStart ();
				yield return new WaitForSeconds (1f);
				gameObject.SetActive (false);
		}

		/// <summary>
		/// Sent before a clear deactivates the laser: the manager is told the laser is over, as at
		/// the end of AnimEnd.
		/// </summary>
		void LastMi ()
		{
				InEnemyManager.enemymanager.LaserStart ();
		}

		/// <summary>
		/// A player contact only plays the hit sound and spawns the hit effect at the player's
		/// position.
		/// </summary>
		void OnTriggerEnter (Collider co)
		{
				if (co.tag == "Player") {
						SoundManager.sm.audio.PlayOneShot (laserHitSound, 1.0f);
						Instantiate (hitEffect, co.transform.position, hitEffect.transform.rotation);
				}
		}
}
