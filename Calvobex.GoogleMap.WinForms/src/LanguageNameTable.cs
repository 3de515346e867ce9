/*
 * Builds, once per application domain, a two-dimensional table of strings and answers lookups into
 * it keyed by a LanguageOption. The static constructor calls Fill once per row, and each call
 * writes thirteen strings obtained from StringLookup2.hyx into the columns named by ColumnSlots.
 * The getters then read one fixed column each, using the enum's integer value as the row. Rows and
 * columns that no Fill call writes stay null.
 */
using Calvobex.GoogleMap.Languages;

internal static class LanguageNameTable
{
    /// <summary>
    /// Column targets by argument position. Fill's i-th key goes to column hyp(ColumnSlots[i]), so
    /// the order here decides which getter sees which key. Exactly thirteen entries, matching the
    /// thirteen keys in every Fill call.
    /// </summary>
    private static readonly int[] ColumnSlots = { 1, 0, 3, 5, 4, 13, 12, 15, 28, 29, 30, 23, 31 };

    /// <summary>
    /// Assigned only at the end of the static constructor and read by every getter; the whole table
    /// is shared by all callers.
    /// </summary>
    private static readonly object[,] Names;

    /// <summary>
    /// The row is the enum's raw integer value; an out-of-range value makes the array access throw
    /// IndexOutOfRangeException.
    /// </summary>
    private static int ToIndex(LanguageOption option)
    {
        return (int)option;
    }

    /// <summary>
    /// Reads column hyp(1), which is ColumnSlots[0], so each row's first Fill key supplies this
    /// value; for example, row 1's first key is 59465.
    /// </summary>
    internal static string GetNativeName(LanguageOption option)
    {
        return (string)Names[ToIndex(option), NumericHelper.hyp(1)];
    }

    /// <summary>
    /// Column hyp(0) is ColumnSlots[1], so this returns what each Fill call's second key produced.
    /// </summary>
    internal static string GetShortName(LanguageOption option)
    {
        return (string)Names[ToIndex(option), NumericHelper.hyp(0)];
    }

    /// <summary>
    /// Column hyp(3) is ColumnSlots[2], the third key of each Fill call.
    /// </summary>
    internal static string GetEnglishName(LanguageOption option)
    {
        return (string)Names[ToIndex(option), NumericHelper.hyp(3)];
    }

    internal static string GetRegionName(LanguageOption option)
    {
        return (string)Names[ToIndex(option), NumericHelper.hyp(5)];
    }

    internal static string GetIsoCode(LanguageOption option)
    {
        return (string)Names[ToIndex(option), NumericHelper.hyp(4)];
    }

    internal static string GetScriptName(LanguageOption option)
    {
        return (string)Names[ToIndex(option), NumericHelper.hyp(29)];
    }

    internal static string GetDialectName(LanguageOption option)
    {
        return (string)Names[ToIndex(option), NumericHelper.hyp(30)];
    }

    internal static string GetLocaleTag(LanguageOption option)
    {
        return (string)Names[ToIndex(option), NumericHelper.hyp(23)];
    }

    /// <summary>
    /// Writes one row: keys are paired with ColumnSlots by position, so more than thirteen keys
    /// overruns ColumnSlots and throws, while fewer leave the remaining columns null.
    /// </summary>
    private static void Fill(object[,] table, int rowSlot, params int[] keys)
    {
        for (int i = 0; i < keys.Length; i++)
        {
            // Both the row and the column go through NumericHelper.hyp before indexing, the same
            // as the getters do for columns.
            table[NumericHelper.hyp(rowSlot), NumericHelper.hyp(ColumnSlots[i])] = StringLookup2.hyx("", keys[i]);
        }
    }

