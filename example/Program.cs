// Example host doing the engine player's part: it builds the level and turns typed lines into taps,
// collisions and seconds.
using System;
using UnityEngine;

public class Program
{
	public static void Main(string[] args)
	{
		if(args.Length > 0)
		{
			// Enum.Parse throws unless the first argument exactly names a RuntimePlatform member,
			// such as IPhonePlayer.
			Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
		}
		Application.levels = new Action[] { BuildLevel };
		// Runs BuildLevel, then broadcasts Awake and Start to the enabled behaviours on active
		// objects.
		Application.LoadLevel(0);
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	/// <summary>
	/// A line is either "wait", which advances one simulated second, or "object message [other]",
	/// as in "Ball1 OnCollisionEnter Plane". The second form sends the message to the first word's
	/// object, with a Collision on the third word's object; any other line does nothing.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ');
		GameObject target = GameObject.Find(words[0]);
		if(line == "wait")
		{
			MonoBehaviour.RunSecond();
		}
		else if(target != null && words.Length > 1)
		{
			target.SendMessage(words[1], words.Length > 2 ? new Collision { gameObject = GameObject.Find(words[2]) } : null);
		}
	}

	public static void BuildLevel()
	{
		GameObject ball1 = new GameObject("Ball1");
		GameObject ball2 = new GameObject("Ball2");
		Juggling juggling = ball1.AddComponent<Juggling>();
		juggling.Ball1 = ball1;
		juggling.Ball2 = ball2;
		new GameObject("Plane");
		new GameObject("Main Camera").AddComponent<AudioController>().CrashSound = new GameObject("Crash").AddComponent<AudioSource>();
		new GameObject("ADD").AddComponent<AddsScript>();
		new GameObject("Trigger").AddComponent<TriggerEnter>();
		GameObject character = new GameObject("Char");
		character.AddComponent<Animation>();
		character.AddComponent<Player>();
		new GameObject("Char2").AddComponent<Player2>();
		GameObject window = new GameObject("GameOverWindow");
		HUD hud = new GameObject("HUD").AddComponent<HUD>();
		// Disabling before GameOverWindow is set is harmless, because setting false calls no
		// OnEnable; enabling it later runs HUD.OnEnable, which shows the window.
		hud.enabled = false;
		hud.GameOverWindow = window;
		ActionScript ui = new GameObject("UI").AddComponent<ActionScript>();
		ui.Ball1 = ball1;
		ui.DisplayCounter = new GameObject("DisplayCounter").AddComponent<GUIText>();
		ui.ScoreCounter = new GameObject("ScoreCounter");
		ui.Buttons = new[] { new GameObject("Buttons") };
		ui.LeftButton = new GameObject("LeftButton");
		ui.RightButton = new GameObject("RightButton");
		ui.PopUpObj = new GameObject("PopUpObj");
		ui.PopUpIAP = new GameObject("PopUpIAP");
		ui.TUtorial = new GameObject("TUtorial");
		ui.GameOverWindow = window;
		// These are set as fields rather than through SetActive, so no "hidden" line is printed;
		// Find and Broadcast skip these objects until they are shown.
		ball1.activeSelf = false;
		ball2.activeSelf = false;
		window.activeSelf = false;
	}
}
