/*
 * Maps travel modes to their JavaScript strings by array index, and maps strings back to modes by
 * dictionary lookup.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.Exceptions;

namespace Calvobex.GoogleMap.Directions
{
    internal static class TravelModeHandlers
    {
        private static readonly string[] m_strsTravelMode;
        private static readonly Dictionary<string, ETravelMode> m_strsTravelModeMap;

        internal static string ToJsValue(ETravelMode value)
        {
            return m_strsTravelMode[(int) value];
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for a string it does not hold.
        /// </summary>
        internal static ETravelMode ToTravelMode(string value)
        {
            return m_strsTravelModeMap[value];
        }
    }
}
