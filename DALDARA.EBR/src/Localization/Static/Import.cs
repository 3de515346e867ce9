/*
 * Provides the labels, tooltips, source descriptions and action captions for the import dialog
 * under Strings.Dialogs.Import, with a nested Messages class for progress and error text. Every
 * property is a getter that calls ResolveTranslation on each read, passing a literal key and one
 * or more default TranslationItem values. Some entries add a second default tagged
 * AppType.Profiler that speaks of projects instead of blasts, while the rest give only an EBR
 * default. Each WithColon property reads its base property and appends ":" after resolution.
 */
namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Dialogs
        {
            public static partial class Import
            {
                /// <summary>
                /// The colon is appended outside ResolveTranslation, so a translated value still
                /// gets a plain ":" added to its end. With the EBR default this yields "Import
                /// Blast:".
                /// </summary>
                public static string ImportBlastWithColon { get => ImportBlast + ":"; }
                /// <summary>
                /// Passes two defaults, one tagged AppType.EBR and one tagged AppType.Profiler, in
                /// that argument order. The Profiler text replaces "Blast" with "Projects".
                /// </summary>
                public static string ImportBlast { get => ResolveTranslation("ImportBlast",
                                                        new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import Blast"},
                                                        new TranslationItem{AppType = AppType.Profiler, Culture = Language.English, Value = "Import Projects"}); }
                public static string SelectBlastWithColon { get => SelectBlast + ":"; }
                /// <summary>
                /// The quoted captions inside this instruction match ImportSelected's English
                /// defaults for the same app type. Changing either the button caption or this
                /// sentence without the other leaves the two out of step. The quotes are embedded
                /// with \" escapes in a regular string literal.
                /// </summary>
                public static string SelectBlast { get => ResolveTranslation("SelectBlast",
                                                    new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Select a blast from the list. Then click \"Import Selected Blast\"."},
                                                    new TranslationItem{AppType = AppType.Profiler, Culture = Language.English, Value = "Select a project from the list. Then click \"Import Selected Project\"."}); }
                /// <summary>
                /// The base text ends with "...", so with the English default this yields "Remove
                /// Selected Items...:".
                /// </summary>
                public static string RemoveSelectedWithColon { get => RemoveSelected + ":"; }
                /// <summary>
                /// Only an EBR default is given here, unlike the tooltip below, which also carries
                /// a Profiler default.
                /// </summary>
                public static string RemoveSelected { get => ResolveTranslation("RemoveSelected", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Remove Selected Items..."}); }
                public static string RemoveSelectedTooltipWithColon { get => RemoveSelectedTooltip + ":"; }
                /// <summary>
                /// Tooltip text for the RemoveSelected action. The EBR default speaks of blasts and
                /// the Profiler default of files and projects. Both say that removal only drops the
                /// entry from the importable list.
                /// </summary>
                public static string RemoveSelectedTooltip { get => ResolveTranslation("RemoveSelectedTooltip",
                                                                        new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Removes the importable blast from the list. (This does not delete the blast. It just removes it from the list of importable blasts.)"},
                                                                        new TranslationItem{AppType = AppType.Profiler, Culture = Language.English, Value = "Removes the importable project from the list. (This does not delete the file. It just removes it from the list of importable projects.)"}); }
                public static string RemoveAfterImportWithColon { get => RemoveAfterImport + ":"; }
                public static string RemoveAfterImport { get => ResolveTranslation("RemoveAfterImport", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Remove from list after import"}); }
                public static string ImportSelectedWithColon { get => ImportSelected + ":"; }
                /// <summary>
                /// These two defaults are the exact captions quoted by SelectBlast's instruction
                /// for the matching app type.
                /// </summary>
                public static string ImportSelected { get => ResolveTranslation("ImportSelected",
                                                            new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import Selected Blast"},
                                                            new TranslationItem{AppType = AppType.Profiler, Culture = Language.English, Value = "Import Selected Project"}); }
                public static string ClearSelectionWithColon { get => ClearSelection + ":"; }
                public static string ClearSelection { get => ResolveTranslation("ClearSelection", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "C"}); }
                public static string ExportedByWithColon { get => ExportedBy + ":"; }
                public static string ExportedBy { get => ResolveTranslation("ExportedBy", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Exported By"}); }
                public static string TitleWithColon { get => Title + ":"; }
                /// <summary>
                /// The key is the bare word "Title", shorter than the other keys here, and is
                /// passed exactly as written.
                /// </summary>
                public static string Title { get => ResolveTranslation("Title", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import Blasts or Data"}); }
                public static string ImportBlastFromEBRWithColon { get => ImportBlastFromEBR + ":"; }
                public static string ImportBlastFromEBR { get => ResolveTranslation("ImportBlastFromEBR", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import a Blast from EBR"}); }
                /// <summary>
                /// Begins a run of three strings per import source: a short heading, a Descr
                /// sentence and an action caption ending in "...". The same triple repeats, in
                /// declaration order, for Production, File, Other Employee, BDX, SRV, DXF, Drill
                /// Log, XYZ and GPX.
                /// </summary>
                public static string FromTrainingWithColon { get => FromTraining + ":"; }
                public static string FromTraining { get => ResolveTranslation("FromTraining", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "From Training"}); }
                public static string FromTrainingDescrWithColon { get => FromTrainingDescr + ":"; }
                /// <summary>
                /// Descr texts end with a period, so their WithColon variants append after it, for
                /// example "...from your training database.:".
                /// </summary>
                public static string FromTrainingDescr { get => ResolveTranslation("FromTrainingDescr", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Select and import blasts that were previously exported from your training database."}); }
                public static string ImportFromTrainingWithColon { get => ImportFromTraining + ":"; }
                public static string ImportFromTraining { get => ResolveTranslation("ImportFromTraining", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import from Training..."}); }
                public static string FromProductionWithColon { get => FromProduction + ":"; }
                public static string FromProduction { get => ResolveTranslation("FromProduction", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "From Production"}); }
                public static string FromProductionDescrWithColon { get => FromProductionDescr + ":"; }
                public static string FromProductionDescr { get => ResolveTranslation("FromProductionDescr", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Select and import blasts that were previously exported from your production database."}); }
                public static string ImportFromProductionWithColon { get => ImportFromProduction + ":"; }
                public static string ImportFromProduction { get => ResolveTranslation("ImportFromProduction", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import from Production..."}); }
                public static string FromFileWithColon { get => FromFile + ":"; }
                public static string FromFile { get => ResolveTranslation("FromFile", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "From File"}); }
                public static string FromFileDescrWithColon { get => FromFileDescr + ":"; }
                public static string FromFileDescr { get => ResolveTranslation("FromFileDescr", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Select and import blasts from a location of your choice."}); }
                public static string ImportFromFileWithColon { get => ImportFromFile + ":"; }
                public static string ImportFromFile { get => ResolveTranslation("ImportFromFile", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import from File..."}); }
                /// <summary>
                /// The heading of this group is FromOtherEmployee, but its action caption below is
                /// named ImportFromEmployee rather than following the From/ImportFrom pairing of
                /// the other groups.
                /// </summary>
                public static string FromOtherEmployeeWithColon { get => FromOtherEmployee + ":"; }
                public static string FromOtherEmployee { get => ResolveTranslation("FromOtherEmployee", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import from Other Employee"}); }
                public static string FromOtherEmployeeDescrWithColon { get => FromOtherEmployeeDescr + ":"; }
                public static string FromOtherEmployeeDescr { get => ResolveTranslation("FromOtherEmployeeDescr", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Select and import blasts that were exported by another employee."}); }
                public static string ImportFromEmployeeWithColon { get => ImportFromEmployee + ":"; }
                /// <summary>
                /// The English caption here drops "Other", unlike the heading "Import from Other
                /// Employee".
                /// </summary>
                public static string ImportFromEmployee { get => ResolveTranslation("ImportFromEmployee", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import from Employee..."}); }
                public static string FromAnotherAppWithColon { get => FromAnotherApp + ":"; }
                /// <summary>
                /// FromAnotherApp has no Descr or action string of its own. In declaration order it
                /// sits just before the BDX triple.
                /// </summary>
                public static string FromAnotherApp { get => ResolveTranslation("FromAnotherApp", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import from Another Application"}); }
                public static string FromBDXWithColon { get => FromBDX + ":"; }
                public static string FromBDX { get => ResolveTranslation("FromBDX", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "From BDX"}); }
                public static string FromBDXDescrWithColon { get => FromBDXDescr + ":"; }
                /// <summary>
                /// The BDX description and caption speak of importing blasts. The SRV, DXF, Drill
                /// Log, XYZ and GPX entries that follow OtherSources speak of importing holes.
                /// </summary>
                public static string FromBDXDescr { get => ResolveTranslation("FromBDXDescr", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Select and import blasts from a .BDX file."}); }
                public static string ImportFromBDXWithColon { get => ImportFromBDX + ":"; }
                public static string ImportFromBDX { get => ResolveTranslation("ImportFromBDX", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import from BDX..."}); }
                public static string OtherSourcesWithColon { get => OtherSources + ":"; }
                /// <summary>
                /// OtherSources is another heading with no Descr or action pair. The SRV, DXF,
                /// Drill Log, XYZ and GPX triples follow it.
                /// </summary>
                public static string OtherSources { get => ResolveTranslation("OtherSources", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Other Sources"}); }
                public static string FromSRVWithColon { get => FromSRV + ":"; }
                public static string FromSRV { get => ResolveTranslation("FromSRV", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "From SRV"}); }
                public static string FromSRVDescrWithColon { get => FromSRVDescr + ":"; }
                public static string FromSRVDescr { get => ResolveTranslation("FromSRVDescr", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import holes from an .SRV file."}); }
                public static string ImportHolesFromSRVWithColon { get => ImportHolesFromSRV + ":"; }
                /// <summary>
                /// Action captions for the hole sources are named ImportHolesFrom..., while the
                /// blast sources use ImportFrom... without "Holes".
                /// </summary>
                public static string ImportHolesFromSRV { get => ResolveTranslation("ImportHolesFromSRV", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import Holes From SRV..."}); }
                public static string FromDXFWithColon { get => FromDXF + ":"; }
                public static string FromDXF { get => ResolveTranslation("FromDXF", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "From DXF"}); }
                public static string FromDXFDescrWithColon { get => FromDXFDescr + ":"; }
                public static string FromDXFDescr { get => ResolveTranslation("FromDXFDescr", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import holes from a .DXF file."}); }
                public static string ImportHolesFromDXFWithColon { get => ImportHolesFromDXF + ":"; }
                public static string ImportHolesFromDXF { get => ResolveTranslation("ImportHolesFromDXF", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import Holes from DXF..."}); }
                public static string FromDrillLogWithColon { get => FromDrillLog + ":"; }
                public static string FromDrillLog { get => ResolveTranslation("FromDrillLog", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "From Drill Log"}); }
                public static string FromDrillLogDescrWithColon { get => FromDrillLogDescr + ":"; }
                /// <summary>
                /// The parenthesised "(only)" is part of the default text, so translations need
                /// their own wording for it.
                /// </summary>
                public static string FromDrillLogDescr { get => ResolveTranslation("FromDrillLogDescr", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import holes (only) from a drill log."}); }
                public static string ImportHolesFromDrillLogWithColon { get => ImportHolesFromDrillLog + ":"; }
                public static string ImportHolesFromDrillLog { get => ResolveTranslation("ImportHolesFromDrillLog", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import Holes from Drill Log..."}); }
                public static string FromXYZWithColon { get => FromXYZ + ":"; }
                public static string FromXYZ { get => ResolveTranslation("FromXYZ", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "From XYZ"}); }
                public static string FromXYZDescrWithColon { get => FromXYZDescr + ":"; }
                public static string FromXYZDescr { get => ResolveTranslation("FromXYZDescr", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import holes from an XYZ file."}); }
                public static string ImportHolesFromXYZWithColon { get => ImportHolesFromXYZ + ":"; }
                public static string ImportHolesFromXYZ { get => ResolveTranslation("ImportHolesFromXYZ", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import Holes from XYZ..."}); }
                public static string FromGPXWithColon { get => FromGPX + ":"; }
                public static string FromGPX { get => ResolveTranslation("FromGPX", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "From GPX"}); }
                public static string FromGPXDescrWithColon { get => FromGPXDescr + ":"; }
                public static string FromGPXDescr { get => ResolveTranslation("FromGPXDescr", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import holes from a GPX file."}); }
                public static string ImportHolesFromGPXWithColon { get => ImportHolesFromGPX + ":"; }
                public static string ImportHolesFromGPX { get => ResolveTranslation("ImportHolesFromGPX", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Import Holes from GPX..."}); }

                public static partial class Messages
                {
                    /// <summary>
                    /// This Messages class is Strings.Dialogs.Import.Messages, separate from
                    /// Strings.Dialogs.Print.Messages, though its entries follow the same
                    /// resolve-then-append pattern. Item supplies a noun that can fill
                    /// OpenImported's placeholder.
                    /// </summary>
                    public static string ItemWithColon { get => Item + ":"; }
                    public static string Item { get => ResolveTranslation("Item", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Item"}); }
                    public static string OpenImportedWithColon { get => OpenImported + ":"; }
                    /// <summary>
                    /// The default holds a {0} composite-format placeholder that the caller must
                    /// fill. For example, string.Format(OpenImported, Item) with English defaults
                    /// gives "Open Imported Item". Translations need to keep the {0} token.
                    /// </summary>
                    public static string OpenImported { get => ResolveTranslation("OpenImported", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Open Imported {0}"}); }
                    public static string UnableToGetImportableBlastsWithColon { get => UnableToGetImportableBlasts + ":"; }
                    /// <summary>
                    /// Error sentences like this one end with a period, so the WithColon variant
                    /// gives "...unexpected error.:".
                    /// </summary>
                    public static string UnableToGetImportableBlasts { get => ResolveTranslation("UnableToGetImportableBlasts", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Unable to get the list of importable blasts due to an unexpected error."}); }
                    public static string LoadingDetailsWithColon { get => LoadingDetails + ":"; }
                    public static string LoadingDetails { get => ResolveTranslation("LoadingDetails", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Loading Details For Potential Imports..."}); }
                    public static string UnableToGetPotentialImportsWithColon { get => UnableToGetPotentialImports + ":"; }
                    public static string UnableToGetPotentialImports { get => ResolveTranslation("UnableToGetPotentialImports", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Unable to get the list of potential imports due to an unexpected error."}); }
                    public static string ChooseFolderWithColon { get => ChooseFolder + ":"; }
                    /// <summary>
                    /// This initializer is written with spaces inside the braces, unlike its
                    /// neighbours, which makes no difference to the object created.
                    /// </summary>
                    public static string ChooseFolder { get => ResolveTranslation("ChooseFolder", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Please choose the folder containing the file(s) to import." }); }
                    public static string LocatingDirectoryWithColon { get => LocatingDirectory + ":"; }
                    /// <summary>
                    /// LocatingDirectory, AttemptingToAccessDirectory and LocatingBlasts are
                    /// progress texts ending in "...". Their WithColon forms read, for example,
                    /// "Locating import directory...:".
                    /// </summary>
                    public static string LocatingDirectory { get => ResolveTranslation("LocatingDirectory", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Locating import directory..."}); }
                    public static string AttemptingToAccessDirectoryWithColon { get => AttemptingToAccessDirectory + ":"; }
                    public static string AttemptingToAccessDirectory { get => ResolveTranslation("AttemptingToAccessDirectory", new TranslationItem{AppType = AppType.EBR, Culture = Language.English, Value = "Attempting to access import directory..."}); }
                    public static string LocatingBlastsWithColon { get => LocatingBlasts + ":"; }
                    public static string LocatingBlasts { get => ResolveTranslation("LocatingBlasts", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Locating importable blasts..."}); }
                    public static string ImportErrorWithColon { get => ImportError + ":"; }
                    public static string ImportError { get => ResolveTranslation("ImportError", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import Error"}); }
                    public static string UnableToImportWithColon { get => UnableToImport + ":"; }
                    /// <summary>
                    /// Unlike ImportWasCancelled, this text has no trailing period.
                    /// </summary>
                    public static string UnableToImport { get => ResolveTranslation("UnableToImport", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Unable to import"}); }
                    public static string ImportCancelledWithColon { get => ImportCancelled + ":"; }
                    /// <summary>
                    /// ImportCancelled is the short title-cased form. ImportWasCancelled below is
                    /// the full sentence with a period.
                    /// </summary>
                    public static string ImportCancelled { get => ResolveTranslation("ImportCancelled", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import Cancelled"}); }
                    public static string ImportWasCancelledWithColon { get => ImportWasCancelled + ":"; }
                    public static string ImportWasCancelled { get => ResolveTranslation("ImportWasCancelled", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import was cancelled."}); }
                    public static string ImportingBlastsWithColon { get => ImportingBlasts + ":"; }
                    public static string ImportingBlasts { get => ResolveTranslation("ImportingBlasts", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Importing Blasts..."}); }
                    /// <summary>
                    /// The colon is appended to the unformatted template, so this returns
                    /// "Importing {0} blasts from {1}.:" with both placeholders still present.
                    /// </summary>
                    public static string Importing_0_BlastsFrom_1_WithColon { get => Importing_0_BlastsFrom_1_ + ":"; }
                    /// <summary>
                    /// The property name spells out placeholder positions 0 and 1, and the default
                    /// needs two format arguments. For example, string.Format(text, 3,
                    /// "Production") gives "Importing 3 blasts from Production.". A translation
                    /// that refers to an index beyond the supplied arguments makes string.Format
                    /// throw a FormatException.
                    /// </summary>
                    public static string Importing_0_BlastsFrom_1_ { get => ResolveTranslation("Importing_0_BlastsFrom_1_", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Importing {0} blasts from {1}."}); }
                }
            }
        }
    }
}
