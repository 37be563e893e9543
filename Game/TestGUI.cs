/*
 * Holds tuning values in a static instance that survives scene loads and changes them in fixed
 * steps; the speed labels read them every frame, and StartGame loads the Main scene and hides the
 * tuning UI.
 */
using UnityEngine;

public class TestGUI : MonoBehaviour {
	
	public static TestGUI test;
	public GameObject UITest;
	
	public float startSpeed = 8;	
	public float upSpeed = 2;
	public float accSpeed = 0.04f;
	public float increaseSpeed = 0.08f;
	
	void Awake()
	{		
		// The latest instance to wake replaces any earlier one.
		test = this;
		DontDestroyOnLoad(this);		
	}
	void StartSpeedUp()
	{
		startSpeed++;
	}
	void StartSpeedDown()
	{
		startSpeed--;
	}
	void UpSpeedUp()
	{
		upSpeed+=0.1f;
	}
	void UpSpeedDown()
	{
		upSpeed-=0.1f;
	}
	
	void AccSpeedUp()
	{
		accSpeed+=0.01f;
		
	}
	void AccSpeedDown()
	{
		accSpeed-=0.01f;
	}
	
	void increaseSpeedUp()
	{
		increaseSpeed+=0.01f;
	}
	void increaseSpeedDown()
	{
		increaseSpeed-=0.01f;
	}
	void StartGame()
	{
		Application.LoadLevel("Main");
		UITest.gameObject.SetActive(false);
		
	}
	
	public void UIOn()
	{
		if(!UITest.activeSelf){
			UITest.gameObject.SetActive(true);
		}
	}
}
