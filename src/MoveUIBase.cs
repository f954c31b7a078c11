/*
 * Slides its object's x to _onScreenX, or back to _offScreenX, over half a second at constant
 * speed through iTween.
 */
using UnityEngine;

public class MoveUIBase : MonoBehaviour
{
    public float _onScreenX;
    public float _offScreenX = 2f;

    public void CallStart()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", _onScreenX, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }

    public void Reverse()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", _offScreenX, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
}
