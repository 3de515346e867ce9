/*
 * Wraps a set of geometry calculations as async methods that each take the same two steps: call
 * EnsureGeometryLibrary on the calculator's MapService, then await the matching MapRouteCalculator
 * method and return its result unchanged. The single calculator held in the field is shared by
 * every call.
 */
using System;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.GeoData;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Geometry
{
	/// <summary>
	/// Provides services to perform operations against geometry input.
	/// </summary>
	public class GeometryService
    {
        #region Private fields
        /// <summary>
        /// Assigned once in the constructor and never replaced; every method reads both MapService
        /// and its calculation from this instance.
        /// </summary>
        private readonly MapRouteCalculator _calculator;
        #endregion

        #region Constructor
        /// <summary>
        /// The calculator is stored without a null check, so a null argument only fails when a
        /// method first dereferences it.
        /// </summary>
        internal GeometryService(MapRouteCalculator calculator)
        {
            _calculator = calculator;
        }
        #endregion

        #region Method
        /// <summary>
        /// Compute the distance (in meters) between two points (on the earth, which is assumed to be a sphere)
        /// </summary>
        public async Task<double> ComputeDistanceAsync(LatLng from, LatLng to)
        {
            _calculator.MapService.EnsureGeometryLibrary();
            return await _calculator.ComputeDistanceBetweenAsync(from, to);
        }

        public async Task<double> ComputeAreaAsync(Path path)
        {
            _calculator.MapService.EnsureGeometryLibrary();
            return await _calculator.ComputePathAreaAsync(path);
        }

        public async Task<double> ComputeLengthAsync(Path path)
        {
            _calculator.MapService.EnsureGeometryLibrary();
            return await _calculator.MeasurePathAsync(path);
        }

        public async Task<LatLng> ComputeOffsetOriginAsync(LatLng to, double distance, double heading)
        {
            _calculator.MapService.EnsureGeometryLibrary();
            return await _calculator.ProjectPointAsync(to, distance, heading);
        }

        /// <summary>
        /// This is awaited like the others despite lacking the Async suffix.
        /// </summary>
        public async Task<double> ComputeSignedArea(Path path)
        {
            _calculator.MapService.EnsureGeometryLibrary();
            return await _calculator.MeasureRouteAsync(path);
        }

        /// <summary>
        /// Fraction is passed on with no range check here.
        /// </summary>
        public async Task<LatLng> InterpolateAsync(LatLng from, LatLng to, double fraction)
        {
            _calculator.MapService.EnsureGeometryLibrary();
            return await _calculator.InterpolatePointAsync(from, to, fraction);
        }

        public async Task<bool> ContainsLocationAsync(LatLng point, Polygon polygon)
        {
            _calculator.MapService.EnsureGeometryLibrary();
            return await _calculator.ContainsPointAsync(point, polygon);
        }

        #endregion
    }
}
