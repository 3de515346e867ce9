using System.Windows.Controls;

namespace DALDARA.EBR.Presentation.Reports.EStarValidationReport
{
    /// <summary>
    /// Interaction logic for EStarReportDeletedHeaderUC.xaml
    /// </summary>
    public partial class EStarReportDeletedHeaderUC : UserControl
    {
        public EStarReportDeletedHeaderUC()
        {
            // Builds the control from its XAML, the deleted section's title.
            InitializeComponent();
        }
    }
}
