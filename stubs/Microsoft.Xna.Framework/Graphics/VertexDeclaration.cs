// Stands in for Microsoft XNA Framework 4.0: VertexDeclaration, VertexElement and IVertexType of
// Microsoft.Xna.Framework.Graphics.
using System;
using System.Linq;

namespace Microsoft.Xna.Framework.Graphics
{
    public interface IVertexType
    {
        VertexDeclaration VertexDeclaration { get; }
    }

    public class VertexDeclaration : GraphicsResource
    {
        private readonly VertexElement[] elements;

        public VertexDeclaration(params VertexElement[] elements)
        {
            this.elements = (VertexElement[])elements.Clone();
            VertexStride = elements.Length == 0 ? 0 : elements.Max(e => e.Offset + SizeOf(e.VertexElementFormat));
        }

        public int VertexStride { get; }

        public VertexElement[] GetVertexElements()
        {
            return (VertexElement[])elements.Clone();
        }

        private static int SizeOf(VertexElementFormat format)
        {
            switch (format)
            {
                case VertexElementFormat.Single:
                case VertexElementFormat.Color:
                    return 4;
                case VertexElementFormat.Vector2:
                    return 8;
                case VertexElementFormat.Vector3:
                    return 12;
                case VertexElementFormat.Vector4:
                    return 16;
                default:
                    throw new ArgumentOutOfRangeException(nameof(format));
            }
        }
    }

    [Serializable]
    public struct VertexElement
    {
        public VertexElement(int offset, VertexElementFormat elementFormat, VertexElementUsage elementUsage, int usageIndex)
        {
            Offset = offset;
            VertexElementFormat = elementFormat;
            VertexElementUsage = elementUsage;
            UsageIndex = usageIndex;
        }

        public int Offset { get; set; }
        public VertexElementFormat VertexElementFormat { get; set; }
        public VertexElementUsage VertexElementUsage { get; set; }
        public int UsageIndex { get; set; }
    }
}
