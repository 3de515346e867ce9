using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Extensions;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections;

/// <summary>
/// Represents a collection of Icons
/// </summary>
public sealed class IconCollection
{
    /// <summary>
    /// Gets or sets the icon layer
    /// </summary>
    internal IconLayer IconLayer { get; private set; }

    /// <summary>
    /// Gets or sets the icon list
    /// </summary>
    internal List<Icon> IconList { get; private set; }

    #region Ctor/Init

    /// <summary>
    /// Initializes a new instance of the <see cref="IconCollection"/> class
    /// </summary>
    /// <param name="iconLayer">The <see cref="IconLayer"/></param>
    internal IconCollection(IconLayer iconLayer)
    {
        IconLayer = iconLayer;
        IconList = new List<Icon>();
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets the <see cref="Icon"/> at index <paramref name="i"/>
    /// </summary>
    /// <param name="i">The index</param>
    public Icon this[int i] => IconList[i];

    /// <summary>
    /// Gets the number of icons in the collection
    /// </summary>
    public int Count => IconList.Count;
    #endregion

    #region Icon Methods

    /// <summary>
    /// Adds a new icon to this collection
    /// </summary>
    /// <param name="icon"></param>
    public async Task AddAsync(Icon icon)
    {
        // Every public member checks layer readiness first and throws before touching either the
        // list or the browser when the map is not ready.
        IconLayer.CheckReadiness.Invoke();

        await AddIconAsync(icon);
    }

    /// <summary>
    /// Adds a new icon to this collection
    /// </summary>
    /// <param name="icon"></param>
    public async Task AddAsync(Icon icon, EFeatureDisplayMode displayMode,
        IconDisplaySettings displaySettings, IconDisplaySettings highlightDisplaySettings)
    {
        IconLayer.CheckReadiness.Invoke();

        // Settings for both modes are stored before adding, so the add step finds settings for
        // whichever mode is active and does not fall back to defaults.
        icon.DisplayMode = displayMode;
        icon.SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
        icon.SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);

        await AddIconAsync(icon);
    }

    /// <summary>
    /// Sets the display settings at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex">The icon index</param>
    /// <param name="displayMode">The <see cref="EFeatureDisplayMode"/></param>
    /// <param name="displaySettings">The <see cref="IconDisplaySettings"/></param>
    public async Task SetDisplaySettingsAsync(int iconIndex, EFeatureDisplayMode displayMode,
        IconDisplaySettings displaySettings)
    {
        IconLayer.CheckReadiness.Invoke();

        await ApplyDisplaySettingsAsync(iconIndex, displayMode, displaySettings);
    }

    /// <summary>
    /// Sets the <see cref="EFeatureDisplayMode"/> at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex">The icon index</param>
    /// <param name="displayMode">The <see cref="EFeatureDisplayMode"/></param>
    public async Task SetDisplayModeAsync(int iconIndex, EFeatureDisplayMode displayMode)
    {
        IconLayer.CheckReadiness.Invoke();

        // The mode is changed locally first, then UpdateAsync redraws with the settings of the new
        // mode.
        IconList[iconIndex].DisplayMode = displayMode;
        await UpdateAsync(iconIndex);
    }

    /// <summary>
    /// Sets the description of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex">The index of the icon to modify</param>
    /// <param name="description">The description</param>
    public async Task SetDescriptionAsync(int iconIndex, string description)
    {
        IconLayer.CheckReadiness.Invoke();

        // Null is stored as an empty string so that later escaping and sending always has a string
        // to work on.
        IconList[iconIndex].Description = string.IsNullOrEmpty(description) ? string.Empty : description;
        await UpdateAsync(iconIndex);
    }

    /// <summary>
    /// Removes the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex">The index of the icon to remove</param>
    public async Task RemoveAsync(int iconIndex)
    {
        IconLayer.CheckReadiness.Invoke();

        await RemoveIconAsync(iconIndex);
    }

