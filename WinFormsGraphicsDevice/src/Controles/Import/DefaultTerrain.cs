/*
 * Builds sample point sets for six preset terrain shapes and sends the chosen one to
 * triangulation. The getDefaultTerrain methods place corner vertices from widths, depths, heights
 * and slope angles given in degrees. They fill flat patches or edges with evenly spaced points
 * through patternPoints and LineOfPoints. Each then turns the set by azimuth about a center taken
 * from Mathes and shifts it so the smallest X, Y and Z are 0. startTriangulationUsingDefault runs
 * the save prompt, resets map state held on Main, replaces busy triangulation workers, then picks
 * the generator by model.model and passes its points to StartTriangulation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Has only static members and no fields, so each generator works from its arguments alone.
    /// </summary>
    public class DefaultTerrain
    {
        /// <summary>
        /// A single slope: a flat top at height altitud, Width long in X and Height deep in -Y, a
        /// face falling to z = 0 over a horizontal run A = tan(Angle in degrees) × altitud, then a
        /// toe strip toe wide at z = 0. For example Angle 45, altitud 10, Width 20, toe 5, Height
        /// 30 gives A of about 10, V1 = (20,0,10), V2 = (30,0,0), V3 = (35,0,0) and V4 =
        /// (30,-30,0). Angle 0 gives A = 0 and a vertical face.
        /// </summary>
        public static List<Vector3> getDefaultTerrain1(float Width, float Height, float Angle, float toe, float azimuth, float altitud)
        {
            List<Vector3> Points = new List<Vector3>();

            float A = (float)Math.Tan((Angle / 180) * Math.PI) * altitud;

            Vector3 V0 = new Vector3(0, 0, altitud) + new Vector3(0, 0, 0);
            Vector3 V1 = V0 + new Vector3(Width, 0, 0);
            Vector3 V2 = V1 + new Vector3(A, 0, -altitud);
            Vector3 V3 = V2 + new Vector3(toe, 0, 0);
            Vector3 V4 = V3 + new Vector3(0, -Height, 0) + new Vector3(-toe, 0, 0);

            Vector3 V5 = V4 + new Vector3(-A, 0, +altitud);
            Vector3 V6 = V5 + new Vector3(-Width, 0, 0);

            // Three grids of 121 points each, for the top, the face and the toe, 363 points in
            // all. The last row of each grid lies on the first row of the next (V1–V5, then
            // V2–V4), so those positions appear twice, up to float rounding.
            Points.AddRange(patternPoints(V0, V6, V1));
            Points.AddRange(patternPoints(V1, V5, V2));
            Points.AddRange(patternPoints(V2, V4, V3));

            //Rotation
            Vector3 center = Mathes.getCenterOfPoints(Points);
            // The center is computed once from the unrotated set, so every point is rotated about
            // the same pivot.
            Points = Points.Select(x => (Mathes.RotationXYbyAnyDegrees(x, center, azimuth))).ToList();

            //to make the min positions 0 values
            float minX = Points.Min(x => x.X);
            float minY = Points.Min(x => x.Y);
            float minZ = Points.Min(x => x.Z);
            // Subtracting the minima after rotation leaves every coordinate non-negative, with
            // each axis reaching 0. Unlike the other generators, this one does not round to 3
            // decimals.
            Points = Points.Select(x => new Vector3(x.X - minX, x.Y - minY, x.Z - minZ)).ToList();

            return Points;
        }

        public static List<Vector3> getDefaultTerrain2(float Width, float Height, float Angle, float toe, float azimuth, float altitud)
        {
            float A = (float)Math.Tan((Angle / 180) * Math.PI) * altitud;
            // A below 1, which comes from a small, zero or negative Angle, is raised to 1. With A
            // = 0 the toe strips at z = 0 would start at the same X and Y as the plateau edge
            // above them.
            if(A<1)
            {
                A = 1;
            }
            List<Vector3> Points = new List<Vector3>();

            // The plateau at altitud spans x from 0 to Width and y from 0 to -Height. V3 to V6
            // trace its foot at z = 0, offset by A to the south and east. V7 to V12 mark toe
            // strips toe wide beyond that foot.
            Vector3 V0 = new Vector3(0, 0, altitud) + new Vector3(0, 0, 0);
            Vector3 V1 = V0 + new Vector3(Width, 0, 0);
            Vector3 V2 = V1 + new Vector3(0, -Height, 0) + new Vector3(-Width, 0, 0);
            Vector3 V3 = V2 + new Vector3(0, -A, -altitud);
            Vector3 V4 = V3 + new Vector3(+Width, 0, 0);
            Vector3 V5 = V4 + new Vector3(A, 0, 0);
            Vector3 V6 = V5 + new Vector3(0, A, 0);
            Vector3 V7 = V6 + new Vector3(0, Height, 0);
            Vector3 V8 = V7 + new Vector3(toe, 0, 0);

            Vector3 V9 = V8 + new Vector3(0, -Height - A - toe, 0);
            Vector3 V10 = V9 + new Vector3(-toe - A - Width, 0, 0);
            Vector3 V11 = V9 + new Vector3(0, +toe, 0);
            Vector3 V12 = V9 + new Vector3(-toe, 0, 0);

            // Four grids: the plateau, an east toe strip (x from Width+A to Width+A+toe, y from 0
            // to -Height), a south strip (x from 0 to Width, y from -Height-A down by toe) and the
            // corner square between them. The bands of width A between the plateau and the strips
            // carry no points.
            Points.AddRange(patternPoints(V0, V1, V2));
            Points.AddRange(patternPoints(V7, V8, V6));
            Points.AddRange(patternPoints(V3, V4, V10));
            Points.AddRange(patternPoints(V5, V11, V12));

            //Rotation
            Vector3 center = Mathes.getCenterOfPoints(Points);
            Points = Points.Select(x => (Mathes.RotationXYbyAnyDegrees(x, center, azimuth))).ToList();

            //to make the min positions 0 values
            float minX = Points.Min(x => x.X);
            float minY = Points.Min(x => x.Y);
            float minZ = Points.Min(x => x.Z);
            // Each shifted coordinate is rounded to 3 decimals as a double and cast back to float,
            // e.g. 12.34567 becomes 12.346.
            Points = Points.Select(x => new Vector3((float)Math.Round((double)(x.X - minX),3), (float)Math.Round((double)(x.Y - minY), 3), (float)Math.Round((double)(x.Z - minZ), 3))).ToList();

            return Points;
        }
        /// <summary>
        /// An L-shaped bench at altitud, benchWidth wide along the y = 0 and x = 0 edges of a Width
        /// by Width square, with a floor at z = 0 in the remaining corner, set back A from the
        /// inner bench edges. Width 100, benchWidth 20, Angle 45 and altitud 10 give A of about 10
        /// and a floor from x 30 to 100 and y -30 to -100.
        /// </summary>
        public static List<Vector3> getDefaultTerrain3(float Width, float benchWidth, float Angle, float azimuth, float altitud)
        {
            float A = (float)Math.Tan((Angle / 180) * Math.PI) * altitud;
            List<Vector3> Points = new List<Vector3>();

            //Up plane
            Vector3 V1 = new Vector3(0, 0, altitud) + new Vector3(0, 0, 0);//1
            Vector3 V2 = V1 + new Vector3(benchWidth, 0, 0);//2
            Vector3 V3 = V1 + new Vector3(Width, 0, 0);//3
            Vector3 V4 = V3 + new Vector3(0, -benchWidth, 0);//4
            Vector3 V5 = V2 + new Vector3(0, -benchWidth, 0);//5
            Vector3 V6 = V2 + new Vector3(0, -Width, 0);//6
            Vector3 V7 = V1 + new Vector3(0, -Width, 0);//7

            //Down Plane

            Vector3 V8 = V5 + new Vector3(A, -A, -altitud);
            // V8, V9 and V10 are three corners of the floor. V8 moves A in both X and -Y, so both
            // inner slopes get the same run.
            Vector3 V9 = V4 + new Vector3(0, -A, -altitud);
            Vector3 V10 = V2 + new Vector3(A, -Width, -altitud);

            //Make the points, the Lines and the Triangles
            Points.AddRange(patternPoints(V7, V6, V1));
            // This patch starts at V5, so it covers x only from benchWidth to Width. The column
            // from 0 to benchWidth belongs to the first patch, and the two meet along x =
            // benchWidth.
            Points.AddRange(patternPoints(V5, V4, V2));
            Points.AddRange(patternPoints(V8, V9, V10));

            //Rotation
            Vector3 center = Mathes.getCenterOfPoints(Points);
            Points = Points.Select(x => (Mathes.RotationXYbyAnyDegrees(x, center, azimuth))).ToList();

            //to make the min positions 0 values
            float minX = Points.Min(x => x.X);
            float minY = Points.Min(x => x.Y);
            float minZ = Points.Min(x => x.Z);
            Points = Points.Select(x => new Vector3((float)Math.Round((double)(x.X - minX), 3), (float)Math.Round((double)(x.Y - minY), 3), (float)Math.Round((double)(x.Z - minZ), 3))).ToList();

            return Points;
        }

        /// <summary>
        /// A flat square at z = 0 made of 11 rows of 11 points, Width/10 apart in both directions.
        /// Width 50 gives rows at y = 0, 5, ..., 50. Width 0 puts all 121 points at the origin
        /// before rotation.
        /// </summary>
        public static List<Vector3> getDefaultTerrain4(float Width, float azimuth)
        {
            List<Vector3> Points = new List<Vector3>();
            float gap = (Width) / 10;

            for (int i = 0; i <= 10; i++)
            {
                Vector3 V0 = new Vector3(0, 0, 0) + new Vector3(0, gap * i, 0);
                Vector3 V1 = V0 + new Vector3(Width, 0, 0);

                Points.AddRange(LineOfPoints(V0, V1));
            }

            //Rotation
            Vector3 center = Mathes.getCenterOfPoints(Points);
            Points = Points.Select(x => (Mathes.RotationXYbyAnyDegrees(x, center, azimuth))).ToList();

            //to make the min positions 0 values
            float minX = Points.Min(x => x.X);
            float minY = Points.Min(x => x.Y);
            float minZ = Points.Min(x => x.Z);
            Points = Points.Select(x => new Vector3((float)Math.Round((double)(x.X - minX), 3), (float)Math.Round((double)(x.Y - minY), 3), (float)Math.Round((double)(x.Z - minZ), 3))).ToList();


            return Points;
        }

        /// <summary>
        /// Two slopes with a bench between them, all extending Height in -Y. The top sits at
        /// altitud + altitud2. A first face drops altitud over A = tan(Angle) × altitud, a bench
        /// Width2 wide sits at altitud2, a second face drops altitud2 over B = tan(angle2) ×
        /// altitud2, and a toe strip lies at z = 0. Width 20, Width2 15, altitud 10, altitud2 5 and
        /// both angles 45 put V0 at z = 15, V2 at (30,0,5), V3 at (45,0,5) and V4 at (50,0,0).
        /// </summary>
        public static List<Vector3> getDefaultTerrain5(float Width, float Height, float Angle, float toe, float azimuth, float altitud, float Width2,float altitud2,float angle2)
        {
            List<Vector3> Points = new List<Vector3>();

            float A = (float)Math.Tan((Angle / 180) * Math.PI) * altitud;
            float B = (float)Math.Tan((angle2 / 180) * Math.PI) * altitud2;

            Vector3 V0 = new Vector3(0, 0, altitud + altitud2) + new Vector3(0, 0, 0);
            Vector3 V1 = V0 + new Vector3(Width, 0, 0);
            Vector3 V2 = V1 + new Vector3(A, 0, -altitud);
            Vector3 V3 = V2 + new Vector3(Width2, 0, 0);
            Vector3 V4 = V3 + new Vector3(B, 0, -altitud2);
            Vector3 V5 = V4 + new Vector3(toe, 0, 0);
            Vector3 V6 = V5 + new Vector3(0, -Height, 0) + new Vector3(-toe, 0, 0);

            Vector3 V7 = V6 + new Vector3(-B, 0, +altitud2);
            Vector3 V8 = V7 + new Vector3(-Width2, 0, 0);
            Vector3 V9 = V8 + new Vector3(-A, 0, altitud);
            Vector3 V10 = V9 + new Vector3(-Width, 0, 0);
            

            // Five 121-point grids run east across the top, upper face, bench, lower face and toe,
            // 605 points in all. Each grid shares its edge row with the next.
            Points.AddRange(patternPoints(V0, V10, V1));
            Points.AddRange(patternPoints(V1, V9, V2));
            Points.AddRange(patternPoints(V2, V8, V3));
            Points.AddRange(patternPoints(V3, V7, V4));
            Points.AddRange(patternPoints(V4, V6, V5));
   

            //Rotation
            Vector3 center = Mathes.getCenterOfPoints(Points);
            Points = Points.Select(x => (Mathes.RotationXYbyAnyDegrees(x, center, azimuth))).ToList();

            //to make the min positions 0 values
            float minX = Points.Min(x => x.X);
            float minY = Points.Min(x => x.Y);
            float minZ = Points.Min(x => x.Z);
            Points = Points.Select(x => new Vector3((float)Math.Round((double)(x.X - minX), 3), (float)Math.Round((double)(x.Y - minY), 3), (float)Math.Round((double)(x.Z - minZ), 3))).ToList();

            return Points;
        }

        /// <summary>
        /// Two slope tiers wrap the east and south sides of a width by heigth top at alt + alt2. a
        /// and b are the horizontal runs of the upper and lower faces. bench1 and bench2 are the
        /// bench widths on the east and south at height alt2, and toe is a border at z = 0 beyond
        /// the lower foot. The caller passes arguments in this order, which differs from the other
        /// generators.
        /// </summary>
        public static List<Vector3> getDefaultTerrain6(float width, float heigth, float alt, float angle1,float bench1, float bench2,float alt2, float angle2,float toe, float azimuth)
        {
            
            float a = (float)Math.Tan((angle1 / 180) * Math.PI) * alt;
            float b = (float)Math.Tan((angle2 / 180) * Math.PI) * alt2;
            List<Vector3> Points = new List<Vector3>();
            float Alt = alt + alt2;
            //points
            Vector3 V1 = new Vector3(0, 0, Alt);
            Vector3 V2 = new Vector3(0, -heigth, 0) + V1;
            Vector3 V3 = new Vector3(width, 0, 0) + V2;
            Vector3 V4 = new Vector3(0, heigth, 0) + V3;

            // V5 to V9 outline the upper foot at z = alt2, a east and a south of the top, with V7
            // at its outer corner.
            Vector3 V5 = new Vector3(a, 0, - alt) + V4;
            Vector3 V6 = new Vector3(0, -heigth, 0) + V5;
            Vector3 V7 = new Vector3(0, -a, 0) + V6;
            Vector3 V8 = new Vector3(-a, 0, 0) + V7;
            Vector3 V9 = new Vector3(-width, 0, 0) + V8;

            // V10 to V12 close the bench. V11 is its outer corner, bench1 east and bench2 south of
            // the upper foot.
            Vector3 V10 = new Vector3(0, -bench2, 0) + V9;
            Vector3 V11 = new Vector3(width + a + bench1, 0, 0) + V10;
            Vector3 V12 = new Vector3(0, bench2 + heigth + a, 0) + V11;
            // V13 to V16 trace the lower foot at z = 0, offset b beyond the bench in the same way.
            Vector3 V13 = new Vector3(b, 0, -alt2) + V12;

            Vector3 V14 = new Vector3(0, -heigth - a - bench2, 0) + V13;
            Vector3 V15 = new Vector3(0, -b, 0) + V14;
            Vector3 V16 = new Vector3(-b, 0, 0) + V15;
            Vector3 V17 = new Vector3(-bench1 - width - a, 0, 0) + V16;

            // V18 to V20 are the outer corners of the toe border, toe beyond the lower foot.
            Vector3 V18 = new Vector3(0, -toe, 0) + V17;
            Vector3 V19 = new Vector3(width + a + bench1 + b + toe, 0, 0) + V18;
            Vector3 V20 = new Vector3(0, toe + b + bench2 + a + heigth, 0) + V19;

            //points positions
            Points.AddRange(LineOfPoints(V1, V2));
            Points.AddRange(LineOfPoints(V2, V3));
            Points.AddRange(LineOfPoints(V3, V4));
            Points.AddRange(LineOfPoints(V4, V1));

            Points.AddRange(LineOfPoints(V4, V5));
            Points.AddRange(LineOfPoints(V5, V6));
            Points.AddRange(LineOfPoints(V6, V3));

            Points.AddRange(LineOfPoints(V3, V7));
            Points.AddRange(LineOfPoints(V7, V11));

            Points.AddRange(LineOfPoints(V3, V8));
            Points.AddRange(LineOfPoints(V8, V9));
            Points.AddRange(LineOfPoints(V9, V2));

            Points.AddRange(LineOfPoints(V9, V10));
            Points.AddRange(LineOfPoints(V10, V11));
            Points.AddRange(LineOfPoints(V11, V12));
            Points.AddRange(LineOfPoints(V12, V5));

            Points.AddRange(LineOfPoints(V10, V17));
            Points.AddRange(LineOfPoints(V17, V16));
            Points.AddRange(LineOfPoints(V16, V11));

            Points.AddRange(LineOfPoints(V11, V15));
            Points.AddRange(LineOfPoints(V15, V19));

            Points.AddRange(LineOfPoints(V11, V14));
            Points.AddRange(LineOfPoints(V14, V13));
            Points.AddRange(LineOfPoints(V13, V12));

            Points.AddRange(LineOfPoints(V17, V18));
            Points.AddRange(LineOfPoints(V18, V19));
            Points.AddRange(LineOfPoints(V19, V20));
            Points.AddRange(LineOfPoints(V20, V13));

            Points.AddRange(LineOfPoints(V10, V7));
            Points.AddRange(LineOfPoints(V7, V12));

            Points.AddRange(LineOfPoints(V18, V15));
            Points.AddRange(LineOfPoints(V15, V20));

            //Rotation
            Vector3 center = Mathes.getCenterOfPoints(Points);
            Points = Points.Select(x => (Mathes.RotationXYbyAnyDegrees(x, center, azimuth))).ToList();

            //to make the min positions 0 values
            float minX = Points.Min(x => x.X);
            float minY = Points.Min(x => x.Y);
            float minZ = Points.Min(x => x.Z);
            Points = Points.Select(x => new Vector3((float)Math.Round((double)(x.X - minX), 3), (float)Math.Round((double)(x.Y - minY), 3), (float)Math.Round((double)(x.Z - minZ), 3))).ToList();

            return Points;
        }

        #region Points
        /// <summary>
        /// Returns 11 points from v1 toward v2 in tenths, with both ends included. The last point
        /// is v1 + step × 10, so it can differ from v2 by float rounding. Equal ends give 11 copies
        /// of v1.
        /// </summary>
        static List<Vector3> LineOfPoints(Vector3 v1, Vector3 v2)
        {
            Vector3 Vector = (v2 - v1);
            Vector /= 10;
            List<Vector3> triangles = new List<Vector3>();

            for (int i = 0; i <= 10; i++)
            {
                triangles.Add(v1 + Vector * i);
            }
            return triangles;
        }

        /// <summary>
        /// Fills the parallelogram with corners v1, v2, v3 and v2 + v3 − v1. It makes 11 copies of
        /// the v1→v2 line, the i-th shifted by i tenths of v3 − v1, giving 121 points ordered row
        /// by row. For v1 = (0,0,0), v2 = (10,0,0) and v3 = (0,10,0), rows sit at y = 0, 1, ..., 10
        /// with x from 0 to 10 in steps of 1.
        /// </summary>
        static List<Vector3> patternPoints(Vector3 v1, Vector3 v2, Vector3 v3)
        {
            List<Vector3> Triangles = new List<Vector3>();
            Vector3 proform = v3 - v1;
            proform = proform / 10;
            for (int i = 0; i <= 10; i++)
                Triangles.AddRange(LineOfPoints(v1 + i * proform, v2 + i * proform));

            return Triangles;
        }
        #endregion

        /// <summary>
        /// Optionally asks to save, then resets the map and starts triangulating the model
        /// selected by model.model.
        /// </summary>
        public static void startTriangulationUsingDefault(Main Main, DefaultTerrainProperties model,bool confirmChange)
            {
            // The flag is cleared first, so a value left from an earlier call cannot end this one.
            Main.cancelateChangeDefaultTerrain = false;
            if (confirmChange)
            {
                // The prompt appears whenever confirmChange is true. TitleFile picks the wording,
                // naming the file when one is set.
                if (Main.TitleFile == "")
                {

                    DialogResult dialogResult = MessageBox.Show("Do you want to save your changes?", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        // Yes sets the flag before Main.save(), and the flag is read again once
                        // the prompts are done.
                        Main.cancelateChangeDefaultTerrain=true;
                        Main.save();
                    }
                    else if (dialogResult == DialogResult.Cancel)
                    {
                        // Cancel returns at once, without saving and with the flag still false.
                        return;
                    }
                }
                else
                {
                    DialogResult dialogResult2 = MessageBox.Show("Do you want to save your changes to " + Main.TitleFile + "?", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dialogResult2 == DialogResult.Yes)
                    {
                        Main.cancelateChangeDefaultTerrain=true;
                        Main.save();

                    }
                    else if (dialogResult2 == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }
                
            // The check comes after both prompt branches, so a flag set by Yes in either branch
            // ends the call here. Clearing it leaves it false for later calls.
            if(Main.cancelateChangeDefaultTerrain)
            {
                Main.cancelateChangeDefaultTerrain = false;
                return;
            }
            // The map structures are replaced only once the change goes ahead, so Cancel and Yes
            // keep them.
            Main.MapInformationAndStructures = new MapInformationAndStructures();
            try
            {
                Main.MyDoubleToCut = new List<ImportTerrainInformation.MyVector3Terrain>();

            }
            catch
            {

            }


            // These lists are replaced with new empty lists rather than cleared, so any other
            // holder of the old lists keeps their contents.
            Main.ListAuxDragFlow = new List<auxDragFlow>();
            Main.ListAuxDragFlow2 = new List<auxDragFlow>();
            Main.DragConnection.ListAuxDragFlow = new List<auxDragFlow>();

            Main.MapImage = null;
            // With TitleFile empty, the next prompt from this method uses the wording without a
            // file name.
            Main.TitleFile = "";

            Main.CrestAndToeBackUp1 = new WinFormsGraphicsDevice.Class.TerrainClass.CrestAndToe(Main);

            // BackgroundWorker.CancelAsync only requests cancellation, so both workers are asked
            // to stop. A new TriangulationOperations built from Main is then set in place before
            // the start call below.
            if ((Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.IsBusy) || (Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.IsBusy))
            {
                Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.CancelAsync();
                Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.CancelAsync();

                Main.setTriangulationOperations(new WinFormsGraphicsDevice.Class.Triangulation.TriangulationOperations(Main));
            }

            List<Vector3> Points;

            Points = new List<Vector3>();
            // Only models 1 to 6 build points. Any other value leaves Points empty and starts no
            // triangulation. Every case passes model.startPoint and the same three true flags.
            switch (model.model)
            {
                case 1:
                    Points = getDefaultTerrain1(model.Width, model.Height, model.Angle, model.widtchToe, model.azimuth, model.altitud);
                    Main.getTriangulationOperations().StartTriangulation(Points, model.startPoint, true, true, true);
                    break;
                case 2:
                    Points = getDefaultTerrain2(model.Width, model.Height, model.Angle, model.widtchToe, model.azimuth, model.altitud);
                    Main.getTriangulationOperations().StartTriangulation(Points, model.startPoint, true, true, true);
                    break;
                case 3:
                    Points = getDefaultTerrain3(model.Width, model.benchWidth, model.Angle, model.azimuth, model.altitud);
                    Main.getTriangulationOperations().StartTriangulation(Points, model.startPoint, true, true, true);
                    break;
                case 4:
                    // Only Width and azimuth are used here; the other model fields are ignored.
                    Points = getDefaultTerrain4(model.Width, model.azimuth);
                    Main.getTriangulationOperations().StartTriangulation(Points, model.startPoint, true, true, true);
                    break;
                case 5:
                    Points = getDefaultTerrain5(model.Width, model.Height, model.Angle, model.widtchToe, model.azimuth, model.altitud,model.Width2,model.altitud2,model.Angle2);
                    Main.getTriangulationOperations().StartTriangulation(Points, model.startPoint, true, true, true);
                    break;
                case 6:
                    // Arguments follow getDefaultTerrain6's own order, with altitud before Angle,
                    // the two bench widths next, and widtchToe just before azimuth.
                    Points = getDefaultTerrain6(model.Width, model.Height, model.altitud, model.Angle, model.benchWidth, model.benchWidth2, model.altitud2, model.Angle2, model.widtchToe, model.azimuth);
                    Main.getTriangulationOperations().StartTriangulation(Points, model.startPoint, true, true, true);
                    break;
            }


            return;

        }
    }
}
