/*
 * Size units for layout values: DIP is 0 and PX is 1.
 */
namespace NendUnityPlugin.Layout
{
    /// <summary>
    /// 各単位の定義列挙型クラス
    /// </summary>
    public enum ComplexUnit
    {
        DIP,
        PX
    }
}
