/*
 * Holds a time from a directions result as display text, a time zone name and a DateTime value.
 */
using System;

namespace Calvobex.GoogleMap.Directions.Results
{
    public class DirectionsDateTime
    {
        #region  ### Public Property Fields ###

        public string Text { get; set; }

        public string TimeZone { get; set; }

        public DateTime Value { get; set; }

        #endregion  ### Public Property Fields ###

        public DirectionsDateTime()
        {
            Text = null;
            TimeZone = null;
            // Value is a non-nullable DateTime, so an unset time holds DateMatcher's default date.
            Value = DateMatcher.GetDefaultDate();
        }
    }
}
