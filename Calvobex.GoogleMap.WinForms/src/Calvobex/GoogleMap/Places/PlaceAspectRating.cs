/*
 * A changeable holder that pairs a rating with a type string; Rating is nullable, so a missing
 * rating stays distinct from zero.
 */
using System.Diagnostics;

namespace Calvobex.GoogleMap.Places
{
    public class PlaceAspectRating
    {
        /// <summary>
        /// The field is hidden from debugger views; the property shows it instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? rating;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string type;

        public int? Rating
        {
            get {
                return rating;
            }
            set {
                rating = value;
            }
        }

        public string Type
        {
            get {
                return type;
            }
            set {
                type = value;
            }
        }
    }
}
