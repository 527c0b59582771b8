// Stand-in for NGUI's UITweener: after delay, from to `to` over duration (linear), then onFinished once.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { EaseOut, EaseInOut, BounceOut }

	public float delay;
	public float duration;
	public Method method;
	public List<EventDelegate> onFinished = new();
	float elapsed;
	bool fired;

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		var t = go.GetComponent<T>() ?? go.AddComponent<T>();
		t.duration = duration;
		t.elapsed = 0f;
		t.fired = false;
		t.enabled = true;
		return t;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		// Progress is always linear here: method is ignored, whereas NGUI eases the factor by it.
		float f = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
		OnUpdate(f);
		if (f < 1f || fired) return;
		fired = true;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	protected abstract void OnUpdate(float factor);
}
