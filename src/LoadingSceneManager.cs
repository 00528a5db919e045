/*
 * Loads, from its Start, whichever scene GlobalVariables.sSceneToBeLoaded names.
 */
using UnityEngine;

public class LoadingSceneManager : MonoBehaviour
{
    void Start()
    {
        Application.LoadLevel(GlobalVariables.sSceneToBeLoaded);
    }
}
