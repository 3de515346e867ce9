/*
 * Three integers A, B and C forming one triangle, copied by value.
 */
namespace WinFormsGraphicsDevice.Class.Triangulation
{
    public struct IntegerTriangle
    {
        public int A;
        public int B;
        public int C;
    }
}
