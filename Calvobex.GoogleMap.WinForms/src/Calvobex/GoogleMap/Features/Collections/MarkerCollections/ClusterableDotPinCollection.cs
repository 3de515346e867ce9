/*
 * Keeps the dot pins of a clusterable layer in one list and offers edits on them by index. Each
 * public change updates one pin, either directly or through DotPinCollectionExtensions, and then
 * calls Layer.Host.SetCollectionDirty so the host knows the collection changed. Every index refers
 * to a position in Pins.
 */
namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
  using System.Collections.Generic;
  using Calvobex.GoogleMap.DisplaySettings;
  using Calvobex.GoogleMap.DisplaySettings.Markers;
  using Calvobex.GoogleMap.Features.Markers;
  using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;

  public sealed partial class ClusterableDotPinCollection : IRemovableItems
  {
    internal ClusterableDotPinCollection(ClusterableDotPinLayer featureLayer)
    {
      Layer = featureLayer;
      
      Pins = new List<DotPin>();
    }

    /// <summary>
    /// Read-only access; edits made through the returned pin do not call SetCollectionDirty.
    /// </summary>
    public DotPin this[int i]
    {
      get
      {
        return Pins[i];
      }
    }

    public int Count
    {
      get
      {
        return Pins.Count;
      }
    }

    /// <summary>
    /// Both normal and highlight settings are stored before the display mode is chosen. The host is
    /// marked dirty last, after every change is in place.
    /// </summary>
    public void Add(DotPin pin, DisplayModeOption displayMode, DotPinDisplaySettings displaySettings, DotPinDisplaySettings highlightDisplaySettings)
    {
      DotPinCollectionExtensions.AddPin(this, pin);

      pin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);

      pin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);


      pin.DisplayMode = displayMode;

      Layer.Host.SetCollectionDirty();
    }

    /// <summary>
    /// Only the settings for the given mode are replaced; the pin's current DisplayMode stays as it
    /// is.
    /// </summary>
    public void SetDisplaySettings(int index, DisplayModeOption displayMode, DotPinDisplaySettings displaySettings)
    {
      Pins[index].SetDisplaySettings(displayMode, displaySettings);

      Layer.Host.SetCollectionDirty();
    }

    public void SetDisplayMode(int index, DisplayModeOption displayMode)
    {
      Pins[index].DisplayMode = displayMode;

      Layer.Host.SetCollectionDirty();
    }

    public void SetDescription(int index, string description)
    {
      Pins[index].Description = description;

      Layer.Host.SetCollectionDirty();
    }

    public void SetOptions(int index, string description, DotPinDisplaySettings displaySettings, DotPinDisplaySettings highlightDisplaySettings)
    {
      Pins[index].Description = description;

      Pins[index].SetDisplaySettings(DisplayModeOption.Normal, displaySettings);


      Pins[index].SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);

      Layer.Host.SetCollectionDirty();
    }

    public void SetLocation(int index, double lat, double lng)
    {
      DotPinCollectionExtensions.MovePin(this, index, lat, lng);


      Layer.Host.SetCollectionDirty();
    }

    public void Remove(int index)
    {
      RemoveInternal(index);

      Layer.Host.SetCollectionDirty();
    }

    public void SetInspectable(int index, bool inspectable)
    {
      Pins[index].Inspectable = inspectable;

      Layer.Host.SetCollectionDirty();
    }

    public void SetClickable(int index, bool clickable)
    {
      DotPinCollectionExtensions.SetPinClickable(this, index, clickable);

      Layer.Host.SetCollectionDirty();
    }

    public void SetDoubleClickable(int index, bool doubleClickable)
    {
      Pins[index].DoubleClickable = doubleClickable;

      Layer.Host.SetCollectionDirty();
    }

    /// <summary>
    /// Works on the whole collection rather than on one pin.
    /// </summary>
    internal void SetVisible(bool visible)
    {
      ServerOperation(visible);

      Layer.Host.SetCollectionDirty();
    }

    /// <summary>
    /// The host is marked dirty before the check. So a negative zIndex, such as -1, still marks the
    /// collection dirty but leaves the pin's z-index unchanged.
    /// </summary>
    public void SetZIndex(int index, int zIndex)
    {
      Layer.Host.SetCollectionDirty();

      if (zIndex < 0)
      {
        return;
      }

      DotPinCollectionExtensions.SetPinZIndex(this, index, zIndex);
    }

    public void SetDraggable(int index, bool draggable)
    {
      Pins[index].Draggable = draggable;

      Layer.Host.SetCollectionDirty();
    }

    public void SetShowDescription(int index, bool showDescription)
    {
      Pins[index].ShowDescription = showDescription;


      Layer.Host.SetCollectionDirty();
    }

    internal ClusterableDotPinLayer Layer { get; private set; }

    /// <summary>
    /// List order gives the indexes every method uses. Methods that index Pins directly throw
    /// ArgumentOutOfRangeException for an index outside 0 to Count - 1.
    /// </summary>
    internal List<DotPin> Pins { get; private set; }

      /// <summary>
      /// Removes every item, from the last to the first.
      /// </summary>
      public void RemoveAll()
      {
          // Counting down from Count - 1 means that with 3 items the calls are Remove(2),
          // Remove(1), Remove(0). With no items the loop never runs. Each call marks the host
          // dirty on its own.
          for (int index = Count - 1; index >= 0; index--)
              Remove(index);
      }
  }
}
