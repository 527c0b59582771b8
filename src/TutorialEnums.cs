/*
 * Tutorial trigger and target names; the targets match ViewMain fields of the same names.
 */
namespace AutoGenerator
{
    public enum NodeTriggerCondition
    {
        ToMainMenu
    }

    public enum NodeCheckTarget
    {
        ShowLevelUpButton,
        LevelUpButton
    }
}
