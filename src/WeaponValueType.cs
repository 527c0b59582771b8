/// <summary>
/// The three levels of a weapon, each upgraded on its own.
/// </summary>
public enum WeaponValueType
{
    Speed,
    Damage,
    Range
}
