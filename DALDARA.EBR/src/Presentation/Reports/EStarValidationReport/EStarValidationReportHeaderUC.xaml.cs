/*
 * Validation report header control that exposes a bindable boolean, ShowDiscrepanciesHeader, for
 * its markup and callers to set.
 */
using System.Windows;
using System.Windows.Controls;

namespace DALDARA.EBR.Presentation.Reports.EStarValidationReport
{
    public partial class EStarValidationReportHeaderUC : UserControl
    {
        public bool ShowDiscrepanciesHeader
        {
            get { return (bool)GetValue(ShowDiscrepanciesHeaderProperty); }
            set { SetValue(ShowDiscrepanciesHeaderProperty, value); }
        }

        /// <summary>
        /// Defaults to false when nothing sets or binds it; bindings and styles set it directly,
        /// bypassing the wrapper property above.
        /// </summary>
        public static readonly DependencyProperty ShowDiscrepanciesHeaderProperty =
            DependencyProperty.Register("ShowDiscrepanciesHeader", typeof(bool), typeof(EStarValidationReportHeaderUC), new UIPropertyMetadata(false));

        public EStarValidationReportHeaderUC()
        {
            InitializeComponent();
        }
    }
}
