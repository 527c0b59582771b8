using System;
using UnityEngine;

/// <summary>
/// The battle's clock: DeltaTime is the frame time, scaled down in slow motion and 0 while paused.
/// </summary>
public class GameTimer : MonoBehaviour
{
    public const float SlowMotionScale = 0.2f;
    public const float SlowMotionSeconds = 1.0f;

    private static GameTimer _inst;
    public static GameTimer Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new GameObject("GameTimer").AddComponent<GameTimer>();
            }
            return _inst;
        }
    }

    protected bool Paused = false;
    protected float Scale = 1.0f;
    protected float SlowMotionLeft;
    protected Action SlowMotionEnd;

    public float DeltaTime
    {
        get { return Paused ? 0 : Time.deltaTime * Scale; }
    }

    public void OnPause()
    {
        Paused = true;
    }

    public void OnResume()
    {
        Paused = false;
    }

    /// <summary>
    /// Slows the clock for SlowMotionSeconds of real time, then restores it and calls onEnd.
    /// </summary>
    public void startSlowMotion(Action onEnd)
    {
        Scale = SlowMotionScale;
        SlowMotionLeft = SlowMotionSeconds;
        SlowMotionEnd = onEnd;
    }

    void Update()
    {
        if (SlowMotionEnd == null)
            return;
        SlowMotionLeft -= Time.deltaTime;
        if (SlowMotionLeft <= 0)
        {
            Scale = 1.0f;
            Action end = SlowMotionEnd;
            SlowMotionEnd = null;
            end();
        }
    }

    /// <summary>
    /// Now, in seconds since 1970 (UTC).
    /// </summary>
    public static long SystemNowTimeStamp
    {
        get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
    }

    public static long TimeSpanSeconds(long now, long before)
    {
        return now - before;
    }
}
