// Call-site caches of the dynamic member reads in WebpageCallback (as the C# compiler makes them for
// "dynamic"): one static field per call site, created on first use by the callers.
using System;
using System.Runtime.CompilerServices;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// Holds one cached site per member read, kept under its field name; each field starts null and
    /// stays null until a caller creates its site, and because the fields are static, a site made
    /// once serves every later read from any instance of the caller.
    /// </summary>
    internal static class SiteGroupTen
    {
        /// <summary>
        /// A site of type Func&lt;CallSite, object, double&gt; takes the late-bound value as object
        /// and hands it back converted to double; the int and string sites below work the same way
        /// for their own types.
        /// </summary>
        internal static CallSite<Func<CallSite, object, double>> DoubleSite10;
        internal static CallSite<Func<CallSite, object, double>> DoubleSite12;
        internal static CallSite<Func<CallSite, object, double>> DoubleSite6;
        internal static CallSite<Func<CallSite, object, double>> DoubleSite8;
        internal static CallSite<Func<CallSite, object, int>> IntSite4;
        /// <summary>
        /// Object-result sites hand the value back with no conversion; the numbers in the names run
        /// from 1 to 14, with odd numbers on object sites and even numbers on the typed ones.
        /// </summary>
        internal static CallSite<Func<CallSite, object, object>> ObjectSite1;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite11;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite13;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite3;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite5;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite7;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite9;
        internal static CallSite<Func<CallSite, object, string>> StringSite14;
        internal static CallSite<Func<CallSite, object, string>> StringSite2;
    }

    /// <summary>
    /// Has the same fourteen fields with the same types as SiteGroupTen, so a site here is separate
    /// from the same-named site there and each one is created on its own.
    /// </summary>
    internal static class SiteGroupEleven
    {
        internal static CallSite<Func<CallSite, object, double>> DoubleSite10;
        internal static CallSite<Func<CallSite, object, double>> DoubleSite12;
        internal static CallSite<Func<CallSite, object, double>> DoubleSite6;
        internal static CallSite<Func<CallSite, object, double>> DoubleSite8;
        internal static CallSite<Func<CallSite, object, int>> IntSite4;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite1;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite11;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite13;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite3;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite5;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite7;
        internal static CallSite<Func<CallSite, object, object>> ObjectSite9;
        internal static CallSite<Func<CallSite, object, string>> StringSite14;
        internal static CallSite<Func<CallSite, object, string>> StringSite2;
    }

    public partial class WebpageCallback
    {
        /// <summary>
        /// Twelve sites, numbered 1 to 12, with the same kind at each number as in the two groups
        /// above; there is no site 13 or 14 here.
        /// </summary>
        private static class PublishBindingCache
        {
            internal static CallSite<Func<CallSite, object, double>> DoubleSite10;
            internal static CallSite<Func<CallSite, object, double>> DoubleSite12;
            internal static CallSite<Func<CallSite, object, double>> DoubleSite6;
            internal static CallSite<Func<CallSite, object, double>> DoubleSite8;
            internal static CallSite<Func<CallSite, object, int>> IntSite4;
            /// <summary>
            /// A dynamic result is object at run time, so these fields have the same runtime type
            /// as the object sites in the groups above; dynamic only makes the caller treat the
            /// returned value as late-bound.
            /// </summary>
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite1;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite11;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite3;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite5;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite7;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite9;
            internal static CallSite<Func<CallSite, object, string>> StringSite2;
        }

        /// <summary>
        /// Has the twelve sites of PublishBindingCache plus ObjectSite13 and IntSite14; site 14
        /// converts to int here, where the two groups above convert it to string.
        /// </summary>
        private static class PublishWithZoomBindingCache
        {
            internal static CallSite<Func<CallSite, object, double>> DoubleSite10;
            internal static CallSite<Func<CallSite, object, double>> DoubleSite12;
            internal static CallSite<Func<CallSite, object, double>> DoubleSite6;
            internal static CallSite<Func<CallSite, object, double>> DoubleSite8;
            internal static CallSite<Func<CallSite, object, int>> IntSite14;
            internal static CallSite<Func<CallSite, object, int>> IntSite4;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite1;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite11;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite13;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite3;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite5;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite7;
            internal static CallSite<Func<CallSite, object, dynamic>> ObjectSite9;
            internal static CallSite<Func<CallSite, object, string>> StringSite2;
        }
    }
}
