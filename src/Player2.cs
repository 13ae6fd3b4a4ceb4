/*
 * An empty behaviour; only its enabled flag carries any state.
 */
using UnityEngine;

public class Player2 : MonoBehaviour
{
}
