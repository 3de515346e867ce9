/*
 * Pairs an XNA 3D point with a position, a new position and a used flag.
 */
namespace WinFormsGraphicsDevice._3D_System
{
    public class pointAndPosition
    {
        public Microsoft.Xna.Framework.Vector3 pointV3;
        public int position;
        public int newPosition;
        public bool isUsed;
    }
}
