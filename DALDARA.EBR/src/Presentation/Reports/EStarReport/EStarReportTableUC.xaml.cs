/*
 * Builds the report table control and applies its template immediately; it sets no data context.
 */
using System.Windows.Controls;

namespace DALDARA.EBR.Presentation.Reports.EStarReport
{
    /// <summary>
    /// Interaction logic for EStarReportTableUC.xaml
    /// </summary>
    public partial class EStarReportTableUC : UserControl
    {
        public EStarReportTableUC()
        {
            InitializeComponent();
            // Builds the visual tree from the template now.
            this.ApplyTemplate();
        }
    }
}
