// Stands in for Microsoft XNA Framework 4.0: the enumerations of Microsoft.Xna.Framework.Graphics.
namespace Microsoft.Xna.Framework.Graphics
{
    public enum BufferUsage
    {
        None,
        WriteOnly,
    }

    public enum CullMode
    {
        None,
        CullClockwiseFace,
        CullCounterClockwiseFace,
    }

    public enum DepthFormat
    {
        None,
        Depth16,
        Depth24,
        Depth24Stencil8,
    }

    public enum FillMode
    {
        Solid,
        WireFrame,
    }

    public enum GraphicsDeviceStatus
    {
        Normal,
        Lost,
        NotReset,
    }

    public enum GraphicsProfile
    {
        Reach,
        HiDef,
    }

    public enum IndexElementSize
    {
        SixteenBits,
        ThirtyTwoBits,
    }

    public enum PresentInterval
    {
        Default,
        One,
        Two,
        Immediate,
    }

    public enum PrimitiveType
    {
        TriangleList,
        TriangleStrip,
        LineList,
        LineStrip,
    }

    public enum SpriteEffects
    {
        None = 0,
        FlipHorizontally = 1,
        FlipVertically = 2,
    }

    /// <summary>
    /// Only Color exists here, unlike XNA's many surface formats; VertexElementFormat and
    /// VertexElementUsage below also lack XNA's further values.
    /// </summary>
    public enum SurfaceFormat
    {
        Color,
    }

    public enum VertexElementFormat
    {
        Single,
        Vector2,
        Vector3,
        Vector4,
        Color,
    }

    public enum VertexElementUsage
    {
        Position,
        Color,
        TextureCoordinate,
        Normal,
    }
}
