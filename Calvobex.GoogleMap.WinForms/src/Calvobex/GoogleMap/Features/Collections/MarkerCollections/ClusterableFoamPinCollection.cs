/*
 * Holds the pins of one layer in an indexed list and lets callers change, move, show, hide or
 * remove a pin by its position. Each operation first reads the owning layer's host and calls
 * EnsureInitialized. It then either edits the pin in Pins and asks
 * FoamPinCollectionExtensions.Refresh to update that one index, or hands the whole change to
 * another FoamPinCollectionExtensions method. The layer and the Pins list are the shared state,
 * and every index a caller passes is a position in Pins. Z index requests below 1 are ignored
 * before the host is touched.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using System.Collections.Generic;
using System.Diagnostics;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    /// <summary>
    /// 泡沫ラベルのコレクションです。
    /// </summary>
    public sealed class ClusterableFoamPinCollection : IRemovableItems
    {
        /// <summary>
        /// 所有するレイヤーを取得します。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ClusterableFoamPinLayer MarkerLayer { get; private set; }

        /// <summary>
        /// 内包する要素のリストを取得します。
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<FoamPin> Pins { get; private set; }


        /// <summary>
        /// 指定したオブジェクトを使用して、<see cref="ClusterableFoamPinCollection"/>オブジェクトを初期化します。
        /// </summary>
        /// <param name="layer">所有するレイヤー。</param>
        internal ClusterableFoamPinCollection(ClusterableFoamPinLayer layer)
        {
            // Every public method reads Host through this layer, so a null layer makes each of
            // them throw a NullReferenceException on its first line.
            this.MarkerLayer = layer;
            // The list starts empty, and this class never adds to it, so Count is 0 until pins are
            // added through the layer or the extension methods.
            this.Pins = new List<FoamPin>();
        }


        /// <summary>
        /// 指定したインデックスの要素を取得します。
        /// </summary>
        /// <param name="i">インデックス値。</param>
        public FoamPin this[int i] =>
            this.Pins[i];

        /// <summary>
        /// 内包する要素の数を取得します。
        /// </summary>
        public int Count =>
            this.Pins.Count;


        /// <summary>
        /// 指定したフューチャーのプロパティを、指定した表示モードと値セットで変更します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        /// <param name="displayMode">表示モード。</param>
        /// <param name="displaySettings">値セット。</param>
        public void SetDisplaySettings(int index, DisplayModeOption displayMode, FoamPinDisplaySettings displaySettings)
        {
            // The host is initialized before the pin is edited so that the Refresh call below runs
            // against a ready host.
            var host = this.MarkerLayer.Host;

            host.EnsureInitialized();
            // An index outside 0 to Count - 1 makes the List indexer throw
            // ArgumentOutOfRangeException here, before any refresh is attempted.
            this.Pins[index].SetDisplaySettings(displayMode, displaySettings);
            // Only the one changed index is refreshed, not the whole collection.
            FoamPinCollectionExtensions.Refresh(this, index);
        }

        /// <summary>
        /// 指定したフューチャーの表示モードを変更します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        /// <param name="displayMode">表示モード。</param>
        public void SetDisplayMode(int index, DisplayModeOption displayMode)
        {
            var host = this.MarkerLayer.Host;

            host.EnsureInitialized();
            // Only the mode is switched here, and the display settings already stored on the pin
            // are kept.
            this.Pins[index].DisplayMode = displayMode;
            FoamPinCollectionExtensions.Refresh(this, index);
        }
        
        /// <summary>
        /// 指定したフューチャーのキャプションを変更します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        /// <param name="description">キャプション。</param>
        public void SetDescription(int index, string description)
        {
            var host = this.MarkerLayer.Host;

            host.EnsureInitialized();
            // Null and empty captions are both stored as an empty string, so the pin's Description
            // is never null after this call.
            this.Pins[index].Description = string.IsNullOrEmpty(description) ? "" : description;
            FoamPinCollectionExtensions.Refresh(this, index);
        }

        /// <summary>
        /// 指定したフューチャーのテキストを変更します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        /// <param name="text">テキスト。</param>
        public void SetText(int index, string text)
        {
            var host = this.MarkerLayer.Host;

            host.EnsureInitialized();
            // Null and empty text are treated the same way as captions and become an empty string.
            this.Pins[index].Text = string.IsNullOrEmpty(text) ? "" : text;
            FoamPinCollectionExtensions.Refresh(this, index);
        }

        /// <summary>
        /// 指定したフューチャーのパラメーターを、指定した値セットで変更します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        /// <param name="description">キャプション。</param>
        /// <param name="text">テキスト。</param>
        /// <param name="displaySettings">値セット。</param>
        /// <param name="highlightDisplaySettings">ハイライト表示時の値セット。</param>
        public void SetOptions(int index, string description, string text, FoamPinDisplaySettings displaySettings, FoamPinDisplaySettings highlightDisplaySettings)
        {
            var host = this.MarkerLayer.Host;

            host.EnsureInitialized();
            // The pin is looked up once, so an invalid index throws before any of the four fields
            // below change.
            var target = this.Pins[index];

            target.Description = string.IsNullOrEmpty(description) ? "" : description;
            target.Text = string.IsNullOrEmpty(text) ? "" : text;
            // Both the Normal and the Highlight settings are replaced, and a single Refresh then
            // covers all four changes instead of one refresh per field.
            target.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            target.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            FoamPinCollectionExtensions.Refresh(this, index);
        }

        /// <summary>
        /// 指定したフューチャーの位置を変更します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        /// <param name="lat">緯度。</param>
        /// <param name="lng">経度。</param>
        public void SetLocation(int index, double lat, double lng)
        {
            var host = this.MarkerLayer.Host;

            host.EnsureInitialized();
            // No local field is changed first, because the whole position update is handed to the
            // extension method with the raw latitude and longitude.
            FoamPinCollectionExtensions.SetPosition(this, index, lat, lng);
        }

        /// <summary>
        /// 指定したフューチャーを削除します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        public void Remove(int index)
        {
            var host = this.MarkerLayer.Host;

            host.EnsureInitialized();
            // How the pin is removed, and whether later indices shift down, is decided by
            // RemoveAt.
            FoamPinCollectionExtensions.RemoveAt(this, index);
        }

        /// <summary>
        /// 指定したフューチャーのダブルクリックの可否を変更します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        /// <param name="doubleClickable">新しい設定。</param>
        public void SetDoubleClickable(int index, bool doubleClickable)
        {
            var host = this.MarkerLayer.Host;

            host.EnsureInitialized();
            FoamPinCollectionExtensions.SetDoubleClickable(this, index, doubleClickable);
        }

        /// <summary>
        /// 指定したフューチャーの表示状態を変更します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        /// <param name="visible">新しい表示設定。</param>
        public void SetVisible(int index, bool visible)
        {
            var host = this.MarkerLayer.Host;

            host.EnsureInitialized();
            // This changes one pin's visibility, while SetHighlighted below applies its flag to
            // every pin at once.
            FoamPinCollectionExtensions.SetVisible(this, index, visible);
        }


        /// <summary>
        /// すべてのフューチャーに設定を適用します。
        /// </summary>
        /// <param name="isEnabled">新しい設定。</param>
        internal void SetHighlighted(bool isEnabled)
        {
            var host = this.MarkerLayer.Host;

            // The host is initialized even when the collection is empty, because the call below
            // applies to the whole collection rather than to a checked index.
            host.EnsureInitialized();
            FoamPinCollectionExtensions.SetAllVisible(this, isEnabled);
        }

        /// <summary>
        /// すべてのフューチャーのZインデックス値を変更します。
        /// </summary>
        /// <param name="zIndex">新しいZインデックス値。</param>
        internal void SetRenderOrder(int zIndex)
        {
            var host = this.MarkerLayer.Host;

            // The check comes before EnsureInitialized, so a value of 0 or any negative value
            // returns without initializing the host or changing any pin.
            if (zIndex < 1)
                return;

            host.EnsureInitialized();
            // The collection-wide overload of SetZIndex takes no index and applies zIndex to every
            // pin.
            FoamPinCollectionExtensions.SetZIndex(this, zIndex);
        }

        /// <summary>
        /// 指定したフューチャーのZインデックス値を変更します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        /// <param name="zIndex">新しいZインデックス値。</param>
        public void SetZIndex(int index, int zIndex)
        {
            var host = this.MarkerLayer.Host;
            
            // A value of 1 or more is required here as well. For example, SetZIndex(0, 0) does
            // nothing, while SetZIndex(0, 1) is passed on.
            if (zIndex < 1)
                return;

            host.EnsureInitialized();
            FoamPinCollectionExtensions.SetZIndex(this, index, zIndex);
        }

        /// <summary>
        /// 指定したフューチャーのドラッグの可否を変更します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        /// <param name="draggable">新しい設定。</param>
        public void SetDraggable(int index, bool draggable)
        {
            var host = this.MarkerLayer.Host;

            host.EnsureInitialized();
            // The draggable flag goes straight to the extension method without changing the pin
            // locally first.
            FoamPinCollectionExtensions.SetDraggable(this, index, draggable);
        }

        /// <summary>
        /// 指定したフューチャーのキャプションの表示状態を設定します。
        /// </summary>
        /// <param name="index">フューチャーのインデックス値。</param>
        /// <param name="showDescription">新しい設定。</param>
        public void SetShowDescription(int index, bool showDescription)
        {
            var host = this.MarkerLayer.Host;

            host.EnsureInitialized();
            // The caption visibility is handed to the extension method, and the Description text
            // itself stays unchanged.
            FoamPinCollectionExtensions.SetShowDescription(this, index, showDescription);
        }

        /// <summary>
        /// Removes every item, from the last to the first.
        /// </summary>
        public void RemoveAll()
        {
            // Counting down means each index passed to Remove stays below the count read at the
            // start, even if removal shifts later pins down. With three pins the calls are
            // Remove(2), Remove(1) and Remove(0), and an empty collection makes no calls.
            for (int index = Count - 1; index >= 0; index--)
                Remove(index);
        }
    }
}
