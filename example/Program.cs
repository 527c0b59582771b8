/*
 * Reads commands from standard input until it ends, each line taken as a command word and one
 * argument. wait takes seconds, drag takes a horizontal touch delta, and load takes a scene name.
 * Any other first word is an object name, and the second word is the message to send to it. The
 * first program argument picks the starting scene, or else the main menu, and one frame runs
 * before the first print. PrintScreen walks EngineHost.AllObjects, skips inactive ones, and prints
 * each label, button sprite, sprite and model as path: text.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host: loads a scene, steps frames and turns typed lines into taps, touches, waits and
/// scene loads; after each line it prints what the screen shows.
/// </summary>
public static class Program
{
    /// <summary>
    /// wait rounds up to whole frames: "wait 0.05" steps at 0.05 and again at about 0.0167, then
    /// stops below zero, so it runs two frames.
    /// </summary>
    public const float FrameStep = 1f / 30f;

    public static void Main(string[] args)
    {
        SceneBuilder.Register();
        Application.LoadLevel(args.Length > 0 ? args[0] : SceneLoader.MainMenuScene);
        EngineHost.Step(FrameStep);
        PrintScreen();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Lines with fewer than two words are dropped without an echo, because every command
            // reads words[1].
            if (words.Length < 2)
                continue;
            Console.WriteLine("> " + line.Trim());
            switch (words[0])
            {
                case "wait":
                    for (float left = Parse(words[1]); left > 0; left -= FrameStep)
                        EngineHost.Step(FrameStep);
                    break;
                case "drag":
                    Touch touch = new Touch
                    {
                        position = new Vector2(Screen.width / 2f, Screen.height / 2f),
                        deltaPosition = new Vector2(Parse(words[1]), 0),
                        deltaTime = FrameStep,
                        phase = TouchPhase.Moved
                    };
                    EngineHost.SetTouches(touch);
                    EngineHost.Step(FrameStep);
                    // Clearing the touches right after one step makes a drag last exactly one
                    // frame, moving from the screen centre by words[1] screen units.
                    EngineHost.SetTouches();
                    break;
                case "load":
                    Application.LoadLevel(words[1]);
                    break;
                default:
                    Tap(words[0], words[1]);
                    break;
            }
            // Every command, load included, gets one more frame before the print, so a freshly
            // loaded scene has already stepped once.
            EngineHost.Step(FrameStep);
            PrintScreen();
        }
    }

    static float Parse(string text)
    {
        // The invariant culture makes "0.5" parse the same under any locale; text that is not a
        // number throws FormatException, which nothing here catches, so it ends the program.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Sends the handler to the named object, a visible one first.
    /// </summary>
    public static void Tap(string name, string handler)
    {
        GameObject target = GameObject.Find(name);
        // GameObject.Find sees only objects active in the hierarchy, so the fallback takes the
        // first object of that name among all objects, hidden ones included.
        if (target == null)
            target = EngineHost.AllObjects.FirstOrDefault(tmp => tmp.name == name);
        if (target == null)
            Console.WriteLine("no object " + name);
        else
            target.SendMessage(handler);
    }

    public static void PrintScreen()
    {
        Console.WriteLine("--- screen ---");
        foreach (GameObject obj in EngineHost.AllObjects)
        {
            if (!obj.activeInHierarchy)
                continue;
            // Views and message boxes print their name in angle brackets as a heading before their
            // own lines.
            if (obj.GetComponent<ViewBase>() != null || obj.GetComponent<MsgBoxBase>() != null)
                Console.WriteLine("<" + obj.name + ">");
            bool shown = false;
            UILabel label = obj.GetComponent<UILabel>();
            if (label != null && !string.IsNullOrEmpty(label.text))
                shown = Print(obj, label.text);
            UIButton button = obj.GetComponent<UIButton>();
            if (button != null && !string.IsNullOrEmpty(button.normalSprite))
                shown = Print(obj, "[" + button.normalSprite + "]");
            UISprite sprite = obj.GetComponent<UISprite>();
            if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
                shown = Print(obj, "[" + sprite.spriteName + "]");
            Renderer model = obj.GetComponent<Renderer>();
            if (model != null)
                shown = Print(obj, (model.material.color.Equals(Color.black) ? "<black model>" : "<model>") + " turned " + obj.transform.eulerAngles.y.ToString("0"));
            // A leaf under some parent that printed nothing else is still listed as "<shown>", so
            // bare markers and buttons appear; root objects never are.
            if (!shown && obj.transform.childCount == 0 && obj.transform.parent != null)
                Print(obj, "<shown>");
        }
    }

    static bool Print(GameObject obj, string text)
    {
        Console.WriteLine(Path(obj.transform) + ": " + text);
        return true;
    }

    static string Path(Transform transform)
    {
        Transform parent = transform.parent;
        // Root objects and direct children of a root print their bare name; deeper ones print only
        // "parent/name", never the full path.
        return parent == null || parent.parent == null ? transform.name : parent.name + "/" + transform.name;
    }
}
