/*
 * Renders the current terrain's blast pattern to a bitmap file. The drawing shows non-ghost
 * boreholes as gray circles with their numbers, each connection as a line with an arrowhead in its
 * detonator's color, and each connection's surface delay in a translucent circle near its
 * midpoint. It also draws a north arrow near the upper-left corner and a green crosshair around
 * boreholes flagged as first. generateBitMap stores the Main instance and target path in fields,
 * deletes any existing file, then calls createBitmap, which reads those fields. createBitmap
 * rotates the plan axes so the widest hull span lies along the image X axis, then centres and
 * scales every point with one shared factor. Failures come back as a returned Exception rather
 * than being thrown, and null means no error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.WebServices.HTTPRequestsAndJson
{
    public class GenerateBitMap
    {
        /// <summary>
        /// Set by generateBitMap on each call; createBitmap reads the terrain through it, so
        /// createBitmap depends on generateBitMap having assigned it first.
        /// </summary>
        Main Main;
        /// <summary>
        /// Destination for Img.Save, assigned together with Main before createBitmap runs.
        /// </summary>
        string PathToSave;
        /// <summary>
        /// Callers must inspect the return value because nothing is thrown: null when drawing
        /// finished, otherwise the exception raised while deleting, drawing or saving.
        /// </summary>
        public Exception generateBitMap(Main Main, string PathToSave,int width, int heigth)
        {
            this.Main = Main;
            this.PathToSave = PathToSave;
            try
            {
                if (System.IO.File.Exists(PathToSave))
                {
                    System.IO.File.Delete(PathToSave);
                }
                return createBitmap(width, heigth);
            }
            catch (Exception ex) { return ex; }
        }

        /// <summary>
        /// width and heigth are the bitmap size in pixels and also the basis for every margin,
        /// scale limit and mark size below, so changing the output size rescales the whole drawing.
        /// </summary>
        private Exception createBitmap(int width, int heigth)
        {
            System.Drawing.Bitmap Img = new System.Drawing.Bitmap(width, heigth);
            System.Drawing.Graphics graf = System.Drawing.Graphics.FromImage(Img);
            
            //Proceso de creacion
            try
            {
                // With no non-ghost boreholes there is nothing to place; returning null here skips
                // the save, so no file exists afterwards even though the result reads as success.
                if (!(Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost)))
                {
                    return null;
                }
                List<Connection> ConnectionList = new List<Connection>();
                if (Main.getTerrain().ListConnections.Count > 0)
                {
                    ConnectionList.AddRange(Main.getTerrain().ListConnections);
                }
                // Only these boreholes are drawn, fitted and fed to the hull; ghosts count only in
                // the size test below.
                List<Borehole> BoreholesList = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                // Added to the north arrow's vertical position only, pushing it down from the top
                // edge.
                int ScreenUp = 10; //Solo debido a que no es posible cambiar el tamaño de la imagen al ser añadida.

                #region Rotacion de ejes
                //Rotacion de ejes para encontrar el angulo que hace cuadratica a la malla.
                Vector3 baseX = Vector3.UnitX;
                // The axes start as the world axes, so with three or fewer boreholes points are
                // projected unchanged.
                Vector3 baseY = Vector3.UnitY;
                Vector3 baseZ = Vector3.UnitZ;
                // This count includes ghost boreholes, while the hull is built from the non-ghost
                // list.
                if (Main.getTerrain().BoreholesList.Count > 3) {//Ya que hay 4 caras...
                    List<Vector3> hull = BoreholesList.Select(x => new Vector3(x.Position.X, x.Position.Y, x.Position.Z)).ToList();
                    // Only the points returned by ConvexHull.getPoly are searched for the aligning
                    // pair.
                    hull = ConvexHull.getPoly(hull);
                    int indP1 = 0, indP2 = 0;
                    // Any real pair's spread is at least 0, so the first pair tried replaces the
                    // -100000 sentinel.
                    double MaxDist = -100000, MinDist = 1000000;
                    // Every ordered pair is tried, including p1 == p2 and both orders; p1 stops
                    // one short of the last point, but the last point still appears as p2.
                    for (int p1 = 0; p1 < hull.Count - 1; p1++)
                    {
                        for (int p2 = 0; p2 < hull.Count; p2++)
                        {
                            Vector3 v1 = hull[p1];
                            Vector3 v2 = hull[p2];
                            // A pair's spread is its larger axis difference, not its Euclidean
                            // distance: for (0,0) and (30,40) MaxTemp is 40 and MinTemp 30;
                            // rounding to three decimals lets near-equal spreads compare equal.
                            double MaxTemp = Math.Round(Math.Max(Math.Abs(v1.X - v2.X), Math.Abs(v1.Y - v2.Y)),3);
                            double MinTemp = Math.Round(Math.Min(Math.Abs(v1.X - v2.X), Math.Abs(v1.Y - v2.Y)),3);
                            // A strictly larger spread wins; a spread within 0.01 of the best wins
                            // only with a smaller minor difference. For example, (0,0)-(40,30)
                            // sets 40 and 30, then (0,0)-(40,0) replaces it because its minor
                            // difference is 0, favouring pairs that lie along a grid row or
                            // column.
                            if (MaxTemp > MaxDist)
                            {
                                MaxDist = MaxTemp;
                                indP1 = p1;
                                indP2 = p2;
                                MinDist = MinTemp;
                            }
                            else if (Math.Abs(MaxTemp - MaxDist) < 0.01 && MinTemp < MinDist)
                            {
                                MaxDist = MaxTemp;
                                indP1 = p1;
                                indP2 = p2;
                                MinDist = MinTemp;
                            }
                        }
                    }
                    // The new X axis runs from the first to the second point of the chosen pair.
                    baseX = hull[indP2] - hull[indP1];
                    baseX.Normalize();
                    // Crossing with +Z gives the in-plane perpendicular: baseX (1,0,0) yields
                    // (0,-1,0), which the sign check below turns into (0,1,0).
                    baseY = Vector3.Cross(baseX, Vector3.UnitZ);
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ; //Solo para mantener

                    // These flips make baseX point toward +X and baseY toward +Y whenever those
                    // components are nonzero, so a pair found in either order gives the same axes.
                    if (baseX.X < 0)
                    {
                        baseX *= -1;
                    }
                    if (baseY.Y < 0)
                    {
                        baseY *= -1;
                    }
                }
                var Angle1 = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);
                
                #endregion
                #region Flecha del Norte
                // Dibujado del norte.
                //Creacion de vector perpendicular
                Vector3 Yoposite = new Vector3(-baseY.X, -baseY.Y, 0);
                // Negating baseY gives the arrow direction in image space, where Y grows downward:
                // with baseY (0,1,0) the arrow points straight up.
                Yoposite.Normalize();
                // Anchor of the arrow's base: 10% of the width in from the left, and ScreenUp plus
                // 5% of the height down; for a 1000x800 image that is (100, 50).
                Vector3 RefPoint1 = new Vector3((float)(width * 0.05 + (width * 0.05)), (float)(ScreenUp + (heigth * 0.05)), 0);
                // The tip lies 3% of the height from the base, 24 pixels at height 800, giving a
                // tip at (100, 26) when north is straight up.
                Vector3 RefPoint2 = RefPoint1 + Yoposite * (float)(heigth * 0.03);
                var Dir = RefPoint2 - RefPoint1;
                Dir.Normalize();
                var FlechaDir1 = Mathes.RotationXYbyAnyDegrees(Dir, Vector3.Zero, 90);
                // The base corners sit 0.2% of the height either side of the anchor, across the
                // arrow, so at height 800 the base is 3.2 pixels wide and the triangle is a thin
                // spike.
                var FlechaP1 = RefPoint1 + FlechaDir1 * (float)(heigth * 0.002);
                var FlechaP2 = RefPoint1 - FlechaDir1 * (float)(heigth * 0.002);
                var triangle1 = new List<System.Drawing.Point>() { new System.Drawing.Point((int)RefPoint2.X, (int)RefPoint2.Y), new System.Drawing.Point((int)FlechaP1.X, (int)FlechaP1.Y), new System.Drawing.Point((int)FlechaP2.X, (int)FlechaP2.Y) };
                graf.FillPolygon(System.Drawing.Brushes.Black, triangle1.ToArray());
                //Letra
                string TextNorth = "N";
                var SizeTextNorth = graf.MeasureString(TextNorth, new System.Drawing.Font("Calibri", 12, System.Drawing.FontStyle.Bold));
                // The N is shifted left by half its width and up by its height, both measured at
                // 12 points, while the draw call below uses a 20-point font.
                var RefTextNorth = RefPoint2 + new Vector3((float)(-(SizeTextNorth.Width / 2)), -1, 0);
                graf.DrawString(TextNorth, new System.Drawing.Font("Calibri", 20, System.Drawing.FontStyle.Bold), System.Drawing.Brushes.Black,
            RefTextNorth.X, RefTextNorth.Y - SizeTextNorth.Height);
                #endregion

                #region Calculo base de calculos.
                // Projected only to find the pattern's extent in the rotated frame; each drawing
                // loop projects the boreholes again the same way.
                var realBoreHoles = BoreholesList.Select(x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(new Vector3(x.Position.X, x.Position.Y, x.Position.Z)
                    , new List<Vector3>() { baseX, baseY, baseZ })).ToList();

                var widthReal = realBoreHoles.Max(x => x.X) - realBoreHoles.Min(x => x.X);
                var heightReal = realBoreHoles.Max(x => x.Y) - realBoreHoles.Min(x => x.Y);
                // Centre of the bounding box in the rotated frame; subtracting it from each point
                // puts the pattern's middle at the image centre.
                Vector3 refLocation = new Vector3(realBoreHoles.Min(x => x.X) / 2 + realBoreHoles.Max(x => x.X) / 2,
                    realBoreHoles.Min(x => x.Y) / 2 + realBoreHoles.Max(x => x.Y) / 2, 0);

                // Image centre in pixels: refYImg is the horizontal coordinate (half the width)
                // and refXImg the vertical one (half the height).
                var refYImg = width * 0.5;
                var refXImg = heigth * 0.5;

                // A pattern whose non-ghost holes all share one rotated X gives widthReal zero; the
                // scale then comes from the height instead and the while loop is skipped.
                var factorScaleImg = widthReal > 0 ? (width * 0.95) / widthReal : (heigth * 0.95) / heightReal;
                var deltaFactor = 1.0;
                // Shrinks the width-based factor in 1% steps until the scaled height also fits 95%
                // of the image height; the first pass reuses multiplier 1.0 and changes nothing.
                // For a 1000x800 image and a 100 by 90 pattern, 9.5 gives 855 px against a 760
                // limit, and the loop stops near multiplier 0.88 with a factor of about 8.36 (752
                // px).
                while (widthReal > 0 && heightReal * factorScaleImg > heigth * 0.95)
                {
                    var factorTemp = (width * 0.95) * deltaFactor;
                    deltaFactor -= 0.01;
                    factorScaleImg = factorTemp / widthReal;
                }
                #endregion

                #region Armado de imagen.
                List<System.Drawing.RectangleF> ImageSpacesText = new List<System.Drawing.RectangleF>();
                List<System.Drawing.RectangleF> ImageSpacesTimeAprox = new List<System.Drawing.RectangleF>();
                List<String> ImageSpacesTimeText = new List<string>();

                #region Agragar ubicación de barrenos.
                // Layers are drawn in this order, each over the previous: hole circles, connection
                // lines and arrowheads, numbers, delay circles, then start markers.
                foreach (var borIter in BoreholesList)
                {
                    //Ubicar los barrenos en la imagen.
                    var point = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(new Vector3(borIter.Position.X, borIter.Position.Y, borIter.Position.Z)
                    , new List<Vector3>() { baseX, baseY, baseZ }) - refLocation;
                    // Same transform as every later loop: project onto the rotated axes, subtract
                    // the centre, scale, then add to the image centre with Y negated because image
                    // rows grow downward.
                    Vector3 pointScaled = new Vector3((float)(point.X * factorScaleImg), (float)(point.Y * factorScaleImg), 0);

                    var pointImgX = refYImg + pointScaled.X;
                    var pointImgY = refXImg - pointScaled.Y;
                    //Dibujar ubicación de pozos.
                    var radioBor = (borIter.Diameter / 2) * 5;
                    var radioBorScaled = (float)radioBor * factorScaleImg;
                    graf.FillEllipse(System.Drawing.Brushes.Gray, (float)(pointImgX - radioBorScaled),
                        (float)(pointImgY - radioBorScaled), 2 * (float)radioBorScaled, 2 * (float)radioBorScaled);
                    graf.DrawEllipse(System.Drawing.Pens.Black, (float)(pointImgX - radioBorScaled),
                        (float)(pointImgY - radioBorScaled), 2 * (float)radioBorScaled, 2 * (float)radioBorScaled);
                }
                #endregion

                #region Dibujado de delays, sentido de encendido y color de unidad.

                //Identidad de Backbone o direccion
                for (int i = 0; i < ConnectionList.Count; i++)
                {
                    // First throws when no non-ghost borehole has the connection's number, for
                    // example when it ends at a ghost; the catch then returns that exception and
                    // no file is saved.
                    var Detonator1 = BoreholesList.First(x => x.Number == ConnectionList[i].Borehole1.Number);
                    var Detonator2 = BoreholesList.First(x => x.Number == ConnectionList[i].Borehole2.Number);
                    var point1 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                        new Vector3(Detonator1.Position.X, Detonator1.Position.Y, Detonator1.Position.Z)
                    , new List<Vector3>() { baseX, baseY, baseZ }) - refLocation;
                    var point2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                        new Vector3(Detonator2.Position.X, Detonator2.Position.Y, Detonator2.Position.Z)
                    , new List<Vector3>() { baseX, baseY, baseZ }) - refLocation;

                    var point1Scaled = new Vector3((float)(point1.X * factorScaleImg), (float)(point1.Y * factorScaleImg), 0);
                    var point2Scaled = new Vector3((float)(point2.X * factorScaleImg), (float)(point2.Y * factorScaleImg), 0);

                    // The unit direction from the first to the second borehole, with Y negated
                    // into image space, and the vector RotationXYbyAnyDegrees returns for it at 90
                    // place the arrowhead at the second borehole.
                    var deltaPointsScaled = point2Scaled - point1Scaled;
                    deltaPointsScaled.Normalize();
                    deltaPointsScaled = new Vector3(deltaPointsScaled.X, -deltaPointsScaled.Y, 0);
                    var deltaPointsScaledOrto = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(deltaPointsScaled, Vector3.Zero, 90);
                    deltaPointsScaledOrto.Normalize();

                    Vector3 RefImgPoint = new Vector3((float)refYImg, (float)refXImg, 0);
                    var P1 = RefImgPoint + new Vector3(point1Scaled.X, -point1Scaled.Y, 0);
                    var P2 = RefImgPoint + new Vector3(point2Scaled.X, -point2Scaled.Y, 0);
                    var backBoneColor = System.Drawing.Color.FromArgb(ConnectionList[i].Detonator.Color.R,
                    ConnectionList[i].Detonator.Color.G, ConnectionList[i].Detonator.Color.B);
                    // The black 2-pixel line under the 1-pixel colored line gives the colored line
                    // a dark outline.
                    graf.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Black), 2), P1.X, P1.Y, P2.X, P2.Y);
                    graf.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(backBoneColor), 1), P1.X, P1.Y, P2.X, P2.Y);

                    // Arrowhead legs reach back 0.5 and sideways 0.2 plan units, scaled; below
                    // 0.5% of the image height both switch to fixed pixel sizes. At height 800 the
                    // floor is 4 px: factor 9.5 keeps 4.75 and 1.9, factor 5 switches to 4 and
                    // 1.6.
                    var deltaFace = 0.5 * factorScaleImg;
                    var deltaOrtoFace = 0.2 * factorScaleImg;
                    if (deltaFace < heigth * 0.005)
                    {
                        deltaFace = heigth * 0.005;
                        deltaOrtoFace = heigth * 0.002;
                    }
                    var c1P2Face = P2 - deltaPointsScaled * (float)(deltaFace) + deltaPointsScaledOrto * (float)deltaOrtoFace;
                    var c2P2Face = P2 - deltaPointsScaled * (float)(deltaFace) - deltaPointsScaledOrto * (float)deltaOrtoFace;
                    // Each leg is drawn black at 4 pixels, then in the detonator color at 2 pixels
                    // on top, matching the outlined line.
                    graf.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Black), 4), c1P2Face.X, c1P2Face.Y, P2.X, P2.Y);
                    graf.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.Black), 4), c2P2Face.X, c2P2Face.Y, P2.X, P2.Y);
                    graf.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(backBoneColor), 2), c1P2Face.X, c1P2Face.Y, P2.X, P2.Y);
                    graf.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(backBoneColor), 2), c2P2Face.X, c2P2Face.Y, P2.X, P2.Y);
                }

                //Identidad de barrenos y fondo delay requerido.
                foreach (var borIter in BoreholesList)
                {
                    //Ubicar los barrenos en la imagen.
                    var point = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(new Vector3(borIter.Position.X, borIter.Position.Y, borIter.Position.Z)
                    , new List<Vector3>() { baseX, baseY, baseZ }) - refLocation;
                    Vector3 pointScaled = new Vector3((float)(point.X * factorScaleImg), (float)(point.Y * factorScaleImg), 0);

                    var pointImgX = refYImg + pointScaled.X;
                    var pointImgY = refXImg - pointScaled.Y;
                    var radioBor = (borIter.Diameter / 2) * 5;
                    var radioBorScaled = (float)radioBor * factorScaleImg;

                    // The number sits horizontally centred above the circle, its measured bottom
                    // edge one pixel above the circle's top.
                    string identBor = borIter.Number.ToString();
                    var sizeText = graf.MeasureString(identBor, new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Regular));
                    graf.DrawString(identBor, new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Regular), System.Drawing.Brushes.Black,
                        (float)(pointImgX - (sizeText.Width / 2)), (float)(pointImgY - radioBorScaled - 1 - sizeText.Height));
                    ImageSpacesText.Add(new System.Drawing.RectangleF((float)(pointImgX - (sizeText.Width / 2)),
                        (float)(pointImgY - radioBorScaled - 1), sizeText.Width, sizeText.Height));
                    ImageSpacesTimeAprox.Add(new System.Drawing.RectangleF());
                    ImageSpacesTimeText.Add("");
                }

                //fondo delay requerido
                for (int i = 0; i < ConnectionList.Count; i++)
                {
                    // Same lookup and geometry as the line loop; this separate pass puts the delay
                    // circles over all lines and numbers.
                    var Detonator1 = BoreholesList.First(x => x.Number == ConnectionList[i].Borehole1.Number);
                    var Detonator2 = BoreholesList.First(x => x.Number == ConnectionList[i].Borehole2.Number);
                    var point1 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                        new Vector3(Detonator1.Position.X, Detonator1.Position.Y, Detonator1.Position.Z)
                    , new List<Vector3>() { baseX, baseY, baseZ }) - refLocation;
                    var point2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                        new Vector3(Detonator2.Position.X, Detonator2.Position.Y, Detonator2.Position.Z)
                    , new List<Vector3>() { baseX, baseY, baseZ }) - refLocation;


                    var point1Scaled = new Vector3((float)(point1.X * factorScaleImg), (float)(point1.Y * factorScaleImg), 0);
                    var point2Scaled = new Vector3((float)(point2.X * factorScaleImg), (float)(point2.Y * factorScaleImg), 0);

                    var deltaPointsScaled = point2Scaled - point1Scaled;
                    deltaPointsScaled.Normalize();
                    deltaPointsScaled = new Vector3(deltaPointsScaled.X, -deltaPointsScaled.Y, 0);
                    var deltaPointsScaledOrto = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(deltaPointsScaled, Vector3.Zero, 90);
                    deltaPointsScaledOrto.Normalize();

                    Vector3 RefImgPoint = new Vector3((float)refYImg, (float)refXImg, 0);
                    var P1 = RefImgPoint + new Vector3(point1Scaled.X, -point1Scaled.Y, 0);
                    var P2 = RefImgPoint + new Vector3(point2Scaled.X, -point2Scaled.Y, 0);
                    var backBoneColor = System.Drawing.Color.FromArgb(ConnectionList[i].Detonator.Color.R,
                    ConnectionList[i].Detonator.Color.G, ConnectionList[i].Detonator.Color.B);
                    // TimeSurface is formatted with group separators and no decimals in the
                    // current culture, so 1234 becomes "1,234" under an English culture.
                    string strDelayR = string.Format("{0:#,0}", ConnectionList[i].Detonator.TimeSurface);
                    var sizeTextR = graf.MeasureString(strDelayR, new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Regular));
                    // The circle's diameter is the larger text dimension so it encloses the label;
                    // its top-left corner, like the text's, is the connection midpoint raised by
                    // the text height, so the circle hangs to the right of the midpoint rather
                    // than centred on it.
                    var RdimDraw = Math.Max(sizeTextR.Height, sizeTextR.Width);
                    // Alpha 50 of 255 keeps the fill translucent so the connection line under it
                    // stays visible.
                    graf.FillEllipse(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(50, backBoneColor.R, backBoneColor.G, backBoneColor.B)),
                    P1.X / 2 + P2.X / 2, P1.Y / 2 + P2.Y / 2 - sizeTextR.Height, (float)RdimDraw, (float)RdimDraw);
                    graf.DrawEllipse(new System.Drawing.Pen(System.Drawing.Color.Black, 0.5f),
                    P1.X / 2 + P2.X / 2, P1.Y / 2 + P2.Y / 2 - sizeTextR.Height, (float)RdimDraw, (float)RdimDraw);
                    graf.DrawString(strDelayR, new System.Drawing.Font("Arial", 20, System.Drawing.FontStyle.Regular), System.Drawing.Brushes.Black,
                    P1.X / 2 + P2.X / 2, P1.Y / 2 + P2.Y / 2 - sizeTextR.Height);
                }

                //Encendido en caso de inicio tipo primario.
                foreach (var borIter in BoreholesList)
                {
                    var point = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(new Vector3(borIter.Position.X, borIter.Position.Y, borIter.Position.Z)
                    , new List<Vector3>() { baseX, baseY, baseZ }) - refLocation;
                    Vector3 pointScaled = new Vector3((float)(point.X * factorScaleImg), (float)(point.Y * factorScaleImg), 0);

                    var pointImgX = refYImg + pointScaled.X;
                    var pointImgY = refXImg - pointScaled.Y;
                    var radioBor = (borIter.Diameter / 2) * 5;
                    var radioBorScaled = (float)radioBor * factorScaleImg;

                    // Boreholes flagged FirstBorehole get a green ring of twice the hole radius
                    // plus four ticks from 1.5 to 2.5 radii out in each direction, forming a
                    // crosshair around the hole.
                    if (borIter.FirstBorehole)
                    {
                        graf.DrawEllipse(new System.Drawing.Pen(System.Drawing.Color.Green, 0.5f), (float)(pointImgX - radioBorScaled * 2),
                        (float)(pointImgY - radioBorScaled * 2), 4 * (float)radioBorScaled, 4 * (float)radioBorScaled);
                        graf.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Green, 0.5f), (float)(pointImgX),
                            (float)(pointImgY - 2.5 * radioBorScaled), (float)(pointImgX), (float)(pointImgY - 1.5 * radioBorScaled));
                        graf.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Green, 0.5f), (float)(pointImgX),
                            (float)(pointImgY + 2.5 * radioBorScaled), (float)(pointImgX), (float)(pointImgY + 1.5 * radioBorScaled));
                        graf.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Green, 0.5f), (float)(pointImgX - (2.5 * radioBorScaled)),
                            (float)(pointImgY), (float)(pointImgX - (1.5 * radioBorScaled)), (float)(pointImgY));
                        graf.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Green, 0.5f), (float)(pointImgX + (2.5 * radioBorScaled)),
                            (float)(pointImgY), (float)(pointImgX + (1.5 * radioBorScaled)), (float)(pointImgY));
                    }
                }

                #endregion
                #endregion

                #region Guardado de imagen.

                // Reached only when every layer drew without an exception; any earlier failure
                // leaves no file, because the old one was deleted before drawing began.
                Img.Save(PathToSave);

                #endregion
                // null tells generateBitMap that drawing and saving finished, and it passes that
                // result on unchanged.
                return null;
            }
            catch (Exception error) { return error; }
        }
    }
}
