/*
 * Top-down camera framing: attitude -90, heading 0 and bank 0 point Camera1 straight down.
 * FitIntoView then frames every borehole's StartPosition. Nothing happens when Camera1 is null.
 */
using Ab3d.Cameras;
using System.Linq;
using WpfApp.Util;

namespace WpfApp.Model.Blast.Configuration
{
    public class SurfaceCamera : CameraConfiguration
    {
        public override void CenterView(Blast blast)
        {
            var camera1 = blast.GetXaml().Camera1;

            if (camera1 != null)
            {

                camera1.Attitude = -90;
                camera1.Heading = 0;
                camera1.Bank = 0;
                camera1.FitIntoView(blast.Boreholes.Select(x => x.StartPosition.ToAb4dBase()).ToList(), true, 2, true);

            }
        }
    }
}
