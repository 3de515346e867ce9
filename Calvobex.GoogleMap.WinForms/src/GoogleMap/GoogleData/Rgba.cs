/*
 * Holds a color as byte red, green and blue channels plus an opacity kept between 0 and 1, and
 * converts it to and from System.Drawing.Color by scaling alpha between the 0–255 byte range and
 * that fraction. The copy constructor and CopyFrom duplicate all four channels, Equals compares
 * all four exactly, and the hash code XORs them, so equal instances hash alike.
 */
using System.Drawing;
using System.Linq;
using System.Text;
using System.Diagnostics;

namespace GoogleMap.GoogleData
{
    public class Rgba : ICopyable
    {

        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _A;
        /// <summary>
        /// The setter clamps out-of-range values, so 1.5 is stored as 1 and -0.2 as 0.
        /// </summary>
        public double A
        {
            get { return _A; }
            set
            {
                _A = value;
                if (value >= 1) _A = 1;
                if (value <= 0) _A = 0;
            }
        }

        /// <summary>
        /// Defaults to opaque white.
        /// </summary>
        public Rgba()
        {
            this.R = 255;
            this.G = 255;
            this.B = 255;
            this.A = 1;
        }


        public Rgba(byte r,byte g,byte b,double a)
        {
            this.R = r;
            this.G = g;
            this.B = b;
            this.A = a;
        }   

        public Rgba(Rgba rgba)
        {
            this.R = rgba.R;
            this.G = rgba.G;
            this.B = rgba.B;
            this.A = rgba.A;
        }

        public Rgba(Color color)
        {
            // Byte alpha becomes a fraction, e.g. 128 gives about 0.502.
            this.A = color.A / 255.0 ;
            this.R = color.R;
            this.B = color.B;
            this.G= color.G;
      
               
        }

        public void CopyFrom(object obj)
        {
            Rgba rgba = obj as Rgba;

            // A null or non-Rgba argument leaves this instance unchanged.
            if (rgba == null) return;

            this.R = rgba.R;
            this.A = rgba.A;
            this.G = rgba.G;
            this.B = rgba.B;

        }


        public void ConvertFromColor(Color color)
        {
            A = color.A / 255.0;
            R = color.R;
            B = color.B;
            G= color.G;

        }

        public Color ConverToColor()
        {
            // Scaling back truncates toward zero, e.g. A = 0.5 gives 127.5, cast to 127.
            Color color = Color.FromArgb((byte)(A*255) , R, G, B);
            return color;
        }


        public override bool Equals(object obj)
        {
            Rgba rgba  = obj as Rgba;
            bool IsNull = rgba == null;
            if(IsNull)return false;
            if(R!=rgba.R)return false;
            if(G != rgba.G) return false;
            if(B != rgba.B) return false;
            // Alpha is compared exactly as a double, with no tolerance.
            if(A != rgba.A) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return R.GetHashCode() ^ G.GetHashCode() ^ B.GetHashCode() ^ A.GetHashCode();
        }


        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(R);
            stringBuilder.Append(",");
            stringBuilder.Append(G);
            stringBuilder.Append(",");
            stringBuilder.Append(B);
            stringBuilder.Append(",");
            // Alpha is written with one decimal in the current culture, e.g. red at half opacity
            // gives 255,0,0,0.5.
            stringBuilder.Append(A.ToString("F1"));
            string str = stringBuilder.ToString();
            return str;
        }

    }
}
