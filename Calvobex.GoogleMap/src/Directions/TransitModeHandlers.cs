/*
 * Maps transit modes to and from their JavaScript strings.
 */
using Calvobex.GoogleMap.Exceptions;

namespace Calvobex.GoogleMap.Directions
{
    internal static class TransitModeHandlers
    {
        private static readonly string[] m_strsTransitMode;

        /// <summary>
        /// The enum's integer value indexes the table, so table entries must follow the enum's
        /// order.
        /// </summary>
        internal static string ToJsValue(ETransitMode value)
        {
            return m_strsTransitMode[(int) value];
        }

        internal static ETransitMode ToTransitMode(string value)
        {
            return (ETransitMode) PacketToJsValue.ToEnum(value);
        }
    }
}
