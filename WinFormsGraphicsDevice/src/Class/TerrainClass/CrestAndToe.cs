/*
 * Keeps the crest and toe lines of a terrain as lists of 3D points, puts each list in path order
 * and builds one coloured Sphere per point for display. update reorders both lists on a
 * BackgroundWorker, and its completion recalculates burden and spacing for every borehole and then
 * the free face through Main. updateSphereCrest and updateSphereToe each build a fresh sphere list
 * in the background and assign it only when finished. The static helpers reach the lists through
 * Main.getTerrain().CrestAndToe to delete the point under a mouse click or to snap a position onto
 * the crest or toe line.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Color = Microsoft.Xna.Framework.Color;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    public class CrestAndToe
    {
        /// <summary>
        /// Terrain, configuration, graphics and free-face access all go through this object.
        /// </summary>
        Main Main;

        //lista pontos toe        
        List<Vector3> toe = new List<Vector3>();

        //lista pontos crista        
        List<Vector3> crest = new List<Vector3>();

        //campos
        List<Vector3> normal = new List<Vector3>();        
        List<Vector3> boreholesListInTheBuffer = new List<Vector3>();
        List<Sphere> sphereCrest = new List<Sphere>();
        List<Sphere> sphereToe = new List<Sphere>();
        /// <summary>
        /// Hold the last built sphere lists and are assigned together with SphereCrest and
        /// SphereToe in the completion handlers.
        /// </summary>
        List<Sphere> tempSphereCrest = new List<Sphere>();
        List<Sphere> tempSphereToe = new List<Sphere>();
        /// <summary>
        /// Public flag that the update completion sets to true; nothing in this class sets it to
        /// false.
        /// </summary>
        public bool draw = true;
        private Color crestColor = Color.Red;
        private Color toeColor = Color.Blue;

        private BackgroundWorker BackgroundWorkerUpdate;
        private BackgroundWorker BackgroundWorkerArrowCrest;
        private BackgroundWorker BackgroundWorkerArrowToe;
        /// <summary>
        /// When true, the next update leaves crest and toe in their current order; the completion
        /// handler clears it, so it covers one run only.
        /// </summary>
        private bool preserveOrder;

        public List<Vector3> Toe
        {
            get
            {
                return toe;
            }

            set
            {
                toe = value;
            }
        }

        public List<Vector3> Crest
        {
            get
            {
                return crest;
            }

            set
            {
                crest = value;
            }
        }

        public Color CrestColor
        {
            get
            {
                return crestColor;
            }

            set
            {
                crestColor = value;
            }
        }

        public Color ToeColor
        {
            get
            {
                return toeColor;
            }

            set
            {
                toeColor = value;
            }
        }

        public List<Sphere> SphereCrest
        {
            get
            {
                return sphereCrest;
            }

            set
            {
                sphereCrest = value;
            }
        }

        public List<Sphere> SphereToe
        {
            get
            {
                return sphereToe;
            }

            set
            {
                sphereToe = value;
            }
        }

        public bool PreserveOrder
        {
            get
            {
                return preserveOrder;
            }

            set
            {
                preserveOrder = value;
            }
        }

        /// <summary>
        /// Only stores Main; the point lists start empty, and the sphere lists stay empty until a
        /// sphere rebuild completes.
        /// </summary>
        public CrestAndToe(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// Atualiza listas de crista e toe, reordena elas para encontrar a linha de crista e toe.
        /// </summary>
        public void update()
        {
            // A new worker is created on each call; any earlier one is neither reused nor
            // cancelled.
            BackgroundWorkerUpdate = new BackgroundWorker();
            BackgroundWorkerUpdate.DoWork += BackgroundWorkerUpdate_DoWork;
            BackgroundWorkerUpdate.RunWorkerCompleted += BackgroundWorkerUpdate_RunWorkerCompleted;
            BackgroundWorkerUpdate.RunWorkerAsync();
        }

        private void BackgroundWorkerUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {  
            // Cleared here, after DoWork has read it, so a caller that sets PreserveOrder before
            // update gets exactly one run without reordering.
            this.PreserveOrder = false;          

            //Terminou de reordenar, por isso volta-se a ser true para continuar desenhando os arrows
            draw = true;

            // Runs only after the reorder has finished, so these calls see the reordered crest and
            // toe lists.
            foreach (Elements_Class.Borehole.Borehole b in Main.getTerrain().BoreholesList)
            {
                b.calculateBurdenAndSpacing();
            }

            //recalculate free face for new crest and toe information
            Main.Ffc.calculateFreeFace();
        }

        private void BackgroundWorkerUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception during reordering is caught and dropped, so the completion handler
            // still runs and each list keeps whatever it was last assigned; crest may be reordered
            // even if toe then fails.
            try
            {
                // Empty lists are skipped because GetPointMostDistant reads points[0].
                if (!PreserveOrder && crest.Count > 0)
                {
                    this.crest = this.GetOrderedAdjacentList(crest);
                }
                if (!PreserveOrder && toe.Count > 0)
                {
                    this.toe = this.GetOrderedAdjacentList(toe);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Builds a path by greedy nearest neighbour: it starts at one end of the farthest pair,
        /// then keeps appending the remaining point closest to the last one added. Example:
        /// (5,0,0), (0,0,0), (1,0,0) starts at (5,0,0), adds (1,0,0) at distance 4, then (0,0,0),
        /// giving the order 5, 1, 0 along X.
        /// </summary>
        private List<Vector3> GetOrderedAdjacentList(List<Vector3> points)
        {
            var list = new List<Vector3>();
            var main = GetPointMostDistant(points);
            list.Add(main);
            // Removes every copy equal to the start point, so duplicate points appear only once in
            // the result.
            var remaining = points.Where(x => x != main).ToList();

            while (remaining.Count > 0)
            {
                // Distances are full 3D; the zero-distance filter drops any candidate equal to the
                // last point added.
                var near = remaining.Select(x => new { x, distance = Vector3.Distance(x, list.Last()) })
                .OrderBy(x => x.distance)
                .Where(x => x.distance > 0f)
                .Select(x => x.x)
                .First();
                list.Add(near);
                // Again removes all equal copies of the chosen point, so remaining shrinks by at
                // least one each pass and the loop ends.
                remaining = remaining.Where(x => x != near).ToList();
            }
            return list;
        }

        private Vector3 GetPointMostDistant(List<Vector3> points)
        {
            // Compares each pair once (j > i) and keeps index i of the pair with the largest
            // distance, so the result is the first member of the farthest pair; with a single
            // point no pair is tested and points[0] is returned.
            int index = 0;
            // Any distance, being non-negative, exceeds this start value, so the first pair tested
            // replaces it.
            float maxDistance = -1e+06f;
            for (int i = 0; i < points.Count - 1; i++)
            {
                for (int j = i + 1; j < points.Count; j++)
                {
                    float distance = Vector3.Distance(points[i], points[j]);
                    if (distance > maxDistance)
                    {
                        maxDistance = distance;
                        index = i;
                    }
                }
            }
            return points[index];
        }

        /// <summary>
        /// Atualiza as esferas dos pontos da crista
        /// </summary>
        public void updateSphereCrest()
        {
            // Builds the sphere list off the calling thread; the result replaces SphereCrest only
            // in the completion handler, so readers see either the whole old list or the whole new
            // one.
            BackgroundWorkerArrowCrest = new BackgroundWorker();
            BackgroundWorkerArrowCrest.DoWork += new DoWorkEventHandler(BackgroundWorkerArrow_DoWork);
            BackgroundWorkerArrowCrest.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerArrow_RunWorkerCompleted);
            BackgroundWorkerArrowCrest.RunWorkerAsync();
        }

        private void BackgroundWorkerArrow_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On an exception in DoWork the result is not read and the previous SphereCrest stays.
            if (e.Error == null)
            {
                tempSphereCrest = (List<Sphere>)e.Result;
                SphereCrest = tempSphereCrest;//lista temporaria sendo igualada a lista original no final na thread para nao travar o desenho de arrows
            }
        }


        private void BackgroundWorkerArrow_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each run fills its own new list, which becomes SphereCrest on completion.
            List<Sphere> list = new List<Sphere>();
            for (int i = 0; i < crest.Count; i++)//geração de arrows para cada ponto de crista.
            {
                // Each sphere uses the configured CrestAndToeSize and crestColor as they are when
                // the worker runs, so a size or colour change shows only after the next rebuild.
                list.Add(new Sphere(crest[i], Main.getConfiguration().CrestAndToeSize, Main.getXNA(), crestColor));
            }
            e.Result = list;
        }


        /// <summary>
        /// Atualiza as esferas dos pontos da toe
        /// </summary>
        public void updateSphereToe()
        {
            // Same pattern as updateSphereCrest, but over the toe list with toeColor, replacing
            // SphereToe.
            BackgroundWorkerArrowToe = new BackgroundWorker();
            BackgroundWorkerArrowToe.DoWork += new DoWorkEventHandler(BackgroundWorkerArrowToe_DoWork);
            BackgroundWorkerArrowToe.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerArrowToe_RunWorkerCompleted);
            BackgroundWorkerArrowToe.RunWorkerAsync();
        }

        private void BackgroundWorkerArrowToe_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed build leaves the previous SphereToe in place.
            if (e.Error == null)
            {
                tempSphereToe = (List<Sphere>)e.Result;
                SphereToe = tempSphereToe;//lista temporaria sendo igualada a lista original no final na thread para nao travar o desenho de arrows
            }
        }


        private void BackgroundWorkerArrowToe_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each run fills its own new list, which becomes SphereToe on completion.
            List<Sphere> list = new List<Sphere>();
            for (int i = 0; i < toe.Count; i++)//geração de arrows para cada ponto de toe.
            {
                list.Add(new Sphere(toe[i], Main.getConfiguration().CrestAndToeSize, Main.getXNA(), toeColor));
            }
            e.Result = list;
        }

        /// <summary>
        /// Remove o ponto da crista que estiver sob a posição clicada
        /// </summary>
        public static void eliminatePointCrest(Main Main, Point e)
        {
            // Hit test in screen space: each crest point is projected to the screen and counts as
            // clicked when the click lies within CrestAndToeSize scaled by that point's camera
            // factor; only the first hit in list order is removed.
            bool deletePoint = false;

            for (int i = 0; i < Main.getTerrain().CrestAndToe.crest.Count; i++)
            {
                Vector3 Temp = Main.getTerrain().CrestAndToe.crest[i]; //verifica na lista crest
                // The factor is taken from the world point before Temp is overwritten with its
                // screen projection, so these two lines must stay in this order.
                float factor = Main.getXNA().getFactorBasedOnCam(Temp);
                Temp = Main.getXNA().getProjectedPointFromRealToScreen(Temp);
                if (Vector2.Distance(new Vector2(Temp.X, Temp.Y), new Vector2(e.X, e.Y)) < Main.getConfiguration().CrestAndToeSize * factor)//caso clique em cima da bola de crista
                {
                    Main.getTerrain().CrestAndToe.crest.RemoveAt(i);//remove da lista
                    // Free face and critical burden are recalculated at once after removal, while
                    // the spheres are rebuilt later in the background.
                    Main.Ffc.calculateFreeFace();
                    deletePoint = true;//caso esteja em cima de um dos pontos da lista então o ponto é deletado

                    if (Main.getTerrain().BoreholesList.Count > 0)
                    {
                        // Called on the first borehole only, and skipped when the terrain has
                        // none.
                        Main.getTerrain().BoreholesList.First().calculateAllCriticalBurden();
                    }
                    // Stops after one removal, since RemoveAt shifts the later indices and one
                    // click deletes one point.
                    break;
                }
            }

            // Spheres are rebuilt only when a point was removed, so a miss starts no background
            // work.
            if (deletePoint)
            {
                Main.getTerrain().CrestAndToe.updateSphereCrest();
            }
        }

        /// <summary>
        /// Remove o ponto da toe que estiver sob a posição clicada
        /// </summary>
        public static void eliminatePointToe(Main Main, Point e)
        {
            // Mirrors eliminatePointCrest for the toe list and rebuilds SphereToe on a hit.
            bool deletePoint = false;

            for (int i = 0; i < Main.getTerrain().CrestAndToe.toe.Count; i++)
            {
                Vector3 Temp = Main.getTerrain().CrestAndToe.toe[i]; //verifica na lista toe
                float factor = Main.getXNA().getFactorBasedOnCam(Temp);
                Temp = Main.getXNA().getProjectedPointFromRealToScreen(Temp);

                if (Vector2.Distance(new Vector2(Temp.X, Temp.Y), new Vector2(e.X, e.Y)) < Main.getConfiguration().CrestAndToeSize * factor)//caso clique em cima da bola de toe
                {                       
                    Main.getTerrain().CrestAndToe.toe.RemoveAt(i);//remove da lista
                    Main.Ffc.calculateFreeFace();
                    deletePoint = true;//caso esteja em cima de um dos pontos da lista então o ponto é deletado

                    if (Main.getTerrain().BoreholesList.Count > 0)
                    {
                         Main.getTerrain().BoreholesList.First().calculateAllCriticalBurden();
                    }                    
                    break;
                }   
            }

            if (deletePoint)
            {
                Main.getTerrain().CrestAndToe.updateSphereToe();
            }            
        }

        public static Vector3 getCrestProjection(Main Main, Vector3 position)
        {
            // Picks the two crest points nearest to position in plan view, with Z set to 0 for the
            // comparison; list order plays no part, so the two need not be neighbours on the line.
            // At least two crest points are needed, since both indices are read.
            var lineVector3 = Main.getTerrain().CrestAndToe.Crest
                .Select(x => new { x, distance = Vector3.Distance(new Vector3(x.X, x.Y, 0), new Vector3(position.X, position.Y, 0)) })
                .OrderBy(x => x.distance)
                .Take(2)
                .Select(x => x.x)
                .ToList();

            // If the projection lies on the segment within the 0.01 tolerance it is returned;
            // otherwise the nearer of the two points by full 3D distance is returned.
            var cp = Mathes.projectionPointInLine(position, lineVector3[0], lineVector3[1]);
            if (Mathes.verifyIfPointIsInsideLineSegment(lineVector3[0], lineVector3[1], cp, 0.01f)) return cp;
            else
            {
                var P0 = Vector3.Distance(position, lineVector3[0]);
                var P1 = Vector3.Distance(position, lineVector3[1]);
                // On equal distances the second point is returned.
                if (P0 < P1) return lineVector3[0];
                else return lineVector3[1];
            }
        }

        public static Vector3 getToeProjection(Main Main, Vector3 position)
        {
            // Same as getCrestProjection but over the toe list, read through the field rather than
            // the property.
            var lineVector3 = Main.getTerrain().CrestAndToe.toe
                .Select(x => new { x, distance = Vector3.Distance(new Vector3(x.X, x.Y, 0), new Vector3(position.X, position.Y, 0)) })
                .OrderBy(x => x.distance)
                .Take(2)
                .Select(x => x.x)
                .ToList();

            var cp = Mathes.projectionPointInLine(position, lineVector3[0], lineVector3[1]);
            if (Mathes.verifyIfPointIsInsideLineSegment(lineVector3[0], lineVector3[1], cp, 0.01f)) return cp;
            else
            {
                var P0 = Vector3.Distance(position, lineVector3[0]);
                var P1 = Vector3.Distance(position, lineVector3[1]);
                if (P0 < P1) return lineVector3[0];
                else return lineVector3[1];
            }
        }

        /// <summary>
        /// Builds a new CrestAndToe that shares Main and gets new lists holding the same elements,
        /// Vector3 points being value copies. PreserveOrder is not set, so the copy starts with it
        /// false, and no background workers are carried over.
        /// </summary>
        public CrestAndToe getCopy()
        {
            return new CrestAndToe(Main)
            {
                draw = this.draw,
                Crest = this.crest.Select(x => new { x }).Select(x => x.x).ToList(),
                CrestColor = this.CrestColor,
                SphereCrest = this.SphereCrest.Select(x => new { x }).Select(x => x.x).ToList(),
                SphereToe = this.SphereToe.Select(x => new { x }).Select(x => x.x).ToList(),
                Toe = this.toe.Select(x => new { x }).Select(x => x.x).ToList(),
                ToeColor = this.ToeColor
            };
        }
    }
}
