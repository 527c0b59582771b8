// Stand-in for NGUI's TweenScale: tweens localScale.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from, to;

	public Vector3 value { get => transform.localScale; set => transform.localScale = value; }

	protected override void OnUpdate(float factor) => value = Vector3.Lerp(from, to, factor);
}
