using System.Collections.Generic;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
	/// <summary>
	/// 地図に登録されている<see cref="FeatureLayer"/>の集合を表します。
	/// </summary>
	public sealed partial class FeatureLayerCollection
	{
		/// <summary>
		/// 指定したIDの<see cref="TextPinLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">文字マーカーレイヤのID。</param>
		/// <returns>作成された<see cref="TextPinLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public TextPinLayer AddTextPinLayer(string layerId)
		{
			// The layer is built before registration is tried, passing the owning map and no third
			// argument. If the ID is already taken, this instance is discarded and the existing
			// layer under that ID stays unchanged.
			var layer = new TextPinLayer(this.Owner, layerId, null);

			// A null result means a duplicate ID, not a failure to build the layer. Callers that
			// need the existing layer must fetch it with the matching Get method instead of
			// relying on this return.
			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="IconLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">アイコンレイヤのID。</param>
		/// <returns>作成された<see cref="IconLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public IconLayer AddIconLayer(string layerId)
		{
			var layer = new IconLayer(this.Owner, layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="PolylineLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">折れ線レイヤのID。</param>
		/// <returns>作成された<see cref="PolylineLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public PolylineLayer AddPolylineLayer(string layerId)
		{
			var layer = new PolylineLayer(this.Owner, layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="PolygonLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">ポリゴンレイヤのID。</param>
		/// <returns>作成された<see cref="PolygonLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public PolygonLayer AddPolygonLayer(string layerId)
		{
			var layer = new PolygonLayer(this.Owner, layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="HeatmapLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">ヒートマップレイヤのID。</param>
		/// <returns>作成された<see cref="HeatmapLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public HeatmapLayer AddHeatmapLayer(string layerId)
		{
			var layer = new HeatmapLayer(this.Owner, layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="CircleLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">円レイヤのID。</param>
		/// <returns>作成された<see cref="CircleLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public CircleLayer AddCircleLayer(string layerId)
		{
			var layer = new CircleLayer(this.Owner, layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="RectangleLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">矩形レイヤのID。</param>
		/// <returns>作成された<see cref="RectangleLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public RectangleLayer AddRectangleLayer(string layerId)
		{
			var layer = new RectangleLayer(this.Owner, layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="ClusterableCharPinLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応文字マーカーレイヤのID。</param>
		/// <returns>作成された<see cref="ClusterableCharPinLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public ClusterableCharPinLayer AddClusterableCharPinLayer(
			string layerId)
		{
			// The clusterable constructor takes the same arguments as the plain one. Only the
			// class chosen decides whether the layer clusters, so the same ID cannot hold both
			// kinds at once.
			var layer = new ClusterableCharPinLayer(this.Owner,
				layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="ClusterableDotPinLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応丸マーカーレイヤのID。</param>
		/// <returns>作成された<see cref="ClusterableDotPinLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public ClusterableDotPinLayer AddClusterableDotPinLayer(
			string layerId)
		{
			var layer = new ClusterableDotPinLayer(this.Owner,
				layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="ClusterableIconPinLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応アイコンマーカーレイヤのID。</param>
		/// <returns>作成された<see cref="ClusterableIconPinLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public ClusterableIconPinLayer AddClusterableIconPinLayer(
			string layerId)
		{
			var layer = new ClusterableIconPinLayer(this.Owner,
				layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="ClusterableTextPinLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応文字マーカーレイヤのID。</param>
		/// <returns>作成された<see cref="ClusterableTextPinLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public ClusterableTextPinLayer AddClusterableTextPinLayer(
			string layerId)
		{
			var layer = new ClusterableTextPinLayer(this.Owner,
				layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="ClusterableIconLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応アイコンレイヤのID。</param>
		/// <returns>作成された<see cref="ClusterableIconLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public ClusterableIconLayer AddClusterableIconLayer(string layerId)
		{
			// This is the only clusterable type that is not a pin layer. DestroyLayer handles it
			// as ClusterableIconLayer, separate from ClusterableIconPinLayer.
			var layer = new ClusterableIconLayer(this.Owner, layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="BallPinLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">ボールマーカーレイヤのID。</param>
		/// <returns>作成された<see cref="BallPinLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public BallPinLayer AddBallPinLayer(string layerId)
		{
			var layer = new BallPinLayer(this.Owner, layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="ClusterableBallPinLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応ボールマーカーレイヤのID。</param>
		/// <returns>作成された<see cref="ClusterableBallPinLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public ClusterableBallPinLayer AddClusterableBallPinLayer(
			string layerId)
		{
			var layer = new ClusterableBallPinLayer(this.Owner,
				layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="BubblePinLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">ふき出しマーカーレイヤのID。</param>
		/// <returns>作成された<see cref="BubblePinLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public BubblePinLayer AddBubblePinLayer(string layerId)
		{
			var layer = new BubblePinLayer(this.Owner, layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="ClusterableBubblePinLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応ふき出しマーカーレイヤのID。</param>
		/// <returns>作成された<see cref="ClusterableBubblePinLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public ClusterableBubblePinLayer AddClusterableBubblePinLayer(
			string layerId)
		{
			var layer = new ClusterableBubblePinLayer(this.Owner,
				layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="FoamPinLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">泡マーカーレイヤのID。</param>
		/// <returns>作成された<see cref="FoamPinLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public FoamPinLayer AddFoamPinLayer(string layerId)
		{
			var layer = new FoamPinLayer(this.Owner, layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDの<see cref="ClusterableFoamPinLayer"/>を作成します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応泡マーカーレイヤのID。</param>
		/// <returns>作成された<see cref="ClusterableFoamPinLayer"/>。
		/// もしIDが既に登録済みであった場合はnull。</returns>
		public ClusterableFoamPinLayer AddClusterableFoamPinLayer(
			string layerId)
		{
			var layer = new ClusterableFoamPinLayer(this.Owner,
				layerId, null);

			return this.TryRegisterLayer(layer) ? layer : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="CharPinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">文字マーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="CharPinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public CharPinLayer GetCharPinLayer(string layerId)
		{
			// The lookup checks only that the ID exists, not the layer's type. An ID registered as
			// another layer kind throws an invalid cast exception rather than returning null. Only
			// an unknown ID gives null. The same rule holds for every Get method below.
			return this.featureLayers.ContainsKey(layerId) ?
				(CharPinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="DotPinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">丸マーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="DotPinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public DotPinLayer GetDotPinLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(DotPinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="IconPinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">アイコンマーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="IconPinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public IconPinLayer GetIconPinLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(IconPinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="TextPinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">文字マーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="TextPinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public TextPinLayer GetTextPinLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(TextPinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="IconLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">アイコンレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="IconLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public IconLayer GetIconLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(IconLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="PolylineLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">折れ線レイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="PolylineLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public PolylineLayer GetPolylineLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(PolylineLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="PolygonLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">ポリゴンレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="PolygonLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public PolygonLayer GetPolygonLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(PolygonLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="HeatmapLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">ヒートマップレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="HeatmapLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public HeatmapLayer GetHeatmapLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(HeatmapLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="CircleLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">円レイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="CircleLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public CircleLayer GetCircleLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(CircleLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="RectangleLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">矩形レイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="RectangleLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public RectangleLayer GetRectangleLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(RectangleLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="ClusterableCharPinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応文字マーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="ClusterableCharPinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public ClusterableCharPinLayer GetClusterableCharPinLayer(
			string layerId)
		{
			// Clusterable and plain variants are separate types. An ID created with
			// AddCharPinLayer cannot be fetched here and throws on the cast, and the reverse holds
			// too.
			return this.featureLayers.ContainsKey(layerId) ?
				(ClusterableCharPinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="ClusterableDotPinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応丸マーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="ClusterableDotPinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public ClusterableDotPinLayer GetClusterableDotPinLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(ClusterableDotPinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="ClusterableIconPinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応アイコンマーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="ClusterableIconPinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public ClusterableIconPinLayer GetClusterableIconPinLayer(
			string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(ClusterableIconPinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="ClusterableTextPinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応文字マーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="ClusterableTextPinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public ClusterableTextPinLayer GetClusterableTextPinLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(ClusterableTextPinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="ClusterableIconLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応アイコンレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="ClusterableIconLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public ClusterableIconLayer GetClusterableIconLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(ClusterableIconLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="BallPinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">ボールマーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="BallPinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public BallPinLayer GetBallPinLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(BallPinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="ClusterableBallPinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応ボールマーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="ClusterableBallPinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public ClusterableBallPinLayer GetClusterableBallPinLayer(
			string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(ClusterableBallPinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="BubblePinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">ふき出しマーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="BubblePinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public BubblePinLayer GetBubblePinLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(BubblePinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="ClusterableBubblePinLayer"/>を返
		/// します。
		/// </summary>
		/// <param name="layerId">クラスタリング対応ふき出しマーカーレイヤのID。
		/// </param>
		/// <returns>指定したIDに登録された<see cref="ClusterableBubblePinLayer"/>
		/// 。登録されていない場合は<c>null</c>。</returns>
		public ClusterableBubblePinLayer GetClusterableBubblePinLayer(
			string layerId)
		{
			// A missing ID gives null, while an ID of another layer kind throws on the cast, as in
			// the other Get methods.
			return this.featureLayers.ContainsKey(layerId) ?
				(ClusterableBubblePinLayer)this.featureLayers[layerId] :
				null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="FoamPinLayer"/>を返します。
		/// </summary>
		/// <param name="layerId">泡マーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="FoamPinLayer"/>。
		/// 登録されていない場合は<c>null</c>。</returns>
		public FoamPinLayer GetFoamPinLayer(string layerId)
		{
			return this.featureLayers.ContainsKey(layerId) ?
				(FoamPinLayer)this.featureLayers[layerId] : null;
		}

		/// <summary>
		/// 指定したIDに登録された<see cref="ClusterableFoamPinLayer"/>を返し
		/// ます。
		/// </summary>
		/// <param name="layerId">クラスタリング対応泡マーカーレイヤのID。</param>
		/// <returns>指定したIDに登録された<see cref="ClusterableFoamPinLayer"/>
		/// 。登録されていない場合は<c>null</c>。</returns>
		public ClusterableFoamPinLayer GetClusterableFoamPinLayer(
			string layerId)
		{
			// As with every other getter, the cast decides the type check, so a plain FoamPinLayer
			// under this ID does not come back as null.
			return this.featureLayers.ContainsKey(layerId) ?
				(ClusterableFoamPinLayer)this.featureLayers[layerId] : null;
		}

		private void DestroyLayer(string layerId, bool dipose)
		{
			// Removing an ID that was never registered, or was already removed, does nothing and
			// raises no error, so calling Remove twice is harmless.
			if (!this.featureLayers.ContainsKey(layerId)) return;
			// The entry is read once and reused by every case, so each branch works on the same
			// instance that the final Remove unregisters.
			var featureLayer = this.featureLayers[layerId];
			// Dispatch goes by the FeatureLayerType the layer reports, not by its runtime class.
			// Each case casts to the matching class, so a layer whose reported type and class
			// disagree fails with an invalid cast here. A new layer type needs both a case here
			// and a value in FeatureLayerTypeOption, or removing it falls through to the default.
			switch (featureLayer.FeatureLayerType)
			{
				case FeatureLayerTypeOption.PolylineLayer:
					((PolylineLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.PolygonLayer:
					((PolygonLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.HeatmapLayer:
					((HeatmapLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.CircleLayer:
					((CircleLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.RectangleLayer:
					((RectangleLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.IconLayer:
					((IconLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.ClusterableIconLayer:
					((ClusterableIconLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.CharPinLayer:
					((CharPinLayer)featureLayer).Collection.RemoveAll();
					break;

				// The call is split across lines for width only. It clears the collection the same
				// way as the other cases.
				case FeatureLayerTypeOption.ClusterableCharPinLayer:
					((ClusterableCharPinLayer)featureLayer)
						.Collection.RemoveAll();

					break;

				case FeatureLayerTypeOption.DotPinLayer:
					((DotPinLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.ClusterableDotPinLayer:
					((ClusterableDotPinLayer)featureLayer).Collection.
						RemoveAll();

					break;

				case FeatureLayerTypeOption.IconPinLayer:
					((IconPinLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.ClusterableIconPinLayer:
					((ClusterableIconPinLayer)featureLayer).Collection.
						RemoveAll();

					break;

				case FeatureLayerTypeOption.TextPinLayer:
					((TextPinLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.ClusterableTextPinLayer:
					((ClusterableTextPinLayer)featureLayer).Collection.
						RemoveAll();

					break;

				case FeatureLayerTypeOption.BallPinLayer:
					((BallPinLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.ClusterableBallPinLayer:
					((ClusterableBallPinLayer)featureLayer).Collection.
						RemoveAll();

					break;

				case FeatureLayerTypeOption.BubblePinLayer:
					((BubblePinLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.ClusterableBubblePinLayer:
					((ClusterableBubblePinLayer)featureLayer).Collection.
						RemoveAll();

					break;

				case FeatureLayerTypeOption.FoamPinLayer:
					((FoamPinLayer)featureLayer).Collection.RemoveAll();
					break;

				case FeatureLayerTypeOption.ClusterableFoamPinLayer:
					((ClusterableFoamPinLayer)featureLayer).Collection.
						RemoveAll();

					break;

				default:
					// Any layer type without a case above ends up here. The throw happens before
					// the Remove below, so an unsupported layer stays registered under its ID and
					// the caller gets an exception instead of a silent removal.
					throw new FeatureLayerNotSupportedException();
			}

			// The entry is dropped only after its contents were cleared, so the layer is still
			// reachable by ID while its Collection is being emptied. If RemoveAll throws, the
			// registration is kept and the same ID can be passed to Remove again.
			this.featureLayers.Remove(layerId);
		}

		/// <summary>
		/// <see cref="FeatureLayer"/>を登録解除し、かつ破棄します。
		/// このメソッドは、<c>List&lt;T&gt;.Remove</c>メソッドの仕様と異なる
		/// 処理のため、メソッド名は<c>RemoveAtAndDispose</c>ではなく、一般的に
		/// <c>List&lt;T&gt;.Remove</c>メソッドと同名の<c>Remove</c>です。
		/// </summary>
		/// <param name="layerId">削除する<see cref="FeatureLayer"/>のID。</param>
		public void Remove(string layerId)
		{
			// Removal always goes through DestroyLayer, so the layer's contents are emptied before
			// the ID is freed, and a later Add with the same ID starts from an empty layer.
			this.DestroyLayer(layerId, true);
		}
	}
}
