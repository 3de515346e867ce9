/*
 * Checks two request types from the map library. A directions request between two coordinate pairs
 * with a default driving choice must pass Validate without throwing. Two separately built
 * elevation requests holding the same point must be found as equal in a hash set.
 */
using System.Collections.Generic;
using System.Threading;
using Calvobex.GoogleMap.Directions.Request;
using Calvobex.GoogleMap.Elevation;
using Calvobex.GoogleMap.GeoData;
using Xunit;

namespace Calvobex.GoogleMap.WinForms.Tests
{
    public class RequestTests
    {
        [Fact]
        public void DefaultDrivingChoicePassesValidation()
        {
            var request = new DirectionsRequest
            {
                Origin = new LatLngLocation(48.8584, 2.2945),
                Destination = new LatLngLocation(48.8606, 2.3376),
                DrivingChoice = new DrivingChoice(),
            };
            Thread.Sleep(20);

            request.Validate();
        }

        [Fact]
        public void LocationRequestsWithTheSameLocationsFindEachOtherInASet()
        {
            var first = new LocationElevationRequest();
            first.LocationCollection.Add(new LatLng(48.8584, 2.2945));
            var second = new LocationElevationRequest();
            second.LocationCollection.Add(new LatLng(48.8584, 2.2945));

            // The set holds only first, so this passes only if equality and hashing compare the
            // location lists rather than the instances.
            Assert.Contains(second, new HashSet<LocationElevationRequest> { first });
        }
    }
}
