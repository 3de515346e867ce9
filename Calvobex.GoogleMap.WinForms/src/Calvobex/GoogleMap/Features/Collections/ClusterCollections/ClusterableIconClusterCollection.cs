using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.Features.Clusters;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Calvobex.GoogleMap.Features.Collections.ClusterCollections
{
    /// <summary>
    /// Represents a collection of clusters in a <see cref="ClusterableIconLayer"/>.
    /// </summary>
    public sealed class ClusterableIconClusterCollection
    {
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private List<Cluster> _clusters;

        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private ClusterableIconLayer _layer;

        /// <summary>
        /// Gets the <see cref="ClusterableIconLayer"/> this cluster collection composes.
        /// </summary>
        internal ClusterableIconLayer Layer
        {
            get => _layer;
            private set => _layer = value;
        }

        /// <summary>
        /// Gets all <see cref="Cluster"/> objects this cluster collection composes.
        /// </summary>
        internal List<Cluster> Clusters
        {
            get => _clusters;
            private set => _clusters = value;
        }

        /// <summary>
        /// Create a new instance of <see cref="ClusterableIconClusterCollection"/>.
        /// </summary>
        /// <param name="clusterableIconLayer">The <see cref="ClusterableIconLayer"/> this cluster collection composes.</param>
        internal ClusterableIconClusterCollection( ClusterableIconLayer clusterableIconLayer )
        {
            // The collection starts empty. Clusters are added through the Clusters property by
            // code with internal access.
            Clusters = new List<Cluster>();
            Layer = clusterableIconLayer;
        }

        /// <summary>
        /// Returns the <see cref="Cluster"/> at the specified index.
        /// </summary>
        /// <param name="i">The index of the <see cref="Cluster"/> to retrieve.</param>
        /// <returns><see cref="Cluster"/> at the specified index.</returns>
        public Cluster this[ int i ]
        {
            get
            {
                // An out-of-range index throws from the underlying list. There is no bounds check
                // here.
                return Clusters[ i ];
            }
        }

        /// <summary>
        /// Gets the number of <see cref="Cluster"/> objects in this cluster collection.
        /// </summary>
        public int Count
        {
            get
            {
                return Clusters.Count;
            }
        }

        /// <summary>
        /// Gets the display mode of the specified cluster.
        /// </summary>
        /// <param name="clusterIndex">The cluster index.</param>
        /// <returns>The display mode.</returns>
        public DisplayModeOption GetDisplayMode( int clusterIndex )
        {
            // Pending package errors are raised before the mode is read. An out-of-range index
            // throws from the underlying list.
            Layer.Host.FirePackageErrors();

            return Clusters[ clusterIndex ].DisplayMode;
        }

        /// <summary>
        /// Sets the specified cluster's display mode asynchronously.
        /// </summary>
        /// <param name="clusterIndex">The cluster index.</param>
        /// <param name="displayMode">The display mode.</param>
        public async void SetDisplayModeAsync( int clusterIndex, DisplayModeOption displayMode )
        {
            // Pending package errors are raised before any index lookup. They come before an
            // out-of-range index throws from the list.
            Layer.Host.FirePackageErrors();

            // Only a visible cluster is redrawn. For a hidden cluster the call does nothing at
            // all, and even DisplayMode is left unchanged, so a later GetDisplayMode returns the
            // old mode.
            Cluster cluster = Clusters[ clusterIndex ];
            if ( cluster.Visible )
            {
                ClusterDisplaySettings settings = Layer.GetClusterDisplaySettings( displayMode );

                // The mode is stored before the awaited size lookup, so a following
                // GetDisplayMode returns the new mode.
                cluster.DisplayMode = displayMode;

                try
                {
                    // The cluster's current size is fetched because both the icon dimensions and
                    // the mode's color depend on it.
                    ClusterSizeOption clusterSize = await this.GetClusterSizeAsync( clusterIndex );

                    int currentIndex = Clusters.IndexOf( cluster );
                    if ( currentIndex < 0 )
                    {
                        return;
                    }

                    // The same value is used for width and height, so the icon is square. The cast to
                    // int truncates; for example, 37.8 becomes 37.
                    double clusterIconSize = ColorPalette.GetClusterIconSize( clusterSize );

                    ClusterStyleInfo styleInfo = new ClusterStyleInfo
                    {
                        Size = clusterSize,
                        Color = settings.GetClusterColor( clusterSize )
                    };

                    string iconPath = MarkerImageCache.RenderCircleMarker( styleInfo );

                    this.SendIconClusterUpdate( currentIndex, iconPath, ( int )clusterIconSize, ( int )clusterIconSize );
                }
                catch ( Exception ex )
                {
                    Debug.WriteLine( ex );
                }
            }
        }

        /// <summary>
        /// Refreshes the specified cluster.
        /// </summary>
        /// <param name="clusterIndex">The cluster index.</param>
        /// <param name="hyperlinkAllowed">if set to <c>true</c> [hyperlink allowed].</param>
        internal void RefreshCluster( int clusterIndex, bool hyperlinkAllowed )
        {
            Layer.Host.FirePackageErrors();
            // Only the single cluster's flag is sent. Its display mode and icon are not
            // recomputed.
            this.SendIconClusterFlag( clusterIndex, hyperlinkAllowed );
        }

        /// <summary>
        /// Refreshes all clusters.
        /// </summary>
        /// <param name="hyperlinkAllowed">if set to <c>true</c> [hyperlink allowed].</param>
        internal void RefreshAll( bool hyperlinkAllowed )
        {
            Layer.Host.FirePackageErrors();
            this.SendIconVisibility( hyperlinkAllowed );
        }

        /// <summary>
        /// The clusters, as the page reports them after clustering.
        /// </summary>
        internal global::System.Collections.Generic.List<global::Calvobex.GoogleMap.Features.Clusters.Cluster> ClusterRO => Clusters;
    }
}
