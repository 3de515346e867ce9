/*
 * Draws the path, azimuth and editing overlays of the terrain view, plus some 3D meshes for
 * selection and cloud editing. The screen-space methods turn world positions into screen points
 * with getProjectedPointFromRealToScreen and draw only points whose projected Z is below 1. They
 * draw with DrawLines and DrawString. Most methods first check the configuration status and return
 * early. The 3D methods set rasterizer, depth and blend state and configure the shared effect, and
 * that state stays on the device for later draws. Each method's body runs in a try whose catch
 * discards the exception, so a failure just ends that method's drawing.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.XNAControl;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// Draws only while the status is EditPath or ShowPath is on. It draws in this order:
        /// connection arrows, then one label per path with hole order numbers, then the preview
        /// line to the mouse, and last the ghost arrows, so later items overlay earlier ones.
        /// </summary>
        public void DrawPaths(XNAControl xnaControl)
        {
            try
            {
                // Both conditions must fail for an early return, so outside edit mode paths appear
                // only when ShowPath is set.
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.EditPath &&
                    !xnaControl.getMain().getConfiguration().ShowPath)
                {
                    return;
                }

                // Each connection becomes an arrow from b1 to b2 in the connection's own color,
                // with the head at b2.
                for (int i = 0; i < xnaControl.getMain().EditPath.Connections.Count; i++)
                {
                    connectionPath connection = xnaControl.getMain().EditPath.Connections[i];
                    Vector3 v1 = connection.b1.Position;
                    Vector3 v2 = connection.b2.Position;
                    DrawArrowShape(xnaControl, connection.color, v1, v2);
                }

                if (xnaControl.getMain().EditPath.Connections.Count > 0)
                {
                    // Connections are grouped by PathLabel with plain string equality, giving one
                    // label and one set of order numbers per distinct label.
                    List<string> paths = xnaControl.getMain().EditPath.Connections.Select(x => x.PathLabel).Distinct().ToList();
                    for (int i = 0; i < paths.Count; i++)
                    {
                        List<connectionPath> connectionsOfOnePath = xnaControl.getMain().EditPath.Connections.Where(x => x.PathLabel == paths[i]).ToList();

                        // Only the b1 end of each connection is projected and tested. If no b1 of
                        // a path is visible, its label and numbers are skipped, even when some b2
                        // ends are visible.
                        var onepathConnectionVector3 = connectionsOfOnePath.Select(x => new { x, position = xnaControl.getProjectedPointFromRealToScreen(x.b1.Position) }).ToList();
                        onepathConnectionVector3 = onepathConnectionVector3.Where(x => x.position.Z < 1).ToList();
                        if (onepathConnectionVector3.Count > 0)
                        {
                            // The label is anchored at the visible start point with the smallest
                            // screen X, the leftmost one.
                            Vector3 v = onepathConnectionVector3.OrderBy(x => x.position.X).First().position;

                            Vector2 sizeText = xnaControl.fontArial8.MeasureString(connectionsOfOnePath.First().PathLabel);
                            // The band is twice the larger text dimension. For text measuring
                            // 40x12 it is 80 px long, centered on v.X and 10 px above the point.
                            // With thickness 28 it forms a colored backing strip for the label.
                            float lineSize = Math.Max(sizeText.X, sizeText.Y) * 2;
                            DrawLines(new Vector2(v.X - lineSize / 2, v.Y - 10), new Vector2(v.X + lineSize / 2, v.Y - 10), connectionsOfOnePath.First().color, 28, xnaControl);
                            // The label is drawn twice at one position: black at scale 0.8, then
                            // white at 0.7 over it, so the white text gets a dark edge.
                            DrawString(xnaControl, new Vector2(v.X - sizeText.X / 1, v.Y - (sizeText.Y) * 2.6f), connectionsOfOnePath.First().PathLabel, Color.Black, xnaControl.font, new Vector2(0.8f, 0.8f), false, 0);
                            DrawString(xnaControl, new Vector2(v.X - sizeText.X / 1, v.Y - (sizeText.Y) * 2.6f), connectionsOfOnePath.First().PathLabel, Color.White, xnaControl.font, new Vector2(0.7f, 0.7f), false, 0);

                            // Hole list is the b1 of every visible connection plus the b2 of the
                            // last visible connection in list order. Distinct drops holes shared
                            // by consecutive connections, and the result is sorted by OrderPath.
                            var holesOfOnePath = onepathConnectionVector3.Select(x => x.x.b1).ToList();
                            holesOfOnePath.Add(onepathConnectionVector3.Last().x.b2);
                            holesOfOnePath = holesOfOnePath.Distinct().OrderBy(x => x.OrderPath).ToList();

                            for (int j = 0; j < holesOfOnePath.Count; j++)
                            {
                                Vector3 posText = holesOfOnePath[j].Position;
                                posText = xnaControl.getProjectedPointFromRealToScreen(posText);
                                // Each hole's PathOrderString is drawn 10 px to the right of its
                                // projected point, and only when that point is visible.
                                if (posText.Z < 1)
                                {
                                    DrawString(xnaControl, new Vector2(posText.X + 10, posText.Y), holesOfOnePath[j].PathOrderString, Color.White, xnaControl.font, new Vector2(0.7f, 0.7f), false, 0);
                                }
                            }


                        }
                    }

                }

                // With exactly one hole picked, a 1 px gray line from that hole to the current
                // mouse position previews the next connection.
                if (xnaControl.getMain().EditPath.Holes.Count == 1)
                {
                    Vector3 v1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().EditPath.Holes.First().Position);
                    DrawLines(new Vector2(v1.X, v1.Y), new Vector2(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y),
                        Color.Gray, 1, xnaControl);

                }

                // Ghost connections always use DarkGray whatever their own color. They are drawn
                // last so they sit on top of the real arrows.
                for (int i = 0; i < xnaControl.getMain().EditPath.GhostConnections.Count; i++)
                {
                    connectionPath connection = xnaControl.getMain().EditPath.GhostConnections[i];
                    Vector3 v1 = connection.b1.Position;
                    Vector3 v2 = connection.b2.Position;
                    DrawArrowShape(xnaControl, Color.DarkGray, v1, v2);
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Projects both ends and draws nothing unless both have Z below 1. The shaft and both head
        /// strokes are 2 px wide, and the head is at v2.
        /// </summary>
        public void DrawArrowShape(XNAControl xnaControl, Color color, Vector3 v1, Vector3 v2)
        {
            try
            {
                v1 = xnaControl.getProjectedPointFromRealToScreen(v1);
                v2 = xnaControl.getProjectedPointFromRealToScreen(v2);

                if (v1.Z < 1 && v2.Z < 1)
                {
                    DrawLines(new Vector2(v1.X, v1.Y), new Vector2(v2.X, v2.Y), color,2, xnaControl);

                    // The head is skipped when both ends land on the same screen spot, since
                    // normalizing a zero vector would not give a usable direction.
                    if (Vector2.Distance(new Vector2(v1.X, v1.Y), new Vector2(v2.X, v2.Y)) > 0.0001f)
                    {
                        // Unit vector from the tip back toward the tail. The base point sits 10
                        // units back along it, and crossing with UnitZ gives a perpendicular in
                        // the screen plane. Example: v1=(0,0), v2=(100,0) gives vectorAB=(-1,0,0),
                        // base (90,0) and cross (0,1,0), so the barbs run from (90,5) and (90,-5)
                        // to (100,0).
                        Vector3 vectorAB = v1 - v2;
                        vectorAB.Normalize();
                        Vector3 pointA = v2 + (10f * vectorAB);
                        Vector3 cross = Vector3.Cross(vectorAB, Vector3.UnitZ);
                        cross.Normalize();
                        pointA = pointA + (5f * cross);
                        DrawLines(new Vector2(pointA.X, pointA.Y), new Vector2(v2.X, v2.Y), color, 2, xnaControl);
                        // Subtracting 10 times cross from the +5 point reaches the -5 side,
                        // mirroring the first barb.
                        pointA = pointA - (10f * cross);
                        DrawLines(new Vector2(pointA.X, pointA.Y), new Vector2(v2.X, v2.Y), color, 2, xnaControl);
                    }

                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Same as the overload above, except width applies only to the two head strokes; the shaft
        /// stays 2 px.
        /// </summary>
        public void DrawArrowShape(XNAControl xnaControl, Color color, Vector3 v1, Vector3 v2,int width)
        {
            try
            {
                v1 = xnaControl.getProjectedPointFromRealToScreen(v1);
                v2 = xnaControl.getProjectedPointFromRealToScreen(v2);

                if (v1.Z < 1 && v2.Z < 1)
                {
                    DrawLines(new Vector2(v1.X, v1.Y), new Vector2(v2.X, v2.Y), color, 2, xnaControl);

                    if (Vector2.Distance(new Vector2(v1.X, v1.Y), new Vector2(v2.X, v2.Y)) > 0.0001f)
                    {
                        Vector3 vectorAB = v1 - v2;
                        vectorAB.Normalize();
                        Vector3 pointA = v2 + (10f * vectorAB);
                        Vector3 cross = Vector3.Cross(vectorAB, Vector3.UnitZ);
                        cross.Normalize();
                        pointA = pointA + (5f * cross);
                        DrawLines(new Vector2(pointA.X, pointA.Y), new Vector2(v2.X, v2.Y), color, width, xnaControl);
                        pointA = pointA - (10f * cross);
                        DrawLines(new Vector2(pointA.X, pointA.Y), new Vector2(v2.X, v2.Y), color, width, xnaControl);
                    }

                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Runs only in BoretrackAzimuth status. This check sits outside the try, and everything
        /// after it is inside.
        /// </summary>
        public void DrawBoretrackAzimuth(XNAControl xnaControl)
        {
            if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.BoretrackAzimuth)
            {
                return;
            }

            try
            {
                for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                {
                    // Only boreholes with at least one BoretrackMeasure get an azimuth arrow.
                    if (xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackMeasure.Count > 0)
                    {
                        // A 2.5-unit vector along +Y is rotated in the XY plane by the negated
                        // BoretrackAzimuth. Added to the borehole position, it gives the arrow tip
                        // in world space.
                        Vector3 v = Vector3.UnitY * 2.5f;
                        v = Mathes.RotationXYbyAnyDegrees(v, Vector3.Zero, -(float)xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackAzimuth);
                        Vector3 v1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].Position);
                        Vector3 v2 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].Position + v);
                        if (v1.Z < 1 && v2.Z < 1)
                        {
                            DrawLines(new Vector2(v1.X, v1.Y), new Vector2(v2.X, v2.Y), new Color(178, 58, 0), 2, xnaControl);
                            // The azimuth is shown with one decimal, for example 123.46 becomes
                            // "123.5".
                            string text = String.Format("{0:0.0}", xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackAzimuth);
                            // Measured size is halved to match the 0.5 draw scale used below.
                            var sizeOfText = xnaControl.font.MeasureString(text) * 0.5f;
                            // Arrow direction flattened to screen XY and normalized, so the label
                            // is offset only across the screen, not in depth.
                            Vector3 vectOff = v2 - v1;
                            vectOff = new Vector3(vectOff.X, vectOff.Y, 0);
                            vectOff.Normalize();
                            // The text center is pushed past the tip by half the scaled width.
                            // Subtracting half the size then gives the top-left corner. For an
                            // arrow pointing right with 30x8 scaled text, the text starts at the
                            // tip's X and is vertically centered on it.
                            var textCenter = v2 + (vectOff * sizeOfText.X / 2);
                            DrawString(xnaControl, new Vector2(textCenter.X - sizeOfText.X / 2, textCenter.Y - sizeOfText.Y / 2), text, Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);
                            // Same two-barb head construction as DrawArrowShape, in the fixed
                            // brown color.
                            if (Vector2.Distance(new Vector2(v1.X, v1.Y), new Vector2(v2.X, v2.Y)) > 0.0001f)
                            {
                                Vector3 vectorAB = v1 - v2;
                                vectorAB.Normalize();
                                Vector3 pointA = v2 + (10f * vectorAB);
                                Vector3 cross = Vector3.Cross(vectorAB, Vector3.UnitZ);
                                cross.Normalize();
                                pointA = pointA + (5f * cross);
                                DrawLines(new Vector2(pointA.X, pointA.Y), new Vector2(v2.X, v2.Y), new Color(178, 58, 0), 2, xnaControl);
                                pointA = pointA - (10f * cross);
                                DrawLines(new Vector2(pointA.X, pointA.Y), new Vector2(v2.X, v2.Y), new Color(178, 58, 0), 2, xnaControl);
                            }

                        }

                    }
                }
            }
            catch (Exception e)
            {

            }

        }
        /// <summary>
        /// Draws the sphere mesh of SelectedBoreholeElectronic fully opaque with directional
        /// lighting, and returns at once when nothing is selected.
        /// </summary>
        public void DrawElectronicSelectedBorehole(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().SelectedBoreholeElectronic == null)
                {
                    return;
                }
                // A new state with CullMode.None is made on each call so both faces of every
                // triangle are drawn.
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
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                // Light direction comes from the configuration's sun vector.
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun(); 
                // Lerping white with white always yields white, so the diffuse light is plain
                // white.
                xnaControl.effect.DirectionalLight0.DiffuseColor =
                Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();
                
                // Each pass is applied before buffers are bound and drawn. The triangle count is
                // IndexCount / 3 because the mesh is a triangle list.
                foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                {
                    pass.Apply();
                    xnaControl.getDevice().Indices = xnaControl.getMain().SelectedBoreholeElectronic.sphere.IndexBuffer;
                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().SelectedBoreholeElectronic.sphere.VertexBuffer);
                    xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                        xnaControl.getMain().SelectedBoreholeElectronic.sphere.VertexBuffer.VertexCount, 0, xnaControl.getMain().SelectedBoreholeElectronic.sphere.IndexBuffer.IndexCount / 3);
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Runs only in EditCloud status. It draws CloudEdition.Sphere at alpha 0.2 when present,
        /// then every cloud mesh at alpha 1, with the same render state and lighting as the
        /// selected-borehole sphere.
        /// </summary>
        public void DrawCloudEdition(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.EditCloud)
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
                xnaControl.effect.Alpha = 0.2f;
                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor =
                Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                // The sphere is optional; without it only the cloud meshes are drawn.
                if (xnaControl.getMain().CloudEdition.Sphere != null)
                {
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().Indices = xnaControl.getMain().CloudEdition.Sphere.IndexBuffer;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().CloudEdition.Sphere.VertexBuffer);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                            xnaControl.getMain().CloudEdition.Sphere.VertexBuffer.VertexCount, 0, xnaControl.getMain().CloudEdition.Sphere.IndexBuffer.IndexCount / 3);

                    }
                }  

                // Alpha goes back to 1 for the meshes, and the effect is left at 1 when the method
                // finishes.
                xnaControl.effect.Alpha = 1f;
                // IndexBuffer[i] is paired with VertexBuffer[i], so both lists must line up index
                // by index. VertexBuffer needs at least as many entries as IndexBuffer.
                for (int i = 0; i < xnaControl.getMain().CloudEdition.IndexBuffer.Count; i++)
                {
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().Indices = xnaControl.getMain().CloudEdition.IndexBuffer[i];
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().CloudEdition.VertexBuffer[i]);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, 
                            xnaControl.getMain().CloudEdition.VertexBuffer[i].VertexCount, 0, xnaControl.getMain().CloudEdition.IndexBuffer[i].IndexCount / 3);
                    }
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Draws a marker at the electronic center, only in AddElectronicByCenter status and only
        /// while showCenter is set.
        /// </summary>
        public void DrawElectronicCenter(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.AddElectronicByCenter)
                {
                    return;
                }

                if (!xnaControl.getMain().getTerrain().ElectronicCenter.showCenter)
                {
                    return;
                }

                Vector3 v1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().ElectronicCenter.Center);
                // The marker is skipped when the center's projected Z is not below 1.
                if (v1.Z < 1)
                {
                    // Uses its own Begin/End pair with default sprite settings around this single
                    // draw.
                    xnaControl.getSpriteBatch().Begin();
                    // The texture is drawn at quarter scale, and the offset of Width/8 and
                    // Height/8 is half of that drawn size, which centers it on the point. A 64x64
                    // texture draws at 16x16, shifted 8 px left and up. The divisions are integer
                    // divisions on the texture size.
                    xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(v1.X - xnaControl.blueCircle.Width / 8, v1.Y - xnaControl.blueCircle.Height / 8), null, Color.White, 0f, new Vector2(0, 0), new Vector2(1f / 4, 1f / 4), SpriteEffects.None, 0);
                    xnaControl.getSpriteBatch().End();
                }

            }
            catch (Exception e)
            {

            }
        }



    }
}
