using BuffGenerator;

/// <summary>
/// Holds the player's current battle buff, or null when none is active.
/// </summary>
public class BuffController
{
    private static BuffController _inst;
    public static BuffController Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new BuffController();
            }
            return _inst;
        }
    }

    public BuffData CurrentBuff;
}
