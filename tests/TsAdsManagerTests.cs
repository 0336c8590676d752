/*
 * Builds an ad manager from inspector-style values and reads the lines it prints. StartAds clears
 * the shared FirstTimeFlag before each build, so every call sets the ads up again.
 */
using UnityEngine;
using Xunit;

public class TsAdsManagerTests : GameTest
{
    void StartAds(AMPosition position, GameType genre, string unityId)
    {
        TsAdsManager.FirstTimeFlag = false;
        TsAdsManager ads = new GameObject("ads").AddComponent<TsAdsManager>();
        ads.BannerPosition = position;
        ads.GameAccount = AccountName.TalriZa;
        ads.GameGenre = genre;
        ads.PSBannerID = "b";
        ads.PSInterstitialID = "i";
        ads.PSUnityID = unityId;
        ads.GooglePackage = "com.example.other";
        host.Frame();
    }

    [Fact]
    public void StartsOnceFromTheInspectorValues()
    {
        StartAds(AMPosition.Top, GameType.Game3D, "u");
        Assert.Contains("AdMob banner b made at Top", output.ToString());
        Assert.Contains("AdMob interstitial i loaded: request", output.ToString());
        Assert.Contains("Unity Ads initialised with game id 'u'", output.ToString());
        output.GetStringBuilder().Clear();
        // The flag is not cleared this time, so a second manager must print nothing at all.
        new GameObject("ads again").AddComponent<TsAdsManager>();
        host.Frame();
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void ShowUnityAdFallsBackToTheAdmobInterstitialWhenNoUnityAdIsReady()
    {
        // With an empty Unity game id no Unity ad is ready, so the AdMob interstitial is shown
        // instead. After a restart with id "u", the output must be only the Unity ad line.
        StartAds(AMPosition.Bottom, GameType.Game2D, "");
        TsAdsManager.ShowUnityAd();
        Assert.Contains("AdMob interstitial i shown", output.ToString());
        Assert.DoesNotContain("Unity ad shown", output.ToString());
        StartAds(AMPosition.Bottom, GameType.Game2D, "u");
        output.GetStringBuilder().Clear();
        TsAdsManager.ShowUnityAd();
        Assert.Equal("Unity ad shown", output.ToString().Trim());
    }

    [Fact]
    public void RateUsAndLoadMoreFunOpenTheStoreUnlessTheExitDialogIsUp()
    {
        StartAds(AMPosition.Bottom, GameType.Game2D, "u");
        TsAdsManager.RateUs();
        TsAdsManager.LoadMoreFun();
        Assert.Contains("OpenURL market://details?id=com.example.other", output.ToString());
        Assert.Contains("OpenURL market://search?q=pub:Example Publisher D", output.ToString());
        output.GetStringBuilder().Clear();
        // With this flag up, neither call may open a store URL or print anything.
        GameManager.Instance.b_ExitDialogEnable = true;
        TsAdsManager.RateUs();
        TsAdsManager.LoadMoreFun();
        Assert.Equal("", output.ToString());
    }
}
