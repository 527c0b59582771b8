// Stand-in for NGUI's TweenRotation: tweens localRotation by Euler angles.
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	public Quaternion value { get => transform.localRotation; set => transform.localRotation = value; }

	protected override void OnUpdate(float factor)
	{
		var e = Vector3.Lerp(from, to, factor);
		value = Quaternion.Euler(e.x, e.y, e.z);
	}
}
