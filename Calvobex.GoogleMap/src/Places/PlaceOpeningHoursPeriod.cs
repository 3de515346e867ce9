/*
 * Pairs an opening time with a closing time, given either directly or parsed from a delimited
 * string. Both properties pass every read and write to rusmy.qsmdf with a fixed numeric id and
 * this instance, so callers never reach the backing fields directly. The internal constructor
 * splits its input once and builds each nested time at a greater depth.
 */
namespace Calvobex.GoogleMap.Places
{
    public class PlaceOpeningHoursPeriod
    {
        // The open time.
        private PlaceOpeningHoursTime openTime;
        public PlaceOpeningHoursTime Open
        {
            get
            {
                // The call returns object, which is cast here, so it must hand back a
                // PlaceOpeningHoursTime or null.
                return (PlaceOpeningHoursTime)rusmy.qsmdf(2070549, (System.Reflection.MethodBase)null, (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2072421, (System.Reflection.MethodBase)null, (object)this, args);
            }
        
        }
        
        // The close time.
        private PlaceOpeningHoursTime closeTime;
        public PlaceOpeningHoursTime Close
        {
            get
            {
                return (PlaceOpeningHoursTime)rusmy.qsmdf(2072389, (System.Reflection.MethodBase)null, (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2070689, (System.Reflection.MethodBase)null, (object)this, args);
            }
        
        }
        
        // Create an instance of PlaceOpeningHoursPeriod
        public PlaceOpeningHoursPeriod (PlaceOpeningHoursTime open, PlaceOpeningHoursTime close)
        {
            Open = open;
            Close = close;
        }
        
        internal PlaceOpeningHoursPeriod (string json, uint depth)
        {
            // The separator is derived from depth. Each nested time is parsed with depth plus
            // rusmr.qsmdf(2), so its own split uses a separator derived from that larger value.
            string separator = rusit.neciw(depth);
            string[] values = rusit.necix(json, separator);
            // A slot equal to rusit.penxj leaves Open null instead of building a time.
            Open = values[(int)rusmr.qsmdf(0)] == rusit.penxj ? null : new PlaceOpeningHoursTime(values[(int)rusmr.qsmdf(0)], depth + (uint)rusmr.qsmdf(2));
            Close = values[(int)rusmr.qsmdf(2)] == rusit.penxj ? null : new PlaceOpeningHoursTime(values[(int)rusmr.qsmdf(2)], depth + (uint)rusmr.qsmdf(2));
        }
    }
    }
