/*
 * Holds a transit stop's location and name, built either directly or by unpacking a two-slot
 * packet whose slots are location, then name.
 */
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Directions
{
    public class TransitStop
    {
        private LatLng m_location;
        private string m_name;

        public LatLng Location { get => m_location; set => m_location = value; }
        public string Name { get => m_name; set => m_name = value; }

        public TransitStop(LatLng location, string name)
        {
            Location = location;
            Name = name;
        }

        /// <summary>
        /// Either slot equal to Packer.null_val leaves its field null.
        /// </summary>
        internal TransitStop(string json, uint resNo)
        {
	        string locale = Packer.GetLocale(resNo);
	        string[]  data = Packer.Unpack(json, locale);

	        // check if it has field location
	        if (data[0] != Packer.null_val)
	        {
		        // The location slot goes to LatLng as raw packet text, whereas the name slot is
		        // first decoded with PacketToString.
		        Location = new LatLng(data[0]);
	        }
	        else
	        {
		        Location = null;
	        }

	        // check if it has field name
	        if (data[1] != Packer.null_val)
	        {
		        Name = Packer.PacketToString(data[1]);
	        }
	        else
	        {
		        Name = null;
	        }

        }
    }
}
