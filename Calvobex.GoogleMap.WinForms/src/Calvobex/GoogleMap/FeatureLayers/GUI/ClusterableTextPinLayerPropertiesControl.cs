namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    using System.Linq;
    using System.Windows.Forms;

    using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
    using Calvobex.GoogleMap.GUI.Events;

    public partial class ClusterableTextPinLayerPropertiesControl : UserControl
    {
        /// <summary>
        /// Text of the button once the properties have been changed
        /// </summary>
        private const string ApplyText = "Apply";

        /// <summary>
        /// Layer to be edited
        /// </summary>
        private ClusterableTextPinLayer layer;

        /// <summary>
        /// Set while the controls are being filled from the layer
        /// </summary>
        private bool isProcessing;
    }
}
