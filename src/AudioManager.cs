/*
 * Lazily creates one AudioManager object and plays clips through a pool of AudioSources on it.
 * PlayClip reuses an idle source or adds a new one, loading the clip from Resources each time. The
 * loop flag set from the audio type later decides which sources stopBg and StopAllSfx stop.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the clips under Resources/Audio: music loops, sound effects play once.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public enum AudioType
    {
        bg,
        sfx
    }

    private static AudioManager _inst;
    public static AudioManager Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new GameObject("AudioManager").AddComponent<AudioManager>();
            }
            return _inst;
        }
    }

    protected List<AudioSource> Sources = new List<AudioSource>();

    public void PlayClip(string name, AudioType type = AudioType.sfx)
    {
        // A playing source is never interrupted; the pool only grows, one source at a time, when
        // every source is busy.
        AudioSource source = Sources.Find(tmp => !tmp.isPlaying);
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
            Sources.Add(source);
        }
        source.clip = Resources.Load<AudioClip>("Audio/" + name);
        source.loop = type == AudioType.bg;
        source.Play();
    }

    public bool IsPlaying(string name)
    {
        // Only playing sources count, matched by the loaded clip's name.
        return Sources.Exists(tmp => tmp.isPlaying && tmp.clip.name == name);
    }

    public void stopBg()
    {
        Sources.FindAll(tmp => tmp.loop).ForEach(tmp => tmp.Stop());
    }

    public void StopAllSfx()
    {
        Sources.FindAll(tmp => !tmp.loop).ForEach(tmp => tmp.Stop());
    }
}
