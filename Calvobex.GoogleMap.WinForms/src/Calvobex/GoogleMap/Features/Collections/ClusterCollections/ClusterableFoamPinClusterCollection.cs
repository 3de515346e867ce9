using System.Collections.Generic;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.Features.Clusters;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;


namespace Calvobex.GoogleMap.Features.Collections.ClusterCollections {
  public sealed partial class ClusterableFoamPinClusterCollection {

    internal  ClusterableFoamPinLayer Layer{get;private  set;}
    internal  List<Cluster>  Clusters{get;private set;}

    /// <summary>
    /// Indexes are positions in Clusters; an out-of-range index throws.
    /// </summary>
    public Cluster this[int i]{get=>Clusters[i];}


    

    internal ClusterableFoamPinClusterCollection(ClusterableFoamPinLayer parentLayer){
      Layer = parentLayer;
      Clusters=new List<Cluster>();
    }






    ///<summary>Sets display mode of designated cluster.</summary>
    async public void SetDisplayModeAsync(int clusterIndex, DisplayModeOption displayMode){ 
      ((FeatureLayer)Layer).Host.EnsureInitialized();
      // Only a visible cluster is restyled; for a hidden one the call returns without changing
      // anything, so its stored display mode stays as it was.
      var cluster=Clusters[clusterIndex];
      if(cluster.Visible){
        // The mode is stored before the awaited size lookup, so a following GetDisplayMode
        // returns the new mode.
        cluster.DisplayMode=displayMode;
        try{
          ClusterSizeOption size=await FoamPinClusterExtensions.GetFoamPinClusterSizeAsync(this,clusterIndex);
          int currentIndex=Clusters.IndexOf(cluster);
          if(currentIndex<0) return;
          var clusterdisplaySettings=Layer.GetClusterDisplaySettings(displayMode);
          var style=new ClusterStyleInfo{Size=size,Color=clusterdisplaySettings.GetClusterColor(size)};
          var pinHtmlPath=MarkerImageCache.RenderCircleMarker(style);
          double scale=ColorPalette.GetScale(size);
          // The scale is truncated to int and passed as both width and height, so the icon stays
          // square.
          FoamPinClusterExtensions.SendFoamPinClusterUpdate(this,currentIndex,pinHtmlPath,(int)scale,(int)scale);
        }catch(System.Exception ex){
          System.Diagnostics.Debug.WriteLine(ex);
        }
      }
    }

    internal  void RefreshDisplay(bool hideCluster){
      ((FeatureLayer)Layer).Host.EnsureInitialized();
      FoamPinClusterExtensions.SendFoamPinVisibility(this,hideCluster);
    }


      /// <summary>
      /// The number of items held.
      /// </summary>
      public int Count => Clusters.Count;

      /// <summary>
      /// The display mode of the cluster at the index.
      /// </summary>
      public global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption GetDisplayMode(int clusterIndex) => Clusters[clusterIndex].DisplayMode;

      /// <summary>
      /// The clusters, as the page reports them after clustering.
      /// </summary>
      internal global::System.Collections.Generic.List<global::Calvobex.GoogleMap.Features.Clusters.Cluster> FoamClusterRO => Clusters;
  }

}
