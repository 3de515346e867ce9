/*
 * Turns report view models into an on-screen print preview. Each public preview method hands
 * PrintPreview a factory for a report paginator. PrintPreview renders that paginator into an XPS
 * document held in memory, reads back the fixed document sequence and shows it modally in
 * PrintPreviewDialog. The inch/DIP conversions here are also used by the print settings classes.
 */
namespace DALDARA.EBR.Presentation.Printing
{
    using DALDARA.EBR.Presentation.Printing.Dialogs;
    using DALDARA.EBR.Presentation.Printing.Paginators;
    using DALDARA.EBR.Presentation.Printing.Settings;
    using System;
    using System.IO;
    using System.IO.Packaging;
    using System.Printing;
    using System.Windows;
    using System.Windows.Forms.Integration;
    using System.Windows.Xps;
    using System.Windows.Xps.Packaging;
    using System.Linq.Expressions;

    public static class PrintHelper
    {
        /// <summary>
        /// Letter-size page with 0.2 inch margins, shared by every preview method. The validation
        /// report is given its page size and margin from here as separate values rather than the
        /// settings object.
        /// </summary>
        private static readonly EStarReportPrintSettings printSettings = new EStarReportPrintSettings
        {
            PageSizeInches = new Size(8.5, 11.0),
            MarginInches = 0.20,
        };

        public static readonly Size A4PaperSizeInches = new Size(8.5, 11.0);

        public static double InchesToDIPs(double value)
        {
            if (double.IsNaN(value))
                throw new ArgumentOutOfRangeException("value", "Value must not be NaN.");

            // WPF device-independent units are 1/96 inch, so 8.5 inches gives 816.
            return value * 96.0;
        }

        public static double DIPsToInches(double value)
        {
            if (double.IsNaN(value))
                throw new ArgumentOutOfRangeException("value", "Value must not be NaN.");

            // Inverse of InchesToDIPs: 1056 DIPs gives 11 inches.
            return value / 96.0;
        }

        public static void PrintPreviewEStarReport(logger.zennevia.PrintVM printVm)
        {
            PrintPreview(() => new EStarReportPaginator(printSettings, printVm));
        }

        public static void PrintPreviewEStarValidationReport(logger.zennevia.PrintVM vm, bool includeDetailsSection, bool includeDiscrepanciesSection)
        {
            PrintPreview(() => new EStarValidationReportPaginator(vm, true, printSettings.PageSizeInches, printSettings.MarginInches, includeDetailsSection, includeDiscrepanciesSection));
        }

        public static void PrintPreviewEStarLeakageReport(logger.zennevia.PrintVM printVm)
        {
            PrintPreview(() => new EStarLeakageReportPaginator(printSettings, printVm));
        }

        public static void PrintPreviewEStarLocationReport(logger.zennevia.PrintVM printVm)
        {
            PrintPreview(() => new EStarLocationReportPaginator(printSettings, printVm));
        }

        /// <summary>
        /// Compiling and invoking the expression builds the paginator only once the package is
        /// registered. Disposing it after the dialog closes keeps it alive for the whole preview.
        /// </summary>
        private static void PrintPreview(Expression<Func<DisposableReportPaginator>> paginatorFunc)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (Package package = Package.Open(memoryStream, FileMode.Create, FileAccess.ReadWrite))
                {
                    var packageUri = "memorystream://data.xps";

                    var uri = new Uri(packageUri);

                    try
                    {
                        // Registering the package under this URI lets the XpsDocument, given the
                        // same URI string, resolve it. The finally block removes it again, because
                        // a second registration of the same URI would fail on the next preview.
                        PackageStore.AddPackage(uri, package);

                        using (XpsDocument doc = new XpsDocument(package, CompressionOption.Maximum, packageUri))
                        {
                            var ticket = new PrintTicket() ;

                            using (DisposableReportPaginator reportPaginator = paginatorFunc.Compile()())
                            {
                                // The ticket's media size follows the paginator's page size, so
                                // the XPS pages match the report layout.
                                ticket.PageMediaSize = new PageMediaSize(reportPaginator.PageSize.Width, reportPaginator.PageSize.Height);

                                XpsDocumentWriter writer = XpsDocument.CreateXpsDocumentWriter(doc);
                                writer.Write(reportPaginator, ticket);
                                // The fixed sequence is read before the document is closed. The
                                // memory stream behind it stays open until the modal dialog
                                // returns.
                                var fixedSequence = doc.GetFixedDocumentSequence();
                                doc.Close();

                                PrintPreviewDialog dialog = new PrintPreviewDialog(fixedSequence);
                                // Lets the WPF window receive keyboard input when it is opened
                                // from a Windows Forms host.
                                ElementHost.EnableModelessKeyboardInterop(dialog);
                                // Resets any Windows Forms wait cursor before the modal dialog
                                // blocks this thread.
                                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                dialog.ShowDialog();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        PackageStore.RemovePackage(uri);
                    }
                }
            }
        }
    }
}
