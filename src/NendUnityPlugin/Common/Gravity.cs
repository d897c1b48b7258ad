/*
 * Each value is a distinct bit, so TOP | LEFT gives 0x0003 without clashing with any single value.
 */
namespace NendUnityPlugin.Common
{
    /// <summary>
    /// Layout上に配置するViewの位置を定義する列挙型クラス
    /// </summary>
    public enum Gravity
    {
        LEFT = 0x0001,

        TOP = 0x0002,

        RIGHT = 0x0004,

        BOTTOM = 0x0008,

        CENTER_VERTICAL = 0x0010,

        CENTER_HORIZONTAL = 0x0020,
    }
}