    /// <summary>
    /// If anything here throws, the type fails to initialize and every later call to any getter
    /// throws TypeInitializationException.
    /// </summary>
    static LanguageNameTable()
    {
        object[,] table = new object[NumericHelper.hyp(41), NumericHelper.hyp(32)];

        Fill(table, 1, 59465, 59426, 62057, 59524, 58863, 60722, 59016, 61160, 60994, 61176, 62025, 60065, 59832);
        Fill(table, 0, 62947, 57757, 59810, 58112, 58503, 61684, 61179, 57705, 57903, 60437, 60961, 61619, 59029);
        Fill(table, 3, 58555, 57889, 62618, 62890, 58804, 63131, 59931, 59935, 62032, 60560, 60961, 61619, 61434);
        Fill(table, 5, 60252, 62446, 63708, 62313, 58038, 62316, 57993, 61725, 62016, 58777, 61397, 58733, 60684);
        Fill(table, 4, 58811, 60173, 63028, 62031, 59460, 62316, 63354, 57474, 59554, 61251, 61397, 61079, 63524);
        Fill(table, 13, 62773, 60173, 63028, 62031, 59460, 62316, 63354, 57474, 59554, 61251, 61397, 61079, 63524);
        Fill(table, 12, 63468, 61141, 60141, 60870, 62702, 63597, 60728, 61230, 63116, 57723, 61397, 59817, 57831);
        Fill(table, 15, 61514, 62989, 58100, 61907, 61445, 63297, 58604, 59696, 63403, 61844, 61397, 63390, 61290);
        Fill(table, 28, 57908, 60966, 58865, 63105, 62567, 62316, 57993, 61545, 62001, 57900, 61397, 61416, 59811);
        Fill(table, 29, 62059, 57853, 61224, 63610, 61591, 59976, 62084, 58051, 61447, 60631, 60289, 58417, 59972);
        Fill(table, 30, 62473, 59241, 57691, 59158, 62898, 57524, 62857, 57767, 59754, 61444, 58455, 61694, 59032);
        Fill(table, 23, 61199, 58660, 63366, 62339, 61021, 57686, 62066, 60092, 57696, 59878, 59163, 59549, 58934);
        Fill(table, 31, 59613, 60037, 61306, 61306, 62235, 63667, 62923, 61134, 58507, 62171, 58877, 62593, 58908);
        Fill(table, 32, 62304, 62249, 61636, 63114, 62390, 59736, 61575, 63541, 61004, 58980, 62555, 58383, 57572);
        Fill(table, 33, 57636, 58816, 62179, 61735, 58895, 62265, 57630, 62106, 61096, 62421, 62869, 60153, 59845);
        Fill(table, 34, 58568, 61933, 61507, 61820, 58006, 62905, 57370, 63701, 59242, 58180, 63439, 60592, 58581);
        Fill(table, 6, 62362, 61536, 59393, 59065, 59282, 62813, 60687, 61201, 61310, 59522, 61397, 60573, 61248);
        Fill(table, 35, 59271, 57676, 63708, 59551, 59551, 62316, 58224, 61676, 60238, 61137, 58512, 58733, 63462);
        Fill(table, 7, 63574, 62978, 58840, 63542, 61026, 57682, 61810, 63580, 57356, 63281, 62555, 58216, 58625);
        Fill(table, 36, 59429, 58128, 60008, 57783, 60692, 59440, 58478, 58176, 62090, 60981, 59800, 59865, 63631);
        Fill(table, 37, 62687, 57368, 57710, 62010, 61077, 59573, 58604, 63580, 57599, 61990, 62377, 63696, 60081);
        Fill(table, 38, 61309, 60475, 62399, 57798, 61707, 62316, 62230, 63608, 58191, 58777, 62344, 63400, 60465);
        Fill(table, 10, 57560, 58673, 59273, 63716, 58607, 59739, 59785, 63695, 59093, 63720, 61552, 58665, 60590);
        Fill(table, 39, 59622, 61501, 60728, 61654, 60719, 61691, 63495, 60668, 60791, 58562, 60551, 57708, 59852);
        Fill(table, 40, 61076, 63420, 63107, 63227, 59727, 63291, 62265, 60985, 60532, 60890, 60482, 58998, 59941);

        // Published only after all rows are filled, so no getter sees a partly built table.
        Names = table;
    }
}
