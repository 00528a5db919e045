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
}
