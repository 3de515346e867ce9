/*
 * Extends the shared mouse data with which mouse button was pressed.
 */
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;


namespace Calvobex.GoogleMap.Events
{
    public class MapMouseClickEventArgs : MapMouseEventArgs
    {
        #region Properties
        public EMouseButtonType Button { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Position and location go to the MapMouseEventArgs constructor, which stores them before
        /// Button is set here.
        /// </summary>
        public MapMouseClickEventArgs(EMouseButtonType button, CalvobexPoint position, LatLng location) : base(position, location)
        {
            this.Button = button;
        }
        #endregion
    }
}
