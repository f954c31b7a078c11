// Stand-in for the ad service plug-in (gameConfigs): no ad network here; it prints where an ad would show.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
    public static gameConfigs mee;
    public static string MENU_page = "MENU_page";
    // The PlayerPrefs key that the no-ads purchase sets to "true".
    public static string NoAdsDone = "NoAdsDone";

    void Awake()
    {
        mee = this;
    }

    public void runActions(string page)
    {
        if (PlayerPrefs.GetString(NoAdsDone) != "true")
            Debug.Log("Ad shows on " + page);
    }
}
