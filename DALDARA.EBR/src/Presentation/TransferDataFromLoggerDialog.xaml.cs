/*
 * Provides a window that attaches itself to its view model whenever DataContext changes. It hands
 * the view model the window's Dispatcher and closes when the view model raises RequestClose. A
 * button click also closes the window directly.
 */
using System.Windows;
using DALDARA.EBR.ViewModel;

namespace DALDARA.EBR.Presentation
{
    /// <summary>
    /// Interaction logic for TransferDataFromLoggerDialog.xaml
    /// </summary>
    public partial class TransferDataFromLoggerDialog : Window
    {
        public TransferDataFromLoggerDialog()
        {
            InitializeComponent();
            DataContextChanged += TransferDataFromLoggerDialog_DataContextChanged;
        }

        private void TransferDataFromLoggerDialog_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TransferDataFromLoggerDialogViewModel vm = DataContext as TransferDataFromLoggerDialogViewModel;
            // A null data context, or one of any other type, is ignored.
            if (vm == null)
                return;
            // Gives the view model this window's Dispatcher.
            vm.Dispatcher = this.Dispatcher;
            vm.RequestClose += Vm_RequestClose;

        }

        private void Vm_RequestClose(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closes the window directly, without going through the view model.
        /// </summary>
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
