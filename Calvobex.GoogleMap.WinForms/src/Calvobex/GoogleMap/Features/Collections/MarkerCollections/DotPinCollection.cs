using Calvobex.GoogleMap.Features.Markers;
using System.Collections.Generic;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    /// <summary>
    /// ドットピンの集まりを表します。
    /// </summary>
    public sealed class DotPinCollection : IRemovableItems
    {
        /// <summary>
        /// ドットピンレイヤーを取得します。
        /// </summary>
        internal DotPinLayer Layer { get; private set; }
        /// <summary>
        /// ドットピンのリストを取得します。
        /// </summary>
        internal List<DotPin> Pins { get; private set; }

        /// <summary>
        /// ドットピンレイヤーを引数にして
        /// 初期化処理を行います。
        /// </summary>
        /// <param name="dotPinLayer">ドットピンレイヤー</param>
        internal DotPinCollection(DotPinLayer dotPinLayer)
        {
            // Pins starts empty and is never replaced, so Count is 0 until pins are added
            // elsewhere in the assembly.
            Pins = new List<DotPin>();
            Layer = dotPinLayer;
        }

        #region プロパティ
        /// <summary>
        /// インデックスを指定して、ドットピンを取得します。
        /// </summary>
        /// <param name="i">インデックス</param>
        /// <returns>ドットピンを返却します</returns>
        public DotPin this[int i] => Pins[i];

        /// <summary>
        /// ドットピンの個数を取得します。
        /// </summary>
        public int Count => Pins.Count;

        #endregion

        #region メソッド
        /// <summary>
        /// ドットピンの表示モードを設定します。
        /// </summary>
        /// <param name="index">設定したいインデックス</param>
        /// <param name="displayMode">表示モード</param>
        public void SetDisplayMode(int index, DisplayModeOption displayMode)
        {
            // Every setter indexes Pins directly, so an index below 0 or at or above Count throws
            // ArgumentOutOfRangeException before the layer is touched.
            this.Pins[index].DisplayMode = displayMode;
            // この操作を呼び出して、新しいマーカーを再表示
            Layer.Refresh();
        }

        /// <summary>
        /// インデックスを指定して、ドットピンの位置を設定します。
        /// </summary>
        /// <param name="index">設定したいインデックス</param>
        /// <param name="lat">緯度</param>
        /// <param name="lng">経度</param>
        public void SetLocation(int index, double lat, double lng)
        {
            // A new LatLng replaces the point rather than changing the old one. The layer is then
            // rebuilt with ReCreate, not Refresh, so the pin is drawn at its new place.
            this.Pins[index].Lat = lat; this.Pins[index].Lng = lng;
            // 一旦削除して、再度追加する
            Layer.ReCreate();
        }

        /// <summary>
        /// ドットピンを全削除します。
        /// </summary>
        public void RemoveAll()
        {
            // Clearing an empty list is allowed, and the layer is still rebuilt so that any pins
            // already drawn are removed from the map.
            Pins.Clear();
            // この操作を呼び出して、一旦削除して、再度追加する
            Layer.ReCreate();
        }

        /// <summary>
        /// インデックスを指定して、クリック可能かどうかを設定します。
        /// </summary>
        /// <param name="index">設定したいインデックス</param>
        /// <param name="clickable">クリック可能かどうか</param>
        public void SetClickable(int index, bool clickable)
        {
            // Each change redraws the whole layer, so setting many pins one at a time redraws once
            // per call.
            this.Pins[index].Clickable = clickable;
            // この操作を呼び出して、新しいマーカーを再表示
            Layer.Refresh();
        }

        /// <summary>
        /// インデックスを指定して、ダブルクリック可能かどうかを指定します。
        /// </summary>
        /// <param name="index">設定したいインデックス</param>
        /// <param name="doubleClickable">ダブルクリック可能かどうか</param>
        public void SetDoubleClickable(int index, bool doubleClickable)
        {
            this.Pins[index].DoubleClickable = doubleClickable;
            // この操作を呼び出して、新しいマーカーを再表示
            Layer.Refresh();
        }

        /// <summary>
        /// インデックスを指定して、表示状態を指定します。
        /// </summary>
        /// <param name="index">設定したいインデックス</param>
        /// <param name="visible">表示状態</param>
        public void SetVisible(int index, bool visible)
        {
            this.Pins[index].Visible = visible;
            // この操作を呼び出して、新しいマーカーを再表示
            Layer.Refresh();
        }

        /// <summary>
        /// z-index（描画順番）を指定して、オブジェクトの見え方を指定します。
        /// </summary>
        /// <param name="index">設定したいインデックス</param>
        /// <param name="zIndex">z-index（描画順番）</param>
        public void SetZIndex(int index, int zIndex)
        {
            // Only values of 1 or more are stored; a zIndex of 0 or below is ignored without
            // error, and in that case the layer is not rebuilt.
            if (zIndex >= 1)
            {
                this.Pins[index].ZIndex = zIndex;
                // この操作を呼び出して、新しいマーカーを再表示
                Layer.ReCreate();
            }
        }

        /// <summary>
        /// インデックスを指定して、説明の表示状態を指定します。
        /// </summary>
        /// <param name="index">設定したいインデックス</param>
        /// <param name="showDescription">表示状態</param>
        public void SetShowDescription(int index, bool showDescription)
        {
            // Turning the description on or off goes through ReCreate, like location and drawing
            // order, while mode, click and visibility changes only call Refresh.
            this.Pins[index].ShowDescription = showDescription;
            // この操作を呼び出して、一旦削除して、再度追加する
            Layer.ReCreate();
        }
        #endregion

        /// <summary>
        /// Removes the pin at the index; later pins move down by one.
        /// </summary>
        public void Remove(int index)
        {
            Pins.RemoveAt(index);
            Layer.ReCreate();
        }

        /// <summary>
        /// Sets the display settings of one display mode for the item at the index and redraws it.
        /// </summary>
        public void SetDisplaySettings(int index, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode, global::Calvobex.GoogleMap.DisplaySettings.Markers.DotPinDisplaySettings displaySettings)
        {
            Pins[index].SetDisplaySettings(displayMode, displaySettings);
            Layer.Refresh();
        }

        /// <summary>
        /// Draggable of the item at the index.
        /// </summary>
        public void SetDraggable(int index, bool value)
        {
            Pins[index].Draggable = value;
            Layer.Refresh();
        }

        /// <summary>
        /// Inspectable of the item at the index.
        /// </summary>
        public void SetInspectable(int index, bool value)
        {
            Pins[index].Inspectable = value;
            Layer.Refresh();
        }
    }
}
