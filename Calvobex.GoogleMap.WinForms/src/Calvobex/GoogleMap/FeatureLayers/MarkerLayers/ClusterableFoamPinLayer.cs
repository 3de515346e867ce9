/*
 * Holds a set of foam pins and their clusters, keeps layer-wide interaction flags, a z-index and
 * per-mode display settings, and pushes each change down to the two collections. Each setter
 * stores the value in a backing field and then applies it, either pin by pin by index or through a
 * single call on the collection. Pin and cluster display settings live on the layer through the
 * base class's Update and Get methods, and the setters then touch the pins or clusters so they
 * take the change up. Every setter dereferences Collection or Clusters, so both must exist, which
 * the constructor ensures before any setter can run.
 */
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;
using System.Diagnostics;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    public sealed class ClusterableFoamPinLayer : ClusertableMarkerLayer
    {
        /// <summary>
        /// Layer-wide defaults that the getters return. They are kept beside the collections
        /// because the setters copy a value into each existing pin or cluster only at the moment it
        /// is set.
        /// </summary>
        private bool clusterClickable;
        private bool clusterInspectable;
        private bool showDescription;
        private bool inspectable;
        private bool clickable;
        private bool doubleClickable;
        private bool visible;
        private int zIndex;
        private bool draggable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ClusterableFoamPinCollection collection;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ClusterableFoamPinClusterCollection clusters;

        public ClusterableFoamPinClusterCollection Clusters
        {
            get
            {
                return this.clusters;
            }
            private set
            {
                this.clusters = value;
            }
        }

        public bool ClusterClickable
        {
            get
            {
                return this.clusterClickable;
            }
            set
            {
                this.clusterClickable = value;
                // The new value goes to the clusters in a single call rather than a loop over
                // cluster indexes.
                this.Clusters.RefreshDisplay(value);
            }
        }

        public bool ClusterInspectable
        {
            get
            {
                return this.clusterInspectable;
            }
            set
            {
                this.clusterInspectable = value;
                this.Clusters.SetInspectable(value);
            }
        }

        public bool ShowDescription
        {
            get
            {
                return this.showDescription;
            }
            set
            {
                this.showDescription = value;
                // The loop reads Count on every pass and sets each pin by index from 0 to Count -
                // 1; with no pins the flag is only stored.
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetShowDescription(i, value);
                }
            }
        }

        public bool Inspectable
        {
            get
            {
                return this.inspectable;
            }
            set
            {
                this.inspectable = value;
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetInspectable(i, value);
                }
            }
        }

        public bool Clickable
        {
            get
            {
                return this.clickable;
            }
            set
            {
                this.clickable = value;
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetClickable(i, value);
                }
            }
        }

        public bool DoubleClickable
        {
            get { return this.doubleClickable; }
            set
            {
                this.doubleClickable = value;
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetDoubleClickable(i, value);
                }
            }
        }

        public override bool Visible
        {
            get { return this.visible; }
            set
            {
                // The value is stored first; with no pins this then returns at once.
                this.visible = value;
                // With pins present, a single SetHighlighted call on the collection applies the
                // flag to all pins at once.
                if (this.Collection.Count == 0)
                {
                    return;
                }
                this.Collection.SetHighlighted(value);
            }
        }

        public int ZIndex
        {
            get { return this.zIndex; }
            set
            {
                // Negative values are dropped without changing the stored field, so setting -1
                // when the z-index is 3 leaves it at 3. Zero is accepted.
                if (value < 0)
                {
                    return;
                }
                this.zIndex = value;
                if (this.Collection.Count == 0)
                {
                    return;
                }
                // For example, setting 5 with pins present stores 5 and then calls
                // SetRenderOrder(5) once on the whole collection.
                this.Collection.SetRenderOrder(this.zIndex);
            }
        }

        public bool Draggable
        {
            get
            {
                return this.draggable;
            }
            set
            {
                this.draggable = value;
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetDraggable(i, value);
                }
            }
        }

        public FoamPinDisplaySettings DisplaySettings
        {
            // The "as" cast yields null if the settings stored for Normal are not
            // FoamPinDisplaySettings.
            get { return GetDisplaySettings(DisplayModeOption.Normal) as FoamPinDisplaySettings; }
            set
            {
                // A null value is ignored, so the current settings stay in force.
                if (value == null)
                {
                    return;
                }
                // The layer-wide Normal settings are replaced first. Each pin then gets
                // SetDisplaySettings with null for Normal, so the loop runs against the new layer
                // settings.
                this.UpdateDisplaySettings(DisplayModeOption.Normal, value);
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null);
                }
            }
        }

        public FoamPinDisplaySettings HighlightDisplaySettings
        {
            get
            {
                return this.GetDisplaySettings(DisplayModeOption.Highlight) as FoamPinDisplaySettings;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                // Works like DisplaySettings but for Highlight mode; pins keep their Normal
                // settings untouched.
                this.UpdateDisplaySettings(DisplayModeOption.Highlight, value);
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null);
                }
            }
        }

        public ClusterDisplaySettings ClusterDisplaySettings
        {
            get
            {
                return this.GetClusterDisplaySettings(DisplayModeOption.Normal);
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                // After storing the settings, the cluster collection is handed to
                // PushFoamPinClusterStyles. Only clusters whose current mode is Normal then have
                // that mode set again, so highlighted clusters keep their look until they return
                // to Normal.
                this.UpdateClusterDisplaySettings(DisplayModeOption.Normal, value);
                FoamPinClusterExtensions.PushFoamPinClusterStyles(this.Clusters);
                for (int i = 0; i < this.Clusters.Count; i++)
                {
                    DisplayModeOption displayMode = this.Clusters.GetDisplayMode(i);
                    if (displayMode == DisplayModeOption.Normal)
                    {
                        this.Clusters.SetDisplayModeAsync(i, displayMode);
                    }
                }
            }
        }

        public ClusterDisplaySettings ClusterHighlightDisplaySettings
        {
            get
            {
                return this.GetClusterDisplaySettings(DisplayModeOption.Highlight);
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                this.UpdateClusterDisplaySettings(DisplayModeOption.Highlight, value);
                // Stores the Highlight settings and sets the mode again only on clusters now in
                // Highlight mode. A cluster in Normal mode picks these settings up later when its
                // mode changes.
                for (int i = 0; i < this.Clusters.Count; i++)
                {
                    DisplayModeOption displayMode = this.Clusters.GetDisplayMode(i);
                    if (displayMode == DisplayModeOption.Highlight)
                    {
                        this.Clusters.SetDisplayModeAsync(i, displayMode);
                    }
                }
            }
        }

        public ClusterableFoamPinCollection Collection
        {
            get
            {
                return this.collection;
            }
            private set
            {
                this.collection = value;
            }
        }

        /// <summary>
        /// Fields are assigned directly rather than through the properties, because every property
        /// setter reaches into Collection or Clusters, which do not exist until they are created
        /// further down. Setting z-index 0 and visible true here therefore sends nothing to any
        /// pin.
        /// </summary>
        internal ClusterableFoamPinLayer(MapRenderer applicationMain, string name, object tag = null)
            : base(applicationMain, FeatureLayerTypeOption.ClusterableFoamPinLayer, name, tag)
        {
            this.zIndex = 0;
            this.draggable = false;
            this.clusterInspectable = true;
            this.showDescription = true;
            this.inspectable = true;
            this.clickable = true;
            this.clusterClickable = true;
            this.doubleClickable = true;
            this.visible = true;
            // Both collections receive this layer, and they are created before any display
            // settings are registered.
            this.Collection = new ClusterableFoamPinCollection(this);
            this.Clusters = new ClusterableFoamPinClusterCollection(this);
            // Normal pins use default FoamPinDisplaySettings, and highlighted pins differ only by
            // a LightBlue fill.
            this.SetDisplaySettings(DisplayModeOption.Normal, new FoamPinDisplaySettings());
            this.SetDisplaySettings(DisplayModeOption.Highlight, new FoamPinDisplaySettings
            {
                FillColor = CalvobexColor.LightBlue
            });
            this.SetClusterDisplaySettings(DisplayModeOption.Normal, new ClusterDisplaySettings());
            // The Highlight cluster settings start from defaults and set the same
            // ClusterHighlightColor for each of the five cluster sizes, Small through SuperLarge,
            // so a highlighted cluster looks the same whatever its size.
            ClusterDisplaySettings clusterDisplaySettings = new ClusterDisplaySettings();
            clusterDisplaySettings.SetClusterColor(ClusterSizeOption.Small, ColorPalette.ClusterHighlightColor);
            clusterDisplaySettings.SetClusterColor(ClusterSizeOption.Medium, ColorPalette.ClusterHighlightColor);
            clusterDisplaySettings.SetClusterColor(ClusterSizeOption.Large, ColorPalette.ClusterHighlightColor);
            clusterDisplaySettings.SetClusterColor(ClusterSizeOption.ExtraLarge, ColorPalette.ClusterHighlightColor);
            clusterDisplaySettings.SetClusterColor(ClusterSizeOption.SuperLarge, ColorPalette.ClusterHighlightColor);
            this.SetClusterDisplaySettings(DisplayModeOption.Highlight, clusterDisplaySettings);
        }
    }
}
