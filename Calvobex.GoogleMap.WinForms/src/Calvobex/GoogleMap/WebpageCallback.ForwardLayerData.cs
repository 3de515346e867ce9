/*
 * Forwards feature click and double-click notifications from the webpage to the map's feature
 * layer collection, reading each named value off an untyped argument object through runtime member
 * binding and converting it to the type the raise method expects.
 */
namespace Calvobex.GoogleMap
{
    using System;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;

    public partial class WebpageCallback
    {
        /// <summary>
        /// Arguments evaluate left to right, so a missing member or a null in a numeric slot fails
        /// at run time before RaiseFeatureClick runs.
        /// </summary>
        private void ForwardLayerData(object args)
        {
            var fc = this.map.FeatureLayerCollection;
            fc.RaiseFeatureClick(
                (string)(dynamic)GetArgument(args, StringTable.hyx("", 63285)),
                (int)(dynamic)GetArgument(args, StringTable.hyx("", 57509)),
                (double)(dynamic)GetArgument(args, StringTable.hyx("", 61017)),
                (double)(dynamic)GetArgument(args, StringTable.hyx("", 61165)),
                (double)(dynamic)GetArgument(args, StringTable.hyx("", 58536)),
                (double)(dynamic)GetArgument(args, StringTable.hyx("", 61852)),
                (int)(dynamic)GetArgument(args, StringTable.hyx("", 60324)));
        }

        /// <summary>
        /// Like ForwardLayerData but passes six values, without the trailing int.
        /// </summary>
        private void ForwardLayerDataAlt(object args)
        {
            var fc = this.map.FeatureLayerCollection;
            fc.RaiseFeatureDoubleClick(
                (string)(dynamic)GetArgument(args, StringTable.hyx("", 59679)),
                (int)(dynamic)GetArgument(args, StringTable.hyx("", 58245)),
                (double)(dynamic)GetArgument(args, StringTable.hyx("", 58781)),
                (double)(dynamic)GetArgument(args, StringTable.hyx("", 60029)),
                (double)(dynamic)GetArgument(args, StringTable.hyx("", 62339)),
                (double)(dynamic)GetArgument(args, StringTable.hyx("", 60571)));
        }

        /// <summary>
        /// Equivalent to reading args.Name on a dynamic value; the result stays untyped so each
        /// caller chooses its own conversion.
        /// </summary>
        private static object GetArgument(object args, string name)
        {
            var site = CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(CSharpBinderFlags.None, name, typeof(WebpageCallback),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            return site.Target(site, args);
        }
    }
}
