// Stand-in for NGUI's UIScrollView: records its drag amount.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public Vector2 dragAmount { get; private set; }

	public void SetDragAmount(float x, float y, bool updateScrollbars) => dragAmount = new Vector2(x, y);
}
