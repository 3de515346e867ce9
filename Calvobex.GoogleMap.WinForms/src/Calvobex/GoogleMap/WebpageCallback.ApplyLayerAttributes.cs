/*
 * Turns a loosely typed payload object into a strongly typed polyline notification on the map's
 * feature layer collection. Each method reads seven members from its argument through C# runtime
 * binder call sites and converts them in a fixed order: a string, an int, four doubles and a final
 * string. It then passes them positionally to a raise method on the collection. The call sites are
 * created lazily and kept in static holder types, SiteGroupTen for the first method and
 * SiteGroupEleven for the second, so repeated calls reuse the binder's cached rules instead of
 * binding again.
 */
namespace Calvobex.GoogleMap
{
    using System;
    using System.Runtime.CompilerServices;
    using Calvobex.GoogleMap.FeatureLayers.Collections;
    using Microsoft.CSharp.RuntimeBinder;

    public partial class WebpageCallback
    {
        /// <summary>
        /// Only reads from a and ends by calling RaisePolylineDragStarted with the seven converted
        /// values. Any member that is missing or cannot be converted throws from the binder before
        /// the event is raised.
        /// </summary>
        private void ApplyLayerAttributes(object a)
        {
            // The collection is taken from this.map before any member of a is read, so a null map
            // fails here before any binding work. The captured reference is the one used for the
            // final call.
            FeatureLayerCollection b = this.map.FeatureLayerCollection;

            // Each site is built only while its static field is still null. After the first call
            // the binder setup is skipped and the cached site is reused.
            if (SiteGroupTen.StringSite2 == null)
            {
                // This conversion site turns whatever the member lookup returns into a string. If
                // the runtime value has no suitable conversion, invoking it throws
                // RuntimeBinderException.
                SiteGroupTen.StringSite2 = CallSite<Func<CallSite, object, string>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(string), typeof(WebpageCallback)));
            }
            // The Target delegate and the site are copied into locals and then called as
            // Target(site, value). The CallSite pattern needs the site itself as the first
            // argument so the site can extend its rule cache on a miss.
            Func<CallSite, object, string> toId = SiteGroupTen.StringSite2.Target;
            CallSite<Func<CallSite, object, string>> idSite = SiteGroupTen.StringSite2;
            if (SiteGroupTen.ObjectSite1 == null)
            {
                // The argument info describes the receiver a for the member lookup. Its null name
                // marks it as an unnamed argument.
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                // The lookup site reads one named member from a, with the member name supplied by
                // StringTable. It is bound against the WebpageCallback type as the calling
                // context.
                SiteGroupTen.ObjectSite1 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACkU", 59396), typeof(WebpageCallback), args));
            }
            // The lookup runs first and returns an object, and that object is then passed through
            // the string conversion. The result becomes the first argument of the event.
            string id = toId(idSite, SiteGroupTen.ObjectSite1.Target(SiteGroupTen.ObjectSite1, a));

