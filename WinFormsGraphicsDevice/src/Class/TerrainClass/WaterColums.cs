/*
 * Builds a surface through the boreholes' water levels on a background worker and uploads it as
 * vertex and index buffers. update starts the worker; if a run is in progress, it sets a flag so
 * the completion handler runs again before building buffers. DoWork places one point per borehole
 * with a water column, triangulates the points and fills VPCN and index. The completion handler
 * turns those lists into GPU buffers, or sets both buffers to null when there is nothing to draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Triangulation;
using static WinFormsGraphicsDevice.XNAControl;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    public class WaterColums
    {
        private Main Main;
        /// <summary>
        /// Filled by DoWork and read by the completion handler once the run finishes.
        /// </summary>
        private List<VertexPositionColorNormal> VPCN = new List<VertexPositionColorNormal>();
        private List<int> index = new List<int>();
        public VertexBuffer VertexBuffer;
        public IndexBuffer IndexBuffer;
        /// <summary>
        /// Set by update while a run is busy. It tells the completion handler to discard the
        /// finished result and run again.
        /// </summary>
        private bool anulate = false;
        private BackgroundWorker BackgroundWorker;

        public WaterColums(Main Main)
        {
            this.Main = Main;
            this.BackgroundWorker = new BackgroundWorker();
            this.BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            this.BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
        }

        public void update()
        {
            try
            {
                if (this.BackgroundWorker.IsBusy)
                {
                    // A call while the worker runs does not start a second run at once; it sets
                    // this flag, and the completion handler then starts another run.
                    anulate = true;
                    return;
                }
                this.BackgroundWorker.RunWorkerAsync();
            }
            catch
            {

            }

        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // With fewer than three boreholes the lists keep their previous contents, but the
                // completion handler still clears the buffers through its own count check.
                if (this.Main.getTerrain().BoreholesList.Count < 3)
                {
                    return;
                }
                // Each point lies on the line from toe to collar, WaterColumn units from the toe.
                // For example, toe (0,0,0), position (0,0,10) and WaterColumn 4 give (0,0,4).
                // Boreholes with a column of 0.01 or less are left out.
                List<Vector3> listOriginalPoints = this.Main.getTerrain().BoreholesList.Where(x => x.WaterColumn > 0.01).Select(x => (x.Position - x.getToePosition()) / (x.Position - x.getToePosition()).Length() * x.WaterColumn + x.getToePosition()).ToList();
                if (listOriginalPoints.Count < 3)
                {
                    VPCN = new List<VertexPositionColorNormal>();
                    index = new List<int>();
                    return;
                }
                Triangulation.MyTriangulationStructure.ListVector3AndIndex data = TriangulationOperations.getTriangulation(listOriginalPoints);
                VPCN = new List<VertexPositionColorNormal>();
                index = new List<int>();
                for (int i = 0; i < data.vertices.Count; i++)
                {
                    VPCN.Add(new VertexPositionColorNormal
                    {
                        Position = data.vertices[i],
                        Normal = -Vector3.UnitZ,
                        Color = new Microsoft.Xna.Framework.Color(0, 127, 255)
                    });
                }
                index = data.indices;
                // VPCN is replaced by the list this call returns, computed from the triangles in
                // index.
                VPCN = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(VPCN, index, this.Main);
            }
            catch
            {

            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The finished result may be stale, so a new run starts and no buffers are built
                // from this one.
                if (anulate)
                {
                    anulate = false;
                    this.BackgroundWorker.RunWorkerAsync();
                    return;
                }
                // Null buffers signal that there is no water surface to draw.
                if (this.Main.getTerrain().BoreholesList.Count < 3 || VPCN.Count == 0)
                {
                    VertexBuffer = null;
                    IndexBuffer = null;
                    return;
                }
                VertexBuffer = new VertexBuffer(this.Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), VPCN.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(VPCN.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                IndexBuffer = new IndexBuffer(this.Main.getXNA().getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(index.ToArray());
                anulate = false;
            }
            catch
            {

            }
        }
    }
}