    /// <summary>
    /// Removes all icons
    /// </summary>
    public async Task RemoveAllAsync()
    {
        IconLayer.CheckReadiness.Invoke();

        await RemoveAllIconsAsync();
    }

    /// <summary>
    /// Sets the Lat/Lng coords of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="lat"></param>
    /// <param name="lng"></param>
    /// <returns></returns>
    public async Task SetLocationAsync(int iconIndex, double lat, double lng)
    {
        IconLayer.CheckReadiness.Invoke();

        await SetIconLocationAsync(iconIndex, lat, lng);
    }

    /// <summary>
    /// Sets the inspectable status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="inspectable"></param>
    public async Task SetInspectableAsync(int iconIndex, bool inspectable)
    {
        IconLayer.CheckReadiness.Invoke();

        await SetIconInspectableAsync(iconIndex, inspectable);
    }

    /// <summary>
    /// Sets the clickable status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="clickable"></param>
    public async Task SetClickableAsync(int iconIndex, bool clickable)
    {
        IconLayer.CheckReadiness.Invoke();

        await SetIconClickableAsync(iconIndex, clickable);
    }

    /// <summary>
    /// Sets the double clickable status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="doubleClickable"></param>
    public async Task SetDoubleClickableAsync(int iconIndex, bool doubleClickable)
    {
        IconLayer.CheckReadiness.Invoke();

        await SetIconDoubleClickableAsync(iconIndex, doubleClickable);
    }

    /// <summary>
    /// Sets the visible status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="visible"></param>
    public async Task SetVisibleAsync(int iconIndex, bool visible)
    {
        IconLayer.CheckReadiness.Invoke();

        await SetIconVisibleAsync(iconIndex, visible);
    }

    /// <summary>
    /// Sets the zindex of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="zIndex"></param>
    public async Task SetZIndexAsync(int iconIndex, int zIndex)
    {
        IconLayer.CheckReadiness.Invoke();

        // Negative z-index values are ignored silently: no browser call is made and the stored
        // ZIndex keeps its old value.
        if (zIndex < 0)
        {
            return;
        }

        await SetIconZIndexAsync(iconIndex, zIndex);
    }

    /// <summary>
    /// Sets the draggable status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="draggable"></param>
    public async Task SetDraggableAsync(int iconIndex, bool draggable)
    {
        IconLayer.CheckReadiness.Invoke();

        await SetIconDraggableAsync(iconIndex, draggable);
    }

    /// <summary>
    /// Sets the show description status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="showDescription"></param>
    public async Task SetShowDescriptionAsync(int iconIndex, bool showDescription)
    {
        IconLayer.CheckReadiness.Invoke();

        await SetIconShowDescriptionAsync(iconIndex, showDescription);
    }
    #endregion
    #region Internal Methods

    /// <summary>
    /// Sets the display settings at <paramref name="iconIndex"/> and updates the icon
    /// </summary>
    /// <param name="iconIndex">The icon index</param>
    /// <param name="displayMode">The <see cref="EFeatureDisplayMode"/></param>
    /// <param name="displaySettings">The <see cref="IconDisplaySettings"/></param>
    internal async Task ApplyDisplaySettingsAsync(int iconIndex, EFeatureDisplayMode displayMode,
        IconDisplaySettings displaySettings)
    {
        // Settings for a mode other than the icon's current one are stored but only show after the
        // mode is switched; the update still resends the current appearance.
        IconList[iconIndex].SetFeatureDisplaySettings(displayMode, displaySettings);
        await UpdateAsync(iconIndex);
    }

