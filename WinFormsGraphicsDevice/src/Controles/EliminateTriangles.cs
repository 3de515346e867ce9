/*
 * A dialog for picking terrain triangles and removing them from the triangulation. Constructing it
 * with Main sets the terrain status to EliminateTriangles. tryFindTriangles receives a picked
 * triangle and toggles it in indexTriangles. copyToBuffers then rebuilds red highlight geometry
 * into the public VertexBuffer and IndexBuffer. On Ok with a non-empty selection and a confirmed
 * prompt, each front of the current triangulation is copied without the selected triangles, a
 * backup is prepared, and triangulation restarts from the existing vertex positions using those
 * fronts. Closing sets the status back to FreeCam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Color = Microsoft.Xna.Framework.Color;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class EliminateTriangles : Form
    {
        private Main Main;
        /// <summary>
        /// Both buffers are set to null at the start of copyToBuffers and stay null if a rebuild
        /// fails.
        /// </summary>
        public VertexBuffer VertexBuffer;
        public IndexBuffer IndexBuffer;
        /// <summary>
        /// A flat list holding three vertex indices per selected triangle; matching compares the
        /// indices in stored order, so a triangle given with its indices rotated counts as a
        /// different one.
        /// </summary>
        public List<int> indexTriangles = new List<int>();

        public EliminateTriangles(Main Main)
        {
            this.Main = Main;

            InitializeComponent();

            this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.EliminateTriangles);
        }

        /// <summary>
        /// Leaves Main unset and does not call InitializeComponent.
        /// </summary>
        public EliminateTriangles()
        {
        }

        /// <summary>
        /// Nothing happens unless founded is true.
        /// </summary>
        public void tryFindTriangles(FindAltitud.boolPlusPosition e)
        {
            try
            {
                var element = e;
                if (element.founded)
                {
                    var triangleIndex = element.index;

                    // The first pick is added directly, with no search.
                    if (indexTriangles.Count == 0)
                    {
                        indexTriangles.AddRange(element.index);
                        copyToBuffers();
                    }
                    else
                    {
                        bool found = false;
                        int removeIndex = -1;
                        // Steps by 3 so that each comparison lines up with the start of one stored
                        // triangle.
                        for (int triangleCount = 0; triangleCount < indexTriangles.Count; triangleCount += 3)
                        {
                            if (indexTriangles[triangleCount] == triangleIndex[0] && indexTriangles[triangleCount + 1] == triangleIndex[1] && indexTriangles[triangleCount + 2] == triangleIndex[2])
                            {
                                found = true;
                                removeIndex = triangleCount;
                                break;
                            }
                        }

                        if (found)
                        {
                            // Three removals at the same index, because each one shifts the rest
                            // left; e.g. [4,5,6,7,8,9] with removeIndex 3 removes 7, 8 and 9.
                            indexTriangles.RemoveAt(removeIndex);
                            indexTriangles.RemoveAt(removeIndex);
                            indexTriangles.RemoveAt(removeIndex);
                        }
                        else
                        {
                            // An unmatched pick is appended, so picking the same triangle twice
                            // selects it and then deselects it.
                            indexTriangles.AddRange(element.index);
                        }

                        copyToBuffers();
                    }
                }
            }
            catch
            { }
        }

        private void EliminateTriangles_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
        }

        public void copyToBuffers()
        {
            try
            {
                List<XNAControl.VertexPositionColorNormal> all = new List<XNAControl.VertexPositionColorNormal>();
                VertexBuffer = null;
                IndexBuffer = null;
                Vector3 p1, p2, p3, crossRes;
                // Each highlight is drawn as two copies offset 0.10 along the normal, one on each
                // side of the surface rather than in its plane.
                float normalIncrement = 0.10f;

                for (int triangleIndex = 0; triangleIndex < indexTriangles.Count; triangleIndex += 3)
                {
                    p1 = this.Main.getTriangulation().getVertexs()[indexTriangles[triangleIndex]].getPosition();
                    p2 = this.Main.getTriangulation().getVertexs()[indexTriangles[triangleIndex + 1]].getPosition();
                    p3 = this.Main.getTriangulation().getVertexs()[indexTriangles[triangleIndex + 2]].getPosition();
                    // Degenerate triangles with repeated or collinear points give a zero-length
                    // cross product; they are skipped before Normalize and get no highlight.
                    crossRes = Vector3.Cross(p1 - p2, p1 - p3);
                    if (crossRes.Length() > 0)
                    {
                        crossRes.Normalize();

                        // Six vertices per triangle, e.g. p1 = (0,0,0) with normal (0,0,1) gives
                        // (0,0,0.1) here and (0,0,-0.1) three lines down.
                        all.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Red, Normal = crossRes, Position = p1 + normalIncrement * crossRes });
                        all.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Red, Normal = crossRes, Position = p2 + normalIncrement * crossRes });
                        all.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Red, Normal = crossRes, Position = p3 + normalIncrement * crossRes });
                        all.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Red, Normal = crossRes, Position = p1 - normalIncrement * crossRes });
                        all.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Red, Normal = crossRes, Position = p2 - normalIncrement * crossRes });
                        all.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Red, Normal = crossRes, Position = p3 - normalIncrement * crossRes });
                    }
                }
                List<Int32> indexCollection = new List<int>();
                // Indices run 0..n-1, so each three consecutive vertices form one drawn triangle.
                for (int i = 0; i < all.Count; i++)
                {
                    indexCollection.Add(i);
                }

                VertexBuffer = new VertexBuffer(this.Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, all.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(all.Select(x => new XNAControl.VertexPositionColorNormal
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position
                }).ToArray());

                // 32-bit indices match the int list; the field is assigned only after SetData
                // succeeds.
                IndexBuffer indexBuffer = new IndexBuffer(this.Main.getXNA().getDevice(), typeof(int), indexCollection.Count, BufferUsage.WriteOnly);
                indexBuffer.SetData(indexCollection.ToArray());
                IndexBuffer = indexBuffer;
            }
            catch (Exception e) { }
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty selection closes the dialog without changing anything.
                if (indexTriangles.Count == 0)
                    this.Close();
                else
                {
                    // The ribbon stays disabled during the confirmation and the re-triangulation;
                    // the No branch re-enables it before returning.
                    this.Main.setEnableRibbonControl(false);

                    if (MessageBox.Show("This operation can't be undone.\nConfirm it?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        this.Main.setEnableRibbonControl(true);
                        return;
                    }

                    List<List<int>> newFronts = new List<List<int>>();
                    List<List<int>> currentFronts = this.Main.getTriangulation().getIndex();
                    for (int frontIndex = 0; frontIndex < currentFronts.Count; frontIndex++)
                    {
                        newFronts.Add(new List<int>());
                        for (int positionIndex = 0; positionIndex < currentFronts[frontIndex].Count; positionIndex += 3)
                        {
                            // Progress is the percentage of the current front already scanned,
                            // e.g. position 300 of 1200 gives 25.
                            this.Main.getProgressBarItem().Value = (int)((100.0 * positionIndex) / (currentFronts[frontIndex].Count));
                            if (indexTriangles.Count == 0)
                                break;
                            bool verify = false;
                            for (int triangleVerifyIndex = 0; triangleVerifyIndex < indexTriangles.Count; triangleVerifyIndex += 3)
                            {
                                // A front triangle is dropped only when all three indices match a
                                // selected triple in the same order.
                                if (indexTriangles[triangleVerifyIndex] == currentFronts[frontIndex][positionIndex] && indexTriangles[triangleVerifyIndex + 1] == currentFronts[frontIndex][positionIndex + 1] && indexTriangles[triangleVerifyIndex + 2] == currentFronts[frontIndex][positionIndex + 2])
                                {
                                    verify = true;
                                    break;
                                }
                            }
                            if (verify == false)
                            {
                                // Kept triangles stay in their own front with their vertex order
                                // unchanged.
                                newFronts.Last().Add(currentFronts[frontIndex][positionIndex]);
                                newFronts.Last().Add(currentFronts[frontIndex][positionIndex + 1]);
                                newFronts.Last().Add(currentFronts[frontIndex][positionIndex + 2]);
                            }
                        }
                        if (indexTriangles.Count == 0)
                            break;
                    }

                    // The backup is taken before the triangulation is replaced.
                    backupsForCutAndExpand.prepareBackup(this.Main);
                    
                    // Every existing vertex position is passed in, including ones no longer used
                    // by any kept triangle, together with the filtered fronts.
                    this.Main.getTriangulationOperations().StartTriangulation(this.Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList(), this.Main.getConfiguration().getInitialCoordinates(), false, false, false, newFronts);
                    this.Main.setEnableRibbonControl(true);
                    this.Close();
                }
            }
            catch (Exception er) { MessageBox.Show(er.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            // Re-enables the ribbon after the empty-selection close, after a successful run and
            // after an error shown by the catch.
            this.Main.setEnableRibbonControl(true);
        }
    }
}
