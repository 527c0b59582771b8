/*
 * Shows the selected weapon as a 3D model that the user turns by dragging horizontally and that
 * auto-spins when nothing is touched. Two pivot transforms alternate through CurrentIdx, so
 * ExchangeWeapon can slide the old model out on one pivot while the new one slides in on the
 * other. WeaponModel holds the model on display and WeaponModelAvatar holds the incoming one; they
 * are swapped in OnModelTweenFinished, which also notifies ViewMain. GodLaser models get a
 * GodWeaponRender that shows them black while locked.
 */
using UnityEngine;
using UVs.Enums;

public class ViewWeaponDisplay : ViewBase {

    /// <summary>
    /// At least two pivots are needed, because AutoSpin reads indices 0 and 1.
    /// </summary>
    public Transform[] CachedTransfrom;
    protected Spin[] CachedSpin;
    protected int CurrentIdx = 0;
    protected Material _black;
    protected ResourcePaire WeaponModel;
    protected ResourcePaire WeaponModelAvatar;

    /// <summary>
    /// Target yaw in degrees; the pivot eases toward it while the screen is touched.
    /// </summary>
    public float ideaAngle;
    public float Sensitivity = 360.0f;
    public float SmoothSpeed = 10.0f;

    public override ViewType TypeDefine
    {
        get { return ViewType.WeaponDisplay; }
    }
    public Transform RotateTrans
    {
        get { return CachedTransfrom[CurrentIdx]; }
    }
    protected Spin AutoSpin
    {
        get
        {
            // A Spin is added lazily to both pivots on first use, turning at -0.03 rotations per
            // second about Y, about 10.8 degrees per second.
            if (CachedSpin == null)
            {
                CachedSpin = new Spin[2];
                CachedSpin[0] = CachedTransfrom[0].gameObject.AddComponent<Spin>();
                CachedSpin[0].rotationsPerSecond = new Vector3(0, -0.03f, 0);
                CachedSpin[1] = CachedTransfrom[1].gameObject.AddComponent<Spin>();
                CachedSpin[1].rotationsPerSecond = new Vector3(0, -0.03f, 0);
            }
			return CachedSpin[CurrentIdx];
        }
    }
    public Material Black
    {
        get
        {
            // The material is built once with the Diffuse shader tinted black, then reused.
            if (!_black)
            {
                _black = new Material(Shader.Find("Diffuse"))
                {
                    color = Color.black
                };
            }
            return _black;
        }
    }
    void Update()
    {
        ProcessTouch();
    }

    protected void ProcessTouch()
    {
        if (Input.touchCount > 0)
        {
            // Any touch stops auto-spin, even one outside the drag area.
            AutoSpin.enabled = false;
            var touch = Input.GetTouch(0);
            if (IsInTouchRange(touch.position))
            {
                if (touch.deltaPosition.SqrMagnitude() > 0 && touch.phase == TouchPhase.Moved)
                {
                    // Scales the drag by the frame-to-touch time ratio. A zero touch.deltaTime
                    // gives NaN or Infinity, so the factor falls back to 1.
                    var movement = Time.deltaTime / touch.deltaTime;
                    if (float.IsNaN(movement) || float.IsInfinity(movement))
                    {
                        movement = 1;
                    }
                    var cmValue = touch.deltaPosition.x * movement;
                    // The drag in pixels is converted to centimetres and multiplied by Sensitivity
                    // in degrees per cm, e.g. 0.5 cm at 360 gives 180 degrees. Dragging right
                    // lowers the yaw.
                    var cmOffset = OperationController.Convert(cmValue, OperationController.DistanceUnit.Pixels, OperationController.DistanceUnit.Centimeters) * Sensitivity;
                    var euler = RotateTrans.eulerAngles;
                    euler.y = Mathf.Lerp(OperationController.NormalizePitch(euler.y - cmOffset), OperationController.NormalizePitch(euler.y - cmOffset), Time.deltaTime * 40);
                    ideaAngle = euler.y;
                }
            }

            // LerpAngle eases across the 0/360 wrap, and the DeltaAngle threshold stops tiny
            // updates once the pivot is close to the target.
            if (Mathf.Abs(Mathf.DeltaAngle(RotateTrans.eulerAngles.y, ideaAngle)) > 0.001f)
            {
                var euler = RotateTrans.eulerAngles;
                RotateTrans.eulerAngles = new Vector3(0,
                        Mathf.LerpAngle(euler.y, ideaAngle, Time.deltaTime * SmoothSpeed), 0);
            }
        }
        else
        {
            // 自动旋转
            AutoSpin.enabled = true;
        }
    }

    public bool IsInTouchRange(Vector2 touchPos)
    {
        // is in Touch range
        if (touchPos.x < Screen.width * 0.1f || touchPos.x > Screen.width * 0.9f)
        {
            return false;
        }

        if (touchPos.y < Screen.height * 0.3f || touchPos.y > Screen.height * 0.8f)
        {
            return false;
        }

        return true;
    }

