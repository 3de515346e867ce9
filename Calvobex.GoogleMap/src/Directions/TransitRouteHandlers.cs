/*
 * Maps transit route preferences to and from their JavaScript strings.
 */
using Calvobex.GoogleMap.Exceptions;

namespace Calvobex.GoogleMap.Directions
{
    internal static class TransitRouteHandlers
    {
        private static readonly string[] m_strsTransitRoutePref;

        internal static string ToJsValue(ETransitRoutePreference value)
        {
            return m_strsTransitRoutePref[(int) value];
        }

        /// <summary>
        /// The number returned by PacketToJsValue.ToEnum is cast straight to the enum, so it must
        /// match a declared preference.
        /// </summary>
        internal static ETransitRoutePreference ToTransitRoutePreference(string value)
        {
            return (ETransitRoutePreference) PacketToJsValue.ToEnum(value);
        }
    }
}
