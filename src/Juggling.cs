/*
 * When this ball touches the object named "Plane", it plays the crash sound, raises both static
 * death flags, hides both balls, and counts the hit.
 */
using UnityEngine;

public class Juggling : MonoBehaviour
{
	public static bool PlayerDie1;
	public static bool PlayerDie = false;
	public GameObject Ball1, Ball2;
	private static int count;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.name == "Plane")
		{
			GameObject.Find("Main Camera").GetComponent<AudioController>().PlayCrashSound();
			PlayerDie = true;
			PlayerDie1 = true;
			Ball1.SetActive(false);
			Ball2.SetActive(false);
			count++;
			PlayerDeath();
		}
	}

	void PlayerDeath()
	{
		// The count is static, so it is shared across instances. Every third hit resets it to 0
		// and shows an ad through AddsScript.
		if(count == 3)
		{
			count = 0;
			GameObject.Find("ADD").GetComponent<AddsScript>().ShowChartBoost();
		}
	}
	
}
