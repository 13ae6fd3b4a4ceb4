/*
 * Plays the kick animation at double speed. Every frame it polls Juggling.PlayerDie. On the first
 * frame the flag is set, it plays the fall animation, hides the kick buttons, marks HUD.GameOver
 * and clears the flag so this runs only once. It then disables its own component and enables the
 * HUD one second later.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour 
{

	void Leftplayer()
	{
		Debug.Log ("kick");
		gameObject.animation.Play ("Kick");
		foreach(AnimationState state in animation)
		{
			state.speed = 2f;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(Juggling.PlayerDie)
		{
			gameObject.animation.Play("fall");
			
			GameObject.Find("RightButton").SetActive(false);
			GameObject.Find("LeftButton").SetActive(false);
			
			HUD.GameOver = true;
			
			Juggling.PlayerDie = false;
			
			GameObject.Find("Char").GetComponent<Player>().enabled = false;
			
			// Disabling a MonoBehaviour does not stop its running coroutines, so Delay still
			// enables the HUD.
			StartCoroutine(Delay());
			
			// The score is reported to the leaderboard only on iPhone builds.
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				ReportScore(TriggerEnter.Score,"com.soccer.topscore");
			}
			
		}
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(1f);
		GameObject.Find("HUD").GetComponent<HUD>().enabled = true;
		StopCoroutine("Delay");
	}



	void ReportScore (long score, string leaderboardID) 
	{
		Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
		Social.ReportScore(score, leaderboardID, success =>
		                   {
			Debug.Log(success ? "Reported score successfully" : "Failed to report score");
		});
	}
}
