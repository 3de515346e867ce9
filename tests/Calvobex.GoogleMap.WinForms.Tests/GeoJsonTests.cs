/*
 * Feeds GeoJSON geometries to a DataFeatureEventRaiser and checks the features it creates and the
 * FeatureCollection it writes. The Polygon and LineString round-trip through DataFeature and
 * SerializeFeatures unchanged. A geometry type the reader does not know adds nothing.
 */
using System.Linq;
using Calvobex.GoogleMap.DataLayers;
using Calvobex.GoogleMap.DataLayers.Geometries;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Calvobex.GoogleMap.WinForms.Tests
{
    public class GeoJsonTests
    {
        /// <summary>
        /// Positions are longitude then latitude, and the ring's fourth position repeats the first.
        /// </summary>
        private const string Lake =
            @"{""type"":""Polygon"",""coordinates"":[[[2.29,48.85],[2.30,48.85],[2.30,48.86],[2.29,48.85]]]}";

        private const string Walk =
            @"{""type"":""LineString"",""coordinates"":[[2.2945,48.8584],[2.3376,48.8606]]}";

        private static DataFeatureEventRaiser RaiserCollecting(System.Collections.Generic.List<DataFeature> added)
        {
            // The layer events are wired straight into the list, so each feature the raiser
            // creates is appended to added.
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
            // The ring holds four positions but three LatLngs, so the repeated closing position is
            // dropped on reading.
            Assert.Equal(3, ((Polygon)added[0].Geometry).LinearRings[0].LatLngs.Count);
            Assert.Equal("FeatureCollection", (string)written["type"]);
            JToken[] features = written["features"].ToArray();
            Assert.Equal(new[] { "lake", "walk" }, features.Select(feature => (string)feature["id"]));
            // The written geometry deep-equals the input, so the closing position is restored on
            // writing.
            Assert.True(JToken.DeepEquals(JObject.Parse(Lake), features[0]["geometry"]));
            Assert.True(JToken.DeepEquals(JObject.Parse(Walk), features[1]["geometry"]));
        }

        [Fact]
        public void GeometryOfUnknownTypeAddsNoFeature()
        {
            var added = new System.Collections.Generic.List<DataFeature>();
            DataFeatureEventRaiser raiser = RaiserCollecting(added);

            raiser.RaiseDataLayerAddFeatureEvent(JObject.Parse(@"{""type"":""Circle"",""radius"":5}"), "c", new JObject());

            Assert.Empty(added);
            // With no feature added, SerializeFeatures returns the JSON text null, not an empty
            // collection.
            Assert.Equal("null", raiser.SerializeFeatures());
        }
    }
}
