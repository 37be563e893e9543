/*
 * Holds the health of a regular enemy and shows it on a slider. Both damage paths and AllClearDie
 * drop a coin and deactivate the object instead of destroying it. NewLife refills the energy and
 * picks a random animation clip, and OnEnable shows the bar again, so one object can be reused.
 */
using UnityEngine;

public class EnemyEnerge : MonoBehaviour {

	private float energy;

	public float maxEnergy = 20;

	public enum MonsterSize
	{
		small, mid, big
	};

	public MonsterSize size = MonsterSize.small;
	public GameObject[] coin;
	public GameObject[] pointItme;

	tk2dSpriteAnimator sprite;
	public tk2dSpriteAnimationClip[] listOfClips;

	public int enemyPoint = 10;

	public UISlider sliderEnergy;

	public GameObject boomEffect;
	public AudioClip hitSound;

	void Start()
	{
		if(sprite == null)
		{
			sprite = GetComponent<tk2dSpriteAnimator>();
		}

		energy = maxEnergy;
		
		// Overwrites any clips set in the inspector with every clip in the animator's library.
		listOfClips = sprite.Library.clips;
		
	}

	void HitDamage(float damage)
	{
		energy -=damage;
		// With maxEnergy 20 and a hit of 5 from full, energy is 15 and the bar shows 0.75.
		sliderEnergy.sliderValue = Mathf.InverseLerp(0,maxEnergy,energy);
		if(energy <= 0)
		{
			sliderEnergy.gameObject.SetActive(false);
				// Picks a random coin prefab but uses the rotation of the first entry.
				Instantiate(coin[Random.Range(0,coin.Length)],transform.position,coin[0].transform.rotation);
				Instantiate(boomEffect,transform.position,Quaternion.identity);
				
				PointCu();
				gameObject.SetActive(false);
		}
	}

	void PetHitDamage(float damage)
	{
		energy -=damage;
		sliderEnergy.sliderValue = Mathf.InverseLerp(0,maxEnergy,energy);

		if(energy <= 0)
		{
			sliderEnergy.gameObject.SetActive(false);	
			// Unlike HitDamage, this always drops the last coin prefab in the list.
			Instantiate(coin[coin.Length-1],transform.position,coin[coin.Length-1].transform.rotation);
			Instantiate(boomEffect,transform.position,Quaternion.identity);

			PointCu();
			gameObject.SetActive(false);
		}
	}

	void NewLife()
	{
		energy  = maxEnergy;
		sliderEnergy.gameObject.SetActive(true);
		sliderEnergy.sliderValue =1;
		if(sprite == null)
		{
			sprite = GetComponent<tk2dSpriteAnimator>();
		}

		// Refills the clip list if it is empty, for instance when NewLife runs before Start has
		// filled it.
		if(listOfClips.Length == 0)
		{
			listOfClips = sprite.Library.clips;
		}
		
		sprite.Play(listOfClips[Random.Range(0,listOfClips.Length)]);
	}

	/// <summary>
	/// Ends the enemy with a coin drop, but without the health bar update or the explosion effect.
	/// </summary>
	void AllClearDie()
	{
		Instantiate(coin[Random.Range(0,coin.Length)],transform.position,coin[0].transform.rotation);
		PointCu();
		gameObject.SetActive(false);
	}

	void PointCu()
	{
	}

	void OnEnable()
	{
		sliderEnergy.gameObject.SetActive(true);
	}

}
