// Stand-in for the native dialog plug-in: prints the dialog with its buttons and completes with the
// person's answer, which the player's `answer` command gives.
using System;
using System.Linq;
using UnityEngine;

public class NativeDialog
{
    public static NativeDialog open;
    readonly string[] buttons;
    public Action<string> OnComplete;

    public NativeDialog(string title, string message, params string[] buttons)
    {
        this.buttons = buttons;
        open = this;
        Engine.Print($"dialog: {title} | {message} [{string.Join("/", buttons)}]");
    }

    public static bool Answer(string result)
    {
        var dialog = open;
        if (dialog == null || !dialog.buttons.Contains(result)) return false;
        open = null;
        dialog.OnComplete?.Invoke(result);
        return true;
    }
}
