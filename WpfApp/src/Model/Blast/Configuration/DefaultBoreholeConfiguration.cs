/*
 * Default values for new boreholes and their labels: real and visual diameter, font size, three
 * production colours, and flags for showing number, label and timing. The colours are stored as
 * strings from Color.ToString(), a hex form, so they serialise as plain JSON text. The default
 * diameter equals Borehole's initial 0.102.
 */
using Ab3d.Visuals;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using WpfApp.Util;

namespace WpfApp.Model.Blast.Configuration
{
    public abstract class DefaultBoreholeConfiguration : SaveConfigurationManager
    {
        protected DefaultBoreholeConfiguration()
        {

        }

        public double DefaultDiameter { get; set; } = 0.102;
        public double DefaultVisualDiameter { get; set; } = 2;

        public double DefaultFontSize { get; set; } = 0.005;

        public string Color1ProductionBorehole { get; set; } = Colors.Gray.ToString();
        public string Color2ProductionBorehole { get; set; } = Colors.Pink.ToString();
        public string Color3ProductionBorehole { get; set; } = Colors.Red.ToString();

        public bool ShowNumber { get; set; } = true;

        public bool ShowLabel { get; set; } = true;

        public bool ShowTiming { get; set; } = true;
    }



}
