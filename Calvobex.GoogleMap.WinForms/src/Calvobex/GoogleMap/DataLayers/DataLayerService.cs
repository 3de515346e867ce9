/*
 * Exposes a DataLayer built from the same event raiser that the base service receives together
 * with the script bridge.
 */
namespace Calvobex.GoogleMap.DataLayers
{
    public class DataLayerService : DataLayerServiceBase
    {
        #region 构造方法

        internal DataLayerService(ScriptBridge javascript, DataFeatureEventRaiser innerServices) : base(javascript, innerServices)
        {
            this.DataLayer = new DataLayer(innerServices);
        }

        #endregion

        #region 属性

        public DataLayer DataLayer { get; private set; }

        #endregion

    }
}
