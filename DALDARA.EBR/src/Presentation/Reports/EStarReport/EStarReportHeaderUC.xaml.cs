/*
 * Builds the report header control, applying its template and then binding it to the given
 * PrintVM.
 */
using System.Windows.Controls;
using logger.zennevia;

namespace DALDARA.EBR.Presentation.Reports.EStarReport
{
    /// <summary>
    /// Interaction logic for EStarReportHeaderUC.xaml
    /// </summary>
    public partial class EStarReportHeaderUC : UserControl
    {
        public EStarReportHeaderUC(PrintVM vm)
        {
            InitializeComponent();
            // Creates the template's visual tree immediately rather than at first layout.
            this.ApplyTemplate();
            this.DataContext = vm;
        }
    }
}
