// Stand-in for NGUI's UIButton: its sprites; a tap (SendMessage "OnClick") runs onClick while enabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public string normalSprite, pressedSprite;
	public bool isEnabled = true;
	public List<EventDelegate> onClick = new();

	void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}
