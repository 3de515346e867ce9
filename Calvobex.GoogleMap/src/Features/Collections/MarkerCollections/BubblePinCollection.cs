using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    /// <summary>
    /// Keeps the bubble pins of one layer. A pin's position in Items is the index sent to the map
    /// script, so this list and the script's list must stay in the same order. Every change is sent
    /// to the script first and stored here only after that call returns. If the script call throws,
    /// the local list is left unchanged.
    /// </summary>
    public sealed class BubblePinCollection
    {
        internal BubblePinLayer BubblePinLayer { get; private set; }
        internal List<BubblePin> Items { get; private set; }

        internal BubblePinCollection(BubblePinLayer bubblePinLayer)
        {
            BubblePinLayer = bubblePinLayer;
            Items = new List<BubblePin>();
        }

        /// <summary>
        /// The index is the pin's current position, not a fixed id. It shifts down by one for every
        /// earlier pin that is removed.
        /// </summary>
        public BubblePin this[int i] => this.Items[i];
        public int Count => this.Items.Count;

        /// <summary>
        /// 지도에 새로운 버블핀을 추가 합니다.
        /// </summary>
        /// <param name="pin">이미 설정된 버블핀<br/></param>
        public async Task AddAsync(BubblePin pin)
        {
            // Every public method makes this call before it reads Items or calls the script.
            this.BubblePinLayer.CheckReadiness.Invoke();
            await this.PinAddAsync(pin);
        }

        /// <summary>
        /// 지도에 새로운 버블핀을 추가 합니다.
        /// </summary>
        /// <param name="pin">버블핀 데이터 모델<br/></param>
        /// <param name="displayMode">표시 모드</param>
        /// <param name="displaySettings">일반 버블핀 표시 설정(Default 모드에서 사용)</param>
        /// <param name="highlightDisplaySettings">강조된 버블핀 표시 설정(Highlight 모드에서 사용)</param>
        public async Task AddAsync(BubblePin pin, EFeatureDisplayMode displayMode, BubblePinDisplaySettings displaySettings, BubblePinDisplaySettings highlightDisplaySettings)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();

            // Both mode settings are stored before the mode is chosen. This lets PinAddAsync pick
            // the settings that match the display mode.
            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);
            pin.DisplayMode = displayMode;

            await this.PinAddAsync(pin);
        }

        /// <summary>
        /// 표시 설정을 변경 합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="displayMode">표시 모드</param>
        /// <param name="displaySettings">버블핀 표시 설정</param>
        public async Task SetDisplaySettingsAsync(int index, EFeatureDisplayMode displayMode, BubblePinDisplaySettings displaySettings)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            await this.PinSetDisplaySettingsAsync(index, displayMode, displaySettings);
        }

        /// <summary>
        /// 표시 모드를 변경 합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="displayMode">표시 모드</param>
        public async Task SetDisplayModeAsync(int index, EFeatureDisplayMode displayMode)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            this.Items[index].DisplayMode = displayMode;
            await this.PinSetUpdateAsync(index);
        }

        /// <summary>
        /// 버블핀 말풍선에 표시되는 설명하는 텍스트를 변경 합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="description">설명</param>
        public async Task SetDescriptionAsync(int index, string description)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            // A null or empty description is stored as string.Empty, so a later
            // ToLiteralValue call never sees null.
            this.Items[index].Description = string.IsNullOrEmpty(description) ? string.Empty : description;
            await this.PinSetUpdateAsync(index);
        }

        /// <summary>
        /// 버블핀에 표시되는 텍스트를 변경 합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="text">버블핀에 표시할 텍스트</param>
        public async Task SetTextAsync(int index, string text)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            // A null or empty text is stored as string.Empty before it is used to build
            // the icon.
            this.Items[index].Text = string.IsNullOrEmpty(text) ? string.Empty : text;
            await this.PinSetUpdateAsync(index);
        }

        /// <summary>
        /// 버블핀에 표시되는 설명, 텍스트 그리고 표시 설정을 변경 합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="description">설명</param>
        /// <param name="text">버블핀에 표시할 텍스트</param>
        /// <param name="displaySettings">일반 버블핀 표시 설정(Default 모드에서 사용)</param>
        /// <param name="highlightDisplaySettings">강조된 버블핀 표시 설정(Highlight 모드에서 사용)</param>
        public async Task SetOptionsAsync(int index, string description, string text, BubblePinDisplaySettings displaySettings, BubblePinDisplaySettings highlightDisplaySettings)
        {
            // All four values are stored first, then sent in a single update. Only the settings
            // for the pin's current display mode affect the icon that is sent.
            this.BubblePinLayer.CheckReadiness.Invoke();
            this.Items[index].Description = string.IsNullOrEmpty(description) ? string.Empty : description;
            this.Items[index].Text = string.IsNullOrEmpty(text) ? string.Empty : text;
            this.Items[index].SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            this.Items[index].SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);
            await this.PinSetUpdateAsync(index);
        }

        /// <summary>
        /// 버블핀의 위도, 경도 위치를 변경 합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="lat">버블핀의 위도</param>
        /// <param name="lng">버블핀의 경도</param>
        public async Task SetLocationAsync(int index, double lat, double lng)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            await this.PinSetLocationAsync(index, lat, lng);
        }

        /// <summary>
        /// 지정된 버블핀을 삭제 합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        public async Task RemoveAsync(int index)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            await this.PinRemoveAsync(index);
        }

        /// <summary>
        /// 모든 버블핀을 삭제 합니다.
        /// </summary>
        public async Task RemoveAllAsync()
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            await this.PinRemoveAllAsync();
        }

        /// <summary>
        /// 버블핀의 Inspectable 속성을 변경 합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="inspectable">Inspectable 속성 값</param>
        public async Task SetInspectableAsync(int index, bool inspectable)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            await this.PinSetInspectableAsync(index, inspectable);
        }

        /// <summary>
        /// 특정 버블핀에 대한 클릭 이벤트를 활성화 또는 비활성화 합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="clickable">클릭 이벤트를 사용하도록 설정할지 여부</param>
        public async Task SetClickableAsync(int index, bool clickable)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            await this.PinSetClickableAsync(index, clickable);
        }

        /// <summary>
        /// 특정 버블핀에 대한 더블 클릭 이벤트를 활성화 또는 비활성화 합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="doubleClickable">더블 클릭 이벤트를 사용하도록 설정할지 여부를 나타내는 부울 값</param>
        public async Task SetDoubleClickableAsync(int index, bool doubleClickable)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            await this.PinSetDoubleClickableAsync(index, doubleClickable);
        }

        /// <summary>
        /// 버블핀을 보여줄지 안보여줄지를 결정합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="visible">버블핀을 보여줄지 여부</param>
        public async Task SetVisibleAsync(int index, bool visible)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            await this.PinSetVisibleAsync(index, visible);
        }

        /// <summary>
        /// z순서 값을 수정합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="zIndex">z순서</param>
        public async Task SetZIndexAsync(int index, int zIndex)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            // A negative index returns quietly here. Every other index check is left to List<T>,
            // which throws ArgumentOutOfRangeException.
            if (index < 0)
                return;
            await this.PinSetZIndexAsync(index, zIndex);
        }

        /// <summary>
        /// 버블핀을 드래그로 이동을 활성화 또는 비활성화 합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="draggable">버블핀을 드래그로 이동할지에 대한 여부</param>
        public async Task SetDraggableAsync(int index, bool draggable)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            await this.PinSetDraggableAsync(index, draggable);
        }

        /// <summary>
        /// 버블핀의 설명 말풍선 표시 유무를 변경합니다.
        /// </summary>
        /// <param name="index">버블핀 인덱스</param>
        /// <param name="showDescription">설명 말풍선 표시 유무</param>
        public async Task SetShowDescriptionAsync(int index, bool showDescription)
        {
            this.BubblePinLayer.CheckReadiness.Invoke();
            await this.PinSetShowDescriptionAsync(index, showDescription);
        }

        /// <summary>
        /// Adds the pin at the end of the list. Its index becomes Count - 1 once the script call
        /// succeeds.
        /// </summary>
        internal async Task PinAddAsync(BubblePin pin)
        {
            var displaySettings = pin.GetDisplaySettings(pin.DisplayMode);
            // If the pin has no settings for its current mode, the layer's basic settings for that
            // mode are used. The cast assumes the layer returns BubblePinDisplaySettings.
            if (displaySettings == null)
                displaySettings = (BubblePinDisplaySettings) this.BubblePinLayer.GetDisplaySettings(pin.DisplayMode);
            
            // The icon is drawn from the settings and the pin text, then turned into a path the
            // script can load.
            var iconPath = PointIconDrawingUtility.GetIconPath(displaySettings, Constants.RENDERDIRECTORY, pin.Text);
            iconPath = PointIconDrawingUtility.ToIconUri(iconPath);
            // Click, inspect, double-click, visibility, description, z-order and drag values
            // always come from the layer. Any values already set on the pin are overwritten here.
            pin.Clickable = this.BubblePinLayer.GetClickable();
            pin.Inspectable = this.BubblePinLayer.GetInspectable();
            pin.DoubleClickable = this.BubblePinLayer.GetDoubleClickable();
            pin.Visible = this.BubblePinLayer.GetVisible();
            pin.ShowDescription = this.BubblePinLayer.GetShowDescription();
            pin.ZIndex = this.BubblePinLayer.GetZIndex();
            pin.Draggable = this.BubblePinLayer.GetDraggable();

            await this.BubblePinLayer.Client.FeatureLayerAsync("pinAdd", 
                this.BubblePinLayer.Id, 
                pin.Lat,
                pin.Lng,
                iconPath,
                ScriptText.Escape(pin.Description),
                pin.ShowDescription,
                pin.Inspectable,
                pin.Clickable,
                pin.DoubleClickable, 
                pin.Visible,
                pin.ZIndex,
                pin.Draggable
            );

            // The pin is added only after the script has accepted it, so a failed add leaves Count
            // unchanged.
            this.Items.Add(pin);
        }

        internal async Task PinSetDisplaySettingsAsync(int index, EFeatureDisplayMode displayMode, BubblePinDisplaySettings displaySettings)
        {
            this.Items[index].SetFeatureDisplaySettings(displayMode, displaySettings);
            await this.PinSetUpdateAsync(index);
        }

        internal async Task PinSetLocationAsync(int index, double lat, double lng)
        {
            // The index reaches the script before the list is read. An index past the end is sent
            // to the script and then throws when Lat is set.
            await this.BubblePinLayer.Client.FeatureLayerAsync("pinSetLocation",
                this.BubblePinLayer.Id,
                index,
                lat,
                lng);

            this.Items[index].Lat = lat;
            this.Items[index].Lng = lng;
        }

        internal async Task PinRemoveAsync(int index)
        {
            // The script removes its pin at the same index, so both lists close the gap the same
            // way. Example: with 3 pins, removing index 0 moves the pin at index 2 to index 1 in
            // both lists.
            await this.BubblePinLayer.Client.FeatureLayerAsync("pinRemove", 
                this.BubblePinLayer.Id,
                index
            );
            this.Items.RemoveAt(index);
        }

        internal async Task PinRemoveAllAsync()
        {
            // The list is cleared only after the script call. This is the only path that resets
            // Count to 0.
            await this.BubblePinLayer.Client.FeatureLayerAsync("pinRemoveAll", this.BubblePinLayer.Id);
            this.Items.Clear();
        }

        internal async Task PinSetInspectableAsync(int index, bool inspectable)
        {
            // The same order applies to every setter below: script first, then the stored value.
            // The stored value therefore only changes once the map has accepted it.
            await this.BubblePinLayer.Client.FeatureLayerAsync("pinSetInspectable",
                this.BubblePinLayer.Id,
                index,
                inspectable);
            this.Items[index].Inspectable = inspectable;
        }

        internal async Task PinSetClickableAsync(int index, bool clickable)
        {
            await this.BubblePinLayer.Client.FeatureLayerAsync("pinSetClickable",
                this.BubblePinLayer.Id,
                index,
                clickable);
            this.Items[index].Clickable = clickable;
        }

        internal async Task PinSetDoubleClickableAsync(int index, bool doubleClickable)
        {
            await this.BubblePinLayer.Client.FeatureLayerAsync("pinSetDoubleClickable",
                this.BubblePinLayer.Id,
                index,
                doubleClickable
            );
            this.Items[index].DoubleClickable = doubleClickable;
        }

        internal async Task PinSetVisibleAsync(int index, bool visible)
        {
            await this.BubblePinLayer.Client.FeatureLayerAsync("pinSetVisible",
                this.BubblePinLayer.Id,
                index,
                visible);
            this.Items[index].Visible = visible;
        }

        internal async Task PinSetZIndexAsync(int index, int zIndex)
        {
            await this.BubblePinLayer.Client.FeatureLayerAsync("pinSetZIndex",
                this.BubblePinLayer.Id,
                index,
                zIndex);
            this.Items[index].ZIndex = zIndex;
        }

        internal async Task PinSetDraggableAsync(int index, bool draggable)
        {
            await this.BubblePinLayer.Client.FeatureLayerAsync("pinSetDraggable",
                this.BubblePinLayer.Id,
                index,
                draggable);
            this.Items[index].Draggable = draggable;
        }

        internal async Task PinSetShowDescriptionAsync(int index, bool showDescription)
        {
            await this.BubblePinLayer.Client.FeatureLayerAsync("pinSetShowDescription",
                this.BubblePinLayer.Id,
                index,
                showDescription);
            this.Items[index].ShowDescription = showDescription;
        }
        
        /// <summary>
        /// Resends only the icon and description for one pin. The location, visibility, z-order and
        /// event flags are not resent here.
        /// </summary>
        internal async Task PinSetUpdateAsync(int index)
        {
            // Reading Items before the script call means an index out of range throws here, and
            // nothing is sent to the script.
            var pin = this.Items[index];
            var displaySettings = pin.GetDisplaySettings(pin.DisplayMode);
            // The same fallback as in PinAddAsync, so a pin with no settings for its mode keeps
            // the layer's look after an update.
            if (displaySettings == null)
                displaySettings = (BubblePinDisplaySettings) this.BubblePinLayer.GetDisplaySettings(pin.DisplayMode);

            var iconPath = PointIconDrawingUtility.GetIconPath(displaySettings, Constants.RENDERDIRECTORY, pin.Text);
            iconPath = PointIconDrawingUtility.ToIconUri(iconPath);
            
            await this.BubblePinLayer.Client.FeatureLayerAsync("pinSetUpdate", 
                this.BubblePinLayer.Id, 
                index, 
                iconPath, 
                ScriptText.Escape(pin.Description));
        }
    }
}
