// Stand-in for NGUI's label: the game only holds one.
using UnityEngine;

public class UILabel : MonoBehaviour
{
}
