/*
 * Holds the layer-wide flags and the Normal and Highlight styles for a layer of clusterable text
 * pins and their clusters. Each flag setter stores its field and then walks the pin collection by
 * index, applying the same value to every pin present at that moment. Pin styles and cluster
 * styles are kept per DisplayModeOption through the base class's settings methods. The constructor
 * seeds both modes for pins and clusters and creates the two collections, so Collection and
 * Clusters are non-null before any setter dereferences them.
 */
using System;
using System.Linq;

using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;

using FoamPinCollections = Calvobex.GoogleMap.Features.Collections.MarkerCollections.FoamPinCollection;
using ClusterableTextPinCollections = Calvobex.GoogleMap.Features.Collections.MarkerCollections.ClusterableTextPinCollection;
using ClusterableTextPinClusterCollections = Calvobex.GoogleMap.Features.Collections.ClusterCollections.ClusterableTextPinClusterCollection;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    #region ClusterableTextPinLayer Class
    /// <summary>
    /// The class is sealed and its constructor is internal, so only code in this assembly can
    /// create one.
    /// </summary>
    public sealed class ClusterableTextPinLayer : ClusertableMarkerLayer
    {
        #region Private
        /// <summary>
        /// Every flag defaults to true except draggable, which starts false; zIndex starts at 0.
        /// </summary>
        private bool clusterClickable = true;
        private bool clusterInspectable = true;
        private bool showDescription = true;
        private bool inspectable = true;
        private bool clickable = true;
        private bool dblClickable = true;
        private bool visible = true;
        private int zIndex = 0;
        private bool draggable = false;
        /// <summary>
        /// Both collection fields are hidden from the debugger view and are reached through the
        /// Collection and Clusters properties.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ClusterableTextPinCollections collection;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ClusterableTextPinClusterCollections clusterCollection;
        #endregion
        #region Interface
        #region Public
        #region Properties
        public bool ClusterClickable {
            get { return this.clusterClickable; }
            set {
                this.clusterClickable = value;

                Clusters.SetClusterVisibility(value);
            }
        }
        
        /// <summary>
        /// Like ClusterClickable, the value is stored and then passed to
        /// Clusters.SetClusterVisibility.
        /// </summary>
        public bool ClusterInspectable { get => clusterInspectable; set { this.clusterInspectable = value;
				Clusters.SetClusterVisibility(value);
			} }

        /// <summary>
        /// The per-pin loops here and in the setters below run from index 0 to Count - 1. With an
        /// empty collection only the field changes.
        /// </summary>
        public bool ShowDescription { get => showDescription; set { this.showDescription = value;
				for (int i = 0; i < Collection.Count; i++)
				{
					Collection.SetShowDescription(i, value);
				}
			
			} }
        public bool Inspectable { get => inspectable;
            set {
                this.inspectable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetInspectable(i, value);
                }
            } }

        public bool Clickable {
            get { return this.clickable; }
            set {
                this.clickable = value;

                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetClickable(i, value);
                }
            } }
        public bool DoubleClickable { get => dblClickable; set { this.dblClickable = value;
				for (int i = 0; i < Collection.Count; i++)
				{
					Collection.SetDoubleClickable(i, value);
				}
			} }

        public override bool Visible {
            get { return this.visible; }
            set
            {
                // The field is written first; with no pins this then returns at once.
                this.visible = value;
                if (Collection.Count < 1) return;
                Collection.ApplyLayerVisibility(value);
            }
        }
        public int ZIndex { get => zIndex;
            set {
                // Negative values are dropped without touching the stored value; for example,
                // setting -1 keeps zIndex at its previous value and reaches no pin. With no pins,
                // a non-negative value is stored and the setter returns.
                if (value < 0) return;

                this.zIndex = value;

                if (Collection.Count < 1) return;
                Collection.RemoveAt(this.zIndex);
            } }
        public bool Draggable { get => draggable;
            set {
                this.draggable = value;

                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDraggable(i, value);
                }
            } }

        public TextPinDisplaySettings DisplaySettings {
            // The stored Normal settings are cast with 'as', so this yields null if that slot
            // holds some other settings type.
            get => this.GetDisplaySettings(DisplayModeOption.Normal) as TextPinDisplaySettings;
            set {
                // Null is ignored. The layer's own Normal settings are replaced before the loop,
                // and each pin is then called with the Normal mode and a null settings argument
                // rather than the new value.
                if (value == null) return;
                this.UpdateDisplaySettings(DisplayModeOption.Normal, value);
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null);
                }
            } }
        public TextPinDisplaySettings HighlightDisplaySettings {
            get => this.GetDisplaySettings(DisplayModeOption.Highlight) as TextPinDisplaySettings;
            set {
                // Mirrors DisplaySettings for the Highlight mode: null is ignored, the layer copy
                // is updated, then each pin gets a Highlight call with null settings.
                if (value == null) return;
                this.UpdateDisplaySettings(DisplayModeOption.Highlight, value);
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null);
                }
            } }

        public ClusterDisplaySettings ClusterDisplaySettings {
            get => this.GetClusterDisplaySettings(DisplayModeOption.Normal);
            set {
                // Null is ignored; the layer's Normal cluster style is updated before the loop.
                if (value == null) return;
                this.UpdateClusterDisplaySettings(DisplayModeOption.Normal, value);
                for (int i = 0; i < Clusters.Count; i++)
                {
                    // Only clusters already in Normal mode are re-applied. For example, with modes
                    // Normal, Highlight and Normal at indexes 0 to 2, SetDisplayModeAsync is
                    // called for 0 and 2 only.
                    if (Clusters.GetDisplayMode(i) != DisplayModeOption.Normal) continue;
                    Clusters.SetDisplayModeAsync(i, DisplayModeOption.Normal);
                }
            } }
        public ClusterDisplaySettings ClusterHighlightDisplaySettings {
            get => this.GetClusterDisplaySettings(DisplayModeOption.Highlight);
            set {
                if (value == null) return;
                this.UpdateClusterDisplaySettings(DisplayModeOption.Highlight, value);
                for (int i = 0; i < Clusters.Count; i++)
                {
                    // Mirrors the Normal case: only clusters currently in Highlight mode get the
                    // mode applied again.
                    if (Clusters.GetDisplayMode(i) != DisplayModeOption.Highlight) continue;
                    Clusters.SetDisplayModeAsync(i, DisplayModeOption.Highlight);
                }
            } }

        /// <summary>
        /// Both setters are private and are only called in the constructor.
        /// </summary>
        public ClusterableTextPinCollections Collection { get => collection; private set => collection = value; }
        public ClusterableTextPinClusterCollections Clusters { get => clusterCollection; private set => clusterCollection = value; }
        #endregion  
        #region Constructor & Destructor
        internal ClusterableTextPinLayer(MapRenderer context, string id, object o = null) :
            base(context, FeatureLayerTypeOption.ClusterableTextPinLayer, id, o)
        {
            // Normal pins use default TextPinDisplaySettings; Highlight pins differ only in a
            // LightBlue fill.
            this.SetDisplaySettings(DisplayModeOption.Normal, new TextPinDisplaySettings());
            this.SetDisplaySettings(DisplayModeOption.Highlight, new TextPinDisplaySettings { FillColor = CalvobexColor.LightBlue});

            // Both collections receive this layer. They are created before any property setter can
            // run, because the setters loop over them.
            this.Collection = new ClusterableTextPinCollections(this);
            this.Clusters = new ClusterableTextPinClusterCollections(this);

            // *** Styling ***
            this.SetClusterDisplaySettings(DisplayModeOption.Normal, new ClusterDisplaySettings());

            // The highlight cluster style sets Purple for each of the five size options, while the
            // Normal cluster style above keeps the ClusterDisplaySettings defaults.
            var styling_H = new ClusterDisplaySettings();
            styling_H.SetClusterColor(ClusterSizeOption.Small, ColorPalette.Purple);
            styling_H.SetClusterColor(ClusterSizeOption.Medium, ColorPalette.Purple);
            styling_H.SetClusterColor(ClusterSizeOption.Large, ColorPalette.Purple);
            styling_H.SetClusterColor(ClusterSizeOption.ExtraLarge, ColorPalette.Purple);
            styling_H.SetClusterColor(ClusterSizeOption.SuperLarge, ColorPalette.Purple);
            this.SetClusterDisplaySettings(DisplayModeOption.Highlight, styling_H);
            // *** Styling ***
        }
        #endregion
        #endregion
        #endregion
    }
    #endregion
}
