/*
 * Holds a colour as four byte channels in a mutable struct, along with a table of named opaque
 * colours. It moves the colour between three forms: System.Drawing.Color through ConvertTo and
 * ConvertFrom, hex text in through the string constructor, and text out through ToString,
 * ToHexColorString and ToCssColorString. Text goes in as RRGGBB with alpha forced to 255, and text
 * the constructor cannot read becomes (0, 0, 0, 0). Of the outputs, only ToHexColorString and
 * ToCssColorString use the RRGGBB layout the constructor reads, and both drop alpha. Equals, the
 * == and != operators and GetHashCode all depend on every channel, alpha included, and the hash is
 * taken from the ToString text.
 */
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
        /// <summary>
        /// All four channels are public settable properties, so a variable holding a colour can be
        /// changed one channel at a time. Because the type is a struct, that change stays in that
        /// variable and never reaches the copies it was assigned from or to. Equals, GetHashCode
        /// and ToString read the current channel values on each call.
        /// </summary>
        public byte A { get; set; }     // Alpha
        public byte R { get; set; }     // Red
        public byte G { get; set; }     // Green
        public byte B { get; set; }     // Blue

        /// <summary>
        /// Every named colour below is built with the four-argument constructor, alpha first, and
        /// every one except Transparent has A = 255. byte.MaxValue and 255 are the same value, so
        /// the two spellings in this table mean the same channel. These static readonly fields are
        /// initialised once for the type, and reading one into a variable copies it.
        /// </summary>
        public static readonly CalvobexColor ActiveBorder = new CalvobexColor(255, 180, 180, 180);
        public static readonly CalvobexColor ActiveCaption = new CalvobexColor(255, 153, 180, 209);
        /// <summary>
        /// Several names share one value: ActiveCaptionText, ControlText, Desktop,
        /// InactiveCaptionText, InfoText, MenuText, WindowText and Black are all (255, 0, 0, 0). So
        /// == between any two of them is true, and ToString gives the same text for each.
        /// </summary>
        public static readonly CalvobexColor ActiveCaptionText = new CalvobexColor(255, 0, 0, 0);
        public static readonly CalvobexColor AppWorkspace = new CalvobexColor(255, 171, 171, 171);
        /// <summary>
        /// Control, Menu, ButtonFace and MenuBar all hold the same (255, 240, 240, 240), so code
        /// that compares a colour with one of them also matches the other three.
        /// </summary>
        public static readonly CalvobexColor Control = new CalvobexColor(255, 240, 240, 240);
        /// <summary>
        /// ControlDark equals ButtonShadow at (255, 160, 160, 160), and ControlDarkDark equals
        /// DimGray at (255, 105, 105, 105).
        /// </summary>
        public static readonly CalvobexColor ControlDark = new CalvobexColor(255, 160, 160, 160);
        public static readonly CalvobexColor ControlDarkDark = new CalvobexColor(255, 105, 105, 105);
        public static readonly CalvobexColor ControlLight = new CalvobexColor(255, 227, 227, 227);
        /// <summary>
        /// ControlLightLight, HighlightText, Window, White and ButtonHighlight are all (255, 255,
        /// 255, 255) and compare equal to one another.
        /// </summary>
        public static readonly CalvobexColor ControlLightLight = new CalvobexColor(255, 255, 255, 255);
        public static readonly CalvobexColor ControlText = new CalvobexColor(255, 0, 0, 0);
        public static readonly CalvobexColor Desktop = new CalvobexColor(255, 0, 0, 0);
        public static readonly CalvobexColor GrayText = new CalvobexColor(255, 109, 109, 109);
        /// <summary>
        /// Highlight and MenuHighlight hold the same (255, 0, 120, 215) and compare equal.
        /// </summary>
        public static readonly CalvobexColor Highlight = new CalvobexColor(255, 0, 120, 215);
        public static readonly CalvobexColor HighlightText = new CalvobexColor(255, 255, 255, 255);
        public static readonly CalvobexColor HotTrack = new CalvobexColor(255, 0, 102, 204);
        public static readonly CalvobexColor InactiveBorder = new CalvobexColor(255, 244, 247, 252);
        public static readonly CalvobexColor InactiveCaption = new CalvobexColor(255, 191, 205, 219);
        public static readonly CalvobexColor InactiveCaptionText = new CalvobexColor(255, 0, 0, 0);
        public static readonly CalvobexColor Info = new CalvobexColor(255, 255, 255, 225);
        public static readonly CalvobexColor InfoText = new CalvobexColor(255, 0, 0, 0);
        public static readonly CalvobexColor Menu = new CalvobexColor(255, 240, 240, 240);
        public static readonly CalvobexColor MenuText = new CalvobexColor(255, 0, 0, 0);
        public static readonly CalvobexColor ScrollBar = new CalvobexColor(255, 200, 200, 200);
        public static readonly CalvobexColor Window = new CalvobexColor(255, 255, 255, 255);
        public static readonly CalvobexColor WindowFrame = new CalvobexColor(255, 100, 100, 100);
        public static readonly CalvobexColor WindowText = new CalvobexColor(255, 0, 0, 0);
        /// <summary>
        /// Transparent is the only entry with A = 0. Its RGB is 255, 255, 255, so it equals neither
        /// default(CalvobexColor) nor the string constructor's failure result, both of which are
        /// (0, 0, 0, 0). Its ToCssColorString is "#FFFFFF", and reading that back with the string
        /// constructor gives A = 255, which equals White rather than Transparent.
        /// </summary>
        public static readonly CalvobexColor Transparent = new CalvobexColor(0, byte.MaxValue, byte.MaxValue, byte.MaxValue);
        public static readonly CalvobexColor AliceBlue = new CalvobexColor(255, 240, 248, 255);
        public static readonly CalvobexColor AntiqueWhite = new CalvobexColor(255, 250, 235, 215);
        /// <summary>
        /// Aqua and Cyan are the same (255, 0, 255, 255), as are Fuchsia and Magenta (255, 255, 0,
        /// 255). Each pair compares equal and gets the same hash.
        /// </summary>
        public static readonly CalvobexColor Aqua = new CalvobexColor(255, 0, byte.MaxValue, byte.MaxValue);
        public static readonly CalvobexColor Aquamarine = new CalvobexColor(255, 127, byte.MaxValue, 212);
        public static readonly CalvobexColor Azure = new CalvobexColor(255, 240, byte.MaxValue, byte.MaxValue);
        public static readonly CalvobexColor Beige = new CalvobexColor(255, 245, 245, 220);
        public static readonly CalvobexColor Bisque = new CalvobexColor(255, byte.MaxValue, 228, 196);
        public static readonly CalvobexColor Black = new CalvobexColor(255, 0, 0, 0);
        public static readonly CalvobexColor BlanchedAlmond = new CalvobexColor(255, byte.MaxValue, 235, 205);
        public static readonly CalvobexColor Blue = new CalvobexColor(255, 0, 0, byte.MaxValue);
        public static readonly CalvobexColor BlueViolet = new CalvobexColor(255, 138, 43, 226);
        public static readonly CalvobexColor Brown = new CalvobexColor(255, 165, 42, 42);
        public static readonly CalvobexColor BurlyWood = new CalvobexColor(255, 222, 184, 135);
        public static readonly CalvobexColor CadetBlue = new CalvobexColor(255, 95, 158, 160);
        public static readonly CalvobexColor Chartreuse = new CalvobexColor(255, 127, byte.MaxValue, 0);
        public static readonly CalvobexColor Chocolate = new CalvobexColor(255, 210, 105, 30);
        public static readonly CalvobexColor Coral = new CalvobexColor(255, byte.MaxValue, 127, 80);
        public static readonly CalvobexColor CornflowerBlue = new CalvobexColor(255, 100, 149, 237);
        public static readonly CalvobexColor Cornsilk = new CalvobexColor(255, byte.MaxValue, 248, 220);
        public static readonly CalvobexColor Crimson = new CalvobexColor(255, 220, 20, 60);
        public static readonly CalvobexColor Cyan = new CalvobexColor(255, 0, byte.MaxValue, byte.MaxValue);
        public static readonly CalvobexColor DarkBlue = new CalvobexColor(255, 0, 0, 139);
        public static readonly CalvobexColor DarkCyan = new CalvobexColor(255, 0, 139, 139);
        public static readonly CalvobexColor DarkGoldenrod = new CalvobexColor(255, 184, 134, 11);
        public static readonly CalvobexColor DarkGray = new CalvobexColor(255, 169, 169, 169);
        public static readonly CalvobexColor DarkGreen = new CalvobexColor(255, 0, 100, 0);
        public static readonly CalvobexColor DarkKhaki = new CalvobexColor(255, 189, 183, 107);
        public static readonly CalvobexColor DarkMagenta = new CalvobexColor(255, 139, 0, 139);
        public static readonly CalvobexColor DarkOliveGreen = new CalvobexColor(255, 85, 107, 47);
        public static readonly CalvobexColor DarkOrange = new CalvobexColor(255, byte.MaxValue, 140, 0);
        public static readonly CalvobexColor DarkOrchid = new CalvobexColor(255, 153, 50, 204);
        public static readonly CalvobexColor DarkRed = new CalvobexColor(255, 139, 0, 0);
        public static readonly CalvobexColor DarkSalmon = new CalvobexColor(255, 233, 150, 122);
        public static readonly CalvobexColor DarkSeaGreen = new CalvobexColor(255, 143, 188, 139);
        public static readonly CalvobexColor DarkSlateBlue = new CalvobexColor(255, 72, 61, 139);
        public static readonly CalvobexColor DarkSlateGray = new CalvobexColor(255, 47, 79, 79);
        public static readonly CalvobexColor DarkTurquoise = new CalvobexColor(255, 0, 206, 209);
        public static readonly CalvobexColor DarkViolet = new CalvobexColor(255, 148, 0, 211);
        public static readonly CalvobexColor DeepPink = new CalvobexColor(255, byte.MaxValue, 20, 147);
        public static readonly CalvobexColor DeepSkyBlue = new CalvobexColor(255, 0, 191, byte.MaxValue);
        public static readonly CalvobexColor DimGray = new CalvobexColor(255, 105, 105, 105);
        public static readonly CalvobexColor DodgerBlue = new CalvobexColor(255, 30, 144, byte.MaxValue);
        public static readonly CalvobexColor Firebrick = new CalvobexColor(255, 178, 34, 34);
        public static readonly CalvobexColor FloralWhite = new CalvobexColor(255, byte.MaxValue, 250, 240);
        public static readonly CalvobexColor ForestGreen = new CalvobexColor(255, 34, 139, 34);
        public static readonly CalvobexColor Fuchsia = new CalvobexColor(255, byte.MaxValue, 0, byte.MaxValue);
        public static readonly CalvobexColor Gainsboro = new CalvobexColor(255, 220, 220, 220);
        public static readonly CalvobexColor GhostWhite = new CalvobexColor(255, 248, 248, byte.MaxValue);
        public static readonly CalvobexColor Gold = new CalvobexColor(255, byte.MaxValue, 215, 0);
        public static readonly CalvobexColor Goldenrod = new CalvobexColor(255, 218, 165, 32);
        public static readonly CalvobexColor Gray = new CalvobexColor(255, 128, 128, 128);
        public static readonly CalvobexColor Green = new CalvobexColor(255, 0, 128, 0);
        public static readonly CalvobexColor GreenYellow = new CalvobexColor(255, 173, byte.MaxValue, 47);
        public static readonly CalvobexColor Honeydew = new CalvobexColor(255, 240, byte.MaxValue, 240);
        public static readonly CalvobexColor HotPink = new CalvobexColor(255, byte.MaxValue, 105, 180);
        public static readonly CalvobexColor IndianRed = new CalvobexColor(255, 205, 92, 92);
        public static readonly CalvobexColor Indigo = new CalvobexColor(255, 75, 0, 130);
        public static readonly CalvobexColor Ivory = new CalvobexColor(255, byte.MaxValue, byte.MaxValue, 240);
        public static readonly CalvobexColor Khaki = new CalvobexColor(255, 240, 230, 140);
        public static readonly CalvobexColor Lavender = new CalvobexColor(255, 230, 230, 250);
        public static readonly CalvobexColor LavenderBlush = new CalvobexColor(255, byte.MaxValue, 240, 245);
        public static readonly CalvobexColor LawnGreen = new CalvobexColor(255, 124, 252, 0);
        public static readonly CalvobexColor LemonChiffon = new CalvobexColor(255, byte.MaxValue, 250, 205);
        public static readonly CalvobexColor LightBlue = new CalvobexColor(255, 173, 216, 230);
        public static readonly CalvobexColor LightCoral = new CalvobexColor(255, 240, 128, 128);
        public static readonly CalvobexColor LightCyan = new CalvobexColor(255, 224, byte.MaxValue, byte.MaxValue);
        public static readonly CalvobexColor LightGoldenrodYellow = new CalvobexColor(255, 250, 250, 210);
        public static readonly CalvobexColor LightGray = new CalvobexColor(255, 211, 211, 211);
        public static readonly CalvobexColor LightGreen = new CalvobexColor(255, 144, 238, 144);
        public static readonly CalvobexColor LightPink = new CalvobexColor(255, byte.MaxValue, 182, 193);
        public static readonly CalvobexColor LightSalmon = new CalvobexColor(255, byte.MaxValue, 160, 122);
        public static readonly CalvobexColor LightSeaGreen = new CalvobexColor(255, 32, 178, 170);
        public static readonly CalvobexColor LightSkyBlue = new CalvobexColor(255, 135, 206, 250);
        public static readonly CalvobexColor LightSlateGray = new CalvobexColor(255, 119, 136, 153);
        public static readonly CalvobexColor LightSteelBlue = new CalvobexColor(255, 176, 196, 222);
        public static readonly CalvobexColor LightYellow = new CalvobexColor(255, byte.MaxValue, byte.MaxValue, 224);
        public static readonly CalvobexColor Lime = new CalvobexColor(255, 0, byte.MaxValue, 0);
        public static readonly CalvobexColor LimeGreen = new CalvobexColor(255, 50, 205, 50);
        public static readonly CalvobexColor Linen = new CalvobexColor(255, 250, 240, 230);
        public static readonly CalvobexColor Magenta = new CalvobexColor(255, byte.MaxValue, 0, byte.MaxValue);
        public static readonly CalvobexColor Maroon = new CalvobexColor(255, 128, 0, 0);
        public static readonly CalvobexColor MediumAquamarine = new CalvobexColor(255, 102, 205, 170);
        public static readonly CalvobexColor MediumBlue = new CalvobexColor(255, 0, 0, 205);
        public static readonly CalvobexColor MediumOrchid = new CalvobexColor(255, 186, 85, 211);
        public static readonly CalvobexColor MediumPurple = new CalvobexColor(255, 147, 112, 219);
        public static readonly CalvobexColor MediumSeaGreen = new CalvobexColor(255, 60, 179, 113);
        public static readonly CalvobexColor MediumSlateBlue = new CalvobexColor(255, 123, 104, 238);
        public static readonly CalvobexColor MediumSpringGreen = new CalvobexColor(255, 0, 250, 154);
        public static readonly CalvobexColor MediumTurquoise = new CalvobexColor(255, 72, 209, 204);
        public static readonly CalvobexColor MediumVioletRed = new CalvobexColor(255, 199, 21, 133);
        public static readonly CalvobexColor MidnightBlue = new CalvobexColor(255, 25, 25, 112);
        public static readonly CalvobexColor MintCream = new CalvobexColor(255, 245, byte.MaxValue, 250);
        public static readonly CalvobexColor MistyRose = new CalvobexColor(255, byte.MaxValue, 228, 225);
        public static readonly CalvobexColor Moccasin = new CalvobexColor(255, byte.MaxValue, 228, 181);
        public static readonly CalvobexColor NavajoWhite = new CalvobexColor(255, byte.MaxValue, 222, 173);
        public static readonly CalvobexColor Navy = new CalvobexColor(255, 0, 0, 128);
        public static readonly CalvobexColor OldLace = new CalvobexColor(255, 253, 245, 230);
        public static readonly CalvobexColor Olive = new CalvobexColor(255, 128, 128, 0);
        public static readonly CalvobexColor OliveDrab = new CalvobexColor(255, 107, 142, 35);
        public static readonly CalvobexColor Orange = new CalvobexColor(255, byte.MaxValue, 165, 0);
        public static readonly CalvobexColor OrangeRed = new CalvobexColor(255, byte.MaxValue, 69, 0);
        public static readonly CalvobexColor Orchid = new CalvobexColor(255, 218, 112, 214);
        public static readonly CalvobexColor PaleGoldenrod = new CalvobexColor(255, 238, 232, 170);
        public static readonly CalvobexColor PaleGreen = new CalvobexColor(255, 152, 251, 152);
        public static readonly CalvobexColor PaleTurquoise = new CalvobexColor(255, 175, 238, 238);
        public static readonly CalvobexColor PaleVioletRed = new CalvobexColor(255, 219, 112, 147);
        public static readonly CalvobexColor PapayaWhip = new CalvobexColor(255, byte.MaxValue, 239, 213);
        public static readonly CalvobexColor PeachPuff = new CalvobexColor(255, byte.MaxValue, 218, 185);
        public static readonly CalvobexColor Peru = new CalvobexColor(255, 205, 133, 63);
        public static readonly CalvobexColor Pink = new CalvobexColor(255, byte.MaxValue, 192, 203);
        public static readonly CalvobexColor Plum = new CalvobexColor(255, 221, 160, 221);
        public static readonly CalvobexColor PowderBlue = new CalvobexColor(255, 176, 224, 230);
        public static readonly CalvobexColor Purple = new CalvobexColor(255, 128, 0, 128);
        public static readonly CalvobexColor Red = new CalvobexColor(255, byte.MaxValue, 0, 0);
        public static readonly CalvobexColor RosyBrown = new CalvobexColor(255, 188, 143, 143);
        public static readonly CalvobexColor RoyalBlue = new CalvobexColor(255, 65, 105, 225);
        public static readonly CalvobexColor SaddleBrown = new CalvobexColor(255, 139, 69, 19);
        public static readonly CalvobexColor Salmon = new CalvobexColor(255, 250, 128, 114);
        public static readonly CalvobexColor SandyBrown = new CalvobexColor(255, 244, 164, 96);
        public static readonly CalvobexColor SeaGreen = new CalvobexColor(255, 46, 139, 87);
        public static readonly CalvobexColor SeaShell = new CalvobexColor(255, byte.MaxValue, 245, 238);
        public static readonly CalvobexColor Sienna = new CalvobexColor(255, 160, 82, 45);
        public static readonly CalvobexColor Silver = new CalvobexColor(255, 192, 192, 192);
        public static readonly CalvobexColor SkyBlue = new CalvobexColor(255, 135, 206, 235);
        public static readonly CalvobexColor SlateBlue = new CalvobexColor(255, 106, 90, 205);
        public static readonly CalvobexColor SlateGray = new CalvobexColor(255, 112, 128, 144);
        public static readonly CalvobexColor Snow = new CalvobexColor(255, byte.MaxValue, 250, 250);
        public static readonly CalvobexColor SpringGreen = new CalvobexColor(255, 0, byte.MaxValue, 127);
        public static readonly CalvobexColor SteelBlue = new CalvobexColor(255, 70, 130, 180);
        public static readonly CalvobexColor Tan = new CalvobexColor(255, 210, 180, 140);
        public static readonly CalvobexColor Teal = new CalvobexColor(255, 0, 128, 128);
        public static readonly CalvobexColor Thistle = new CalvobexColor(255, 216, 191, 216);
        public static readonly CalvobexColor Tomato = new CalvobexColor(255, byte.MaxValue, 99, 71);
        public static readonly CalvobexColor Turquoise = new CalvobexColor(255, 64, 224, 208);
        public static readonly CalvobexColor Violet = new CalvobexColor(255, 238, 130, 238);
        public static readonly CalvobexColor Wheat = new CalvobexColor(255, 245, 222, 179);
        public static readonly CalvobexColor White = new CalvobexColor(255, byte.MaxValue, byte.MaxValue, byte.MaxValue);
        public static readonly CalvobexColor WhiteSmoke = new CalvobexColor(255, 245, 245, 245);
        public static readonly CalvobexColor Yellow = new CalvobexColor(255, byte.MaxValue, byte.MaxValue, 0);
        public static readonly CalvobexColor YellowGreen = new CalvobexColor(255, 154, 205, 50);
        public static readonly CalvobexColor ButtonFace = new CalvobexColor(255, 240, 240, 240);
        public static readonly CalvobexColor ButtonHighlight = new CalvobexColor(255, byte.MaxValue, byte.MaxValue, byte.MaxValue);
        public static readonly CalvobexColor ButtonShadow = new CalvobexColor(255, 160, 160, 160);
        public static readonly CalvobexColor GradientActiveCaption = new CalvobexColor(255, 185, 209, 234);
        public static readonly CalvobexColor GradientInactiveCaption = new CalvobexColor(255, 215, 228, 242);
        public static readonly CalvobexColor MenuBar = new CalvobexColor(255, 240, 240, 240);
        public static readonly CalvobexColor MenuHighlight = new CalvobexColor(255, 0, 120, 215);

        /// <summary>
        /// Arguments are alpha first. With four arguments, (255, 0, 0, 0) is opaque black, while
        /// three arguments (255, 0, 0) go to the RGB constructor and give opaque red. Int literals
        /// are accepted only as constants in 0 to 255; an out-of-range value or an int variable
        /// needs a cast to byte.
        /// </summary>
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
            // For example, (0, 133, 220) gives the same value as the string constructor with
            // "#0085dc", because both set A = 255, so the two compare equal.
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
            // Because color is a struct passed by value, the argument is left unchanged. With a =
            // 0 and Black the result is (0, 0, 0, 0), which equals both the string constructor's
            // failure value and default(CalvobexColor).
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
                // For the short three-digit form "#fff", the text left after the Replace is "fff".
                // Substring(2, 2) then runs past its end and throws, so the result is (0, 0, 0, 0)
                // rather than white.
                var hexGString = hexNumString.Substring(2, 2);
                var hexBString = hexNumString.Substring(4, 2);

                // The text carries no alpha, so the colour is always opaque, even when it came
                // from an eight-digit string.
                A = 0xFF;     // 알파값 없는 것은 255로
                // Two hex digits reach at most "FF" = 255, so byte.Parse cannot overflow a byte
                // here. It fails on a character outside 0–9, a–f and A–F. For example, "0x0085dc"
                // fails on the pair "0x" and ends in the catch, because HexNumber does not accept
                // a 0x prefix.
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
        /// The same colour as a System.Drawing.Color.
        /// </summary>
        internal static System.Drawing.Color ConvertTo(CalvobexColor color)
        {
            // The byte channels widen to int, so FromArgb always receives values in 0 to 255 and
            // never throws for range. The result carries no colour name, and System.Drawing.Color
            // equality also compares names, so ConvertTo(Red) has the same ARGB as
            // System.Drawing.Color.Red but does not compare equal to it.
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// A System.Drawing.Color as a CalvobexColor.
        /// </summary>
        internal static CalvobexColor ConvertFrom(System.Drawing.Color color)
        {
            // Only the four channels are taken, so any name or known-colour identity of the
            // System.Drawing value is dropped. ConvertFrom(System.Drawing.Color.Red) gives (255,
            // 255, 0, 0), which equals Red here.
            return new CalvobexColor(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Copy 
        /// </summary>
        public void CopyFrom(CalvobexColor other)
        {
            // This overwrites the variable it is called on. Called on a readonly field or on a
            // value returned by a property, it changes only a temporary copy.
            A = other.A;
            // After a.CopyFrom(b), a == b holds, because Equals compares exactly the four channels
            // set here. For a local variable, plain assignment a = b has the same effect.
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

            // This unboxing cast cannot throw, because the is check above has already ruled out
            // null and every other type.
            var color = (CalvobexColor) obj;

            // Alpha takes part in equality, so colours with the same RGB but different
            // transparency are not equal.
            if(this.A != color.A)   return false;
            // The checks stop at the first channel that differs. Transparent compared with White,
            // for example, returns false at alpha (0 against 255) even though their RGB channels
            // match.
            if(this.R != color.R)   return false;
            if(this.G != color.G)   return false;
            if(this.B != color.B)   return false;

            return true;
        }

        /// <summary>
        /// On .NET Core and later, string hash codes can differ from one process run to the next.
        /// So this value suits in-memory hashing such as dictionaries and sets, but should not be
        /// stored or passed between processes. Each call builds a new string before hashing.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is built from the AARRGGBB text. Equal colours give the same text, which
            // keeps the hash consistent with Equals.
            return ToString().GetHashCode();
        }

        /// <summary>
        /// GetHashCode hashes this text, so any change to its format changes every hash. It must
        /// stay a function of the four channels alone for hashing to remain consistent with Equals.
        /// </summary>
        public override string ToString()
        {
            // Gives eight upper-case hex digits in AARRGGBB order. For example, (255, 0, 133, 220)
            // gives "FF0085DC".
            StringBuilder builder = new StringBuilder();
            // Alpha is written first here, unlike in ToHexColorString. The string constructor
            // reads its first three pairs as R, G and B, so feeding it "FF0085DC" gives (255, 255,
            // 0, 133): alpha becomes red and the blue pair is lost.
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

        /// <summary>
        /// The '#' is left out. The string constructor accepts this text too, since removing '#'
        /// changes nothing. For (255, 0, 133, 220), both "0085DC" and "#0085DC" parse back to the
        /// same colour.
        /// </summary>
        public string ToHexColorString()
        {
            // Upper case, RRGGBB only. For example, (255, 0, 133, 220) gives "0085DC".
            var builder = new StringBuilder();
            // "X2" pads each channel to two upper-case digits, so R = 5 gives "05" rather than
            // "5". That keeps every channel in a fixed two-character slot, which the string
            // constructor's pairs at offsets 0, 2 and 4 rely on. Without the padding, (5, 10, 200)
            // would give "5AC8", and parsing it would end in (0, 0, 0, 0).
            builder.Append(R.ToString("X2"));
            builder.Append(G.ToString("X2"));
            builder.Append(B.ToString("X2"));
            return builder.ToString();
        }

        /// <summary>
        /// Both operators go through Equals, so == compares all four channels, alpha included.
        /// </summary>
        public static bool operator ==(CalvobexColor left, CalvobexColor right) => left.Equals(right);

        /// <summary>
        /// This is defined as the negation of ==, so for any two colours exactly one of the two
        /// operators returns true.
        /// </summary>
        public static bool operator !=(CalvobexColor left, CalvobexColor right) => !(left == right);
    }
}
