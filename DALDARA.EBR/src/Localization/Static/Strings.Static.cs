/*
 * Supplies the English display text for the create-template dialog and the print dialog, grouped
 * into nested static classes by dialog, report, settings panel and message. Each text property
 * passes a literal key and one or more TranslationItem entries to ResolveTranslation and returns
 * whatever that call gives back. Each entry carries an AppType, a Culture and a default Value.
 * Every WithColon property reads its sibling property and appends a colon, so the two forms stay
 * in step whatever ResolveTranslation returns. Nothing is cached here: each getter builds new
 * TranslationItem objects and calls ResolveTranslation on every read.
 */
using System;
using DALDARA.EBR.Localization.Static;

namespace DALDARA.EBR.Localization.Static
{
	/// <summary>
	/// This file contains statically accessable strings.
	/// </summary>
	public static partial class Strings
	{
	    public static partial class Dialogs
        {
	        public static partial class CreateTemplate
	        {
				public static partial class Messages
				{
					/// <summary>
					/// This is the only member of CreateTemplate.Messages without a WithColon twin.
					/// The key is a string literal rather than nameof, so renaming the property
					/// leaves the key unchanged, and changing the key means editing the literal.
					/// </summary>
					public static string InProgressMessage
					{
						// The TranslationItem is created inside the getter, so every read
						// allocates a new one. It is tagged for AppType.EBR and Language.English
						// only, and its Value is the text handed to ResolveTranslation together
						// with the key.
						get { return ResolveTranslation("InProgressMessage", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Template generation is already running. Please wait for that to complete and then try again." }); }
					}

					/// <summary>
					/// Built from FileExistsTitle rather than from a key of its own, so a change to
					/// the title's resolved text carries over here. With the English Value the
					/// result is "File Exists:".
					/// </summary>
					public static string FileExistsTitleWithColon
					{
						get { return FileExistsTitle + ":"; }
					}

					/// <summary>
					/// Declared after the property that reads it; order does not matter because
					/// FileExistsTitleWithColon reads this getter only when its own getter runs.
					/// </summary>
					public static string FileExistsTitle
					{
						get { return ResolveTranslation("FileExistsTitle", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "File Exists" }); }
					}

					/// <summary>
					/// FileExistsMessage already ends in a question mark, so with the English Value
					/// this returns text ending "overwrite it?:"; the colon is added whatever the
					/// last character is.
					/// </summary>
					public static string FileExistsMessageWithColon
					{
						get { return FileExistsMessage + ":"; }
					}

					public static string FileExistsMessage
					{
						// The English Value is a yes/no question; this getter only supplies the
						// wording and does nothing about overwriting.
						get { return ResolveTranslation("FileExistsMessage", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Specified file already exists. Do you want to overwrite it?" }); }
					}

					/// <summary>
					/// The colon goes after the whole string, placeholder included: "Save {0}"
					/// becomes "Save {0}:". Formatting either form needs one argument for {0}, or
					/// string.Format throws a FormatException.
					/// </summary>
					public static string SaveFileWithColon
					{
						get { return SaveFile + ":"; }
					}

					public static string SaveFile
					{
						// The Value carries the composite-format placeholder {0}. This getter does
						// no formatting, so callers must pass the returned text to string.Format
						// with one argument.
						get { return ResolveTranslation("SaveFile", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Save {0}" }); }
					}
				}
			}

            public static partial class Print
            {
                /// <summary>
                /// Inside Print the simple name Title binds to Print.Title, because lookup searches
                /// Print's own members before anything nested or enclosing. With the English Value
                /// this returns "Print Selection:".
                /// </summary>
                public static string TitleWithColon
                {
                    get { return Title + ":"; }
                }

                /// <summary>
                /// The key "Title" is also passed by FormsAndLayouts.Title, whose English Value is
                /// "Forms &amp; Layouts". The key string alone does not tell the two apart; only
                /// the property's location and the default Value differ.
                /// </summary>
                public static string Title
                {
                    get { return ResolveTranslation("Title", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Print Selection" }); }
                }

                /// <summary>
                /// Returns "Reports:" for the English Value; like every WithColon property, it
                /// holds no text of its own.
                /// </summary>
                public static string ReportsWithColon
                {
                    get { return Reports + ":"; }
                }

                public static string Reports
                {
                    get { return ResolveTranslation("Reports", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Reports" }); }
                }

                /// <summary>
                /// With the English Value this gives "How to Print:".
                /// </summary>
                public static string HowToPrintWithColon
                {
                    get { return HowToPrint + ":"; }
                }

                public static string HowToPrint
                {
                    get { return ResolveTranslation("HowToPrint", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "How to Print" }); }
                }

                /// <summary>
                /// SelectReportToPrint, AdjustSettings and ClickOneOfTheButtonsTo are full
                /// sentences ending in a period. Their WithColon forms therefore end in a period
                /// followed by a colon, for example "Select the report to print.:".
                /// </summary>
                public static string SelectReportToPrintWithColon
                {
                    get { return SelectReportToPrint + ":"; }
                }

                public static string SelectReportToPrint
                {
                    // The key is the property name, while the Value is the full sentence; editing
                    // the sentence leaves the key as it is.
                    get { return ResolveTranslation("SelectReportToPrint", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Select the report to print."}); }
                }

                public static string AdjustSettingsWithColon
                {
                    get { return AdjustSettings + ":"; }
                }

                public static string AdjustSettings
                {
                    get { return ResolveTranslation("AdjustSettings", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Adjust the settings." }); }
                }

                public static string ClickOneOfTheButtonsToWithColon
                {
                    get { return ClickOneOfTheButtonsTo + ":"; }
                }

                /// <summary>
                /// The key holds only the opening words of the sentence; the complete English text
                /// is in the Value.
                /// </summary>
                public static string ClickOneOfTheButtonsTo
                {
                    get { return ResolveTranslation("ClickOneOfTheButtonsTo", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Click one of the buttons to preview or print the report." }); }
                }

                /// <summary>
                /// With the English Value this returns "Preview:".
                /// </summary>
                public static string PreviewWithColon
                {
                    get { return Preview + ":"; }
                }

                public static string Preview
                {
                    get { return ResolveTranslation("Preview", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Preview" }); }
                }

                /// <summary>
                /// With the English Value this returns "Generate PDF:".
                /// </summary>
                public static string GeneratePDFWithColon
                {
                    get { return GeneratePDF + ":"; }
                }

                public static string GeneratePDF
                {
                    get { return ResolveTranslation("GeneratePDF", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Generate PDF" }); }
                }

                /// <summary>
                /// PreparingPrintPreview and PrintPreview are separate keys with separate texts,
                /// even though one contains the other's words.
                /// </summary>
                public static string PreparingPrintPreviewWithColon
                {
                    get { return PreparingPrintPreview + ":"; }
                }

                public static string PreparingPrintPreview
                {
                    get { return ResolveTranslation("PreparingPrintPreview", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Preparing Print Preview" }); }
                }

                /// <summary>
                /// Binds to Print.PleaseWait, the three-entry getter below, not to
                /// Print.Messages.PleaseWait. Both use the key "PleaseWait", but they live in
                /// different classes and pass different default Values.
                /// </summary>
                public static string PleaseWaitWithColon
                {
                    get { return PleaseWait + ":"; }
                }

                public static string PleaseWait
                {
                    // This is the only getter in the file that passes more than one
                    // TranslationItem. It passes three English entries, one each for AppType.EBR,
                    // AppType.EDet and AppType.Profiler, and they differ only in the program name
                    // shown. All three are passed on every read; which text reaches the caller
                    // depends on ResolveTranslation.
                    get { return ResolveTranslation("PleaseWait", 
                                                        new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Please wait while EBR prepares the Print Preview" },
                                                        new TranslationItem() { AppType = AppType.EDet, Culture = Language.English, Value = "Please wait while E*Star Programmer prepares the Print Preview" },
                                                        new TranslationItem() { AppType = AppType.Profiler, Culture = Language.English, Value = "Please wait while SpotOn prepares the Print Preview" }); }
                }

                /// <summary>
                /// Returns "Print Preview:" for the English Value.
                /// </summary>
                public static string PrintPreviewWithColon
                {
                    get { return PrintPreview + ":"; }
                }

                public static string PrintPreview
                {
                    // Uses a key distinct from PreparingPrintPreview; the two must not be merged
                    // by editing one literal to match the other.
                    get { return ResolveTranslation("PrintPreview", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Print Preview" }); }
                }



                /// <summary>
                /// Holds report display names. The class is not partial, so the nine names here,
                /// each paired with a WithColon form, are all of its members.
                /// </summary>
                public static class ReportNames
                {
                    public static string BlastReportWithColon
                    {
                        get { return BlastReport + ":"; }
                    }

                    public static string BlastReport
                    {
                        get { return ResolveTranslation("BlastReport", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Report" }); }
                    }

                    /// <summary>
                    /// Inside ReportNames, the name DrayTicket binds to the string property below,
                    /// not to the sibling class Print.DrayTicket, because ReportNames' own members
                    /// are searched first. If the property were renamed, this expression would
                    /// refer to the class and fail to compile.
                    /// </summary>
                    public static string DrayTicketWithColon
                    {
                        get { return DrayTicket + ":"; }
                    }

                    public static string DrayTicket
                    {
                        // The key "DrayTicket" matches both this property's name and the name of
                        // the class Print.DrayTicket. That class holds only keys of its own, none
                        // of them "DrayTicket".
                        get { return ResolveTranslation("DrayTicket", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Dray Ticket" }); }
                    }

                    public static string BlastOperationsReportWithColon
                    {
                        get { return BlastOperationsReport + ":"; }
                    }

                    public static string BlastOperationsReport
                    {
                        get { return ResolveTranslation("BlastOperationsReport", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Operations Report" }); }
                    }

                    public static string BillingReportWithColon
                    {
                        get { return BillingReport + ":"; }
                    }

                    /// <summary>
                    /// The key "BillingReport" differs from the key "BillingReportSettings" used in
                    /// Billing, although the texts begin alike.
                    /// </summary>
                    public static string BillingReport
                    {
                        get { return ResolveTranslation("BillingReport", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Billing Report" }); }
                    }

                    public static string SytarixReportWithColon
                    {
                        get { return SytarixReport + ":"; }
                    }

                    public static string SytarixReport
                    {
                        get { return ResolveTranslation("SytarixReport", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Sytarix Report" }); }
                    }

                    public static string BlastLayoutReportWithColon
                    {
                        get { return BlastLayoutReport + ":"; }
                    }

                    public static string BlastLayoutReport
                    {
                        get { return ResolveTranslation("BlastLayoutReport", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Layout Report" }); }
                    }

                    public static string BlastDesignAndLayoutWithColon
                    {
                        get { return BlastDesignAndLayout + ":"; }
                    }

                    public static string BlastDesignAndLayout
                    {
                        // The English Value uses an ampersand where the key spells out "And".
                        // WithColon yields "Blast Design & Layout:".
                        get { return ResolveTranslation("BlastDesignAndLayout", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Design & Layout" }); }
                    }

                    public static string EStarReportWithColon
                    {
                        get { return EStarReport + ":"; }
                    }

                    public static string EStarReport
                    {
                        // The asterisk in the Value is ordinary text; it has no format meaning for
                        // string.Format.
                        get { return ResolveTranslation("EStarReport", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "E*Star Report" }); }
                    }

                    public static string EStarValidationReportWithColon
                    {
                        get { return EStarValidationReport + ":"; }
                    }

                    public static string EStarValidationReport
                    {
                        // With the English Value, EStarValidationReportWithColon returns "E*Star
                        // Validation Report:".
                        get { return ResolveTranslation("EStarValidationReport", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "E*Star Validation Report" }); }
                    }

                    
                }

                /// <summary>
                /// Labels for report settings. Section headings ending in "Settings" are
                /// interleaved with the field labels and unit words that follow them. Not partial,
                /// so these are all of its members.
                /// </summary>
                public static class Settings
                {
                    public static string ReportStyleWithColon
                    {
                        get { return ReportStyle + ":"; }
                    }

                    public static string ReportStyle
                    {
                        get { return ResolveTranslation("ReportStyle", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Report Style" }); }
                    }

                    public static string StandardWithColon
                    {
                        get { return Standard + ":"; }
                    }

                    public static string Standard
                    {
                        // With the English Value, StandardWithColon returns "Standard:".
                        get { return ResolveTranslation("Standard", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Standard" }); }
                    }

                    public static string DiagramSettingsWithColon
                    {
                        get { return DiagramSettings + ":"; }
                    }

                    public static string DiagramSettings
                    {
                        get { return ResolveTranslation("DiagramSettings", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Diagram Settings" }); }
                    }

                    public static string AutoSizeDiagramWithColon
                    {
                        get { return AutoSizeDiagram + ":"; }
                    }

                    public static string AutoSizeDiagram
                    {
                        // With the English Value, AutoSizeDiagramWithColon returns "Auto Size
                        // Diagram:".
                        get { return ResolveTranslation("AutoSizeDiagram", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Auto Size Diagram" }); }
                    }

                    public static string DiagramSizeWithColon
                    {
                        get { return DiagramSize + ":"; }
                    }

                    public static string DiagramSize
                    {
                        get { return ResolveTranslation("DiagramSize", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Diagram Size" }); }
                    }

                    public static string PagesAcrossWithColon
                    {
                        get { return PagesAcross + ":"; }
                    }

                    public static string PagesAcross
                    {
                        // Unlike most labels, the English Value starts in lowercase and reads
                        // "page(s) across". Its WithColon form is "page(s) across:".
                        get { return ResolveTranslation("PagesAcross", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "page(s) across" }); }
                    }

                    public static string PagesDownWithColon
                    {
                        get { return PagesDown + ":"; }
                    }

                    public static string PagesDown
                    {
                        // Lowercase like PagesAcross; with the English Value, PagesDownWithColon
                        // gives "page(s) down:".
                        get { return ResolveTranslation("PagesDown", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "page(s) down" }); }
                    }

                    public static string HoleLoadSettingsWithColon
                    {
                        get { return HoleLoadSettings + ":"; }
                    }

                    public static string HoleLoadSettings
                    {
                        get { return ResolveTranslation("HoleLoadSettings", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Load Settings" }); }
                    }

                    public static string LoadsPerPageWithColon
                    {
                        get { return LoadsPerPage + ":"; }
                    }

                    public static string LoadsPerPage
                    {
                        // The Value is written with spaces around the slash, "Loads / Page", which
                        // the key does not reflect.
                        get { return ResolveTranslation("LoadsPerPage", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Loads / Page" }); }
                    }

                    public static string HoleDelayTableSettingsWithColon
                    {
                        get { return HoleDelayTableSettings + ":"; }
                    }

                    public static string HoleDelayTableSettings
                    {
                        get { return ResolveTranslation("HoleDelayTableSettings", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Delay Table Settings" }); }
                    }

                    public static string ShowHoleLoadDeckDetailsWithColon
                    {
                        get { return ShowHoleLoadDeckDetails + ":"; }
                    }

                    public static string ShowHoleLoadDeckDetails
                    {
                        // With the English Value, ShowHoleLoadDeckDetailsWithColon returns "Show
                        // Hole Load Deck Details:".
                        get { return ResolveTranslation("ShowHoleLoadDeckDetails", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Show Hole Load Deck Details" }); }
                    }

                    public static string GeneralSettingsWithColon
                    {
                        get { return GeneralSettings + ":"; }
                    }

                    public static string GeneralSettings
                    {
                        get { return ResolveTranslation("GeneralSettings", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "General Settings" }); }
                    }

                    public static string PageSizeWithColon
                    {
                        get { return PageSize + ":"; }
                    }

                    public static string PageSize
                    {
                        // PageSize is the general-settings label; the size choices themselves sit
                        // in PageSizes.
                        get { return ResolveTranslation("PageSize", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Page Size" }); }
                    }

                    public static string PageWidthWithColon
                    {
                        get { return PageWidth + ":"; }
                    }

                    public static string PageWidth
                    {
                        get { return ResolveTranslation("PageWidth", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Page Width" }); }
                    }

                    public static string InchesWithColon
                    {
                        get { return Inches + ":"; }
                    }

                    /// <summary>
                    /// A lowercase unit word. InchesWithColon returns "inches:" for the English
                    /// Value.
                    /// </summary>
                    public static string Inches
                    {
                        get { return ResolveTranslation("Inches", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "inches" }); }
                    }

                    public static string PageHeightWithColon
                    {
                        get { return PageHeight + ":"; }
                    }

                    public static string PageHeight
                    {
                        get { return ResolveTranslation("PageHeight", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Page Height" }); }
                    }

                    public static string PageMarginWithColon
                    {
                        get { return PageMargin + ":"; }
                    }

                    public static string PageMargin
                    {
                        // With the English Value, PageMarginWithColon gives "Page Margin:".
                        get { return ResolveTranslation("PageMargin", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Page Margin" }); }
                    }
                }

                /// <summary>
                /// Shares its name with ReportNames.DrayTicket. From outside ReportNames,
                /// Print.DrayTicket names this class and Print.ReportNames.DrayTicket names the
                /// string.
                /// </summary>
                public static class DrayTicket
                {
                    public static string ApplyElectronicSignatureWithColon
                    {
                        get { return ApplyElectronicSignature + ":"; }
                    }

                    public static string ApplyElectronicSignature
                    {
                        // The English Value is a full phrase, while the key keeps only
                        // "ApplyElectronicSignature".
                        get { return ResolveTranslation("ApplyElectronicSignature", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Apply Blaster-In-Charge Electronic Signature" }); }
                    }

                    /// <summary>
                    /// The English Value already starts with "Note:" and ends with a period. The
                    /// result therefore has two colons and ends "finalized.:".
                    /// </summary>
                    public static string FootnoteWithColon
                    {
                        get { return Footnote + ":"; }
                    }

                    public static string Footnote
                    {
                        // The Value states a condition on when a signature is applied; this getter
                        // only supplies the sentence and does not check that condition.
                        get { return ResolveTranslation("Footnote", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Note: The electronic signature will only be applied after the blast has been digitally signed or finalized." }); }
                    }

                    public static string PrintDrayTicketReportWithColon
                    {
                        get { return PrintDrayTicketReport + ":"; }
                    }

                    public static string PrintDrayTicketReport
                    {
                        get { return ResolveTranslation("PrintDrayTicketReport", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Print Dray Ticket Report" }); }
                    }
                }

                /// <summary>
                /// Option labels for the operations report. The matching confirmation sentences are
                /// in Print.Messages under different keys: ShowTruckDelivery and ShowBulkWeight.
                /// </summary>
                public static class Operations
                {
                    public static string ShowTruckDeliveryInfoWithColon
                    {
                        get { return ShowTruckDeliveryInfo + ":"; }
                    }

                    public static string ShowTruckDeliveryInfo
                    {
                        get { return ResolveTranslation("ShowTruckDeliveryInfo", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Show Truck Delivery Information" }); }
                    }

                    public static string ShowBulkProductWeightWithColon
                    {
                        get { return ShowBulkProductWeight + ":"; }
                    }

                    public static string ShowBulkProductWeight
                    {
                        // The key and property name speak of bulk product weight, while the
                        // English Value reads "Show Product Weight Variance". Editing the Value
                        // does not change the key.
                        get { return ResolveTranslation("ShowBulkProductWeight", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Show Product Weight Variance" }); }
                    }
                }

                /// <summary>
                /// Labels for the billing report settings: quantities, costs, a hotkey hint and a
                /// print label. Not partial, so these ten entries are all of its members.
                /// </summary>
                public static class Billing
                {
                    public static string BillingReportSettingsWithColon
                    {
                        get { return BillingReportSettings + ":"; }
                    }

                    public static string BillingReportSettings
                    {
                        get { return ResolveTranslation("BillingReportSettings", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Billing Report Settings" }); }
                    }

                    public static string CubicYardsWithColon
                    {
                        get { return CubicYards + ":"; }
                    }

                    public static string CubicYards
                    {
                        get { return ResolveTranslation("CubicYards", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Cubic Yards" }); }
                    }

                    public static string FootageWithColon
                    {
                        get { return Footage + ":"; }
                    }

                    public static string Footage
                    {
                        get { return ResolveTranslation("Footage", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Footage" }); }
                    }

                    public static string DrillingCostPerFtWithColon
                    {
                        get { return DrillingCostPerFt + ":"; }
                    }

                    public static string DrillingCostPerFt
                    {
                        // With the English Value, DrillingCostPerFtWithColon returns "Drilling
                        // Cost per ft:".
                        get { return ResolveTranslation("DrillingCostPerFt", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Drilling Cost per ft" }); }
                    }

                    public static string ServiceCostWithColon
                    {
                        get { return ServiceCost + ":"; }
                    }

                    public static string ServiceCost
                    {
                        get { return ResolveTranslation("ServiceCost", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Service Cost" }); }
                    }

                    public static string SeismicCostWithColon
                    {
                        get { return SeismicCost + ":"; }
                    }

                    public static string SeismicCost
                    {
                        get { return ResolveTranslation("SeismicCost", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Seismic Cost" }); }
                    }

                    public static string CostPerCubicYardWithColon
                    {
                        get { return CostPerCubicYard + ":"; }
                    }

                    public static string CostPerCubicYard
                    {
                        // With the English Value, CostPerCubicYardWithColon gives "Cost per cubic
                        // yard:"; CostPerTon below follows the same pattern.
                        get { return ResolveTranslation("CostPerCubicYard", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Cost per cubic yard" }); }
                    }

                    public static string CostPerTonWithColon
                    {
                        get { return CostPerTon + ":"; }
                    }

                    public static string CostPerTon
                    {
                        get { return ResolveTranslation("CostPerTon", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Cost per ton" }); }
                    }

                    public static string HotkeysWithColon
                    {
                        get { return Hotkeys + ":"; }
                    }

                    public static string Hotkeys
                    {
                        // The Value names F3 for all fields and F2 for the current field. This
                        // getter only describes those keys; no key handling happens here.
                        get { return ResolveTranslation("Hotkeys", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Press F3 to set all fields to calculated values, Press F2 to set the current field to calculated value." }); }
                    }

                    public static string PrintCustomBillingReportWithColon
                    {
                        get { return PrintCustomBillingReport + ":"; }
                    }

                    public static string PrintCustomBillingReport
                    {
                        // With the English Value, PrintCustomBillingReportWithColon returns "Print
                        // Custom Billing Report:".
                        get { return ResolveTranslation("PrintCustomBillingReport", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Print Custom Billing Report" }); }
                    }
                }

                /// <summary>
                /// Labels for the face profile settings. Not partial, so these two entries and
                /// their WithColon forms are all of its members.
                /// </summary>
                public static class FaceProfiles
                {
                    public static string ProfilesPerPageWithColon
                    {
                        get { return ProfilesPerPage + ":"; }
                    }

                    public static string ProfilesPerPage
                    {
                        get { return ResolveTranslation("ProfilesPerPage", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Profiles per page" }); }
                    }

                    public static string DrawEmptyHoleLoadsWithColon
                    {
                        get { return DrawEmptyHoleLoads + ":"; }
                    }

                    public static string DrawEmptyHoleLoads
                    {
                        // The English Value is a sentence-case phrase without a final period, so
                        // its WithColon form ends "each profile:".
                        get { return ResolveTranslation("DrawEmptyHoleLoads", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Draw empty hole loads for each profile" }); }
                    }
                }

                public static class FormsAndLayouts
                {
                    /// <summary>
                    /// Title here binds to FormsAndLayouts.Title because this class's own members
                    /// are searched first. English gives "Forms &amp; Layouts:", while
                    /// Print.TitleWithColon gives "Print Selection:".
                    /// </summary>
                    public static string TitleWithColon
                    {
                        get { return Title + ":"; }
                    }

                    public static string Title
                    {
                        // Passes the same key "Title" as Print.Title, but with a different default
                        // Value.
                        get { return ResolveTranslation("Title", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Forms & Layouts" }); }
                    }

                    public static string LanrolixDrillLogWithColon
                    {
                        get { return LanrolixDrillLog + ":"; }
                    }

                    public static string LanrolixDrillLog
                    {
                        get { return ResolveTranslation("LanrolixDrillLog", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Lanrolix Drill Log" }); }
                    }

                    public static string LanrolixDrillLogGridWithColon
                    {
                        get { return LanrolixDrillLogGrid + ":"; }
                    }

                    public static string LanrolixDrillLogGrid
                    {
                        get { return ResolveTranslation("LanrolixDrillLogGrid", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Lanrolix Drill Log Grid" }); }
                    }

                    public static string HoleLoadDataTableWithColon
                    {
                        get { return HoleLoadDataTable + ":"; }
                    }

                    public static string HoleLoadDataTable
                    {
                        // With the English Value, HoleLoadDataTableWithColon returns "Hole Load
                        // Data Table:".
                        get { return ResolveTranslation("HoleLoadDataTable", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Load Data Table" }); }
                    }
                }

                /// <summary>
                /// Page size choices. Letter and Legal carry their dimensions in parentheses inside
                /// the Value, so LetterWithColon gives "Letter (8.5 x 11):".
                /// </summary>
                public static class PageSizes
                {
                    public static string LetterWithColon
                    {
                        get { return Letter + ":"; }
                    }

                    public static string Letter
                    {
                        get { return ResolveTranslation("Letter", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Letter (8.5 x 11)" }); }
                    }

                    public static string LegalWithColon
                    {
                        get { return Legal + ":"; }
                    }

                    public static string Legal
                    {
                        get { return ResolveTranslation("Legal", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Legal (8.5 x 14)" }); }
                    }

                    public static string CustomWithColon
                    {
                        get { return Custom + ":"; }
                    }

                    public static string Custom
                    {
                        // Custom carries no dimensions in its text; any width and height come from
                        // the separate PageWidth and PageHeight labels in Settings.
                        get { return ResolveTranslation("Custom", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Custom" }); }
                    }
                }

                public static partial class Messages
                {
                    /// <summary>
                    /// Print.Messages is partial, unlike the sibling label classes. Its keys can
                    /// overlap with Print's own: "PleaseWait" appears in both.
                    /// </summary>
                    public static string PrintOperationsReportTitleWithColon
                    {
                        get { return PrintOperationsReportTitle + ":"; }
                    }

                    public static string PrintOperationsReportTitle
                    {
                        get { return ResolveTranslation("PrintOperationsReportTitle", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Print Blast Operations Report" }); }
                    }

                    public static string ShowTruckDeliveryWithColon
                    {
                        get { return ShowTruckDelivery + ":"; }
                    }

                    public static string ShowTruckDelivery
                    {
                        // This is a full sentence stating that the option is selected, with a
                        // different key from Operations.ShowTruckDeliveryInfo, the option's own
                        // label.
                        get { return ResolveTranslation("ShowTruckDelivery", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "The option to show Truck Delivery Information has been selected." }); }
                    }

                    public static string ShowBulkWeightWithColon
                    {
                        get { return ShowBulkWeight + ":"; }
                    }

                    public static string ShowBulkWeight
                    {
                        // Pairs with Operations.ShowBulkProductWeight. Like that entry, the key
                        // says bulk weight while the English Value says Product Weight Variance.
                        get { return ResolveTranslation("ShowBulkWeight", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "The option to show Product Weight Variance has been selected." }); }
                    }

                    public static string WantToContinueWithColon
                    {
                        get { return WantToContinue + ":"; }
                    }

                    public static string WantToContinue
                    {
                        // The English Value ends in a question mark, so WantToContinueWithColon
                        // yields "...continue printing?:".
                        get { return ResolveTranslation("WantToContinue", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Do you want to continue printing?" }); }
                    }

                    public static string PrintBlastsTitleWithColon
                    {
                        get { return PrintBlastsTitle + ":"; }
                    }

                    public static string PrintBlastsTitle
                    {
                        get { return ResolveTranslation("PrintBlastsTitle", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Print Blasts" }); }
                    }

                    public static string PrintBlastsMessageWithColon
                    {
                        get { return PrintBlastsMessage + ":"; }
                    }

                    public static string PrintBlastsMessage
                    {
                        // With the English Value, PrintBlastsMessageWithColon returns the sentence
                        // followed by a colon after its final period.
                        get { return ResolveTranslation("PrintBlastsMessage", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Printing multiple blasts is not yet implemented." }); }
                    }

                    public static string PDFCreatorNotInstalledWithColon
                    {
                        get { return PDFCreatorNotInstalled + ":"; }
                    }

                    public static string PDFCreatorNotInstalled
                    {
                        // The Value joins two lines with Environment.NewLine, which is evaluated
                        // on every read and is "\r\n" on Windows. The WithColon form puts its
                        // colon at the end of the second line, after "help desk".
                        get { return ResolveTranslation("PDFCreatorNotInstalled", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "PDFCreator is not installed or setup correctly." + Environment.NewLine + "Please contact the help desk" }); }
                    }

                    public static string PDFExportFailedMessageWithColon
                    {
                        get { return PDFExportFailedMessage + ":"; }
                    }

                    public static string PDFExportFailedMessage
                    {
                        // The two lines are joined with Environment.NewLine. The escaped quotes
                        // put literal quote marks around {0}, so formatting with a printer name
                        // "X" gives Printer "X" on the second line. As with SaveFile,
                        // string.Format needs one argument.
                        get { return ResolveTranslation("PDFExportFailedMessage", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Failed to export to PDF." + Environment.NewLine + "Printer \"{0}\" is not installed on the machine." }); }
                    }

                    public static string PDFExportFailedTitleWithColon
                    {
                        get { return PDFExportFailedTitle + ":"; }
                    }

                    public static string PDFExportFailedTitle
                    {
                        // With the English Value, PDFExportFailedTitleWithColon returns "Export to
                        // PDF Failed:".
                        get { return ResolveTranslation("PDFExportFailedTitle", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Export to PDF Failed" }); }
                    }

                    public static string PrintingWithColon
                    {
                        get { return Printing + ":"; }
                    }

                    public static string Printing
                    {
                        // The Value already ends in an ellipsis, so PrintingWithColon gives
                        // "Printing...:".
                        get { return ResolveTranslation("Printing", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Printing..." }); }
                    }

                    public static string PleaseWaitWithColon
                    {
                        // Binds to Messages.PleaseWait below, the single-entry version, not to
                        // Print.PleaseWait, because Messages' own members are searched first.
                        get { return PleaseWait + ":"; }
                    }

                    public static string PleaseWait
                    {
                        // Passes the same key "PleaseWait" as Print.PleaseWait, but with one EBR
                        // entry and a different English text about the report printing.
                        get { return ResolveTranslation("PleaseWait", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "Please wait while the report prints" }); }
                    }

                    public static string PageSizeOutOfRangeWithColon
                    {
                        get { return PageSizeOutOfRange + ":"; }
                    }

                    public static string PageSizeOutOfRange
                    {
                        // Only the message text is here; this getter checks no page dimensions.
                        // The English Value ends in a period, so the WithColon form ends "try
                        // again.:".
                        get { return ResolveTranslation("PageSizeOutOfRange", new TranslationItem() { AppType = AppType.EBR, Culture = Language.English, Value = "The page size dimensions are out of the standard range. Please revise the dimensions and try again." }); }
                    }
                }
            }
        }
	}
}
