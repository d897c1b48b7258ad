/*
 * Builders implement one method, Build, which returns the layout as a string.
 */
namespace NendUnityPlugin.Layout
{
    /// <summary>
    /// NendAdLayoutをビルドするクラスで共通で持つべきメソッドを定義するinterface
    /// </summary>
    public interface NendAdLayoutBuilder
    {
        string Build();
    }
}
