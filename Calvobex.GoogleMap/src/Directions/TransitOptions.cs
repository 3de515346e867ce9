/*
 * Holds the transit preferences for a directions request and serialises them into a packet for the
 * JavaScript side. ToJson writes exactly four pipe-prefixed slots between PACKET_START and
 * PACKET_END: arrival time, departure time, modes, routing preference. The reader matches the
 * slots by position.
 */
using System;
using System.Collections.Generic;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.JavaScript;


namespace Calvobex.GoogleMap.Directions
{
    public class TransitOptions : WebMessage
    {
        private DateTime? m_arrival_time;
        private DateTime? m_departure_time;
        private List<ETransitMode> m_modes;
        private ETransitRoutePreference? m_routing_preference;

        public DateTime? ArrivalTime { get => m_arrival_time; set => m_arrival_time = value; }
        public DateTime? DepartureTime { get => m_departure_time; set => m_departure_time = value; }
        public List<ETransitMode> Modes { get => m_modes; set => m_modes = value; }
        public ETransitRoutePreference? RoutingPreference { get => m_routing_preference; set => m_routing_preference = value; }


        /// <summary>
        /// All four settings are optional; a null leaves the matching slot empty in ToJson.
        /// </summary>
        public TransitOptions(DateTime? arrivalTime, DateTime? departureTime, List<ETransitMode> modes, ETransitRoutePreference? routingPreference)
        {
            ArrivalTime = arrivalTime;
            DepartureTime = departureTime;
            Modes = modes;
            RoutingPreference = routingPreference;
        }

        /// <summary>
        /// Every slot is written even when unset, using Packer.null_val, so positions never shift.
        /// For example, with only DepartureTime set, the result is PACKET_START, |null_val, |date
        /// packet, |null_val, |null_val, PACKET_END.
        /// </summary>
        internal override string ToJson(uint resNo)
        {
            var packet = Packer.PACKET_START;

            if (ArrivalTime != null)
            {
                packet += "|" + WebMessage.MakePacket((DateTime) ArrivalTime, resNo);
            }
            else
            {
                packet += "|" + Packer.null_val;
            }

            if (DepartureTime != null)
            {
                packet += "|" + WebMessage.MakePacket((DateTime) DepartureTime, resNo);
            }
            else
            {
                packet += "|" + Packer.null_val;
            }

            // An empty list is sent as null_val, the same as a missing list.
            if (Modes != null && Modes.Count > 0)
            {
                packet += "|" + Controls.GetEnumArray<ETransitMode>(Modes);
            }
            else
            {
                packet += "|" + Packer.null_val;
            }

            if (RoutingPreference != null)
            {
                // The preference is sent as its JavaScript string rather than its number.
                packet += "|" + ((ETransitRoutePreference) RoutingPreference).ToJsString();
            }
            else
            {
                packet += "|" + Packer.null_val;
            }

            packet += Packer.PACKET_END;

            return packet;
        }
    }
}
