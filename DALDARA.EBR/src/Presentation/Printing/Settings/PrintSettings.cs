/*
 * Page layout settings stored in inches, with DIP views computed through PrintHelper. The
 * validation subclass adds flags for discrepancies and deleted detonators.
 */
namespace DALDARA.EBR.Presentation.Printing.Settings
{
    using System.Windows;

    public class EStarReportPrintSettings : PrintSettings
    {
    }

    public class EStarValidationReportPrintSettings : PrintSettings
    {
        public bool IncludeSummaryOfDiscrepancies { get; set; }
        public bool IncludeDeletedDetonators { get; set; }
    }

    public class PrintSettings
    {
        public Size PageSizeInches { get; set; }

        /// <summary>
        /// Derived on each read: 8.5 x 11 inches gives 816 x 1056 DIPs. Setting it converts back to
        /// inches and replaces PageSizeInches.
        /// </summary>
        public Size PageSizeDIPs
        {
            get { return new Size(PrintHelper.InchesToDIPs(this.PageSizeInches.Width), PrintHelper.InchesToDIPs(this.PageSizeInches.Height)); }
            set { this.PageSizeInches = new Size(PrintHelper.DIPsToInches(value.Width), PrintHelper.DIPsToInches(value.Height)); }
        }

        public double MarginInches { get; set; }

        public double MarginDIPs
        {
            // A 0.20 inch margin gives 19.2 DIPs.
            get { return PrintHelper.InchesToDIPs(this.MarginInches); }
        }
    }
}
