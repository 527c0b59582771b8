// Stand-in for NGUI's UIProgressBar: a fill from 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public float value;
}
