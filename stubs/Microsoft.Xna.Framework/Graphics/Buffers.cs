// Stands in for Microsoft XNA Framework 4.0: VertexBuffer, DynamicVertexBuffer and IndexBuffer of
// Microsoft.Xna.Framework.Graphics. SetData keeps a copy of the data and GetData gives it back.
using System;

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

        /// <summary>As XNA: the vertex type must be a structure that implements IVertexType.</summary>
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

        public void SetData<T>(T[] data, int startIndex, int elementCount) where T : struct
        {
            var copy = new T[elementCount];
            Array.Copy(data, startIndex, copy, 0, elementCount);
            this.data = copy;
        }

        public void GetData<T>(T[] data) where T : struct
        {
            if (this.data != null)
                Array.Copy(this.data, data, Math.Min(this.data.Length, data.Length));
        }

        private static VertexDeclaration DeclarationOf(Type vertexType)
        {
            if (!vertexType.IsValueType || !typeof(IVertexType).IsAssignableFrom(vertexType))
                throw new ArgumentException("The type " + vertexType.FullName + " does not inherit IVertexType.", nameof(vertexType));
            return ((IVertexType)Activator.CreateInstance(vertexType)).VertexDeclaration;
        }
    }

    public class DynamicVertexBuffer : VertexBuffer
    {
        public DynamicVertexBuffer(GraphicsDevice graphicsDevice, VertexDeclaration vertexDeclaration, int vertexCount, BufferUsage usage)
            : base(graphicsDevice, vertexDeclaration, vertexCount, usage)
        {
        }
    }

    public class IndexBuffer : GraphicsResource
    {
        private Array data;

        public IndexBuffer(GraphicsDevice graphicsDevice, IndexElementSize indexElementSize, int indexCount, BufferUsage usage)
        {
            GraphicsDevice = graphicsDevice;
            IndexElementSize = indexElementSize;
            IndexCount = indexCount;
            BufferUsage = usage;
        }

        public IndexBuffer(GraphicsDevice graphicsDevice, Type indexType, int indexCount, BufferUsage usage)
            : this(graphicsDevice, indexType == typeof(short) || indexType == typeof(ushort) ? IndexElementSize.SixteenBits : IndexElementSize.ThirtyTwoBits, indexCount, usage)
        {
        }

        public BufferUsage BufferUsage { get; }
        public int IndexCount { get; }
        public IndexElementSize IndexElementSize { get; }

        public void SetData<T>(T[] data) where T : struct
        {
            this.data = (T[])data.Clone();
        }

        public void GetData<T>(T[] data) where T : struct
        {
            if (this.data != null)
                Array.Copy(this.data, data, Math.Min(this.data.Length, data.Length));
        }
    }
}
