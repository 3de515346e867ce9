using System.Windows;

namespace DALDARA.EBR.Presentation.Dialogs
{
    /// <summary>
    /// Interaction logic for ReportDialog.xaml
    /// </summary>
    public partial class ReportDialog : Window
    {
        public ReportDialog()
        {
            // InitializeComponent loads ReportDialog.xaml, which declares no content for this
            // window.
            InitializeComponent();
        }
    }
}
