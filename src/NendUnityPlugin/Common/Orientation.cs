/*
 * Layout directions with implicit values 0 to 2. UNSPECIFIED, the third value, names no direction.
 */
namespace NendUnityPlugin.Common
{
    /// <summary>
    /// 配置方向の列挙型クラス
    /// </summary>
    public enum Orientation
    {
        /// <summary>
        /// ビューを水平位置に配置する
        /// </summary>
        HORIZONTAL,

        /// <summary>
        /// ビューを垂直位置に配置する
        /// </summary>
        VERTICAL,

        UNSPECIFIED
    }
}
