/*
 * Lays out a report as fixed-size printed pages. The first page holds a header control and as many
 * table rows as fit beneath it, and table-only pages follow for the remaining rows. The
 * constructor and the PageSize setter run the whole layout eagerly, measuring WPF elements to
 * learn how much height is left, and store one deferred page factory per zero-based index. GetPage
 * runs that factory, which wraps the prepared element in a page-sized border with a footer and
 * returns it as a DocumentPage. Row capacity comes from a fixed 20-DIP row height, not from the
 * measured table.
 */
namespace DALDARA.EBR.Presentation.Printing.Paginators
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Printing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using DALDARA.EBR.Presentation.Printing.Settings;
    using DALDARA.EBR.ViewModel;
    using log4net;
    using logger.zennevia;

    public sealed class EStarLeakageReportPaginator : DisposableReportPaginator
    {
        private readonly EStarReportPrintSettings _printSettings;
        private readonly logger.zennevia.PrintVM _printVm;
        /// <summary>
        /// Total page count, written once pagination finishes; the page factories read this field
        /// when they run, so every footer sees the final total.
        /// </summary>
        private int _pageCount;
        private bool _disposed;
        /// <summary>
        /// Maps a zero-based page index to a factory that builds that page on demand; it is cleared
        /// and refilled on every repagination.
        /// </summary>
        private readonly Dictionary<int, Func<DocumentPage>> _pagination = new Dictionary<int, Func<DocumentPage>>();

        public EStarLeakageReportPaginator(EStarReportPrintSettings printSettings, PrintVM printVm)
        {
            _printSettings = printSettings;
            _printVm = printVm;
            // Pagination happens here, before any GetPage call, which is why IsPageCountValid can
            // return true unconditionally.
            PaginateItems();
        }

        private void PaginateItems()
        {
            // Resetting both the count and the map lets the PageSize setter call this again
            // without keeping pages from the old size.
            _pageCount = 0;
            _pagination.Clear();
            _pageCount += PaginateFrontPage(_pageCount);
        }

        private int PaginateFrontPage(int startingPageIndex)
        {
            var pages = PaginateFrontPageAndTablePages();

            for (int i = 0; i < pages.Count; i++)
            {
                // The footer number is one-based while the dictionary key is zero-based; with
                // starting index 0, the third page gets key 2 and number 3. Copying into locals
                // matters because a for-loop variable is shared across iterations, so the lambdas
                // would otherwise all see its final value.
                int pageNumber = startingPageIndex + 1 + i;
                var page = pages[i];
                // Only the factory is stored; the DocumentPage and its footer are built each time
                // GetPage asks, and PageCount is read from the field at that moment.
                _pagination.Add(startingPageIndex + i, () =>
                    GenerateReportPage(page, new PrintPageInfo
                    {
                        PageSize = _printSettings.PageSizeDIPs,
                        Margin = _printSettings.MarginDIPs,
                        PageNumber = pageNumber,
                        PageCount = _pageCount
                    }));
            }

            return pages.Count;
        }

        private List<FrameworkElement> PaginateFrontPageAndTablePages()
        {
            var outputPages = new List<FrameworkElement>();

            // 25 DIPs are reserved for the footer, matching the bottom margin of the content grid
            // in WrapVisualWithHeaderAndFooter; for example, an 816x1056 page with 48-DIP margins
            // leaves 720x935.
            double availablePageHeight = _printSettings.PageSizeDIPs.Height - _printSettings.MarginDIPs * 2 - 25;
            double availablePageWidth = _printSettings.PageSizeDIPs.Width - _printSettings.MarginDIPs * 2;

            Size availablePageSizeDips = new Size(availablePageWidth, availablePageHeight);
            Rect arrangeRip = new Rect(new Point(0, 0), availablePageSizeDips);

            Grid frontPage = new Grid
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Top
            };

            frontPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) });

            // header
            var header = new DALDARA.EBR.Presentation.Reports.EStarLeakageReport.EStarLeakageReportHeaderUC(_printVm);
            Grid.SetRow(header, 0);
            frontPage.Children.Add(header);

            // measure out the front page header
            frontPage.Measure(availablePageSizeDips);
            // The header must be laid out now so that ActualHeight holds its rendered height,
            // which decides how much of the first page is left for rows.
            frontPage.Arrange(arrangeRip);
            frontPage.InvalidateVisual();
            frontPage.UpdateLayout();

            // This can be negative when the header is taller than the available area, and the
            // clamp below then turns it into zero first-page rows.
            var availableTableHeightDIPs = availablePageHeight - frontPage.ActualHeight;
            Size availableTableSizeDips = new Size(availablePageWidth, availableTableHeightDIPs);
            Rect arrangeTableRip = new Rect(new Point(0, 0), availableTableSizeDips);

            outputPages.Add(frontPage);

            // table
            frontPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) });

            // Rows from the three collections are merged and grouped by GroupByObject, and only
            // the lowest DetNum of each group is kept, so duplicates across collections yield a
            // single row.
            var snapshots = _printVm.ElectronicDetonators.Select(x => new DetonatorSnapshot(x))
                .Concat(_printVm.srEDetLoggers.Select(x => new DetonatorSnapshot(x)))
                .Concat(_printVm.srEDetBMs.Select(x => new DetonatorSnapshot(x)))
                .GroupBy(x => x.GroupByObject)
                .Select(x => x.OrderBy(z => z.DetNum).First())
                .ToArray();

            // put into EStarReportTableItemViewModel
            var items = snapshots.Select(edet => new EStarReportTableItemViewModel(edet, _printVm)).OrderBy(d => d.Model.DetNum).ToList();
            // Every row view model receives the full list, not only the rows of its own page.
            items.ForEach(i => i.AllReportItems = items);

            // items on the first page
            int firstPageItemCount = (int)Math.Floor((availableTableHeightDIPs - 20) / 20.0);
            // Capacity assumes 20 DIPs per row after a 20-DIP gap above the table (its top
            // margin); 300 DIPs left gives floor(280/20) = 14 rows, while anything under 20 gives
            // a negative count that is clamped to 0 here.
            if (firstPageItemCount < 0)
                firstPageItemCount = 0;

            // With no room for rows, the front page carries only the header and every row goes to
            // later pages.
            if (firstPageItemCount > 0)
            {
                frontPage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) });

                // Take is lazy, so the table enumerates the first N items when its layout runs.
                var firstTable = NewTablePage(availableTableSizeDips, arrangeTableRip, items.Take(firstPageItemCount));
                firstTable.Margin = new Thickness(0, 20, 0, 0);
                firstTable.HorizontalAlignment = HorizontalAlignment.Center;
                firstTable.VerticalAlignment = VerticalAlignment.Top;

                firstTable.Measure(availableTableSizeDips);
                firstTable.Arrange(arrangeTableRip);
                firstTable.InvalidateVisual();
                firstTable.UpdateLayout();

                // Row index 2 places the table after the two Auto rows added above; row 1 holds
                // nothing and so takes no height.
                Grid.SetRow(firstTable, 2);
                frontPage.Children.Add(firstTable);
            }

            // full page items
            var itemsPerFullPage = (int)Math.Floor(availablePageHeight / 20.0);

            // Full pages have no header, so their capacity uses the whole available height; with
            // 935 DIPs that is floor(935/20) = 46 rows.
            var itemsForTablePage = new Collection<EStarReportTableItemViewModel>();

            for (int itemCount = firstPageItemCount; itemCount < snapshots.Count(); itemCount++)
            {
                // A page is flushed when the offset past the first-page rows reaches a nonzero
                // multiple of the full-page capacity, and the current item then starts the next
                // page. With 14 first-page rows, 46 rows per page and 100 rows, indexes 14-59 fill
                // page 2 and indexes 60-99 (40 rows) are left for the final page.
                if ((itemCount - firstPageItemCount) % itemsPerFullPage == 0 && itemCount - firstPageItemCount != 0)
                {
                    outputPages.Add(NewTablePage(availablePageSizeDips, arrangeRip, itemsForTablePage));
                    itemsForTablePage = new Collection<EStarReportTableItemViewModel>();
                    itemsForTablePage.Add(items.ElementAt(itemCount));
                }
                else
                {
                    itemsForTablePage.Add(items.ElementAt(itemCount));
                }
            }

            // if any items are left on the last page
            if (itemsForTablePage.Any())
                outputPages.Add(NewTablePage(availablePageSizeDips, arrangeRip, itemsForTablePage));

            // The list starts with the front page even when there are no rows at all.
            return outputPages;
        }

        /// <summary>
        /// Builds a centered grid holding one table control bound to the given rows, with layout
        /// forced at the given size.
        /// </summary>
        private Grid NewTablePage(Size pageSize, Rect arrangeRect, IEnumerable<EStarReportTableItemViewModel> itemsOnPage)
        {
            var tablePage = new Grid
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Top
            };

            tablePage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) });

            tablePage.Measure(pageSize);
            tablePage.Arrange(arrangeRect);
            tablePage.InvalidateVisual();
            tablePage.UpdateLayout();

            var itemsUC = new DALDARA.EBR.Presentation.Reports.EStarLeakageReport.EStarLeakageReportTableUC();
            // The table shows exactly the rows passed in and is laid out immediately at the page
            // size.
            itemsUC.Items.ItemsSource = itemsOnPage;

            itemsUC.HorizontalAlignment = HorizontalAlignment.Center;
            itemsUC.VerticalAlignment = VerticalAlignment.Top;

            itemsUC.Measure(pageSize);
            itemsUC.Arrange(arrangeRect);
            itemsUC.InvalidateVisual();
            itemsUC.UpdateLayout();

            tablePage.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) });

            tablePage.Children.Add(itemsUC);
            // The table sits in row 0; the second Auto row added above stays empty.
            Grid.SetRow(itemsUC, 0);
            return tablePage;
        }

        /// <summary>
        /// Keys are zero-based; an index with no factory yields a page showing only the text
        /// Missing Page instead of throwing.
        /// </summary>
        public override DocumentPage GetPage(int pageNumber)
        {
            Func<DocumentPage> func = null;
            if (_pagination.ContainsKey(pageNumber))
                func = _pagination[pageNumber];

            if (func == null)
                return new DocumentPage(new TextBlock(new Run("Missing Page")));
            // The page is rebuilt on every call, so printing twice wraps the same element again.
            return func();
        }

        public override bool IsPageCountValid => true;

        public override int PageCount => _pageCount;

        public override Size PageSize
        {
            get { return _printSettings.PageSizeDIPs; }
            set
            {
                // Only a real size change triggers repagination, which rebuilds every page element
                // from scratch; the margin setting is left unchanged.
                if (!_printSettings.PageSizeDIPs.Equals(value))
                {
                    _printSettings.PageSizeDIPs = value;
                    PaginateItems();
                }
            }
        }

        public override IDocumentPaginatorSource Source => null;

        /// <summary>
        /// Stretches the element, gives it the print margin on every side and wraps it with the
        /// footer; the returned page has the full page size and empty bleed and content boxes.
        /// </summary>
        public DocumentPage GenerateReportPage(FrameworkElement visual, PrintPageInfo printPageInfo)
        {
            visual.HorizontalAlignment = HorizontalAlignment.Stretch;
            visual.VerticalAlignment = VerticalAlignment.Top;

            visual.Margin = new Thickness(printPageInfo.Margin);

            // This is the only call shown, and it requests neither rotation nor an after-wrap
            // action.
            var visualWithPageInfo = WrapVisualWithHeaderAndFooter(visual, printPageInfo, null, false);

            return new DocumentPage(visualWithPageInfo, printPageInfo.PageSize, Rect.Empty, Rect.Empty);
        }

        /// <summary>
        /// Wraps up element above the page footer.
        /// </summary>
        /// <param name="element">Element to wrap</param>
        /// <param name="printPageInfo">Page size, margin and page numbering of the page</param>
        /// <param name="onAfterWrapped">Action to execute after element was wrapped</param>
        /// <param name="autoRotate">
        /// True if wrapped element will be rotated on 270 degree
        /// if it has Width greater than Height. False if rotation
        /// is not needed.
        /// </param>
        /// <param name="forceRotate">
        /// True if wrapped element will be rotated on 270 degree anyway.
        /// False if rotation depends on autoRotate only.
        ///</param>
        private Visual WrapVisualWithHeaderAndFooter(UIElement element, PrintPageInfo printPageInfo, Action onAfterWrapped, bool autoRotate, bool forceRotate = false)
        {
            var pageSize = printPageInfo.PageSize;
            var arrangeRect = new Rect(new Point(0, 0), pageSize);

            // The border is fixed to the page size so that the bottom-aligned footer lands at the
            // foot of the page.
            var border = new Border
            {
                Width = pageSize.Width,
                Height = pageSize.Height,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
            };

            var pageGrid = new Grid { VerticalAlignment = VerticalAlignment.Stretch, HorizontalAlignment = HorizontalAlignment.Stretch };
            border.Child = pageGrid;

            // footer will be displayed at the bottom of the page
            var footer = new DALDARA.EBR.Presentation.Reports.BlastReport.PrintableBlastReportFooterUC(printPageInfo, _printVm)
            {
                DataContext = printPageInfo.DataContext,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Bottom,
                Margin = new Thickness(printPageInfo.Margin)
            };

            // the element above the footer
            var dynamicGrid = new Grid { VerticalAlignment = VerticalAlignment.Stretch, HorizontalAlignment = HorizontalAlignment.Stretch, Margin = new Thickness(0, 0, 0, 25) };
            // An element can have only one parent, and GetPage reuses the same element on every
            // call, so it is detached from the grid that held it the previous time.
            var previousHolder = VisualTreeHelper.GetParent(element) as Panel;
            if (previousHolder != null) previousHolder.Children.Remove(element);
            dynamicGrid.Children.Add(element);

            pageGrid.Children.Add(dynamicGrid);
            // Both children share the grid's single cell; the content grid's 25-DIP bottom margin
            // keeps the element clear of the footer.
            pageGrid.Children.Add(footer);

            border.Measure(pageSize);
            border.Arrange(arrangeRect);
            border.InvalidateVisual();
            // This first layout pass gives the element a real ActualWidth and ActualHeight for the
            // rotation check below.
            border.UpdateLayout();

            if (onAfterWrapped != null)
                onAfterWrapped();

            var shouldBeRotated = forceRotate;
            var fe = element as FrameworkElement;
            // Auto-rotation applies only to wider-than-tall FrameworkElements; any other element
            // is rotated only when forceRotate is true.
            if (autoRotate && fe != null && fe.ActualWidth > fe.ActualHeight)
                shouldBeRotated = true;

            if (shouldBeRotated)
                dynamicGrid.LayoutTransform = new RotateTransform(270,0.5,0.5);

            border.Measure(pageSize);
            border.Arrange(arrangeRect);
            border.InvalidateVisual();
            // The second pass lays the page out again so that a newly applied LayoutTransform
            // takes effect before the visual is returned.
            border.UpdateLayout();

            return border;
        }

        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The flag turns every Dispose call after the first into a no-op.
            if (!_disposed)
            {
                if (disposing)
                {
                }

                _disposed = true;
            }
        }
    }
}
