// Stands in for netDxf.Vector2 and netDxf.Vector3 of the netDxf library, which no registry
// serves: double-precision points.
namespace netDxf
{
    public struct Vector2
    {
        public double X { get; set; }
        public double Y { get; set; }
        public Vector2(double x, double y) { X = x; Y = y; }
        public override string ToString() => X + ", " + Y;
    }

    public struct Vector3
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public Vector3(double x, double y, double z) { X = x; Y = y; Z = z; }
        public override string ToString() => X + ", " + Y + ", " + Z;
    }
}
