/*
 * WeaponID starts at 1, so 0 is no id; the type and quality enums start at 0.
 */
namespace AutoGenerator
{
    public enum WeaponID
    {
        RB = 1,
        CA,
        LA,
        CS,
        RS,
        LGod,
        FinalGod
    }

    public enum WeaponType
    {
        Rifle,
        Cannon,
        Laser,
        GodLaser,
        FinalLaser
    }

    public enum WeaponQuality
    {
        B,
        A,
        S,
        God,
        Final
    }
}
