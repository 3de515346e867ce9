/*
 * Keeps an ordered list of flag pins for one pin layer and mirrors each change to the map through
 * the layer's client, which addresses every pin by its position in that list. Each public method
 * runs the layer's readiness check and then hands off to an internal counterpart that sends a
 * named FeatureLayerAsync command carrying the layer id and, usually, the pin index. The flag,
 * location and removal methods send their command first and change local state only after it
 * completes. Changes to text, description, display mode or display settings all end in one method
 * that rebuilds the icon URI and resends it with the escaped description.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    /// <summary>
    /// アンカー(旗)ピンコレクションクラス
    /// </summary>
    public sealed class FoamPinCollection
    {
        /// <summary>
        /// アンカー(旗)ピンコレクションが内包されているアンカー(旗)ピンレイヤ
        /// </summary>
        internal FoamPinLayer Layer { get; private set; }
        /// <summary>
        /// アンカー(旗)ピンに対する外部からのアクセスを保護するためのリスト
        /// </summary>
        internal List<FoamPin> Pins { get; private set; }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="layer">アンカー(旗)ピンコレクションが含まれているアンカー(旗)ピンレイヤ</param>
        internal FoamPinCollection(FoamPinLayer layer)
        {
            // The layer supplies the readiness check, the script client, the id sent with every
            // command and the default flags applied to each newly added pin.
            Layer = layer;
            // The order of this list must match the order of pins on the map, because every
            // per-pin command identifies its pin only by this index.
            Pins = new List<FoamPin>();
        }
        /// <summary>
        /// アンカー(旗)ピン
        /// </summary>
        /// <param name="i">アンカー(旗)ピンインデックス</param>
        /// <returns>アンカー(旗)ピン</returns>
        public FoamPin this[int i] => Pins[i];
        /// <summary>
        /// アンカー(旗)ピン数
        /// </summary>
        public int Count => Pins.Count;
        /// <summary>
        /// 【非同期】アンカー(旗)ピンを追加する
        /// </summary>
        /// <param name="pin">追加するアンカー(旗)ピン</param>
        public async Task AddAsync(FoamPin pin)
        {
            // The readiness check runs before any pin state is touched, so a failing check leaves
            // the pin and the list unchanged.
            Layer.CheckReadiness.Invoke();
            await AddInternalAsync(pin);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンを指定表示モード・表示設定・強調表示設定で追加する
        /// </summary>
        /// <param name="pin">アンカー(旗)ピン</param>
        /// <param name="displayMode">表示モード</param>
        /// <param name="displaySettings">表示設定</param>
        /// <param name="highlightDisplaySettings">強調表示設定</param>
        public async Task AddAsync(
            FoamPin pin,
            EFeatureDisplayMode displayMode,
            FoamPinDisplaySettings displaySettings,
            FoamPinDisplaySettings highlightDisplaySettings)
        {
            Layer.CheckReadiness.Invoke();
            // The settings are stored on the pin before it is added, so AddInternalAsync builds
            // the icon from them rather than from the layer's settings; DisplayMode decides which
            // of the two sets is used for the first icon.
            pin.DisplayMode = displayMode;
            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);
            await AddInternalAsync(pin);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの指定表示モードの指定表示設定を設定する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="displayMode">表示モード</param>
        /// <param name="displaySettings">表示設定</param>
        public async Task SetDisplaySettingsAsync(int index, EFeatureDisplayMode displayMode, FoamPinDisplaySettings displaySettings)
        {
            // The readiness check is done here and not in the internal overload, so internal
            // callers can reuse that overload without the check.
            Layer.CheckReadiness.Invoke();
            await SetDisplaySettingsInternalAsync(index, displayMode, displaySettings);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの指定表示モードの指定表示設定をマップに設定する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="displayMode">表示モード</param>
        /// <param name="displaySettings">表示設定</param>
        internal async Task SetDisplaySettingsInternalAsync(int index, EFeatureDisplayMode displayMode, FoamPinDisplaySettings displaySettings)
        {
            // The settings are stored only for the given mode, but the resend below always uses
            // the pin's current DisplayMode. For example, updating Highlight settings on a pin in
            // Normal mode stores them and resends the unchanged Normal icon; they appear only
            // after a later SetDisplayModeAsync(index, Highlight).
            Pins[index].SetFeatureDisplaySettings(displayMode, displaySettings);
            await SetDisplaySettingsInternalAsync(index);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの指定表示モードを設定する
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="displayMode">表示モード</param>
        public async Task SetDisplayModeAsync(int index, EFeatureDisplayMode displayMode)
        {
            Layer.CheckReadiness.Invoke();
            // The mode is changed locally before the map call, so the resend picks up the settings
            // stored for the new mode, or the layer's settings for it if the pin has none.
            Pins[index].DisplayMode = displayMode;
            await SetDisplaySettingsInternalAsync(index);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの表示名を設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="description">表示名</param>
        public async Task SetDescriptionAsync(int index, string description)
        {
            Layer.CheckReadiness.Invoke();
            // A null or empty description is stored as an empty string, so ScriptText.Escape and
            // the map command always receive a string.
            Pins[index].Description = string.IsNullOrEmpty(description) ? "" : description;
            await SetDisplaySettingsInternalAsync(index);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンのテキストを設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="text">テキスト</param>
        public async Task SetTextAsync(int index, string text)
        {
            Layer.CheckReadiness.Invoke();
            // Text is drawn into the icon, so a null or empty value is stored as "*" and the icon
            // still shows a character; SetTextAsync(0, null) redraws pin 0 with "*".
            Pins[index].Text = string.IsNullOrEmpty(text) ? "*" : text;
            await SetDisplaySettingsInternalAsync(index);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンのオプションを設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="description">表示名</param>
        /// <param name="text">テキスト</param>
        /// <param name="displaySettings">表示設定</param>
        /// <param name="highlightDisplaySettings">強調表示設定</param>
        public async Task SetOptionsAsync(
            int index,
            string description,
            string text,
            FoamPinDisplaySettings displaySettings,
            FoamPinDisplaySettings highlightDisplaySettings)
        {
            Layer.CheckReadiness.Invoke();
            // In this method a null or empty description is stored as "*", not as an empty string.
            Pins[index].Description = string.IsNullOrEmpty(description) ? "*" : description;
            Pins[index].Text = string.IsNullOrEmpty(text) ? "*" : text;
            // Both modes' settings are replaced together, and the single resend below carries all
            // four changes to the map in one command.
            Pins[index].SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            Pins[index].SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);
            await SetDisplaySettingsInternalAsync(index);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンを指定緯度経度に移動する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="lat">移動先緯度</param>
        /// <param name="lng">移動先経度</param>
        public async Task SetLocationAsync(int index, double lat, double lng)
        {
            Layer.CheckReadiness.Invoke();
            // The coordinates are stored on the pin only after the map command completes.
            await SetLocationInternalAsync(index, lat, lng);
        }
        /// <summary>
        /// 【非同期】指定インデックスのアンカー(旗)ピンを削除する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        public async Task RemoveAsync(int index)
        {
            Layer.CheckReadiness.Invoke();
            // Removing a pin shifts every later pin's index in the list down by one, so indexes
            // held by callers must be adjusted after this call.
            await RemoveInternalAsync(index);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンを全て削除する
        /// </summary>
        public async Task RemoveAllAsync()
        {
            Layer.CheckReadiness.Invoke();
            // Afterwards Count is zero, and the next added pin takes index 0.
            await RemoveAllInternalAsync();
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの調査可否を設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="inspectable">調査可否</param>
        public async Task SetInspectableAsync(int index, bool inspectable)
        {
            Layer.CheckReadiness.Invoke();
            await SetInspectableInternalAsync(index, inspectable);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンのクリック可否を設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="clickable">クリック可否</param>
        public async Task SetClickableAsync(int index, bool clickable)
        {
            Layer.CheckReadiness.Invoke();
            await SetClickableInternalAsync(index, clickable);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンのダブルクリック可否を設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="doubleClickable">ダブルクリック可否</param>
        public async Task SetDoubleClickableAsync(int index, bool doubleClickable)
        {
            Layer.CheckReadiness.Invoke();
            await SetDoubleClickableInternalAsync(index, doubleClickable);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの表示可否を設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="visible">表示可否</param>
        public async Task SetVisibleAsync(int index, bool visible)
        {
            Layer.CheckReadiness.Invoke();
            await SetVisibleInternalAsync(index, visible);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンのzIndexを設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="zIndex">アンカー(旗)ピンのzIndex(負の値は無視する)</param>
        public async Task SetZIndexAsync(int index, int zIndex)
        {
            Layer.CheckReadiness.Invoke();
            // A negative zIndex returns quietly without any map call, after the readiness check
            // has already run; zero and positive values go through, so SetZIndexAsync(2, -1)
            // changes nothing while SetZIndexAsync(2, 0) sets pin 2 to 0.
            if (zIndex < 0)
                return;
            await SetZIndexInternalAsync(index, zIndex);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンのドラッグ可否を設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="draggable">ドラッグ可否</param>
        public async Task SetDraggableAsync(int index, bool draggable)
        {
            Layer.CheckReadiness.Invoke();
            await SetDraggableInternalAsync(index, draggable);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの表示名描画可否を設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="showDescription">表示名描画可否</param>
        public async Task SetShowDescriptionAsync(int index, bool showDescription)
        {
            Layer.CheckReadiness.Invoke();
            await SetShowDescriptionInternalAsync(index, showDescription);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンをマップに追加する
        /// </summary>
        /// <param name="pin">追加するアンカー(旗)ピン</param>
        internal async Task AddInternalAsync(FoamPin pin)
        {
            // Pin-specific settings for its current mode win; when the pin has none, the layer's
            // settings for that mode are used and cast to the flag-pin type.
            FoamPinDisplaySettings displaySettings = pin.GetDisplaySettings(pin.DisplayMode);
            if (displaySettings == null)
                displaySettings = (FoamPinDisplaySettings)Layer.GetDisplaySettings(pin.DisplayMode);
            // The icon is chosen from the settings, the render directory and the pin's text, then
            // converted into a URI the map script can load.
            string iconPath = PointIconDrawingUtility.GetIconPath(displaySettings, Constants.RENDERDIRECTORY, pin.Text);
            iconPath = PointIconDrawingUtility.ToIconUri(iconPath);
            // These flags are overwritten with the layer's current defaults, so any values set on
            // the pin before adding are replaced; use the per-pin setters afterwards to change
            // them.
            pin.ShowDescription = Layer.GetShowDescription();
            pin.Inspectable = Layer.GetInspectable();
            pin.Clickable = Layer.GetClickable();
            pin.DoubleClickable = Layer.GetDoubleClickable();
            pin.Visible = Layer.GetVisible();
            pin.ZIndex = Layer.GetZIndex();
            pin.Draggable = Layer.GetDraggable();
            // The argument order must match what the map command expects: layer id, latitude,
            // longitude, icon URI, escaped description, then the seven flags in the order they
            // were assigned above.
            await Layer.Client.FeatureLayerAsync("FoamPinLayerAddPin", new object[] { Layer.Id, pin.Lat, pin.Lng, iconPath, ScriptText.Escape(pin.Description), pin.ShowDescription, pin.Inspectable, pin.Clickable, pin.DoubleClickable, pin.Visible, pin.ZIndex, pin.Draggable });
            // The pin is appended only after the map call completes, so its index equals the
            // previous Count; with three pins, the new one becomes index 3. If the call throws,
            // the list is not changed.
            Pins.Add(pin);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの表示設定をマップに設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        internal async Task SetDisplaySettingsInternalAsync(int index)
        {
            // An index outside the list throws here, before any map command is sent.
            FoamPin pin = Pins[index];
            FoamPinDisplaySettings displaySettings = pin.GetDisplaySettings(pin.DisplayMode);
            // This uses the same fallback as AddInternalAsync, so a pin without its own settings
            // follows the layer's settings for the active mode.
            if (displaySettings == null)
                displaySettings = (FoamPinDisplaySettings)Layer.GetDisplaySettings(pin.DisplayMode);
            // The icon is always rebuilt from the current Text, so text changes reach the map only
            // through this method.
            string iconPath = PointIconDrawingUtility.GetIconPath(displaySettings, Constants.RENDERDIRECTORY, pin.Text);
            iconPath = PointIconDrawingUtility.ToIconUri(iconPath);
            // Only the icon and the description are resent; position and flags are left unchanged
            // on the map.
            await Layer.Client.FeatureLayerAsync("FoamPinLayerSetPinDisplaySettings", new object[] { Layer.Id, index, iconPath, ScriptText.Escape(pin.Description) });
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの緯度経度をマップに設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="lat">緯度</param>
        /// <param name="lng">経度</param>
        internal async Task SetLocationInternalAsync(int index, double lat, double lng)
        {
            // The map command goes out before the index is checked against the list, so an
            // out-of-range index throws here only after the command has been sent.
            await Layer.Client.FeatureLayerAsync("FoamPinLayerSetPinLocation", new object[] { Layer.Id, index, lat, lng });
            // Lat and Lng are updated only after the command completes, so an exception leaves the
            // old coordinates in place.
            Pins[index].Lat = lat;
            Pins[index].Lng = lng;
        }
        /// <summary>
        /// 【非同期】指定インデックスのアンカー(旗)ピンを削除する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        internal async Task RemoveInternalAsync(int index)
        {
            await Layer.Client.FeatureLayerAsync("FoamPinLayerRemovePin", new object[] { Layer.Id, index });
            // RemoveAt shifts every later pin down one place in the list, and the map command
            // identifies pins by the index value that was sent.
            Pins.RemoveAt(index);
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンを全て削除する
        /// </summary>
        internal async Task RemoveAllInternalAsync()
        {
            await Layer.Client.FeatureLayerAsync("FoamPinLayerRemoveAllPins", new object[] { Layer.Id });
            // The list is cleared only after the map command completes, so an exception leaves the
            // pins listed locally.
            Pins.Clear();
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの調査可否をマップに設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="inspectable">調査可否</param>
        internal async Task SetInspectableInternalAsync(int index, bool inspectable)
        {
            await Layer.Client.FeatureLayerAsync("FoamPinLayerSetPinInspectable", new object[] { Layer.Id, index, inspectable });
            // The local flag is written only after the map call, as in each setter below.
            Pins[index].Inspectable = inspectable;
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンのクリック可否をマップに設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="clickable">クリック可否</param>
        internal async Task SetClickableInternalAsync(int index, bool clickable)
        {
            await Layer.Client.FeatureLayerAsync("FoamPinLayerSetPinClickable", new object[] { Layer.Id, index, clickable });
            // Clickable is kept locally so that a later check reads the value the map was last
            // given.
            Pins[index].Clickable = clickable;
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンのダブルクリック可否をマップに設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="doubleClickable">ダブルクリック可否</param>
        internal async Task SetDoubleClickableInternalAsync(int index, bool doubleClickable)
        {
            await Layer.Client.FeatureLayerAsync("FoamPinLayerSetPinDoubleClickable", new object[] { Layer.Id, index, doubleClickable });
            // Local DoubleClickable changes only after the map accepts the command.
            Pins[index].DoubleClickable = doubleClickable;
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの表示可否をマップに設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="visible">表示可否</param>
        internal async Task SetVisibleInternalAsync(int index, bool visible)
        {
            await Layer.Client.FeatureLayerAsync("FoamPinLayerSetPinVisible", new object[] { Layer.Id, index, visible });
            // Visible is kept locally only after the map command completes; hiding a pin does not
            // remove it, so its index stays the same.
            Pins[index].Visible = visible;
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンのzIndexをマップに設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="zIndex">アンカー(旗)ピンのzIndex</param>
        internal async Task SetZIndexInternalAsync(int index, int zIndex)
        {
            await Layer.Client.FeatureLayerAsync("FoamPinLayerSetPinZIndex", new object[] { Layer.Id, index, zIndex });
            // Only non-negative values reach this point from SetZIndexAsync, while internal
            // callers may pass any value.
            Pins[index].ZIndex = zIndex;
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンのドラッグ可否をマップに設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="draggable">ドラッグ可否</param>
        internal async Task SetDraggableInternalAsync(int index, bool draggable)
        {
            await Layer.Client.FeatureLayerAsync("FoamPinLayerSetPinDraggable", new object[] { Layer.Id, index, draggable });
            // Draggable is stored locally only after the map call succeeds, like the other flags.
            Pins[index].Draggable = draggable;
        }
        /// <summary>
        /// 【非同期】アンカー(旗)ピンの表示名描画可否をマップに設定する
        /// </summary>
        /// <param name="index">アンカー(旗)ピンインデックス</param>
        /// <param name="showDescription">表示名描画可否</param>
        internal async Task SetShowDescriptionInternalAsync(int index, bool showDescription)
        {
            await Layer.Client.FeatureLayerAsync("FoamPinLayerSetPinShowDescription", new object[] { Layer.Id, index, showDescription });
            // ShowDescription decides whether the description is drawn on the map; the description
            // text itself is sent only by the display-settings resend.
            Pins[index].ShowDescription = showDescription;
        }
    }
}
