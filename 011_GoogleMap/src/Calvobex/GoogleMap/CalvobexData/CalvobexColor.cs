using System;
using System.Text;
using Calvobex.GoogleMap.Extensions;


namespace Calvobex.GoogleMap.CalvobexData
{
    /// <summary>
    /// A colour held as four byte channels, alpha first. Alpha 255 is opaque. As a struct,
    /// assigning one variable to another copies all four channels.
    /// </summary>
    public struct CalvobexColor
    {
        public byte A { get; set; }     // Alpha
        public byte R { get; set; }     // Red
        public byte G { get; set; }     // Green
        public byte B { get; set; }     // Blue

        public static readonly CalvobexColor ActiveBorder;
        public static readonly CalvobexColor ActiveCaption;
        public static readonly CalvobexColor ActiveCaptionText;
        public static readonly CalvobexColor AppWorkspace;
        public static readonly CalvobexColor Control;
        public static readonly CalvobexColor ControlDark;
        public static readonly CalvobexColor ControlDarkDark;
        public static readonly CalvobexColor ControlLight;
        public static readonly CalvobexColor ControlLightLight;
        public static readonly CalvobexColor ControlText;
        public static readonly CalvobexColor Desktop;
        public static readonly CalvobexColor GrayText;
        public static readonly CalvobexColor Highlight;
        public static readonly CalvobexColor HighlightText;
        public static readonly CalvobexColor HotTrack;
        public static readonly CalvobexColor InactiveBorder;
        public static readonly CalvobexColor InactiveCaption;
        public static readonly CalvobexColor InactiveCaptionText;
        public static readonly CalvobexColor Info;
        public static readonly CalvobexColor InfoText;
        public static readonly CalvobexColor Menu;
        public static readonly CalvobexColor MenuText;
        public static readonly CalvobexColor ScrollBar;
        public static readonly CalvobexColor Window;
        public static readonly CalvobexColor WindowFrame;
        public static readonly CalvobexColor WindowText;
        public static readonly CalvobexColor Transparent;
        public static readonly CalvobexColor AliceBlue;
        public static readonly CalvobexColor AntiqueWhite;
        public static readonly CalvobexColor Aqua;
        public static readonly CalvobexColor Aquamarine;
        public static readonly CalvobexColor Azure;
        public static readonly CalvobexColor Beige;
        public static readonly CalvobexColor Bisque;
        public static readonly CalvobexColor Black;
        public static readonly CalvobexColor BlanchedAlmond;
        public static readonly CalvobexColor Blue;
        public static readonly CalvobexColor BlueViolet;
        public static readonly CalvobexColor Brown;
        public static readonly CalvobexColor BurlyWood;
        public static readonly CalvobexColor CadetBlue;
        public static readonly CalvobexColor Chartreuse;
        public static readonly CalvobexColor Chocolate;
        public static readonly CalvobexColor Coral;
        public static readonly CalvobexColor CornflowerBlue;
        public static readonly CalvobexColor Cornsilk;
        public static readonly CalvobexColor Crimson;
        public static readonly CalvobexColor Cyan;
        public static readonly CalvobexColor DarkBlue;
        public static readonly CalvobexColor DarkCyan;
        public static readonly CalvobexColor DarkGoldenrod;
        public static readonly CalvobexColor DarkGray;
        public static readonly CalvobexColor DarkGreen;
        public static readonly CalvobexColor DarkKhaki;
        public static readonly CalvobexColor DarkMagenta;
        public static readonly CalvobexColor DarkOliveGreen;
        public static readonly CalvobexColor DarkOrange;
        public static readonly CalvobexColor DarkOrchid;
        public static readonly CalvobexColor DarkRed;
        public static readonly CalvobexColor DarkSalmon;
        public static readonly CalvobexColor DarkSeaGreen;
        public static readonly CalvobexColor DarkSlateBlue;
        public static readonly CalvobexColor DarkSlateGray;
        public static readonly CalvobexColor DarkTurquoise;
        public static readonly CalvobexColor DarkViolet;
        public static readonly CalvobexColor DeepPink;
        public static readonly CalvobexColor DeepSkyBlue;
        public static readonly CalvobexColor DimGray;
        public static readonly CalvobexColor DodgerBlue;
        public static readonly CalvobexColor Firebrick;
        public static readonly CalvobexColor FloralWhite;
        public static readonly CalvobexColor ForestGreen;
        public static readonly CalvobexColor Fuchsia;
        public static readonly CalvobexColor Gainsboro;
        public static readonly CalvobexColor GhostWhite;
        public static readonly CalvobexColor Gold;
        public static readonly CalvobexColor Goldenrod;
        public static readonly CalvobexColor Gray;
        public static readonly CalvobexColor Green;
        public static readonly CalvobexColor GreenYellow;
        public static readonly CalvobexColor Honeydew;
        public static readonly CalvobexColor HotPink;
        public static readonly CalvobexColor IndianRed;
        public static readonly CalvobexColor Indigo;
        public static readonly CalvobexColor Ivory;
        public static readonly CalvobexColor Khaki;
        public static readonly CalvobexColor Lavender;
        public static readonly CalvobexColor LavenderBlush;
        public static readonly CalvobexColor LawnGreen;
        public static readonly CalvobexColor LemonChiffon;
        public static readonly CalvobexColor LightBlue;
        public static readonly CalvobexColor LightCoral;
        public static readonly CalvobexColor LightCyan;
        public static readonly CalvobexColor LightGoldenrodYellow;
        public static readonly CalvobexColor LightGray;
        public static readonly CalvobexColor LightGreen;
        public static readonly CalvobexColor LightPink;
        public static readonly CalvobexColor LightSalmon;
        public static readonly CalvobexColor LightSeaGreen;
        public static readonly CalvobexColor LightSkyBlue;
        public static readonly CalvobexColor LightSlateGray;
        public static readonly CalvobexColor LightSteelBlue;
        public static readonly CalvobexColor LightYellow;
        public static readonly CalvobexColor Lime;
        public static readonly CalvobexColor LimeGreen;
        public static readonly CalvobexColor Linen;
        public static readonly CalvobexColor Magenta;
        public static readonly CalvobexColor Maroon;
        public static readonly CalvobexColor MediumAquamarine;
        public static readonly CalvobexColor MediumBlue;
        public static readonly CalvobexColor MediumOrchid;
        public static readonly CalvobexColor MediumPurple;
        public static readonly CalvobexColor MediumSeaGreen;
        public static readonly CalvobexColor MediumSlateBlue;
        public static readonly CalvobexColor MediumSpringGreen;
        public static readonly CalvobexColor MediumTurquoise;
        public static readonly CalvobexColor MediumVioletRed;
        public static readonly CalvobexColor MidnightBlue;
        public static readonly CalvobexColor MintCream;
        public static readonly CalvobexColor MistyRose;
        public static readonly CalvobexColor Moccasin;
        public static readonly CalvobexColor NavajoWhite;
        public static readonly CalvobexColor Navy;
        public static readonly CalvobexColor OldLace;
        public static readonly CalvobexColor Olive;
        public static readonly CalvobexColor OliveDrab;
        public static readonly CalvobexColor Orange;
        public static readonly CalvobexColor OrangeRed;
        public static readonly CalvobexColor Orchid;
        public static readonly CalvobexColor PaleGoldenrod;
        public static readonly CalvobexColor PaleGreen;
        public static readonly CalvobexColor PaleTurquoise;
        public static readonly CalvobexColor PaleVioletRed;
        public static readonly CalvobexColor PapayaWhip;
        public static readonly CalvobexColor PeachPuff;
        public static readonly CalvobexColor Peru;
        public static readonly CalvobexColor Pink;
        public static readonly CalvobexColor Plum;
        public static readonly CalvobexColor PowderBlue;
        public static readonly CalvobexColor Purple;
        public static readonly CalvobexColor Red;
        public static readonly CalvobexColor RosyBrown;
        public static readonly CalvobexColor RoyalBlue;
        public static readonly CalvobexColor SaddleBrown;
        public static readonly CalvobexColor Salmon;
        public static readonly CalvobexColor SandyBrown;
        public static readonly CalvobexColor SeaGreen;
        public static readonly CalvobexColor SeaShell;
        public static readonly CalvobexColor Sienna;
        public static readonly CalvobexColor Silver;
        public static readonly CalvobexColor SkyBlue;
        public static readonly CalvobexColor SlateBlue;
        public static readonly CalvobexColor SlateGray;
        public static readonly CalvobexColor Snow;
        public static readonly CalvobexColor SpringGreen;
        public static readonly CalvobexColor SteelBlue;
        public static readonly CalvobexColor Tan;
        public static readonly CalvobexColor Teal;
        public static readonly CalvobexColor Thistle;
        public static readonly CalvobexColor Tomato;
        public static readonly CalvobexColor Turquoise;
        public static readonly CalvobexColor Violet;
        public static readonly CalvobexColor Wheat;
        public static readonly CalvobexColor White;
        public static readonly CalvobexColor WhiteSmoke;
        public static readonly CalvobexColor Yellow;
        public static readonly CalvobexColor YellowGreen;
        public static readonly CalvobexColor ButtonFace;
        public static readonly CalvobexColor ButtonHighlight;
        public static readonly CalvobexColor ButtonShadow;
        public static readonly CalvobexColor GradientActiveCaption;
        public static readonly CalvobexColor GradientInactiveCaption;
        public static readonly CalvobexColor MenuBar;
        public static readonly CalvobexColor MenuHighlight;

