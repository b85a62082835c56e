/*
 * Grants purchase rewards while enabled: it listens for the shop's purchase-success event, adds
 * gold or disables an ad type for a week depending on the bought item's id, then logs the item's
 * counts.
 */
using UnityEngine;

//Скрипт для выдачи наград за покупки в магазине
public class ShopListener : MonoBehaviour
{
    #region MonoBehaviour

    protected virtual void OnEnable()
    {
        Shop.onBuySuccess += OnBuySuccess;
    }

    protected virtual void OnDisable()
    {
        Shop.onBuySuccess -= OnBuySuccess;
    }

    protected virtual void OnDestroy()
    {
        // Unity calls OnDisable before OnDestroy, so the handler is usually already removed here;
        // removing an absent handler from a C# event does nothing.
        Shop.onBuySuccess -= OnBuySuccess;
    }

    #endregion

    #region ShopListener

    protected virtual void OnBuySuccess(ShopItem item)
    {
        // Ids matching no case get no reward and are only logged.
        switch (item.id)
        {
            // The gold granted equals the purchase's buyCount, not a fixed amount per pack.
            case ("Gold1"):         AchievementsManager.AddGold(item.buyCount); break;
            case ("Gold2"):         AchievementsManager.AddGold(item.buyCount); break;
            case ("Gold3"):         AchievementsManager.AddGold(item.buyCount); break;
            case ("Gold4"):         AchievementsManager.AddGold(item.buyCount); break;
            case ("Gold5"):         AchievementsManager.AddGold(item.buyCount); break;

            case ("RemoveBannerAdsWeek"):           AdsManager.Instance.DisableAds(AdsManager.AdType.Banner, AdsManager.PeriodType.Week); break;
            case ("RemoveInterstitialAdsWeek"):     AdsManager.Instance.DisableAds(AdsManager.AdType.Interstitial, AdsManager.PeriodType.Week); break;
                
        }
        print($"[ShopListener] Was bought {item.buyCount} {item.name}. Current count of {item.name} - {item.CurrentCount} / {item.maxCount}");
    }

    #endregion
}
