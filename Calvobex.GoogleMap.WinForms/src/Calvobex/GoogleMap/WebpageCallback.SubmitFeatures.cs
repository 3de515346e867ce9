/*
 * Turns page point and polygon feature events into FeatureLayerCollection calls: a point event
 * raises a mouse double click, and a polygon event raises a polygon drag with one extra text
 * value. Each member is read by a StringTable.hyx name through GetDynamicMember and converted when
 * it is assigned to its typed local.
 */
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Runtime.CompilerServices;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        /// <summary>
        /// Binds a member get by name at run time and returns the value as dynamic, so the
        /// conversion happens in the assignment that receives it; a missing member throws
        /// RuntimeBinderException.
        /// </summary>
        private static dynamic GetDynamicMember(object source, string memberName)
        {
            var site = CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(CSharpBinderFlags.None, memberName, typeof(WebpageCallback),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            return site.Target(site, source);
        }

        private void SubmitPointFeature(object data)
        {
            FeatureLayerCollection fr = map.FeatureLayerCollection;
            // Reads stop at the first member that is missing or fails to convert, and in that case
            // the collection is never called.
            string id = GetDynamicMember(data, StringTable.hyx("", 62215));
            int index = GetDynamicMember(data, StringTable.hyx("", 59350));
            double value1 = GetDynamicMember(data, StringTable.hyx("", 63343));
            double value2 = GetDynamicMember(data, StringTable.hyx("", 62130));
            double value3 = GetDynamicMember(data, StringTable.hyx("", 60783));
            double value4 = GetDynamicMember(data, StringTable.hyx("", 60046));
            fr.RaiseMouseDoubleClick(id, index, value1, value2, value3, value4);
        }

        /// <summary>
        /// Same read pattern as the point form, plus a seventh member converted to string.
        /// </summary>
        private void SubmitPolygonFeature(object data)
        {
            FeatureLayerCollection fr = map.FeatureLayerCollection;
            string id = GetDynamicMember(data, StringTable.hyx("", 61028));
            int index = GetDynamicMember(data, StringTable.hyx("", 59598));
            double value1 = GetDynamicMember(data, StringTable.hyx("", 57998));
            double value2 = GetDynamicMember(data, StringTable.hyx("", 57479));
            double value3 = GetDynamicMember(data, StringTable.hyx("", 60250));
            double value4 = GetDynamicMember(data, StringTable.hyx("", 61689));
            string text = GetDynamicMember(data, StringTable.hyx("", 62157));
            fr.RaisePolygonDrag(id, index, value1, value2, value3, value4, text);
        }
    }
}
