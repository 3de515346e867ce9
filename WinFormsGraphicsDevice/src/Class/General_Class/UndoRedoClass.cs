/*
 * Keeps undo and redo history for the terrain and its triangulation as two pairs of lists. Entries
 * at the same position belong together, and every operation adds or removes from both lists of a
 * pair at once. save pushes the current state before an edit, caps the undo history at 20 entries
 * and empties redo. undo and redo push the current state onto the opposite pair, restore the last
 * entry of their own pair and update the undo and redo buttons on Main. Both then run
 * necessaryUpdates, which rebuilds state derived from the restored terrain: connections, the bench
 * bottom, line boreholes, free face, water columns and the visible-hole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.Logging;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public class UndoRedoClass
    {

        private Main Main;

        /// <summary>
        /// Public, and also exposed as TerrainUndo1. Adding or removing terrain entries outside
        /// this class breaks the pairing with TriangulationUndo by position.
        /// </summary>
        public List<Terrain> TerrainUndo = new List<Terrain>();
        public List<Terrain> TerrainRedo = new List<Terrain>();

        private List<Triangulation.Triangulation> TriangulationUndo = new List<Triangulation.Triangulation>();
        private List<Triangulation.Triangulation> TriangulationRedo = new List<Triangulation.Triangulation>();

        public List<Terrain> TerrainUndo1
        {
            get
            {
                return TerrainUndo;
            }

            set
            {
                TerrainUndo = value;
            }
        }

        public UndoRedoClass(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// Call before changing the terrain. Clearing redo discards the branch that a new edit
        /// replaces.
        /// </summary>
        public void save()
        {
            try
            {
                Main.ControlQuastionAboutSave = true;
                
                TerrainRedo.Clear();
                TriangulationRedo.Clear();

                // The terrain is stored as the result of getCopy, and the triangulation as the
                // object getTriangulation returns.
                TerrainUndo1.Add(Main.getTerrain().getCopy());
                TriangulationUndo.Add(Main.getTriangulation());

                // Only one entry is added per call, so the count reaches at most 21. For example,
                // the 21st save drops index 0 from both lists and leaves 20.
                if (TerrainUndo1.Count > 20)
                {
                    TerrainUndo1.RemoveAt(0);
                    TriangulationUndo.RemoveAt(0);
                }

                Main.setUndoButtonActive(true);
                Main.updateInfoInvisible();
            }
            catch (Exception e)
            {
                Logger.LogException(e);
            }
        }

        public void undo()
        {
            try
            {
                if (TerrainUndo1.Count == 0)
                {
                    return;
                }


                // The borehole being moved over a line is deselected before the terrain it belongs
                // to is replaced.
                if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.MoveHoleOverLine)
                {
                    if (Main.BoreholeMoveOverLine != null)
                    {
                        Main.BoreholeMoveOverLine.Selected = false;
                    }
                }

                // The current state goes to redo first, so redo can return to it.
                TerrainRedo.Add(Main.getTerrain().getCopy());
                TriangulationRedo.Add(Main.getTriangulation());

                // Last is read before RemoveAt. Reversing the order would restore the entry below
                // the one intended.
                Main.setTerrain(TerrainUndo1.Last());
                Main.setTriangulation(TriangulationUndo.Last());

                TerrainUndo1.RemoveAt(TerrainUndo1.Count - 1);
                TriangulationUndo.RemoveAt(TriangulationUndo.Count - 1);

                Main.setRedoButtonActive(true);
                if (TerrainUndo1.Count == 0)
                {
                    Main.setUndoButtonActive(false);
                }

                 // Runs after setTerrain because it reads the restored terrain and triangulation.
                 necessaryUpdates();
                Main.updateInfoInvisible();
                Main.getXNA().MouseEvents.MouseBoxDivision.Update();


                if (Main.ListAuxDragFlow.Count > 0)
                {
                    // When drag-flow items exist, a connection is rebuilt against the restored
                    // terrain, has its position updated and is disposed at once.
                    Main.DragConnection = new ElectronicDragConnectionFlow(Main.ListAuxDragFlow, Main);
                    Main.DragConnection.updatePosition();
                    Main.DragConnection.Dispose();
                }

            }
            catch { }
        }

        /// <summary>
        /// Mirrors undo with the lists swapped. It does not clear anything, so repeated undo and
        /// redo steps walk back and forth over the same history.
        /// </summary>
        public void redo()
        {

            try
            {
                if (TerrainRedo.Count == 0)
                {
                    return;
                }

                if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.MoveHoleOverLine)
                {
                    if(Main.BoreholeMoveOverLine != null)
                    {
                        Main.BoreholeMoveOverLine.Selected = false;
                    }
                }

                TerrainUndo1.Add(Main.getTerrain().getCopy());
                TriangulationUndo.Add(Main.getTriangulation());

                Main.setTerrain(TerrainRedo.Last());
                Main.setTriangulation(TriangulationRedo.Last());
                TerrainRedo.RemoveAt(TerrainRedo.Count - 1);
                TriangulationRedo.RemoveAt(TriangulationRedo.Count - 1);
                if (TerrainRedo.Count == 0)
                {
                    Main.setRedoButtonActive(false);
                }
                Main.setUndoButtonActive(true);

                necessaryUpdates();
                Main.updateInfoInvisible();
                Main.getXNA().MouseEvents.MouseBoxDivision.Update();

            }
            catch { }
        }
        private void necessaryUpdates()
        {
            try
            {
                Main.ControlQuestionAboutSave = true;

                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    // Connections point back at boreholes by object, so they are re-linked to the
                    // boreholes in the restored list with the same Number. If a number is missing,
                    // First throws, and the catch skips every remaining update.
                    Main.getTerrain().ListConnections[i].Borehole1 = Main.getTerrain().BoreholesList.Where(x => x.Number == Main.getTerrain().ListConnections[i].Borehole1.Number).First();
                    Main.getTerrain().ListConnections[i].Borehole2 = Main.getTerrain().BoreholesList.Where(x => x.Number == Main.getTerrain().ListConnections[i].Borehole2.Number).First();

                    Main.getTerrain().ListConnections[i].update();
                }


                // In CopyHole mode the arrow list is emptied for the restored terrain.
                if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.CopyHole)
                {
                    Main.getTerrain().ArrowList.Clear();
                }


                bool visible = Main.getBenchBottom().getVisible();
                // The bench bottom is rebuilt from the restored triangulation's vertex positions,
                // keeping its level, inclination, azimuth and visibility.
                Main.setBenchBottom(new BenchBottom(Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList(), Main, Main.getBenchBottom().Level, Main.getBenchBottom().Inclination, Main.getBenchBottom().Azimuth));
                Main.getBenchBottom().setVisible(visible);

                Main.getTerrain().ListPointLineConnection.Clear();

                Main.FindDetonatingTimes.TryFindTimes();
         
                    Main.getTerrain().ListLineBoreholes.Clear();
                    LineBorehole.updateAll(Main);
                

                Main.Ffc.calculateFreeFace();

                Main.WaterColumns.update();



                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    // Reset to -1 on every borehole after each undo or redo.
                    Main.getTerrain().BoreholesList[i].boretrakTotalCB = -1;
                }


                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    // A hole counts as visible when its projected point has Z below 1 and X and Y
                    // lie within the control's width and height. For example, (100, 50, 0.5) on an
                    // 800x600 control is kept, and a Z of 1.2 is dropped.
                    var holesOnScreen = Main.getTerrain().BoreholesList.Select(x => new { x, transformed = Main.getXNA().getProjectedPointFromRealToScreen(x.Position) }).Where(x => ((x.transformed.Z < 1.0f && x.transformed.X >= 0 && x.transformed.X <= Main.getXNA().Width && x.transformed.Y >= 0 && x.transformed.Y <= Main.getXNA().Height))).ToList();
                    Main.VisibleHoles = holesOnScreen.Select(x => x.x).ToList();
                }

                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    var holesOnScreen = Main.getTerrain().BoreholesList.Select(x => new { x, transformed = Main.getXNA().getProjectedPointFromRealToScreen(x.Position) }).Where(x => ((x.transformed.Z < 1.0f && x.transformed.X >= 0 && x.transformed.X <= Main.getXNA().Width && x.transformed.Y >= 0 && x.transformed.Y <= Main.getXNA().Height))).ToList();
                    Main.VisibleHoles = holesOnScreen.Select(x => x.x).ToList();
                }
                else
                {
                    // With no boreholes, the visible list is replaced by an empty one rather than
                    // kept from before.
                    Main.VisibleHoles = new List<Borehole>();
                }
            }
            catch { }
        }

    }
}
