/*
 * Holds one easting/northing pair, which setDetZone packs as two 32-bit big-endian values.
 */
namespace RFID_dll
{
    public class utm
    {
        public int easting;
        public int northing;

        public utm(int easting, int northing)
        {
            this.easting = easting;
            this.northing = northing;
        }
    }
}
