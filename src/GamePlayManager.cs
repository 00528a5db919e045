/*
 * Publishes itself as Instance and marks the scene as in-game on Awake; setCoinsData shows the
 * saved coins, 0 when none are saved, and the back key hides the shop page.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    public static GamePlayManager Instance;

    [SerializeField]
    TextMesh _CoinCount;
    [SerializeField]
    GameObject _ShopPage;

    void Awake()
    {
        Instance = this;
        GlobalVariables.mGameScene = eCURRENTSCENE.INGAME;
    }

    public void setCoinsData()
    {
        _CoinCount.text = string.Empty + PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);
    }

    public void OnButtonClick(string _ButtonName)
    {
        if (_ButtonName == "UnityBackButton")
        {
            _ShopPage.SetActive(false);
        }
    }
}
