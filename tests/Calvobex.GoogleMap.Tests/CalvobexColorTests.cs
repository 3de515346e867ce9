/*
 * Checks that the four-number constructor takes alpha first (Black is 255,0,0,0), that six-digit
 * hex text gives an opaque colour, and that text too short to read gives all zeros.
 */
using Calvobex.GoogleMap.CalvobexData;
using Xunit;

namespace Calvobex.GoogleMap.Tests
{
    public class CalvobexColorTests
    {
        [Fact]
        public void Named_colours_carry_the_colour_table()
        {
            Assert.Equal(new CalvobexColor(255, 0, 0, 0), CalvobexColor.Black);
            Assert.Equal(0, CalvobexColor.Transparent.A);
        }

        [Fact]
        public void Hex_text_is_read_as_opaque_and_bad_text_as_transparent_black()
        {
            Assert.Equal(new CalvobexColor(255, 0, 133, 220), new CalvobexColor("#0085dc"));
            Assert.Equal(new CalvobexColor(0, 0, 0, 0), new CalvobexColor("#08"));
        }
    }
}
