using System.Windows;
using System.Windows.Controls;
using WpfApp.View._3D_environment;
using WpfApp.ViewModel;

namespace WpfApp.View.DragConnection
{
    /// <summary>
    /// The drag &amp; connect dialog: start time, delay and isoline interval of new drag
    /// connections, and the buttons that apply the times to the boreholes.
    /// </summary>
    public partial class DragConnectionView : UserControl
    {
        public readonly DragConnectionViewModel viewModel;

        public DragConnectionView(UserControl3DComponent userControl3D, MainViewModel mainViewModel)
        {
            InitializeComponent();
            viewModel = new DragConnectionViewModel(() => userControl3D.UserControl3DComponentViewModel.Blast);
            DataContext = viewModel;
            // The dialog counts as open while its window shows it.
            IsVisibleChanged += (sender, e) => viewModel.IsOpen = IsVisible;
        }

        private void ApplyButton_Click(object sender, RoutedEventArgs e) => viewModel.Apply();

        private void DeactivateButton_Click(object sender, RoutedEventArgs e) => viewModel.DeactivateNonConnected();

        private void ClearAllButton_Click(object sender, RoutedEventArgs e) => viewModel.ClearAllDragConnections();
    }
}
