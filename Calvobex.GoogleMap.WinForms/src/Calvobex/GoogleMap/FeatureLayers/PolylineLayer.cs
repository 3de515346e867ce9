using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features.Collections;

namespace Calvobex.GoogleMap.FeatureLayers;

/// <summary>
/// This class contains the functionality for managing a collection of polylines.
/// </summary>
public sealed class PolylineLayer : FeatureLayer
{
    private bool inspectable;

    private bool clickable;

    private bool doubleClickable;

    private bool visible;

    private int zIndex;

    private bool draggable;

    private bool editable;

    /// <summary>
    /// Gets or sets a value indicating whether the features in the <see cref="PolylineCollection"/> are inspectable.
    /// </summary>
    public bool Inspectable
    {
        get
        {
            return inspectable;
        }
        set
        {
            // The field is stored before the loop, so an empty collection still keeps the value
            // and the getter reports it.
            inspectable = value;
            // Each polyline gets the same value, which overrides any value set on a single
            // polyline before.
            for (int i = 0; i < Collection.Count; i++)
            {
                Collection.SetInspectable(i, value);
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the features in the <see cref="PolylineCollection"/> are clickable.
    /// </summary>
    public bool Clickable
    {
        get
        {
            return clickable;
        }
        set
        {
            clickable = value;
            for (int i = 0; i < Collection.Count; i++)
            {
                Collection.SetClickable(i, value);
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the features in the <see cref="PolylineCollection"/> are double clickable.
    /// </summary>
    public bool DoubleClickable
    {
        get
        {
            return doubleClickable;
        }
        set
        {
            doubleClickable = value;
            for (int i = 0; i < Collection.Count; i++)
            {
                Collection.SetDoubleClickable(i, value);
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the features in the <see cref="PolylineCollection"/> are visible.
    /// </summary>
    public override bool Visible
    {
        get
        {
            return visible;
        }
        set
        {
            // Overrides the base visibility; the value is pushed to every polyline now in the
            // collection.
            visible = value;
            for (int i = 0; i < Collection.Count; i++)
            {
                Collection.SetVisible(i, value);
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating the drawing order of the features with respect to other layers.
    /// </summary>
    public int ZIndex
    {
        get
        {
            return zIndex;
        }
        set
        {
            if (value < 0)
            {
                return;
            }

            // The value is stored and then given to every polyline, so all lines share one drawing
            // order within the layer.
            zIndex = value;
            for (int i = 0; i < Collection.Count; i++)
            {
                Collection.SetZIndex(i, value);
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the features in the <see cref="PolylineCollection"/> are draggable.
    /// </summary>
    public bool Draggable
    {
        get
        {
            return draggable;
        }
        set
        {
            draggable = value;
            for (int i = 0; i < Collection.Count; i++)
            {
                Collection.SetDraggable(i, value);
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the features in the <see cref="PolylineCollection"/> are editable.
    /// </summary>
    public bool Editable
    {
        get
        {
            return editable;
        }
        set
        {
            editable = value;
            for (int i = 0; i < Collection.Count; i++)
            {
                Collection.SetEditable(i, value);
            }
        }
    }

    /// <summary>
    /// Gets or sets the settings to use to display the features in the <see cref="PolylineCollection"/> in normal mode.
    /// </summary>
    public PolylineDisplaySettings? DisplaySettings
    {
        get
        {
            return GetDisplaySettings(DisplayModeOption.Normal) as PolylineDisplaySettings;
        }
        set
        {
            // A null value is ignored, so the current normal settings stay in place and no
            // polyline is touched.
            if (value == null)
            {
                return;
            }

            // The layer-wide normal settings are stored first, then each polyline is given null
            // for normal mode instead of its own copy of the value.
            UpdateDisplaySettings(DisplayModeOption.Normal, value);
            for (int i = 0; i < Collection.Count; i++)
            {
                Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null);
            }
        }
    }

    /// <summary>
    /// Gets or sets the settings to use to display the features in the <see cref="PolylineCollection"/> in highlighted mode.
    /// </summary>
    public PolylineDisplaySettings? HighlightDisplaySettings
    {
        get
        {
            return GetDisplaySettings(DisplayModeOption.Highlight) as PolylineDisplaySettings;
        }
        set
        {
            // A null value is ignored, so the current highlight settings stay in place.
            if (value == null)
            {
                return;
            }

            // The layer-wide highlight settings are stored first, then each polyline is given null
            // for highlight mode.
            UpdateDisplaySettings(DisplayModeOption.Highlight, value);
            for (int i = 0; i < Collection.Count; i++)
            {
                Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null);
            }
        }
    }

    /// <summary>
    /// Gets the collection of <see cref="PolylineCollection"/> features contained in this layer.
    /// </summary>
    public PolylineCollection Collection { get; private set; }

    internal PolylineLayer(MapRenderer mapRenderer, string name, object tag = null)
        : base(mapRenderer, FeatureLayerTypeOption.PolylineLayer, name, tag)
    {
        // The collection is created before any other step because the property setters iterate
        // over it.
        Collection = new PolylineCollection(this);
        // The fields are set directly rather than through the properties, so the collection, which
        // is still empty, gets no calls.
        inspectable = true;
        clickable = true;
        doubleClickable = true;
        visible = true;
        zIndex = 0;
        // Lines start fixed in place and not editable, while they can be inspected, clicked and
        // double clicked.
        draggable = false;
        editable = false;
        // Both display modes get their settings here, so the getters for normal and highlight
        // settings return a value after construction.
        SetDisplaySettings(DisplayModeOption.Normal, new PolylineDisplaySettings());
        // The highlight settings differ from the normal settings only in their light blue stroke
        // color.
        SetDisplaySettings(DisplayModeOption.Highlight, new PolylineDisplaySettings
        {
            StrokeColor = CalvobexColor.LightBlue
        });
    }
}
