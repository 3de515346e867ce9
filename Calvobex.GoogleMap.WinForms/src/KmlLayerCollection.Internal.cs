using Calvobex.GoogleMap.Kml;
using Calvobex.GoogleMap.Kml.Data;

internal static partial class KmlLayerExtensions
{
	/// <summary>
	/// 地物や画像を定義した KML レイヤを追加します
	/// </summary>
	/// <param name="collection">追加先のレイヤ コレクション</param>
	/// <param name="layerId">ユーザー定義のレイヤ Id</param>
	/// <param name="base64ZippedKml">KML が格納された Base64 文字列。KMZ の場合はこの値に圧縮した文字列を格納する</param>
	/// <param name="layerOption">KML レイヤの初期設定</param>
	/// <returns>追加された <see cref="T:Calvobex.GoogleMap.Kml.KmlLayer" /> インスタンス</returns>
	internal static KmlLayer AddLayer(this KmlLayerCollection collection, string layerId, string base64ZippedKml, KmlLayerOptions layerOption)
	{
		KmlLayer kmlLayer = new KmlLayer(collection, layerId, base64ZippedKml, layerOption);
		collection.Layers.Add(layerId, kmlLayer);
		collection.MapHost.ReadStringAsync(" cendh([ALayerId], [AZippedKmlBase64], [AClickable], [APreserveViewport], [AScreenOverlays], [AZIndex]);", new object[]
		{
			layerId,
			base64ZippedKml,
			layerOption.Clickable,
			layerOption.PreserveViewport,
			layerOption.ScreenOverlays,
			layerOption.ZIndex
		});
		return kmlLayer;
	}
}
