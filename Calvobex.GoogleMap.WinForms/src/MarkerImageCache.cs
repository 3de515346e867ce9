/*
 * Produces PNG marker images on disk and returns their paths, reusing a file whenever one with the
 * same name already exists. InitializeCacheDirectory sets up the cache folder once, and every
 * render and clear runs under one static lock, so two threads never write the same file at once.
 * Each render names its file after the 32-bit hash of the settings signature, plus the label text
 * when there is one. Any failure is swallowed and reported as an empty path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;

/// <summary>
///     Renders marker images and caches them as files on disk.
/// </summary>
internal static class MarkerImageCache
{
    #region Constants

    internal const string CacheFolderName = "Cache";
    internal const string PngExtension = ".png";

    #endregion

    #region Fields

    /// <summary>
    /// Single lock shared by initialization, clearing and all three render methods.
    /// </summary>
    private static readonly object padlock;
    /// <summary>
    /// Set before the directory work starts, so a failed first attempt is never retried.
    /// </summary>
    private static bool is_initialized;
    private static string image_cache_path;

    #endregion

    #region Constructors

    /// <summary>
    /// The static constructor runs before any static member is used, so the lock object exists
    /// before the first lock statement.
    /// </summary>
    static MarkerImageCache()
    {
        is_initialized = false;
        image_cache_path = string.Empty;

        padlock = new object();
    }

    #endregion

    #region Methods

    internal static void InitializeCacheDirectory(string appFolder, string projectFolder)
    {
        lock (padlock)
        {
            if (is_initialized) return;
            is_initialized = true;
            try
            {
                // Builds LocalApplicationData\appFolder\projectFolder\Cache one level at a time,
                // creating each folder that is missing.
                image_cache_path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + appFolder;
                if (!Directory.Exists(image_cache_path)) Directory.CreateDirectory(image_cache_path);
                image_cache_path = image_cache_path + @"\" + projectFolder;
                if (!Directory.Exists(image_cache_path)) Directory.CreateDirectory(image_cache_path);
                image_cache_path = image_cache_path + @"\" + CacheFolderName;
                if (!Directory.Exists(image_cache_path)) Directory.CreateDirectory(image_cache_path);
            }

            catch
            {
                // Any IO or permission failure resets the path to empty and keeps it that way for
                // the rest of the process, because is_initialized is already true.
                image_cache_path = string.Empty;
            }
        }
    }

    private static void ClearFolder(string folderPath)
    {
        // Deletes only the files directly in the folder; subfolders and their contents stay.
        var info = new DirectoryInfo(folderPath);
        var fileNames = info.GetFiles();
        for (int i = 0; i < fileNames.Length; i++)
        {
            fileNames[i].Delete();
        }
    }

    internal static void ClearCache()
    {
        lock (padlock)
        {
            try
            {
                // A failure on one file ends the loop there, leaving that file and the later ones
                // in place, and the exception is swallowed.
                ClearFolder(image_cache_path);
            }
            catch { }
        }
    }

    internal static void PolarToCartesian(double angle, double radius, out double x, out double y)
    {
        // The angle is scaled by the ratio of two NumericHelper values before the usual conversion
        // x = radius·cos, y = radius·sin.
        double angle_rad = angle / NumericHelper.GetDouble(11) * NumericHelper.GetDouble(12);
        x = radius * Math.Cos(angle_rad);
        y = radius * Math.Sin(angle_rad);
    }

    internal static string RenderDrawableMarker(DrawableMarkerDisplaySettings dmds, string text)
    {
        // Null settings return an empty path before the lock is taken.
        if (dmds == null) return string.Empty;
        var path = string.Empty;
        lock (padlock)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                {
                    var hashCode = dmds.GetSettingSignature().GetHashCode();
                    // The hash is formatted as eight uppercase hex digits, e.g. a hash of -1 gives
                    // FFFFFFFF.png; equal signatures map to the same file within one process.
                    path = image_cache_path + @"\" + hashCode.ToString("X8") + PngExtension;
                }
                else
                {
                    // The newline separator and the non-empty text make this a different string
                    // from the unlabeled signature, so labeled images normally get a different
                    // name.
                    var hashCode = (dmds.GetSettingSignature() + "\n" + text).GetHashCode();
                    path = image_cache_path + @"\" + hashCode.ToString("X8") + PngExtension;
                }
                // IF file doesn't already exist
                if (File.Exists(path) == false)
                {
                    // The width and height from the size setting are truncated to whole pixels by
                    // the int casts below.
                    var width = MarkerSizeFormatter.GetWidth(dmds.Size);
                    var height = MarkerSizeFormatter.GetHeight(dmds.Size);
                    using (Bitmap bmp = new Bitmap((int)width, (int)height))
                    {
                        bmp.MakeTransparent();
                        using (Graphics gfx = Graphics.FromImage(bmp))
                        {
                            gfx.SmoothingMode = SmoothingMode.HighQuality;
                            // The settings object draws its own marker shape; any text is composed
                            // onto a second canvas that is at least as wide as the text.
                            dmds.DrawMarker(gfx);
                            // IF SETTING HAS A LABEL ATTACHED THEN ONLY
                            if (string.IsNullOrEmpty(text) == false)
                            {
                                using (Font font = new Font(dmds.TextFontFamily, (float)dmds.TextFontSize, dmds.TextFontStyle))
                                using (SolidBrush solidBrush = new SolidBrush(CalvobexColor.ConvertToDrawingColor(dmds.TextColor)))
                                {
                                    SizeF fontSize = gfx.MeasureString(text, font);
                                    // The measured text size is truncated and padded by 2 pixels,
                                    // e.g. 50.6 × 14.2 becomes 52 × 16.
                                    var fheight = (int)fontSize.Height + 2;
                                    var fwidth = (int)fontSize.Width + 2;

                                    // RESIZE COVERING BITMAP IF TEXT WIDTH IF GREATER THAN WIDTH OF IMAGE
                                    var globalwidth = fwidth > bmp.Width ? fwidth : bmp.Width;

                                    // For the outside position, the canvas is as tall as the
                                    // taller of text and marker, the text is centred and then
                                    // lifted by GetDrawOrder(), and the marker is drawn centred
                                    // over it. For a 32 × 40 marker and 52 × 16 text, the canvas
                                    // is 52 × 40, the text sits at x 0, y 12 minus the draw order,
                                    // and the marker at x 10, y 0.
                                    if (dmds.TextPosition == MarkerTextPositionOption.Outside)
                                    {
                                        var globalheight = fheight > bmp.Height ? fheight : bmp.Height;
                                        using (Bitmap globalbmp = new Bitmap(globalwidth, globalheight))
                                        {
                                            globalbmp.MakeTransparent();
                                            using (Graphics globalgfx = Graphics.FromImage(globalbmp))
                                            {
                                                globalgfx.SmoothingMode = SmoothingMode.HighQuality;

                                                globalgfx.DrawString(text, font, solidBrush,
                                                    globalwidth / 2 - fwidth / 2,
                                                    (globalheight / 2 - fheight / 2) - dmds.GetDrawOrder());

                                                globalgfx.DrawImage(bmp, globalwidth / 2 - bmp.Width / 2, (globalheight / 2 - bmp.Height / 2));
                                            }
                                            globalbmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                                        }
                                    }
                                    else
                                    {
                                        // Other positions stack the text on top of the marker: the
                                        // height is text plus marker, the text sits at a fixed top
                                        // offset, and the marker is flush with the bottom. The
                                        // same example gives a 52 × 56 canvas with the marker at x
                                        // 10, y 16.
                                        int globalheight = fheight + bmp.Height;
                                        using (Bitmap globalbmp = new Bitmap(globalwidth, globalheight))
                                        {
                                            globalbmp.MakeTransparent();
                                            using (Graphics globalgfx = Graphics.FromImage(globalbmp))
                                            {
                                                globalgfx.SmoothingMode = SmoothingMode.HighQuality;

                                                globalgfx.DrawString(text, font, solidBrush,
                                                    globalwidth / 2 - fwidth / 2,
                                                    NumericHelper.GetSingle(12));

                                                globalgfx.DrawImage(bmp, globalwidth / 2 - bmp.Width / 2, globalheight - bmp.Height);
                                            }
                                            globalbmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // Unlabeled markers are saved at their own size.
                                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure in naming, drawing or saving reaches the caller as an empty path
                // rather than an exception.
                path = string.Empty;
            }
        }
        return path;
    }

    internal static string RenderIconMarker(IconDisplaySettings ids, string text)
    {
        if (ids == null) return string.Empty;
        var path = string.Empty;
        lock (padlock)
        {
            try
            {
                if (string.IsNullOrEmpty(text))
                {
                    var hashCode = ids.GetSettingSignature().GetHashCode();
                    path = image_cache_path + @"\" + hashCode.ToString("X8") + PngExtension;
                }
                else
                {
                    var hashCode = (ids.GetSettingSignature() + "\n" + text).GetHashCode();
                    path = image_cache_path + @"\" + hashCode.ToString("X8") + PngExtension;
                }
                // IF file doesn't already exist
                if (File.Exists(path) == false)
                {
                    // The icon file is loaded and disposed on each call; Graphics.FromImage throws
                    // for icons with an indexed pixel format, which ends in an empty path.
                    using (Bitmap bmp = (Bitmap)Image.FromFile(ids.IconImagePath))
                    {
                        using (Graphics gfx = Graphics.FromImage(bmp))
                        {
                            var width = bmp.Width;
                            var height = bmp.Height;
                            // IF SETTING HAS A LABEL ATTACHED THEN ONLY
                            if (string.IsNullOrEmpty(text) == false)
                            {
                                using (Font font = new Font(ids.TextFontFamily, (float)ids.TextFontSize, ids.TextFontStyle))
                                using (SolidBrush solidBrush = new SolidBrush(CalvobexColor.ConvertToDrawingColor(ids.TextColor)))
                                {
                                    SizeF fontSize = gfx.MeasureString(text, font);
                                    var fheight = (int)fontSize.Height + 2;
                                    var fwidth = (int)fontSize.Width + 2;

                                    // RESIZE COVERING BITMAP IF TEXT WIDTH IF GREATER THAN WIDTH OF IMAGE
                                    var globalwidth = fwidth > bmp.Width ? fwidth : bmp.Width;
                                    // No text position setting is consulted here: the text always
                                    // sits above the icon, and the icon is flush with the bottom.
                                    int globalheight = fheight + bmp.Height;

                                    using (Bitmap globalbmp = new Bitmap(globalwidth, globalheight))
                                    {
                                        globalbmp.MakeTransparent();
                                        using (Graphics globalgfx = Graphics.FromImage(globalbmp))
                                        {
                                            globalgfx.SmoothingMode = SmoothingMode.HighQuality;

                                            globalgfx.DrawImage(bmp, globalwidth / 2 - bmp.Width / 2, globalheight - bmp.Height);
                                            // The text is drawn after the icon, so where they
                                            // overlap the text is on top.
                                            globalgfx.DrawString(text, font, solidBrush,
                                                globalwidth / 2 - fwidth / 2,
                                                NumericHelper.GetSingle(12));
                                        }
                                        globalbmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                                    }
                                }
                            }
                            else
                            {
                                // Unlabeled icons are re-saved unchanged as PNG under the hashed
                                // name.
                                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                            }
                        }
                    }
                }
            }
            catch
            {
                path = string.Empty;
            }
        }
        return path;
    }

    internal static string RenderCircleMarker(ClusterStyleInfo cluster)
    {
        if (cluster == null) return string.Empty;
        var path = string.Empty;
        lock (padlock)
        {
            try
            {
                // There is no label here, so the name depends only on the cluster style signature.
                var hashCode = cluster.GetSettingSignature().GetHashCode();
                path = image_cache_path + @"\" + hashCode.ToString("X8") + PngExtension;
                // IF file doesn't already exist
                if (File.Exists(path) == false)
                {
                    // The canvas is square, with a side equal to the palette pixel size for the
                    // cluster size, truncated to int; the style draws its own circle.
                    var size = ColorPalette.GetPixelSize(cluster.Size);
                    using (Bitmap bmp = new Bitmap((int)size, (int)size))
                    {
                        bmp.MakeTransparent();
                        using (Graphics gfx = Graphics.FromImage(bmp))
                        {
                            gfx.SmoothingMode = SmoothingMode.HighQuality;

                            cluster.DrawUsing(gfx);
                        }
                        bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                    }
                }
            }
            catch
            {
                path = string.Empty;
            }
        }
        return path;
    }

    #endregion
}
