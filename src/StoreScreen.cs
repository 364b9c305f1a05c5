using UnityEngine;
using Billing;

/// <summary>
/// Coin packs, bought through the store's billing service. The same index describes one pack.
/// </summary>
public class StoreScreen : MonoBehaviour {

    public static int[] coinAmounts = new int[] { 100, 500, 1200, 3000 };
    public static string[] prices = new string[] { "$0.99", "$3.99", "$6.99", "$14.99" };
    public static int saleMultiplier = 1;

    /// <summary>
    /// Coins are added only when the billing service says the pack was paid for.
    /// </summary>
    public static void clickToBuyAPack(int id)
    {
        if (BillingService.Purchase("coinpack" + id))
        {
            GameStats.coinBalance += coinAmounts[id] * saleMultiplier;
        }
    }
}
