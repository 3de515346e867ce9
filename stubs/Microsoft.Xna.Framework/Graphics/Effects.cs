// Stands in for Microsoft XNA Framework 4.0: BasicEffect, DirectionalLight, EffectTechnique and
// EffectPass of Microsoft.Xna.Framework.Graphics. The effect keeps its matrices, colours and lights;
// applying a pass draws nothing.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    public class BasicEffect : GraphicsResource
    {
        /// <summary>
        /// A null device is accepted here, while XNA throws ArgumentNullException for it.
        /// </summary>
        public BasicEffect(GraphicsDevice device)
        {
            GraphicsDevice = device;
            CurrentTechnique = new EffectTechnique(new EffectPass());
        }

        public EffectTechnique CurrentTechnique { get; }

        public Matrix World { get; set; } = Matrix.Identity;
        public Matrix View { get; set; } = Matrix.Identity;
        public Matrix Projection { get; set; } = Matrix.Identity;
        public float Alpha { get; set; } = 1f;
        public bool VertexColorEnabled { get; set; }
        public bool LightingEnabled { get; set; }
        public bool PreferPerPixelLighting { get; set; }
        public bool TextureEnabled { get; set; }
        public Texture2D Texture { get; set; }
        public Vector3 AmbientLightColor { get; set; }
        public Vector3 SpecularColor { get; set; } = Vector3.One;
        public DirectionalLight DirectionalLight0 { get; } = new DirectionalLight();
        public DirectionalLight DirectionalLight1 { get; } = new DirectionalLight();
        public DirectionalLight DirectionalLight2 { get; } = new DirectionalLight();

        /// <summary>XNA's standard three-light rig.</summary>
        public void EnableDefaultLighting()
        {
            LightingEnabled = true;
            AmbientLightColor = new Vector3(0.05333332f, 0.09882354f, 0.1819608f);
            DirectionalLight0.Direction = new Vector3(-0.5265408f, -0.5735765f, -0.6275069f);
            DirectionalLight0.DiffuseColor = new Vector3(1f, 0.9607844f, 0.8078432f);
            DirectionalLight0.SpecularColor = new Vector3(1f, 0.9607844f, 0.8078432f);
            DirectionalLight0.Enabled = true;
            DirectionalLight1.Direction = new Vector3(0.7198464f, 0.3420201f, 0.6040227f);
            DirectionalLight1.DiffuseColor = new Vector3(0.9647059f, 0.7607844f, 0.4078432f);
            DirectionalLight1.SpecularColor = Vector3.Zero;
            DirectionalLight1.Enabled = true;
            DirectionalLight2.Direction = new Vector3(0.4545195f, -0.7660444f, 0.4545195f);
            DirectionalLight2.DiffuseColor = new Vector3(0.3231373f, 0.3607844f, 0.3937255f);
            DirectionalLight2.SpecularColor = new Vector3(0.3231373f, 0.3607844f, 0.3937255f);
            DirectionalLight2.Enabled = true;
        }
    }

    public sealed class DirectionalLight
    {
        public bool Enabled { get; set; }
        public Vector3 Direction { get; set; }
        public Vector3 DiffuseColor { get; set; }
        public Vector3 SpecularColor { get; set; }
    }

    public sealed class EffectTechnique
    {
        internal EffectTechnique(params EffectPass[] passes)
        {
            Passes = new EffectPassCollection(passes);
        }

        public EffectPassCollection Passes { get; }
    }

    public sealed class EffectPassCollection : IEnumerable<EffectPass>
    {
        private readonly List<EffectPass> passes;

        internal EffectPassCollection(IEnumerable<EffectPass> passes)
        {
            this.passes = new List<EffectPass>(passes);
        }

        public List<EffectPass>.Enumerator GetEnumerator() => passes.GetEnumerator();

        IEnumerator<EffectPass> IEnumerable<EffectPass>.GetEnumerator() => passes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => passes.GetEnumerator();
    }

    public sealed class EffectPass
    {
        internal EffectPass()
        {
        }

        /// <summary>
        /// Does nothing, unlike XNA, where Apply sends the effect's matrices, lights and shaders to
        /// the device for the next draw call.
        /// </summary>
        public void Apply()
        {
        }
    }
}
