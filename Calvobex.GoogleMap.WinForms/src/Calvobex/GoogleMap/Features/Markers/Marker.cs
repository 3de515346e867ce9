using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Calvobex.GoogleMap.Features.Markers
{
    /// <summary>
    /// Base class of all the classes that implement a marker as a feature of the map.
    /// </summary>
    public abstract class Marker : PortableFeature
    {        
        #region Properties

        /// <summary>
        /// Gets the latitude of this marker.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public double Lat { get; internal set; }

        /// <summary>
        /// Gets the longitude of this marker.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public double Lng { get; internal set; }

        /// <summary>
        /// Gets the description of this marker.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
        public string Description { get; internal set; }

        /// <summary>
        /// Gets whether to show the description of this marker.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool ShowDescription { get; internal set; }

        #endregion

        #region Constructors and destructor

        /// <summary>
        /// Creates a new marker.
        /// </summary>
        protected Marker(FeatureTypeOption featureType, double lat, double lng, string description) : base(featureType)
        {
           Lng = lng;
           Lat = lat;
           Description = String.IsNullOrEmpty(description) ? String.Empty : description;
           ShowDescription = false;
        }
        
        #endregion
    }
}
