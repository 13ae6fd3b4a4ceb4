/*
 * Drives the example level with typed commands and checks what the stubs print. xUnit builds a
 * fresh GameTests for each test, so the constructor resets the static flags, score, TuteCount and
 * platform and reloads the level first. Capture redirects Console output to a StringWriter and
 * returns it, and Run feeds '|'-separated lines through Program.Command. Round presses OK, waits
 * two simulated seconds, fires the trigger once, sends Ball1 an OnCollisionEnter with Plane and
 * waits two more.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameTests
{
	const string Fall = "wait|wait|Trigger OnTriggerEnter|Ball1 OnCollisionEnter Plane|wait|wait";
	const string Round = "UI OK|" + Fall;

	public GameTests()
	{
		HUD.GameOver = false;
		Juggling.PlayerDie = false;
		TriggerEnter.Score = 0;
		// PlayerPrefs is static in the stub, so without this TuteCount would carry over from an
		// earlier test.
		PlayerPrefs.SetInt("TuteCount", 0);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.levels = new Action[] { Program.BuildLevel };
		Application.LoadLevel(0);
	}

	static string Capture(Action action)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		action();
		return output.ToString();
	}

	static string Run(string lines)
	{
		return Capture(() => Array.ForEach(lines.Split('|'), Program.Command));
	}

	static void Shows(string output, params string[] lines)
	{
		Array.ForEach(lines, line => Assert.Contains(line, output));
	}

	static bool Enabled<T>(string name) where T : MonoBehaviour
	{
		return GameObject.Find(name).GetComponent<T>().enabled;
	}

	[Fact]
	public void StartHidesPopupsShowsMenuAndSignsIn()
	{
		Shows(Capture(() => Application.LoadLevel(0)), "PopUpObj hidden", "TUtorial hidden", "Buttons shown", "LeftButton hidden", "ScoreCounter hidden", "Authentication successful");
	}

	[Fact]
	public void PlayShowsTutorialFourTimesThenStartsRound()
	{
		for(int i = 0; i < 4; i++)
		{
			Assert.EndsWith("TUtorial shown\n", Run("UI Play"));
		}
		Assert.EndsWith("Get Ready\n", Run("UI OK"));
		// Each wait is ten frames, so the counter appears within the first simulated second after
		// OK and Ball1 within the second.
		Assert.EndsWith("ScoreCounter shown\n", Run("wait"));
		Assert.EndsWith("Ball1 shown\n", Run("wait"));
		Assert.EndsWith("Get Ready\n", Run("UI Play"));
	}

	[Fact]
	public void KickPlaysKickWithEveryStateAtSpeedTwo()
	{
		Animation animation = GameObject.Find("Char").animation;
		animation.Play("fall");
		Assert.Contains("Char plays Kick", Run("Char Leftplayer"));
		foreach(AnimationState state in animation)
		{
			Assert.Equal(2f, state.speed);
		}
	}

	[Fact]
	public void FallEndsRoundThenShowsGameOverWindow()
	{
		string fall = Run("UI OK|wait|wait|Ball1 OnCollisionEnter Plane|wait");
		Shows(fall, "sound Crash", "Ball2 hidden", "Char plays fall", "LeftButton hidden");
		Assert.DoesNotContain("Reporting score", fall);
		Assert.True(HUD.GameOver && !Enabled<Player>("Char"));
		Assert.EndsWith("GameOverWindow shown\n", Run("wait"));
	}

	[Fact]
	public void FallOnIPhoneReportsScoreWhenSignedIn()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		// The extra trigger before Round makes the reported score 2, since Score counts each
		// OnTriggerEnter and Round adds one.
		Shows(Run("Trigger OnTriggerEnter|" + Round), "Reporting score 2 on leaderboard com.soccer.topscore", "Reported score successfully");
		Social.localUser.authenticated = false;
		Assert.Contains("Failed to report score", Run(Round));
	}

	[Fact]
	public void EveryThirdFallShowsTheAd()
	{
		// Splitting on the ad line gives one more piece than there are matches, so 2 means exactly
		// one ad over three rounds.
		Assert.Equal(2, Run(Round + "|" + Round + "|" + Round).Split("ad Default").Length);
	}

	[Fact]
	public void OkOrPlayAfterGameOverStartsNewRoundAtOnce()
	{
		Run(Round);
		string ok = Run("UI OK");
		Assert.DoesNotContain("Buttons shown", ok);
		Shows(ok, "level 0", "Get Ready");
		// TriggerEnter.Score is static and LoadLevel does not touch it, so 0 here shows that the
		// new round reset it after Round left it at 1.
		Assert.Equal(0, TriggerEnter.Score);
		Run(Fall);
		PlayerPrefs.SetInt("TuteCount", 4);
		Assert.StartsWith("level 0", Run("UI Play"));
	}

	[Fact]
	public void GameCenterShowsLeaderboardOnlyWhenSignedIn()
	{
		Assert.Contains("leaderboard", Run("UI GameCenter"));
		Social.localUser.authenticated = false;
		Assert.Equal("Authentication successful\n", Run("UI GameCenter"));
	}

	[Fact]
	public void RateOpensStorePage()
	{
		Assert.StartsWith("open https://play.google.com/store/apps/details?id=", Run("UI Rate"));
	}

	[Fact]
	public void BuyHeartSwitchesHudOffAndPlayersOn()
	{
		Run(Round);
		Assert.EndsWith("LeftButton hidden\nRightButton hidden\n", Run("UI BuyHeart"));
		Assert.True(!Enabled<HUD>("HUD") && Enabled<Player>("Char") && Enabled<Player2>("Char2"));
	}

	[Fact]
	public void SharePostsScoreAndDismissBringsBackWindow()
	{
		Run(Round);
		Shows(Run("UI Share|wait"), "POST me/photos: OMG Best soccer game Scored 1!", "PopUpObj shown", "GameOverWindow hidden");
		Shows(Run("UI Dismiss"), "PopUpObj hidden", "GameOverWindow shown");
		FBResult failed = new FBResult { Error = "failed" };
		// The Capture output comes first in the concatenation: the two failing callbacks together
		// must print "failed" once, and the wait afterwards must print nothing.
		Assert.Equal("failed\n", Capture(() =>
		{
			GameObject.Find("UI").SendMessage("LoginCallback", failed);
			GameObject.Find("UI").SendMessage("Callback", failed);
		}) + Run("wait"));
	}
}
