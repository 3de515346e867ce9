/*
 * Holds one map layer of char pins that can be grouped into clusters. It keeps layer-wide flags
 * and display settings and pushes each change out to its pin collection and its cluster
 * collection. The constructor creates both collections, installs default Normal and Highlight
 * settings for pins and clusters, and fills the flag fields directly. After that, each property
 * setter first stores its value in a backing field and then walks the pins or clusters to apply
 * it, so getters report the last value set rather than querying the collections.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using System.Diagnostics;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    /// <summary>
    /// Describes a filled char pin marker layer
    /// </summary>
    public sealed class ClusterableCharPinLayer : ClusertableMarkerLayer
    {
        #region Private Attributes
        /// <summary>
        /// Backing fields for the cluster flags; the getters return these directly, and the
        /// constructor sets both to true.
        /// </summary>
        private bool clusterClickable;
        private bool clusterInspectable;
        /// <summary>
        /// Per-pin flags; each setter below stores the new value here before applying it pin by
        /// pin, so the value is kept even when the collection is empty.
        /// </summary>
        private bool showDescription, inspectable, clickable, doubleClickable;

        private bool visible;
        private int zIndex;
        private bool draggable;

        /// <summary>
        /// Hidden from the debugger's variable view; the same objects stay reachable through the
        /// Collection and Clusters properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ClusterableCharPinCollection collection;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ClusterableCharPinClusterCollection clusterCollection;
        #endregion
        #region Properties
        /// <summary>
        /// Parameter indicating whether the cluster is clickable
        /// </summary>
        public bool ClusterClickable
        {
            get
            {
                return clusterClickable;
            }
            set
            {
                clusterClickable = value;
                Clusters.SetAllClustersVisibility(value);
            }
        }

        /// <summary>
        /// Parameter indicating whether cluster can be viewed in the info window 
        /// </summary>
        public bool ClusterInspectable
        {
            get
            {
                return clusterInspectable;
            }
            set
            {
                clusterInspectable = value;
                // The whole cluster collection is passed with the new flag in one call, unlike the
                // pin setters, which loop over each index.
                PinClusterExtensions.SetPinClusterEnabled(Clusters, value);
            }
        }

        /// <summary>
        /// Parameter indicating whether to show description in hint
        /// </summary>
        public bool ShowDescription
        {
            get
            {
                return showDescription;
            }
            set
            {
                showDescription = value;
                // Pushes the flag to each pin by index; with zero pins the loop does nothing, but
                // the field above still holds the new value.
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetShowDescription(i, value);
                }
            }
        }

        /// <summary>
        /// Whether it can be viewed in the info window
        /// </summary>
        public bool Inspectable
        {
            get
            {
                return inspectable;
            }
            set
            {
                inspectable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetInspectable(i, value);
                }
            }
        }

        /// <summary>
        /// Whether it can be click
        /// </summary>
        public bool Clickable
        {
            get { return clickable; }
            set
            {
                clickable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetClickable(i, value);
                }
            }
        }

        /// <summary>
        /// Whether it can be doubleclick
        /// </summary>
        public bool DoubleClickable
        {
            get
            {
                return doubleClickable;
            }
            set
            {
                doubleClickable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDoubleClickable(i, value);
                }
            }
        }

        /// <summary>
        /// Whether there is visible
        /// </summary>
        public override bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
                // With no pins the collection is not touched, yet the field is already updated, so
                // Visible reads back the new value.
                if (Collection.Count <= 0) return;
                Collection.SetVisibility(value);
            }
        }

        /// <summary>
        /// Sets the z-index
        /// </summary>
        public int ZIndex
        {
            get { return zIndex; }
            set
            {
                // Negative values are dropped without changing anything: setting -1 leaves zIndex
                // at its previous value, which is 0 after construction.
                if (value < 0) return;
                zIndex = value;
                if (Collection.Count <= 0) return;
                // One redraw call on the whole collection with the stored index, rather than a
                // per-pin loop like the flags.
                Collection.RedrawPin(zIndex);
            }
        }

        /// <summary>
        /// Whether the pins can be dragged
        /// </summary>
        public bool Draggable
        {
            get { return draggable; }
            set
            {
                draggable = value;
                // Same per-index push as the other pin flags; draggable starts false, so this loop
                // is what turns dragging on for existing pins.
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDraggable(i, value);
                }
            }
        }

        /// <summary>
        /// Setting of normal pin display
        /// </summary>
        public CharPinDisplaySettings DisplaySettings
        {
            get
            {
                return GetDisplaySettings(DisplayModeOption.Normal) as CharPinDisplaySettings;
            }
            set
            {
                // A null value is ignored, so the current Normal pin settings stay in place.
                if (value == null) return;
                UpdateDisplaySettings(DisplayModeOption.Normal, value);
                for (int i = 0; i < Collection.Count; i++)
                {
                    // The layer-level Normal settings were updated above; each pin is then
                    // re-applied for Normal mode with null as its per-pin settings argument.
                    Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null);
                }
            }
        }

        /// <summary>
        /// Setting of highlight pin display
        /// </summary>
        public CharPinDisplaySettings HighlightDisplaySettings
        {
            get { return GetDisplaySettings(DisplayModeOption.Highlight) as CharPinDisplaySettings; }
            set
            {
                if (value == null) return;
                UpdateDisplaySettings(DisplayModeOption.Highlight, value);
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null);
                }
            }
        }

        /// <summary>
        /// Settings of cluster display
        /// </summary>
        public ClusterDisplaySettings ClusterDisplaySettings
        {
            get
            {
                return GetClusterDisplaySettings(DisplayModeOption.Normal);
            }
            set
            {
                if (value == null) return;
                UpdateClusterDisplaySettings(DisplayModeOption.Normal, value);
                for (int i = 0; i < Clusters.Count; i++)
                {
                    // Only clusters currently in Normal mode are re-applied. For example, with
                    // three clusters, two in Normal and one in Highlight, SetDisplayModeAsync runs
                    // for the two Normal indices and the Highlight one is not touched here.
                    DisplayModeOption mode = Clusters.GetDisplayMode(i);
                    if (mode == DisplayModeOption.Normal)
                    {
                        Clusters.SetDisplayModeAsync(i, mode);
                    }
                }
            }
        }

        /// <summary>
        /// Settings of cluster highlight display
        /// </summary>
        public ClusterDisplaySettings ClusterHighlightDisplaySettings
        {
            get
            {
                return GetClusterDisplaySettings(DisplayModeOption.Highlight);
            }
            set
            {
                if (value == null) return;
                UpdateClusterDisplaySettings(DisplayModeOption.Highlight, value);
                for (int i = 0; i < Clusters.Count; i++)
                {
                    DisplayModeOption mode = Clusters.GetDisplayMode(i);
                    // Mirror of the Normal setter: only clusters currently in Highlight mode get
                    // SetDisplayModeAsync with that mode, and the call is not awaited.
                    if (mode == DisplayModeOption.Highlight)
                    {
                        Clusters.SetDisplayModeAsync(i, mode);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the collection
        /// </summary>
        public ClusterableCharPinCollection Collection
        {
            get { return collection; }
            // The private setter means the collections are assigned only in the constructor.
            private set { collection = value; }
        }

        /// <summary>
        /// Gets the cluster collection
        /// </summary>
        public ClusterableCharPinClusterCollection Clusters
        {
            get { return clusterCollection; }
            private set { clusterCollection = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        internal ClusterableCharPinLayer(MapRenderer map, string layerId, object tag = null)
            : base(map, FeatureLayerTypeOption.CharPinLayer, layerId, tag)
        {
            // Collections
            Collection = new ClusterableCharPinCollection(this);
            // Both collections are built before anything else, because every property setter
            // indexes into them.
            Clusters = new ClusterableCharPinClusterCollection(this);

            // The setting of the cluster (normal and highlight)
            ClusterDisplaySettings clusterDisplaySettings = new ClusterDisplaySettings();
            // One settings object gets black for Medium here, is registered for Highlight, and
            // then gets black for the other four sizes. Normal instead gets a separate fresh
            // ClusterDisplaySettings with its own defaults.
            clusterDisplaySettings.SetClusterColor(ClusterSizeOption.Medium, CalvobexColor.Black);
            SetClusterDisplaySettings(DisplayModeOption.Normal, new ClusterDisplaySettings());
            SetClusterDisplaySettings(DisplayModeOption.Highlight, clusterDisplaySettings);
            clusterDisplaySettings.SetClusterColor(ClusterSizeOption.Small, CalvobexColor.Black);
            clusterDisplaySettings.SetClusterColor(ClusterSizeOption.Large, CalvobexColor.Black);
            clusterDisplaySettings.SetClusterColor(ClusterSizeOption.ExtraLarge, CalvobexColor.Black);
            clusterDisplaySettings.SetClusterColor(ClusterSizeOption.SuperLarge, CalvobexColor.Black);

            // Fields are assigned directly, not through the properties, so no cluster calls are
            // made during construction.
            clusterClickable = true;
            clusterInspectable = true;

            // Settings for normal pin display
            SetDisplaySettings(DisplayModeOption.Normal, new CharPinDisplaySettings());

            // Settings for highlight pin display
            SetDisplaySettings(DisplayModeOption.Highlight, new CharPinDisplaySettings()
            {
                FillColor = CalvobexColor.LightBlue,
            });

            // Pin defaults are written to the fields only, and no pin is iterated here:
            // description, inspect, click and double-click on, dragging off, visible, z-index 0.
            showDescription = true;

            inspectable = true;
            clickable = true;
            doubleClickable = true;
            draggable = false;
            visible = true;
            zIndex = 0;
        }
        #endregion
    }
}
