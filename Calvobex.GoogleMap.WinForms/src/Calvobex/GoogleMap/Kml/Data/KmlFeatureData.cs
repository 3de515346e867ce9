namespace Calvobex.GoogleMap.Kml.Data
{
    public class KmlFeatureData
    {
        /// <summary>
        /// Get the author attribution information for a KmlFeatureData object.
        /// </summary>
        public KmlAuthor Author { get; set; }

        /// <summary>
        /// Get KmlFeatureData object description, in HTML format.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Get a Feature ID that can be used to relate branches of information on the same entity
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Get a KmlFeatureData info window content formed in a response to user's click.
        /// </summary>
        public string InfoHtml { get; set; }

        /// <summary>
        /// Get KmlFeatureData's name.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        ///  Get short text snippet to be show
        /// </summary>
        public string Snippet { get; set; }
    }
}
