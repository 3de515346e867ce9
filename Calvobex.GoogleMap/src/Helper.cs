/*
 * Turns a byte array into a string by UTF-8 decoding, leaving any HTML markup in place.
 */
using System.Text;

namespace Calvobex.GoogleMap
{
    static class Helper
    {
        #region --- Public Static Method ---
        /// <summary>
        /// Encoding.UTF8 replaces invalid byte sequences with U+FFFD rather than throwing.
        /// </summary>
        internal static string ConvertHTMLToText(byte[] htmlBytes)
        {
            string html = Encoding.UTF8.GetString(htmlBytes);
            return html;
        }
        #endregion

    }
}
