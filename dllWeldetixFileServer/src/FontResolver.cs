using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace dllWeldetixFileServer
{
    /// <summary>
    /// PDFsharp font resolver over the TrueType fonts of a Linux system (/usr/share/fonts): Arial
    /// and unknown families come from Liberation Sans, Times New Roman from Liberation Serif,
    /// Courier New from Liberation Mono and Calibri from Carlito, in the four styles.
    /// </summary>
    public class FontResolver : IFontResolver
    {
        private const string FontsFolder = "/usr/share/fonts";
        private static readonly object registerLock = new object();

        /// <summary>
        /// File-name stem of each known family, by lower-case family name.
        /// </summary>
        private static readonly Dictionary<string, string> families = new Dictionary<string, string>
        {
            { "arial", "LiberationSans" },
            { "helvetica", "LiberationSans" },
            { "liberation sans", "LiberationSans" },
            { "times new roman", "LiberationSerif" },
            { "times", "LiberationSerif" },
            { "liberation serif", "LiberationSerif" },
            { "courier new", "LiberationMono" },
            { "courier", "LiberationMono" },
            { "liberation mono", "LiberationMono" },
            { "calibri", "Carlito" },
            { "carlito", "Carlito" },
        };

        private readonly Dictionary<string, byte[]> loaded = new Dictionary<string, byte[]>();

        /// <summary>
        /// Sets this resolver as PDFsharp's global font resolver, once; later calls do nothing.
        /// </summary>
        public static void Register()
        {
            lock (registerLock)
            {
                if (GlobalFontSettings.FontResolver is FontResolver) return;
                GlobalFontSettings.FontResolver = new FontResolver();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            if (!families.TryGetValue((familyName ?? "").Trim().ToLowerInvariant(), out string stem))
            {
                stem = "LiberationSans";
            }
            string style = bold ? (italic ? "BoldItalic" : "Bold") : (italic ? "Italic" : "Regular");
            return new FontResolverInfo(stem + "-" + style);
        }

        /// <summary>
        /// The bytes of the face's .ttf file, found anywhere under /usr/share/fonts.
        /// </summary>
        public byte[] GetFont(string faceName)
        {
            lock (loaded)
            {
                if (!loaded.TryGetValue(faceName, out byte[] bytes))
                {
                    string path = Directory.EnumerateFiles(FontsFolder, faceName + ".ttf", SearchOption.AllDirectories).FirstOrDefault();
                    if (path == null)
                    {
                        throw new FileNotFoundException("Font " + faceName + ".ttf was not found under " + FontsFolder + ".");
                    }
                    bytes = System.IO.File.ReadAllBytes(path);
                    loaded.Add(faceName, bytes);
                }
                return bytes;
            }
        }
    }
}
