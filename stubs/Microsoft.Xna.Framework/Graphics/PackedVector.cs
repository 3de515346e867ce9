// Stands in for Microsoft XNA Framework 4.0: the namespace Microsoft.Xna.Framework.Graphics.PackedVector.
// The code names the namespace in its usings and uses none of its types; this marker only lets the
// namespace exist.
namespace Microsoft.Xna.Framework.Graphics.PackedVector
{
    internal static class NamespaceMarker
    {
    }
}
