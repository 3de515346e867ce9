/*
 * Builds a LabeledMarker holding a key in Label and a domain in Tag, and checks the default
 * PaletteOption from StatusConverter.EvaluateEntry and ReportDispatcher.WalkEntries, and a code of
 * 0 from WalkEntries.
 */
using Xunit;

namespace Calvobex.GoogleMap.WinForms.Tests
{
    public class LicenceTests
    {
        private static LabeledMarker LicenceFor(string key)
        {
            return new LabeledMarker { Label = key, Tag = "example.org", IsEnabled = true, State = ProductInfo.ProductData };
        }

        [Fact]
        public void AnyLicenceKeyIsRefused()
        {
            Assert.Equal(default(PaletteOption), StatusConverter.EvaluateEntry(LicenceFor("AAAA-BBBB-CCCC-DDDD")));
            Assert.Equal(default(PaletteOption), ReportDispatcher.WalkEntries(LicenceFor("AAAA-BBBB-CCCC-DDDD"), out int code));
            Assert.Equal(0, code);
        }

        [Fact]
        public void MarkerWithoutDomainIsNotChecked()
        {
            LabeledMarker marker = LicenceFor("AAAA-BBBB-CCCC-DDDD");
            // With Tag cleared, NeedsRefresh gives false, and WalkEntries still gives the default
            // PaletteOption.
            marker.Tag = null;

            Assert.False(marker.NeedsRefresh());
            Assert.Equal(default(PaletteOption), ReportDispatcher.WalkEntries(marker, out int _));
        }
    }
}
