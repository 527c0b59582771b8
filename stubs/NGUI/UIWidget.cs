// Stand-in for NGUI's UIWidget: a coloured element.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha { get => color.a; set => color.a = value; }
}
