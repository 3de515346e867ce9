using System;
using System.Collections.Generic;
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.GeoData;

/// <summary>
/// Creates the older map control with a layer of markers and a polyline and prints what it holds.
/// Without the Edge WebView2 runtime the page never comes up, so every layer call stops at the
/// map's "not initialized" check before anything is sent to the page.
/// </summary>
internal static class Program
{
    [STAThread]
    private static void Main()
    {
        using (var map = new Map())
        {
            var markers = new List<BallPin>
            {
                new BallPin(48.8584, 2.2945, "Tour Eiffel", "A"),
                new BallPin(48.8606, 2.3376, "Louvre", "B"),
            };
            var path = new Path(new List<LatLng> { new LatLng(48.8584, 2.2945), new LatLng(48.8606, 2.3376) });
            var polyline = new Polyline(path);

            Console.WriteLine("Map created; initialized: " + map.IsMapInitialized);
            Console.WriteLine("Markers: " + markers.Count + ", polyline points: " + polyline.Path.LatLngs.Count);

            try
            {
                var markerLayer = map.FeatureLayerCollection.AddBallPinLayer("markers");
                foreach (BallPin marker in markers)
                    markerLayer.Collection.Add(marker);
                map.FeatureLayerCollection.AddPolylineLayer("route").Collection.Add(polyline);
            }
            catch (MapNotInitializedException)
            {
                Console.WriteLine("Layers not added: the map page is not initialized (no WebView2 runtime).");
            }

            Console.WriteLine("Layer \"markers\": " + (map.FeatureLayerCollection["markers"] == null ? "none" : "present"));
            Console.WriteLine("Layer \"route\": " + (map.FeatureLayerCollection["route"] == null ? "none" : "present"));
        }
    }
}
