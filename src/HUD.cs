/*
 * Holds static GameOver and Restart flags; enabling it shows the game-over window.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
	public static bool GameOver;
	public static bool Restart;
	public GameObject GameOverWindow;

	void OnEnable()
	{
		GameOverWindow.SetActive(true);
	}
}
