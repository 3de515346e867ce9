/*
 * Manages a layer of icon pins whose layer-wide settings are stored in fields and pushed to every
 * pin in the collection by index. Each property setter stores its value first and then loops over
 * the pins, so only pins present at the time of the call receive it. Normal and highlight styles
 * are held through the base class's display-settings methods, and setting either resets the
 * matching per-pin setting to null. The constructor sets defaults, then creates the collection,
 * then registers both styles.
 */
namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    using DisplaySettings;
    using DisplaySettings.Markers;
    using Features.Collections.MarkerCollections;

    /// <summary>IconPin を扱うためのレイヤ群のひとつです。</summary>
    public sealed class IconPinLayer : FeatureLayer
    {
        /// <summary>ドラッグ可否を設定します。</summary>
        public bool Draggable { get { return draggable; } set {
                // The value is stored before the loop, so the getter reflects it even when the
                // collection is empty and the loop does nothing.
                draggable = value;
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetDraggable(i, value);
        } }

        /// <summary>マウスカーソルを合わせたときの吹き出し要素の表示非表示を取得または設定します。</summary>
        public bool ShowDescription { get => showDescription; set {
                showDescription = value;
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetShowDescription(i, value);
        } }


        /// <summary>検索可能か否かを設定します。</summary>
        public bool Inspectable { get { return inspectable; } set {
                inspectable = value;
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetInspectable(i, value);
        } }

        /// <summary>押下可能か否かを取得または設定します。</summary>
        public bool Clickable { get => clickable; set {
                clickable = value;
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetClickable(i, value);
        } }

        /// <summary>ダブルクリック可能か否かを設定します。</summary>
        public bool DoubleClickable { get { return doubleClickable; } set {
                doubleClickable = value;
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetDoubleClickable(i, value);
        } }

        /// <summary>表示非表示を取得または設定します。</summary>
        public override bool Visible { get => visible; set {
                visible = value;
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetVisible(i, value);
        } }

        /// <summary>描画順を設定します。</summary>
        public int ZIndex
        {
            get { return zIndex; }
            // Negative values are ignored: setting -1 leaves both the stored value and the pins
            // unchanged, while 0 or higher is stored and applied to each pin.
            set { if (value < 0) return; zIndex = value; for (int i = 0; i < Collection.Count; i++) Collection.SetZIndex(i, value); }
        }

        /// <summary>現在の図形のスタイルの設定オブジェクトを取得または設定します。</summary>
        public IconPinDisplaySettings DisplaySettings
        {
            // The "as" cast yields null if the stored normal-mode settings are not
            // IconPinDisplaySettings.
            get { return GetDisplaySettings(DisplayModeOption.Normal) as IconPinDisplaySettings; }
            // Null is ignored; otherwise the layer's normal style is updated and each pin's
            // normal-mode setting is reset to null.
            set { if (value == null) return; UpdateDisplaySettings(DisplayModeOption.Normal, value); for (int i = 0; i < Collection.Count; i++) Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null); }
        }

        /// <summary>現在の図形の強調表示時のスタイルの設定オブジェクトを取得または設定します。</summary>
        public IconPinDisplaySettings HighlightDisplaySettings
        {
            get { return GetDisplaySettings(DisplayModeOption.Highlight) as IconPinDisplaySettings; }
            // Same rule as the normal style, applied to highlight mode.
            set { if (value == null) return; UpdateDisplaySettings(DisplayModeOption.Highlight, value); for (int i = 0; i < Collection.Count; i++) Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null); }
        }

        /// <summary>フィーチャ要素のコレクションを取得します。</summary>
        public IconPinCollection Collection { get; private set; }

        #region Constructor
        internal IconPinLayer(
                MapRenderer map,
                string key,
                object tag = null)
            : base(map, FeatureLayerTypeOption.IconPinLayer, key, tag)
        {
            // Defaults are written to the fields directly, because the setters would loop over
            // Collection before it is assigned.
            showDescription = true;
            inspectable = true;
            clickable = true;
            doubleClickable = true;
            visible = true;
            zIndex = 0;
            draggable = false;
            // The collection receives this layer and exists before the two styles are registered
            // below.
            Collection = new IconPinCollection(this);
            SetDisplaySettings(DisplayModeOption.Highlight, new IconPinDisplaySettings { FillColor = CalvobexColor.LightBlue });
            SetDisplaySettings(DisplayModeOption.Normal, new IconPinDisplaySettings());
        }
        #endregion

        /// <summary>
        /// Backing fields hold the layer-wide values; the getters return these and never read them
        /// back from the pins.
        /// </summary>
        private bool showDescription, inspectable, clickable, doubleClickable, visible;
        private int zIndex;
        private bool draggable;
    }
}
