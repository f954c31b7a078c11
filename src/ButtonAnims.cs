using UnityEngine;

public class ButtonAnims : MonoBehaviour
{
    public MoveUIBase[] _buttons;

    // Slides every button of this page in.
    public void CallAllAnims()
    {
        foreach (MoveUIBase button in _buttons)
        {
            button.CallStart();
        }
    }

    // Slides every button of this page out.
    public void ReverseAll()
    {
        foreach (MoveUIBase button in _buttons)
        {
            button.Reverse();
        }
    }
}
