using UnityEngine;

public class ClickEventManager : MonoBehaviour
{
    // The menu page to open: 0 home, 1 none, 2 store.
    public static int mIndex;
}
