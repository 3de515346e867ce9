/*
 * Holds one transit line's agencies, colours, icon, names, URL and vehicle, built either directly
 * from values or from a packed string received under a request number. The packed constructor
 * reads eight positional slots in a fixed order and turns each into a value or null. The agencies
 * and vehicle slots go to nested readers one request level deeper. Clear resets the line for
 * reuse.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.Exceptions;

namespace Calvobex.GoogleMap.Directions
{
    public class TransitLine
    {
        private List<TransitAgency> m_agencies;
        private string m_color;
        private string m_icon;
        private string m_name;
        private string m_short_name;
        private string m_text_color;
        private string m_url;
        private TransitVehicle m_vehicle;

        public List<TransitAgency> Agencies { get => m_agencies; set => m_agencies = value; }
        public string Color { get => m_color; set => m_color = value; }
        public string Icon { get => m_icon; set => m_icon = value; }
        public string Name { get => m_name; set => m_name = value; }
        public string ShortName { get => m_short_name; set => m_short_name = value; }
        public string TextColor { get => m_text_color; set => m_text_color = value; }
        public string Url { get => m_url; set => m_url = value; }
        public TransitVehicle Vehicle { get => m_vehicle; set => m_vehicle = value; }

        /// <summary>
        /// Stores each argument as given; nulls are kept, so any field may be absent.
        /// </summary>
        public TransitLine(List<TransitAgency> agencies, string color, string icon, string name, string shortName, string textColor, string url, TransitVehicle vehicle)
        {
            Agencies = agencies;
            Color = color;
            Icon = icon;
            Name = name;
            ShortName = shortName;
            TextColor = textColor;
            Url = url;
            Vehicle = vehicle;
        }

        /// <summary>
        /// The slot order is fixed: agencies, color, icon, name, short_name, text_color, url,
        /// vehicle. A slot equal to Packer.null_val leaves that field null. The locale for resNo is
        /// looked up first and passed to Unpack.
        /// </summary>
        internal TransitLine(string json, uint resNo)
        {
	        var locale = Packer.GetLocale(resNo);
	        var data = Packer.Unpack(json, locale);
	        string value;

	        // check if it has field agencies
	        value = data[0];
	        // A fresh list is created before ReadObjectList fills it, and the agencies are read
	        // under resNo + 1 rather than resNo.
	        if (value != Packer.null_val)
	        {
		        Agencies = new List<TransitAgency>();
		        Packer.ReadObjectList(Agencies, data[0], resNo + 1);
	        }
	        else
	        {
		        Agencies = null;
	        }

	        // check if it has field color
	        value = data[1];
	        if (value != Packer.null_val)
	        {
		        Color = Packer.PacketToString(data[1]);
	        }
	        else
	        {
		        Color = null;
	        }

	        // check if it has field icon
	        value = data[2];
	        if (value != Packer.null_val)
	        {
		        Icon = Packer.PacketToString(data[2]);
	        }
	        else
	        {
		        Icon = null;
	        }

	        // check if it has field name
	        value = data[3];
	        if (value != Packer.null_val)
	        {
		        Name = Packer.PacketToString(data[3]);
	        }
	        else
	        {
		        Name = null;
	        }

	        // check if it has field short_name
	        value = data[4];
	        if (value != Packer.null_val)
	        {
		        ShortName = Packer.PacketToString(data[4]);
	        }
	        else
	        {
		        ShortName = null;
	        }

	        // check if it has field text_color
	        value = data[5];
	        if (value != Packer.null_val)
	        {
		        TextColor = Packer.PacketToString(data[5]);
	        }
	        else
	        {
		        TextColor = null;
	        }

	        // check if it has field url
	        value = data[6];
	        if (value != Packer.null_val)
	        {
		        Url = Packer.PacketToString(data[6]);
	        }
	        else
	        {
		        Url = null;
	        }

	        // check if it has field vehicle
	        value = data[7];
	        // The vehicle slot is decoded to a string and then unpacked again by the
	        // TransitVehicle constructor under resNo + 1, so a vehicle is a packet nested inside
	        // this one.
	        if (value != Packer.null_val)
	        {
		        Vehicle = new TransitVehicle(Packer.PacketToString(data[7]), resNo + 1);
	        }
	        else
	        {
		        Vehicle = null;
	        }
        }
        /// <summary>
        /// Empties the existing agencies list in place rather than dropping it, so any caller
        /// holding that list sees it emptied; a null list is skipped by the ?. operator.
        /// </summary>
        public void Clear()
        {
	        Agencies?.Clear();
	        Color = null;
	        Icon = null;
	        Name = null;
	        ShortName = null;
	        TextColor = null;
	        Url = null;
        }
    }
}
