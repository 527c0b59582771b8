/*
 * Builds, in code, the object trees that the game's scripts expect from Unity scenes. Register
 * hands the engine host a builder per scene index and name, and a factory per prefab name. Child
 * and Make create a named child object with a component, then Wire fills every empty public field
 * with a new child named after the field, recursing through Make. When a field must be set first,
 * the builder passes wire false or presets it. When an object belongs under a different parent
 * than the component Wire put it under, the builder reparents it afterwards. In the menu scene the
 * manager component is added only after every view exists.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using AutoGenerator;
using DatabaseExporter;
using UnityEngine;

/// <summary>
/// Plays Unity's part of loading a scene: builds the menu and battle scenes from the game's
/// classes, fills every inspector field (a child object per field) and registers the prefabs.
/// </summary>
public static class SceneBuilder
{
    public const string BattleScene = "Battle";
    /// <summary>
    /// The rank grid gets this many RankWidget children, named RankRow0 to RankRow19.
    /// </summary>
    public const int RankRows = 20;

    public static void Register()
    {
        EngineHost.RegisterScene(0, SceneLoader.MainMenuScene, BuildMainMenu);
        EngineHost.RegisterScene(1, BattleScene, BuildBattle);
        EngineHost.RegisterPrefab("TreasureWidgetBattle", BuildTreasureWidget);
        foreach (WeaponData data in DataBaseManager.Instance.WeaponDataRecords)
        {
            // Model is read here, at registration, so each factory keeps the name its record had
            // then.
            string model = data.Model;
            EngineHost.RegisterPrefab(model, () => BuildWeaponModel(model));
        }
    }

    static void BuildMainMenu()
    {
        GameObject root = new GameObject("UIMainMenuManager");
        // Inactive and not wired, so Attributes, Upgrade and the tutorial objects can be set
        // first; the later Wire skips those non-null fields and fills only the rest.
        ViewMain main = Child<ViewMain>(root.transform, "ViewMain", false, false);
        main.Attributes = new WeaponAttribute[3];
        for (int i = 0; i < main.Attributes.Length; ++i)
        {
            main.Attributes[i] = Button<WeaponAttribute>(main.transform, "Attribute" + i, "OnUpgradeClicked");
            // The cast makes the three buttons take WeaponValueType values 0, 1 and 2 in order.
            main.Attributes[i].ValueType = (WeaponValueType)i;
        }
        main.Upgrade = Button<BtnWeaponUpgrade>(main.transform, "Upgrade", "OnBtnClicked");
        // Both fields point at objects already built, so Wire leaves them as they are instead of
        // creating new children.
        main.ShowLevelUpButton = main.Upgrade.gameObject;
        main.LevelUpButton = main.Attributes[0].gameObject;
        // A one-element array, the same shape Wire gives array fields.
        main.TutorialBlackSprite = new[] { Highlight(main.transform, "TutorialBlack") };
        main.ShowLevelUAnimationGameObject = Highlight(main.transform, "TutorialHandUpgrade");
        main.LevelUpAnimationGameObject = Highlight(main.transform, "TutorialHandAttribute");
        // Wire must run after the hand-set fields and before the reparenting below, because it
        // parents every object it creates directly under main.
        Wire(main);
        // As in the prefab: the name under its root, the gift's face on its icon, the attributes on
        // the upgrade panel, the weapon to unlock on the unlock face.
        main.WeaponName.transform.parent = main.WeaponQuality.transform.parent = main.WeaponNameRoot;
        main.giftSprite.transform.parent = main.giftLable.transform.parent = main.weaponGiftBtn.transform;
        foreach (WeaponAttribute attribute in main.Attributes)
            attribute.transform.parent = main.ExpandAnimation.transform;
        BtnGotoBattle battle = main.GotoBattle;
        // The six weapon roots that Wire made under GotoBattle are moved under its UnlockRoot.
        foreach (Transform weapon in new[] { battle.ACannonRoot, battle.ALaserRoot, battle.SCannonRoot, battle.SGunRoot, battle.GodLaserRoot, battle.FinalLaserRoot })
            weapon.parent = battle.UnlockRoot;

        // Never wired, so CachedTransfrom with its two pivot children is the only field set on the
        // display.
        ViewWeaponDisplay display = Child<ViewWeaponDisplay>(root.transform, "ViewWeaponDisplay", false, false);
        display.CachedTransfrom = new[] { Child<Transform>(display.transform, "Pivot0"), Child<Transform>(display.transform, "Pivot1") };

        ViewRank rank = Child<ViewRank>(root.transform, "ViewRank", false);
        // GridRoot exists only because Wire created it when the view was made; each row is itself
        // wired.
        Rows<RankWidget>(rank.GridRoot.transform, "RankRow", RankRows);

        ViewAchievement achievement = Child<ViewAchievement>(root.transform, "ViewAchievement", false);
        // One achievement row per AchieveType value, AchieveRow0 upward.
        Rows<AchieveWidget>(achievement.GridRoot.transform, "AchieveRow", Enum.GetValues(typeof(AchieveType)).Length);
        // includeInactive is needed because the view was made inactive, and the search would
        // otherwise skip the whole grid.
        foreach (AchieveWidget row in achievement.GridRoot.GetComponentsInChildren<AchieveWidget>(true))
        {
            row.UnclamReward.transform.parent = row.Unclam;
            row.UnfinishedReward.transform.parent = row.Unachieve;
        }

        Child<ViewLevelSelect>(root.transform, "ViewLevelSelect", false);
        Child<ViewCoinRecharge>(root.transform, "ViewCoinRecharge", false);
        Child<ViewBuyTreasureBox>(root.transform, "ViewBuyTreasureBox", false);
        Child<ViewPayment>(root.transform, "ViewPayment", false);

        // The manager stays active and wired; the message boxes under it start inactive.
        Transform boxes = Child<MessageBoxManager>(root.transform, "MessageBoxManager").transform;
        Child<MsgYesNo>(boxes, "MsgYesNo", false);
        Child<MsgSuccess>(boxes, "MsgSuccess", false);
        Child<MsgMoney>(boxes, "MsgMoney", false);
        // Left active; ViewGift and ViewTrailerManager hide themselves in their own Awake.
        Child<ViewGift>(root.transform, "ViewGift");
        Child<ViewTrailerManager>(root.transform, "ViewTrailerManager");
        Child<ViewTutorialRoot>(root.transform, "ViewTutorialRoot");
        root.AddComponent<UIMainMenuManager>();
    }

    static void BuildBattle()
    {
        GameObject root = new GameObject("UIBattleManager");
        ViewMissionFailed failed = Child<ViewMissionFailed>(root.transform, "ViewMissionFailed", false);
        failed.ProcLeftPer.transform.parent = failed.body.transform;
        // Hidden, as are the blood flash and the low-HP effect below, so the failed view opens
        // without its label panel.
        failed.failedLabelPanel.SetActive(false);
        ViewPauseGame pause = Child<ViewPauseGame>(root.transform, "ViewPauseGame", false);
        ViewTreasureBoxBattle box = Child<ViewTreasureBoxBattle>(root.transform, "ViewTreasureBoxBattle", false);
        ViewChallengSuccess success = Child<ViewChallengSuccess>(root.transform, "ViewChallengSuccess", false);
        Transform boxes = Child<MessageBoxManager>(root.transform, "MessageBoxManager").transform;
        MsgSystemSettingBattle setting = Child<MsgSystemSettingBattle>(boxes, "MsgSystemSettingBattle", false);
        GameObject flash = Child<ScreenBloodEffect>(root.transform, "ScreenBloodEffect").Flash;
        flash.SetActive(false);
        UIBattleManager manager = root.AddComponent<UIBattleManager>();
        // Wire on the manager creates a child only for fields still empty after it is added.
        Wire(manager);
        manager.LowHpEffect.SetActive(false);
        // Placeholder art, a sprite named after its object, so that the screen shows what is open.
        foreach (GameObject art in new[] { failed.body, failed.failedLabelPanel, pause.gameObject, success.gameObject, setting.gameObject, box.BtnOpen.gameObject, flash, manager.LowHpEffect, manager.BattleControls })
            art.AddComponent<UISprite>();
        // Every sprite under the battle root, inactive ones and those Wire created included, is
        // named after its object, so PrintScreen prints "[name]" for it.
        foreach (UISprite sprite in root.GetComponentsInChildren<UISprite>(true))
            sprite.spriteName = sprite.name;
    }

    static GameObject BuildTreasureWidget()
    {
        GameObject obj = new GameObject("TreasureWidgetBattle");
        TreasureWidget widget = obj.AddComponent<TreasureWidget>();
        widget.AnimDelay = obj.AddComponent<AnimationDelay>();
        // Icon and Count go under Body, the AnimationDelay target, not under the widget's root.
        widget.AnimDelay.Target = Child<Transform>(obj.transform, "Body").gameObject;
        widget.Icon = Child<UISprite>(widget.AnimDelay.Target.transform, "Icon");
        widget.Count = Child<UILabel>(widget.AnimDelay.Target.transform, "Count");
        return obj;
    }

    /// <summary>
    /// A blank placeholder for a weapon's model: an object with a renderer.
    /// </summary>
    static GameObject BuildWeaponModel(string model)
    {
        GameObject obj = new GameObject(model);
        // PrintScreen reports this material's colour only as black or not.
        obj.AddComponent<Renderer>().material = new Material(Shader.Find("Diffuse"));
        return obj;
    }

    /// <summary>
    /// A tutorial highlight sprite, hidden until the tutorial shows it.
    /// </summary>
    static GameObject Highlight(Transform parent, string name)
    {
        // The highlight starts inactive, and its sprite name is the object name, so the screen
        // shows it by name once activated.
        UISprite sprite = Child<UISprite>(parent, name, false);
        sprite.spriteName = name;
        return sprite.gameObject;
    }

    static void Rows<T>(Transform grid, string name, int count) where T : Component
    {
        for (int i = 0; i < count; ++i)
        {
            Child<T>(grid, name + i);
        }
    }

    /// <summary>
    /// A button whose clicks (NGUI's OnClick) go to the handler of the component beside it.
    /// </summary>
    static T Button<T>(Transform parent, string name, string handler) where T : Component
    {
        T target = Child<T>(parent, name);
        UIButton button = target.gameObject.AddComponent<UIButton>();
        // The handler must be a public instance method with no parameters, because Invoke passes
        // no arguments.
        MethodInfo method = typeof(T).GetMethod(handler);
        // The button's onClick list calls the handler on the component created here, not on
        // whatever receives SendMessage.
        EventDelegate.Add(button.onClick, () => method.Invoke(target, null));
        return target;
    }

    /// <summary>
    /// A child object with a T, its inspector fields filled unless wire is false (the caller fills some first).
    /// </summary>
    static T Child<T>(Transform parent, string name, bool active = true, bool wire = true) where T : Component
    {
        T component = (T)Make(typeof(T), parent, name, wire);
        // Activity is set after Make, so the component and its wired children already exist;
        // hiding this object hides them in the hierarchy without changing their own flags.
        component.gameObject.SetActive(active);
        return component;
    }

    /// <summary>
    /// Fills each empty inspector field with a new child object: one per field, one element per array.
    /// </summary>
    static void Wire(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields already set, and fields marked HideInInspector, are skipped, which is what
            // lets callers preset fields before wiring.
            if (field.GetValue(component) != null || field.IsDefined(typeof(HideInInspector), true))
                continue;
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            // Only GameObject and Component fields, or arrays of them, get children; numbers,
            // strings and other data are left at their defaults.
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
                continue;
            // Make wires the new component too, so nested inspector fields are filled depth-first,
            // each child named after its field.
            object value = Make(type, component.transform, field.Name);
            // An array field gets exactly one element, the object just made.
            if (field.FieldType.IsArray)
            {
                Array array = Array.CreateInstance(type, 1);
                array.SetValue(value, 0);
                value = array;
            }
            field.SetValue(component, value);
        }
    }

    static object Make(Type type, Transform parent, string name, bool wire = true)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent;
        // GameObject and Transform fields get the bare object, whose Transform it already has.
        if (type == typeof(GameObject))
            return obj;
        if (type == typeof(Transform))
            return obj.transform;
        Component component = obj.AddComponent(type);
        if (wire)
            Wire(component);
        return component;
    }
}
