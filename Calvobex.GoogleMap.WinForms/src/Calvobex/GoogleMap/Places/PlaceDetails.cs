/*
 * Plain data holders that carry the outcome of a place details request: an event argument pairing
 * a status with a PlaceResult, plus geometry, photo and review records. None of these types
 * validate or derive anything; each property reads and writes one private field. The backing
 * fields are hidden from the debugger so that only the public properties show up when inspecting
 * an instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Places.Result;

namespace Calvobex.GoogleMap.Places
{
    /// <summary>
    /// The constructor assigns both values with no null checks, so Result is null whenever the
    /// caller passes null. Both properties stay writable after construction.
    /// </summary>
    public class PlaceDetailsServiceCompletedEventArgs:EventArgs
    {
        /// <summary>
        /// Hiding the backing field keeps the debugger from listing each value twice, once as the
        /// field and once as its property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        PlaceServiceStatusOption status;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        PlaceResult result;
        
        public PlaceServiceStatusOption Status
        {
            get => status;
            set => status = value;
        }
        
        public PlaceResult Result
        {
            get => result;
            set => result = value;
        }
        
        public PlaceDetailsServiceCompletedEventArgs(PlaceServiceStatusOption status, PlaceResult result)
        {
            this.Result = result;
            Status = status;
        }
    }

    /// <summary>
    /// Location and Viewport start as their type's default and are only filled in by whoever sets
    /// them.
    /// </summary>
    public class PlaceGeometry
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        LatLng location;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        LatLngBounds viewport;
        
        public LatLng Location
        {
            get => location;
            set => location = value;
        }
        
        public LatLngBounds Viewport
        {
            get => viewport;
            set => viewport = value;
        }
    }

    public class PlacePhoto
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string url;
        
        /// <summary>
        /// Height and Width are nullable, so an unset size reads as null rather than zero.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Int32? height;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Int32? width;
        
        /// <summary>
        /// The setter stores the caller's list reference as is, so later changes to that list show
        /// through HtmlAttributions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        List<string> htmlAttributions;
        
        public string Url
        {
            get => url;
            set => url = value;
        }
        
        public Int32? Height
        {
            get => height;
            set => height = value;
        }
        
        public Int32? Width
        {
            get => width;
            set => width = value;
        }
        
        public List<string> HtmlAttributions
        {
            get => htmlAttributions;
            set => htmlAttributions = value;
        }
    }

    public class PlaceReview
    {
        /// <summary>
        /// No list is created by default, so Aspects reads as null until it is assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        List<PlaceAspectRating> aspects;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string authorName;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string authorUrl;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string language;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string text;
        
        public List<PlaceAspectRating> Aspects
        {
            get => aspects;
            set => aspects = value;
        }
        
        public string AuthorName
        {
            get => authorName;
            set => authorName = value;
        }
        
        public string AuthorUrl
        {
            get => authorUrl;
            set => authorUrl = value;
        }
        
        public string Language
        {
            get => language;
            set => language = value;
        }
        
        public string Text
        {
            get => text;
            set => text = value;
        }
    }
}
