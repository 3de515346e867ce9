/*
 * Checks that copying heatmap display settings from another instance takes its radius and opacity,
 * reports success and raises SettingsChanged on the copy.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Xunit;

namespace Calvobex.GoogleMap.Tests
{
    public class DisplaySettingsTests
    {
        [Fact]
        public void Heatmap_settings_copy_the_radius_and_opacity_and_tell_their_listeners()
        {
            var copy = new HeatmapDisplaySettings();
            bool changed = false;
            // The flag records whether any listener ran during CopyFrom.
            copy.SettingsChanged += (sender, e) => changed = true;

            Assert.True(copy.CopyFrom(new HeatmapDisplaySettings { Radius = 25, Opacity = 0.5 }));

            Assert.Equal(25, copy.Radius);
            Assert.Equal(0.5, copy.Opacity);
            Assert.True(changed);
        }
    }
}
