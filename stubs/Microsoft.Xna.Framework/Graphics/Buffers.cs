// Stands in for Microsoft XNA Framework 4.0: VertexBuffer and IndexBuffer of
// Microsoft.Xna.Framework.Graphics. SetData keeps a copy of the data.
using System;
using System.Reflection;

namespace Microsoft.Xna.Framework.Graphics
{
    public class VertexBuffer : GraphicsResource
    {
        private Array data;

        public VertexBuffer(GraphicsDevice graphicsDevice, VertexDeclaration vertexDeclaration, int vertexCount, BufferUsage usage)
        {
            GraphicsDevice = graphicsDevice;
            VertexDeclaration = vertexDeclaration;
            VertexCount = vertexCount;
            BufferUsage = usage;
        }

        /// <summary>
        /// The declaration comes from the vertex type's IVertexType, as in XNA; the code's own vertex
        /// structures that do not implement it give theirs through a public static VertexDeclaration field.
        /// </summary>
        public VertexBuffer(GraphicsDevice graphicsDevice, Type vertexType, int vertexCount, BufferUsage usage)
            : this(graphicsDevice, DeclarationOf(vertexType), vertexCount, usage)
        {
        }

        public BufferUsage BufferUsage { get; }
        public int VertexCount { get; }
        public VertexDeclaration VertexDeclaration { get; }

        public void SetData<T>(T[] data) where T : struct
        {
            SetData(data, 0, data.Length);
        }

        /// <summary>
        /// Keeps only this slice and drops any earlier data, with no checks; XNA writes the slice
        /// at the start of a buffer sized by VertexCount and throws when it does not fit.
        /// </summary>
        public void SetData<T>(T[] data, int startIndex, int elementCount) where T : struct
        {
            var copy = new T[elementCount];
            Array.Copy(data, startIndex, copy, 0, elementCount);
            this.data = copy;
        }

        private static VertexDeclaration DeclarationOf(Type vertexType)
        {
            if (vertexType.IsValueType && typeof(IVertexType).IsAssignableFrom(vertexType))
                return ((IVertexType)Activator.CreateInstance(vertexType)).VertexDeclaration;
            if (vertexType.GetField(nameof(VertexDeclaration), BindingFlags.Public | BindingFlags.Static)?.GetValue(null) is VertexDeclaration declaration)
                return declaration;
            throw new ArgumentException("The type " + vertexType.FullName + " does not inherit IVertexType.", nameof(vertexType));
        }
    }

    public class IndexBuffer : GraphicsResource
    {
        private Array data;

        public IndexBuffer(GraphicsDevice graphicsDevice, Type indexType, int indexCount, BufferUsage usage)
        {
            GraphicsDevice = graphicsDevice;
            IndexElementSize = indexType == typeof(short) || indexType == typeof(ushort) ? IndexElementSize.SixteenBits : IndexElementSize.ThirtyTwoBits;
            IndexCount = indexCount;
            BufferUsage = usage;
        }

        public BufferUsage BufferUsage { get; }
        public int IndexCount { get; }
        public IndexElementSize IndexElementSize { get; }

        public void SetData<T>(T[] data) where T : struct
        {
            this.data = (T[])data.Clone();
        }
    }
}
