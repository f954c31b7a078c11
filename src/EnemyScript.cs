/*
 * Reports its name to the current level's win check, then destroys itself.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    public void DestroyCharacter()
    {
        GameManager._manager._levelManager.CheckWin(name);
        Destroy(gameObject);
    }
}