        public CalvobexColor(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        /// <summary>
        /// Colours built from RGB alone are always opaque (A = 255).
        /// </summary>
        public CalvobexColor(byte r, byte g, byte b)
        {
            A = 255;
            R = r;
            G = g;
            B = b;
        }

        /// <summary>
        /// Keeps the RGB of color and replaces only its alpha. For example, a = 128 with color
        /// (255, 0, 133, 220) gives (128, 0, 133, 220).
        /// </summary>
        public CalvobexColor(byte a, CalvobexColor color)
        {
            A = a;
            R = color.R;
            G = color.G;
            B = color.B;
        }


        /// <summary>
        /// HEX(#RRGGBB) String Color
        /// </summary>
        /// <example>
        /// cssOrHexColorString = #0085dc
        /// </example>
        public CalvobexColor(string cssOrHexColorString)
        {
            // Any failure in parsing lands in the catch: null text, fewer than six characters once
            // '#' is removed, or a pair that is not hex. The result is then (0, 0, 0, 0), the same
            // value as a fully transparent black, so a caller cannot tell the two apart.
            try
            {
                // This removes every '#', not only a leading one. After that, only the first six
                // characters are read and anything beyond them is ignored.
                var hexNumString = cssOrHexColorString.Replace("#", "");
                // The text is read as RRGGBB. For example, "#0085dc" gives R = 0x00 = 0, G = 0x85
                // = 133 and B = 0xDC = 220. HexNumber accepts both upper and lower case.
                var hexRString = hexNumString.Substring(0, 2);
                var hexGString = hexNumString.Substring(2, 2);
                var hexBString = hexNumString.Substring(4, 2);

                // The text carries no alpha, so the colour is always opaque, even when it came
                // from an eight-digit string.
                A = 0xFF;     // 알파값 없는 것은 255로
                R = byte.Parse(hexRString, System.Globalization.NumberStyles.HexNumber);
                G = byte.Parse(hexGString, System.Globalization.NumberStyles.HexNumber);
                B = byte.Parse(hexBString, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
                // Every channel is reset here. A parse that fails after R or G was set therefore
                // never leaves a partly filled colour.
                A = 0x00;
                R = 0x00;
                G = 0x00;
                B = 0x00;
            }
        }

        /// <summary>
        /// Copy 
        /// </summary>
        public void CopyFrom(CalvobexColor other)
        {
            // This overwrites the variable it is called on. Called on a readonly field or on a
            // value returned by a property, it changes only a temporary copy.
            A = other.A;
            R = other.R;
            G = other.G;
            B = other.B;
        }

        /// <summary>
        /// Copy
        /// </summary>
        public CalvobexColor CopyTo()
        {
            // Returns an independent value with the same four channels.
            return new CalvobexColor(A, R, G, B);
        }


        /// <summary>
        /// Equal
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only a boxed CalvobexColor can match. Null and every other type give false.
            if (!(obj is CalvobexColor))
                return false;

            var color = (CalvobexColor) obj;

            // Alpha takes part in equality, so colours with the same RGB but different
            // transparency are not equal.
            if(this.A != color.A)   return false;
            if(this.R != color.R)   return false;
            if(this.G != color.G)   return false;
            if(this.B != color.B)   return false;

            return true;
        }

        public override int GetHashCode()
        {
            // The hash is built from the AARRGGBB text. Equal colours give the same text, which
            // keeps the hash consistent with Equals.
            return ToString().GetHashCode();
        }

        public override string ToString()
        {
            // Gives eight upper-case hex digits in AARRGGBB order. For example, (255, 0, 133, 220)
            // gives "FF0085DC".
            StringBuilder builder = new StringBuilder();
            builder.Append(A.ToHex2String());
            builder.Append(R.ToHex2String());
            builder.Append(G.ToHex2String());
            builder.Append(B.ToHex2String());

            return builder.ToString();
        }


        /// <summary>
        /// CSS 색상형식(#RRGGBB) 문자열로
        /// </summary>
        public string ToCssColorString()
        {
            // Alpha is dropped. Parsing this text with the string constructor gives A = 255
            // whatever A was, e.g. (128, 0, 133, 220) comes back as (255, 0, 133, 220).
            return "#" + this.ToHexColorString();
        }

        public string ToHexColorString()
        {
            // Upper case, RRGGBB only. For example, (255, 0, 133, 220) gives "0085DC".
            var builder = new StringBuilder();
            builder.Append(R.ToString("X2"));
            builder.Append(G.ToString("X2"));
            builder.Append(B.ToString("X2"));
            return builder.ToString();
        }

        /// <summary>
        /// Both operators go through Equals, so == compares all four channels, alpha included.
        /// </summary>
        public static bool operator ==(CalvobexColor left, CalvobexColor right) => left.Equals(right);

        public static bool operator !=(CalvobexColor left, CalvobexColor right) => !(left == right);
    }
}
