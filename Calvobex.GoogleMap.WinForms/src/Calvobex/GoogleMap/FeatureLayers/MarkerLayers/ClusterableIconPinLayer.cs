/*
 * Manages a map layer of clusterable icon pins, keeping one pin collection and one cluster
 * collection, both created in the constructor with the layer as their owner. Most behaviour
 * properties store a flag in a backing field and also push the value to the collections, either
 * once per pin index or once for the whole collection. The display settings setters first store
 * layer-level settings for a display mode, then touch each pin or cluster in that mode. The
 * constructor sets every default straight into the backing fields, so none of the setters run
 * during construction.
 */
using System.Diagnostics.CodeAnalysis;

using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    #region ClusterableIconPinLayer

    /// <summary>
    ///  Defines a layer that contains a collection of located, color-customizable pinpoints on the Google Map that have a count, and can be clustered.
    /// </summary>
    public sealed class ClusterableIconPinLayer : ClusertableMarkerLayer
    {
        /// <summary>
        /// Backs Visible. It starts as true and is kept even when the collection is empty.
        /// </summary>
        private bool pbWVisible;

        #region Background Variable

        private bool pbXClusterClickable;
        private bool pbYClusterInspectable;
        private bool pbZShowDescription;
        private bool pbAInspectable;
        private bool pbBClickable;
        private bool pbCDoubleClickable;
        private int pbDZIndex;
        private bool pbEDraggable;
        #endregion

        #region Clusters

        #region ClusterClickable

        /// <summary>
        /// The value goes to Clusters.RefreshClusters before it is stored, so during that call this
        /// getter still returns the previous value.
        /// </summary>
        public bool ClusterClickable
        {
            set
            {
                Clusters.RefreshClusters ( value );

                pbXClusterClickable = value;
            }
            get => pbXClusterClickable;
        }

        #endregion

        #region ClusterInspectable

        /// <summary>
        /// The order here is the reverse of ClusterClickable: the field is stored first, then the
        /// clusters are notified through the extension helper.
        /// </summary>
        public bool ClusterInspectable
        {
            get => pbYClusterInspectable;
            set
            {
                pbYClusterInspectable = value;
                IconPinClusterExtensions.NotifyIconPinEnabled(Clusters, value);
            }
        }

        #endregion

        #endregion

        #region Common

        #region ShowDescription

        public bool ShowDescription
        {
            get { return pbZShowDescription; }
            set
            {
                // The value is pushed to each pin index one at a time. With zero pins the loop
                // does nothing and only the backing field changes.
                for ( var i = 0; i < Collection.Count; i++ )
                {
                    Collection.SetShowDescription ( i, value );
                }

                pbZShowDescription = value;
            }
        }

        #endregion

        #region Inspectable

        /// <summary>
        /// Same pattern as ShowDescription: each existing pin gets the value, then the flag is
        /// stored. The constructor default is true.
        /// </summary>
        public bool Inspectable
        {
            set
            {
                for ( var i = 0; i < Collection.Count; i++ )
                {
                    Collection.SetInspectable ( i, value );
                }

                pbAInspectable = value;
            }
            get => pbAInspectable;
        }

        #endregion

        #region Clickable

        /// <summary>
        /// Each pin index receives the flag before it is stored. The constructor starts this at
        /// true.
        /// </summary>
        public bool Clickable
        {
            set
            {
                for ( var i = 0; i < Collection.Count; i++ )
                {
                    Collection.SetClickable ( i, value );
                }

                pbBClickable = value;
            }
            get => pbBClickable;
        }

        #endregion

        #region DoubleClickable

        /// <summary>
        /// Each pin index receives the flag before it is stored. The constructor starts this at
        /// true.
        /// </summary>
        public bool DoubleClickable
        {
            get { return pbCDoubleClickable; }
            set
            {
                for ( var i = 0; i < Collection.Count; i++ )
                {
                    Collection.SetDoubleClickable ( i, value );
                }

                pbCDoubleClickable = value;
            }
        }

        #endregion

        #region Visible

        /// <summary>
        /// Unlike the per-pin setters, this applies the value through a single SetCollectionEnabled
        /// call for the whole collection.
        /// </summary>
        public override bool Visible
        {
            set
            {
                // pbWVisible is stored first; with no pins in the collection the call then returns
                // at once.
                pbWVisible = value;

                if ( Collection.Count <= 0 )
                {
                    return;
                }

                Collection.SetCollectionEnabled ( value );
            }
            get => pbWVisible;
        }

        #endregion

        #region ZIndex

        /// <summary>
        /// For example, setting 5 with three pins stores 5 and calls SetZIndex(5) once for the
        /// whole collection. Setting -1 keeps the earlier index and makes no call.
        /// </summary>
        public int ZIndex
        {
            get { return pbDZIndex; }
            set
            {
                // The guard rejects a negative incoming value; the value is stored
                // before the empty check below, so a later add still sees the new index.
                if ( value < 0 )
                {
                    return;
                }

                pbDZIndex = value;

                if ( Collection.Count <= 0 )
                {
                    return;
                }

                Collection.SetZIndex ( pbDZIndex );
            }
        }

        #endregion

        #region Draggable

        /// <summary>
        /// Each pin index receives the flag before it is stored. The constructor default is false,
        /// so pins start fixed in place.
        /// </summary>
        public bool Draggable
        {
            set
            {
                for ( var i = 0; i < Collection.Count; i++ )
                {
                    Collection.SetDraggable ( i, value );
                }

                pbEDraggable = value;
            }
            get => pbEDraggable;
        }

        #endregion

        #endregion

        #region DisplaySettings in PlotLayer

        #region DisplaySettings

        /// <summary>
        /// A null value is ignored and the current settings are kept. The getter uses an as cast,
        /// so it yields null if the stored Normal settings are not IconPinDisplaySettings.
        /// </summary>
        public IconPinDisplaySettings DisplaySettings
        {
            set
            {
                if ( value == null )
                {
                    return;
                }
                else { }

                // The layer-level Normal settings are replaced before the per-pin loop below runs.
                UpdateDisplaySettings ( DisplayModeOption.Normal, value );

                for ( var i = 0; i < Collection.Count; i++ )
                {
                    // Each pin index is passed null for the Normal mode once the layer-level
                    // settings have changed.
                    Collection.SetDisplaySettings ( i, DisplayModeOption.Normal, null );
                }
            }
            get
            {
                return GetDisplaySettings ( DisplayModeOption.Normal ) as IconPinDisplaySettings;
            }
        }

        #endregion

        #region HighlightDisplaySettings

        /// <summary>
        /// This is the Highlight counterpart of DisplaySettings and follows the same null guard,
        /// store-then-loop order and as cast. Its default from the constructor has a light blue
        /// fill.
        /// </summary>
        public IconPinDisplaySettings HighlightDisplaySettings
        {
            set
            {
                if ( value == null )
                {
                    return;
                }
                else { }

                UpdateDisplaySettings ( DisplayModeOption.Highlight, value );

                for ( var i = 0; i < Collection.Count; i++ )
                {
                    Collection.SetDisplaySettings ( i, DisplayModeOption.Highlight, null );
                }
            }
            get
            {
                return GetDisplaySettings ( DisplayModeOption.Highlight ) as IconPinDisplaySettings;
            }
        }

        #endregion

        #endregion

        #region DisplaySettings in Feature

        #region DisplaySettings

        /// <summary>
        /// Unlike the Highlight cluster setter, this one also calls NotifyIconPinClusterColors
        /// after storing the new Normal settings.
        /// </summary>
        public ClusterDisplaySettings ClusterDisplaySettings
        {
            get { return GetClusterDisplaySettings(DisplayModeOption.Normal); }
            set
            {
                if ( value == null )
                {
                    return;
                }
                else { }

                UpdateClusterDisplaySettings ( DisplayModeOption.Normal, value );

                IconPinClusterExtensions.NotifyIconPinClusterColors ( Clusters );

                // Only clusters currently in Normal mode get their mode set again. For example,
                // with modes Normal, Highlight, Normal at indexes 0 to 2, only indexes 0 and 2 get
                // the call.
                for ( var i = 0; i < Clusters.Count; i++ )
                {
                    var optDisplayMode = Clusters.GetDisplayMode ( i );

                    if ( optDisplayMode == DisplayModeOption.Normal )
                    {
                        Clusters.SetDisplayModeAsync ( i, optDisplayMode );
                    }
                }
            }
        }

        /// <summary>
        /// This is the Highlight counterpart of ClusterDisplaySettings. It reapplies the mode only
        /// to clusters now in Highlight and sends no colour notification.
        /// </summary>
        public ClusterDisplaySettings ClusterHighlightDisplaySettings
        {
            set
            {
                if ( value == null )
                {
                    return;
                }
                else { }

                UpdateClusterDisplaySettings ( DisplayModeOption.Highlight, value );

                for ( var i = 0; i < Clusters.Count; i++ )
                {
                    var optDisplayMode = Clusters.GetDisplayMode ( i );

                    if ( optDisplayMode == DisplayModeOption.Highlight )
                    {
                        Clusters.SetDisplayModeAsync ( i, optDisplayMode );
                    }
                }
            }
            get
            {
                return GetClusterDisplaySettings ( DisplayModeOption.Highlight );
            }
        }
        #endregion

        #endregion

        #region Collections

        #region Collection
        /// <summary>
        /// Assigned only in the constructor. Every setter above reads it, which is why it is
        /// created before anything else there.
        /// </summary>
        public ClusterableIconPinCollection Collection { get; private set; }

        #endregion

        #region Clusters
        public ClusterableIconPinClusterCollection Clusters { get; private set; }

        #endregion

        #endregion

        #region ClusterableIconPinLayer ( 생성자 )

        /// <summary>
        ///  <see cref="ClusterableIconPinLayer" /> 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        /// <param name="sender"> Back-end 연결 개체 </param>
        /// <param name="strName"> 기능 레이어 이름 </param>
        /// <param name="objTag"> 객체 꼬리표 </param>
        internal ClusterableIconPinLayer ( MapRenderer sender,
                                           string strName,
                                           object objTag = null )
            : base ( sender,
                     FeatureLayerTypeOption.ClusterableIconPinLayer,
                     strName,
                     objTag )
        {
            // Both collections are built first and receive this layer, so the later defaults and
            // any setter call find them in place.
            Collection = new ClusterableIconPinCollection ( this );
            Clusters = new ClusterableIconPinClusterCollection ( this );

            // This one instance gets the same colour for all five cluster sizes and is registered
            // for Highlight mode.
            var settingMarkerClusterDisplay = new ClusterDisplaySettings ( );

            pbAInspectable = true;

            pbWVisible = true;
            pbEDraggable = false;

            // Normal pins start with default icon pin settings. Highlight pins get a second
            // default instance that differs only by its light blue fill.
            SetDisplaySettings ( DisplayModeOption.Normal, new IconPinDisplaySettings ( ) );
            SetDisplaySettings ( DisplayModeOption.Highlight, new IconPinDisplaySettings ( )
            {
                FillColor = CalvobexColor.LightBlue
            } );

            #region Location Cluster, Density Cluster 전용입니다.

            settingMarkerClusterDisplay.SetClusterColor ( ClusterSizeOption.Small, ColorPalette.DefaultBackgroundColorWithAlpha );
            settingMarkerClusterDisplay.SetClusterColor ( ClusterSizeOption.Medium, ColorPalette.DefaultBackgroundColorWithAlpha );
            settingMarkerClusterDisplay.SetClusterColor ( ClusterSizeOption.Large, ColorPalette.DefaultBackgroundColorWithAlpha );
            settingMarkerClusterDisplay.SetClusterColor ( ClusterSizeOption.ExtraLarge, ColorPalette.DefaultBackgroundColorWithAlpha );
            settingMarkerClusterDisplay.SetClusterColor ( ClusterSizeOption.SuperLarge, ColorPalette.DefaultBackgroundColorWithAlpha );

            SetClusterDisplaySettings ( DisplayModeOption.Highlight, settingMarkerClusterDisplay );

            #endregion

            // The variable gets a fresh instance here, so Normal mode does not share the Highlight
            // object or its colours.
            settingMarkerClusterDisplay = new ClusterDisplaySettings ( );

            SetClusterDisplaySettings ( DisplayModeOption.Normal, settingMarkerClusterDisplay );

            // These defaults go straight into the backing fields, so no per-pin or cluster calls
            // are made while both collections are still empty.
            pbDZIndex = 0;
            pbBClickable = true;
            pbCDoubleClickable = true;

            pbZShowDescription = true;

            pbXClusterClickable = true;
            pbYClusterInspectable = true;
        }

        #endregion
    }

    #endregion
}
