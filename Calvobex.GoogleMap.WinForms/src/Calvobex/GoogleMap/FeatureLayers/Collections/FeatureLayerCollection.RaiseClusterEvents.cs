/*
 * Looks up and registers feature layers, and turns cluster notifications from the map page into
 * .NET events. Layers are kept by id in featureLayers. The Add*PinLayer methods build a layer and
 * pass it to TryRegisterLayer, which asks the page through Owner to create the shape and records
 * the layer only if that call does not throw. The three Raise methods receive the layer type as an
 * int, cast it to FeatureLayerTypeOption and invoke the handler field for that type.
 * RaiseFeatureClustering first replaces the layer's stored cluster list with the deserialised
 * JSON. Every layer type has its own field for each event kind, so subscribers hear only the type
 * they subscribed to.
 */
using System.Collections.Generic;
using System.Drawing;
using Calvobex.GoogleMap.Features.Clusters;
using Calvobex.GoogleMap.FeatureLayers.Events;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    /// <summary>
    /// 特性图层集合
    /// </summary>
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// 获取具有指定标识的图层。
        /// </summary>
        /// <param name="layerId">图层标识</param>
        /// <returns>具有指定标识的图层</returns>
        public FeatureLayer this[string layerId]
        {
            // Returns null for an unknown id instead of throwing, so callers must check the
            // result.
            get
            {
                return featureLayers.ContainsKey(layerId) ? featureLayers[layerId] : null;
            }
        }

        /// <summary>
        /// 添加指定特性图层。
        /// </summary>
        /// <param name="featureLayer">特性图层</param>
        /// <returns>是否添加成功</returns>
        private bool TryRegisterLayer(FeatureLayer featureLayer)
        {
            // Called outside the try, so an exception from it reaches the caller instead of
            // turning into false.
            Owner.EnsureInitialized();
            bool result = false;

            try
            {
                // A duplicate id returns false without calling the page and keeps the existing
                // layer. The Add*PinLayer method then returns null, and the new object it built is
                // dropped.
                if (featureLayers.ContainsKey(featureLayer.Id))
                {
                    return false;
                }

                // The page call comes before the dictionary Add, so if it throws, the layer is
                // never recorded. The cast sends the enum's numeric value, which is the same kind
                // of number the Raise methods below cast back.
                Owner.ReadStringAsync("AddShape", new object[] { featureLayer.Id, (int)featureLayer.FeatureLayerType });

                featureLayers.Add(featureLayer.Id, featureLayer);

                result = true;
            }
            catch
            {
                // Any exception, including one from the dictionary Add, gives false.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 添加文字标记图层
        /// </summary>
        /// <param name="layerId">图层Id</param>
        /// <returns>文字标记图层</returns>
        public CharPinLayer AddCharPinLayer(string layerId)
        {
            // The layer is returned only if registration succeeds. For example, calling
            // AddCharPinLayer("a") twice returns the layer the first time and null the second.
            CharPinLayer charPinLayer = new CharPinLayer(Owner, layerId, null);
            return TryRegisterLayer(charPinLayer) ? charPinLayer : null;
        }

        /// <summary>
        /// 添加点标记图层
        /// </summary>
        /// <param name="layerId">图层Id</param>
        /// <returns>点标记图层</returns>
        public DotPinLayer AddDotPinLayer(string layerId)
        {
            DotPinLayer dotPinLayer = new DotPinLayer(Owner, layerId, null);
            return TryRegisterLayer(dotPinLayer) ? dotPinLayer : null;
        }

        /// <summary>
        /// 添加图标标记图层
        /// </summary>
        /// <param name="layerId">图层Id</param>
        /// <returns>图标标记图层</returns>
        public IconPinLayer AddIconPinLayer(string layerId)
        {
            IconPinLayer iconPinLayer = new IconPinLayer(Owner, layerId, null);
            return TryRegisterLayer(iconPinLayer) ? iconPinLayer : null;
        }

        /// <summary>
        /// 更新特性图层聚合并引发聚合完成事件
        /// </summary>
        /// <param name="layerType">图层类型</param>
        /// <param name="layerId">图层Id</param>
        /// <param name="clusters">集合</param>
        internal void RaiseFeatureClustering(int layerType, string layerId, string clusters)
        {
            // layerType arrives as a plain int. A value that matches no case skips the switch, so
            // no list is updated and no event is raised.
            switch ((FeatureLayerTypeOption)layerType)
            {
                case FeatureLayerTypeOption.CharPinLayer:
                    // When no clusterable layer with this id is found, the cluster list is not
                    // touched but the clustering-end event is still raised.
                    ClusterableCharPinLayer clusterableCharPinLayer = GetClusterableCharPinLayer(layerId);
                    if (clusterableCharPinLayer != null)
                    {
                        // Clear runs before the JSON is deserialised, so if deserialisation
                        // throws, the layer is left with an empty cluster list rather than the old
                        // one.
                        clusterableCharPinLayer.Clusters.ClusterRO.Clear();
                        clusterableCharPinLayer.Clusters.ClusterRO.AddRange(JsonHelper.Deserialize<Cluster[]>(clusters));
                    }
                    // The event args carry only the layer id, so subscribers read the new clusters
                    // from the layer's Clusters collection.
                    clusterableCharPinClusteringEndHandler?.Invoke(this, new FeatureClusteringEventArgs(layerId));
                    break;
                case FeatureLayerTypeOption.DotPinLayer:
                    ClusterableDotPinLayer clusterableDotPinLayer = GetClusterableDotPinLayer(layerId);
                    if (clusterableDotPinLayer != null)
                    {
                        clusterableDotPinLayer.Clusters.ClusterRO.Clear();
                        clusterableDotPinLayer.Clusters.ClusterRO.AddRange(JsonHelper.Deserialize<Cluster[]>(clusters));
                    }
                    clusterableClusteringEndHandler?.Invoke(this, new FeatureClusteringEventArgs(layerId));
                    break;
                case FeatureLayerTypeOption.IconPinLayer:
                    ClusterableIconPinLayer clusterableIconPinLayer = GetClusterableIconPinLayer(layerId);
                    if (clusterableIconPinLayer != null)
                    {
                        clusterableIconPinLayer.Clusters.ClusterRO.Clear();
                        clusterableIconPinLayer.Clusters.ClusterRO.AddRange(JsonHelper.Deserialize<Cluster[]>(clusters));
                    }
                    clusterableIconPinClusteringEndHandler?.Invoke(this, new FeatureClusteringEventArgs(layerId));
                    break;
                case FeatureLayerTypeOption.TextPinLayer:
                    ClusterableTextPinLayer clusterableTextPinLayer = GetClusterableTextPinLayer(layerId);
                    if (clusterableTextPinLayer != null)
                    {
                        clusterableTextPinLayer.Clusters.ClusterRO.Clear();
                        clusterableTextPinLayer.Clusters.ClusterRO.AddRange(JsonHelper.Deserialize<Cluster[]>(clusters));
                    }
                    // Text pin layers raise through clusteringEndHandler, and ball and bubble
                    // layers through clusteringEndHandler3 and clusteringEndHandler2. Field names
                    // do not follow the layer type, so check the mapping when adding a case.
                    clusteringEndHandler?.Invoke(this, new FeatureClusteringEventArgs(layerId));
                    break;
                case FeatureLayerTypeOption.IconLayer:
                    ClusterableIconLayer clusterableIconLayer = GetClusterableIconLayer(layerId);
                    if (clusterableIconLayer != null)
                    {
                        clusterableIconLayer.Clusters.ClusterRO.Clear();
                        clusterableIconLayer.Clusters.ClusterRO.AddRange(JsonHelper.Deserialize<Cluster[]>(clusters));
                    }
                    clusterableIconClusteringEndHandler?.Invoke(this, new FeatureClusteringEventArgs(layerId));
                    break;
                case FeatureLayerTypeOption.BallPinLayer:
                    ClusterableBallPinLayer clusterableBallPinLayer = GetClusterableBallPinLayer(layerId);
                    if (clusterableBallPinLayer != null)
                    {
                        // Ball, bubble and foam layers keep their clusters in BallClusterRO,
                        // BubbleClusterRO and FoamClusterRO instead of ClusterRO, but all are
                        // filled from the same Cluster[] JSON.
                        clusterableBallPinLayer.Clusters.BallClusterRO.Clear();
                        clusterableBallPinLayer.Clusters.BallClusterRO.AddRange(JsonHelper.Deserialize<Cluster[]>(clusters));
                    }
                    clusteringEndHandler3?.Invoke(this, new FeatureClusteringEventArgs(layerId));
                    break;
                case FeatureLayerTypeOption.BubblePinLayer:
                    ClusterableBubblePinLayer clusterableBubblePinLayer = GetClusterableBubblePinLayer(layerId);
                    if (clusterableBubblePinLayer != null)
                    {
                        clusterableBubblePinLayer.Clusters.BubbleClusterRO.Clear();
                        clusterableBubblePinLayer.Clusters.BubbleClusterRO.AddRange(JsonHelper.Deserialize<Cluster[]>(clusters));
                    }
                    clusteringEndHandler2?.Invoke(this, new FeatureClusteringEventArgs(layerId));
                    break;
                case FeatureLayerTypeOption.FoamPinLayer:
                    ClusterableFoamPinLayer clusterableFoamPinLayer = GetClusterableFoamPinLayer(layerId);
                    if (clusterableFoamPinLayer != null)
                    {
                        clusterableFoamPinLayer.Clusters.FoamClusterRO.Clear();
                        clusterableFoamPinLayer.Clusters.FoamClusterRO.AddRange(JsonHelper.Deserialize<Cluster[]>(clusters));
                    }
                    clusterableFoamPinClusteringEndHandler?.Invoke(this, new FeatureClusteringEventArgs(layerId));
                    break;
            }
        }

        /// <summary>
        /// 引发聚合鼠标单击事件
        /// </summary>
        /// <param name="layerType">图层类型</param>
        /// <param name="layerId">图层Id</param>
        /// <param name="clusterId">聚合标识符</param>
        /// <param name="features">特性标识符</param>
        /// <param name="mouseLocationX">鼠标位置x</param>
        /// <param name="mouseLocationY">鼠标位置y</param>
        /// <param name="mouseLocationLat">鼠标位置纬度</param>
        /// <param name="mouseLocationLng">鼠标位置经度</param>
        internal void RaiseClusterMouseClick(int layerType, string layerId, int clusterId, List<int> features, double mouseLocationX, double mouseLocationY, double mouseLocationLat, double mouseLocationLng)
        {
            // Screen coordinates are narrowed from double to float for PointF, keeping roughly
            // seven significant digits. The latitude and longitude stay double in LatLng.
            PointF mouseLocation = new PointF((float)mouseLocationX, (float)mouseLocationY);
            LatLng latLng = new LatLng(mouseLocationLat, mouseLocationLng);

            // Every case builds identical event args; only the handler field differs. The features
            // list is passed on as received.
            switch ((FeatureLayerTypeOption)layerType)
            {
                case FeatureLayerTypeOption.CharPinLayer:
                    FeatureClusterMouseClickEventArgs charPinClickEventArgs = new FeatureClusterMouseClickEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseClickHandler?.Invoke(this, charPinClickEventArgs);
                    break;
                case FeatureLayerTypeOption.DotPinLayer:
                    FeatureClusterMouseClickEventArgs dotPinClickEventArgs = new FeatureClusterMouseClickEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseClickHandler2?.Invoke(this, dotPinClickEventArgs);
                    break;
                case FeatureLayerTypeOption.IconPinLayer:
                    FeatureClusterMouseClickEventArgs iconPinClickEventArgs = new FeatureClusterMouseClickEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    // Icon pin clicks go to clusterMouseClickHandler99 and icon layer clicks to
                    // clusterMouseClickHandler42; the numbers carry no order.
                    clusterMouseClickHandler99?.Invoke(this, iconPinClickEventArgs);
                    break;
                case FeatureLayerTypeOption.TextPinLayer:
                    FeatureClusterMouseClickEventArgs textPinClickEventArgs = new FeatureClusterMouseClickEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterClickHandler?.Invoke(this, textPinClickEventArgs);
                    break;
                case FeatureLayerTypeOption.IconLayer:
                    FeatureClusterMouseClickEventArgs iconClickEventArgs = new FeatureClusterMouseClickEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseClickHandler42?.Invoke(this, iconClickEventArgs);
                    break;
                case FeatureLayerTypeOption.BallPinLayer:
                    FeatureClusterMouseClickEventArgs ballPinClickEventArgs = new FeatureClusterMouseClickEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseClickHandler5?.Invoke(this, ballPinClickEventArgs);
                    break;
                case FeatureLayerTypeOption.BubblePinLayer:
                    FeatureClusterMouseClickEventArgs bubblePinClickEventArgs = new FeatureClusterMouseClickEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseClickHandler3?.Invoke(this, bubblePinClickEventArgs);
                    break;
                case FeatureLayerTypeOption.FoamPinLayer:
                    FeatureClusterMouseClickEventArgs foamPinClickEventArgs = new FeatureClusterMouseClickEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseClickHandler4?.Invoke(this, foamPinClickEventArgs);
                    break;
                default:
                    // Unknown layer types return without raising anything.
                    return;
            }
        }

        /// <summary>
        /// 引发聚合鼠标悬停事件
        /// </summary>
        /// <param name="layerType">图层类型</param>
        /// <param name="layerId">图层Id</param>
        /// <param name="clusterId">聚合标识符</param>
        /// <param name="features">特性标识符</param>
        /// <param name="mouseLocationX">鼠标位置x</param>
        /// <param name="mouseLocationY">鼠标位置y</param>
        /// <param name="mouseLocationLat">鼠标位置纬度</param>
        /// <param name="mouseLocationLng">鼠标位置经度</param>
        internal void RaiseClusterMouseEvent(int layerType, string layerId, int clusterId, List<int> features, double mouseLocationX, double mouseLocationY, double mouseLocationLat, double mouseLocationLng)
        {
            PointF mouseLocation = new PointF((float)mouseLocationX, (float)mouseLocationY);
            LatLng latLng = new LatLng(mouseLocationLat, mouseLocationLng);

            // Mouse-over dispatch. Ball pins use clusterBallPinClusterMouseOverHandler; every
            // other type uses a numbered clusterMouseHandler field.
            switch ((FeatureLayerTypeOption)layerType)
            {
                case FeatureLayerTypeOption.CharPinLayer:
                    FeatureClusterMouseEventArgs charPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    // The char, dot, icon pin, text, icon, bubble and foam mouse-over fields are
                    // numbered 62, 81, 100, 119, 43, 138 and 157. Each matching mouse-out field in
                    // RaiseClusterMouseAlternate is one higher.
                    clusterMouseHandler62?.Invoke(this, charPinEventArgs);
                    break;
                case FeatureLayerTypeOption.DotPinLayer:
                    FeatureClusterMouseEventArgs dotPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler81?.Invoke(this, dotPinEventArgs);
                    break;
                case FeatureLayerTypeOption.IconPinLayer:
                    FeatureClusterMouseEventArgs iconPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler100?.Invoke(this, iconPinEventArgs);
                    break;
                case FeatureLayerTypeOption.TextPinLayer:
                    FeatureClusterMouseEventArgs textPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler119?.Invoke(this, textPinEventArgs);
                    break;
                case FeatureLayerTypeOption.IconLayer:
                    FeatureClusterMouseEventArgs iconEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler43?.Invoke(this, iconEventArgs);
                    break;
                case FeatureLayerTypeOption.BallPinLayer:
                    FeatureClusterMouseEventArgs ballPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterBallPinClusterMouseOverHandler?.Invoke(this, ballPinEventArgs);
                    break;
                case FeatureLayerTypeOption.BubblePinLayer:
                    FeatureClusterMouseEventArgs bubblePinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler138?.Invoke(this, bubblePinEventArgs);
                    break;
                case FeatureLayerTypeOption.FoamPinLayer:
                    FeatureClusterMouseEventArgs foamPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler157?.Invoke(this, foamPinEventArgs);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// 引发聚合鼠标移出事件
        /// </summary>
        /// <param name="layerType">图层类型</param>
        /// <param name="layerId">图层Id</param>
        /// <param name="clusterId">聚合标识符</param>
        /// <param name="features">特性标识符</param>
        /// <param name="mouseLocationX">鼠标位置x</param>
        /// <param name="mouseLocationY">鼠标位置y</param>
        /// <param name="mouseLocationLat">鼠标位置纬度</param>
        /// <param name="mouseLocationLng">鼠标位置经度</param>
        internal void RaiseClusterMouseAlternate(int layerType, string layerId, int clusterId, List<int> features, double mouseLocationX, double mouseLocationY, double mouseLocationLat, double mouseLocationLng)
        {
            // Same conversion as the other Raise methods, so mouse-out args match mouse-over args
            // for the same pointer position.
            PointF mouseLocation = new PointF((float)mouseLocationX, (float)mouseLocationY);
            LatLng latLng = new LatLng(mouseLocationLat, mouseLocationLng);

            // Mouse-out dispatch. Ball pins use clusterBallPinClusterMouseOutHandler, and the
            // other types use the fields one number above their mouse-over counterparts, for
            // example 62 becomes 63.
            switch ((FeatureLayerTypeOption)layerType)
            {
                case FeatureLayerTypeOption.CharPinLayer:
                    FeatureClusterMouseEventArgs charPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler63?.Invoke(this, charPinEventArgs);
                    break;
                case FeatureLayerTypeOption.DotPinLayer:
                    FeatureClusterMouseEventArgs dotPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler82?.Invoke(this, dotPinEventArgs);
                    break;
                case FeatureLayerTypeOption.IconPinLayer:
                    FeatureClusterMouseEventArgs iconPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler101?.Invoke(this, iconPinEventArgs);
                    break;
                case FeatureLayerTypeOption.TextPinLayer:
                    FeatureClusterMouseEventArgs textPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler120?.Invoke(this, textPinEventArgs);
                    break;
                case FeatureLayerTypeOption.IconLayer:
                    FeatureClusterMouseEventArgs iconEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler44?.Invoke(this, iconEventArgs);
                    break;
                case FeatureLayerTypeOption.BallPinLayer:
                    FeatureClusterMouseEventArgs ballPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterBallPinClusterMouseOutHandler?.Invoke(this, ballPinEventArgs);
                    break;
                case FeatureLayerTypeOption.BubblePinLayer:
                    FeatureClusterMouseEventArgs bubblePinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    clusterMouseHandler139?.Invoke(this, bubblePinEventArgs);
                    break;
                case FeatureLayerTypeOption.FoamPinLayer:
                    FeatureClusterMouseEventArgs foamPinEventArgs = new FeatureClusterMouseEventArgs(layerId, clusterId, features, mouseLocation, latLng);
                    // Foam pin mouse-out raises clusterMouseHandler158, the partner of
                    // clusterMouseHandler157 used for mouse-over.
                    clusterMouseHandler158?.Invoke(this, foamPinEventArgs);
                    break;
                default:
                    return;
            }
        }
    }
}
