/*
 * Lets the user draw, move, edit and delete straight timing lines over a 3D terrain view with the
 * mouse, and derives borehole detonation times from them. Mouse handlers turn screen points into
 * world points, either by snapping to an existing line endpoint within 15 pixels or by picking the
 * terrain under the cursor. They share state between press and release: IsCreating for a line
 * being drawn, and for a move started by middleClickDown, isMovingPoint or isMovingAll together
 * with indexPointSelected, isFrom and MiddleClickPosition. After an edit, the static updateTimes
 * picks a line for each hole through getLine and times the hole from its distance to that line,
 * the line's brb and its startTime. It can then shift groups of holes so that each group starts at
 * zero. isInsidePolygon is set while a handler ends inside a drawn zone, and updateTimes reads it
 * through the terrain's tool to limit which holes are timed.
 */
using DevComponents.DotNetBar.Charts;
using Calvobex.GoogleMap.Data;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    public class PolyLinesToolElectronic
    {
        /// <summary>
        /// Result of getNearPoint. When found is false, result stays at the default zero vector, so
        /// callers must check found before using result.
        /// </summary>
        public struct getNearPointResult
        {
            public Vector3 result { get; set; }
            public bool found { get; set; }
        }
        /// <summary>
        /// Read by updateTimes from the terrain's tool: when true and more than one hole was timed
        /// in a pass, each group of holes is shifted so its earliest time becomes zero. It is also
        /// handed to the UpdatePolylineToolBRB dialog.
        /// </summary>
        public bool BlastStartInZero = true;
        private Main Main;

        /// <summary>
        /// Timing lines in drawing order. Entries are reference objects, so the lines gathered by
        /// getAllConnected and the line handed to the dialog are these same objects, and edits to
        /// them change the tool. updateTimes replaces the terrain tool's list with a filtered copy.
        /// </summary>
        private List<polyLineAux> listLines = new List<polyLineAux>();

        /// <summary>
        /// True between leftClickDown adding a zero-length line and leftClickUp setting its end.
        /// leftClickUp finishes or drops the last line only while this is set.
        /// </summary>
        private bool isCreating = false;
        public bool IsCreating
        {
            get { return isCreating; }
            set { isCreating = value; }
        }


        /// <summary>
        /// Set by middleClickDown when a line body, not an endpoint, is hit. The release handler
        /// then translates lines by the terrain offset between press and release.
        /// </summary>
        private bool isMovingAll = false;
        public bool IsMovingAll
        {
            get { return isMovingAll; }
            set { isMovingAll = value; }
        }
        /// <summary>
        /// Set by middleClickDown when an endpoint is hit; indexPointSelected and isFrom identify
        /// which endpoint.
        /// </summary>
        private bool isMovingPoint = false;
        public bool IsMovingPoint
        {
            get { return isMovingPoint; }
            set { isMovingPoint = value; }
        }
        /// <summary>
        /// Screen position of the middle-button press; Z is unused. The release handlers pick the
        /// terrain under it again to get the start point of the drag offset.
        /// </summary>
        Vector3 middleClickPosition = new Vector3();
        public Microsoft.Xna.Framework.Vector3 MiddleClickPosition
        {
            get { return middleClickPosition; }
            set { middleClickPosition = value; }
        }
        public List<polyLineAux> ListLines
        {
            get
            {
                return listLines;
            }

            set
            {
                listLines = value;
            }
        }

        /// <summary>
        /// Set when a left release or a confirmed dialog happens inside the screen projection of
        /// any geometrical zone. It is reset to false before those handlers return, so updateTimes
        /// sees it as true only during that handler.
        /// </summary>
        private bool isInsidePolygon = false;
        public bool IsInsidePolygon
        {
            get
            {
                return isInsidePolygon;
            }

            set
            {
                isInsidePolygon = value;
            }
        }

        /// <summary>
        /// Main supplies the terrain, the XNA view used for world-to-screen projection, and the
        /// BrBurden value copied into each new line's brb.
        /// </summary>
        public PolyLinesToolElectronic(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// Starts a new line at the press point with from equal to to and directorSignal 1. With
        /// existing lines, the start snaps to an endpoint within 15 pixels, or uses the terrain
        /// point if none is near; with an empty list, only the terrain point is tried. X and Y are
        /// kept and Z is set to 0. If no point is found, nothing is added and isCreating keeps its
        /// value.
        /// </summary>
        public void leftClickDown(System.Drawing.Point e)
        {
            try
            {
                if (listLines.Count == 0)
                {
                    WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition position = new WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition();

                    position = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.GetXyzPosition(Main, e);

                    if (position.founded)
                    {
                        listLines.Add(new polyLineAux { from = new Vector3(position.position.X, position.position.Y, 0), to = new Vector3(position.position.X, position.position.Y, 0), directorSignal = 1, brb = Main.BrBurden });

                        isCreating = true;
                    }
                }
                else
                {
                    // Snapping first lets a new line begin at another line's endpoint in X and Y.
                    var result = getNearPoint(e);

                    if (result.found)
                    {
                        listLines.Add(new polyLineAux { from = new Vector3(result.result.X, result.result.Y, 0), to = new Vector3(result.result.X, result.result.Y, 0), directorSignal = 1, brb = Main.BrBurden });


                        isCreating = true;
                    }
                    else
                    {
                        WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition position = new WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition();

                        position = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.GetXyzPosition(Main, e);

                        if (position.founded)
                        {
                            listLines.Add(new polyLineAux { from = new Vector3(position.position.X, position.position.Y, 0), to = new Vector3(position.position.X, position.position.Y, 0), directorSignal = 1, brb = Main.BrBurden });

                            isCreating = true;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Collects, depth first, every line chained to reference. With front true it follows lines
        /// whose from lies within 0.01 of the current line's to; with front false it follows lines
        /// whose to lies within 0.01 of the current from. Each branch keeps its direction. The line
        /// at indexPointSelected is skipped, and list.Contains stops a line being added twice,
        /// which also ends recursion on closed loops. Example: for chain A→B→C with B selected,
        /// front finds C and back finds A.
        /// </summary>
        private List<polyLineAux> getAllConnected(List<polyLineAux> list, polyLineAux reference, bool front)
        {

            if (front)
            {
                //Front
                for (int i = 0; i < listLines.Count; i++)
                {
                    if (i != indexPointSelected && Vector3.Distance(ListLines[i].from, reference.to) < 0.01f && (!list.Contains(ListLines[i])))
                    {
                        list.Add(ListLines[i]);

                        list = getAllConnected(list, ListLines[i], true);
                    }
                }
            }
            else
            {
                //Back
                for (int i = 0; i < listLines.Count; i++)
                {
                    if (i != indexPointSelected && Vector3.Distance(ListLines[i].to, reference.from) < 0.01f && (!list.Contains(ListLines[i])))
                    {
                        list.Add(ListLines[i]);

                        list = getAllConnected(list, ListLines[i], false);
                    }
                }
            }

            return list;
        }


        /// <summary>
        /// Ends whichever left-button action is pending. A pending middle-button move takes
        /// priority: it is applied at the release point, times are recomputed and the method
        /// returns. Otherwise, if a line is being created, its end is set or the line is dropped.
        /// isInsidePolygon is computed first so that the updateTimes calls in this handler see it,
        /// and it is cleared again on every exit path, including after an exception.
        /// </summary>
        public void leftClickUp(System.Drawing.Point e)
        {
            try
            {
                isInsidePolygon = false;

                if (Main.getTerrain().GeometricalZone.Count > 0)
                {
                    // The zone outline is projected to screen space and tested against the raw
                    // mouse position, so the test follows what the user sees rather than the
                    // picked terrain point.
                    if (Main.getTerrain().GeometricalZone.Any(x => Mathes.VerifyIfPointIsInsidePolygon(x.Drawpoints.Select(p => p.sphere.Position).ToList().Select(p => Main.getXNA().getProjectedPointFromRealToScreen(p)).ToList(), new Vector3(e.X, e.Y, 0))))
                    {
                        isInsidePolygon = true;
                    }
                }

                if (IsMovingAll || isMovingPoint)
                {
                    if (IsMovingAll)
                    {
                        WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition position = new WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition();

                        WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition middlePosition = new WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition();

                        position = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.GetXyzPosition(Main, e);

                        middlePosition = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.GetXyzPosition(Main, new System.Drawing.Point((int)middleClickPosition.X, (int)middleClickPosition.Y));

                        if (position.founded && middlePosition.founded)
                        {
                            // Full 3D difference between the terrain points under the release and
                            // under the press. Example: press over (10, 5, 2) and release over
                            // (13, 9, 2) give an offset of (3, 4, 0).
                            Vector3 offset = position.position - middlePosition.position;

                            var allconnected = new List<polyLineAux>();

                            // Gathers lines chained forward and backward from the selected line.
                            // The selected line itself is excluded there and moved separately
                            // below, so it is shifted exactly once.
                            allconnected = this.getAllConnected(allconnected, listLines[indexPointSelected], true);
                            allconnected = this.getAllConnected(allconnected, listLines[indexPointSelected], false);

                            for (int i = 0; i < allconnected.Count; i++)
                            {
                                allconnected[i].from += offset;
                                allconnected[i].to += offset;
                            }

                            listLines[indexPointSelected].from += offset;
                            listLines[indexPointSelected].to += offset;
                        }

                        // Runs even when a terrain pick failed and nothing moved.
                        PolyLinesToolElectronic.updateTimes(getAllHoles(), Main);
                    }
                    else if (isMovingPoint)
                    {
                        // The dragged endpoint snaps to any endpoint within 15 pixels of the
                        // release, searched over all lines in list order.
                        var result = getNearPoint(e);

                        if (result.found)
                        {
                            // Offset from the selected endpoint's current position to the target.
                            // It is applied below to that endpoint and to every other endpoint
                            // joined to it.
                            Microsoft.Xna.Framework.Vector3 offset = result.result - ((isFrom) ? listLines[indexPointSelected].from : listLines[indexPointSelected].to);

                            // Endpoints of other lines within 0.01 of the selected endpoint move
                            // with it, so joints stay closed. They are compared against the
                            // selected endpoint before it moves; moving it first would make these
                            // matches fail.
                            for (int i = 0; i < listLines.Count; i++)
                            {
                                if (indexPointSelected != i)
                                {
                                    if (isFrom)
                                    {
                                        if (Vector3.Distance(listLines[i].from, listLines[indexPointSelected].from) < 0.01f)
                                        {
                                            listLines[i].from += offset;
                                        }


                                        if (Vector3.Distance(listLines[i].to, listLines[indexPointSelected].from) < 0.01f)
                                        {
                                            listLines[i].to += offset;
                                        }
                                    }
                                    else
                                    {
                                        if (Vector3.Distance(listLines[i].from, listLines[indexPointSelected].to) < 0.01f)
                                        {
                                            listLines[i].from += offset;
                                        }


                                        if (Vector3.Distance(listLines[i].to, listLines[indexPointSelected].to) < 0.01f)
                                        {
                                            listLines[i].to += offset;
                                        }
                                    }
                                }
                            }

                            // The selected endpoint moves last, for the reason given above the
                            // loop.
                            if (isFrom)
                            {
                                listLines[indexPointSelected].from += offset;
                            }
                            else
                            {
                                listLines[indexPointSelected].to += offset;
                            }
                        }
                        else
                        {
                            // No endpoint is near, so the terrain point under the cursor becomes
                            // the target, keeping its own Z, and the same joined-endpoint update
                            // follows.
                            WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition position = new WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition();

                            position = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.GetXyzPosition(Main, e);

                            if (position.founded)
                            {
                                Vector3 offset = position.position - ((isFrom) ? listLines[indexPointSelected].from : listLines[indexPointSelected].to);


                                for (int i = 0; i < listLines.Count; i++)
                                {
                                    if (indexPointSelected != i)
                                    {
                                        if (isFrom)
                                        {
                                            if (Vector3.Distance(listLines[i].from, listLines[indexPointSelected].from) < 0.01f)
                                            {
                                                listLines[i].from += offset;
                                            }


                                            if (Vector3.Distance(listLines[i].to, listLines[indexPointSelected].from) < 0.01f)
                                            {
                                                listLines[i].to += offset;
                                            }
                                        }
                                        else
                                        {
                                            if (Vector3.Distance(listLines[i].from, listLines[indexPointSelected].to) < 0.01f)
                                            {
                                                listLines[i].from += offset;
                                            }


                                            if (Vector3.Distance(listLines[i].to, listLines[indexPointSelected].to) < 0.01f)
                                            {
                                                listLines[i].to += offset;
                                            }
                                        }
                                    }
                                }

                                if (isFrom)
                                {
                                    listLines[indexPointSelected].from += offset;
                                }
                                else
                                {
                                    listLines[indexPointSelected].to += offset;
                                }
                            }
                        }

                        PolyLinesToolElectronic.updateTimes(getAllHoles(), Main);
                    }

                    // Both move flags are cleared whether or not the move succeeded, so a later
                    // middleClickUp finds nothing pending.
                    isMovingAll = false;
                    isMovingPoint = false;
                    this.isInsidePolygon = false;

                    return;
                }



                // Finishes the line that leftClickDown appended as the last entry.
                if (listLines.Count > 0 && IsCreating)
                {
                    bool shouldRemoved = false;

                    //Add
                    var d = this.Main.getXNA().getProjectedPointFromRealToScreen(listLines[listLines.Count - 1].from);

                    // A release within 50 screen pixels of the line's start, when the start
                    // projects with depth below 1, counts as a click rather than a drag, and the
                    // line is discarded. In that case the 15-pixel snap below cannot choose the
                    // new line's own start, because the snap radius lies inside the 50-pixel
                    // radius.
                    if (d.Z < 1)
                    {
                        if (Vector2.Distance(new Vector2(e.X, e.Y), new Vector2(d.X, d.Y)) < 50)
                        {
                            shouldRemoved = true;
                        }
                    }

                    if (shouldRemoved)
                    {
                        listLines.RemoveAt(listLines.Count - 1);
                    }
                    else
                    {
                        // The end snaps to an existing endpoint within 15 pixels when one is
                        // found.
                        var result = getNearPoint(e);
                        if (result.found)
                        {
                            listLines[listLines.Count - 1].to = result.result;


                            PolyLinesToolElectronic.updateTimes(getAllHoles(), Main);
                        }
                        else
                        {
                            WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition position = new WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition();

                            position = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.GetXyzPosition(Main, e);

                            if (position.founded)
                            {
                                // The terrain point keeps its Z here, while starts set by
                                // leftClickDown are flattened to 0.
                                listLines[listLines.Count - 1].to = position.position;



                                PolyLinesToolElectronic.updateTimes(getAllHoles(), Main);
                            }
                            else
                            {
                                // No snap target and no terrain point, so the unfinished line is
                                // removed and no zero-length entry is left behind.
                                listLines.RemoveAt(listLines.Count - 1);
                            }
                        }
                    }

                }

                // Cleared even when nothing was being created.
                IsCreating = false;
            }
            catch
            {

            }
            this.isInsidePolygon = false;
        }

        /// <summary>
        /// Returns the world position of the first endpoint whose screen projection lies less than
        /// 15 pixels from e, checking from before to on each line, in list order. No depth test is
        /// made here, unlike middleClickDown. An empty list or any exception gives found false.
        /// Example: cursor at (100, 100) and from projected at (110, 108) are about 12.8 pixels
        /// apart, so that from is returned.
        /// </summary>
        public getNearPointResult getNearPoint(System.Drawing.Point e)
        {
            try
            {
                if (ListLines.Count == 0)
                {
                    return new getNearPointResult { found = false };
                }

                for (int i = 0; i < ListLines.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 from = ListLines[i].from;
                    Microsoft.Xna.Framework.Vector3 to = ListLines[i].to;
                    from = this.Main.getXNA().getProjectedPointFromRealToScreen(from);
                    to = this.Main.getXNA().getProjectedPointFromRealToScreen(to);

                    var distanceFrom = Vector2.Distance(new Vector2(e.X, e.Y), new Vector2(from.X, from.Y));
                    var distanceTo = Vector2.Distance(new Vector2(e.X, e.Y), new Vector2(to.X, to.Y));

                    if (distanceFrom < 15f)
                    {
                        return new getNearPointResult { found = true, result = ListLines[i].from };
                    }
                    if (distanceTo < 15f)
                    {
                        return new getNearPointResult { found = true, result = ListLines[i].to };
                    }
                }
            }
            catch
            {

            }

            return new getNearPointResult { found = false };
        }

        /// <summary>
        /// Opens the UpdatePolylineToolBRB dialog for the first line whose screen segment passes
        /// within 20 pixels of e. The dialog receives the line object itself and reports a change
        /// through updateBRB, which is cleared before the dialog opens. Only when a change is
        /// reported is the zone flag set from the click point and are times recomputed. At most one
        /// line is edited per double click.
        /// </summary>
        public void MouseLeftDoubleClick(System.Drawing.Point e)
        {
            try
            {
                for (int i = 0; i < listLines.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 from = listLines[i].from;
                    Microsoft.Xna.Framework.Vector3 to = listLines[i].to;
                    from = this.Main.getXNA().getProjectedPointFromRealToScreen(from);
                    to = this.Main.getXNA().getProjectedPointFromRealToScreen(to);

                    if (Mathes.verifyIfPointIsInsideLineSegment(new Vector3(from.X, from.Y, 0), new Vector3(to.X, to.Y, 0), new Vector3(e.X, e.Y, 0), 20f))
                    {
                        var tool = listLines[i];
                        tool.updateBRB = false;
                        // ShowDialog blocks until the dialog closes, so updateBRB is read only
                        // after the user has finished.
                        new UpdatePolylineToolBRB(tool, this, BlastStartInZero) { Owner = Main }.ShowDialog(Main);

                        if (tool.updateBRB)
                        {
                            isInsidePolygon = false;

                            if (Main.getTerrain().GeometricalZone.Count > 0)
                            {
                                if (Main.getTerrain().GeometricalZone.Any(x => Mathes.VerifyIfPointIsInsidePolygon(x.Drawpoints.Select(p => p.sphere.Position).ToList().Select(p => Main.getXNA().getProjectedPointFromRealToScreen(p)).ToList(), new Vector3(e.X, e.Y, 0))))
                                {
                                    isInsidePolygon = true;
                                }

                            }

                            updateTimes(getAllHoles(), Main);
                        }
                        break;
                    }
                }
            }
            catch
            {

            }

            this.isInsidePolygon = false;
        }

        /// <summary>
        /// Negates directorSignal on the first line whose projected Center is within 20 pixels of
        /// e, then recomputes times. Lines created by this tool start at 1, so each hit toggles the
        /// value between 1 and -1.
        /// </summary>
        public void rightClickDown(System.Drawing.Point e)
        {
            try
            {
                for (int i = 0; i < listLines.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 d = listLines[i].Center;
                    d = this.Main.getXNA().getProjectedPointFromRealToScreen(d);

                    if (Vector2.Distance(new Vector2(e.X, e.Y), new Vector2(d.X, d.Y)) < 20)
                    {
                        listLines[i].directorSignal *= -1;

                        updateTimes(getAllHoles(), Main);
                        break;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Deletes the first line whose screen segment passes within 20 pixels of e. Only lines
        /// whose two endpoints both project with depth below 1 are considered. The loop breaks
        /// right after RemoveAt, so the shifted indexes are never read.
        /// </summary>
        public void rightClickDownCtrol(System.Drawing.Point e)
        {
            try
            {
                for (int i = 0; i < listLines.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 from = this.Main.getXNA().getProjectedPointFromRealToScreen(listLines[i].from);
                    Microsoft.Xna.Framework.Vector3 to = this.Main.getXNA().getProjectedPointFromRealToScreen(listLines[i].to);

                    if (from.Z < 1 && to.Z < 1)
                    {

                        if (Mathes.verifyIfPointIsInsideLineSegment(new Vector3(from.X, from.Y, 0), new Vector3(to.X, to.Y, 0), new Vector3(e.X, e.Y, 0), 20))
                        {
                            listLines.RemoveAt(i);

                            updateTimes(getAllHoles(), Main);
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        public void CtrlRightClickDown(System.Drawing.Point e)
        {
        }
        /// <summary>
        /// Deep copy: each line is copied through polyLineAux.getCopy, so edits to the copy do not
        /// reach this tool. Move and selection state is carried over; BlastStartInZero and
        /// isInsidePolygon take their defaults, true and false.
        /// </summary>
        public PolyLinesToolElectronic getCopy()
        {
            return new PolyLinesToolElectronic(Main)
            {
                isCreating = this.isCreating,
                isMovingAll = this.isMovingAll,
                isMovingPoint = this.isMovingPoint,
                isFrom = this.isFrom,
                middleClickPosition = new Vector3(this.middleClickPosition.X, this.middleClickPosition.Y, this.middleClickPosition.Z),
                listLines = this.listLines.Select(x => x.getCopy()).ToList(),
                indexPointSelected = this.indexPointSelected
            };
        }

        /// <summary>
        /// Recomputes times for the terrain's whole borehole list through updateTimes.
        /// </summary>
        public void applyStarterTime(double time)
        {
            try
            {
                var tList = Main.getTerrain().BoreholesList;

                PolyLinesToolElectronic.updateTimes(tList, Main);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Offers to clear the tool when the first line's projected Center falls outside the XNA
        /// view's width and height. Answering No keeps the lines and Yes clears them. Times are
        /// recomputed after either answer, and also when the line is in view. After clearing,
        /// getLine finds no line for any hole, so the holes keep their previous times.
        /// </summary>
        public void resetLines()
        {
            try
            {

                if (listLines.Count == 0)
                {
                    return;
                }

                //First
                var firstPolyline = listLines.First();

                Vector3 center = firstPolyline.Center;

                Vector3 projected = Main.getXNA().getProjectedPointFromRealToScreen(center);


                if (projected.X < 0 || projected.X > Main.getXNA().Width || projected.Y < 0 || projected.Y > Main.getXNA().Height)
                {
                    var result = MessageBox.Show("The tool is outside of your view, do you wish to reset it?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.No)
                    {
                        PolyLinesToolElectronic.updateTimes(getAllHoles(), Main);

                        return;
                    }
                    else
                    {
                        ListLines = new List<polyLineAux>();
                    }
                }


                PolyLinesToolElectronic.updateTimes(getAllHoles(), Main);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the terrain's live borehole list; updateTimes sets times on its elements in
        /// place.
        /// </summary>
        private List<Borehole.Borehole> getAllHoles()
        {
            try
            {
                return Main.getTerrain().BoreholesList;

            }
            catch
            {
                return Main.getTerrain().BoreholesList;
            }

        }

        /// <summary>
        /// Index in listLines of the line picked by middleClickDown. leftClickUp, middleClickUp and
        /// getAllConnected read it, and it refers to the list as it stood at the press.
        /// </summary>
        int indexPointSelected = 0;
        /// <summary>
        /// True when the picked endpoint is from, false when it is to.
        /// </summary>
        bool isFrom = false;
        /// <summary>
        /// Starts a middle-button move. Endpoints take priority: the first pass looks for a from or
        /// to within 20 pixels, checking from first and lines in order, and sets isMovingPoint.
        /// Only if no endpoint is found does the second pass look for a segment within 20 pixels
        /// and set isMovingAll. Only points with projected depth below 1 count. The press position
        /// is stored for the release handlers.
        /// </summary>
        public void middleClickDown(System.Drawing.Point e)
        {
            try
            {
                //If is near the end is from or to
                for (int i = 0; i < listLines.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 from = this.Main.getXNA().getProjectedPointFromRealToScreen(listLines[i].from);

                    if (from.Z < 1 && Vector2.Distance(new Vector2(e.X, e.Y), new Vector2(from.X, from.Y)) < 20)
                    {
                        MiddleClickPosition = new Vector3(e.X, e.Y, 0);

                        isMovingPoint = true;

                        indexPointSelected = i;

                        isFrom = true;

                        return;
                    }

                    from = this.Main.getXNA().getProjectedPointFromRealToScreen(listLines[i].to);

                    if (from.Z < 1 && Vector2.Distance(new Vector2(e.X, e.Y), new Vector2(from.X, from.Y)) < 20)
                    {
                        MiddleClickPosition = new Vector3(e.X, e.Y, 0);

                        isMovingPoint = true;

                        indexPointSelected = i;

                        isFrom = false;

                        return;
                    }
                }

                //Hit the line?
                for (int i = 0; i < listLines.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 from = this.Main.getXNA().getProjectedPointFromRealToScreen(listLines[i].from);
                    Microsoft.Xna.Framework.Vector3 to = this.Main.getXNA().getProjectedPointFromRealToScreen(listLines[i].to);

                    if (from.Z < 1 && to.Z < 1)
                    {

                        if (Mathes.verifyIfPointIsInsideLineSegment(new Vector3(from.X, from.Y, 0), new Vector3(to.X, to.Y, 0), new Vector3(e.X, e.Y, 0), 20))
                        {
                            MiddleClickPosition = new Vector3(e.X, e.Y, 0);

                            indexPointSelected = i;

                            isMovingAll = true;

                            return;
                        }
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Completes a middle-button move at e. Times are recomputed even when a terrain pick
        /// failed.
        /// </summary>
        public void middleClickUp(System.Drawing.Point e)
        {
            try
            {
                if (IsMovingAll)
                {
                    WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition position = new WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition();

                    WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition middlePosition = new WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition();

                    position = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.GetXyzPosition(Main, e);

                    middlePosition = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.GetXyzPosition(Main, new System.Drawing.Point((int)middleClickPosition.X, (int)middleClickPosition.Y));

                    if (position.founded && middlePosition.founded)
                    {
                        Vector3 offset = position.position - middlePosition.position;

                        // Unlike leftClickUp, every line moves here, not just the chain connected
                        // to the picked line, so all joints stay intact.
                        for (int i = 0; i < listLines.Count; i++)
                        {
                            listLines[i].from += offset;
                            listLines[i].to += offset;
                        }
                    }


                    PolyLinesToolElectronic.updateTimes(getAllHoles(), Main);
                }
                else if (isMovingPoint)
                {
                    WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition position = new WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition();

                    WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition middlePosition = new WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.boolPlusPosition();

                    position = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.GetXyzPosition(Main, e);

                    middlePosition = WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud.GetXyzPosition(Main, new System.Drawing.Point((int)middleClickPosition.X, (int)middleClickPosition.Y));

                    if (position.founded && middlePosition.founded)
                    {
                        // The offset is the release terrain point minus the press terrain point,
                        // not the target minus the endpoint, so the endpoint keeps its original
                        // distance from the cursor. There is no snapping, and joined endpoints of
                        // other lines are not moved.
                        Vector3 offset = position.position - middlePosition.position;

                        if (isFrom)
                        {
                            listLines[indexPointSelected].from += offset;
                        }
                        else
                        {
                            listLines[indexPointSelected].to += offset;
                        }
                    }


                    PolyLinesToolElectronic.updateTimes(getAllHoles(), Main);
                }
                IsMovingAll = false;
                isMovingPoint = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks the line that times borehole b, the one with the smallest getDistance to the hole
        /// among the candidates; ties go to the earlier line. With no zones, all lines of the
        /// terrain's tool are candidates. For a hole inside a zone, the first zone containing it is
        /// used: lines starting in that zone are preferred, and any line is accepted if none does.
        /// Returns null when no candidate exists; an empty candidate list makes First throw, and
        /// the catch also returns null.
        /// </summary>
        public static polyLineAux getLine(List<polyLineAux> lines, Borehole.Borehole b, Main Main)
        {
            try
            {
                var geometricalZones = Main.getTerrain().GeometricalZone;

                if (geometricalZones.Count == 0)
                {
                    // Reads the terrain tool's list rather than the lines argument; updateTimes
                    // passes that same list.
                    return Main.getTerrain().PolyLinesToolElectronic.listLines.Select(x => new { x = x, distance = x.getDistance(b.Position) }).OrderBy(x => x.distance).First().x;
                }

                if (geometricalZones.Any(x => Mathes.VerifyIfPointIsInsidePolygon(x.Drawpoints.Select(p => p.sphere.Position).ToList(), b.Position)))
                {
                    var zone = geometricalZones.First(x => Mathes.VerifyIfPointIsInsidePolygon(x.Drawpoints.Select(p => p.sphere.Position).ToList(), b.Position));

                    if (lines.Any(x => Mathes.VerifyIfPointIsInsidePolygon(zone.Drawpoints.Select(p => p.sphere.Position).ToList(), x.from)))
                    {

                        return lines.Where(x => Mathes.VerifyIfPointIsInsidePolygon(zone.Drawpoints.Select(p => p.sphere.Position).ToList(), x.from)).Select(x => new { x = x, distance = x.getDistance(b.Position) }).OrderBy(x => x.distance).First().x;
                    }
                    else if (lines.Any(x => !Mathes.VerifyIfPointIsInsidePolygon(zone.Drawpoints.Select(p => p.sphere.Position).ToList(), x.from)))
                    {
                        // Reached only when no line starts inside the zone, so this filter keeps
                        // every line.
                        return lines.Where(x => !Mathes.VerifyIfPointIsInsidePolygon(zone.Drawpoints.Select(p => p.sphere.Position).ToList(), x.from)).Select(x => new { x = x, distance = x.getDistance(b.Position) }).OrderBy(x => x.distance).First().x;
                    }
                    else
                    {
                        // Reached only when lines is empty.
                        return null;
                    }

                }
                else
                {
                    var allZones = Main.getTerrain().GeometricalZone;

                    // For a hole outside every zone, a line qualifies only if its start lies
                    // outside every zone.
                    if (lines.Any(x => allZones.All(p => !Mathes.VerifyIfPointIsInsidePolygon(p.Drawpoints.Select(k => k.sphere.Position).ToList(), x.from))))
                    {
                        return lines.ToList().Where(x => allZones.All(p => !Mathes.VerifyIfPointIsInsidePolygon(p.Drawpoints.Select(k => k.sphere.Position).ToList(), x.from))).Select(x => new { x = x, distance = x.getDistance(b.Position) }).OrderBy(x => x.distance).First().x;
                    }


                }
                return null;

            }
            catch
            {

            }
            return null;
        }


        /// <summary>
        /// Recomputes detonation times of the given boreholes from the terrain tool's lines. Each
        /// hole that has a line gets startTime plus or minus its rounded distance to that line
        /// times the line's brb, with the sign set by which side of the line the hole lies on.
        /// Then, if BlastStartInZero is set and at least two holes were timed, each zone group is
        /// shifted so its earliest time is zero. Decks, extra detonators and isolines are refreshed
        /// at the end. An exception is swallowed, and the refresh is then skipped.
        /// </summary>
        public static void updateTimes(List<Borehole.Borehole> boreholes, Main Main)
        {
            try
            {
                // The zone flag comes from the tool of the singleton Main's terrain, not from the
                // Main argument, so it reflects the handler running on that tool.
                bool polygonSelected = WinFormsGraphicsDevice.Main.GetInstance(null).getTerrain().PolyLinesToolElectronic.isInsidePolygon;

                // Drops lines whose ends are within 0.01 of each other, such as a line still being
                // created or one collapsed by a move, and replaces the tool's list with the
                // filtered copy.
                Main.getTerrain().PolyLinesToolElectronic.listLines = Main.getTerrain().PolyLinesToolElectronic.listLines.Where(x => Vector3.Distance(x.from, x.to) > 0.01f).ToList();

                var list = Main.getTerrain().PolyLinesToolElectronic.listLines;



                List<double> allTimes = new List<double>();

                List<int> boreholesNotUsed = new List<int>();

                for (int i = 0; i < boreholes.Count; i++)
                {
                    // Null when no candidate line exists; such a hole keeps its old times.
                    var line = getLine(list, boreholes[i], Main);

                    if (line != null)
                    {


                        Vector3 pBorehole = boreholes[i].Position;

                        bool shouldUse = true;

                        var getPolygon = Main.getTerrain().GeometricalZone;
                        // Zone limiting is active only while isInsidePolygon is true. Then a hole
                        // is skipped if its line starts inside a zone that does not contain the
                        // hole; all other timed holes, and every timed hole while zone limiting is
                        // off, are recorded in boreholesNotUsed. The list name does not match this
                        // use: it is the set that gets shifted to zero below.
                        if (getPolygon.Count > 0 && polygonSelected)
                        {
                            var inPolygon = getPolygon.FirstOrDefault(x => Mathes.VerifyIfPointIsInsidePolygon(x.Drawpoints.Select(p => p.sphere.Position).ToList(), line.from));

                            if (inPolygon != null)
                            {
                                if (!Mathes.VerifyIfPointIsInsidePolygon(inPolygon.Drawpoints.Select(p => p.sphere.Position).ToList(), pBorehole))
                                {
                                    shouldUse = false;
                                }
                                else
                                {
                                    boreholesNotUsed.Add(boreholes[i].Number);
                                }
                            }
                            else
                            {
                                boreholesNotUsed.Add(boreholes[i].Number);
                            }
                        }
                        else
                        {
                            boreholesNotUsed.Add(boreholes[i].Number);
                        }

                        if (shouldUse)
                        {
                            // The hole's X and Y are projected onto the from–to line by
                            // Mathes.projectionPointInLine with every Z set to 0, so distance is
                            // measured in plan only.
                            Vector3 q = Mathes.projectionPointInLine(new Vector3(pBorehole.X, pBorehole.Y, 0), new Vector3(line.from.X, line.from.Y, 0), new Vector3(line.to.X, line.to.Y, 0));
                            double distance = (q - new Vector3(pBorehole.X, pBorehole.Y, 0)).Length();



                            // rightOrLeft is the determinant for a reference point offset from
                            // Center by getDirector90Vector, and BoreholeDirector is the
                            // determinant for the hole. A negative product means the hole lies on
                            // the opposite side of the line from that reference point.
                            double rightOrLeft = Mathes.isRightSide2DGetDeterminant(line.from, line.to, line.Center + line.getDirector90Vector());

                            double BoreholeDirector = Mathes.isRightSide2DGetDeterminant(line.from, line.to, pBorehole);

                            // Math.Round without a mode rounds halves to even. Example: distance
                            // 12.4 and brb 8 give 99.2, which rounds to 99; a product of 2.5 would
                            // give 2.
                            var timerDistance = Math.Round(distance * line.brb, 0);

                            // Example: startTime 100 and timerDistance 99 give 1 on the opposite
                            // side, and 199 on the same side or when the product is zero.
                            if (rightOrLeft * BoreholeDirector < 0)
                            {
                                boreholes[i].InholeDetonator.TimeInhole = -timerDistance + line.startTime;
                                boreholes[i].InholeDetonator.TimeSurface = -timerDistance + line.startTime;

                                boreholes[i].DetonatingTime = -timerDistance + line.startTime;
                                boreholes[i].NominalDetonatingTime = -timerDistance + line.startTime;
                            }
                            else
                            {
                                boreholes[i].InholeDetonator.TimeInhole = timerDistance + line.startTime;
                                boreholes[i].InholeDetonator.TimeSurface = timerDistance + line.startTime;

                                boreholes[i].DetonatingTime = timerDistance + line.startTime;
                                boreholes[i].NominalDetonatingTime = timerDistance + line.startTime;
                            }

                            // Only the count of allTimes is used below.
                            allTimes.Add(boreholes[i].DetonatingTime);

                        }
                    }
                }

                // Duplicate numbers are removed; the list is used only for membership tests.
                boreholesNotUsed = boreholesNotUsed.Distinct().ToList();

                // A single timed hole is never shifted to zero.
                if (allTimes.Count > 1)
                {

                    var zones = Main.getTerrain().GeometricalZone;
                    List<List<Borehole.Borehole>> allHoles = new List<List<Borehole.Borehole>>();

                    var plines = Main.getTerrain().PolyLinesToolElectronic.listLines;

                    // Builds one group for each zone that contains the start of some line, holding
                    // the holes inside that zone according to isPointInside. A hole inside two
                    // such zones belongs to both groups.
                    for (int i = 0; i < zones.Count; i++)
                    {
                        if (plines.Any(x => zones[i].isPointInside(x.from)))
                        {
                            var allHolesInsidePolygon = boreholes.Where(x => zones[i].isPointInside(x.Position)).ToList();

                            allHoles.Add(allHolesInsidePolygon);
                        }
                    }
                    // Final group: holes that are in none of the zone groups, matched by GlobalId.
                    // With no zones, for example, it holds every hole.
                    allHoles.Add(boreholes.Where(x => allHoles.Sum(p => p.Count(k => k.GlobalId == x.GlobalId)) == 0).ToList());



                    if (Main.getTerrain().PolyLinesToolElectronic.BlastStartInZero)
                    {
                        for (int i = 0; i < allHoles.Count; i++)
                        {
                            if (allHoles[i].Count > 0)
                            {
                                // The minimum is taken over every hole in the group, including
                                // holes skipped above whose times were left unchanged. Only holes
                                // whose Number is in boreholesNotUsed, the holes timed in this
                                // pass, are then shifted.
                                var min_time = allHoles[i].Min(x => x.DetonatingTime);

                                // Holes are matched by Number. Example: a group with times 40, 55
                                // and 90, all timed in this pass, becomes 0, 15 and 50.
                                for (int j = 0; j < allHoles[i].Count; j++)
                                {
                                    if (boreholesNotUsed.Any(x => x == allHoles[i][j].Number))
                                    {
                                        allHoles[i][j].InholeDetonator.TimeInhole -= min_time;
                                        allHoles[i][j].InholeDetonator.TimeSurface -= min_time;

                                        allHoles[i][j].DetonatingTime -= min_time;
                                        allHoles[i][j].NominalDetonatingTime -= min_time;
                                    }
                                }
                            }
                        }


                    }

                }




                // Runs after every pass that does not throw, even when no hole was timed.
                Main.updateDecksAndExtraDetonators(true);
                Class.General_Class.Isolines.prepareIsolinesDetonatingTime(Main, Main.IsolineInterval);

            }
            catch
            {

            }
        }
    }
}
