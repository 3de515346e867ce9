/*
 * Holds shared literal values, small integers, separator strings and a base date, all as static
 * readonly fields that the static constructor fills once. Other code reads them from here instead
 * of repeating literals; for example, StyleOptions compares split fields against EscapedTab.
 * BaseYear is the only value computed at run time, and BaseYearShort and BaseDate are derived from
 * it.
 */
using System;
using Calvobex.GoogleMap.Exceptions;

namespace Calvobex.GoogleMap
{
    internal static class Consts
    {
        /// <summary>
        /// Tab is the single tab character, while EscapedTab is the two-character text backslash
        /// plus 't'. StyleOptions matches a field against EscapedTab to mean "no value".
        /// </summary>
        internal static readonly string Tab;
        internal static readonly string EscapedTab;
        internal static readonly char DotChar;
        internal static readonly string Dot;
        internal static readonly char CommaChar;
        internal static readonly string Comma;
        internal static readonly string CommaSpace;
        /// <summary>
        /// Zero to Five are plain integers; ZeroShort is Zero narrowed to short.
        /// </summary>
        internal static readonly int Zero;
        internal static readonly short ZeroShort;
        internal static readonly int One;
        internal static readonly int Two;
        internal static readonly int Three;
        internal static readonly int Four;
        internal static readonly int Five;
        private static readonly string LetterA;
        private static readonly string EncodedData;
        internal static readonly string Invariant;
        internal static readonly int BaseYear;
        internal static readonly short BaseYearShort;
        internal static readonly DateTime BaseDate;
        internal static readonly int ThirtyTwo;

        /// <summary>
        /// Runs once, before the first use of any member. The order matters: ZeroShort reads Zero,
        /// BaseYearShort reads BaseYear, and BaseDate reads BaseYear and Five, so each source must
        /// be assigned first. If it ran the other way, the derived field would see 0.
        /// </summary>
        static Consts()
        {
            Tab = "\t";
            EscapedTab = "\\t";
            DotChar = '.';
            Dot = ".";
            CommaChar = ',';
            Comma = ",";
            CommaSpace = ", ";
            Zero = 0;
            ZeroShort = (short)Zero;
            One = 1;
            Two = 2;
            Three = 3;
            Four = 4;
            Five = 5;
            LetterA = "a";
            EncodedData = "\x0B18\x1AD5\x09C2\x9504\x12B3\x0A51\x119B\x9035\x0A40\x1026\x1181\x0E2D\x102D\x113D\x1116\x0ECF\x10E2\x10B3\x084A\x130A\\d\x0B30\x0487\x0A67\x0BFC\x0C44\x0C03\x0BEC\x1177\x10C4\x0E05\x113A\x0E33\x0F06\x0F97\x0E0E\x1218\x0C00\x0FD2\x0FC2\x07E1\x0B3D\x0D90\x110B\x0CA8\x1012\x12E2\x0ABA\x0C88\x0AD6\x0988\x1299\x14B4\x1044\x0591\x0FAC\x0D46\x0E5D\x0D57\x0D09\x1021\x122B\x1204\x14EE\x0D6B\x0A38\x0BD5\x0B82\x1317\x0CEE\x04D7\x0D5F\x0F70\x126A\x10CB\x0F9D\x0AFE\x0E2A\x0EBF\x1340\x0B6A\x0BAA\x052E\x0619\x1249\x0AF4\x1355\x1387\x0C2C\x129B\x05CD\x0CF2\x0A5A\x10C6\x065F\x0CDC\x0A01\x13AC\x0E17\x0D64\x0CE5\x108D\x1130\x12E2\x0EF4\x0E0D\x1340\x135A\x0B7E\x1201\x07F9\x0B31\x0624\x0A26\x1327\x147F\x0ADD\x0C9E\x08B2\x11A4\x0A9E\x131F\x05CB\x1143\x0770\x06DD\x0E2B\x12B9\x0A9B\x1398\x0C35\x0BF0\x13BB\x0CAD\x140F\x105E\x0B63\x0A55\x1E7C\x10BC\x0D84\x0AAF\x0A2F\x0AF7\x047A\x1374\x0AFA\x05B3\x1101\x0DA2\x1161\x098C\x1226\x0BC0\x0F3D\x0B93\x0A0C\x0AE8\x08B8\x0C23\x119B\x1047\x09C3\x1291\x0CB6\x126F\x063F\x066F\x110A\x0DC4\x0D08\x06A1\x11F8\x120E\x0BDB\x04DC\x0AC6\x0E06\x128D\x0D28\x1399\x0C29\x1022\x0DF3\x0CAE\x0E1A\x113D\x0E24\x1349\x0AC6\x0E16\x0B49\x0B26\x0B6E\x0D43\x1350\x0B60\x0D06\x079A\x1198\x07BC\x0BBE\x09E6\x0DC6\x09F6\x1057\x10A4\x0CB2\x1266\x0E7A\x1077\x0A9D\x0D55\x1325\x0E13\x100F\x0DFB\x098B\x132F\x0D8B\x0F32\x11C4\x0D59\x042D\x0C29\x12F2\x05D9\x0D5F\x13E2\x12D5\x1215\x0C0F\x0CE7\x0CC1\x0D0E\x1034\x0FD2\x11FB\x1122\x0D18\x098C\x1022\x0FD9\x0AE4\x06E3\x0A67\x1000\x0BEA\x05EF\x09F8\x053B\x0BDC\x0C46\x0DC1\x09C0\x0C05\x0C96\x0A78\x0DB2\x0FCA\x09DB\x06E4\x0BCD\x0B37\x13F1\x0BBA\x088E\x1050\x0AA3\x053C\x0A2F\x10E2\x11AC\x0F03\x110A\x0E0F\x0AFE\x0DFB\x11F2\x0C57\x0825\x067D\x05D8\x11AA\x0B49\x10F7\x05D1\x0FE1\x0F4D\x0AFC\x0CC6\x121E\x123F\x0BEE\x11C4\x0E89\x0B05\x0F54\x04CD\x0E8F\x0A69\x1274\x0FCA\x0E78\x115B\x09E8\x1183\x0F70\x0DFE\x12B8\x114B\x0C6B\x11FD\x0D59\x0D68\x0E8C\x0A1E\x0A0D\x13F1";
            Invariant = "Invariant";
            // BaseYear is not a literal: it is the result of calling jaesk with 27 at type
            // initialization. If that call throws, every later access to Consts fails with
            // TypeInitializationException.
            BaseYear = FeatureLayerNotSupportedException.jaesk(27);
            BaseYearShort = (short)BaseYear;
            // The fifth day of the fifth month of BaseYear. The DateTime constructor throws if
            // BaseYear falls outside 1 to 9999.
            BaseDate = new DateTime(BaseYear, Five, Five);
            ThirtyTwo = 32;
        }

        /// <summary>
        /// A parameterless delegate type with no return value, nested here for use as a simple
        /// callback.
        /// </summary>
        internal delegate void Callback();
    }
}
