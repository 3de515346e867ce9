/*
 * Defines a mutable ARGB colour value made of four byte channels. It also provides a large set of
 * predefined named colours, value equality, and conversions to and from System.Drawing.Color and
 * System.Windows.Media.Color. Each predefined colour is a static readonly instance built once from
 * constant channel values through the four-argument constructor, with alpha passed first. The four
 * private byte fields are the only state, and every property, comparison and conversion reads or
 * writes them directly. Conversions copy the channels one by one and carry nothing else across,
 * such as a colour's name.
 */
using Calvobex.GoogleMap.GUI.Events;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// Representation ARGB (alpha, red, green, blue) colors.
    /// </summary>
    public partial struct CalvobexColor
    {
        #region "Colors"

        /// <summary>
        /// System-theme colours start here. They are fixed constants, so they keep these values
        /// whatever theme the machine uses at run time. Every predefined colour in this struct
        /// except Transparent has alpha 255, meaning fully opaque.
        /// </summary>
        public static readonly CalvobexColor ActiveBorder = new CalvobexColor(255, 180, 180, 180);

        public static readonly CalvobexColor ActiveCaption = new CalvobexColor(255, 153, 180, 209);

        /// <summary>
        /// Several entries share exactly the same channels. ActiveCaptionText, ControlText,
        /// Desktop, InactiveCaptionText, InfoText, MenuText, WindowText and Black are all (255, 0,
        /// 0, 0), so Equals treats them as one colour and GetHashCode gives them the same value.
        /// </summary>
        public static readonly CalvobexColor ActiveCaptionText = new CalvobexColor(255, 0, 0, 0);

        /// <summary>
        /// No initializer here reads another static field; each one only passes constants. The
        /// textual order of these static initializers therefore has no effect on any colour's
        /// value.
        /// </summary>
        public static readonly CalvobexColor AppWorkspace = new CalvobexColor(255, 171, 171, 171);

        public static readonly CalvobexColor Control = new CalvobexColor(255, 240, 240, 240);

        public static readonly CalvobexColor ControlDark = new CalvobexColor(255, 160, 160, 160);

        public static readonly CalvobexColor ControlDarkDark = new CalvobexColor(255, 105, 105, 105);

        public static readonly CalvobexColor ControlLight = new CalvobexColor(255, 227, 227, 227);

        public static readonly CalvobexColor ControlLightLight = new CalvobexColor(255, 255, 255, 255);

        public static readonly CalvobexColor ControlText = new CalvobexColor(255, 0, 0, 0);

        public static readonly CalvobexColor Desktop = new CalvobexColor(255, 0, 0, 0);

        public static readonly CalvobexColor GrayText = new CalvobexColor(255, 109, 109, 109);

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
        /// Transparent is white with alpha 0. It differs from White only in the alpha channel, so
        /// the two compare unequal. From(255, Transparent) produces a value equal to White.
        /// </summary>
        public static readonly CalvobexColor Transparent = new CalvobexColor(0, byte.MaxValue, byte.MaxValue, byte.MaxValue);

        public static readonly CalvobexColor AliceBlue = new CalvobexColor(255, 240, 248, 255);

        public static readonly CalvobexColor AntiqueWhite = new CalvobexColor(255, 250, 235, 215);

        /// <summary>
        /// byte.MaxValue and the literal 255 are the same number and are used interchangeably in
        /// this list. Aqua and Cyan carry identical channels (0, 255, 255), as do Fuchsia and
        /// Magenta (255, 0, 255), so each pair compares equal.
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

        /// <summary>
        /// DarkGray is (169, 169, 169) while Gray is (128, 128, 128). By channel value, DarkGray is
        /// the lighter of the two.
        /// </summary>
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

        /// <summary>
        /// Green is half-intensity (0, 128, 0). The entry with the green channel at full 255 and
        /// the others at zero is Lime.
        /// </summary>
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

        /// <summary>
        /// These trailing system entries repeat earlier values. ButtonFace and MenuBar equal
        /// Control (240, 240, 240), ButtonHighlight equals White, ButtonShadow equals ControlDark
        /// (160, 160, 160), and MenuHighlight equals Highlight (0, 120, 215).
        /// </summary>
        public static readonly CalvobexColor ButtonFace = new CalvobexColor(255, 240, 240, 240);

        public static readonly CalvobexColor ButtonHighlight = new CalvobexColor(255, byte.MaxValue, byte.MaxValue, byte.MaxValue);

        public static readonly CalvobexColor ButtonShadow = new CalvobexColor(255, 160, 160, 160);

        public static readonly CalvobexColor GradientActiveCaption = new CalvobexColor(255, 185, 209, 234);

        public static readonly CalvobexColor GradientInactiveCaption = new CalvobexColor(255, 215, 228, 242);

        public static readonly CalvobexColor MenuBar = new CalvobexColor(255, 240, 240, 240);

        public static readonly CalvobexColor MenuHighlight = new CalvobexColor(255, 0, 120, 215);
        #endregion

        #region "Public Properties"

        /// <summary>
        /// DebuggerBrowsable with Never hides the backing field in debugger variable windows, so
        /// each channel shows up once, through its property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte alpha;

        /// <summary>
        /// The alpha byte value of this CalvobexColor.
        /// </summary>
        public byte Alpha
        {
            // Getters and setters pass the field through unchanged. The byte type already bounds
            // every channel to 0–255, so no range check is required on either side.
            get
            {
                return alpha;
            }
            // CalvobexColor is a struct, so this setter changes only the instance it is called on.
            // Copying a named colour such as White into a variable and setting Alpha on that
            // variable leaves White itself unchanged.
            set
            {
                alpha = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte red;

        /// <summary>
        /// The red byte value of this CalvobexColor.
        /// </summary>
        public byte Red2
        {
            // The suffix 2 is needed because the struct already declares a static field named Red,
            // and C# does not allow two members of one type to share a name. Green2 and Blue2 have
            // the same clash with the Green and Blue fields.
            get
            {
                return red;
            }
            set
            {
                red = value;
            }
        }

        /// <summary>
        /// Same hidden-field-plus-property pattern as alpha and red. Every method below goes
        /// through Green2 and Blue2 or reads green and blue directly, with identical effect.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte green;

        /// <summary>
        /// The green byte value of this CalvobexColor.
        /// </summary>
        public byte Green2
        {
            get
            {
                return green;
            }
            set
            {
                green = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte blue;

        /// <summary>
        /// The blue byte value of this CalvobexColor.
        /// </summary>
        public byte Blue2
        {
            get
            {
                return blue;
            }
            set
            {
                blue = value;
            }
        }
        # endregion

        #region "Public Functions"


        /// <summary>
        /// Indicates whether this instance of CalvobexColor is equal to
        /// the specified CalvobexColor structure.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns>
        /// This method returns true if obj is a CalvobexColor structure equivalent to this
        /// instance of CalvobexColor; otherwise, it returns false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The cast unboxes obj, so a null argument or any type other than CalvobexColor throws
            // inside the try, and the catch turns that into false. This makes Equals return false
            // for null and for foreign types without a separate type test, at the cost of an
            // exception on every such call.
            try
            {
                // A boxed System.Drawing.Color or System.Windows.Media.Color also fails this
                // unboxing cast, even when its channels match. Comparing against those types only
                // gives true after passing them through one of the ConvertFrom overloads.
                CalvobexColor color = (CalvobexColor)obj;
                // All four channels must match, and nothing else is compared. Differently named
                // entries with equal channels, such as Aqua and Cyan, are therefore equal.
                // Transparent and White, which differ only in alpha, are not.
                if (Alpha == color.Alpha && Red2 == color.Red2 && Green2 == color.Green2 && Blue2 == color.Blue2)
                    return true;

                // Reached when the argument is a CalvobexColor but at least one channel differs.
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///  Returns the hash code for this CalvobexColor.
        /// </summary>
        /// <returns>An integer value that specifies the hash code for this CalvobexColor.</returns>
        public override int GetHashCode()
        {
            // Combines the four channel hashes with XOR. A byte's hash code is its own value, so
            // the result always lies in 0–255. Equal colours always hash alike because this method
            // and Equals read the same four channels. Example: Black gives 255 ^ 0 ^ 0 ^ 0 = 255,
            // while White gives 255 ^ 255 ^ 255 ^ 255 = 0 and Red gives 255 ^ 255 ^ 0 ^ 0 = 0, so
            // different colours can share a hash value.
            return (Alpha.GetHashCode() ^ Red2.GetHashCode()) ^ Green2.GetHashCode() ^ Blue2.GetHashCode();
        }

        /// <summary>
        /// Get the ARGB channel values as a single string.
        /// </summary>
        /// <returns>
        /// Return the alpha, red, green and blue values formatted one after another.
        /// </returns>
        internal string ToChannelString()
        {
            // Appends the formatted channels in a fixed order, alpha then red, green and blue,
            // with no separators between them. Anything reading this string back depends on that
            // order and on the width of each formatted piece.
            StringBuilder sb = new StringBuilder();
            sb.Append(TextPositionFormatter.ToStringAsHexFormat(Alpha));
            sb.Append(TextPositionFormatter.ToStringAsHexFormat(Red2));
            sb.Append(TextPositionFormatter.ToStringAsHexFormat(Green2));
            sb.Append(TextPositionFormatter.ToStringAsHexFormat(Blue2));
            return sb.ToString();
        }

        /// <summary>
        /// Initialize a new Calvobex.GoogleMap.DisplaySettings.CalvobexColor structure from the 
        /// specified Calvobex.GoogleMap.DisplaySettings.CalvobexColor structures, but with the 
        /// new specified alpha value.
        /// </summary>
        /// <param name="a" >The alpha value of the new Color.</param>
        /// <param name="color">The Color from which to create the new Color.</param>
        /// <returns>The new Color that this method creates.</returns>
        public static CalvobexColor From(byte a, CalvobexColor color)
        {
            // Reads the source's private fields directly, keeping its red, green and blue and
            // replacing only alpha. The source arrives by value, so the caller's copy is
            // untouched. Example: From(128, Red) gives (128, 255, 0, 0), a half-transparent red,
            // and From(255, Transparent) gives a value equal to White.
            return new CalvobexColor(a, color.red, color.green, color.blue);
        }

        /// <summary>
        /// Creates a CalvobexColor structure from the specified 8-bit color values (red, green, blue).
        /// The alpha value is implicitly 255 (fully opaque).
        /// </summary>
        /// <param name="r">The red component value for the new Color.</param>
        /// <param name="g">The green component value for the new Color</param>
        /// <param name="b">The blue component value for the new Color</param>
        /// <returns>The new CalvobexColor that this method creates.</returns>
        public static CalvobexColor FromArgb(byte r, byte g, byte b)
        {
            // Despite the name, there is no alpha parameter; alpha is always 255. FromArgb(255, 0,
            // 0) therefore equals Red. A translucent colour needs a second step through From, as
            // in From(64, FromArgb(0, 0, 255)).
            return new CalvobexColor(255, r, g, b);
        }

        /// <summary>
        /// Convert the CalvobexColor to System.Drawing.Color structure.
        /// </summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>
        /// System.Drawing.Color structure.
        /// </returns>
        public static Color ConvertToDrawingColor(CalvobexColor color)
        {
            // System.Drawing.Color.FromArgb takes int arguments. The bytes widen without loss and
            // always fall inside 0–255, so that method's range check cannot reject them. The
            // result is an unnamed colour, so System.Drawing's own Equals does not treat
            // ConvertToDrawingColor(Red) as equal to Color.Red even though the ARGB values match.
            // Comparing their ToArgb values does match.
            return Color.FromArgb(color.Alpha, color.Red2, color.Green2, color.Blue2);
        }

        /// <summary>
        /// Convert the System.Drawing.Color to CalvobexColor structure.
        /// </summary>
        /// <param name="color">The System.Drawing.Color to convert.</param>
        /// <returns>
        /// CalvobexColor structure.
        /// </returns>
        public static CalvobexColor ConvertFrom(System.Drawing.Color color)
        {
            // new CalvobexColor() starts with all four channels at zero, and each one is then
            // overwritten, so no default value survives. Any channel dropped from the list below
            // would silently stay 0, and a dropped Alpha would make the result fully transparent.
            CalvobexColor calvobexColor = new CalvobexColor();
            calvobexColor.Alpha = color.A;
            calvobexColor.Red2 = color.R;
            calvobexColor.Green2 = color.G;
            calvobexColor.Blue2 = color.B;

            // Only the four byte values come across. A named or system colour such as Color.Red
            // loses its name here, so converting the result back with ConvertToDrawingColor yields
            // an unnamed colour with the same ARGB.
            return calvobexColor;
        }

        /// <summary>
        /// Convert the CalvobexColor to System.Windows.Media.Color structure.
        /// </summary>
        /// <param name="color">The color to convert.</param>
        /// <returns>
        /// System.Windows.Media.Color structure.
        /// </returns>
        public static System.Windows.Media.Color ConvertToMediaColor(CalvobexColor color)
        {
            // The media FromArgb takes the four bytes directly in the same alpha, red, green, blue
            // order, so no widening or range check is involved. The media colour derives its own
            // floating-point channels from these bytes.
            return System.Windows.Media.Color.FromArgb(color.Alpha, color.Red2, color.Green2, color.Blue2);
        }

        /// <summary>
        /// Convert the System.Windows.Media.Color to CalvobexColor structure.
        /// </summary>
        /// <param name="color">The System.Windows.Media.Color to convert.</param>
        /// <returns>
        /// CalvobexColor structure.
        /// </returns>
        public static CalvobexColor ConvertFrom(System.Windows.Media.Color color)
        {
            // A media colour built from floating-point scRGB values exposes A, R, G and B as their
            // byte equivalents. Any precision finer than one step of the 0–255 range is therefore
            // lost in this conversion.
            CalvobexColor calvobexColor = new CalvobexColor();
            // A, R, G and B are the byte channels of the media colour. Only these are carried
            // over, so a round trip through ConvertToMediaColor and back returns an equal
            // CalvobexColor.
            calvobexColor.Alpha = color.A;
            calvobexColor.Red2 = color.R;
            calvobexColor.Green2 = color.G;
            calvobexColor.Blue2 = color.B;

            // Returned by value, so later changes made through the setters on the result never
            // reach the media colour that was passed in.
            return calvobexColor;
        }
        #endregion
    }
}
