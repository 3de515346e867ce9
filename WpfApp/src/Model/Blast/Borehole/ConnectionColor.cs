/*
 * Holds one colour as separate red, green and blue integer components.
 */
namespace WpfApp.Model.Blast.Borehole
{
    public class ConnectionColor
    {
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }             
    }
}
