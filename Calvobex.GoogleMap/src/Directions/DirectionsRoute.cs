using System.Collections.Generic;

namespace Calvobex.GoogleMap.Directions
{
    /// <summary>
    ///     https://developers.google.com/maps/documentation/directions/intro
    /// </summary>
    public class DirectionsRoute
    {
        /// <summary>
        /// Backing field for Bounds. It is null after Clear, or when the text constructor finds
        /// rusit.penxj in its part.
        /// </summary>
        private Calvobex.GoogleMap.GeoData.LatLngBounds bounds;

        private string copyrights;

        private System.Collections.Generic.List<DirectionsLeg> legs;

        /// <summary>
        /// Nothing in this class keeps overviewPath and overviewPolyline in step, so a caller that
        /// sets one must update the other itself.
        /// </summary>
        private System.Collections.Generic.List<Calvobex.GoogleMap.GeoData.LatLng> overviewPath;

        private string overviewPolyline;

        private string summary;

        private System.Collections.Generic.List<string> warnings;

        /// <summary>
        /// Stays null unless it is set directly or the text constructor finds a non-sentinel part
        /// for it.
        /// </summary>
        private System.Collections.Generic.List<int> waypointOrder;

        private TransitFare fare;

        /// <summary>
        ///     描述路线边界的 LatLngBounds。
        /// </summary>
        public Calvobex.GoogleMap.GeoData.LatLngBounds Bounds
        {
            // Every getter returns the stored reference, so a caller who changes a returned list
            // changes this route's state.
            get
            {
                return bounds;
            }

            // Setters accept null and store lists by reference, so the route and the caller share
            // the same List instance afterward.
            set
            {
                bounds = value;
            }
        }

        /// <summary>
        ///     显示旅行路线时必须向用户显示的版权所有的文本。
        /// </summary>
        public string Copyrights
        {
            get
            {
                return copyrights;
            }

            set
            {
                copyrights = value;
            }
        }

        /// <summary>
        ///     包含此路线相关的一段信息的 DirectionsLeg 对象数组。
        ///     如果请求中包含向路线添加航路点，则此路线将包含相关联的航点的其他旅行段。此命名规则取决于您是否可以针对相同的请求返回单一路线。
        /// </summary>
        public System.Collections.Generic.List<DirectionsLeg> Legs
        {
            get
            {
                return legs;
            }

            set
            {
                legs = value;
            }
        }

        /// <summary>
        ///     表示路线总体路径的 LatLng 数组。
        /// </summary>
        public System.Collections.Generic.List<Calvobex.GoogleMap.GeoData.LatLng> OverviewPath
        {
            get
            {
                return overviewPath;
            }

            set
            {
                overviewPath = value;
            }
        }

        /// <summary>
        ///     路线总体预览中的 polyline 字符串。
        ///     polyline 是路线的近似 (平滑) 路径。
        /// </summary>
        public string OverviewPolyline
        {
            get
            {
                return overviewPolyline;
            }

            set
            {
                overviewPolyline = value;
            }
        }

        /// <summary>
        ///     包含该路线主要道路简短文本说明的字符串。如果可行，使用此摘要命名路线。若要帮助用户了解他们与可替代路线的区别，此摘要可以说明此路线的主要道路。
        /// </summary>
        public string Summary
        {
            get
            {
                return summary;
            }

            set
            {
                summary = value;
            }
        }

        /// <summary>
        ///     需要向用户显示的警告的数组。如果警告返回，则您必须在将线路结果显示到您的应用程序用户前显示这些警告。
        ///     请注意，如果未见任何警告，则警告的空数组将很可能返回。关于如何处理警示和警示的外形示例在下面列出，在 Google 地图 API Directions 服务文档中列出。
        /// </summary>
        public System.Collections.Generic.List<string> Warnings
        {
            get
            {
                return warnings;
            }

            set
            {
                warnings = value;
            }
        }

        /// <summary>
        ///     航点在优化后的顺序。更多相关信息，请参阅 库文档中的Waypoints  一节。（仅当使用 waypoint 优化选项时返回。）
        /// </summary>
        public System.Collections.Generic.List<int> WaypointOrder
        {
            get
            {
                return waypointOrder;
            }

            set
            {
                waypointOrder = value;
            }
        }

        /// <summary>
        ///     交通费用。TransitFare仅在总行驶距离涉及交通路线时返回。
        /// </summary>
        public TransitFare Fare
        {
            get
            {
                return fare;
            }

            set
            {
                fare = value;
            }
        }

