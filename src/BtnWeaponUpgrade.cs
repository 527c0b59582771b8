using UnityEngine;
using UVs.Enums;

/// <summary>
/// The upgrade panel's button: collapsed it opens the panel, expanded it buys every level to the
/// top.
/// </summary>
public class BtnWeaponUpgrade : MonoBehaviour
{
    public Transform ExpandRoot;
    public Transform OneToTopRoot;
    protected bool Expanded;

    public void FillData(WeaponArchiveData data, bool expanded)
    {
        Expanded = expanded;
        ExpandRoot.gameObject.SetActive(!expanded);
        OneToTopRoot.gameObject.SetActive(expanded);
    }

    public void OnBtnClicked()
    {
        ViewMain viewMain = UIMainMenuManager.Instance.GetView(ViewType.Main) as ViewMain;
        if (Expanded)
        {
            viewMain.OnOneToTopClicked();
        }
        else
        {
            viewMain.OnExpandClicked();
        }
    }
}
