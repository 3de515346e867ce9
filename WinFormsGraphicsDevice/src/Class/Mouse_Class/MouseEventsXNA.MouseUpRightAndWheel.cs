/*
 * Handles right-button release, double-click and wheel input on the 3D view, and keeps the main
 * form's list of on-screen boreholes current. Right-release and double-click branch on the terrain
 * status from the configuration and hand the click to whichever tool object owns that status. The
 * wheel changes the camera radio and target, or tunes a polyline value when the pointer is near
 * one. Each wheel tick restamps lastUpdateMouseWheel, and a lazily created BackgroundWorker waits
 * for the wheel to go quiet before it recomputes visible holes and refreshes isolines.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using static WinFormsGraphicsDevice.Class.General_Class.Configuration;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
    public partial class MouseEventsXNA
    {
        /// <summary>
        /// Rebuilds VisibleHoles from the current camera and then runs the crush-and-crack
        /// calculation over the main form; any exception is swallowed, so a failure partway can
        /// leave VisibleHoles updated but the calculation not run.
        /// </summary>
        public void updateVisible()
        {
            try
            {
                if (XNAControl.getMain().getTerrain().BoreholesList.Count > 0)
                {
                    // A borehole counts as visible when its projected Z is below 1 and its
                    // projected X and Y fall inside the control's width and height, edges
                    // included; a hole projected to X equal to Width still passes.
                    var list = XNAControl.getMain().getTerrain().BoreholesList.Select(x => new { x, transformed = XNAControl.getMain().getXNA().getProjectedPointFromRealToScreen(x.Position) })
                                                    .Where(x => x.transformed.Z < 1
                                                    && x.transformed.X >= 0 && x.transformed.X <= XNAControl.getMain().getXNA().Width
                                                    && x.transformed.Y >= 0 && x.transformed.Y <= XNAControl.getMain().getXNA().Height
                                                    ).ToList();

                    XNAControl.getMain().VisibleHoles = list.Select(x => x.x).ToList();
                }
                else
                {
                    // With no boreholes an empty list is assigned rather than leaving the previous
                    // one in place.
                    XNAControl.getMain().VisibleHoles = new List<Borehole>();
                }

                // A fresh CrushAndCrack is created on every call, so it keeps no state between
                // refreshes.
                WinFormsGraphicsDevice.Class.Elements_Class.Borehole.CrushAndCrack crushAndCrack = new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.CrushAndCrack();
                crushAndCrack.calculateAll(XNAControl.getMain());
            }
            catch { }
        }

        /// <summary>
        /// Lets the active tool finish a right-click, then refreshes visible holes and
        /// crush-and-crack; statuses that return from inside the switch skip that refresh.
        /// </summary>
        public void MouseUpRight(Point e)
        {
            try
            {
                FindAltitud.boolPlusPosition boolPlusPosition = new FindAltitud.boolPlusPosition();
                switch (XNAControl.getMain().getConfiguration().getStatus())
                {
                    // Right-release is ignored entirely while editing burden and spacing.
                    case StatusTerrain.EditBurdenSpacing:
                        return;

                    case StatusTerrain.FromBack:
                        // Only mode 3 of the FromBack tool reacts, finishing the line being drawn
                        // at the released point.
                        if (XNAControl.getMain().FromBack.SelectedMode == 3)
                        {
                            boolPlusPosition = FindAltitud.GetXyzPosition(XNAControl.getMain(),
                                new Vector2(e.X, e.Y));
                            if (boolPlusPosition.founded)
                            {
                                XNAControl.getMain().FromBack.Position2 = boolPlusPosition.position;
                            }
                            else
                            {
                                // When the click hits no terrain the line still gets an end point
                                // 5 units along X from Position1, so calculate never runs on a
                                // missing end.
                                XNAControl.getMain().FromBack.Position2 = XNAControl.getMain().FromBack.Position1 + (5 * Vector3.UnitX);
                            }
                            // Line creation ends before calculate so the tool works on the
                            // completed two-point line.
                            XNAControl.getMain().FromBack.IsCreatingLine = false;
                            XNAControl.getMain().FromBack.calculate();
                        }

                        break;

                    case StatusTerrain.TimeToolByClick:
                        // Right-click in the timing tool removes a time at the clicked point and
                        // skips the visibility refresh.
                        XNAControl.getMain().ElectronicToolByClick.tryDeleteTime(e);
                        return;

                    case StatusTerrain.EditCloud:

                        // Holding either Control key makes the right-click call trySelect(false)
                        // first; the cloud edit's valid flag and Sphere are cleared with or
                        // without Control.
                        if (XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl) || XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl))
                        {
                            XNAControl.getMain().CloudEdition.trySelect(false);
                        }
                        XNAControl.getMain().CloudEdition.valid = false; XNAControl.getMain().CloudEdition.Sphere = null;
                        break;

                    // These statuses do nothing in the switch but still reach the visibility
                    // refresh below.
                    case StatusTerrain.ElectronicDragAndConnect:
                        break;

                    case StatusTerrain.AddVerticalLine:
                        break;
                }


                // Same visibility filter as updateVisible, applied after the tool has handled the
                // click.
                if (XNAControl.getMain().getTerrain().BoreholesList.Count > 0)
                {
                    var list = XNAControl.getMain().getTerrain().BoreholesList.Select(x => new { x, transformed = XNAControl.getMain().getXNA().getProjectedPointFromRealToScreen(x.Position) })
                                                    .Where(x => x.transformed.Z < 1
                                                    && x.transformed.X >= 0 && x.transformed.X <= XNAControl.getMain().getXNA().Width
                                                    && x.transformed.Y >= 0 && x.transformed.Y <= XNAControl.getMain().getXNA().Height
                                                    ).ToList();

                    XNAControl.getMain().VisibleHoles = list.Select(x => x.x).ToList();
                }
                else
                {
                    XNAControl.getMain().VisibleHoles = new List<Borehole>();
                }

                WinFormsGraphicsDevice.Class.Elements_Class.Borehole.CrushAndCrack crushAndCrack = new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.CrushAndCrack();
                crushAndCrack.calculateAll(XNAControl.getMain());
            }
            catch { }
        }

        /// <summary>
        /// Double-click is routed by status in a fixed order, and the first matching tool ends
        /// handling; exceptions cause a silent return.
        /// </summary>
        public void MouseDoubleClick(Point e)
        {
            try
            {
                // In move-over-line mode a double-click confirms the move through enter when a
                // move is active and nothing else runs.
                if (XNAControl.getMain().getConfiguration().getStatus() == StatusTerrain.MoveHoleOverLine)
                {
                    if (XNAControl.getMain().BoreholeMoveOverLine != null)
                    {
                        XNAControl.getMain().BoreholeMoveOverLine.enter();
                    }

                    return;
                }
              
                // A borehole drag or the rows-one-by-one tool consumes the double-click with no
                // action.
                if (XNAControl.getMain().IsMovingBorehole || XNAControl.getMain().getConfiguration().getStatus() == StatusTerrain.RowsOneByOne)
                {
                    return;
                }
                if (XNAControl.getMain().getConfiguration().getStatus() == StatusTerrain.DuplicateLines)
                {
                    XNAControl.getMain().DuplicateLines.doubleClick(e);
                    return;
                }

                if (XNAControl.getMain().getConfiguration().getStatus() == StatusTerrain.HolesAlongLine)
                {
                    XNAControl.getMain().HolesAlongLine.doubleClick(e);
                    return;
                }

                // tryDoubleClick looks for a ruler under the click; when one is returned its text
                // is edited in a modal RulerText dialog owned by the main form before handling
                // continues.
                WinFormsGraphicsDevice.Class.General_Class.Ruler ruler = WinFormsGraphicsDevice.Class.General_Class.Ruler.tryDoubleClick(XNAControl.getMain(), e);
                if (ruler != null)
                {
                    WinFormsGraphicsDevice.Controles.RulerText rulerText = new WinFormsGraphicsDevice.Controles.RulerText(ruler, XNAControl.getMain());
                    rulerText.ShowDialog(XNAControl.getMain());
                }

                // Every double-click that gets this far also acts as an Enter key press, whether
                // or not a ruler dialog was shown.
                XNAControl.KeyPressClass1.enterPress();


                // In polygon mode the collected zone points are reset and avoidAddPolygon is set
                // after the Enter handling.
                if (XNAControl.getMain().getConfiguration().getStatus() == StatusTerrain.AddPolygon)
                {
                    XNAControl.MouseEvents.PointsZone = new List<DrawPoint>();
                    avoidAddPolygon = true;
                }

                // Outside the drag-connection, electronic rows-and-holes and MWD display statuses
                // the double-click falls through to editing the hole under the pointer.
                if (XNAControl.getMain().getConfiguration().getStatus() != StatusTerrain.DragConnection
                    && XNAControl.getMain().getConfiguration().getStatus() != StatusTerrain.ElectronicToolRowsAndHoles
                    && XNAControl.getMain().getConfiguration().getStatus() != StatusTerrain.MWDDataShow)
                {
                    Borehole.tryEditHole(XNAControl.getMain(), e, 0, true);
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Zooms the camera by delta's sign and defers visibility and isoline work to a background
        /// worker; ignored while a borehole is being moved or the pattern worker is busy, and all
        /// exceptions are swallowed.
        /// </summary>
        public void MouseWheel(double delta)
        {
            try
            {
                if (XNAControl.getMain().IsMovingBorehole)
                {
                    return;
                }

                if (XNAControl.KeyPressClass1.BackgroundWorkerPattern != null && XNAControl.KeyPressClass1.BackgroundWorkerPattern.IsBusy)
                {
                    return;
                }


                // In the polyline tool the wheel adjusts brb on the first line whose projected
                // Center lies under 40 pixels from the pointer, and no zoom happens.
                if(XNAControl.getMain().getConfiguration().getStatus() == StatusTerrain.PolyLinesTool)
                {
                    for(int i = 0; i < XNAControl.getMain().getTerrain().PolyLinesToolElectronic.ListLines.Count; i++)
                    {
                        Vector3 projected = XNAControl.getProjectedPointFromRealToScreen(XNAControl.getMain().getTerrain().PolyLinesToolElectronic.ListLines[i].Center);
                        if(Vector2.Distance(new Vector2(mouseActualPosition.X, mouseActualPosition.Y), new Vector2(projected.X, projected.Y)) < 40)
                        {
                            if (delta >= 0)
                            {
                                XNAControl.getMain().getTerrain().PolyLinesToolElectronic.ListLines[i].brb += 0.1;
                                PolyLinesToolElectronic.updateTimes(XNAControl.getMain().getTerrain().BoreholesList, XNAControl.getMain());
                            }
                            else
                            {
                                // Each tick steps brb by 0.1 and the value is clamped at zero, so
                                // brb 0.05 turned down gives -0.05 and is set to 0; times are
                                // recalculated after either step.
                                XNAControl.getMain().getTerrain().PolyLinesToolElectronic.ListLines[i].brb -= 0.1;
                                if(XNAControl.getMain().getTerrain().PolyLinesToolElectronic.ListLines[i].brb < 0)
                                {
                                    XNAControl.getMain().getTerrain().PolyLinesToolElectronic.ListLines[i].brb = 0;
                                }
                                PolyLinesToolElectronic.updateTimes(XNAControl.getMain().getTerrain().BoreholesList, XNAControl.getMain());
                            }
                            return;
                        }
                    }
                }

                // The radio before zooming is kept so the relative change can be measured
                // afterwards.
                var radio = XNAControl.getCamera().getRadio();
                float min = 0.1f;

                // Step size per tick: 50 with A held, 0.1 with Z held, otherwise 1 times 5, giving
                // 5.
                var multiplyByState = 1.0f;
                var keyState = Keyboard.GetState();
                if (keyState.IsKeyDown(Keys.A))
                {
                    multiplyByState = 50;
                }
                else if (keyState.IsKeyDown(Keys.Z))
                {
                    multiplyByState = 0.1f;
                }
                else
                {
                    multiplyByState *= 5;
                }


                if (delta >= 0)
                {
                    // Zooming in never takes the radio below 0.1; in perspective view the target
                    // is pushed forward by the step along the view direction instead, and in
                    // orthographic view nothing changes.
                    if (XNAControl.getCamera().getRadio() - 1 * multiplyByState < min)
                    {
                        if (XNAControl.getMain().getConfiguration().getPespectiveOrOrthographic() == Class.General_Class.Configuration.VisionPespectiveOrthographic.Pespective)
                        {
                            // The view direction is normalized so the target moves exactly
                            // multiplyByState units, and radio is then reset to the new
                            // camera-to-target distance.
                            var vector = XNAControl.getCamera().getTarget() - XNAControl.getCamera().getCameraPosition();
                            vector.Normalize();
                            vector *= multiplyByState;
                            XNAControl.getCamera().setTarget(XNAControl.getCamera().getTarget() + vector);
                            XNAControl.getCamera().setRadio(Vector3.Distance(XNAControl.getCamera().getCameraPosition(), XNAControl.getCamera().getTarget()));
                        }
                    }
                    else
                    {
                        // Example: radio 20 with no key held becomes 20 minus 5, giving 15.
                        XNAControl.getCamera().setRadio(XNAControl.getCamera().getRadio() - 1 * multiplyByState);
                    }
                }
                else
                {
                    XNAControl.getCamera().setRadio(XNAControl.getCamera().getRadio() + 1 * multiplyByState);
                }

                // dif is the relative radio change; going from 20 to 15 gives 5 divided by 20, or
                // 0.25.
                var dif = Math.Abs(XNAControl.getCamera().getRadio() - radio) / radio;
                var dif2 = vector3RealToZoom - XNAControl.getCamera().getTarget();
                dif2 *= delta >= 0 ? 1 : -1;
                // Only a positive delta shifts the target, by dif times the offset to
                // vector3RealToZoom; with 0.25 the target moves a quarter of the way toward that
                // point, so zooming in closes on it.
                if (delta > 0)
                {
                    XNAControl.getCamera().setTarget(XNAControl.getCamera().getTarget() + dif * dif2);
                }
                // The camera is rebuilt once, after both radio and target have changed.
                XNAControl.getCamera().UpdateCamara(XNAControl);

                // The pattern arrow is repositioned only in pattern mode and only when an arrow is
                // drawn or Marker1 exists.
                if (XNAControl.getMain().getConfiguration().getStatus() == StatusTerrain.Pattern)
                {
                    if (XNAControl.getMain().getTerrain().Pattern.DrawArrow || XNAControl.getMain().getTerrain().Pattern.Marker1 != null)
                    {
                        XNAControl.getMain().getTerrain().Pattern.updateArow(XNAControl);
                    }
                }

                // Arrows are updated for the new camera, and open radial menus on arrows,
                // geometric points, boreholes and zones are disposed; their references stay set.
                foreach (var iteration in XNAControl.getMain().getTerrain().ArrowList)
                {
                    iteration.update();
                    if (iteration.MyRadialMenu != null)
                    {
                        iteration.MyRadialMenu.Dispose();
                    }
                }
                foreach (var iteration in XNAControl.getMain().getTerrain().GeometricalPoints)
                {
                    if (iteration.MyRadialMenu != null)
                    {
                        iteration.MyRadialMenu.Dispose();
                    }
                }
                foreach (var iteration in XNAControl.getMain().getTerrain().BoreholesList)
                {
                    if (iteration.MyRadialMenu != null)
                    {
                        iteration.MyRadialMenu.Dispose();
                    }
                }
                foreach (var iteration in XNAControl.getMain().getTerrain().GeometricalZone)
                {
                    if (iteration.MyRadialMenu != null)
                    {
                        iteration.MyRadialMenu.Dispose();
                    }
                }


                // Show-information is recalculated on every tick unless aggressive performance is
                // on; in that mode it runs once, from the completion handler.
                if(!XNAControl.getMain().IsAggressivePerformanceEnabled)
                {
                    WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.calculateShowInformation();
                }

                // Stamped on each tick so the worker keeps waiting while the wheel is still
                // turning.
                lastUpdateMouseWheel = DateTime.Now;

                // The worker is created and its handlers attached once, so later ticks never add
                // duplicate handlers.
                if (backgroundWorkerMouseWheel == null)
                {
                    backgroundWorkerMouseWheel = new System.ComponentModel.BackgroundWorker();
                    backgroundWorkerMouseWheel.RunWorkerCompleted += this.BackgroundWorkerMouseWheel_RunWorkerCompleted;
                    backgroundWorkerMouseWheel.DoWork += this.BackgroundWorkerMouseWheel_DoWork;
                }

                // A tick that arrives while the worker is busy only pushes its wait further out
                // through the timestamp above.
                if (!backgroundWorkerMouseWheel.IsBusy)
                {
                    backgroundWorkerMouseWheel.RunWorkerAsync();
                }
            }
            catch { }
        }

        /// <summary>
        /// Waits until the wheel has been idle long enough, then recomputes VisibleHoles; with no
        /// boreholes VisibleHoles is left as it was.
        /// </summary>
        private void BackgroundWorkerMouseWheel_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
           if(XNAControl.getMain().IsAggressivePerformanceEnabled)
            {
                // Aggressive mode polls every 5 ms until AggressiveMouseWheelDelayMs have passed
                // since the last tick; a tick at 100 ms restarts the wait from there.
                while((DateTime.Now - lastUpdateMouseWheel).TotalMilliseconds < AggressiveMouseWheelDelayMs)
                {
                    System.Threading.Thread.Sleep(5);
                }
            }
            else
            {
                while ((DateTime.Now - lastUpdateMouseWheel).Milliseconds < 500) ;
            }
            

            // Same visibility filter as updateVisible, run off the calling thread once the wheel
            // has settled.
            if (XNAControl.getMain().getTerrain().BoreholesList.Count > 0)
            {
                var list = XNAControl.getMain().getTerrain().BoreholesList.Select(x => new { x, transformed = XNAControl.getMain().getXNA().getProjectedPointFromRealToScreen(x.Position) })
                                                .Where(x => x.transformed.Z < 1
                                                && x.transformed.X >= 0 && x.transformed.X <= XNAControl.getMain().getXNA().Width
                                                && x.transformed.Y >= 0 && x.transformed.Y <= XNAControl.getMain().getXNA().Height
                                                ).ToList();



                XNAControl.getMain().VisibleHoles = list.Select(x => x.x).ToList();
            }
        }

        /// <summary>
        /// Runs after DoWork ends and does the heavier refresh once per burst of wheel ticks.
        /// </summary>
        private void BackgroundWorkerMouseWheel_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {

            if (XNAControl.getMain().IsAggressivePerformanceEnabled)
            {
                WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.calculateShowInformation();
            }

            // Isolines are refreshed once per burst in both modes, after visible holes have been
            // recomputed.
            XNAControl.getMain().tryUpdateIsolines();
        }
    }
}