            // The second value uses its own int conversion site. It follows the same create-once
            // pattern as the string above.
            if (SiteGroupTen.IntSite4 == null)
            {
                SiteGroupTen.IntSite4 = CallSite<Func<CallSite, object, int>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(int), typeof(WebpageCallback)));
            }
            Func<CallSite, object, int> toIndex = SiteGroupTen.IntSite4.Target;
            CallSite<Func<CallSite, object, int>> indexSite = SiteGroupTen.IntSite4;
            if (SiteGroupTen.ObjectSite3 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupTen.ObjectSite3 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgUgQc=", 57989), typeof(WebpageCallback), args));
            }
            // If the member holds a value the binder cannot convert to int, the call throws here,
            // and the doubles below are never read.
            int index = toIndex(indexSite, SiteGroupTen.ObjectSite3.Target(SiteGroupTen.ObjectSite3, a));

            // Each of the four double reads has its own pair of conversion and lookup sites. A
            // change in runtime type at one member therefore only affects that member's cached
            // rules.
            if (SiteGroupTen.DoubleSite6 == null)
            {
                SiteGroupTen.DoubleSite6 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(double), typeof(WebpageCallback)));
            }
            Func<CallSite, object, double> toFirst = SiteGroupTen.DoubleSite6.Target;
            CallSite<Func<CallSite, object, double>> firstSite = SiteGroupTen.DoubleSite6;
            if (SiteGroupTen.ObjectSite5 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupTen.ObjectSite5 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgU9gQ=", 63183), typeof(WebpageCallback), args));
            }
            // The first double is read after id and index. The reads happen strictly in source
            // order, so an exception here leaves the later members untouched.
            double first = toFirst(firstSite, SiteGroupTen.ObjectSite5.Target(SiteGroupTen.ObjectSite5, a));

            if (SiteGroupTen.DoubleSite8 == null)
            {
                SiteGroupTen.DoubleSite8 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(double), typeof(WebpageCallback)));
            }
            Func<CallSite, object, double> toSecond = SiteGroupTen.DoubleSite8.Target;
            CallSite<Func<CallSite, object, double>> secondSite = SiteGroupTen.DoubleSite8;
            if (SiteGroupTen.ObjectSite7 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupTen.ObjectSite7 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgU9gU=", 57808), typeof(WebpageCallback), args));
            }
            // The second double goes into the fourth argument position of the raise call.
            double second = toSecond(secondSite, SiteGroupTen.ObjectSite7.Target(SiteGroupTen.ObjectSite7, a));

            if (SiteGroupTen.DoubleSite10 == null)
            {
                SiteGroupTen.DoubleSite10 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(double), typeof(WebpageCallback)));
            }
            Func<CallSite, object, double> toThird = SiteGroupTen.DoubleSite10.Target;
            CallSite<Func<CallSite, object, double>> thirdSite = SiteGroupTen.DoubleSite10;
            if (SiteGroupTen.ObjectSite9 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupTen.ObjectSite9 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgUDjUGcS8=", 62641), typeof(WebpageCallback), args));
            }
            // The third double is read through its own lookup and conversion pair, like the
            // others.
            double third = toThird(thirdSite, SiteGroupTen.ObjectSite9.Target(SiteGroupTen.ObjectSite9, a));

            if (SiteGroupTen.DoubleSite12 == null)
            {
                SiteGroupTen.DoubleSite12 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(double), typeof(WebpageCallback)));
            }
            Func<CallSite, object, double> toFourth = SiteGroupTen.DoubleSite12.Target;
            CallSite<Func<CallSite, object, double>> fourthSite = SiteGroupTen.DoubleSite12;
            if (SiteGroupTen.ObjectSite11 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupTen.ObjectSite11 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgUDjUGppy4YZCs5thfigatyLQ=", 58356), typeof(WebpageCallback), args));
            }
            // This is the last double. Because all four share the type double, the compiler cannot
            // catch it if two of them are swapped in the call below.
            double fourth = toFourth(fourthSite, SiteGroupTen.ObjectSite11.Target(SiteGroupTen.ObjectSite11, a));

            // The closing string has its own conversion site, separate from the id conversion,
            // even though both target string.
            if (SiteGroupTen.StringSite14 == null)
            {
                SiteGroupTen.StringSite14 = CallSite<Func<CallSite, object, string>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(string), typeof(WebpageCallback)));
            }
            Func<CallSite, object, string> toText = SiteGroupTen.StringSite14.Target;
            CallSite<Func<CallSite, object, string>> textSite = SiteGroupTen.StringSite14;
            if (SiteGroupTen.ObjectSite13 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupTen.ObjectSite13 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgUjZk=", 58302), typeof(WebpageCallback), args));
            }
            // The text member is read inside the argument list, after the collection reference and
            // the six earlier values have already been evaluated. All seven values are passed
            // positionally, so their order must match the parameter order of
            // RaisePolylineDragStarted.
            b.RaisePolylineDragStarted(id, index, first, second, third, fourth, toText(textSite, SiteGroupTen.ObjectSite13.Target(SiteGroupTen.ObjectSite13, a)));
        }

        /// <summary>
        /// Runs the same seven reads in the same order as ApplyLayerAttributes but ends by calling
        /// RaisePolylineDragging. It uses the SiteGroupEleven sites, so its binder caches are built
        /// and grown independently of the first method's.
        /// </summary>
        private void ApplyLayerAttributesBatch(object a)
        {
            // As in the first method, the collection is fetched first, and a null map fails before
            // any member of a is read.
            FeatureLayerCollection b = this.map.FeatureLayerCollection;

            // The id conversion site for this method lives in SiteGroupEleven. The first call of
            // this method pays its own binding cost even if ApplyLayerAttributes has already run.
            if (SiteGroupEleven.StringSite2 == null)
            {
                SiteGroupEleven.StringSite2 = CallSite<Func<CallSite, object, string>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(string), typeof(WebpageCallback)));
            }
            Func<CallSite, object, string> toId = SiteGroupEleven.StringSite2.Target;
            CallSite<Func<CallSite, object, string>> idSite = SiteGroupEleven.StringSite2;
            if (SiteGroupEleven.ObjectSite1 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                // The lookup names come from StringTable calls whose second arguments differ from
                // those in the first method. The two methods' member names therefore come from
                // separate calls.
                SiteGroupEleven.ObjectSite1 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACkU", 63670), typeof(WebpageCallback), args));
            }
            // The member value is fetched and converted to string, giving the id passed first to
            // RaisePolylineDragging.
            string id = toId(idSite, SiteGroupEleven.ObjectSite1.Target(SiteGroupEleven.ObjectSite1, a));

            if (SiteGroupEleven.IntSite4 == null)
            {
                SiteGroupEleven.IntSite4 = CallSite<Func<CallSite, object, int>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(int), typeof(WebpageCallback)));
            }
            Func<CallSite, object, int> toIndex = SiteGroupEleven.IntSite4.Target;
            CallSite<Func<CallSite, object, int>> indexSite = SiteGroupEleven.IntSite4;
            if (SiteGroupEleven.ObjectSite3 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupEleven.ObjectSite3 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgUgQc=", 58131), typeof(WebpageCallback), args));
            }
            // The int conversion follows the same rules as before. A value the binder cannot turn
            // into an int throws here and stops the remaining reads.
            int index = toIndex(indexSite, SiteGroupEleven.ObjectSite3.Target(SiteGroupEleven.ObjectSite3, a));

            if (SiteGroupEleven.DoubleSite6 == null)
            {
                SiteGroupEleven.DoubleSite6 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(double), typeof(WebpageCallback)));
            }
            Func<CallSite, object, double> toFirst = SiteGroupEleven.DoubleSite6.Target;
            CallSite<Func<CallSite, object, double>> firstSite = SiteGroupEleven.DoubleSite6;
            if (SiteGroupEleven.ObjectSite5 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupEleven.ObjectSite5 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgU9gQ=", 59338), typeof(WebpageCallback), args));
            }
            // The four doubles are read in the same order as in the first method, first through
            // fourth, each through its own cached site pair.
            double first = toFirst(firstSite, SiteGroupEleven.ObjectSite5.Target(SiteGroupEleven.ObjectSite5, a));

            if (SiteGroupEleven.DoubleSite8 == null)
            {
                SiteGroupEleven.DoubleSite8 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(double), typeof(WebpageCallback)));
            }
            Func<CallSite, object, double> toSecond = SiteGroupEleven.DoubleSite8.Target;
            CallSite<Func<CallSite, object, double>> secondSite = SiteGroupEleven.DoubleSite8;
            if (SiteGroupEleven.ObjectSite7 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupEleven.ObjectSite7 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgU9gU=", 62172), typeof(WebpageCallback), args));
            }
            double second = toSecond(secondSite, SiteGroupEleven.ObjectSite7.Target(SiteGroupEleven.ObjectSite7, a));

            if (SiteGroupEleven.DoubleSite10 == null)
            {
                SiteGroupEleven.DoubleSite10 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(double), typeof(WebpageCallback)));
            }
            Func<CallSite, object, double> toThird = SiteGroupEleven.DoubleSite10.Target;
            CallSite<Func<CallSite, object, double>> thirdSite = SiteGroupEleven.DoubleSite10;
            if (SiteGroupEleven.ObjectSite9 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupEleven.ObjectSite9 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgUDjUGcS8=", 61984), typeof(WebpageCallback), args));
            }
            // Like every other read, the third double passes the object returned by the lookup
            // straight into the conversion site without an intermediate type check.
            double third = toThird(thirdSite, SiteGroupEleven.ObjectSite9.Target(SiteGroupEleven.ObjectSite9, a));

            if (SiteGroupEleven.DoubleSite12 == null)
            {
                SiteGroupEleven.DoubleSite12 = CallSite<Func<CallSite, object, double>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(double), typeof(WebpageCallback)));
            }
            Func<CallSite, object, double> toFourth = SiteGroupEleven.DoubleSite12.Target;
            CallSite<Func<CallSite, object, double>> fourthSite = SiteGroupEleven.DoubleSite12;
            if (SiteGroupEleven.ObjectSite11 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupEleven.ObjectSite11 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgUDjUGppy4YZCs5thfigatyLQ=", 61485), typeof(WebpageCallback), args));
            }
            // The fourth double is the last numeric value. The ordering caution from the first
            // method applies here too, since the four doubles are interchangeable to the compiler.
            double fourth = toFourth(fourthSite, SiteGroupEleven.ObjectSite11.Target(SiteGroupEleven.ObjectSite11, a));

            if (SiteGroupEleven.StringSite14 == null)
            {
                SiteGroupEleven.StringSite14 = CallSite<Func<CallSite, object, string>>.Create(Binder.Convert((CSharpBinderFlags)Numbers.hyp(6), typeof(string), typeof(WebpageCallback)));
            }
            Func<CallSite, object, string> toText = SiteGroupEleven.StringSite14.Target;
            CallSite<Func<CallSite, object, string>> textSite = SiteGroupEleven.StringSite14;
            if (SiteGroupEleven.ObjectSite13 == null)
            {
                CSharpArgumentInfo[] args = new CSharpArgumentInfo[Numbers.hyp(0)];
                args[Numbers.hyp(1)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Numbers.hyp(1), null);
                SiteGroupEleven.ObjectSite13 = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)Numbers.hyp(1), StringTable.hyx("AAAAACgUjZk=", 59340), typeof(WebpageCallback), args));
            }
            // The text member is evaluated last, inside the argument list. The seven values are
            // then handed positionally to RaisePolylineDragging, whose parameters must line up
            // with this read order.
            b.RaisePolylineDragging(id, index, first, second, third, fourth, toText(textSite, SiteGroupEleven.ObjectSite13.Target(SiteGroupEleven.ObjectSite13, a)));
        }
    }
}
