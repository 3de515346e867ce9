/*
 * Builds GPU textures that colour each borehole's cylinder along its length by one measured
 * parameter, using a scale of colour stops, and rebuilds the hole's mesh buffers to match. Two
 * static pairs of BackgroundWorkers schedule the work: UpdateAll drives bgw1/bgw2 for every hole,
 * and UpdateSelected drives bgw3/bgw4 for the selected holes and parameters. In each pair the
 * first worker cancels and waits out the second, and its completion handler then starts the second
 * afresh. MountTexture takes the sorted values, PrepareTexture paints gradient bands into two
 * bitmaps, getTexture turns them into Texture2D objects, and normals and buffers are then
 * computed. getColorsForHoles is assigned only in UpdateAll, so UpdateAll must run before
 * UpdateSelected.
 */
using netDxf.Entities;


using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;

using Microsoft.Xna.Framework.Graphics;

using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    /// <summary>
    /// Each instance holds one borehole's textures, keyed by parameter name, plus its mesh buffers;
    /// the static members schedule redrawing across holes.
    /// </summary>
    public class HoleTextureControl
    {
        /// <summary>
        /// bgw1 only stops bgw2, and its completion starts bgw2, so a new request restarts the
        /// all-holes drawing instead of queueing behind it.
        /// </summary>
        public static BackgroundWorker bgw1 = null;
        public static BackgroundWorker bgw2 = null;

        /// <summary>
        /// Same stop-then-restart pairing as bgw1/bgw2, but for the selected holes and parameters.
        /// </summary>
        public static BackgroundWorker bgw3 = null;
        public static BackgroundWorker bgw4 = null;


        /// <summary>
        /// Parameter drawn by bgw2 and passed to MountAllPlanes when bgw2 completes.
        /// </summary>
        public static string parameterSelected = String.Empty;
        /// <summary>
        /// UpdateSelected assigns the caller's list itself, not a copy, so bgw4 reads whatever the
        /// list holds when it runs.
        /// </summary>
        public static List<string> parametersSelected = new();

        /// <summary>
        /// Colour stops read by Lerp, which treats the first and last entries as the ends of the
        /// scale, so they must be in ascending Value order.
        /// </summary>
        public static List<ValueAndColor> ListValueAndColor = new();

        static List<Borehole> selectedHoles = new();
        static List<string> allParameters = new();
        /// <summary>
        /// Invoked with a parameter name just before that parameter's textures are drawn.
        /// </summary>
        static Action<string> getColorsForHoles = null;

        // bgw2 and bgw4 share the colour scale and the texture dictionaries, so they draw one at a time.
        private static readonly object drawLock = new();
        // The worker drawing on the current thread; PrepareTexture checks only its cancellation.
        [ThreadStatic]
        private static BackgroundWorker runningWorker;

        /// <summary>
        /// Copies the list, so later edits to the caller's list do not change the scale.
        /// </summary>
        public static void UpdateColor(List<ValueAndColor> list)
        {
            ListValueAndColor = new List<ValueAndColor>(list);
        }
        /// <summary>
        /// If bgw3 is already busy no new run starts, but the fields stored here are still the ones
        /// bgw4 reads when it runs.
        /// </summary>
        public static void UpdateSelected(List<string> _parametersSelected, List<Borehole> _selectedHoles)
        {
            parametersSelected = _parametersSelected;
            selectedHoles = _selectedHoles;
            if (bgw3 == null)
            {
                bgw3 = new BackgroundWorker();
                bgw4 = new BackgroundWorker();

                bgw3.WorkerSupportsCancellation = true;
                bgw4.WorkerSupportsCancellation = true;

                bgw3.RunWorkerCompleted += Bgw3_RunWorkerCompleted;
                bgw3.DoWork += Bgw3_DoWork;
                bgw4.RunWorkerCompleted += Bgw4_RunWorkerCompleted;
                bgw4.DoWork += Bgw4_DoWork;

            }
            if (!bgw3.IsBusy)
            {
                Main.GetInstance().MWDView?.CircularProgress(true);
                bgw3.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs off the UI thread and spins until bgw4 is no longer busy. The completion handler
        /// can then call RunWorkerAsync, which throws on a worker that is still busy.
        /// </summary>
        private static void Bgw3_DoWork(object sender, DoWorkEventArgs e)
        {
            if (bgw4.IsBusy)
            {
                bgw4.CancelAsync();
            }
            while (bgw4.IsBusy)
            {
                ;
            }
        }

        /// <summary>
        /// Starts bgw4 with whatever holes and parameters were stored last.
        /// </summary>
        private static void Bgw3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!bgw4.IsBusy)
            {
                bgw4.RunWorkerAsync();
            }

        }
        /// <summary>
        /// The existing entry for each parameter is removed before redrawing because PrepareTexture
        /// uses Add, which throws on a duplicate key. Cancellation is checked before each hole and
        /// again inside PrepareTexture for each band.
        /// </summary>
        private static void Bgw4_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (drawLock)
            {
                runningWorker = bgw4;
                for (int i = 0; i < parametersSelected.Count; i++)
                {
                    string p = parametersSelected[i];
                    getColorsForHoles.Invoke(p);
                    foreach (var hole in selectedHoles)
                    {
                        if (hole.HoleTextureControl == null)
                        {
                            hole.HoleTextureControl = new HoleTextureControl();
                        }
                        if (hole.HoleTextureControl.texture.ContainsKey(p))
                        {
                            hole.HoleTextureControl.texture.Remove(p);
                        }
                        if (bgw4.CancellationPending)
                            return;
                        hole.HoleTextureControl.MountTexture(hole, p);
                    }
                }
            }

        }
        /// <summary>
        /// Runs after a finished or cancelled pass: it re-enables the view, hides the progress
        /// indicator and re-runs the parameter combo box handler with null arguments.
        /// </summary>
        private static void Bgw4_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.GetInstance().MWDView?.EnableAll();
            Main.GetInstance().MWDView?.CircularProgress(false);
            Main.GetInstance().MWDView?.comboBoxParameters_SelectedIndexChanged(null,null);

        }
        /// <summary>
        /// For every hole in the terrain, disposes and removes the given keys from texture,
        /// creating an empty control where none exists; textureUnselected entries are left as they
        /// are.
        /// </summary>
        public static void ClearAll(List<string> keys)
        {
            foreach (var hole in Main.GetInstance().getTerrain().BoreholesList)
            {
                if (hole.HoleTextureControl == null)
                {
                    hole.HoleTextureControl = new HoleTextureControl();
                }
                for (int i = 0; i < keys.Count; i++)
                {
                    if (hole.HoleTextureControl.texture.ContainsKey(keys[i]))
                    {
                        hole.HoleTextureControl.texture[keys[i]].Dispose();
                        hole.HoleTextureControl.texture.Remove(keys[i]); ;
                    }
                }
            }
            Main.GetInstance().MWDView?.PlanesCalculation.ClearTextures(keys);

        }
        /// <summary>
        /// Stores the parameter and callback before starting bgw1, so a request made while bgw1 is
        /// busy is still picked up when bgw2 starts.
        /// </summary>
        public static void UpdateAll(string _parameterSelected, List<string> _allParameters, Action<string> _getColorsForHoles)
        {
            getColorsForHoles = _getColorsForHoles;
            allParameters = _allParameters;
            parameterSelected = _parameterSelected;

            if (bgw1 == null)
            {
                bgw1 = new BackgroundWorker();
                bgw2 = new BackgroundWorker();

                bgw1.WorkerSupportsCancellation = true;
                bgw2.WorkerSupportsCancellation = true;

                bgw1.RunWorkerCompleted += Bgw1_RunWorkerCompleted;
                bgw1.DoWork += Bgw1_DoWork;
                bgw2.RunWorkerCompleted += Bgw2_RunWorkerCompleted;
                bgw2.DoWork += Bgw2_DoWork;

            }
            if (!bgw1.IsBusy)
            {
                Main.GetInstance().MWDView?.CircularProgress(true);
                bgw1.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Only holes with no texture yet for the parameter are drawn. Repeating a request for the
        /// same parameter therefore redraws nothing that already exists.
        /// </summary>
        private static void Bgw2_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (drawLock)
            {
                runningWorker = bgw2;
                string p = parameterSelected;
                getColorsForHoles.Invoke(p);
                foreach (var hole in Main.GetInstance().getTerrain().BoreholesList)
                {
                    if (bgw2.CancellationPending)
                        return;
                    if (hole.HoleTextureControl == null)
                    {
                        hole.HoleTextureControl = new HoleTextureControl();
                    }
                    if (hole.HoleTextureControl.texture.ContainsKey(p))
                    {
                        continue;
                    }
                    hole.HoleTextureControl.MountTexture(hole, p);
                }
            }
        }
        /// <summary>
        /// Passes the current stop list and parameter on so the planes are mounted with the same
        /// colour scale as the holes.
        /// </summary>
        private static void Bgw2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.GetInstance().MWDView?.EnableAll();
            Main.GetInstance().MWDView?.PlanesCalculation.MountAllPlanes(ListValueAndColor, parameterSelected);
            Main.GetInstance().MWDView?.CircularProgress(false);

        }
        /// <summary>
        /// Same stop-and-wait pattern as Bgw3_DoWork, applied to bgw2.
        /// </summary>
        private static void Bgw1_DoWork(object sender, DoWorkEventArgs e)
        {
            if (bgw2.IsBusy)
            {
                bgw2.CancelAsync();
            }
            while (bgw2.IsBusy)
            {
                ;
            }
        }

        private static void Bgw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!bgw2.IsBusy)
            {
                bgw2.RunWorkerAsync();
            }

        }

        public Dictionary<string, Microsoft.Xna.Framework.Graphics.Texture2D> texture = new();
        public Dictionary<string, Microsoft.Xna.Framework.Graphics.Texture2D> textureUnselected = new();

        public Microsoft.Xna.Framework.Graphics.VertexBuffer vertexBuffer;
        public Microsoft.Xna.Framework.Graphics.IndexBuffer indexBuffer;
        public System.Drawing.Bitmap bitmap;
        public System.Drawing.Bitmap bitmapUnselected;
        VertexPositionNormalTexture[] verticesTexture;

        /// <summary>
        /// The texture is 50 pixels wide, one scaled circumference, and tall enough to cover the
        /// deepest Length at the same scale.
        /// </summary>
        public void PrepareTexture(Borehole borehole, List<DetailedParameterAndValues> values, string propertyName)
        {
            // Deepest Length divided by the scaled circumference 2π·(Diameter/2)·zoom. For
            // example, Diameter 0.1 and zoom 10 give π ≈ 3.1416, so a deepest Length of 31.416
            // gives 10 and the texture is 500 pixels high.
            double height = values.Max(p => p.Length) / (2 * Math.PI * borehole.Diameter / 2 * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter);

            const int TEXTURE_WIDTH = 50;
            int TEXTURE_HEIGHT = (int)Math.Round((height * TEXTURE_WIDTH), 0);

            bitmap = null;
            bitmapUnselected = null;

            bitmap = new Bitmap(TEXTURE_WIDTH, TEXTURE_HEIGHT);
            bitmapUnselected = new Bitmap(TEXTURE_WIDTH, TEXTURE_HEIGHT);

            Graphics graphics = Graphics.FromImage(bitmap);
            Graphics graphics2 = Graphics.FromImage(bitmapUnselected);

            // Pixels per unit of Length; with the numbers above, 50/3.1416 ≈ 15.92, so a band from
            // Length 0 to 1 is 16 pixels tall.
            double percentOffset = (TEXTURE_WIDTH / (2 * Math.PI * borehole.Diameter / 2 * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter));
            int starty = 0;
            int startX = 0;
            int width = TEXTURE_WIDTH;
            // One band per consecutive pair of values, stacked from row 0 downward. Each band's
            // height is rounded on its own, so the total can differ slightly from TEXTURE_HEIGHT.
            for (int i = 0; i < values.Count - 1; i++)
            {
                // Returning here adds no texture for this parameter and leaves both bitmaps partly
                // drawn.
                if (runningWorker?.CancellationPending ?? false)
                    return;
                int heightBitmap = (int)Math.Round((percentOffset * (values[i + 1].Length - values[i].Length)), 0);
                System.Drawing.Color startColor = Lerp(values[i].Value);
                System.Drawing.Color endColor = Lerp(values[i + 1].Value);
                LinearGradientBrush br = new LinearGradientBrush(new Rectangle(startX, starty, width, heightBitmap), startColor, endColor, LinearGradientMode.Vertical);
                // A bell shape with focus 0.5 puts the end colour at the middle of the band and
                // fades back to the start colour at both edges.
                br.SetSigmaBellShape(0.5f);
                graphics.FillRectangle(br, new Rectangle(startX, starty, width, heightBitmap));

                // The unselected copy uses the same gradient at alpha 30 of 255, giving a faint
                // version of the texture.
                startColor = Color.FromArgb(30, startColor);
                endColor = Color.FromArgb(30, endColor);


                LinearGradientBrush br2 = new LinearGradientBrush(new Rectangle(startX, starty, width, heightBitmap), startColor, endColor, LinearGradientMode.Vertical);
                br2.SetSigmaBellShape(0.5f);
                graphics2.FillRectangle(br2, new Rectangle(startX, starty, width, heightBitmap));

                starty += heightBitmap;
            }
            // textureUnselected is replaced here, but texture uses Add, so callers must remove or
            // skip an existing key first.
            if (textureUnselected.ContainsKey(propertyName))
            {
                textureUnselected.Remove(propertyName);
            }
            textureUnselected.Add(propertyName, getTexture(Main.GetInstance().getXNA().GraphicsDevice, bitmapUnselected));
            texture.Add(propertyName, getTexture(Main.GetInstance().getXNA().GraphicsDevice, bitmap));
        }

        /// <summary>
        /// Round-trips through a PNG in memory so Texture2D.FromStream can load it at the bitmap's
        /// own size; the stream is preallocated at 4 bytes per pixel and rewound before reading.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.Texture2D getTexture(Microsoft.Xna.Framework.Graphics.GraphicsDevice device, System.Drawing.Bitmap bitmap)
        {
            MemoryStream imgStream = new ((bitmap.Height * bitmap.Width * 4));
            bitmap.Save(imgStream, System.Drawing.Imaging.ImageFormat.Png);
            imgStream.Seek(0, SeekOrigin.Begin);
            Microsoft.Xna.Framework.Graphics.Texture2D tex2d = Microsoft.Xna.Framework.Graphics.Texture2D.FromStream(device, imgStream, bitmap.Width, bitmap.Height, false);

            imgStream.Close();

            return tex2d;
        }
        /// <summary>
        /// Any exception is swallowed, so a hole whose data fails at any step ends up with no new
        /// texture and no error is reported.
        /// </summary>
        public void MountTexture(Borehole hole, string propertyName)
        {
            try
            {
                if (hole.GarvobexHoleData == null || hole.ListGarvobexParameters.Count == 0)
                {
                    return;
                }

                // Takes the first parameter with a matching name; if none matches, First throws
                // and the catch below ends the call. Sorting by Length is what lets PrepareTexture
                // stack bands top to bottom.
                List<DetailedParameterAndValues> values = hole.ListGarvobexParameters.Where(x => x.Name == propertyName).First().DetailedParameterAndValues.OrderBy(x => x.Length).ToList();
                if (values.Count == 0)
                {
                    return;
                }
                // The result's Item1 is used as vertex positions, Item2 as triangle indices and
                // Item3 as texture coordinates.
                var auxiliar = Cylinder.GetHoleShape(hole, (float)values.Max(x => x.Length));
                if (auxiliar.Item1.Count == 0 || auxiliar.Item2.Count == 0)
                {
                    return;
                }
                // The bitmaps are drawn before any geometry is built; if drawing was cancelled,
                // the buffers below are still rebuilt.
                PrepareTexture(hole, values, propertyName);

                verticesTexture = null;
                verticesTexture = new VertexPositionNormalTexture[auxiliar.Item1.Count];
                for (int i = 0; i < auxiliar.Item1.Count; i++)
                {
                    verticesTexture[i].Position = auxiliar.Item1[i];
                    verticesTexture[i].TextureCoordinate = auxiliar.Item3[i];
                }

                verticesTexture = calculateVerticesNormals(verticesTexture, auxiliar.Item2.ToArray());

                // The buffers belong to the hole, not to a parameter, so each call replaces those
                // built for the previously mounted parameter.
                vertexBuffer = null;
                indexBuffer = null;

                vertexBuffer = new Microsoft.Xna.Framework.Graphics.VertexBuffer(Main.GetInstance().getXNA().GraphicsDevice, VertexPositionNormalTexture.VertexDeclaration, verticesTexture.Length, Microsoft.Xna.Framework.Graphics.BufferUsage.WriteOnly);
                vertexBuffer.SetData(verticesTexture);

                // typeof(int) makes these 32-bit indices, matching the int list from the shape.
                indexBuffer = new Microsoft.Xna.Framework.Graphics.IndexBuffer(Main.GetInstance().getXNA().GraphicsDevice, typeof(int), auxiliar.Item2.Count, Microsoft.Xna.Framework.Graphics.BufferUsage.WriteOnly);
                indexBuffer.SetData(auxiliar.Item2.ToArray());

            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Gives each vertex the sum of its triangles' face normals, so larger triangles weigh
        /// more, and then normalises it. Null input is returned unchanged, and indices beyond the
        /// last full triple are ignored.
        /// </summary>
        public VertexPositionNormalTexture[] calculateVerticesNormals(VertexPositionNormalTexture[] vertData, int[] indices)
        {
            if (vertData != null && indices != null)
            {
                for (int i = 0; i < vertData.Length; i++)
                {
                    vertData[i].Normal = new Microsoft.Xna.Framework.Vector3(0f, 0f, 0f);
                }

                for (int i = 0; i < indices.Length / 3; i++)
                {
                    int indexA = indices[i * 3];
                    int indexB = indices[i * 3 + 1];
                    int indexC = indices[i * 3 + 2];

                    Microsoft.Xna.Framework.Vector3 side1 = vertData[indexA].Position - vertData[indexC].Position;
                    Microsoft.Xna.Framework.Vector3 side2 = vertData[indexA].Position - vertData[indexB].Position;
                    // For A=(0,0,0), B=(1,0,0), C=(0,0,1): side1=(0,0,−1), side2=(−1,0,0), and
                    // their cross product is (0,1,0).
                    Microsoft.Xna.Framework.Vector3 normal = Microsoft.Xna.Framework.Vector3.Cross(side1, side2);
                    // Faces are turned so that Y is never negative, whatever the triangle's
                    // winding order.
                    if (normal.Y < 0)
                    {
                        normal *= -1;
                    }
                    vertData[indexA].Normal += normal;
                    vertData[indexB].Normal += normal;
                    vertData[indexC].Normal += normal;
                }
                // Normalize is called through the array element, so it changes the stored normal
                // in place.
                for (int i = 0; i < vertData.Length; i++)
                {
                    vertData[i].Normal.Normalize();
                }
            }
            return vertData;
        }
        /// <summary>
        /// Values at or beyond the first or last stop take that stop's colour. Otherwise the RGB of
        /// the two surrounding stops is blended. For stops 0→(0,0,255) and 10→(255,0,0), the value
        /// 2.5 gives (63.75,0,191.25), which rounds to (64,0,191) with alpha 255.
        /// </summary>
        private Color Lerp(double value)
        {
            double min = ListValueAndColor.First().Value;
            double max = ListValueAndColor.Last().Value;
            Color minColor = ListValueAndColor.First().Color;
            Color maxColor = ListValueAndColor.Last().Color;

            var minVector = new myVector3D();
            var maxVector = new myVector3D();
            if (value <= ListValueAndColor.First().Value)
            {
                return ListValueAndColor.First().Color;
            }
            if (value >= ListValueAndColor.Last().Value)
            {
                return ListValueAndColor.Last().Color;
            }
            // With the stops in ascending order, the first stop at or above value has its
            // predecessor below value, so max − min is positive.
            for (int i = 1; i < ListValueAndColor.Count; i++)
            {
                if (value <= ListValueAndColor[i].Value)
                {
                    minVector = new myVector3D(ListValueAndColor[i - 1].Color.R, ListValueAndColor[i - 1].Color.G, ListValueAndColor[i - 1].Color.B);
                    maxVector = new myVector3D(ListValueAndColor[i].Color.R, ListValueAndColor[i].Color.G, ListValueAndColor[i].Color.B);

                    min = ListValueAndColor[i - 1].Value;
                    max = ListValueAndColor[i].Value;
                    break;
                }
            }

            myVector3D result = minVector + (maxVector - minVector) * (value - min) / (max - min);
            return Color.FromArgb(Math.Min(Math.Max((int)Math.Round(result.X,0), 0), 255), Math.Min(Math.Max((int)Math.Round(result.Y,0), 0), 255), Math.Min(Math.Max((int)Math.Round(result.Z,0), 0), 255));
        }
    }

    /// <summary>
    /// One stop of the colour scale: the colour shown at exactly this Value.
    /// </summary>
    public class ValueAndColor
    {
        public Color Color { get; set; }
        public double Value { get; set; }
    }

}
