/*
 * Handles a right-button press and a middle-button release on the 3D terrain view. MouseDownRight
 * reads the current terrain status from the configuration and first offers the click to whichever
 * tool owns that status, usually returning right after. If no tool takes it, the click runs
 * through a fixed chain of general steps: closing open radial menus, Ctrl-click deletion of
 * geometric points or boreholes, opening a radial menu on the first marker, point, borehole or
 * zone under the cursor, Ctrl+Shift deletion of connections, and the burden or spacing menus.
 * MouseMiddleUp lets the polyline tool react, rebuilds the list of boreholes whose projection lies
 * on screen, and reruns the crush-and-crack calculation. Both methods discard every exception, so
 * a failure partway keeps whatever steps already ran.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
    public partial class MouseEventsXNA
    {

        /// <summary>
        /// Dispatches a right-button press at screen point e. The order of the checks matters: the
        /// tool statuses tested near the top return before the general handling, so their clicks
        /// never reach the deletion or radial-menu code below. A status not matched there falls
        /// through, and one click may then trigger several of the later blocks.
        /// </summary>
        public void MouseDownRight(System.Drawing.Point e)
        {
            // The empty catch at the end of the method swallows any exception from every block
            // below, so a click that fails partway gives no sign of it.
            try
            {
                // Time-by-click and burden/spacing editing ignore right clicks entirely.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.TimeToolByClick || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditBurdenSpacing)
                {
                    return;
                }
                // In drag-connection mode the click only goes to the drag tool's time deletion,
                // and nothing after this runs.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DragConnection)
                {
                    XNAControl.getMain().DragConnection.tryDeleteTime(e);
                    return;
                }
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicToolRowsAndHoles)
                {
                    XNAControl.getMain().ElectronicTool2.tryDeleteTime(e);
                    return;
                }
                // FromBack consumes every right click, but only selected mode 3 does anything with
                // it.
                if(XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.FromBack)
                {
                    if(XNAControl.getMain().FromBack.SelectedMode == 3)
                    {
                        // Projects the screen point onto the scene. When there is no 3D hit, the
                        // click is dropped without starting a line.
                        var position = FindAltitud.GetXyzPosition(XNAControl.getMain(), new Vector2(e.X, e.Y));
                        if (position.founded)
                        {
                            // The hit point becomes the first end of the line, and the flag marks
                            // that a line is now being created.
                            XNAControl.getMain().FromBack.Position1 = position.position;
                            XNAControl.getMain().FromBack.IsCreatingLine = true;
                        }
                    }
                    return;
                }
                // In the polyline tool, Ctrl chooses between two right-click handlers. Either way
                // the click stops here.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.PolyLinesTool)
                {
                    var key  = XNAControl.getKeyboardState();
                    if (key.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) || key.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl))
                    {
                        XNAControl.getMain().getTerrain().PolyLinesToolElectronic.rightClickDownCtrol(e);
                    }
                    else
                    {
                        XNAControl.getMain().getTerrain().PolyLinesToolElectronic.rightClickDown(e);
                    }
                    
                    return;
                }
                // The CenterLift tool receives the press through its upMouseRight handler, and the
                // click ends here.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.CenterLift)
                {

                    XNAControl.getMain().CenterLift.upMouseRight(e);
                    return;
                }
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditPath)
                {

                    XNAControl.getMain().EditPath.tryDeleteConnection(e);
                    return;
                }
                // In cloud editing, only Ctrl+right click is consumed, to place the sphere.
                // Without Ctrl the click continues into the general handling below.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditCloud)
                {
                    var key = XNAControl.getKeyboardState();
                    if (key.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) || key.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl))
                    {
                        XNAControl.getMain().CloudEdition.positionateSphere(e);
                        return;
                    }
                    
                }
                // While a borehole is being moved, right clicks that get past the tool checks
                // above are ignored.
                if (XNAControl.getMain().IsMovingBorehole)
                    return;
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddElectronicByTool)
                {
                    XNAControl.getMain().ElectronicTool.tryDeleteTime(e);
                    return;
                }
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ElectronicDragAndConnect)
                {
                    XNAControl.getMain().ElectronicDragConnect.tryDeleteTime(e);
                    return;
                }
                // In Ruler, Look and AddVerticalLine, Ctrl+right click first tries the ruler and
                // then vertical-line deletion. The click stops at the first one that reports a
                // hit; otherwise it falls through to the general steps.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Ruler || 
                    XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Look || 
                    XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddVerticalLine)
                {
                    var key = XNAControl.getKeyboardState();
                    if (key.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) || key.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl))
                    {
                        if(Ruler.tryRightClick(XNAControl.getMain(), e))
                        {
                            return;
                        }
                        if (Elements_Class.GeometricElements.VerticalLine.tryDelete(e, XNAControl.getMain()))
                        {
                            return;
                        }
                    }
                }
                // For statuses listed in StatusThatCreatePolygon, every arrow's radial menu is
                // closed first. Then the first arrow near the cursor gets a menu. If no arrow is
                // near, PaintDash is toggled instead.
                if (XNAControl.getMain().getConfiguration().StatusThatCreatePolygon.Any(x => x == XNAControl.getMain().getConfiguration().getStatus()))
                {
                    bool dontDelete = true;
                    // Disposing in a separate first pass means at most one arrow menu is open once
                    // the second loop picks a hit.
                    for (int i = 0; i < XNAControl.getMain().getTerrain().ArrowList.Count; i++)
                    {
                        if(XNAControl.getMain().getTerrain().ArrowList[i].MyRadialMenu != null)
                        {
                            XNAControl.getMain().getTerrain().ArrowList[i].MyRadialMenu.Dispose();
                        }
                    }
                    for (int i = 0; i < XNAControl.getMain().getTerrain().ArrowList.Count; i++)
                    {
                        var point = XNAControl.getMain().getTerrain().ArrowList[i].sphere.Position;
                        float value = XNAControl.getFactorBasedOnCam(point);
                        point = XNAControl.getProjectedPointFromRealToScreen(point);
                        // Hit test: the arrow sphere's position is projected to screen and
                        // compared with the click. The pick radius is 0.3 times a camera-based
                        // factor, so a factor of 20 gives a radius of 6 screen units.
                        if (Vector2.Distance(new Vector2(point.X, point.Y), new Vector2(e.X, e.Y)) < .3f * value)
                        {
                            if(XNAControl.getMain().getTerrain().ArrowList[i].MyRadialMenu != null)
                            {
                                XNAControl.getMain().getTerrain().ArrowList[i].MyRadialMenu.Dispose();
                            }
                            // The menu is placed at the arrow's projected position rather than at
                            // the click, and PaintDash is switched off.
                            XNAControl.getMain().getTerrain().ArrowList[i].radialMenu(new System.Drawing.Point((int)point.X, (int)point.Y));
                            XNAControl.getMain().getTerrain().PaintDash = false;
                            dontDelete = false;
                            break;
                        }
                    }
                    if(dontDelete)
                        XNAControl.getMain().getTerrain().PaintDash = !XNAControl.getMain().getTerrain().PaintDash;
                }
                // Crest and toe editing remove the point under the cursor from their set and then
                // call update on the terrain's CrestAndToe. Neither block returns, so the click
                // goes on to the later steps.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.CrestEdit)
                {

                    TerrainClass.CrestAndToe.eliminatePointCrest(XNAControl.getMain(), e);
                    XNAControl.getMain().getTerrain().CrestAndToe.update();
                }
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.ToeEdit)
                {

                    TerrainClass.CrestAndToe.eliminatePointToe(XNAControl.getMain(), e);
                    XNAControl.getMain().getTerrain().CrestAndToe.update();
                }
                // In AddPolygon with Ctrl held, the first zone point within the pick radius is
                // removed from pointsZone. The inner catch keeps a failure here from skipping the
                // later blocks.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddPolygon) 
                {
                    try
                    {
                        var key = XNAControl.getKeyboardState();
                        if (key.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) || key.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl))
                        {
                            for (int i = 0; i < pointsZone.Count; i++)
                            {
                                var point = pointsZone[i].sphere.Position;
                                float value = XNAControl.getFactorBasedOnCam(point);
                                point = XNAControl.getProjectedPointFromRealToScreen(point);
                                if (Vector2.Distance(new Vector2(point.X, point.Y), new Vector2(e.X, e.Y)) < .3f * value)
                                {
                                    // Builds a new list without every entry that compares
                                    // unequal-false to the hit point. The immediate break means
                                    // index i is never reused against the new, shorter list.
                                    pointsZone = pointsZone.Where(x => x != pointsZone[i]).ToList();
                                    break;
                                }
                            }
                        }
                    }
                    catch { }
                }
                // With an active row in AddRow, every sphere's menu is closed first, then the
                // first sphere within the pick radius opens its menu at its projected position.
                // Unlike the arrow block, nothing changes when no sphere is hit.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddRow && XNAControl.getMain().AddRow1 != null)
                {
                    for (int i = 0; i < XNAControl.getMain().AddRow1.Spheres.Count; i++)
                    {
                        if (XNAControl.getMain().AddRow1.Spheres[i].MyRadialMenu != null)
                        {
                            XNAControl.getMain().AddRow1.Spheres[i].MyRadialMenu.Dispose();
                        }
                    }
                    for (int i = 0; i < XNAControl.getMain().AddRow1.Spheres.Count; i++)
                    {
                        var point = XNAControl.getMain().AddRow1.Spheres[i].sphere.Position;
                        float value = XNAControl.getFactorBasedOnCam(point);
                        point = XNAControl.getProjectedPointFromRealToScreen(point);
                        if (Vector2.Distance(new Vector2(point.X, point.Y), new Vector2(e.X, e.Y)) < .3f * value)
                        {
                            XNAControl.getMain().AddRow1.Spheres[i].radialMenu(new System.Drawing.Point((int)point.X, (int)point.Y));
                            break;
                        }
                    }
                }
                // RowsLineTool follows the same close-then-open pattern for the line control box
                // points, using the same 0.3-times-factor pick radius.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.RowsLineTool)
                {
                    for (int i = 0; i < XNAControl.getMain().LineControlBox.pointList.Count; i++)
                    {
                        if (XNAControl.getMain().LineControlBox.pointList[i].MyRadialMenu != null)
                        {
                            XNAControl.getMain().LineControlBox.pointList[i].MyRadialMenu.Dispose();
                        }
                    }
                    for (int i = 0; i < XNAControl.getMain().LineControlBox.pointList.Count; i++)
                    {
                        var point = XNAControl.getMain().LineControlBox.pointList[i].sphere.Position;
                        float value = XNAControl.getFactorBasedOnCam(point);
                        point = XNAControl.getProjectedPointFromRealToScreen(point);
                        if (Vector2.Distance(new Vector2(point.X, point.Y), new Vector2(e.X, e.Y)) < .3f * value)
                        {
                            if (XNAControl.getMain().LineControlBox.pointList[i].MyRadialMenu != null)
                            {
                                XNAControl.getMain().LineControlBox.pointList[i].MyRadialMenu.Dispose();
                            }
                            XNAControl.getMain().LineControlBox.pointList[i].radialMenu(new System.Drawing.Point((int)point.X, (int)point.Y));
                            break;
                        }
                    }
                }
                // Ctrl without Shift is a delete gesture. tryDeleteMe returns true when it removed
                // its point, and the loop stops there. Only when no geometric point was removed is
                // a borehole deletion tried, and the borehole lines are refreshed only if that
                // succeeded.
                if (XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) || XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl))
                {
                    if (!(XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftShift) || XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightShift)))
                    {
                        bool foundPoint = false;
                        foreach (var point in XNAControl.getMain().getTerrain().GeometricalPoints)
                        {
                            foundPoint = point.tryDeleteMe(e, XNAControl.getMain());
                            if (foundPoint)
                            {
                                break;
                            }
                        }
                        if (!foundPoint)
                        {
                            if (MouseEventsLeftButtonUp.Deleteborehole(XNAControl, e))
                            {
                                Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(XNAControl.getMain());
                            }
                        }
                    }
                }
                // Closes every open radial menu on boreholes, geometric points and both pattern
                // markers, so at most one of these has a menu after the steps below.
                foreach (var t in XNAControl.getMain().getTerrain().BoreholesList)
                {
                    if (t.MyRadialMenu != null)
                    {
                        t.MyRadialMenu.Dispose();
                    }
                }
                foreach (var gp in XNAControl.getMain().getTerrain().GeometricalPoints)
                {
                    if (gp.MyRadialMenu != null)
                    {
                        gp.MyRadialMenu.Dispose();
                    }
                }
                if (XNAControl.getMain().getTerrain().Pattern.Marker1 != null && XNAControl.getMain().getTerrain().Pattern.Marker1.MyRadialMenu != null)
                {
                    XNAControl.getMain().getTerrain().Pattern.Marker1.MyRadialMenu.Dispose();
                }
                if (XNAControl.getMain().getTerrain().Pattern.Marker2 != null && XNAControl.getMain().getTerrain().Pattern.Marker2.MyRadialMenu != null)
                {
                    XNAControl.getMain().getTerrain().Pattern.Marker2.MyRadialMenu.Dispose();
                }
                bool found = false;
                // With neither Ctrl nor Shift held, the first item hit in this order gets a radial
                // menu at its projected screen position: pattern marker 1, marker 2, any geometric
                // point, then a borehole. Each hit returns at once, so later items are not tested.
                if (!(XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) || XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl)))
                {
                    if (!(XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftShift) || XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightShift)))
                    {
                        if (XNAControl.getMain().getTerrain().Pattern.Marker1 != null && XNAControl.getMain().getTerrain().Pattern.Marker1.verifyIfTouchme(e, XNAControl.getMain(), 1f))
                        {
                            var sp = XNAControl.getProjectedPointFromRealToScreen(XNAControl.getMain().getTerrain().Pattern.Marker1.sphere.Position);
                            XNAControl.getMain().getTerrain().Pattern.Marker1.radialMenu(new System.Drawing.Point((int)sp.X, (int)sp.Y));
                            return;
                        }
                        if (XNAControl.getMain().getTerrain().Pattern.Marker2 != null && XNAControl.getMain().getTerrain().Pattern.Marker2.verifyIfTouchme(e, XNAControl.getMain(), 1f))
                        {
                            var sp = XNAControl.getProjectedPointFromRealToScreen(XNAControl.getMain().getTerrain().Pattern.Marker2.sphere.Position);
                            XNAControl.getMain().getTerrain().Pattern.Marker2.radialMenu(new System.Drawing.Point((int)sp.X, (int)sp.Y));
                            return;
                        }
                        foreach (var gp in XNAControl.getMain().getTerrain().GeometricalPoints)
                        {
                            if (gp.verifyIfTouchme(e, XNAControl.getMain()))
                            {
                                var sp = XNAControl.getProjectedPointFromRealToScreen(gp.sphere.Position);
                                gp.radialMenu(new System.Drawing.Point((int)sp.X, (int)sp.Y));
                                found = true;
                                return;
                            }
                        }
                        // Borehole candidates come from the mouse-box subdivision at the mouse's
                        // current 3D position rather than from the whole list. Burden and spacing
                        // editing skip this, because they get their own menus at the end of the
                        // method.
                        var boreHole = XNAControl.MouseEvents.MouseBoxDivision.GetHoles(XNAControl.MouseEvents.MouseActualPositionV3);
                        if (XNAControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.EditBurden &&
                            XNAControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.EditSpacing &&
                            !found)
                        {
                            foreach (var t in boreHole)
                            {
                                if (t.verifyIntersection(e))
                                {
                                    var sp = XNAControl.getProjectedPointFromRealToScreen(t.Position);
                                    t.radialMenu(new System.Drawing.Point((int)sp.X, (int)sp.Y));
                                    return;
                                }
                            }
                        }

                        // In Look and AddPolygon, the click is projected to 3D and every zone
                        // whose polygon contains it is collected, while each zone's menu reference
                        // is cleared. A single match opens its menu at the click. Several matches
                        // open a SelectZone dialog that receives this object.
                        if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Look || XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddPolygon)
                        {
                            FindAltitud.boolPlusPosition positionFounded = FindAltitud.GetXyzPosition(XNAControl.getMain(), e);
                            // If the projection finds no hit, founded is false and no zone is
                            // collected, so no menu opens.
                            MouseActualPositionV3OnClickMove = positionFounded;
                            List<Elements_Class.GeometricElements.DrawElements.GeometricalZone> geometricalZone = new List<Elements_Class.GeometricElements.DrawElements.GeometricalZone>();
                            // Cleared before the dialog, so only a zone set while the dialog is
                            // open leads to the menu below.
                            geometricZoneRadial = null;
                            for (int i = 0; i < XNAControl.getMain().getTerrain().GeometricalZone.Count; i++)
                            {
                                XNAControl.getMain().getTerrain().GeometricalZone[i].MyRadialMenu = null;
                                if (MouseActualPositionV3OnClickMove.founded)
                                {
                                    if (MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(XNAControl.getMain().getTerrain().GeometricalZone[i].points, MouseActualPositionV3OnClickMove.position))
                                    {
                                        geometricalZone.Add(XNAControl.getMain().getTerrain().GeometricalZone[i]);
                                    }
                                }
                            }
                            if(geometricalZone.Count == 1)
                            {
                                geometricalZone.First().radialMenu(new System.Drawing.Point(e.X, e.Y), XNAControl.getMain());
                            }
                            else if(geometricalZone.Count > 1)
                            {
                                Controles.SelectZone select = new Controles.SelectZone(geometricalZone, this);
                                // ShowDialog blocks until the dialog closes, so
                                // geometricZoneRadial is read only after the user has finished
                                // with it.
                                select.ShowDialog();
                                if(geometricZoneRadial != null)
                                {
                                    geometricZoneRadial.radialMenu(new System.Drawing.Point(e.X, e.Y), XNAControl.getMain());
                                }
                            }

                        }
                    }
                }
                // Ctrl+Shift tries to delete a connection under the cursor. Ctrl alone was handled
                // by the deletion block above.
                if (XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) || XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl))
                {
                    if (XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftShift) || XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightShift))
                    {
                        Elements_Class.DetonatorAndConnections.Connection.tryDeleteByRightClick(e, XNAControl.getMain());
                    }
                }
                // The borehole list here is taken through Main.GetInstance rather than through
                // XNAControl.
                var bhl = Main.GetInstance(null).getTerrain().BoreholesList;
                // In burden editing, every borehole whose burden handle is hit opens a burden menu
                // at the projected burden position. The loop does not stop at the first hit, so
                // overlapping handles each open a menu.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditBurden)
                {
                    foreach (var bh in bhl)
                    {
                        if (bh.verifyIntersectionBurdenSpacingPosition(e, true))
                        {
                            var sp = XNAControl.getProjectedPointFromRealToScreen(bh.PositionBurden);
                            bh.radialMenuBurden(new System.Drawing.Point((int)sp.X, (int)sp.Y));
                        }
                    }
                }
                // Same as the burden pass, but false selects the spacing handle and the menu is
                // placed at the projected spacing position.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditSpacing)
                {
                    foreach (var bh in bhl)
                    {
                        if (bh.verifyIntersectionBurdenSpacingPosition(e, false))
                        {
                            var sp = XNAControl.getProjectedPointFromRealToScreen(bh.PositionSpacing);
                            bh.radialMenuSpacing(new System.Drawing.Point((int)sp.X, (int)sp.Y));
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Handles a middle-button release. The polyline tool gets the event first. The list of
        /// on-screen boreholes is then recomputed, and the crush-and-crack calculation is rerun.
        /// Every exception is discarded.
        /// </summary>
        public void MouseMiddleUp(System.Drawing.Point e)
        {
            try
            {
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.PolyLinesTool)
                {
                    XNAControl.getMain().getTerrain().PolyLinesToolElectronic.middleClickUp(e);
                }

                if (XNAControl.getMain().getTerrain().BoreholesList.Count > 0)
                {
                    // A borehole counts as visible when its projected Z is below 1 and its X and Y
                    // lie within 0..Width and 0..Height, inclusive at both ends. For example, with
                    // a width of 800, a projected X of 800 is kept and 801 is dropped.
                    var visible = (from x in XNAControl.getMain().getTerrain().BoreholesList
                                   let transformed = XNAControl.getMain().getXNA().getProjectedPointFromRealToScreen(x.Position)
                                   where transformed.Z < 1f && transformed.X >= 0f && transformed.X <= XNAControl.getMain().getXNA().Width && transformed.Y >= 0f && transformed.Y <= XNAControl.getMain().getXNA().Height
                                   select new { x, transformed }).ToList();
                    // Only the boreholes are stored; the projected coordinates are thrown away.
                    XNAControl.getMain().VisibleHoles = (from x in visible
                                                         select x.x).ToList();
                }
                else
                {
                    // With no boreholes, VisibleHoles is reset to an empty list instead of keeping
                    // an older selection.
                    XNAControl.getMain().VisibleHoles = new List<Elements_Class.Borehole.Borehole>();
                }
                // A new CrushAndCrack is created on each release, and calculateAll runs over the
                // main instance after VisibleHoles has been updated.
                Elements_Class.Borehole.CrushAndCrack crushAndCrack = new Elements_Class.Borehole.CrushAndCrack();
                crushAndCrack.calculateAll(XNAControl.getMain());
            }
            catch { }
        }
    }
}
