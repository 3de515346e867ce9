/*
 * Tests the GeoJSON path between data layers and the page. DataFeatureEventRaiser turns GeoJSON
 * geometry into DataFeature objects, passes each one to its LayerEvents callback, and can
 * serialize them back as a FeatureCollection. RecordingPage logs every ReadStringAsync script with
 * its arguments and answers every other call with a default value, so the tests can inspect what
 * would reach the page. The tests also check the script a bubble pin layer sends, how heatmap
 * gradient colours are formatted, and that an unknown geometry type is dropped.
 */
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Calvobex.GoogleMap.DataLayers;
using Calvobex.GoogleMap.DataLayers.Geometries;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using GoogleMap.GoogleData;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calvobex.GoogleMap.WinForms.Tests
{
    public class GeoJsonTests
    {
        /// <summary>
        /// A ring of four positions, the last repeating the first, with longitude before latitude
        /// as GeoJSON orders them.
        /// </summary>
        private const string Lake =
            @"{""type"":""Polygon"",""coordinates"":[[[2.29,48.85],[2.30,48.85],[2.30,48.86],[2.29,48.85]]]}";

        private const string Walk =
            @"{""type"":""LineString"",""coordinates"":[[2.2945,48.8584],[2.3376,48.8606]]}";

        /// <summary>
        /// Builds a raiser with no page whose LayerEvents callback appends each created feature to
        /// the given list.
        /// </summary>
        private static DataFeatureEventRaiser RaiserCollecting(System.Collections.Generic.List<DataFeature> added)
        {
            return new DataFeatureEventRaiser(null) { LayerEvents = added.Add };
        }

        [Fact]
        public void FeatureCollectionIsWrittenAndReadBack()
        {
            var added = new System.Collections.Generic.List<DataFeature>();
            DataFeatureEventRaiser raiser = RaiserCollecting(added);

            raiser.RaiseDataLayerAddFeatureEvent(JObject.Parse(Lake), "lake", new JObject());
            raiser.RaiseDataLayerAddFeatureEvent(JObject.Parse(Walk), "walk", new JObject());
            JObject written = JObject.Parse(raiser.SerializeFeatures());

            Assert.Equal(2, added.Count);
            Assert.IsType<Polygon>(added[0].Geometry);
            // Lake lists four positions, the last repeating the first, yet the ring read from it
            // must hold three.
            Assert.Equal(3, ((Polygon)added[0].Geometry).LinearRings[0].LatLngs.Count);
            Assert.Equal("FeatureCollection", (string)written["type"]);
            JToken[] features = written["features"].ToArray();
            Assert.Equal(new[] { "lake", "walk" }, features.Select(feature => (string)feature["id"]));
            // DeepEquals compares JSON trees by value, so key order and number spelling in the
            // written text do not matter.
            Assert.True(JToken.DeepEquals(JObject.Parse(Lake), features[0]["geometry"]));
            Assert.True(JToken.DeepEquals(JObject.Parse(Walk), features[1]["geometry"]));
        }

        internal sealed class RecordingPage : MapRenderer
        {
            internal readonly System.Collections.Generic.List<object[]> Calls = new System.Collections.Generic.List<object[]>();

            internal override bool IsConnected => true;

            internal override Task<string> ReadStringAsync(string script, params object[] parameters)
            {
                Calls.Add(new object[] { script, parameters });
                return Task.FromResult<string>(null);
            }

            internal override Task<bool> EvaluateBoolAsync(string script, params object[] parameters) => Task.FromResult(false);

            internal override Task<int> EvaluateIntAsync(string script, params object[] parameters) => Task.FromResult(0);

            internal override Task<double> EvaluateDoubleAsync(string script, params object[] parameters) => Task.FromResult(0.0);

            internal override Task<dynamic> EvaluateAnyAsync(string script, params object[] parameters) => Task.FromResult<dynamic>(null);

            internal override Task<dynamic> FetchStateAsync() => Task.FromResult<dynamic>(null);
        }

        [Fact]
        public void AddedFeatureReachesThePageAsGeoJson()
        {
            var page = new RecordingPage();
            var layer = new DataLayer(new DataFeatureEventRaiser(page));
            var feature = new DataFeature { Id = "tower", Geometry = new Point(48.8584, 2.2945) };
            feature.Properties.Add("name", "Eiffel Tower");

            layer.AddDataFeature(feature);

            // Single requires exactly one recorded script. Element 1 of that entry is the argument
            // array, and its first item is the feature as JSON text.
            JObject sent = JObject.Parse((string)((object[])page.Calls.Single()[1])[0]);
            Assert.Equal("Point", (string)sent["geometry"]["type"]);
            Assert.Equal("Eiffel Tower", (string)sent["properties"]["name"]);
        }

        [Fact]
        public void BubblePinReachesThePageWithItsImageAndTheLayerSettings()
        {
            var page = new RecordingPage();
            var layer = new ClusterableBubblePinLayer(page, "bubbles") { ZIndex = 7 };

            layer.Collection.Add(new BubblePin(48.8606, 2.3376, "Louvre", "B"));

            object[] call = page.Calls.Last();
            object[] arguments = (object[])call[1];
            // Fills the script's placeholders with invariant culture, so number formatting does
            // not depend on the machine running the test.
            string script = string.Format(CultureInfo.InvariantCulture, (string)call[0], arguments);
            // The fourth argument must appear in the script as a quoted string.
            Assert.Contains(", '" + arguments[3] + "', ", script);
            // The call must end with the layer's ZIndex of 7, then False, then the layer's
            // MaxClusteringZoom.
            Assert.EndsWith(", 7, False, " + layer.MaxClusteringZoom + ");", script);
        }

        [Fact]
        public void HeatmapGradientHoldsEachOfItsColours()
        {
            // An empty colour list formats as an empty string, and a single colour as an rgba call
            // with no spaces.
            Assert.Equal("", RgbaFormatter.FormatRgbaList(0, new System.Collections.Generic.List<Rgba>()));
            Assert.Equal("rgba(255,0,0,1)", RgbaFormatter.FormatRgbaList(0, new System.Collections.Generic.List<Rgba> { new Rgba(255, 0, 0, 1) }));
        }

        [Fact]
        public void GeometryOfUnknownTypeAddsNoFeature()
        {
            var added = new System.Collections.Generic.List<DataFeature>();
            DataFeatureEventRaiser raiser = RaiserCollecting(added);

            raiser.RaiseDataLayerAddFeatureEvent(JObject.Parse(@"{""type"":""Circle"",""radius"":5}"), "c", new JObject());

            Assert.Empty(added);
            // With no feature added, serialization yields the JSON text null rather than an empty
            // collection.
            Assert.Equal("null", raiser.SerializeFeatures());
        }
    }
}
