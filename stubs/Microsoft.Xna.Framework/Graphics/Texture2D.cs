// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Graphics.Texture2D
// (its pixels are kept in memory; FromStream decodes the picture with System.Drawing).
using System;
using System.Drawing;
using System.IO;

namespace Microsoft.Xna.Framework.Graphics
{
    public class Texture2D : GraphicsResource
    {
        private Array data;

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
            : this(graphicsDevice, width, height, false, SurfaceFormat.Color)
        {
        }

        /// <summary>
        /// mipMap and format are ignored, so the texture always has a single level of Color pixels,
        /// where XNA builds a mipmap chain when mipMap is true.
        /// </summary>
        public Texture2D(GraphicsDevice graphicsDevice, int width, int height, bool mipMap, SurfaceFormat format)
        {
            GraphicsDevice = graphicsDevice;
            Width = width;
            Height = height;
            data = new Color[width * height];
        }

        public int Width { get; }
        public int Height { get; }

        /// <summary>
        /// Keeps a copy of an array of any length or element type, while XNA throws when the data
        /// does not match the texture's size.
        /// </summary>
        public void SetData<T>(T[] data) where T : struct
        {
            this.data = (T[])data.Clone();
        }

        public static Texture2D FromStream(GraphicsDevice graphicsDevice, Stream stream)
        {
            using (var bitmap = new Bitmap(stream))
                return FromBitmap(graphicsDevice, bitmap);
        }

        /// <summary>
        /// As XNA: the picture is resized to width by height, stretched, or with zoom scaled to
        /// cover that size keeping its aspect ratio and cropped to it about the centre.
        /// </summary>
        public static Texture2D FromStream(GraphicsDevice graphicsDevice, Stream stream, int width, int height, bool zoom)
        {
            using (var picture = new Bitmap(stream))
            using (var bitmap = new Bitmap(width, height))
            {
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    float scaleX = (float)width / picture.Width;
                    float scaleY = (float)height / picture.Height;
                    if (zoom)
                        scaleX = scaleY = Math.Max(scaleX, scaleY);
                    float drawnWidth = picture.Width * scaleX;
                    float drawnHeight = picture.Height * scaleY;
                    graphics.DrawImage(picture, (width - drawnWidth) / 2f, (height - drawnHeight) / 2f, drawnWidth, drawnHeight);
                }
                return FromBitmap(graphicsDevice, bitmap);
            }
        }

        private static Texture2D FromBitmap(GraphicsDevice graphicsDevice, Bitmap bitmap)
        {
            var texture = new Texture2D(graphicsDevice, bitmap.Width, bitmap.Height);
            var pixels = new Color[bitmap.Width * bitmap.Height];
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    System.Drawing.Color pixel = bitmap.GetPixel(x, y);
                    pixels[y * bitmap.Width + x] = new Color(pixel.R, pixel.G, pixel.B, pixel.A);
                }
            }
            texture.data = pixels;
            return texture;
        }
    }
}
