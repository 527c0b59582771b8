using UnityEngine;

/// <summary>
/// The device's own services: hands the device id to the player profile.
/// </summary>
public class LocalApi
{
    private static LocalApi _inst;
    public static LocalApi Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new LocalApi();
            }
            return _inst;
        }
    }

    public void getBaseInfo()
    {
        Player.Instance.OnGetDeviceIdCallback(SystemInfo.deviceUniqueIdentifier);
    }
}
