using UnityEngine;
using UVs.Enums;

/// <summary>
/// Draws a god weapon's model black while it is locked, and in its own materials once unlocked.
/// </summary>
public class GodWeaponRender : MonoBehaviour
{
    protected Renderer[] Renderers;
    protected Material[] Origins;

    private void CacheOrigins()
    {
        if (Renderers != null)
            return;
        Renderers = GetComponentsInChildren<Renderer>(true);
        Origins = new Material[Renderers.Length];
        for (int i = 0; i < Renderers.Length; ++i)
            Origins[i] = Renderers[i].material;
    }

    public void SetBlack()
    {
        CacheOrigins();
        ViewWeaponDisplay display = UIMainMenuManager.Instance.GetView(ViewType.WeaponDisplay) as ViewWeaponDisplay;
        foreach (Renderer render in Renderers)
            render.material = display.Black;
    }

    public void SetOrigin()
    {
        CacheOrigins();
        for (int i = 0; i < Renderers.Length; ++i)
            Renderers[i].material = Origins[i];
    }
}
