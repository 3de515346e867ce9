using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using System;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    /// <summary>
    /// アイコンの一覧を表します。
    /// </summary>
    public sealed class IconCollection : IRemovableItems
    {
        #region 開発者向け API
        #region コンストラクタ
        /// <summary>
        /// <see cref="IconCollection"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="featureLayer">
        /// 表示する<see cref="IconLayer"/> オブジェクト
        /// </param>
        internal IconCollection(IconLayer featureLayer)
        {
            Layer = featureLayer;
            // Every collection starts empty and owns its own list, so RemoveAll on one layer's
            // collection never affects another layer's icons.
            Icons = new List<Icon>();
        } //IconCollection()
        #endregion
        #region プロパティ
        /// <summary>
        /// This is the layer the collection was created for. Every public method casts it to
        /// FeatureLayer to reach Host, so it must be set before any of them runs.
        /// </summary>
        internal IconLayer Layer { get; private set; }

        /// <summary>
        /// Internal code can change this list directly, bypassing the public methods. Such changes
        /// do not go through the per-method host call or any redraw.
        /// </summary>
        internal List<Icon> Icons { get; private set; }

        /// <summary>
        /// 指定したインデックス位置の <see cref="Icon"/> オブジェクトを取得します。
        /// </summary>
        /// <param name="i">
        /// 取得する <see cref="Icon"/> オブジェクトのインデックス
        /// </param>
        /// <returns>
        /// <see cref="Icon"/> オブジェクト
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// 原因1: 指定した <paramref name="i"/> が小さいため。
        /// 対策1: インデックスに 0 以上を設定してください。
        /// 原因2: 指定した <paramref name="i"/> が多いため("<see cref="Count"/> プロパティの取得値 - 1" より大きいため)。
        /// 対策2: インデックスに <see cref="Count"/> プロパティの取得値から 1 を減じた値を設定してください。
        /// </exception>
        public Icon this[int i]
        {
            get
            {
                // Reads straight from the backing list, so an index below 0 or at least Count
                // throws ArgumentOutOfRangeException, as listed in the documentation above.
                return Icons[i];
            } //get
        } //indexer

        /// <summary>
        /// <see cref="IconCollection"/> オブジェクトに含まれている <see cref="Markers.Icon"/> オブジェクトの数を取得します。
        /// </summary>
        /// <returns>
        /// <see cref="IconCollection"/> オブジェクトに含まれている <see cref="Markers.Icon"/> オブジェクトの数
        /// </returns>
        public int Count
        {
            get
            {
                // Always equals the backing list's size. For example, after three adds and one
                // Remove, Count is 2 and valid indexes are 0 and 1.
                return Icons.Count;
            } //get
        } //Count
        #endregion
        #region メソッド
        /// <summary>
        /// <see cref="IconCollection"/> オブジェクトの末尾に <see cref="Icon"/> オブジェクトを追加します。
        /// </summary>
        /// <param name="icon">
        /// <see cref="IconCollection"/> オブジェクトの末尾に追加する <see cref="Markers.Icon"/> オブジェクト
        /// </param>
        public void Add(Icon icon)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // This Add changes neither the icon's display mode nor its display settings; the icon
            // keeps whatever it already holds.
            IconMarkerExtensions.AddIcon(this, icon);
        } //Add()

        /// <summary>
        /// <see cref="IconCollection"/> オブジェクトの末尾に <see cref="Icon"/> オブジェクトを追加します。
        /// 同時に、指定した <see cref="Icon"/> オブジェクトの表示形式オプションや <see cref="IconDisplaySettings"/> オブジェクトを設定し、描画を再開します。
        /// </summary>
        /// <param name="icon">
        /// <see cref="IconCollection"/> オブジェクトの末尾に追加する <see cref="Markers.Icon"/> オブジェクト
        /// </param>
        /// <param name="displayMode">
        /// <paramref name="icon"/> の表示形式オプションに設定する <see cref="DisplayModeOption"/> 値
        /// </param>
        /// <param name="displaySettings">
        /// <paramref name="icon"/> の表示設定に反映する <see cref="IconDisplaySettings"/> オブジェクト
        /// </param>
        /// <param name="highlightDisplaySettings">
        /// <paramref name="icon"/> の選択ハイライト表示設定に反映する <see cref="IconDisplaySettings"/> オブジェクト
        /// </param>
        public void Add(Icon icon, DisplayModeOption displayMode, IconDisplaySettings displaySettings,
                        IconDisplaySettings highlightDisplaySettings)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // The display mode is set before the icon enters the collection, so the icon already
            // carries the caller's mode when it is added.
            icon.DisplayMode = displayMode;
            IconMarkerExtensions.AddIcon(this, icon);
            // Both display settings are applied only after the icon has been added. Default mode
            // receives displaySettings and Selected mode receives highlightDisplaySettings,
            // whatever displayMode was passed.
            icon.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            icon.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
        } //Add()

        /// <summary>
        /// 指定したインデックス位置にある <see cref="Icon"/> オブジェクトの <see cref="IconDisplaySettings"/> を設定し、描画を再開します。
        /// </summary>
        /// <param name="iconIndex">
        /// <see cref="IconDisplaySettings"/> を設定対象の <see cref="Icon"/> オブジェクトのインデックスを表す <see cref="int"/>
        /// </param>
        /// <param name="displayMode">
        /// <paramref name="iconIndex"/> の位置にある <see cref="Icon"/> オブジェクトの表示形式オプションを表す <see cref="DisplayModeOption"/> 値
        /// </param>
        /// <param name="displaySettings">
        /// <paramref name="iconIndex"/> の位置にある <see cref="Icon"/> オブジェクトの表示設定を表す <see cref="IconDisplaySettings"/> オブジェクト
        /// </param>
        public void SetDisplaySettings(int iconIndex, DisplayModeOption displayMode, IconDisplaySettings displaySettings)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // The new settings are assigned to the icon before the refresh for iconIndex, so that
            // the redraw sees them.
            Icons[iconIndex].SetDisplaySettings(displayMode, displaySettings);
            IconMarkerExtensions.RefreshIconDisplay(this, iconIndex);
        } //SetDisplaySettings()

        /// <summary>
        /// 指定したインデックス位置にある <see cref="Icon"/> オブジェクトの表示形式オプションを変更し、描画を再開します。
        /// </summary>
        /// <param name="iconIndex">
        /// 表示形式オプションを変更する <see cref="Icon"/> オブジェクトのインデックスを表す <see cref="int"/>
        /// </param>
        /// <param name="displayMode">
        /// <paramref name="iconIndex"/> の位置にある <see cref="Icon"/> オブジェクトに変更する、新しい表示形式オプションを表す <see cref="DisplayModeOption"/> 値
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// 原因: <paramref name="iconIndex"/> に<see cref="IconCollection"/> オブジェクトに存在しないインデックスを指定しているため。
        /// 対策: <paramref name="iconIndex"/> 値を正しく指定してください。
        /// </exception>
        public void SetDisplayMode(int iconIndex, DisplayModeOption displayMode)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // The mode is assigned before the refresh so that the redraw for this index sees the
            // new value. An index outside 0 to Count - 1 throws ArgumentOutOfRangeException here,
            // before any redraw.
            Icons[iconIndex].DisplayMode = displayMode;
            IconMarkerExtensions.RefreshIconDisplay(this, iconIndex);
        } //SetDisplayMode()

        /// <summary>
        /// 指定したインデックス位置にある <see cref="Icon"/> オブジェクトの詳細説明文を変更し、描画を再開します。
        /// </summary>
        /// <param name="iconIndex">
        /// 詳細説明文を変更する <see cref="Icon"/> オブジェクトのインデックスを表す <see cref="int"/>
        /// </param>
        /// <param name="description">
        /// <paramref name="iconIndex"/> の位置にある <see cref="Icon"/> オブジェクトの <see cref="Icon.Description"/> プロパティに変更する、新しい値
        /// </param>
        public void SetDescription(int iconIndex, string description)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // The description is assigned before the refresh for the same reason. A null or empty
            // description is passed through unchanged, and a bad index throws here before the
            // redraw.
            Icons[iconIndex].Description = description;
            IconMarkerExtensions.RefreshIconDisplay(this, iconIndex);
        } //SetDescription()

        /// <summary>
        /// 指定したインデックス位置にある <see cref="Icon"/> オブジェクトを <see cref="IconCollection"/> から削除し、描画を再開します。
        /// </summary>
        /// <param name="iconIndex">
        /// 削除する <see cref="Icon"/> オブジェクトのインデックスを表す <see cref="int"/>
        /// </param>
        public void Remove(int iconIndex)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // Removing shifts every later icon down by one index. Indexes that callers saved
            // earlier must be adjusted after this call.
            IconMarkerExtensions.RemoveIcon(this, iconIndex);
        } //Remove()

        /// <summary>
        /// <see cref="IconCollection"/> オブジェクトに含まれている <see cref="Icon"/> オブジェクトをすべて削除し、描画を再開します。
        /// </summary>
        public void RemoveAll()
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // This empties the whole collection. After it, Count is 0 and any index access throws
            // until icons are added again.
            IconMarkerExtensions.ClearIcons(this);
        } //RemoveAll()

        /// <summary>
        /// 指定したインデックス位置にある <see cref="Icon"/> オブジェクトの新規追加時のマウスダブルクリックイベント有効化設定を変更し、描画を再開します。
        /// </summary>
        /// <param name="iconIndex">
        /// 新規追加時のマウスダブルクリックイベント有効化設定を変更する <see cref="Icon"/> オブジェクトのインデックスを表す <see cref="int"/>
        /// </param>
        /// <param name="inspectable">
        /// <paramref name="iconIndex"/> の位置にある <see cref="Icon"/> オブジェクトの <see cref="Icon.Inspectable"/> プロパティに変更する、新しい値
        /// </param>
        public void SetInspectable(int iconIndex, bool inspectable)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // Only the Inspectable setting of the icon at iconIndex is changed here; its other
            // settings stay as they are.
            IconMarkerExtensions.SetIconInspectable(this, iconIndex, inspectable);
        } //SetInspectable()

        /// <summary>
        /// 指定したインデックス位置にある <see cref="Icon"/> オブジェクトの新規追加時のマウスダブルクリックイベント有効化設定を変更し、描画を再開します。
        /// </summary>
        /// <param name="iconIndex">
        /// 新規追加時のマウスダブルクリックイベント有効化設定を変更する <see cref="Icon"/> オブジェクトのインデックスを表す <see cref="int"/>
        /// </param>
        /// <param name="doubleClickable">
        /// <paramref name="iconIndex"/> の位置にある <see cref="Icon"/> オブジェクトの <see cref="Icon.DoubleClickable"/> プロパティの値を <see cref="bool.True"/> に設定しなおすには <see cref="bool.True"/>、<see cref="bool.False"/> に設定するには <see cref="bool.False"/> を指定します
        /// </param>
        public void SetDoubleClickable(int iconIndex, bool doubleClickable)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // Only the double-click setting of the icon at iconIndex is changed here.
            IconMarkerExtensions.SetIconDoubleClickable(this, iconIndex, doubleClickable);
        } //SetDoubleClickable()

        /// <summary>
        /// 指定したインデックス位置にある <see cref="Icon"/> オブジェクトの描画設定を変更し、描画を再開します。
        /// </summary>
        /// <param name="iconIndex">
        /// 描画設定を変更する <see cref="Icon"/> オブジェクトのインデックスを表す <see cref="int"/>
        /// </param>
        /// <param name="visible">
        /// <see cref="IconCollection"/> オブジェクトの <see cref="Icon.Visible"/> プロパティに変更する、新しい値
        /// </param>
        public void SetVisible(int iconIndex, bool visible)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // Visibility is changed for the icon at iconIndex alone, and the icon stays in the
            // collection.
            IconMarkerExtensions.SetIconVisible(this, iconIndex, visible);
        } //SetVisible()

        /// <summary>
        /// 指定したインデックス位置にある <see cref="Icon"/> オブジェクトの新規描画時のZインデックスを変更し、描画を再開します。
        /// </summary>
        /// <param name="iconIndex">
        /// Zインデックスを変更する <see cref="Icon"/> オブジェクトのインデックスを表す <see cref="int"/>
        /// </param>
        /// <param name="zIndex">
        /// <paramref name="iconIndex"/> の位置にある <see cref="Icon"/> オブジェクトに変更する、新しいZインデックスを表す <see cref="int"/>
        /// </param>
        public void SetZIndex(int iconIndex, int zIndex)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // A zIndex below the threshold returned by Numbers.hyp(1) is dropped silently: no
            // exception is thrown, the icon keeps its current Z index and no redraw is requested
            // for it.
            if (zIndex < Numbers.hyp(1))
            {
                return;
            }

            // This is reached only when zIndex passed the threshold check above.
            IconMarkerExtensions.SetIconZIndex(this, iconIndex, zIndex);
        } //SetZIndex()

        /// <summary>
        /// 指定したインデックス位置にある <see cref="Icon"/> オブジェクトのドラッグ可能設定を変更し、描画を再開します。
        /// </summary>
        /// <param name="iconIndex">
        /// 新規追加時のドラッグ設定を変更する <see cref="Icon"/> オブジェクトのインデックスを表す <see cref="int"/>
        /// </param>
        /// <param name="draggable">
        /// <paramref name="iconIndex"/> の位置にある <see cref="Icon"/> オブジェクトを <see cref="bool.True"/> に設定しなおすには <see cref="bool.True"/>、<see cref="bool.False"/> に設定するには、<see cref="bool.False"/> を指定します
        /// </param>
        public void SetDraggable(int iconIndex, bool draggable)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // Only the drag setting of the icon at iconIndex is changed here.
            IconMarkerExtensions.SetIconDraggable(this, iconIndex, draggable);
        } //SetDraggable()

        /// <summary>
        /// 指定したインデックス位置にある <see cref="Icon"/> オブジェクトのヘルプテキスト表示設定を変更し、描画を再開します。
        /// </summary>
        /// <param name="iconIndex">
        /// 新規追加時のヘルプテキスト表示設定を変更する <see cref="Icon"/> オブジェクトのインデックスを表す <see cref="int"/>
        /// </param>
        /// <param name="showDescription">
        /// <see cref="IconLayer"/> オブジェクトの <see cref="Icon.ShowDescription"/> プロパティに変更する、新しい値
        /// </param>
        public void SetShowDescription(int iconIndex, bool showDescription)
        {
            ((FeatureLayer)Layer).Host.__naa3073d5d3b63f4b26934035();
            // Only whether the description is shown changes here. The description text itself is
            // set through SetDescription.
            IconMarkerExtensions.SetIconShowDescription(this, iconIndex, showDescription);
        } //SetShowDescription()
        #endregion
        #endregion

        /// <summary>
        /// Clickable of the item at the index.
        /// </summary>
        public void SetClickable(int index, bool value)
        {
            Icons[index].Clickable = value;
            IconMarkerExtensions.RefreshIconDisplay(this, index);
        }
    } //IconCollection class
} //Calvobex.GoogleMap.Features.Collections.MarkerCollections namespace
