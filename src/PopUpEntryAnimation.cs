/*
 * Grows a pop-up in or shrinks it out over ten frames, as coroutines that advance one step per
 * frame.
 */
using System.Collections;
using UnityEngine;

public class PopUpEntryAnimation : MonoBehaviour
{
    const int Frames = 10;

    /// <summary>Shows the pop-up, grows it in, then lets the given page take taps.</summary>
    public IEnumerator PopUpEntry(ePAGESELECTED page)
    {
        gameObject.SetActive(true);
        // Scale runs 0.1, 0.2 … 1.0, ending at full size; the page is handed to MenuPageHandler
        // only after the last frame, so it takes no taps while growing.
        for (int i = 1; i <= Frames; i++)
        {
            transform.localScale = Vector3.Lerp(Vector3.zero, new Vector3(1, 1, 1), (float)i / Frames);
            yield return null;
        }
        MenuPageHandler.Instance.mSelectedPage = page;
    }

    public IEnumerator PopUpExit()
    {
        // Runs 0.9 down to 0 and only then hides the object.
        for (int i = Frames - 1; i >= 0; i--)
        {
            transform.localScale = Vector3.Lerp(Vector3.zero, new Vector3(1, 1, 1), (float)i / Frames);
            yield return null;
        }
        gameObject.SetActive(false);
    }
}
