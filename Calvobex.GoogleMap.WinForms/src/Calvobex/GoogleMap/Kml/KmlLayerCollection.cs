/*
 * Holds KML layers under user-given ids and turns page notifications into .NET events. The indexer
 * returns null for an unknown id instead of throwing. RaiseStatusChanged writes the new status
 * onto the layer before notifying, so handlers already read the updated value. RaiseClick parses
 * the mouse-event JSON only when a Click handler is attached. Remove and RemoveAll both go through
 * RemoveLayer, which takes the entry out and tells the page through MapHost.
 */
using Calvobex.GoogleMap.Kml.Data;
using Calvobex.GoogleMap.Kml.Events;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calvobex.GoogleMap.Kml
{
	/// <summary>
	/// カスタム レイヤ (地物や画像) を管理するコレクション クラスです
	/// </summary>
	public sealed partial class KmlLayerCollection
	{
		public event EventHandler<KmlStatusChangedEventArgs> StatusChanged;

		public event EventHandler<KmlDefaultViewportChangedEventArgs> DefaultViewportChanged;

		public event EventHandler<KmlClickEventArgs> Click;

		internal ConnectivityMonitorBase MapHost { get; private set; }

		internal Dictionary<string, KmlLayer> Layers { get; private set; }

		/// <summary>
		/// ユーザーが定義したレイヤ Id に対応する <see cref="T:Calvobex.GoogleMap.Kml.KmlLayer" /> インスタンスを取得します
		/// </summary>
		public KmlLayer this[string layerId]
		{
			get
			{
				// An id that is not held gives null here, not a KeyNotFoundException.
				return (!this.Layers.ContainsKey(layerId) ? 0 : 1) != 0 ? this.Layers[layerId] : null;
			}
		}

		internal KmlLayerCollection(ConnectivityMonitorBase GenId)
		{
			this.MapHost = GenId;
			this.Layers = new Dictionary<string, KmlLayer>();
		}

		internal void RaiseStatusChanged(string layerId, KmlLayerStatusOption status)
		{
			// The dictionary indexer throws KeyNotFoundException for an unknown id, so callers
			// must check ContainsKey before calling this.
			this.Layers[layerId].Status = status;
			if (this.StatusChanged != null)
			{
				KmlStatusChangedEventArgs eventArgs = new KmlStatusChangedEventArgs
				{
					LayerId = layerId,
					Status = status
				};
				this.StatusChanged(this, eventArgs);
			}
		}

		internal void RaiseDefaultViewportChanged(string layerId)
		{
			if (this.DefaultViewportChanged != null)
			{
				this.DefaultViewportChanged(this, new KmlDefaultViewportChangedEventArgs
				{
					LayerId = layerId
				});
			}
		}

		internal void RaiseClick(string layerId, string mouseEventJson)
		{
			// The JSON is deserialised only when a handler is attached, so nothing is parsed when
			// no one listens.
			if (this.Click != null)
			{
				KmlClickEventArgs eventArgs = new KmlClickEventArgs
				{
					LayerId = layerId,
					MouseEvent = JsonHelper.Deserialize<KmlMouseEvent>(mouseEventJson)
				};
				this.Click(this, eventArgs);
			}
		}

		/// <summary>
		/// 指定したレイヤ Id に対する <see cref="T:Calvobex.GoogleMap.Kml.KmlLayer" /> インスタンスを削除します
		/// </summary>
		/// <param name="layerId">対象となる KML レイヤ Id</param>
		public void Remove(string layerId)
		{
			if (this.Layers.ContainsKey(layerId))
			{
				this.RemoveLayer(layerId);
			}
		}

		/// <summary>
		/// 全てのレイヤを削除します
		/// </summary>
		public void RemoveAll()
		{
			// The keys are copied to a list first because RemoveLayer removes entries from the
			// dictionary, and changing it while enumerating Keys would throw
			// InvalidOperationException.
			List<string> layerIds = this.Layers.Keys.ToList<string>();
			foreach (string current in layerIds)
			{
				this.RemoveLayer(current);
			}
		}
	}
}
