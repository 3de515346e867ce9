/*
 * Draws the isoline, relief, bench-bottom and terrain-extension geometry of the 3D view, plus the
 * screen-space overlays tied to boreholes: label text, isoline value text, direction arrows,
 * proximity rings and the drag preview for moving boreholes. Each method reads its data from the
 * objects returned by xnaControl.getMain(). It checks configuration flags or the current terrain
 * status first and returns without drawing when they don't apply. Geometry methods set the
 * device's rasterizer, depth and blend states and the shared effect's matrices, then draw prebuilt
 * vertex buffers. Overlay methods project world points to screen coordinates and draw through
 * DrawLines, DrawString, FillTriangle or a sprite batch, with drawCircleScreen serving the ring
 * drawing in DrawLineToMoveBorehole. Every body runs inside a try with an empty catch, so an
 * exception stops only that method's drawing for the call.
 */
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// Draws label overlays while the terrain status is EditLabel. It draws a black line from
        /// the last hole to the mouse cursor, then, when ShowNumber is on, the label text under
        /// each visible hole. Screen positions come from getProjectedPointFromRealToScreen.
        /// </summary>
        public void DrawLabels(XNAControl xnaControl)
        {
            try
            {
                // Any other status leaves the method before anything is drawn, labels included.
                if (xnaControl.getMain().getConfiguration().getStatus() !=
                    Class.General_Class.Configuration.StatusTerrain.EditLabel)
                {
                    return;
                }

                // LastHole may be null, in which case only the labels are drawn.
                if (xnaControl.getMain().EditLabels.LastHole != null)
                {
                    Vector3 auxVector3 = xnaControl.getMain().EditLabels.LastHole.Position;

                    auxVector3 = xnaControl.getProjectedPointFromRealToScreen(auxVector3);
                    // Only a projected Z below 1 counts as drawable, so the rubber-band line is
                    // skipped when the hole's projection fails that test.
                    if (auxVector3.Z < 1f)
                    {
                        Vector2 initPoint2 = new Vector2(auxVector3.X, auxVector3.Y);
                        Vector2 endPoint2 = new Vector2(xnaControl.MouseEvents.MouseActualPosition.X,
                            xnaControl.MouseEvents.MouseActualPosition.Y);

                        DrawLines(initPoint2, endPoint2, Color.Black, 1, xnaControl);
                    }

                }

                // Label text and size are rebuilt for each visible hole on every call; nothing is
                // kept between frames.
                for (int i = 0; i < xnaControl.getMain().VisibleHoles.Count; i++)
                {
                    Vector3 auxVector3 = xnaControl.getMain().VisibleHoles[i].Position;
                    Vector3 auxVector3b = xnaControl.getMain().VisibleHoles[i].Position +
                                          new Vector3(
                                              0f,
                                              -xnaControl.getMain().VisibleHoles[i].Diameter / 2f *
                                              (float)xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter,
                                              0f);

                    auxVector3 = xnaControl.getProjectedPointFromRealToScreen(auxVector3);

                    string text = "";
                    Vector2 size;

                    // A label is drawn only when the hole's projected Z is below 1 and ShowNumber
                    // is on; otherwise the text stays empty and nothing is drawn for that hole.
                    if (auxVector3.Z < 1 && xnaControl.getMain().getConfiguration().ShowNumber)
                    {
                        // The second label is appended after a slash only when it is non-empty.
                        // For example, VisibleLabel "12" with VisibleLabel2 "B" gives "12/B",
                        // while an empty VisibleLabel2 gives just "12".
                        text = xnaControl.getMain().VisibleHoles[i].VisibleLabel +
                               (xnaControl.getMain().VisibleHoles[i].VisibleLabel2 == ""
                                   ? ""
                                   : "/" + xnaControl.getMain().VisibleHoles[i].VisibleLabel2);
                        // The scale factor is 1 + (BoreholeSizeText - 20) / 20, so a size of 20
                        // keeps the font's own size, 30 gives 1.5 and 10 gives 0.5. The measured
                        // size uses the same factor that DrawString receives, so the centring
                        // below matches the drawn text.
                        size = xnaControl.font.MeasureString(text) *
                               (float)(1f + ((xnaControl.getMain().getConfiguration().BoreholeSizeText - 20.0) /
                                             20.0));
                        // The text is centred horizontally on the hole, at X minus half the scaled
                        // width. It is placed one scaled text height plus one pixel below the
                        // projected centre. For example, a 40 by 16 pixel label for a hole at
                        // (200, 100) starts at (180, 117).
                        DrawString(xnaControl, new Vector2(auxVector3.X - size.X / 2f, auxVector3.Y + size.Y + 1),
                            text,
                            xnaControl.getMain().getConfiguration().CumulativeDelayColor,
                            xnaControl.font,
                            new Vector2((float)(1 + ((xnaControl.getMain().getConfiguration().BoreholeSizeText - 20.0) /
                                                     20.0)),
                                (float)(1 + ((xnaControl.getMain().getConfiguration().BoreholeSizeText - 20.0) /
                                             20.0))), false, 0f);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws each isoline's value text at the screen projection of its stored position, rotated
        /// to follow the direction towards positionAngle. It runs only when the terrain has
        /// boreholes, ShowIsolines and ShowIsolinesText are both on, and the status is neither
        /// AddElectronicByTool nor CenterLift.
        /// </summary>
        public void DrawIsolinesText(XNAControl xnaControl)
        {
            try
            {
                // The negated OR is the opposite of the early-return test in DrawIsolines, with
                // ShowIsolinesText and CenterLift added.
                if (!(xnaControl.getMain().getTerrain().BoreholesList.Count == 0 ||
                      !xnaControl.getMain().getConfiguration().ShowIsolines ||
                      !xnaControl.getMain().getConfiguration().ShowIsolinesText || xnaControl.getMain()
                          .getConfiguration().getStatus() ==
                      Class.General_Class.Configuration.StatusTerrain.AddElectronicByTool ||
                      xnaControl.getMain().getConfiguration().getStatus() ==
                      Class.General_Class.Configuration.StatusTerrain.CenterLift))
                {
                    // Each isoline carries its own list of text entries, so an isoline with an
                    // empty TextAndAngle list draws no text.
                    for (int i = 0; i < xnaControl.getMain().getTerrain().Isolines.Count; i++)
                    {
                        for (int j = 0; j < xnaControl.getMain().getTerrain().Isolines[i].TextAndAngle.Count; j++)
                        {
                            Vector3 auxVector3 =
                                xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain()
                                    .Isolines[i].TextAndAngle[j].position);
                            Vector3 auxVector3b =
                                xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain()
                                    .Isolines[i].TextAndAngle[j].positionAngle);

                            // Both the anchor and the direction point must have a projected Z
                            // below 1; otherwise no angle is computed and the entry is skipped.
                            if (auxVector3.Z < 1 && auxVector3b.Z < 1)
                            {
                                // The screen-space differences are rounded to five decimals before
                                // Atan2. A difference as small as 0.000001 therefore becomes 0, so
                                // a nearly horizontal pair yields exactly 0 or π instead of a tiny
                                // tilt.
                                float angle = (float)System.Math.Atan2(
                                    System.Math.Round(
                                        Convert.ToDouble(auxVector3.Y) - Convert.ToDouble(auxVector3b.Y),
                                        5),
                                    System.Math.Round(
                                        Convert.ToDouble(auxVector3.X) - Convert.ToDouble(auxVector3b.X),
                                        5));

                                // Atan2 returns a value in (-π, π]; adding π to negative results
                                // folds the angle into [0, π]. For example, -135 degrees becomes
                                // 45 degrees.
                                if (angle / System.Math.PI * 180.0 < 0.0)
                                {
                                    angle = (float)System.Math.PI + angle;
                                }

                                // After the fold the angle lies in [0, 180] degrees, so this
                                // branch catches (90, 180] and adds π again, giving (270, 360].
                                // Together with the untouched [0, 90] range, the final rotation is
                                // equivalent to -90 to 90 degrees, so the text is never turned
                                // past vertical. For example, 135 degrees becomes 315, the same as
                                // -45.
                                if (angle / System.Math.PI * 180.0 > 90.0 &&
                                    angle / System.Math.PI * 180.0 < 270.0)
                                {
                                    angle = (float)System.Math.PI + angle;
                                }

                                // The rotation is passed in radians, together with a unit scale
                                // and the entry's own colour.
                                DrawString(xnaControl, new Vector2(auxVector3.X, auxVector3.Y),
                                    xnaControl.getMain().getTerrain().Isolines[i].TextAndAngle[j].text,
                                    xnaControl.getMain().getTerrain().Isolines[i].TextAndAngle[j].cor,
                                    xnaControl.fontArial8,
                                    new Vector2(1f, 1f), true, angle);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws every isoline that has a vertex buffer as a line list through the shared effect.
        /// It requires that the terrain has boreholes, ShowIsolines is on and the status is not
        /// AddElectronicByTool.
        /// </summary>
        public void DrawIsolines(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTerrain().BoreholesList.Count == 0 ||
                    !xnaControl.getMain().getConfiguration().ShowIsolines ||
                    xnaControl.getMain().getConfiguration().getStatus() ==
                    Class.General_Class.Configuration.StatusTerrain.AddElectronicByTool)
                {
                    return;
                }

                // A new rasterizer state with culling off is created on each call, so no primitive
                // is dropped because of its winding or the side it is seen from.
                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState;
                // The default depth state keeps depth testing on, so lines behind nearer geometry
                // are hidden. Alpha blending mixes vertex colours that carry alpha with what is
                // already drawn.
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                // The effect object is shared by every geometry method here, so its matrices and
                // flags are set again before each use instead of relying on what an earlier call
                // left behind.
                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1f;
                // Lighting is off and vertex colours are on, so each line takes the colour stored
                // in its vertices.
                xnaControl.effect.LightingEnabled = false;
                xnaControl.effect.VertexColorEnabled = true;

                for (int i = 0; i < xnaControl.getMain().getTerrain().Isolines.Count; i++)
                {
                    // Isolines without a buffer are skipped while the loop goes on to the next
                    // one.
                    if (xnaControl.getMain().getTerrain().Isolines[i].VertexBuffer != null)
                    {
                        // The buffer is bound and drawn once per effect pass, after Apply has set
                        // that pass's state.
                        foreach (EffectPass current in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            current.Apply();
                            xnaControl.getDevice()
                                .SetVertexBuffer(xnaControl.getMain().getTerrain().Isolines[i].VertexBuffer);
                            // A line list uses two vertices per segment, so the primitive count is
                            // VertexCount / 2. A buffer of 10 vertices draws 5 segments, and with
                            // an odd count the integer division leaves the last vertex unused.
                            xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0,
                                xnaControl.getMain().getTerrain().Isolines[i].VertexBuffer.VertexCount / 2);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the relief isoline buffer as a line list when ShowReliefIsoline is on and both the
        /// relief buffer and the detonating-time colour map buffer exist. The colour map buffer is
        /// only checked here, not drawn.
        /// </summary>
        public void DrawIsolinesRelief(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().IsolineGenericToTerrain.VertexBufferRelief == null ||
                    xnaControl.getMain().getTerrain().MapColorsDetonatingTime.vertexBuffer == null ||
                    !xnaControl.getMain().getConfiguration().ShowReliefIsoline)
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
                xnaControl.effect.Alpha = 1f;
                xnaControl.effect.LightingEnabled = false;
                xnaControl.effect.VertexColorEnabled = true;
                foreach (EffectPass current in xnaControl.effect.CurrentTechnique.Passes)
                {
                    current.Apply();
                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().IsolineGenericToTerrain
                        .VertexBufferRelief);
                    // The primitive count follows the same two-vertices-per-segment rule as
                    // DrawIsolines.
                    xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0,
                        xnaControl.getMain().IsolineGenericToTerrain.VertexBufferRelief.VertexCount / 2);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws VertexBufferReliefIsoline as a line list when ShowVelocityByIsoline is on. It uses
        /// the same buffer checks, render states and effect setup as DrawIsolinesRelief.
        /// </summary>
        public void DrawIsolinesReliefByIsoline(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().IsolineGenericToTerrain.VertexBufferRelief == null ||
                    xnaControl.getMain().getTerrain().MapColorsDetonatingTime.vertexBuffer == null ||
                    !xnaControl.getMain().getConfiguration().ShowVelocityByIsoline)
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
                xnaControl.effect.Alpha = 1f;
                xnaControl.effect.LightingEnabled = false;
                xnaControl.effect.VertexColorEnabled = true;
                foreach (EffectPass current in xnaControl.effect.CurrentTechnique.Passes)
                {
                    current.Apply();
                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().IsolineGenericToTerrain
                        .VertexBufferReliefIsoline);
                    xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0,
                        xnaControl.getMain().IsolineGenericToTerrain.VertexBufferReliefIsoline.VertexCount / 2);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws a short arrow at each qualifying borehole, pointing from its screen position
        /// towards the projection of its IsolineDirection, in the borehole's IsolineColor. It uses
        /// the same visibility guard as DrawIsolinesText without the text flag, and also requires
        /// ShowIsolineArrow.
        /// </summary>
        public void DrawIsolinesArrows(XNAControl xnaControl)
        {
            try
            {
                if (!(xnaControl.getMain().getTerrain().BoreholesList.Count == 0 ||
                      !xnaControl.getMain().getConfiguration().ShowIsolines || xnaControl.getMain().getConfiguration()
                          .getStatus() ==
                      Class.General_Class.Configuration.StatusTerrain.AddElectronicByTool ||
                      xnaControl.getMain().getConfiguration().getStatus() ==
                      Class.General_Class.Configuration.StatusTerrain.CenterLift))
                {
                    if (xnaControl.getMain().getConfiguration().ShowIsolineArrow)
                    {
                        for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                        {
                            Borehole borehole = xnaControl.getMain().getTerrain().BoreholesList[i];
                            // A borehole qualifies only when DetonatingTime is above -1 and it is
                            // not of the Ghost type. Its IsolineDirection must also differ from
                            // the borehole's own X and Y at Z 0 and be longer than 0.0001.
                            if (borehole.DetonatingTime > -1.0 && Vector3.Distance(
                                    new Vector3(borehole.Position.X, borehole.Position.Y, 0f),
                                    borehole.IsolineDirection) > 0f &&
                                borehole.Type != Borehole.typeOfBorehole.Ghost &&
                                borehole.IsolineDirection.Length() > 0.0001)
                            {
                                Vector3 position = borehole.Position;
                                Vector3 isolineDirection = borehole.IsolineDirection;

                                // Both points are projected first, so the arrow's length and head
                                // are measured in pixels and stay the same size at any zoom.
                                position = xnaControl.getProjectedPointFromRealToScreen(position);
                                isolineDirection =
                                    xnaControl.getProjectedPointFromRealToScreen(isolineDirection);

                                // Normalize works on the full 3D screen difference, Z included, so
                                // the X and Y part of the unit vector can be shorter than 1 when
                                // the two projected depths differ.
                                Vector3 auxVector3 = isolineDirection - position;
                                auxVector3.Normalize();

                                // The arrow tip is placed 30 units along that unit vector from the
                                // borehole. For example, a borehole at (100, 100) aiming straight
                                // right gets its tip at (130, 100).
                                isolineDirection = position + auxVector3 * 30f;

                                // auxVector3b is what the helper returns for the unit vector,
                                // Vector3.Zero and 90. It serves as the sideways offset for the
                                // arrowhead's base corners.
                                Vector3 auxVector3b =
                                    Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(
                                        auxVector3,
                                        Vector3.Zero,
                                        90f);

                                // Both base corners sit 7 units back from the tip and 4 units of
                                // auxVector3b to either side, so the head's base spans 8 units of
                                // that offset.
                                Vector3 incrementPoint = isolineDirection - auxVector3 * 7f +
                                                         auxVector3b * 4f;
                                Vector3 incrementPoint2 = isolineDirection - auxVector3 * 7f -
                                                          auxVector3b * 4f;
                                // Drawing needs both projected Z values below 1 and a shaft longer
                                // than 2 pixels on screen. This drops arrows whose unit vector is
                                // mostly depth, which would shrink to a dot.
                                if (position.Z < 1f && isolineDirection.Z < 1f && Vector2.Distance(
                                        new Vector2(position.X, position.Y),
                                        new Vector2(isolineDirection.X, isolineDirection.Y)) > 2f)
                                {
                                    DrawLines(new Vector2(position.X, position.Y),
                                        new Vector2(isolineDirection.X, isolineDirection.Y),
                                        borehole.IsolineColor, 1, xnaControl);
                                    // The tip is pushed 3 more units forward after the shaft is
                                    // drawn, so the filled head reaches past the line's end. In
                                    // the rightward example the shaft ends at 130, the corners sit
                                    // at 123 and the head's tip at 133.
                                    isolineDirection += auxVector3 * 3f;
                                    FillTriangle(new Vector2(isolineDirection.X, isolineDirection.Y),
                                        new Vector2(incrementPoint.X, incrementPoint.Y),
                                        new Vector2(incrementPoint2.X, incrementPoint2.Y),
                                        borehole.IsolineColor, xnaControl);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws every terrain isoline that has a vertex buffer as a line list. It returns early
        /// only when ShowIsolinesTerrain is off and the first view selection is not Isolines, so
        /// either one of those is enough to draw.
        /// </summary>
        public void DrawIsolinesTerrain(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowIsolinesTerrain &&
                    xnaControl.getMain().getConfiguration().ViewsSelection1 !=
                    Class.General_Class.Configuration.ViewsSelection.Isolines)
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
                xnaControl.effect.Alpha = 1f;
                xnaControl.effect.LightingEnabled = false;
                xnaControl.effect.VertexColorEnabled = true;

                // The loop uses the same per-pass bind and VertexCount / 2 draw as DrawIsolines,
                // over IsolinesTerrain instead of Isolines.
                for (int i = 0; i < xnaControl.getMain().getTerrain().IsolinesTerrain.Count; i++)
                {
                    if (xnaControl.getMain().getTerrain().IsolinesTerrain[i].VertexBuffer != null)
                    {
                        foreach (EffectPass current in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            current.Apply();
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain()
                                .IsolinesTerrain[i].VertexBuffer);
                            xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0,
                                xnaControl.getMain().getTerrain().IsolinesTerrain[i].VertexBuffer.VertexCount /
                                2);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the bench-bottom surface as an indexed triangle list, solid or as wireframe
        /// depending on BenchSolidTriangulation.
        /// </summary>
        public void DrawBenchBottom(XNAControl xnaControl)
        {
            try
            {
                // The three guards return in order when there is no bench bottom, when it has no
                // index buffer, or when it is hidden.
                if (xnaControl.getMain().getBenchBottom() == null)
                {
                    return;
                }

                if (xnaControl.getMain().getBenchBottom().IndexBuffer == null)
                {
                    return;
                }

                if (!xnaControl.getMain().getBenchBottom().getVisible())
                {
                    return;
                }

                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                // Wireframe is used whenever BenchSolidTriangulation is off; otherwise the new
                // state keeps its solid fill default.
                if (
                    !xnaControl.getMain().getConfiguration()
                        .BenchSolidTriangulation
                )
                {
                    rasterizerState.FillMode = FillMode.WireFrame;
                }

                xnaControl.getDevice().RasterizerState = rasterizerState;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1f;
                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.LightingEnabled = false;

                foreach (EffectPass current in xnaControl.effect.CurrentTechnique.Passes)
                {
                    current.Apply();
                    // Indices and the vertex buffer are bound inside the pass loop, ahead of the
                    // indexed draw that needs both.
                    xnaControl.getDevice().Indices = xnaControl.getMain().getBenchBottom().IndexBuffer;
                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getBenchBottom().VertexBuffer);
                    // Three indices make one triangle, so IndexCount / 3 triangles are drawn; 600
                    // indices give 200. The vertex range covers the whole vertex buffer from
                    // vertex 0.
                    xnaControl.getDevice().DrawIndexedPrimitives(
                        PrimitiveType.TriangleList, 0,
                        0, xnaControl.getMain().getBenchBottom().VertexBuffer.VertexCount, 0,
                        xnaControl.getMain().getBenchBottom().IndexBuffer.IndexCount / 3);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the ExpandTerrain1 mesh as a solid, unculled indexed triangle list, only while the
        /// terrain status is ExpandTerrain.
        /// </summary>
        public void DrawExtendTerrain(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() !=
                    Class.General_Class.Configuration.StatusTerrain.ExpandTerrain)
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
                xnaControl.effect.Alpha = 1f;
                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.LightingEnabled = false;

                foreach (EffectPass current in xnaControl.effect.CurrentTechnique.Passes)
                {
                    current.Apply();
                    xnaControl.getDevice().Indices = xnaControl.getMain().ExpandTerrain1.IndexBuffer;
                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().ExpandTerrain1.VertexBuffer);
                    // As in DrawBenchBottom, the triangle count is IndexCount / 3 over the full
                    // vertex range.
                    xnaControl.getDevice().DrawIndexedPrimitives(
                        PrimitiveType.TriangleList, 0,
                        0, xnaControl.getMain().ExpandTerrain1.VertexBuffer.VertexCount, 0,
                        xnaControl.getMain().ExpandTerrain1.IndexBuffer.IndexCount / 3);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws proximity rings and the drag preview for moving boreholes. With ShowProximityRing
        /// on, it draws rings around every borehole, and only in the 2D view. Otherwise, while the
        /// status is MoveBorehole or MoveBoreholeFixedToe, it draws a dashed line to the cursor, a
        /// blue circle sprite sized to each moved borehole, and rings around the preview positions.
        /// </summary>
        public void DrawLineToMoveBorehole(XNAControl xnaControl)
        {
            try
            {
                // Nothing is drawn unless DrawTextureBoreholesToMove or ShowProximityRing is set.
                if (!(xnaControl.getMain().getTerrain().DrawTextureBoreholesToMove ||
                      xnaControl.getMain().getConfiguration().ShowProximityRing))
                {
                    return;
                }

                // When ShowProximityRing is on, the else branch is never reached, so the move
                // preview is not drawn in that case.
                if (xnaControl.getMain().getConfiguration().ShowProximityRing)
                {
                    if (xnaControl.getMain().getConfiguration().getVisiond2D3D() ==
                        Class.General_Class.Configuration.Vision2D3D.Vision2D)
                    {
                        for (int i = 0; i < xnaControl.getMain().getTerrain()
                                 .BoreholesList
                                 .Count; i++)
                        {
                            Microsoft.Xna.Framework.Vector3 auxVector3 = xnaControl.getMain().getTerrain()
                                .BoreholesList[i]
                                .Position;
                            // Rings are centred on the projected screen position. The world
                            // position is passed separately so drawCircleScreen can work out the
                            // pixel scale at that spot.
                            auxVector3 = xnaControl.getProjectedPointFromRealToScreen(auxVector3);

                            // Each ring is drawn only when its use flag is set, with its own
                            // radius r1, r2 or r3 in world units and a 10 degree step.
                            if (xnaControl.getMain().ProximityRings.use1)
                            {
                                drawCircleScreen(xnaControl,
                                    xnaControl.getMain().getTerrain().BoreholesList[i]
                                        .Position,
                                    xnaControl.getMain().ProximityRings.r1,
                                    new Vector2(auxVector3.X, auxVector3.Y),
                                    10);
                            }

                            if (xnaControl.getMain().ProximityRings.use2)
                            {
                                drawCircleScreen(xnaControl,
                                    xnaControl.getMain().getTerrain().BoreholesList[i]
                                        .Position,
                                    xnaControl.getMain().ProximityRings.r2,
                                    new Vector2(auxVector3.X, auxVector3.Y),
                                    10);
                            }

                            if (xnaControl.getMain().ProximityRings.use3)
                            {
                                drawCircleScreen(xnaControl,
                                    xnaControl.getMain().getTerrain().BoreholesList[i]
                                        .Position,
                                    xnaControl.getMain().ProximityRings.r3,
                                    new Vector2(auxVector3.X, auxVector3.Y),
                                    10);
                            }
                        }
                    }
                }
                else
                {
                    // DrawTextureBoreholesToMove is known to be set in this branch, because the
                    // opening guard only lets the method through with ShowProximityRing off when
                    // that flag is set.
                    Class.General_Class.Configuration.StatusTerrain status =
                        xnaControl.getMain().getConfiguration().getStatus();
                    if (status == Class.General_Class.Configuration.StatusTerrain.MoveBorehole ||
                        status == Class.General_Class.Configuration.StatusTerrain.MoveBoreholeFixedToe)
                    {
                        // oldMousePosition stays zero when BoreholeToMove is negative, so the
                        // group below is then drawn at its current positions.
                        Vector2 oldMousePosition = new Vector2();
                        // BoreholeToMove is an index into BoreholesList. A negative value skips
                        // the dashed line, the cursor sprite and the drag offset.
                        if (xnaControl.getMain().getTerrain().BoreholeToMove >= 0)
                        {
                            Borehole borehole = xnaControl.getMain().getTerrain()
                                .BoreholesList[xnaControl.getMain().getTerrain().BoreholeToMove];
                            Vector3 auxVector3 = xnaControl.getProjectedPointFromRealToScreen(borehole.Position);
                            xnaControl.DrawMethods1.DrawDashedLine(new Vector2(auxVector3.X, auxVector3.Y),
                                new Vector2(xnaControl.MouseEvents.MouseActualPosition.X,
                                    xnaControl.MouseEvents.MouseActualPosition.Y), Color.Blue, 1, xnaControl);
                            // The offset is the cursor minus the selected borehole's screen
                            // position. For example, a borehole at (200, 150) with the cursor at
                            // (230, 140) gives (30, -10). The loop below adds this offset to every
                            // borehole in BoreholeListToMove, so the group follows the cursor.
                            oldMousePosition =
                                new Vector2(xnaControl.MouseEvents.MouseActualPosition.X,
                                    xnaControl.MouseEvents.MouseActualPosition.Y) -
                                new Vector2(auxVector3.X, auxVector3.Y);
                            // The sprite radius is the screen distance from the centre to a point
                            // half the zoomed diameter away along world X. For example, a diameter
                            // of 0.2 with ZoomBoreholeDiameter 10 offsets by 1 world unit; if that
                            // projects 15 pixels away, the sprite is drawn 30 pixels wide.
                            Vector3 position = xnaControl.getProjectedPointFromRealToScreen(
                                borehole.Position + new Vector3(borehole.Diameter / 2f *
                                    (float)xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter,
                                    0f, 0f));
                            float radius = Vector2.Distance(new Vector2(auxVector3.X, auxVector3.Y),
                                new Vector2(position.X, position.Y));

                            // Each sprite gets its own Begin and End pair, so it is submitted
                            // before the line and ring drawing that follows.
                            xnaControl.getSpriteBatch().Begin();
                            // The cursor shows a cross while either Control key is held and the
                            // default arrow otherwise. It is set again on every call that draws
                            // the preview.
                            if (xnaControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl) ||
                                xnaControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl))
                            {
                                xnaControl.Cursor = Cursors.Cross;
                            }
                            else
                            {
                                xnaControl.Cursor = Cursors.Default;
                            }

                            // The sprite is scaled to a diameter of 2 * radius pixels and offset by
                            // the radius, so its centre lands on the cursor.
                            xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle,
                                new Vector2(xnaControl.MouseEvents.MouseActualPosition.X - radius,
                                    xnaControl.MouseEvents.MouseActualPosition.Y - radius),
                                null, Color.White, 0f, new Vector2(), new Vector2(2f * radius /
                                                                                  xnaControl.blueCircle.Width, 2f *
                                    radius / xnaControl.blueCircle.Height), SpriteEffects.None, 0f);
                            xnaControl.getSpriteBatch().End();

                            // In the 2D view the selected borehole's rings are centred on the
                            // cursor, with its world position used only for the pixel scale.
                            if (xnaControl.getMain().getConfiguration().getVisiond2D3D() ==
                                Class.General_Class.Configuration.Vision2D3D.Vision2D)
                            {
                                if (xnaControl.getMain().ProximityRings.use1)
                                {
                                    drawCircleScreen(xnaControl, borehole.Position,
                                        xnaControl.getMain().ProximityRings.r1,
                                        new Vector2(xnaControl.MouseEvents.MouseActualPosition.X,
                                            xnaControl.MouseEvents.MouseActualPosition.Y), 10);
                                }

                                if (xnaControl.getMain().ProximityRings.use2)
                                {
                                    drawCircleScreen(xnaControl, borehole.Position,
                                        xnaControl.getMain().ProximityRings.r2,
                                        new Vector2(xnaControl.MouseEvents.MouseActualPosition.X,
                                            xnaControl.MouseEvents.MouseActualPosition.Y), 10);
                                }

                                if (xnaControl.getMain().ProximityRings.use3)
                                {
                                    drawCircleScreen(xnaControl, borehole.Position,
                                        xnaControl.getMain().ProximityRings.r3,
                                        new Vector2(xnaControl.MouseEvents.MouseActualPosition.X,
                                            xnaControl.MouseEvents.MouseActualPosition.Y), 10);
                                }
                            }
                        }

                        // Every borehole in BoreholeListToMove is drawn at its current screen
                        // position shifted by the drag offset, with the same sprite sizing and
                        // rings as the selected one.
                        for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholeListToMove.Count; i++)
                        {
                            Borehole borehole = xnaControl.getMain().getTerrain().BoreholeListToMove[i];
                            Vector3 auxVector3 =
                                xnaControl.getProjectedPointFromRealToScreen(borehole
                                    .Position);
                            Vector3 position = xnaControl.getProjectedPointFromRealToScreen(
                                borehole.Position + new Vector3(borehole.Diameter / 2f *
                                    (float)xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter,
                                    0f, 0f));
                            float radius = Vector2.Distance(new Vector2(auxVector3.X, auxVector3.Y),
                                new Vector2(position.X, position.Y));

                            xnaControl.getSpriteBatch().Begin();
                            if (xnaControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl) ||
                                xnaControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl))
                            {
                                xnaControl.Cursor = Cursors.Cross;
                            }
                            else
                            {
                                xnaControl.Cursor = Cursors.Default;
                            }

                            // The selected borehole's sprite is placed at the cursor. These
                            // sprites are placed at their own projection plus oldMousePosition,
                            // which keeps their spacing relative to the selected one.
                            xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle,
                                new Vector2(auxVector3.X - radius, auxVector3.Y - radius) + oldMousePosition,
                                null, Color.White, 0f, new Vector2(), new Vector2(2f * radius /
                                                                                  xnaControl.blueCircle.Width,
                                    2f * radius / xnaControl.blueCircle.Height), SpriteEffects.None, 0f);
                            xnaControl.getSpriteBatch().End();

                            if (xnaControl.getMain().getConfiguration().getVisiond2D3D() ==
                                Class.General_Class.Configuration.Vision2D3D.Vision2D)
                            {
                                if (xnaControl.getMain().ProximityRings.use1)
                                {
                                    drawCircleScreen(xnaControl,
                                        xnaControl.getMain().getTerrain().BoreholeListToMove[i]
                                            .Position,
                                        xnaControl.getMain().ProximityRings.r1,
                                        new Vector2(auxVector3.X, auxVector3.Y) + oldMousePosition, 10);
                                }

                                if (xnaControl.getMain().ProximityRings.use2)
                                {
                                    drawCircleScreen(xnaControl,
                                        xnaControl.getMain().getTerrain().BoreholeListToMove[i]
                                            .Position,
                                        xnaControl.getMain().ProximityRings.r2,
                                        new Vector2(auxVector3.X, auxVector3.Y) + oldMousePosition, 10);
                                }

                                if (xnaControl.getMain().ProximityRings.use3)
                                {
                                    drawCircleScreen(xnaControl,
                                        xnaControl.getMain().getTerrain().BoreholeListToMove[i]
                                            .Position,
                                        xnaControl.getMain().ProximityRings.r3,
                                        new Vector2(auxVector3.X, auxVector3.Y) + oldMousePosition, 10);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws a black circle of radio world units around the screen point position, as short
        /// line segments. The radius is scaled by how many pixels one world unit along X covers at
        /// positionReference.
        /// </summary>
        public void drawCircleScreen(XNAControl xnaControl, Vector3 positionReference, double radio,
            Vector2 position,
            int step)
        {
            try
            {
                {
                    Microsoft.Xna.Framework.Vector3 position3 = positionReference;
                    // The reference point and a point one world unit further along X are both
                    // projected, and their screen distance gives pixels per world unit at that
                    // spot.
                    Microsoft.Xna.Framework.Vector3 position2 = positionReference + new Vector3(1f, 0f, 0f);
                    position3 = xnaControl.getProjectedPointFromRealToScreen(position3);

                    position2 = xnaControl.getProjectedPointFromRealToScreen(position2);
                    // For example, if the two points project 12 pixels apart, a radio of 5 becomes
                    // a 60 pixel radius.
                    float radio2 = Vector2.Distance(new Vector2(position3.X, position3.Y),
                        new Vector2(position2.X, position2.Y));
                    // step is in degrees. A step of 10 gives 36 segments, with i running from 0 to
                    // 350 and the last segment ending at 360, which closes the circle. When step
                    // does not divide 360, the last segment ends past 360 and overlaps the first,
                    // so the circle still closes.
                    for (int i = 0; i < 360; i += step)
                    {
                        // Both ends of each segment are computed straight from the angle, so
                        // neighbouring segments share endpoints up to float rounding.
                        Vector2 initPoint =
                            position + new Vector2(
                                (float)System.Math.Cos(i / 180.0 * System.Math.PI),
                                (float)System.Math.Sin(i / 180.0 * System.Math.PI)) * (float)radio *
                            radio2;
                        Vector2 endPoint = position + new Vector2(
                                               (float)System.Math.Cos((i + step) / 180.0 *
                                                   System.Math.PI),
                                               (float)System.Math.Sin((i + step) / 180.0 *
                                                   System.Math.PI)) *
                                           (float)radio * radio2;

                        DrawLines(initPoint, endPoint, Color.Black, 1, xnaControl);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
