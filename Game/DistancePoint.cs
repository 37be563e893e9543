/*
 * Shows a running score that grows by ten per second of unscaled frames, zero-padded to at least
 * four digits. The counter can be bumped by DistancePlus. Distance() freezes it and returns the
 * last text shown.
 */
using UnityEngine;

public class DistancePoint : MonoBehaviour {

	UILabel lable;
	float  distance;
	System.Text.StringBuilder sb;
	bool die;
	void Awake()
	{
		lable = GetComponent<UILabel>();
	}
	void Start () {
	
		sb = new System.Text.StringBuilder();	
		lable.text = "0000";
	
	}
	
	// Update is called once per frame
	void Update () {
		if(die) return;
		// After 3.5 s the counter is 35, which formats as "0035".
		distance += Time.deltaTime * 10;
		sb.Remove(0,sb.Length);
		sb.Append(distance.ToString("0000"));
		lable.text = sb.ToString();
	}

	public void DistancePlus(float plus)
	{
		distance += plus;
	}

	public string Distance()
	{
		// Freezes the counter, so the returned text is the final score.
		die = true;
		return sb.ToString();
	}


}
