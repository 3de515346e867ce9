using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;

using Calvobex.GoogleMap.Kml.Data;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private static readonly Dictionary<string, CallSite<Func<CallSite, object, object>>> memberSites =
            new Dictionary<string, CallSite<Func<CallSite, object, object>>>();

        /// <summary>
        /// Reads a member of an object sent by the webpage, by its name
        /// </summary>
        /// <param name="source">The object from the webpage</param>
        /// <param name="name">The member name</param>
        private static object GetNamedMember(object source, string name)
        {
            CallSite<Func<CallSite, object, object>> site;
            lock (memberSites)
            {
                if (!memberSites.TryGetValue(name, out site))
                {
                    site = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember(
                        CSharpBinderFlags.None, name, typeof(WebpageCallback),
                        new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
                    memberSites.Add(name, site);
                }
            }
            return site.Target(site, source);
        }

        /// <summary>
        /// Result of a place search from the webpage
        /// </summary>
        /// <param name="a">The data</param>
        private void ApplyNamedTextValue(object a)
        {
            map.HandlePlacesResponse(
                (string)(dynamic)GetNamedMember(a, StringTable.Get("", 63341)),
                (int)(dynamic)GetNamedMember(a, StringTable.Get("", 61412)));
        }

        /// <summary>
        /// Result of an elevation request from the webpage
        /// </summary>
        /// <param name="a">The data</param>
        private void ApplyNamedIntValue(object a)
        {
            map.HandleElevationResponse(
                (int)(dynamic)GetNamedMember(a, StringTable.Get("", 62226)),
                (string)(dynamic)GetNamedMember(a, StringTable.Get("", 58317)));
        }

        /// <summary>
        /// Place search error from the webpage
        /// </summary>
        /// <param name="a">The data</param>
        private void ApplyNamedFlaggedValue(object a)
        {
            map.HandlePlacesError(
                (int)(dynamic)GetNamedMember(a, StringTable.Get("", 62699)),
                (string)(dynamic)GetNamedMember(a, StringTable.Get("", 58491)),
                (bool)(dynamic)GetNamedMember(a, StringTable.Get("", 62503)));
        }

        /// <summary>
        /// Place search status from the webpage
        /// </summary>
        /// <param name="a">The data</param>
        private void ApplyNamedCountValue(object a)
        {
            map.HandlePlacesStatus(
                (int)(dynamic)GetNamedMember(a, StringTable.Get("", 59964)),
                (string)(dynamic)GetNamedMember(a, StringTable.Get("", 59201)));
        }

        /// <summary>
        /// KML file has been loaded by the webpage
        /// </summary>
        /// <param name="a">The data</param>
        private void ApplyNamedLabelValue(object a)
        {
            map.HandleKmlLoaded(
                (string)(dynamic)GetNamedMember(a, StringTable.Get("", 58536)),
                (string)(dynamic)GetNamedMember(a, StringTable.Get("", 59944)));
        }

        /// <summary>
        /// KML layer status from the webpage
        /// </summary>
        /// <param name="a">The data</param>
        private void ApplyNamedStatusValue(object a)
        {
            map.HandleKmlLayerStatus(
                (string)(dynamic)GetNamedMember(a, StringTable.Get("", 57616)),
                (KmlLayerStatusOption)(dynamic)GetNamedMember(a, StringTable.Get("", 59731)));
        }
    }
}
