using UnityEngine;

public class ShopPageChangeText : MonoBehaviour
{
    [SerializeField]
    TextMesh[] _CoinPackPrices;

    /// <summary>Shows the store price of each coin pack, "Buy" until one is stored.</summary>
    public void OnStartChangeTextForShop()
    {
        for (int i = 0; i < _CoinPackPrices.Length; i++)
        {
            _CoinPackPrices[i].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i], "Buy");
        }
    }

    /// <summary>Starts the purchase of coin pack i (0 MiniPack … 4 MegaPack), as its button asks.</summary>
    public void OnCoinPackClick(int pack)
    {
        GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[pack]);
        SoundsManager.Instance.OnButtonClickPlaySound();
    }
}
