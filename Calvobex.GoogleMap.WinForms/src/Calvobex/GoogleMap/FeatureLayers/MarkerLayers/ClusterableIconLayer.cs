using Newtonsoft.Json;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    /// <summary>
    /// Provides a feature layer for the management and display of an icon group.
    /// </summary>   
    public sealed class ClusterableIconLayer
        : ClusertableMarkerLayer
    {
        #region fields
        /// <summary>
        /// Layer-wide flags copied onto icons by the setters below. Each setter loops over the
        /// current items only, so on an empty collection it just stores the value.
        /// </summary>
        private bool
            clusterClickable,
            clusterInspectable,
            showDescription,
            inspectable,
            clickable,
            doubleClickable,
            visible;
        /// <summary>
        /// Read back by ZIndex and passed to Collection.ResetIcon as an item index.
        /// </summary>
        private int
            zIndex;
        private bool
            draggable;
        #endregion

        #region properties

        #region properties public

        #region properties public JSON

        /// <summary>
        /// Determines wether a cluster can be clicked by a user.
        /// </summary>
        public bool ClusterClickable { get => clusterClickable; set => Clusters.RefreshAll(clusterClickable = value); }

        /// <summary>
        /// Indicates wheter a user can interact with each cluster object as a whole.
        /// </summary>
        public bool ClusterInspectable
        { get => clusterInspectable; }

        /// <summary>
        /// Indicates wheter the description of an icon is shown.
        /// </summary>
        public bool ShowDescription
        { get => showDescription; set { showDescription = value; for (int a = 0; a < Collection.Count; a++) Collection.SetShowDescription(a, value); } }

        /// <summary>
        /// Indicates wheter a user can interact with each icon object as a whole.
        /// </summary>
        public bool Inspectable
        { get => inspectable; set { inspectable = value; for (int a = 0; a < Collection.Count; a++) Collection.SetInspectable(a, value); } }

        /// <summary>
        /// Determines wether an icon can be clicked by a user.
        /// </summary>
        public bool Clickable
        { get => clickable; set { clickable = value; for (int a = 0; a < Collection.Count; a++) Collection.SetClickable(a, value); } }

        /// <summary>
        /// Determines wether an icon can be double clicked by a user.
        /// </summary>
        public bool DoubleClickable
            { get => doubleClickable; set { doubleClickable = value; for (int a = 0; a < Collection.Count; a++) Collection.SetDoubleClickable(a, value); } }

        /// <summary>
        /// Indicates wheter a user can interact with a layer.
        /// </summary>
        public override bool Visible { get => visible; set => visible = value; }

        /// <summary>
        /// Provides the item index of a front most layer item.
        /// </summary>
        /// <remarks>Input an item index, if all items have the same z index.</remarks>
        public int ZIndex
        { get => zIndex; set { if (value < 0) { return; } zIndex = value; if (Collection.Count == 0) { return; } Collection.ResetIcon(zIndex); } }

        /// <summary>
        /// Indicates wheter a layer can be dragged by a user.
        /// </summary>
        public bool Draggable
        { set { draggable = value; for (int a = 0; a < Collection.Count; a++) Collection.SetDraggable(a, value); } get { return draggable; } }

        /// <summary>
        /// Provides localized display settings for non-highlighted icons.
        /// </summary>
        public IconDisplaySettings DisplaySettings
        {
            get => GetDisplaySettings(DisplayModeOption.Normal) as IconDisplaySettings; set
            {
                // A null value is ignored and the current normal settings stay in place.
                if (value == null)
                {
                    return;
                }
                UpdateDisplaySettings(DisplayModeOption.Normal, value);
                // Runs after UpdateDisplaySettings, so each icon is reset once the layer already
                // holds the new normal settings. Null is passed per icon rather than a settings
                // object.
                for (int a = 0; a < Collection.Count; a++) Collection.SetDisplaySettings(a, DisplayModeOption.Normal, null);
            }
        }

        /// <summary>
        /// Provides localized display settings for highlighted icons.
        /// </summary>
        public IconDisplaySettings HighlightDisplaySettings
        {
            set
            {
                // A null value is ignored and the current highlight settings stay in place.
                if (value == null)
                {
                    return;
                }
                UpdateDisplaySettings(DisplayModeOption.Highlight, value);
                // Runs after UpdateDisplaySettings, so each icon is reset once the layer already
                // holds the new highlight settings.
                for (int a = 0; a < Collection.Count; a++) Collection.SetDisplaySettings(a, DisplayModeOption.Highlight, null);
            }
        }

        /// <summary>
        /// Provides localized, cluster display settings.
        /// </summary>
        public ClusterDisplaySettings ClusterDisplaySettings
        {
            get { return GetClusterDisplaySettings(DisplayModeOption.Normal); }
            set
            {
                // A null value is ignored and the current cluster settings stay in place.
                if (value == null)
                {
                    return;
                }
                UpdateClusterDisplaySettings(DisplayModeOption.Normal, value);
                // Cluster styles are pushed before the loop, so the clusters redrawn below pick up
                // the new normal settings.
                IconClusterExtensions.PushIconClusterStyles(Clusters);
                // Only clusters currently in normal mode are re-set, and highlighted clusters keep
                // their look. Each async call is started without being awaited, so the loop does
                // not wait for a cluster to finish.
                for (int a = 0; a < Clusters.Count; a++)
                    if (Clusters.GetDisplayMode(a) == DisplayModeOption.Normal) Clusters.SetDisplayModeAsync(a, DisplayModeOption.Normal);
            }
        }

        /// <summary>
        /// Provides localized, cluster display settings for highlighted clusters.
        /// </summary>
        public ClusterDisplaySettings ClusterHighlightDisplaySettings
        {
            get => GetClusterDisplaySettings(DisplayModeOption.Highlight); set
            {
                // A null value is ignored and the current highlight cluster settings stay in
                // place.
                if (value == null)
                {
                    return;
                }
                UpdateClusterDisplaySettings(DisplayModeOption.Highlight, value);
                // Only clusters currently in highlight mode are re-set, and the async calls are
                // not awaited.
                for (int a = 0; a < Clusters.Count; a++)
                    if (Clusters.GetDisplayMode(a) == DisplayModeOption.Highlight) Clusters.SetDisplayModeAsync(a, DisplayModeOption.Highlight);
            }
        }
        #endregion

        #region properties public javascript
        /// <summary>
        /// Provides the collection of all icon items within a layer.
        /// </summary>
        public ClusterableIconCollection Collection { get; private set; }

        /// <summary>
        /// Provides the collection of all clusters representing <see cref="Collection"/> within a layer.
        /// </summary>
        public ClusterableIconClusterCollection Clusters { get; private set; }
        #endregion
        #endregion
        #endregion

        #region constructors
        internal ClusterableIconLayer(MapRenderer a, string b, object e = null)
            : base(a, FeatureLayerTypeOption.ClusterableIconLayer, b, e)
        {
            ClusterDisplaySettings g;
            // Every click and inspect option starts enabled and the layer starts visible. Only
            // dragging starts disabled.
            clusterClickable = true;
            clusterInspectable = true;
            showDescription = true;
            inspectable = true;
            clickable = true;
            doubleClickable = true;
            visible = true;
            zIndex = 0;
            draggable = false;
            // Both collections take this layer as their owner and start empty.
            Collection = new ClusterableIconCollection(this);
            Clusters = new ClusterableIconClusterCollection(this);
            // Normal and highlight icon settings both start from the defaults of a new
            // IconDisplaySettings.
            SetDisplaySettings(DisplayModeOption.Normal, new IconDisplaySettings());
            SetDisplaySettings(DisplayModeOption.Highlight, new IconDisplaySettings());
            // In normal mode all five cluster sizes, ExtraSmall to ExtraLarge, share
            // ColorPalette.DefaultClusterColor.
            g = new ClusterDisplaySettings();
            g.SetClusterColor(ClusterSizeOption.Small, ColorPalette.DefaultClusterColor);
            g.SetClusterColor(ClusterSizeOption.Medium, ColorPalette.DefaultClusterColor);
            g.SetClusterColor(ClusterSizeOption.Large, ColorPalette.DefaultClusterColor);
            g.SetClusterColor(ClusterSizeOption.ExtraLarge, ColorPalette.DefaultClusterColor);
            g.SetClusterColor(ClusterSizeOption.SuperLarge, ColorPalette.DefaultClusterColor);
            SetClusterDisplaySettings(DisplayModeOption.Normal, g);
            // Highlighted clusters keep the defaults of a new ClusterDisplaySettings, with no
            // colors set here.
            SetClusterDisplaySettings(DisplayModeOption.Highlight, new ClusterDisplaySettings());
        }
        #endregion
    }
}
