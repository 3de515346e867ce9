/*
 * Drags a floating overlay control across the XNA view while the left mouse button is held.
 * MoveControlUser converts the cursor from the grabbed Panel or Label into XNA client coordinates
 * and takes the offset from the previous point. It moves whichever listed control type MainObject
 * is, one axis at a time, only while that axis stays strictly inside the view. It then stores the
 * current point on the control through setFirstPoint, and the caller passes that point back as
 * firstPoint on the next move event. The private helpers compare a terrain status with the current
 * configuration and test whether a borehole projects into the visible screen.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using static WinFormsGraphicsDevice.Class.General_Class.Configuration;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;
using WinFormsGraphicsDevice.Controles.ToolBox;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
    public partial class MouseEventsXNA
    {
        /// <summary>
        /// firstPoint is the cursor position of the previous step in XNA client coordinates; sender
        /// must be exactly a Panel or Label (GetType equality, so subclasses are not recognised)
        /// and MainObject the control to move.
        /// </summary>
        public static void MoveControlUser(MouseEventArgs e, object sender, Point firstPoint, object MainObject, XNAControl XNA)
        {
            // Any exception, such as a null sender or MainObject, ends this move step without
            // changing anything further and is not reported.
            try
            {
                // MouseButtons is a flags enum, so only a press of the left button alone gives the
                // name "Left"; a chord such as "Left, Right" does not match and nothing moves.
                if (e.Button.ToString().ToLower() == "left")
                {
                    // If sender is neither a Panel nor a Label this stays at (0,0), and the offset
                    // below is taken from the client origin.
                    Point actualPoint = new Point();
                    if (sender.GetType() == typeof(Panel))
                    {
                        Panel _sender = (Panel)sender;
                        // Local event coordinates go to screen coordinates and then into the XNA
                        // control's client space, so the result is the same whichever child raised
                        // the event.
                        actualPoint = XNA.PointToClient(_sender.PointToScreen(new Point(e.X, e.Y)));
                    }
                    else if (sender.GetType() == typeof(Label))
                    {
                        Label _sender = (Label)sender;
                        actualPoint = XNA.PointToClient(_sender.PointToScreen(new Point(e.X, e.Y)));
                    }


                    // With no movement the method returns before the location or the stored first
                    // point is touched.
                    if (actualPoint.X == firstPoint.X && actualPoint.Y == firstPoint.Y) return;

                    // The offset is previous minus current and is therefore subtracted: firstPoint
                    // (100,50) and actualPoint (110,45) give difX = -10 and difY = 5, so X grows
                    // by 10 (right) and Y shrinks by 5 (up).
                    int difX = firstPoint.X - actualPoint.X;
                    int difY = firstPoint.Y - actualPoint.Y;
                    // W and H are read only for the bounds test; the control's size is never
                    // changed.
                    int X = 0, Y = 0, W = 0, H = 0;

                    // Each block below is the same move for one concrete type; matching is by
                    // exact runtime type, so at most one block runs even though they are separate
                    // ifs.
                    if (MainObject.GetType() == typeof(ControlLightingControl))
                    {
                        ControlLightingControl _MainObject = (ControlLightingControl)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        // Both bounds are strict, so the left edge can never reach 0 and the right
                        // edge never reaches XNA.Width; with X = 5 and difX = 10 the new X would
                        // be -5, so X stays 5 while Y may still move.
                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        // The vertical test is independent of the horizontal one, so a control
                        // pressed against a side can still slide along it.
                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        // The first point is updated even when an axis was blocked, so the next
                        // offset is counted from the cursor and not from where the control
                        // actually is.
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }


                    // Same clamped move as above, for ControlTerrainColor.
                    if (MainObject.GetType() == typeof(ControlTerrainColor))
                    {
                        ControlTerrainColor _MainObject = (ControlTerrainColor)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }

                    // Same clamped move, for BackGroundColor.
                    if (MainObject.GetType() == typeof(BackGroundColor))
                    {
                        BackGroundColor _MainObject = (BackGroundColor)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }

                    // Same clamped move, for BenchBottomControl.
                    if (MainObject.GetType() == typeof(BenchBottomControl))
                    {
                        BenchBottomControl _MainObject = (BenchBottomControl)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }

                    // Same clamped move, for arrowChangeCoordinate.
                    if (MainObject.GetType() == typeof(arrowChangeCoordinate))
                    {
                        arrowChangeCoordinate _MainObject = (arrowChangeCoordinate)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }

                    // Same clamped move, for TimingControl.
                    if (MainObject.GetType() == typeof(TimingControl))
                    {
                        TimingControl _MainObject = (TimingControl)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }
                    // Same clamped move, for HoleControl.
                    if (MainObject.GetType() == typeof(HoleControl))
                    {
                        HoleControl _MainObject = (HoleControl)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }

                    // Pattern is named with its namespace here; otherwise the block is the same
                    // clamped move.
                    if (MainObject.GetType() == typeof(WinFormsGraphicsDevice.Controles.Pattern.Pattern))
                    {
                        WinFormsGraphicsDevice.Controles.Pattern.Pattern _MainObject = (Controles.Pattern.Pattern)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }

                    // Same clamped move, for ControlToolBox.
                    if (MainObject.GetType() == typeof(ControlToolBox))
                    {
                        ControlToolBox _MainObject = (ControlToolBox)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }

                    // Same clamped move, for LineControlBox.
                    if (MainObject.GetType() == typeof(LineControlBox))
                    {
                        LineControlBox _MainObject = (LineControlBox)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }

                    // Same clamped move, for geometricPointChangeCoordinate.
                    if (MainObject.GetType() == typeof(geometricPointChangeCoordinate))
                    {
                        geometricPointChangeCoordinate _MainObject = (geometricPointChangeCoordinate)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }

                    // Same clamped move, for GridControl.
                    if (MainObject.GetType() == typeof(GridControl))
                    {
                        GridControl _MainObject = (GridControl)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }
                    // Because the test compares GetType() with typeof, this block runs only when
                    // IRedesControl is itself the concrete runtime type of MainObject.
                    if (MainObject.GetType() == typeof(IRedesControl))
                    {
                        IRedesControl _MainObject = (IRedesControl)MainObject;

                        X = _MainObject.Location.X;
                        Y = _MainObject.Location.Y;
                        W = _MainObject.Width;
                        H = _MainObject.Height;

                        if (X - difX > 0 && X - difX + W < XNA.Width)
                            X -= difX;

                        if (Y - difY > 0 && Y - difY + H < XNA.Height)
                            Y -= difY;

                        _MainObject.Location = new Point(X, Y);
                        _MainObject.setFirstPoint(new Point(actualPoint.X, actualPoint.Y));
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// True only when x equals the status currently held by the main configuration.
        /// </summary>
        private bool verifyStatusTerrain(Configuration.StatusTerrain x)
        {
            if (x == XNAControl.getMain().getConfiguration().getStatus())
                return true;
            else return false;
        }
        /// <summary>
        /// Same comparison as verifyStatusTerrain.
        /// </summary>
        private bool verifyStatusTerrain1(Configuration.StatusTerrain x)
        {
            if (x == XNAControl.getMain().getConfiguration().getStatus())
                return true;
            else return false;
        }

        /// <summary>
        /// Same comparison as verifyStatusTerrain.
        /// </summary>
        private bool verifyStatusTerrain2(Configuration.StatusTerrain x)
        {
            if (x == XNAControl.getMain().getConfiguration().getStatus())
                return true;
            else return false;
        }


        /// <summary>
        /// Pairs the borehole with its position projected to screen space in an anonymous object;
        /// the dynamic return type lets waitNearFront read x and transformed, bound at run time.
        /// </summary>
        private dynamic selectProjected(Borehole x)
        {

            return new { x, transformed = XNAControl.getMain().getXNA().getProjectedPointFromRealToScreen(x.Position) };
        }

        private bool waitNearFront(dynamic x)
        {
            // True when the projected depth is below 1 and the screen point lies inside the view,
            // edges included: with a view 800 wide, X = 800 passes and X = 801 fails.
            return x.transformed.Z < 1 && x.transformed.X >= 0 && x.transformed.X <= XNAControl.getMain().getXNA().Width && x.transformed.Y >= 0 && x.transformed.Y <= XNAControl.getMain().getXNA().Height;
        }
    }
}
