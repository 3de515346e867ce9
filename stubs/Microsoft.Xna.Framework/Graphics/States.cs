// Stands in for Microsoft XNA Framework 4.0: RasterizerState, BlendState and DepthStencilState of
// Microsoft.Xna.Framework.Graphics (kept on the device, not applied to any drawing).
namespace Microsoft.Xna.Framework.Graphics
{
    public class RasterizerState : GraphicsResource
    {
        public static readonly RasterizerState CullNone = new RasterizerState { CullMode = CullMode.None };
        public static readonly RasterizerState CullCounterClockwise = new RasterizerState();

        public CullMode CullMode { get; set; } = CullMode.CullCounterClockwiseFace;
        public FillMode FillMode { get; set; } = FillMode.Solid;
    }

    public class BlendState : GraphicsResource
    {
        public static readonly BlendState Opaque = new BlendState();
        public static readonly BlendState AlphaBlend = new BlendState();
    }

    public class DepthStencilState : GraphicsResource
    {
        public static readonly DepthStencilState Default = new DepthStencilState();
    }
}
