/*
 * Holds a transit vehicle's icon, local icon, name and type, built either directly or from a
 * packed string. The packed form has four positional slots: icon, local_icon, name, type. A slot
 * equal to Packer.null_val leaves its field null.
 */
using Calvobex.GoogleMap.Exceptions;

namespace Calvobex.GoogleMap.Directions
{
    public class TransitVehicle
    {
        private string m_icon;
        private string m_local_icon;
        private string m_name;
        private EVehicleType? m_type;

        public string Icon { get => m_icon; set => m_icon = value; }
        public string LocalIcon { get => m_local_icon; set => m_local_icon = value; }
        public string Name { get => m_name; set => m_name = value; }
        public EVehicleType? Type { get => m_type; set => m_type = value; }

        public TransitVehicle(string icon, string localIcon, string name, EVehicleType? type)
        {
            Icon = icon;
            LocalIcon = localIcon;
            Name = name;
            Type = type;
        }

        /// <summary>
        /// TransitLine calls this with its own resNo + 1, so the locale fetched here is the one for
        /// that deeper level.
        /// </summary>
        internal TransitVehicle(string json, uint resNo)
        {
	        string locale = Packer.GetLocale(resNo);
	        string[] data = Packer.Unpack(json, locale);

	        // check if it has field icon
	        if (data[0] != Packer.null_val)
	        {
		        Icon = Packer.PacketToString(data[0]);
	        }
	        else
	        {
		        Icon = null;
	        }

	        // check if it has field local_icon
	        if (data[1] != Packer.null_val)
	        {
		        LocalIcon = Packer.PacketToString(data[1]);
	        }
	        else
	        {
		        LocalIcon = null;
	        }

	        // check if it has field name
	        if (data[2] != Packer.null_val)
	        {
		        Name = Packer.PacketToString(data[2]);
	        }
	        else
	        {
		        Name = null;
	        }

	        // check if it has field type
	        if (data[3] != Packer.null_val)
	        {
		        // The type string is looked up in the VehicleTypeHandlers dictionary, so a string
		        // missing from it throws instead of giving null.
		        Type = VehicleTypeHandlers.ToVehicleType(Packer.PacketToString(data[3]));
	        }
	        else
	        {
		        Type = null;
	        }

        }
    }
}
