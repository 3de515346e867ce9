/*
 * Renders the terrain scene's triangle meshes, overlays and markers onto the graphics device of
 * the given XNAControl, with one method per kind of geometry. Each mesh method follows the same
 * path. It checks that its buffers exist and that the configuration asks for that view, then sets
 * rasterizer, depth and blend state on the device. It then loads the view, projection and world
 * matrices, alpha and lighting into the control's shared effect, and issues indexed triangle-list
 * draws for each effect pass. Because the device and effect are shared, each method sets the state
 * it relies on instead of inheriting what the previous call left. DrawTerrain stands aside while a
 * velocity view or heat map is active, and each method swallows its exceptions, so a failure ends
 * only that method's drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using WinFormsGraphicsDevice.Class.General_Class;
using static WinFormsGraphicsDevice.Class.General_Class.Configuration;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// Draws the main triangulated surface, lit by the configured sun, in solid or wireframe
        /// fill. It can then add a wireframe overlay taken from a second vertex buffer that shares
        /// the same index buffers.
        /// </summary>
        public void DrawTerrain(XNAControl xnaControl)
        {
            // Any exception raised while reading the scene or drawing is caught and dropped by the
            // empty catch at the end. The method then simply returns, keeping whatever it had
            // already drawn.
            try
            {
                // The surface is skipped while either velocity view is on or a heat map exists,
                // leaving the view to DrawConnectionsVelocity, DrawConnectionsVelocityByIsolines
                // or DrawHeatMaps. A null IndexBuffer list means no triangulation is available.
                if (xnaControl.getMain().getTriangulation().IndexBuffer == null
                || xnaControl.getMain().getConfiguration().ShowVelocity
                || xnaControl.getMain().getConfiguration().ShowVelocityByIsoline
                || xnaControl.getMain().HeatMap != null
                )
                {
                    return;
                }

                // An empty list means there is nothing to draw, so the method returns before any
                // device or effect state is touched.
                if (xnaControl.getMain().getTriangulation().IndexBuffer.Count == 0) { return; }

                // Culling is disabled so triangles are drawn whatever their winding order and
                // whichever side the camera sees.
                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                // When solid triangulation is off, the main pass itself renders as wire lines;
                // otherwise the default solid fill stays.
                if (!xnaControl.getMain().getConfiguration().getSolidTriangulation())
                {
                    rasterizerState.FillMode = FillMode.WireFrame;
                }
                xnaControl.getDevice().RasterizerState = rasterizerState;

                // Depth testing and writing keep nearer triangles in front, while AlphaBlend lets
                // the Alpha set below make the surface see-through.
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                // The matrices are read from the control on every call, so camera changes since
                // the previous frame take effect here.
                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                // The configured transparency becomes the effect's Alpha, which scales every
                // pixel's opacity. It also applies to the wire overlay, since nothing changes it
                // before that pass.
                xnaControl.effect.Alpha = xnaControl.getMain().getConfiguration().getTransparency();

                // Colour comes from each vertex rather than from the effect's diffuse colour.
                xnaControl.effect.VertexColorEnabled = true;

                // EnableDefaultLighting turns lighting on and sets up the effect's standard three
                // directional lights. The lines after it remove specular highlights, set a dim
                // grey ambient of 0.3 per channel and aim light 0 along the configured sun vector.
                // Lights 1 and 2 keep their defaults.
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                // Interpolating white with white at 0.5 still yields white, so the sun's diffuse
                // colour is (1, 1, 1).
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                // The triangulation is split across several index buffers that all address the
                // single shared VertexBuffer, so each one is bound and drawn in turn.
                for (int i = 0; i < xnaControl.getMain().getTriangulation().IndexBuffer.Count; i++)
                {
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        // Apply must run before the draw so that the matrices, alpha and lighting
                        // set above reach the GPU for this pass.
                        pass.Apply();

                        // Indices and vertex buffer are rebound inside the pass loop; with a
                        // one-pass technique that is one bind per index buffer.
                        xnaControl.getDevice().Indices = xnaControl.getMain().getTriangulation().IndexBuffer[i];
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTriangulation().VertexBuffer);
                        // The arguments are base vertex 0, minimum vertex 0, the full vertex
                        // count, start index 0 and IndexCount / 3 triangles. For example, 3,000
                        // indices give 1,000 triangles, and integer division drops any one or two
                        // trailing indices.
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                            xnaControl.getMain().getTriangulation().VertexBuffer.VertexCount, 0,
                            xnaControl.getMain().getTriangulation().IndexBuffer[i].IndexCount / 3);
                    }
                }

                // The overlay is drawn when wires are requested or while the status is
                // EliminateTriangles, so triangle edges stay visible during that edit.
                if (xnaControl.getMain().getConfiguration().getShowWire() || xnaControl.getMain().getConfiguration().getStatus() == StatusTerrain.EliminateTriangles)
                {
                    // A separate wireframe state replaces the main pass's state and is still set
                    // on the device when the method returns.
                    RasterizerState rasterizerState2 = new RasterizerState();
                    rasterizerState2.CullMode = CullMode.None;
                    rasterizerState2.FillMode = FillMode.WireFrame;
                    xnaControl.getDevice().RasterizerState = rasterizerState2;

                    for (int i = 0; i < xnaControl.getMain().getTriangulation().IndexBuffer.Count; i++)
                    {
                        foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();

                            xnaControl.getDevice().Indices = xnaControl.getMain().getTriangulation().IndexBuffer[i];
                            // VertexBufferTriangles is addressed through the same index buffers as
                            // the surface, so every index in them must also be valid for this
                            // buffer. Its own vertex colours colour the lines.
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTriangulation().VertexBufferTriangles);
                            xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                                xnaControl.getMain().getTriangulation().VertexBufferTriangles.VertexCount, 0,
                                xnaControl.getMain().getTriangulation().IndexBuffer[i].IndexCount / 3);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws the mesh of triangles marked for elimination, unlit, and only while the
        /// configuration status is EliminateTriangles. In that status DrawTerrain also adds its
        /// wire overlay.
        /// </summary>
        public void DrawEliminateTriangles(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().EliminateTriangles.IndexBuffer == null || xnaControl.getMain().getConfiguration().getStatus() != StatusTerrain.EliminateTriangles)
                {
                    return;
                }

                // The fill mode stays at the default solid, whatever the solid-triangulation
                // setting says.
                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState;

                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = xnaControl.getMain().getConfiguration().getTransparency();

                xnaControl.effect.VertexColorEnabled = true;
                // Lighting is switched off so the stored vertex colours show at full strength.
                // This also overrides lighting that an earlier lit draw left enabled on the shared
                // effect.
                xnaControl.effect.LightingEnabled = false;

                foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                {
                    pass.Apply();

                    // One index buffer and one vertex buffer hold the whole set, so a single draw
                    // per pass is enough.
                    xnaControl.getDevice().Indices = xnaControl.getMain().EliminateTriangles.IndexBuffer;
                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().EliminateTriangles.VertexBuffer);
                    xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                        xnaControl.getMain().EliminateTriangles.VertexBuffer.VertexCount, 0,
                        xnaControl.getMain().EliminateTriangles.IndexBuffer.IndexCount / 3);
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws the isoline-based colour map when ShowVelocityByIsoline is on, fully opaque and
        /// unlit.
        /// </summary>
        public void DrawConnectionsVelocityByIsolines(XNAControl xnaControl)
        {
            try
            {
                // The buffer is checked before the flag. If the terrain or its map object is
                // itself null, the access throws and the catch ends the method without drawing.
                if (xnaControl.getMain().getTerrain().MapColorsDetonatingTimeByIsoline.indexBuffer == null)
                {
                    return;
                }

                if (!xnaControl.getMain().getConfiguration().ShowVelocityByIsoline)
                {
                    return;
                }

                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                // Alpha is forced to 1, so this map ignores the terrain transparency setting and
                // shows its colours exactly.
                xnaControl.effect.Alpha = 1;

                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.LightingEnabled = false;

                foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                {
                    pass.Apply();

                    xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().MapColorsDetonatingTimeByIsoline.indexBuffer;
                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().MapColorsDetonatingTimeByIsoline.vertexBuffer);
                    xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                        xnaControl.getMain().getTerrain().MapColorsDetonatingTimeByIsoline.vertexBuffer.VertexCount, 0,
                        xnaControl.getMain().getTerrain().MapColorsDetonatingTimeByIsoline.indexBuffer.IndexCount / 3);
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws the heat-map mesh, fully opaque and unlit. Whenever HeatMap is non-null,
        /// DrawTerrain returns early, so this mesh takes the terrain surface's place.
        /// </summary>
        public void DrawHeatMaps(XNAControl xnaControl)
        {
            try
            {
                // Both the heat map object and its index buffer must exist before anything is
                // bound; either being null ends the method.
                if (xnaControl.getMain().HeatMap == null)
                {
                    return;
                }

                if (xnaControl.getMain().HeatMap.indexBuffer == null)
                {
                    return;
                }

                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1;

                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.LightingEnabled = false;

                foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                {
                    pass.Apply();

                    xnaControl.getDevice().Indices = xnaControl.getMain().HeatMap.indexBuffer;
                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().HeatMap.vertexBuffer);
                    xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                        xnaControl.getMain().HeatMap.vertexBuffer.VertexCount, 0,
                        xnaControl.getMain().HeatMap.indexBuffer.IndexCount / 3);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the MapColorsDetonatingTime colour map when ShowVelocity is on, opaque and unlit.
        /// It uses the same steps as DrawConnectionsVelocityByIsolines but a different mesh.
        /// </summary>
        public void DrawConnectionsVelocity(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTerrain().MapColorsDetonatingTime.indexBuffer == null)
                {
                    return;
                }

                if (!xnaControl.getMain().getConfiguration().ShowVelocity)
                {
                    return;
                }

                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1;

                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.LightingEnabled = false;


                foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                {
                    pass.Apply();

                    xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().MapColorsDetonatingTime.indexBuffer;
                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().MapColorsDetonatingTime.vertexBuffer);
                    xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                        xnaControl.getMain().getTerrain().MapColorsDetonatingTime.vertexBuffer.VertexCount, 0,
                        xnaControl.getMain().getTerrain().MapColorsDetonatingTime.indexBuffer.IndexCount / 3);
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws each extra terrain layer with its own opacity, fill mode and optional wire
        /// overlay, all lit by the configured sun.
        /// </summary>
        public void DrawTerrainLayer(XNAControl xnaControl)
        {
            try
            {
                // An empty list returns at once. A null IndexBufferLayer throws on Count, and the
                // catch below ends the method without drawing.
                if (xnaControl.getMain().getTriangulation().IndexBufferLayer.Count == 0) { return; }

                // No rasterizer state is set here because each layer sets its own inside the loop.
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();


                xnaControl.effect.VertexColorEnabled = true;

                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                // The loop runs over LayerConfiguration, so IndexBufferLayer, VertexBufferLayer
                // and VertexBufferLayerTriangles need at least as many entries. A shorter list
                // throws mid-loop, so earlier layers stay drawn and the catch skips the rest.
                for (int i = 0; i < xnaControl.getMain().getTriangulation().LayerConfiguration.Count; i++)
                {
                    // Layer transparency is stored as a percentage: dividing by 100f turns 75 into
                    // an Alpha of 0.75, and 100 into fully opaque.
                    xnaControl.effect.Alpha = xnaControl.getMain().getTriangulation().LayerConfiguration[i].transparency / 100f;

                    RasterizerState rasterizerState = new RasterizerState();
                    rasterizerState.CullMode = CullMode.None;
                    // A layer not marked solid draws its main pass as wire lines.
                    if (!xnaControl.getMain().getTriangulation().LayerConfiguration[i].solid)
                    {
                        rasterizerState.FillMode = FillMode.WireFrame;
                    }
                    xnaControl.getDevice().RasterizerState = rasterizerState;

                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        // Layer i pairs IndexBufferLayer[i] with its own VertexBufferLayer[i],
                        // unlike the main terrain, whose index buffers share one vertex buffer.
                        xnaControl.getDevice().Indices = xnaControl.getMain().getTriangulation().IndexBufferLayer[i];
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTriangulation().VertexBufferLayer[i]);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                            xnaControl.getMain().getTriangulation().VertexBufferLayer[i].VertexCount, 0,
                            xnaControl.getMain().getTriangulation().IndexBufferLayer[i].IndexCount / 3);
                    }

                    // The wireframe state is set even when the layer shows no wires. The next
                    // layer sets its own state again, and after the last layer the device is left
                    // in wireframe.
                    RasterizerState rasterizerState2 = new RasterizerState();
                    rasterizerState2.CullMode = CullMode.None;
                    rasterizerState2.FillMode = FillMode.WireFrame;
                    xnaControl.getDevice().RasterizerState = rasterizerState2;
                    if (xnaControl.getMain().getTriangulation().LayerConfiguration[i].showWires)
                    {
                        foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();

                            xnaControl.getDevice().Indices = xnaControl.getMain().getTriangulation().IndexBufferLayer[i];
                            // The wires use the layer's triangles vertex buffer with the layer's
                            // index buffer, so layer i's indices must be valid for both of its
                            // vertex buffers.
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTriangulation().VertexBufferLayerTriangles[i]);
                            xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                                xnaControl.getMain().getTriangulation().VertexBufferLayerTriangles[i].VertexCount, 0,
                                xnaControl.getMain().getTriangulation().IndexBufferLayer[i].IndexCount / 3);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Draw terrain without lines
        /// </summary>
        /// <param name="xnaControl"></param>
        public void DrawTerrainPreview(XNAControl xnaControl)
        {
            // Follows DrawTerrain's main pass over IndexBufferPreview and VertexBufferPreview,
            // with the same fill choice, transparency and sun lighting. It draws regardless of the
            // velocity and heat-map settings.
            try
            {
                if (xnaControl.getMain().getTriangulation().IndexBufferPreview == null)
                {
                    return;

                }

                if (xnaControl.getMain().getTriangulation().IndexBufferPreview.Count == 0) { return; }

                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                if (!xnaControl.getMain().getConfiguration().getSolidTriangulation())
                {
                    rasterizerState.FillMode = FillMode.WireFrame;
                }
                xnaControl.getDevice().RasterizerState = rasterizerState;

                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = xnaControl.getMain().getConfiguration().getTransparency();

                xnaControl.effect.VertexColorEnabled = true;

                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                // Each preview index buffer addresses the single VertexBufferPreview.
                for (int i = 0; i < xnaControl.getMain().getTriangulation().IndexBufferPreview.Count; i++)
                {
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        xnaControl.getDevice().Indices = xnaControl.getMain().getTriangulation().IndexBufferPreview[i];
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTriangulation().VertexBufferPreview);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                            xnaControl.getMain().getTriangulation().VertexBufferPreview.VertexCount, 0,
                            xnaControl.getMain().getTriangulation().IndexBufferPreview[i].IndexCount / 3);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws the free-face mesh from one index buffer over VertexBufferFreeFace, lit and in the
        /// configured fill. When wires are on, it draws the same indices over
        /// VertexBufferFreeFaceTriangles in wireframe.
        /// </summary>
        public void DrawOnlyFreeFace(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().IndexBufferTriangulation == null)
                {
                    return;
                }

                // A zero index count means zero triangles, so the method returns before changing
                // any device state.
                if (xnaControl.getMain().IndexBufferTriangulation.IndexCount == 0) { return; }

                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                if (!xnaControl.getMain().getConfiguration().getSolidTriangulation())
                {
                    rasterizerState.FillMode = FillMode.WireFrame;
                }
                xnaControl.getDevice().RasterizerState = rasterizerState;

                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = xnaControl.getMain().getConfiguration().getTransparency();

                xnaControl.effect.VertexColorEnabled = true;

                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                {
                    pass.Apply();

                    xnaControl.getDevice().Indices = xnaControl.getMain().IndexBufferTriangulation;
                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().VertexBufferFreeFace);
                    xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                        xnaControl.getMain().VertexBufferFreeFace.VertexCount, 0,
                        xnaControl.getMain().IndexBufferTriangulation.IndexCount / 3);
                }
                // Only ShowWire enables this overlay here; the EliminateTriangles status, which
                // also triggers DrawTerrain's overlay, has no effect.
                if (xnaControl.getMain().getConfiguration().getShowWire())
                {
                    RasterizerState rasterizerState2 = new RasterizerState();
                    rasterizerState2.CullMode = CullMode.None;
                    rasterizerState2.FillMode = FillMode.WireFrame;
                    xnaControl.getDevice().RasterizerState = rasterizerState2;

                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        xnaControl.getDevice().Indices = xnaControl.getMain().IndexBufferTriangulation;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().VertexBufferFreeFaceTriangles);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                            xnaControl.getMain().VertexBufferFreeFaceTriangles.VertexCount, 0,
                            xnaControl.getMain().IndexBufferTriangulation.IndexCount / 3);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the crest and toe as screen-space polylines of width 3 in their own colours,
        /// through DrawLines rather than the 3D effect.
        /// </summary>
        public void DrawCrest(XNAControl xnaControl)
        {
            try
            {
                // Each link of the chain is checked in turn, so a missing terrain, a missing
                // crest-and-toe object or a cleared draw flag ends the method quietly.
                if (xnaControl.getMain().getTerrain() == null) { return; }

                if (xnaControl.getMain().getTerrain().CrestAndToe == null) { return; }

                if (!xnaControl.getMain().getTerrain().CrestAndToe.draw) { return; }

                // Consecutive points form segments, so n points give n − 1 lines; with zero or one
                // point the loop bound is at most 0 and nothing is drawn.
                for (int i = 0; i < xnaControl.getMain().getTerrain().CrestAndToe.Crest.Count - 1; i++)
                {
                    Vector3 point1 = xnaControl.getMain().getTerrain().CrestAndToe.Crest[i];
                    Vector3 point2 = xnaControl.getMain().getTerrain().CrestAndToe.Crest[i + 1];

                    // Each world point is projected to the screen. X and Y place the line, and Z
                    // serves only to decide whether the segment is drawn.
                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    // A segment is drawn only if both ends project with Z below 1. If either end
                    // reaches 1 or more, the whole segment is skipped rather than clipped.
                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawLines(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), xnaControl.getMain().getTerrain().CrestAndToe.CrestColor, 3, xnaControl);
                    }
                }

                // The toe follows the same rule, drawn in ToeColor.
                for (int i = 0; i < xnaControl.getMain().getTerrain().CrestAndToe.Toe.Count - 1; i++)
                {
                    Vector3 point1 = xnaControl.getMain().getTerrain().CrestAndToe.Toe[i];
                    Vector3 point2 = xnaControl.getMain().getTerrain().CrestAndToe.Toe[i + 1];

                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawLines(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), xnaControl.getMain().getTerrain().CrestAndToe.ToeColor, 3, xnaControl);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws the point markers, each set having its own index and vertex buffer, fully opaque
        /// and unlit.
        /// </summary>
        public void DrawPoints(XNAControl xnaControl)
        {
            try
            {
                // In EditCloud status every visibility check is bypassed, so points are drawn even
                // when DontShowPoints is set or point display is off. An empty list then just
                // makes the loop run zero times.
                if (xnaControl.getMain().getConfiguration().getStatus() != StatusTerrain.EditCloud)
                {
                    if (xnaControl.getMain().getTriangulation().IndexBufferPoints.Count == 0 || xnaControl.getMain().getTriangulation().DontShowPoints)
                    {
                        return;
                    }

                    // Outside that status, points appear when either ShowPoints is on or the view
                    // selection is Dots. The method returns only when both are false, so
                    // ShowPoints off with the Dots view still draws.
                    if (
                        !xnaControl.getMain().getConfiguration().getShowPoints()
                        &&
                        xnaControl.getMain().getConfiguration().ViewsSelection1 != Configuration.ViewsSelection.Dots
                        )
                    {
                        return;
                    }
                }

                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1;

                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.LightingEnabled = false;

                for (int i = 0; i < xnaControl.getMain().getTriangulation().IndexBufferPoints.Count; i++)
                {
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        xnaControl.getDevice().Indices = xnaControl.getMain().getTriangulation().IndexBufferPoints[i];
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTriangulation().VertexBufferPoints[i]);
                        // Markers are drawn as triangle lists, IndexCount / 3 triangles per set,
                        // over that set's own vertex buffer.
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                            xnaControl.getMain().getTriangulation().VertexBufferPoints[i].VertexCount, 0,
                            xnaControl.getMain().getTriangulation().IndexBufferPoints[i].IndexCount / 3);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws every arrow by rendering its sphere mesh with sun lighting at full opacity.
        /// </summary>
        public void DrawArrows(XNAControl xnaControl)
        {
            try
            {
                // An empty list returns before any device or effect state is changed.
                if (xnaControl.getMain().getTerrain().ArrowList.Count == 0) { return; }

                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1;

                xnaControl.effect.VertexColorEnabled = true;

                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                // Each arrow carries its own sphere buffers, so the buffers are rebound for every
                // arrow and every pass.
                for (int i = 0; i < xnaControl.getMain().getTerrain().ArrowList.Count; i++)
                {
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().ArrowList[i].sphere.IndexBuffer;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().ArrowList[i].sphere.VertexBuffer);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                            xnaControl.getMain().getTerrain().ArrowList[i].sphere.VertexBuffer.VertexCount, 0,
                            xnaControl.getMain().getTerrain().ArrowList[i].sphere.IndexBuffer.IndexCount / 3);
                    }
                }
            }
            catch { }
        }
    }
}
