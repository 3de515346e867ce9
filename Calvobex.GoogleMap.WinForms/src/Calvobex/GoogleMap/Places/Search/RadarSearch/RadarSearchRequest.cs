/*
 * Holds the shared base for radar search requests, keeping the name, keyword and place-type
 * filters. Derived requests call Validate through base.Validate before adding their own location
 * checks.
 */
using Calvobex.GoogleMap.Places;
using System.Collections.Generic;
using System.Data;

namespace Calvobex.GoogleMap.Places.Search.RadarSearch
{
    public abstract class RadarSearchRequest
    {
        public string Keyword { get; set; }
        public string Name { get; set; }
        public List<PlaceTypeOption> Types { get; set; }

        protected RadarSearchRequest()
        {
            Keyword = null;
            Name = null;
            Types = null;
        }

        public virtual void Validate()
        {
            // The request is rejected only when all three are missing; an empty Types list counts
            // as missing, the same as null.
            if (string.IsNullOrEmpty(Keyword) == true && string.IsNullOrEmpty(Name) == true && (Types == null || Types.Count == 0))
            {
                throw new NoNullAllowedException($"At least one of the fields: {nameof(this.Keyword)}, {nameof(this.Name)}, or {nameof(this.Types)} is required.");
            }
        }
    }
}
