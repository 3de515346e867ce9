/*
 * Declares the per-instance storage of FeatureLayerCollection: a long run of private EventHandler
 * delegate fields, one MapRenderer reference and a string-keyed dictionary of FeatureLayer
 * objects. The delegate fields follow fixed layouts by argument type. First come four blocks of
 * eight (three FeatureMouseEventArgs slots, one click, one double-click, three
 * FeatureDragEventArgs slots). Then a seven/five/seven run repeats eight times, and its five-field
 * block carries clustering and cluster-mouse argument types. Every delegate field starts out null,
 * and only code inside FeatureLayerCollection can read, assign or invoke it.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Each EventHandler&lt;T&gt; field is null until a handler is combined into it, so calling
        /// it directly while null throws NullReferenceException, whereas ?.Invoke skips the call.
        /// Combining with += builds a new delegate instance and leaves the old one unchanged. A
        /// copy read into a local before the null check therefore stays callable even if the field
        /// is reassigned in between.
        /// </summary>
        private EventHandler<FeatureMouseEventArgs> mouseHandler1;
        private EventHandler<FeatureMouseEventArgs> mouseHandler2;
        /// <summary>
        /// This is the third FeatureMouseEventArgs slot of the block; the eight-field layout keeps
        /// three such slots before the click slot, while every later seven-field block keeps only
        /// two.
        /// </summary>
        private EventHandler<FeatureMouseEventArgs> mouseHandler3;
        private EventHandler<FeatureMouseClickEventArgs> mouseClickHandler4;
        private EventHandler<FeatureMouseDoubleClickEventArgs> mouseDoubleClickHandler5;
        /// <summary>
        /// Three FeatureDragEventArgs slots close each eight-field block. Because all three share
        /// one argument type, the compiler cannot tell a handler attached to the wrong one of them;
        /// only the field name separates them.
        /// </summary>
        private EventHandler<FeatureDragEventArgs> dragHandler6;
        private EventHandler<FeatureDragEventArgs> dragHandler7;
        private EventHandler<FeatureDragEventArgs> dragHandler8;

        /// <summary>
        /// This block has the same eight-slot type order as the one above. The names follow no
        /// shared scheme from block to block, so a field is matched to its counterpart in another
        /// block by its place within the block.
        /// </summary>
        private EventHandler<FeatureMouseEventArgs> mouseHandler9;
        private EventHandler<FeatureMouseEventArgs> mouseHandler10;
        private EventHandler<FeatureMouseEventArgs> mouseHandler11;
        private EventHandler<FeatureMouseClickEventArgs> mouseClickHandler;
        /// <summary>
        /// MouseDoubleClick is a private field, not an event, so any code in this class can invoke
        /// it or overwrite it. Assigning with = instead of += discards every handler already
        /// combined into it.
        /// </summary>
        private EventHandler<FeatureMouseDoubleClickEventArgs> MouseDoubleClick;
        private EventHandler<FeatureDragEventArgs> PolygonDrag2;
        private EventHandler<FeatureDragEventArgs> dragHandler;
        private EventHandler<FeatureDragEventArgs> dragHandler16;

        /// <summary>
        /// The third and fourth blocks again use the eight-slot order. Some of their names match
        /// familiar mouse event names, but they are plain delegate fields, and no handler reaches
        /// them unless code in this class assigns it.
        /// </summary>
        private EventHandler<FeatureMouseEventArgs> MouseDown;
        private EventHandler<FeatureMouseEventArgs> MouseUp;
        private EventHandler<FeatureMouseEventArgs> MouseMove;
        private EventHandler<FeatureMouseClickEventArgs> MouseClick;
        private EventHandler<FeatureMouseDoubleClickEventArgs> DoubleClick;
        private EventHandler<FeatureDragEventArgs> CircleDrag2;
        private EventHandler<FeatureDragEventArgs> CircleMove;
        private EventHandler<FeatureDragEventArgs> CircleEdgeDrag;

        private EventHandler<FeatureMouseEventArgs> FeatureMouseDown;
        private EventHandler<FeatureMouseEventArgs> FeatureMouseUp;
        private EventHandler<FeatureMouseEventArgs> FeatureMouseMove;
        private EventHandler<FeatureMouseClickEventArgs> FeatureClick;
        private EventHandler<FeatureMouseDoubleClickEventArgs> FeatureDoubleClick;
        private EventHandler<FeatureDragEventArgs> FeatureDragStart;
        private EventHandler<FeatureDragEventArgs> dragHandler31;
        private EventHandler<FeatureDragEventArgs> FeatureDragEnd;

        /// <summary>
        /// From here on the layout has seven fields: two FeatureMouseEventArgs slots, then click,
        /// double-click and three FeatureDragEventArgs slots. This block, the five-field block
        /// below it and the seven-field block after that together form the run that repeats to the
        /// end of the list.
        /// </summary>
        private EventHandler<FeatureMouseEventArgs> iconMouseOverHandler;
        private EventHandler<FeatureMouseEventArgs> iconMouseOutHandler;
        private EventHandler<FeatureMouseClickEventArgs> iconMouseClickHandler;
        private EventHandler<FeatureMouseDoubleClickEventArgs> iconDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> dragHandler37;
        private EventHandler<FeatureDragEventArgs> dragHandler38;
        private EventHandler<FeatureDragEventArgs> dragHandler39;

        /// <summary>
        /// This is the five-field block: two FeatureClusteringEventArgs slots, one
        /// FeatureClusterMouseClickEventArgs slot and two FeatureClusterMouseEventArgs slots. Its
        /// argument types are cluster-specific, so its handlers cannot be stored in the
        /// neighbouring seven-field blocks, nor theirs here.
        /// </summary>
        private EventHandler<FeatureClusteringEventArgs> ClusteringStarted;
        private EventHandler<FeatureClusteringEventArgs> clusterableIconClusteringEndHandler;
        private EventHandler<FeatureClusterMouseClickEventArgs> clusterMouseClickHandler42;
        /// <summary>
        /// The two FeatureClusterMouseEventArgs slots share a type, as do the two clustering slots
        /// above them, so each pair is told apart by name alone.
        /// </summary>
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler43;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler44;

        /// <summary>
        /// This seven-field block follows the cluster block and uses exactly the same type order as
        /// the seven-field block before it.
        /// </summary>
        private EventHandler<FeatureMouseEventArgs> clusterableIconMouseOverHandler;
        private EventHandler<FeatureMouseEventArgs> clusterableIconMouseOutHandler;
        private EventHandler<FeatureMouseClickEventArgs> clusterableIconMouseClickHandler;
        private EventHandler<FeatureMouseDoubleClickEventArgs> clusterableIconDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> clusterableIconDragHandler;
        private EventHandler<FeatureDragEventArgs> clusterableIconDragHandler2;
        private EventHandler<FeatureDragEventArgs> clusterableIconDragEndHandler;

        /// <summary>
        /// The second repeat of the seven/five/seven run starts here, with the same type order as
        /// the first.
        /// </summary>
        private EventHandler<FeatureMouseEventArgs> charPinMouseOverHandler;
        private EventHandler<FeatureMouseEventArgs> charPinMouseOutHandler;
        private EventHandler<FeatureMouseClickEventArgs> charPinMouseClickHandler;
        private EventHandler<FeatureMouseDoubleClickEventArgs> charPinDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> charPinDragHandler;
        private EventHandler<FeatureDragEventArgs> charPinDragHandler2;
        private EventHandler<FeatureDragEventArgs> charPinDragEndHandler;

        private EventHandler<FeatureClusteringEventArgs> ClusteringFinished;
        private EventHandler<FeatureClusteringEventArgs> clusterableCharPinClusteringEndHandler;
        private EventHandler<FeatureClusterMouseClickEventArgs> clusterMouseClickHandler;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler62;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler63;

        private EventHandler<FeatureMouseEventArgs> mouseHandler64;
        private EventHandler<FeatureMouseEventArgs> mouseHandler65;
        private EventHandler<FeatureMouseClickEventArgs> clusterableCharPinMouseClickHandler;
        private EventHandler<FeatureMouseDoubleClickEventArgs> clusterableCharPinDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> clusterableCharPinDragHandler;
        private EventHandler<FeatureDragEventArgs> clusterableCharPinDragHandler2;
        private EventHandler<FeatureDragEventArgs> clusterableCharPinDragEndHandler;

        /// <summary>
        /// Each repeat of the run declares its own independent set of fields. A handler combined
        /// into a field of one block is not seen by the matching field of any other block.
        /// </summary>
        private EventHandler<FeatureMouseEventArgs> mouseHandler71;
        private EventHandler<FeatureMouseEventArgs> mouseHandler72;
        private EventHandler<FeatureMouseClickEventArgs> mouseClickHandler2;
        private EventHandler<FeatureMouseDoubleClickEventArgs> dotPinDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> dotPinDragHandler;
        private EventHandler<FeatureDragEventArgs> dotPinDragHandler2;
        private EventHandler<FeatureDragEventArgs> dotPinDragEndHandler;

        private EventHandler<FeatureClusteringEventArgs> ClusterAdded;
        private EventHandler<FeatureClusteringEventArgs> clusterableClusteringEndHandler;
        private EventHandler<FeatureClusterMouseClickEventArgs> clusterMouseClickHandler2;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler81;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler82;

        private EventHandler<FeatureMouseEventArgs> clusterableDotPinMouseOverHandler;
        private EventHandler<FeatureMouseEventArgs> clusterableDotPinMouseOutHandler;
        private EventHandler<FeatureMouseClickEventArgs> clusterableDotPinMouseClickHandler;
        private EventHandler<FeatureMouseDoubleClickEventArgs> clusterableDotPinDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> clusterableDotPinDragHandler;
        private EventHandler<FeatureDragEventArgs> clusterableDotPinDragHandler2;
        private EventHandler<FeatureDragEventArgs> clusterableDotPinDragEndHandler;

        private EventHandler<FeatureMouseEventArgs> iconPinMouseOverHandler;
        private EventHandler<FeatureMouseEventArgs> mouseHandler91;
        private EventHandler<FeatureMouseClickEventArgs> mouseClickHandler3;
        private EventHandler<FeatureMouseDoubleClickEventArgs> iconPinDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> dragHandler94;
        private EventHandler<FeatureDragEventArgs> dragHandler2;
        private EventHandler<FeatureDragEventArgs> dragHandler96;

        private EventHandler<FeatureClusteringEventArgs> ClusterRemoved;
        private EventHandler<FeatureClusteringEventArgs> clusterableIconPinClusteringEndHandler;
        private EventHandler<FeatureClusterMouseClickEventArgs> clusterMouseClickHandler99;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler100;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler101;

        private EventHandler<FeatureMouseEventArgs> mouseHandler102;
        private EventHandler<FeatureMouseEventArgs> mouseHandler103;
        private EventHandler<FeatureMouseClickEventArgs> mouseClickHandler5;
        private EventHandler<FeatureMouseDoubleClickEventArgs> clusterableIconPinDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> clusterableIconPinDragHandler;
        private EventHandler<FeatureDragEventArgs> clusterableIconPinDragHandler2;
        private EventHandler<FeatureDragEventArgs> clusterableIconPinDragEndHandler;

        private EventHandler<FeatureMouseEventArgs> mouseHandler109;
        private EventHandler<FeatureMouseEventArgs> mouseHandler110;
        private EventHandler<FeatureMouseClickEventArgs> mouseClickHandler111;
        private EventHandler<FeatureMouseDoubleClickEventArgs> mouseDoubleClickHandler112;
        private EventHandler<FeatureDragEventArgs> dragHandler113;
        private EventHandler<FeatureDragEventArgs> dragHandler114;
        private EventHandler<FeatureDragEventArgs> dragHandler115;

        private EventHandler<FeatureClusteringEventArgs> ClusterMerged;
        private EventHandler<FeatureClusteringEventArgs> clusteringEndHandler;
        private EventHandler<FeatureClusterMouseClickEventArgs> clusterClickHandler;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler119;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler120;

        private EventHandler<FeatureMouseEventArgs> mouseHandler121;
        private EventHandler<FeatureMouseEventArgs> mouseHandler122;
        private EventHandler<FeatureMouseClickEventArgs> mouseClickHandler6;
        private EventHandler<FeatureMouseDoubleClickEventArgs> clusterableTextPinDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> clusterableTextPinDragHandler;
        /// <summary>
        /// Like every other slot, clusterableTextPinDragHandlers and the field after it each hold
        /// one delegate reference despite their plural names. Several handlers share a slot only by
        /// being combined into one multicast delegate.
        /// </summary>
        private EventHandler<FeatureDragEventArgs> clusterableTextPinDragHandlers;
        private EventHandler<FeatureDragEventArgs> clusterableTextPinDragEndHandlers;

        private EventHandler<FeatureMouseEventArgs> bubblePinMouseOverHandlers;
        private EventHandler<FeatureMouseEventArgs> bubblePinMouseOutHandlers;
        private EventHandler<FeatureMouseClickEventArgs> bubblePinMouseClickHandlers;
        private EventHandler<FeatureMouseDoubleClickEventArgs> bubblePinDoubleClickHandler;
        /// <summary>
        /// Invoking a multicast delegate runs its handlers in the order they were combined. If one
        /// handler throws, the handlers after it do not run and the exception reaches the caller.
        /// </summary>
        private EventHandler<FeatureDragEventArgs> bubblePinDragHandler;
        private EventHandler<FeatureDragEventArgs> dragHandler3;
        private EventHandler<FeatureDragEventArgs> dragEndHandler;

        private EventHandler<FeatureClusteringEventArgs> ClusterSplit;
        private EventHandler<FeatureClusteringEventArgs> clusteringEndHandler2;
        private EventHandler<FeatureClusterMouseClickEventArgs> clusterMouseClickHandler3;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler138;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler139;

        private EventHandler<FeatureMouseEventArgs> mouseHandler140;
        private EventHandler<FeatureMouseEventArgs> mouseHandler141;
        private EventHandler<FeatureMouseClickEventArgs> mouseClickHandler7;
        private EventHandler<FeatureMouseDoubleClickEventArgs> clusterableBubblePinDoubleClickHandler;
        /// <summary>
        /// Removing with -= takes out the last matching occurrence of a handler. A handler added
        /// twice runs twice per invocation and needs two removals, and removing the only handler
        /// sets the field back to null.
        /// </summary>
        private EventHandler<FeatureDragEventArgs> clusterableBubblePinDragHandler;
        private EventHandler<FeatureDragEventArgs> dragHandler4;
        private EventHandler<FeatureDragEventArgs> dragEndHandler2;

        private EventHandler<FeatureMouseEventArgs> mouseHandler147;
        private EventHandler<FeatureMouseEventArgs> mouseHandler148;
        private EventHandler<FeatureMouseClickEventArgs> mouseClickHandler8;
        private EventHandler<FeatureMouseDoubleClickEventArgs> foamPinDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> dragHandler151;
        private EventHandler<FeatureDragEventArgs> dragHandler152;
        private EventHandler<FeatureDragEventArgs> dragHandler153;

        private EventHandler<FeatureClusteringEventArgs> ClusterHidden;
        private EventHandler<FeatureClusteringEventArgs> clusterableFoamPinClusteringEndHandler;
        private EventHandler<FeatureClusterMouseClickEventArgs> clusterMouseClickHandler4;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler157;
        private EventHandler<FeatureClusterMouseEventArgs> clusterMouseHandler158;

        private EventHandler<FeatureMouseEventArgs> mouseHandler159;
        private EventHandler<FeatureMouseEventArgs> mouseHandler160;
        private EventHandler<FeatureMouseClickEventArgs> clusterableFoamPinMouseClickHandler;
        private EventHandler<FeatureMouseDoubleClickEventArgs> clusterableFoamPinDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> clusterableFoamPinDragHandler;
        private EventHandler<FeatureDragEventArgs> clusterableFoamPinDragHandler2;
        private EventHandler<FeatureDragEventArgs> clusterableFoamPinDragEndHandler;

        /// <summary>
        /// This is the last repeat of the run; its seven-field, five-field and seven-field blocks
        /// keep the same type order as every earlier repeat.
        /// </summary>
        private EventHandler<FeatureMouseEventArgs> mouseHandler166;
        private EventHandler<FeatureMouseEventArgs> mouseHandler167;
        private EventHandler<FeatureMouseClickEventArgs> mouseClickHandler9;
        private EventHandler<FeatureMouseDoubleClickEventArgs> ballPinDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> ballPinDragHandler;
        private EventHandler<FeatureDragEventArgs> ballPinDragHandler2;
        private EventHandler<FeatureDragEventArgs> ballPinDragEndHandler;

        private EventHandler<FeatureClusteringEventArgs> ClusterShown;
        private EventHandler<FeatureClusteringEventArgs> clusteringEndHandler3;
        private EventHandler<FeatureClusterMouseClickEventArgs> clusterMouseClickHandler5;
        private EventHandler<FeatureClusterMouseEventArgs> clusterBallPinClusterMouseOverHandler;
        private EventHandler<FeatureClusterMouseEventArgs> clusterBallPinClusterMouseOutHandler;

        /// <summary>
        /// This is the final seven-field block, the end of the delegate fields. A new block added
        /// after it keeps the alignment only if it follows the same slot order.
        /// </summary>
        private EventHandler<FeatureMouseEventArgs> clusterBallPinMouseOverHandler;
        private EventHandler<FeatureMouseEventArgs> clusterBallPinMouseOutHandler;
        private EventHandler<FeatureMouseClickEventArgs> clusterBallPinMouseClickHandler;
        private EventHandler<FeatureMouseDoubleClickEventArgs> clusterableBallPinDoubleClickHandler;
        private EventHandler<FeatureDragEventArgs> clusterableBallPinDragHandler;
        private EventHandler<FeatureDragEventArgs> dragHandler5;
        private EventHandler<FeatureDragEventArgs> dragEndHandler3;

        /// <summary>
        /// currentState is neither readonly nor given a value here, so it holds null until
        /// assigned, and code in this class may replace it at any time. The dictionary below is
        /// readonly only as a reference: its entries can still change. Add with an existing key
        /// throws ArgumentException, while the indexer setter replaces the entry, and a null key
        /// throws ArgumentNullException.
        /// </summary>
        private MapRenderer currentState;

        /// <summary>
        /// Dictionary that stores the layers.
        /// </summary>
        private readonly Dictionary<string, FeatureLayer> featureLayers;
    }
}
