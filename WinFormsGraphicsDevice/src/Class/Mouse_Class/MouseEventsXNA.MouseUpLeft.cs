/*
 * Turns a left-button release over the 3D terrain view into an edit, chosen by the tool status
 * currently set in the configuration. First it clears the drag state this class shares with its
 * other mouse handlers and commits any pending boretrack azimuth rotation. Then it projects the
 * release point onto the terrain and dispatches on the status in one switch. Most cases act only
 * when the terrain was hit and the pointer moved less than 20 pixels since the stored press
 * position, so a drag is not taken as a click. Afterwards it refreshes derived data: isolines,
 * area, water columns, the on-screen hole list and crush-and-crack results.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
    public partial class MouseEventsXNA
    {
        /// <summary>
        /// e is the release point in control pixel coordinates. It is used both for terrain
        /// projection and for hit tests on holes, points and lines. The method returns nothing:
        /// every effect is a change to the shared Main, terrain or tool objects reached through
        /// XNAControl.
        /// </summary>
        public void MouseUpLeft(System.Drawing.Point e)
        {
            // Everything runs inside one try block. A failure anywhere skips the remaining steps
            // and lands in the catch below, which repairs only part of the display state.
            try
            {
                // While a borehole is being moved this release is ignored completely. The method
                // returns before any flag is reset, so leftButoonPressed, the azimuth edit and the
                // other shared state keep their values.
                if (XNAControl.getMain().IsMovingBorehole)
                {
                    return;
                }

                // The pressed flag and the row-preparation flag are reset first. This way they are
                // cleared for every status, including the cases below that return early.
                leftButoonPressed = false;
                MovePrepareRow = true;
                // Projects the pixel position onto the terrain. mouse.founded tells whether a
                // terrain point lies under the cursor, and mouse.position is that point. Cases
                // that place something on the terrain check founded before they read position.
                var mouse = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.GetXyzPosition(XNAControl.getMain(), new Vector2(e.X, e.Y));
                boreholeToEditBurdenSpacing = null;

                // A pending boretrack azimuth edit is committed here. Each measured boretrack
                // point is rotated in the horizontal plane by the negative of the change in
                // azimuth. For example, BoretrackAzimuth 45 against an original of 30 gives a
                // difference of 15, so every point is rotated by -15 about the origin.
                if (boreholeToEditBoretrackAzimuth != null)
                {
                    float azimuthDifference = (float)(boreholeToEditBoretrackAzimuth.BoretrackAzimuth - boreholeOriginalBoretrackAzimuth);
                    for (int measureIndex = 0; measureIndex < boreholeToEditBoretrackAzimuth.BoretrackMeasure.Count; measureIndex++)
                    {
                        // Z is saved before the point is flattened. It is restored after the
                        // rotation, so depth values are never changed by an azimuth edit.
                        float measureZ = boreholeToEditBoretrackAzimuth.BoretrackMeasure[measureIndex].Z;
                        Vector3 measurePoint = boreholeToEditBoretrackAzimuth.BoretrackMeasure[measureIndex];
                        measurePoint = new Vector3(measurePoint.X, measurePoint.Y, 0);
                        // The rotation centre is Vector3.Zero, so the measure points are turned
                        // about the coordinate origin, not about the hole's position.
                        measurePoint = MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(measurePoint, Vector3.Zero, -azimuthDifference);
                        boreholeToEditBoretrackAzimuth.BoretrackMeasure[measureIndex] = new Vector3(measurePoint.X, measurePoint.Y, measureZ);
                    }

                    // The drawn boretrack is rebuilt from the rotated measures. Without this call
                    // the shape would still show the points as they were before the rotation.
                    boreholeToEditBoretrackAzimuth.calculateBoretrackShape();
                }

                // Cleared after use so that the next release does not apply the same rotation a
                // second time.
                boreholeToEditBoretrackAzimuth = null;

                // Arrows are added only for statuses listed in StatusThatCreatePolygon, and only
                // for a click. For example, a press at (100,100) and a release at (110,105) are
                // about 11.2 pixels apart, which counts as a click. A release at (130,100) is 30
                // pixels away, which counts as a drag and adds nothing.
                if (mouse.founded && XNAControl.getMain().getConfiguration().StatusThatCreatePolygon.Any(x => x == XNAControl.getMain().getConfiguration().getStatus()))
                {
                    if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                    {
                        MouseEventsLeftButtonUp.addArrows(XNAControl, mouse, e);
                    }
                }

                // This instance is needed only for the instance methods MoveBoreholes,
                // MoveToeBoreholes and lineConnection. The other MouseEventsLeftButtonUp helpers
                // used below are called statically.
                MouseEventsLeftButtonUp mouseEventsLeftButtonUp = new MouseEventsLeftButtonUp();

                // The ruler gets its chance at the click for every status, before the switch runs.
                WinFormsGraphicsDevice.Class.General_Class.Ruler.tryLeftClick(XNAControl.getMain(), e);
                // The holes in the box division around the last known 3D mouse position are
                // collected up front. Only the NoElectricTool case reads this list.
                List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole> ListHoles = XNAControl.MouseEvents.MouseBoxDivision.GetHoles(XNAControl.MouseEvents.MouseActualPositionV3);

                // One case per tool status. Statuses with no case fall straight through to the
                // common refresh below.
                switch (XNAControl.getMain().getConfiguration().getStatus())
                {
                    // This branch needs the MWD view to be open. A click on a hole selects it in
                    // the view, and true is passed when either Control key is held. Both break
                    // statements inside skip the planes reset below, including the one taken when
                    // the click hits no hole.
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.MWDDataShow:
                        if (Main.GetInstance().MWDView != null)
                        {
                            if (mouse.founded)
                            {
                                if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                                {
                                    var hole = Borehole.verifyPointGetBorehole(e, Main.GetInstance());
                                    if (hole == null)
                                    {
                                        break;
                                    }

                                    if (XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) || XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl))
                                    {
                                        Main.GetInstance().MWDView.HoleSelected(hole, true);
                                    }
                                    else
                                    {
                                        Main.GetInstance().MWDView.HoleSelected(hole, false);
                                    }

                                    break;
                                }
                            }
                            // This line is reached only when the release missed the terrain or was
                            // a drag. In that case the planes calculation status is set back to
                            // none.
                            Main.GetInstance().MWDView.PlanesCalculation.Status = WinFormsGraphicsDevice.Controles.Garvobex.PlanesCalculation.statusPlanesCalculation.none;
                        }
                        break;
                    // Dynamic pressure is applied to the single clicked hole. The result is typed
                    // dynamic and is handed unchanged to showResults, so its shape is defined only
                    // by those two methods.
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.ApplyDynamicPressure:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                var hole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.verifyPointGetBorehole(e, XNAControl.getMain());
                                if (hole != null)
                                {
                                    dynamic dynamicPressureResult = WinFormsGraphicsDevice.Class.DynamicPressure.DynamicPressureClass.TryApplyDPToIndividualHole(hole);
                                    WinFormsGraphicsDevice.Class.DynamicPressure.DynamicPressureClass.showResults(dynamicPressureResult, false);
                                }
                            }
                        }
                        break;
                    // The selected hole is moved to the terrain point under the cursor. An undo
                    // snapshot is saved first so the move can be reverted. After the move, the
                    // critical distances and every line of boreholes are recalculated. The
                    // selection is cleared below whether or not a move happened.
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.FloatingHolesDistance:
                        if (XNAControl.getMain().FloatingDistanceCalculation.SelectedHole != null && mouse.founded)
                        {
                            XNAControl.getMain().UndoRedoClass.save();
                            XNAControl.getMain().FloatingDistanceCalculation.SelectedHole.updatePosition(mouse.position, false);

                            XNAControl.getMain().FloatingDistanceCalculation.CalculateCritical();

                            WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(XNAControl.getMain());
                        }

                        XNAControl.getMain().FloatingDistanceCalculation.SelectedHole = null;
                        break;
                    // The click is forwarded in screen coordinates. The polygon-based hole tool
                    // does its own hit testing in addLine.
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.addHolesCrestLinePolygon:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                XNAControl.getMain().HolesBackUsingPolygon.addLine(e);
                            }
                        }
                        break;
                    // Same pattern as the crest-line polygon tool, but forwarded to the
                    // between-crest-and-line tool.
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.addHolesBetweenCrestLine:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                XNAControl.getMain().HolesBetwennCrestAndLine.addLine(e);
                            }
                        }
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.SetHoleToeToLine:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                XNAControl.getMain().HoleToeToLine.LeftClick(e);
                            }
                        }
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.MoveHoleOverLine:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.verifyPointGetBorehole(e, Main.GetInstance());
                            }
                        }
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.DuplicatePolygon:
                        {
                            if (mouse.founded)
                            {
                                if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                                {
                                    XNAControl.getMain().DuplicatePolygon.selectPolygon(e);
                                }
                            }
                            break;
                        }

                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.DuplicateLines:
                        {
                            if (mouse.founded)
                            {
                                if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                                {
                                    XNAControl.getMain().DuplicateLines.selectLine(e);
                                }
                            }
                            break;
                        }
                    // The selected id is set to an empty string before mouseClick runs, so the
                    // click is handled with no prior selection. This case checks neither terrain
                    // hit nor click distance.
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.ElectronicToolRowsAndHoles:
                        XNAControl.getMain().ElectronicTool2.SelectedGlobalId = "";
                        XNAControl.getMain().ElectronicTool2.mouseClick(e);
                        break;
                    // Follows the same reset-then-click order as the electronic rows tool above.
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.DragConnection:
                        XNAControl.getMain().DragConnection.SelectedGlobalId = "";
                        XNAControl.getMain().DragConnection.mouseClick(e);
                        break;
                    // With Shift held, the release is treated as a double click and the method
                    // returns at once. That return skips the whole refresh after the switch:
                    // isolines, area, water columns, visible holes and crush-and-crack.
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.PolyLinesTool:
                        if (XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftShift) || XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightShift))
                        {
                            XNAControl.getMain().getTerrain().PolyLinesToolElectronic.MouseLeftDoubleClick(e);
                            return;
                        }

                        // avoidCreatePolyLinesTool suppresses a single release. When it is set,
                        // this release creates nothing, and the flag is cleared so the next
                        // release behaves normally again.
                        if (avoidCreatePolyLinesTool == false)
                        {
                            XNAControl.getMain().getTerrain().PolyLinesToolElectronic.leftClickUp(e);
                        }

                        avoidCreatePolyLinesTool = false;
                        avoidCreatePolyLinesTool = false;
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditBurdenSpacing:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                // boreholeToEditBurdenSpacing was already cleared at the top of
                                // the method. Only the tool's centre can change here.
                                XNAControl.getMain().EditBurdenSpacing.tryUpdateCenter(e);
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.addHolesFromPicture:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                // Unlike most tools here, this one receives the terrain position
                                // rather than the screen point.
                                XNAControl.getMain().HolesFromPicture.updateCenter(mouse.position);
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.FromBack:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                // addLine returns false when the click was not used to add a line.
                                // In that case, with SelectedMode 2, the terrain point becomes
                                // Position1, line creation ends and the calculation runs.
                                if (!XNAControl.getMain().FromBack.addLine(e))
                                {
                                    if (XNAControl.getMain().FromBack.SelectedMode == 2)
                                    {
                                        XNAControl.getMain().FromBack.Position1 = mouse.position;
                                        XNAControl.getMain().FromBack.IsCreatingLine = false;
                                        XNAControl.getMain().FromBack.calculate();
                                    }
                                }
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.HolesAlongLine:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                XNAControl.getMain().HolesAlongLine.addLine(e);
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.TimeToolByClick:
                        // No terrain or click-distance check is made here. tryAdd receives every
                        // release in this status.
                        XNAControl.getMain().ElectronicToolByClick.tryAdd(e);

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditAzimuthReference:
                        // The clicked hole becomes the second reference point only if its position
                        // differs from P1. This means P2 is never set equal to P1 here.
                        var referenceHole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.verifyPointGetBorehole(e, XNAControl.getMain());
                        if (referenceHole != null)
                        {
                            if (Vector3.Distance(referenceHole.Position, XNAControl.getMain().getTerrain().AzimuthReference.P1) > 0)
                            {
                                XNAControl.getMain().getTerrain().AzimuthReference.P2 = referenceHole.Position;
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EliminateTriangles:
                        // Triangles are removed only while a Control key is held. A release
                        // without Control leaves the switch at once.
                        if (!XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) && !XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl))
                        {
                            break;
                        }
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                if (XNAControl.getMain().EliminateTriangles != null)
                                {
                                    XNAControl.getMain().EliminateTriangles.tryFindTriangles(mouse);
                                }
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddVerticalLine:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                if (mouse.founded)
                                {
                                    // The vertical line list is created on first use, so a terrain
                                    // with no vertical lines yet can still take one.
                                    if (XNAControl.getMain().getTerrain().VerticalLine == null)
                                    {
                                        XNAControl.getMain().getTerrain().VerticalLine = new List<VerticalLine>();
                                    }
                                    XNAControl.getMain().getTerrain().VerticalLine.Add(new VerticalLine(mouse.position, XNAControl.getMain()));
                                }
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.CenterLift:
                        // The release is forwarded unconditionally. CenterLift decides for itself
                        // what a release means.
                        XNAControl.getMain().CenterLift.upMouse(e);

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditLabel:
                        // Clearing LastHole ends the current label edit, so the next press starts
                        // fresh.
                        XNAControl.getMain().EditLabels.LastHole = null;
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditPath:
                        // Connections are committed from the holes gathered during the drag. The
                        // list is then replaced so the next drag starts empty.
                        XNAControl.getMain().EditPath.updateConnectionsMouseUp();
                        XNAControl.getMain().EditPath.Holes = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole>();
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditCloud:
                        // Control makes the release a selection. In every case the cloud edit
                        // state is then invalidated and the edit sphere dropped.
                        if (XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) || XNAControl.getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl))
                        {
                            XNAControl.getMain().CloudEdition.trySelect(true);
                        }

                        XNAControl.getMain().CloudEdition.valid = false;
                        XNAControl.getMain().CloudEdition.Sphere = null;
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.Invisible:
                        // The clicked hole is hidden by clearing its Visible flag. A release over
                        // no hole does nothing.
                        WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole hiddenHole = Borehole.verifyPointGetBorehole(e, XNAControl.getMain());
                        if (hiddenHole != null)
                        {
                            hiddenHole.Visible = false;
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.Renumber:
                        // The renumbering gathered in RenumberList is applied first. The list is
                        // then replaced with an empty one, so each renumbering is applied once.
                        renumberClass.tryChange(XNAControl.getMain());
                        XNAControl.getMain().RenumberList = new List<renumberClass>();

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.Ruler:
                        {
                            // A ruler point is added only when the terrain was hit and no ruler
                            // text edit is pending. A click on a hole snaps the point to the
                            // hole's position instead of the terrain point. Any other release
                            // discards all collected ruler points.
                            if (mouse.founded && this.rulerTextChange == null)
                            {
                                var holeRuler = WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.verifyPointGetBorehole(e, XNAControl.getMain());
                                if (holeRuler == null)
                                {
                                    XNAControl.getMain().RulerPosition.Add(mouse.position);
                                }
                                else
                                {
                                    XNAControl.getMain().RulerPosition.Add(holeRuler.Position);
                                }

                                WinFormsGraphicsDevice.Class.General_Class.Ruler.tryAddRuler(XNAControl.getMain());
                            }
                            else
                            {
                                XNAControl.getMain().RulerPosition = new List<Vector3>();
                            }

                            break;
                        }
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddElectronicByTool:
                        if (XNAControl.getMain().ElectronicTool != null)
                        {
                            // Releasing clears the holes picked by the tool, so each press starts
                            // a new selection.
                            XNAControl.getMain().ElectronicTool.holesSelected = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole>();
                        }
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.ElectronicDragAndConnect:
                        if (XNAControl.getMain().ElectronicDragConnect != null)
                        {
                            // The drag selection is cleared first. A click on terrain then tries
                            // to add a node at that point.
                            XNAControl.getMain().ElectronicDragConnect.holesSelected = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole>();

                            if (mouse.founded)
                            {
                                if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                                {
                                    XNAControl.getMain().ElectronicDragConnect.tryAddNode(e);
                                }
                            }
                        }
                        break;

                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddElectronicByVector:
                        var electronicVectors = XNAControl.getMain().getTerrain().ElectronicVectors;
                        // The electronic vectors are recomputed and their azimuths refreshed. Both
                        // move flags are then cleared, so the vector can move only during the drag
                        // that just ended.
                        electronicVectors.update();
                        electronicVectors.updateAzimuth();

                        addElectronicVectorCanMove = false;
                        moveVectorElectronic = false;
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.BoretrackSwaptHole:
                        // The search looks for the lowest-indexed hole under the cursor that is
                        // not the selected source hole. The loop stops at the first such hole
                        // whether or not a swap happened.
                        for (int i = 0; i < Main.GetInstance().getTerrain().BoreholesList.Count; i++)
                        {
                            if (Main.GetInstance().getTerrain().BoreholesList[i].verifyIntersection(e) && i != XNAControl.getMain().getTerrain().BoretrackSelectionHole)
                            {
                                // BoretrackSelectionHole is -1 when no source hole is selected,
                                // and then nothing is swapped. It is reset to -1 after the switch,
                                // so every swap needs a new selection.
                                if (XNAControl.getMain().getTerrain().BoretrackSelectionHole > -1)
                                {
                                    XNAControl.getMain().UndoRedoClass.save();
                                    // If the target hole has its own measures, measures, number
                                    // and azimuth are exchanged between the two holes. For
                                    // example, with source 3 and target 7, hole 7 gets hole 3's
                                    // data and hole 3 gets hole 7's. The lists are exchanged by
                                    // reference, not copied.
                                    if (Main.GetInstance().getTerrain().BoreholesList[i].BoretrackMeasure.Count > 0)
                                    {
                                        var aux1 = Main.GetInstance().getTerrain().BoreholesList[i].BoretrackMeasure;
                                        var aux2 = Main.GetInstance().getTerrain().BoreholesList[i].BoretrackNumber;
                                        var aux3 = Main.GetInstance().getTerrain().BoreholesList[i].BoretrackAzimuth;
                                        Main.GetInstance().getTerrain().BoreholesList[i].BoretrackMeasure = Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].BoretrackMeasure;
                                        Main.GetInstance().getTerrain().BoreholesList[i].BoretrackNumber = Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].BoretrackNumber;
                                        Main.GetInstance().getTerrain().BoreholesList[i].BoretrackAzimuth = Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].BoretrackAzimuth;

                                        Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].BoretrackMeasure = aux1;
                                        Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].BoretrackNumber = aux2;
                                        Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].BoretrackAzimuth = aux3;
                                    }
                                    else
                                    {
                                        // If the target has no measures, it takes the source's
                                        // boretrack. The source is left with an empty measure list
                                        // and number -1, while its BoretrackAzimuth stays as it
                                        // was.
                                        Main.GetInstance().getTerrain().BoreholesList[i].BoretrackMeasure = Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].BoretrackMeasure;
                                        Main.GetInstance().getTerrain().BoreholesList[i].BoretrackNumber = Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].BoretrackNumber;
                                        Main.GetInstance().getTerrain().BoreholesList[i].BoretrackAzimuth = Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].BoretrackAzimuth;
                                        Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].BoretrackMeasure = new List<Vector3>();
                                        Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].BoretrackNumber = -1;
                                    }
                                    // Both shapes are rebuilt from the newly assigned measures.
                                    Main.GetInstance().getTerrain().BoreholesList[i].calculateBoretrackShape();
                                    Main.GetInstance().getTerrain().BoreholesList[XNAControl.getMain().getTerrain().BoretrackSelectionHole].calculateBoretrackShape();
                                }
                                break;
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.FreeCam:
                        Borehole.calculateShowInformation();
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.MoveGeometricPoint:
                        // The point is redrawn at its sphere's current position with size 0.3 and
                        // colour (178,58,0). The reference is then dropped, which ends the move.
                        XNAControl.getMain().getTerrain().GeometricalPointToMove.update(XNAControl.getMain().getTerrain().GeometricalPointToMove.sphere.Position, 0.3f, XNAControl, new Color(178, 58, 0));
                        XNAControl.getMain().getTerrain().GeometricalPointToMove = null;
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddBorehole:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                // A borehole is added at the terrain point. All lines of boreholes
                                // are then recomputed so the new hole takes part in them.
                                MouseEventsLeftButtonUp.AddBorehole(XNAControl, mouse, true);
                                WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(XNAControl.getMain());
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.MoveBorehole:
                        // An undo snapshot is saved before the move. After the line update, every
                        // open FloatingDistanceCalculation form recalculates its critical
                        // distances. The forms are matched by exact type with GetType, so derived
                        // form types are not refreshed.
                        XNAControl.getMain().UndoRedoClass.save();
                        mouseEventsLeftButtonUp.MoveBoreholes(XNAControl, mouse, e);
                        WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(XNAControl.getMain());
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.FloatingDistanceCalculation))
                            {
                                ((WinFormsGraphicsDevice.Controles.FloatingDistanceCalculation)Application.OpenForms[i]).CalculateCritical();
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.MoveBoreholeFixedToe:
                        // Same sequence as MoveBorehole, but without refreshing the open
                        // floating-distance forms.
                        XNAControl.getMain().UndoRedoClass.save();
                        mouseEventsLeftButtonUp.MoveBoreholes(XNAControl, mouse, e);
                        WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(XNAControl.getMain());

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.Pattern:

                        // Nothing happens here while attenuation is in use. Otherwise a terrain
                        // hit starts an arrow if none is being drawn, and the update and rotation
                        // flags are cleared.
                        if (!XNAControl.getMain().getTerrain().Pattern.UseAttenuation)
                        {
                            if (mouse.founded && !XNAControl.getMain().getTerrain().Pattern.DrawArrow)
                            {
                                XNAControl.getMain().getTerrain().Pattern.startArrow(XNAControl, mouse);
                            }

                            XNAControl.getMain().getTerrain().Pattern.Update = false;
                            XNAControl.getMain().getTerrain().Pattern.Rotation = false;
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditBoreholeToe:
                        // An undo snapshot is saved, the info label is reset and the toes are
                        // moved. BoreholeToMoveToe is then set to -1 to end the edit. Burden and
                        // spacing, boretrack shape and critical burden are recalculated in that
                        // order for every hole, not only the moved ones.
                        XNAControl.getMain().UndoRedoClass.save();

                        XNAControl.getMain().getLabelInfo().Text = "Info:";
                        mouseEventsLeftButtonUp.MoveToeBoreholes(XNAControl);
                        XNAControl.getMain().getTerrain().BoreholeToMoveToe = -1;
                        foreach (WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole loopHole in XNAControl.getMain().getTerrain().BoreholesList)
                        {
                            loopHole.calculateBurdenAndSpacing();
                            loopHole.calculateBoretrackShape();
                            loopHole.calculateCriticalBurden();
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddConnector:
                        // Detonating times are recomputed from the connections made during the
                        // drag, before the connector list is emptied.
                        XNAControl.getMain().FindDetonatingTimes.TryFindTimes();

                        //configuring process to know that is finished.
                        MouseMove1.BoreholeToAddConnector.Clear();

                        break;

                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.LineConnection:
                        // The stored Vector3 holds screen pixels (X, Y) with Z set to 0, not a
                        // terrain position.
                        XNAControl.getMain().getTerrain().ListPointLineConnection.Add(new Vector3(e.X, e.Y, 0));
                        mouseEventsLeftButtonUp.lineConnection(XNAControl);

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.InitiationHole:
                        // The release is forwarded in screen coordinates. setFirstBorehole does
                        // its own hit testing to pick the initiation hole.
                        MouseEventsLeftButtonUp.setFirstBorehole(XNAControl.getMain(), e);

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.ConnectDecks:
                        // connectDeck returns true only when a connection was made. Only then are
                        // times recomputed and a toast shown for 3000 milliseconds.
                        if (MouseEventsLeftButtonUp.connectDeck(XNAControl.getMain(), e))
                        {
                            XNAControl.getMain().FindDetonatingTimes.TryFindTimes();
                            ToastNotification.Show(XNAControl.getMain(), "Decks connected...", null, 3000, eToastGlowColor.None);
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.CrestEdit:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                // An undo snapshot is saved first. The marker sphere and the raw
                                // crest point are appended in the same step, and update then
                                // rebuilds the crest from them.
                                XNAControl.getMain().UndoRedoClass.save();
                                XNAControl.getMain().getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(mouse.position, XNAControl.getMain().getConfiguration().CrestAndToeSize, XNAControl, XNAControl.getMain().getTerrain().CrestAndToe.CrestColor));
                                XNAControl.getMain().getTerrain().CrestAndToe.Crest.Add(mouse.position);
                                XNAControl.getMain().getTerrain().CrestAndToe.update();
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.ToeEdit:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                // Same as the crest edit, but applied to the toe lists and using
                                // the toe colour.
                                XNAControl.getMain().UndoRedoClass.save();
                                XNAControl.getMain().getTerrain().CrestAndToe.SphereToe.Add(new Sphere(mouse.position, XNAControl.getMain().getConfiguration().CrestAndToeSize, XNAControl, XNAControl.getMain().getTerrain().CrestAndToe.ToeColor));
                                XNAControl.getMain().getTerrain().CrestAndToe.Toe.Add(mouse.position);
                                XNAControl.getMain().getTerrain().CrestAndToe.update();
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.RowsOneByOne:
                        // Drawing of the row control box stops when the button is released.
                        XNAControl.getMain().LineControlBox.canDraw = false;

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.RowsByLine:
                        // The screen point (pixels, Z 0) is added to the polyline, and the rows
                        // inside the line are recomputed.
                        XNAControl.getMain().LineControlBox.pointsLines.Add(new Vector3(e.X, e.Y, 0));
                        XNAControl.getMain().LineControlBox.rowsInsideLine();

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.RowsLineTool:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                // A point closer than 0.3 units to an existing point is rejected.
                                // For example, with a point at (10,5,2), a click at (10.2,5,2) is
                                // 0.2 away and is not added. update still runs either way, and
                                // undo is saved only when a point is added.
                                bool canAdd = true;
                                for (int i = 0; i < XNAControl.getMain().LineControlBox.pointList.Count; i++)
                                {
                                    if (Vector3.Distance(XNAControl.getMain().LineControlBox.pointList[i].sphere.Position, mouse.position) < 0.3f)
                                    {
                                        canAdd = false;
                                        break;
                                    }
                                }

                                if (canAdd)
                                {
                                    XNAControl.getMain().UndoRedoClass.save();
                                    XNAControl.getMain().LineControlBox.pointList.Add(new arrow(mouse, XNAControl.getMain(), Color.Green));
                                }

                                XNAControl.getMain().LineControlBox.update();
                            }
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditHole:
                        // No terrain check is made here. tryEditHole does its own hit test, and
                        // the literal 0 selects the edit type.
                        if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                        {
                            WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.tryEditHole(XNAControl.getMain(), e, 0);
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditTiming:
                        if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                        {
                            WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.tryEditHole(XNAControl.getMain(), e, WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.boreholeEditType.timer);
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditCharge:
                        if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                        {
                            WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.tryEditHole(XNAControl.getMain(), e, WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.boreholeEditType.charge);
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddGeometricPoint:
                        if (mouse.founded)
                        {
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                            {
                                MouseEventsLeftButtonUp.AddPoint(XNAControl, mouse);
                            }
                        }
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddPolygon:
                        if (mouse.founded)
                        {
                            // avoidAddPolygon suppresses a single release. It is cleared after the
                            // switch case whatever happened.
                            if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20 && !avoidAddPolygon)
                            {
                                // AddPointToZone returns null when no point results, and then
                                // nothing changes.
                                DrawPoint po = MouseEventsLeftButtonUp.AddPointToZone(XNAControl, mouse);
                                if (po != null)
                                {
                                    if (pointsZone.Count > 0)
                                    {
                                        // The polygon closes when the returned point is the very
                                        // first vertex, compared by reference. For example, clicks
                                        // at A, B and C followed by a click that returns A build a
                                        // zone from [A, B, C]. The vertices then move into
                                        // GeometricalPoints and pointsZone starts empty.
                                        if (po == pointsZone[0])
                                        {
                                            XNAControl.getMain().UndoRedoClass.save();
                                            GeometricalZone zone = new GeometricalZone(pointsZone.Select(x => x.sphere.Position).ToList(), XNAControl.getMain(), pointsZone);
                                            XNAControl.getMain().getTerrain().GeometricalZone.Add(zone);
                                            XNAControl.getMain().getTerrain().GeometricalPoints.AddRange(pointsZone);
                                            pointsZone = new List<DrawPoint>();
                                        }
                                        else
                                        {
                                            pointsZone.Add(po);
                                        }
                                    }
                                    else
                                    {
                                        pointsZone.Add(po);
                                    }
                                }
                            }
                        }

                        avoidAddPolygon = false;
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddGeometricLine:
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddGeometricArrow:
                        // The line and arrow statuses share this code. The only difference is
                        // whether the new line shows an arrow.
                        bool showArrow = true;
                        if (XNAControl.getMain().getConfiguration().getStatus() == WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddGeometricLine)
                        {
                            showArrow = false;
                        }

                        // A line is made only when a first point is already set and the release
                        // hit terrain. The end is either an existing point under the cursor or a
                        // new point placed at the terrain position.
                        if (mouse.founded && XNAControl.getMain().getTerrain().LineFirstPoint != null)
                        {
                            bool used = false;
                            foreach (WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint dp in XNAControl.getMain().getTerrain().GeometricalPoints)
                            {
                                if (dp.verifyIfTouchme(e, XNAControl.getMain()))
                                {
                                    if (dp != XNAControl.getMain().getTerrain().LineFirstPoint)
                                    {
                                        // Any line already joining the two points, in either
                                        // direction, is dropped before the new line is added. As a
                                        // result, the pair never ends up with duplicate lines
                                        // here.
                                        XNAControl.getMain().getTerrain().GeometricalLines = XNAControl.getMain().getTerrain().GeometricalLines.Where(x => x.p1 != XNAControl.getMain().getTerrain().LineFirstPoint || x.p2 != dp).Where(x => x.p2 != XNAControl.getMain().getTerrain().LineFirstPoint || x.p1 != dp).ToList();
                                        XNAControl.getMain().getTerrain().GeometricalLines.Add(new Line(XNAControl.getMain().getTerrain().LineFirstPoint, dp, XNAControl.getMain(), showArrow));
                                    }
                                    // Releasing on the first point itself marks the click as used
                                    // but adds no line.
                                    used = true;
                                    break;
                                }
                            }

                            if (!used)
                            {
                                // No existing point was hit, so a new point is placed. The line
                                // runs to the last entry of GeometricalPoints after AddPoint.
                                MouseEventsLeftButtonUp.AddPoint(XNAControl, mouse);
                                XNAControl.getMain().getTerrain().GeometricalLines.Add(new Line(XNAControl.getMain().getTerrain().LineFirstPoint, XNAControl.getMain().getTerrain().GeometricalPoints.Last(), XNAControl.getMain(), showArrow));
                            }
                        }
                        else
                        {
                            XNAControl.getMain().getTerrain().LineFirstPoint = null;
                        }

                        // The start point is cleared on every path, so each line needs a new first
                        // point.
                        XNAControl.getMain().getTerrain().LineFirstPoint = null;

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddGeometricCircle:
                        XNAControl.getMain().getTerrain().GeometricCircleSelected = null;
                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddRow:
                        // Without a point being moved, a click adds a row arrow (radius 0.3) and
                        // stores the terrain hit on it. Otherwise the release ends the move,
                        // redraws the moved arrow and clears the move flag.
                        if (!isMovingPointFromAddRow)
                        {
                            if (mouse.founded)
                            {
                                if (Vector2.Distance(new Vector2(MouseDownClickPosition.X, MouseDownClickPosition.Y), new Vector2(e.X, e.Y)) < 20)
                                {
                                    XNAControl.getMain().AddRow1.Spheres.Add(new arrow(new Sphere(mouse.position, 0.3f, XNAControl, new Color(178, 58, 0)), XNAControl.getMain()));
                                    XNAControl.getMain().AddRow1.Spheres.Last().BoolPlusPosition = mouse;
                                }
                            }
                        }
                        else
                        {
                            XNAControl.getMain().getTerrain().ArrowMovePoint.update(new Color(178, 58, 0));
                            isMovingPointFromAddRow = false;
                        }

                        break;
                    case WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.NoElectricTool:
                        // In line mode, the line gathered during the drag is connected and times
                        // are recomputed.
                        if (XNAControl.getMain().NoElectricalTool.byLineSelected)
                        {
                            XNAControl.getMain().NoElectricalTool.tryConnectLine();
                            XNAControl.getMain().FindDetonatingTimes.TryFindTimes();
                        }
                        else
                        {
                            double holeIndex = 0;
                            bool firstTime = true;
                            foreach (var box in ListHoles)
                            {
                                // Progress shows the share of holes checked so far. For example,
                                // with 4 holes it reads 0, 25, 50 and 75. The division runs only
                                // inside the loop, so Count is at least 1 there.
                                XNAControl.getMain().getProgressBarItem().Value = (int)(100 * holeIndex / (ListHoles.Count));
                                holeIndex++;
                                if (box.verifyIntersection(e))
                                {
                                    // The undo snapshot is taken once, just before the first
                                    // connection is made.
                                    if (firstTime)
                                    {
                                        firstTime = false;
                                        XNAControl.getMain().UndoRedoClass.save();
                                    }

                                    XNAControl.getMain().NoElectricalTool.tryConnectByClickWithoutSave(box);
                                    XNAControl.getMain().getProgressBarItem().Value = 0;
                                    XNAControl.getMain().FindDetonatingTimes.TryFindTimes();
                                    // On a hit the method returns at once. This skips the reset of
                                    // the tool's points and all the refresh after the switch.
                                    return;
                                }
                            }
                        }

                        XNAControl.getMain().NoElectricalTool.points = new List<Vector3>();
                        break;
                }

                // The isolines are rebuilt only if either camera angle moved by more than 1 from
                // the values stored before. A plain click with a still camera does not rebuild
                // them.
                if (Math.Abs(vAngleInitial - XNAControl.getCamera().getVAngle()) > 1 || Math.Abs(hAngleInitial - XNAControl.getCamera().getHAngle()) > 1)
                {
                    Isolines isolines = new Isolines();
                    isolines.updateAllIsolines(XNAControl.getMain());
                }

                if (XNAControl.getMain().getTerrain().ArrowList.Count > 0 && XNAControl.getMain().getTerrain().PaintDash)
                {
                    // The centres of all arrow spheres form the outline for the area calculation.
                    // It runs only when arrows exist and dashes are painted.
                    var ArrArr = XNAControl.getMain().getTerrain().ArrowList.Select(x => x.sphere.Position).ToList();

                    XNAControl.getMain().calculateSurfaceAreaVolume.calculateAreaGeneral(ArrArr);
                }

                // The boretrack source selection lasts for a single release, so a swap always
                // needs a fresh selection.
                XNAControl.getMain().getTerrain().BoretrackSelectionHole = -1;
                // Water columns are updated on every release except in the none status.
                if (XNAControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.none)
                {
                    XNAControl.getMain().WaterColumns.update();
                }

                // Cleared after the Ruler case has read it, so the blocking lasts for a single
                // release.
                this.rulerTextChange = null;

                if (XNAControl.getMain().getTerrain().BoreholesList.Count > 0)
                {
                    // Each hole is projected to the screen. A hole is kept when its projected Z is
                    // below 1 and X, Y lie within 0..Width and 0..Height inclusive. For example,
                    // in an 800x600 view a hole projected to (820, 300, 0.5) is left out.
                    var aux1 = XNAControl.getMain().getTerrain().BoreholesList.Select((x) => new { x, transformed = XNAControl.getMain().getXNA().getProjectedPointFromRealToScreen(x.Position) }).Where(x => x.transformed.Z < 1 && x.transformed.X >= 0 && x.transformed.X <= XNAControl.getMain().getXNA().Width && x.transformed.Y >= 0 && x.transformed.Y <= XNAControl.getMain().getXNA().Height).ToList();
                    XNAControl.getMain().VisibleHoles = aux1.Select(x => x.x).ToList();
                }
                else
                {
                    // With no holes the visible list is still replaced, so it never keeps holes
                    // from an earlier terrain state.
                    XNAControl.getMain().VisibleHoles = new List<Borehole>();
                }

                Class.Elements_Class.Borehole.CrushAndCrack crushAndCrack = new Class.Elements_Class.Borehole.CrushAndCrack();
                // Crush and crack zones are recalculated for the whole terrain after each release
                // that gets this far.
                crushAndCrack.calculateAll(XNAControl.getMain());
            }
            catch (Exception)
            {
                // Any exception in the handler ends up here and is not rethrown. Only the progress
                // bar, the visible hole list and the floating-distance selection are restored. The
                // other refresh steps do not run.
                XNAControl.getMain().getProgressBarItem().Value = 0;
                if (XNAControl.getMain().getTerrain().BoreholesList.Count > 0)
                {
                    var aux1 = XNAControl.getMain().getTerrain().BoreholesList.Select((x) => new { x, transformed = XNAControl.getMain().getXNA().getProjectedPointFromRealToScreen(x.Position) }).Where(x => x.transformed.Z < 1 && x.transformed.X >= 0 && x.transformed.X <= XNAControl.getMain().getXNA().Width && x.transformed.Y >= 0 && x.transformed.Y <= XNAControl.getMain().getXNA().Height).ToList();
                    XNAControl.getMain().VisibleHoles = aux1.Select(x => x.x).ToList();
                }
                else
                {
                    XNAControl.getMain().VisibleHoles = new List<Borehole>();
                }

                // The floating-distance object may be absent here, so it is checked before its
                // selection is cleared.
                if (XNAControl.getMain().FloatingDistanceCalculation != null)
                {
                    XNAControl.getMain().FloatingDistanceCalculation.SelectedHole = null;
                }
            }
        }
    }
}
