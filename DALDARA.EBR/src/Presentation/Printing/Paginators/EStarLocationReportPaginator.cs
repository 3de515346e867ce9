/*
 * Lays out a printable WPF report of detonators: a first page with a header and as many table rows
 * as fit beneath it, then table-only pages for the rest. Layout runs in the constructor and again
 * whenever PageSize changes. It builds and measures every page visual up front and stores one page
 * factory per zero-based index. GetPage calls that factory, which places the stored visual with a
 * footer on a full-page border. Row capacity assumes each table row is 20 DIPs tall.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using DALDARA.EBR.Presentation.Printing.Settings;
using DALDARA.EBR.Presentation.Reports.BlastReport;
using DALDARA.EBR.Presentation.Reports.EStarLocationReport;
using DALDARA.EBR.ViewModel;
using logger.zennevia;

namespace DALDARA.EBR.Presentation.Printing.Paginators
{
    public sealed class EStarLocationReportPaginator : DisposableReportPaginator
    {
        // inputs
        private readonly EStarReportPrintSettings _printSettings;
        private readonly PrintVM _printVm;

        // outputs and local vars
        private int _pageCount;
        private bool _disposed;
        /// <summary>
        /// Maps a zero-based page index to a factory that builds that page on demand; only the
        /// footer wrapping is deferred, since the page visuals already exist.
        /// </summary>
        private readonly Dictionary<int, Func<DocumentPage>> _pagination = new Dictionary<int, Func<DocumentPage>>();

        public EStarLocationReportPaginator(EStarReportPrintSettings printSettings, PrintVM printVm)
        {
            _printSettings = printSettings;
            _printVm = printVm;
            // Pagination finishes here, so PageCount and IsPageCountValid are correct as soon as
            // construction returns.
            PaginateItems();
        }

        private void PaginateItems()
        {
            // Clearing first lets a PageSize change rebuild the dictionary without duplicate-key
            // failures from Add.
            _pagination.Clear();
            _pageCount = 0;
            _pageCount += PaginateFrontPage(_pageCount);
        }

        private int PaginateFrontPage(int startingPageIndex)
        {
            var frontPageUpdatingTablesVisuals = PaginateFrontPageAndTablePages();
            for (int i = 0; i < frontPageUpdatingTablesVisuals.Count; i++)
            {
                // Page numbers shown on the page are one-based, while dictionary keys are
                // zero-based.
                int pageNumber = startingPageIndex + 1 + i;
                var page = frontPageUpdatingTablesVisuals[i];
                // The lambda captures the per-iteration locals page and pageNumber, but reads
                // _pageCount only when invoked; by then PaginateItems has stored the final total.
                _pagination.Add(startingPageIndex + i, () => GenerateReportPage(
                    page,
                    new PrintPageInfo
                    {
                        PageSize = _printSettings.PageSizeDIPs,
                        Margin = _printSettings.MarginDIPs,
                        PageNumber = pageNumber,
                        PageCount = _pageCount,
                    }));
            }
            // The header page is always in the list, so this is at least 1 even when there are no
            // detonators.
            return frontPageUpdatingTablesVisuals.Count;
        }

        private List<FrameworkElement> PaginateFrontPageAndTablePages()
        {
            var finalList = new List<FrameworkElement>();

            // The 25 DIPs subtracted here match the bottom margin the wrapper reserves for the
            // footer. For example, a 1056-tall page with 48 margins gives 1056 - 96 - 25 = 935.
            var visualHeight = _printSettings.PageSizeDIPs.Height - _printSettings.MarginDIPs * 2 - 25;
            var visualWidth = _printSettings.PageSizeDIPs.Width - _printSettings.MarginDIPs * 2;
            var visualSize = new Size(visualWidth, visualHeight);
            var finalRenderRect = new Rect(new Point(0, 0), visualSize);

            var masterGridForHeaderAndTable = new Grid();
            masterGridForHeaderAndTable.HorizontalAlignment = HorizontalAlignment.Stretch;
            masterGridForHeaderAndTable.VerticalAlignment = VerticalAlignment.Top;

            masterGridForHeaderAndTable.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) });

            var headerUC = new EStarLocationReportHeaderUC(_printVm);
            Grid.SetRow(headerUC, 0);
            masterGridForHeaderAndTable.Children.Add(headerUC);

            // The header must be measured and arranged before its ActualHeight can be read to size
            // the table area below it.
            masterGridForHeaderAndTable.Measure(visualSize);
            masterGridForHeaderAndTable.Arrange(finalRenderRect);
            masterGridForHeaderAndTable.InvalidateVisual();
            masterGridForHeaderAndTable.UpdateLayout();

            var visualHeightTable = visualHeight - masterGridForHeaderAndTable.ActualHeight;
            var visualSizeTable = new Size(visualWidth, visualHeightTable);
            var finalRenderRectTable = new Rect(new Point(0, 0), visualSizeTable);

            finalList.Add(masterGridForHeaderAndTable);

            masterGridForHeaderAndTable.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) });

            // Merges the three detonator sources into snapshots and groups them by GroupByObject,
            // keeping only the lowest DetNum per group, so duplicates across sources print once.
            var allDetonators = _printVm.ElectronicDetonators.Select(x => new DetonatorSnapshot(x)).Concat(_printVm.srEDetLoggers.Select(x => new DetonatorSnapshot(x))).Concat(_printVm.srEDetBMs.Select(x => new DetonatorSnapshot(x))).GroupBy(x => x.GroupByObject).Select(x => x.OrderBy(z => z.DetNum).First()).ToArray();
            
            var itemsToPaginate = allDetonators.Select(edet => new EStarReportTableItemViewModel(edet, _printVm)).OrderBy(d => d.Model.DetNum).ToList();
            // Every row gets a reference to the complete sorted list, not just the rows on its own
            // page.
            itemsToPaginate.ForEach(i => i.AllReportItems = itemsToPaginate);

            // Twenty DIPs go to the table's top margin and each row takes 20. A remaining height
            // of 500 gives floor(480 / 20) = 24 rows; a header taller than the space gives a
            // negative result, which is clamped to 0.
            int itemsOnFirstTablePage = (int)Math.Floor((visualHeightTable - 20) / 20);
            if (itemsOnFirstTablePage < 0) itemsOnFirstTablePage = 0;

            // generate a first page that has the header and part of the table on it as well. this one doesn't get marked as all being in a group.
            if (itemsOnFirstTablePage > 0)
            {
                // This adds a third auto row, so the table lands in row 2 and row 1 stays empty.
                masterGridForHeaderAndTable.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) });

                // If fewer items exist than fit, Take returns them all and the loop below does not
                // run.
                var footerUC = NewTablePage(visualSizeTable, finalRenderRectTable, itemsToPaginate.Take(itemsOnFirstTablePage));
                footerUC.Margin = new Thickness(0, 20, 0, 0);
                footerUC.HorizontalAlignment = HorizontalAlignment.Center;
                footerUC.VerticalAlignment = VerticalAlignment.Top;
                footerUC.Measure(visualSizeTable);
                footerUC.Arrange(finalRenderRectTable);
                footerUC.InvalidateVisual();
                footerUC.UpdateLayout();

                Grid.SetRow(footerUC, 2);
                masterGridForHeaderAndTable.Children.Add(footerUC);
            }

            // Table-only pages use the full content height. With 935 DIPs, floor(935 / 20) gives
            // 46 rows per page.
            int detonatorsPerPage = (int)Math.Floor(visualHeight / 20);

            // generate other pages that have just part of the table on it. these get marked as a group.
            var currentGroup = new System.Collections.ObjectModel.Collection<EStarReportTableItemViewModel>();
            // The loop bound equals the itemsToPaginate count, because the Select that builds it
            // keeps one item per detonator.
            for (int i = itemsOnFirstTablePage; i < allDetonators.Count(); i++)
            {
                // A page is flushed every detonatorsPerPage items after the first-page ones. With
                // 24 on the first page, 46 per page and 100 items, the flush at i = 70 emits items
                // 24 to 69, and the 30 left are emitted after the loop.
                if (((i - itemsOnFirstTablePage) % detonatorsPerPage == 0) && ((i - itemsOnFirstTablePage) != 0))
                {
                    finalList.Add(NewTablePage(visualSize, finalRenderRect, currentGroup));
                    currentGroup = new System.Collections.ObjectModel.Collection<EStarReportTableItemViewModel>();
                    currentGroup.Add(itemsToPaginate.ElementAt(i));
                }
                else currentGroup.Add(itemsToPaginate.ElementAt(i));
            }

            // This emits the final partial page, and skips it when every item fit on earlier
            // pages.
            if (currentGroup.Any()) finalList.Add(NewTablePage(visualSize, finalRenderRect, currentGroup));

            return finalList;
        }

        /// <summary>
        /// Builds a grid holding one table control bound to the given items. The outer grid is laid
        /// out before the table is added, and the table is laid out on its own with the same size
        /// and rectangle.
        /// </summary>
        private Grid NewTablePage(Size pageSize, Rect arrangeRect, IEnumerable<EStarReportTableItemViewModel> itemsOnPage)
        {
            var tableMasterGrid = new Grid();
            tableMasterGrid.HorizontalAlignment = HorizontalAlignment.Center;
            tableMasterGrid.VerticalAlignment = VerticalAlignment.Top;
            tableMasterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) });
            tableMasterGrid.Measure(pageSize);
            tableMasterGrid.Arrange(arrangeRect);
            tableMasterGrid.InvalidateVisual();
            tableMasterGrid.UpdateLayout();

            var tableUC = new EStarLocationReportTableUC();
            tableUC.Items.ItemsSource = itemsOnPage;
            tableUC.HorizontalAlignment = HorizontalAlignment.Center;
            tableUC.VerticalAlignment = VerticalAlignment.Top;
            tableUC.Measure(pageSize);
            tableUC.Arrange(arrangeRect);
            tableUC.InvalidateVisual();
            tableUC.UpdateLayout();

            tableMasterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) });
            tableMasterGrid.Children.Add(tableUC);
            Grid.SetRow(tableUC, 0);

            return tableMasterGrid;

        }

        public override DocumentPage GetPage(int pageNumber)
        {
            Func<DocumentPage> function = null;
            if (_pagination.ContainsKey(pageNumber)) function = _pagination[pageNumber];
            // An index without a factory yields a placeholder page instead of throwing.
            if (function == null) return new DocumentPage(new TextBlock(new Run("Missing Page")));
            return function();
        }



        #region Content size

        /// <summary>
        /// This is always true because all pagination is done synchronously before any page is
        /// requested.
        /// </summary>
        public override bool IsPageCountValid => true;
        public override int PageCount => _pageCount;
        public override Size PageSize
        {
            get { return _printSettings.PageSizeDIPs; }
            set
            {
                // The equality check skips re-pagination when the size is unchanged. The new size
                // is written into the shared settings object.
                if (!_printSettings.PageSizeDIPs.Equals(value))
                {
                    _printSettings.PageSizeDIPs = value;
                    PaginateItems();
                }
            }
        }

        #endregion

        public override IDocumentPaginatorSource Source => null;

        public DocumentPage GenerateReportPage(FrameworkElement visual, PrintPageInfo printPageInfo)
        {
            visual.HorizontalAlignment = HorizontalAlignment.Stretch;
            visual.VerticalAlignment = VerticalAlignment.Top;
            // The page margin is applied to the content itself, while the wrapper supplies the
            // full page size.
            visual.Margin = new Thickness(printPageInfo.Margin);
            var wrapped = WrapVisualWithHeaderAndFooter(visual, printPageInfo, null, false, false);
            // Empty bleed and content boxes leave those areas to DocumentPage's defaults.
            return new DocumentPage(wrapped, printPageInfo.PageSize, Rect.Empty, Rect.Empty);
        }

        /// <summary>
        /// Places the content and a bottom-aligned footer in one grid cell inside a page-sized
        /// border. The content holder keeps 25 DIPs clear at the bottom for the footer.
        /// GenerateReportPage passes no callback and both rotation flags as false, so no rotation
        /// happens for this report.
        /// </summary>
        private Visual WrapVisualWithHeaderAndFooter(UIElement element, PrintPageInfo printPageInfo, Action onAfterWrapped, bool autoRotate, bool forceRotate)
        {
            var pageSizeRect = new Rect(new Point(0, 0), printPageInfo.PageSize);

            var outerBorderHolder = new Border
            {
                Width = printPageInfo.PageSize.Width,
                Height = printPageInfo.PageSize.Height,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch
            };

            var measureArrangeContent = new Grid
            {
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch
            };
            outerBorderHolder.Child = measureArrangeContent;

            var footer = new PrintableBlastReportFooterUC(printPageInfo, _printVm);
            footer.DataContext = printPageInfo.DataContext;
            footer.HorizontalAlignment = HorizontalAlignment.Stretch;
            footer.VerticalAlignment = VerticalAlignment.Bottom;
            footer.Margin = new Thickness(printPageInfo.Margin);

            var contentHolder = new Grid
            {
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Margin = new Thickness(0, 0, 0, 25),
            };

            // An element can have only one parent panel, and GetPage may wrap the same stored
            // visual again, so the element is detached from its previous holder first.
            var previousHolder = VisualTreeHelper.GetParent(element) as Panel;
            if (previousHolder != null) previousHolder.Children.Remove(element);
            contentHolder.Children.Add(element);

            measureArrangeContent.Children.Add(contentHolder);
            measureArrangeContent.Children.Add(footer);


            // This first layout pass gives the element real ActualWidth and ActualHeight values
            // for the rotation check below.
            outerBorderHolder.Measure(printPageInfo.PageSize);
            outerBorderHolder.Arrange(pageSizeRect);
            outerBorderHolder.InvalidateVisual();
            outerBorderHolder.UpdateLayout();

            onAfterWrapped?.Invoke();

            var willRotate = forceRotate;
            var frameworkElement = element as FrameworkElement;
            // With autoRotate set, content wider than it is tall is turned, for example 900 by
            // 600.
            if (autoRotate && frameworkElement != null && frameworkElement.ActualWidth > frameworkElement.ActualHeight)
                willRotate = true;

            if (willRotate)
                contentHolder.LayoutTransform = new RotateTransform(270, 0.5, 0.5);

            // A second layout pass is required so that any LayoutTransform just applied is
            // reflected in the returned visual.
            outerBorderHolder.Measure(printPageInfo.PageSize);
            outerBorderHolder.Arrange(pageSizeRect);
            outerBorderHolder.InvalidateVisual();
            outerBorderHolder.UpdateLayout();

            return outerBorderHolder;
        }
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// There are no resources to release; the _disposed flag only makes repeated calls no-ops.
        /// </summary>
        private void Dispose(bool disposing)
        {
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
