// Stand-in for NGUI's UIScrollView: takes its drag amount; no scrolling.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public void SetDragAmount(float x, float y, bool updateScrollbars) { }
}
