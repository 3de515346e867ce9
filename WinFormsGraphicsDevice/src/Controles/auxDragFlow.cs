/*
 * Holds the settings of one flow between two named endpoints: their 3D positions, timing values, a
 * radius, a colour and two flags. GetCopy builds a duplicate field by field. Edits to that
 * duplicate never change the original.
 */
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Marked serializable, so every public field goes into any serialized form of this class.
    /// </summary>
    [System.Serializable]
    public class auxDragFlow
    {
        public bool isInitial = false;
        public string from = "";
        public string to = "";
        public Vector3 fromPosition = new Vector3();
        public Vector3 toPosition = new Vector3();
        public int interval = 0;
        public int detTime = 0;
        public int starterTime = 0;
        public int timeFrom = -1, timeTo = -1;
        public float holeRadio = 0;
        public int r = 255, g = 0, b = 0;
        public bool isInterRow = false;

        /// <summary>
        /// Each field is copied by assignment. Strings are immutable and Vector3 is a value type,
        /// so no state is shared with the original.
        /// </summary>
        public auxDragFlow GetCopy()
        {
            return new auxDragFlow()
            {
                isInitial = this.isInitial,
                from = this.from,
                to = this.to,
                interval = this.interval,
                detTime = this.detTime,
                starterTime = this.starterTime,
                holeRadio = this.holeRadio,
                timeFrom = this.timeFrom,
                timeTo = this.timeTo,
                r = this.r,
                g = this.g,
                b = this.b,
                isInterRow = this.isInterRow,
                fromPosition = new Vector3(this.fromPosition.X, this.fromPosition.Y, this.fromPosition.Z),
                toPosition = new Vector3(this.toPosition.X, this.toPosition.Y, this.toPosition.Z),
            };
        }
    }
}
