// Stand-in for Unity's AnimationState: one clip's playback state.
namespace UnityEngine;

public class AnimationState
{
	public string name;
	public float speed = 1f;
	public float normalizedTime;
}
