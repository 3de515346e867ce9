using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calvobex.GoogleMap.Data;
using Calvobex.GoogleMap.Exceptions;

namespace Calvobex.GoogleMap.FeatureLayers.Collections;

/// <summary>
///   Represents a feature layer logic collection on the server side.<br />
///   Actual markers/polylines are not created on the client side until some layers are added.
/// </summary>
public sealed class FeatureLayerCollection
{
    #region members

    /// <summary>
    /// Maps a layer id to its layer. Ids are unique within one collection, and every layer created
    /// here is stored under its Id.
    /// </summary>
    private readonly Dictionary<string, FeatureLayer> _layerDic;
    private Func<Task> _checkReadiness;
    private DataClient _dataClient;

    #endregion

    #region properties

    /// <summary>
    /// Readiness callback that every public entry point invokes before touching the map. Each layer
    /// created here receives the same callback.
    /// </summary>
    internal Func<Task> CheckReadiness
    {
        get => _checkReadiness;

        private set
        {
            _checkReadiness = value;
            // The callback is shared with the data client so both check readiness the same way.
            // Before the client is assigned, only the local field holds it.
            if (_dataClient != null)
            {
                _dataClient.CheckReadiness = value;
            }
        }
    }

    /// <summary>
    ///   Gets an underlying <see cref="DataClient" />.
    /// </summary>
    internal DataClient Collection
    {
        get => _dataClient;
        private set
        {
            _dataClient = value;
            if (value != null)
            {
                // An owner that is already set is kept, so a client handed in by another owner is
                // not taken over.
                if (value.Owner == null)
                {
                    value.Owner = this;
                }

                // A null callback is never pushed, so any callback the client already has stays in
                // place.
                if (CheckReadiness != null)
                {
                    value.CheckReadiness = CheckReadiness;
                }
            }
        }
    }

    #endregion

    #region constructor

    internal FeatureLayerCollection(Func<Task> checkReadiness, DataClient dataClient)
    {
        _layerDic = new Dictionary<string, FeatureLayer>();

        // CheckReadiness is assigned before Collection. At this point _dataClient is still null,
        // so the setter only stores the value; the Collection setter then pushes it to the client.
        CheckReadiness = checkReadiness;
        // Assigning through the property gives the client this collection as Owner and the
        // readiness callback in one step.
        Collection = dataClient;
    }

    #endregion

    #region methods

    /// <summary>
    /// Shared by every Add*LayerAsync method, so all layer types register the same way.
    /// </summary>
    private async Task AddLayerAsync(FeatureLayer layer)
    {
        // The id is registered locally before the client call. A duplicate id makes Dictionary.Add
        // throw ArgumentException, so the client never sees the second layer. If the client call
        // fails, the entry is already in _layerDic.
        _layerDic.Add(layer.Id, layer);

        // The client is told the layer id and its type, so it can create the matching kind of
        // layer on the map.
        await Collection.AddLayerAsync(layer.Id, layer.Type);
    }

    #region add layers

    /// <summary>
    ///   Adds an instance of heatmap layer to the collection, the heatmap layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<HeatmapLayer> AddHeatmapLayerAsync(string layerId)
    {
        // Every add method checks readiness first and then passes the same callback and client to
        // the new layer.
        await CheckReadiness();

        // The layer is built with this collection's client, so its features go to the same map.
        var heatmapLayer = new HeatmapLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(heatmapLayer);

        return heatmapLayer;
    }

    /// <summary>
    ///   Adds an instance of polyline layer to the collection, the polyline layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<PolylineLayer> AddPolylineLayerAsync(string layerId)
    {
        await CheckReadiness();

        var polylineLayer = new PolylineLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(polylineLayer);

        return polylineLayer;
    }

    /// <summary>
    ///   Adds an instance of polygon layer to the collection, the polygon layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<PolygonLayer> AddPolygonLayerAsync(string layerId)
    {
        await CheckReadiness();

        var polygonLayer = new PolygonLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(polygonLayer);

        return polygonLayer;
    }

