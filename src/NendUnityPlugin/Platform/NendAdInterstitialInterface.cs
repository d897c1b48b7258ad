/*
 * Internal platform contract for video interstitials: load with an api key and spot id, show by
 * spot id, dismiss, and switch auto reload on or off.
 */
namespace NendUnityPlugin.Platform
{
    /// <summary>
    /// 動画インタースティシャルプラットフォーム側実装を定義するインターフェース
    /// </summary>
    interface NendAdInterstitialInterface
    {
        void LoadInterstitialAd(string apiKey, string spotId, bool isOutputLog);
        void ShowInterstitialAd(string spotId);
        void DismissInterstitialAd();
        void SetAutoReloadEnabled(bool enabled);
    }
}
