/*
 * Tests the equality, copying and range rules of marker and shape display settings.
 * RedOutsideLarge builds a new foam pin settings object with several drawn values set. A copy of
 * it must compare equal, and changing the size must break equality. Copying from another settings
 * type or from null must return false and leave the target's values as they were. A font size of
 * 200 must read back as 12.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Xunit;

namespace Calvobex.GoogleMap.WinForms.Tests
{
    public class DisplaySettingsTests
    {
        private static FoamPinDisplaySettings RedOutsideLarge()
        {
            return new FoamPinDisplaySettings
            {
                Size = MarkerSizeOption.Large,
                BorderColor = CalvobexColor.Navy,
                FillColor = CalvobexColor.Red,
                TextPosition = MarkerTextPositionOption.Outside,
                TextFontFamily = "Verdana",
                TextFontSize = 20,
            };
        }

        [Fact]
        public void CopiedSettingsCompareEqual()
        {
            var copy = new FoamPinDisplaySettings();

            Assert.True(copy.CopyFrom(RedOutsideLarge()));

            Assert.Equal(RedOutsideLarge(), copy);
            // Equal objects must also give equal hash codes, or they would be misplaced in
            // hash-based collections.
            Assert.Equal(RedOutsideLarge().GetHashCode(), copy.GetHashCode());
            Assert.Equal("Verdana", copy.TextFontFamily);
            Assert.Equal(20, copy.TextFontSize);
        }

        [Fact]
        public void SettingsDifferingInOneDrawnValueAreNotEqual()
        {
            FoamPinDisplaySettings other = RedOutsideLarge();
            other.Size = MarkerSizeOption.Small;

            Assert.NotEqual(RedOutsideLarge(), other);
        }

        [Fact]
        public void SettingsOfAnotherFeatureTypeAreNotCopied()
        {
            var foamPin = RedOutsideLarge();

            Assert.False(foamPin.CopyFrom(new DotPinDisplaySettings()));
            Assert.False(foamPin.CopyFrom(null));
            Assert.Equal(CalvobexColor.Red, foamPin.FillColor);
        }

        [Fact]
        public void SeparateShapeSettingsWithTheSameValuesCompareEqual()
        {
            // Two newly built instances of each shape type must compare equal, so equality cannot
            // rest on reference identity.
            Assert.Equal(new CircleDisplaySettings(), new CircleDisplaySettings());
            Assert.Equal(new PolygonDisplaySettings(), new PolygonDisplaySettings());
            Assert.Equal(new RectangleDisplaySettings(), new RectangleDisplaySettings());
            Assert.Equal(new HeatmapDisplaySettings(), new HeatmapDisplaySettings());
        }

        [Fact]
        public void OutOfRangeFontSizeFallsBackToTheDefault()
        {
            var settings = new FoamPinDisplaySettings { TextFontSize = 200 };

            Assert.Equal(12, settings.TextFontSize);
        }
    }
}
