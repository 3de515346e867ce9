/*
 * Holds the labels for the blast-template manager: list headings, archive and restore actions,
 * folder choice, template details and import warnings, nested as Strings.Dialogs.Templates. Each
 * base property hands Strings.ResolveTranslation a key plus candidate TranslationItems and returns
 * the result on every read. All but FileCustomerPit pass one English AppType.EBR item;
 * FileCustomerPit also passes EDet and Profiler items. Each WithColon property appends ":" to its
 * base, so a label and its colon form always come from the same resolved text.
 */
namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Dialogs
        {
            public static partial class Templates
            {
                /// <summary>
                /// Manage Blast Templates:
                /// </summary>
                public static string ManageBlastTemplatesWithColon
                {
                    get
                    {
                        // Composes "Manage Blast Templates:" from ManageBlastTemplates.
                        return ManageBlastTemplates + ":";
                    }
                }

                /// <summary>
                /// Manage Blast Templates
                /// </summary>
                public static string ManageBlastTemplates
                {
                    get
                    {
                        // Uses a key separate from SelectBlastTemplate below, so each of the two
                        // dialog titles can be translated on its own.
                        return Strings.ResolveTranslation("ManageBlastTemplates",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Manage Blast Templates"
                            });
                    }
                }

                /// <summary>
                /// Select Blast Template:
                /// </summary>
                public static string SelectBlastTemplateWithColon
                {
                    get
                    {
                        // Composes "Select Blast Template:" from SelectBlastTemplate.
                        return SelectBlastTemplate + ":";
                    }
                }

                /// <summary>
                /// Select Blast Template
                /// </summary>
                public static string SelectBlastTemplate
                {
                    get
                    {
                        return Strings.ResolveTranslation("SelectBlastTemplate",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Select Blast Template"
                            });
                    }
                }

                /// <summary>
                /// Active:
                /// </summary>
                public static string ActiveWithColon
                {
                    get
                    {
                        // Yields "Active:" in English.
                        return Active + ":";
                    }
                }

                /// <summary>
                /// Active
                /// </summary>
                public static string Active
                {
                    get
                    {
                        // The single word "Active" is a different key from "ActiveTemplates"
                        // further down, so the two labels resolve independently.
                        return Strings.ResolveTranslation("Active",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Active"
                            });
                    }
                }

                /// <summary>
                /// Archive:
                /// </summary>
                public static string ArchiveWithColon
                {
                    get
                    {
                        // Yields "Archive:" in English.
                        return Archive + ":";
                    }
                }

                /// <summary>
                /// Archive
                /// </summary>
                public static string Archive
                {
                    get
                    {
                        // The value is "Archive", while the heading further down uses "Archived
                        // Templates"; the differing word forms come from separate keys.
                        return Strings.ResolveTranslation("Archive",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Archive"
                            });
                    }
                }

                /// <summary>
                /// File/Customer/Pit:
                /// </summary>
                public static string FileCustomerPitWithColon
                {
                    get
                    {
                        // Yields "File/Customer/Pit:" when the EBR item is the one resolved; if
                        // the EDet or Profiler item is used, it becomes "File Name:". The colon is
                        // added either way.
                        return FileCustomerPit + ":";
                    }
                }

                /// <summary>
                /// File/Customer/Pit
                /// </summary>
                public static string FileCustomerPit
                {
                    get
                    {
                        // The only getter in these files that passes more than one
                        // TranslationItem, so ResolveTranslation accepts a varying number of
                        // items. With the same English culture, AppType.EBR gets
                        // "File/Customer/Pit", while AppType.EDet and AppType.Profiler both get
                        // "File Name". Which text appears depends on how ResolveTranslation
                        // chooses among items by AppType.
                        return Strings.ResolveTranslation("FileCustomerPit",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "File/Customer/Pit"
                            },
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EDet,
                                Culture = Strings.Language.English,
                                Value = "File Name"
                            },
                            new Strings.TranslationItem
                            {
                                AppType = AppType.Profiler,
                                Culture = Strings.Language.English,
                                Value = "File Name"
                            });
                    }
                }

                /// <summary>
                /// Move to Archive:
                /// </summary>
                public static string MoveToArchiveWithColon
                {
                    get
                    {
                        // Composes "Move to Archive:" from MoveToArchive.
                        return MoveToArchive + ":";
                    }
                }

                /// <summary>
                /// Move to Archive
                /// </summary>
                public static string MoveToArchive
                {
                    get
                    {
                        // One of a pair of opposite actions with RestoreToActive below; each has
                        // its own key.
                        return Strings.ResolveTranslation("MoveToArchive",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Move to Archive"
                            });
                    }
                }

                /// <summary>
                /// Restore to Active:
                /// </summary>
                public static string RestoreToActiveWithColon
                {
                    get
                    {
                        // Composes "Restore to Active:" from RestoreToActive.
                        return RestoreToActive + ":";
                    }
                }

                /// <summary>
                /// Restore to Active
                /// </summary>
                public static string RestoreToActive
                {
                    get
                    {
                        return Strings.ResolveTranslation("RestoreToActive",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Restore to Active"
                            });
                    }
                }

                /// <summary>
                /// Current Folder:
                /// </summary>
                public static string CurrentFolderWithColon
                {
                    get
                    {
                        // Yields "Current Folder:" in English.
                        return CurrentFolder + ":";
                    }
                }

                /// <summary>
                /// Current Folder
                /// </summary>
                public static string CurrentFolder
                {
                    get
                    {
                        return Strings.ResolveTranslation("CurrentFolder",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Current Folder"
                            });
                    }
                }

                /// <summary>
                /// Use Default:
                /// </summary>
                public static string UseDefaultWithColon
                {
                    get
                    {
                        // Yields "Use Default:" in English.
                        return UseDefault + ":";
                    }
                }

                /// <summary>
                /// Use Default
                /// </summary>
                public static string UseDefault
                {
                    get
                    {
                        // Short action text with no placeholder, resolved under the key
                        // "UseDefault".
                        return Strings.ResolveTranslation("UseDefault",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Use Default"
                            });
                    }
                }

                /// <summary>
                /// Template Details:
                /// </summary>
                public static string TemplateDetailsWithColon
                {
                    get
                    {
                        // Composes "Template Details:" from TemplateDetails.
                        return TemplateDetails + ":";
                    }
                }

                /// <summary>
                /// Template Details
                /// </summary>
                public static string TemplateDetails
                {
                    get
                    {
                        return Strings.ResolveTranslation("TemplateDetails",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Template Details"
                            });
                    }
                }

                /// <summary>
                /// File Type:
                /// </summary>
                public static string FileTypeWithColon
                {
                    get
                    {
                        // Yields "File Type:" in English.
                        return FileType + ":";
                    }
                }

                /// <summary>
                /// File Type
                /// </summary>
                public static string FileType
                {
                    get
                    {
                        // A separate key from CreateTemplate.FileFormat ("File format"), so the
                        // two dialogs' labels are translated independently even though they name
                        // similar data.
                        return Strings.ResolveTranslation("FileType",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "File Type"
                            });
                    }
                }

                /// <summary>
                /// Template Date:
                /// </summary>
                public static string TemplateDateWithColon
                {
                    get
                    {
                        // Yields "Template Date:" in English.
                        return TemplateDate + ":";
                    }
                }

                /// <summary>
                /// Template Date
                /// </summary>
                public static string TemplateDate
                {
                    get
                    {
                        return Strings.ResolveTranslation("TemplateDate",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Template Date"
                            });
                    }
                }

                /// <summary>
                /// Holes:
                /// </summary>
                public static string HolesWithColon
                {
                    get
                    {
                        // Yields "Holes:" in English.
                        return Holes + ":";
                    }
                }

                /// <summary>
                /// Holes
                /// </summary>
                public static string Holes
                {
                    get
                    {
                        return Strings.ResolveTranslation("Holes",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Holes"
                            });
                    }
                }

                /// <summary>
                /// E*Star Delays:
                /// </summary>
                public static string EStarDelaysWithColon
                {
                    get
                    {
                        // Yields "E*Star Delays:" in English.
                        return EStarDelays + ":";
                    }
                }

                /// <summary>
                /// E*Star Delays
                /// </summary>
                public static string EStarDelays
                {
                    get
                    {
                        // "EStarDelays" is a distinct key from the plain "Delays" key below, so
                        // the two labels resolve independently.
                        return Strings.ResolveTranslation("EStarDelays",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "E*Star Delays"
                            });
                    }
                }

                /// <summary>
                /// Not all of the data within this file is compatible with this version of the application.
                /// Only a subset of the data will be imported.:
                /// </summary>
                public static string NotAllDataCompatibleWithColon
                {
                    get
                    {
                        // The colon is appended after the second line, so it follows "imported."
                        // and produces ".:" at the end.
                        return NotAllDataCompatible + ":";
                    }
                }

                /// <summary>
                /// Not all of the data within this file is compatible with this version of the application.
                /// Only a subset of the data will be imported.
                /// </summary>
                public static string NotAllDataCompatible
                {
                    get
                    {
                        // The two sentences are joined with Environment.NewLine, so the break is
                        // "\r\n" on Windows and "\n" elsewhere. Any translation supplied for this
                        // key replaces the whole joined value.
                        return Strings.ResolveTranslation("NotAllDataCompatible",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Not all of the data within this file is compatible with this version of the application." + System.Environment.NewLine + "Only a subset of the data will be imported."
                            });
                    }
                }

                /// <summary>
                /// Data to Include:
                /// </summary>
                public static string DataToIncludeWithColon
                {
                    get
                    {
                        // Yields "Data to Include:" in English.
                        return DataToInclude + ":";
                    }
                }

                /// <summary>
                /// Data to Include
                /// </summary>
                public static string DataToInclude
                {
                    get
                    {
                        return Strings.ResolveTranslation("DataToInclude",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Data to Include"
                            });
                    }
                }

                /// <summary>
                /// Customer/Pit/Location:
                /// </summary>
                public static string CustomerPitLocationWithColon
                {
                    get
                    {
                        // Yields "Customer/Pit/Location:" in English.
                        return CustomerPitLocation + ":";
                    }
                }

                /// <summary>
                /// Customer/Pit/Location
                /// </summary>
                public static string CustomerPitLocation
                {
                    get
                    {
                        // Adds "Location" to the "Customer/Pit" text resolved by
                        // CreateTemplate.CustomerPit, under a different key.
                        return Strings.ResolveTranslation("CustomerPitLocation",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Customer/Pit/Location"
                            });
                    }
                }

                /// <summary>
                /// Pit {0} cannot be used.:
                /// </summary>
                public static string PitCannotBeUsedWithColon
                {
                    get
                    {
                        // The "{0}" placeholder survives, so this still needs string.Format. With
                        // "P1" it yields "Pit P1 cannot be used.:".
                        return PitCannotBeUsed + ":";
                    }
                }

                /// <summary>
                /// Pit {0} cannot be used.
                /// </summary>
                public static string PitCannotBeUsed
                {
                    get
                    {
                        // Has one placeholder; string.Format(value, "P1") yields "Pit P1 cannot be
                        // used.", and calling it with no argument throws FormatException.
                        return Strings.ResolveTranslation("PitCannotBeUsed",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Pit {0} cannot be used."
                            });
                    }
                }

                /// <summary>
                /// The following products cannot be used:
                /// </summary>
                public static string ProductsCannotBeUsedWithColon
                {
                    get
                    {
                        // Because the base text has no final punctuation, this yields the full
                        // phrase "The following products cannot be used:".
                        return ProductsCannotBeUsed + ":";
                    }
                }

                /// <summary>
                /// The following products cannot be used
                /// </summary>
                public static string ProductsCannotBeUsed
                {
                    get
                    {
                        // Unlike PitCannotBeUsed, this holds no placeholder, so any product names
                        // have to be added by the caller outside this string.
                        return Strings.ResolveTranslation("ProductsCannotBeUsed",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "The following products cannot be used"
                            });
                    }
                }

                /// <summary>
                /// Delays:
                /// </summary>
                public static string DelaysWithColon
                {
                    get
                    {
                        // Yields "Delays:" in English.
                        return Delays + ":";
                    }
                }

                /// <summary>
                /// Delays
                /// </summary>
                public static string Delays
                {
                    get
                    {
                        return Strings.ResolveTranslation("Delays",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Delays"
                            });
                    }
                }

                /// <summary>
                /// Active Templates:
                /// </summary>
                public static string ActiveTemplatesWithColon
                {
                    get
                    {
                        // Composes "Active Templates:" from ActiveTemplates.
                        return ActiveTemplates + ":";
                    }
                }

                /// <summary>
                /// Active Templates
                /// </summary>
                public static string ActiveTemplates
                {
                    get
                    {
                        return Strings.ResolveTranslation("ActiveTemplates",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Active Templates"
                            });
                    }
                }

                /// <summary>
                /// Archived Templates:
                /// </summary>
                public static string ArchivedTemplatesWithColon
                {
                    get
                    {
                        // Composes "Archived Templates:" from ArchivedTemplates.
                        return ArchivedTemplates + ":";
                    }
                }

                /// <summary>
                /// Archived Templates
                /// </summary>
                public static string ArchivedTemplates
                {
                    get
                    {
                        return Strings.ResolveTranslation("ArchivedTemplates",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Archived Templates"
                            });
                    }
                }

                /// <summary>
                /// Select a folder to load templates from:
                /// </summary>
                public static string SelectFolderWithColon
                {
                    get
                    {
                        // In English this yields "Select a folder to load templates from:".
                        return SelectFolder + ":";
                    }
                }

                /// <summary>
                /// Select a folder to load templates from
                /// </summary>
                public static string SelectFolder
                {
                    get
                    {
                        // The value is written as a sentence in lower case after the first word,
                        // unlike the title-case headings elsewhere in this class.
                        return Strings.ResolveTranslation("SelectFolder",
                            new Strings.TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Strings.Language.English,
                                Value = "Select a folder to load templates from"
                            });
                    }
                }
            }
        }
    }
}
