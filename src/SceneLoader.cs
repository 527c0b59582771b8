using UnityEngine;

/// <summary>
/// Loads the game's scenes; holds the player's starting HP in battle.
/// </summary>
public class SceneLoader
{
    public const string MainMenuScene = "MainMenu";
    public static float PlayerInitHp = 100f;

    private static SceneLoader _inst;
    public static SceneLoader Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new SceneLoader();
            }
            return _inst;
        }
    }

    public void GotoMainMenu(bool showLoading)
    {
        Application.LoadLevel(MainMenuScene);
    }
}
