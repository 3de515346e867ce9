/*
 * Abstract web message that records its place type once, when it is constructed.
 */
namespace Calvobex.GoogleMap.Directions
{
    public abstract class DirectionsPlace : JavaScript.WebMessage
    {
        protected DirectionsPlace(EDirectionsPlaceType type)
        {
            this.Type = type;
        }

        public EDirectionsPlaceType Type { get; private set; }
    }
}
