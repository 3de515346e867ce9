/*
 * Holds descriptive data about a KML layer: an author, a description, a name, a snippet and a
 * nullable screen-overlay flag, any of which may be null. It is built either directly from values
 * or, internally, decoded from a composite string whose parts are split using a key derived from a
 * feature number, with nested author data decoded under the next feature number.
 */
using Calvobex.GoogleMap.Exceptions;
using System;

namespace Calvobex.GoogleMap.Kml
{
    public class KmlLayerMetadata
    {
        #region Fields

        private KmlAuthor _author;

        private String _description;

        private Boolean? _hasScreenOverlays;

        private String _name;

        private String _snippet;

        #endregion Fields


        #region Constructors

        public KmlLayerMetadata(KmlAuthor author, String description, Boolean? hasScreenOverlays, String name, String snippet)
        {
            this.Author = author;
            this.Description = description;
            this.HasScreenOverlays = hasScreenOverlays;
            this.Name = name;
            this.Snippet = snippet;
        }

        /// <summary>
        /// Needs at least five split values or the indexing throws; an empty value maps to null,
        /// and text values pass through Utility.REMOVE_UNNECESSARY_CHARACTER_RTN first.
        /// </summary>
        internal KmlLayerMetadata(String compositeValues, UInt32 feature)
        {
            String key = Utility.RANDOM_STRING_JJIN(feature);
            String[] values = Utility.WITH_KEY_GET_VALUE_J(compositeValues, key);
            // The author is decoded from its own segment with feature + 1, so feature 3 here hands
            // 4 to KmlAuthor.
            this.Author = values[0] == ""                  ? null : new KmlAuthor(values[0], feature + 1);
            this.Description = values[1] == ""        ? null : Utility.REMOVE_UNNECESSARY_CHARACTER_RTN(values[1]);
            // Boolean.Parse accepts only true or false, ignoring case and surrounding spaces, and
            // throws FormatException on any other non-empty text.
            this.HasScreenOverlays = values[2] == ""  ? (Boolean? )null : Boolean.Parse(values[2]);
            this.Name = values[3] == ""                      ? null : Utility.REMOVE_UNNECESSARY_CHARACTER_RTN(values[3]);
            this.Snippet = values[4] == ""                ? null : Utility.REMOVE_UNNECESSARY_CHARACTER_RTN(values[4]);
        }

        #endregion Constructors


        #region Properties

        public KmlAuthor Author
        {
            get { return _author; }
            set { _author = value; }
        }

        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public Boolean? HasScreenOverlays
        {
            get { return _hasScreenOverlays; }

            set { _hasScreenOverlays = value; }
        }

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public String Snippet
        {
            get { return _snippet; }
            set { _snippet = value; }
        }

        #endregion Properties
    }
}