    /// <summary>
    /// Adds the given icon to the map, applying the layer's default states
    /// </summary>
    /// <param name="icon"></param>
    internal async Task AddIconAsync(Icon icon)
    {
        // When no settings are stored for the current display mode, the layer's defaults for that
        // mode are used; they are not saved back to the icon, so later updates fetch fresh
        // defaults again.
        IconDisplaySettings displaySettings = icon.GetDisplaySettings(icon.DisplayMode);
        displaySettings ??=
            (IconDisplaySettings)IconLayer.GetDisplaySettings(icon.DisplayMode);

        string path = PointIconDrawingUtility.GetIconPath(displaySettings, Constants.RENDERDIRECTORY, icon.Text);
        path = PointIconDrawingUtility.ToIconUri(path);

        // These per-icon states are overwritten from the layer before sending, so any values set
        // on the icon before adding are discarded in favour of the layer's current settings.
        icon.ShowDescription = IconLayer.GetShowDescription();
        icon.Inspectable = IconLayer.GetInspectable();
        icon.Clickable = IconLayer.GetClickable();
        icon.DoubleClickable = IconLayer.GetDoubleClickable();
        icon.Visible = IconLayer.GetVisible();
        icon.ZIndex = IconLayer.GetZIndex();
        icon.Draggable = IconLayer.GetDraggable();

        // Argument order must match the parameter order of the browser's AddIcon function; the
        // description is escaped so it can pass as a script string argument.
        await IconLayer.Client.FeatureLayerAsync("AddIcon", new object[]
        {
            IconLayer.Id,
            icon.Lat,
            icon.Lng,
            path,
            ScriptText.Escape(icon.Description),
            icon.ShowDescription,
            icon.Inspectable,
            icon.Clickable,
            icon.DoubleClickable,
            icon.Visible,
            icon.ZIndex,
            icon.Draggable
        });

        // The icon joins the list only after the browser call returns, so list positions match the
        // browser's icon order; if the call throws, the list is left unchanged and indexes stay
        // aligned.
        IconList.Add(icon);
    }

    /// <summary>
    /// Deletes all icons
    /// </summary>
    internal async Task RemoveAllIconsAsync()
    {
        await IconLayer.Client.FeatureLayerAsync("RemoveAllIcons", new object[]
        {
            IconLayer.Id
        });

        // The list is cleared only after the browser confirms, so a failed call leaves both sides
        // still holding their icons.
        IconList.Clear();
    }

    /// <summary>
    /// Removes the icon at <paramref name="iconIndex"/> from the collection
    /// </summary>
    /// <param name="iconIndex">The index of the icon to remove</param>
    internal async Task RemoveIconAsync(int iconIndex)
    {
        // The icon is addressed by its position in the list, not by an identity, so the browser
        // side must hold icons in the same order as the list.
        await IconLayer.Client.FeatureLayerAsync("RemoveIcon", new object[]
        {
            IconLayer.Id,
            iconIndex
        });

        // The browser removes by position first, then the local entry goes; every icon after this
        // one shifts down by one index on both sides, so indexes held by callers before the
        // removal point at different icons afterwards.
        IconList.RemoveAt(iconIndex);
    }
    
    /// <summary>
    /// Updates the icon at <paramref name="iconIndex"/> from the collection
    /// </summary>
    /// <param name="iconIndex">The index of the icon to update</param>
    internal async Task UpdateAsync(int iconIndex)
    {
        // An index outside 0..Count-1 throws here, before any browser call is made.
        Icon icon = IconList[iconIndex];

        IconDisplaySettings displaySettings = icon.GetDisplaySettings(icon.DisplayMode);
        // Same fallback as when adding: missing settings for the mode fall back to layer defaults.
        displaySettings ??=
            (IconDisplaySettings)IconLayer.GetDisplaySettings(icon.DisplayMode);

        string path = PointIconDrawingUtility.GetIconPath(displaySettings, Constants.RENDERDIRECTORY,
            icon.Text);
        path = PointIconDrawingUtility.ToIconUri(path);

        // Only the image and description are sent; flags such as visibility, z-index or location
        // are not resent and keep their browser-side values.
        await IconLayer.Client.FeatureLayerAsync("UpdateIcon", new object[]
        {
            IconLayer.Id,
            iconIndex,
            path,
            ScriptText.Escape(icon.Description)
        });
    }

