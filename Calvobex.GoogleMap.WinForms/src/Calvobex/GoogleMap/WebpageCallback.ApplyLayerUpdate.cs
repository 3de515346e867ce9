using System.Windows.Forms;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// Outils pour le callback du web browser
    /// </summary>
    public partial class WebpageCallback
    {
        /// <summary>
        /// Transmet un événement souris secondaire de la page à la collection de couches
        /// </summary>
        private void ApplyLayerUpdate(dynamic a)
        {
            FeatureLayerCollection layers = this.map.FeatureLayerCollection;

            layers.RaiseFeatureMouseSecondaryEvent
            (
                (string)a.kg,
                (int)a.ei,
                (double)a.e,
                (double)a.w,
                (double)a.n,
                (double)a.s
            );
        }

        /// <summary>
        /// Transmet un événement souris de la page à la collection de couches
        /// </summary>
        private void ApplyAltLayerUpdate(dynamic a)
        {
            FeatureLayerCollection layers = this.map.FeatureLayerCollection;

            layers.RaiseFeatureMouseIntEvent
            (
                (string)a.kg,
                (int)a.ei,
                (double)a.e,
                (double)a.w,
                (double)a.n,
                (double)a.s
            );
        }
    }
}
