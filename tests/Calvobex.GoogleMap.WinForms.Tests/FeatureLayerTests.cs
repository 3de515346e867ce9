/*
 * Tests marker layers through a RecordingPage, a MapRenderer that records scripts and answers with
 * fixed values. SetOptions on a ball pin layer must hand the pin the very normal and highlight
 * settings objects it was given. Setting Visible to false on clusterable dot and bubble layers
 * must hide pins already in their collections.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using Xunit;

namespace Calvobex.GoogleMap.WinForms.Tests
{
    public class FeatureLayerTests
    {
        [Fact]
        public void BallPinOptionsKeepNormalAndHighlightStyles()
        {
            var layer = new ClusterableBallPinLayer(new GeoJsonTests.RecordingPage(), "balls");
            var pin = new BallPin(48.8584, 2.2945, "Tour Eiffel", "A");
            layer.Collection.Pins.Add(pin);
            var normal = new BallPinDisplaySettings();
            var highlight = new BallPinDisplaySettings { FillColor = CalvobexColor.LightBlue };

            layer.Collection.SetOptions(0, "Tour Eiffel", "A", normal, highlight);

            // Assert.Same checks identity, so a copied settings object would fail even if its
            // values were equal.
            Assert.Same(normal, pin.GetDisplaySettings(DisplayModeOption.Normal));
            Assert.Same(highlight, pin.GetDisplaySettings(DisplayModeOption.Highlight));
        }

        [Fact]
        public void HidingAClusterableLayerHidesItsPins()
        {
            var dots = new ClusterableDotPinLayer(new GeoJsonTests.RecordingPage(), "dots");
            dots.Collection.Pins.Add(new DotPin(48.8584, 2.2945, "Tour Eiffel"));
            var bubbles = new ClusterableBubblePinLayer(new GeoJsonTests.RecordingPage(), "bubbles");
            bubbles.Collection.Pins.Add(new BubblePin(48.8606, 2.3376, "Louvre", "B"));

            dots.Visible = false;
            bubbles.Visible = false;

            // Collection[0] reads back the pin that was added before its layer was hidden.
            Assert.False(dots.Collection[0].Visible);
            Assert.False(bubbles.Collection[0].Visible);
        }
    }
}
