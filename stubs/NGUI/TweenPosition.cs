// Stand-in for NGUI's TweenPosition: tweens localPosition.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	/// <summary>
	/// Always the local position in this stub, whereas NGUI's TweenPosition can tween the world
	/// position instead.
	/// </summary>
	public Vector3 value { get => transform.localPosition; set => transform.localPosition = value; }

	protected override void OnUpdate(float factor) => value = Vector3.Lerp(from, to, factor);
}
