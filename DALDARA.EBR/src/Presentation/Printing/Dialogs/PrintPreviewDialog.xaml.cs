/*
 * Window that previews a paginated document. The constructor loads the XAML and makes the document
 * its data context, so bindings in the XAML read from it. IsBusy is a bindable flag that defaults
 * to false.
 */
namespace DALDARA.EBR.Presentation.Printing.Dialogs
{
    using System.Windows;
    using System.Windows.Documents;

    /// <summary>
    /// Interaction logic for PrintPreviewDialog.xaml
    /// </summary>
    public partial class PrintPreviewDialog : Window
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register("IsBusy", typeof(bool), typeof(PrintPreviewDialog), new UIPropertyMetadata(false));

        public PrintPreviewDialog(IDocumentPaginatorSource document)
        {
            InitializeComponent();

            this.DataContext = document;
        }

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        internal DocumentPaginator paginator { get; set; }
    }
}
