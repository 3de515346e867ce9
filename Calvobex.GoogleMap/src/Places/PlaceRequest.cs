/*
 * Base for place requests that are sent as web messages. Each subclass supplies Validate, while
 * this class keeps the result language and offers shared static checks for a radius and a location
 * bias. The language is fixed at construction from an optional culture, and its private setter
 * keeps outside code from changing it. JSON output, the static checks, hamwk and the static
 * constructor all pass their work to rusmy.qsmdf, with a null instance for the static members.
 */
using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.JavaScript;

namespace Calvobex.GoogleMap.Places
{
    public abstract class PlaceRequest : WebMessage
    {
        public abstract void Validate ();
        
        public static readonly double MaxRadiusInMeters;
        
        // The language code, indicating in which language the results should be returned, if possible.
        private string languageValue;
        public string Language
        {
            get
            {
                return (string)rusmy.qsmdf(2071600, (System.Reflection.MethodBase)null, (object)this, (object[])null);
            }
            
            private set
            {
                object[] args = new object[] { (object)value };
                rusmy.qsmdf(2071581, (System.Reflection.MethodBase)null, (object)this, args);
            }
        
        }
        
        public static void ValidateRadius (double radius)
        {
            object[] args = new object[] { (object)radius };
            rusmy.qsmdf(2071678, (System.Reflection.MethodBase)null, (object)null, args);
        }
        
        public static void ValidateLocationBias (object locationBias)
        {
            object[] args = new object[] { (object)locationBias };
            rusmy.qsmdf(2071947, (System.Reflection.MethodBase)null, (object)null, args);
        }
        
        protected PlaceRequest (ECultureType? preferredCultureInResults)
        {
            // A culture is turned into a language code by rusji.aa. With no culture, Language
            // stays null.
            if (preferredCultureInResults.HasValue)
                Language = rusji.aa(preferredCultureInResults.Value);
            else
                Language = null;
        }
        
        internal static string hamwk(object value)
        {
            object[] args = new object[] { (object)value };
            return (string)rusmy.qsmdf(2078971, (System.Reflection.MethodBase)null, (object)null, args);
        }
        
        /// <summary>
        /// The depth is boxed and passed on, with this request as the instance.
        /// </summary>
        internal override string ToJson(uint depth)
        {
            object[] args = new object[] { (object)depth };
            return (string)rusmy.qsmdf(2071883, (System.Reflection.MethodBase)null, (object)this, args);
        }
        
        static PlaceRequest()
        {
            rusmy.qsmdf(2033437, (System.Reflection.MethodBase)null, (object)null, (object[])null);
        }
    }
    }
