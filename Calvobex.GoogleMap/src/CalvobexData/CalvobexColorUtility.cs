using System.Drawing;

namespace Calvobex.GoogleMap.CalvobexData
{
    /// <summary>
    /// CalvobexData color utility
    /// </summary>
    public static class CalvobexColorUtility
    {
        /// <summary>
        /// <para xml:lang="en">Convert CalvobexData color to System.Drawing.Color</para>
        /// <para xml:lang="th">Convert CalvobexData color เป็น System.Drawing.Color</para>
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Color ConvertTo(CalvobexColor color)
        {
            // Forwards to CalvobexColor, so this and the direct call always give the same result.
            return CalvobexColor.ConvertTo(color);
        }

        /// <summary>
        /// <para xml:lang="en">Convert System.Drawing.Color to CalvobexData color</para>
        /// <para xml:lang="th">Convert System.Drawing.Color เป็น CalvobexData color </para>
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static CalvobexColor ConvertFrom(Color color)
        {
            // Mirror of ConvertTo, also forwarded to CalvobexColor; whether a round trip keeps
            // every channel depends on that type.
            return CalvobexColor.ConvertFrom(color);
        }
    }
}
