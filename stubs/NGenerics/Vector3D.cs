// Stands in for NGenerics.DataStructures.Mathematical.Vector3D of the NGenerics library, which no
// registry serves. Only the members this repository calls.
namespace NGenerics.DataStructures.Mathematical
{
    public class Vector3D
    {
        public Vector3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }
}
