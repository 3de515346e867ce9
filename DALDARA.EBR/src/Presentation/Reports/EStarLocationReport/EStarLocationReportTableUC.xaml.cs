/*
 * Builds the location report table control and applies its template at once; it sets no data
 * context of its own.
 */
using System.Windows.Controls;

namespace DALDARA.EBR.Presentation.Reports.EStarLocationReport
{
    /// <summary>
    /// Interaction logic for EStarLocationReportTableUC.xaml
    /// </summary>
    public partial class EStarLocationReportTableUC : UserControl
    {
        public EStarLocationReportTableUC()
        {
            InitializeComponent();
            // Forces the template's visual tree to exist before the control is used.
            this.ApplyTemplate();
        }
    }
}
