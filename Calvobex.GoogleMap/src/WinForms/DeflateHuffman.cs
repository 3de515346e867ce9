/*
 * Builds the Huffman tables and tools that Deflate coding needs: the fixed literal/length and
 * distance codes, canonical codes from bit lengths, bit-by-bit decoding trees, lookups between
 * match lengths or distances and their symbols, length-limited code lengths from frequencies, and
 * run-length coding of code-length sequences. The static constructor fills the extra-bit tables
 * and the fixed codes before any member is used, then turns the fixed codes into FixedTrees. For a
 * dynamic code, frequencies go through ComputeCodeLengths, the lengths through CreateCodes, and
 * the codes through BuildTrees. WeightedSum and FixedCodeCost give bit totals that let a caller
 * compare a dynamic code with the fixed one.
 */
using System;

namespace Calvobex.GoogleMap.WinForms
{
    internal sealed class DeflateHuffman
    {
        /// <summary>
        /// Fixed literal/length code table for symbols 0–287; each entry holds the code in xbywr
        /// and its bit length in xbyws, set once by the static constructor.
        /// </summary>
        internal static rusnc[] FixedLiteralCodes;
        internal static rusnc[] FixedDistanceCodes;
        /// <summary>
        /// Decoding trees for the fixed codes, built at the end of the static constructor.
        /// </summary>
        internal static HuffmanTreePair FixedTrees;

        /// <summary>
        /// Order in which the lengths of the 19 code-length symbols are listed.
        /// </summary>
        internal static readonly int[] CodeLengthOrder =
        {
            16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15
        };

        /// <summary>
        /// Base match length for length symbols 257–285, indexed by symbol − 257; the last entry,
        /// 258, stands alone.
        /// </summary>
        internal static readonly int[] LengthBase =
        {
            3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31,
            35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258
        };

        /// <summary>
        /// Filled by the static constructor; indices 0–7 and 28 keep 0 extra bits.
        /// </summary>
        internal static readonly int[] LengthExtraBits = new int[29];

        /// <summary>
        /// Base distance for distance symbols 0–29, indexed by the symbol itself.
        /// </summary>
        internal static readonly int[] DistanceBase =
        {
            1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193,
            257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577
        };

        /// <summary>
        /// Filled by the static constructor; indices 0–3 keep 0 extra bits.
        /// </summary>
        internal static readonly int[] DistanceExtraBits = new int[30];

        static DeflateHuffman()
        {
            FixedLiteralCodes = new rusnc[288];
            FixedDistanceCodes = new rusnc[32];

            int extra = 0;
            // From index 8, every fourth index adds one bit: 8–11 get 1, 12–15 get 2, up to 24–27
            // with 5; index 28 (length 258) is never reached and keeps 0.
            for (int i = 8; i < 28; i++)
            {
                if (i % 4 == 0)
                {
                    extra++;
                }
                LengthExtraBits[i] = extra;
            }

            extra = 0;
            // From index 4, every second index adds one bit: 4–5 get 1, 6–7 get 2, up to 28–29
            // with 13.
            for (int i = 4; i < 30; i++)
            {
                if (i % 2 == 0)
                {
                    extra++;
                }
                DistanceExtraBits[i] = extra;
            }

            // Canonical fixed codes written directly: 0–143 get 8-bit codes from 48, 144–255 9-bit
            // codes from 400, 256–279 7-bit codes from 0, and 280–287 8-bit codes from 192.
            for (int i = 0; i <= 143; i++)
            {
                FixedLiteralCodes[i].xbywr = 48 + i;
                FixedLiteralCodes[i].xbyws = 8;
            }
            for (int i = 144; i <= 255; i++)
            {
                FixedLiteralCodes[i].xbywr = 400 + i - 144;
                FixedLiteralCodes[i].xbyws = 9;
            }
            for (int i = 256; i <= 279; i++)
            {
                FixedLiteralCodes[i].xbywr = i - 256;
                FixedLiteralCodes[i].xbyws = 7;
            }
            for (int i = 280; i <= 287; i++)
            {
                FixedLiteralCodes[i].xbywr = 192 + i - 280;
                FixedLiteralCodes[i].xbyws = 8;
            }
            for (int i = 0; i <= 31; i++)
            {
                FixedDistanceCodes[i].xbywr = i;
                FixedDistanceCodes[i].xbyws = 5;
            }

            // Must follow the loops above, since BuildTree reads the filled codes.
            FixedTrees = BuildTrees(FixedLiteralCodes, FixedDistanceCodes);
        }

