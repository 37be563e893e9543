/*
 * Publishes the single instance through the static sm so that other scripts can reach its
 * AudioSource. Start plays the Inner_Play clip in a loop, and Play swaps in another clip with its
 * own volume and looping.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	public static SoundManager sm;
	public AudioClip Inner_Play;
	public AudioClip Inner_Boss;
	public AudioClip Inner_clear;
	public AudioSource[] audioSound;

	void Awake()
	{
		// Set in Awake so that callers in other objects' Start or later already see it.
		sm = this;
	}

	void Start () 
	{
		audio.clip = Inner_Play;
		audio.loop = true;
		audio.Play ();
	}

	public void Play(AudioClip playMusic,float volume , bool loop)
	{
		audio.clip = playMusic;
		audio.volume = volume;
		audio.loop = loop;
		audio.Play();
	}

}
