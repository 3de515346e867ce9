/*
 * Plain data for one printed page: its data context, size, margin, and its number within the total
 * page count.
 */
namespace DALDARA.EBR.Presentation.Printing
{
    using System.Windows;

    public class PrintPageInfo
    {
        public object DataContext { get; set; }
        public Size PageSize { get; set; }
        public double Margin { get; set; }
        public int PageNumber { get; set; }
        public int PageCount { get; set; }
    }

}
