/*
 * Supplies the titles of the print dialogs' report actions, plus a PDF wait message, under
 * Strings.Dialogs.Print.Messages. Each getter calls ResolveTranslation on every read with a
 * literal key and a single English EBR default; no Profiler default appears here. Each WithColon
 * sibling reads its base property and appends ":" to the returned text.
 */
namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Dialogs
        {
            public static partial class Print
            {
                public static partial class Messages
                {
                    /// <summary>
                    /// Each key here is "Print" followed by the report name, matching the property
                    /// name. A renamed property keeps its old key unless the literal is edited too.
                    /// </summary>
                    public static string PrintOpenBlastsReportWithColon { get => PrintOpenBlastsReport + ":"; }
                    public static string PrintOpenBlastsReport { get => ResolveTranslation("PrintOpenBlastsReport", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Print Open Blasts Report"}); }
                    public static string PrintDrillLogReportWithColon { get => PrintDrillLogReport + ":"; }
                    public static string PrintDrillLogReport { get => ResolveTranslation("PrintDrillLogReport", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Print Drill Log Report"}); }
                    public static string PrintLanrolixDrillLogGridReportWithColon { get => PrintLanrolixDrillLogGridReport + ":"; }
                    /// <summary>
                    /// The key and default both carry the word Lanrolix as written. Only the
                    /// English EBR default is supplied for it.
                    /// </summary>
                    public static string PrintLanrolixDrillLogGridReport { get => ResolveTranslation("PrintLanrolixDrillLogGridReport", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Print Lanrolix Drill Log Grid Report"}); }
                    public static string PrintBlastLayoutReportWithColon { get => PrintBlastLayoutReport + ":"; }
                    public static string PrintBlastLayoutReport { get => ResolveTranslation("PrintBlastLayoutReport", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Print Blast Layout Report"}); }
                    public static string PrintEDetsTableReportWithColon { get => PrintEDetsTableReport + ":"; }
                    /// <summary>
                    /// The property and key say EDets, while the English text spells out
                    /// "Electronic Detonators". Search by the key, not the displayed wording, to
                    /// find this entry.
                    /// </summary>
                    public static string PrintEDetsTableReport { get => ResolveTranslation("PrintEDetsTableReport", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Print Electronic Detonators Table Report"}); }
                    public static string PrintFaceProfilesReportWithColon { get => PrintFaceProfilesReport + ":"; }
                    public static string PrintFaceProfilesReport { get => ResolveTranslation("PrintFaceProfilesReport", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Print Face Profiles Report"}); }
                    public static string PrintHoleLoadDataTableReportWithColon { get => PrintHoleLoadDataTableReport + ":"; }
                    public static string PrintHoleLoadDataTableReport { get => ResolveTranslation("PrintHoleLoadDataTableReport", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Print Hole Load Data Table Report"}); }
                    public static string PrintBlastReportWithColon { get => PrintBlastReport + ":"; }
                    public static string PrintBlastReport { get => ResolveTranslation("PrintBlastReport", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Print Blast Report"}); }
                    public static string GeneratingPDFWithColon { get => GeneratingPDF + ":"; }
                    /// <summary>
                    /// The only entry in this class not starting with "Print". Its default ends
                    /// with "...", so the colon variant reads "Please Wait. Generating PDF...:".
                    /// </summary>
                    public static string GeneratingPDF { get => ResolveTranslation("GeneratingPDF", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Please Wait. Generating PDF..."}); }
                    public static string PrintBlastDesignAndLayoutFormWithColon { get => PrintBlastDesignAndLayoutForm + ":"; }
                    public static string PrintBlastDesignAndLayoutForm { get => ResolveTranslation("PrintBlastDesignAndLayoutForm", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Print Blast Design And Layout Form"}); }
                    public static string PrintEStarValidationReportWithColon { get => PrintEStarValidationReport + ":"; }
                    /// <summary>
                    /// The asterisk in "E*Star" is an ordinary character in a C# string literal and
                    /// needs no escape. The key omits it and uses the identifier-safe form
                    /// "PrintEStarValidationReport".
                    /// </summary>
                    public static string PrintEStarValidationReport { get => ResolveTranslation("PrintEStarValidationReport", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Print E*Star Validation Report"}); }
                    public static string PrintEStarReportWithColon { get => PrintEStarReport + ":"; }
                    /// <summary>
                    /// Same key convention as the validation report above. With the English
                    /// default, the WithColon variant yields "Print E*Star Report:".
                    /// </summary>
                    public static string PrintEStarReport { get => ResolveTranslation("PrintEStarReport", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Print E*Star Report"}); }
                }
            }
        }
    }
}
