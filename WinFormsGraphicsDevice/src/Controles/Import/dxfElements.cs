namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// One vertex read from a DXF file by ReadDXF: its entity type, position, radius, layer or
    /// text (label) and entity name with index (label_2). Rows keep the plain equality of a
    /// class, so Distinct keeps a vertex shared by several entities once for each of them.
    /// </summary>
    public class dxfElements
    {
        public string type { get; set; } = "";
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public double radio { get; set; }
        public string label { get; set; } = "";
        public string label_2 { get; set; } = "";

        public dxfElements getCopy()
        {
            return (dxfElements)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// A segment read from a DXF file with the entity type it came from.
    /// </summary>
    public class lineAndType
    {
        public string type { get; set; }
        public Class.Elements_Class.GeometricElements.DrawElements.Line line { get; set; }
    }

    /// <summary>
    /// An element paired with its distance, used to find the nearest text to a row.
    /// </summary>
    public class bc<T, D>
    {
        public T x { get; set; }
        public D distancia { get; set; }

        public bc(T x, D distancia)
        {
            this.x = x;
            this.distancia = distancia;
        }
    }
}
