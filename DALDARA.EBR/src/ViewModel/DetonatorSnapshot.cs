/*
 * Holds immutable detonator records built from three source types, a logger entry, a
 * blasting-machine entry and an application DetInfo, each of which fills a different subset of
 * fields. The table row wrapper computes each detonator's delay interval. It finds a "previous"
 * detonator by searching its sibling rows, which the caller must assign through AllReportItems
 * after building the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALDARA.EBR.ViewModel
{
    public class EStarReportTableItemViewModel
    {
        public EStarReportTableItemViewModel(DetonatorSnapshot model, logger.zennevia.PrintVM vm)
        {
            this.Model = model;
        }

        public DetonatorSnapshot Model
        {
            get;
        }

        /// <summary>
        /// Null when there is no previous detonator or when either Delay is null, because int?
        /// subtraction lifts null. Example: delay 75 after 50 gives 25.
        /// </summary>
        public int? DelayInterval
        {
            get
            {
                var previousDetonator = this.GetPreviousDetonatorByHoleLabelMode();
                if (previousDetonator == null)
                    return null;
                return this.Model.Delay - previousDetonator.Delay;
            }
        }

        /// <summary>
        /// Must hold every row, this one included. The DetNum filters below keep a row from
        /// matching itself.
        /// </summary>
        public IEnumerable<EStarReportTableItemViewModel> AllReportItems { get; set; }

        /// <summary>
        /// Tries three lookups in order, and only when DetNum is above 1. First it looks for DetNum
        /// minus one in the same hole. Next it looks for the highest lower DetNum in the hole with
        /// the index one below. Last it takes the highest lower DetNum anywhere. Example: detonator
        /// 5 in hole 3, with no detonator 4 in hole 3, takes the highest number below 5 from hole
        /// 2.
        /// </summary>
        private DetonatorSnapshot GetPreviousDetonatorByHoleLabelMode()
        {
            if (this.AllReportItems == null)
                return null;
            if (this.Model.DetNum > 1)
            {
                if (this.Model.HoleIndex.HasValue)
                {
                    var previousItem =
                        this.AllReportItems.FirstOrDefault(
                            item => item.Model.HoleIndex == this.Model.HoleIndex && item.Model.DetNum == this.Model.DetNum - 1);
                    if (previousItem != null)
                        return previousItem.Model;

                    // in case we've already deleted the previous DET# for the same hole index and the previous det number wasn't actually because of the deletion
                    var previousDetonatorInTheWrongOrder =
                        AllReportItems.Where(item => item.Model.HoleIndex == this.Model.HoleIndex - 1)
                            .OrderByDescending(item => item.Model.DetNum)
                            .FirstOrDefault(x => x.Model.DetNum < this.Model.DetNum);
                    if (previousDetonatorInTheWrongOrder != null)
                        return previousDetonatorInTheWrongOrder.Model;
                }
                // Also covers rows without a HoleIndex. When DetNums repeat, the first match in
                // the sequence's order wins.
                var anyValueInDetNumOrder =
                    AllReportItems.OrderByDescending(item => item.Model.DetNum).FirstOrDefault(x => x.Model.DetNum < this.Model.DetNum);
                if (anyValueInDetNumOrder != null)
                    return anyValueInDetNumOrder.Model;
            }

            return null;
        }
    }

    public class DetonatorSnapshot
    {
        public int DetNum
        {
            get;
        }
        public string DetName
        {
            get;
        }
        public string SerialNum
        {
            get;
        }
        public int? Delay
        {
            get;
        }
        public int? BranchNum
        {
            get;
        }
        public string BranchName
        {
            get;
        }
        public bool IsDeleted
        {
            get;
        }
        public decimal? LeakageCurrentDir1
        {
            get;
        }
        public decimal? LeakageCurrentDir2
        {
            get;
        }
        public string GpsCoord
        {
            get;
        }
        public string GpsQuality
        {
            get;
        }
        public string LocalTime
        {
            get;
        }
        /// <summary>
        /// Only the DetInfo constructor sets HoleIndex and HoleNum; they stay settable so they can
        /// be assigned afterwards.
        /// </summary>
        public int? HoleIndex
        {
            get; set;
        }
        public string HoleNum
        {
            get; set;
        }
        public string DetDisplay
        {
            get
            {
                // Example: DetNum 7 with name "A" gives "7 (A)"; without a name it gives "7".
                return this.DetName == null ? $"{DetNum}" : $"{DetNum} ({DetName})";
            }
        }
        public string BranchDisplay
        {
            get
            {
                // A null BranchNum with no name gives an empty string.
                return this.BranchName == null ? $"{BranchNum}" : $"{BranchNum} ({BranchName})";
            }
        }

        /// <summary>
        /// Only this source supplies leakage currents, GPS and local time.
        /// </summary>
        public DetonatorSnapshot(EntityModel.srEDetLogger logger)
        {
            this.DetNum = logger.DetNum;
            this.SerialNum = logger.SerialNumber;
            this.Delay = logger.Delay;
            this.BranchNum = logger.BranchNum;
            this.IsDeleted = logger.IsDeleted;
            this.LeakageCurrentDir1 = logger.LeakageCurrentDir1;
            this.LeakageCurrentDir2 = logger.LeakageCurrentDir2;
            this.GpsQuality = logger.GpsQuality;
            this.LocalTime = logger.LocalTime;
            // Latitude and longitude are joined with two spaces into one display string.
            this.GpsCoord = logger.Latitude + "  " + logger.Longitude;
        }

        /// <summary>
        /// Fills only the core fields. Name, hole, GPS and leakage stay null.
        /// </summary>
        public DetonatorSnapshot(EntityModel.srEDetBM bm)
        {
            this.DetNum = bm.DetNum;
            this.SerialNum = bm.SerialNumber;
            this.Delay = bm.Delay;
            this.BranchNum = bm.BranchNum;
            this.IsDeleted = bm.IsDeleted;
        }

        public DetonatorSnapshot(logger.zennevia.DetInfo d)
        {
            this.DetNum = d.DetNumber;
            this.DetName = d.DetName;
            this.SerialNum = d.SerialNumber;
            this.Delay = d.Delay;
            this.BranchNum = d.BranchNumber;
            this.BranchName = d.BranchName;
            this.IsDeleted = d.IsDeleted;
            this.HoleNum = d.HoleNum;
            this.HoleIndex = d.HoleIndex;
        }

        /// <summary>
        /// Tuples compare by their items, so two snapshots with equal number, serial, delay, branch
        /// and deleted flag form the same key when grouping.
        /// </summary>
        public Tuple<int, string, int?, int?, bool> GroupByObject { get { return Tuple.Create(this.DetNum, this.SerialNum, this.Delay, this.BranchNum, this.IsDeleted); } }

        public string SerialNumberString
        {
            get
            {
                if (this.SerialNum == null)
                    return null;
                // Example: serial "123" on a deleted detonator gives "123 (D)".
                return this.SerialNum + (this.IsDeleted ? " (D)" : string.Empty);
            }
        }
    }
}
