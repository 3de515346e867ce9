/*
 * Turns two kinds of page feature events into FeatureLayerCollection calls: the full form raises a
 * mouse click with seven values, and the compact form raises a double click with six. Both read
 * each member by a name from StringTable.hyx and convert it through ReadMember<T>, which binds the
 * member access and the conversion at run time with the C# runtime binder. Members are read in the
 * order the collection call takes them, and the first read that fails stops the method before the
 * collection is called.
 */
using System;
using System.Text;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Calvobex.GoogleMap.FeatureLayers;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void ForwardExtentChange(object obj)
        {
            var featureLayerCollection = map.FeatureLayerCollection;
            string layerId = ReadMember<string>(obj, StringTable.hyx("", 61277));
            int featureId = ReadMember<int>(obj, StringTable.hyx("", 59725));
            double firstCoordinate = ReadMember<double>(obj, StringTable.hyx("", 61827));
            double secondCoordinate = ReadMember<double>(obj, StringTable.hyx("", 57810));
            double thirdCoordinate = ReadMember<double>(obj, StringTable.hyx("", 60487));
            double fourthCoordinate = ReadMember<double>(obj, StringTable.hyx("", 58283));
            // Only the full form reads this seventh value; the compact form passes six.
            int extraValue = ReadMember<int>(obj, StringTable.hyx("", 57511));
            featureLayerCollection.RaiseFeatureMouseClickEvent(layerId, featureId, firstCoordinate, secondCoordinate, thirdCoordinate, fourthCoordinate, extraValue);
        }

        private void ForwardExtentChangeCompact(object obj)
        {
            var featureLayerCollection = map.FeatureLayerCollection;
            string layerId = ReadMember<string>(obj, StringTable.hyx("", 60944));
            int featureId = ReadMember<int>(obj, StringTable.hyx("", 57954));
            double firstCoordinate = ReadMember<double>(obj, StringTable.hyx("", 60517));
            double secondCoordinate = ReadMember<double>(obj, StringTable.hyx("", 62392));
            double thirdCoordinate = ReadMember<double>(obj, StringTable.hyx("", 61864));
            double fourthCoordinate = ReadMember<double>(obj, StringTable.hyx("", 57447));
            featureLayerCollection.RaiseFeatureMouseDoubleClickEvent(layerId, featureId, firstCoordinate, secondCoordinate, thirdCoordinate, fourthCoordinate);
        }

        /// <summary>
        /// Acts like the dynamic expression (T)source.Name with the name chosen at run time: one
        /// call site binds the member get and a second converts the result to T.
        /// </summary>
        private static T ReadMember<T>(object source, string memberName)
        {
            var getMember = CallSite<Func<CallSite, object, object>>.Create(
                Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, memberName, typeof(WebpageCallback),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            // Flags None make this an implicit conversion, so a value that converts to T only
            // explicitly throws RuntimeBinderException, as does a member missing on the get site.
            var convert = CallSite<Func<CallSite, object, T>>.Create(
                Microsoft.CSharp.RuntimeBinder.Binder.Convert(CSharpBinderFlags.None, typeof(T), typeof(WebpageCallback)));
            return convert.Target(convert, getMember.Target(getMember, source));
        }
    }
}
