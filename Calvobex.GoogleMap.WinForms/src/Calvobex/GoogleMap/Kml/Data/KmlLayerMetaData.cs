namespace Calvobex.GoogleMap.Kml.Data
{
    public class KmlLayerMetadata
    {
        #region Properites
        /// <summary>
        /// Get the author note
        /// </summary>
        public KmlAuthor Author { get; set; }

        /// <summary>
        /// Get description of the layer
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Returns false if there are no screen overlay features in the layer. Returns true 
        /// if screen overlays may be present. Can also be null. 
        /// </summary>
        public bool? HasScreenOverlays { get; set; } 

        /// <summary>
        /// Get the name of the layer
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Get Snippet displayed by the object in non-expanded mode.
        /// </summary>
        public string Snippet { get; set; }
        # endregion Properties


    }
}
