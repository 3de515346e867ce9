/*
 * Builds a flat square under the current terrain and, on request, fills that square with a grid of
 * new points to extend the triangulation. The constructor sizes the square from the vertices' XY
 * extents and uploads it as a two-triangle vertex and index buffer; update resizes it by a
 * percentage. ApplyNewPoints backs up Main's terrain state, disables the UI and runs a background
 * worker. Its DoWork samples a 21 by 21 grid over the square, keeps the points outside the convex
 * hull of occupied sectors, takes their heights from the nearest existing point and appends the
 * existing vertices. The completion handler re-enables the UI and passes newPoints to a new
 * triangulation run.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.XNAControl;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    public class ExpandTerrain
    {
		private Main Main;

		/// <summary>
		/// Base of the square. Its XY comes from Mathes.getCenterOfPoints over all vertices and its
		/// Z from the lowest vertex Z. It is read by update and by the grid in DoWork.
		/// </summary>
		private Vector3 center;
		public Vector3 Center
		{
			get { return center; }
			set { center = value; }
		}
		/// <summary>
		/// Half the side of the square. For example, an X extent of 200 and a Y extent of 100 give
		/// 100, so the square is 200 by 200.
		/// </summary>
		private float dif = 0;
		public VertexBuffer VertexBuffer;
		public IndexBuffer IndexBuffer;

		/// <summary>
		/// Written by DoWork on the worker thread and read by the completion handler only after
		/// DoWork has finished.
		/// </summary>
		private List<Vector3> newPoints = new List<Vector3>();
        private BackgroundWorker BackgroundWorker;

		/// <summary>
		/// start runs at once, so the triangulation must already hold at least one vertex, because
		/// Max and Min throw on an empty sequence.
		/// </summary>
		public ExpandTerrain(Main Main)
		{

			this.Main = Main;
            BackgroundWorker = new BackgroundWorker();
            BackgroundWorker.WorkerReportsProgress = true;
            BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            this.Main = Main;
            start();
        }

        /// <summary>
        /// Shows the percentage that DoWork reports once per grid row.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Main.getProgressBarItem().Value = e.ProgressPercentage;
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If either triangulation worker is still running, both are asked to cancel and Main
            // receives a new TriangulationOperations, so StartTriangulation below runs on that new
            // instance rather than on the busy one.
            if (this.Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.IsBusy || this.Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.IsBusy)
            {
                this.Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.CancelAsync();
                this.Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.CancelAsync();
                this.Main.setTriangulationOperations(new Triangulation.TriangulationOperations(this.Main));
            }

            // Undoes the locking done in ApplyNewPoints before the new triangulation starts.
            this.Main.setEnableRibbonControl(true);
            foreach (Control control in this.Main.getXNA().Controls)
            {
                control.Enabled = true;
            }

            this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);

            this.Main.ClearUndoInfo = false;
            this.Main.eliminateListFragmentation = false;
            // newPoints holds the grid points kept outside the hull plus every previous vertex, so
            // the new surface covers both the old terrain and the square.
            this.Main.getTriangulationOperations().StartTriangulation(newPoints, this.Main.getConfiguration().getInitialCoordinates(), false, false, false);
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.newPoints.Clear();

			// 21 samples per axis span 20 gaps across the side 2*dif. For example, dif 150 gives a
			// spacing of 15, and i from 0 to 20 runs X from center.X-150 to center.X+150.
			float separation = (2.0f * dif) / 20.0f;
			List<Vector3> points = new List<Vector3>();
			// Collects the boundary points of every sector that has triangles; their convex hull
			// marks the area the terrain already covers.
			for (int i = 0; i < this.Main.getTriangulation().Sector20.Count; i++)
			{
				for (int j = 0; j < this.Main.getTriangulation().Sector20[i].Count; j++)
				{
					if (this.Main.getTriangulation().Sector20[i][j].Triangles.Count > 0)
					{
						points.AddRange(this.Main.getTriangulation().Sector20[i][j].Limites);
					}
				}
			}
			// Distinct drops repeated points before ConvexHull.getPoly builds the hull.
			points = points.Distinct().ToList();
			points = ConvexHull.getPoly(points);

			for (int i = 0; i <= 20; i++)
			{
				// Reported once per row: i = 10 gives 50 percent and i = 20 gives 100.
				BackgroundWorker.ReportProgress((int)(((double)i / 20) * 100));
				for (int j = 0; j <= 20; j++)
				{

					Vector3 p = center + new Vector3(-dif, -dif, 0.0f) + new Vector3(separation * i, separation * j, 0.0f);
					// Points inside the hull, or points whose lookup throws, come back with useIt
					// false and are dropped.
					boolAndPosition b = lookingForPoints(p, points);
					if (b.useIt)
						this.newPoints.Add(b.position);
				}
			}
			// Existing vertices are appended after the grid so the old terrain stays part of the
			// point set.
			this.newPoints.AddRange(this.Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
        }

        /// <summary>
        /// Result of lookingForPoints: useIt tells whether position should be added.
        /// </summary>
        private struct boolAndPosition
		{
			public Vector3 position { get; set; }
			public bool useIt { get; set; }
		}
		/// <summary>
		/// Picks the sector with triangles whose center is nearest in XY and rejects points inside
		/// the hull. Otherwise it takes Z from the closest point of that sector and returns the
		/// grid point at that height.
		/// </summary>
		private boolAndPosition lookingForPoints(Vector3 point, List<Vector3> convexHull)
		{
			try
			{
				int indexI = 0; int indexJ = 0;
				// Local sentinel that shadows the field dif. A sector farther than this in XY is
				// never chosen, and if no sector qualifies the indices stay at sector [0][0].
				float dif = 10000000.0f;
				Vector2 p1 = new Vector2(point.X, point.Y);
				for (int i = 0; i < this.Main.getTriangulation().Sector20.Count; i++)
				{
					for (int j = 0; j < this.Main.getTriangulation().Sector20[i].Count; j++)
					{
						Vector2 p2 = new Vector2(this.Main.getTriangulation().Sector20[i][j].Center.X, this.Main.getTriangulation().Sector20[i][j].Center.Y);
						if (Vector2.Distance(p1, p2) < dif && this.Main.getTriangulation().Sector20[i][j].Triangles.Count > 0)
						{
							dif = Vector2.Distance(p1, p2);
							indexI = i;
							indexJ = j;
						}
					}
				}
				// A hull of three or fewer points skips this test, so grid points are then not
				// excluded by their position.
				if (convexHull.Count > 3 && Mathes.VerifyIfPointIsInsidePolygon(convexHull, point))
				{
					return new boolAndPosition { useIt = false };
				}

				// First throws when the sector returns no points; the catch below then discards
				// this grid point.
				float z = this.Main.getTriangulation().Sector20[indexI][indexJ].getMyPoints(this.Main).Select(x => new { x = x, distance = Vector2.Distance(p1, new Vector2(x.X, x.Y)) }).OrderBy(x => x.distance).Select(x => x.x).First().Z;
				return new boolAndPosition { useIt = true, position = new Vector3(point.X, point.Y, z) };
            }
			catch { }
            // Every exception ends here, and the point is not used.
            return new boolAndPosition { useIt = false, position = point };
        }
		/// <summary>
		/// Uses the same sizing as start, then scales it: a half extent of 100 with percent 50
		/// gives dif 150, a 300 by 300 square around center. Both buffers are replaced with new
		/// ones, not written into.
		/// </summary>
		public void update(int percent)
		{
			float difX = this.Main.getTriangulation().getVertexs().Max(x => x.getPosition().X) - this.Main.getTriangulation().getVertexs().Min(x => x.getPosition().X);
			float difY = this.Main.getTriangulation().getVertexs().Max(x => x.getPosition().Y) - this.Main.getTriangulation().getVertexs().Min(x => x.getPosition().Y);
			dif = difX > difY ? difX : difY;
			dif /= 2;
			dif = dif * (1 + ((float)percent / 100));
            Color color = this.Main.getConfiguration().BenchBottomColor;
            List<VertexPositionColorNormal> VPCN = new List<VertexPositionColorNormal>();
			VPCN.Add(new VertexPositionColorNormal { Position = center + new Vector3(-dif, -dif, 0), Normal = Vector3.Zero, Color = color });
			VPCN.Add(new VertexPositionColorNormal { Position = center + new Vector3(dif, -dif, 0), Normal = Vector3.Zero, Color = color });
			VPCN.Add(new VertexPositionColorNormal { Position = center + new Vector3(dif, dif, 0), Normal = Vector3.Zero, Color = color });
			VPCN.Add(new VertexPositionColorNormal { Position = center + new Vector3(-dif, dif, 0), Normal = Vector3.Zero, Color = color });
			VertexBuffer = new VertexBuffer(this.Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), VPCN.Count, BufferUsage.WriteOnly);
			VertexBuffer.SetData(VPCN.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
			// Two triangles, 0-1-2 and 0-2-3, cover the four corners, which are listed
			// counterclockwise in XY.
			List<int> index = new List<int> { 0, 1, 2, 0, 2, 3 };
			IndexBuffer = new IndexBuffer(this.Main.getXNA().getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
			IndexBuffer.SetData(index.ToArray());
		}
		/// <summary>
		/// Computes the initial square. Unlike update, it also sets Center, using the lowest vertex
		/// Z so the square lies at or below every vertex.
		/// </summary>
		private void start()
		{
			Vector3 v = Mathes.getCenterOfPoints(this.Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
			v = new Microsoft.Xna.Framework.Vector3(v.X, v.Y, this.Main.getTriangulation().getVertexs().Min(x => x.getPosition().Z));
			Center = v;
			float difX = this.Main.getTriangulation().getVertexs().Max(x => x.getPosition().X) - this.Main.getTriangulation().getVertexs().Min(x => x.getPosition().X);
			float difY = this.Main.getTriangulation().getVertexs().Max(x => x.getPosition().Y) - this.Main.getTriangulation().getVertexs().Min(x => x.getPosition().Y);
			dif = difX > difY ? difX : difY;
			dif /= 2;
			Color color = this.Main.getConfiguration().BenchBottomColor;
			List<VertexPositionColorNormal> VPCN = new List<VertexPositionColorNormal>();
			VPCN.Add(new VertexPositionColorNormal { Position = v + new Vector3(-dif, -dif, 0), Normal = Vector3.Zero, Color = color });
			VPCN.Add(new VertexPositionColorNormal { Position = v + new Vector3(dif, -dif, 0), Normal = Vector3.Zero, Color = color });
			VPCN.Add(new VertexPositionColorNormal { Position = v + new Vector3(dif, dif, 0), Normal = Vector3.Zero, Color = color });
			VPCN.Add(new VertexPositionColorNormal { Position = v + new Vector3(-dif, dif, 0), Normal = Vector3.Zero, Color = color });
			VertexBuffer = new VertexBuffer(this.Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), VPCN.Count, BufferUsage.WriteOnly);
			VertexBuffer.SetData(VPCN.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
			List<int> index = new List<int> { 0, 1, 2, 0, 2, 3 };
			IndexBuffer = new IndexBuffer(this.Main.getXNA().getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
			IndexBuffer.SetData(index.ToArray());
		}
        /// <summary>
        /// Saves undo state and copies of Main's terrain data, layers and bench settings before the
        /// worker runs. It then locks the ribbon and the XNA controls until the completion handler
        /// re-enables them.
        /// </summary>
        public void ApplyNewPoints()
        {
            this.Main.setEnableRibbonControl(false);
            this.Main.UndoRedoClass.save();
            this.Main.BackupBoreholes = this.Main.getTerrain().BoreholesList;
            this.Main.BackupConnections = this.Main.getTerrain().ListConnections;
            this.Main.CrestAndToeBackUp1 = this.Main.getTerrain().CrestAndToe;
            // Layer buffers are copied to Main only when the triangulation has layers.
            if (this.Main.getTriangulation().VertexBufferLayer.Count > 0)
            {
                this.Main.existLayers = true;
                this.Main.VertexBufferLayer = this.Main.getTriangulation().VertexBufferLayer;
                this.Main.VertexBufferLayerTriangles = this.Main.getTriangulation().VertexBufferLayerTriangles;
                this.Main.IndexBufferLayer = this.Main.getTriangulation().IndexBufferLayer;
                this.Main.LayerConfiguration = this.Main.getTriangulation().LayerConfiguration.Select(x => x.getCopy()).ToList();
            }
            this.Main.backupsForCutAndExpand = new backupsForCutAndExpand
            {
                benchColor = this.Main.getConfiguration().BenchBottomColor,
                benchSolidTriangulation = this.Main.getConfiguration().BenchSolidTriangulation,

                benchAzimuth = this.Main.getBenchBottom().Azimuth,
                benchInclination = this.Main.getBenchBottom().Inclination,
                benchLevel = this.Main.getBenchBottom().Level,

                showIsolinesTerrain = this.Main.getConfiguration().ShowIsolinesTerrain,


                geometricalPoints = this.Main.getTerrain().GeometricalPoints,
                geometricalLines = this.Main.getTerrain().GeometricalLines,
                geometricalZones = this.Main.getTerrain().GeometricalZone,
                connectionPath = this.Main.EditPath.Connections.Select(x => Class.SaveFiles.editPathToSave.toFile(x)).ToList(),
                ExtraChargeData = this.Main.getTerrain().ExtraChargeData
            };
            this.Main.LineBoreholesOffSetBackup = this.Main.getTerrain().LineBoreholesOffSet.getCopy();

            foreach (Control control in this.Main.getXNA().Controls)
            {
                control.Enabled = false;
            }

            // A busy BackgroundWorker throws on RunWorkerAsync, so a new worker with the same
            // handlers takes its place.
            if (BackgroundWorker.IsBusy)
            {
                BackgroundWorker = new BackgroundWorker();
                BackgroundWorker.WorkerReportsProgress = true;
                BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
                BackgroundWorker.DoWork += BackgroundWorker_DoWork;
                BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            }
            BackgroundWorker.RunWorkerAsync();
        }
    }
}
