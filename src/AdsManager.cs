/*
 * Passes reward ad requests to AdsController.Instance and holds a banner flag.
 */
using System;
using UITemplate;

public class AdsManager
{
    public static bool BannerEnabled;

    public static void ShowRewardAd(Action<AdsResult> callback)
    {
        AdsController.Instance.ShowRewardAd(callback);
    }
}
