using UnityEngine;

public class MoveUIBase : MonoBehaviour
{
    public float _onScreenX;
    public float _offScreenX = 2f;
    public float _time = 0.5f;
    public float _delay;

    public void CallStart()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", _onScreenX, "time", _time, "delay", _delay, "easetype", iTween.EaseType.linear));
    }

    public void Reverse()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", _offScreenX, "time", _time, "easetype", iTween.EaseType.linear));
    }
}
