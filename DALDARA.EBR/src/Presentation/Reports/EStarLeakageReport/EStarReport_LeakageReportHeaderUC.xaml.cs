/*
 * Builds the leakage report header control, applying its template before binding it to the given
 * PrintVM.
 */
using System.Windows.Controls;
using logger.zennevia;

namespace DALDARA.EBR.Presentation.Reports.EStarLeakageReport
{
    /// <summary>
    /// Interaction logic for EStarLeakageReportHeaderUC.xaml
    /// </summary>
    public partial class EStarLeakageReportHeaderUC : UserControl
    {
        public EStarLeakageReportHeaderUC(PrintVM vm)
        {
            InitializeComponent();
            // ApplyTemplate builds the visual tree now instead of waiting for a layout pass.
            this.ApplyTemplate();
            this.DataContext = vm;
        }
    }
}
