using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Color = Microsoft.Xna.Framework.Color;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// The EditCloud tool: with Ctrl held, a press on the terrain places a selection sphere, a
    /// drag sizes it, and the release adds (left button) or removes (right button) the terrain
    /// points inside it to or from the selection, drawn as small red marks. "Delete points"
    /// retriangulates the terrain without the selected points, as EliminateTriangles does for
    /// triangles.
    /// </summary>
    public class Cloud_Edition : Form
    {
        private readonly Main Main;
        /// <summary>True while a selection sphere is placed and can be sized.</summary>
        public bool valid;
        /// <summary>The selection sphere DrawMethods draws; null when none is placed.</summary>
        public Sphere Sphere;
        /// <summary>Marks of the selected points, in chunks that DrawMethods draws pairwise.</summary>
        public List<VertexBuffer> VertexBuffer = new List<VertexBuffer>();
        public List<IndexBuffer> IndexBuffer = new List<IndexBuffer>();
        public List<Vector3> pointsSelecteds = new List<Vector3>();
        private Vector3 center;
        private float radius;
        private const float MinimumRadius = 0.5f;
        private const int MarksPerBuffer = 10000;
        private readonly Label labelCount = new Label { AutoSize = true };
        private readonly Button buttonDelete = new Button { Text = "Delete points" };
        private readonly Button buttonClear = new Button { Text = "Clear" };
        private readonly Button buttonClose = new Button { Text = "Close" };

        public Cloud_Edition(Main Main)
        {
            this.Main = Main;
            Text = "Edit cloud";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 100);
            Controls.Add(new Label { Text = "Ctrl + drag on the terrain: left selects, right unselects.", Location = new System.Drawing.Point(8, 8), Size = new Size(245, 30) });
            labelCount.Location = new System.Drawing.Point(8, 42);
            buttonDelete.SetBounds(8, 66, 90, 26);
            buttonClear.SetBounds(104, 66, 70, 26);
            buttonClose.SetBounds(180, 66, 70, 26);
            buttonDelete.Click += buttonDelete_Click;
            buttonClear.Click += (s, e) => { pointsSelecteds = new List<Vector3>(); copyToBuffers(); };
            buttonClose.Click += (s, e) => Close();
            Controls.Add(labelCount);
            Controls.Add(buttonDelete);
            Controls.Add(buttonClear);
            Controls.Add(buttonClose);
            FormClosed += Cloud_Edition_FormClosed;
            showCount();
        }

        /// <summary>Places the selection sphere on the terrain point under the cursor.</summary>
        public void positionateSphere(System.Drawing.Point e)
        {
            FindAltitud.boolPlusPosition find = FindAltitud.GetXyzPosition(Main, e);
            if (!find.founded) return;
            center = find.position;
            radius = MinimumRadius;
            valid = true;
            Sphere = new Sphere(center, radius, Main.getXNA(), new Color(0, 120, 255));
        }

        /// <summary>Sizes the sphere to reach the terrain point under the cursor.</summary>
        public void updateRadio(System.Drawing.Point e)
        {
            if (!valid) return;
            FindAltitud.boolPlusPosition find = FindAltitud.GetXyzPosition(Main, e);
            if (!find.founded) return;
            radius = Math.Max(MinimumRadius, Vector3.Distance(center, find.position));
            Sphere = new Sphere(center, radius, Main.getXNA(), new Color(0, 120, 255));
        }

        /// <summary>
        /// Adds (add true) or removes the terrain points inside the sphere to or from the
        /// selection.
        /// </summary>
        public void trySelect(bool add)
        {
            if (!valid) return;
            List<Vector3> inside = Main.getTriangulation().getVertexs().Select(x => x.getPosition()).Where(p => Vector3.Distance(p, center) <= radius).ToList();
            if (add)
            {
                pointsSelecteds = pointsSelecteds.Union(inside).ToList();
            }
            else
            {
                HashSet<Vector3> removed = new HashSet<Vector3>(inside);
                pointsSelecteds = pointsSelecteds.Where(p => !removed.Contains(p)).ToList();
            }
            copyToBuffers();
        }

        /// <summary>
        /// Builds a small red octahedron on each selected point, MarksPerBuffer marks per buffer
        /// pair.
        /// </summary>
        private void copyToBuffers()
        {
            showCount();
            List<VertexBuffer> vertexBuffers = new List<VertexBuffer>();
            List<IndexBuffer> indexBuffers = new List<IndexBuffer>();
            float size = 0.2f;
            Vector3[] corners = { Vector3.UnitX, -Vector3.UnitX, Vector3.UnitY, -Vector3.UnitY, Vector3.UnitZ, -Vector3.UnitZ };
            int[] faces = { 0, 2, 4, 2, 1, 4, 1, 3, 4, 3, 0, 4, 2, 0, 5, 1, 2, 5, 3, 1, 5, 0, 3, 5 };
            for (int start = 0; start < pointsSelecteds.Count; start += MarksPerBuffer)
            {
                List<XNAControl.VertexPositionColorNormal> vertices = new List<XNAControl.VertexPositionColorNormal>();
                List<int> indices = new List<int>();
                foreach (Vector3 p in pointsSelecteds.Skip(start).Take(MarksPerBuffer))
                {
                    int first = vertices.Count;
                    vertices.AddRange(corners.Select(c => new XNAControl.VertexPositionColorNormal { Position = p + c * size, Normal = c, Color = Color.Red }));
                    indices.AddRange(faces.Select(f => first + f));
                }
                VertexBuffer vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, vertices.Count, BufferUsage.WriteOnly);
                vertexBuffer.SetData(vertices.ToArray());
                IndexBuffer indexBuffer = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), indices.Count, BufferUsage.WriteOnly);
                indexBuffer.SetData(indices.ToArray());
                vertexBuffers.Add(vertexBuffer);
                indexBuffers.Add(indexBuffer);
            }
            VertexBuffer = vertexBuffers;
            IndexBuffer = indexBuffers;
        }

        private void showCount()
        {
            labelCount.Text = pointsSelecteds.Count + " points selected";
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (pointsSelecteds.Count == 0)
            {
                Close();
                return;
            }
            if (MessageBox.Show("Delete the " + pointsSelecteds.Count + " selected points?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            HashSet<Vector3> selected = new HashSet<Vector3>(pointsSelecteds);
            List<Vector3> remaining = Main.getTriangulation().getVertexs().Select(x => x.getPosition()).Where(p => !selected.Contains(p)).ToList();
            backupsForCutAndExpand.prepareBackup(Main);
            Main.getTriangulationOperations().StartTriangulation(remaining, Main.getConfiguration().getInitialCoordinates(), false, false, false);
            Close();
        }

        private void Cloud_Edition_FormClosed(object sender, FormClosedEventArgs e)
        {
            valid = false;
            Sphere = null;
            VertexBuffer = new List<VertexBuffer>();
            IndexBuffer = new List<IndexBuffer>();
            pointsSelecteds = new List<Vector3>();
            // completeEditCloud disabled the ribbon while the tool is open.
            Main.setEnableRibbonControl(true);
            if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.EditCloud)
            {
                Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
            }
        }
    }
}
