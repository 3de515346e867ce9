/*
 * Plain data classes describe a hole as a planned record plus three stage records, and the planned
 * record carries a list of comments. Comment and Planned format their timestamp the same way: a
 * private field holds the text and the public property adds a trailing Z when read.
 */
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Jalberen
{
    public class JalberenGetResult
    {
        public bool Result;
        public string Message;
    }

    public class Comment
    {
        /// <summary>
        /// Defaults to the UTC time at construction, with seven fractional-second digits and no
        /// zone suffix; the getter supplies the Z.
        /// </summary>
        private string Timestamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffffff");
        public string message { get; set; }
        public string username { get; set; }
        public int userId { get; set; }
        public string timestamp
        {
            get
            {
                // The Z is appended every time, while the setter stores the value unchanged, so a
                // set value comes back with one more Z.
                return Timestamp + "Z";
            }
            set
            {
                Timestamp = value;
            }
        }
        public string workPhase { get; set; }
    }

    public class Planned
    {
        public string timestamp
        {
            get
            {
                return Timestamp + "Z";
            }
            set
            {
                Timestamp = value;
            }
        }

        public List<Comment> comments { get; set; }
        public string rowNumber { get; set; }
        public string holeNumber { get; set; }
        public string label { get; set; }
        public string holeType { get; set; }
        public double x { get; set; }
        public double y { get; set; }
        public double latitude { get; set; }
        public double longitude { get; set; }
        public int diameter { get; set; }
        public string drillBit { get; set; }
        public double length { get; set; }
        public double deck { get; set; }
        public double emulsionKg { get; set; }
        public double cartridgeKg { get; set; }
        public double chargedMeters { get; set; }
        /// <summary>
        /// Nullable, so these timings can be absent, whereas the other numeric properties default
        /// to zero.
        /// </summary>
        public double? detonatingTimingTop { get; set; }
        public double? detonatingTimingBottom { get; set; }

        /// <summary>
        /// The field initializer runs at construction, before any setter, so an unset timestamp
        /// reads as creation time plus Z.
        /// </summary>
        private string Timestamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffffff");
    }

    /// <summary>
    /// These stage classes have no members, so a Hole carries no drilled, boostered or charged data
    /// beyond object references that may be null.
    /// </summary>
    public class Drilled
    {
    }
    public class Boostered
    {
    }
    public class Charged
    {
    }

    public class Hole
    {
        public string jalbeRenHoleId { get; set; }
        public string holeId { get; set; }
        public Planned planned { get; set; }
        public Drilled drilled { get; set; }
        public Boostered boostered { get; set; }
        public Charged charged { get; set; }
    }
}
