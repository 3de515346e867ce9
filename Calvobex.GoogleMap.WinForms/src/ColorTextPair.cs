/*
 * Pairs a tint color with a caption; the hash code combines both.
 */
using System.Drawing;

internal class ColorTextPair
{
    private Color _tintColor;
    private string _caption;

    public Color TintColor
    {
        get => _tintColor;
        set => _tintColor = value;
    }

    public string Caption
    {
        get => _caption;
        set => _caption = value;
    }

    public override int GetHashCode()
    {
        // XOR of both hashes, so pairs with equal color and caption hash alike.
        var h = TintColor.GetHashCode() ^ Caption.GetHashCode();
        return h;
    }
}
