using System;
using System.IO;
using System.Reflection;
using AutoGenerator;
using UnityEngine;
using UVs.Enums;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh profile folder, an empty engine and new game singletons.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Directory.CreateTempSubdirectory("game").FullName);
        EngineHost.Reset();
        foreach (Type type in typeof(Player).Assembly.GetTypes())
        {
            FieldInfo field = type.GetField("_inst", BindingFlags.NonPublic | BindingFlags.Static);
            if (field != null && !type.ContainsGenericParameters)
                field.SetValue(null, null);
        }
        typeof(ViewMain).GetField("CurrentWeapon", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, default(WeaponID));
        UnityEngine.Random.InitState(1);
        Billing.SetPaidForTests(false);
        SceneBuilder.Register();
    }

    /// <summary>
    /// Loads the scene as the example does and runs its first frame.
    /// </summary>
    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        EngineHost.Step(Program.FrameStep);
    }

    protected static void Wait(float seconds)
    {
        for (float left = seconds; left > 0; left -= Program.FrameStep)
            EngineHost.Step(Program.FrameStep);
    }

    protected static T View<T>(ViewType type) where T : ViewBase
    {
        return UIManagerBase.CurrentInstance.GetView(type) as T;
    }

    /// <summary>
    /// What the action printed, Debug.Log lines included.
    /// </summary>
    protected static string Output(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return writer.ToString();
    }
}
