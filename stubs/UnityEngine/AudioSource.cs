// Stand-in for Unity's AudioSource: silent; isPlaying lasts the clip's length.
namespace UnityEngine;

public class AudioSource : Behaviour
{
	public AudioClip clip;
	public bool loop;
	bool playing;
	float startedAt;

	public bool isPlaying => playing && clip is not null && (loop || Time.time < startedAt + clip.length);

	public void Play() { playing = true; startedAt = Time.time; }

	public void Stop() => playing = false;
}