    /// <summary>
    /// Sets the zindex of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="zIndex"></param>
    internal async Task SetIconZIndexAsync(int iconIndex, int zIndex)
    {
        await IconLayer.Client.FeatureLayerAsync("SetIconZIndex", new object[]
        {
            IconLayer.Id,
            iconIndex,
            zIndex
        });

        // Local state is written only after the browser call completes, so a failed call leaves
        // the stored value matching what the map last accepted.
        IconList[iconIndex].ZIndex = zIndex;
    }

    /// <summary>
    /// Sets the draggable status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="draggable"></param>
    internal async Task SetIconDraggableAsync(int iconIndex, bool draggable)
    {
        await IconLayer.Client.FeatureLayerAsync("SetIconDraggable", new object[]
        {
            IconLayer.Id,
            iconIndex,
            draggable
        });

        IconList[iconIndex].Draggable = draggable;
    }

    /// <summary>
    /// Sets the show description status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="showDescription"></param>
    internal async Task SetIconShowDescriptionAsync(int iconIndex, bool showDescription)
    {
        await IconLayer.Client.FeatureLayerAsync("SetIconShowDescription", new object[]
        {
            IconLayer.Id,
            iconIndex,
            showDescription
        });

        IconList[iconIndex].ShowDescription = showDescription;
    }

    /// <summary>
    /// Sets the inspectable status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="inspectable"></param>
    internal async Task SetIconInspectableAsync(int iconIndex, bool inspectable)
    {
        await IconLayer.Client.FeatureLayerAsync("SetIconInspectable", new object[]
        {
            IconLayer.Id,
            iconIndex,
            inspectable
        });

        IconList[iconIndex].Inspectable = inspectable;
    }

    /// <summary>
    /// Sets the clickable status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="clickable"></param>
    internal async Task SetIconClickableAsync(int iconIndex, bool clickable)
    {
        await IconLayer.Client.FeatureLayerAsync("SetIconClickable", new object[]
        {
            IconLayer.Id,
            iconIndex,
            clickable
        });

        IconList[iconIndex].Clickable = clickable;
    }

    /// <summary>
    /// Sets the double clickable status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="doubleClickable"></param>
    internal async Task SetIconDoubleClickableAsync(int iconIndex, bool doubleClickable)
    {
        await IconLayer.Client.FeatureLayerAsync("SetIconDoubleClickable", new object[]
        {
            IconLayer.Id,
            iconIndex,
            doubleClickable
        });

        IconList[iconIndex].DoubleClickable = doubleClickable;
    }

    /// <summary>
    /// Sets the visible status of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="visible"></param>
    internal async Task SetIconVisibleAsync(int iconIndex, bool visible)
    {
        await IconLayer.Client.FeatureLayerAsync("SetIconVisible", new object[]
        {
            IconLayer.Id,
            iconIndex,
            visible
        });

        IconList[iconIndex].Visible = visible;
    }

    /// <summary>
    /// Sets the Lat/Lng coords of the icon at <paramref name="iconIndex"/>
    /// </summary>
    /// <param name="iconIndex"></param>
    /// <param name="lat"></param>
    /// <param name="lng"></param>
    /// <returns></returns>
    internal async Task SetIconLocationAsync(int iconIndex, double lat, double lng)
    {
        await IconLayer.Client.FeatureLayerAsync("SetIconLocation", new object[]
        {
            IconLayer.Id,
            iconIndex,
            lat,
            lng
        });

        // Both coordinates are stored only after the browser call succeeds; they are taken as
        // given, with no range check on latitude or longitude.
        IconList[iconIndex].Lat = lat;
        IconList[iconIndex].Lng = lng;
    }
    #endregion
}
