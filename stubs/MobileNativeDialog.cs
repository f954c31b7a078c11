// Stand-in for the device's native dialog plug-in: it prints the question and stays open until the host answers.
using System;
using UnityEngine;

public class MobileNativeDialog
{
    public static MobileNativeDialog open;
    public readonly string title, message;
    public event Action<MNDialogResult> OnComplete;

    public MobileNativeDialog(string title, string message)
    {
        this.title = title;
        this.message = message;
        open = this;
        Debug.Log("Dialog: " + title + " - " + message + " (answer YES or NO)");
    }

    public void Answer(MNDialogResult result)
    {
        open = null;
        OnComplete?.Invoke(result);
    }
}
