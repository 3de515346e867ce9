/*
 * Holds a color as three channel bytes plus a fractional opacity, and turns it into hex strings.
 * The values can be copied from another instance, compared and hashed. ToString writes red, green
 * and blue, adding alpha only when the color is not fully opaque; ToKMLString writes alpha first
 * and reverses the channel order.
 */
#region Using Directives

using Calvobex.GoogleMap.DisplaySettings;

#endregion

namespace Calvobex.GoogleMap.GoogleData
{
    public class Rgba
    {
        #region Constructors

        public Rgba()
        {
            R = 0;
            G = 0;
            B = 0;
            A = FeatureDisplaySettings.OpacityMax;
        }

        public Rgba(byte r, byte g, byte b, double a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        public Rgba(Rgba rgba)
        {
            R = rgba.R;
            G = rgba.G;
            B = rgba.B;
            A = rgba.A;
        }

        #endregion

        #region Data

        #region R

        public byte R { get; set; }

        #endregion

        #region G

        public byte G { get; set; }

        #endregion

        #region B

        public byte B { get; set; }

        #endregion

        #region A

        double _A;
        /// <summary>
        /// Opacity percents: 0.0 - transparent..1.0 - opaque
        /// </summary>
        public double A
        {
            get { return _A; }
            set
            {
                _A = value;
            }
        }

        #endregion

        #endregion

        #region CopyFrom()

        public void CopyFrom(object obj)
        {
            // A non-Rgba argument makes this cast throw, and a null argument fails on the next
            // line.
            Rgba rgba = (Rgba)obj;
            R = rgba.R;
            G = rgba.G;
            B = rgba.B;
            A = rgba.A;
        }
        #endregion

        #region Equals()

        public override bool Equals(object obj)
        {
            if (!(obj is Rgba rgba))
                return false;
            return R == rgba.R && G == rgba.G && B == rgba.B && A == rgba.A;
        }

        #endregion

        #region GetHashCode()

        public override int GetHashCode()
        {
            // The opacity is truncated to an int, so every value below 1.0 adds 0 to the top byte.
            // Equal colors still hash the same.
            return R ^ (G << 8) ^ (B << 16) ^ (((int)A) << 24);
        }

        #endregion

        #region ToString()

        public override string ToString()
        {
            // For example, A = 0.5 gives 127.5, truncated to 127, so red gives "#ff00007f". At 1.0
            // it gives 255, so the alpha digits are left out.
            int _A = (int)(A * 255.0);
            if (_A < 255)
                return "#" + R.ToString("x2") + G.ToString("x2") + B.ToString("x2") + _A.ToString("x2");
            else
                return "#" + R.ToString("x2") + G.ToString("x2") + B.ToString("x2");
        }

        internal string ToKMLString()
        {
            int _A = (int)(A * 255.0);
            // For example, opaque red (255, 0, 0, 1.0) gives "ff0000ff".
            return _A.ToString("x2") + B.ToString("x2") + G.ToString("x2") + R.ToString("x2");
        }

        #endregion
    }
}
