/*
 * Carries the display settings for a KML layer: whether it is clickable, whether it keeps the
 * current viewport, whether screen overlays are shown, and its stacking order.
 */
using Calvobex.GoogleMap.Exceptions;
using System;

namespace Calvobex.GoogleMap.Kml
{
    public class KmlLayerOptions
    {
        #region Fields

        private Boolean _clickable;

        private Boolean _preserveViewport;

        private Boolean _screenOverlays;

        private Int32 _zIndex;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Use this constructor for the default settings, then override single properties
        /// afterwards through their setters.
        /// </summary>
        public KmlLayerOptions()
        {
            this.Clickable = true;
            this.PreserveViewport = false;
            this.ScreenOverlays = true;
            this.ZIndex = 0;
        }

        /// <summary>
        /// Sets all four settings at once, with no defaults applied.
        /// </summary>
        public KmlLayerOptions(Boolean clickable, Boolean preserveViewport, Boolean screenOverlays, Int32 zIndex)
        {
            this.Clickable = clickable;
            this.PreserveViewport = preserveViewport;
            this.ScreenOverlays = screenOverlays;
            this.ZIndex = zIndex;
        }

        #endregion Constructors


        #region Properties

        public Boolean Clickable
        {
            get { return _clickable; }
            set { _clickable = value; }
        }

        public Boolean PreserveViewport
        {
            get { return _preserveViewport; }
            set { _preserveViewport = value; }
        }

        public Boolean ScreenOverlays
        {
            get { return _screenOverlays; }
            set { _screenOverlays = value; }
        }

        /// <summary>
        /// Any Int32 is stored as given, including negative values; no property here validates its
        /// value.
        /// </summary>
        public Int32 ZIndex
        {
            get { return _zIndex; }
            set { _zIndex = value; }
        }

        #endregion Properties
    }
}
