/*
 * One drill hole with start and end points, a bit diameter and identifying strings.
 */
namespace iRedes_dll
{
    public class Hole
    {
        public Point StartPoint;
        public Point EndPoint;
        public string DrillBitDia;
        public string HoleId = "";
        public string HoleName = "";
        public string TypeOfHole = "";
    }
}
