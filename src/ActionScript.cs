/*
 * Runs the menu, tutorial and pre-round flow, along with the Facebook and social-platform
 * features. Awake hides the popups and starts Facebook init. Start then checks HUD.GameOver. If it
 * is set, the scene was reloaded after a loss, so the round starts at once. Otherwise the menu
 * buttons are shown and the player is authenticated. Play and OK lead into HoldGameplay, which
 * holds the round back briefly before the ball appears. Share logs in to Facebook, screenshots the
 * screen, posts it to the user's photos, and shows a popup once the post succeeds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActionScript : MonoBehaviour 
{

	public GameObject Ball1;
	public GUIText DisplayCounter;
	public GameObject ScoreCounter;
	public GameObject[] Buttons;
	public GameObject LeftButton, RightButton, PopUpObj, PopUpIAP, TUtorial, GameOverWindow;
	public UILabel SuccessLabel;
	private int TuteCount;
	bool isInit;

	// Use this for initialization

	void Awake()
	{
		// Seeds the tutorial counter so the GetInt and increment in Play start from zero.
		if(!PlayerPrefs.HasKey("TuteCount"))
		{
			PlayerPrefs.SetInt("TuteCount",0);
		}
		PopUpObj.SetActive(false);
		CallFBInit ();
		PopUpIAP.SetActive(false);
		TUtorial.SetActive(false);
	}

	/// <summary>
	/// Reverses Callback: both popups are hidden, and the game-over window comes back if the round
	/// had ended.
	/// </summary>
	void Dismiss()
	{
		PopUpIAP.SetActive(false);
		PopUpObj.SetActive(false);
		if(HUD.GameOver)
		{
			GameOverWindow.SetActive(true);
		}
	}

	void Start () 
	{

		if(!PlayerPrefs.HasKey("Best_Score"))
		{
			PlayerPrefs.SetInt("Best_Score",0);
		}

		// GameOver is still true here only after Play or OK reloaded scene 0 following a loss.
		// Clearing it and entering play skips the menu.
		if(HUD.GameOver)
		{
			HUD.GameOver = false;
			LeftButton.SetActive(true);
			RightButton.SetActive(true);
			foreach(GameObject button in Buttons)
			{
				button.SetActive(false);	
			}
			StartCoroutine("HoldGameplay");
		}
		else
		{
			foreach(GameObject button in Buttons)
			{
				button.SetActive(true);	
			}
			LeftButton.SetActive(false);
			RightButton.SetActive(false);
			ScoreCounter.SetActive(false);
			
			// Authenticate before any other calls in the Social API
			authenticatePlayer();
			
		}
	}

	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Shows "Get Ready" for one second, then the score counter, then activates the ball one second
	/// later, giving about two seconds before play.
	/// </summary>
	IEnumerator HoldGameplay()
	{
		DisplayCounter.text = "Get Ready";
		yield return new WaitForSeconds(1);
		DisplayCounter.text = string.Empty;
		ScoreCounter.SetActive(true);
		yield return new WaitForSeconds(1);
		Ball1.SetActive(true);
		StopCoroutine("HoldGameplay");
	}

	void OK()
	{
		TUtorial.SetActive(false);
		
		// After a loss, resets the static score and reloads the scene. Start then sees GameOver
		// and begins a new round directly.
		if(HUD.GameOver)
		{
			TriggerEnter.Score = 0;
			Application.LoadLevel(0);
		}
		else
		{
			LeftButton.SetActive(true);
			RightButton.SetActive(true);
			foreach(GameObject button in Buttons)
			{
				button.SetActive(false);	
			}
			StartCoroutine("HoldGameplay");
		}
	}

	void Play()
	{
		// The counter rises on every press. Stored 0 becomes 1, so the tutorial shows. On the
		// fifth press it becomes 5 and the tutorial is skipped, so only the first four presses
		// show it. This check comes before the GameOver branch.
		TuteCount = PlayerPrefs.GetInt("TuteCount");
		TuteCount++;
		PlayerPrefs.SetInt("TuteCount",TuteCount);

		if(TuteCount < 5)
		{
			HUD.Restart = true;
			TUtorial.SetActive(true);
		}

		else if(HUD.GameOver)
		{
			TriggerEnter.Score = 0;
			Application.LoadLevel(0);
		}
		else
		{
			TUtorial.SetActive(false);
			LeftButton.SetActive(true);
			RightButton.SetActive(true);
			foreach(GameObject button in Buttons)
			{
				button.SetActive(false);	
			}
			StartCoroutine("HoldGameplay");
		}
	}

	void GameCenter()
	{
		// When not yet authenticated, this only starts authentication; a later press opens the
		// leaderboard.
		if(Social.localUser.authenticated)
		{
			Social.ShowLeaderboardUI();
		}
		else
		{
			authenticatePlayer();
		}
	}

	void RemoveAdds()
	{

	}

	void Restore()
	{
	
	}

	/// <summary>
	/// Turns the HUD off and turns both player components back on, undoing what Player does on
	/// death, then hides the kick buttons.
	/// </summary>
	void BuyHeart()
	{
		GameObject.Find("HUD").GetComponent<HUD>().enabled = false; 
		GameObject.Find("Char").GetComponent<Player>().enabled = true;
		GameObject.Find("Char2").GetComponent<Player2>().enabled = true;
		
		LeftButton.SetActive(false);
		RightButton.SetActive(false);
	}

	void Share()
	{
		CallFBLogin();
	}

	void Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zallaza.batbatleader");
	}

	public void ShowHeart()
	{
	}

	void authenticatePlayer ()
	{
		// The result is only logged; no code here waits on it.
		Social.localUser.Authenticate(delegate(bool success) { 
			if(success) {
				Debug.Log("Authentication successful");
			}
			else {
				Debug.Log("Authentication failed");
			}
		});
	}

	void CallFBInit()
	{
		FB.Init(OnInitComplete, OnHideUnity);
	}

	void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isInit = true;
	}

	void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}

	void CallFBLogin()
	{
		FB.Login("publish_actions", LoginCallback);
	}

	/// <summary>
	/// An error is logged. Otherwise the screenshot runs only if the user really ended up logged
	/// in.
	/// </summary>
	void LoginCallback(FBResult result)
	{
		if (result.Error != null)
		{
			Debug.Log(result.Error);
		}
		else // Successfully logged in
		{
			if (FB.IsLoggedIn)
			{
				StartCoroutine(TakeScreenshot());
			}
		}
	}
	
	void CallFBLogout()
	{
	}

	void Callback(FBResult result)
	{
		// The popup appears only on a successful post. The game-over window is hidden so it
		// doesn't cover the popup, and Dismiss brings it back.
		if (!string.IsNullOrEmpty(result.Error))
		{
		}
		else
		{
			PopUpObj.SetActive(true);
			if(HUD.GameOver)
			{
				GameOverWindow.SetActive(false);
			}
		}
	}


	IEnumerator TakeScreenshot()
	{
		// Waits until rendering for the frame is done, so ReadPixels captures a complete screen.
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		// Uses a full-screen RGB texture without mipmaps, sized to the current screen.
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		byte[] screenshot = tex.EncodeToPNG();
		// Only the PNG bytes are needed from here on, so the texture is freed.
		Destroy(tex);
		
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
		// The post text embeds the current static score.
		wwwForm.AddField("message", string.Format("OMG Best soccer game Scored {0}! Check this out..http://bit.ly/1ooMFA1", TriggerEnter.Score));
		
		// Uploads the form as a photo, and Callback handles the result.
		FB.API("me/photos", Facebook.HttpMethod.POST, Callback, wwwForm);
	}
}
