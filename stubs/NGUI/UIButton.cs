// Stand-in for NGUI's UIButton: its sprites; a tap (SendMessage "OnClick") runs onClick.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public string normalSprite, pressedSprite;
	public List<EventDelegate> onClick = new();

	void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
}