    /// <summary>
    ///   Adds an instance of circle layer to the collection, the circle layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<CircleLayer> AddCircleLayerAsync(string layerId)
    {
        await CheckReadiness();

        var circleLayer = new CircleLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(circleLayer);

        return circleLayer;
    }

    /// <summary>
    ///   Adds an instance of rectangle layer to the collection, the rectangle layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<RectangleLayer> AddRectangleLayerAsync(string layerId)
    {
        await CheckReadiness();

        var rectangleLayer = new RectangleLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(rectangleLayer);

        return rectangleLayer;
    }

    /// <summary>
    ///   Adds an instance of icon layer to the collection, the icon layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<MarkerLayers.IconLayer> AddIconLayerAsync(string layerId)
    {
        await CheckReadiness();

        var iconLayer = new MarkerLayers.IconLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(iconLayer);

        return iconLayer;
    }

    /// <summary>
    ///   Adds an instance of BubblePin layer to the collection, the BubblePin layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<MarkerLayers.BubblePinLayer> AddBubblePinLayerAsync(string layerId)
    {
        await CheckReadiness();

        var pinLayer = new MarkerLayers.BubblePinLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(pinLayer);

        return pinLayer;
    }

    /// <summary>
    ///   Adds an instance of foam pin layer to the collection, the foam pin layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<MarkerLayers.FoamPinLayer> AddFoamPinLayerAsync(string layerId)
    {
        await CheckReadiness();

        var pinLayer = new MarkerLayers.FoamPinLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(pinLayer);

        return pinLayer;
    }

    /// <summary>
    ///   Adds an instance of ball pin layer to the collection, the ball pin layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<MarkerLayers.BallPinLayer> AddBallPinLayerAsync(string layerId)
    {
        await CheckReadiness();

        var pinLayer = new MarkerLayers.BallPinLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(pinLayer);

        return pinLayer;
    }

    /// <summary>
    ///   Adds an instance of advanced pin layer to the collection, the advanced pin layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<AdvancedMarkerLayers.AdvancedPinLayer> AddAdvancedPinLayerAsync(string layerId)
    {
        await CheckReadiness();

        var pinLayer = new AdvancedMarkerLayers.AdvancedPinLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(pinLayer);

        return pinLayer;
    }

    /// <summary>
    ///   Adds an instance of SVG pin layer to the collection, the SVG pin layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<AdvancedMarkerLayers.SvgPinLayer> AddSvgPinLayerAsync(string layerId)
    {
        await CheckReadiness();

        var pinLayer = new AdvancedMarkerLayers.SvgPinLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(pinLayer);

        return pinLayer;
    }

    /// <summary>
    ///   Adds an instance of glyph pin layer to the collection, the glyph pin layer itself will not be created
    ///   until a feature layer added to <see cref="FeatureLayerCollection" />.
    /// </summary>
    public async Task<AdvancedMarkerLayers.GlyphPinLayer> AddGlyphPinLayerAsync(string layerId)
    {
        await CheckReadiness();

        var pinLayer = new AdvancedMarkerLayers.GlyphPinLayer(CheckReadiness, Collection, layerId);
        await AddLayerAsync(pinLayer);

        return pinLayer;
    }

    #endregion

    #region GetXXXLayer

    /// <summary>
    ///   Gets an instance of <see cref="HeatmapLayer" /> for the specified ID.
    /// </summary>
    public HeatmapLayer GetHeatmapLayer(string layerId)
    {
        // Lookups read only the local dictionary; nothing is fetched from the map.
        CheckReadiness();

        // A missing id gives null. An id that belongs to a different layer type makes the cast
        // throw InvalidCastException rather than return null.
        return _layerDic.TryGetValue(layerId, out var layer) ? (HeatmapLayer)layer : null;
    }

    /// <summary>
    ///   Gets an instance of <see cref="PolylineLayer" /> for the specified ID.
    /// </summary>
    public PolylineLayer GetPolylineLayer(string layerId)
    {
        CheckReadiness();

        return _layerDic.TryGetValue(layerId, out var layer) ? (PolylineLayer)layer : null;
    }