        /// <param name="bounds">描述路线边界的 LatLngBounds。</param>
        /// <param name="copyrights">显示旅行路线时必须向用户显示的版权所有的文本。</param>
        /// <param name="legs">
        ///     包含此路线相关的一段信息的 DirectionsLeg 对象数组。
        ///     如果请求中包含向路线添加航路点，则此路线将包含相关联的航点的其他旅行段。此命名规则取决于您是否可以针对相同的请求返回单一路线。
        /// </param>
        /// <param name="overviewPath">表示路线总体路径的 LatLng 数组。</param>
        /// <param name="overviewPolyline">
        ///     路线总体预览中的 polyline 字符串。
        ///     polyline 是路线的近似 (平滑) 路径。
        /// </param>
        /// <param name="summary">包含该路线主要道路简短文本说明的字符串。如果可行，使用此摘要命名路线。若要帮助用户了解他们与可替代路线的区别，此摘要可以说明此路线的主要道路。</param>
        /// <param name="warnings">需要向用户显示的警告的数组。如果警告返回，则您必须在将线路结果显示到您的应用程序用户前显示这些警告。</param>
        /// <param name="waypointOrder">航点在优化后的顺序。更多相关信息，请参阅 库文档中的Waypoints  一节。（仅当使用 waypoint 优化选项时返回。）</param>
        /// <param name="fare">交通费用。TransitFare仅在总行驶距离涉及交通路线时返回。</param>
        public DirectionsRoute(Calvobex.GoogleMap.GeoData.LatLngBounds bounds, string copyrights, System.Collections.Generic.List<DirectionsLeg> legs, System.Collections.Generic.List<Calvobex.GoogleMap.GeoData.LatLng> overviewPath, string overviewPolyline, string summary, System.Collections.Generic.List<string> warnings, System.Collections.Generic.List<int> waypointOrder, TransitFare fare)
        {
            // The public constructor only passes each argument through its property setter. No
            // argument is required to be non-null, and the order of assignment has no effect.
            Bounds = bounds;
            Copyrights = copyrights;
            Legs = legs;
            OverviewPath = overviewPath;
            OverviewPolyline = overviewPolyline;
            Summary = summary;
            Warnings = warnings;
            WaypointOrder = waypointOrder;
            Fare = fare;
        }

        /// <summary>
        /// Builds the route from text. The text is cut into parts, and each property reads one part
        /// selected through rusmr.qsmdf. level selects the separator for this depth, and nested
        /// objects receive a higher level.
        /// </summary>
        internal DirectionsRoute(string text, uint level)
        {
            // rusit.neciw turns level into a string, and rusit.necix takes that string with text
            // and returns the array indexed below. Every index read must fall inside that array.
            string separator = rusit.neciw(level);
            string[] parts = rusit.necix(text, separator);

            // Each field follows the same pattern: when its part equals rusit.penxj, the property
            // is set to null; otherwise the part is parsed. Here LatLngBounds parses the part with
            // its own string constructor.
            if (parts[rusmr.qsmdf(0)] != rusit.penxj)
            {
                Bounds = new Calvobex.GoogleMap.GeoData.LatLngBounds(parts[rusmr.qsmdf(0)]);
            }
            else
            {
                Bounds = null;
            }

            if (parts[rusmr.qsmdf(2)] != rusit.penxj)
            {
                Copyrights = rusit.necjx(parts[rusmr.qsmdf(2)]);
            }
            else
            {
                Copyrights = null;
            }

            if (parts[rusmr.qsmdf(5)] != rusit.penxj)
            {
                // The list is created empty first, because rusit.neckm receives it and fills it in
                // place. If neckm adds nothing, the property holds an empty list, not null.
                Legs = new System.Collections.Generic.List<DirectionsLeg>();
                // Legs and Warnings are filled with level + rusmr.qsmdf(2), so their nested text
                // is read at a deeper level than this route.
                rusit.neckm(Legs, parts[rusmr.qsmdf(5)], level + (uint) rusmr.qsmdf(2));
            }
            else
            {
                Legs = null;
            }

            if (parts[rusmr.qsmdf(6)] != rusit.penxj)
            {
                OverviewPath = new System.Collections.Generic.List<Calvobex.GoogleMap.GeoData.LatLng>();
                // rusit.necke fills the path list and, unlike the calls for Legs and Warnings, is
                // not given level.
                rusit.necke(OverviewPath, parts[rusmr.qsmdf(6)]);
            }
            else
            {
                OverviewPath = null;
            }

            if (parts[rusmr.qsmdf(4)] != rusit.penxj)
            {
                OverviewPolyline = rusit.necjx(parts[rusmr.qsmdf(4)]);
            }
            else
            {
                OverviewPolyline = null;
            }

            // The literals passed to rusmr.qsmdf do not follow field order; for example, Summary
            // uses 15 while OverviewPolyline uses 4. Moving a lookup means keeping each literal
            // with its field.
            if (parts[rusmr.qsmdf(15)] != rusit.penxj)
            {
                Summary = rusit.necjx(parts[rusmr.qsmdf(15)]);
            }
            else
            {
                Summary = null;
            }

            if (parts[rusmr.qsmdf(16)] != rusit.penxj)
            {
                Warnings = new System.Collections.Generic.List<string>();
                rusit.neckd(Warnings, parts[rusmr.qsmdf(16)], level + (uint) rusmr.qsmdf(2));
            }
            else
            {
                Warnings = null;
            }

            if (parts[rusmr.qsmdf(9)] != rusit.penxj)
            {
                WaypointOrder = new System.Collections.Generic.List<int>();
                // WaypointOrder is filled by rusit.neckb without a level, the same way as
                // OverviewPath.
                rusit.neckb(WaypointOrder, parts[rusmr.qsmdf(9)]);
            }
            else
            {
                WaypointOrder = null;
            }

            if (parts[rusmr.qsmdf(17)] != rusit.penxj)
            {
                // Fare is parsed by TransitFare's own text constructor at the deeper level used
                // for the nested lists.
                Fare = new TransitFare(parts[rusmr.qsmdf(17)], level + (uint) rusmr.qsmdf(2));
            }
            else
            {
                Fare = null;
            }
        }

        /// <summary>
        ///     清除该路线属性。
        /// </summary>
        public void Clear()
        {
            // Clear sets all nine properties to null, not to empty lists. Code that reads Legs or
            // Warnings after Clear must therefore handle null.
            Bounds = null;
            Copyrights = null;
            Legs = null;
            OverviewPath = null;
            OverviewPolyline = null;
            Summary = null;
            Warnings = null;
            WaypointOrder = null;
            Fare = null;
        }
    }
}
