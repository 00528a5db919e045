/*
 * Shows yes/no and rate dialogs and runs the NativePopUp handler tied to the accepting answer.
 * Each public method picks its buttons and handler. Show then builds the dialog with the accepting
 * answer first and waits for OnComplete.
 */
using System;
using UnityEngine;

/// <summary>Shows the native dialogs and starts what their answers ask for.</summary>
public class MNUseExample : MonoBehaviour
{
    public static MNUseExample myScript;

    void Awake()
    {
        myScript = this;
    }

    public void ShowUnLockLevelsPopUp(string caption, string text)
    {
        // The handler is bound as soon as this is called, so NativePopUp.myScript must already be
        // set by then.
        ShowYesNo(caption, text, NativePopUp.myScript.Yes_UnLockAllLevels);
    }

    public void ShowUnLockCharPopUp(string caption, string text)
    {
        ShowYesNo(caption, text, NativePopUp.myScript.Yes_UnLockAllChar);
    }

    public void ShowRatePopUp1(string title, string text)
    {
        Show(title, text, MNDialogResult.RATED, NativePopUp.myScript.Yes_Show_Rate1, MNDialogResult.REMIND, MNDialogResult.DECLINED);
    }

    void ShowYesNo(string caption, string text, Action onYes)
    {
        Show(caption, text, MNDialogResult.YES, onYes, MNDialogResult.NO);
    }

    /// <summary>
    /// Button labels are the enum names with accept first, so the rate dialog gets RATED, REMIND,
    /// DECLINED. The answer is parsed back with Enum.Parse, so a string that is not a result name
    /// throws, and any result other than accept does nothing.
    /// </summary>
    void Show(string title, string text, MNDialogResult accept, Action onAccept, params MNDialogResult[] others)
    {
        string[] buttons = new string[others.Length + 1];
        buttons[0] = accept.ToString();
        for (int i = 0; i < others.Length; i++)
        {
            buttons[i + 1] = others[i].ToString();
        }
        new NativeDialog(title, text, buttons).OnComplete = answer =>
        {
            if ((MNDialogResult)Enum.Parse(typeof(MNDialogResult), answer) == accept)
            {
                onAccept();
            }
        };
    }
}
