/*
 * Loads one native ad through the Nend plugin when the object starts. Once the ad arrives, its
 * label text, short text and image are shown on this object's components.
 */
using NendUnityPlugin.AD.Native;
using UnityEngine;

public class NendAdCtrl : MonoBehaviour
{
    INativeAdClient m_AdClient;
    public TextMesh prText, shortText;
    public SpriteRenderer adImage;
    // Start is called before the first frame update
    void Start()
    {
        m_AdClient = NativeAdClientFactory.NewClient("Android spot id", "Android api key"); // ネイティブ広告クライアントのインスタンス化

        m_AdClient.LoadNativeAd((ad, code, message) => { // ネイティブ広告のロード

            // ロードに失敗した場合、ad になにも格納されていない
            if (ad != null)
            {
                prText.text = ad.GetAdvertisingExplicitlyText(AdvertisingExplicitly.AD);
                shortText.text = ad.ShortText;
                // 広告画像の取得
                StartCoroutine(ad.LoadAdImage((texture) => {
                    // The sprite covers the whole downloaded texture, with its pivot at the
                    // centre.
                    adImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                }));

                // インプレッション計測、クリック計測、「広告」ラベルの有効化
                // 引数には Button、Text、GameObject、Component を指定してください。
                ad.Activate(gameObject, prText.gameObject);
            }
            else
            {
                // On failure ad is null and only the code and message are logged, so the texts and
                // image keep whatever they held before.
                Debug.LogFormat("Failed to load ad. code = {0}, message = {1}", code, message); // 広告情報が取得できない場合
            }
        }
        );
    }
}
