/*
 * Supplies the English text for the import dialogs and the user settings dialog as static
 * read-only string properties. The nested static classes group the strings first by dialog and
 * then by section. Every plain property calls ResolveTranslation with a key equal to its own name
 * and a newly built one-element TranslationItem array. That array holds the English value for
 * AppType.EBR, and the property returns whatever the call returns. Each WithColon property reads
 * its plain twin and appends ":", so it goes through the same lookup on every read. Nothing here
 * caches a result, and no property needs another to be read first.
 */
namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {

        public static partial class Dialogs
        {

            public static partial class Import
            {

                public static partial class Messages
                {

                    /// <summary>
                    /// The colon is appended to the unformatted text, so it comes after the
                    /// placeholders. Formatting the result with 3 and 10 gives "Loading item 3 of
                    /// 10:". Because the twin reads the getter, the colon is added to whatever the
                    /// resolver returns for this key, not only to the English value below.
                    /// </summary>
                    public static string LoadingItem_0_Of_1_WithColon { get { return LoadingItem_0_Of_1_ + ":"; } }
                    /// <summary>
                    /// The value has two composite-format placeholders: {0} for the current item
                    /// and {1} for the total. With 3 and 10 it reads "Loading item 3 of 10". The
                    /// key keeps the trailing underscore of the property name, so the two must
                    /// change together, or the lookup stays on the old key.
                    /// </summary>
                    public static string LoadingItem_0_Of_1_ { get { return ResolveTranslation("LoadingItem_0_Of_1_", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Loading item {0} of {1}" } }); } }
                    public static string SweetspotFileWithColon { get { return SweetspotFile + ":"; } }
                    /// <summary>
                    /// As with every property in this class, the key string is the property name
                    /// written out. Renaming one without the other leaves the English fallback in
                    /// place but moves the lookup to a different key.
                    /// </summary>
                    public static string SweetspotFile { get { return ResolveTranslation("SweetspotFile", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Sweetspot File" } }); } }
                    public static string SweetspotFileMessageWithColon { get { return SweetspotFileMessage + ":"; } }
                    /// <summary>
                    /// System.Environment.NewLine is concatenated into the value on each read, so
                    /// the English text is two lines joined by the platform newline ("\r\n" on
                    /// Windows). The name is written in full to keep it distinct from the nested
                    /// Options.Environment class declared further down.
                    /// </summary>
                    public static string SweetspotFileMessage { get { return ResolveTranslation("SweetspotFileMessage", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "This file was produced by Sweetspot and is not supposed to be imported as a separate project." + System.Environment.NewLine + "You can import data from the file into an existing project on the Blast Diagram screen" } }); } }
                    public static string UnsupportedFormatTitleWithColon { get { return UnsupportedFormatTitle + ":"; } }
                    public static string UnsupportedFormatTitle { get { return ResolveTranslation("UnsupportedFormatTitle", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Unsupported Format" } }); } }
                    public static string UnsupportedFormatMessageWithColon { get { return UnsupportedFormatMessage + ":"; } }
                    /// <summary>
                    /// {0} receives whatever file name or path the caller formats in. Formatting
                    /// with "site.bdx" makes the first line read "Not all of the data within the
                    /// file site.bdx is compatible with this version of the application.". The
                    /// platform newline then starts the second sentence on its own line.
                    /// </summary>
                    public static string UnsupportedFormatMessage { get { return ResolveTranslation("UnsupportedFormatMessage", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Not all of the data within the file {0} is compatible with this version of the application." + System.Environment.NewLine + "Only a subset of the data will be imported." } }); } }
                    public static string FileImportedWithColon { get { return FileImported + ":"; } }
                    /// <summary>
                    /// Two placeholders, {0} for the file and {1} for the ID. With "site.xml" and
                    /// 42 it reads "File site.xml was successfully imported with ID 42.". If
                    /// string.Format gets fewer than two arguments for this text, it throws
                    /// FormatException.
                    /// </summary>
                    public static string FileImported { get { return ResolveTranslation("FileImported", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "File {0} was successfully imported with ID {1}." } }); } }
                    public static string ImportingItemWithColon { get { return ImportingItem + ":"; } }
                    /// <summary>
                    /// Three placeholders in the order item index, total and destination. With 2, 5
                    /// and "Blast A" it reads "Importing item 2 of 5 to Blast A". The argument
                    /// order must follow this order, since {2} is taken from the third argument.
                    /// </summary>
                    public static string ImportingItem { get { return ResolveTranslation("ImportingItem", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Importing item {0} of {1} to {2}" } }); } }
                    public static string UnableToImportAllWithColon { get { return UnableToImportAll + ":"; } }
                    public static string UnableToImportAll { get { return ResolveTranslation("UnableToImportAll", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Unable to import all of the selected blasts. Unexpected error while exporting." } }); } }
                    public static string RemoveFromListTitleWithColon { get { return RemoveFromListTitle + ":"; } }
                    public static string RemoveFromListTitle { get { return ResolveTranslation("RemoveFromListTitle", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Remove From List?" } }); } }
                    public static string RemoveFromListMessageWithColon { get { return RemoveFromListMessage + ":"; } }
                    /// <summary>
                    /// {0} is the count of selected items. Formatting with 4 gives "Remove the 4
                    /// selected items from the list of importable blasts?". RemoveFromListTitle
                    /// above is the matching heading and takes no arguments.
                    /// </summary>
                    public static string RemoveFromListMessage { get { return ResolveTranslation("RemoveFromListMessage", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Remove the {0} selected items from the list of importable blasts?" } }); } }
                    public static string SRVFilesWithColon { get { return SRVFiles + ":"; } }
                    /// <summary>
                    /// SRVFiles, DXFFiles, XMLFiles, XYZFiles and GPXFiles hold only a descriptive
                    /// label for a file type. No extension pattern such as "*.dxf" is part of any
                    /// of these values, so a caller building a file-dialog filter has to add the
                    /// pattern itself.
                    /// </summary>
                    public static string SRVFiles { get { return ResolveTranslation("SRVFiles", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "SRV files" } }); } }
                    public static string DXFFilesWithColon { get { return DXFFiles + ":"; } }
                    public static string DXFFiles { get { return ResolveTranslation("DXFFiles", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "DXF files" } }); } }
                    public static string XMLFilesWithColon { get { return XMLFiles + ":"; } }
                    public static string XMLFiles { get { return ResolveTranslation("XMLFiles", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "XML files" } }); } }
                    public static string ImportingHoleLayoutWithColon { get { return ImportingHoleLayout + ":"; } }
                    public static string ImportingHoleLayout { get { return ResolveTranslation("ImportingHoleLayout", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Importing Hole Layout" } }); } }
                    public static string ImportingHolesFromWithColon { get { return ImportingHolesFrom + ":"; } }
                    /// <summary>
                    /// The trailing "..." belongs to the value. The colon twin therefore yields
                    /// "Importing holes from {0}...:" with both the ellipsis and the colon.
                    /// Formatted with "holes.csv", the plain text reads "Importing holes from
                    /// holes.csv...".
                    /// </summary>
                    public static string ImportingHolesFrom { get { return ResolveTranslation("ImportingHolesFrom", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Importing holes from {0}..." } }); } }
                    public static string ErrorImportingHolesTitleWithColon { get { return ErrorImportingHolesTitle + ":"; } }
                    public static string ErrorImportingHolesTitle { get { return ResolveTranslation("ErrorImportingHolesTitle", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Error Importing Holes" } }); } }
                    public static string ErrorImportingHolesMessage1WithColon { get { return ErrorImportingHolesMessage1 + ":"; } }
                    /// <summary>
                    /// Message1 and Message2 share the ErrorImportingHolesTitle heading above.
                    /// Message1 is two lines joined by the platform newline, and Message2 is a
                    /// single line. Neither has a placeholder, so both can be shown without
                    /// formatting.
                    /// </summary>
                    public static string ErrorImportingHolesMessage1 { get { return ResolveTranslation("ErrorImportingHolesMessage1", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "An error occurred while importing holes." + System.Environment.NewLine + "The selected file is in an invalid format." } }); } }
                    public static string ErrorImportingHolesMessage2WithColon { get { return ErrorImportingHolesMessage2 + ":"; } }
                    public static string ErrorImportingHolesMessage2 { get { return ResolveTranslation("ErrorImportingHolesMessage2", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "An unexpected error occurred while importing holes." } }); } }
                    public static string NoHolesImportedTitleWithColon { get { return NoHolesImportedTitle + ":"; } }
                    public static string NoHolesImportedTitle { get { return ResolveTranslation("NoHolesImportedTitle", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "No Holes Imported" } }); } }
                    public static string NoHolesImportedMessageWithColon { get { return NoHolesImportedMessage + ":"; } }
                    /// <summary>
                    /// Pairs with NoHolesImportedTitle above. The text has no placeholder, so it
                    /// names neither the file nor a count.
                    /// </summary>
                    public static string NoHolesImportedMessage { get { return ResolveTranslation("NoHolesImportedMessage", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "No holes were imported because the file did not contain any hole definitions." } }); } }
                    public static string LoadingBlastDiagramWithColon { get { return LoadingBlastDiagram + ":"; } }
                    public static string LoadingBlastDiagram { get { return ResolveTranslation("LoadingBlastDiagram", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Loading blast diagram." } }); } }
                    public static string FinishedImportingWithColon { get { return FinishedImporting + ":"; } }
                    /// <summary>
                    /// {0} names the import source. Formatting with "site.xml" gives "Finished
                    /// importing blast data from site.xml".
                    /// </summary>
                    public static string FinishedImporting { get { return ResolveTranslation("FinishedImporting", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Finished importing blast data from {0}" } }); } }
                    public static string ImportFromBDXWithColon { get { return ImportFromBDX + ":"; } }
                    public static string ImportFromBDX { get { return ResolveTranslation("ImportFromBDX", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Import from BDX" } }); } }
                    public static string ImportSuccessfulWithColon { get { return ImportSuccessful + ":"; } }
                    public static string ImportSuccessful { get { return ResolveTranslation("ImportSuccessful", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Import Successful" } }); } }
                    public static string XYZFilesWithColon { get { return XYZFiles + ":"; } }
                    public static string XYZFiles { get { return ResolveTranslation("XYZFiles", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "XYZ files" } }); } }
                    public static string GPXFilesWithColon { get { return GPXFiles + ":"; } }
                    public static string GPXFiles { get { return ResolveTranslation("GPXFiles", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "GPX files" } }); } }
                }

                /// <summary>
                /// CreateBlast is declared without partial, so all of its members must be declared
                /// in this one body. Its three strings are the heading, the explanatory text and
                /// the action label of the create-blast step.
                /// </summary>
                public static class CreateBlast
                {

                    public static string TitleWithColon { get { return Title + ":"; } }
                    /// <summary>
                    /// The key "Title" is the same string used by Options.Title,
                    /// Options.General.Title, Overlap.Title and Printing.Title. Only the English
                    /// value ("Create New Blast" here) differs between them, so the key string
                    /// alone does not tell these five apart.
                    /// </summary>
                    public static string Title { get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Create New Blast" } }); } }
                    public static string DescriptionWithColon { get { return Description + ":"; } }
                    /// <summary>
                    /// The two sentences are joined by the platform newline, as in the import
                    /// messages above, and there are no placeholders.
                    /// </summary>
                    public static string Description { get { return ResolveTranslation("Description", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Since no blasts are currently open, data will be imported into a new blast." + System.Environment.NewLine + "Please enter the following required data to continue." } }); } }
                    public static string CreateBlastAndImportDataWithColon { get { return CreateBlastAndImportData + ":"; } }
                    public static string CreateBlastAndImportData { get { return ResolveTranslation("CreateBlastAndImportData", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Create Blast and Import Data" } }); } }
                }

            }

            public static partial class Options
            {

                /// <summary>
                /// This Title sits directly on the partial Options class rather than in a section
                /// class. Its colon twin gives "User Settings:".
                /// </summary>
                public static string TitleWithColon { get { return Title + ":"; } }
                public static string Title { get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "User Settings" } }); } }

                /// <summary>
                /// General is declared without partial, like every section under Options except
                /// Printing, so its complete member set is the one listed here.
                /// </summary>
                public static class General
                {

                    public static string ShortTitleWithColon { get { return ShortTitle + ":"; } }
                    /// <summary>
                    /// ShortTitle ("General") and Title ("General Options") are two lengths of
                    /// heading for the same section, and each resolves under its own key.
                    /// </summary>
                    public static string ShortTitle { get { return ResolveTranslation("ShortTitle", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "General" } }); } }
                    public static string TitleWithColon { get { return Title + ":"; } }
                    public static string Title { get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "General Options" } }); } }
                    public static string MyLocationWithColon { get { return MyLocation + ":"; } }
                    public static string MyLocation { get { return ResolveTranslation("MyLocation", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "My Location" } }); } }
                    public static string UnitSystemWithColon { get { return UnitSystem + ":"; } }
                    public static string UnitSystem { get { return ResolveTranslation("UnitSystem", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Unit System" } }); } }
                    public static string ImperialWithColon { get { return Imperial + ":"; } }
                    public static string Imperial { get { return ResolveTranslation("Imperial", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Imperial" } }); } }
                    public static string MetricWithColon { get { return Metric + ":"; } }
                    public static string Metric { get { return ResolveTranslation("Metric", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Metric" } }); } }
                    public static string UnitSystemFootnote1WithColon { get { return UnitSystemFootnote1 + ":"; } }
                    /// <summary>
                    /// The F6 key is named only inside this text. Nothing in this class binds or
                    /// handles a key press.
                    /// </summary>
                    public static string UnitSystemFootnote1 { get { return ResolveTranslation("UnitSystemFootnote1", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Note: You can toggle this setting from any page by pressing the F6 key." } }); } }
                    public static string LanguageLabelWithColon { get { return LanguageLabel + ":"; } }
                    public static string LanguageLabel { get { return ResolveTranslation("LanguageLabel", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Language" } }); } }
                    public static string ShowTipsAndHelpWithColon { get { return ShowTipsAndHelp + ":"; } }
                    public static string ShowTipsAndHelp { get { return ResolveTranslation("ShowTipsAndHelp", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Show All Inline Tips and Help" } }); } }
                    public static string ShowTipsWithColon { get { return ShowTips + ":"; } }
                    public static string ShowTips { get { return ResolveTranslation("ShowTips", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Show Tips" } }); } }
                    public static string ShowTipsFootnoteWithColon { get { return ShowTipsFootnote + ":"; } }
                    /// <summary>
                    /// A separate footnote key from ShowTips, so each resolves and can be
                    /// translated on its own.
                    /// </summary>
                    public static string ShowTipsFootnote { get { return ResolveTranslation("ShowTipsFootnote", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Note: Tips will not appear again until the application is restarted." } }); } }
                    public static string UnitSystemChangedWithColon { get { return UnitSystemChanged + ":"; } }
                    /// <summary>
                    /// {0} takes the name of the new unit system. Formatting with the resolved
                    /// Metric text gives "The unit system has been changed to Metric.".
                    /// </summary>
                    public static string UnitSystemChanged { get { return ResolveTranslation("UnitSystemChanged", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "The unit system has been changed to {0}." } }); } }
                }

                /// <summary>
                /// Holds the overlap settings labels. Its Title again uses the shared key "Title",
                /// with "Overlap" as the English value.
                /// </summary>
                public static class Overlap
                {

                    public static string TitleWithColon { get { return Title + ":"; } }
                    public static string Title { get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Overlap" } }); } }
                    public static string OverlapCalculationOptionsWithColon { get { return OverlapCalculationOptions + ":"; } }
                    public static string OverlapCalculationOptions { get { return ResolveTranslation("OverlapCalculationOptions", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Overlap Calculation Options" } }); } }
                    public static string AllowProximityWithColon { get { return AllowProximity + ":"; } }
                    /// <summary>
                    /// The 8 is fixed inside the text and there is no placeholder. Changing the
                    /// interval shown means editing this value string.
                    /// </summary>
                    public static string AllowProximity { get { return ResolveTranslation("AllowProximity", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Allow 8 millisecond Proximity Without Overlap" } }); } }
                    public static string CustomOverlapWithColon { get { return CustomOverlap + ":"; } }
                    /// <summary>
                    /// The value has no placeholder for the threshold number, so the number is
                    /// shown apart from this label. MS below supplies the unit word "milliseconds".
                    /// </summary>
                    public static string CustomOverlap { get { return ResolveTranslation("CustomOverlap", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Anything Less than or Equal to this Number is Overlap" } }); } }
                    public static string MSWithColon { get { return MS + ":"; } }
                    public static string MS { get { return ResolveTranslation("MS", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "milliseconds" } }); } }
                }

                /// <summary>
                /// Inside Options and its nested classes, the bare name Environment now refers to
                /// this class, not System.Environment. Any NewLine use added under Options must
                /// keep the System. prefix. Without it the code does not compile, because this
                /// class has no NewLine member.
                /// </summary>
                public static class Environment
                {

                    public static string EnvironmentOptionsWithColon { get { return EnvironmentOptions + ":"; } }
                    public static string EnvironmentOptions { get { return ResolveTranslation("EnvironmentOptions", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Environment Options" } }); } }
                    public static string UseScaledDistanceWithColon { get { return UseScaledDistance + ":"; } }
                    public static string UseScaledDistance { get { return ResolveTranslation("UseScaledDistance", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Use Scaled Distance Calculation for Underground Blasts" } }); } }
                    public static string MapFilterOptionsWithColon { get { return MapFilterOptions + ":"; } }
                    public static string MapFilterOptions { get { return ResolveTranslation("MapFilterOptions", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Map Filter Options" } }); } }
                    public static string MaxDistanceFilterWithColon { get { return MaxDistanceFilter + ":"; } }
                    /// <summary>
                    /// MaxDistanceFilter goes with the Miles unit word, and DateFilterRange with
                    /// Months. "miles" is a fixed English value under a fixed key, and nothing in
                    /// this getter varies it with the Imperial or Metric setting.
                    /// </summary>
                    public static string MaxDistanceFilter { get { return ResolveTranslation("MaxDistanceFilter", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Default Max Distance Filter" } }); } }
                    public static string MilesWithColon { get { return Miles + ":"; } }
                    public static string Miles { get { return ResolveTranslation("Miles", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "miles" } }); } }
                    public static string DateFilterRangeWithColon { get { return DateFilterRange + ":"; } }
                    public static string DateFilterRange { get { return ResolveTranslation("DateFilterRange", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Default Date Filter Range" } }); } }
                    public static string MonthsWithColon { get { return Months + ":"; } }
                    public static string Months { get { return ResolveTranslation("Months", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "months" } }); } }
                }

                /// <summary>
                /// A section class without partial, holding product-related labels and one
                /// footnote.
                /// </summary>
                public static class Products
                {

                    public static string ProductOptionsWithColon { get { return ProductOptions + ":"; } }
                    public static string ProductOptions { get { return ResolveTranslation("ProductOptions", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Product Options" } }); } }
                    public static string PromptFuelSurchargeWithColon { get { return PromptFuelSurcharge + ":"; } }
                    public static string PromptFuelSurcharge { get { return ResolveTranslation("PromptFuelSurcharge", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Prompt to Add Fuel Surcharge" } }); } }
                    public static string AllowableVarianceWithColon { get { return AllowableVariance + ":"; } }
                    public static string AllowableVariance { get { return ResolveTranslation("AllowableVariance", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Allowable Variance Between Delivered and Used Weight of Explosives" } }); } }
                    public static string AllowableVarianceFootnoteWithColon { get { return AllowableVarianceFootnote + ":"; } }
                    /// <summary>
                    /// The footnote speaks of "this percentage", but no percent unit word is
                    /// declared here. Overlap has MS and Environment has Miles and Months; this
                    /// section has no such property.
                    /// </summary>
                    public static string AllowableVarianceFootnote { get { return ResolveTranslation("AllowableVarianceFootnote", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Note: A variance exceeding this percentage will result in a validation warning." } }); } }
                }

                /// <summary>
                /// Groups three headings, HoleLoadOptions, ProductionOptions and DiagramOptions,
                /// each followed by the labels of its own settings.
                /// </summary>
                public static class BlastLayout
                {

                    public static string HoleLoadOptionsWithColon { get { return HoleLoadOptions + ":"; } }
                    public static string HoleLoadOptions { get { return ResolveTranslation("HoleLoadOptions", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Load Options" } }); } }
                    public static string UseDefaultDrillAngleWithColon { get { return UseDefaultDrillAngle + ":"; } }
                    public static string UseDefaultDrillAngle { get { return ResolveTranslation("UseDefaultDrillAngle", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Use a Default Drill Angle on New Hole Loads" } }); } }
                    public static string DefaultDrillAngleWithColon { get { return DefaultDrillAngle + ":"; } }
                    public static string DefaultDrillAngle { get { return ResolveTranslation("DefaultDrillAngle", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Default Drill Angle" } }); } }
                    public static string ProductionOptionsWithColon { get { return ProductionOptions + ":"; } }
                    public static string ProductionOptions { get { return ResolveTranslation("ProductionOptions", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Production Options" } }); } }
                    public static string CalculationMethodWithColon { get { return CalculationMethod + ":"; } }
                    public static string CalculationMethod { get { return ResolveTranslation("CalculationMethod", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Pattern Hole Depth Calculation Method" } }); } }
                    public static string CalculationMethodFootnote1WithColon { get { return CalculationMethodFootnote1 + ":"; } }
                    /// <summary>
                    /// Footnote1 and Footnote2 are separate keys, so each resolves independently.
                    /// They are not joined with a newline in one value, as the multi-line import
                    /// messages are.
                    /// </summary>
                    public static string CalculationMethodFootnote1 { get { return ResolveTranslation("CalculationMethodFootnote1", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Note: Changes to the depth calculation method will take effect on your next shot." } }); } }
                    public static string CalculationMethodFootnote2WithColon { get { return CalculationMethodFootnote2 + ":"; } }
                    public static string CalculationMethodFootnote2 { get { return ResolveTranslation("CalculationMethodFootnote2", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "To change the depth calculation method on your current shot, go to the production page and select the appropriate method for each pattern." } }); } }
                    public static string DiagramOptionsWithColon { get { return DiagramOptions + ":"; } }
                    public static string DiagramOptions { get { return ResolveTranslation("DiagramOptions", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Diagram Options" } }); } }
                    public static string SuppressHoleTooltipsWithColon { get { return SuppressHoleTooltips + ":"; } }
                    public static string SuppressHoleTooltips { get { return ResolveTranslation("SuppressHoleTooltips", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Suppress Popup Dialog on Diagram Holes" } }); } }
                }

                public static partial class Printing
                {

                    /// <summary>
                    /// Printing is the only section under Options declared partial, so the compiler
                    /// merges the members of every declaration of Options.Printing into one class.
                    /// This Title also uses the shared key "Title", with "Printing" as the English
                    /// value.
                    /// </summary>
                    public static string TitleWithColon { get { return Title + ":"; } }
                    public static string Title { get { return ResolveTranslation("Title", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Printing" } }); } }
                    public static string ShowHoleLoadWeightWithColon { get { return ShowHoleLoadWeight + ":"; } }
                    public static string ShowHoleLoadWeight { get { return ResolveTranslation("ShowHoleLoadWeight", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Show hole load weight below each hole load diagram" } }); } }
                    public static string ShowProductWeightsWithColon { get { return ShowProductWeights + ":"; } }
                    public static string ShowProductWeights { get { return ResolveTranslation("ShowProductWeights", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Show product weights on each hole load diagram" } }); } }
                    public static string ShowOpenWatermarkOnHoleLoadsWithColon { get { return ShowOpenWatermarkOnHoleLoads + ":"; } }
                    /// <summary>
                    /// The \" escapes put literal double quotes around Open, so the text shows
                    /// "Open" in quotes. The colon twin ends with "reports:".
                    /// </summary>
                    public static string ShowOpenWatermarkOnHoleLoads { get { return ResolveTranslation("ShowOpenWatermarkOnHoleLoads", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Show \"Open\" watermark on the hole loads page for open blast reports" } }); } }
                    public static string ShowOpenWatermarkOnDiagramWithColon { get { return ShowOpenWatermarkOnDiagram + ":"; } }
                    public static string ShowOpenWatermarkOnDiagram { get { return ResolveTranslation("ShowOpenWatermarkOnDiagram", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Show \"Open\" watermark on the blast diagram page for open blast reports" } }); } }
                    public static string LabelModeWithColon { get { return LabelMode + ":"; } }
                    public static string LabelMode { get { return ResolveTranslation("LabelMode", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Default Diagram Hole Label Mode" } }); } }
                    public static string ShowPerCubicYardWithColon { get { return ShowPerCubicYard + ":"; } }
                    /// <summary>
                    /// ShowPerCubicYard and ShowPerTon are independent labels under separate keys.
                    /// "Cubic Yard" and "Ton" are fixed words in the values, with no placeholder.
                    /// </summary>
                    public static string ShowPerCubicYard { get { return ResolveTranslation("ShowPerCubicYard", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Show Cost per Cubic Yard section" } }); } }
                    public static string ShowPerTonWithColon { get { return ShowPerTon + ":"; } }
                    public static string ShowPerTon { get { return ResolveTranslation("ShowPerTon", new TranslationItem[] { new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Show Cost per Ton section" } }); } }
                }

            }
        }
    }
}
