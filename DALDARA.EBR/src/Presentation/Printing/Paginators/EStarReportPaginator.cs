/*
 * Lays the E*Star report out as WPF pages for printing. BuildPages measures a front page holding
 * the header, fills the rest of it with table rows, and then cuts the remaining rows into
 * table-only pages. PaginateItems keys each page by its zero-based index to a deferred builder.
 * GetPage runs that builder, which wraps the page with the footer at the page size. Changing
 * PageSize runs the whole pagination again, so all pages and the page count follow the new size.
 */
namespace DALDARA.EBR.Presentation.Printing.Paginators
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using DALDARA.EBR.Presentation.Printing.Settings;
    using DALDARA.EBR.Presentation.Reports.BlastReport;
    using DALDARA.EBR.Presentation.Reports.EStarReport;
    using DALDARA.EBR.ViewModel;
    using logger.zennevia;

    /// <summary>
    /// Paginates the E*Star report like the leakage and location reports: a front page with the
    /// header and as many rows as fit, then table-only pages, each above the footer.
    /// </summary>
    public sealed class EStarReportPaginator : DisposableReportPaginator
    {
        private readonly EStarReportPrintSettings _printSettings;
        private readonly PrintVM _printVm;
        private int _pageCount;
        /// <summary>
        /// Zero-based page index to a builder of that page; a builder runs on each GetPage call,
        /// not once.
        /// </summary>
        private readonly Dictionary<int, Func<DocumentPage>> _pagination = new Dictionary<int, Func<DocumentPage>>();

        public EStarReportPaginator(EStarReportPrintSettings printSettings, PrintVM printVm)
        {
            _printSettings = printSettings;
            _printVm = printVm;
            PaginateItems();
        }

        /// <summary>
        /// Must run before any GetPage, since PageCount and GetPage read only what it stores here.
        /// </summary>
        private void PaginateItems()
        {
            _pagination.Clear();
            var pages = BuildPages();
            _pageCount = pages.Count;
            for (int i = 0; i < pages.Count; i++)
            {
                int pageNumber = i + 1;
                var page = pages[i];
                // The lambda captures page and pageNumber from this pass of the loop, so each page
                // keeps its own number. PageCount is read when the page is generated.
                _pagination.Add(i, () => GenerateReportPage(page, new PrintPageInfo
                {
                    DataContext = _printVm,
                    PageSize = _printSettings.PageSizeDIPs,
                    Margin = _printSettings.MarginDIPs,
                    PageNumber = pageNumber,
                    PageCount = _pageCount
                }));
            }
        }

        private List<FrameworkElement> BuildPages()
        {
            var pages = new List<FrameworkElement>();

            // 25 DIPs stay free for the footer.
            double pageHeight = _printSettings.PageSizeDIPs.Height - _printSettings.MarginDIPs * 2 - 25;
            double pageWidth = _printSettings.PageSizeDIPs.Width - _printSettings.MarginDIPs * 2;
            var pageSize = new Size(pageWidth, pageHeight);
            var pageRect = new Rect(new Point(0, 0), pageSize);

            var frontPage = new Grid { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Top };
            frontPage.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            frontPage.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var header = new EStarReportHeaderUC(_printVm);
            frontPage.Children.Add(header);
            // The header is measured alone so that ActualHeight gives the height left for the
            // table below it.
            frontPage.Measure(pageSize);
            frontPage.Arrange(pageRect);
            frontPage.UpdateLayout();
            pages.Add(frontPage);

            var tableSize = new Size(pageWidth, pageHeight - frontPage.ActualHeight);
            var tableRect = new Rect(new Point(0, 0), tableSize);

            // One row per distinct detonator of the design, the logger and the blasting machine.
            var snapshots = _printVm.ElectronicDetonators.Select(x => new DetonatorSnapshot(x))
                .Concat(_printVm.srEDetLoggers.Select(x => new DetonatorSnapshot(x)))
                .Concat(_printVm.srEDetBMs.Select(x => new DetonatorSnapshot(x)))
                .GroupBy(x => x.GroupByObject)
                .Select(x => x.OrderBy(z => z.DetNum).First())
                .ToArray();
            // Each detonator appears once, sorted by DetNum. Every row gets the whole list through
            // AllReportItems.
            var items = snapshots.Select(x => new EStarReportTableItemViewModel(x, _printVm)).OrderBy(x => x.Model.DetNum).ToList();
            items.ForEach(i => i.AllReportItems = items);

            // Rows are 20 DIPs; the table keeps 20 DIPs above it on the front page.
            int firstPageCount = Math.Max(0, (int)Math.Floor((tableSize.Height - 20) / 20.0));
            // If the header leaves less than 40 DIPs, the front page holds only the header and
            // every row moves to the following pages.
            if (firstPageCount > 0)
            {
                var firstTable = NewTablePage(tableSize, tableRect, items.Take(firstPageCount));
                firstTable.Margin = new Thickness(0, 20, 0, 0);
                Grid.SetRow(firstTable, 1);
                frontPage.Children.Add(firstTable);
            }

            // Rows per table-only page, for example a 700 DIP content height gives 35 rows. The
            // loop below starts after the rows already on the front page, so each row appears
            // once.
            int perPage = (int)Math.Floor(pageHeight / 20.0);
            for (int start = firstPageCount; start < items.Count; start += perPage)
                pages.Add(NewTablePage(pageSize, pageRect, items.Skip(start).Take(perPage).ToList()));

            return pages;
        }

        /// <summary>
        /// Measures and arranges the table at the given size, so the element has a layout before it
        /// is printed.
        /// </summary>
        private static Grid NewTablePage(Size pageSize, Rect arrangeRect, IEnumerable<EStarReportTableItemViewModel> itemsOnPage)
        {
            var tablePage = new Grid { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Top };
            var table = new EStarReportTableUC();
            table.Items.ItemsSource = itemsOnPage;
            tablePage.Children.Add(table);
            tablePage.Measure(pageSize);
            tablePage.Arrange(arrangeRect);
            tablePage.UpdateLayout();
            return tablePage;
        }

        private DocumentPage GenerateReportPage(FrameworkElement visual, PrintPageInfo printPageInfo)
        {
            // Applied on each generation, so the page margin replaces the 20 DIP top margin set on
            // the front table. That table sits inside the front page grid, so its own spacing from
            // the header stays.
            visual.Margin = new Thickness(printPageInfo.Margin);

            var pageRect = new Rect(new Point(0, 0), printPageInfo.PageSize);
            var border = new Border { Width = printPageInfo.PageSize.Width, Height = printPageInfo.PageSize.Height };
            var pageGrid = new Grid();
            border.Child = pageGrid;
            // The 25 DIP bottom margin keeps the content clear of the footer, matching the 25 DIPs
            // subtracted in BuildPages.
            var content = new Grid { Margin = new Thickness(0, 0, 0, 25) };
            // A WPF element can have only one parent. Generating the same page again would fail
            // unless it is first removed from the grid of the previous call.
            var previousHolder = System.Windows.Media.VisualTreeHelper.GetParent(visual) as Panel;
            if (previousHolder != null) previousHolder.Children.Remove(visual);
            content.Children.Add(visual);
            pageGrid.Children.Add(content);
            pageGrid.Children.Add(new PrintableBlastReportFooterUC(printPageInfo, _printVm)
            {
                VerticalAlignment = VerticalAlignment.Bottom,
                Margin = new Thickness(printPageInfo.Margin)
            });

            // Layout is forced here because the page is printed without ever being shown in a
            // window.
            border.Measure(printPageInfo.PageSize);
            border.Arrange(pageRect);
            border.UpdateLayout();

            return new DocumentPage(border, printPageInfo.PageSize, Rect.Empty, Rect.Empty);
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            Func<DocumentPage> page;
            // Keys are zero-based like GetPage's argument. An unknown index gives a placeholder
            // page rather than an exception.
            return _pagination.TryGetValue(pageNumber, out page) ? page() : new DocumentPage(new TextBlock(new Run("Missing Page")));
        }

        /// <summary>
        /// Always true, because the constructor finishes pagination before any page is requested.
        /// </summary>
        public override bool IsPageCountValid => true;

        public override int PageCount => _pageCount;

        public override Size PageSize
        {
            get { return _printSettings.PageSizeDIPs; }
            set
            {
                // Setting an equal size leaves the pagination as it is.
                if (!_printSettings.PageSizeDIPs.Equals(value))
                {
                    _printSettings.PageSizeDIPs = value;
                    PaginateItems();
                }
            }
        }

        public override IDocumentPaginatorSource Source => null;

        public override void Dispose()
        {
        }
    }
}
