/*
 * Builds the location report header control, applying its template and then binding it to the
 * given PrintVM.
 */
using System.Windows.Controls;
using logger.zennevia;

namespace DALDARA.EBR.Presentation.Reports.EStarLocationReport
{
    /// <summary>
    /// Interaction logic for EStarLocationReportHeaderUC.xaml
    /// </summary>
    public partial class EStarLocationReportHeaderUC : UserControl
    {
        public EStarLocationReportHeaderUC(PrintVM vm)
        {
            InitializeComponent();
            // ApplyTemplate creates the template's visual tree immediately; DataContext is set
            // afterwards.
            this.ApplyTemplate();
            this.DataContext = vm;
        }
    }
}
