/*
 * Checks detonator branches before a transfer and supports the views that list them.
 * BlastValidator flattens the branches into their detonators and yields readable error messages.
 * BranchVM wraps one branch with a label and a tick flag. DetInfo holds one detonator row and
 * looks up its serial number and deleted flag in the two record arrays it is given. Extensions
 * formats a GPS coordinate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using paradigm.Logger;

namespace logger.zennevia
{
    internal static class BlastValidator
    {
        #region Methods

        /// <summary>
        /// An iterator: nothing runs until the result is enumerated, and each enumeration flattens
        /// the branches again. Messages come in a fixed order (empty, too many, bad delay); an
        /// empty set yields only the first, because the other checks then find nothing.
        /// </summary>
        public static IEnumerable<string> GetErrors(IDetonatorBranch[] branches)
        {
            IDetonator[] dets = branches.SelectMany(x => x.Holes).SelectMany(x => x.Detonators).ToArray();

            if (!dets.Any())
                yield return "No detonators to transfer.";

            // The limit excludes 3200 itself: 3200 detonators pass, while 3201 yields the message
            // containing "(3201)".
            if (dets.Length > 3200)
                yield return
                    $"The total number of detonators ({dets.Length}) exceeds the maximum allowable number of 3200 detonators.";

            // Sorting by delay first means that, among out-of-range detonators, the one with the
            // smallest delay is reported; for delays of 0 and 25000 the 0 ms one is named. Only
            // one detonator is ever reported, and the bounds 1 and 20000 are themselves allowed.
            IDetonator detWithOutOfRangeDelay =
                dets.OrderBy(x => x.DetonationTimeInMs).FirstOrDefault(x => x.DetonationTimeInMs < 1 || x.DetonationTimeInMs > 20000);

            if (detWithOutOfRangeDelay != null)
                yield return
                    $"The detonator labeled \"{detWithOutOfRangeDelay.Id}\" has an out of range delay value ({detWithOutOfRangeDelay.DetonationTimeInMs} ms). Allowed range: 1 ms - 20,000 ms.";
        }

        #endregion
    }

    public class BranchVM
    {
        #region Constructors

        public BranchVM(IDetonatorBranch model)
        {
            Model = model;
        }

        #endregion

        #region Properties

        public IDetonatorBranch Model { get; }

        public string DisplayName
        {
            get { return $"{Model.Id}  ({DetCount} dets)"; }
        }

        public int DetCount
        {
            // Recounted from the holes on every read, and DisplayName reads it too; a branch "A"
            // with 12 detonators shows "A  (12 dets)".
            get { return Model.Holes.SelectMany(x => x.Detonators).Count(); }
        }

        /// <summary>
        /// New wrappers start ticked.
        /// </summary>
        public bool IsChecked { get; set; } = true;

        #endregion
    }

    public class DetInfo
    {
        #region Constructors

        public DetInfo(DALDARA.EBR.EntityModel.srEDetLogger[] l, DALDARA.EBR.EntityModel.srEDetBM[] bm)
        {
            ls = l;
            bms = bm;
        }

        #endregion

        #region Properties

        [DisplayName("Branch #")]
        public int BranchNumber { get; set; }

        [DisplayName("Paradigm Branch Label")]
        public string BranchName { get; set; }

        internal int HoleIndex { get; set; }

        [DisplayName("Paradigm Hole Label")]
        public string HoleNum { get; set; }

        [DisplayName("Det #")]
        public int DetNumber { get; set; }

        [DisplayName("Paradigm Det Label")]
        public string DetName { get; set; }

        [DisplayName("Delay (ms)")]
        public int Delay { get; set; }

        /// <summary>
        /// Tries four lookups by DetNumber, each needing a non-empty serial: a live bench record, a
        /// live logger record, then any bench record and any logger record regardless of deletion.
        /// It returns null if none match.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                DALDARA.EBR.EntityModel.srEDetBM onBenchDet = bms.FirstOrDefault(l => l.DetNum == DetNumber && !l.IsDeleted && !string.IsNullOrEmpty(l.SerialNumber));

                if (onBenchDet != null) return onBenchDet.SerialNumber;

                DALDARA.EBR.EntityModel.srEDetLogger loggedGoodDet = ls.FirstOrDefault(l => l.DetNum == DetNumber && !l.IsDeleted && !string.IsNullOrEmpty(l.SerialNumber));

                if (loggedGoodDet != null) return loggedGoodDet.SerialNumber;

                // look for previously deleted records first

                DALDARA.EBR.EntityModel.srEDetBM deletedOnBenchDet = bms.FirstOrDefault(l => l.DetNum == DetNumber && !string.IsNullOrEmpty(l.SerialNumber));

                if (deletedOnBenchDet != null) return deletedOnBenchDet.SerialNumber;

                DALDARA.EBR.EntityModel.srEDetLogger deletedLoggedGoodDet = ls.FirstOrDefault(l => l.DetNum == DetNumber && !string.IsNullOrEmpty(l.SerialNumber));

                return deletedLoggedGoodDet?.SerialNumber;
            }
        }

        public bool IsDeleted
        {
            get
            {
                // Takes the first bench record that has a serial, deleted or not, so a bench match
                // decides the answer even when a live logger record exists. It returns false when
                // neither array matches.
                DALDARA.EBR.EntityModel.srEDetBM onBenchDet = bms.FirstOrDefault(l => l.DetNum == DetNumber && !string.IsNullOrEmpty(l.SerialNumber));

                if (onBenchDet != null) return onBenchDet.IsDeleted;

                DALDARA.EBR.EntityModel.srEDetLogger loggedGoodDet = ls.FirstOrDefault(l => l.DetNum == DetNumber && !string.IsNullOrEmpty(l.SerialNumber));

                return loggedGoodDet?.IsDeleted ?? false;
            }
        }

        #endregion

        #region Fields

        private readonly DALDARA.EBR.EntityModel.srEDetLogger[] ls;
        private readonly DALDARA.EBR.EntityModel.srEDetBM[] bms;

        #endregion
    }

    public static class Extensions
    {
        #region Methods

        public static string ToDisplayString(this DALDARA.DeviceConnect.Model.GpsCoordinate coord, string direction)
        {
            // For example, Deg 45, Min 30 and "N" give "45°30'N"; only degrees and minutes are
            // used.
            return $"{coord.Deg}°{coord.Min}'{direction}";
        }

        #endregion
    }
}
