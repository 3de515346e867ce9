/*
 * Holds a map data feature made of an id, a geometry and string properties. It is built either
 * directly or by parsing a serialised script message, and it is written back out through ToValue
 * and the base Stringify. The parsing constructor and ToJson both take the type id from the
 * version number they are given. Geometry and properties inside a message are read at that version
 * plus two.
 */
namespace Calvobex.GoogleMap.Data
{
    using Calvobex.GoogleMap.JavaScript;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    public class DataFeature : WebMessage
    {
        private Geometry geometry;
        private string id;
        private Dictionary<string, string> properties;

        /// <summary>
        /// Starts with an empty property dictionary, which callers fill through the Properties
        /// getter because the setter is private.
        /// </summary>
        public DataFeature(Geometry geometry, string id)
        {
            Geometry = geometry;
            Id = id;
            Properties = new Dictionary<string, string>();
        }

        /// <summary>
        /// Splits the message around the version's type id and reads only slots 0, 2 and 5, for the
        /// id, geometry and properties. A slot holding the literal text null leaves the geometry
        /// unset or the dictionary empty.
        /// </summary>
        internal DataFeature(string jsString, uint version)
        {
            string webMessageTypeId = JsonDeserialiser.GetTypeId(version);
            string[] tmp = JsonDeserialiser.Suffix(jsString, webMessageTypeId);
            this.Id = JsonDeserialiser.Unsuffix(tmp[0]);

            if (tmp[2] != "null")
            {
                this.Geometry = JsonDeserialiser.DeserialiseGeometry(tmp[2], version + 2);
            }

            this.Properties = new Dictionary<string, string>();
            if (tmp[5] != "null")
            {
                JsonDeserialiser.DeserialiseProperty(this.Properties, tmp[5], version + 2);
            }
        }

        /// <summary>
        /// Compares ToString text, so only geometry and id count and properties are ignored; a null
        /// argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && this.ToString().Equals(obj.ToString());
        }

        /// <summary>
        /// Hashes the same text Equals compares, so features that are equal also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public Geometry Geometry
        {
            get { return this.geometry; }
            private set
            {
                this.geometry = value;
            }
        }

        public string Id
        {
            get { return this.id; }
            private set
            {
                this.id = value;
            }
        }

        public Dictionary<string, string> Properties
        {
            get { return this.properties; }
            private set
            {
                this.properties = value;
            }
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", this.Geometry, this.Id);
        }

        internal object ToValue()
        {
            // The member names id, properties and geometry become the keys in the JSON that
            // Stringify writes.
            return new
            {
                id = this.Id,
                properties = this.Properties,
                geometry = this.Geometry.ToObject()
            };
        }

        internal override string ToJson(uint version)
        {
            return Stringify(ToValue(), JsonDeserialiser.GetTypeId(version));
        }

        /// <summary>
        /// Afterwards Properties is null, not an empty dictionary.
        /// </summary>
        public void Clear()
        {
            this.Geometry = null;
            this.Id = null;
            this.Properties = null;
        }
    }
}
