using System;
using System.IO;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.DataLayers
{
    /// <summary>
    /// A base abstract class for supporting data layer features.
    /// </summary>
    public abstract class DataLayerBase 
    {

        private readonly DataFeatureEventRaiser _googleMapProDrawing;

        internal DataLayerBase(DataFeatureEventRaiser googleMapProDrawing)
        {

           _googleMapProDrawing = googleMapProDrawing;

        }

        internal void RaiseDataLayerAddFeatureEvent(dynamic extendedGeometry, string id, dynamic properties)
        {
            _googleMapProDrawing.RaiseDataLayerAddFeatureEvent(extendedGeometry,id,properties);
        }

        internal void RaiseDataLayerRemoveFeatureEvent(dynamic extendedGeometry, string id, dynamic properties)
        {
            _googleMapProDrawing.RaiseDataLayerRemoveFeatureEvent(extendedGeometry,id,properties);
        }

        internal void RaiseDataLayerFeatureMouseClickEvent(dynamic extendedGeometry, string id, dynamic properties, double x, double y, double lat, double lng, Calvobex.GoogleMap.Events.MouseButtonOption @option)
        {
            _googleMapProDrawing.RaiseDataLayerFeatureMouseClickEvent(extendedGeometry, id, properties,x,y,lat,lng,option);
        }

        internal void RaiseDataLayerFeatureMouseDoubleClickEvent(dynamic extendedGeometry, string id, dynamic properties, double x, double y, double lat, double lng)
        {
            _googleMapProDrawing.RaiseDataLayerFeatureMouseDoubleClickEvent(extendedGeometry,id,properties,x,y,lat,lng);
        }

        internal void RaiseDataLayerFeatureMouseDownEvent(dynamic extendedGeometry, string id, dynamic properties, double x, double y, double lat, double lng)
        {
            _googleMapProDrawing.RaiseDataLayerFeatureMouseDownEvent(extendedGeometry, id, properties, x, y, lat, lng);
        }

        internal void RaiseDataLayerFeatureMouseOutEvent(dynamic extendedGeometry, string id, dynamic properties, double x, double y, double lat, double lng)
        {
            _googleMapProDrawing.RaiseDataLayerFeatureMouseOutEvent(extendedGeometry, id, properties, x, y, lat, lng);
        }
        
        internal void RaiseDataLayerFeatureMouseOverEvent(dynamic extendedGeometry, string id, dynamic properties, double x, double y, double lat, double lng)
        {
            _googleMapProDrawing.RaiseDataLayerFeatureMouseOverEvent(extendedGeometry, id, properties, x, y, lat, lng);
        }

        internal void RaiseDataLayerFeatureMouseUpEvent(dynamic extendedGeometry, string id, dynamic properties, double x, double y, double lat, double lng)
        {
            _googleMapProDrawing.RaiseDataLayerFeatureMouseUpEvent(extendedGeometry, id, properties, x, y, lat, lng);
        }

        /// <summary>
        /// Load geoJson from a web address
        /// </summary>
        /// <param name="url">The web url for the json file</param>
        public void LoadGeoJsonFromWeb(string url)
        {
            if (string.IsNullOrEmpty(url)) return;
            _googleMapProDrawing.ScriptHost.EnsureReady();
            _googleMapProDrawing.CallScriptWithText(url);
        }

        /// <summary>
        /// Load geojson from a local path. Note: Due to security purposes file not found will be thrown if the
        /// file not fond. In most cases its because the file is located in a secure location. If you are getting file not found errors.
        /// It may be because the location does not have full access.
        /// </summary>
        /// <param name="fullPath">The json file path</param>
        public void LoadGeoJsonFromFile(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath)) return;
            string geoJsonString = System.IO.File.ReadAllText(fullPath).Replace("\\","\\\\");
            
            _googleMapProDrawing.ScriptHost.EnsureReady();
            _googleMapProDrawing.CallScriptWithLabel(geoJsonString);
        }

        /// <summary>
        /// Adds a DataFeature to the data layer. 
        /// </summary>
        /// <param name="dataFeature">The data feature added</param>
        public void AddDataFeature(DataFeature dataFeature)
        {
            if (dataFeature==null || dataFeature.Geometry==null) return;
            _googleMapProDrawing.ScriptHost.EnsureReady();
            string geoJsonString = _googleMapProDrawing.GetDataFeatures(dataFeature);
            _googleMapProDrawing.CallScriptWithLabel(geoJsonString);
        }

        /// <summary>
        /// Gets the count of DataFeature items
        /// </summary>
        /// <returns></returns>
        public int GetDataFeatureCollectionCount()
        {
            var dataFeatures = _googleMapProDrawing.DataFeatures;
            if (_googleMapProDrawing.DataFeatures == null || dataFeatures==null) return 0;
            return dataFeatures.Count;
        }

        /// <summary>
        /// Gets the DataFeature at a given index
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public DataFeature GetDataFeature(int idx)
        {
            if (_googleMapProDrawing.DataFeatures == null || idx < 0 || idx >= _googleMapProDrawing.DataFeatures.Count) return null;
            var dataFeatures = _googleMapProDrawing.DataFeatures;
            return dataFeatures[idx];
        }

        /// <summary>
        /// Removes a data feature at a given index
        /// </summary>
        /// <param name="idx"></param>
        public void RemoveDataFeature(int idx)
        {
            if (_googleMapProDrawing.DataFeatures == null || idx < 0 || idx >= _googleMapProDrawing.DataFeatures.Count) return;
            _googleMapProDrawing.RemoveFeature(idx);
        }

        /// <summary>
        /// Clears all DataFeatures
        /// </summary>
        public void ClearDataFeatures()
        {
           _googleMapProDrawing.RemoveAllFeatures();
        }

        /// <summary>
        /// Overrides the style for a specific data feature.
        /// </summary>
        /// <param name="dataFeatureIndex">The index of the data feature.</param>
        /// <param name="styleOptions">The style options to override the current dataFeature's style</param>
        public void OverrideStyle(int dataFeatureIndex, StyleOptions styleOptions)
        {
            int count = _googleMapProDrawing.DataFeatures.Count;
            if (dataFeatureIndex >=0 && dataFeatureIndex < count)
            {
                if (styleOptions==null) return;
                _googleMapProDrawing.ScriptHost.EnsureReady();
                _googleMapProDrawing.SetFeatureStyle(dataFeatureIndex,styleOptions);
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Sets the style options for the entire data layer of this instance.
        /// </summary>
        /// <param name="styleOptions">The StyleOptions object was style the DataLayer</param>
        public void SetStyle(StyleOptions styleOptions)
        {
            if (styleOptions == null) return;
            _googleMapProDrawing.ScriptHost.EnsureReady();
            _googleMapProDrawing.SetStyle(styleOptions);
        }

        /// <summary>
        /// Reverts the style to default for a specific data feature .
        /// </summary>
        /// <param name="dataFeatureIndex">The index of the dataFeature</param>
        public void RevertStyle(int dataFeatureIndex)
        {
            var count = _googleMapProDrawing.DataFeatures.Count;
            if (dataFeatureIndex >= 0 && dataFeatureIndex < count)
            {
                _googleMapProDrawing.ScriptHost.EnsureReady();
                _googleMapProDrawing.CallScriptWithIndex(dataFeatureIndex);
            }
        }

        /// <summary>
        /// Gets the last StyleOption set by SetStyle
        /// </summary>
        /// <returns>The StyleOption</returns>
        public async Task<StyleOptions> GetStyleAsync()
        {
            _googleMapProDrawing.ScriptHost.EnsureReady();
            var x = _googleMapProDrawing.GetStylesAsync();
            var styleOption = await x;

            return styleOption;
        }
    }
}
