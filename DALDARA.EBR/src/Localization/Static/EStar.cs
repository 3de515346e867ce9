/*
 * Supplies the detonator-table option labels for the E*Star print dialog as read-only static
 * properties under Strings.Dialogs.Print.EStar. Each base property calls ResolveTranslation on
 * every read, passing a key string and one English EBR default, and nothing is cached. Each
 * WithColon sibling reads its base property and appends ":" to whatever text comes back.
 */
namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Dialogs
        {
            public static partial class Print
            {
                public static partial class EStar
                {
                    public static string TableSectionTitleWithColon { get => TableSectionTitle + ":"; }
                    /// <summary>
                    /// The key is a literal string that happens to match the property name, so
                    /// renaming the property leaves the lookup key unchanged.
                    /// </summary>
                    public static string TableSectionTitle { get => ResolveTranslation("TableSectionTitle", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Detonators Table Settings"}); }
                    public static string HoleNumbersWithColon { get => HoleNumbers + ":"; }
                    /// <summary>
                    /// The verbatim @ literal keeps the # and apostrophe as written, so with the
                    /// English default the colon variant reads "Hole #'s:".
                    /// </summary>
                    public static string HoleNumbers { get => ResolveTranslation("HoleNumbers", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = @"Hole #'s"}); }
                    public static string IncludeProgrammingPathsWithColon { get => IncludeProgrammingPaths + ":"; }
                    public static string IncludeProgrammingPaths { get => ResolveTranslation("IncludeProgrammingPaths", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = @"Include Programming Paths"}); }
                    public static string IncludeDeletedDetonatorsWithColon { get => IncludeDeletedDetonators + ":"; }
                    public static string IncludeDeletedDetonators { get => ResolveTranslation("IncludeDeletedDetonators", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Include Deleted Detonators"}); }
                }
            }
        }
    }
}
