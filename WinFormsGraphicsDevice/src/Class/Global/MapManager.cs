/*
 * Provides one shared Map from the Calvobex.GoogleMap library, created on the first access to
 * Instance, and lets callers set its zoom and center. Creation first calls the library's static
 * Map.Initialize with the Portuguese (Portugal) culture and the key constants, then constructs the
 * Map.
 */
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.GeoData;
using System;
using System.Threading.Tasks;

namespace WinFormsGraphicsDevice.Class.Global
{
    public class MapManager
    {
        private const string GoogleApiKey = "your_api_key";
        private const string MapId = "Your Map ID";
        private static readonly string CalvobexGoogleMapLicenseKey = "KEY";

        private static MapManager _instance;
        private static readonly object _lock = new object();

        public Map Map { get; private set; }

        private MapManager()
        {
            Map = InitializeMap();
        }

        public static MapManager Instance
        {
            get
            {
                // The lock makes concurrent first accesses create only one MapManager. Every later
                // read also takes the lock.
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new MapManager();
                    }
                    return _instance;
                }
            }
        }

        private Map InitializeMap()
        {
            // Initialize runs before the constructor so the new Map starts with this culture and
            // these keys.
            Map.Initialize(ECultureType.Portuguese_Portugal, CalvobexGoogleMapLicenseKey, GoogleApiKey, MapId);
            return new Map();
        }

        public async Task SetMapViewAsync(double lat, double lng, int zoom)
        {
            // The zoom is awaited before the center is set, so the two calls never overlap.
            await Map.SetMapZoomAsync(zoom);
            LatLng myLatLng = new LatLng(lat, lng);
            await Map.SetMapCenterAsync(myLatLng.Lat, myLatLng.Lng);
        }
    }
}
