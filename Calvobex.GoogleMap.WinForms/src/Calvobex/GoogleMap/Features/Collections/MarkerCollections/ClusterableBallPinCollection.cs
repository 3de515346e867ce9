using System;
using System.Collections.Generic;
using System.Diagnostics;

using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
	/// <summary>Represents a collection of clusterable ball-pins.</summary>
	public sealed partial class ClusterableBallPinCollection : IRemovableItems
	{
		#region Private variables

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ClusterableBallPinLayer clusterableBallPinLayer;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<BallPin> pinsList;

		#endregion  // Private variables

		#region Internal properties/fields

		internal ClusterableBallPinLayer Layer
		{
			get { return this.clusterableBallPinLayer; }
			private set { this.clusterableBallPinLayer = value; }
		}

		internal List<BallPin> Pins
		{
			get { return this.pinsList; }
			private set { this.pinsList = value; }
		}

		#endregion  // Internal properties/fields

		#region Constructors

		internal ClusterableBallPinCollection(ClusterableBallPinLayer clusterableBallPinLayer)
		{
			this.Pins = new List<BallPin>();
			this.Layer = clusterableBallPinLayer;
		}

		#endregion  // Constructors

		#region Public indexer

		/// <summary>Indexer. Returns the clusterable ball-pin at the specified position.</summary>
		/// <param name="i">The position of the clusterable ball-pin to get.</param>
		/// <returns>The clusterable ball-pin at the specified position.</returns>
		public BallPin this[int i]
		{
			get { return this.Pins[i]; }
		}

		#endregion  // Public indexer

		#region Public count method

		/// <summary>Gets the number of clusterable ball-pins in the collection.</summary>
		public int Count
		{
			get { return this.Pins.Count; }
		}

		#endregion  // Public count method

		#region Public methods

		/// <summary>Adds the specified clusterable ball-pin to the end of the collection.</summary>
		/// <param name="pin">The clusterable ball-pin to add.</param>
		public void Add(BallPin pin)
		{
			this.Layer.Host.EnsureInitialized();
			ClusterableBallPinExtensions.AddBallPin(this, pin);
		}

		/// <summary>Sets the description of the clusterable ball-pin at the specified position.</summary>
		/// <param name="index">The position of the marker to change its description.</param>
		/// <param name="description">The new description of the ball-pin as a string (in HTML format).</param>
		public void SetDescription(int index, string description)
		{
			this.Layer.Host.EnsureInitialized();
			this.Pins[index].Description = (String.IsNullOrEmpty(description)) ? "" : description;
			ClusterableBallPinExtensions.UpdateMarker(this, index);
		}

		/// <summary>Sets the text of the clusterable ball-pin at the specified position.</summary>
		/// <param name="index">The position of the marker to change its text.</param>
		/// <param name="text">The new text of the ball-pin.</param>
		public void SetText(int index, string text)
		{
			this.Layer.Host.EnsureInitialized();
			this.Pins[index].Text = (String.IsNullOrEmpty(text)) ? "" : text;
			ClusterableBallPinExtensions.UpdateMarker(this, index);
		}

		/// <summary>Sets various options for the ball-pin at the specified position at once.</summary>
		/// <param name="index">The position of the ball-pin.</param>
		/// <param name="description">The ball-pin description in plain text or HTML.</param>
		/// <param name="text">The ball-pin text.</param>
		/// <param name="displaySettings">Display settings for non-highlighted ball-pin style.</param>
		/// <param name="highlightDisplaySettings">Display settings for highlighted ball-pin style.</param>
		public void SetOptions(int index, string description, string text, BallPinDisplaySettings displaySettings, BallPinDisplaySettings highlightDisplaySettings)
		{
			this.Layer.Host.EnsureInitialized();
			BallPin pin = this.Pins[index];
			pin.Description = (String.IsNullOrEmpty(description)) ? "" : description;
			this.Pins[index].Text = (String.IsNullOrEmpty(text)) ? "" : text;
			this.Pins[index].SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
			this.Pins[index].SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
			ClusterableBallPinExtensions.UpdateMarker(this, index);
		}

		/// <summary>Sets the coordinates of the clusterable ball-pin at the specified position.</summary>
		/// <param name="index">The position of the marker to set its coordinates.</param>
		/// <param name="lat">The WGS84 latitude of the clusterable ball-pin.</param>
		/// <param name="lng">The WGS84 longitude of the clusterable ball-pin.</param>
		public void SetLocation(int index, double lat, double lng)
		{
			this.Layer.Host.EnsureInitialized();
			ClusterableBallPinExtensions.SetMarkerPosition(this, index, lat, lng);
		}

		/// <summary>Removes the clusterable ball-pin at the specified position.</summary>
		/// <param name="index">The position of the clusterable ball-pin to remove from the collection.</param>
		public void Remove(int index)
		{
			this.Layer.Host.EnsureInitialized();
			ClusterableBallPinExtensions.RemoveMarkerAt(this, index);
		}

		/// <summary>Sets whether the clusterable ball-pin at the specified position has an infowindow that opens when clicked.</summary>
		/// <param name="index">The position of the clusterable ball-pin.</param>
		/// <param name="inspectable">Whether the clusterable ball-pin has an infowindow that opens when clicked.</param>
		public void SetInspectable(int index, bool inspectable)
		{
			this.Layer.Host.EnsureInitialized();
			ClusterableBallPinExtensions.SetMarkerInspectable(this, index, inspectable);
		}

		/// <summary>Sets whether double-click events are allowed for the clusterable ball-pin at the specified position.</summary>
		/// <param name="index">The position of the clusterable ball-pin.</param>
		/// <param name="doubleClickable">True, if double-click events are allowed; false, otherwise.</param>
		public void SetDoubleClickable(int index, bool doubleClickable)
		{
			this.Layer.Host.EnsureInitialized();
			ClusterableBallPinExtensions.SetMarkerDoubleClickable(this, index, doubleClickable);
		}

		/// <summary>Sets whether the ball-pin at the specified position is visible.</summary>
		/// <param name="index">The position of the ball-pin.</param>
		/// <param name="visible">True, if ball-pin is visible; false, otherwise.</param>
		public void SetVisible(int index, bool visible)
		{
			this.Layer.Host.EnsureInitialized();
			ClusterableBallPinExtensions.SetMarkerVisible(this, index, visible);
		}

		internal void Refresh(int zIndex)
		{
			this.Layer.Host.EnsureInitialized();

			if (zIndex < 0)
				return;

			ClusterableBallPinExtensions.SetMarkersZIndex(this, zIndex);
		}

		/// <summary>Sets whether the ball-pin at the specified position is draggable.</summary>
		/// <param name="index">The position of the clusterable ball-pin.</param>
		/// <param name="draggable">True, if ball-pin is draggable; false, otherwise.</param>
		public void SetDraggable(int index, bool draggable)
		{
			this.Layer.Host.EnsureInitialized();
			ClusterableBallPinExtensions.SetMarkerDraggable(this, index, draggable);
		}

		/// <summary>Sets a value indicating whether the text box of the ball-pin at the specified position is visible.</summary>
		/// <param name="index">The position of the clusterable ball-pin.</param>
		/// <param name="showDescription">True, if text box is visible; false, otherwise.</param>
		public void SetShowDescription(int index, bool showDescription)
		{
			this.Layer.Host.EnsureInitialized();
			ClusterableBallPinExtensions.SetMarkerShowDescription(this, index, showDescription);
		}

		#endregion  // Public methods

		/// <summary>
		/// Removes every item, from the last to the first.
		/// </summary>
		public void RemoveAll()
		{
		    for (int index = Count - 1; index >= 0; index--)
		        Remove(index);
		}

		/// <summary>
		/// Sets the display settings of one display mode for the item at the index and redraws it.
		/// </summary>
		public void SetDisplaySettings(int index, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode, global::Calvobex.GoogleMap.DisplaySettings.Markers.BallPinDisplaySettings displaySettings)
		{
		    Pins[index].SetDisplaySettings(displayMode, displaySettings);
		    ClusterableBallPinExtensions.UpdateMarker(this, index);
		}

		/// <summary>
		/// Clickable of the item at the index.
		/// </summary>
		public void SetClickable(int index, bool value)
		{
		    Pins[index].Clickable = value;
		    ClusterableBallPinExtensions.UpdateMarker(this, index);
		}
	}
}
