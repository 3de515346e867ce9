/*
 * Draws the row-related overlays on an XNA control. These are lit spheres for selected row lines
 * and line-tool points, purple warning triangles around boreholes, "R" row labels and dashed
 * line-tool polylines. 3D points are projected to the screen and drawn only when their projected Z
 * is below 1. 2D shapes are drawn by stretching and rotating xnaControl.tex through the sprite
 * batch, with a separate Begin/End pair for each shape. The 2D line overload, DrawTriangleWarning
 * and DrawString skip drawing until 250 ms have passed since xnaControl.LastUpdate.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice._3D_System
{
    /* here we will write all the funcions to draw
     * 
     */
    public partial class DrawMethods
    {

        /// <summary>
        /// Draws each visible hole's SelectedLineSphere at half opacity. It does this only in the
        /// RowsOneByOne or RowsByLine status and only while LineControlBox exists. Any exception is
        /// swallowed, so a failure partway through silently leaves the remaining spheres undrawn.
        /// </summary>
        public void drawRowsSpheres(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.RowsOneByOne
                     && xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.RowsByLine)
                {
                    return;
                }
                if (xnaControl.getMain().LineControlBox == null)
                {
                    return;
                }

                // Culling is off so triangles of either winding render. The default depth state
                // keeps depth testing on, and alpha blending is needed for the 0.5 effect alpha to
                // show through.
                RasterizerState rasterizerState = new RasterizerState() { CullMode = CullMode.None };
                xnaControl.getDevice().RasterizerState = rasterizerState;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;
                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();

                xnaControl.effect.Alpha = 0.5f;
                xnaControl.effect.VertexColorEnabled = true;
                // EnableDefaultLighting sets up the default lights first; the next lines then
                // remove the specular highlight and dim the ambient term to 0.3.
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                // Lerp between White and White is White for any amount, so the diffuse colour is
                // (1,1,1).
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();



                for (int i = 0; i < xnaControl.getMain().VisibleHoles.Count; i++)
                {
                    if (xnaControl.getMain().VisibleHoles[i].SelectedLineSphere != null)
                    {
                        // The buffers are bound after each pass is applied. The primitive count is
                        // IndexCount / 3 because a TriangleList uses three indices per triangle,
                        // so 360 indices give 120 triangles.
                        foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().Indices = xnaControl.getMain().VisibleHoles[i].SelectedLineSphere.IndexBuffer;
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().VisibleHoles[i].SelectedLineSphere.VertexBuffer);
                            xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().VisibleHoles[i].SelectedLineSphere.VertexBuffer.VertexCount, 0, xnaControl.getMain().VisibleHoles[i].SelectedLineSphere.IndexBuffer.IndexCount / 3);
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Method to draw a borehole warning
        /// </summary>
        public void drawBoreholeWarning(XNAControl xnaControl, Borehole b, Color mycolor)
        {
            // Builds three corners around b.Position in the XY plane, each pushed outward by half
            // a scaled diameter. With Diameter 2 and scale 1, borda1 goes to (0,2,0) and then
            // (0,3,0). borda2 starts at (-1.732,-1,0), which is length 2, and is pushed to
            // (-2.598,-1.5,0). borda3 mirrors borda2 in X, so every corner ends 3 units from the
            // centre.
            float scale = xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter;
            Vector3 borda1, borda2, borda3;
            Vector3 dir;
            borda1 = b.Position + new Vector3(0, b.Diameter * scale, 0);
            dir = borda1 - b.Position; dir.Normalize(); borda1 = borda1 + dir * b.Diameter / 2 * scale;
            borda2 = b.Position + new Vector3(-b.Diameter / 2 / 0.5774f * scale, -b.Diameter / 2 * scale, 0);
            dir = borda2 - b.Position; dir.Normalize(); borda2 = borda2 + dir * b.Diameter / 2 * scale;
            borda3 = b.Position + new Vector3(b.Diameter / 2 / 0.5774f * scale, -b.Diameter / 2 * scale, 0);
            dir = borda3 - b.Position; dir.Normalize(); borda3 = borda3 + dir * b.Diameter / 2 * scale;
            borda1 = xnaControl.getProjectedPointFromRealToScreen(borda1);
            borda2 = xnaControl.getProjectedPointFromRealToScreen(borda2);
            borda3 = xnaControl.getProjectedPointFromRealToScreen(borda3);

            // The triangle is drawn only when all three projected corners have Z below 1; if any
            // fails, no edges are drawn.
            if (borda1.Z < 1 && borda2.Z < 1 && borda3.Z < 1)
            {

                // These go through the throttled Vector2 DrawLines, so the edges are skipped
                // within 250 ms of LastUpdate.
                DrawLines(new Vector2(borda1.X, borda1.Y), new Vector2(borda2.X, borda2.Y), mycolor, 2, xnaControl);
                DrawLines(new Vector2(borda1.X, borda1.Y), new Vector2(borda3.X, borda3.Y), mycolor, 2, xnaControl);
                DrawLines(new Vector2(borda2.X, borda2.Y), new Vector2(borda3.X, borda3.Y), mycolor, 2, xnaControl);
            }

        }

        /// <summary>
        /// Method to draw a warning triangle around one position
        /// </summary>
        public void DrawTriangleWarning(XNAControl xnaControl, Vector3 position, Color mycolor, float diameter)
        {
            // Uses the same corner geometry as drawBoreholeWarning but without the zoom scale and
            // without projection. The X and Y of position and diameter are used directly as screen
            // coordinates.
            if ((DateTime.Now - xnaControl.LastUpdate).TotalMilliseconds < 250)
            {
                return;
            }

            Vector3 borda1, borda2, borda3;
            Vector3 dir;
            borda1 = position + new Vector3(0, diameter, 0);
            dir = borda1 - position; dir.Normalize(); borda1 = borda1 + dir * diameter / 2;
            borda2 = position + new Vector3(-diameter / 2 / 0.5774f, -diameter / 2, 0);
            dir = borda2 - position; dir.Normalize(); borda2 = borda2 + dir * diameter / 2;
            borda3 = position + new Vector3(diameter / 2 / 0.5774f, -diameter / 2, 0);
            dir = borda3 - position; dir.Normalize(); borda3 = borda3 + dir * diameter / 2;

            DrawLines(new Vector2(borda1.X, borda1.Y), new Vector2(borda2.X, borda2.Y), mycolor, 2, xnaControl);
            DrawLines(new Vector2(borda1.X, borda1.Y), new Vector2(borda3.X, borda3.Y), mycolor, 2, xnaControl);
            DrawLines(new Vector2(borda2.X, borda2.Y), new Vector2(borda3.X, borda3.Y), mycolor, 2, xnaControl);
        }

        /// <summary>
        /// Marks every visible borehole whose LineNumber is below 1 and whose Angle is at most 50
        /// with a purple triangle. This runs only while ShowRowWarning is set.
        /// </summary>
        public void drawRowsWarning(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowRowWarning)
                {
                    return;
                }
                foreach (Borehole b in xnaControl.getMain().VisibleHoles)
                {
                    if (b.LineNumber < 1 && b.Angle <= 50)
                    {
                        drawBoreholeWarning(xnaControl, b, Color.Purple);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes an "R" label next to each ListLineBoreholes entry with a positive LineNumber. The
        /// "{0:0}" format prints the number without decimals.
        /// </summary>
        public void drawRowsInfo(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowRowsNumber)
                {
                    return;
                }
                for (int i = 0; i < xnaControl.getMain().getTerrain().ListLineBoreholes.Count; i++)
                {
                    if (xnaControl.getMain().getTerrain().ListLineBoreholes[i].LineNumber > 0)
                    {
                        // The text is measured at 0.4 scale, the same scale later passed to
                        // DrawString, so size matches the drawn label in pixels.
                        Vector2 size = 0.4f * xnaControl.font.MeasureString("R" + string.Format("{0:0}", xnaControl.getMain().getTerrain().ListLineBoreholes[i].LineNumber));
                        float scale = xnaControl.getFactorBasedOnCam(xnaControl.getMain().getTerrain().ListLineBoreholes[i].positionLabel);
                        // Moves the label along director by half its pixel width divided by the
                        // camera factor, plus diameterBorehleNear. This keeps the text off the
                        // borehole at any zoom.
                        Vector3 p = xnaControl.getMain().getTerrain().ListLineBoreholes[i].positionLabel + xnaControl.getMain().getTerrain().ListLineBoreholes[i].director * ((size.X / scale / 2) + xnaControl.getMain().getTerrain().ListLineBoreholes[i].diameterBorehleNear);
                        p = xnaControl.getProjectedPointFromRealToScreen(p);
                        if (p.Z < 1)
                        {
                            // Subtracting half the measured size centres the text on the projected
                            // point.
                            DrawString(xnaControl, new Vector2(p.X - size.X / 2, p.Y - size.Y / 2), "R" + string.Format("{0:0}", xnaControl.getMain().getTerrain().ListLineBoreholes[i].LineNumber), Microsoft.Xna.Framework.Color.Black, xnaControl.font, new Vector2(0.4f, 0.4f), false, 0);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws the sphere of every LineControlBox point fully opaque, with alpha 1. It returns
        /// early when the box is null or has no points. The device and effect setup is the same as
        /// in drawRowsSpheres.
        /// </summary>
        public void drawRowsLineToolSpheres(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().LineControlBox == null)
                {
                    return;
                }
                if (xnaControl.getMain().LineControlBox.pointList.Count == 0)
                {
                    return;
                }

                RasterizerState rasterizerState = new RasterizerState() { CullMode = CullMode.None };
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
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();
                

                for (int i = 0; i < xnaControl.getMain().LineControlBox.pointList.Count; i++)
                {
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().Indices = xnaControl.getMain().LineControlBox.pointList[i].sphere.IndexBuffer;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().LineControlBox.pointList[i].sphere.VertexBuffer);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().LineControlBox.pointList[i].sphere.VertexBuffer.VertexCount, 0, xnaControl.getMain().LineControlBox.pointList[i].sphere.IndexBuffer.IndexCount / 3);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// For each lineToolPoints entry, draws green dashed segments between consecutive points.
        /// An entry with fewer than two points draws nothing. A segment is skipped when either
        /// projected endpoint has Z of 1 or more.
        /// </summary>
        public void drawRowsLineToolLines(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().LineControlBox == null)
                {
                    return;
                }
                for (int j = 0; j < xnaControl.getMain().LineControlBox.lineToolPoints.Count; j++)
                {
                    int i = 0;
                    Vector3 p1, p2;
                    while (i < xnaControl.getMain().LineControlBox.lineToolPoints[j].points.Count - 1)
                    {


                        p1 = xnaControl.getMain().LineControlBox.lineToolPoints[j].points[i];
                        p2 = xnaControl.getMain().LineControlBox.lineToolPoints[j].points[i + 1];
                        p1 = xnaControl.getProjectedPointFromRealToScreen(p1);
                        p2 = xnaControl.getProjectedPointFromRealToScreen(p2);
                        if (p1.Z < 1 && p2.Z < 1)
                        {
                            DrawDashedLine(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Green, 1, xnaControl);

                        }
                        i++;
                    }
                }
            }
            catch { }
        }

        #region Lines

        /// <summary>
        /// Draws a thick line by stretching tex into a rectangle anchored at p2, length pixels long
        /// and width pixels high, rotated toward p1. For example, with p2=(0,0) and p1=(10,10), the
        /// angle is π/4 and the length is about 14.14, which truncates to 14.
        /// </summary>
        public void DrawLines(Vector2 p1, Vector2 p2, Microsoft.Xna.Framework.Color cor, int width, XNAControl xnaControl)
        {
            try
            {
                if ((DateTime.Now - xnaControl.LastUpdate).TotalMilliseconds < 250)
                {
                    return;
                }
                var angle = (float)Math.Atan2(Convert.ToDouble(p1.Y) - Convert.ToDouble(p2.Y), Convert.ToDouble(p1.X) - Convert.ToDouble(p2.X));
                var length = Vector2.Distance(p1, p2);
                // A near-zero length is raised to 1 so coincident points still leave a one-pixel
                // mark.
                if (Math.Abs(length - 0) < 0.001f)
                {
                    length = 1;
                }
                // Each line has its own Begin/End. If Draw throws, the catch calls End again so
                // the batch is not left open, which would make the next Begin fail.
                xnaControl.getSpriteBatch().Begin();
                xnaControl.getSpriteBatch().Draw(xnaControl.tex, new Rectangle((int)p2.X, (int)p2.Y, (int)length, width), null, cor, angle, Vector2.Zero, SpriteEffects.None, 0);
                xnaControl.getSpriteBatch().End();
            }
            catch
            {
                try
                {
                    xnaControl.getSpriteBatch().End();
                }
                catch { }
            }
        }

        /// <summary>
        /// Works the same as the Vector2 overload but drops Z and has no 250 ms check, so it draws
        /// on every call.
        /// </summary>
        public void DrawLines(Vector3 v1, Vector3 v2, Microsoft.Xna.Framework.Color cor, int width, XNAControl xnaControl)
        {
            try
            {
                Vector2 p1 = new Vector2(v1.X, v1.Y);
                Vector2 p2 = new Vector2(v2.X, v2.Y);
                var angle = (float)Math.Atan2(Convert.ToDouble(p1.Y) - Convert.ToDouble(p2.Y), Convert.ToDouble(p1.X) - Convert.ToDouble(p2.X));
                var length = Vector2.Distance(p1, p2);
                if (Math.Abs(length - 0) < 0.001f)
                {
                    length = 1;
                }
                xnaControl.getSpriteBatch().Begin();
                xnaControl.getSpriteBatch().Draw(xnaControl.tex, new Rectangle((int)p2.X, (int)p2.Y, (int)length, width), null, cor, angle, Vector2.Zero, SpriteEffects.None, 0);
                xnaControl.getSpriteBatch().End();
            }
            catch
            {
                try
                {
                    xnaControl.getSpriteBatch().End();
                }
                catch { }
            }
        }

        /// <summary>
        /// Cuts the line into 10-pixel pieces and draws only the even-numbered ones. For a length
        /// of 45, size is 4 and pieces 0–10 and 20–30 are drawn; the last 5 pixels are never drawn.
        /// Lines shorter than 10 pixels draw nothing.
        /// </summary>
        public void DrawDashedLine(Vector2 p1, Vector2 p2, Microsoft.Xna.Framework.Color cor, int width, XNAControl xnaControl)
        {
            try
            {
                Vector2 diffs = p2 - p1;
                int size = (int)Math.Floor((decimal)diffs.Length() / 10);
                // Normalising comes after size is taken, because the piece count needs the
                // original length.
                diffs.Normalize();
                for (int i = 0; i < size; i++)
                {
                    if (i % 2 == 0)
                    {
                        DrawLines(p1 + diffs * (i * 10), p1 + diffs * ((i + 1) * 10), cor, width, xnaControl);
                    }
                }
            }
            catch { }
        }

        #endregion
        /// <summary>
        /// Splits the line into 10-pixel pieces like DrawDashedLine, but colours even pieces with
        /// cor and odd pieces with cor2. Every piece is drawn 2 pixels thick.
        /// </summary>
        public void DrawDashedLineAlternate(Vector2 p1, Vector2 p2, Color cor, Color cor2, int width, XNAControl xnaControl)
        {
            try
            {
                Vector2 diffs = p2 - p1;
                int size = (int)Math.Floor((decimal)diffs.Length() / 10);
                diffs.Normalize();
                for (int i = 0; i < size; i++)
                {
                    if (i % 2 == 0)
                    {
                        DrawLines(p1 + diffs * (i * 10), p1 + diffs * ((i + 1) * 10), cor, 2, xnaControl);
                    }
                    else
                    {
                        DrawLines(p1 + diffs * (i * 10), p1 + diffs * ((i + 1) * 10), cor2, 2, xnaControl);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills a triangle by scanlines, drawing one FillRectangle call per row. Each row is its
        /// own sprite batch, so a tall triangle costs many Begin/End pairs.
        /// </summary>
        public void FillTriangle(Vector2 p1, Vector2 p2, Vector2 p3, Color color, XNAControl xnaControl)
        {
            // These three compare-swaps order the vertices by descending Y. Y values 1, 5, 3
            // become 5, 1, 3 after the first swap, and 5, 3, 1 after the third.
            if (p2.Y > p1.Y)
            {
                var tmp = p1;
                p1 = p2;
                p2 = tmp;
            }
            if (p3.Y > p1.Y)
            {
                var tmp = p1;
                p1 = p3;
                p3 = tmp;
            }
            if (p3.Y > p2.Y)
            {
                var tmp = p2;
                p2 = p3;
                p3 = tmp;
            }

            // Heights are truncated to whole rows. The per-row X steps below are the edge slopes
            // over those heights. When a height is 0, its loop runs no rows, so that slope is
            // never used.
            var totalHeight = (int)(p1.Y - p3.Y);
            var segment1Height = (int)(p1.Y - p2.Y);
            var segment2Height = (int)(p2.Y - p3.Y);

            var dXp1p3 = (p1.X - p3.X) / totalHeight;
            var dXp1p2 = (p1.X - p2.X) / segment1Height;
            var dXp2p3 = (p2.X - p3.X) / segment2Height;

            var xLeft = p1.X;
            var xRight = p1.X;
            var xLength = 1f;

            // The upper part walks from p1.Y one row at a time toward p2.Y. xLeft follows the long
            // edge p1–p3 and xRight follows the edge p1–p2. Each row is drawn from whichever of
            // the two is smaller, with width |xLength|.
            for (int i = 0; i < segment1Height; i++)
            {
                xLeft -= dXp1p3;
                xRight -= dXp1p2;
                xLength = xLeft - xRight;
                if (xLength > 0)
                {
                    FillRectangle((int)xRight, (int)p1.Y - i, (int)Math.Abs(xLength), 1, color, xnaControl);
                }
                else
                {
                    FillRectangle((int)xLeft, (int)p1.Y - i, (int)Math.Abs(xLength), 1, color, xnaControl);

                }
            }

            // The lower part keeps xLeft where the long edge stopped. It starts the short edge
            // p2–p3 at p2.X and steps rows from p2.Y toward p3.Y.
            var xLeftSeg2 = p2.X;
            for (int i = 0; i < segment2Height; i++)
            {
                xLeft -= dXp1p3;
                xLeftSeg2 -= dXp2p3;
                xLength = xLeft - xLeftSeg2;
                if (xLength > 0)
                {
                    FillRectangle((int)(xLeftSeg2), (int)p2.Y - i, (int)Math.Abs(xLength), 1, color, xnaControl);
                }
                else
                {
                    FillRectangle((int)xLeft, (int)p2.Y - i, (int)Math.Abs(xLength), 1, color, xnaControl);

                }
            }
        }

        public void FillRectangle(Rectangle r, Color color, XNAControl xnaControl)
        {
            FillRectangle(r.X, r.Y, r.Width, r.Height, color, xnaControl);
        }

        /// <summary>
        /// Has no try/catch and no 250 ms check. An exception in Draw propagates and leaves the
        /// batch begun.
        /// </summary>
        public void FillRectangle(int x, int y, int width, int height, Color color, XNAControl xnaControl)
        {
            // initialization
            xnaControl.getSpriteBatch().Begin();
            // code
            xnaControl.getSpriteBatch().Draw(xnaControl.tex, new Rectangle(x, y, width, height), color);
            // finalization
            xnaControl.getSpriteBatch().End();
        }

        #region Drawstring

        /// <summary>
        /// Skips drawing within 250 ms of LastUpdate. Without userRotation it uses the supplied
        /// font and scale with no rotation. With userRotation it uses fontArial8 at scale 1 rotated
        /// by rotationAngle, and the font and scale arguments have no effect.
        /// </summary>
        public void DrawString(XNAControl xnaControl, Vector2 position, string texto, Color myColor, SpriteFont font, Vector2 scale, bool userRotation = false, float rotationAngle = 0)
        {

            if ((DateTime.Now - xnaControl.LastUpdate).TotalMilliseconds < 250)
            {
                return;
            }

            xnaControl.getSpriteBatch().Begin();
            if (!userRotation)
            {
                xnaControl.getSpriteBatch().DrawString(font, texto, position, myColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            }
            else
            {
                xnaControl.getSpriteBatch().DrawString(xnaControl.fontArial8, texto, position, myColor, rotationAngle, Vector2.Zero, 1, SpriteEffects.None, 0);
            }
            xnaControl.getSpriteBatch().End();
        }

        /// <summary>
        /// Applies the supplied font, scale and rotationAngle together. It has no 250 ms check, so
        /// it draws on every call.
        /// </summary>
        public void DrawStringRotationWithScale(XNAControl xnaControl, Vector2 position, string texto, Color myColor, SpriteFont font, Vector2 scale, bool userRotation, float rotationAngle)
        {

            xnaControl.getSpriteBatch().Begin();
            xnaControl.getSpriteBatch().DrawString(font, texto, position, myColor, rotationAngle, Vector2.Zero, scale, SpriteEffects.None, 0);
            xnaControl.getSpriteBatch().End();
        }

        #endregion
    }
}
