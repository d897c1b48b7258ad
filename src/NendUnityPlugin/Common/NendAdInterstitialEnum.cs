/*
 * Three enums describe video interstitial ads: the result of a show attempt, the status of an ad
 * fetch, and what a click during playback led to. The fetch status codes 1 to 3 share names and
 * numbers with NendErrorCode values. NendErrorCode also has size errors at 0 and 4, which the
 * fetch status codes do not include.
 */
namespace NendUnityPlugin.Common
{
    /// <summary>
    /// 動画インタースティシャル広告の結果定義列挙体
    /// </summary>
    public enum NendAdInterstitialShowResult
    {
        AD_SHOW_SUCCESS = 0,
        AD_LOAD_INCOMPLETE = 1,
        AD_REQUEST_INCOMPLETE = 2,
        AD_DOWNLOAD_INCOMPLETE = 3,
        AD_FREQUENCY_NOT_RECHABLE = 4,
        AD_SHOW_ALREADY = 5,
        AD_CANNOT_DISPLAY = 6,
    }

    /// <summary>
    /// 動画インタースティシャル広告の広告取得通知列挙体
    /// </summary>
    public enum NendAdInterstitialStatusCode
    {
        /// <summary> 成功 </summary>
        SUCCESS = 0,
        /// <summary> 失敗 (指定したレスポンスと広告タイプが異なる) </summary>
        INVALID_RESPONSE_TYPE = 1,
        /// <summary> 失敗 (広告リクエストに失敗した) </summary>
        FAILED_AD_REQUEST = 2,
        /// <summary> 失敗 (広告のダウンロードに失敗した) </summary>
        FAILED_AD_DOWNLOAD = 3,
    }

    /// <summary>
    /// 動画インタースティシャル広告の広告表示時の動画クリック結果列挙体
    /// </summary>
    public enum NendAdInterstitialClickType
    {
        /// <summary> 動画クリックによるダウンロードストア誘導 </summary>
        DOWNLOAD = 0,
        /// <summary> 広告クローズ </summary>
        CLOSE = 1,
        /// <summary> 詳しくをクリックした通知 </summary>
        INFORMATION = 2
    }
}
