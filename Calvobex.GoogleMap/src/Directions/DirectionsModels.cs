using System;
using System.Collections.Generic;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.JavaScript;

namespace Calvobex.GoogleMap.Directions
{
    /// <summary>
    /// Class representing one step in a directions request
    /// </summary>
    public class DirectionsStep
    {
        #region Constructor(s)
        /// <summary>
        /// Class representing one step in a directions request
        /// </summary>
        public DirectionsStep(string encodedLatLngs, LatLng endLocation, string instructions, string maneuver, List<LatLng> path,
            LatLng startLocation, ETravelMode? travelMode, Distance distance, Duration duration, List<DirectionsStep> steps,
            TransitDetails transit, TransitDetails transitDetails)
        {
            //polyline结果集由一个或多个编码后的LatLng表示，polyline是编码后的LatLng列表。
            EncodedLatLngs = encodedLatLngs; 
            EndLocation = endLocation;
            Instructions = instructions; 
            Maneuver = maneuver;
            Path = path;
            StartLocation = startLocation;
            TravelMode = travelMode;
            Distance = distance;
            Duration = duration;
            Steps = steps;
            Transit = transit; //<TransitDetails> 给定的交通方式和线路的详细信息。transit  会返回 null，除非为 transit 方式返回了 travelMode 字段。
            TransitDetails = transitDetails;
        }
        internal DirectionsStep(string jsonString, uint tabIndex)
        {
            // The object name depends on tabIndex, so each nesting level parses with its own name;
            // nested Distance, Duration and transit objects get tabIndex + 2 to avoid clashing
            // with this step's name.
            string jarrp = Js.GetObjectName(tabIndex); //形成jsonObj 

            //开始解析这里的jsonObj
            string[] parseIras = Js.ParseJson(jsonString, jarrp); //获取{key:value}数据列表
            if (parseIras[DirectionsIndexBase.DirectionsStep_EncodedLatLngs] != Js.NullStr)
            {
                EncodedLatLngs = Js.RemoveDoubleQuotes(parseIras[DirectionsIndexBase.DirectionsStep_EncodedLatLngs]);
            }
            else
            {
                EncodedLatLngs = null;
            }
            if (parseIras[DirectionsIndexBase.DirectionsStep_EndLocation] != Js.NullStr)
            {
                EndLocation = new LatLng(parseIras[DirectionsIndexBase.DirectionsStep_EndLocation]);
            }
            else
            {
                EndLocation = null;
            }
            if (parseIras[DirectionsIndexBase.DirectionsStep_Instructions] != Js.NullStr)
            {
                Instructions = Js.RemoveDoubleQuotes(parseIras[DirectionsIndexBase.DirectionsStep_Instructions]);
            }
            else
            {
                Instructions = null;
            }
            if (parseIras[DirectionsIndexBase.DirectionsStep_Maneuver] != Js.NullStr)
            {
                Maneuver = Js.RemoveDoubleQuotes(parseIras[DirectionsIndexBase.DirectionsStep_Maneuver]);
            }
            else
            {
                Maneuver = null;
            }
            if (parseIras[DirectionsIndexBase.DirectionsStep_Path] != Js.NullStr)
            {
                Path = new List<LatLng>();
                Js.ParseJsonArray(Path, parseIras[DirectionsIndexBase.DirectionsStep_Path]);
            }
            else
            {
                Path = null;
            }
            if (parseIras[DirectionsIndexBase.DirectionsStep_StartLocation] != Js.NullStr)
            {
                StartLocation = new LatLng(parseIras[DirectionsIndexBase.DirectionsStep_StartLocation]);
            }
            else
            {
                StartLocation = null;
            }
            if (parseIras[DirectionsIndexBase.DirectionsStep_TravelMode] != Js.NullStr)
            {
                // Enum.Parse is case-sensitive here and throws for any mode name that ETravelMode
                // does not define, which aborts the whole step.
                TravelMode = (ETravelMode)Enum.Parse(typeof(ETravelMode), Js.RemoveDoubleQuotes(parseIras[DirectionsIndexBase.DirectionsStep_TravelMode]));
            }
            else
            {
                TravelMode = null;
            }
            if (parseIras[DirectionsIndexBase.DirectionsStep_Distance] != Js.NullStr)
            {
                // A nested object is parsed by the Distance constructor one level deeper, so it
                // gets a fresh object name.
                Distance = new Distance(parseIras[DirectionsIndexBase.DirectionsStep_Distance], tabIndex + 2);
            }
            else
            {
                Distance = null;
            }
            if (parseIras[DirectionsIndexBase.DirectionsStep_Duration] != Js.NullStr)
            {
                Duration = new Duration(parseIras[DirectionsIndexBase.DirectionsStep_Duration], tabIndex + 2);
            }
            else
            {
                Duration = null;
            }

            //Steps是一个内部含有{key值：value值对象}的复杂对象列表，不能直接解析，所以这里不做解析
            Steps = null;

            // Unlike the other fields, Transit and TransitDetails have no else branch; they stay
            // at their default null when the marker is returned.
            if (parseIras[DirectionsIndexBase.DirectionsStep_Transit] != Js.NullStr)
            {
                Transit = new TransitDetails(parseIras[DirectionsIndexBase.DirectionsStep_Transit], tabIndex + 2);
            }
            if (parseIras[DirectionsIndexBase.DirectionsStep_TransitDetails] != Js.NullStr)
            {
                TransitDetails = new TransitDetails(parseIras[DirectionsIndexBase.DirectionsStep_TransitDetails], tabIndex + 2);
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The encoded polyline representation of the step.
        /// </summary>
        public string EncodedLatLngs { get; set; }

        /// <summary>
        /// The ending location of this step.
        /// </summary>
        public LatLng EndLocation { get; set; }

        /// <summary>
        /// Instructions for this step.
        /// </summary>
        public string Instructions { get; set; }

        /// <summary>
        /// The action to take for the current step.
        /// </summary>
        public string Maneuver { get; set; }

        /// <summary>
        /// A sequence of LatLngs describing the course of this step.
        /// </summary>
        public List<LatLng> Path { get; set; }

        /// <summary>
        /// The starting location of this step.
        /// </summary>
        public LatLng StartLocation { get; set; }

        /// <summary>
        /// The mode of travel used in this step.
        /// </summary>
        public ETravelMode? TravelMode { get; set; }

        /// <summary>
        /// The distance covered by this step.
        /// </summary>
        public Distance Distance { get; set; }

        /// <summary>
        /// The typical time required to perform this step.
        /// </summary>
        public Duration Duration { get; set; }

        /// <summary>
        /// A map of the steps of this leg.
        /// </summary>
        public List<DirectionsStep> Steps { get; set; }

        /// <summary>
        /// The transit details for this step. Transit will be null if TravelMode is not returned as TRANSIT
        /// </summary>
        public TransitDetails Transit { get; set; }

        /// <summary>
        /// The transit details for this step. Transit will be null if TravelMode is not returned as TRANSIT
        /// </summary>
        public TransitDetails TransitDetails { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clear value.
        /// </summary>
        public void Clear()
        {
            // Only the nested step list is cleared; every other field keeps its value.
            Steps = null;
        }
        #endregion
    }

    /// <summary>
    /// Contains a link to the travel waypoints on a route, and their stopover status.
    /// </summary>
    public class DirectionsWaypoint : WebMessage
    {
        #region Constructor(s)
        /// <summary>
        /// Contains a link to the travel waypoints on a route, and their stopover status.
        /// </summary>
        public DirectionsWaypoint(DirectionsPlace location, bool stopover)
        {
            Location = location;
            Stopover = stopover;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Location as a string, a LatLng, or a Place.
        /// </summary>
        public DirectionsPlace Location { get; set; }

        /// <summary>
        /// If set to true, the waypoint will serve as a stop on the route.
        /// If set to false, the road will be logically split at the location of the waypoint into two distinct routes. 
        /// One route will end at the location, while the other will start at the location
        /// </summary>
        public bool Stopover { get; set; }
        #endregion

        #region Override Methods
        /// <summary>
        /// Generate javascript message.
        /// </summary>
        internal override string ToJson(uint tabIndex)
        {
            string stopoverString = Stopover ? "true" : "false";
            // Location is not null-checked here; a waypoint built with a null place throws when
            // the message is generated. The stopover flag is written as a lowercase JavaScript
            // boolean, not as C#'s "True"/"False".
            string jsonString = $"{{location:{Location.ToJson(tabIndex)},stopover:{stopoverString}}}";
            return jsonString;
        }
        #endregion
    }

    /// <summary>
    /// Class to input instructions by LatLng only.
    /// </summary>
    public class LocationDirectionsPlace : DirectionsPlace
    {
        #region Constructor(s)
        /// <summary>
        /// Class to input instructions by LatLng only.
        /// </summary>
        public LocationDirectionsPlace(LatLng location) : base(EDirectionsPlaceType.Location)
        {
            Location = location;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The LatLng of the location.
        /// </summary>
        public LatLng Location { get; set; }
        #endregion

        #region Override Method(s)
        /// <summary>
        /// Generate part of the json.
        /// </summary>
        internal override string ToJson(uint tabIndex)
        {
            // Wraps the LatLng's own script text as the value of a location key, so this place is
            // sent as an object rather than as a bare LatLng.
            string jsonString = $"{{location:{Location.ToJson(tabIndex)}}}";
            return jsonString;
        }
        #endregion
    }

    /// <summary>
    /// Class to input instructions by PlaceId only.
    /// </summary>
    public class PlaceIdDirectionsPlace : DirectionsPlace
    {
        #region Constructor(s)
        /// <summary>
        /// Class to input instructions by PlaceId only.
        /// </summary>
        public PlaceIdDirectionsPlace(string placeId) : base(EDirectionsPlaceType.PlaceId)
        {
            PlaceId = placeId;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The place Id of the query.
        /// </summary>
        public string PlaceId { get; set; }
        #endregion

        #region Override Method(s)
        /// <summary>
        /// Generate part of the json.
        /// </summary>
        internal override string ToJson(uint tabIndex)
        {
            // Backslash is escaped first so the backslashes added for quotes and line breaks are
            // not doubled again. This keeps the id inside the single-quoted script literal. A null
            // PlaceId yields placeId:'' rather than an exception.
            string placeId = PlaceId?.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
            string jsonString = $"{{placeId:'{placeId}'}}";
            return jsonString;
        }
        #endregion
    }

    /// <summary>
    /// Class to input instructions by a query.
    /// </summary>
    public class QueryDirectionsPlace : DirectionsPlace
    {
        #region Constructor(s)
        /// <summary>
        /// Class to input instructions by a query.
        /// </summary>
        public QueryDirectionsPlace(string query) : base(EDirectionsPlaceType.Query)
        {
            Query = query;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The query.
        /// </summary>
        public string Query { get; set; }
        #endregion

        #region Override Method(s)
        /// <summary>
        /// Generate part of the json.
        /// </summary>
        internal override string ToJson(uint tabIndex)
        {
            // Same escaping order as for place ids: backslash first, then quote and line breaks,
            // so the text cannot close the single-quoted literal. A null Query produces an empty
            // quoted string.
            string query = Query?.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
            string jsonString = $"{{query:'{query}'}}";
            return jsonString;
        }
        #endregion
    }

    /// <summary>
    /// Class representing distance between two points
    /// </summary>
    public class Distance
    {
        #region Constructor(s)
        /// <summary>
        /// Class representing distance between two points
        /// </summary>
        public Distance(string text, int? value)
        {
            Text = text;
            Value = value;
        }

        internal Distance(string jsonString, uint tabIndex)
        {
            string jarrp = Js.GetObjectName(tabIndex);
            string[] parseIras = Js.ParseJson(jsonString, jarrp);
            if (parseIras[DirectionsIndexBase.Distance_Text] != Js.NullStr)
            {
                Text = Js.RemoveDoubleQuotes(parseIras[DirectionsIndexBase.Distance_Text]);
            }
            else
            {
                Text = null;
            }
            if (parseIras[DirectionsIndexBase.Distance_Value] != Js.NullStr)
            {
                // The value is parsed as a double and then truncated toward zero, so 1234.9
                // becomes 1234 meters; values beyond int range do not fit.
                Value = (int)Js.RemoveDoubleQuotes(parseIras[DirectionsIndexBase.Distance_Value]).ToDouble();
            }
            else
            {
                Value = null;
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// <see cref="string"/>The string representation of the distance.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Meters.
        /// </summary>
        public int? Value { get; set; }
        #endregion
    }

    /// <summary>
    /// Class representing a request for driving options between to points
    /// </summary>
    public class DrivingOptions : WebMessage
    {
        #region Constructor(s)
        /// <summary>
        /// Class representing a request for driving options between to points
        /// </summary>
        public DrivingOptions(DateTime departureTime, ETrafficModel? trafficModel = null)
        {
            DepartureTime = departureTime;
            TrafficModel = trafficModel;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The date and time of departure.
        /// </summary>
        public DateTime DepartureTime { get; set; }

        /// <summary>
        /// Specifies the assumptions to use when calculating time in traffic. Defaults to bestguess.
        /// </summary>
        public ETrafficModel? TrafficModel { get; set; }
        #endregion

        #region Override Methods
        /// <summary>
        /// Generate part of the JSON.
        /// </summary>
        internal override string ToJson(uint tabIndex)
        {
            // When TrafficModel is null the key is left out entirely, so the map applies its own
            // default; otherwise the enum name is written in lowercase as a quoted string literal
            // into the script.
            string modelString = TrafficModel == null ? string.Empty : $",trafficModel:'{TrafficModel.Value.ToString().ToLowerInvariant()}'";
            // The format builds JavaScript's Date(year, monthIndex, day, hours, minutes, seconds,
            // ms) arguments; "M-1" prints the month followed by a literal "-1", so the script
            // itself subtracts one to get JavaScript's zero-based month. For example, 5 March 2024
            // 14:07:09.3 becomes new Date(2024,3-1,5,14,7,9,3). The "f" specifier gives tenths of
            // a second only, so 0.3 s is passed as 3 milliseconds.
            string jsonString = $"{{departureTime:new Date({DepartureTime:yyyy,M-1,d,H,m,s,f}){modelString}}}";
            return jsonString;
        }
        #endregion
    }

    /// <summary>
    /// Class representing duration between two points.
    /// </summary>
    public class Duration
    {
        #region Constructor(s)
        /// <summary>
        /// Class representing duration between two points.
        /// </summary>
        public Duration(string text, int? value)
        {
            Text = text;
            Value = value;
        }

        internal Duration(string jsonString, uint tabIndex)
        {
            string jarrp = Js.GetObjectName(tabIndex);
            string[] parseIras = Js.ParseJson(jsonString, jarrp);

            if (parseIras[DirectionsIndexBase.Duration_Text] != Js.NullStr)
            {
                Text = Js.RemoveDoubleQuotes(parseIras[DirectionsIndexBase.Duration_Text]);
            }
            else
            {
                Text = null;
            }
            if (parseIras[DirectionsIndexBase.Duration_Value] != Js.NullStr)
            {
                // Seconds are parsed as a double and truncated toward zero, so 59.9 becomes 59.
                Value = (int)Js.RemoveDoubleQuotes(parseIras[DirectionsIndexBase.Duration_Value]).ToDouble();
            }
            else
            {
                Value = null;
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The string representation of the duration.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Seconds.
        /// </summary>
        public int? Value { get; set; }
        #endregion
    }
}
