/*
 * Forwards page mouse move, down and up events on the map to the matching Map raise methods, each
 * taking X, Y, Lat and Lng cast to double.
 */
namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {

        private void RaiseMapMouseMoveEvent(dynamic JA)
        {
            map.RaiseMouseMove((double)JA.X, (double)JA.Y, (double)JA.Lat, (double)JA.Lng);
        }
        private void RaiseMapMouseDownEvent(dynamic JA)
        {
            map.RaiseMouseDown((double)JA.X, (double)JA.Y, (double)JA.Lat, (double)JA.Lng);
        }
        private void RaiseMapMouseUpEvent(dynamic JA)
        {
            map.RaiseMouseUp((double)JA.X, (double)JA.Y, (double)JA.Lat, (double)JA.Lng);
        }
    }
}
