/*
 * Data for one isoline: its time, an RGB colour as ints, and segments, each a list of borehole
 * Positions.
 */
using System.Collections.Generic;

namespace WpfApp.Model.Blast.Isolines
{
    public class IsolinesModel
    {
        public double Time { get; set; }

        public required ColorModel Color { get; set; }

        public required List<List<Borehole.Position>> Segments { get; set; }
    }

    public class ColorModel
    {
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
    }

}
