/*
 * Applies the map settings to this control. Each setter first calls mapCore.EnsureInitialized,
 * then stores the value in a field and passes that field on. Zoom and center go to
 * boundsController, and the boolean flags go to centerTracker.
 */
using System.Windows.Forms;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GeoData.Extensions;

namespace Calvobex.GoogleMap
{
    public partial class Map : UserControl, IMapSettings
    {
        public void SetMapZoom(int mapZoom)
        {
            mapCore.EnsureInitialized();
            // Zoom outside 1 to 20 is ignored without error: 0 or 21 leaves pendingZoom and
            // boundsController unchanged.
            if (mapZoom >= 1 && mapZoom <= 20)
            {
                this.pendingZoom = mapZoom;
                boundsController.Notify(this.pendingZoom);
            }
        }
        public void SetMapCenter(LatLng mapCenter)
        {
            mapCore.EnsureInitialized();
            // A null center is skipped. Otherwise the shared centerPoint is overwritten in place
            // through CopyFrom, and that same instance is dispatched.
            if(mapCenter is object)
            {
                this.centerPoint.CopyFrom(mapCenter);
                boundsController.Dispatch(this.centerPoint);
            }
        }
        public void SetMap45DegreeImageryEnable(bool enable)
        {
            mapCore.EnsureInitialized();
            // The field is set before centerTracker is called, so both hold the same value
            // afterwards.
            isReady = enable;
            centerTracker.SetMode(isReady);
        }
        public void SetMapDraggable(bool draggable)
        {
            mapCore.EnsureInitialized();
            this.draggable = draggable;
            centerTracker.SetCompact(this.draggable);
        }
        public void SetMapOverviewControlEnable(bool enable)
        {
            mapCore.EnsureInitialized();
            this.isZoomEnabled = enable;
            centerTracker.SetAnimated(isZoomEnabled);
        }
        public void SetMapPanControlEnable(bool enable)
        {
            mapCore.EnsureInitialized();
            this.isScrollEnabled = enable;
            centerTracker.SetShaded(isScrollEnabled);
        }
        public void SetMapRotateControlEnable(bool enable)
        {
            mapCore.EnsureInitialized();
            this.isMapTypeControlVisible = enable;
            centerTracker.SetBadge(isMapTypeControlVisible);
        }
    }
}
