/*
 * Holds one scheme as string lists plus order and mode, and offers duplicate removal and lookup
 * over lists of schemes. separeteIt and compareIt both treat two schemes as equal when inhole,
 * mode and order match. deckDets, extraDets and deckConnectors must also be equal element by
 * element as strings, via compareLists. extraDetProportion and extraPosition play no part in
 * equality.
 */
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public class decksAndExtraDetsSchem
    {
        public string inhole = "";
        public List<string> deckDets = new List<string>();
        public List<string> deckConnectors = new List<string>();
        public List<string> extraDets = new List<string>();
        public List<double> extraDetProportion = new List<double>();
        public List<int> extraPosition = new List<int>();//0=no; 1=top; 2=middle; 3=bottom; 4=surface
        public int order = -1;
        public int mode = -1;

        /// <summary>
        /// Finds the first duplicate pair, removes the later entry and rescans from the start,
        /// until a full scan finds none. First occurrences survive in their original order, so [A,
        /// B, A, B] becomes [A, B]. The passed list itself is changed and returned, and an
        /// exception stops the work silently.
        /// </summary>
        public static List<decksAndExtraDetsSchem> separeteIt(List<decksAndExtraDetsSchem> list)
        {
            try
            {
                bool mtl = true;
                while (mtl)
                {
                    mtl = false;
                    for (int i = 0; i < list.Count - 1; i++)
                    {
                        for (int u = i + 1; u < list.Count; u++)
                        {
                            decksAndExtraDetsSchem A = list[i];
                            decksAndExtraDetsSchem B = list[u];
                            if (
                                A.inhole == B.inhole
                                && A.mode == B.mode
                                && A.order == B.order
                                && compareLists(A.deckDets, B.deckDets, true)
                                && compareLists(A.extraDets, B.extraDets, true)
                                && compareLists(A.deckConnectors, B.deckConnectors, true)
                                )
                            {
                                // Removing an entry shifts later indices, so both loops are left
                                // and the scan restarts instead of going on with stale positions.
                                list.RemoveAt(u);
                                mtl = true;
                                break;
                            }
                        }
                        if (mtl)
                            break;
                    }
                }
            }
            catch
            {

            }
            return list;
        }
        /// <summary>
        /// Returns the 1-based position of the first equal entry, so a match at index 0 gives 1; -1
        /// means no match or an exception.
        /// </summary>
        public static int compareIt(List<decksAndExtraDetsSchem> list, decksAndExtraDetsSchem deck)
        {
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    decksAndExtraDetsSchem A = list[i];
                    decksAndExtraDetsSchem B = deck;
                    if (
                        A.inhole == B.inhole
                        && A.mode == B.mode
                        && A.order == B.order
                        && compareLists(A.deckDets, B.deckDets, true)
                        && compareLists(A.extraDets, B.extraDets, true)
                        && compareLists(A.deckConnectors, B.deckConnectors, true)
                    )
                    {
                        return i + 1;
                    }
                }
            }
            catch
            {

            }
            return -1;
        }

        /// <summary>
        /// Lists are equal only with the same count and pairwise equal elements in the same order,
        /// so [a, b] and [b, a] differ. With isString false, each element's text goes through
        /// NumberComaDotChoose.DotComaSelection and is converted to double. Values within 0.00001
        /// of each other then count as equal, as 1.000001 and 1.000005 do.
        /// </summary>
        public static bool compareLists<T>(List<T> a, List<T> b, bool isString)
        {
            if (a.Count != b.Count)
                return false;
            if (a.Count == 0 && b.Count == 0)
                return true;
            for (int i = 0; i < a.Count; i++)
            {
                if (isString)
                {
                    if (a[i].ToString() != b[i].ToString())
                        return false;
                }
                else
                {
                    if (
                        (
                            System.Math.Abs(
                            System.Convert.ToDouble(NumberComaDotChoose.DotComaSelection(a[i].ToString())) - System.Convert.ToDouble(NumberComaDotChoose.DotComaSelection(b[i].ToString())))
                        ) > 0.00001
                    )
                        return false;
                }
            }
            return true;
        }
    }
}