    public void Show(WeaponArchiveData weapon)
    {
        base.ShowView();
        // Show always returns to pivot 0 with its rotation and position reset.
        CurrentIdx = 0;
        RotateTrans.localRotation = Quaternion.identity;
        RotateTrans.localPosition = Vector3.zero;

        ideaAngle = 0;

        // Both the shown model and any incoming one are released before the new weapon is created.
        if (WeaponModel != null)
        {
            ResourceRecycler.Instance.SafeDestroyUIModel(ref WeaponModel);
        }

        if (WeaponModelAvatar != null)
        {
            ResourceRecycler.Instance.SafeDestroyUIModel(ref WeaponModelAvatar);
        }

        WeaponModel = ResourceRecycler.Instance.CreateUIModel(
            weapon.PrototypeData.Model,
            Vector3.zero,
            Quaternion.identity,
            Vector3.one,
            true,
            RotateTrans);
        if (weapon.Type == AutoGenerator.WeaponType.GodLaser)
        {
            // GodLaser models are drawn black while locked and with their own look once unlocked.
            var render = WeaponModel.GameObj.GetComponent<GodWeaponRender>() ??
                        WeaponModel.GameObj.AddComponent<GodWeaponRender>();
            if (weapon.Unlocked)
            {
                render.SetOrigin();
            }
            else
            {
                render.SetBlack();
            }
        }
    }

    public void RefreshWeapon(WeaponArchiveData cachedData)
    {
        if (cachedData.Type == AutoGenerator.WeaponType.GodLaser)
        {
            // Only the model on display is updated, e.g. right after the weapon is unlocked.
            var render = WeaponModel.GameObj.GetComponent<GodWeaponRender>() ??
                        WeaponModel.GameObj.AddComponent<GodWeaponRender>();
            if (cachedData.Unlocked)
            {
                render.SetOrigin();
            }
            else
            {
                render.SetBlack();
            }
        }
    }

    public void ExchangeWeapon(bool isRight, string model, WeaponArchiveData cachedData)
    {
        AutoSpin.enabled = false;

        // The slide-out tween is attached to the current pivot before CurrentIdx flips.
        var tweenOut = UITweener.Begin<TweenPosition>(RotateTrans.gameObject, 0.5f);
        tweenOut.method = UITweener.Method.EaseOut;
        tweenOut.onFinished.Clear();

        // Flips between pivot 0 and pivot 1.
        CurrentIdx++;
        CurrentIdx %= 2;

        RotateTrans.localRotation = Quaternion.identity;
        ideaAngle = 0;

        // The incoming model is parented to the other pivot, which has just been reset to zero
        // rotation.
        WeaponModelAvatar = ResourceRecycler.Instance.CreateUIModel(
            model,
            Vector3.zero,
            Quaternion.identity,
            Vector3.one,
            true,
            RotateTrans);
        if (cachedData.Type == AutoGenerator.WeaponType.GodLaser)
        {
            var render = WeaponModelAvatar.GameObj.GetComponent<GodWeaponRender>() ??
                        WeaponModelAvatar.GameObj.AddComponent<GodWeaponRender>();
            if (cachedData.Unlocked)
            {
                render.SetOrigin();
            }
            else
            {
                render.SetBlack();
            }
        }
        var tweenIn = UITweener.Begin<TweenPosition>(RotateTrans.gameObject, 0.5f);
        tweenIn.method = UITweener.Method.EaseOut;
        tweenIn.onFinished.Clear();

        EventDelegate.Add(tweenIn.onFinished, OnModelTweenFinished);

        // For isRight the old model leaves to x = -600 and the new one enters from +600; the left
        // case is mirrored. Setting value puts the new pivot off screen on the first frame.
        if (isRight)
        {
            tweenOut.from = Vector3.zero;
            tweenOut.to = new Vector3(-600, 0, 0);
            tweenIn.from = new Vector3(600f, 0f, 0f);
            tweenIn.to = Vector3.zero;
            tweenIn.value = new Vector3(600f, 0f, 0f);
        }
        else
        {
            tweenOut.from = Vector3.zero;
            tweenOut.to = new Vector3(600, 0, 0);
            tweenIn.from = new Vector3(-600f, 0f, 0f);
            tweenIn.to = Vector3.zero;
            tweenIn.value = new Vector3(-600f, 0f, 0f);
        }
    }

    void OnModelTweenFinished()
    {
        // Cleanup waits for the slide-in to finish. The old model is destroyed, the incoming model
        // becomes WeaponModel, and ViewMain is told that the exchange is done.
        ResourceRecycler.Instance.SafeDestroyUIModel(ref WeaponModel);
        WeaponModel = WeaponModelAvatar;
        WeaponModelAvatar = null;
        var viewMain = UIMainMenuManager.Instance.GetView(ViewType.Main) as ViewMain;
        viewMain.WeaponExchangeFinish();
    }
}
