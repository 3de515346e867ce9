using System.Threading.Tasks;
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
        /// <summary>
        /// A page that is always ready and answers every call with nothing.
        /// </summary>
        private sealed class QuietPage : MapRenderer
        {
            internal override bool IsConnected => true;
            internal override Task<string> ReadStringAsync(string script, params object[] parameters) => Task.FromResult<string>(null);
            internal override Task<bool> EvaluateBoolAsync(string script, params object[] parameters) => Task.FromResult(false);
            internal override Task<int> EvaluateIntAsync(string script, params object[] parameters) => Task.FromResult(0);
            internal override Task<double> EvaluateDoubleAsync(string script, params object[] parameters) => Task.FromResult(0.0);
            internal override Task<dynamic> EvaluateAnyAsync(string script, params object[] parameters) => Task.FromResult<dynamic>(null);
            internal override Task<dynamic> FetchStateAsync() => Task.FromResult<dynamic>(null);
        }

        [Fact]
        public void BallPinOptionsKeepNormalAndHighlightStyles()
        {
            var layer = new ClusterableBallPinLayer(new QuietPage(), "balls");
            var pin = new BallPin(48.8584, 2.2945, "Tour Eiffel", "A");
            layer.Collection.Pins.Add(pin);
            var normal = new BallPinDisplaySettings();
            var highlight = new BallPinDisplaySettings { FillColor = CalvobexColor.LightBlue };

            layer.Collection.SetOptions(0, "Tour Eiffel", "A", normal, highlight);

            Assert.Same(normal, pin.GetDisplaySettings(DisplayModeOption.Normal));
            Assert.Same(highlight, pin.GetDisplaySettings(DisplayModeOption.Highlight));
        }

        [Fact]
        public void HidingAClusterableLayerHidesItsPins()
        {
            var dots = new ClusterableDotPinLayer(new QuietPage(), "dots");
            dots.Collection.Pins.Add(new DotPin(48.8584, 2.2945, "Tour Eiffel"));
            var bubbles = new ClusterableBubblePinLayer(new QuietPage(), "bubbles");
            bubbles.Collection.Pins.Add(new BubblePin(48.8606, 2.3376, "Louvre", "B"));

            dots.Visible = false;
            bubbles.Visible = false;

            Assert.False(dots.Collection[0].Visible);
            Assert.False(bubbles.Collection[0].Visible);
        }
    }
}
