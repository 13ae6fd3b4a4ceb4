/*
 * Counts every trigger entry in a shared static Score.
 */
using UnityEngine;

public class TriggerEnter : MonoBehaviour
{
	public static int Score;

	void OnTriggerEnter(Collider other)
	{
		Score++;
	}
}
