namespace RFID_dll
{
    public class UtmCoordinate
    {
        public int easting;
        public int northing;

        public UtmCoordinate(int easting, int northing)
        {
            this.easting = easting;
            this.northing = northing;
        }
    }
}
