using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.CalvobexData;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

using F = Calvobex.GoogleMap.FeatureLayers;

namespace Calvobex.GoogleMap.Features.Collections
{
	/// <summary>
	/// Represents a collection of Circle objects.
	/// </summary>
	public sealed class CircleCollection
	{
		#region Properties
		internal F.CircleLayer ParentLayer { get; private set; }
		internal List<Circle> Circles { get; private set; }
		#endregion

		/// <summary>
		/// Internal constructor for CircleCollection. The CircleCollection is 
		/// managed internally by a CircleLayer and should not be instantiated
		/// by the end-user.
		/// </summary>
		/// <param name="parentFeatureLayer"></param>
		internal CircleCollection(F.CircleLayer parentFeatureLayer)
		{
			this.ParentLayer = parentFeatureLayer;

			this.Circles = new List<Circle>();
		}

		/// <summary>
		/// Gets the circle contained in that collection at the specified index.
		/// </summary>
		/// <param name="i">0-based index of the circle to retrieve.</param>
		/// <returns>Circle object at the specified index.</returns>
		public Circle this[int i] => this.Circles[i];

		/// <summary>
		/// Gets the number of Circle objects contained in this collection.
		/// </summary>
		public int Count => this.Circles.Count;

		/// <summary>
		/// Adds a Circle object to the current map.
		/// </summary>
		/// <param name="circle"></param>
		public async Task AddAsync(Circle circle)
		{
			// Every public entry point calls this first, before any index is checked or any script
			// call is made.
			this.ParentLayer.CheckReadiness.Invoke();

			await this.PlotCircleAsync(circle);
		}

		/// <summary>
		/// Adds a Circle object to the current map.
		/// </summary>
		public async Task AddAsync(Circle circle, EFeatureDisplayMode displayMode,
			CircleDisplaySettings displaySettings, CircleDisplaySettings highlightDisplaySettings)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			// Both settings are stored before DisplayMode is set and before plotting, so
			// PlotCircleAsync picks the settings for the chosen mode. A null here leaves that mode
			// to fall back to the layer's settings.
			circle.SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
			circle.SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);

