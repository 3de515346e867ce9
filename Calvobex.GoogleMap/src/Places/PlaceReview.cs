using System;
using System.Linq;
using System.Net.Http;
using System.Web.Script.Serialization;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Places
{
    /// <summary>
    /// Represents a review, as found on the Google Maps places search API
    /// </summary>
    public class PlaceReview
    {
        /// <summary>
        /// Gets or sets the name of the author of this review
        /// </summary>
        public string AuthorName { get; set; }

        /// <summary>
        /// Gets or sets the language of the text of this review
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// Gets or sets the URL to the profile photo of the author of this review
        /// </summary>
        public string ProfilePhotoUrl { get; set; }

        /// <summary>
        /// Gets or sets a relative description of the time when this review was published
        /// </summary>
        public string RelativeTimeDescription { get; set; }

        /// <summary>
        /// Gets or sets the text of this review
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the timestamp, in seconds since midnight, January 1, 1970 UTC (the UNIX epoch), when this review was 
        /// published
        /// </summary>
        public int? Time { get; set; }

        /// <summary>
        /// Gets or sets the URL to the user's profile page, if it exists
        /// </summary>
        public string AuthorUrl { get; set; }

        /// <summary>
        /// Gets or sets the rating of the author of this review on a scale from 1 to 5
        /// </summary>
        public double? Rating { get; set; }

        /// <summary>
        /// Initializes a <see cref="PlaceReview"/> class with the property values provided
        /// </summary>
        /// <param name="authorName">Name of the author of this review</param>
        /// <param name="language">Language of the text of this review</param>
        /// <param name="profilePhotoUrl">URL to an image depicting the author of this review</param>
        /// <param name="relativeTimeDescription">Relative description of the time that elapsed since this review was 
        /// written</param>
        /// <param name="text">Text of this review</param>
        /// <param name="time">Timestamp in seconds, midnight, January 1, 1970 UTC (the UNIX epoch), when this review was
        /// written</param>
        /// <param name="authorUrl">URL to the profile of the author of this review, if it exists</param>
        /// <param name="rating">Rating of the author of this review on a scale from 1 to 5</param>
        public PlaceReview(string authorName, string language, string profilePhotoUrl, string relativeTimeDescription, string text,
            int? time, string authorUrl, double? rating)
        {
            AuthorName = authorName;
            Language = language;
            ProfilePhotoUrl = profilePhotoUrl;
            RelativeTimeDescription = relativeTimeDescription;
            Text = text;
            Time = time;
            AuthorUrl = authorUrl;
            Rating = rating;
        }

        /// <summary>
        /// Builds a review from text whose fields are separated by the decimal form of
        /// apiKeyHashCode, e.g. 123 splits on "123". Fields are read at fixed positions, so the
        /// text must yield at least 18 pieces or an IndexOutOfRangeException follows.
        /// </summary>
        internal PlaceReview(string rawText, uint apiKeyHashCode)
        {
            // The separator is the number's decimal digits, so any field whose text contains those
            // same digits shifts every later position.
            string startString = apiKeyHashCode.ToString();
            string[] rawTextSplit = rawText.Split(new[] { startString }, StringSplitOptions.None);
            // A field holding the literal text "null" becomes a null property; an empty field
            // stays an empty string.
            AuthorName = (rawTextSplit[1] == "null") ? null : rawTextSplit[1];
            Language = (rawTextSplit[3] == "null") ? null : rawTextSplit[3];
            ProfilePhotoUrl = (rawTextSplit[6] == "null") ? null : rawTextSplit[6];
            RelativeTimeDescription = (rawTextSplit[7] == "null") ? null : rawTextSplit[7];
            // Positions are not read in ascending order: text sits at 5, between language at 3 and
            // photo URL at 6.
            Text = (rawTextSplit[5] == "null") ? null : rawTextSplit[5];
            // int.Parse throws FormatException on non-numeric text and OverflowException beyond
            // Int32 range.
            Time = (rawTextSplit[16] == "null") ? (int?)null : int.Parse(rawTextSplit[16]);
            AuthorUrl = (rawTextSplit[17] == "null") ? null : rawTextSplit[17];
            // double.Parse follows the current culture, so a decimal point may be misread where
            // the culture uses a comma.
            Rating = (rawTextSplit[10] == "null") ? (double?)null : double.Parse(rawTextSplit[10]);
        }

    }

}
