// Images the forms ask for that the tree does not hold: blank placeholders, a plain grey square so that the
// image-only buttons (open file, import) can be seen and clicked.
using System.Drawing;

namespace WaveAnalysis.Properties
{
    internal class Resources
    {
        private static Bitmap Blank()
        {
            var bitmap = new Bitmap(32, 32);
            using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.Gainsboro);
            return bitmap;
        }

        internal static Bitmap openFile => Blank();

        internal static Bitmap Import => Blank();
    }
}