    /// <summary>
    ///   Gets an instance of <see cref="PolygonLayer" /> for the specified ID.
    /// </summary>
    public PolygonLayer GetPolygonLayer(string layerId)
    {
        CheckReadiness();

        return _layerDic.TryGetValue(layerId, out var layer) ? (PolygonLayer)layer : null;
    }

    /// <summary>
    ///   Gets an instance of <see cref="CircleLayer" /> for the specified ID.
    /// </summary>
    public CircleLayer GetCircleLayer(string layerId)
    {
        CheckReadiness();

        return _layerDic.TryGetValue(layerId, out var layer) ? (CircleLayer)layer : null;
    }

    /// <summary>
    ///   Gets an instance of <see cref="RectangleLayer" /> for the specified ID.
    /// </summary>
    public RectangleLayer GetRectangleLayer(string layerId)
    {
        CheckReadiness();

        return _layerDic.TryGetValue(layerId, out var layer) ? (RectangleLayer)layer : null;
    }

    /// <summary>
    ///   Gets an instance of <see cref="MarkerLayers.IconLayer" /> for the specified ID.
    /// </summary>
    public MarkerLayers.IconLayer GetIconLayer(string layerId)
    {
        CheckReadiness();

        return _layerDic.TryGetValue(layerId, out var layer) ? (MarkerLayers.IconLayer)layer : null;
    }

    /// <summary>
    ///   Gets an instance of <see cref="MarkerLayers.BubblePinLayer" /> for the specified ID.
    /// </summary>
    public MarkerLayers.BubblePinLayer GetBubblePinLayer(string layerId)
    {
        CheckReadiness();

        return _layerDic.TryGetValue(layerId, out var layer) ? (MarkerLayers.BubblePinLayer)layer : null;
    }

    /// <summary>
    ///   Gets an instance of <see cref="MarkerLayers.FoamPinLayer" /> for the specified ID.
    /// </summary>
    public MarkerLayers.FoamPinLayer GetFoamPinLayer(string layerId)
    {
        CheckReadiness();

        return _layerDic.TryGetValue(layerId, out var layer) ? (MarkerLayers.FoamPinLayer)layer : null;
    }

    /// <summary>
    ///   Gets an instance of <see cref="MarkerLayers.BallPinLayer" /> for the specified ID.
    /// </summary>
    public MarkerLayers.BallPinLayer GetBallPinLayer(string layerId)
    {
        CheckReadiness();

        return _layerDic.TryGetValue(layerId, out var layer) ? (MarkerLayers.BallPinLayer)layer : null;
    }

    /// <summary>
    ///   Gets an instance of <see cref="AdvancedMarkerLayers.AdvancedPinLayer" /> for the specified ID.
    /// </summary>
    public AdvancedMarkerLayers.AdvancedPinLayer GetAdvancedPinLayer(string layerId)
    {
        CheckReadiness();

        return _layerDic.TryGetValue(layerId, out var layer) ? (AdvancedMarkerLayers.AdvancedPinLayer)layer : null;
    }

    /// <summary>
    ///   Gets an instance of <see cref="AdvancedMarkerLayers.SvgPinLayer" /> for the specified ID.
    /// </summary>
    public AdvancedMarkerLayers.SvgPinLayer GetSvgPinLayer(string layerId)
    {
        CheckReadiness();

        return _layerDic.TryGetValue(layerId, out var layer) ? (AdvancedMarkerLayers.SvgPinLayer)layer : null;
    }

    /// <summary>
    ///   Gets an instance of <see cref="AdvancedMarkerLayers.GlyphPinLayer" /> for the specified ID.
    /// </summary>
    public AdvancedMarkerLayers.GlyphPinLayer GetGlyphPinLayer(string layerId)
    {
        CheckReadiness();

        return _layerDic.TryGetValue(layerId, out var layer) ? (AdvancedMarkerLayers.GlyphPinLayer)layer : null;
    }

    #endregion

    /// <summary>
    ///   Removes the specified layer (and its feature layer) from the collection.
    /// </summary>
    public async Task RemoveAsync(string layerId)
    {
        // Readiness is checked only here. RemoveAsyncImpl skips the check so internal callers such
        // as RemoveAllAsync can loop without repeating it.
        await CheckReadiness();

        await RemoveAsyncImpl(layerId);
    }

