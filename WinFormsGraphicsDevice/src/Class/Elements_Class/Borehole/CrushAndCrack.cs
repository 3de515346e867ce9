/*
 * Works out a crushed-zone value and a crack radius for one borehole from its explosive and the
 * rock properties held by Main, then builds a translucent red disc of that crack radius at the
 * borehole as GPU vertex and index buffers. The constructor and update both call start. start
 * skips all work when the borehole's angle, azimuth, length, position and charge are within 0.001
 * of the values saved at the last build. Otherwise setDiameter runs first and the disc is built
 * from its result. The background-worker handlers walk every borehole on the terrain, creating or
 * refreshing its instance and reporting progress to the main progress bar.
 */
using DevComponents.DotNetBar;
using DotSpatial.Projections;
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.Data;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using RFID_dll;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.XNAControl;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public class CrushAndCrack
    {
        Main Main;

        public Borehole borehole;

        public VertexBuffer VertexBuffer;

        public IndexBuffer IndexBuffer;
        /// <summary>
        /// Crack radius in metres; start doubles it to get the diameter of the drawn disc.
        /// </summary>
        private double crackRadius;
        /// <summary>
        /// Crushed-zone value written by setDiameter; start does not read it when building the
        /// mesh.
        /// </summary>
        private double crushingZone;

        /// <summary>
        /// Borehole length, azimuth, angle, charge and position from the last build that finished
        /// with a valid radius; start compares against these to decide whether to rebuild.
        /// </summary>
        private double lengthBackup;
        private double azimuthBackup;
        private double angleBackup;
        private double explosiveBackup;
        /// <summary>
        /// Reset to false at the start of every setDiameter call, so it reflects only the latest
        /// calculation.
        /// </summary>
        private bool diameterFailed;
        Vector3 positionBackup;
        public BackgroundWorker BackgroundWorker;

        public CrushAndCrack getCopy()
        {
            // The borehole, Main, worker and both buffers are shared with the original rather than
            // rebuilt, while the numeric backups and the position are copied as values;
            // diameterFailed is not set in the copy and starts false.
            return new CrushAndCrack { angleBackup = angleBackup, azimuthBackup = azimuthBackup, borehole = borehole, CrackRadius = CrackRadius, VertexBuffer = VertexBuffer, positionBackup = positionBackup, lengthBackup = lengthBackup, crackRadius = crackRadius, CrushingZone = CrushingZone, explosiveBackup = explosiveBackup, IndexBuffer = IndexBuffer, Main = Main, BackgroundWorker = BackgroundWorker };
        }

        public double CrackRadius
        {
            get => crackRadius;
            set
            {
                crackRadius =  value;
            }
        }

        public double CrushingZone { get => crushingZone; set
            {
                crushingZone = value;
            }
        }

        /// <summary>
        /// Builds the mesh at once, so Main must already expose the rock properties and a graphics
        /// device, and the borehole must have its geometry set.
        /// </summary>
        public CrushAndCrack(Main Main, Borehole Borehole)
        {
            this.Main = Main;
            borehole = Borehole;

            start();
        }
        
        public CrushAndCrack()
        {
            
        }
        /// <summary>
        /// Rebinds to the given Main and borehole and rebuilds; start still returns early when the
        /// borehole matches the last saved build.
        /// </summary>
        void update(Main Main, Borehole Borehole)
        {
            this.Main = Main;
            borehole = Borehole;
            start();
        }
        void start()
        {
            // All five checks must pass to skip the rebuild: for example, an angle change of
            // 0.0005 alone is ignored, while 0.002 forces both buffers to be rebuilt.
            if (Math.Abs(borehole.Angle - angleBackup) <= 0.001 && Math.Abs(borehole.Azimuth - azimuthBackup) <= 0.001 && Math.Abs(borehole.Length - lengthBackup) <= 0.001 && Vector3.Distance(positionBackup, borehole.Position) <= 0.001 && Math.Abs(borehole.getCharge - explosiveBackup) <= 0.001)
            {
                return;
            }
            List<Vector3> hash = new List<Vector3>();

            // Must run before the points are taken, because the disc diameter is read from
            // CrackRadius; with a zero radius every rim point lands on the centre.
            setDiameter();
            // Produces one ring only: a centre point and ten rim points oriented along the
            // borehole direction and moved to the borehole position, giving 11 vertices.
            hash.AddRange(Cylinder.getPointsOnlyHeader((float)CrackRadius * 2, borehole.Length + 1, -0.5f, borehole, Main.HighPerformance));
            List<VertexPositionColorNormal> shapeVertices = new List<VertexPositionColorNormal>();
            Vector3 baricentro = Mathes.getCenterOfPoints(hash);

            foreach (var item in hash)
            {
                // Red with alpha 50 out of 255 makes the disc translucent; each normal points from
                // the vertex to the centroid of all 11 points, so the centre vertex gets a
                // near-zero normal.
                shapeVertices.Add(new VertexPositionColorNormal
                {
                    Position = item,
                    Color = Color.FromNonPremultiplied(255, 0, 0, 50),
                    Normal = baricentro - item
                });
            }

            var indices = new List<int>();
             
            var y = new List<int>();
             
            // Fan of ten triangles (0, i, i+1) closed by (0, 10, 1), giving 30 indices that match
            // the 11 vertices above.
            y = Cylinder.getIndexOnlyHeader(Main.HighPerformance);
            indices.AddRange(y);

            // The device is cached on the borehole the first time it is needed, so later builds
            // reuse it instead of asking Main again.
            if (borehole.DeviceToCriticalBurden == null)
            {
                borehole.DeviceToCriticalBurden = Main.getXNA().getDevice();
            }

            var vertexBuffer = new VertexBuffer(borehole.DeviceToCriticalBurden, VertexPositionColorNormal.VertexDeclaration, shapeVertices.Count, BufferUsage.WriteOnly);
            vertexBuffer.SetData(shapeVertices.Select(x => new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
            VertexBuffer = vertexBuffer;

            var indicesBuffer = new IndexBuffer(borehole.DeviceToCriticalBurden, typeof(int), indices.Count, BufferUsage.WriteOnly);
            indicesBuffer.SetData(indices.Select(x => x).ToArray());
            IndexBuffer = indicesBuffer;
            // Backups are saved only after both buffers are set, so a build that throws partway is
            // retried on the next call. A failed radius calculation also leaves them unsaved.
            if (diameterFailed)
            {
                return;
            }
            positionBackup = borehole.Position;
            angleBackup = borehole.Angle;
            azimuthBackup = borehole.Azimuth;
            lengthBackup = borehole.Length;
            explosiveBackup = borehole.getCharge;

        }

        /// <summary>
        /// Works in metres for radii. Any exception sets CrackRadius and CrushingZone to 0 and
        /// marks the calculation as failed so it is retried on the next build.
        /// </summary>
        private void setDiameter()
        {
            diameterFailed = false;
            try
            {
                // A zero charge sets only CrackRadius to 0 and leaves CrushingZone holding its
                // previous value.
                if (borehole.getCharge == 0)
                {
                    CrackRadius = 0;
                    return;
                }
                Explosives explosive;
                // When the total charge matches the user-entered charge within 0.001, the user's
                // explosive is used; otherwise the list entry with the smallest totalExplosive is
                // taken.
                if (Math.Abs(this.borehole.getCharge-this.borehole.InputedCharge) < 0.001)
                {
                    explosive = borehole.InputedChargeExplosive.getCopy();
                }
                else
                {
                    if (borehole.ExplosivesAndQuantities1.Count == 0)
                    {
                        CrackRadius = 0;
                        CrushingZone = 0;
                        return;
                    }
                    explosive = borehole.ExplosivesAndQuantities1.OrderBy(x => x.totalExplosive).First().explosive.getCopy();
                }
                bool cartuchado = false;
                // Diameter is in metres, so any hole under 56 mm (e.g. 0.05 m gives 50) takes the
                // cartridge formula, whatever the explosive type.
                if (borehole.Diameter * 1000 < 56 || explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge)
                {
                    cartuchado = true;
                }

                if (explosive == null)
                {
                    CrackRadius = 0;
                    CrushingZone = 0;
                    return;
                }

                double bb = 3;
                if (cartuchado)
                {

                    var poisson = Main.RockProperties.PoissonsRatios;
                    var young = Main.RockProperties.Young;
                    // E here is Young's modulus divided by (1 + Poisson's ratio).
                    var E = young / (1 + poisson);
                    // n = sqrt(1 + (VoD/1000)^2 / (2 * EffectiveEnergy/1000)); the pressure below
                    // uses it as n / (n+1)^(n+1).
                    var n = Math.Pow((1 + Math.Pow(explosive.VoD / 1000, 2) / (2 * (explosive.EffectiveEnergy / 1000))), 0.5);
                    // Explosive pressure from VoD and effective energy, scaled by (Width /
                    // Diameter)^1.84 for explosive types other than bulk.
                    var pVoD = n / (Math.Pow(n + 1, n + 1)) * explosive.Density * 1000 * Math.Pow(explosive.VoD / 1000, 2) * (explosive.TypeExplosive == Explosives.typeOfExplosive.bulk ? 1 : Math.Pow(explosive.Width / borehole.Diameter, 1.84)) * 1000;

                    CrushingZone = Math.Pow(pVoD, 3) / (E * Math.Pow(Main.RockProperties.Compressive * 1000, 2));
                    // Crack radius is 0.812 * diameter in mm * CrushingZone^0.219, converted back
                    // to metres: for a 0.05 m hole and a CrushingZone of 1 this gives 0.812 * 50 /
                    // 1000 = 0.0406 m.
                    CrackRadius = 0.812 * borehole.Diameter * 1000 * Math.Pow(crushingZone, 0.219) / 1000;
                }
                else
                {
                    // bb = (0.25 * density * VoD^2 * 0.001 / DynamicConfined)^((1 - ν) / 2) times
                    // half the diameter; it also becomes the crushed-zone value.
                    bb = Math.Pow(
                       0.25 *
                       explosive.Density *
                       explosive.VoD * explosive.VoD *
                       0.001
                       /
                       (Main.RockProperties.DynamicConfined)
                       ,
                       (1 - Main.RockProperties.PoissonsRatios) / 2)
                       *
                       (borehole.Diameter / 2);
                    // Scales bb by (DynamicCompresive / DynamicTensile)^((1 - ν) / (2(1 - 2ν)));
                    // with ν = 0.25 the exponent is 0.75, so a ratio of 10 gives about 5.62 * bb.
                    CrackRadius =
                        Math.Pow(
                        Main.RockProperties.DynamicCompresive / Main.RockProperties.DynamicTensile,
                        ((1 - Main.RockProperties.PoissonsRatios) / (2 * (1 - 2 * Main.RockProperties.PoissonsRatios)))
                        ) * bb;


                    CrushingZone = bb;
                }

            }
            catch
            {
                CrackRadius = 0;
                CrushingZone = 0;
                diameterFailed = true;
            }
        }

        /// <summary>
        /// Only stores Main; no calculation runs here.
        /// </summary>
        public void calculateAll(Main Main)
        {
            this.Main = Main;
        }


        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Main.getProgressBarItem().Value = e.ProgressPercentage;
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears the progress bar once the loop ends.
            Main.getProgressBarItem().Value = 0;
        }
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var terrain = Main.getTerrain().BoreholesList;
            for (int i = 0; i < terrain.Count; i+=1)
            {
                // The percentage is taken before each borehole is processed, so 4 boreholes report
                // 0, 25, 50 and 75 and never 100; RunWorkerCompleted then resets the bar.
                BackgroundWorker.ReportProgress((int)(i * 100.0 / terrain.Count));
                // Existing instances are refreshed through update, which keeps their saved backups
                // and so skips boreholes that have not changed.
                if (terrain[i].CrushAndCrack == null)
                {
                    terrain[i].CrushAndCrack = new CrushAndCrack(Main, terrain[i]);
                }
                else
                {
                    terrain[i].CrushAndCrack.update(Main, terrain[i]);
                }
            }
        }
    }
}
