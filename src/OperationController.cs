using UnityEngine;

/// <summary>
/// Turns touch distances between pixels and centimetres by the screen's density, and angles
/// into [-180, 180).
/// </summary>
public static class OperationController
{
    public enum DistanceUnit
    {
        Pixels,
        Centimeters
    }

    private const float CentimetersPerInch = 2.54f;

    public static float Convert(float value, DistanceUnit from, DistanceUnit to)
    {
        if (from == to)
            return value;
        if (from == DistanceUnit.Pixels)
            return value / Screen.dpi * CentimetersPerInch;
        return value / CentimetersPerInch * Screen.dpi;
    }

    public static float NormalizePitch(float angle)
    {
        return Mathf.Repeat(angle + 180f, 360f) - 180f;
    }
}
