/*
 * Keeps layer-wide settings for a set of text pins and pushes each change down to the pins. Each
 * setter stores the value in a backing field, then loops over Collection by index and applies it
 * to every pin in it at that moment. The getters report the last stored value and do not read the
 * pins. Display settings are kept per display mode, Normal and Highlight, through the base layer,
 * and the constructor seeds both after creating Collection.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    public sealed class TextPinLayer : FeatureLayer
    {
        /// <summary>
        /// These backing fields are what the getters return; pin state is never read back.
        /// </summary>
        bool _showDescription;
        bool _inspectable;
        bool _clickable;
        bool _doubleClickable;
        bool _visible;
        int _zIndex;
        bool _draggable;

        public bool ShowDescription
        {
            get => _showDescription;
            set
            {
                _showDescription = value;
                for (int i = 0; i < Collection.Count; i++)
                { Collection.SetShowDescription(i, value); }
            }
        }

        public bool Inspectable
        {
            get => _inspectable;
            set
            {
                _inspectable = value;
                for (int i = 0; i < Collection.Count; i++)
                { Collection.SetInspectable(i, value); }
            }
        }

        public bool Clickable
        {
            get => _clickable;
            set
            {
                _clickable = value;
                for (int i = 0; i < Collection.Count; i++)
                { Collection.SetClickable(i, value); }
            }
        }

        public bool DoubleClickable
        {
            get => _doubleClickable;
            set
            {
                _doubleClickable = value;
                for (int i = 0; i < Collection.Count; i++)
                { Collection.SetDoubleClickable(i, value); }
            }
        }

        public override bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                for (int i = 0; i < Collection.Count; i++)
                { Collection.SetVisible(i, value); }
            }
        }

        public int ZIndex
        {
            get => _zIndex;
            set
            {
                // A negative value is ignored: neither the field nor any pin changes. For example,
                // setting -1 after 3 leaves ZIndex at 3.
                if (value < 0)
                { return; }

                _zIndex = value;
                for (int i = 0; i < Collection.Count; i++)
                { Collection.SetZIndex(i, value); }
            }
        }

        public bool Draggable
        {
            get => _draggable;
            set
            {
                _draggable = value;
                for (int i = 0; i < Collection.Count; i++)
                { Collection.SetDraggable(i, value); }
            }
        }

        public TextPinDisplaySettings DisplaySettings
        {
            // The as cast yields null if the stored object is not a TextPinDisplaySettings.
            get { return GetDisplaySettings(DisplayModeOption.Normal) as TextPinDisplaySettings; }
            set
            {
                // Null is ignored, so the stored settings and the pins stay as they were.
                if (value == null)
                { return; }

                // Stores the layer's Normal settings, then passes null as each pin's Normal
                // settings in turn.
                UpdateDisplaySettings(DisplayModeOption.Normal, value);
                for (int i = 0; i < Collection.Count; i++)
                { Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null); }
            }
        }

        public TextPinDisplaySettings HighlightDisplaySettings
        {
            get { return GetDisplaySettings(DisplayModeOption.Highlight) as TextPinDisplaySettings; }
            set
            {
                if (value == null)
                { return; }

                // Works like DisplaySettings, but for the Highlight mode.
                UpdateDisplaySettings(DisplayModeOption.Highlight, value);
                for (int i = 0; i < Collection.Count; i++)
                { Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null); }
            }
        }

        public TextPinCollection Collection { get; private set; }

        internal TextPinLayer(MapRenderer mapRenderer, string airFeatureLayerKey, object parameter = null) :
             base(mapRenderer, FeatureLayerTypeOption.TextPinLayer, airFeatureLayerKey, parameter)
        {
            // The defaults turn every flag on except dragging, with z-index 0. They are assigned
            // to the fields directly because the setters would loop over Collection, which does
            // not exist yet.
            _showDescription = true;
            _inspectable = true;
            _clickable = true;
            _doubleClickable = true;
            _visible = true;
            _zIndex = 0;
            _draggable = false;

            Collection = new TextPinCollection(this);
            SetDisplaySettings(DisplayModeOption.Normal, new TextPinDisplaySettings());
            // The Highlight mode differs from the default settings only in its LightBlue fill
            // colour.
            SetDisplaySettings(DisplayModeOption.Highlight,
                new TextPinDisplaySettings() { FillColor = CalvobexColor.LightBlue });
        }
    }
}
