using System.Collections.Generic;
using System.Diagnostics;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.Styles;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections {
	/// <summary>
	/// テキストマーカーのコレクションです。
	/// </summary>
	public sealed class ClusterableTextPinCollection : IRemovableItems {

		#region フィールド

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ClusterableTextPinLayer layer;

		#endregion

		#region プロパティ

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ClusterableTextPinLayer Layer {
			get { return this.layer; }
			private set { this.layer = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal List<TextPin> Pins { get; private set; }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// The layer should not be null: every change method reaches the map through Layer.Host, so
		/// a null layer only fails later, at the first Refresh.
		/// </summary>
		internal ClusterableTextPinCollection(ClusterableTextPinLayer layer) {
			// The list starts empty, so Count is zero until Add is called.
			this.Pins = new List<TextPin>();
			this.Layer = layer;
		}

		#endregion

		#region Count

		/// <summary>
		/// This reflects the pins held in this collection, including hidden ones.
		/// </summary>
		public int Count {
			get {
				return this.Pins.Count;
			}
		}

		#endregion

		#region Add

		/// <summary>
		/// 指定のマーカーを追加します。
		/// </summary>
		/// <param name="pin"></param>
		public void Add(TextPin pin) {
			// After every successful change the hosting map is asked to redraw; callers making
			// many changes pay one refresh per call.
			ClusterableTextPinExtensions.AddPin(this, pin);
			this.Layer.Host.Refresh();
		}

		/// <summary>
		/// 指定の情報でマーカーを追加します。
		/// </summary>
		/// <param name="pin"></param>
		/// <param name="displayMode"></param>
		/// <param name="displaySettings"></param>
		/// <param name="highlightDisplaySettings"></param>
		public void Add(TextPin pin, DisplayModeOption displayMode, TextPinDisplaySettings displaySettings, TextPinDisplaySettings highlightDisplaySettings) {
			// The display mode and both the normal and highlight settings are put on the pin
			// before it is added, so the pin enters the collection already styled and the single
			// refresh below draws it that way.
			pin.DisplayMode = displayMode;
			pin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
			pin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
			ClusterableTextPinExtensions.AddPin(this, pin);
			this.Layer.Host.Refresh();
		}

		#endregion

		#region SetDisplaySettings

		/// <summary>
		/// 指定のマーカーの表示設定を設定します。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="displayMode"></param>
		/// <param name="displaySettings"></param>
		public void SetDisplaySettings(int index, DisplayModeOption displayMode, TextPinDisplaySettings displaySettings) {
			// The index is checked before indexing into Pins, so a bad index fails here and no
			// redraw is requested.
			ClusterableTextPinExtensions.ValidateIndex(this, index);
			this.Pins[index].SetDisplaySettings(displayMode, displaySettings);
			this.Layer.Host.Refresh();
		}

		#endregion

		#region SetDisplayMode

		/// <summary>
		/// 指定のマーカーの表示モードを設定します。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="displayMode"></param>
		public void SetDisplayMode(int index, DisplayModeOption displayMode) {
			ClusterableTextPinExtensions.ValidateIndex(this, index);
			this.Pins[index].DisplayMode = displayMode;
			this.Layer.Host.Refresh();
		}

		#endregion

		#region SetDescription

		/// <summary>
		/// 指定のマーカーの説明を設定します。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="description"></param>
		public void SetDescription(int index, string description) {
			ClusterableTextPinExtensions.ValidateIndex(this, index);
			this.Pins[index].Description = description;
			this.Layer.Host.Refresh();
		}

		#endregion

		#region SetText

		/// <summary>
		/// 指定のマーカーのテキストを設定します。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="text"></param>
		public void SetText(int index, string text) {
			ClusterableTextPinExtensions.ValidateIndex(this, index);
			this.Pins[index].Text = text;
			this.Layer.Host.Refresh();
		}

		#endregion

		#region SetLocation

		/// <summary>
		/// 指定のマーカーの位置を設定します。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="lat"></param>
		/// <param name="lng"></param>
		public void SetLocation(int index, double lat, double lng) {
			// Index checking for position, inspectable, double-click, visibility and description
			// display is left to the extension methods.
			ClusterableTextPinExtensions.SetPosition(this, index, lat, lng);
			this.Layer.Host.Refresh();
		}

		#endregion

		#region SetInspectable

		/// <summary>
		/// This applies to every pin in the collection, not to a single index, and is used when the
		/// owning layer's visibility changes.
		/// </summary>
		internal void ApplyLayerVisibility(bool visible) {
			ClusterableTextPinExtensions.SetLayerVisible(this, visible);
			this.Layer.Host.Refresh();
		}

		/// <summary>
		/// 指定のマーカーを、インスペクタブルに設定します。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="inspectable"></param>
		public void SetInspectable(int index, bool inspectable) {
			ClusterableTextPinExtensions.SetInspectable(this, index, inspectable);
			this.Layer.Host.Refresh();
		}

		#endregion

		#region SetDoubleClickable

		/// <summary>
		/// The redraw is requested before the index is checked, so even a negative index causes a
		/// refresh. A negative index then returns without touching any pin; only zero or above
		/// reaches the z-index update.
		/// </summary>
		internal void RemoveAt(int index) {
			bool errorIndex = (index < 0);
			this.Layer.Host.Refresh();
			if(errorIndex) return;
			// This is passed the index itself and works on the whole collection, not on one pin.
			ClusterableTextPinExtensions.SetAllZIndex(this, index);
		}

		/// <summary>
		/// 指定のマーカーを、ダブルクリック可能に設定します。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="doubleClickable"></param>
		public void SetDoubleClickable(int index, bool doubleClickable) {
			ClusterableTextPinExtensions.SetDoubleClickable(this, index, doubleClickable);
			this.Layer.Host.Refresh();
		}

		#endregion

		#region SetVisible

		/// <summary>
		/// 指定のマーカーの可視プロパティを設定します。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="visible"></param>
		public void SetVisible(int index, bool visible) {
			ClusterableTextPinExtensions.SetVisible(this, index, visible);
			this.Layer.Host.Refresh();
		}

		#endregion

		#region SetShowDescription

		/// <summary>
		/// 指定のマーカーの、情報ウィンドウへの説明表示有無を設定します。
		/// </summary>
		/// <param name="index"></param>
		/// <param name="showDescription"></param>
		public void SetShowDescription(int index, bool showDescription) {
			ClusterableTextPinExtensions.SetShowDescription(this, index, showDescription);
			this.Layer.Host.Refresh();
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
		/// Removes the text pin at the index.
		/// </summary>
		public void Remove(int index) {
			Layer.Host.EnsureInitialized();
			ClusterableTextPinExtensions.RemovePin(this, index);
		}

		/// <summary>
		/// The item at the index.
		/// </summary>
		public global::Calvobex.GoogleMap.Features.Markers.TextPin this[int index] => Pins[index];

		/// <summary>
		/// Clickable of the item at the index.
		/// </summary>
		public void SetClickable(int index, bool value)
		{
		    Pins[index].Clickable = value;
		    ClusterableTextPinExtensions.SetDraggable(this, index, Pins[index].Draggable);
		}
	}

}
