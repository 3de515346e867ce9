/*
 * Handles a left mouse-button press on the 3D terrain view, turning the clicked pixel into an
 * action chosen by the current terrain status in the configuration. The press is first recorded in
 * fields shared across this partial class, and Ruler mode is then handled and returns early.
 * Otherwise the camera angles are snapshotted, open radial menus are closed, and any pending
 * geometrical-point move is finished. A switch then hands the click to the tool for the active
 * status, which either delegates to a tool object or records a selected hole, point or first
 * vertex in shared state. A final Ctrl-click check adds hole selection, and every exception is
 * swallowed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using static WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud;
using Point = System.Drawing.Point;
using Color = Microsoft.Xna.Framework.Color;
using Keys = Microsoft.Xna.Framework.Input.Keys;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
    public partial class MouseEventsXNA
    {
        /// <summary>
        /// Takes the press position in control pixel coordinates. Results are side effects only:
        /// fields of this class, the terrain, the main object and the tool objects are updated.
        /// Nothing is returned, and a failure anywhere leaves whatever was already changed in
        /// place.
        /// </summary>
        public void MouseDownLeft(Point e)
        {
            // Everything below runs inside one try whose catch discards any exception. Steps done
            // before a failing one, such as setting the pressed flag, dispose calls or an undo
            // save, are therefore kept even when the tool's own step throws.
            try
            {
                // While a borehole is being moved, the press is ignored entirely. The pressed flag
                // and the click position are left as they were.
                if (XNAControl.getMain().IsMovingBorehole)
                {
                    return;
                }

                // Set before any status-specific work, so it holds even in Ruler mode and in
                // statuses whose case does nothing.
                leftButoonPressed = true;

                // Kept as the raw pixel where the button went down, independent of the world
                // position computed from it.
                MouseDownClickPosition = e;

                // Ruler mode is handled on its own and returns early. Camera angles are not
                // snapshotted, radial menus are not closed and the status switch is never reached.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Ruler)
                {
                    // If the press lands on an existing ruler's text, that ruler is remembered for
                    // editing and no new measurement is started.
                    var touchRuler = Ruler.tryTouchText(XNAControl.getMain(), e);

                    if (touchRuler != null)
                    {
                        rulerTextChange = touchRuler;
                    }
                    else
                    {
                        // A new measurement starts from an empty list with exactly one point. The
                        // point snaps to a borehole's position when the click hits a hole, and
                        // otherwise uses the current mouse world position.
                        XNAControl.getMain().RulerPosition = new List<Vector3>();
                        var newBorehole = Elements_Class.Borehole.Borehole
                            .verifyPointGetBorehole(e, XNAControl.getMain());
                        if (newBorehole == null)
                            XNAControl.getMain().RulerPosition.Add(MouseActualPositionV3);
                        else XNAControl.getMain().RulerPosition.Add(newBorehole.Position);
                    }

                    // Leaves before any of the shared preparation below.
                    return;
                }

                // The camera's vertical and horizontal angles at the moment of the press are
                // stored in fields of this class, so later code can compare against them.
                vAngleInitial = XNAControl.getCamera().getVAngle();
                hAngleInitial = XNAControl.getCamera().getHAngle();

                // Only in statuses listed in StatusThatCreatePolygon. The unconditional break ends
                // the loop after index 0, so at most ArrowList[0]'s radial menu is disposed, and
                // an empty list skips the loop.
                if (XNAControl.getMain().getConfiguration().StatusThatCreatePolygon.Any(x =>
                        x == XNAControl.getMain().getConfiguration().getStatus()))
                    for (var id = 0; id < XNAControl.getMain().getTerrain().ArrowList.Count; id++)
                    {
                        // Dispose is called only on a non-null menu; the reference itself is not
                        // cleared here.
                        if (XNAControl.getMain().getTerrain().ArrowList[id].MyRadialMenu != null)
                            XNAControl.getMain().getTerrain().ArrowList[id].MyRadialMenu.Dispose();
                        break;
                    }

                // Every press outside Ruler mode closes any radial menu open on a borehole,
                // whatever the active status.
                foreach (var borehole in XNAControl.getMain().getTerrain().BoreholesList)
                    if (borehole.MyRadialMenu != null)
                        borehole.MyRadialMenu.Dispose();

                // Radial menus on geometrical points are closed the same way.
                foreach (var geometricPoint in XNAControl.getMain().getTerrain().GeometricalPoints)
                    if (geometricPoint.MyRadialMenu != null)
                        geometricPoint.MyRadialMenu.Dispose();


                // A geometrical point left selected for moving is released by the next press when
                // no pattern marker exists. This applies only outside MoveGeometricPoint status,
                // so the point being moved in that status is not dropped here. It is redrawn in
                // place at 0.3f in the color (178, 58, 0).
                if (XNAControl.getMain().getTerrain().GeometricalPointToMove != null &&
                    XNAControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain
                        .MoveGeometricPoint &&
                    XNAControl.getMain().getTerrain().Pattern.Marker1 == null)
                {
                    // The point keeps its current sphere position and only its size and color
                    // change.
                    XNAControl.getMain().getTerrain().GeometricalPointToMove.update(
                        XNAControl.getMain().getTerrain().GeometricalPointToMove.sphere.Position
                        , 0.3f, XNAControl,
                        new Color(178, 58, 0));
                    // Clearing the reference ends the move, and this block is skipped on the next
                    // press.
                    XNAControl.getMain().getTerrain().GeometricalPointToMove = null;
                }
                else if (XNAControl.getMain().getTerrain().GeometricalPointToMove != null &&
                         XNAControl.getMain().getTerrain().Pattern.Marker1 != null)
                {
                    // With a pattern marker present the point is released whatever the status.
                    // When the grid is shown, the point is moved to the position returned by
                    // Grid.getMagnetc for its current spot.
                    if (XNAControl.getMain().getConfiguration().ShowGrid)
                    {
                        // Redrawn at size 1f in purple at the grid-adjusted position.
                        XNAControl.getMain().getTerrain().GeometricalPointToMove.update(
                            XNAControl.getMain().Grid.getMagnetc(XNAControl.getMain().getTerrain()
                                .GeometricalPointToMove.sphere.Position)
                            , 1f, XNAControl,
                            Color.Purple);

                        // The pattern line is rebuilt from Marker1 and Marker2, so it picks up any
                        // marker that the update above changed.
                        XNAControl.getMain().getTerrain().Pattern.Line = new Elements_Class.GeometricElements
                            .DrawElements.Line(XNAControl.getMain().getTerrain().Pattern.Marker1,
                                XNAControl.getMain().getTerrain().Pattern.Marker2, XNAControl.getMain(), false);
                    }
                    else
                    {
                        // Without the grid, the point stays where it is and only its size and
                        // color change.
                        XNAControl.getMain().getTerrain().GeometricalPointToMove.update(
                            XNAControl.getMain().getTerrain().GeometricalPointToMove.sphere.Position
                            , 1f, XNAControl,
                            Color.Purple);
                    }

                    // Both marker branches end the move the same way.
                    XNAControl.getMain().getTerrain().GeometricalPointToMove = null;

                    // The pattern's arrow is updated after the point has been released.
                    XNAControl.getMain().getTerrain().Pattern.updateArow(XNAControl);
                }


                // Reset on every press. Only the PolyLinesTool case sets it back to true, when
                // Shift is held.
                avoidCreatePolyLinesTool = false;


                // Holes near the current mouse world position, taken from the spatial box
                // division. They are computed for every status, but only the Boretrack swap and
                // move-borehole cases use them.
                var boxHolesSelected =
                    XNAControl.MouseEvents.MouseBoxDivision.GetHoles(XNAControl.MouseEvents.MouseActualPositionV3);
                // Shorthand for the spacing, burden and azimuth cases below. It refers to the same
                // list object as the terrain's BoreholesList.
                var boreholeList = XNAControl.getMain().getTerrain().BoreholesList;

                // Exactly one case runs for the current status. Statuses without a case do nothing
                // here and fall through to the Ctrl-selection check after the switch.
                switch (XNAControl.getMain().getConfiguration().getStatus())
                {
                    // Drag-connection mode hands the raw pixel to its own handler.
                    case Configuration.StatusTerrain.DragConnection:
                        // Only the click position is passed on.
                        XNAControl.getMain().DragConnection.MouseDownLeft(e);
                        break;
                    // MWD data view either starts a vertical plane line or lets the MWD view's
                    // plane calculation check the click.
                    case Configuration.StatusTerrain.MWDDataShow:
                        // The line start is found with the stored mouseActualPosition, not the
                        // pixel argument.
                        if (Main.GetInstance().PlanesCalculation.IsDrawingLine)
                        {
                            // The result carries a found flag and a position. When nothing is
                            // found, the existing VerticalPlanePoints list is left untouched.
                            var xyz = GetXyzPosition(mouseActualPosition);
                            // A new line restarts from a fresh list holding only this point.
                            if (xyz.founded)
                            {
                                // Replacing the list drops any earlier points.
                                Main.GetInstance().PlanesCalculation.VerticalPlanePoints = new List<Vector3>();
                                Main.GetInstance().PlanesCalculation.VerticalPlanePoints.Add(xyz.position);
                            }
                        }
                        else
                            Main.GetInstance().MWDView?.PlanesCalculation.VerifyMouse(e);

                        // When the MWD view is null, the null-conditional call does nothing.
                        break;
                    // Picks the hole to measure floating distances from.
                    case Configuration.StatusTerrain.FloatingHolesDistance:
                        // Finds the borehole under the cursor, if any.
                        var touchBh = Elements_Class.Borehole.Borehole
                            .verifyPointGetBorehole(e, XNAControl.getMain());
                        // A click that misses every hole keeps the previous selection instead of
                        // clearing it.
                        if (touchBh != null) XNAControl.getMain().FloatingDistanceCalculation.SelectedHole = touchBh;
                        break;
                    // Moving a hole along a line is handled entirely by that tool.
                    case Configuration.StatusTerrain.MoveHoleOverLine:
                        // Only the click position is passed.
                        XNAControl.getMain().BoreholeMoveOverLine.mouseDown(e);
                        break;
                    // Shift suppresses the tool and only raises avoidCreatePolyLinesTool. Ctrl
                    // without Shift sends a middle-click down, and a plain click sends a
                    // left-click down.
                    case Configuration.StatusTerrain.PolyLinesTool:
                        // Either Shift key counts.
                        if (!XNAControl.getKeyboardState().IsKeyDown(Keys.LeftShift) &&
                            !XNAControl.getKeyboardState().IsKeyDown(Keys.RightShift))
                        {
                            // Ctrl here makes the tool treat the left press as a middle click.
                            if (XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl) ||
                                XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl))
                                XNAControl.getMain().getTerrain().PolyLinesToolElectronic.middleClickDown(e);
                            else
                            {
                                // A plain left press, with no modifier keys held.
                                XNAControl.getMain().getTerrain().PolyLinesToolElectronic.leftClickDown(e);
                            }
                        }
                        else
                        {
                            // Records that this press must not create polylines.
                            avoidCreatePolyLinesTool = true;
                        }

                        // End of the polyline tool case.
                        break;
                    // Starts a new azimuth reference. P1 and P2 are set to the same point, so the
                    // reference begins with zero length. A borehole under the cursor takes
                    // priority over the terrain point.
                    case Configuration.StatusTerrain.EditAzimuthReference:
                        // Hit test against the boreholes.
                        var bor = Elements_Class.Borehole.Borehole
                            .verifyPointGetBorehole(e, XNAControl.getMain());
                        // The hole's own position is used, not the terrain under the cursor.
                        if (bor != null)
                        {
                            // P1 takes the hole position.
                            XNAControl.getMain().getTerrain().AzimuthReference.P1 = bor.Position;
                            // P2 takes the value of P1.
                            XNAControl.getMain().getTerrain().AzimuthReference.P2 =
                                XNAControl.getMain().getTerrain().AzimuthReference.P1;
                        }
                        else
                        {
                            // With no hole hit, the terrain position under the pixel is looked up.
                            var getAlti =
                                GetXyzPosition(XNAControl.getMain(), e);
                            // If no terrain point is found either, the existing reference is left
                            // unchanged.
                            if (getAlti.founded)
                            {
                                // P1 takes the terrain point.
                                XNAControl.getMain().getTerrain().AzimuthReference.P1 = getAlti.position;
                                // P2 again takes the value of P1.
                                XNAControl.getMain().getTerrain().AzimuthReference.P2 =
                                    XNAControl.getMain().getTerrain().AzimuthReference.P1;
                            }
                        }

                        // End of the azimuth reference case.
                        break;
                    // Clicking a hole adds a label to it; clicks that miss every hole are ignored.
                    case Configuration.StatusTerrain.EditLabel:
                        // Hit test for the hole to label.
                        var borehole = Elements_Class.Borehole.Borehole
                            .verifyPointGetBorehole(e, XNAControl.getMain());
                        // addLabel2Hole is called only when a hole was hit.
                        if (borehole != null) XNAControl.getMain().EditLabels.addLabel2Hole(borehole);
                        break;
                    // The center-lift tool receives the pixel. This status is also excluded from
                    // the Ctrl-selection check below.
                    case Configuration.StatusTerrain.CenterLift:
                        // Handled by the center-lift tool.
                        XNAControl.getMain().CenterLift.downMouse(e);
                        break;
                    // Row-by-row mode first refreshes VisibleHoles, then lets the line control box
                    // check the click.
                    case Configuration.StatusTerrain.RowsOneByOne:
                        // With no boreholes, VisibleHoles keeps whatever it held before.
                        if (XNAControl.getMain().getTerrain().BoreholesList.Count > 0)
                        {
                            // Each hole is projected to screen coordinates and kept only if it
                            // falls strictly inside the primary screen's width and height. Edges
                            // count as outside. For example, on a 1920×1080 screen a hole
                            // projected to (1920, 500) or (0, 300) is dropped, and one at (960,
                            // 540) is kept.
                            var calculateDirectionBoreholeProjFromRealToScreen = XNAControl.getMain().getTerrain()
                                .BoreholesList.Select(x => new
                                {
                                    bor = x,
                                    pos = XNAControl.getProjectedPointFromRealToScreen(x.Position)
                                }).Where(x => x.pos.X > 0 && x.pos.X < SystemParameters.PrimaryScreenWidth &&
                                              x.pos.Y > 0 && x.pos.Y < SystemParameters.PrimaryScreenHeight).ToList();

                            // Only the boreholes survive; their projected positions are discarded.
                            XNAControl.getMain().VisibleHoles = calculateDirectionBoreholeProjFromRealToScreen
                                .Select(x => x.bor).ToList();
                        }

                        // Runs even when there are no boreholes, using the control box's current
                        // color.
                        XNAControl.getMain().LineControlBox.verifyDirectly(e,
                            XNAControl.getMain().LineControlBox.getColor());
                        // End of the row-by-row case.
                        break;
                    // Path editing tries a touch only when at least one borehole exists.
                    case Configuration.StatusTerrain.EditPath:
                        // The borehole count is checked before calling tryTouch.
                        if (XNAControl.getMain().getTerrain().BoreholesList.Count > 0)
                            XNAControl.getMain().EditPath.tryTouch(e);
                        // End of the path editing case.
                        break;
                    // In cloud editing, only a Ctrl-click positions the sphere; a plain click does
                    // nothing here.
                    case Configuration.StatusTerrain.EditCloud:
                        // Either Ctrl key counts.
                        if (XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl) ||
                            XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl))
                            XNAControl.getMain().CloudEdition.positionateSphere(e);


                        // End of the cloud editing case.
                        break;
                    // Only the first nearby hole whose box the click intersects is considered. If
                    // that hole has boretrack measures, its index in BoreholesList becomes the
                    // selected hole.
                    case Configuration.StatusTerrain.BoretrackSwaptHole:
                        // Loops over the holes near the mouse.
                        for (var i = 0; i < boxHolesSelected.Count; i++)
                            if (boxHolesSelected[i].verifyIntersection(e))
                            {
                                // The index is found by exact Position equality. If no hole
                                // matches, FindIndex stores -1.
                                if (boxHolesSelected[i].BoretrackMeasure.Count > 0)
                                    XNAControl.getMain().getTerrain().BoretrackSelectionHole =
                                        XNAControl.getMain().getTerrain().BoreholesList.FindIndex(x =>
                                            x.Position == boxHolesSelected[i].Position);

                                // Stops at the first intersected hole, even if it had no measures
                                // and nothing was selected.
                                break;
                            }

                        // End of the Boretrack swap case.
                        break;
                    // Selects the circle center: an existing geometrical point under the cursor,
                    // or else a new point added at the terrain position.
                    case Configuration.StatusTerrain.AddGeometricCircle:
                    {
                        // Tells the fallback below whether an existing point was hit.
                        var touchPoint = false;
                        // Uses the first point whose hit test passes.
                        foreach (var g in XNAControl.getMain().getTerrain().GeometricalPoints)
                            if (g.verifyIfTouchme(e, XNAControl.getMain()))
                            {
                                // Undo state is saved before the selection and buffer changes,
                                // once per press.
                                XNAControl.getMain().UndoRedoClass.save();
                                // The touched point becomes the selected circle.
                                XNAControl.getMain().getTerrain().GeometricCircleSelected = g;
                                // Both vertex buffers are set to null on the selected point.
                                XNAControl.getMain().getTerrain().GeometricCircleSelected.VertexBufferCircuference =
                                    null;
                                // Clears the second buffer.
                                XNAControl.getMain().getTerrain().GeometricCircleSelected.VertexBufferCircle = null;
                                // Skips adding a new point.
                                touchPoint = true;
                                // Stops at the first hit.
                                break;
                            }

                        // Runs only when no existing point was touched.
                        if (!touchPoint)
                        {
                            // Looks up the terrain point under the click.
                            var getPosAlti =
                                GetXyzPosition(XNAControl.getMain(), e);
                            // If no terrain point is found, nothing is saved, added or selected.
                            if (getPosAlti.founded)
                            {
                                // Undo is saved before the point is added.
                                XNAControl.getMain().UndoRedoClass.save();
                                // The point is added through the button-up helper.
                                MouseEventsLeftButtonUp.AddPoint(XNAControl, getPosAlti, true);
                                // The last element of GeometricalPoints is taken as the selected
                                // circle.
                                XNAControl.getMain().getTerrain().GeometricCircleSelected =
                                    XNAControl.getMain().getTerrain().GeometricalPoints.Last();
                                // Its circumference buffer is cleared like an existing point's.
                                XNAControl.getMain().getTerrain().GeometricCircleSelected
                                    .VertexBufferCircuference = null;
                                // Its circle buffer is cleared as well.
                                XNAControl.getMain().getTerrain().GeometricCircleSelected.VertexBufferCircle = null;
                            }
                        }
                    }
                        // End of the circle case.
                        break;
                    // Lines and arrows share one flow: the first point is an existing geometrical
                    // point under the cursor, or a new point added at the terrain position.
                    case Configuration.StatusTerrain.AddGeometricLine:
                    // Arrows use the same first-point logic as lines.
                    case Configuration.StatusTerrain.AddGeometricArrow:
                    {
                        // Tells the fallback below whether an existing point was hit.
                        var touchPoint = false;
                        // Uses the first point whose hit test passes.
                        foreach (var g in XNAControl.getMain().getTerrain().GeometricalPoints)
                            if (g.verifyIfTouchme(e, XNAControl.getMain()))
                            {
                                // Undo is saved before LineFirstPoint changes.
                                XNAControl.getMain().UndoRedoClass.save();
                                // The touched point becomes the line's first point.
                                XNAControl.getMain().getTerrain().LineFirstPoint = g;
                                // Skips adding a new point.
                                touchPoint = true;
                                // Stops at the first hit.
                                break;
                            }

                        // Runs only when no existing point was touched.
                        if (!touchPoint)
                        {
                            // Looks up the terrain point under the click.
                            var getPosAlti =
                                GetXyzPosition(XNAControl.getMain(), e);
                            // If no terrain point is found, LineFirstPoint keeps its previous
                            // value.
                            if (getPosAlti.founded)
                            {
                                // Undo is saved before the point is added.
                                XNAControl.getMain().UndoRedoClass.save();
                                // The point is added through the button-up helper.
                                MouseEventsLeftButtonUp.AddPoint(XNAControl, getPosAlti, true);
                                // The last element of GeometricalPoints becomes the line's first
                                // point.
                                XNAControl.getMain().getTerrain().LineFirstPoint =
                                    XNAControl.getMain().getTerrain().GeometricalPoints.Last();
                            }
                        }
                    }
                        // End of the line and arrow case.
                        break;
                    // The press ends point moving: the arrow is recolored blue and the status
                    // saved in PreviousStatusTerrain is restored.
                    case Configuration.StatusTerrain.MovePoint:
                        // Recolors the move arrow blue.
                        XNAControl.getMain().getTerrain().ArrowMovePoint.update(Color.Blue);
                        // The restored status is what the Ctrl-selection check after the switch
                        // reads, not MovePoint.
                        XNAControl.getMain().getConfiguration().setStatusTerrain(XNAControl.getMain().getTerrain()
                            .PreviousStatusTerrain);

                        // End of the point moving case.
                        break;
                    // Both move modes pick the hole to drag from the nearby holes.
                    case Configuration.StatusTerrain.MoveBorehole:
                    // Fixed-toe moving uses the same selection.
                    case Configuration.StatusTerrain.MoveBoreholeFixedToe:
                        // Only the first hole whose box the click intersects is tried.
                        for (var i = 0; i < boxHolesSelected.Count; i++)
                            if (boxHolesSelected[i].verifyIntersection(e))
                            {
                                // With no multi-selection, the hit hole becomes BoreholeToMove.
                                // With a multi-selection, it does so only if the hit hole's
                                // GlobalId is in BoreholeListToMove; otherwise BoreholeToMove is
                                // unchanged. The index is found by exact Position equality, and -1
                                // means no match.
                                if (XNAControl.getMain().getTerrain().BoreholeListToMove.Count == 0)
                                    XNAControl.getMain().getTerrain().BoreholeToMove = XNAControl.getMain().getTerrain()
                                        .BoreholesList
                                        .FindIndex(x => x.Position == boxHolesSelected[i].Position);
                                else if (XNAControl.getMain().getTerrain().BoreholeListToMove.Any(x =>
                                             x.GlobalId == boxHolesSelected[i].GlobalId))
                                    XNAControl.getMain().getTerrain().BoreholeToMove = XNAControl.getMain().getTerrain()
                                        .BoreholesList
                                        .FindIndex(x => x.Position == boxHolesSelected[i].Position);

                                // The search stops at the first intersected hole, even when it was
                                // rejected.
                                break;
                            }

                        // End of the borehole moving case.
                        break;
                    // The first geometrical point under the cursor is picked for moving and
                    // redrawn red at 0.3f. It stays pending until a later press releases it in the
                    // block near the top.
                    case Configuration.StatusTerrain.MoveGeometricPoint:
                        // Loops over all geometrical points.
                        for (var i = 0; i < XNAControl.getMain().getTerrain().GeometricalPoints.Count; i++)
                            if (XNAControl.getMain().getTerrain().GeometricalPoints[i]
                                .verifyIfTouchme(e, XNAControl.getMain()))
                            {
                                // Undo is saved before the selection changes.
                                XNAControl.getMain().UndoRedoClass.save();
                                // The touched point becomes GeometricalPointToMove.
                                XNAControl.getMain().getTerrain().GeometricalPointToMove =
                                    XNAControl.getMain().getTerrain().GeometricalPoints[i];
                                // Redrawn red in place.
                                XNAControl.getMain().getTerrain().GeometricalPoints[i].update(
                                    XNAControl.getMain().getTerrain().GeometricalPoints[i].sphere.Position
                                    , 0.3f, XNAControl,
                                    Color.Red);
                                // Stops at the first hit.
                                break;
                            }

                        // End of the geometrical point moving case.
                        break;
                    // When the pattern arrow is drawn, a click near Points[0] sets Update and a
                    // click near Points[1] sets Rotation. The points are compared directly with
                    // the click's pixel coordinates. Both flags can be set by one click. For
                    // example, a click at (100, 100) with Points[0] at (110, 110) is about 14.1 px
                    // away, which is below 24, so Update becomes true.
                    case Configuration.StatusTerrain.Pattern:
                        if (XNAControl.getMain().getTerrain().Pattern.DrawArrow)
                        {
                            // Points must hold at least two entries here; otherwise the indexing
                            // throws into the outer catch.
                            var patternPoint = XNAControl.getMain().getTerrain().Pattern.Points[0];
                            // 24 px radius around the first point.
                            if (Microsoft.Xna.Framework.Vector2.Distance(
                                    new Microsoft.Xna.Framework.Vector2(e.X, e.Y), new Microsoft.Xna.Framework.Vector2
                                        (patternPoint.X, patternPoint.Y)) < 24)
                                XNAControl.getMain().getTerrain().Pattern.Update = true;

                            // Reuses the variable for the second point.
                            patternPoint = XNAControl.getMain().getTerrain().Pattern.Points[1];
                            // 30 px radius around the second point.
                            if (Microsoft.Xna.Framework.Vector2.Distance(
                                    new Microsoft.Xna.Framework.Vector2(e.X, e.Y),
                                    new Microsoft.Xna.Framework.Vector2
                                        (patternPoint.X, patternPoint.Y)) < 30)
                                XNAControl.getMain().getTerrain().Pattern.Rotation = true;
                        }

                        // End of the pattern case.
                        break;
                    // Toe editing picks the first hole whose bench-altitude hit test passes. It
                    // uses the same rule as moving: any hit hole when no toe multi-selection
                    // exists, otherwise only a hole whose GlobalId is in BoreholeListToMoveToe.
                    case Configuration.StatusTerrain.EditBoreholeToe:
                        // Loops over all boreholes in list order.
                        for (var i = 0; i < XNAControl.getMain().getTerrain().BoreholesList.Count; i++)
                            if (XNAControl.getMain().getTerrain().BoreholesList[i]
                                .verifyBenchAltitudIntersection(e))
                            {
                                // No toe multi-selection exists.
                                if (XNAControl.getMain().getTerrain().BoreholeListToMoveToe.Count == 0)
                                {
                                    // Undo is saved before the index is set.
                                    XNAControl.getMain().UndoRedoClass.save();
                                    // The loop index is used directly as the hole to edit.
                                    XNAControl.getMain().getTerrain().BoreholeToMoveToe = i;
                                }
                                else if (XNAControl.getMain().getTerrain().BoreholeListToMoveToe.Any(x =>
                                             x.GlobalId == XNAControl.getMain().getTerrain().BoreholesList[i].GlobalId))
                                {
                                    // Saved only for an accepted hole, so a rejected hit leaves
                                    // the undo history unchanged.
                                    XNAControl.getMain().UndoRedoClass.save();
                                    // The loop index is used directly.
                                    XNAControl.getMain().getTerrain().BoreholeToMoveToe = i;
                                }

                                // The search stops at the first hit, even if it was rejected.
                                break;
                            }

                        // End of the toe editing case.
                        break;
                    // Starting a connector saves the main state through Connection and clears the
                    // holes collected in MouseMove1.
                    case Configuration.StatusTerrain.AddConnector:
                        // Saves the main state first.
                        Connection.SaveMainStatus();
                        // Empties the list of holes collected for the connector.
                        MouseMove1.BoreholeToAddConnector.Clear();
                        // End of the connector case.
                        break;
                    // Starts a new connection line from a single screen-space point, with z set to
                    // 0.
                    case Configuration.StatusTerrain.LineConnection:
                        // Clearing drops any earlier line.
                        XNAControl.getMain().getTerrain().ListPointLineConnection.Clear();
                        // Stored in pixels, not world coordinates.
                        XNAControl.getMain().getTerrain().ListPointLineConnection.Add(
                            new Vector3(e.X, e.Y, 0));
                        // End of the connection line case.
                        break;
                    // Rows-by-line restarts the control box's line at the click, in pixels with z
                    // set to 0.
                    case Configuration.StatusTerrain.RowsByLine:
                        // Clearing drops any earlier line.
                        XNAControl.getMain().LineControlBox.pointsLines.Clear();
                        // Stored in pixels, with z set to 0.
                        XNAControl.getMain().LineControlBox.pointsLines.Add(
                            new Vector3(e.X, e.Y, 0));

                        // End of the rows-by-line case.
                        break;

                    // Spacing and burden share one target field; the false and true flags passed
                    // to the hit test tell the two apart.
                    case Configuration.StatusTerrain.EditSpacing:

                        // Loops over the boreholes.
                        for (var i = 0; i < boreholeList.Count; i++)
                            if (boreholeList[i].verifyIntersectionBurdenSpacingPosition(e, false))
                            {
                                // The first hole hit becomes the one to edit.
                                boreholeToEditBurdenSpacing = boreholeList[i];
                                // Stops at the first hit.
                                break;
                            }


                        // End of the spacing case.
                        break;
                    // Same search as spacing, with the hit test flag set to true.
                    case Configuration.StatusTerrain.EditBurden:

                        // Loops over the boreholes.
                        for (var i = 0; i < boreholeList.Count; i++)
                            if (boreholeList[i].verifyIntersectionBurdenSpacingPosition(e, true))
                            {
                                // Stored in the same field as spacing.
                                boreholeToEditBurdenSpacing = boreholeList[i];
                                // Stops at the first hit.
                                break;
                            }


                        // End of the burden case.
                        break;
                    // The first hole whose boretrack-azimuth handle is hit becomes the editing
                    // target.
                    case Configuration.StatusTerrain.BoretrackAzimuth:

                        // Loops over the boreholes.
                        for (var i = 0; i < boreholeList.Count; i++)
                            if (boreholeList[i].verifyIntersectionBoretrackAzimuth(e))
                            {
                                // The azimuth is stored before any edit.
                                boreholeOriginalBoretrackAzimuth = boreholeList[i].BoretrackAzimuth;
                                // The hit hole becomes the one to edit.
                                boreholeToEditBoretrackAzimuth = boreholeList[i];
                                // Stops at the first hit.
                                break;
                            }

                        // End of the boretrack azimuth case.
                        break;
                    // Starts or adjusts the electronic timing vector. The point snaps to a hole's
                    // position, or else uses the terrain under the click. A click within 25 screen
                    // pixels of an existing arrow's end does nothing, and near its start it sets
                    // moveVectorElectronic. Any other click starts a new arrow and forces every
                    // borehole onto an electronic detonator.
                    case Configuration.StatusTerrain.AddElectronicByVector:
                    {
                        // Starts with founded false, so a miss on both lookups skips the arrow
                        // logic.
                        var getPosAlti = new boolPlusPosition();
                        // A hit borehole takes priority over the terrain.
                        var borTouch = Elements_Class.Borehole.Borehole
                            .verifyPointGetBorehole(e, XNAControl.getMain());
                        // The hole's position counts as a found point.
                        if (borTouch != null)
                        {
                            // Builds a found result at the hole's position.
                            getPosAlti = new boolPlusPosition
                            { founded = true, position = borTouch.Position };
                        }
                        else
                        {
                            // With no hole hit, the terrain point under the click is used.
                            getPosAlti = GetXyzPosition(
                                XNAControl.getMain(), e);
                        }


                        // With no point found, nothing changes except addElectronicVectorCanMove
                        // below.
                        if (getPosAlti.founded)
                        {
                            // Cleared when the click is close to either end of the existing arrow.
                            var canDrawArrow = true;

                            // Shorthand for the electronic vectors.
                            var ev = XNAControl.getMain().getTerrain().ElectronicVectors;

                            // Proximity is checked only when a full two-point arrow exists;
                            // otherwise a new arrow always starts.
                            if (ev.PointsArrow.Count == 2)
                            {
                                // The arrow's end point is compared first.
                                var p = ev.PointsArrow[1];
                                // The clicked point.
                                var pt = getPosAlti.position;


                                // Both points are projected so the 25 px threshold is measured in
                                // screen pixels.
                                p = XNAControl.getProjectedPointFromRealToScreen(p);
                                // Projects the clicked point.
                                pt = XNAControl.getProjectedPointFromRealToScreen(pt);


                                // Depth is dropped so only the on-screen distance counts.
                                p = new Vector3(p.X, p.Y, 0);
                                // Drops depth from the clicked point as well.
                                pt = new Vector3(pt.X, pt.Y, 0);

                                // For example, an end at (400, 300) and a click at (410, 310) are
                                // about 14.1 px apart, so no new arrow is drawn.
                                if (Vector3.Distance(p, pt) < 25) canDrawArrow = false;

                                // The start point is checked only if the click was not near the
                                // end.
                                if (canDrawArrow)
                                {
                                    // The arrow's start point.
                                    p = ev.PointsArrow[0];
                                    // The clicked point again.
                                    pt = getPosAlti.position;


                                    // Projected the same way as the end point.
                                    p = XNAControl.getProjectedPointFromRealToScreen(p);
                                    // Projects the clicked point.
                                    pt = XNAControl.getProjectedPointFromRealToScreen(pt);


                                    // Depth is dropped.
                                    p = new Vector3(p.X, p.Y, 0);
                                    // Drops depth from the clicked point as well.
                                    pt = new Vector3(pt.X, pt.Y, 0);

                                    // A press near the start marks the vector for moving instead
                                    // of redrawing it.
                                    if (Vector3.Distance(p, pt) < 25)
                                    {
                                        // No new arrow.
                                        canDrawArrow = false;
                                        // The vector is marked for moving.
                                        moveVectorElectronic = true;
                                    }
                                }
                            }

                            // A fresh list with only the start point replaces the old arrow.
                            if (canDrawArrow)
                            {
                                // Replacing the list drops any earlier arrow.
                                ev.PointsArrow = new List<Vector3>();
                                // Holds only the start point.
                                ev.PointsArrow.Add(getPosAlti.position);


                                // Every borehole ends up with an electronic detonator. Existing
                                // electronic detonators are kept as they are; other types, or a
                                // missing detonator, get a new one with zero times, and
                                // DetonatingTime is reset to 0.
                                foreach (var b in XNAControl.getMain().getTerrain().BoreholesList)
                                    if (b.InholeDetonator != null)
                                    {
                                        // Only non-electronic detonators are replaced.
                                        if (b.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                                        {
                                            // A new electronic detonator with zero surface and
                                            // in-hole times.
                                            b.InholeDetonator = new Detonator
                                            {
                                                Name = "Electronic Detonator",
                                                TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                                TimeSurface = 0, TimeInhole = 0
                                            };
                                            // Reset together with the replacement.
                                            b.DetonatingTime = 0;
                                        }
                                    }
                                    else
                                    {
                                        // A hole with no detonator gets the same new one.
                                        b.InholeDetonator = new Detonator
                                        {
                                            Name = "Electronic Detonator",
                                            TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                            TimeSurface = 0, TimeInhole = 0
                                        };
                                        // Reset together with the new detonator.
                                        b.DetonatingTime = 0;
                                    }
                            }
                        }

                        // Set after every press in this mode, whether or not a point was found.
                        addElectronicVectorCanMove = true;
                    }

                        // End of the electronic vector case.
                        break;
                    // Moves the electronic center to the terrain point under the click; a miss
                    // changes nothing.
                    case Configuration.StatusTerrain.AddElectronicByCenter:
                    {
                        // Terrain lookup for the click.
                        var getPosAlti = GetXyzPosition(XNAControl.getMain(), e);
                        if (getPosAlti.founded)
                            XNAControl.getMain().getTerrain().ElectronicCenter.update(getPosAlti.position);
                    }
                        // End of the electronic center case.
                        break;
                    // Boretrak view either sets a one-point view list on the cable or restarts the
                    // bar's arrow, depending on IsUsingBoretrakBar.
                    case Configuration.StatusTerrain.AddBoretrakView:
                        // Cable mode.
                        if (!XNAControl.getMain().IsUsingBoretrakBar)
                        {
                            // Runs only when the cable's useNorth is off.
                            if (!XNAControl.getMain().BoretrackCable.useNorth &&
                                XNAControl.getMain().BoretrackCable != null)
                            {
                                // Terrain lookup for the click.
                                var getPosAlti = GetXyzPosition(XNAControl.getMain(),
                                    e);
                                // Only a found point replaces pointsView.
                                if (getPosAlti.founded)
                                {
                                    // Replacing the list drops any earlier view points.
                                    XNAControl.getMain().BoretrackCable.pointsView = new List<Vector3>();
                                    // Holds only the clicked point.
                                    XNAControl.getMain().BoretrackCable.pointsView.Add(getPosAlti.position);
                                    // The azimuth is updated after pointsView changes.
                                    XNAControl.getMain().BoretrackCable.updateAzimuth();
                                }
                            }
                        }
                        else
                        {
                            // In bar mode the arrow list is always emptied, even when north is
                            // used or no point is found.
                            XNAControl.getMain().ArrowBoretrackBar = new List<Vector3>();
                            // Only when the bar doesn't use north.
                            if (!XNAControl.getMain().BoretrackBarUseNorth)
                            {
                                // Terrain lookup for the click.
                                var getPosAlti = GetXyzPosition(XNAControl.getMain(), e);
                                // Only a found point is added.
                                if (getPosAlti.founded)
                                {
                                    // The arrow becomes a new list holding only the clicked point.
                                    XNAControl.getMain().ArrowBoretrackBar = new List<Vector3>();
                                    // The clicked point.
                                    XNAControl.getMain().ArrowBoretrackBar.Add(getPosAlti.position);
                                }
                            }
                        }


                        // End of the Boretrak view case.
                        break;

                    // In line mode, the no-electric tool restarts its points at the click, in
                    // pixels with z set to 0.
                    case Configuration.StatusTerrain.NoElectricTool:
                        // Only when byLineSelected is set.
                        if (XNAControl.getMain().NoElectricalTool.byLineSelected)
                        {
                            // Replacing the list drops any earlier points.
                            XNAControl.getMain().NoElectricalTool.points = new List<Vector3>();
                            // The click in pixels, with z set to 0.
                            XNAControl.getMain().NoElectricalTool.points.Add(new Vector3(e.X, e.Y, 0));
                        }

                        // End of the no-electric tool case.
                        break;
                }

                // Ctrl without Shift adds hole selection on top of the case above, except in
                // center-lift and electronic drag-and-connect statuses. The status is read after
                // the switch, so a MovePoint press is checked against the restored previous
                // status.
                if (XNAControl.getKeyboardState().IsKeyDown(Keys.LeftControl) ||
                    XNAControl.getKeyboardState().IsKeyDown(Keys.RightControl))
                    if (!XNAControl.getKeyboardState().IsKeyDown(Keys.LeftShift) &&
                        !XNAControl.getKeyboardState().IsKeyDown(Keys.RightShift) &&
                        XNAControl.getMain().getConfiguration().getStatus() !=
                        Configuration.StatusTerrain.CenterLift &&
                        XNAControl.getMain().getConfiguration().getStatus() !=
                        Configuration.StatusTerrain.ElectronicDragAndConnect)
                        MouseEventsLeftButtonUp.SelectBoeholes(XNAControl, e);
            }
            catch
            {
                // ignored
            }
        }
    }
}
