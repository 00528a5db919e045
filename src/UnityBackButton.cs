using UnityEngine;

/// <summary>Hands the device's back key to the OnButtonClick of the scripts on this object.</summary>
public class UnityBackButton : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SendMessage("OnButtonClick", "UnityBackButton");
        }
    }
}