        /// <summary>
        /// Total bits for symbol counts under the given lengths; the loop runs over counts, so
        /// lengths must be at least as long.
        /// </summary>
        internal static int WeightedSum(int[] counts, int[] lengths)
        {
            int sum = 0;
            for (int i = 0; i < counts.Length; i++)
            {
                sum += counts[i] * lengths[i];
            }
            return sum;
        }

        /// <summary>
        /// Same total as WeightedSum but with the fixed code lengths; only code bits are added, not
        /// extra bits. literalCounts may have at most 288 entries and distanceCounts at most 32.
        /// </summary>
        internal static int FixedCodeCost(int[] literalCounts, int[] distanceCounts)
        {
            int cost = 0;
            for (int i = 0; i < literalCounts.Length; i++)
            {
                cost += literalCounts[i] * FixedLiteralCodes[i].xbyws;
            }
            for (int i = 0; i < distanceCounts.Length; i++)
            {
                cost += distanceCounts[i] * FixedDistanceCodes[i].xbyws;
            }
            return cost;
        }

        internal static rusnc[] CreateCodes(int[] lengths)
        {
            rusnc[] codes = new rusnc[lengths.Length];
            for (int i = 0; i < lengths.Length; i++)
            {
                codes[i].xbyws = lengths[i];
            }
            AssignCanonicalCodes(codes);
            return codes;
        }

        /// <summary>
        /// Assigns canonical codes in place from the lengths in xbyws, so codes of one length are
        /// consecutive in symbol order. Needs at least one entry. Example: lengths {2,1,3,3} give
        /// counts {0,1,1,2} and first codes 0, 2 and 6 for lengths 1, 2 and 3, so the codes are 10,
        /// 0, 110 and 111.
        /// </summary>
        internal static void AssignCanonicalCodes(rusnc[] codes)
        {
            int maxLength = codes[0].xbyws;
            for (int i = 1; i < codes.Length; i++)
            {
                if (maxLength < codes[i].xbyws)
                {
                    maxLength = codes[i].xbyws;
                }
            }

            int[] lengthCounts = new int[maxLength + 1];
            for (int i = 0; i < codes.Length; i++)
            {
                lengthCounts[codes[i].xbyws]++;
            }

            int[] nextCode = new int[maxLength + 1];
            int code = 0;
            // Zero-length symbols were counted but get no code; clearing that count keeps them
            // from shifting the first code of length 1.
            lengthCounts[0] = 0;
            for (int bits = 1; bits <= maxLength; bits++)
            {
                // The first code of a length is the code after the last one of the previous
                // length, shifted left one bit.
                code = (code + lengthCounts[bits - 1]) << 1;
                nextCode[bits] = code;
            }

            for (int i = 0; i < codes.Length; i++)
            {
                int length = codes[i].xbyws;
                if (length != 0)
                {
                    codes[i].xbywr = nextCode[length];
                    nextCode[length]++;
                }
            }
        }

        internal static HuffmanTreePair BuildTrees(rusnc[] literalCodes, rusnc[] distanceCodes)
        {
            return new HuffmanTreePair { Literals = BuildTree(literalCodes), Distances = BuildTree(distanceCodes) };
        }

        /// <summary>
        /// Collects every symbol with a nonzero length, with its code and index, and builds the
        /// tree from the root at depth 0 and prefix 0.
        /// </summary>
        internal static HuffmanNode BuildTree(rusnc[] codes)
        {
            TreeEntry[] entries = new TreeEntry[codes.Length];
            int count = 0;
            for (int i = 0; i < codes.Length; i++)
            {
                if (codes[i].xbyws > 0)
                {
                    TreeEntry entry = default(TreeEntry);
                    entry.Code = codes[i];
                    entry.Symbol = (ushort)i;
                    entries[count++] = entry;
                }
            }
            return BuildNode(entries, count, 0, 0);
        }

