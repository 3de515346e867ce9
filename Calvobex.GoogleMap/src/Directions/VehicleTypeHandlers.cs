/*
 * Turns a vehicle type string into its enum by dictionary lookup.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.Exceptions;

namespace Calvobex.GoogleMap.Directions
{
    internal static class VehicleTypeHandlers
    {
        private static readonly Dictionary<string, EVehicleType> m_strsVehicleMap;

        /// <summary>
        /// An unknown string throws KeyNotFoundException.
        /// </summary>
        internal static EVehicleType ToVehicleType(string value)
        {
            return m_strsVehicleMap[value];
        }
    }
}
