/*
 * Two handlers read the same fields from a dynamic argument object and pass them to the map's
 * feature layer collection, one raising a mouse-up event and the other a mouse-move event.
 */
using Newtonsoft.Json;
using Microsoft.Web.WebView2.WinForms;
using System.Windows.Media.Animation;
using System.Windows.Ink;
using System.Windows;
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void PushWebpageEntry(dynamic args)
        {
            var layers = map.FeatureLayerCollection;

            // These casts bind at runtime against whatever object args holds, so a field of an
            // incompatible type fails here, not at compile time.
            string datas = (string)args.data;
            int opacity = (int)args.opacity;
            double mprclng = (double)args.mprclng, mprclat = (double)args.mprclat,
                    mprcalt = (double)args.mprcalt, headng = (double)args.headng;

            layers.RaiseMouseUp(datas, opacity,
                mprclng, mprclat, mprcalt, headng);
        }

        private void PushWebpageEntryAlternate(dynamic args)
        {
            var layers = map.FeatureLayerCollection;

            string datas = (string)args.data;
            int opacity = (int)args.opacity;
            double mprclng = (double)args.mprclng, mprclat = (double)args.mprclat,
                    mprcalt = (double)args.mprcalt, headng = (double)args.headng;

            // Takes the same arguments in the same order as the mouse-up handler.
            layers.RaiseMouseMove(datas, opacity,
                mprclng, mprclat, mprcalt, headng);
        }
    }
}