        /// <summary>
        /// Builds the node reached by the bits of prefix after depth steps. An entry whose length
        /// and code equal depth and prefix makes this node a leaf; the others are split by their
        /// bit at this depth, counted from the most significant end, and recursed into Zero or One.
        /// A leaf gets no children, and a side with no entries stays null.
        /// </summary>
        private static HuffmanNode BuildNode(TreeEntry[] entries, int count, int prefix, int depth)
        {
            TreeEntry[] zeros = new TreeEntry[count];
            TreeEntry[] ones = new TreeEntry[count];
            HuffmanNode node = new HuffmanNode();
            node.IsLeaf = false;
            int oneCount = 0, zeroCount = 0;

            for (int i = 0; i < count; i++)
            {
                TreeEntry entry = entries[i];
                if (entry.Code.xbyws == depth && entry.Code.xbywr == prefix)
                {
                    node.IsLeaf = true;
                    node.Symbol = entry.Symbol;
                    continue;
                }

                // For the 3-bit code 110 at depth 1 this shifts by 3 − 1 − 1 = 1 and tests the
                // middle bit, which is 1.
                if (((entry.Code.xbywr >> (entry.Code.xbyws - depth - 1)) & 1) != 0)
                {
                    ones[oneCount++] = entry;
                }
                else
                {
                    zeros[zeroCount++] = entry;
                }
            }

            if (!node.IsLeaf)
            {
                if (zeroCount > 0)
                {
                    node.Zero = BuildNode(zeros, zeroCount, prefix << 1, depth + 1);
                }
                if (oneCount > 0)
                {
                    node.One = BuildNode(ones, oneCount, (prefix << 1) | 1, depth + 1);
                }
            }
            return node;
        }

        /// <summary>
        /// Maps a length symbol 257–285 to its base length and extra-bit count; 269 gives base 19
        /// with 2 bits.
        /// </summary>
        internal static void GetLengthBase(int symbol, out int baseLength, out int extraBits)
        {
            baseLength = LengthBase[symbol - 257];
            extraBits = LengthExtraBits[symbol - 257];
        }

        internal static void GetLengthCode(int length, out int symbol, out int extraValue, out int extraBits)
        {
            int index = Array.BinarySearch(LengthBase, length);
            if (index < 0)
            {
                // A missing value yields the complement of its insertion point; one less gives the
                // largest base not above length. Length 20 falls between 19 and 23, giving index
                // 12, symbol 269 and extra value 1 in 2 bits; 258 is found exactly as symbol 285
                // with no extra bits. Lengths below 3 have no base.
                index = ~index - 1;
            }
            symbol = index + 257;
            extraValue = length - LengthBase[index];
            extraBits = LengthExtraBits[index];
        }

        internal static void GetDistanceCode(int distance, out int symbol, out int extraValue, out int extraBits)
        {
            int index = Array.BinarySearch(DistanceBase, distance);
            if (index < 0)
            {
                // Same step as for lengths; distance 100 falls after 97, giving symbol 13 and
                // extra value 3 in 5 bits.
                index = ~index - 1;
            }
            symbol = index;
            extraValue = distance - DistanceBase[index];
            extraBits = DistanceExtraBits[index];
        }

        /// <summary>
        /// Lengths come from package-merge, so none exceeds maxBits; the overload below uses 15.
        /// </summary>
        internal static int[] ComputeCodeLengths(int[] frequencies, int maxBits)
        {
            return PackageMerge.ComputeLengths(frequencies, maxBits);
        }

        internal static int[] ComputeCodeLengths(int[] frequencies)
        {
            return PackageMerge.ComputeLengths(frequencies, 15);
        }

