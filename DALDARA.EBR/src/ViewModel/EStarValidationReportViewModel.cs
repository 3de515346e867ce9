/*
 * Builds a three-way validation report that compares each detonator's data from the logger, the
 * blasting machine and the application. Each item constructor fills one source's columns, and the
 * other columns are set afterwards through the public setters to merge the sources into one row.
 * The report sorts items by SortExpression and lists those failing IsValid as discrepancies. It
 * hands out page models built with Skip and Take over those sorted sequences.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALDARA.EBR.ViewModel
{
    /// <summary>
    /// One row of the comparison. Any column a given source does not provide stays null, or false
    /// for the deleted flags.
    /// </summary>
    public class EStarValidationReportItemViewModel
    {
        public EStarValidationReportItemViewModel(DetonatorSnapshot item)
        {
            this.DetonatorNumberFromLogger = item.DetNum;
            this.SerialNumberFromLogger = item.SerialNum;
            this.IsDeletedFromLogger = item.IsDeleted;
            this.DelayFromLogger = item.Delay;
            this.BranchNumberFromLogger = item.BranchNum;
        }

        public EStarValidationReportItemViewModel(EntityModel.srEDetBM item)
        {
            this.DetonatorNumberFromBlastingMachine = item.DetNum;
            this.SerialNumberFromBlastingMachine = item.SerialNumber;
            this.IsDeletedFromBlastingMachine = item.IsDeleted;
            this.BranchNumberFromBlastingMachine = item.BranchNum;
            this.DelayFromBlastingMachine = item.Delay;
        }

        /// <summary>
        /// The application source gives no serial number or deleted flag, so those columns come
        /// only from the other two sources.
        /// </summary>
        public EStarValidationReportItemViewModel(logger.zennevia.DetInfo d)
        {
            this.DetonatorNumberFromApplication = d.DetNumber;
            this.DelayFromApplication = d.Delay;
            this.BranchNumberFromApplication = d.BranchNumber;
        }

        public EStarValidationReportViewModel Parent
        {
            get; set;
        }
        public int? DetonatorNumberFromLogger
        {
            get; set;
        }
        public string SerialNumberFromLogger
        {
            get; set;
        }
        public bool IsDeletedFromLogger
        {
            get; set;
        }
        public int? BranchNumberFromLogger
        {
            get; set;
        }
        public int? DelayFromLogger
        {
            get; set;
        }
        public int? DetonatorNumberFromBlastingMachine
        {
            get; set;
        }
        public string SerialNumberFromBlastingMachine
        {
            get; set;
        }
        public bool IsDeletedFromBlastingMachine
        {
            get; set;
        }
        public int? BranchNumberFromBlastingMachine
        {
            get; set;
        }
        public int? DelayFromBlastingMachine
        {
            get; set;
        }
        public int? DelayFromApplication
        {
            get; set;
        }
        public int? BranchNumberFromApplication
        {
            get; set;
        }
        public int? DetonatorNumberFromApplication
        {
            get; set;
        }
        public string SerialNumberFromLoggerStr
        {
            get
            {
                if (this.SerialNumberFromLogger == null)
                    return null;
                if (this.IsDeletedFromLogger)
                    return this.SerialNumberFromLogger + " " + Localization.Static.Strings.Blast.Reports.EStarValidation.Deleted;
                return this.SerialNumberFromLogger;
            }
        }
        public string SerialNumberFromBlastingMachineStr
        {
            get
            {
                if (this.SerialNumberFromBlastingMachine == null)
                    return null;
                if (this.IsDeletedFromBlastingMachine)
                    return this.SerialNumberFromBlastingMachine + " " + Localization.Static.Strings.Blast.Reports.EStarValidation.Deleted;
                return this.SerialNumberFromBlastingMachine;
            }
        }
        /// <summary>
        /// A row is valid only when all three sources supplied a detonator number and the fields
        /// match. Branch is compared between logger and application, and delay across all three
        /// sources. Serial and deleted flag are compared between logger and machine. Nullable
        /// equality treats two nulls as equal, so a delay missing in all three sources still
        /// matches.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return
                    this.DetonatorNumberFromLogger != null
                    && this.DetonatorNumberFromApplication != null
                    && this.DetonatorNumberFromBlastingMachine != null
                    && this.DetonatorNumberFromLogger == this.DetonatorNumberFromBlastingMachine
                    && this.BranchNumberFromLogger == this.BranchNumberFromApplication
                    && this.DelayFromLogger == this.DelayFromBlastingMachine
                    && this.DelayFromLogger == this.DelayFromApplication
                    && this.SerialNumberFromLogger == this.SerialNumberFromBlastingMachine
                    && this.IsDeletedFromLogger == this.IsDeletedFromBlastingMachine;
            }
        }
        /// <summary>
        /// The logger number comes first, then the machine number. Rows with neither, such as
        /// application-only rows, get int.MaxValue and sort last.
        /// </summary>
        public int SortExpression
        {
            get
            {
                if (this.DetonatorNumberFromLogger.HasValue)
                    return this.DetonatorNumberFromLogger.Value;
                if (this.DetonatorNumberFromBlastingMachine.HasValue)
                    return this.DetonatorNumberFromBlastingMachine.Value;
                return int.MaxValue;
            }
        }
    }

    public class EStarValidationReportViewModel
    {
        /// <summary>
        /// The sequences are kept as given and enumerated again on each property access. A lazy
        /// source is evaluated again each time.
        /// </summary>
        private readonly IEnumerable<EStarValidationReportItemViewModel> _allItems;
        private readonly IEnumerable<EStarValidationReportItemViewModel> _deletedItems;

        public EStarValidationReportViewModel(IEnumerable<EStarValidationReportItemViewModel> allItems, IEnumerable<EStarValidationReportItemViewModel> deletedItems)
        {
            this._allItems = allItems;
            this._deletedItems = deletedItems;
        }

        /// <summary>
        /// A new sorted sequence is produced on each read. OrderBy is stable, so rows with equal
        /// keys keep their source order.
        /// </summary>
        public IEnumerable<EStarValidationReportItemViewModel> AllItems
        {
            get
            {
                return this._allItems.OrderBy(i => i.SortExpression);
            }
        }

        public IEnumerable<EStarValidationReportItemViewModel> DeletedItems
        {
            get
            {
                return this._deletedItems.OrderBy(i => i.SortExpression);
            }
        }

        /// <summary>
        /// Rows failing IsValid, in SortExpression order. These include every row missing a number
        /// from any source.
        /// </summary>
        public IEnumerable<EStarValidationReportItemViewModel> Discrepancies
        {
            get
            {
                return this._allItems.Where(i => !i.IsValid).OrderBy(i => i.SortExpression);
            }
        }

        /// <summary>
        /// startIndex and count apply to the sorted sequence. Skip and Take handle out-of-range
        /// values by returning fewer or no rows, and the page is evaluated only when enumerated.
        /// Example: startIndex 20 and count 10 give sorted rows 21 to 30.
        /// </summary>
        public EStarValidationReportPageViewModel GetDetailsPageVM(int startIndex, int count)
        {
            return new EStarValidationReportPageViewModel(this.AllItems.Skip(startIndex).Take(count));
        }

        public EStarValidationReportPageViewModel GetDeletedDetailsPageVM(int startIndex, int count)
        {
            return new EStarValidationReportPageViewModel(this.DeletedItems.Skip(startIndex).Take(count));
        }

        public EStarValidationReportPageViewModel GetDiscrepanciesPageVM(int startIndex, int count)
        {
            return new EStarValidationReportPageViewModel(this.Discrepancies.Skip(startIndex).Take(count));
        }
    }

    public class EStarValidationReportPageViewModel
    {
        private readonly IEnumerable<EStarValidationReportItemViewModel> _items;

        public EStarValidationReportPageViewModel(IEnumerable<EStarValidationReportItemViewModel> items)
        {
            this._items = items;
        }

        public IEnumerable<EStarValidationReportItemViewModel> Items
        {
            get
            {
                // The page's rows are sorted again by the same key, so they come out in the same
                // order as the report.
                return this._items.OrderBy(i => i.SortExpression);
            }
        }
    }
}
