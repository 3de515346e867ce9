/*
 * Declares five pin events on the collection; each add and remove accessor hands its own backing
 * field by reference to AddHandler or RemoveHandler, so subscription logic lives in those two
 * helpers.
 */
using System;
using System.Threading;
using Calvobex.GoogleMap.FeatureLayers.Events;
// ReSharper disable All

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
	public sealed partial class FeatureLayerCollection
	{
		/// <summary>
		/// All five events use the same lock-free add and remove, one backing field each.
		/// </summary>
		public event EventHandler<FeatureClusterMouseEventArgs>ClusterableIconPinClusterMouseOut { add => AddHandler(ref this.clusterMouseHandler101, value); remove => RemoveHandler(ref this.clusterMouseHandler101, value); }

		/// <summary>
		/// Mouse over and mouse out share FeatureMouseEventArgs but pass different fields,
		/// mouseHandler102 and mouseHandler103, so their handler lists stay apart.
		/// </summary>
		public event EventHandler<FeatureMouseEventArgs>ClusterableIconPinMouseOver { add => AddHandler(ref this.mouseHandler102, value); remove => RemoveHandler(ref this.mouseHandler102, value); }

		public event EventHandler<FeatureMouseEventArgs>ClusterableIconPinMouseOut { add => AddHandler(ref this.mouseHandler103, value); remove => RemoveHandler(ref this.mouseHandler103, value); }

		/// <summary>
		/// Click handlers go to mouseClickHandler5, a field apart from mouseClickHandler6 used by
		/// the text pin click event.
		/// </summary>
		public event EventHandler<FeatureMouseClickEventArgs>ClusterableIconPinMouseClick { add => AddHandler(ref this.mouseClickHandler5, value); remove => RemoveHandler(ref this.mouseClickHandler5, value); }

		public event EventHandler<FeatureMouseDoubleClickEventArgs>ClusterableIconPinMouseDoubleClick { add => AddHandler(ref this.clusterableIconPinDoubleClickHandler, value); remove => RemoveHandler(ref this.clusterableIconPinDoubleClickHandler, value); }

	}
}
