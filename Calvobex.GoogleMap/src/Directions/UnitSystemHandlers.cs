/*
 * Maps unit systems to and from their JavaScript strings.
 */
using Calvobex.GoogleMap.Exceptions;

namespace Calvobex.GoogleMap.Directions
{
    internal static class UnitSystemHandlers
    {
        private static readonly string[] m_strsUnitSystem;

        /// <summary>
        /// The enum's integer value indexes the table, so entries must follow the enum's
        /// declaration order.
        /// </summary>
        internal static string ToJsValue(EUnitSystem value)
        {
            return m_strsUnitSystem[(int) value];
        }

        internal static EUnitSystem ToUnitSystem(string value)
        {
            return (EUnitSystem) PacketToJsValue.ToEnum(value);
        }
    }
}
