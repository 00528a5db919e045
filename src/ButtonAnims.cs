using UnityEngine;

/// <summary>
/// The buttons of one page: CallAllAnims shows them, ReverseAll hides them, so only the shown
/// page's buttons can be tapped.
/// </summary>
public class ButtonAnims : MonoBehaviour
{
    [SerializeField]
    GameObject[] _Buttons;

    public void CallAllAnims()
    {
        SetButtons(true);
    }

    public void ReverseAll()
    {
        SetButtons(false);
    }

    void SetButtons(bool show)
    {
        for (int i = 0; i < _Buttons.Length; i++)
        {
            _Buttons[i].SetActive(show);
        }
    }
}
