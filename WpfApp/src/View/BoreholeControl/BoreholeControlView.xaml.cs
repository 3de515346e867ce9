using System.Windows.Controls;

namespace WpfApp.View.BoreholeControl
{
    /// <summary>
    /// The borehole control window's content: text size, isoline interval and what is shown.
    /// </summary>
    public partial class BoreholeControlView : UserControl
    {
        public BoreholeControlView(BoreholeControlViewModel viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            DataContext = viewModel;
        }

        public BoreholeControlViewModel ViewModel { get; }
    }
}
