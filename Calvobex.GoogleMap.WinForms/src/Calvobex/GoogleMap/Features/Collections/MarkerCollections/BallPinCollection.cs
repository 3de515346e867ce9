using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using System.Collections.Generic;
using System.Diagnostics;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    /// <summary>
    /// BallPin の地図要素向けコレクションです。
    /// </summary>
    public sealed class BallPinCollection : IRemovableItems
    {
        #region private フィールド

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BallPinLayer _Layer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<BallPin> _Features;

        #endregion

        #region internal プロパティ

        internal BallPinLayer OwnerLayer
        {
            get
            {
                return this._Layer;
            }
            private set
            {
                this._Layer = value;
            }
        }

        internal List<BallPin> BallPins
        {
            get
            {
                return this._Features;
            }
            private set
            {
                this._Features = value;
            }
        }

        #endregion

        #region コンストラクタ

        internal BallPinCollection(BallPinLayer layer)
        {
            this.OwnerLayer = layer;
            this.BallPins = new List<BallPin>();
        }

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// コレクション内の要素数を返します。
        /// </summary>
        public int Count
        {
            get
            {
                return this.BallPins.Count;
            }
        }

        /// <summary>
        /// 地図に要素を追加します。
        /// </summary>
        /// <param name="pin">追加する BallPin。</param>
        public void Add(BallPin pin)
        {
            this.OwnerLayer.Host.EnsureInitialized();
            PinLayerExtensions.AddPin(this, pin);
        }

        /// <summary>
        /// 引数で渡した情報を使って、地図に要素を追加します。（通常、パフォーマンス向上を目的にメソッド内部で使います）
        /// </summary>
        /// <param name="pin">追加する BallPin。</param>
        /// <param name="displayMode">DisplayMode。</param>
        /// <param name="displaySettings">通常状態のスタイル定義。</param>
        /// <param name="highlightDisplaySettings">ハイライト状態のスタイル定義。</param>
        public void Add(BallPin pin, DisplayModeOption displayMode, BallPinDisplaySettings displaySettings, BallPinDisplaySettings highlightDisplaySettings)
        {
            this.OwnerLayer.Host.EnsureInitialized();
            pin.DisplayMode = displayMode;
            pin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            pin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            PinLayerExtensions.AddPin(this, pin);
        }

        /// <summary>
        /// BallPin の表示設定を一括で設定し直します。
        /// </summary>
        /// <param name="index">コレクション内での BallPin の位置（0 から始まります）。</param>
        /// <param name="displayMode">DisplayMode。</param>
        /// <param name="displaySettings">表示設定を指定。</param>
        public void SetDisplaySettings(int index, DisplayModeOption displayMode, BallPinDisplaySettings displaySettings)
        {
            this.OwnerLayer.Host.EnsureInitialized();
            this.BallPins[index].SetDisplaySettings(displayMode, displaySettings);
            PinLayerExtensions.SendPinInfo(this, index);
        }

        /// <summary>
        /// BallPin の表示モードを設定し直します。
        /// </summary>
        /// <param name="index">コレクション内での BallPin の位置（0 から始まります）。</param>
        /// <param name="displayMode">DisplayMode。</param>
        public void SetDisplayMode(int index, DisplayModeOption displayMode)
        {
            this.OwnerLayer.Host.EnsureInitialized();
            this.BallPins[index].DisplayMode = displayMode;
            PinLayerExtensions.SendPinInfo(this, index);
        }

        /// <summary>
        /// BallPin の説明文を設定します。
        /// </summary>
        /// <param name="index">コレクション内での BallPin の位置（0 から始まります）。</param>
        /// <param name="description">説明文。</param>
        public void SetDescription(int index, string description)
        {
            var host = this.OwnerLayer.Host;
            host.EnsureInitialized();
            this.BallPins[index].Description = string.IsNullOrEmpty(description) ? "" : description;
            PinLayerExtensions.SendPinInfo(this, index);
        }

        /// <summary>
        /// BallPin に表示するテキストを設定します。
        /// </summary>
        /// <param name="index">コレクション内での BallPin の位置（0 から始まります）。</param>
        /// <param name="text">テキスト。</param>
        public void SetText(int index, string text)
        {
            var host = this.OwnerLayer.Host;
            host.EnsureInitialized();
            this.BallPins[index].Text = string.IsNullOrEmpty(text) ? "" : text;
            PinLayerExtensions.SendPinInfo(this, index);
        }

        /// <summary>
        /// BallPin の各種プロパティを一括で設定します。
        /// </summary>
        /// <param name="index">コレクション内での BallPin の位置（0 から始まります）。</param>
        /// <param name="description">説明文。</param>
        /// <param name="text">テキスト。</param>
        /// <param name="displaySettings">通常状態のスタイル定義。</param>
        /// <param name="highlightDisplaySettings">ハイライト状態のスタイル定義。</param>
        public void SetOptions(int       index,
                               string    description,
                               string    text,
                               BallPinDisplaySettings displaySettings,
                               BallPinDisplaySettings highlightDisplaySettings)
        {
            var host = this.OwnerLayer.Host;
            host.EnsureInitialized();

            var pin = this.BallPins[index];

            pin.Description = string.IsNullOrEmpty(description) ? "" : description;
            this.BallPins[index].Text = string.IsNullOrEmpty(text) ? "" : text;
            this.BallPins[index].SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            this.BallPins[index].SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            PinLayerExtensions.SendPinInfo(this, index);
        }

        /// <summary>
        /// BallPin を削除します。
        /// </summary>
        public void Remove(int index)
        {
            this.OwnerLayer.Host.EnsureInitialized();
            PinLayerExtensions.RemovePin(this, index);
        }

        /// <summary>
        /// BallPin のクリック取得可否を切り替えます。
        /// </summary>
        /// <param name="index">コレクション内での BallPin の位置（0 から始まります）。</param>
        /// <param name="inspectable">クリックして情報取得できるかどうか。</param>
        public void SetInspectable(int index, bool inspectable)
        {
            this.OwnerLayer.Host.EnsureInitialized();
            PinLayerExtensions.SetPinInspectable(this, index, inspectable);
        }

        /// <summary>
        /// BallPin をクリックして選択可能かどうかを設定します。
        /// </summary>
        /// <param name="index">コレクション内での BallPin の位置（0 から始まります）。</param>
        /// <param name="clickable">選択可能な場合は true。</param>
        public void SetClickable(int index, bool clickable)
        {
            this.OwnerLayer.Host.EnsureInitialized();
            PinLayerExtensions.SetPinClickable(this, index, clickable);
        }

        /// <summary>
        /// BallPin の表示切り替えを行います。
        /// </summary>
        /// <param name="index">コレクション内での BallPin の位置（0 から始まります）。</param>
        /// <param name="visible">表示する場合は true。</param>
        public void SetVisible(int index, bool visible)
        {
            this.OwnerLayer.Host.EnsureInitialized();
            PinLayerExtensions.SetPinVisible(this, index, visible);
        }

        /// <summary>
        /// デフォルトのポップアップを表示するかどうか。
        /// </summary>
        /// <param name="index">コレクション内での BallPin の位置（0 から始まります）。</param>
        /// <param name="showDescription">表示する場合は true。</param>
        public void SetShowDescription(int index, bool showDescription)
        {
            this.OwnerLayer.Host.EnsureInitialized();
            PinLayerExtensions.SetPinShowDescription(this, index, showDescription);
        }

        #endregion

        /// <summary>
        /// Removes every item, from the last to the first.
        /// </summary>
        public void RemoveAll()
        {
            for (int index = Count - 1; index >= 0; index--)
                Remove(index);
        }

        /// <summary>
        /// The item at the index.
        /// </summary>
        public global::Calvobex.GoogleMap.Features.Markers.BallPin this[int index] => BallPins[index];

        /// <summary>
        /// DoubleClickable of the item at the index.
        /// </summary>
        public void SetDoubleClickable(int index, bool value)
        {
            PinLayerExtensions.SetPinDoubleClickable(this, index, value);
        }

        /// <summary>
        /// ZIndex of the item at the index.
        /// </summary>
        public void SetZIndex(int index, int value)
        {
            PinLayerExtensions.SetPinZIndex(this, index, value);
        }

        /// <summary>
        /// Draggable of the item at the index.
        /// </summary>
        public void SetDraggable(int index, bool value)
        {
            BallPins[index].Draggable = value;
            PinLayerExtensions.SendPinInfo(this, index);
        }
    }
}
