using UnityEngine;
using UVs.Enums;

/// <summary>
/// One attribute row of ViewMain: its level, the next level's cost, and its upgrade button.
/// </summary>
public class WeaponAttribute : MonoBehaviour
{
    public WeaponValueType ValueType;
    public UILabel Level;
    public UILabel Cost;

    public void FillData(WeaponArchiveData weapon)
    {
        Level.text = weapon.GetLevel(ValueType).ToString();
        Cost.text = weapon.GetCurrentLevelUpCost(ValueType).ToString();
    }

    public void OnUpgradeClicked()
    {
        ViewMain viewMain = UIMainMenuManager.Instance.GetView(ViewType.Main) as ViewMain;
        viewMain.OnEnhanceClicked(ValueType);
    }
}
