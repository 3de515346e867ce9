/*
 * Builds a paged WPF print document for a validation report that lines up detonator records from
 * three sources: logger entries, blasting machine entries and the application's electronic
 * detonators. The constructor merges these into report rows, then lays out a discrepancies
 * section, a details section and optional deleted-row pages. Each page index gets a delegate that
 * builds the page only when it is asked for. GetPage runs that delegate, which creates a user
 * control, wraps it with header and footer at the page size and lays it out. Setting a different
 * PageSize repeats the whole pagination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DALDARA.EBR.EntityModel;
using DALDARA.EBR.Presentation.Reports.BlastReport;
using DALDARA.EBR.Presentation.Reports.EStarValidationReport;
using logger.zennevia;
using System.Windows.Media;
using DALDARA.EBR.ViewModel;

namespace DALDARA.EBR.Presentation.Printing.Paginators
{
    /// <summary>
    /// Rows per page are worked out from fixed DIP heights, so the header, footer and row heights
    /// below must agree with the controls they stand for.
    /// </summary>
    public sealed class EStarValidationReportPaginator : DisposableReportPaginator
    {
        /// <summary>
        /// Height in DIPs budgeted for each table row when working out how many rows fit on a page.
        /// </summary>
        private const double LINE_HEIGHT = 19.5;
        private readonly PrintVM _printVm;
        private readonly bool _includeDeleted;
        /// <summary>
        /// Not readonly because the PageSize setter replaces it and paginates again.
        /// </summary>
        private Size _pageSizeDIPs;
        private readonly double _marginDIPs;
        private int _pageCount;
        private readonly bool _includeDetailsSection;
        private readonly bool _includeDiscrepanciesSection;
        private bool _disposed = false;
        /// <summary>
        /// Maps each zero-based page index to a delegate that renders that page on demand, so no
        /// visuals exist until GetPage asks for them.
        /// </summary>
        private readonly Dictionary<int, Func<DocumentPage>> _pagination =
            new Dictionary<int, Func<DocumentPage>>();

        /// <summary>
        /// Sizes arrive in inches and are converted to DIPs through PrintHelper, then pagination
        /// runs at once so PageCount is correct as soon as the object exists.
        /// </summary>
        public EStarValidationReportPaginator(PrintVM vm, bool includeDeleted, Size pageSizeInches, double marginInches, bool includeDetailsSection, bool includeDiscrepanciesSection)
        {
            _printVm = vm;
            _includeDeleted = includeDeleted;
            this._pageSizeDIPs = new Size(
                PrintHelper.InchesToDIPs(pageSizeInches.Width),
                PrintHelper.InchesToDIPs(pageSizeInches.Height)
                );
            this._marginDIPs = PrintHelper.InchesToDIPs(marginInches);
            _includeDetailsSection = includeDetailsSection;
            _includeDiscrepanciesSection = includeDiscrepanciesSection;
            // Must come after every field is set, because pagination reads all of them.
            PaginateItems();
        }

        /// <summary>
        /// Filters logger entries by their deleted flag: includeDeleted false drops deleted ones,
        /// and deletedOnly true keeps only deleted ones, so false with true yields no logger or
        /// machine rows. Snapshots are grouped by GroupByObject, and the one with the lowest DetNum
        /// is kept from each group.
        /// </summary>
        public static IEnumerable<EStarValidationReportItemViewModel> GetReportItems(PrintVM vm, bool includeDeleted, bool deletedOnly)
        {
            var loggedItemsList = vm.srEDetLoggers
                .Where(l => includeDeleted || !l.IsDeleted)
                .Where(l => !deletedOnly || l.IsDeleted)
                .Select(x => new DetonatorSnapshot(x))
                .GroupBy(l => l.GroupByObject)
                .Select(x => x.OrderBy(z => z.DetNum).First())//select the orderd first
                .Select(l => new EStarValidationReportItemViewModel(l)).ToList();


            // Machine entries are filtered the same way and de-duplicated on number, serial and
            // deleted flag, keeping the first of each.
            var bmItems = vm.srEDetBMs.Where(l => includeDeleted || !l.IsDeleted).Where(l => !deletedOnly || l.IsDeleted)
                .GroupBy(l => new { l.DetNum, l.SerialNumber, l.IsDeleted })
                .Select(x => x.First())
                .ToArray();
            foreach (var bmItem in bmItems)
            {
                // A machine entry joins a logger row only when both detonator number and serial
                // match. It then fills that row's machine columns; if two entries match the same
                // row, the later one's values remain. An unmatched entry becomes a machine-only
                // row.
                var item = loggedItemsList.FirstOrDefault(i => i.DetonatorNumberFromLogger == bmItem.DetNum && i.SerialNumberFromLogger == bmItem.SerialNumber);
                if (item != null)
                {
                    item.DetonatorNumberFromBlastingMachine = bmItem.DetNum;
                    item.SerialNumberFromBlastingMachine = bmItem.SerialNumber;
                    item.IsDeletedFromBlastingMachine = bmItem.IsDeleted;
                    item.BranchNumberFromBlastingMachine = bmItem.BranchNum;
                    item.DelayFromBlastingMachine = bmItem.Delay;
                }
                else
                {
                    loggedItemsList.Add(new EStarValidationReportItemViewModel(bmItem));
                }
            }

            // Application detonators are matched on number alone, against either the logger or the
            // machine number. Every matching row receives the application columns, so one
            // detonator can fill several rows.
            foreach (var detonator in vm.ElectronicDetonators)
            {
                var items = loggedItemsList.Where(i => i.DetonatorNumberFromLogger == detonator.DetNumber || i.DetonatorNumberFromBlastingMachine == detonator.DetNumber).ToArray();
                if (items.Any())
                {
                    foreach (var item in items)
                    {
                        item.DetonatorNumberFromApplication = detonator.DetNumber;
                        item.BranchNumberFromApplication = detonator.BranchNumber;
                        item.DelayFromApplication = detonator.Delay;
                    }
                }
                else
                {
                    // No application-only rows are added to the deleted-only list, which holds
                    // just logger and machine entries.
                    if (!deletedOnly)
                        loggedItemsList.Add(new EStarValidationReportItemViewModel(detonator));
                }
            }

            // Returns a lazy ordered query over the built list, so each enumeration sorts it
            // again.
            return loggedItemsList
                .OrderBy(i => i.DetonatorNumberFromLogger)
                .ThenBy(i => i.DetonatorNumberFromApplication)
                .ThenBy(i => i.DetonatorNumberFromBlastingMachine)
                .ThenBy(i => i.BranchNumberFromApplication);
        }

        /// <summary>
        /// Builds both the full row list and the deleted-only list. With includeDeleted false the
        /// deleted list is empty, because deleted entries are filtered out and application rows are
        /// skipped.
        /// </summary>
        public static EStarValidationReportViewModel GetValidationVm(PrintVM vm, bool includeDeleted)
        {
            var items = GetReportItems(vm, includeDeleted, false);
            var deleteItems = GetReportItems(vm, includeDeleted, true);
            return new EStarValidationReportViewModel(items, deleteItems);
        }

        /// <summary>
        /// Clears the page count and the delegate map first, so it can run again from the PageSize
        /// setter without duplicate keys.
        /// </summary>
        private void PaginateItems()
        {
            _pageCount = 0;
            _pagination.Clear();
            int count = 0;
            var validationVm = GetValidationVm(_printVm, _includeDeleted);

            // Discrepancies come first. When there are none, the section is skipped and the
            // details start at page index 0.
            if (_includeDiscrepanciesSection && validationVm.Discrepancies.Any())
            {
                count = PaginateDiscrepanciesSection(validationVm, _pageCount);
                _pageCount += count;
            }

            // Starts at the running _pageCount, so details pages follow the discrepancy pages
            // directly.
            if (_includeDetailsSection)
            {
                count = PaginateDetailsSection(validationVm, _pageCount, _includeDeleted);
                _pageCount += count;
            }
        }

        private int PaginateDiscrepanciesSection(EStarValidationReportViewModel vm, int startingPageIndex)
        {
            var sizePerPage1 = (_pageSizeDIPs.Height - (_marginDIPs * 2));
            var sizePerPage = (_pageSizeDIPs.Height - (_marginDIPs * 2));
            // 120 matches the 100 DIP header plus the extra 20 DIP top offset that
            // WrapVisualWithHeaderAndFooter adds on discrepancy pages.
            var secondaryHeaderSize = 120;
            var itemsPerFrontPage = (int)Math.Floor((sizePerPage1 - secondaryHeaderSize - 25) / LINE_HEIGHT);//25 is the size of the footer
            var itemsPerSecondaryPage = (int)Math.Floor((sizePerPage - 25) / LINE_HEIGHT);

            // This counts pages, not lines. Worked example with a 1056 DIP page and a 48 DIP
            // margin: usable height 960, less the 25 DIP footer, front page (960-120-25)/19.5
            // floored gives 41 rows, later pages (960-25)/19.5 gives 47. 100 discrepancies give
            // 1 + ceil(59/47) = 3 pages.
            int totalLines = vm.Discrepancies.Count() <= itemsPerFrontPage ? 1 : 1 + (int)Math.Ceiling((vm.Discrepancies.Count() - (1.0d * itemsPerFrontPage)) / (1.0d * itemsPerSecondaryPage));
            // Keeps at least one page even if the formula returns zero or less.
            totalLines = totalLines > 0 ? totalLines : 1;
            for (int i = 0; i < totalLines; i++)
            {
                // The displayed number is one-based, while the dictionary key is the zero-based
                // index.
                var pageNumber = startingPageIndex + 1 + i;
                var isFirstPage = i == 0;
                // Later pages skip the front page's rows plus all earlier full pages; in the
                // worked example the third page starts at 41 + 47 = 88.
                var startIndex = isFirstPage ? 0 : itemsPerFrontPage + ((i - 1) * itemsPerSecondaryPage);
                // The loop locals are declared inside the loop, so each delegate keeps its own
                // page values. PrintPageInfo is created only when the delegate runs, so PageCount
                // then reads the final total instead of the partial count at this point.
                _pagination.Add(startingPageIndex + i, () => GenerateDiscrepanciesPage(vm.GetDiscrepanciesPageVM(startIndex, isFirstPage ? itemsPerFrontPage : itemsPerSecondaryPage), new PrintPageInfo()
                {
                    DataContext = this._printVm,
                    PageSize = this._pageSizeDIPs,
                    Margin = this._marginDIPs,
                    PageNumber = pageNumber,
                    PageCount = this._pageCount
                }, isFirstPage));
            }

            return totalLines;
        }

        private int PaginateDetailsSection(EStarValidationReportViewModel vm, int startingPageIndex, bool includeDeleted)
        {
            var sizePerPage1 = (_pageSizeDIPs.Height - (_marginDIPs * 2));
            var sizePerPage = (_pageSizeDIPs.Height - (_marginDIPs * 2));
            // Matches the 100 DIP header height reserved in WrapVisualWithHeaderAndFooter for
            // pages that show the header.
            var secondaryHeaderSize = 100;
            var itemsPerFrontPage = (int)Math.Floor((sizePerPage1 - secondaryHeaderSize - 25) / LINE_HEIGHT);//25 is the size of the footer
            var itemsPerSecondaryPage = (int)Math.Floor((sizePerPage - 25) / LINE_HEIGHT);



            // The same formula with a 100 DIP header, so the front page holds 42 rows in the
            // example above. With no items the result is still one page, holding the header and an
            // empty table.
            int totalLines = vm.AllItems.Count() <= itemsPerFrontPage ? 1 : 1 + (int)Math.Ceiling((vm.AllItems.Count() - (1.0d * itemsPerFrontPage)) / (1.0d * itemsPerSecondaryPage));
            totalLines = totalLines > 0 ? totalLines : 1;
            for (int i = 0; i < totalLines; i++)
            {
                var pageNumber = startingPageIndex + 1 + i;
                var isFirstPage = i == 0;
                var startIndex = isFirstPage ? 0 : itemsPerFrontPage + ((i - 1) * itemsPerSecondaryPage);
                // The last argument is false, so ordinary detail pages never show the
                // deleted-items header.
                _pagination.Add(startingPageIndex + i, () => GenerateDetailsPage(vm.GetDetailsPageVM(startIndex, isFirstPage ? itemsPerFrontPage : itemsPerSecondaryPage), new PrintPageInfo()
                {
                    DataContext = this._printVm,
                    PageSize = this._pageSizeDIPs,
                    Margin = this._marginDIPs,
                    PageNumber = pageNumber,
                    PageCount = this._pageCount
                }, isFirstPage, false));
            }

            // Deleted-row pages are added only when deleted items were requested and some exist.
            if (!includeDeleted || !vm.DeletedItems.Any())
                return totalLines;

            int delTotalLines = vm.DeletedItems.Any() ? vm.DeletedItems.Count() <= itemsPerFrontPage ? 1 : 1 + (int)Math.Ceiling((vm.DeletedItems.Count() - (1.0d * itemsPerFrontPage)) / (1.0d * itemsPerSecondaryPage)) : 0;
            // Deleted pages continue straight after the last ordinary details page.
            int delStartingPageIndex = startingPageIndex + totalLines;
            for (int i = 0; i < delTotalLines; i++)
            {
                var pageNumber = delStartingPageIndex + 1 + i;
                var isFirstPage = i == 0;
                var startIndex = isFirstPage ? 0 : itemsPerFrontPage + ((i - 1) * itemsPerSecondaryPage);
                // Deleted pages never show the main report header; only the first shows the
                // deleted header. That page still uses the front-page row capacity, which budgets
                // for the 100 DIP header.
                _pagination.Add(delStartingPageIndex + i, () => GenerateDetailsPage(vm.GetDeletedDetailsPageVM(startIndex, isFirstPage ? itemsPerFrontPage : itemsPerSecondaryPage), new PrintPageInfo()
                {
                    DataContext = this._printVm,
                    PageSize = this._pageSizeDIPs,
                    Margin = this._marginDIPs,
                    PageNumber = pageNumber,
                    PageCount = this._pageCount
                }, false, isFirstPage));

                // Adds the deleted pages to the total so the caller advances _pageCount past them.
                ++totalLines;
            }

            return totalLines;
        }


        /// <summary>
        /// Details rows are drawn by the user control. Only the first page of a section gets the
        /// report header.
        /// </summary>
        private static DocumentPage GenerateDetailsPage(EStarValidationReportPageViewModel vm, PrintPageInfo printPageInfo, bool isFirstPage, bool includeDeletedHeader)
        {
            var uc = new EStarValidationReportDetailsUC(vm);
            uc.HorizontalAlignment = HorizontalAlignment.Stretch;
            uc.VerticalAlignment = VerticalAlignment.Top;
            uc.Margin = new Thickness(printPageInfo.Margin);

            var visual = WrapVisualWithHeaderAndFooter(uc, printPageInfo, isFirstPage, false, includeDeletedHeader);

            // Both rectangles are empty, so the page sets no separate bleed or content box.
            return new DocumentPage(visual, printPageInfo.PageSize, Rect.Empty, Rect.Empty);
        }

        /// <summary>
        /// Passes true as the discrepancies flag, which shows the discrepancies header and adds 20
        /// DIPs to the top offset.
        /// </summary>
        private static DocumentPage GenerateDiscrepanciesPage(EStarValidationReportPageViewModel vm, PrintPageInfo printPageInfo, bool isFirstPage)
        {
            var uc = new EStarValidationReportDiscrepanciesUC(vm);
            uc.HorizontalAlignment = HorizontalAlignment.Stretch;
            uc.VerticalAlignment = VerticalAlignment.Top;
            uc.Margin = new Thickness(printPageInfo.Margin);

            var visual = WrapVisualWithHeaderAndFooter(uc, printPageInfo, isFirstPage, true, false);

            return new DocumentPage(visual, printPageInfo.PageSize, Rect.Empty, Rect.Empty);
        }

        /// <summary>
        /// Takes a zero-based index. An index with no delegate yields a placeholder page instead of
        /// throwing. Each call builds fresh visuals.
        /// </summary>
        public override DocumentPage GetPage(int pageNumber)
        {
            Func<DocumentPage> result = null;
            if (this._pagination.ContainsKey(pageNumber))
                result = this._pagination[pageNumber];
            return result == null ? new DocumentPage(new TextBlock(new Run("Missing Page"))) : result.Invoke();
        }

        /// <summary>
        /// Pagination finishes in the constructor, so the count is always final when read.
        /// </summary>
        public override bool IsPageCountValid => true;
        public override int PageCount => this._pageCount;
        public override Size PageSize
        {
            get
            {
                return this._pageSizeDIPs;
            }
            set
            {
                // Pagination runs again only when the size really changes, which rebuilds every
                // page delegate.
                if (!this._pageSizeDIPs.Equals(value))
                {
                    this._pageSizeDIPs = value;
                    PaginateItems();
                }
            }
        }

        /// <summary>
        /// No source document exists; pages come only from the delegate map.
        /// </summary>
        public override IDocumentPaginatorSource Source
        {
            get { return null; }
        }

        /// <summary>
        /// Header, content and footer go into one single-cell Grid, where they overlap. The content
        /// grid's margins push it below the header and above the footer.
        /// </summary>
        private static Visual WrapVisualWithHeaderAndFooter(UIElement element, PrintPageInfo printPageInfo, bool includeHeader, bool isDiscrepanciesPage, bool includeDeletedHeader)
        {
            var rect = new Rect(new Point(0D, 0D), printPageInfo.PageSize);

            Border border = new Border();
            border.Width = printPageInfo.PageSize.Width;
            border.Height = printPageInfo.PageSize.Height;
            border.HorizontalAlignment = HorizontalAlignment.Stretch;
            border.VerticalAlignment = VerticalAlignment.Stretch;

            Grid mainGrid = new Grid();
            mainGrid.VerticalAlignment = VerticalAlignment.Stretch;
            mainGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            border.Child = mainGrid;

            if (includeHeader)
            {
                var headerUC = new EStarValidationReportHeaderUC();
                headerUC.ShowDiscrepanciesHeader = isDiscrepanciesPage;
                headerUC.DataContext = printPageInfo.DataContext;
                headerUC.HorizontalAlignment = HorizontalAlignment.Stretch;
                headerUC.VerticalAlignment = VerticalAlignment.Top;
                headerUC.Margin = new Thickness(printPageInfo.Margin);
                mainGrid.Children.Add(headerUC);
            }
            if (includeDeletedHeader)
            {
                var deletedHeaderUC = new EStarReportDeletedHeaderUC();
                deletedHeaderUC.Margin = new Thickness(printPageInfo.Margin);
                mainGrid.Children.Add(deletedHeaderUC);
            }


            var innerGrid = new Grid();
            // Example with a 48 DIP margin: the first discrepancies page gets a top of 100 + 20 +
            // 48 = 168, later pages 48, and the bottom is always 25 + 48 = 73.
            double top = (includeHeader ? 100 : 0) + (isDiscrepanciesPage ? 20 : 0) + printPageInfo.Margin,//100 is the size of the header
                bottom = 25 + printPageInfo.Margin;//25 is the size of the footer
            innerGrid.VerticalAlignment = VerticalAlignment.Stretch;
            innerGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            innerGrid.Margin = new Thickness(0, top, 0, bottom);
            // An Auto row lets the content take its natural height instead of stretching over the
            // page.
            innerGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(0, GridUnitType.Auto) });
            innerGrid.Children.Add(element);
            innerGrid.InvalidateVisual();
            innerGrid.UpdateLayout();
            mainGrid.Children.Add(innerGrid);

            // The footer needs the DataContext to be a PrintVM. This paginator always passes
            // _printVm.
            var footerUC = new PrintableBlastReportFooterUC(printPageInfo, (PrintVM)printPageInfo.DataContext);
            footerUC.DataContext = printPageInfo.DataContext;
            footerUC.HorizontalAlignment = HorizontalAlignment.Stretch;
            footerUC.VerticalAlignment = VerticalAlignment.Bottom;
            footerUC.Margin = new Thickness(printPageInfo.Margin);
            mainGrid.Children.Add(footerUC);

            // The page is never hosted in a window, so layout must be forced by hand here, or the
            // visual would print without a measured size.
            border.Measure(printPageInfo.PageSize);
            border.Arrange(rect);
            border.InvalidateVisual();
            border.UpdateLayout();
            border.Measure(printPageInfo.PageSize);
            border.Arrange(rect);
            border.InvalidateVisual();
            border.UpdateLayout();

            return border;
        }

        /// <summary>
        /// Nothing is released besides the flag, and _disposed makes repeated calls do nothing.
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                }
                _disposed = true;
            }
        }
    }
}
