/*
 * Holds one cluster's map position, visibility and display mode, plus the indices of the markers
 * it groups; each new cluster starts visible with an empty list.
 */
using Calvobex.GoogleMap.DisplaySettings;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Features.Clusters
{
    public class Cluster
    {
        internal DisplayModeOption DisplayMode { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public bool Visible { get; set; } = true;
        public List<int> MarkerIndices { get; private set; }
        public Cluster() { DisplayMode = default(DisplayModeOption); MarkerIndices = new List<int>(); }
    }
}
