/*
 * Writes a DXF file of four triangular 3D faces that share corners. It imports the file first
 * through the DXF reader as faces and then through the terrain import's column mapping. The
 * triangulation must hold one triangle per face, made of exactly that face's corners in the same
 * order. Import steps are called directly through reflection under a Windows Forms synchronization
 * context, so completions posted back by background workers run when messages are pumped. The
 * previous context is restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles.Import;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>A terrain of DXF 3D faces that share corners.</summary>
    [Collection("database")]
    public class TerrainFromDxfFacesTests : ProgramData
    {
        /// <summary>
        /// Writes a 3DFACE entity on layer 0 with four corners, the fourth repeating the third as a
        /// triangle needs. Corner k goes under group codes 1k, 2k and 3k for X, Y and Z, formatted
        /// in invariant culture so decimals use a point.
        /// </summary>
        private static string face(params Vector3[] corners) =>
            "0\n3DFACE\n8\n0\n" + string.Concat(corners.Concat(new[] { corners[2] }).Select((c, k) =>
                FormattableString.Invariant($"1{k}\n{c.X}\n2{k}\n{c.Y}\n3{k}\n{c.Z}\n")));

        [Fact]
        public void DxfFacesSharingCornersGiveTrianglesOfEachFacesOwnCorners()
        {
            var faces = new[]
            {
                new[] { new Vector3(500, 700, 100), new Vector3(510, 700, 101), new Vector3(510, 710, 103) },
                new[] { new Vector3(500, 700, 100), new Vector3(510, 710, 103), new Vector3(500, 710, 102) },
                new[] { new Vector3(510, 700, 101), new Vector3(520, 700, 102), new Vector3(520, 710, 104) },
                new[] { new Vector3(510, 700, 101), new Vector3(520, 710, 104), new Vector3(510, 710, 103) },
            };
            string address = Path.Combine(home, "faces.dxf");
            File.WriteAllText(address, "0\nSECTION\n2\nENTITIES\n" + string.Concat(faces.Select(f => face(f))) + "0\nENDSEC\n0\nEOF\n");

            var before = System.Threading.SynchronizationContext.Current;
            // Worker completions are posted to the current context, so a forms context is needed
            // for them to run on this thread during DoEvents.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (Main main = ControlesTests.openMain())
                using (var import = new ImportTerrainInformation(main))
                {
                    import.GetType().GetField("address", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(import, address);
                    using (var read = new ReadDXF(address, main, null, import))
                    {
                        ControlesTests.field<ComboBox>(read, "comboBoxEx1").SelectedIndex = 4;   // Faces
                        ImportTests.call(read, "buttonOk_Click", null, null);
                    }
                    // one row per corner of each face, shared corners included
                    Assert.Equal(12, import.DtSet.Length);

                    ImportTests.call(import, "carregarDatagrid");
                    var grid = ControlesTests.field<DataGridView>(import, "dataGridView");
                    // Maps the first three columns to X, Y and Z.
                    grid[0, 0].Value = "X"; grid[1, 0].Value = "Y"; grid[2, 0].Value = "Z";
                    // The worker's handlers are run synchronously on this thread, one after the
                    // other.
                    ImportTests.call(import, "ImportBackgroundWorker_DoWork", null, null);
                    ImportTests.call(import, "ImportBackgroundWorker_RunWorkerCompleted", null, null);
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    // The worker's completion (posted back to this thread) ends IsWorking and starts the
                    // terrain's isolines, left to end here too.
                    while ((main.getTriangulation().IsWorking || main.IsolineGenericToTerrain.BackgroundWorkerCalculateIsolinesTerrain?.IsBusy == true) && watch.ElapsedMilliseconds < 20000)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }

                    var vertices = main.getTriangulation().getVertexs();
                    var origin = new Vector3(500, 700, 100);
                    var triangles = main.getTriangulation().getTriangles().SelectMany(t => t).ToList();
                    Assert.Equal(faces.Length, triangles.Count);
                    for (int k = 0; k < faces.Length; k++)
                    {
                        // Vertices are stored relative to (500, 700, 100), so each face is
                        // compared after subtracting that point, corner for corner in A, B, C
                        // order.
                        var corners = new[] { triangles[k].A, triangles[k].B, triangles[k].C }.Select(i => vertices[i].getPosition());
                        Assert.Equal(faces[k].Select(c => c - origin), corners);
                    }
                }
            }
            finally { System.Threading.SynchronizationContext.SetSynchronizationContext(before); }
        }
    }
}
