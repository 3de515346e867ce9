// Stands in for netDxf.Tables (Layer, TextStyle), netDxf.Collections (Layers), netDxf.Header
// (HeaderVariables, DxfVersion), netDxf.Units (DrawingUnits) and netDxf.Blocks
// (AttributeDefinition) of the netDxf library, which no registry serves.
using System;
using System.Collections;
using System.Collections.Generic;

namespace netDxf.Tables
{
    public class Layer
    {
        public string Name { get; }
        public AciColor Color { get; set; } = new AciColor(7);
        public Layer(string name)
        {
            // DXF table names may not be empty; netDxf refuses them the same way.
            if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));
            Name = name;
        }
        public static Layer Default => new Layer("0");
    }

    public class TextStyle
    {
        public string Name { get; }
        public string FontFile { get; }
        public TextStyle(string name, string font) { Name = name; FontFile = font; }
        public static TextStyle Default => new TextStyle("Standard", "simplex.shx");
    }
}

namespace netDxf.Collections
{
    /// <summary>The layers of a document, one per name, in the order first used.</summary>
    public class Layers : IEnumerable<Tables.Layer>
    {
        private readonly List<Tables.Layer> list = new List<Tables.Layer>();
        public int Count => list.Count;
        public Tables.Layer this[string name] => list.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
        public Tables.Layer Add(Tables.Layer layer)
        {
            Tables.Layer existing = this[layer.Name];
            if (existing != null) return existing;
            list.Add(layer);
            return layer;
        }
        public IEnumerator<Tables.Layer> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}

namespace netDxf.Units
{
    public enum DrawingUnits { Unitless = 0, Inches = 1, Feet = 2, Millimeters = 4, Centimeters = 5, Meters = 6 }
}

namespace netDxf.Header
{
    public enum DxfVersion { AutoCad12 }

    public class HeaderVariables
    {
        public DxfVersion AcadVer { get; set; } = DxfVersion.AutoCad12;
        public Units.DrawingUnits InsUnits { get; set; } = Units.DrawingUnits.Unitless;
    }
}

namespace netDxf.Blocks
{
    /// <summary>Only named by a using line in the program; it has no members there.</summary>
    public class AttributeDefinition
    {
    }
}
