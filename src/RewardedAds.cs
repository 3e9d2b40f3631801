/*
 * Click requests a rewarded ad, and Callback returns early unless it finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardedAds : MonoBehaviour
{
    public void Click()
    {
        AdsManager.ShowRewardAd(Callback);
    }

    void Callback(AdsResult showResult)
    {
        if (!showResult.Equals(AdsResult.Finished))
        {
            return;
        }
     
    }
}
