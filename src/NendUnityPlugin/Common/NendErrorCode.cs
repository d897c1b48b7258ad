namespace NendUnityPlugin.Common
{
    /// <summary>
    /// 広告取得通知のエラー定義
    /// </summary>
    public enum NendErrorCode
    {
        /// <summary> 1. レスポンスの広告サイズが大きすぎるため、画面に表示できない。 </summary>
        AD_SIZE_TOO_LARGE = 0,

        /// <summary> 2. 指定したレスポンスと広告タイプが異なる。 </summary>
        INVALID_RESPONSE_TYPE = 1,

        /// <summary> 3-1. 広告リクエストに失敗した。（インターネット接続を確認してください） </summary>
        FAILED_AD_REQUEST = 2,

        /// <summary> 3-2. 広告のダウンロードに失敗した。（インターネット接続を確認してください） </summary>
        FAILED_AD_DOWNLOAD = 3,

        /// <summary> 既存広告枠の広告サイズと新広告枠の広告サイズが異なる </summary>
        AD_SIZE_DIFFERENCES = 4,
    }
}
