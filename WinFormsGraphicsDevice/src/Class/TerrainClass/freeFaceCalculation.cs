/*
 * Builds a coloured triangulated surface on a background worker, covering the area enclosed by the
 * terrain's crest and toe points, and hands it to Main. calculateFreeFace clears Main's three
 * buffers and starts the work. BackGround_DoWork fills the private vb, vbT and ib fields.
 * BackGround_RunWorkerCompleted copies them into Main only if vb was created. The private fields
 * are the hand-off between the two handlers, so they are reset before each run, and a request made
 * while a run is busy is dropped.
 */
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using Microsoft.Xna.Framework;
using static WinFormsGraphicsDevice.XNAControl;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    public class freeFaceCalculation
    {
        private Main Main;
        /// <summary>
        /// Staging buffers written by the worker and published by the completion handler.
        /// </summary>
        private VertexBuffer vb, vbT;
        private IndexBuffer ib;
        public freeFaceCalculation(Main Main)
        {
            this.Main = Main;
        }
        private System.ComponentModel.BackgroundWorker backGround = new System.ComponentModel.BackgroundWorker();
        public void calculateFreeFace()
        {
            // While a run is in progress the call is ignored, not queued.
            if (this.backGround != null && this.backGround.IsBusy) return;

            // Main has no free-face buffers from here until a run succeeds. A skipped or failed
            // run leaves these null.
            this.Main.VertexBufferFreeFace = null;
            this.Main.VertexBufferFreeFaceTriangles = null;
            this.Main.IndexBufferTriangulation = null;

            vb = null;
            vbT = null;
            ib = null;


            // A fresh worker is made each time, so the handlers are attached once per run.
            this.backGround = new System.ComponentModel.BackgroundWorker();
            this.backGround.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(BackGround_DoWork);
            this.backGround.RunWorkerCompleted += BackGround_RunWorkerCompleted;

            this.backGround.RunWorkerAsync();
        }

        private void BackGround_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // vb being non-null is the only success test. It stays null when DoWork returns for
            // too few crest or toe points, or fails before creating it.
            if (vb != null)
            {
                this.Main.VertexBufferFreeFace = vb;
                this.Main.VertexBufferFreeFaceTriangles = vbT;
                this.Main.IndexBufferTriangulation = ib;
            }
        }

        private void BackGround_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Any exception ends the run silently. Whether anything is published then depends on
            // whether vb was already created.
            try
            {
                List<Vector3> points = new List<Vector3>();
                points.AddRange(this.Main.getTerrain().CrestAndToe.Crest);
                points.AddRange(this.Main.getTerrain().CrestAndToe.Toe);
                // At least two crest points and two toe points are needed. Otherwise the run ends
                // with nothing published.
                if (this.Main.getTerrain().CrestAndToe.Crest.Count < 2 || this.Main.getTerrain().CrestAndToe.Toe.Count < 2)
                    return;
                // The hull of the crest and toe points bounds which terrain vertices are kept.
                points = ConvexHull.getPoly(points);

               List<Vector3> ps = new List<Vector3>();
                ps.AddRange((from x in this.Main.getTriangulation().getVertexs()
                             where Mathes.VerifyIfPointIsInsidePolygon(points, x.getPosition())
                             select x.getPosition()).ToList());

                // The hull points are appended after sampling so the triangulation reaches the
                // boundary.
                List<Vector3> points2 =RandomSample.getSample(ps, 5000);
                points2.AddRange(points);
                List<VertexPositionColorNormal> newIndexsAndVertex = new List<VertexPositionColorNormal>();

                var aux = TriangulationOperations.getTriangulation(points2);
                var indices = aux.indices;
                var vertices = aux.vertices;

                float max = this.Main.getTriangulation().getVertexs().Max(x => x.getPosition().Z);
                float min = this.Main.getTriangulation().getVertexs().Min(x => x.getPosition().Z);

                foreach (Vector3 item in vertices)
                {
                    // Example: terrain heights from 100 to 200 and a vertex at 150 give perc 0.5,
                    // a colour halfway between the down and up colours. A flat terrain makes max -
                    // min zero, so perc is not a finite number.
                    float perc = (item.Z - min) / (max - min);
                    newIndexsAndVertex.Add(
                        new VertexPositionColorNormal()
                        {
                            Position =  item,
                            Color = Color.Lerp(this.Main.getConfiguration().getDownColor(), this.Main.getConfiguration().getUpColor(), perc),
                            Normal = Vector3.Zero
                        });
                }

                // Normals start as zero and are filled in here from the triangle indices.
                newIndexsAndVertex = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(newIndexsAndVertex, indices, this.Main);

                vb = new VertexBuffer(
                   this.Main.getXNA().getDevice(),
                   VertexPositionColorNormal.VertexDeclaration,
                   newIndexsAndVertex.Count,
                   BufferUsage.WriteOnly);

                this.vb.SetData<VertexPositionColorNormal>((from x in newIndexsAndVertex
                                                            select new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal,  Position = x.Position }).ToArray());


                vbT = new VertexBuffer(
                  this.Main.getXNA().getDevice(),
                  VertexPositionColorNormal.VertexDeclaration,
                  newIndexsAndVertex.Count,
                  BufferUsage.WriteOnly);

                // Same positions and normals as vb, with every colour black.
                this.vbT.SetData<VertexPositionColorNormal>((from x in newIndexsAndVertex
                                                             select new VertexPositionColorNormal { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());
                // Indices are stored as 32-bit ints, so vertex numbers are not limited to the
                // 16-bit range.
                ib = new IndexBuffer(this.Main.getXNA().getDevice(), typeof(int), indices.Count, BufferUsage.WriteOnly);
                this.ib.SetData((from x in indices
                                 select x).ToArray());
            }
            catch { }
        }


    }
}
