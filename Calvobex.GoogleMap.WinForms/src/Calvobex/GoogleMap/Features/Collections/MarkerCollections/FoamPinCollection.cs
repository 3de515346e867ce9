/*
 * Keeps an ordered list of foam pins for one layer and passes each change on to the map host.
 * Nearly every public method first calls Layer.Host.EnsureInitialized. It then either edits the
 * pin in Pins and calls UpdatePin for that index, or hands the index to a
 * FoamPinCollectionExtensions2 method. Layer and Pins are set once in the constructor and read by
 * those helpers through the collection. Indexes are positions in Pins, so they shift after Remove.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
	public sealed class FoamPinCollection : IRemovableItems
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private FoamPinLayer layer;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<FoamPin> pins;

		/// <summary>
		/// Set only by the constructor; every method that starts with EnsureInitialized reaches the
		/// host through it, so a null layer fails at that call.
		/// </summary>
		internal FoamPinLayer Layer
		{
			get => layer;
			private set => layer = value;
		}

		internal List<FoamPin> Pins
		{
			get => pins;
			private set => pins = value;
		}

		internal FoamPinCollection(FoamPinLayer layer)
		{
			Layer = layer;
			// The list starts empty, so Count is zero and any index throws until pins are added.
			Pins = new List<FoamPin>();
		}

		/// <summary>
		/// Gets the count of markers contained in the collection
		/// </summary>
		public int Count
		{
			get
			{
				return Pins.Count;
			}
		}

		public void SetDisplaySettings(int index, DisplayModeOption displayMode, FoamPinDisplaySettings displaySettings)
		{
			Layer.Host.EnsureInitialized();
			Pins[index].SetDisplaySettings(displayMode, displaySettings);
			// The settings are stored on the pin first, so that UpdatePin for this index sees
			// them.
			FoamPinCollectionExtensions2.UpdatePin(this, index);
		}

		public void SetDescription(int index, string description)
		{
			Layer.Host.EnsureInitialized();
			// A null or empty description is replaced with a looked-up string, so this method
			// never stores null or empty.
			Pins[index].Description = string.IsNullOrEmpty(description) ? StringLookup2.GetString("", 59331) : description;
			FoamPinCollectionExtensions2.UpdatePin(this, index);
		}

		public void SetText(int index, string text)
		{
			Layer.Host.EnsureInitialized();
			Pins[index].Text = string.IsNullOrEmpty(text) ? StringLookup2.GetString("", 60716) : text;
			FoamPinCollectionExtensions2.UpdatePin(this, index);
		}

		public void SetOptions(int index, string description, string text, FoamPinDisplaySettings displaySettings, FoamPinDisplaySettings highlightDisplaySettings)
		{
			Layer.Host.EnsureInitialized();
			FoamPin pin = Pins[index];
			pin.Description = string.IsNullOrEmpty(description) ? StringLookup2.GetString("", 63697) : description;
			// Description and text fall back to the same lookup here, unlike in SetDescription and
			// SetText.
			pin.Text = string.IsNullOrEmpty(text) ? StringLookup2.GetString("", 63697) : text;
			pin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
			pin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
			FoamPinCollectionExtensions2.UpdatePin(this, index);
		}

		public void SetLocation(int index, double lat, double lng)
		{
			Layer.Host.EnsureInitialized();
			FoamPinCollectionExtensions2.SetPosition(this, index, lat, lng);
		}

		public void Remove(int index)
		{
			Layer.Host.EnsureInitialized();
			FoamPinCollectionExtensions2.RemovePin(this, index);
		}

		public void SetClickable(int index, bool clickable)
		{
			Layer.Host.EnsureInitialized();
			FoamPinCollectionExtensions2.SetClickable(this, index, clickable);
		}

		public void SetDoubleClickable(int index, bool doubleClickable)
		{
			Layer.Host.EnsureInitialized();
			FoamPinCollectionExtensions2.SetDoubleClickable(this, index, doubleClickable);
		}

		public void SetVisible(int index, bool visible)
		{
			Layer.Host.EnsureInitialized();
			FoamPinCollectionExtensions2.SetVisible(this, index, visible);
		}

		public void SetZIndex(int index, int zIndex)
		{
			Layer.Host.EnsureInitialized();
			// A negative zIndex returns silently: SetZIndex(0, -1) leaves the pin unchanged, while
			// 0 is accepted.
			if (zIndex < 0)
			{
				return;
			}
			FoamPinCollectionExtensions2.SetZIndex(this, index, zIndex);
		}

		public void SetDraggable(int index, bool draggable)
		{
			Layer.Host.EnsureInitialized();
			FoamPinCollectionExtensions2.SetDraggable(this, index, draggable);
		}

		/// <summary>
		/// Removes every item, from the last to the first.
		/// </summary>
		public void RemoveAll()
		{
		    // Removing from the end keeps the remaining indexes valid: with Count 3, indexes 2, 1
		    // and 0 are removed in turn.
		    for (int index = Count - 1; index >= 0; index--)
		        Remove(index);
		}

		/// <summary>
		/// The item at the index.
		/// </summary>
		public global::Calvobex.GoogleMap.Features.Markers.FoamPin this[int index] => Pins[index];

		/// <summary>
		/// Inspectable of the item at the index.
		/// </summary>
		public void SetInspectable(int index, bool value)
		{
		    Pins[index].Inspectable = value;
		    // The value is stored before UpdatePin so the update for this index sees it.
		    FoamPinCollectionExtensions2.UpdatePin(this, index);
		}
	}
}
