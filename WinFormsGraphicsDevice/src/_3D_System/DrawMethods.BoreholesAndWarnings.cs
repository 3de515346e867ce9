/*
 * Draws the borehole overlays of the 3D view on the XNAControl's graphics device: the crest and
 * toe edit spheres, the pattern marker spheres, the arrow outline, the warning triangles and the
 * borehole meshes. Each public method reads the terrain and configuration through
 * xnaControl.getMain(). Each one sets the device states and the shared effect it needs, and wraps
 * its work in a try with an empty catch, so an exception silently ends that method's drawing.
 * DrawBoreholes chooses one of two private routines by configuration status. Settings such as
 * Alpha and LightingEnabled stay changed on the shared effect after each method returns.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles.Garvobex;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// Draws the crest or toe edit spheres, chosen by the terrain status, and then the two
        /// pattern marker spheres whenever Marker1 is set. Every mesh uses the one state setup made
        /// at the top.
        /// </summary>
        public void DrawSphereCrest(XNAControl xnaControl)
        {
            try
            {
                // A new rasterizer state with culling off is built on each call, so both faces of
                // every triangle are drawn and the sphere meshes show whatever their winding.
                RasterizerState rasterizerState1 = new RasterizerState();
                rasterizerState1.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState1;
                // The default depth test is combined with alpha blending. Meshes still hide one
                // another by depth, while an Alpha below 1 blends with what is already drawn.
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;
                // The matrices are copied from the control on every call, so the spheres follow
                // the current camera.
                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1f;
                // The mesh colours come from the vertex colours and are lit by the default lights.
                // Specular is zeroed and ambient is 0.3, so faces turned away from the sun still
                // get 30% grey light.
                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                // Lerp of white with white is white at any amount, so the sun light is plain
                // white; its direction comes from the configuration.
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();
                // The crest and toe spheres are exclusive by status: CrestEdit draws only
                // SphereCrest, ToeEdit draws only SphereToe, and any other status draws neither.
                if (xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.CrestEdit)
                {
                    for (int index = 0; index < xnaControl.getMain().getTerrain().CrestAndToe.SphereCrest.Count; ++index)
                    {
                        // Each mesh is drawn once per effect pass, and Apply runs before the
                        // buffers are bound and drawn. The primitive count is IndexCount/3 because
                        // each triangle in a TriangleList uses three indices, so 240 indices give
                        // 80 triangles.
                        foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().CrestAndToe.SphereCrest[index].IndexBuffer;
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().CrestAndToe.SphereCrest[index].VertexBuffer);
                            xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().CrestAndToe.SphereCrest[index].VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().CrestAndToe.SphereCrest[index].IndexBuffer.IndexCount / 3);
                        }
                    }
                }
                if (xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ToeEdit)
                {
                    for (int index = 0; index < xnaControl.getMain().getTerrain().CrestAndToe.SphereToe.Count; ++index)
                    {
                        foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().CrestAndToe.SphereToe[index].IndexBuffer;
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().CrestAndToe.SphereToe[index].VertexBuffer);
                            xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().CrestAndToe.SphereToe[index].VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().CrestAndToe.SphereToe[index].IndexBuffer.IndexCount / 3);
                        }
                    }
                }
                // Only Marker1 is tested. When it is set, both Marker1's and Marker2's spheres are
                // drawn, Marker1 first.
                if (xnaControl.getMain().getTerrain().Pattern.Marker1 != null)
                {
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().Pattern.Marker1.sphere.IndexBuffer;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().Pattern.Marker1.sphere.VertexBuffer);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().Pattern.Marker1.sphere.VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().Pattern.Marker1.sphere.IndexBuffer.IndexCount / 3);
                    }
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().Pattern.Marker2.sphere.IndexBuffer;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().Pattern.Marker2.sphere.VertexBuffer);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().Pattern.Marker2.sphere.VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().Pattern.Marker2.sphere.IndexBuffer.IndexCount / 3);
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Draws in screen space the closed outline through the arrow sphere positions. While
        /// PaintDash is on, it also draws dashed lines from the last arrow, and from the first
        /// arrow, to the mouse pointer.
        /// </summary>
        public void DrawArrowsLines(XNAControl xnaControl)
        {
            try
            {
                // With no arrows there is nothing to draw, and ArrowList.Last() below would throw
                // on an empty list.
                if (xnaControl.getMain().getTerrain().ArrowList.Count == 0)
                {
                    return;
                }

                Viewport viewport = xnaControl.getDevice().Viewport;
                Vector3 vector3_1 = xnaControl.getMain().getTerrain().ArrowList.Last().sphere.Position;
                // The mouse position is already in screen pixels, so it is built with Z 0 rather
                // than projected. Its depth test below therefore always passes.
                Vector3 vector3_2 = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0.0f);
                // Viewport.Project turns the world position into pixel X and Y plus a depth Z. The
                // Z < 1 tests skip endpoints that project to a depth of 1 or more.
                Vector3 vector3_3 = viewport.Project(vector3_1, xnaControl.getProjectionMatrix(), xnaControl.getViewMatrix(), xnaControl.getWorldMatrix());
                if (vector3_3.Z < 1.0f && vector3_2.Z < 1.0f && (xnaControl.getMain().getTerrain().ArrowList.Count > 0 && xnaControl.getMain().getTerrain().PaintDash))
                {
                    DrawDashedLine(new Vector2(vector3_3.X, vector3_3.Y), new Vector2(vector3_2.X, vector3_2.Y), Color.Blue, 1, xnaControl);
                }
                // The second dashed line, from the first arrow, is added only with two or more
                // arrows. With a single arrow the first and last arrow are the same point.
                if (xnaControl.getMain().getTerrain().ArrowList.Count > 1)
                {
                    vector3_1 = xnaControl.getMain().getTerrain().ArrowList.First().sphere.Position;
                    vector3_3 = viewport.Project(vector3_1, xnaControl.getProjectionMatrix(), xnaControl.getViewMatrix(), xnaControl.getWorldMatrix());
                    if (vector3_3.Z < 1.0f && vector3_2.Z < 1.0f && xnaControl.getMain().getTerrain().PaintDash)
                    {
                        DrawDashedLine(new Vector2(vector3_3.X, vector3_3.Y), new Vector2(vector3_2.X, vector3_2.Y), Color.Blue, 1, xnaControl);
                    }
                }
                // vector3_2 is reused here for projected arrow points, so the dashed lines must be
                // drawn before this loop, while it still holds the mouse position. The modulo
                // closes the outline: three arrows give segments 0–1, 1–2 and 2–0, and one arrow
                // gives a zero-length segment from the point to itself.
                for (int index = 0; index < xnaControl.getMain().getTerrain().ArrowList.Count; ++index)
                {
                    vector3_1 = xnaControl.getMain().getTerrain().ArrowList[index].sphere.Position;
                    vector3_3 = viewport.Project(vector3_1, xnaControl.getProjectionMatrix(), xnaControl.getViewMatrix(), xnaControl.getWorldMatrix());
                    vector3_1 = xnaControl.getMain().getTerrain().ArrowList[(index + 1) % xnaControl.getMain().getTerrain().ArrowList.Count].sphere.Position;
                    vector3_2 = viewport.Project(vector3_1, xnaControl.getProjectionMatrix(), xnaControl.getViewMatrix(), xnaControl.getWorldMatrix());
                    if (vector3_3.Z < 1d && vector3_2.Z < 1d)
                    {
                        DrawLines(new Vector2(vector3_3.X, vector3_3.Y), new Vector2(vector3_2.X, vector3_2.Y), Color.Blue, 1, xnaControl);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws a screen-space outline triangle around each non-ghost borehole that has a nonzero
        /// warning number or more auxiliary decks than decks. The triangle is coloured by the
        /// warning number.
        /// </summary>
        public void DrawWarnings(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowWarnings)
                {
                    return;
                }

                // Nothing is drawn when fewer than 250 ms have passed since the control's
                // LastUpdate. For example, a call 100 ms after an update returns here.
                if ((DateTime.Now - xnaControl.LastUpdate).TotalMilliseconds < 250)
                {
                    return;
                }
                // Ghost boreholes never get a triangle. A borehole with WarningNumber 0 passes
                // only because DecksAux.Count exceeds Deck.Count, which is why 0 maps to dark
                // green below.
                var BoreHolesWarning = xnaControl.getMain().getTerrain().BoreholesList.Where(x =>
                    (x.WarningNumber != 0 ||
                     x.DecksAux.Count > x.Deck.Count) &&
                    x.Type != Borehole.typeOfBorehole.Ghost);

                foreach (Borehole borehole in BoreHolesWarning)
                {
                    Color color;
                    color = default(Color);
                    // Colour mapping: 0 is dark green, 1 is red, 2 is orange, and any other value,
                    // including a negative one, is cornflower blue.
                    if (borehole.WarningNumber == 0)
                    {
                        color = Color.DarkGreen;
                    }
                    else
                    {
                        if (borehole.WarningNumber == 1)
                        {
                            color = Color.Red;
                        }
                        else
                        {
                            if (borehole.WarningNumber == 2)
                            {
                                color = Color.Orange;
                            }
                            else
                            {
                                color = Color.CornflowerBlue;
                            }
                        }
                    }
                    // The triangle scales with both the borehole diameter and the configured zoom
                    // factor. The offsets below all use d = Diameter × ZoomBoreholeDiameter.
                    float zoomBoreholeDiameter = xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter;
                    Vector3 outward;
                    outward = default(Vector3);
                    // Each vertex is first offset from the borehole centre and then pushed a
                    // further d/2 outward, along its own direction from the centre. With d = 2 the
                    // apex is placed at (0, 2) and pushed to (0, 3) relative to the centre.
                    Vector3 apex = borehole.Position + new Vector3(0f, borehole.Diameter * zoomBoreholeDiameter, 0f);
                    outward = apex - borehole.Position;
                    outward.Normalize();
                    apex += outward * borehole.Diameter / 2f * zoomBoreholeDiameter;
                    // With d = 2 the left offset is about (−1.732, −1), whose length is about 2
                    // and unit direction about (−0.866, −0.5). The push of 1 moves it to about
                    // (−2.598, −1.5), and the right corner mirrors this in X. If d is 0, the
                    // offset is zero and Normalize divides by a zero length, so the vertex becomes
                    // NaN.
                    Vector3 leftCorner = borehole.Position + new Vector3(-borehole.Diameter / 2f / 0.5774f * zoomBoreholeDiameter, -borehole.Diameter / 2f * zoomBoreholeDiameter, 0f);
                    outward = leftCorner - borehole.Position;
                    outward.Normalize();
                    leftCorner += outward * borehole.Diameter / 2f * zoomBoreholeDiameter;
                    Vector3 rightCorner = borehole.Position + new Vector3(borehole.Diameter / 2f / 0.5774f * zoomBoreholeDiameter, -borehole.Diameter / 2f * zoomBoreholeDiameter, 0f);
                    outward = rightCorner - borehole.Position;
                    outward.Normalize();
                    rightCorner += outward * borehole.Diameter / 2f * zoomBoreholeDiameter;
                    // The three vertices are converted to screen coordinates. The triangle is
                    // drawn only if all three projected Z values are below 1.
                    apex = xnaControl.getProjectedPointFromRealToScreen(apex);
                    leftCorner = xnaControl.getProjectedPointFromRealToScreen(leftCorner);
                    rightCorner = xnaControl.getProjectedPointFromRealToScreen(rightCorner);
                    if (apex.Z < 1f && leftCorner.Z < 1f && rightCorner.Z < 1f)
                    {
                        // Only the left edge turns dark green, and only when the borehole has
                        // auxiliary decks and more of them than decks; every other edge uses the
                        // warning colour. A red-warning borehole with extra auxiliary decks
                        // therefore shows one green edge on a red triangle.
                        DrawLines(new Vector2(apex.X, apex.Y), new Vector2(leftCorner.X, leftCorner.Y), (borehole.DecksAux.Count > 0) ? ((borehole.DecksAux.Count > borehole.Deck.Count) ? Color.DarkGreen : color) : color, 2, xnaControl);
                        DrawLines(new Vector2(apex.X, apex.Y), new Vector2(rightCorner.X, rightCorner.Y), color, 2, xnaControl);
                        DrawLines(new Vector2(leftCorner.X, leftCorner.Y), new Vector2(rightCorner.X, rightCorner.Y), color, 2, xnaControl);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// For each borehole, draws its MWD textured mesh when its data, texture control and index
        /// buffer all exist; otherwise it draws the plain void and charge cylinders. Boreholes are
        /// not filtered by Visible here.
        /// </summary>
        private void SetMWDStyleSelectedBorehole(XNAControl xnaControl)
        {
            for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
            {
                bool bTexture = true;
                if (xnaControl.getMain().getTerrain().BoreholesList[i].GarvobexHoleData == null)
                {
                    bTexture = false;
                }
                else if (xnaControl.getMain().getTerrain().BoreholesList[i].HoleTextureControl == null)
                {
                    bTexture = false;
                }
                else if (xnaControl.getMain().getTerrain().BoreholesList[i].HoleTextureControl.indexBuffer == null)
                {
                    bTexture = false;
                }
                if (bTexture)
                {
                    // The shared effect's Alpha is 1 for an MwdSelected borehole and 0.3
                    // otherwise. The texture itself is drawn through effectTexture, whose matrices
                    // and lights are set again for each borehole.
                    xnaControl.effect.Alpha = xnaControl.getMain().getTerrain().BoreholesList[i].MwdSelected ? 1f : 0.3f;

                    xnaControl.effectTexture.View = xnaControl.getViewMatrix();
                    xnaControl.effectTexture.Projection = xnaControl.getProjectionMatrix();
                    xnaControl.effectTexture.World = xnaControl.getWorldMatrix();

                    xnaControl.effectTexture.EnableDefaultLighting();
                    xnaControl.effectTexture.SpecularColor = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
                    xnaControl.effectTexture.AmbientLightColor = new Microsoft.Xna.Framework.Vector3(.3f, .3f, .3f);
                    xnaControl.effectTexture.DirectionalLight0.Enabled = true;
                    xnaControl.effectTexture.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                    xnaControl.effectTexture.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                    xnaControl.effectTexture.TextureEnabled = true;
                    // LightingEnabled false is written after the light setup, so the texture is
                    // drawn unlit and the light values above do not change how it looks.
                    xnaControl.effectTexture.LightingEnabled = false;

                    // Nothing is drawn for this borehole when the texture dictionary has no entry
                    // for the static parameterSelected key. The unselected texture is looked up
                    // with the same key in textureUnselected.
                    if (xnaControl.getMain().getTerrain().BoreholesList[i].HoleTextureControl.texture.
                        ContainsKey(HoleTextureControl.parameterSelected))
                    {
                        xnaControl.effectTexture.Texture = xnaControl.getMain().getTerrain().BoreholesList[i].MwdSelected ?
                            xnaControl.getMain().getTerrain().BoreholesList[i].HoleTextureControl.texture[HoleTextureControl.parameterSelected] :
                            xnaControl.getMain().getTerrain().BoreholesList[i].HoleTextureControl.textureUnselected[HoleTextureControl.parameterSelected];

                        foreach (EffectPass pass in xnaControl.effectTexture.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().BoreholesList[i].HoleTextureControl.indexBuffer;
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().BoreholesList[i].HoleTextureControl.vertexBuffer);
                            xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().BoreholesList[i].HoleTextureControl.vertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().BoreholesList[i].HoleTextureControl.indexBuffer.IndexCount / 3);
                        }
                    }
                }
                else
                {
                    // The fallback resets the shared effect to opaque, untextured and lit. These
                    // values stay on effect for the following boreholes and for later callers.
                    xnaControl.effect.Alpha = 1f;

                    xnaControl.effect.TextureEnabled = false;
                    xnaControl.effect.LightingEnabled = true;

                    for (int j = 0; j < xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalVoidList.Count; j++)
                    {
                        foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalVoidList[j].IndexBuffer;
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalVoidList[j].VertexBuffer);
                            xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalVoidList[j].VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalVoidList[j].IndexBuffer.IndexCount / 3);
                        }
                    }

                    for (int j = 0; j < xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalChargeList.Count; j++)
                    {
                        foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalChargeList[j].IndexBuffer;
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalChargeList[j].VertexBuffer);
                            xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalChargeList[j].VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalChargeList[j].IndexBuffer.IndexCount / 3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the boreholes in five ordered passes over the whole list. The passes are void
        /// cylinders, charge cylinders, charge line outlines, selection spheres, and, in 3D with
        /// EDZ on, the crush-and-crack meshes followed by drawEDZAux.
        /// </summary>
        private void SetNormalStyleBoreholes(XNAControl xnaControl)
        {
            for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
            {
                // A borehole with any boretrack measures is drawn at 0.75 alpha and the others are
                // opaque. Alpha is set before the Visible test, so even a hidden borehole changes
                // it.
                if (xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackMeasure.Count > 0)
                {
                    xnaControl.effect.Alpha = 0.75f;
                }
                else
                {
                    xnaControl.effect.Alpha = 1f;
                }

                if (xnaControl.getMain().getTerrain().BoreholesList[i].Visible)
                {
                    if (i < xnaControl.getMain().getTerrain().BoreholesList.Count)
                    {
                        for (int j = 0; j < xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalVoidList.Count; j++)
                        {
                            foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                            {
                                pass.Apply();
                                xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalVoidList[j].IndexBuffer;
                                xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalVoidList[j].VertexBuffer);
                                xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalVoidList[j].VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalVoidList[j].IndexBuffer.IndexCount / 3);
                            }
                        }
                    }
                }
            }
            // Charges are drawn in a separate loop after all voids. Every void is therefore
            // already in the depth buffer and colour target when the charges are blended over
            // them.
            for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
            {
                if (xnaControl.getMain().getTerrain().BoreholesList[i].Visible)
                {
                    if (i < xnaControl.getMain().getTerrain().BoreholesList.Count)
                    {
                        for (int j = 0; j < xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalChargeList.Count; j++)
                        {
                            if (xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackMeasure.Count > 0)
                            {
                                xnaControl.effect.Alpha = 0.75f;
                            }
                            else
                            {
                                xnaControl.effect.Alpha = 1f;
                            }

                            foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                            {
                                pass.Apply();
                                xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalChargeList[j].IndexBuffer;
                                xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalChargeList[j].VertexBuffer);
                                xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalChargeList[j].VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().BoreholesList[i].CylindricalChargeList[j].IndexBuffer.IndexCount / 3);
                            }
                        }
                    }
                }
            }

            // Charge outlines are drawn unlit as 36 line segments, which uses the first 72
            // vertices of VertexBufferCharged. They are drawn only for boreholes with a positive
            // charge and a built buffer, and Alpha is whatever the last void or charge draw left.
            xnaControl.effect.LightingEnabled = false;
            for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
            {
                if (xnaControl.getMain().getTerrain().BoreholesList[i].getCharge > 0.0 && xnaControl.getMain().getTerrain().BoreholesList[i].VertexBufferCharged != null)
                {
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().BoreholesList[i].VertexBufferCharged);
                        xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0, 36);
                    }
                }
            }
            xnaControl.effect.LightingEnabled = true;
            // Selection spheres are drawn lit at 0.4 alpha after all the cylinders, so cylinders
            // behind a sphere's front faces blend through it.
            xnaControl.effect.Alpha = 0.4f;
            for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
            {
                if (xnaControl.getMain().getTerrain().BoreholesList[i].Selected && xnaControl.getMain().getTerrain().BoreholesList[i].SelectedSphere != null)
                {
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().BoreholesList[i].SelectedSphere.IndexBuffer;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().BoreholesList[i].SelectedSphere.VertexBuffer);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().BoreholesList[i].SelectedSphere.VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().BoreholesList[i].SelectedSphere.IndexBuffer.IndexCount / 3);
                    }
                }
            }
            // EDZ meshes are drawn only in 3D vision, with ShowEDZ on both in the configuration
            // and on the borehole, unlit and opaque. drawEDZAux runs under the same condition,
            // after them.
            if (xnaControl.getMain().getConfiguration().ShowEDZ && xnaControl.getMain().getConfiguration().getVisiond2D3D() == Configuration.Vision2D3D.Vision3D)
            {
                xnaControl.effect.LightingEnabled = false;
                xnaControl.effect.Alpha = 1f;
                for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                {
                    if (xnaControl.getMain().getTerrain().BoreholesList[i].CrushAndCrack.IndexBuffer != null && xnaControl.getMain().getTerrain().BoreholesList[i].ShowEDZ)
                    {
                        foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().BoreholesList[i].CrushAndCrack.IndexBuffer;
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().BoreholesList[i].CrushAndCrack.VertexBuffer);
                            xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().BoreholesList[i].CrushAndCrack.VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().BoreholesList[i].CrushAndCrack.IndexBuffer.IndexCount / 3);
                        }
                    }
                }

                drawEDZAux(xnaControl);
            }
        }

        /// <summary>
        /// Entry point for borehole drawing. It returns at once when the list is empty or
        /// ShowBoreholes is off, sets the shared device and effect state, and hands off to one of
        /// the two routines.
        /// </summary>
        public void DrawBoreholes(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTerrain().BoreholesList.Count == 0 || !xnaControl.getMain().getConfiguration().ShowBoreholes)
                {
                    return;
                }
                RasterizerState rasterizerState1 = new RasterizerState();
                rasterizerState1.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState1;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;
                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1f;
                // LightingEnabled is set true explicitly because the routines below can leave it
                // false, as the EDZ pass does.
                xnaControl.effect.LightingEnabled = true;
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                // The MWDDataShow status selects the textured MWD routine; every other status uses
                // the normal routine.
                if (xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.MWDDataShow)
                {
                    SetMWDStyleSelectedBorehole(xnaControl);
                }
                else
                {
                    SetNormalStyleBoreholes(xnaControl);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
