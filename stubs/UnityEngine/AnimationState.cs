// Stand-in for Unity's AnimationState: one clip's playback state.
namespace UnityEngine;

public class AnimationState
{
	public string name;
	public float speed;
	public float normalizedTime;
}
