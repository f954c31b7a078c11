/*
 * Runs one level of the game scene. Awake publishes the instance in a static field, which
 * EnemyScript uses to reach the level manager, so it must run before any target is destroyed.
 * Start finds the chosen theme's LevelManager by object name and opens the level picked in
 * StaticVariables. LevelWin stores the next unlocked level in PlayerPrefs and returns to the menu
 * through the loading scene.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager _manager;

    public GUIText _description;
    public GUIText _description1;
    public GUIText _targetVal;

    public LevelManager _levelManager;

    void Awake()
    {
        _manager = this;
    }

    // Opens the level chosen in the menu for the chosen theme.
    void Start()
    {
        _levelManager = GameObject.Find(StaticVariables.ThemeName).GetComponent<LevelManager>();
        switch (StaticVariables.ThemeName)
        {
        case "Theme1":
            // The stored level numbers are one-based, so level 1 reaches SetLevel as index 0.
            _levelManager.SetLevel(StaticVariables._levelNumber - 1);
            break;
        case "Theme2":
            _levelManager.SetLevel(StaticVariables._levelNumber1 - 1);
            break;
        case "Theme3":
            _levelManager.SetLevel(StaticVariables._levelNumber2 - 1);
            break;
        }
    }

    // Unlocks the theme's next level and goes back to the menu through the loading scene.
    public void LevelWin()
    {
        switch (StaticVariables.ThemeName)
        {
        case "Theme1":
            StaticVariables._unlockedLevels = UnlockNext("UnlockedLevels", StaticVariables._levelNumber);
            break;
        case "Theme2":
            StaticVariables._unlockedLevels1 = UnlockNext("UnlockedLevels1", StaticVariables._levelNumber1);
            break;
        case "Theme3":
            StaticVariables._unlockedLevels2 = UnlockNext("UnlockedLevels2", StaticVariables._levelNumber2);
            break;
        }
        LoadingGame.levelname = "Menu";
        Application.LoadLevel(Loading.levelName);
    }

    /// <summary>
    /// Raises the stored value only when the finished level is at least the unlocked one and below
    /// 15. Finishing level 3 with 3 unlocked stores 4, while finishing level 15 stores nothing. It
    /// returns the stored value either way.
    /// </summary>
    private int UnlockNext(string key, int levelNumber)
    {
        int unlocked = PlayerPrefs.GetInt(key);
        if (unlocked <= levelNumber && levelNumber < 15)
        {
            unlocked = levelNumber + 1;
            PlayerPrefs.SetInt(key, unlocked);
        }
        return unlocked;
    }
}
