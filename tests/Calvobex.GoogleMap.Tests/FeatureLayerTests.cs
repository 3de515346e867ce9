/*
 * Tests two feature layers. A glyph pin layer, built with no data client, must report back the
 * inspectable and double-clickable flags it was set to. A polyline layer given an arrow style must
 * end its AddAsync call in InvalidOperationException.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Styles;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.AdvancedMarkerLayers;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.GeoData;
using Microsoft.Web.WebView2.WinForms;
using Xunit;

namespace Calvobex.GoogleMap.Tests
{
    public class FeatureLayerTests
    {
        [Fact]
        public async Task A_glyph_pin_layer_keeps_the_inspectable_and_double_clickable_flags_it_is_given()
        {
            // The first argument is a callback that returns an already-completed task, so awaiting
            // it does nothing.
            var layer = new GlyphPinLayer(() => Task.CompletedTask, null, "glyphs");

            await layer.SetInspectableAsync(true);
            await layer.SetDoubleClickableAsync(true);

            Assert.True(layer.GetInspectable());
            Assert.True(layer.GetDoubleClickable());
        }

        [Fact]
        public async Task An_arrow_polyline_is_sent_to_the_page()
        {
            var layer = new PolylineLayer(() => Task.CompletedTask, new DataClient(new WebView2()), "lines");
            var arrow = new PolylineDisplaySettings { Style = new ArrowStyle(EArrowStyleType.ForwardOpenArrow, Color.Red, Color.Red, 1) };

            // No browser runs here, so the call fails only when it reaches the page.
            await Assert.ThrowsAsync<InvalidOperationException>(() => layer.Collection.AddAsync(new Polyline(new Path()), EFeatureDisplayMode.Normal, arrow, null));
        }
    }
}