			// This must precede PlotCircleAsync, which reads DisplayMode to choose which settings
			// to send.
			circle.DisplayMode = displayMode;
			await this.PlotCircleAsync(circle);
		}

		/// <summary>
		/// Updates the display settings for the specified Circle feature.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="displayMode">EFeatureDisplayMode to update display settings for.</param>
		/// <param name="displaySettings">CircleDisplaySettings values to apply.</param>
		public async Task SetDisplaySettingsAsync(int circleIndex, EFeatureDisplayMode displayMode,
			CircleDisplaySettings displaySettings)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			await this.ApplyDisplaySettingsAsync(circleIndex, displayMode, displaySettings);
		}

		/// <summary>
		/// Sets the display mode of the specified Circle feature.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="displayMode">EFeatureDisplayMode to apply to the specified
		/// Circle feature.</param>
		public async Task SetDisplayModeAsync(int circleIndex, EFeatureDisplayMode displayMode)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			// The mode is changed locally first, because RefreshDisplaySettingsAsync sends the
			// settings for the circle's current mode.
			this.Circles[circleIndex].DisplayMode = displayMode;

			await this.RefreshDisplaySettingsAsync(circleIndex);
		}

		/// <summary>
		/// Sets the Center of the specified Circle feature.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="lat">Latitude to set.</param>
		/// <param name="lng">Longitude to set.</param>
		public async Task SetCenterAsync(int circleIndex, double lat, double lng)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			await this.SetCircleCenterAsync(circleIndex, lat, lng);
		}

		/// <summary>
		/// Sets the Radius of the specified Circle feature.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="radius">Value to set the Radius to.</param>
		public async Task SetRadiusAsync(int circleIndex, double radius)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			await this.SetCircleRadiusAsync(circleIndex, radius);
		}

		/// <summary>
		/// Removes the Circle feature from the collection at the specified index.
		/// </summary>
		/// <param name="circleIndex">0-based index of the circle.</param>
		public async Task RemoveAsync(int circleIndex)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			await this.RemoveCircleAsync(circleIndex);
		}

		/// <summary>
		/// Removes all circles from the current map.
		/// </summary>
		public async Task RemoveAllAsync()
		{
			this.ParentLayer.CheckReadiness.Invoke();

			await this.RemoveAllCirclesAsync();
		}

		/// <summary>
		/// Sets whether the Circle feature at the given index is Inspectable.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="inspectable">true to set the Circle to Inspectable, false otherwise.</param>
		public async Task SetInspectableAsync(int circleIndex, bool inspectable)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			await this.SetCircleInspectableAsync(circleIndex, inspectable);
		}

		/// <summary>
		/// Sets whether the Circle feature at the given index is Clickable.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="clickable">true to speficy the Circle should be Clickable, false otherwise.</param>
		public async Task SetClickableAsync(int circleIndex, bool clickable)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			await this.SetCircleClickableAsync(circleIndex, clickable);
		}

		/// <summary>
		/// Sets whether the Circle feature is DoubleClickable.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="doubleClickable">true to set the Circle feature as DoubleClickable, false otherwise.</param>
		public async Task SetDoubleClickableAsync(int circleIndex, bool doubleClickable)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			await this.SetCircleDoubleClickableAsync(circleIndex, doubleClickable);
		}

		/// <summary>
		/// Sets whether the Circle feature is Visible.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="visible">true to make the Circle feature Visible, false otherwise.</param>
		public async Task SetVisibleAsync(int circleIndex, bool visible)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			await this.SetCircleVisibleAsync(circleIndex, visible);
		}

		/// <summary>
		/// Sets the ZIndex of the Circle feature.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="zIndex">ZIndex value to set.</param>
		public async Task SetZIndexAsync(int circleIndex, int zIndex)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			// A negative index returns silently, with no script call and no exception. The other
			// setters have no such check, and an index at or above Count still goes through.
			if (circleIndex < 0)
			{
				return;
			}

			await this.SetCircleZIndexAsync(circleIndex, zIndex);
		}

		/// <summary>
		/// Sets whether the Circle feature is Draggable.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="draggable">true to set the Circle feature as Draggable, false otherwise.</param>
		public async Task SetDraggableAsync(int circleIndex, bool draggable)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			await this.SetCircleDraggableAsync(circleIndex, draggable);
		}

		/// <summary>
		/// Sets whether the Circle feature is Editable.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="editable">true to set the Circle feature as Editable, false otherwise.</param>
		public async Task SetEditableAsync(int circleIndex, bool editable)
		{
			this.ParentLayer.CheckReadiness.Invoke();

			await this.SetCircleEditableAsync(circleIndex, editable);
		}

		#region Private Methods

		/// <summary>
		/// Adds the specified Circle feature to the map layer.
		/// </summary>
		/// <param name="circle">Circle feature to add.</param>
		internal async Task PlotCircleAsync(Circle circle)
		{
			// Figure out what display settings have to apply for this circle marker
			CircleDisplaySettings displaySettings = circle.GetDisplaySettings(circle.DisplayMode);

			// If display settings for the Marker were Null then apply display
			// settings from the FeatureLayer
			if (displaySettings == null)
			{
				// The layer's settings for the same display mode are used only when the circle has
				// none of its own. The result must be a CircleDisplaySettings, or displaySettings
				// stays null and the property reads below fail.
				displaySettings = this.ParentLayer.GetDisplaySettings(circle.DisplayMode) as CircleDisplaySettings;
			}

			// Both colors are turned into CSS strings here because the script receives them as
			// text. The same conversion appears in RefreshDisplaySettingsAsync, so the two must
			// stay in step.
			var color = displaySettings.StrokeColor;
			string strokeColor = color.ToCssColorString();
			color = displaySettings.FillColor;
			string fillColor = color.ToCssColorString();

			// Apply the layer's settings to the circle
			circle.DoubleClickable = this.ParentLayer.GetDoubleClickable();
			// The layer's values overwrite whatever the caller set on the circle for these seven
			// flags. A circle therefore always starts with the layer's flags, and the per-circle
			// setters are the only way to change them afterwards.
			circle.ZIndex = this.ParentLayer.GetZIndex();
			circle.Inspectable = this.ParentLayer.GetInspectable();
			circle.Clickable = this.ParentLayer.GetClickable();
			circle.Draggable = this.ParentLayer.GetDraggable();
			circle.Editable = this.ParentLayer.GetEditable();
			circle.Visible = this.ParentLayer.GetVisible();

			// The circle is added to the list only after this call completes. If the call throws,
			// the list is unchanged. While it runs, Count equals the index the new circle will
			// get, e.g. with 3 circles already present the new one becomes index 3.
			await this.ParentLayer.Client.FeatureLayerAsync("PlotCircle",
				this.ParentLayer.Id,
				circle.Center.Lat,
				circle.Center.Lng,
				circle.Radius,
				strokeColor,
				displaySettings.StrokeOpacity,
				displaySettings.StrokeWeight,
				fillColor,
				displaySettings.FillOpacity,
				circle.Inspectable,
				circle.Clickable,
				circle.DoubleClickable,
				circle.Visible,
				circle.ZIndex,
				circle.Draggable,
				circle.Editable);

			// Add the circle to the collection
			this.Circles.Add(circle);
		}

		/// <summary>
		/// Sets the display settings for a Circle feature.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="displayMode">EFeatureDisplayMode to apply new display settings to.</param>
		/// <param name="displaySettings">CircleDisplaySettings to apply.</param>
		internal async Task ApplyDisplaySettingsAsync(int circleIndex, EFeatureDisplayMode displayMode, CircleDisplaySettings displaySettings)
		{
			// Settings are stored for the given mode, which need not be the active one. The
			// refresh always sends the active mode's settings, so storing Highlighted while in
			// Default changes nothing on the map yet.
			this.Circles[circleIndex].SetFeatureDisplaySettings(displayMode, displaySettings);

			await this.RefreshDisplaySettingsAsync(circleIndex);
		}

		/// <summary>
		/// Sends the display settings of the specified Circle's current display mode to the map.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		internal async Task RefreshDisplaySettingsAsync(int circleIndex)
		{
			// Here the indexer runs before anything is sent, so an invalid index throws without
			// contacting the script.
			Circle circle = this.Circles[circleIndex];

			CircleDisplaySettings displaySettings = circle.GetDisplaySettings(circle.DisplayMode);

			if (displaySettings == null)
			{
				displaySettings = this.ParentLayer.GetDisplaySettings(circle.DisplayMode) as CircleDisplaySettings;
			}

			var color = displaySettings.StrokeColor;
			string strokeColor = color.ToCssColorString();
			color = displaySettings.FillColor;
			string fillColor = color.ToCssColorString();

			// Only the stroke and fill values are sent. Center, radius and the flags are left as
			// they are on the map.
			await this.ParentLayer.Client.FeatureLayerAsync("SetDisplaySettings",
				this.ParentLayer.Id,
				circleIndex,
				strokeColor,
				displaySettings.StrokeOpacity,
				displaySettings.StrokeWeight,
				fillColor,
				displaySettings.FillOpacity);
		}

		/// <summary>
		/// Sets the latitude and longitude for the specified Circle feature.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="lat">Latitude value to set.</param>
		/// <param name="lng">Longitude value to set.</param>
		internal async Task SetCircleCenterAsync(int circleIndex, double lat, double lng)
		{
			// As in the other setters, the script call comes before the local update. An invalid
			// circleIndex is sent to the script and only then makes the list indexer throw
			// ArgumentOutOfRangeException.
			await ParentLayer.Client.FeatureLayerAsync("SetCircleCenter",
				this.ParentLayer.Id,
				circleIndex,
				lat,
				lng);

			// Lat and Lng are written on the existing Center object rather than on a new one, so
			// any code holding that Center sees the change.
			this.Circles[circleIndex].Center.Lat = lat;
			this.Circles[circleIndex].Center.Lng = lng;
		}

		/// <summary>
		/// Sets the radius of the specified Circle feature.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="radius">Radius value to set.</param>
		internal async Task SetCircleRadiusAsync(int circleIndex, double radius)
		{
			await ParentLayer.Client.FeatureLayerAsync("SetRadius",
				this.ParentLayer.Id,
				circleIndex,
				radius);

			this.Circles[circleIndex].Radius = radius;
		}

		/// <summary>
		/// Removes the specified Circle feature by index.
		/// </summary>
		/// <param name="circleIndex">Index of the Circle feature to remove.</param>
		internal async Task RemoveCircleAsync(int circleIndex)
		{
			// The script is told first and the list is changed second. A failed call leaves the
			// circle in the list, and an out-of-range index reaches the script before RemoveAt
			// throws.
			await this.ParentLayer.Client.FeatureLayerAsync("RemoveFeature",
				this.ParentLayer.Id,
				circleIndex);

			// RemoveAt shifts every later circle down by one. After removing index 1 of 4, the old
			// index 3 becomes 2, so indices held by callers go stale. The list order must keep
			// matching the order the script uses for circleIndex.
			this.Circles.RemoveAt(circleIndex);
		}

		/// <summary>
		/// Removes all Circle features from the collection.
		/// </summary>
		internal async Task RemoveAllCirclesAsync()
		{
			// The list is cleared only after the script call completes, so a failure leaves every
			// circle in place. Clearing an empty collection still sends the call.
			await this.ParentLayer.Client.FeatureLayerAsync("RemoveAllFeatures",
				this.ParentLayer.Id);

			this.Circles.Clear();
		}

		/// <summary>
		/// Sets whether the Circle feature with the specified index should be uniquely identified
		/// or not.
		/// </summary>
		/// <param name="circleIndex">Index of the Circle feature.</param>
		/// <param name="inspectable">true if the Circle should be inspectable, false otherwise.</param>
		internal async Task SetCircleInspectableAsync(int circleIndex, bool inspectable)
		{
			await this.ParentLayer.Client.FeatureLayerAsync("SetFeatureInspectable",
				this.ParentLayer.Id,
				circleIndex,
				inspectable);

			// The local flag is written only after the script call succeeds, so the stored value
			// never gets ahead of a failed call.
			this.Circles[circleIndex].Inspectable = inspectable;
		}

		/// <summary>
		/// Sets whether the Circle feature with the specified index should be Clickable.
		/// </summary>
		/// <param name="circleIndex">Index of the Circle feature.</param>
		/// <param name="clickable">true if the Circle feature should be clickable, false otherwise.</param>
		internal async Task SetCircleClickableAsync(int circleIndex, bool clickable)
		{
			await this.ParentLayer.Client.FeatureLayerAsync("SetCircleClickable",
				this.ParentLayer.Id,
				circleIndex,
				clickable);

			this.Circles[circleIndex].Clickable = clickable;
		}

		/// <summary>
		/// Sets the DoubleClickable state of the Circle feature with the specified index.
		/// </summary>
		/// <param name="circleIndex">Index of the Circle feature.</param>
		/// <param name="doubleClickable">true if the Circle feature should be double clickable, false otherwise.</param>
		internal async Task SetCircleDoubleClickableAsync(int circleIndex, bool doubleClickable)
		{
			await this.ParentLayer.Client.FeatureLayerAsync("SetCircleDoubleClickable",
				ParentLayer.Id,
				circleIndex,
				doubleClickable);

			this.Circles[circleIndex].DoubleClickable = doubleClickable;
		}

		/// <summary>
		/// Sets whether the Circle feature with the specified index should be
		/// visible or not.
		/// </summary>
		/// <param name="circleIndex">Index of the circle.</param>
		/// <param name="visible">true if the circle should be visible, false otherwise.</param>
		internal async Task SetCircleVisibleAsync(int circleIndex, bool visible)
		{
			await this.ParentLayer.Client.FeatureLayerAsync("SetVisible",
				this.ParentLayer.Id,
				circleIndex,
				visible);

			this.Circles[circleIndex].Visible = visible;
		}

		/// <summary>
		/// Sets the ZIndex value of the Circle feature at the given index.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="zIndex">int value to set.</param>
		internal async Task SetCircleZIndexAsync(int circleIndex, int zIndex)
		{
			await this.ParentLayer.Client.FeatureLayerAsync("SetZIndex",
				this.ParentLayer.Id,
				circleIndex,
				zIndex);

			this.Circles[circleIndex].ZIndex = zIndex;
		}

		/// <summary>
		/// Sets whether the Circle feature at the given index is Draggable.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="draggable">true to set the Circle as Draggable, false otherwise.</param>
		internal async Task SetCircleDraggableAsync(int circleIndex, bool draggable)
		{
			await this.ParentLayer.Client.FeatureLayerAsync("SetCircleDraggable",
				this.ParentLayer.Id,
				circleIndex,
				draggable);

			this.Circles[circleIndex].Draggable = draggable;
		}

		/// <summary>
		/// Sets whether the Circle feature with the given index is Editable.
		/// </summary>
		/// <param name="circleIndex">0-based index of the Circle feature.</param>
		/// <param name="editable">true to set the Circle feature as Editable, false otherwise.</param>
		internal async Task SetCircleEditableAsync(int circleIndex, bool editable)
		{
			await this.ParentLayer.Client.FeatureLayerAsync("SetCircleEditable",
				this.ParentLayer.Id,
				circleIndex,
				editable);

			this.Circles[circleIndex].Editable = editable;
		}
		#endregion
	}
}
