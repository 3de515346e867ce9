/*
 * Keeps layer-wide settings for a group of ball-pin markers and pushes each change down to every
 * marker in the layer's collection. Each setter calls ValidateState, stores the new value in a
 * private field, then awaits one collection call per index in turn, so the markers are updated one
 * after another rather than in parallel. Getters return the stored field and do not read values
 * back from the markers. The base class holds the display settings for normal and highlight modes,
 * and their getters return the result of Clone rather than the stored object.
 */
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    public sealed class BallPinLayer : FeatureLayer
    {
        /// <summary>
        /// These flags are set in the constructor: all true except _draggable, which is false, and
        /// _zIndex, which is 0.
        /// </summary>
        private bool _showDescription;
        private bool _inspectable;
        private bool _clickable;
        private bool _doubleClickable;
        private bool _visible;
        private int _zIndex;
        private bool _draggable;

        public bool GetShowDescription()
        {
            return _showDescription;
        }

        public async Task SetShowDescriptionAsync(bool showDescription)
        {
            ValidateState();

            _showDescription = showDescription;

            // Count is read on every pass. With an empty collection only the field changes.
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetShowDescriptionAsync(i, showDescription);
            }
        }

        public bool GetInspectable()
        {
            return _inspectable;
        }

        public async Task SetInspectableAsync(bool inspectable)
        {
            ValidateState();

            _inspectable = inspectable;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetInspectableAsync(i, inspectable);
            }
        }

        public bool GetClickable()
        {
            return _clickable;
        }

        public async Task SetClickableAsync(bool clickable)
        {
            ValidateState();

            _clickable = clickable;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetClickableAsync(i, clickable);
            }
        }

        public bool GetDoubleClickable()
        {
            return _doubleClickable;
        }

        public async Task SetDoubleClickableAsync(bool doubleClickable)
        {
            ValidateState();

            _doubleClickable = doubleClickable;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDoubleClickableAsync(i, doubleClickable);
            }
        }

        public bool GetVisible()
        {
            return _visible;
        }

        public async Task SetVisibleAsync(bool visible)
        {
            ValidateState();

            _visible = visible;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetVisibleAsync(i, visible);
            }
        }

        public int GetZIndex()
        {
            return _zIndex;
        }

        public async Task SetZIndexAsync(int zIndex)
        {
            ValidateState();

            // A negative value is ignored without an error. For example, -1 leaves _zIndex and
            // every marker unchanged, though ValidateState has already run.
            if (zIndex < 0) return;

            _zIndex = zIndex;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetZIndexAsync(i, zIndex);
            }
        }

        public bool GetDraggable()
        {
            return _draggable;
        }

        public async Task SetDraggableAsync(bool draggable)
        {
            ValidateState();

            _draggable = draggable;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDraggableAsync(i, draggable);
            }
        }

        public BallPinDisplaySettings GetDisplaySettings()
        {
            // The cast assumes the stored normal-mode settings are a BallPinDisplaySettings, which
            // holds because the constructor passes one.
            return (BallPinDisplaySettings)DisplaySettings.Clone();
        }

        public async Task SetDisplaySettingsAsync(BallPinDisplaySettings displaySettings)
        {
            ValidateState();

            // The new settings are stored on the layer before the loop runs, so the per-marker
            // calls below are made after the layer holds them.
            SetDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);

            for (int i = 0; i < Collection.Count; i++)
            {
                // Each marker gets the mode with a null settings argument instead of the settings
                // object.
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Normal, null);
            }
        }

        public BallPinDisplaySettings GetHighlightDisplaySettings()
        {
            return (BallPinDisplaySettings)GetDisplaySettings(EFeatureDisplayMode.Highlight).Clone();
        }

        public async Task SetHighlightDisplaySettingsAsync(BallPinDisplaySettings displaySettings)
        {
            ValidateState();

            SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);
            }
        }

        /// <summary>
        /// The `new` modifier hides the base Collection with the typed BallPinCollection, and every
        /// setter here works through this property. It is assigned once, in the constructor.
        /// </summary>
        public new BallPinCollection Collection { get; private set; }

        /// <summary>
        /// The base receives two separate settings objects. Normal mode uses defaults, and
        /// highlight mode differs only by FillColor set to LightBlue.
        /// </summary>
        internal BallPinLayer(System.Func<Task> checkReadiness, DataClient client, string id,
            object tag = null) : base(checkReadiness, client, EFeatureLayerType.BallPinLayer,
            id, new BallPinDisplaySettings(), new BallPinDisplaySettings
            {
                FillColor = CalvobexColor.LightBlue
            }, tag)
        {
            _showDescription = true;
            _inspectable = true;
            _clickable = true;
            _doubleClickable = true;
            _visible = true;
            _zIndex = 0;
            _draggable = false;
            // The collection is created last and given this layer.
            Collection = new BallPinCollection(this);
        }
    }
}