        /// <summary>
        /// Extra bits after a code-length symbol: 16 carries 2, 17 carries 3 and 18 carries 7; all
        /// other symbols carry none.
        /// </summary>
        internal static int GetCodeLengthExtraBits(int symbol)
        {
            switch (symbol)
            {
                case 16:
                    return 2;
                case 17:
                    return 3;
                case 18:
                    return 7;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Run-length codes lengths[start] to lengths[start + count − 1]. Each 16, 17 or 18 is
        /// followed in the output by its repeat value, which a reader pairs with it through
        /// GetCodeLengthExtraBits; all other ints are literal lengths.
        /// </summary>
        internal static int[] EncodeCodeLengths(int[] lengths, int start, int count)
        {
            IntList output = new IntList();
            int position = 0;
            while (position < count)
            {
                if (lengths[start + position] == 0)
                {
                    // The zero run is capped at 138, the most that symbol 18 can cover.
                    int run = 0;
                    do
                    {
                        run++;
                    }
                    while (position + run < count && run < 138 && lengths[start + position + run] == 0);

                    // One or two zeros go out literally; 3–10 use 17 with run − 3 (0–7), and
                    // 11–138 use 18 with run − 11 (0–127).
                    if (run < 3)
                    {
                        if (run >= 1)
                        {
                            output.Add(0);
                        }
                        if (run >= 2)
                        {
                            output.Add(0);
                        }
                    }
                    else if (run < 11)
                    {
                        output.Add(17);
                        output.Add(run - 3);
                    }
                    else
                    {
                        output.Add(18);
                        output.Add(run - 11);
                    }
                    position += run;
                }
                else
                {
                    // A nonzero length is sent literally first, since 16 only repeats a length
                    // already sent.
                    int value = lengths[start + position++];
                    output.Add(value);
                    int repeat = 0;
                    // Looks ahead for up to 6 copies, the range of 16. With three or more, 16 and
                    // repeat − 3 are added and the copies skipped; with fewer, later iterations
                    // send each literally. Example: 5,5,5,5,5 gives 5, 16, 1.
                    while (position + repeat < count && repeat < 6 && lengths[start + position + repeat] == value)
                    {
                        repeat++;
                    }
                    if (repeat >= 3)
                    {
                        output.Add(16);
                        output.Add(repeat - 3);
                        position += repeat;
                    }
                }
            }
            return output.ToArray();
        }

        private sealed class PackageMerge
        {
            /// <summary>
            /// Sorts a copy of the frequencies ascending while order carries each one's symbol,
            /// drops the zeros at the front, and computes lengths for the used symbols only. No
            /// used symbol leaves every length 0; a single one gets length 1. Lengths are written
            /// back to the original symbol positions, so unused symbols keep 0.
            /// </summary>
            internal static int[] ComputeLengths(int[] frequencies, int maxBits)
            {
                int[] order = new int[frequencies.Length];
                int[] sorted = new int[frequencies.Length];
                for (int i = 0; i < order.Length; i++)
                {
                    order[i] = i;
                }
                Array.Copy(frequencies, sorted, frequencies.Length);
                Array.Sort(sorted, order);

                int firstUsed = 0;
                while (firstUsed < sorted.Length && sorted[firstUsed] == 0)
                {
                    firstUsed++;
                }

                int[] used = new int[sorted.Length - firstUsed];
                Array.Copy(sorted, firstUsed, used, 0, used.Length);

                int[] usedLengths;
                if (used.Length == 0)
                {
                    usedLengths = new int[0];
                }
                else if (used.Length == 1)
                {
                    usedLengths = new int[] { 1 };
                }
                else
                {
                    usedLengths = Run(used, maxBits);
                }

                int[] result = new int[frequencies.Length];
                for (int i = 0; i < usedLengths.Length; i++)
                {
                    result[order[i + firstUsed]] = usedLengths[i];
                }
                return result;
            }

            /// <summary>
            /// Package-merge over ascending nonzero frequencies: levels[0] holds the symbols, and
            /// each higher level merges the symbols with packages formed by pairing adjacent items
            /// of the level below. Walking back from the top, a symbol's length grows by one at
            /// each level where it is among the items taken. Example with {1,1,2,4} and maxBits 3:
            /// levels {1,1,2,4}, {1,1,2,2,4,6} and {1,1,2,2,4,4,10} yield lengths {3,3,2,1}.
            /// </summary>
            private static int[] Run(int[] frequencies, int maxBits)
            {
                int symbolCount = frequencies.Length;
                int[][] levels = new int[maxBits][];
                levels[0] = frequencies;

                // Pairs items 0–1, 2–3 and so on; an odd last item goes into no package.
                int[] packages = new int[frequencies.Length / 2];
                for (int i = 0; i < packages.Length; i++)
                {
                    packages[i] = frequencies[i * 2] + frequencies[i * 2 + 1];
                }

                for (int level = 1; level < maxBits; level++)
                {
                    int[] merged = Merge(packages, frequencies);
                    levels[level] = merged;
                    packages = new int[merged.Length / 2];
                    for (int i = 0; i < packages.Length; i++)
                    {
                        packages[i] = merged[i * 2] + merged[i * 2 + 1];
                    }
                }

                int[] lengths = new int[symbolCount];
                // The top level supplies the first 2(n − 1) items.
                int active = symbolCount - 1;
                for (int level = maxBits - 1; level >= 0; level--)
                {
                    int[] items = levels[level];
                    int packageCount = 0;
                    int symbol = 0;
                    for (int i = 0; i < active * 2; i++)
                    {
                        // An item equal to the next unmatched symbol frequency counts as that
                        // symbol, since Merge puts symbols before equal packages and symbols stay
                        // in order; any other item is a package, and the number of packages taken
                        // sets how many pairs the level below supplies.
                        if (symbol < frequencies.Length && frequencies[symbol] == items[i])
                        {
                            lengths[symbol]++;
                            symbol++;
                        }
                        else
                        {
                            packageCount++;
                        }
                    }
                    active = packageCount;
                }
                return lengths;
            }

            /// <summary>
            /// Merges two ascending arrays; on equal values the item from second, the symbols in
            /// Run, goes first.
            /// </summary>
            private static int[] Merge(int[] first, int[] second)
            {
                int[] result = new int[first.Length + second.Length];
                int i = 0, j = 0, k = 0;
                while (i < first.Length && j < second.Length)
                {
                    if (first[i] < second[j])
                    {
                        result[k++] = first[i++];
                    }
                    else
                    {
                        result[k++] = second[j++];
                    }
                }
                while (i < first.Length)
                {
                    result[k++] = first[i++];
                }
                while (j < second.Length)
                {
                    result[k++] = second[j++];
                }
                return result;
            }
        }

        private struct TreeEntry
        {
            internal rusnc Code;
            internal ushort Symbol;
        }
    }

    /// <summary>
    /// Growable int list that starts with 16 slots and doubles its array when full.
    /// </summary>
    internal class IntList
    {
        private int[] _items;
        private int _count;

        public int Count
        {
            get { return _count; }
        }

        public int this[int index]
        {
            get { return _items[index]; }
        }

        public IntList()
        {
            _items = new int[16];
        }

        public int Add(int value)
        {
            if (_count == _items.Length)
            {
                int[] larger = new int[_count * 2];
                Array.Copy(_items, 0, larger, 0, _count);
                _items = larger;
            }
            _items[_count] = value;
            // Returns the index the value was stored at.
            return _count++;
        }

        public int[] ToArray()
        {
            int[] result = new int[_count];
            Array.Copy(_items, 0, result, 0, _count);
            return result;
        }
    }

    /// <summary>
    /// Decoding tree node: from the root, a 0 bit follows Zero and a 1 bit follows One until a node
    /// with IsLeaf, whose Symbol is the decoded value.
    /// </summary>
    internal sealed class HuffmanNode
    {
        internal bool IsLeaf;
        internal ushort Symbol;
        internal HuffmanNode Zero;
        internal HuffmanNode One;
    }

    internal sealed class HuffmanTreePair
    {
        internal HuffmanNode Literals;
        internal HuffmanNode Distances;
    }
}
