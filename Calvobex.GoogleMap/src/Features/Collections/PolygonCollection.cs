namespace Calvobex.GoogleMap.Features.Collections
{
    using Calvobex.GoogleMap.FeatureLayers;
    using Calvobex.GoogleMap.GeoData;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// <para><see cref="Calvobex.GoogleMap.Map"/>上多邊形要素的集合。</para>
    /// </summary>
    public sealed class PolygonCollection
    {
        /// <summary>
        /// 取得與 <see cref="PolygonCollection"/> 相關的 <see cref="PolygonLayer"/>。
        /// </summary>
        internal PolygonLayer __PolygonLayer { get; private set; }
        /// <summary>
        /// 多邊形列表。
        /// </summary>
        internal List<Polygon> __PolygonList { get; private set; }

        /// <summary>
        /// 初始化 <see cref="PolygonCollection"/> 類別的新執行個體。
        /// <para>由 <see cref="PolygonLayer"/> 呼叫。</para>
        /// </summary>
        /// <param name="polygonLayer">與 <see cref="PolygonCollection"/> 相關聯的 <see cref="PolygonLayer"/>。</param>
        internal PolygonCollection(PolygonLayer polygonLayer)
        {
            // 設置與多邊形集合相關的圖徵圖層
            // 並初始化保存多邊形的列表
            this.__PolygonLayer = polygonLayer;
            // List order is insertion order, and each position is the index passed to the script
            // for that shape.
            this.__PolygonList = new List<Polygon>();
        }

        /// <summary>
        /// 取得在指定索引處之多邊形。
        /// </summary>
        /// <param name="i">集合中指定多邊形的索引。</param>
        /// <returns>在指定索引處的多邊形。</returns>
        public Polygon this[int i] => this.__PolygonList[i];

        /// <summary>
        /// 取得 <see cref="PolygonCollection"/> 中圖徵的數量。
        /// </summary>
        public int Count => this.__PolygonList.Count;

        /// <summary>
        /// <para>以非同步操作將 <see cref="Polygon"/> 新增到 <see cref="Calvobex.GoogleMap.Map"/> 上，使用多邊形目前的顯示設定。</para>
        /// </summary>
        /// <param name="polygon">欲新增的 <see cref="Polygon"/> 實體。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task AddAsync(Polygon polygon)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 新增多邊形到地圖上
            await this.__AddPolygonToTargetMapAsync(polygon);
        }
        /// <summary>
        /// <para>以非同步操作將 <see cref="Polygon"/> 新增到 <see cref="Calvobex.GoogleMap.Map"/> 上。</para>
        /// </summary>
        /// <param name="polygon">欲新增的 <see cref="Polygon"/> 實體。</param>
        /// <param name="displayMode">多邊形的顯示模式。</param>
        /// <param name="displaySettings">多邊形的普通顯示設定。</param>
        /// <param name="highlightDisplaySettings">多邊形的高亮顯示設定。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task AddAsync(Polygon polygon,
                                   DisplaySettings.EFeatureDisplayMode displayMode,
                                   DisplaySettings.PolygonDisplaySettings displaySettings,
                                   DisplaySettings.PolygonDisplaySettings highlightDisplaySettings)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 設置顯示模式
            polygon.DisplayMode = displayMode;

            // 設置普通顯示設定
            polygon.SetFeatureDisplaySettings((DisplaySettings.EFeatureDisplayMode.Normal),
                                         (DisplaySettings.PolygonDisplaySettings)displaySettings);

            // 設置高亮顯示設定
            polygon.SetFeatureDisplaySettings((DisplaySettings.EFeatureDisplayMode.Highlight),
                                         (DisplaySettings.PolygonDisplaySettings)highlightDisplaySettings);

            // 新增多邊形到地圖上
            await this.__AddPolygonToTargetMapAsync(polygon);
        }

        /// <summary>
        /// 以非同步操作設置指定多邊形的顯示設定。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="displayMode">多邊形顯示模式。</param>
        /// <param name="displaySettings">多邊形顯示設定。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task SetDisplaySettingsAsync(int polygonIndex,
                                                  DisplaySettings.EFeatureDisplayMode displayMode,
                                                  DisplaySettings.PolygonDisplaySettings displaySettings)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 設置多邊形顯示設定
            await this.__SetPolygonDisplaySettingsAsync(polygonIndex, displayMode, displaySettings);
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形在指定顯示模式下的顯示設定，並更新地圖上的顯示。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="displayMode">多邊形顯示模式。</param>
        /// <param name="displaySettings">多邊形顯示設定。</param>
        internal async Task __SetPolygonDisplaySettingsAsync(int polygonIndex,
                                                            DisplaySettings.EFeatureDisplayMode displayMode,
                                                            DisplaySettings.PolygonDisplaySettings displaySettings)
        {
            // 記錄目標多邊形的顯示設定
            this.__PolygonList[polygonIndex].SetFeatureDisplaySettings(displayMode, displaySettings);

            // 更新目標多邊形在地圖上的顯示
            await this.__RefreshPolygonDisplayAsync(polygonIndex);
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形的顯示模式。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="displayMode">多邊形顯示模式。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task SetDisplayModeAsync(int polygonIndex, DisplaySettings.EFeatureDisplayMode displayMode)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 設置目標多邊形的顯示模式
            this.__PolygonList[polygonIndex].DisplayMode = displayMode;

            // 更新目標多邊形在目標地圖上的顯示設定為指定的模式
            await this.__RefreshPolygonDisplayAsync(polygonIndex);
        }

        /// <summary>
        /// 以非同步操作設置指定多邊形的所有路徑。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="paths">路徑列表。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task SetPathsAsync(int polygonIndex, List<Path> paths)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 設置目標多邊形的路徑資料
            await this.__SetPolygonPathAsync(polygonIndex, paths);
        }

        /// <summary>
        /// 以非同步操作在 <see cref="Calvobex.GoogleMap.Map"/> 上移除指定索引的多邊形，並從 <see cref="PolygonLayer"/> 裏中刪除這個 <see cref="Polygon"/> 參考。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task RemoveAsync(int polygonIndex)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 在 JavaScript 上刪除指定索引多邊形元素，並從集合中刪除
            await this.__RemovePolygonFromTargetMapAsync(polygonIndex);
        }
        /// <summary>
        /// 以非同步操作在 <see cref="Calvobex.GoogleMap.Map"/> 上移除所有多邊形，並刪除在 <see cref="PolygonLayer"/> 中的所有多邊形。
        /// </summary>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task RemoveAllAsync()
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 移除 JavaScript 端目標圖層上所有多邊形，並清除多邊形集合
            await this.__RemoveALLPolygonsFromTargetMapAsync();
        }

        /// <summary>
        /// 以非同步操作設置指定多邊形是否可被檢測以找出最頂層的可檢測對象。
        /// 並將 JavaScript 元素中的多邊形 inspectable 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="inspectable">是否啟用多邊形能夠被檢測。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task SetInspectableAsync(int polygonIndex, bool inspectable)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 在 JavaScript 端指派多邊形能不能被 inspect
            await this.__SetPolygonInspectableAsync(polygonIndex, inspectable);
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形是否可被點擊。
        /// 並將 JavaScript 元素中的多邊形 clickable 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="clickable">是否啟用多邊形能夠被點擊。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task SetClickableAsync(int polygonIndex, bool clickable)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 在 JavaScript 端設置可否被要點擊
            await this.__SetPolygonClickableAsync(polygonIndex, clickable);
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形是否可被連續點擊兩次。
        /// 並將 JavaScript 元素中的多邊形 doubleClickable 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="doubleClickable">是否啟用多邊形能夠被連續 Double-Click。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task SetDoubleClickableAsync(int polygonIndex, bool doubleClickable)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 在 JavaScript 端設置多邊形可否被要點擊兩下
            await this.__SetPolygonDoubleClickableAsync(polygonIndex, doubleClickable);
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形是否可見。
        /// 並將 JavaScript 元素中的多邊形 visible 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="visible">多邊形是否可見。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task SetVisibleAsync(int polygonIndex, bool visible)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 在 JavaScript 端設置多邊形可見性
            await this.__SetPolygonVisibleAsync(polygonIndex, visible);
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形的 ZIndex。
        /// 並將 JavaScript 元素中的多邊形 zIndex 設為指定值。
        /// <para>若 ZIndex 為負數則不做任何變更。</para>
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="zIndex">多邊形 ZIndex。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task SetZIndexAsync(int polygonIndex, int zIndex)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 忽略負數的 ZIndex
            if (zIndex < 0)
            {
                // A negative zIndex returns silently, with no script call and no local change. The
                // collection refresh above has still run.
                return;
            }

            // 在 JavaScript 端設置多邊形 ZIndex
            await this.__SetPolygonZIndex(polygonIndex, zIndex);
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形是否可被拖曳。
        /// 並將 JavaScript 元素中的多邊形 draggable 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="draggable">多邊形是否可被拖曳。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task SetDraggableAsync(int polygonIndex, bool draggable)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 在 JavaScript 端設置多邊形可否被要拖曳
            await this.__SetPolygonDraggableAsync(polygonIndex, draggable);
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形是否可被編輯。
        /// 並將 JavaScript 元素中的多邊形 editable 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="editable">多邊形是否可被編輯。</param>
        /// <exception cref="Calvobex.GoogleMap.Exceptions.FeatureLayerNotSupportedException">
        /// 不允許更動底圖圖層，或 <see cref="Calvobex.GoogleMap.Map"/> 不支援此功能。
        /// </exception>
        public async Task SetEditableAsync(int polygonIndex, bool editable)
        {
            // 回匯目前多邊形集合物件
            this.__PolygonLayer.ValidateState();

            // 在 JavaScript 端設置多邊形可否被編輯
            await this.__SetPolygonEditableAsync(polygonIndex, editable);
        }

        /// <summary>
        /// 以非同步操作向目前的 <see cref="Map"/> 新增多邊形。
        /// </summary>
        /// <param name="polygon">欲新增的多邊形資料。</param>
        internal async Task __AddPolygonToTargetMapAsync(Polygon polygon)
        {
            // 取得目前顯示模式所對應的顯示設定
            var displaySettings = polygon.GetDisplaySettings(polygon.DisplayMode);

            // With no settings for the current mode, the layer defaults are used. They are only
            // sent to the script and never stored on the polygon, so a later refresh looks them up
            // again.
            if (displaySettings == null)
            {
                // The layer's default for this mode must be a PolygonDisplaySettings, or the cast
                // throws InvalidCastException before anything reaches the script.
                displaySettings = (DisplaySettings.PolygonDisplaySettings)this.__PolygonLayer.GetDisplaySettings(polygon.DisplayMode);
            }

            // 取得路徑資料的 Json String
            string pathData = polygon.Paths.ToJson();
            // 取得 zIndex
            var zIndex = this.__PolygonLayer.GetZIndex();
            // 取得顯示條件
            var visiable = this.__PolygonLayer.GetVisible();
            // 取得可否被編輯
            var editable = this.__PolygonLayer.GetEditable();
            // 取得可否被檢視
            var inspectable = this.__PolygonLayer.GetInspectable();
            // 取得可否被點擊
            var clickable = this.__PolygonLayer.GetClickable();
            // 取得可否被連續點擊兩次
            var doubleClickable = this.__PolygonLayer.GetDoubleClickable();
            // 取得可否被拖曳
            var draggable = this.__PolygonLayer.GetDraggable();

            // 更新多邊形的顯示設定
            polygon.ZIndex = zIndex;
            // The layer-wide ZIndex, visibility and interaction flags always overwrite whatever
            // the polygon carried, so values set on a Polygon before adding are discarded.
            polygon.Visible = visiable;
            var strokeColor = displaySettings.StrokeColor;
            var strokeColorString = strokeColor.ToCssColorString();
            polygon.Editable = editable;
            polygon.Inspectable = inspectable;
            polygon.Clickable = clickable;
            polygon.DoubleClickable = doubleClickable;
            polygon.Draggable = draggable;

            // 新增多邊形到 JavaScript 端
            await this.__PolygonLayer.Client.FeatureLayerAsync("MapPolygonOrigin.addPolygon", this.__PolygonLayer.Id, pathData,
                                                                strokeColorString, displaySettings.StrokeOpacity, displaySettings.StrokeWeight,
                                                                displaySettings.FillColor.ToCssColorString(), displaySettings.FillOpacity,
                                                                polygon.Inspectable, polygon.Clickable, polygon.DoubleClickable,
                                                                polygon.Visible, polygon.ZIndex, polygon.Draggable, polygon.Editable);

            // 將多邊形資料紀錄到多邊形列表中
            this.__PolygonList.Add(polygon);
        }

        /// <summary>
        /// 以非同步操作依多邊形目前的顯示模式，更新其在地圖上的顯示設定。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        internal async Task __RefreshPolygonDisplayAsync(int polygonIndex)
        {
            // An index outside 0..Count-1 throws ArgumentOutOfRangeException here, before any
            // script call. Callers have already stored the new mode or settings by then.
            var polygon = this.__PolygonList[polygonIndex];

            // 取得目前顯示模式所對應的顯示設定
            var displaySettings = polygon.GetDisplaySettings(polygon.DisplayMode);

            // This is the same fallback as when adding, so a refresh with no stored settings draws
            // with the layer defaults again.
            if (displaySettings == null)
            {
                // As when adding, the cast requires the layer default to be
                // PolygonDisplaySettings.
                displaySettings = (DisplaySettings.PolygonDisplaySettings)this.__PolygonLayer.GetDisplaySettings(polygon.DisplayMode);
            }

            // The script takes colors as CSS strings, so both colors are converted here rather
            // than passed as color objects.
            var strokeColorString = displaySettings.StrokeColor.ToCssColorString();
            var fillColorString = displaySettings.FillColor.ToCssColorString();

            // 在 JavaScript 端更新多邊形的顯示設定
            await this.__PolygonLayer.Client.FeatureLayerAsync("MapPolygonOrigin.setPolygonDisplaySettings",
                                                                this.__PolygonLayer.Id, polygonIndex,
                                                                strokeColorString, displaySettings.StrokeOpacity, displaySettings.StrokeWeight,
                                                                fillColorString, displaySettings.FillOpacity);
        }

        /// <summary>
        /// 以非同步操作設置指定多邊形所有路徑資料。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="paths">路徑列表。</param>
        internal async Task __SetPolygonPathAsync(int polygonIndex, List<Path> paths)
        {
            // 取得 Paths 字串
            string pathsJson = paths.ToJson();

            // The script call runs before the local record changes, so if it throws, the stored
            // paths stay as they were. The same index addresses the shape both in the script and
            // in __PolygonList, so the two orderings must match.
            await this.__PolygonLayer.Client.FeatureLayerAsync("MapPolygonOrigin.setPolygonPaths",
                                                                this.__PolygonLayer.Id, polygonIndex, pathsJson);

            // 先清除原先的路徑資料
            this.__PolygonList[polygonIndex].Clear();

            // 設置當前的路徑資料
            this.__PolygonList[polygonIndex].Paths = paths;
        }

        /// <summary>
        /// 以非同步操作在JavaScript端從 <see cref="Map"/> 上移除多邊形，並從集合中刪除。
        /// </summary>
        /// <param name="polygonIndex">欲移除的多邊形索引。</param>
        internal async Task __RemovePolygonFromTargetMapAsync(int polygonIndex)
        {
            // After RemoveAt, every later polygon moves down one place: removing index 1 of three
            // puts the old index 2 at 1. The script side must renumber its shapes the same way, or
            // later calls by index will reach a different polygon there than here.
            await this.__PolygonLayer.Client.FeatureLayerAsync("MapPolygonOrigin.removePolygon",
                                                                this.__PolygonLayer.Id, polygonIndex);

            // 清除該多邊形的所有路徑資料
            this.__PolygonList[polygonIndex].Clear();
            // 從集合裏中刪除這個 Polygon 參考
            this.__PolygonList.RemoveAt(polygonIndex);
        }
        /// <summary>
        /// 以非同步操作在地圖上移除所有多邊形，並清除多邊形集合。
        /// </summary>
        internal async Task __RemoveALLPolygonsFromTargetMapAsync()
        {
            // The script removes everything first. If the call throws, neither the polygons nor
            // the list are touched.
            await this.__PolygonLayer.Client.FeatureLayerAsync("MapPolygonOrigin.removeAllPolygons",
                                                                this.__PolygonLayer.Id);

            // 清空集合內的每個 Polygon 物件資料
            foreach (var item in this.__PolygonList)
            {
                // Each Polygon is cleared before the list is emptied, so references callers kept
                // are emptied too, not only detached.
                item.Clear();
            }
            // 清除多邊形集合
            this.__PolygonList.Clear();
        }

        /// <summary>
        /// 以非同步操作設置指定多邊形是否可被檢測以找出最頂層的可檢測對象。
        /// 並將 JavaScript 元素中的多邊形 inspectable 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="inspectable">是否啟用多邊形能夠被檢測。</param>
        internal async Task __SetPolygonInspectableAsync(int polygonIndex, bool inspectable)
        {
            // The script is updated first and the local flag only after it succeeds. An invalid
            // index reaches the script call before the list indexer can throw.
            await this.__PolygonLayer.Client.FeatureLayerAsync(
                "MapPolygonOrigin.setPolygonInspectable", this.__PolygonLayer.Id, polygonIndex, inspectable);

            // 設置目標多邊形是否可被檢測以找出最頂層的可檢測對象
            this.__PolygonList[polygonIndex].Inspectable = inspectable;
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形是否可被點擊。
        /// 並將 JavaScript 元素中的多邊形 clickable 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="clickable">是否啟用多邊形能夠被點擊。</param>
        internal async Task __SetPolygonClickableAsync(int polygonIndex, bool clickable)
        {
            // The order is script first, then the local flag, so a failed call leaves Clickable
            // unchanged.
            await this.__PolygonLayer.Client.FeatureLayerAsync("MapPolygonOrigin.setPolygonClickable",
                                                                this.__PolygonLayer.Id, polygonIndex, clickable);

            // 設置目標多邊形是否可被要點擊
            this.__PolygonList[polygonIndex].Clickable = clickable;
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形是否可被連續點擊兩次。
        /// 並將 JavaScript 元素中的多邊形 doubleClickable 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="doubleClickable">是否啟用多邊形能夠被連續 Double-Click。</param>
        internal async Task __SetPolygonDoubleClickableAsync(int polygonIndex, bool doubleClickable)
        {
            // The order is script first, then the local flag, so a failed call leaves
            // DoubleClickable unchanged.
            await this.__PolygonLayer.Client.FeatureLayerAsync("MapPolygonOrigin.setPolygonDoubleClickable",
                                                                this.__PolygonLayer.Id, polygonIndex, doubleClickable);

            // 設置目標多邊形是否可被連續雙擊
            this.__PolygonList[polygonIndex].DoubleClickable = doubleClickable;
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形是否可見。
        /// 並將 JavaScript 元素中的多邊形 visible 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="visible">多邊形是否可見。</param>
        internal async Task __SetPolygonVisibleAsync(int polygonIndex, bool visible)
        {
            // The order is script first, then the local flag, so a failed call leaves Visible
            // unchanged.
            await this.__PolygonLayer.Client.FeatureLayerAsync("MapPolygonOrigin.setPolygonVisible",
                                                                this.__PolygonLayer.Id, polygonIndex, visible);

            // 設置目標多邊形是否可見
            this.__PolygonList[polygonIndex].Visible = visible;
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形的 ZIndex。
        /// 並將 JavaScript 元素中的多邊形 zIndex 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="zIndex">多邊形 ZIndex。</param>
        internal async Task __SetPolygonZIndex(int polygonIndex, int zIndex)
        {
            // Any zIndex of zero or more is passed through unchanged. Negative values are filtered
            // out only by the public caller, not here.
            await this.__PolygonLayer.Client.FeatureLayerAsync("MapPolygonOrigin.setPolygonZIndex",
                                                                this.__PolygonLayer.Id, polygonIndex, zIndex);

            // 設置目標多邊形 ZIndex
            this.__PolygonList[polygonIndex].ZIndex = zIndex;
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形是否可被拖曳。
        /// 並將 JavaScript 元素中的多邊形 draggable 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="draggable">多邊形是否可被拖曳。</param>
        internal async Task __SetPolygonDraggableAsync(int polygonIndex, bool draggable)
        {
            // The order is script first, then the local flag, so a failed call leaves Draggable
            // unchanged.
            await this.__PolygonLayer.Client.FeatureLayerAsync("MapPolygonOrigin.setPolygonDraggable",
                                                                this.__PolygonLayer.Id, polygonIndex, draggable);

            // 設置目標多邊形是否可拖曳
            this.__PolygonList[polygonIndex].Draggable = draggable;
        }
        /// <summary>
        /// 以非同步操作設置指定多邊形是否可被編輯。
        /// 並將 JavaScript 元素中的多邊形 editable 設為指定值。
        /// </summary>
        /// <param name="polygonIndex">多邊形索引。</param>
        /// <param name="editable">多邊形是否可被編輯。</param>
        internal async Task __SetPolygonEditableAsync(int polygonIndex, bool editable)
        {
            // The order is script first, then the local flag, so a failed call leaves Editable
            // unchanged.
            await this.__PolygonLayer.Client.FeatureLayerAsync("MapPolygonOrigin.setPolygonEditable",
                                                                this.__PolygonLayer.Id, polygonIndex, editable);

            // 設置目標多邊形是否可編輯
            this.__PolygonList[polygonIndex].Editable = editable;
        }
    }
}
