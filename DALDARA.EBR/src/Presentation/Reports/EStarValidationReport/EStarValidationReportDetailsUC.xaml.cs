/*
 * Builds the validation report details control, applying its template and binding it to the given
 * validation report page view model.
 */
using System.Windows.Controls;
using DALDARA.EBR.ViewModel;

namespace DALDARA.EBR.Presentation.Reports.EStarValidationReport
{
    /// <summary>
    /// Interaction logic for EStarValidationReportDetailsUC.xaml
    /// </summary>
    public partial class EStarValidationReportDetailsUC : UserControl
    {
        public EStarValidationReportDetailsUC(EStarValidationReportPageViewModel vm)
        {
            InitializeComponent();
            // The template is applied first, so its visual tree exists before DataContext drives
            // the bindings.
            this.ApplyTemplate();
            this.DataContext = vm;
        }
    }
}
