using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.WinForms;
using System;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Geometries
{
    /// <summary>
    /// Exposes the Maps JavaScript API <b>geometry</b> library to .NET code.
    /// <br /><br />
    /// The functions are executed in the JS engine of the <see cref="IMapControl"/>.
    /// <br /><br />
    /// Library sample: <see href="https://developers.google.com/maps/documentation/javascript/examples/geometry-headings">Compute Heading, Distance, and Area</see>
    /// <br /><br />
    /// API Reference: <see href="https://developers.google.com/maps/documentation/javascript/reference/geometry"/>
    /// <br /><br />
    /// Example:
    /// <code>
    /// res = await webView.GeometryServiceAgent.ComputeAreaAsync(new Path(from, to));
    /// </code>
    /// </summary>
    public sealed class GeometryService
    {
        /// <summary>
        /// Called at the start of each public method so that calls made before the map is ready are
        /// caught on the .NET side.
        /// </summary>
        private readonly Action ensureInitialized;
        /// <summary>
        /// This is the only route to the script engine. Every result comes back through one of its
        /// typed Invoke methods.
        /// </summary>
        private readonly Data.Abstract_DataLayerService scriptInvoker;

        /// <summary>
        /// Both delegates are supplied by the owning control. The service holds no state of its
        /// own, so every call depends on that control and its script engine still being alive.
        /// </summary>
        internal GeometryService(Action ensureInitialized, Data.Abstract_DataLayerService scriptInvoker)
        {
            this.ensureInitialized = ensureInitialized;
            this.scriptInvoker = scriptInvoker;
        }

        /// <summary>
        /// Asynchronously computes the signed area of a closed path assuming the Earth is a perfect sphere of given <paramref name="radiusOfSphere"/>.
        /// <br /><br />
        /// The area is positive if the path is wound clockwise, and negative if it is wound counterclockwise.
        /// </summary>
        /// <param name="path">A <see cref="Path"/>.</param>
        /// <param name="radiusOfSphere">[Optional] A <see cref="double"/> representing the Earth's radius of sphere in meters.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="double"/> representing the signed area in square meters.</returns>
        public async Task<double> ComputeSignedAreaAsync(Path path, double? radiusOfSphere = null)
        {
            // Initialization runs before anything is sent to the script engine. If it throws, the
            // exception faults the returned task and no script call is made. Every method here
            // keeps this order.
            ensureInitialized.Invoke();

            // The signed variant keeps the winding direction in the sign. Its absolute value
            // equals what ComputeAreaAsync returns for the same path and radius.
            double execRes = await scriptInvoker.GetDoubleAsync(
                "gsm.geometry.computeSignedArea",
                new object[] {
                    path.ToDoubleCollection(),
                    radiusOfSphere ?? Calvobex.GoogleMap.Utilities.GeoConstants.EarthRadius
                }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously computes the area of a closed path assuming the Earth is a perfect sphere of given <paramref name="radiusOfSphere"/>.
        /// </summary>
        /// <param name="path">A <see cref="Path"/>.</param>
        /// <param name="radiusOfSphere">[Optional] A <see cref="double"/> representing the Earth's radius of sphere in meters.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="double"/> representing the area in square meters.</returns>
        public async Task<double> ComputeAreaAsync(Path path, double? radiusOfSphere = null)
        {
            ensureInitialized.Invoke();

            double execRes = await scriptInvoker.GetDoubleAsync(
                "gsm.geometry.computeArea",
                new object[] {
                    path.ToDoubleCollection(),
                    radiusOfSphere ?? Calvobex.GoogleMap.Utilities.GeoConstants.EarthRadius
                }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously computes the area of a closed circle assuming the Earth is a perfect sphere of given <paramref name="radiusOfSphere"/>.
        /// </summary>
        /// <param name="center">A <see cref="LatLng"/> object representing central point of the circle.</param>
        /// <param name="radius">A <see cref="double"/> representing the circle radius.</param>
        /// <param name="radiusOfSphere">[Optional] A <see cref="double"/> representing the Earth's radius of sphere in meters.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="double"/> representing the area in square meters.</returns>
        public async Task<double> ComputeAreaAsync(LatLng center, double radius, double? radiusOfSphere = null)
        {
            ensureInitialized.Invoke();

            // This overload calls the same script function as the path overload. Only the shape of
            // the arguments tells the two apart: here that is four plain numbers for the centre,
            // radius and sphere radius. Changing their count or order changes which case the
            // script sees.
            double execRes = await scriptInvoker.GetDoubleAsync(
                "gsm.geometry.computeArea",
                new object[] {
                    center.Lat,
                    center.Lng,
                    radius,
                    radiusOfSphere ?? Calvobex.GoogleMap.Utilities.GeoConstants.EarthRadius
                }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously computes the area of a <see cref="LatLngBounds"/> with edges assuming the Earth is a perfect sphere of given <paramref name="radiusOfSphere"/>.
        /// </summary>
        /// <param name="bounds">A <see cref="LatLngBounds"/> object representing a bounding box.</param>
        /// <param name="radiusOfSphere">[Optional] A <see cref="double"/> representing the Earth's radius of sphere in meters.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="double"/> representing the area in square meters.</returns>
        public async Task<double> ComputeAreaAsync(LatLngBounds bounds, double? radiusOfSphere = null)
        {
            ensureInitialized.Invoke();

            // The four edges go in the order South, West, North, East, and the script reads them
            // by position, so swapping any two gives a different box without raising an error.
            double execRes = await scriptInvoker.GetDoubleAsync(
                "gsm.geometry.computeArea",
                new object[] {
                    bounds.South,
                    bounds.West,
                    bounds.North,
                    bounds.East,
                    radiusOfSphere ?? Calvobex.GoogleMap.Utilities.GeoConstants.EarthRadius
                }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously computes the distance between two <see cref="LatLng"/> points assuming the Earth is a perfect sphere of given <paramref name="radiusOfSphere"/>.
        /// </summary>
        /// <param name="from">A <see cref="LatLng"/> point from/source coordinates.</param>
        /// <param name="to">A <see cref="LatLng"/> point to/destination coordinates.</param>
        /// <param name="radiusOfSphere">[Optional] A <see cref="double"/> representing the Earth's radius of sphere in meters.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="double"/> representing the distance in meters.</returns>
        public async Task<double> ComputeDistanceBetweenAsync(LatLng from, LatLng to, double? radiusOfSphere = null)
        {
            ensureInitialized.Invoke();

            // The two points go over as four separate numbers, from before to. Reversing the pairs
            // gives the same distance but would not be harmless in the heading call, which uses
            // the same layout.
            double execRes = await scriptInvoker.GetDoubleAsync(
                "gsm.geometry.computeDistanceBetween",
                new object[] {
                    from.Lat,
                    from.Lng,
                    to.Lat,
                    to.Lng,
                    radiusOfSphere ?? Calvobex.GoogleMap.Utilities.GeoConstants.EarthRadius
                }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously computes the heading from one <see cref="LatLng"/> point to another <see cref="LatLng"/> point.
        /// </summary>
        /// <param name="from">A <see cref="LatLng"/> point from/source coordinates.</param>
        /// <param name="to">A <see cref="LatLng"/> point to/destination coordinates.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="double"/> representing the heading in degrees clockwise from north.</returns>
        public async Task<double> ComputeHeadingAsync(LatLng from, LatLng to)
        {
            ensureInitialized.Invoke();

            // No sphere radius is passed because a heading is an angle and does not depend on the
            // size of the sphere.
            double execRes = await scriptInvoker.GetDoubleAsync(
                 "gsm.geometry.computeHeading",
                new object[] {
                    from.Lat,
                    from.Lng,
                    to.Lat,
                    to.Lng
                }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously computes the length of the geodesic passing through all the specified points.
        /// </summary>
        /// <param name="path">A <see cref="Path"/>.</param>
        /// <param name="radiusOfSphere">[Optional] A <see cref="double"/> representing the Earth's radius of sphere in meters.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="double"/> representing the length in meters.</returns>
        public async Task<double> ComputeLengthAsync(Path path, double? radiusOfSphere = null)
        {
            ensureInitialized.Invoke();

            // The length sums the great-circle segments between consecutive points. The path is
            // not closed, so the last point is not joined back to the first.
            double execRes = await scriptInvoker.GetDoubleAsync(
                 "gsm.geometry.computeLength",
                new object[] {
                    path.ToDoubleCollection(),
                    radiusOfSphere ?? Calvobex.GoogleMap.Utilities.GeoConstants.EarthRadius
                }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously computes the destination point from the originating <paramref name="from"/> <see cref="LatLng"/> point given a distance and a heading in degrees clockwise along a great circle.
        /// </summary>
        /// <param name="from">A <see cref="LatLng"/> point from/source coordinates.</param>
        /// <param name="distance">A <see cref="double"/> representing the distance in meters.</param>
        /// <param name="heading">A <see cref="double"/> representing the heading in degrees clockwise from north.</param>
        /// <param name="radiusOfSphere">[Optional] A <see cref="double"/> representing the Earth's radius of sphere in meters.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="LatLng"/> object representing <paramref name="from"/> <see cref="LatLng"/> offset along heading <paramref name="heading"/> by distance <paramref name="distance"/>.</returns>
        public async Task<LatLng> ComputeOffsetAsync(LatLng from, double distance, double heading, double? radiusOfSphere = null)
        {
            ensureInitialized.Invoke();

            // The offset is computed as distance divided by sphere radius, so for a given number
            // of meters a larger radius moves the point less.
            LatLng execRes = await scriptInvoker.GetLatLngAsync(
                "gsm.geometry.computeOffset",
                new object[] {
                    from.Lat,
                    from.Lng,
                    distance,
                    heading,
                    radiusOfSphere ?? Calvobex.GoogleMap.Utilities.GeoConstants.EarthRadius
                }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously returns the location of origin when provided with a <see cref="LatLng"/> destination, meters travelled and original heading. Headings are expressed in degrees clockwise from North. This function returns null when no solution is available.
        /// </summary>
        /// <param name="to">A <see cref="LatLng"/> point to/destination coordinates.</param>
        /// <param name="distance">A <see cref="double"/> representing the distance in meters.</param>
        /// <param name="heading">A <see cref="double"/> representing the heading in degrees clockwise from north.</param>
        /// <param name="radiusOfSphere">[Optional] A <see cref="double"/> representing the Earth's radius of sphere in meters.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="LatLng"/> object representing the <see cref="LatLng"/> originating point when provided with a <paramref name="to"/> <see cref="LatLng"/> destination, meters travelled <paramref name="distance"/> and original heading <paramref name="heading"/> clockwise from North.</returns>
        public async Task<LatLng> ComputeOffsetOriginAsync(LatLng to, double distance, double heading, double? radiusOfSphere = null)
        {
            ensureInitialized.Invoke();

            // The result is passed through without a null check, so whatever InvokeLatLngAsync
            // produces when there is no solution reaches the caller unchanged.
            LatLng execRes = await scriptInvoker.GetLatLngAsync(
                "gsm.geometry.computeOffsetOrigin",
                new object[] {
                    to.Lat,
                    to.Lng,
                    distance,
                    heading,
                    radiusOfSphere ?? Calvobex.GoogleMap.Utilities.GeoConstants.EarthRadius
                }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously returns the <see cref="LatLng"/> located a given <paramref name="fraction"/> of the way between these two <see cref="LatLng"/> points.
        /// </summary>
        /// <param name="from">A <see cref="LatLng"/> point from/source coordinates.</param>
        /// <param name="to">A <see cref="LatLng"/> point to/destination coordinates.</param>
        /// <param name="fraction">A <see cref="double"/> representing the required fraction between <paramref name="from"/> and <paramref name="to"/>.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="LatLng"/> object representing the interpolated point that lies on a great circle between <paramref name="from"/> and <paramref name="to"/>.</returns>
        public async Task<LatLng> InterpolateAsync(LatLng from, LatLng to, double fraction)
        {
            ensureInitialized.Invoke();

            // No sphere radius is passed because the fraction picks a point along the great circle
            // in angular terms. The fraction itself is not range-checked here, so values outside
            // 0..1 reach the script as they are.
            LatLng execRes = await scriptInvoker.GetLatLngAsync(
                 "gsm.geometry.interpolate",
                new object[] {
                    from.Lat,
                    from.Lng,
                    to.Lat,
                    to.Lng,
                    fraction
                }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously returns <c>true</c> if the given <see cref="LatLng"/> lies inside the <see cref="Polygon"/>, or <c>false</c> otherwise. The <see cref="Polygon"/> is always considered closed, regardless of whether the last point is equal to the first or not. Inside is defined as not containing the South Pole - the South Pole is always outside.
        /// <br /><br />
        /// The function uses the ray casting algorithm.
        /// </summary>
        /// <param name="point">A <see cref="LatLng"/> coordinates object.</param>
        /// <param name="polygon">A <see cref="Polygon"/> object.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="bool"/> set to <c>true</c> if the given <see cref="LatLng"/> lies inside the <see cref="Polygon"/> <paramref name="polygon"/>.</returns>
        public async Task<bool> ContainsLocationAsync(LatLng point, Polygon polygon)
        {
            ensureInitialized.Invoke();

            // All of the polygon's paths are sent through PathsConverter, not just the first one,
            // so inner rings are part of the test.
            bool execRes = await scriptInvoker.GetBoolAsync(
                  "gsm.geometry.containsLocation",
                 new object[] {
                    point.Lat,
                    point.Lng,
                    PathsConverter.ToDoubleCollection(polygon.Paths)
                 }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously returns <c>true</c> when this point <paramref name="point"/> lies on the given <paramref name="polyline"/> within the specified tolerance expressed in <c>double</c> value.
        /// <br /><br />
        /// Important: If you have multiple objects too close to the given <paramref name="point"/> with the same <paramref name="tolerance"/> value, there's no guarantee of the order in which matches are returned. Keep the tolerance values as small as possible.
        /// </summary>
        /// <param name="point">A <see cref="LatLng"/> coordinates object.</param>
        /// <param name="polyline">A <see cref="Polyline"/> object.</param>
        /// <param name="tolerance">[Optional] A <see cref="double"/> value representing the tolerance in degrees.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="bool"/> set to <c>true</c> if the given <see cref="LatLng"/> is over the <see cref="Polyline"/> within a given tolerance.</returns>
        public async Task<bool> IsLocationOnEdgeAsync(LatLng point, Polyline polyline, double tolerance = 1e-9)
        {
            // The default tolerance of 1e-9 is in degrees. Along a meridian that is roughly 0.1
            // mm, since one degree is about 111 km, so only points practically on the line match.
            ensureInitialized.Invoke();

            // A polyline has a single Path, so it uses the path's own conversion. The polygon
            // overload below uses PathsConverter on all paths instead.
            bool execRes = await scriptInvoker.GetBoolAsync(
                 "gsm.geometry.isLocationOnEdge",
                new object[] {
                    point.Lat,
                    point.Lng,
                    polyline.Path.ToDoubleCollection(),
                    tolerance
                }
            );

            return execRes;
        }

        /// <summary>
        /// Asynchronously returns <c>true</c> when this point <paramref name="point"/> lies within the given <paramref name="polygon"/> within the specified tolerance expressed in <c>double</c> value.
        /// <br /><br />
        /// Important: If you have multiple objects too close to the given <paramref name="point"/> with the same <paramref name="tolerance"/> value, there's no guarantee of the order in which matches are returned. Keep the tolerance values as small as possible.
        /// </summary>
        /// <param name="point">A <see cref="LatLng"/> coordinates object.</param>
        /// <param name="polygon">A <see cref="Polygon"/> object.</param>
        /// <param name="tolerance">[Optional] A <see cref="double"/> value representing the tolerance in degrees.</param>
        /// <returns>A <see cref="Task"/> with a <see cref="bool"/> set to <c>true</c> if the given <see cref="LatLng"/> is over the <see cref="Polygon"/> within a given tolerance.</returns>
        public async Task<bool> IsLocationOnEdgeAsync(LatLng point, Polygon polygon, double tolerance = 1e-9)
        {
            ensureInitialized.Invoke();

            // This uses the same script function as the polyline overload. Here the edge data is
            // the multi-path collection, so the script has to accept both shapes under one name.
            bool execRes = await scriptInvoker.GetBoolAsync(
                "gsm.geometry.isLocationOnEdge",
                new object[] {
                    point.Lat,
                    point.Lng,
                    PathsConverter.ToDoubleCollection(polygon.Paths),
                    tolerance
                }
            );

            return execRes;
        }
    }
}
