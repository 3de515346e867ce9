/*
 * Supplies the display text for blast tabs, toolbox buttons, report headings and validation-rule
 * messages as static read-only properties nested by screen and report. Each text property calls
 * ResolveTranslation with a string key and an array of TranslationItem entries, each giving an
 * AppType, a Language and a value; what the caller finally sees depends on how ResolveTranslation
 * picks among them. Most texts have a companion WithColon property that reads the base property
 * and appends ':', so both forms go through the same lookup. Nothing here caches: every read
 * builds a fresh item array and repeats the lookup, so the result is whatever ResolveTranslation
 * returns at that moment.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Blast
        {
            public static partial class Tabs
            {
                /// <summary>
                /// The key passed to ResolveTranslation matches the property name, the pattern
                /// followed by the texts below, and the single item gives the English value for
                /// AppType.EBR. Because the getter is expression-bodied, the array and its
                /// TranslationItem are allocated anew on every read rather than once per type.
                /// </summary>
                public static string Summary => ResolveTranslation("Summary", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Summary" }
                });
                
                /// <summary>
                /// Reads FaceProfiles and appends ':', giving "Face Profiles:" for the English
                /// value. The colon is added after the lookup, so any value ResolveTranslation
                /// returns gets a plain ':' appended rather than a separately translated form.
                /// </summary>
                public static string FaceProfilesWithColon => FaceProfiles + ":";
                /// <summary>
                /// Declared after its WithColon companion; property order does not matter in C#,
                /// since the companion only calls this getter when it is read.
                /// </summary>
                public static string FaceProfiles => ResolveTranslation("FaceProfiles", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Face Profiles" }
                });

                /// <summary>
                /// Each read of this property causes exactly one ResolveTranslation call, made
                /// through HoleLoads, and yields "Hole Loads:" for English.
                /// </summary>
                public static string HoleLoadsWithColon => HoleLoads + ":";
                public static string HoleLoads => ResolveTranslation("HoleLoads", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Loads" }
                });

                public static string DiagramWithColon => Diagram + ":";
                /// <summary>
                /// This Diagram is a string property of Tabs, while Reports.Diagram and
                /// Rules.Diagram are nested classes; code reaching this text has to go through Tabs
                /// to avoid resolving to one of those classes.
                /// </summary>
                public static string Diagram => ResolveTranslation("Diagram", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Diagram" }
                });


                public static string ProductionWithColon => Production + ":";
                /// <summary>
                /// Same single-item English lookup as the other tab labels, keyed "Production".
                /// </summary>
                public static string Production => ResolveTranslation("Production", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Production" }
                });


                public static string InitiationWithColon => Initiation + ":";
                /// <summary>
                /// Keyed "Initiation" with one English EBR value; the WithColon form above yields
                /// "Initiation:".
                /// </summary>
                public static string Initiation => ResolveTranslation("Initiation", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Initiation" }
                });


                public static string ProfilesWithColon => Profiles + ":";
                /// <summary>
                /// A tab label; the report texts for face profiles live separately in
                /// Reports.Profiles, a class, not this string.
                /// </summary>
                public static string Profiles => ResolveTranslation("Profiles", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Profiles" }
                });


                public static string DrillLogsWithColon => DrillLogs + ":";
                /// <summary>
                /// The key "DrillLogs" has no space while the value "Drill Logs" does: keys are
                /// identifier-like, values are the display text.
                /// </summary>
                public static string DrillLogs => ResolveTranslation("DrillLogs", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Drill Logs" }
                });


                public static string VideoWithColon => Video + ":";
                /// <summary>
                /// Keyed "Video"; its companion yields "Video:".
                /// </summary>
                public static string Video => ResolveTranslation("Video", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Video" }
                });


                public static string PhotosWithColon => Photos + ":";
                public static string Photos => ResolveTranslation("Photos", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Photos" }
                });


                public static string OtherWithColon => Other + ":";
                /// <summary>
                /// Keyed "Other"; the companion gives "Other:" for English.
                /// </summary>
                public static string Other => ResolveTranslation("Other", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Other" }
                });


                public static string PreviousPageWithColon => PreviousPage + ":";
                /// <summary>
                /// Navigation label kept with the tab texts; keyed "PreviousPage" with the English
                /// value "Previous Page".
                /// </summary>
                public static string PreviousPage => ResolveTranslation("PreviousPage", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Previous Page" }
                });

                public static string NextPageWithColon => NextPage + ":";
                public static string NextPage => ResolveTranslation("NextPage", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Next Page" }
                });

                /// <summary>
                /// The tooltip has its own key, separate from the FaceProfiles label, so the two
                /// can resolve to different text; this companion yields "Face Profiles Section:".
                /// </summary>
                public static string FaceProfilesTooltipWithColon => FaceProfilesTooltip + ":";
                public static string FaceProfilesTooltip => ResolveTranslation("FaceProfilesTooltip", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Face Profiles Section" }
                });

                public static string DataFilesWithColon => DataFiles + ":";
                /// <summary>
                /// Tab label keyed "DataFiles"; the tooltip that follows uses its own key.
                /// </summary>
                public static string DataFiles => ResolveTranslation("DataFiles", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Data Files" }
                });
                
                public static string DataFilesTooltipWithColon => DataFilesTooltip + ":";
                public static string DataFilesTooltip => ResolveTranslation("DataFilesTooltip", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Data Files Section" }
                });


                public static string SummaryTooltipWithColon => SummaryTooltip + ":";
                /// <summary>
                /// The tooltip value "Blast Layout Summary Section" differs in wording from the
                /// Summary tab label, so changing one does not change the other.
                /// </summary>
                public static string SummaryTooltip => ResolveTranslation("SummaryTooltip", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Layout Summary Section" }
                });


                public static string CommentsTooltipWithColon => CommentsTooltip + ":";
                /// <summary>
                /// Tooltip for a comments section; within Tabs there is no matching label property,
                /// only this tooltip and its companion.
                /// </summary>
                public static string CommentsTooltip => ResolveTranslation("CommentsTooltip", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Comments Section" }
                });

                public static string BlastDesignAndLayoutWithColon => BlastDesignAndLayout + ":";
                /// <summary>
                /// The ampersand is part of the stored value, so the English result is literally
                /// "Blast Design &amp; Layout" and the companion adds ':' after it.
                /// </summary>
                public static string BlastDesignAndLayout => ResolveTranslation("BlastDesignAndLayout", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Design & Layout" }
                });

            }

            /// <summary>
            /// Holds the texts for the editing toolbox; unlike most tab labels these values are
            /// phrases, such as "Undo your last change", rather than single nouns.
            /// </summary>
            public static class Toolbox
            {
                public static string SaveChangesWithColon => SaveChanges + ":";
                /// <summary>
                /// The array here ends with a trailing comma after its only item, which C# array
                /// initialisers allow; it does not add an extra element.
                /// </summary>
                public static string SaveChanges => ResolveTranslation("SaveChanges", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Save changes" },
                });

                public static string UndoChangeWithColon => UndoChange + ":";
                /// <summary>
                /// Keyed "UndoChange"; RedoChange below mirrors it with "Redo your last change".
                /// </summary>
                public static string UndoChange => ResolveTranslation("UndoChange", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Undo your last change" }
                });

                public static string RedoChangeWithColon => RedoChange + ":";
                public static string RedoChange => ResolveTranslation("RedoChange", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Redo your last change" }
                });

                /// <summary>
                /// The value is a composite-format template, and the colon is appended to the
                /// unformatted template, so string.Format on this result with 3 gives "Validation
                /// (3 issues):".
                /// </summary>
                public static string ValidationWith_0_IssuesWithColon => ValidationWith_0_Issues + ":";
                /// <summary>
                /// The _0_ in the name mirrors the {0} placeholder in the value;
                /// string.Format(ValidationWith_0_Issues, 3) gives "Validation (3 issues)", and
                /// formatting it with no argument would throw FormatException.
                /// </summary>
                public static string ValidationWith_0_Issues => ResolveTranslation("ValidationWith_0_Issues", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Validation ({0} issues)" }
                });
            }

            /// <summary>
            /// Headings and labels for printed reports: texts shared by all reports sit directly
            /// here, and each report has its own nested class.
            /// </summary>
            public static class Reports
            {
                public static string ZenneViaCompanyWithColon => ZenneViaCompany + ":";
                /// <summary>
                /// Upper-case header text with a single fixed English value for AppType.EBR.
                /// </summary>
                public static string ZenneViaCompany => ResolveTranslation("ZenneViaCompany", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "ZENNEVIA COMPANY" }
                });

                /// <summary>
                /// As with the toolbox count, the colon follows the whole template, so formatting
                /// this result with 2 and 5 gives "Page 2 of 5:".
                /// </summary>
                public static string Page_0_Of_1_WithColon => Page_0_Of_1_ + ":";
                /// <summary>
                /// Two placeholders in the value, mirrored by _0_ and _1_ in the name;
                /// string.Format(Page_0_Of_1_, 2, 5) gives "Page 2 of 5", and both arguments must
                /// be supplied.
                /// </summary>
                public static string Page_0_Of_1_ => ResolveTranslation("Page_0_Of_1_", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Page {0} of {1}" }
                });

                public static string PrintDateWithColon => PrintDate + ":";
                /// <summary>
                /// Label only; the date itself is not produced here.
                /// </summary>
                public static string PrintDate => ResolveTranslation("PrintDate", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Print Date" }
                });

                /// <summary>
                /// Texts for the face profiles report. Its Title uses the key "Title", the same key
                /// string as the Title properties in Comments, EStar and EStarValidation, each with
                /// a different English value; ResolveTranslation receives only the key and the item
                /// array, not the enclosing class name.
                /// </summary>
                public static class Profiles
                {
                    public static string TitleWithColon => Title + ":";
                    /// <summary>
                    /// Upper-case report title "FACE PROFILES REPORT" under the shared key "Title".
                    /// </summary>
                    public static string Title => ResolveTranslation("Title", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "FACE PROFILES REPORT" }
                    });

                    public static string CreationDateWithColon => CreationDate + ":";
                    public static string CreationDate => ResolveTranslation("CreationDate", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Creation Date" }
                    });

                    public static string FaceNameWithColon => FaceName + ":";
                    public static string FaceName => ResolveTranslation("FaceName", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Face Name" }
                    });

                    public static string CaptureDateWithColon => CaptureDate + ":";
                    /// <summary>
                    /// Keyed "CaptureDate"; sits beside CreationDate, which has its own key and
                    /// value.
                    /// </summary>
                    public static string CaptureDate => ResolveTranslation("CaptureDate", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Capture Date" }
                    });

                    public static string ProfileNumberWithColon => ProfileNumber + ":";
                    /// <summary>
                    /// The value ends with a period, so the companion above yields "Profile No.:"
                    /// with the colon after the period.
                    /// </summary>
                    public static string ProfileNumber => ResolveTranslation("ProfileNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Profile No." }
                    });

                    public static string MarkerOffsetWithColon => MarkerOffset + ":";
                    /// <summary>
                    /// Keyed "MarkerOffset"; MarkerHeight below follows the same single-item
                    /// pattern.
                    /// </summary>
                    public static string MarkerOffset => ResolveTranslation("MarkerOffset", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Marker Offset" }
                    });

                    public static string MarkerHeightWithColon => MarkerHeight + ":";
                    public static string MarkerHeight => ResolveTranslation("MarkerHeight", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Marker Height" }
                    });

                    public static string MinBurdenGuideWithColon => MinBurdenGuide + ":";
                    /// <summary>
                    /// One of a Min/Max pair; each has its own key and value, so they resolve
                    /// independently.
                    /// </summary>
                    public static string MinBurdenGuide => ResolveTranslation("MinBurdenGuide", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Min. Burden Guide" }
                    });

                    public static string MaxBurdenGuideWithColon => MaxBurdenGuide + ":";
                    public static string MaxBurdenGuide => ResolveTranslation("MaxBurdenGuide", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Max. Burden Guide" }
                    });

                    public static string AtDepthWithColon => AtDepth + ":";
                    /// <summary>
                    /// The value begins in lower case, "at Depth", and the companion gives "at
                    /// Depth:".
                    /// </summary>
                    public static string AtDepth => ResolveTranslation("AtDepth", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "at Depth" }
                    });
                }

                /// <summary>
                /// Report-side Diagram class holding one label; it is distinct from the
                /// Tabs.Diagram property and from Rules.Diagram.
                /// </summary>
                public static class Diagram
                {
                    public static string HoleLabelModeWithColon => HoleLabelMode + ":";
                    public static string HoleLabelMode => ResolveTranslation("HoleLabelMode", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole Label Mode" }
                    });
                }

                /// <summary>
                /// Texts for the blast report, with a further nested class for its comments
                /// section.
                /// </summary>
                public static class BlastReport
                {
                    public static string BlastNumberWithColon => BlastNumber + ":";
                    /// <summary>
                    /// The key says BlastNumber but the English value is only "Blast"; the
                    /// companion yields "Blast:".
                    /// </summary>
                    public static string BlastNumber => ResolveTranslation("BlastNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast" }
                    });

                    /// <summary>
                    /// Inside BlastReport and its nested Comments class, the simple name DateTime
                    /// refers to this string property, so any use of the date type there must be
                    /// written System.DateTime.
                    /// </summary>
                    public static string DateTimeWithColon => DateTime + ":";
                    /// <summary>
                    /// Value "Date/Time" under the key "DateTime"; the slash is literal text.
                    /// </summary>
                    public static string DateTime => ResolveTranslation("DateTime", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Date/Time" }
                    });

                    /// <summary>
                    /// Third level of nesting; Reports.BlastReport.Comments is a different class
                    /// from Rules.Comments further down.
                    /// </summary>
                    public static class Comments
                    {
                        public static string TitleWithColon => Title + ":";
                        /// <summary>
                        /// Shares the key "Title" with the other report titles but supplies
                        /// "COMMENTS / EXPLANATIONS" as its English value.
                        /// </summary>
                        public static string Title => ResolveTranslation("Title", new[]
                        {
                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "COMMENTS / EXPLANATIONS" }
                        });

                        public static string GeneralCommentsWithColon => GeneralComments + ":";
                        public static string GeneralComments => ResolveTranslation("GeneralComments", new[]
                        {
                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "General Comments" }
                        });

                        public static string LayoutWithColon => Layout + ":";
                        /// <summary>
                        /// Keyed "Layout"; GeneralComments above uses its own key.
                        /// </summary>
                        public static string Layout => ResolveTranslation("Layout", new[]
                        {
                            new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Layout" }
                        });
                    }
                }

                /// <summary>
                /// Column labels and titles for the EStar report, including a separate summary
                /// heading for deleted items.
                /// </summary>
                public static class EStar
                {
                    public static string HoleNumberWithColon => HoleNumber + ":";
                    /// <summary>
                    /// The '#' is part of the value, giving "Hole #" and, through the companion,
                    /// "Hole #:".
                    /// </summary>
                    public static string HoleNumber => ResolveTranslation("HoleNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole #" }
                    });

                    public static string DeckNumberWithColon => DeckNumber + ":";
                    public static string DeckNumber => ResolveTranslation("DeckNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Deck #" }
                    });

                    public static string IntervalWithColon => Interval + ":";
                    /// <summary>
                    /// The unit "(ms)" is part of the label text itself, so a translated value has
                    /// to carry it too.
                    /// </summary>
                    public static string Interval => ResolveTranslation("Interval", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Interval (ms)" }
                    });

                    public static string DetNumberWithColon => DetNumber + ":";
                    /// <summary>
                    /// Keyed "DetNumber"; EStarValidation defines its own property with the same
                    /// key and the same English value.
                    /// </summary>
                    public static string DetNumber => ResolveTranslation("DetNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Det #" }
                    });

                    public static string SerialNumberWithColon => SerialNumber + ":";
                    public static string SerialNumber => ResolveTranslation("SerialNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Serial #" }
                    });

                    public static string TitleWithColon => Title + ":";
                    /// <summary>
                    /// Another "Title" key, here with the upper-case value for this report.
                    /// </summary>
                    public static string Title => ResolveTranslation("Title", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "E*STAR REPORT" }
                    });
                    
                    public static string DeletedWithColon => Deleted + ":";
                    /// <summary>
                    /// Value "(Deleted)"; EStarValidation.Deleted uses the same key "Deleted" but
                    /// the shorter value "(D)".
                    /// </summary>
                    public static string Deleted => ResolveTranslation("Deleted", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "(Deleted)" }
                    });

                    public static string SummaryOfDeletedDetsWithColon => SummaryOfDeletedDets + ":";
                    /// <summary>
                    /// Upper-case heading keyed "SummaryOfDeletedDets"; the "(S)" in the value is
                    /// literal text.
                    /// </summary>
                    public static string SummaryOfDeletedDets => ResolveTranslation("SummaryOfDeletedDets", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "DELETED DETONATOR(S) SUMMARY" }
                    });

                }

                /// <summary>
                /// Labels for the EStar validation report, including three From texts, FromLogger,
                /// FromBM and FromApplication, with the values "Logger", "B.M." and a per-AppType
                /// value.
                /// </summary>
                public static class EStarValidation
                {
                    public static string DetNumberWithColon => DetNumber + ":";
                    /// <summary>
                    /// Same key and English value as EStar.DetNumber, but declared separately, so
                    /// either can be edited without touching the other.
                    /// </summary>
                    public static string DetNumber => ResolveTranslation("DetNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Det #" }
                    });

                    public static string SerialNumberWithColon => SerialNumber + ":";
                    public static string SerialNumber => ResolveTranslation("SerialNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Serial #" }
                    });

                    public static string SummaryOfDiscrepanciesTitleWithColon => SummaryOfDiscrepanciesTitle + ":";
                    /// <summary>
                    /// Key and value both carry the "Title" sense, yet the key
                    /// "SummaryOfDiscrepanciesTitle" is distinct from the shared "Title" key used
                    /// below.
                    /// </summary>
                    public static string SummaryOfDiscrepanciesTitle => ResolveTranslation("SummaryOfDiscrepanciesTitle", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "SUMMARY OF DISCREPANCIES" }
                    });

                    public static string TitleWithColon => Title + ":";
                    /// <summary>
                    /// Unlike the other report titles this value is in mixed case: "E*Star
                    /// Validation Report".
                    /// </summary>
                    public static string Title => ResolveTranslation("Title", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "E*Star Validation Report" }
                    });

                    public static string FromLoggerWithColon => FromLogger + ":";
                    public static string FromLogger => ResolveTranslation("FromLogger", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Logger" }
                    });

                    public static string FromBMWithColon => FromBM + ":";
                    /// <summary>
                    /// The value "B.M." ends with a period, so the companion yields "B.M.:".
                    /// </summary>
                    public static string FromBM => ResolveTranslation("FromBM", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "B.M." }
                    });

                    public static string BranchNumberWithColon => BranchNumber + ":";
                    /// <summary>
                    /// Keyed "BranchNumber"; the '#' is literal, as in the other number labels.
                    /// </summary>
                    public static string BranchNumber => ResolveTranslation("BranchNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Branch #" }
                    });

                    public static string DelayWithColon => Delay + ":";
                    /// <summary>
                    /// As with EStar.Interval, the unit "(ms)" is embedded in the label value.
                    /// </summary>
                    public static string Delay => ResolveTranslation("Delay", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Delay (ms)" }
                    });

                    public static string FromApplicationWithColon => FromApplication + ":";
                    /// <summary>
                    /// The only text here with two items: "EBR" for AppType.EBR and "E*Star Prog."
                    /// for AppType.EDet, both English, so the label can differ by application type;
                    /// which item is used rests with ResolveTranslation.
                    /// </summary>
                    public static string FromApplication => ResolveTranslation("FromApplication", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "EBR" },
                        new TranslationItem { AppType = AppType.EDet, Culture = Language.English, Value = "E*Star Prog." }
                    });

                    public static string DeletedWithColon => Deleted + ":";
                    /// <summary>
                    /// Short marker "(D)" for this report, under the same key as EStar.Deleted,
                    /// which carries "(Deleted)".
                    /// </summary>
                    public static string Deleted => ResolveTranslation("Deleted", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "(D)" }
                    });
                }
            }

            public static partial class Rules
            {
                /// <summary>
                /// Heading text for the list of rule results; the rule messages themselves are
                /// grouped by subject in the nested classes below.
                /// </summary>
                public static string ValidationIssuesAndWarningsWithColon => ValidationIssuesAndWarnings + ":";
                public static string ValidationIssuesAndWarnings => ResolveTranslation("ValidationIssuesAndWarnings", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Validation Issues and Warnings" }
                });

                public static string ErrorCheckingRuleWithColon => ErrorCheckingRule + ":";
                /// <summary>
                /// The value holds a {0} placeholder and already ends with ':';
                /// string.Format(ErrorCheckingRule, 7) gives "Error checking rule 7. Error while
                /// running rule:".
                /// </summary>
                public static string ErrorCheckingRule => ResolveTranslation("ErrorCheckingRule", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Error checking rule {0}. Error while running rule:" }
                });

                public static string ValidationRuleErrorWithColon => ValidationRuleError + ":";
                /// <summary>
                /// Fixed message with no placeholders, keyed "ValidationRuleError".
                /// </summary>
                public static string ValidationRuleError => ResolveTranslation("ValidationRuleError", new[]
                {
                    new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Validation Rule System Error: No description provided for this rule." }
                });


                /// <summary>
                /// A class named Blast nested inside Strings.Blast.Rules; within Rules the simple
                /// name Blast resolves to this nested class first, so code there reaching the outer
                /// Strings.Blast has to qualify it.
                /// </summary>
                public static class Blast
                {
                    public static string BlastMustHaveBlastDateWithColon => BlastMustHaveBlastDate + ":";
                    /// <summary>
                    /// Keyed "BlastMustHaveBlastDate" with a full-sentence English value.
                    /// </summary>
                    public static string BlastMustHaveBlastDate => ResolveTranslation("BlastMustHaveBlastDate", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A blast must have a valid blast date." }
                    }); 

                    public static string BlastMustHavePitOrTemporaryCustomerWithColon => BlastMustHavePitOrTemporaryCustomer + ":";
                    public static string BlastMustHavePitOrTemporaryCustomer => ResolveTranslation("BlastMustHavePitOrTemporaryCustomer", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A blast must belong to a customer." }
                    });

                    public static string BlastMustHaveBlastNumberWithColon => BlastMustHaveBlastNumber + ":";
                    /// <summary>
                    /// Keyed "BlastMustHaveBlastNumber"; the value says "should" where its
                    /// neighbours say "must".
                    /// </summary>
                    public static string BlastMustHaveBlastNumber => ResolveTranslation("BlastMustHaveBlastNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A blast should have a Blast Number." }
                    });

                    public static string ProfilerProjectMustHaveProjectNameWithColon => ProfilerProjectMustHaveProjectName + ":";
                    /// <summary>
                    /// Keyed "ProfilerProjectMustHaveProjectName" and grouped with the blast rules
                    /// in this class.
                    /// </summary>
                    public static string ProfilerProjectMustHaveProjectName => ResolveTranslation("ProfilerProjectMustHaveProjectName", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A project must have a name." }
                    });
                }

                /// <summary>
                /// Rule messages about customers; holds a single text.
                /// </summary>
                public static class Customer
                {
                    public static string TemporaryCustomerMustHaveNameWithColon => TemporaryCustomerMustHaveName + ":"; 
                    /// <summary>
                    /// Keyed "TemporaryCustomerMustHaveName"; the apostrophe is literal inside the
                    /// string.
                    /// </summary>
                    public static string TemporaryCustomerMustHaveName => ResolveTranslation("TemporaryCustomerMustHaveName", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Customer's name is required." }
                    });
                }

                /// <summary>
                /// Rule messages about hole comments; this is a different class from
                /// Reports.BlastReport.Comments.
                /// </summary>
                public static class Comments
                {
                    public static string HoleCommentMustHaveHoleNumberWithColon => HoleCommentMustHaveHoleNumber + ":";
                    /// <summary>
                    /// Keyed "HoleCommentMustHaveHoleNumber"; the value ends with '!'.
                    /// </summary>
                    public static string HoleCommentMustHaveHoleNumber => ResolveTranslation("HoleCommentMustHaveHoleNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole number is required for Hole Comment!" }
                    });

                    public static string HoleNumberIsUniqueForHoleCommentWithColon => HoleNumberIsUniqueForHoleComment + ":";
                    /// <summary>
                    /// Keyed "HoleNumberIsUniqueForHoleComment"; the value also ends with '!'.
                    /// </summary>
                    public static string HoleNumberIsUniqueForHoleComment => ResolveTranslation("HoleNumberIsUniqueForHoleComment", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Hole number is Unique for Hole Comment!" }
                    });
                }

                public static partial class Diagram
                {
                    public static string HoleOnlySupportsOneIncomingHoleTieWithColon => HoleOnlySupportsOneIncomingHoleTie + ":";
                    /// <summary>
                    /// Keyed "HoleOnlySupportsOneIncomingHoleTie" with a one-sentence value.
                    /// </summary>
                    public static string HoleOnlySupportsOneIncomingHoleTie => ResolveTranslation("HoleOnlySupportsOneIncomingHoleTie", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "A hole can only have one incoming hole tie." }
                    });

                    public static string MultipleHolesShareIdenticalRowColumnLabelWithColon => MultipleHolesShareIdenticalRowColumnLabel + ":";
                    /// <summary>
                    /// Keyed "MultipleHolesShareIdenticalRowColumnLabel", the first of several
                    /// texts below named MultipleHolesShareIdentical... for different numbering
                    /// fields.
                    /// </summary>
                    public static string MultipleHolesShareIdenticalRowColumnLabel => ResolveTranslation("MultipleHolesShareIdenticalRowColumnLabel", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Multiple holes share the same Row-Column label." + Environment.NewLine +
                            "This can be fixed by setting the row offset or column offset under the advanced properties for the one of the patterns." }
                    });

                    public static string MultipleHolesShareIdenticalLoadOrderNumberWithColon => MultipleHolesShareIdenticalLoadOrderNumber + ":";
                    /// <summary>
                    /// One of a family of duplicate-number messages differing only in the field
                    /// named: load, custom and drill order numbers and programming orders.
                    /// </summary>
                    public static string MultipleHolesShareIdenticalLoadOrderNumber => ResolveTranslation("MultipleHolesShareIdenticalLoadOrderNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Multiple holes share the same load order number." }
                    });

                    public static string MultipleHolesShareIdenticalCustomOrderNumberWithColon => MultipleHolesShareIdenticalCustomOrderNumber + ":";
                    /// <summary>
                    /// Keyed "MultipleHolesShareIdenticalCustomOrderNumber", same single-item
                    /// English pattern.
                    /// </summary>
                    public static string MultipleHolesShareIdenticalCustomOrderNumber => ResolveTranslation("MultipleHolesShareIdenticalCustomOrderNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Multiple holes share the same custom order number." }
                    });

                    public static string MultipleHolesShareIdenticalDrillOrderNumberWithColon => MultipleHolesShareIdenticalDrillOrderNumber + ":";
                    /// <summary>
                    /// Keyed "MultipleHolesShareIdenticalDrillOrderNumber".
                    /// </summary>
                    public static string MultipleHolesShareIdenticalDrillOrderNumber => ResolveTranslation("MultipleHolesShareIdenticalDrillOrderNumber", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Multiple holes share the same drill order number." }
                    });

                    public static string MultipleHolesShareIdenticalProgrammingOrdersWithColon => MultipleHolesShareIdenticalProgrammingOrders + ":";
                    /// <summary>
                    /// Keyed "MultipleHolesShareIdenticalProgrammingOrders"; the value uses the
                    /// singular "programming order".
                    /// </summary>
                    public static string MultipleHolesShareIdenticalProgrammingOrders => ResolveTranslation("MultipleHolesShareIdenticalProgrammingOrders", new[]
                    {
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Multiple holes share the same programming order." }
                    });

                    /// <summary>
                    /// Reads AllHolesNeedToHaveHoleLoad and appends ':', so it makes one lookup
                    /// through that property on each read.
                    /// </summary>
                    public static string AllHolesNeedToHaveHoleLoadWithColon => AllHolesNeedToHaveHoleLoad + ":";
                }
            }
        }
    }
}
