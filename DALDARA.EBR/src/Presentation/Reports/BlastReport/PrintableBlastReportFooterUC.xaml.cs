/*
 * Provides the WPF footer for a printed blast report, exposing print date, page number, page count
 * and blast number as dependency properties for the XAML to bind. The parameterless constructor
 * sets today's date and zero pages. The other copies the page values from a PrintPageInfo and the
 * blast name from a PrintVM.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DALDARA.EBR.Presentation.Printing;
using logger.zennevia;

namespace DALDARA.EBR.Presentation.Reports.BlastReport
{
    /// <summary>
    /// Interaction logic for PrintableBlastReportFooterUC.xaml
    /// </summary>
    public partial class PrintableBlastReportFooterUC : UserControl
    {
        /// <summary>
        /// The default is an empty string, so a bound date shows blank until it is set.
        /// </summary>
        public static readonly DependencyProperty PrintDateProperty = 
            DependencyProperty.Register("PrintDate", typeof(string), typeof(PrintableBlastReportFooterUC), new UIPropertyMetadata(""));
        public string PrintDate
        {
            get { return (string)GetValue(PrintDateProperty); }
            set { SetValue(PrintDateProperty, value); }
        }

        public static readonly DependencyProperty PageNumberProperty =
            DependencyProperty.Register("PageNumber", typeof(int), typeof(PrintableBlastReportFooterUC), new UIPropertyMetadata(0));
        public int PageNumber
        {
            get { return (int)GetValue(PageNumberProperty); }
            set { SetValue(PageNumberProperty, value); }
        }

        public static readonly DependencyProperty PageCountProperty =
            DependencyProperty.Register("PageCount", typeof(int), typeof(PrintableBlastReportFooterUC), new UIPropertyMetadata(0));
        public int PageCount
        {
            get { return (int)GetValue(PageCountProperty); }
            set { SetValue(PageCountProperty, value); }
        }

        /// <summary>
        /// Registered with empty metadata, so its default value is null, unlike the other three
        /// properties.
        /// </summary>
        public static readonly DependencyProperty BlastNumberProperty =
            DependencyProperty.Register("BlastNumber", typeof(string), typeof(PrintableBlastReportFooterUC), new UIPropertyMetadata());
        public string BlastNumber
        {
            get { return (string)GetValue(BlastNumberProperty); }
            set { SetValue(BlastNumberProperty, value); }
        }

        public PrintableBlastReportFooterUC()
        {
            InitializeComponent();
            // Only the date part is used, formatted with the current culture's short date pattern
            // when the control is built. A footer created before midnight keeps that day.
            PrintDate = DateTime.Now.Date.ToShortDateString();
            PageNumber = 0;
            PageCount = 0;
        }
        /// <summary>
        /// Both arguments are dereferenced without a null check, so passing null throws a
        /// NullReferenceException.
        /// </summary>
        public PrintableBlastReportFooterUC(PrintPageInfo printPageInfo, PrintVM vm)
        {
            InitializeComponent();
            PrintDate = DateTime.Now.Date.ToShortDateString();
            PageNumber = printPageInfo.PageNumber;
            PageCount = printPageInfo.PageCount;
            // The footer's BlastNumber is filled from the view model's BlastName.
            BlastNumber = vm.BlastName;

        }
    }
}
