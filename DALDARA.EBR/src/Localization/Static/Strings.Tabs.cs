/*
 * Supplies the text for the blast screen's tabs, with a label and a tooltip for some tabs and a
 * colon-suffixed variant for every base string shown here. Each base property passes a lookup key
 * and one English default for the EBR app type to ResolveTranslation and returns its result. Each
 * WithColon property reads its base property and appends ":". Nothing is stored: every property
 * read calls ResolveTranslation again with a freshly built TranslationItem. Tabs is a partial
 * nested class of Blast, so its members are combined with Blast's other parts into one type.
 */
namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Blast
        {
            /// <summary>
            /// Strings available for tabs.
            /// </summary>
            public static partial class Tabs
            {
                /// <summary>'Overview:'</summary>
                public static string OverviewWithColon
                {
                    // The colon is added after the base string is resolved, so a translated label
                    // still gets it. With the default text, this gives "Overview" + ":" =
                    // "Overview:".
                    get
                    {
                        return Overview + ":";
                    }
                }

                /// <summary>'Overview'</summary>
                public static string Overview
                {
                    get
                    {
                        // The key matches the property name. Only one TranslationItem is passed,
                        // and it is for AppType.EBR. Some save strings in Actions also pass an
                        // AppType.Profiler item; the tab strings here pass none, so they supply no
                        // Profiler-specific default.
                        return ResolveTranslation("Overview", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Overview" });
                    }
                }

                /// <summary>'Overview Section:'</summary>
                public static string OverviewTooltipWithColon
                {
                    get
                    {
                        // This builds the tooltip's colon form from the resolved tooltip, not from
                        // the label. With the default text, the result is "Overview Section:".
                        return OverviewTooltip + ":";
                    }
                }

                /// <summary>'Overview Section'</summary>
                public static string OverviewTooltip
                {
                    get
                    {
                        // The tooltip uses its own key, "OverviewTooltip", so it can be translated
                        // apart from the tab label. Its default is the label text followed by "
                        // Section".
                        return ResolveTranslation("OverviewTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Overview Section" });
                    }
                }

                /// <summary>'Environment:'</summary>
                public static string EnvironmentWithColon
                {
                    get
                    {
                        // Inside Tabs, the simple name Environment refers to this class's string
                        // property, not to System.Environment. Any code added here that needs
                        // System.Environment.NewLine, as the Actions strings use, must spell out
                        // System.Environment.
                        return Environment + ":";
                    }
                }

                /// <summary>'Environment'</summary>
                public static string Environment
                {
                    get
                    {
                        // The key "Environment" is only the property name as a string. It has no
                        // tie to System.Environment.
                        return ResolveTranslation("Environment", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Environment" });
                    }
                }

                /// <summary>'Environment Section:'</summary>
                public static string EnvironmentTooltipWithColon
                {
                    get
                    {
                        // With the default text, the result is "Environment Section:". An empty
                        // resolved tooltip would still give ":".
                        return EnvironmentTooltip + ":";
                    }
                }

                /// <summary>'Environment Section'</summary>
                public static string EnvironmentTooltip
                {
                    get
                    {
                        return ResolveTranslation("EnvironmentTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Environment Section" });
                    }
                }

                /// <summary>'Resources:'</summary>
                public static string ResourcesWithColon
                {
                    get
                    {
                        // If ResolveTranslation returns null here, the concatenation still yields
                        // ":", because C# treats a null operand in string concatenation as an
                        // empty string.
                        return Resources + ":";
                    }
                }

                /// <summary>'Resources'</summary>
                public static string Resources
                {
                    get
                    {
                        // The key and the English default "Resources" must be kept together.
                        // Changing only the key would change which stored translation is looked
                        // up, while the fallback text stays the same.
                        return ResolveTranslation("Resources", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Resources" });
                    }
                }

                /// <summary>'Resources Section:'</summary>
                public static string ResourcesTooltipWithColon
                {
                    get
                    {
                        return ResourcesTooltip + ":";
                    }
                }

                /// <summary>'Resources Section'</summary>
                public static string ResourcesTooltip
                {
                    get
                    {
                        // The tooltip default follows the same label-plus-" Section" rule as the
                        // other tooltips.
                        return ResolveTranslation("ResourcesTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Resources Section" });
                    }
                }

                /// <summary>'Blast Layout:'</summary>
                public static string BlastLayoutWithColon
                {
                    get
                    {
                        // The result here is "Blast Layout:". The colon goes after the whole
                        // two-word label, with no space before it.
                        return BlastLayout + ":";
                    }
                }

                /// <summary>'Blast Layout'</summary>
                public static string BlastLayout
                {
                    get
                    {
                        // The key "BlastLayout" has no space, while the default text "Blast
                        // Layout" does. The key is an identifier, not display text.
                        return ResolveTranslation("BlastLayout", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Layout" });
                    }
                }

                /// <summary>'Blast Layout Section:'</summary>
                public static string BlastLayoutTooltipWithColon
                {
                    get
                    {
                        return BlastLayoutTooltip + ":";
                    }
                }

                /// <summary>'Blast Layout Section'</summary>
                public static string BlastLayoutTooltip
                {
                    get
                    {
                        // The key is "BlastLayoutTooltip", following the same property-name-as-key
                        // pattern, so the label and tooltip resolve separately.
                        return ResolveTranslation("BlastLayoutTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Layout Section" });
                    }
                }

                /// <summary>'Attachments:'</summary>
                public static string AttachmentsWithColon
                {
                    get
                    {
                        return Attachments + ":";
                    }
                }

                /// <summary>'Attachments'</summary>
                public static string Attachments
                {
                    get
                    {
                        // The default is "Attachments". Renaming the property would not change the
                        // key, because the key is a separate string literal.
                        return ResolveTranslation("Attachments", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Attachments" });
                    }
                }

                /// <summary>'Attachments Section:'</summary>
                public static string AttachmentsTooltipWithColon
                {
                    get
                    {
                        return AttachmentsTooltip + ":";
                    }
                }

                /// <summary>'Attachments Section'</summary>
                public static string AttachmentsTooltip
                {
                    get
                    {
                        // This key is distinct from "Attachments", so translating the label leaves
                        // this tooltip's text as it was.
                        return ResolveTranslation("AttachmentsTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Attachments Section" });
                    }
                }

                /// <summary>'Review:'</summary>
                public static string ReviewWithColon
                {
                    get
                    {
                        return Review + ":";
                    }
                }

                /// <summary>'Review'</summary>
                public static string Review
                {
                    get
                    {
                        // The key "Review" is not prefixed with Tabs or Blast. Other nested
                        // classes in Strings also reuse short keys, such as "StatusMessage" and
                        // "Title", with different default text.
                        return ResolveTranslation("Review", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Review" });
                    }
                }

                /// <summary>'Review Section:'</summary>
                public static string ReviewTooltipWithColon
                {
                    get
                    {
                        return ReviewTooltip + ":";
                    }
                }

                /// <summary>'Review Section'</summary>
                public static string ReviewTooltip
                {
                    get
                    {
                        // This is the last label-and-tooltip pair in this file. From Structures
                        // onward, this file gives each tab a label and a colon form only.
                        return ResolveTranslation("ReviewTooltip", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Review Section" });
                    }
                }

                /// <summary>'Structures:'</summary>
                public static string StructuresWithColon
                {
                    get
                    {
                        // With the default text, the result is "Structures:".
                        return Structures + ":";
                    }
                }

                /// <summary>'Structures'</summary>
                public static string Structures
                {
                    get
                    {
                        // No tooltip property is declared for this tab, so its only strings are
                        // the label and its colon form.
                        return ResolveTranslation("Structures", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Structures" });
                    }
                }

                /// <summary>'Seismographs:'</summary>
                public static string SeismographsWithColon
                {
                    get
                    {
                        return Seismographs + ":";
                    }
                }

                /// <summary>'Seismographs'</summary>
                public static string Seismographs
                {
                    get
                    {
                        // The key and the default are both "Seismographs".
                        return ResolveTranslation("Seismographs", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Seismographs" });
                    }
                }

                /// <summary>'Map:'</summary>
                public static string MapWithColon
                {
                    get
                    {
                        return Map + ":";
                    }
                }

                /// <summary>'Map'</summary>
                public static string Map
                {
                    get
                    {
                        // The short key "Map" follows the same rule as the others: the key matches
                        // the property name exactly.
                        return ResolveTranslation("Map", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Map" });
                    }
                }

                /// <summary>'Crew:'</summary>
                public static string CrewWithColon
                {
                    get
                    {
                        // With the default text, the result is "Crew:". The value is rebuilt on
                        // each read, so a change in what ResolveTranslation returns shows up on
                        // the next access.
                        return Crew + ":";
                    }
                }

                /// <summary>'Crew'</summary>
                public static string Crew
                {
                    get
                    {
                        return ResolveTranslation("Crew", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Crew" });
                    }
                }

                /// <summary>'Products:'</summary>
                public static string ProductsWithColon
                {
                    get
                    {
                        return Products + ":";
                    }
                }

                /// <summary>'Products'</summary>
                public static string Products
                {
                    get
                    {
                        // The English default "Products" is what this tab item supplies for
                        // AppType.EBR.
                        return ResolveTranslation("Products", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Products" });
                    }
                }

                /// <summary>'Summary:'</summary>
                public static string SummaryWithColon
                {
                    get
                    {
                        // This returns Summary's resolved text with ":" appended, using the same
                        // pattern as every other WithColon property in this class.
                        return Summary + ":";
                    }
                }
            }
        }
    }
}
