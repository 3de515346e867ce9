/*
 * Holds a plus code as a global code and an optional compound code, which defaults to null when
 * only the global code is given. Both properties pass reads and writes to rusmy.qsmdf with a fixed
 * id, this instance and a null method. The internal constructor splits its input by a
 * depth-derived separator and reads the two codes from the slots at rusmr.qsmdf(0) and
 * rusmr.qsmdf(2). Either code stays null when its slot equals rusit.penxj.
 */
namespace Calvobex.GoogleMap.Places
{
    public class PlacePlusCode
    {
        private string globalCodeValue;
        public string GlobalCode
        {
            get
            {
                return (string)rusmy.qsmdf(2071684, (System.Reflection.MethodBase)null, (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2071779, (System.Reflection.MethodBase)null, (object)this, args);
            }
        
        }
        
        private string compoundCodeValue;
        public string CompoundCode
        {
            get
            {
                return (string)rusmy.qsmdf(2071758, (System.Reflection.MethodBase)null, (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2071765, (System.Reflection.MethodBase)null, (object)this, args);
            }
        
        }
        
        public PlacePlusCode (string globalCode, string compoundCode = null)
        {
            GlobalCode = globalCode;
            CompoundCode = compoundCode;
        }
        
        internal PlacePlusCode (string json, uint depth)
        {
            string separator = rusit.neciw(depth);
            string[] values = rusit.necix(json, separator);
            // Text that is not absent is converted by rusit.necjx before it is stored.
            GlobalCode = values[(int)rusmr.qsmdf(0)] == rusit.penxj ? null : rusit.necjx(values[(int)rusmr.qsmdf(0)]);
            CompoundCode = values[(int)rusmr.qsmdf(2)] == rusit.penxj ? null : rusit.necjx(values[(int)rusmr.qsmdf(2)]);
        }
    }
    }
