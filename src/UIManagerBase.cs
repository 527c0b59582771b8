using System.Collections.Generic;
using UnityEngine;
using UVs.Enums;

/// <summary>
/// Owns the views below it, hidden ones too: at start it calls every view's OnInit, then every
/// view's OnStart.
/// </summary>
public class UIManagerBase : MonoBehaviour
{
    public static UIManagerBase CurrentInstance;

    protected Dictionary<ViewType, ViewBase> Views = new Dictionary<ViewType, ViewBase>();

    protected virtual void Awake()
    {
        CurrentInstance = this;
        foreach (ViewBase view in GetComponentsInChildren<ViewBase>(true))
        {
            Views[view.TypeDefine] = view;
        }
    }

    protected virtual void Start()
    {
        foreach (ViewBase view in Views.Values)
        {
            view.InitView();
        }
        foreach (ViewBase view in Views.Values)
        {
            view.StartView();
        }
    }

    public ViewBase GetView(ViewType type)
    {
        ViewBase view;
        Views.TryGetValue(type, out view);
        return view;
    }

    public virtual void OnCoinAmountChanged()
    {
    }
}
