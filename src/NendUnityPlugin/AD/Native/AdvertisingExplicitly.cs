/*
 * Chooses the label added to a native ad image, numbered 0 to 3.
 */
namespace NendUnityPlugin.AD.Native
{
    /// <summary>
    /// ネイティブ広告表示時に画像へ付加する広告文言指定 Enum
    /// </summary>
    public enum AdvertisingExplicitly
    {
        PR = 0,
        Sponsored = 1,
        AD = 2,
        Promotion = 3,
    }
}
