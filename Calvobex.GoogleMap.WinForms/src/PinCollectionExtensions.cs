/*
 * Keeps bubble pins on the map host in step with the local Pins list. Every method changes the
 * local pin first and then sends a named script call with the layer id and the pin's index, so
 * both sides must share the same ordering. Added and refreshed pins carry a rendered marker image
 * path from MarkerImageCache. That image is built from the pin's settings for its display mode or,
 * failing that, the layer's.
 */
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.FeatureLayers;

internal static partial class PinCollectionExtensions
{
    /// <summary>
    /// 添加Pin并在地图上显示
    /// </summary>
    internal static void AddBubblePin( this BubblePinCollection collection, BubblePin markder )
    {
        // The pin's own settings win; the layer's settings for the same display mode are only the
        // fallback, and 'as' turns a settings object of another type into null.
        var displaySettins = markder.GetDisplaySettings( markder.DisplayMode ) as BubblePinDisplaySettings;
        if( displaySettins == null )
            displaySettins = collection.Layer.GetDisplaySettings( markder.DisplayMode ) as BubblePinDisplaySettings;
        // Despite its name, shownText holds the cached image path, or an empty string when the
        // settings are null or rendering fails; the pin's text only shapes the image and its file
        // name.
        var shownText = MarkerImageCache.RenderDrawableMarker( displaySettins, markder.Text );

        // The pin is appended before the host call, so it takes the index Count-1 that later
        // per-index calls use; the host receives the layer-wide flags, not values from the pin.
        collection.Pins.Add( markder );
        ( (FeatureLayer)collection.Layer ).Host.ReadStringAsync( "addBubblePin", new object[] { collection.Layer.Id, markder.Lat, markder.Lng, shownText,
            markder.Description, collection.Layer.ShowDescription, collection.Layer.Inspectable, collection.Layer.Clickable, collection.Layer.DoubleClickable, collection.Layer.Visible,
            collection.Layer.ZIndex, collection.Layer.Draggable } );
    }

    /// <summary>
    /// 设置指定索引对象的是否可查看详情
    /// </summary>
    internal static void SetInspectable( this BubblePinCollection collection, int index, bool inspectable )
    {
        // The local write comes first, so an index the Pins collection rejects stops before the
        // host is told.
        collection.Pins[ index ].Inspectable = inspectable;
        ( (FeatureLayer)collection.Layer ).Host.ReadStringAsync( "bubblePinInspectable", new object[] { collection.Layer.Id, index, inspectable } );
    }

    /// <summary>
    /// 设置指定索引对象的是否可单击
    /// </summary>
    internal static void SetClickable( this BubblePinCollection collection, int index, bool clickable )
    {
        collection.Pins[ index ].Clickable = clickable;
        ( (FeatureLayer)collection.Layer ).Host.ReadStringAsync( "bubblePinClickable", new object[] { collection.Layer.Id, index, clickable } );
    }

    /// <summary>
    /// 设置指定索引对象的是否可双击
    /// </summary>
    internal static void SetDoubleClickable( this BubblePinCollection collection, int index, bool doubleClickable )
    {
        collection.Pins[ index ].DoubleClickable = doubleClickable;
        ( (FeatureLayer)collection.Layer ).Host.ReadStringAsync( "bubblePinDoubleClickable", new object[] { collection.Layer.Id, index, doubleClickable } );
    }

    /// <summary>
    /// 设置指定索引对象的ZIndex
    /// </summary>
    internal static void SetZIndex( this BubblePinCollection collection, int index, int zIndex )
    {
        collection.Pins[ index ].ZIndex = zIndex;
        ( (FeatureLayer)collection.Layer ).Host.ReadStringAsync( "bubblePinZIndex", new object[] { collection.Layer.Id, index, zIndex } );
    }

    /// <summary>
    /// 设置指定索引对象的是否可拖动
    /// </summary>
    internal static void SetDraggable( this BubblePinCollection collection, int index, bool draggable )
    {
        collection.Pins[ index ].Draggable = draggable;
        ( (FeatureLayer)collection.Layer ).Host.ReadStringAsync( "bubblePinDraggable", new object[] { collection.Layer.Id, index, draggable } );
    }

    /// <summary>
    /// 设置指定索引对象的是否显示描述
    /// </summary>
    internal static void SetShowDescription( this BubblePinCollection collection, int index, bool showDescription )
    {
        collection.Pins[ index ].ShowDescription = showDescription;
        ( (FeatureLayer)collection.Layer ).Host.ReadStringAsync( "bubblePinShowDescription", new object[] { collection.Layer.Id, index, showDescription } );
    }

    /// <summary>
    /// 设置指定索引对象的经纬度坐标
    /// </summary>
    internal static void SetPosition( this BubblePinCollection collection, int index, double lat, double lng )
    {
        // Both coordinates are stored before one host call carries them together.
        collection.Pins[ index ].Lat = lat;
        collection.Pins[ index ].Lng = lng;
        ( (FeatureLayer)collection.Layer ).Host.ReadStringAsync( "bubblePinPosition", new object[] { collection.Layer.Id, index, lat, lng } );
    }

    /// <summary>
    /// 刷新指定的Pin的显示
    /// </summary>
    internal static void RefreshPin( this BubblePinCollection collection, int index )
    {
        var pin = collection.Pins[ index ];
        var displaySettins = pin.GetDisplaySettings( pin.DisplayMode ) as BubblePinDisplaySettings;
        if( displaySettins == null )
            displaySettins = collection.Layer.GetDisplaySettings( pin.DisplayMode ) as BubblePinDisplaySettings;
        // Re-rendering picks up changed text or settings; a changed signature or text gives a new
        // file name, while the old file stays in the cache.
        var shownText = MarkerImageCache.RenderDrawableMarker( displaySettins, pin.Text );
        ( (FeatureLayer)collection.Layer ).Host.ReadStringAsync( "bubblePinReflesh", new object[] { collection.Layer.Id, index, shownText, pin.Description } );
    }

    /// <summary>
    /// 清除所有Pin
    /// </summary>
    internal static void ClearPins( this BubblePinCollection collection )
    {
        // The list is emptied before the host call; indices used afterwards start again from 0.
        collection.Pins.Clear();
        ( (FeatureLayer)collection.Layer ).Host.ReadStringAsync( "clearBubblePins", new object[] { collection.Layer.Id } );
    }
}
