/*
 * Drives a Map only through messages passed to its InteropHost, the way the page would send them.
 * The first test shows that a MapInitialized message marks the map initialized and raises the
 * event with its zoom. It then shows that each layer kind is registered in the collection even
 * though the later call to the page throws. The second test shows a message being routed by its
 * event field to the Map event of the same name.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.Events;
using Xunit;

namespace Calvobex.GoogleMap.Tests
{
    public class MapStartUpTests
    {
        [Fact]
        public async Task The_page_start_up_message_initializes_the_map_and_each_kind_of_layer_is_built()
        {
            // As the program does before any map; the advanced pin layers need a map id.
            Map.Initialize(ECultureType.English_UnitedStates, "", "", "map-id");
            using (var map = new Map())
            {
                MapInitializedEventArgs raised = null;
                map.MapInitialized += (sender, e) => raised = e;
                // The zoom of 12 in the message is what the handler's args carry back;
                // IsMapInitialized turns true only through this message.
                new Map.InteropHost(map).Receive("{\"event\":\"MapInitialized\",\"mapZoom\":12,\"mapCenter\":{\"lat\":38.7,\"lng\":-9.1}}");
                Assert.True(map.IsMapInitialized);
                Assert.Equal(12, raised.MapZoom);

                var layers = map.FeatureLayerCollection;
                Func<string, Task>[] adds =
                {
                    layers.AddHeatmapLayerAsync, layers.AddPolylineLayerAsync, layers.AddPolygonLayerAsync, layers.AddCircleLayerAsync,
                    layers.AddRectangleLayerAsync, layers.AddIconLayerAsync, layers.AddBubblePinLayerAsync, layers.AddFoamPinLayerAsync,
                    layers.AddBallPinLayerAsync, layers.AddAdvancedPinLayerAsync, layers.AddSvgPinLayerAsync, layers.AddGlyphPinLayerAsync,
                };
                // Pairing each method with its index gives the distinct ids layer0 to layer11, so
                // every layer is registered under its own name.
                foreach (var (add, i) in adds.Select((add, i) => (add, i)))
                {
                    // The layer is built and registered; telling the page then fails, as no browser runs here.
                    await Assert.ThrowsAsync<InvalidOperationException>(() => add("layer" + i));
                    // The layer is still present after the throw, so registration happens before
                    // the call to the page.
                    Assert.True(layers.ContainsLayer("layer" + i));
                }
            }
        }

        [Fact]
        public void A_page_message_reaches_the_Map_event_it_names()
        {
            using (var map = new Map())
            {
                FeatureMouseClickEventArgs clicked = null;
                map.PolylineMouseClick += (sender, e) => clicked = e;
                // The button text "Right" is read into EMouseButtonType.Right, and the position
                // object into the args' Position.
                new Map.InteropHost(map).Receive("{\"event\":\"PolylineMouseClick\",\"layerId\":\"holes\",\"featureIndex\":3,\"button\":\"Right\",\"position\":{\"x\":5,\"y\":6}}");
                Assert.Equal("holes", clicked.LayerId);
                Assert.Equal(3, clicked.FeatureIndex);
                Assert.Equal(EMouseButtonType.Right, clicked.Button);
                Assert.Equal(5, clicked.Position.X);
            }
        }
    }
}
