internal partial class PinStyleLookup {
    /// <summary>
    /// Object table filled once by the static constructor; its size and every cell index come from
    /// NumericHelper.hyp, and each stored entry comes from StringLookup2.hyx.
    /// </summary>
    private static readonly object[,] StyleNameTable;
    static PinStyleLookup() {
        object[,] styleNames = new object[NumericHelper.hyp(4), NumericHelper.hyp(0)];
        styleNames[NumericHelper.hyp(1), NumericHelper.hyp(1)] = StringLookup2.hyx("", 59171);
        styleNames[NumericHelper.hyp(0), NumericHelper.hyp(1)] = StringLookup2.hyx("", 57942);
        styleNames[NumericHelper.hyp(3), NumericHelper.hyp(1)] = StringLookup2.hyx("", 62750);
        styleNames[NumericHelper.hyp(5), NumericHelper.hyp(1)] = StringLookup2.hyx("", 58083);
        // Published only once all four entries are stored.
        StyleNameTable = styleNames;
    }
}
