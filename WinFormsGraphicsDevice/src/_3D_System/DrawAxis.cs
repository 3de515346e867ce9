/*
 * Draws a small orientation gizmo for the X, Y and Z axes in a 120-pixel square at the bottom-left
 * of the viewport. Draw measures how many world units 40 pixels cover under an orthographic
 * projection sized by cameraRadio. It projects each axis of that length through the current view
 * and turns the results into screen offsets from the projected origin. DrawLines draws each axis
 * as a rotated textured rectangle in its own SpriteBatch Begin/End pair. Draw therefore calls it
 * before opening its own batch for the arrowheads and labels.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WinFormsGraphicsDevice._3D_System
{
    public class DrawAxis
    {
        public static void Draw(GraphicsDevice device, float cameraRadio, Matrix viewMatrix, Matrix worldMatrix, SpriteBatch spriteBatch, Texture2D tex, SpriteFont myFont, Texture2D arrowBlue, Texture2D arrowRed, Texture2D arrowGreen, int height)
        {
            
            try
            {
                Viewport viewport = device.Viewport;
                // Unprojecting points 40 pixels right of and below the screen corner, and the
                // corner itself, gives world points whose distances match 40 pixels along each
                // screen direction under this projection.
                Vector3 projety = viewport.Unproject(new Vector3(40, 0, 0), Matrix.CreateOrthographic(cameraRadio, cameraRadio / device.Viewport.AspectRatio, -50.0f, 50.0f), viewMatrix, worldMatrix);
                Vector3 projetz = viewport.Unproject(new Vector3(0, 40, 0), Matrix.CreateOrthographic(cameraRadio, cameraRadio / device.Viewport.AspectRatio, -50.0f, 50.0f), viewMatrix, worldMatrix);
                Vector3 projetc = viewport.Unproject(new Vector3(0, 0, 0), Matrix.CreateOrthographic(cameraRadio, cameraRadio / device.Viewport.AspectRatio, -50.0f, 50.0f), viewMatrix, worldMatrix);
                // Screen position of the world origin. Subtracting it later removes the view's
                // translation, so only the view's rotation shapes the gizmo.
                Vector3 cent = viewport.Project(new Vector3(0, 0, 0), Matrix.CreateOrthographic(cameraRadio, cameraRadio / device.Viewport.AspectRatio, -50.0f, 50.0f), viewMatrix, worldMatrix);

                Vector3 ux = new Vector3(1,0,0);
                Vector3 uy = new Vector3(0,1,0);
                Vector3 uz = new Vector3(0,0,1);
                Vector3 x = viewport.Project(ux * (projety - projetc).Length(), Matrix.CreateOrthographic(cameraRadio, cameraRadio / device.Viewport.AspectRatio, -50.0f, 50.0f), viewMatrix, worldMatrix);
                Vector3 y = viewport.Project(uy * (projetz - projetc).Length(), Matrix.CreateOrthographic(cameraRadio, cameraRadio / device.Viewport.AspectRatio, -50.0f, 50.0f), viewMatrix, worldMatrix);
                // The cross product of the X and Y vectors points along +Z. Dividing by its length
                // and multiplying by the Y length gives a Z axis as long as the Y axis.
                Vector3 v = Vector3.Cross(ux * (projety - projetc).Length(), uy * (projetz - projetc).Length());
                Vector3 z = viewport.Project(v / Vector3.Cross(ux * (projety - projetc).Length(), uy * (projetz - projetc).Length()).Length() * (projetz - projetc).Length(), Matrix.CreateOrthographic(cameraRadio, cameraRadio / device.Viewport.AspectRatio, -5000.0f, 5000.0f), viewMatrix, worldMatrix);
                y = y - cent;
                x = x - cent;
                z = z - cent;

                // Offsets from the origin are moved to (60, 60), the centre of the 120-pixel box.
                y = y + new Vector3(60,60,0);
                x = x + new Vector3(60,60,0);
                z = z + new Vector3(60,60,0);

                // Box corner: the left edge, 120 pixels above the bottom given by height.
                Vector2 xypos = new Vector2(0, height - 120);
                DrawLines(new Vector2(60, 60) + xypos, new Vector2(y.X, y.Y) + xypos, new Color(0,128,0), 2, spriteBatch, tex);
                DrawLines(new Vector2(60, 60) + xypos, new Vector2(z.X, z.Y) + xypos, new Color(0,0,255), 2, spriteBatch, tex);
                DrawLines(new Vector2(60, 60) + xypos, new Vector2(x.X, x.Y) + xypos, new Color(255,0,0), 2, spriteBatch, tex);

                // Opened only after the DrawLines calls, because each of those runs its own
                // Begin/End and SpriteBatch throws on a second Begin without End.
                spriteBatch.Begin();
                // Direction from the box centre to the axis tip. The arrow sprite is turned a
                // further quarter turn and pinned by its centre over the tip.
                float an = (float)Math.Atan2(Convert.ToDouble(y.Y) - Convert.ToDouble(60), Convert.ToDouble(y.X) - Convert.ToDouble(60));
                // Scale is the projected length over 40 pixels. An axis lying in the screen plane
                // gives 1, so its arrow draws at half width and full height, while an axis
                // pointing at the viewer shrinks toward 0.
                float escale = Vector2.Distance(new Vector2(60, 60), new Vector2(y.X, y.Y))/40.0f;
                if (arrowGreen != null)
                {
                    spriteBatch.Draw(arrowGreen, new Vector2(y.X, y.Y) + xypos, null, Color.White, an + MathHelper.PiOver2, new Vector2(arrowGreen.Width / 2, arrowGreen.Height / 2), new Vector2(0.5f * escale, 1.0f * escale), SpriteEffects.None, 0.0f);
                }

                an = (float)Math.Atan2(Convert.ToDouble(z.Y) - Convert.ToDouble(60), Convert.ToDouble(z.X) - Convert.ToDouble(60));
                escale = Vector2.Distance(new Vector2(60, 60), new Vector2(z.X, z.Y)) / 40.0f;
                if (arrowBlue != null)
                {
                    spriteBatch.Draw(arrowBlue, new Vector2(z.X, z.Y) + xypos, null, Color.White, an + MathHelper.PiOver2, new Vector2(arrowBlue.Width / 2, arrowBlue.Height / 2), new Vector2(0.5f * escale, 1.0f * escale), SpriteEffects.None, 0.0f);
                }

                an = (float)Math.Atan2(Convert.ToDouble(x.Y) - Convert.ToDouble(60), Convert.ToDouble(x.X) - Convert.ToDouble(60));
                escale = Vector2.Distance(new Vector2(60, 60), new Vector2(x.X, x.Y)) / 40.0f;
                if (arrowRed != null)
                {
                    spriteBatch.Draw(arrowRed, new Vector2(x.X, x.Y) + xypos, null, Color.White, an + MathHelper.PiOver2, new Vector2(arrowRed.Width / 2, arrowRed.Height / 2), new Vector2(0.5f * escale, 1.0f * escale), SpriteEffects.None, 0.0f);
                }

                string s = "Y";
                Vector2 size = myFont.MeasureString(s);
                escale = Vector2.Distance(new Vector2(60, 60), new Vector2(y.X, y.Y)) / 40.0f;
                // Labels use half the axis scale, so they shrink as their axis turns end-on. The X
                // and Y labels are centred horizontally on the tip.
                spriteBatch.DrawString(myFont, s, new Vector2(y.X - size.X/2, y.Y)+xypos, new Color(0,128,0), 0, Vector2.Zero, escale / 2, SpriteEffects.None, 0);
                escale = Vector2.Distance(new Vector2(60, 60), new Vector2(z.X, z.Y)) / 40.0f;
                s = "Z";
                spriteBatch.DrawString(myFont, s, new Vector2(z.X, z.Y)+xypos, new Color(0,0,255), 0, Vector2.Zero, escale / 2, SpriteEffects.None, 0);
                s = "X";
                size = myFont.MeasureString(s);
                escale = Vector2.Distance(new Vector2(60, 60), new Vector2(x.X, x.Y)) / 40.0f;
                spriteBatch.DrawString(myFont, s, new Vector2(x.X - size.X/2, x.Y)+xypos, new Color(255,0,0), 0, Vector2.Zero, escale / 2, SpriteEffects.None, 0);

                spriteBatch.End();
            }
            catch {
                // If an exception occurred after Begin, End closes the batch so later frames can
                // begin again. When no batch was open, End throws and that is ignored.
                try
                {
                    spriteBatch.End();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Draws a line of the given pixel width between p2 and p1 by stretching tex over a
        /// rectangle.
        /// </summary>
        public static void DrawLines(Vector2 p1, Vector2 p2, Color cor, int width, SpriteBatch spriteBatch, Texture2D tex)
        {
            try
            {
                float angle = (float)Math.Atan2(Convert.ToDouble(p1.Y) - Convert.ToDouble(p2.Y), Convert.ToDouble(p1.X) - Convert.ToDouble(p2.X)); // rotates the rectangle to precisely meet the dictated start and end points
                float length = Vector2.Distance(p1, p2); // sets length of the rectangle to the distance between the two points
                spriteBatch.Begin();
                // The rectangle starts at p2 with the rounded-down distance as its width. It is
                // rotated about its top-left corner by the angle of p1 − p2, so it reaches toward
                // p1. The thickness grows to one side of the line rather than being centred on it.
                spriteBatch.Draw(tex, new Rectangle((int)p2.X, (int)p2.Y, (int)length, width), null, cor, angle, Vector2.Zero, SpriteEffects.None, 0);
                spriteBatch.End();
            }
            catch
            {
            }
        }
        
    }

}
