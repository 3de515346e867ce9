/*
 * Describes a photo by an optional height and width, a list of HTML attribution strings and a URL,
 * filled either from caller values or from a delimited string. All four properties pass reads and
 * writes to rusmy.qsmdf with a fixed id and this instance. Height, HtmlAttributions and Width also
 * pass their own accessor method, while Url passes null. The internal constructor splits its input
 * by a depth-derived separator, reads each field from a fixed slot and treats a slot equal to
 * rusit.penxj as absent.
 */
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Places
{
    public class PlacePhoto
    {
        private int? heightValue;
        public int? Height
        {
            get
            {
                return (int?)rusmy.qsmdf(2065386, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2065398, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, args);
            }
        
        }
        
        private List<string> htmlAttributionsValue;
        public List<string> HtmlAttributions
        {
            get
            {
                return (List<string>)rusmy.qsmdf(2065366, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2065202, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, args);
            }
        
        }
        
        private int? widthValue;
        public int? Width
        {
            get
            {
                return (int?)rusmy.qsmdf(2065170, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2065278, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), (object)this, args);
            }
        
        }
        
        private string urlValue;
        public string Url
        {
            get
            {
                return (string)rusmy.qsmdf(2065246, (System.Reflection.MethodBase)null, (object)this, (object[])null);
            }
            
            set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2071739, (System.Reflection.MethodBase)null, (object)this, args);
            }
        
        }
        
        public PlacePhoto (int? height, List<string> htmlAttributions, int? width, string url)
        {
            Height = height;
            HtmlAttributions = htmlAttributions;
            Width = width;
            Url = url;
        }
        
        internal PlacePhoto (string json, uint depth)
        {
            string separator = rusit.neciw(depth);
            string[] values = rusit.necix(json, separator);
            Height = values[(int)rusmr.qsmdf(0)] == rusit.penxj ? new int?() : rusit.necjt(values[(int)rusmr.qsmdf(0)]);
            // An absent attributions slot leaves the list null, which differs from an empty list.
            // A present slot first assigns a fresh list and only then fills it.
            if (values[(int)rusmr.qsmdf(2)] == rusit.penxj)
                HtmlAttributions = null;
            else
            {
                HtmlAttributions = new List<string>();
                // The list is read back through the getter and filled by rusit.neckd from the slot
                // text. The depth passed on is depth plus rusmr.qsmdf(2), the same step used for
                // other nested values.
                rusit.neckd(HtmlAttributions, values[(int)rusmr.qsmdf(2)], depth + (uint)rusmr.qsmdf(2));
            }
            // Width and Url come from the slots at rusmr.qsmdf(5) and rusmr.qsmdf(6). Url text is
            // converted by rusit.necjx, the call used for the other string fields.
            Width = values[(int)rusmr.qsmdf(5)] == rusit.penxj ? new int?() : rusit.necjt(values[(int)rusmr.qsmdf(5)]);
            Url = values[(int)rusmr.qsmdf(6)] == rusit.penxj ? null : rusit.necjx(values[(int)rusmr.qsmdf(6)]);
        }
    }
    }