    internal async Task RemoveAsyncImpl(string layerId)
    {
        // The indexer throws KeyNotFoundException for an unknown id, so this path expects the id
        // to be registered; a null id throws ArgumentNullException.
        var layer = _layerDic[layerId];
        // Each layer type is cast to its concrete class so its own feature collection can be
        // cleared. A new layer type needs a case here, otherwise removing it throws
        // FeatureLayerNotSupportedException.
        switch (layer.Type)
        {
            case EFeatureLayerType.HeatmapLayer:
                var heatmap = (HeatmapLayer)layer;
                await heatmap.Collection.RemoveAllAsync();
                break;
            case EFeatureLayerType.PolylineLayer:
                var polyline = (PolylineLayer)layer;
                await polyline.Collection.RemoveAllAsync();
                break;
            case EFeatureLayerType.PolygonLayer:
                var polygon = (PolygonLayer)layer;
                await polygon.Collection.RemoveAllAsync();
                break;
            case EFeatureLayerType.CircleLayer:
                var circle = (CircleLayer)layer;
                await circle.Collection.RemoveAllAsync();
                break;
            case EFeatureLayerType.RectangleLayer:
                var rectangle = (RectangleLayer)layer;
                await rectangle.Collection.RemoveAllAsync();
                break;
            case EFeatureLayerType.IconLayer:
                var icon = (MarkerLayers.IconLayer)layer;
                await icon.Collection.RemoveAllAsync();
                break;
            case EFeatureLayerType.BubblePinLayer:
                var bubblePin = (MarkerLayers.BubblePinLayer)layer;
                await bubblePin.Collection.RemoveAllAsync();
                break;
            case EFeatureLayerType.FoamPinLayer:
                var foamPin = (MarkerLayers.FoamPinLayer)layer;
                await foamPin.Collection.RemoveAllAsync();
                break;
            case EFeatureLayerType.BallPinLayer:
                var ballPin = (MarkerLayers.BallPinLayer)layer;
                await ballPin.Collection.RemoveAllAsync();
                break;
            case EFeatureLayerType.AdvancedPinLayer:
                var advancedPin = (AdvancedMarkerLayers.AdvancedPinLayer)layer;
                await advancedPin.Collection.RemoveAllAsync();
                break;
            case EFeatureLayerType.SvgPinLayer:
                var svgPin = (AdvancedMarkerLayers.SvgPinLayer)layer;
                await svgPin.Collection.RemoveAllAsync();
                break;
            case EFeatureLayerType.GlyphPinLayer:
                var glyphPin = (AdvancedMarkerLayers.GlyphPinLayer)layer;
                await glyphPin.Collection.RemoveAllAsync();
                break;
            default:
                // Thrown before the dictionary entry is removed, so an unsupported layer stays in
                // the collection.
                throw new FeatureLayerNotSupportedException();
        }

        // The entry is dropped only after the layer's own collection has been cleared. If
        // ClearAsync throws, or the type is unsupported, the layer stays registered and can be
        // removed again.
        _layerDic.Remove(layerId);
    }

    /// <summary>
    ///   Removes all the layer (and its feature layer) from the collection.
    /// </summary>
    public async Task RemoveAllAsync()
    {
        // Checked once for the whole batch, not once per layer.
        await CheckReadiness();

        // The keys are copied to a list first because RemoveAsyncImpl removes entries from
        // _layerDic. Enumerating Keys directly while it changes would throw
        // InvalidOperationException.
        var layerIds = _layerDic.Keys.ToList();
        // With no layers registered the loop does nothing, and the method only clears an empty
        // dictionary.
        foreach (var id in layerIds)
        {
            await RemoveAsyncImpl(id);
        }

        // After the loop the dictionary is already empty when every removal succeeds. If a removal
        // throws, this line is never reached and the layers not yet visited stay registered.
        _layerDic.Clear();
    }

    /// <summary>
    ///   Determines if this collection has an instance of layer for the specified ID.
    /// </summary>
    public bool ContainsLayer(string layerId) => _layerDic.ContainsKey(layerId);

    #endregion
}
