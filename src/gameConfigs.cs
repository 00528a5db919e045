/*
 * Publishes itself as mee with the share fields set in the scene; Share opens a mailto with no
 * recipient.
 */
using System;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
    public static gameConfigs mee;
    public static string NoAdsDone = "NoAdsDone";

    public string shareIconLink;
    public string gameName;
    public string description;

    void Awake()
    {
        mee = this;
    }

    public void Share(string link, string name, string description)
    {
        // The name becomes the subject and the body is the description, a space and the link, each
        // part escaped.
        Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString(name) + "&body=" + Uri.EscapeDataString(description + " " + link));
    }
}
