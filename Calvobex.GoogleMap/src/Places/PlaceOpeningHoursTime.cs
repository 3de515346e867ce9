/*
 * Holds one point in a schedule as an optional day, hours, minutes, time string and next-date
 * value, any of which may be null. Every property accessor passes its work to rusmy.qsmdf with a
 * fixed id and this instance. The numeric accessors also pass their own accessor method, resolved
 * against the runtime type, while Time passes null. Both constructors assign through these
 * properties, so the same path runs whether the values come from a caller or from the internal
 * parser.
 */
namespace Calvobex.GoogleMap.Places
{
    public class PlaceOpeningHoursTime
    {
        private int? dayValue;
        public int? Day
        {
            get
            {
                // GetCurrentMethod returns this get accessor. GetMethodFromHandle with
                // GetType().TypeHandle resolves it in the context of the object's actual type
                // before it is passed on. The boxed result is then unboxed to int?, so a null
                // result gives no value.
                return (int?)rusmy.qsmdf(2070657, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, (object[])null);
            }
            
            set
            {
                // The value is boxed into a one-element array, and an int? with no value boxes to
                // null.
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2070765, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, args);
            }
        
        }
        
        private int? hoursValue;
        public int? Hours
        {
            get
            {
                return (int?)rusmy.qsmdf(2070733, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2070569, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, args);
            }
        
        }
        
        // The minute
        private int? minutesValue;
        public int? Minutes
        {
            get
            {
                return (int?)rusmy.qsmdf(2070537, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2070641, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, args);
            }
        
        }
        
        private string timeValue;
        public string Time
        {
            get
            {
                return (string)rusmy.qsmdf(2072192, (System.Reflection.MethodBase)null, (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2065321, (System.Reflection.MethodBase)null, (object)this, args);
            }
        
        }
        
        private ulong? nextDateValue;
        public ulong? NextDate
        {
            get
            {
                return (ulong?)rusmy.qsmdf(2071919, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2065290, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, args);
            }
        
        }
        
        public PlaceOpeningHoursTime (int? day, int? hours, int? minutes, string time, ulong? nextDate)
        {
            Day = day;
            Hours = hours;
            Minutes = minutes;
            Time = time;
            NextDate = nextDate;
        }
        
        /// <summary>
        /// Each property is read from a fixed slot of the split array. Day, Hours, Minutes, Time
        /// and NextDate take the indexes returned by rusmr.qsmdf for 0, 2, 5, 6 and 4, so any
        /// change to the serialized layout must change these arguments together.
        /// </summary>
        internal PlaceOpeningHoursTime (string json, uint depth)
        {
            string separator = rusit.neciw(depth);
            string[] values = rusit.necix(json, separator);
            // A slot equal to rusit.penxj becomes an empty int?, and any other text is converted
            // by rusit.necjt.
            Day = values[(int)rusmr.qsmdf(0)] == rusit.penxj ? new int?() : rusit.necjt(values[(int)rusmr.qsmdf(0)]);
            Hours = values[(int)rusmr.qsmdf(2)] == rusit.penxj ? new int?() : rusit.necjt(values[(int)rusmr.qsmdf(2)]);
            Minutes = values[(int)rusmr.qsmdf(5)] == rusit.penxj ? new int?() : rusit.necjt(values[(int)rusmr.qsmdf(5)]);
            // Time text goes through rusit.necjx. NextDate goes through rusit.necjv, which matches
            // its ulong? type.
            Time = values[(int)rusmr.qsmdf(6)] == rusit.penxj ? null : rusit.necjx(values[(int)rusmr.qsmdf(6)]);
            NextDate = values[(int)rusmr.qsmdf(4)] == rusit.penxj ? new ulong?() : rusit.necjv(values[(int)rusmr.qsmdf(4)]);
        }
    }
    }
