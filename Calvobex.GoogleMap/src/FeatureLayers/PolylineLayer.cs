using System;
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.CalvobexData;

#pragma warning disable CS0618

namespace Calvobex.GoogleMap.FeatureLayers
{
    /// <summary>
    /// Functionality for managing a PolylineLayer object is defined here.
    /// </summary>
    public sealed class PolylineLayer : FeatureLayer
    {
        /// <summary>
        /// These fields hold the layer-wide values that the getters return. Inspectable, clickable,
        /// double-clickable and visible start as true; zIndex, draggable and editable start as zero
        /// or false. Each setter changes the stored value first and then pushes it to every
        /// polyline, one at a time.
        /// </summary>
        private bool _inspectable = true;
        private bool _clickable = true;
        private bool _doubleClickable = true;
        private bool _visible = true;
        private int _zIndex;
        private bool _draggable;
        private bool _editable;

        /// <summary>
        /// The layer starts with two styles: a normal style built from default polyline settings,
        /// and a highlight style that differs only in having a light-blue stroke. These are the
        /// values GetDisplaySettings and GetHighlightDisplaySettings return until a setter replaces
        /// them.
        /// </summary>
        internal PolylineLayer(Func<Task> checkReadiness, DataClient client, string id, object options = null)
            : base(checkReadiness, client, EFeatureLayerType.PolylineLayer, id, new PolylineDisplaySettings(), new PolylineDisplaySettings { StrokeColor = CalvobexColor.LightBlue }, options)
        {
            // The collection is created in the constructor, after the base constructor has run,
            // and is given this layer as its owner. Every setter below loops over it, so it must
            // exist before any setter is called.
            Collection = new PolylineCollection(this);
        }

        #region FeatureLayer STANDARD

        /// <summary>
        /// Gets an inspectable flag for the layer. Setting inspectable as true can show more information block for the feature at map. False means information block never shows for a feature.
        /// </summary>
        /// <remarks>
        /// Prior to V8.3.0.0 (R4.2.1), the default value was false. 
        /// </remarks>
        /// <returns>An inspectable value. True means should show, false means shouldn't show.</returns>
        public bool GetInspectable()
        {
            // The getters check for disposal before returning the stored value. After the layer is
            // disposed, reading a value throws in the same way that writing one does.
            ValidateState();
            return _inspectable;
        }

        /// <summary>
        /// Sets inspectable flag for the layer. Setting inspectable as true can show more information block for the feature at map. False means information block never shows for a feature.
        /// </summary>
        /// <remarks>
        /// Prior to V8.3.0.0 (R4.2.1), the default value was false. 
        /// </remarks>
        /// <param name="inspectable">An inspectable value. True means should show, false means shouldn't show.</param>
        /// <exception cref="ObjectDisposedException">MapView has been disposed.</exception>
        /// <exception cref="MainJsNotInitiatedException">Failure to initiate main js. MainJsNotInitiatedException instance holds actual exception which causes the failure.</exception>
        /// <exception cref="MarshallingException">Error occurs in data transfer.</exception>
        /// <exception cref="TaskCanceledException">The task for querying IMap service instance was canceled, usually due to failure to get a response.</exception>
        /// <exception cref="WebView2RuntimeNotFoundException">Webview runtime is not found on machine. </exception>
        public async Task SetInspectableAsync(bool inspectable)
        {
            ValidateState();
            _inspectable = inspectable;
            // The layer value is stored before the loop, so if a call for one polyline throws, the
            // getter already reports the new value while polylines from that index on keep their
            // old setting. Count is read again on each pass, so polylines added or removed while a
            // call is awaited change how many are updated.
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetInspectableAsync(i, inspectable);
            }
        }

        /// <summary>
        /// Gets a clickable flag for the layer. Setting true makes feature in this layer can respond to mouse click while false does the opposite.
        /// </summary>
        /// <returns>A clickable value. True means yes, false means no.</returns>
        public bool GetClickable()
        {
            ValidateState();
            return _clickable;
        }

