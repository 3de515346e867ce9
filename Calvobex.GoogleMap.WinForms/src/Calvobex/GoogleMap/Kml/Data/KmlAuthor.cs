namespace Calvobex.GoogleMap.Kml.Data
{
    public class KmlAuthor
    {
        /// <summary>
        /// The author's e-mail address, if present. Empty string if not present.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// The KML author's name, if present. Empty string if not present.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The author's web page, if present. Empty string if not present.
        /// </summary>
        public string Uri { get; set; }

        public KmlAuthor()
        {
            Email = System.String.Empty;
            Name = System.String.Empty;
            Uri = System.String.Empty;

        }
    }
}
