/*
 * Plain record that the Get*Detonators methods fill from one 5-byte tag entry.
 */
namespace RFID_dll
{
    public class Detonator
    {        
        public int delay;
        public string detId;
        public bool programmed;
        public bool skiped;

        public Detonator()
        {

        }
    }
}