        /// <summary>
        /// Sets a clickable flag for the layer. Setting true makes feature in this layer can respond to mouse click while false does the opposite.
        /// </summary>
        /// <param name="clickable">A clickable value. True means yes, false means no.</param>
        /// <exception cref="ObjectDisposedException">MapView has been disposed.</exception>
        /// <exception cref="MainJsNotInitiatedException">Failure to initiate main js. MainJsNotInitiatedException instance holds actual exception which causes the failure.</exception>
        /// <exception cref="MarshallingException">Error occurs in data transfer.</exception>
        /// <exception cref="TaskCanceledException">The task for querying IMap service instance was canceled, usually due to failure to get a response.</exception>
        /// <exception cref="WebView2RuntimeNotFoundException">Webview runtime is not found on machine. </exception>
        public async Task SetClickableAsync(bool clickable)
        {
            // This is the same pattern as SetInspectableAsync: the value is stored, then pushed to
            // each polyline by index. With an empty collection, only the stored value changes.
            ValidateState();
            _clickable = clickable;
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetClickableAsync(i, clickable);
            }
        }

        /// <summary>
        /// Gets a doubleclickable flag for the layer. Setting true makes feature in this layer can respond to mouse double click while false does the opposite.
        /// </summary>
        /// <returns>A doubleclickable value. True means yes, false means no.</returns>
        public bool GetDoubleClickable()
        {
            ValidateState();
            return _doubleClickable;
        }

        /// <summary>
        /// Sets a double clickable flag for the layer. Setting true makes feature in this layer can respond to mouse click while false does the opposite.
        /// </summary>
        /// <remarks>
        /// Prior to V8.3.0.0 (R4.2.1), the default value was false.
        /// </remarks>
        /// <param name="doubleClickable">A double clickable value. True means yes, false means no.</param>
        /// <exception cref="ObjectDisposedException">MapView has been disposed.</exception>
        /// <exception cref="MainJsNotInitiatedException">Failure to initiate main js. MainJsNotInitiatedException instance holds actual exception which causes the failure.</exception>
        /// <exception cref="MarshallingException">Error occurs in data transfer.</exception>
        /// <exception cref="TaskCanceledException">The task for querying IMap service instance was canceled, usually due to failure to get a response.</exception>
        /// <exception cref="WebView2RuntimeNotFoundException">Webview runtime is not found on machine. </exception>
        public async Task SetDoubleClickableAsync(bool doubleClickable)
        {
            ValidateState();
            _doubleClickable = doubleClickable;
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDoubleClickableAsync(i, doubleClickable);
            }
        }

        /// <summary>
        /// Gets visible flag for the layer. Setting as true makes the layer visible while making the layers invisible.
        /// </summary>
        /// <returns>A visibility value. True means visible, false means invisible.</returns>
        public bool GetVisible()
        {
            ValidateState();
            return _visible;
        }

        /// <summary>
        /// Sets visible flag for the layer. Setting as true makes the layer visible while making the layers invisible.
        /// </summary>
        /// <remarks>
        /// Prior to V8.3.0.0 (R4.2.1), the default value was false. 
        /// </remarks>
        /// <param name="visible">A visibility value. True means visible, false means invisible.</param>
        /// <exception cref="ObjectDisposedException">MapView has been disposed.</exception>
        /// <exception cref="MainJsNotInitiatedException">Failure to initiate main js. MainJsNotInitiatedException instance holds actual exception which causes the failure.</exception>
        /// <exception cref="MarshallingException">Error occurs in data transfer.</exception>
        /// <exception cref="TaskCanceledException">The task for querying IMap service instance was canceled, usually due to failure to get a response.</exception>
        /// <exception cref="WebView2RuntimeNotFoundException">Webview runtime is not found on machine. </exception>
        public async Task SetVisibleAsync(bool visible)
        {
            ValidateState();
            // Polylines are updated one at a time, each awaited before the next. While this runs,
            // some polylines may already show the new visibility and others not.
            _visible = visible;
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetVisibleAsync(i, visible);
            }
        }

        /// <summary>
        /// Gets zIndex for the layer.
        /// </summary>
        /// <returns>A zIndex value.</returns>
        public int GetZIndex()
        {
            ValidateState();
            return _zIndex;
        }

        /// <summary>
        /// Sets zIndex for the layer.
        /// </summary>
        /// <remarks>
        /// Prior to V8.3.0.0 (R4.2.1), any value less than 0 means default. The default value was -1. 
        /// </remarks>
        /// <param name="zIndex">A zIndex value.</param>
        /// <exception cref="ObjectDisposedException">MapView has been disposed.</exception>
        /// <exception cref="MainJsNotInitiatedException">Failure to initiate main js. MainJsNotInitiatedException instance holds actual exception which causes the failure.</exception>
        /// <exception cref="MarshallingException">Error occurs in data transfer.</exception>
        /// <exception cref="TaskCanceledException">The task for querying IMap service instance was canceled, usually due to failure to get a response.</exception>
        /// <exception cref="WebView2RuntimeNotFoundException">Webview runtime is not found on machine. </exception>
        public async Task SetZIndexAsync(int zIndex)
        {
            ValidateState();
            // Negative values are ignored without an error: neither the stored layer value nor any
            // polyline changes, so GetZIndex keeps returning the previous value. Zero is accepted
            // and pushed to every polyline.
            if (zIndex >= 0)
            {
                _zIndex = zIndex;
                for (int i = 0; i < Collection.Count; i++)
                {
                    await Collection.SetZIndexAsync(i, zIndex);
                }
            }
        }

        /// <summary>
        /// Gets draggable for the layer. Setting as true makes all the features in the layer draggable while false makes the features undraggable.
        /// </summary>
        /// <returns>A draggable value. True means draggable yes, false means undraggable.</returns>
        public bool GetDraggable()
        {
            ValidateState();
            return _draggable;
        }

        /// <summary>
        /// Sets draggable for the layer.  Setting as true makes all the features in the layer draggable while false makes the features undraggable.
        /// </summary>
        /// <remarks>
        /// Prior to V8.3.0.0 (R4.2.1), the default value was false. 
        /// </remarks>
        /// <param name="draggable">A draggable value. True means draggable yes, false means undraggable.</param>
        /// <exception cref="ObjectDisposedException">MapView has been disposed.</exception>
        /// <exception cref="MainJsNotInitiatedException">Failure to initiate main js. MainJsNotInitiatedException instance holds actual exception which causes the failure.</exception>
        /// <exception cref="MarshallingException">Error occurs in data transfer.</exception>
        /// <exception cref="TaskCanceledException">The task for querying IMap service instance was canceled, usually due to failure to get a response.</exception>
        /// <exception cref="WebView2RuntimeNotFoundException">Webview runtime is not found on machine. </exception>
        public async Task SetDraggableAsync(bool draggable)
        {
            ValidateState();
            // When draggable is set, every polyline is overwritten one by one, in index order. Any
            // draggable setting made earlier on a single polyline is lost.
            _draggable = draggable;
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDraggableAsync(i, draggable);
            }
        }

        /// <summary>
        /// Gets editable for the layer. Setting as true makes all the features in the layer editable while false makes the features uneditable.
        /// </summary>
        /// <returns>An editable value. True means editable yes, false means uneditable.</returns>
        public bool GetEditable()
        {
            ValidateState();
            return _editable;
        }

        /// <summary>
        /// Sets editable for the layer.  Setting as true makes all the features in the layer editable while false makes the features uneditable.
        /// </summary>
        /// <remarks>
        /// Prior to V8.3.0.0 (R4.2.1), the default value was false. 
        /// </remarks>
        /// <param name="editable">An editable value. True means editable yes, false means uneditable.</param>
        /// <exception cref="ObjectDisposedException">MapView has been disposed.</exception>
        /// <exception cref="MainJsNotInitiatedException">Failure to initiate main js. MainJsNotInitiatedException instance holds actual exception which causes the failure.</exception>
        /// <exception cref="MarshallingException">Error occurs in data transfer.</exception>
        /// <exception cref="TaskCanceledException">The task for querying IMap service instance was canceled, usually due to failure to get a response.</exception>
        /// <exception cref="WebView2RuntimeNotFoundException">Webview runtime is not found on machine. </exception>
        public async Task SetEditableAsync(bool editable)
        {
            ValidateState();
            // When editable is set, every polyline is overwritten one by one, in index order. Any
            // editable setting made earlier on a single polyline is lost.
            _editable = editable;
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetEditableAsync(i, editable);
            }
        }

        /// <summary>
        /// Gets display settings of the layer. This setting is applied to all features for the layer and it could be altered through feature's individual setting.
        /// <para>View <see cref="FeatureDisplaySettings"/> for properties available for this setting.</para>
        /// </summary>
        /// <returns>An instance of <see cref="PolylineDisplaySettings"/></returns>
        public PolylineDisplaySettings GetDisplaySettings()
        {
            ValidateState();
            // The cast works because the constructor passes PolylineDisplaySettings and
            // SetDisplaySettingsAsync accepts only that type.
            return (PolylineDisplaySettings)GetDisplaySettings(EFeatureDisplayMode.Normal);
        }

        /// <summary>
        /// Set display settings of the layer. By default, this setting is applied to all features in the layer and it could be changed through feature's individual setting.
        /// <para>View see <see cref="FeatureDisplaySettings"/> for properties available for this setting.</para>
        /// </summary>
        /// <remarks>
        /// Prior to V8.3.0.0 (R4.2.1), if isLocalUpdateOnly is false, only script execution failure will result in exception,  including MarshallingException and FeatureNotFoundException.
        /// </remarks>
        /// <param name="displaySettings">An instance of <see cref="PolylineDisplaySettings"/>.</param>
        /// <exception cref="ObjectDisposedException">MapView has been disposed.</exception>
        /// <exception cref="MainJsNotInitiatedException">Failure to initiate main js. MainJsNotInitiatedException instance holds actual exception which causes the failure.</exception>
        /// <exception cref="MarshallingException">Error occurs in data transfer.</exception>
        /// <exception cref="TaskCanceledException">The task for querying IMap service instance was canceled, usually due to failure to get a response.</exception>
        /// <exception cref="WebView2RuntimeNotFoundException">Webview runtime is not found on machine. </exception>
        public async Task SetDisplaySettingsAsync(PolylineDisplaySettings displaySettings)
        {
            ValidateState();
            // The layer's settings are updated before any polyline is updated, and this happens
            // even when the layer has no polylines. An empty layer therefore keeps the settings,
            // and polylines added later can take them from the layer.
            SetDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            for (int i = 0; i < Collection.Count; i++)
            {
                // The layer settings are saved before the loop so that each polyline, told to take
                // its parent's settings through null, picks up the new values. Doing it the other
                // way round would reapply the old layer settings. Any per-polyline normal-mode
                // override is replaced by the layer's settings.
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Normal, null);   //'null' makes the feature apply parent layer's settings
            }
        }

        /// <summary>
        /// Gets highlight display settings of the layer. This setting is applied to all features for the layer and it could be altered through feature's individual setting.
        /// <para>View <see cref="FeatureDisplaySettings"/> for properties available for this setting.</para>
        /// </summary>
        /// <returns>An instance of <see cref="PolylineDisplaySettings"/></returns>
        public PolylineDisplaySettings GetHighlightDisplaySettings()
        {
            ValidateState();
            // The cast works because the constructor passes PolylineDisplaySettings as the
            // highlight style and SetHighlightDisplaySettingsAsync accepts only that type.
            return (PolylineDisplaySettings)GetDisplaySettings(EFeatureDisplayMode.Highlight);
        }

        /// <summary>
        /// Set display settings of the layer. By default, this setting is applied to all features in the layer and it could be changed through feature's individual setting.
        /// <para>View see <see cref="FeatureDisplaySettings"/> for properties available for this setting.</para>
        /// </summary>
        /// <remarks>
        /// Prior to V8.3.0.0 (R4.2.1), if isLocalUpdateOnly is false, only script execution failure will result in exception,  including MarshallingException and FeatureNotFoundException.
        /// </remarks>
        /// <param name="displaySettings">An instance of <see cref="PolylineDisplaySettings"/>.</param>
        /// <exception cref="ObjectDisposedException">MapView has been disposed.</exception>
        /// <exception cref="MainJsNotInitiatedException">Failure to initiate main js. MainJsNotInitiatedException instance holds actual exception which causes the failure.</exception>
        /// <exception cref="MarshallingException">Error occurs in data transfer.</exception>
        /// <exception cref="TaskCanceledException">The task for querying IMap service instance was canceled, usually due to failure to get a response.</exception>
        /// <exception cref="WebView2RuntimeNotFoundException">Webview runtime is not found on machine. </exception>
        public async Task SetHighlightDisplaySettingsAsync(PolylineDisplaySettings displaySettings)
        {
            ValidateState();
            SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);
            for (int i = 0; i < Collection.Count; i++)
            {
                // Same order as in SetDisplaySettingsAsync: the highlight settings are saved
                // first, so each polyline, given null, resolves to the new layer highlight style.
                // Only highlight mode is touched; normal-mode settings on each polyline stay as
                // they are.
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);   //'null' makes the feature apply parent layer's settings
            }
        }
        #endregion

        #region Just For Polyline

        /// <summary>
        /// Gets polyline collection of the layer.
        /// </summary>
        /// <returns>An instance of <see cref="PolylineCollection"/>.</returns>
        /// <exception cref="ObjectDisposedException">MapView has been disposed.</exception>
        public PolylineCollection Collection { get; private set; }
        #endregion
    }
}
