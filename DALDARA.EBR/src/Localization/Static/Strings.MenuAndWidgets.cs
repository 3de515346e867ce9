/*
 * Provides the menu and status-widget captions as static string properties, grouped in nested
 * classes by menu (File, Data Transfer, Tools, Help) and by the connectivity widget. Each caption
 * property builds one or more TranslationItem candidates, each tagged with an AppType and a
 * Language. It passes them to ResolveTranslation along with its own name as the lookup key, and
 * returns whatever comes back. Every caption has a companion WithColon property that reads the
 * caption and appends a colon, so the colon form is always derived from the caption rather than
 * stored separately. These getters hold no state: every read builds fresh candidates and resolves
 * again.
 */
using System;

namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        #region Enums

        /// <summary>
        /// Culture tags for TranslationItem. Invalid is declared first, so it has the value 0 and
        /// is what default(Language), or an item built without setting Culture, carries.
        /// </summary>
        private enum Language
        {
            Invalid,
            /// <summary>
            /// English has the value 1 and is the only real culture declared, so every candidate
            /// built in these getters uses it.
            /// </summary>
            English,
        }

        #endregion

        #region Structs

        /// <summary>
        /// One candidate text for a key: the text to show, the application type it belongs to and
        /// its culture. As a struct, an item left unset has default AppType and Culture values and
        /// a null Value.
        /// </summary>
        private struct TranslationItem
        {
            /// <summary>
            /// Lets one key carry different texts per application type; ManageBlasts, Export and
            /// Import each supply both an EBR and a Profiler entry under a single key.
            /// </summary>
            public AppType AppType;
            public Language Culture;
            /// <summary>
            /// Held verbatim, including any underscore and any {0} placeholder; nothing in these
            /// getters strips or formats it.
            /// </summary>
            public string Value;
        }

        #endregion

        #region Properties

        public static partial class Menu
        {
            public static partial class File
            {
                /// <summary>
                /// Reads Close and appends a colon, so it goes through the same resolution on each
                /// read; if the English text comes back the result is "_Close:", with the
                /// underscore kept.
                /// </summary>
                public static string CloseWithColon => Close + ":";
                public static string Close 
                {
                    get
                    {
                        // The key passed is nameof(Close), which is just "Close". nameof yields
                        // the simple name, not Menu.File.Close, so another property of the same
                        // name anywhere inside Strings would pass the same key.
                        return
                            ResolveTranslation(nameof(Close),
                                new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "_Close" });
                    }
                }
                public static string SaveWithColon => Save + ":";
                public static string Save
                {
                    get 
                    {
                        return
                            ResolveTranslation(nameof(Save),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Save" });
                    }
                }
                public static string FinalizeWithColon => Finalize + ":";
                /// <summary>
                /// Finalize here is only a static property of a static class, so it has nothing to
                /// do with object finalization; its key is simply "Finalize".
                /// </summary>
                public static string Finalize 
                {
                    get 
                    {
                        return
                            ResolveTranslation(nameof(Finalize),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Finalize" });
                    }
                }
                public static string ReviseWithColon => Revise + ":";
                public static string Revise
                {
                    get 
                    {
                        return
                            ResolveTranslation(nameof(Revise),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Revise" });
                    }
                }
                /// <summary>
                /// The colon form follows whichever of the two ManageBlasts texts is returned, for
                /// example "_Manage Projects:" when the Profiler text comes back.
                /// </summary>
                public static string ManageBlastsWithColon => ManageBlasts + ":";
                public static string ManageBlasts 
                {
                    get 
                    {
                        // Passes two candidates under the one key "ManageBlasts": an EBR one
                        // reading "_Manage Blasts" and a Profiler one reading "_Manage Projects".
                        // ResolveTranslation receives them in this order and chooses between them.
                        return
                            ResolveTranslation(nameof(ManageBlasts),
                                new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "_Manage Blasts"},
                                new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "_Manage Projects" });
                    }
                }
                public static string PriceRequestsStatusWithColon => PriceRequestsStatus + ":";
                public static string PriceRequestsStatus
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(PriceRequestsStatus),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Price Requests Status" });
                    }
                }
                public static string ViewFinalizedReportWithColon => ViewFinalizedReport + ":";
                public static string ViewFinalizedReport
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(ViewFinalizedReport),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_View Finalized Report" });
                    }
                }
                public static string OpenVMCSpreadsheetWithColon => OpenVMCSpreadsheet + ":";
                /// <summary>
                /// Unlike most File captions this text has no underscore. The same holds for
                /// PrintDrillLog, PrintDrillLogGrid, ProductComplaints, MisfireReport,
                /// FlyrockReport, New, NewBlastFrom and its two variants.
                /// </summary>
                public static string OpenVMCSpreadsheet
                {
                    get
                    {

                        return ResolveTranslation(nameof(OpenVMCSpreadsheet),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Open VMC Spreadsheet" });
                    }
                }
                /// <summary>
                /// Written with a block getter, but it gives the same result as the
                /// expression-bodied colon forms: the caption read fresh, followed by ":".
                /// </summary>
                public static string PrintDrillLogWithColon
                {
                    get
                    {
                        return PrintDrillLog + ":";
                    }
                }
                public static string PrintDrillLog
                {
                    get
                    {

                        return ResolveTranslation(nameof(PrintDrillLog),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Print Drill Log" });
                    }
                }
                /// <summary>
                /// Reads PrintDrillLogGrid, not PrintDrillLog, so the two colon forms resolve
                /// separate keys even though one text begins with the other.
                /// </summary>
                public static string PrintDrillLogGridWithColon
                {
                    get
                    {
                        return PrintDrillLogGrid + ":";
                    }
                }
                public static string PrintDrillLogGrid
                {
                    get
                    {

                        return ResolveTranslation(nameof(PrintDrillLogGrid),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Print Drill Log Grid" });
                    }
                }
                public static string ProductComplaintsWithColon
                {
                    get
                    {
                        return ProductComplaints + ":";
                    }
                }
                public static string ProductComplaints
                {
                    get
                    {

                        return ResolveTranslation(nameof(ProductComplaints),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Product Complaints" });
                    }
                }
                public static string MisfireReportWithColon
                {
                    get
                    {
                        return MisfireReport + ":";
                    }
                }
                public static string MisfireReport
                {
                    get
                    {

                        return ResolveTranslation(nameof(MisfireReport),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Misfire Report" });
                    }
                }
                public static string FlyrockReportWithColon
                {
                    get
                    {
                        return FlyrockReport + ":";
                    }
                }
                public static string FlyrockReport
                {
                    get
                    {
                        return ResolveTranslation(nameof(FlyrockReport),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Flyrock Report" });
                    }
                }
                public static string PrintReportsWithColon
                {
                    get
                    {
                        return PrintReports + ":";
                    }
                }
                /// <summary>
                /// The underscore sits before P, so PrintReportsWithColon yields "_Print Reports:"
                /// when the English text comes back.
                /// </summary>
                public static string PrintReports
                {
                    get
                    {
                        return ResolveTranslation(nameof(PrintReports),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Print Reports" });
                    }
                }
                public static string ExportWithColon => Export + ":";
                public static string Export 
                {
                    get 
                    {
                        // Two candidates under the key "Export": "_Export" for EBR and "_Export
                        // Project" for Profiler. ExportWithColon appends the colon to whichever
                        // one is returned.
                        return
                            ResolveTranslation(nameof(Export),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Export" },
                                new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "_Export Project" });
                    }
                }
                public static string ImportWithColon => Import + ":";
                public static string Import 
                {
                    get 
                    {
                        // Mirrors Export: "_Import" for EBR and "_Import Project" for Profiler,
                        // both under the single key "Import".
                        return
                            ResolveTranslation(nameof(Import),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Import" },
                                new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "_Import Project" });
                    }
                }
                public static string OptionsWithColon => Options + ":";
                public static string Options 
                {
                    get 
                    {
                        return
                            ResolveTranslation(nameof(Options),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Options" });
                    }
                }
                public static string ExitWithColon => Exit + ":";
                /// <summary>
                /// Here the underscore sits inside the word, before x, rather than at the start;
                /// the colon form keeps it, giving "E_xit:" for the English text.
                /// </summary>
                public static string Exit 
                {
                    get 
                    {
                        return
                            ResolveTranslation(nameof(Exit),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "E_xit" });
                    }
                }
                public static string ExportFacesWithColon
                {
                    get
                    {
                        return ExportFaces + ":";
                    }
                }
                public static string ExportFaces
                {
                    get
                    {
                        // The key is "ExportFaces" while the text is "_Export Faces for EBR".
                        // Lookup goes by the property name, so the wording can change without
                        // changing the key.
                        return
                            ResolveTranslation(nameof(ExportFaces),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Export Faces for EBR" });
                    }
                }
                public static string NewBlastLayoutReportWithColon
                {
                    get
                    {
                        return NewBlastLayoutReport + ":";
                    }
                }
                public static string NewBlastLayoutReport
                {
                    get
                    {
                        // The underscore is in the middle of the text, before "Layout", not at its
                        // start.
                        return
                            ResolveTranslation(nameof(NewBlastLayoutReport),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "New Blast _Layout Report" });
                    }
                }

                public static string NewWithColon => New + ":";
                /// <summary>
                /// The key is just "New". The three NewBlastFrom properties that follow each pass
                /// their own full name as the key, so none of them shares this entry.
                /// </summary>
                public static string New
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(New),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "New" });
                    }
                }
                public static string NewBlastFromWithColon => NewBlastFrom + ":";
                public static string NewBlastFrom
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(NewBlastFrom),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "New Blast From" });
                    }
                }
                public static string NewBlastFromBlastLayoutWithColon => NewBlastFromBlastLayout + ":";
                public static string NewBlastFromBlastLayout
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(NewBlastFromBlastLayout),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "New Blast From Blast Layout" });
                    }
                }
                public static string NewBlastFromDrillLogWithColon => NewBlastFromDrillLog + ":";
                public static string NewBlastFromDrillLog
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(NewBlastFromDrillLog),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "New Blast From Drill Log" });
                    }
                }
            }

            /// <summary>
            /// Captions for the Data Transfer menu: its header and two items. Unlike Menu and File
            /// this class is not partial, so all its members must sit in this one declaration.
            /// </summary>
            public static class DataTransfer
            {
                public static string DataTransferHeaderWithColon => DataTransferHeader + ":";
                public static string DataTransferHeader
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(DataTransferHeader),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Data Transfer" });
                    }
                }
                public static string SynchronizeWithColon => Synchronize + ":";
                public static string Synchronize 
                {
                    get 
                    {
                        return
                            ResolveTranslation(nameof(Synchronize),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Synchronize" });
                    }
                }

                public static string UpdateDataWithColon => UpdateData + ":";

                /// <summary>
                /// The key is "UpdateData" while the English text reads "Update EBR Data"; renaming
                /// the property would change the key that is passed.
                /// </summary>
                public static string UpdateData
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(UpdateData),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Update EBR Data" });
                    }
                }
            }

            /// <summary>
            /// Captions for the Tools menu, plus the error message and title used when an external
            /// tool cannot be started. It is not partial, so its members cannot be split across
            /// declarations.
            /// </summary>
            public static class Tools
            {
                public static string ToolsHeaderWithColon => ToolsHeader + ":";
                public static string ToolsHeader 
                {
                    get 
                    {
                        return
                            ResolveTranslation(nameof(ToolsHeader),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Tools" });
                    }
                }
                public static string CalculatorWithColon => Calculator + ":";
                public static string Calculator 
                {
                    get 
                    {
                        return
                         ResolveTranslation(nameof(Calculator),
                             new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Calculator" });
                    }
                }
                public static string BlastingSolutionsWithColon => BlastingSolutions + ":";
                public static string BlastingSolutions
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(BlastingSolutions),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blasting Solutions" });
                    }
                }

                public static string DatabaseCleanupWithColon => DatabaseCleanup + ":";
                public static string DatabaseCleanup 
                {
                    get 
                    {
                        return
                            ResolveTranslation(nameof(DatabaseCleanup),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Database Cleanup" });
                    }
                }

                public static string ImageTracerWithColon => ImageTracer + ":";
                /// <summary>
                /// The key is "ImageTracer" and the text "Image Tracer"; like Calculator and
                /// DatabaseCleanup it has no underscore, unlike the "_Tools" header above it.
                /// </summary>
                public static string ImageTracer 
                {
                    get 
                    {
                        return
                           ResolveTranslation(nameof(ImageTracer),
                               new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Image Tracer" });
                    }
                }

                /// <summary>
                /// The colon goes after the closing sentence and outside both {0} slots, so the
                /// colon form formats with the same argument as the plain text.
                /// </summary>
                public static string ExternalToolFailedToLaunchWithColon => ExternalToolFailedToLaunch + ":";
                public static string ExternalToolFailedToLaunch
                {
                    get
                    {
                        // A composite format template. Both {0} slots refer to argument 0, so
                        // string.Format(ExternalToolFailedToLaunch, name) puts the same tool name
                        // into both sentences. The two Environment.NewLine values leave one empty
                        // line between the sentences, and their exact characters depend on the
                        // platform. If it is formatted, at least one argument must be given, or
                        // string.Format throws FormatException.
                        return
                            ResolveTranslation(nameof(ExternalToolFailedToLaunch),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "An error occurred while attempting to start {0}." + Environment.NewLine + Environment.NewLine + "Please verify that {0} is installed and that the installation location is configured correctly in the Options menu under the Advanced tab." });
                    }
                }

                /// <summary>
                /// Before formatting this gives "Error Launching {0}:", so after formatting the
                /// colon follows the filled-in name.
                /// </summary>
                public static string ExternalToolFailedToLaunchTitleWithColon => ExternalToolFailedToLaunchTitle + ":";
                public static string ExternalToolFailedToLaunchTitle
                {
                    get
                    {
                        // Also a format template: formatting it with "X" gives "Error Launching
                        // X". Left unformatted, the literal {0} is shown.
                        return
                            ResolveTranslation(nameof(ExternalToolFailedToLaunchTitle),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Error Launching {0}" });
                    }
                }

                public static string ImportSerialNumbersWithColon => ImportSerialNumbers + ":";
                public static string ImportSerialNumbers
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(ImportSerialNumbers),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Import Serial Numbers" });
                    }
                }
            }

            /// <summary>
            /// Captions for the Help menu. Each item here starts with an underscore except Home,
            /// whose underscore comes after the H.
            /// </summary>
            public static class Help
            {

                public static string HelpHeaderWithColon => HelpHeader + ":";
                public static string HelpHeader 
                {
                    get 
                    {
                        return
                            ResolveTranslation(nameof(HelpHeader),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Help" });
                    }
                }
                public static string FeedbackWithColon => Feedback + ":";
                public static string Feedback 
                {
                    get 
                    {
                        return
                            ResolveTranslation(nameof(Feedback),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Feedback" });
                    }
                }
                public static string CheckConsistencyWithColon => CheckConsistency + ":";
                public static string CheckConsistency
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(CheckConsistency),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Check Consistency" });
                    }
                }
                public static string ValidationRuleListWithColon => ValidationRuleList + ":";
                public static string ValidationRuleList
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(ValidationRuleList),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_Validation Rule List" });
                    }
                }

                public static string HomeWithColon => Home + ":";
                public static string Home 
                {
                    get 
                    {
                        // "H_ome" puts the underscore second, so HomeWithColon gives "H_ome:" for
                        // the English text.
                        return
                            ResolveTranslation(nameof(Home),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "H_ome" });
                    }
                }

                public static string AboutWithColon => About + ":";
                public static string About 
                {
                    get 
                    {
                        return
                            ResolveTranslation(nameof(About),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "_About" });
                    }

                }
            }
        }

        /// <summary>
        /// Sits beside Menu directly under Strings, so these captions are reached as
        /// Strings.Widgets.Connectivity members rather than through Menu.
        /// </summary>
        public static class Widgets
        {
            /// <summary>
            /// Labels for the connectivity status widget: the widget title, the service names, the
            /// three state words and two hints. None of these texts contains an underscore.
            /// </summary>
            public static class Connectivity
            {
                public static string ConnectivityStatusWithColon => ConnectivityStatus + ":";

                public static string ConnectivityStatus
                {
                    get
                    {
                        return
                           ResolveTranslation(nameof(ConnectivityStatus),
                               new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Connectivity Status" });
                    }
                }
                public static string NotAvailableWithColon => NotAvailable + ":";

                /// <summary>
                /// "Not Available" is a separate key from Disconnected's "Not Connected", so the
                /// two states can be worded independently.
                /// </summary>
                public static string NotAvailable
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(NotAvailable),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Not Available" });
                    }
                }

                public static string ConnectedWithColon => Connected + ":";

                public static string Connected
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(Connected),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Connected" });
                    }
                }

                public static string DisconnectedWithColon => Disconnected + ":";

                public static string Disconnected
                {
                    get
                    {
                        // The key and the text differ: the key is "Disconnected" while the English
                        // text reads "Not Connected". Lookups go by the property name, so the text
                        // can be reworded without renaming the property.
                        return
                            ResolveTranslation(nameof(Disconnected),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Not Connected" });
                    }
                }
                public static string WebSyncServiceWithColon => WebSyncService + ":";

                public static string WebSyncService
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(WebSyncService),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Web Sync Service" });
                    }
                }
                public static string DataServiceWithColon => DataService + ":";

                public static string DataService
                {
                    get
                    {
                        // The key is "DataService" while the text reads "EBR Data Service", which
                        // is distinct from the "Web Sync Service" and "Media Service" entries
                        // beside it.
                        return
                            ResolveTranslation(nameof(DataService),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "EBR Data Service" });
                    }
                }

                public static string MediaServiceWithColon => MediaService + ":";

                public static string MediaService
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(MediaService),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Media Service" });
                    }
                }

                public static string MapProviderWithColon => MapProvider + ":";

                public static string MapProvider
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(MapProvider),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Map Provider" });
                    }
                }

                /// <summary>
                /// Appends the colon after the ellipsis, producing "Loading...:" for the English
                /// text.
                /// </summary>
                public static string LoadingWithColon => Loading + ":";

                public static string Loading
                {
                    get
                    {
                        return
                            ResolveTranslation(nameof(Loading),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Loading..." });
                    }
                }

                public static string CheckInternetWithColon => CheckInternet + ":";

                public static string CheckInternet
                {
                    get
                    {
                        // Sentence case with no closing punctuation; CheckInternetWithColon
                        // appends its colon straight after "connection".
                        return
                            ResolveTranslation(nameof(CheckInternet),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Check internet connection" });
                    }
                }

                public static string CheckVPNWithColon => CheckVPN + ":";

                public static string CheckVPN
                {
                    get
                    {
                        // Same shape as CheckInternet, with "VPN" kept upper case in both the key
                        // and the text.
                        return
                            ResolveTranslation(nameof(CheckVPN),
                                new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Check VPN connection" });
                    }
                }
            }
        }
        #endregion
    }

}
