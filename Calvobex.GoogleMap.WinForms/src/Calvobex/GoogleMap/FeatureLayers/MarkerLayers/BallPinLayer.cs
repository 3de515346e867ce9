namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    using Calvobex.GoogleMap.DisplaySettings;
    using DisplaySettings.Markers;
    using Features;
    using Features.Collections.MarkerCollections;
    // ReSharper disable All

    /// <summary>
    /// An ball pin layer draws many ball pins over the map. 
    /// </summary>
    public sealed class BallPinLayer : FeatureLayer
    {
        #region << Params >>

        private bool m_ShowDescription;
        private bool m_Inspectable;
        private bool m_Clickable;
        private bool m_DoubleClickable;
        private bool m_Visible;
        private int m_ZIndex;
        private bool m_Draggable;
        #endregion

        #region << Properties >>

        /// <summary>
        /// Show description for all ball pins?
        /// </summary>
        public bool ShowDescription
        {
            // The field is stored first and then pushed to every pin already in the collection;
            // with an empty collection only the field changes.
            set
            {
                m_ShowDescription = value;

                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetShowDescription(i, value);
            }
            get { return m_ShowDescription; }
        }

        /// <summary>
        /// Can inspect the ball pins?
        /// </summary>
        public bool Inspectable
        {
            get { return m_Inspectable; }
            // Like the other flags, this overwrites any value set on a single pin earlier.
            set
            {
                m_Inspectable = value;
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetInspectable(i, value);
            }
        }

        /// <summary>
        /// Can click for all ball pins?
        /// </summary>
        public bool Clickable
        {
            get { return m_Clickable; }
            set
            {
                m_Clickable = value;

                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetClickable(i, value);
            }

        }

        /// <summary>
        /// Can allow double-click on the ball pins?
        /// </summary>
        public bool DoubleClickable
        {
            set
            {
                m_DoubleClickable = value;

                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetDoubleClickable(i, value);
            }
            get { return m_DoubleClickable; }
        }

        /// <summary>
        /// Is the layer visible?
        /// </summary>
        public override bool Visible
        {
            get { return m_Visible; }
            set
            {
                m_Visible = value;

                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetVisible(i, value);
            }
        }

        /// <summary>
        /// Zindex for this layer.
        /// </summary>
        public int ZIndex
        {
            // Only the incoming value is tested here. A negative value is ignored, so the stored
            // index and the pins keep their current value.
            set
            {
                if (value < 0)
                    return;

                m_ZIndex = value;
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetZIndex(i, value);
            }
            get
            {
                return m_ZIndex;
            }
        }

        /// <summary>
        /// Can drag the ball pins on the map.
        /// </summary>
        public bool Draggable { get { return m_Draggable; } set { m_Draggable = value; for (int i = 0; i < Collection.Count; i++) Collection.SetDraggable(i, value); } }

        /// <summary>
        /// Display settings for this Ball Pin Collection.
        /// </summary>
        public BallPinDisplaySettings DisplaySettings
        {
            get { return GetDisplaySettings(DisplayModeOption.Normal) as BallPinDisplaySettings; }
            // A null value is ignored, so the current normal settings stay in place and no pin is
            // touched.
            set
            {
                if (value == null)
                    return;

                // The layer settings are updated before the pins are visited, so every pin is
                // reset only after the new layer settings are in place.
                UpdateDisplaySettings(DisplayModeOption.Normal, value);
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null);
            }
        }

        /// <summary>
        /// Highlight display settings for display mode.
        /// </summary>
        public BallPinDisplaySettings HighlightDisplaySettings
        {
            get { return GetDisplaySettings(DisplayModeOption.Highlight) as BallPinDisplaySettings; }
            set
            {
                if (value == null)
                    return;

                UpdateDisplaySettings(DisplayModeOption.Highlight, value);
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null);
            }
        }

        /// <summary>
        /// Ball pin collection for this layer.
        /// </summary>
        public BallPinCollection Collection { get; private set; }
        #endregion

        #region << Constructors >>

        internal BallPinLayer(MapRenderer map, string name, object tag = null)
            : base
            (map, FeatureLayerTypeOption.BallPinLayer, name, tag)
        {
            // The fields are assigned directly rather than through the properties. Collection is
            // still null at this point, and the property setters read Collection.Count.
            m_Visible = true;
            m_Inspectable = true;
            m_ShowDescription = true;
            m_Clickable = true;
            m_DoubleClickable = true;
            m_ZIndex = 0;
            m_Draggable = false;

            // Both display modes get settings before any pin exists. Highlight differs from normal
            // only by a light-blue fill.
            SetDisplaySettings(DisplayModeOption.Normal, new BallPinDisplaySettings());
            SetDisplaySettings(DisplayModeOption.Highlight, new BallPinDisplaySettings { FillColor = Calvobex.GoogleMap.DisplaySettings.CalvobexColor.LightBlue });
            // The collection is created last and receives this layer.
            Collection = new BallPinCollection(this);
        }
        #endregion
    }
}
