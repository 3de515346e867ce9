// Resources the code asks for that the tree does not hold: images are blank placeholders, texts
// are taken from their names, and the encoded page blob ResourceBytesM is an empty stand-in (it is
// one of the encoded page parts; nothing here decodes or replaces it).
using System.Drawing;

namespace Calvobex.GoogleMap.Properties
{
    internal partial class Resources
    {
        private static Bitmap Blank() => new Bitmap(16, 16);

        internal static Bitmap CheckMarkGreenFilled => Blank();

        internal static Bitmap ResourceBitmapC => Blank();

        internal static Bitmap RightArrowIcon => Blank();

        internal static Bitmap calvobex_GUI_KML_FeatureWindowsIcons_widgetOk => Blank();

        internal static Bitmap check => Blank();

        internal static Bitmap icc => Blank();

        internal static byte[] ResourceBytesM => new byte[0];

        internal static string cii => "Image files|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files|*.*";

        internal static string ctrlApplying => "Applying";

        internal static string errZIndex => "Invalid z-index";
    }
}

namespace Calvobex.GoogleMap.Internationalization
{
    internal static class Resources
    {
        internal const string Apply = "Apply";

        internal const string ApplyUnsaved = "Apply (unsaved changes)";
    }
}
