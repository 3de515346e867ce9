/*
 * Supplies the option labels for the E*Star validation print dialog. Each one resolves through
 * ResolveTranslation with an English EBR default, and each WithColon variant appends ":" to the
 * resolved text.
 */
namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Dialogs
        {
            public static partial class Print
            {
                public static partial class EStarValidation
                {
                    public static string IncludeSummaryOfDiscrepanciesWithColon { get => IncludeSummaryOfDiscrepancies + ":"; }
                    public static string IncludeSummaryOfDiscrepancies { get => ResolveTranslation("IncludeSummaryOfDiscrepancies", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Include Summary of Discrepancies"}); }
                    public static string IncludeDeletedDetonatorsWithColon { get => IncludeDeletedDetonators + ":"; }
                    /// <summary>
                    /// Uses the same key and English default as IncludeDeletedDetonators in the
                    /// EStar class. Editing the default in one place leaves the other unchanged.
                    /// </summary>
                    public static string IncludeDeletedDetonators { get => ResolveTranslation("IncludeDeletedDetonators", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Include Deleted Detonators"}); }
                }
            }
        }
    }
}
