/*
 * User control for the leakage report table. It loads its XAML and applies its template in the
 * constructor, so the template's visual tree exists before the control is first laid out.
 */
namespace DALDARA.EBR.Presentation.Reports.EStarLeakageReport
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for EStarLeakageReportTableUC.xaml
    /// </summary>
    public partial class EStarLeakageReportTableUC : UserControl
    {
        public EStarLeakageReportTableUC()
        {
            InitializeComponent();
            this.ApplyTemplate();
        }
    }
}
