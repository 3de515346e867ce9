/*
 * Manages a map layer of ball-pin markers that can be grouped into clusters, holding layer-wide
 * defaults for interaction flags, visibility, stacking order and display settings. Most setters
 * store the new value in a backing field and then push it to the markers in Collection or to the
 * cluster set in Clusters, so a change made after markers exist also reaches them. The constructor
 * builds both collections before anything else, because every setter reads Collection or Clusters
 * directly. Display settings are kept per DisplayModeOption through base-class methods, with
 * separate marker and cluster entries for Normal and Highlight modes.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    /// <summary>
    /// Sealed and built only through the internal constructor, which needs a MapRenderer and an id.
    /// </summary>
    public sealed class ClusterableBallPinLayer : ClusertableMarkerLayer
    {
        /// <summary>
        /// The constructor sets every flag below to true except draggable, which starts false, and
        /// sets zIndex to 0.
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
        private ClusterableBallPinCollection collection;
        private ClusterableBallPinClusterCollection clusters;

        #region ClusterProps

        public bool ClusterClickable
        {
            get
            {
                return clusterClickable;
            }
            set
            {
                // The field is stored before the extension helper is called with Clusters and the
                // new flag.
                clusterClickable = value;
                BallPinClusterExtensions.NotifyEnabled(Clusters, value);
            }
        }

        public bool ClusterInspectable
        {
            get
            {
                return clusterInspectable;
            }
            set
            {
                // Clusters are updated before the field is stored, so if SetVisibility throws, the
                // getter still returns the old value.
                Clusters.SetVisibility(value);

                clusterInspectable = value;
            }
        }

        #endregion

        #region CollectionProps

        public bool ShowDescription
        {
            get { return showDescription; }
            set
            {
                var x = value;
                // The field is stored first; with an empty Collection the loop does not run and
                // only the field changes.
                showDescription = x;

                for (int m = 0;
                     m < Collection.Count;
                     m++)
                {
                    Collection.SetShowDescription(m, value);
                }
            }
        }

        public bool Inspectable
        {
            get { return inspectable; }
            set
            {
                var x = value;
                // Uses the same store-then-apply pattern as ShowDescription, calling
                // SetInspectable once per marker index.
                inspectable = x;

                for (int m = 0;
                     m < Collection.Count;
                     m++)
                {
                    Collection.SetInspectable(m, value);
                }
            }
        }

        public bool Clickable
        {
            get { return clickable; }
            set
            {
                var x = value;
                // Each marker index from 0 to Count - 1 gets SetClickable with the new value.
                clickable = x;

                for (int m = 0;
                     m < Collection.Count;
                     m++)
                {
                    Collection.SetClickable(m, value);
                }
            }
        }

        public bool DoubleClickable
        {
            get
            {
                return doubleClickable;
            }
            set
            {
                var x = value;
                // Each marker index gets SetDoubleClickable; an empty collection leaves only the
                // field updated.
                doubleClickable = x;

                for (int m = 0;
                     m < Collection.Count;
                     m++)
                {
                    Collection.SetDoubleClickable(m, value);
                }
            }
        }

        public override bool Visible
        {
            get
            {
                var x = visible;

                return x;
            }
            set
            {
                // The field is always stored, even when there are no markers to update.
                visible = value;
                if (Collection.Count <= 0)
                {
                    return;
                }

                // Applied with one call for the whole collection rather than one call per marker.
                Collection.SetVisible(value);
            }
        }

        public int ZIndex
        {
            get
            {
                var x = zIndex;

                return x;
            }
            set
            {
                // Negative values are ignored silently, so setting -1 leaves the getter returning
                // the previous value, 0 after construction.
                if (value < 0)
                {
                    return;
                }

                zIndex = value;

                if (Collection.Count <= 0)
                {
                    return;
                }

                // The stored value is passed to Refresh once for the whole collection, and only
                // when it holds at least one marker.
                Collection.Refresh(zIndex);
            }
        }

        public bool Draggable
        {
            get
            {
                var x = draggable;

                return x;
            }
            set
            {
                var x = value;
                draggable = x;

                for (int m = 0;
                     m < Collection.Count;
                     m++)
                {
                    Collection.SetDraggable(m, value);
                }
            }
        }

        #endregion

        #region CollectionPropsFromSetting

        public BallPinDisplaySettings DisplaySettings
        {
            // The as cast yields null if the base class holds a settings object of another type
            // for Normal mode.
            get { return GetDisplaySettings(DisplayModeOption.Normal) as BallPinDisplaySettings; }
            set
            {
                // A null assignment is ignored and the previous settings stay in place.
                if (value == null)
                {
                    return;
                }

                UpdateDisplaySettings(DisplayModeOption.Normal, value);

                for (int m = 0;
                     m < Collection.Count;
                     m++)
                {
                    // The layer's Normal settings are replaced first, then each marker gets
                    // SetDisplaySettings for Normal mode with null as the third argument.
                    Collection.SetDisplaySettings(m, DisplayModeOption.Normal, null);
                }
            }
        }

        public BallPinDisplaySettings HighlightDisplaySettings
        {
            get
            {
                var x = GetDisplaySettings(DisplayModeOption.Highlight) as BallPinDisplaySettings;

                return x;
            }
            set
            {
                // Null is ignored here as well, keeping the existing Highlight settings.
                if (value == null)
                {
                    return;
                }
                UpdateDisplaySettings(DisplayModeOption.Highlight, value);

                for (int m = 0;
                     m < Collection.Count;
                     m++)
                {
                    // Same order as the Normal setter: layer settings first, then each marker gets
                    // SetDisplaySettings for Highlight with null.
                    Collection.SetDisplaySettings(m, DisplayModeOption.Highlight, null);
                }
            }
        }

        #endregion

        #region ClusterPropsFromSettings

        public ClusterDisplaySettings ClusterDisplaySettings
        {
            get { return GetClusterDisplaySettings(DisplayModeOption.Normal); }
            set
            {
                if (value == null)
                {
                    return;
                }

                UpdateClusterDisplaySettings(DisplayModeOption.Normal, value);

                // Only the Normal cluster setter calls SendClusterColors; the Highlight setter
                // skips it.
                BallPinClusterExtensions.SendClusterColors(Clusters);

                for (int m = 0;
                     m < Clusters.Count;
                     m++)
                {
                    var x = Clusters.GetDisplayMode(m);

                    // Only clusters whose current mode is Normal get their mode re-applied;
                    // clusters in other modes are skipped.
                    if (x != DisplayModeOption.Normal)
                    {
                        continue;
                    }

                    // The async call is not awaited, so the loop moves on before each cluster has
                    // finished updating.
                    Clusters.SetDisplayModeAsync(m, x);
                }
            }
        }

        public ClusterDisplaySettings ClusterHighlightDisplaySettings
        {
            get
            {
                var x = GetClusterDisplaySettings(DisplayModeOption.Highlight);

                return x;
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                UpdateClusterDisplaySettings(DisplayModeOption.Highlight, value);

                for (int m = 0;
                     m < Clusters.Count;
                     m++)
                {
                    var x = Clusters.GetDisplayMode(m);

                    // Mirrors the Normal case: only clusters currently in Highlight mode get their
                    // mode re-applied.
                    if (x != DisplayModeOption.Highlight)
                    {
                        continue;
                    }

                    Clusters.SetDisplayModeAsync(m, x);
                }
            }
        }

        #endregion

        #region MarkerCollection

        /// <summary>
        /// The private setter is used only by the constructor in this class, so the collection is
        /// fixed for the layer's lifetime.
        /// </summary>
        public ClusterableBallPinCollection Collection
        {
            get
            {
                return collection;
            }
            private set
            {
                collection = value;
            }
        }

        #endregion

        #region ClusterCollection

        public ClusterableBallPinClusterCollection Clusters
        {
            get
            {
                return clusters;
            }
            private set
            {
                clusters = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Passes FeatureLayerTypeOption.ClusterableBallPinLayer to the base constructor together
        /// with the renderer, id and optional tag.
        /// </summary>
        internal ClusterableBallPinLayer(MapRenderer mapRenderer,
                                      string id,
                                      object tag = null) : base(
                                                     mapRenderer,
                                                     FeatureLayerTypeOption.
                                                     ClusterableBallPinLayer, id, tag)
        {
            // Both collections are created first and given this layer, since every property setter
            // dereferences them.
            Collection = new ClusterableBallPinCollection(this);
            Clusters = new ClusterableBallPinClusterCollection(this);

            // Fields are assigned directly instead of through the properties, so nothing is pushed
            // to the still-empty collections.
            clusterClickable = true;
            clusterInspectable = true;
            showDescription = true;
            inspectable = true;
            clickable = true;
            doubleClickable = true;
            visible = true;
            zIndex = 0;
            draggable = false;

            // Defaults use SetDisplaySettings rather than the UpdateDisplaySettings call that the
            // property setters use; the Highlight entry differs only by a LightBlue fill.
            SetDisplaySettings(DisplayModeOption.Normal, new BallPinDisplaySettings());
            SetDisplaySettings(DisplayModeOption.Highlight,
                               new BallPinDisplaySettings
                               {
                                   FillColor = CalvobexColor.LightBlue
                               });

            // Normal cluster settings start from a default ClusterDisplaySettings object.
            SetClusterDisplaySettings(DisplayModeOption.Normal, new ClusterDisplaySettings());

            ClusterDisplaySettings clusterdisplaysettings = new ClusterDisplaySettings();

            // All five cluster sizes, Small through SuperLarge, get the same
            // ColorPalette.HighlightColor in the Highlight cluster settings.
            clusterdisplaysettings.SetClusterColor(ClusterSizeOption.Small, ColorPalette.HighlightColor);
            clusterdisplaysettings.SetClusterColor(ClusterSizeOption.Medium, ColorPalette.HighlightColor);
            clusterdisplaysettings.SetClusterColor(ClusterSizeOption.Large, ColorPalette.HighlightColor);
            clusterdisplaysettings.SetClusterColor(ClusterSizeOption.ExtraLarge, ColorPalette.HighlightColor);
            clusterdisplaysettings.SetClusterColor(ClusterSizeOption.SuperLarge, ColorPalette.HighlightColor);

            SetClusterDisplaySettings(DisplayModeOption.Highlight, clusterdisplaysettings);
        }

        #endregion
    }
}
