/*
 * Sends per-pin changes for character pins to the map host and mirrors them in the local Pins
 * list, always passing the layer id and the pin index. Unlike the bubble pin methods, each method
 * sends the host call first and updates the local list afterwards.
 */
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Styles;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
#region Common
internal static partial class PinCollectionExtensions2 {
	private const string SetZIndexScript = "";
	private const string RemovePinScript = "";
	private const string SetDoubleClickableScript = "";
	private const string SetVisibleScript = "";
	private const string SetDraggableScript = "";
	private const string SetShowDescriptionScript = "";

	#region Method
	// ZIndex
	internal static void SetZIndex(this CharPinCollection @this, Int32 Index, Int32 ZIndex) {
		ConnectivityMonitorBase host = ((FeatureLayer)@this.Layer).Host;
		host.ReadStringAsync(SetZIndexScript, new object[] { @this.Layer.Id, Index, ZIndex });
		// The host task is not awaited, so the local ZIndex is set whether or not the script has
		// run.
		@this.Pins[Index].ZIndex = ZIndex;
	}
	// Remove a pin
	internal static void RemovePinAt(this CharPinCollection @this, Int32 Index) {
		ConnectivityMonitorBase host = ((FeatureLayer)@this.Layer).Host;
		host.ReadStringAsync(RemovePinScript, new object[] { @this.Layer.Id, Index });
		// Removal shifts every later pin in the list down by one, so any index held for a pin
		// after Index now refers to its successor.
		@this.Pins.RemoveAt(Index);
	}
	internal static void SetDoubleClickable(this CharPinCollection @this, Int32 Index, Boolean DoubleClickable) {
		ConnectivityMonitorBase host = ((FeatureLayer)@this.Layer).Host;
		host.ReadStringAsync(SetDoubleClickableScript, new object[] { @this.Layer.Id, Index, DoubleClickable });
		@this.Pins[Index].DoubleClickable = DoubleClickable;
	}
	internal static void SetVisible(this CharPinCollection @this, Int32 Index, Boolean Visible) {
		ConnectivityMonitorBase host = ((FeatureLayer)@this.Layer).Host;
		host.ReadStringAsync(SetVisibleScript, new object[] { @this.Layer.Id, Index, Visible });
		@this.Pins[Index].Visible = Visible;
	}
	internal static void SetDraggable(this CharPinCollection @this, Int32 Index, Boolean Draggable) {
		ConnectivityMonitorBase host = ((FeatureLayer)@this.Layer).Host;
		host.ReadStringAsync(SetDraggableScript, new object[] { @this.Layer.Id, Index, Draggable });
		@this.Pins[Index].Draggable = Draggable;
	}
	// Set bubble visible/hidden.
	/// <summary> Defines whether the marker balloon is displayed.</summary>
	internal static void SetShowDescription(this CharPinCollection @this, Int32 Index, Boolean ShowDescription) {
		ConnectivityMonitorBase host = ((FeatureLayer)@this.Layer).Host;
		host.ReadStringAsync(SetShowDescriptionScript, new object[] { @this.Layer.Id, Index, ShowDescription });
		@this.Pins[Index].ShowDescription = ShowDescription;
	}
	#endregion
}
#endregion
