using UnityEngine;
using UVs.Enums;

/// <summary>
/// Base of every view: a view is shown and closed by turning its object on and off; its manager
/// calls OnInit and then OnStart once the scene is up.
/// </summary>
public abstract class ViewBase : MonoBehaviour
{
    /// <summary>
    /// False while the view's own animation runs; views ignore clicks meanwhile.
    /// </summary>
    protected bool AnimationFinished = true;

    public abstract ViewType TypeDefine { get; }

    public void ShowView()
    {
        gameObject.SetActive(true);
    }

    public virtual void CloseView()
    {
        gameObject.SetActive(false);
    }

    public bool IsVisible()
    {
        return gameObject.activeInHierarchy;
    }

    public bool IsAnimationFinished()
    {
        return AnimationFinished;
    }

    public void InitView()
    {
        OnInit();
    }

    public void StartView()
    {
        OnStart();
    }

    protected virtual void OnInit()
    {
    }

    protected virtual void OnStart()
    {
    }
}
