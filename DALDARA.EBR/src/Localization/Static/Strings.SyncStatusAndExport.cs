/*
 * Supplies display text for the blast-management, synchronization-status and export dialogs as
 * static read-only string properties nested under Strings.Dialogs. Each base property builds, on
 * every read, an array of TranslationItem candidates, each tagged with an AppType, a Culture and
 * an English Value. It passes that array to ResolveTranslation together with its own name, taken
 * from nameof, as the key, and returns whatever that call returns unchanged. Each companion
 * property ending in WithColon reads its base property and appends ":". These properties keep no
 * fields or cache, so the order of reads does not matter and each read repeats the lookup.
 */
namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Dialogs
        {
            public static partial class ManageBlasts
            {
                public static partial class Messages
                {
                    /// <summary>
                    /// Appends the colon after the whole resolved text, so the colon follows the
                    /// placeholders. For example, a caller that formats this value with 3 and 10
                    /// gets "Exporting blast 3 of 10:" from the EBR text. The colon is part of the
                    /// format string, and string.Format passes it through untouched because only
                    /// brace pairs are treated specially.
                    /// </summary>
                    public static string ExportingBlast_0_Of_1_WithColon
                    {
                        // String concatenation in C# treats a null operand as empty. If the base
                        // property ever returned null, this getter would return ":" alone and
                        // would not throw.
                        get { return ExportingBlast_0_Of_1_ + ":"; }
                    }
                    /// <summary>
                    /// The trailing underscores are part of the identifier, so nameof yields the
                    /// exact text "ExportingBlast_0_Of_1_" as the key. Renaming the property
                    /// changes both its public name and the key passed to ResolveTranslation.
                    /// </summary>
                    public static string ExportingBlast_0_Of_1_
                    {
                        get
                        {
                            // This is the only getter here that offers two candidates rather than
                            // one. Both are English and differ only in AppType and Value, so
                            // AppType is the sole field that tells them apart. Both values carry
                            // the composite-format placeholders {0} and {1}; formatting the
                            // Profiler text with 2 and 5 gives "Exporting project 2 of 5".
                            return ResolveTranslation(nameof(ExportingBlast_0_Of_1_), new[]
                            {
                                new TranslationItem
                                {
                                    // The array is created from an array-creation expression with
                                    // object initializers, so a fresh array and fresh
                                    // TranslationItem objects are allocated on every read of this
                                    // property. Callers that read it in a loop pay that allocation
                                    // each time.
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Exporting blast {0} of {1}"
                                },
                                new TranslationItem
                                {
                                    AppType = AppType.Profiler,
                                    Culture = Language.English,
                                    Value = "Exporting project {0} of {1}"
                                }
                            });
                        }
                    }

                    /// <summary>
                    /// Appends the colon after the trailing ellipsis of the EBR text. If the
                    /// resolved value is "Loading Blasts...", this returns "Loading Blasts...:".
                    /// </summary>
                    public static string LoadingBlastsWithColon
                    {
                        get { return LoadingBlasts + ":"; }
                    }
                    public static string LoadingBlasts
                    {
                        get
                        {
                            // Passes a single English EBR candidate. No Profiler candidate is
                            // listed here, unlike ExportingBlast_0_Of_1_. Whatever
                            // ResolveTranslation does for other application types is decided
                            // there, not in this getter.
                            return ResolveTranslation(nameof(LoadingBlasts), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Loading Blasts..."
                                }
                            });
                        }
                    }

                    /// <summary>
                    /// Builds on LoadBlastFailedMessage, whose text already ends in a full stop.
                    /// The result therefore ends in ".:", for example "…unexpected error.:".
                    /// </summary>
                    public static string LoadBlastFailedMessageWithColon
                    {
                        get { return LoadBlastFailedMessage + ":"; }
                    }
                    public static string LoadBlastFailedMessage
                    {
                        get
                        {
                            // The text is a complete sentence with no placeholders, so it carries
                            // no detail of the error itself. Any exception text would have to be
                            // shown separately by the caller.
                            return ResolveTranslation(nameof(LoadBlastFailedMessage), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Unable to get the list of blasts due to an unexpected error."
                                }
                            });
                        }
                    }

                    /// <summary>
                    /// Appends ":" after a question mark. The resolved EBR text "Do you want to
                    /// delete the selected Blast(s)?" becomes "Do you want to delete the selected
                    /// Blast(s)?:".
                    /// </summary>
                    public static string DoYouWantToDeleteWithColon
                    {
                        get { return DoYouWantToDelete + ":"; }
                    }
                    public static string DoYouWantToDelete
                    {
                        get
                        {
                            // The "(s)" in the value lets one string serve a selection of one
                            // blast or several. There is no count placeholder, so callers cannot
                            // insert the number of selected items into this text.
                            return ResolveTranslation(nameof(DoYouWantToDelete), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Do you want to delete the selected Blast(s)?"
                                }
                            });
                        }
                    }

                    public static string DoYouWantToUndeleteWithColon
                    {
                        get { return DoYouWantToUndelete + ":"; }
                    }
                    /// <summary>
                    /// This mirrors DoYouWantToDelete with a different key and value. The two
                    /// properties are independent, so changing one candidate list does not affect
                    /// the other.
                    /// </summary>
                    public static string DoYouWantToUndelete
                    {
                        get
                        {
                            // The key passed is "DoYouWantToUndelete", which differs from the
                            // DoYouWantToDelete key only by the "Un" prefix. Any lookup that
                            // compares keys must therefore match them exactly rather than by
                            // prefix.
                            return ResolveTranslation(nameof(DoYouWantToUndelete), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Do you want to Undelete the selected Blast(s)?"
                                }
                            });
                        }
                    }
                }

                /// <summary>
                /// Grid is declared without partial, so the C# compiler allows only this one
                /// declaration. All of Grid's members must live inside this block. Its values are
                /// short captions such as "Blast #" and "Type".
                /// </summary>
                public static class Grid
                {
                    /// <summary>
                    /// If BlastNumber resolves to the EBR text "Blast #", this returns "Blast #:",
                    /// with the colon directly after the hash sign and no space.
                    /// </summary>
                    public static string BlastNumberWithColon
                    {
                        get { return BlastNumber + ":"; }
                    }
                    public static string BlastNumber
                    {
                        get
                        {
                            // The key "BlastNumber" and the displayed "Blast #" share no spelling.
                            // Searching the code for the visible caption will not find this key,
                            // and the reverse is also true.
                            return ResolveTranslation(nameof(BlastNumber), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Blast #"
                                }
                            });
                        }
                    }

                    /// <summary>
                    /// Reads the Type property declared just below, not System.Type. Inside Grid
                    /// the simple name Type binds to this member first.
                    /// </summary>
                    public static string TypeWithColon
                    {
                        get { return Type + ":"; }
                    }
                    /// <summary>
                    /// This property's name shadows System.Type for any code written inside Grid.
                    /// Reflection code added to this class would need the full name System.Type to
                    /// reach the framework type.
                    /// </summary>
                    public static string Type
                    {
                        get
                        {
                            // nameof(Type) here yields the plain text "Type", whichever symbol the
                            // name binds to. The key passed is therefore always "Type".
                            return ResolveTranslation(nameof(Type), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Type"
                                }
                            });
                        }
                    }

                    public static string XferTypeWithColon
                    {
                        get { return XferType + ":"; }
                    }
                    /// <summary>
                    /// The key "XferType" has no space, while the text "Xfer Type" has one. The key
                    /// comes from the identifier and the text from Value, so either can change
                    /// without the other.
                    /// </summary>
                    public static string XferType
                    {
                        get
                        {
                            return ResolveTranslation(nameof(XferType), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Xfer Type"
                                }
                            });
                        }
                    }

                    public static string DocumentWithColon
                    {
                        get { return Document + ":"; }
                    }
                    /// <summary>
                    /// The key "Document" is a common word. Because nameof drops the enclosing
                    /// class path, the key matches what any other property named Document in these
                    /// nested classes would pass.
                    /// </summary>
                    public static string Document
                    {
                        get
                        {
                            return ResolveTranslation(nameof(Document), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Document"
                                }
                            });
                        }
                    }

                    public static string DrayNumberWithColon
                    {
                        get { return DrayNumber + ":"; }
                    }
                    /// <summary>
                    /// As with BlastNumber, the caption uses "#" while the key spells out Number.
                    /// Adding the colon variant yields "Dray #:".
                    /// </summary>
                    public static string DrayNumber
                    {
                        get
                        {
                            return ResolveTranslation(nameof(DrayNumber), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Dray #"
                                }
                            });
                        }
                    }

                    public static string ShotIdWithColon
                    {
                        get { return ShotId + ":"; }
                    }
                    /// <summary>
                    /// Passes the key "ShotId" with the single English EBR text "Shot Id". The key
                    /// is written without a space and the text with one.
                    /// </summary>
                    public static string ShotId
                    {
                        get
                        {
                            return ResolveTranslation(nameof(ShotId), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Shot Id"
                                }
                            });
                        }
                    }
                }
            }

            /// <summary>
            /// SyncStatus is also non-partial, so all its members sit in this block. It holds a
            /// short and a long header, three status texts, date and version captions,
            /// data-category names, and two warning phrases.
            /// </summary>
            public static class SyncStatus
            {
                public static string SyncStatusHeaderShortWithColon
                {
                    get { return SyncStatusHeaderShort + ":"; }
                }
                /// <summary>
                /// SyncStatusHeaderShort and SyncStatusHeaderLong pass different keys. Their texts,
                /// "Sync Status" and "Synchronization Status", are kept as separate entries rather
                /// than one being derived from the other.
                /// </summary>
                public static string SyncStatusHeaderShort
                {
                    get
                    {
                        // A one-item array is still passed rather than a bare string, so every
                        // getter in this file calls ResolveTranslation the same way.
                        return ResolveTranslation(nameof(SyncStatusHeaderShort), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Sync Status"
                            }
                        });
                    }
                }

                public static string SyncStatusHeaderLongWithColon
                {
                    get { return SyncStatusHeaderLong + ":"; }
                }
                /// <summary>
                /// The long form of the header. Its WithColon companion gives "Synchronization
                /// Status:" when the EBR English text is resolved.
                /// </summary>
                public static string SyncStatusHeaderLong
                {
                    get
                    {
                        return ResolveTranslation(nameof(SyncStatusHeaderLong), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Synchronization Status"
                            }
                        });
                    }
                }

                public static string UpToDateWithColon
                {
                    get { return UpToDate + ":"; }
                }
                /// <summary>
                /// UpToDate, SyncSuggested and SyncNeeded are three separate status texts with
                /// their own keys. Nothing here ranks or links them; any ordering between them
                /// lives in the code that chooses which one to show.
                /// </summary>
                public static string UpToDate
                {
                    get
                    {
                        return ResolveTranslation(nameof(UpToDate), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Up To Date"
                            }
                        });
                    }
                }

                public static string SyncSuggestedWithColon
                {
                    get { return SyncSuggested + ":"; }
                }
                /// <summary>
                /// The text uses title case, "Sync Suggested", matching the other status values in
                /// this class.
                /// </summary>
                public static string SyncSuggested
                {
                    get
                    {
                        return ResolveTranslation(nameof(SyncSuggested), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Sync Suggested"
                            }
                        });
                    }
                }

                public static string SyncNeededWithColon
                {
                    get { return SyncNeeded + ":"; }
                }
                /// <summary>
                /// Follows the same single-candidate pattern. The colon form gives "Sync Needed:".
                /// </summary>
                public static string SyncNeeded
                {
                    get
                    {
                        return ResolveTranslation(nameof(SyncNeeded), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Sync Needed"
                            }
                        });
                    }
                }

                public static string LastReceivedDateWithColon
                {
                    get { return LastReceivedDate + ":"; }
                }
                /// <summary>
                /// This is a caption only; it holds no date and no format placeholder. Any date
                /// shown beside it must be formatted and joined by the caller, for example with
                /// LastReceivedDateWithColon followed by the value.
                /// </summary>
                public static string LastReceivedDate
                {
                    get
                    {
                        return ResolveTranslation(nameof(LastReceivedDate), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Last Received Date"
                            }
                        });
                    }
                }

                public static string LastSentDateWithColon
                {
                    get { return LastSentDate + ":"; }
                }
                /// <summary>
                /// This is the sent-side counterpart of LastReceivedDate, with its own key
                /// "LastSentDate".
                /// </summary>
                public static string LastSentDate
                {
                    get
                    {
                        return ResolveTranslation(nameof(LastSentDate), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Last Sent Date"
                            }
                        });
                    }
                }

                public static string LastVersionReceivedWithColon
                {
                    get { return LastVersionReceived + ":"; }
                }
                /// <summary>
                /// LastVersionReceived, LastConfirmReceived, LastVersionSent and LastConfirmSent
                /// form two received/sent pairs. Each has its own key, so the four captions can be
                /// translated independently.
                /// </summary>
                public static string LastVersionReceived
                {
                    get
                    {
                        return ResolveTranslation(nameof(LastVersionReceived), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Last Version Received"
                            }
                        });
                    }
                }

                public static string LastConfirmReceivedWithColon
                {
                    get { return LastConfirmReceived + ":"; }
                }
                /// <summary>
                /// The key is "LastConfirmReceived". The text keeps the same words in the same
                /// order, "Last Confirm Received".
                /// </summary>
                public static string LastConfirmReceived
                {
                    get
                    {
                        return ResolveTranslation(nameof(LastConfirmReceived), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Last Confirm Received"
                            }
                        });
                    }
                }

                public static string LastVersionSentWithColon
                {
                    get { return LastVersionSent + ":"; }
                }
                /// <summary>
                /// Sent-side version caption. Its colon form is "Last Version Sent:".
                /// </summary>
                public static string LastVersionSent
                {
                    get
                    {
                        return ResolveTranslation(nameof(LastVersionSent), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Last Version Sent"
                            }
                        });
                    }
                }

                public static string LastConfirmSentWithColon
                {
                    get { return LastConfirmSent + ":"; }
                }
                /// <summary>
                /// Sent-side confirm caption, with the key "LastConfirmSent".
                /// </summary>
                public static string LastConfirmSent
                {
                    get
                    {
                        return ResolveTranslation(nameof(LastConfirmSent), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Last Confirm Sent"
                            }
                        });
                    }
                }

                public static string LocalVersionWithColon
                {
                    get { return LocalVersion + ":"; }
                }
                /// <summary>
                /// "Local Version" has no received or sent counterpart in this class. It stands
                /// alone beside the four remote-side captions above.
                /// </summary>
                public static string LocalVersion
                {
                    get
                    {
                        return ResolveTranslation(nameof(LocalVersion), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Local Version"
                            }
                        });
                    }
                }

                public static string ShowDetailsWithColon
                {
                    get { return ShowDetails + ":"; }
                }
                /// <summary>
                /// "Show Details" is action text. It sits among captions in SyncStatus, and it
                /// still follows the same one-candidate pattern.
                /// </summary>
                public static string ShowDetails
                {
                    get
                    {
                        return ResolveTranslation(nameof(ShowDetails), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Show Details"
                            }
                        });
                    }
                }

                public static string BlastDataWithColon
                {
                    get { return BlastData + ":"; }
                }
                /// <summary>
                /// BlastData, ReportsPicturesVideos, UsageStatistics, UserFeedbackData and
                /// PricingData are five data-category names. Each is resolved on its own.
                /// </summary>
                public static string BlastData
                {
                    get
                    {
                        return ResolveTranslation(nameof(BlastData), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Blast Data"
                            }
                        });
                    }
                }

                public static string ReportsPicturesVideosWithColon
                {
                    get { return ReportsPicturesVideos + ":"; }
                }
                /// <summary>
                /// The value contains a comma and the word "and". Adding the colon gives "Reports,
                /// Pictures and Videos:".
                /// </summary>
                public static string ReportsPicturesVideos
                {
                    get
                    {
                        return ResolveTranslation(nameof(ReportsPicturesVideos), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Reports, Pictures and Videos"
                            }
                        });
                    }
                }

                public static string UsageStatisticsWithColon
                {
                    get { return UsageStatistics + ":"; }
                }
                /// <summary>
                /// The key is "UsageStatistics" and the text is "Usage Statistics".
                /// </summary>
                public static string UsageStatistics
                {
                    get
                    {
                        return ResolveTranslation(nameof(UsageStatistics), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Usage Statistics"
                            }
                        });
                    }
                }

                public static string UserFeedbackDataWithColon
                {
                    get { return UserFeedbackData + ":"; }
                }
                /// <summary>
                /// The key is "UserFeedbackData". The text keeps all three words, "User Feedback
                /// Data".
                /// </summary>
                public static string UserFeedbackData
                {
                    get
                    {
                        return ResolveTranslation(nameof(UserFeedbackData), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "User Feedback Data"
                            }
                        });
                    }
                }

                public static string PricingDataWithColon
                {
                    get { return PricingData + ":"; }
                }
                /// <summary>
                /// This is the last of the five data-category captions in this class.
                /// </summary>
                public static string PricingData
                {
                    get
                    {
                        return ResolveTranslation(nameof(PricingData), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Pricing Data"
                            }
                        });
                    }
                }

                public static string YouHaveUnsyncedDataWithColon
                {
                    get { return YouHaveUnsyncedData + ":"; }
                }
                /// <summary>
                /// The text is written in title case, "You Have Unsynced Data", although it reads
                /// as a sentence. The colon variant gives "You Have Unsynced Data:".
                /// </summary>
                public static string YouHaveUnsyncedData
                {
                    get
                    {
                        return ResolveTranslation(nameof(YouHaveUnsyncedData), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "You Have Unsynced Data"
                            }
                        });
                    }
                }

                public static string DataOutOfDateWithColon
                {
                    get { return DataOutOfDate + ":"; }
                }
                /// <summary>
                /// DataOutOfDate and YouHaveUnsyncedData are separate keys with separate texts.
                /// Showing both requires two reads.
                /// </summary>
                public static string DataOutOfDate
                {
                    get
                    {
                        return ResolveTranslation(nameof(DataOutOfDate), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Data Out of Date"
                            }
                        });
                    }
                }
            }

            public static partial class Export
            {
                /// <summary>
                /// Export is partial, so other declarations of Strings.Dialogs.Export may add
                /// members. This block supplies the dialog title, option captions, the
                /// export-target texts, and a nested Messages class. With the EBR text, this gives
                /// "Export Blast:".
                /// </summary>
                public static string TitleWithColon
                {
                    get { return Title + ":"; }
                }
                /// <summary>
                /// The title text is singular, "Export Blast", while several descriptions below
                /// speak of "the selected blasts" in the plural.
                /// </summary>
                public static string Title
                {
                    get
                    {
                        return ResolveTranslation(nameof(Title), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export Blast"
                            }
                        });
                    }
                }

                public static string OptionsWithColon
                {
                    get { return Options + ":"; }
                }
                /// <summary>
                /// The key "Options" comes from nameof, which drops the enclosing class path, so it
                /// carries no prefix naming Export.
                /// </summary>
                public static string Options
                {
                    get
                    {
                        return ResolveTranslation(nameof(Options), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Options"
                            }
                        });
                    }
                }

                public static string ExportVideosWithColon
                {
                    get { return ExportVideos + ":"; }
                }
                /// <summary>
                /// ExportVideos, ExportPhotos and ExportAttachments are three parallel captions.
                /// Each resolves its own key; none is derived from another.
                /// </summary>
                public static string ExportVideos
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportVideos), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export Videos"
                            }
                        });
                    }
                }

                public static string ExportPhotosWithColon
                {
                    get { return ExportPhotos + ":"; }
                }
                /// <summary>
                /// The key is "ExportPhotos" and the text is "Export Photos".
                /// </summary>
                public static string ExportPhotos
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportPhotos), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export Photos"
                            }
                        });
                    }
                }

                public static string ExportAttachmentsWithColon
                {
                    get { return ExportAttachments + ":"; }
                }
                /// <summary>
                /// This is the third of the parallel media captions, with the key
                /// "ExportAttachments".
                /// </summary>
                public static string ExportAttachments
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportAttachments), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export Attachments"
                            }
                        });
                    }
                }

                public static string ToFileWithColon
                {
                    get { return ToFile + ":"; }
                }
                /// <summary>
                /// Many export targets below follow a three-part pattern: a short "To …" caption,
                /// an "Export to …" action text, and a description. ToFile has no "Export to File"
                /// companion in this class; the ExportLocally texts sit beside it instead.
                /// </summary>
                public static string ToFile
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToFile), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "To File"
                            }
                        });
                    }
                }

                public static string ExportLocallyWithColon
                {
                    get { return ExportLocally + ":"; }
                }
                /// <summary>
                /// The value ends in an ellipsis, so the colon variant yields "Export Locally...:".
                /// </summary>
                public static string ExportLocally
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportLocally), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export Locally..."
                            }
                        });
                    }
                }

                public static string ExportLocallyDescriptionWithColon
                {
                    get { return ExportLocallyDescription + ":"; }
                }
                /// <summary>
                /// The WithColon form of this full sentence ends in ".:" because the colon is
                /// appended after the period.
                /// </summary>
                public static string ExportLocallyDescription
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportLocallyDescription), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export the selected blasts to a location of your choice."
                            }
                        });
                    }
                }

                public static string ToEStarFileWithColon
                {
                    get { return ToEStarFile + ":"; }
                }
                /// <summary>
                /// The asterisk in "To E*Star File" is an ordinary character in a C# string literal
                /// and needs no escaping. It is also not a format placeholder.
                /// </summary>
                public static string ToEStarFile
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToEStarFile), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "To E*Star File"
                            }
                        });
                    }
                }

                public static string ToEStarFileDescriptionWithColon
                {
                    get { return ToEStarFileDescription + ":"; }
                }
                public static string ToEStarFileDescription
                {
                    get
                    {
                        // This is the description line of the E*Star triad. It is a complete
                        // sentence that names the format and leaves the destination to the user.
                        return ResolveTranslation(nameof(ToEStarFileDescription), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export the selected blasts in E*Star format to a location of your choice."
                            }
                        });
                    }
                }

                public static string ExportToEStarFileWithColon
                {
                    get { return ExportToEStarFile + ":"; }
                }
                /// <summary>
                /// ToEStarFile and ExportToEStarFile are distinct keys whose texts differ only by
                /// the leading "Export". Changing one does not change the other.
                /// </summary>
                public static string ExportToEStarFile
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportToEStarFile), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export to E*Star File"
                            }
                        });
                    }
                }

                public static string ToTrainingWithColon
                {
                    get { return ToTraining + ":"; }
                }
                /// <summary>
                /// This starts the training triad: ToTraining, ExportToTraining and
                /// ToTrainingDescr.
                /// </summary>
                public static string ToTraining
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToTraining), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "To Training"
                            }
                        });
                    }
                }

                public static string ExportToTrainingWithColon
                {
                    get { return ExportToTraining + ":"; }
                }
                public static string ExportToTraining
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportToTraining), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export to Training"
                            }
                        });
                    }
                }

                public static string ToTrainingDescrWithColon
                {
                    get { return ToTrainingDescr + ":"; }
                }
                /// <summary>
                /// The suffix here is "Descr", while the file-export descriptions use the full
                /// "Description". Keys come from these identifiers as written, so the two spellings
                /// produce different key endings.
                /// </summary>
                public static string ToTrainingDescr
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToTrainingDescr), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export the selected blasts to a location where they can be imported into your training database."
                            }
                        });
                    }
                }

                public static string ToProductionWithColon
                {
                    get { return ToProduction + ":"; }
                }
                /// <summary>
                /// The production triad mirrors the training triad word for word except for
                /// "production". Both keep their own keys.
                /// </summary>
                public static string ToProduction
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToProduction), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "To Production"
                            }
                        });
                    }
                }

                public static string ExportToProductionWithColon
                {
                    get { return ExportToProduction + ":"; }
                }
                public static string ExportToProduction
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportToProduction), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export to Production"
                            }
                        });
                    }
                }

                public static string ExportToProductionDescrWithColon
                {
                    get { return ExportToProductionDescr + ":"; }
                }
                public static string ExportToProductionDescr
                {
                    get
                    {
                        // The description key is "ExportToProductionDescr", with an "Export"
                        // prefix. The training description key is "ToTrainingDescr", without one.
                        // The two triads therefore do not share one naming scheme.
                        return ResolveTranslation(nameof(ExportToProductionDescr), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export the selected blasts to a location where they can be imported into your production database."
                            }
                        });
                    }
                }

                public static string ToPDFWithColon
                {
                    get { return ToPDF + ":"; }
                }
                /// <summary>
                /// PDF triad: ToPDF, ExportToPDF and ToPDFDescr, all with the acronym in capitals
                /// in both the keys and the texts.
                /// </summary>
                public static string ToPDF
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToPDF), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "To PDF"
                            }
                        });
                    }
                }

                public static string ExportToPDFWithColon
                {
                    get { return ExportToPDF + ":"; }
                }
                public static string ExportToPDF
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportToPDF), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export to PDF"
                            }
                        });
                    }
                }

                public static string ToPDFDescrWithColon
                {
                    get { return ToPDFDescr + ":"; }
                }
                public static string ToPDFDescr
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToPDFDescr), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export the selected blasts to PDF."
                            }
                        });
                    }
                }

                public static string ToVulcanReportWithColon
                {
                    get { return ToVulcanReport + ":"; }
                }
                /// <summary>
                /// The caption key is "ToVulcanReport", but the action key is "ExportToVulcan",
                /// without "Report". Code that builds these keys by pattern from a target name
                /// would not match both.
                /// </summary>
                public static string ToVulcanReport
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToVulcanReport), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "To Vulcan Report"
                            }
                        });
                    }
                }

                public static string ExportToVulcanWithColon
                {
                    get { return ExportToVulcan + ":"; }
                }
                public static string ExportToVulcan
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportToVulcan), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export to Vulcan"
                            }
                        });
                    }
                }

                public static string ToVulcanDescrWithColon
                {
                    get { return ToVulcanDescr + ":"; }
                }
                public static string ToVulcanDescr
                {
                    get
                    {
                        // The description names an Excel report as the output. The caption itself
                        // carries only the target name.
                        return ResolveTranslation(nameof(ToVulcanDescr), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export the selected blasts to a Vulcan Excel report."
                            }
                        });
                    }
                }

                public static string EmailWithColon
                {
                    get { return Email + ":"; }
                }
                /// <summary>
                /// Email breaks the "To …" pattern. Its caption key is plain "Email", and there is
                /// no ExportToEmail property in this class.
                /// </summary>
                public static string Email
                {
                    get
                    {
                        return ResolveTranslation(nameof(Email), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Email"
                            }
                        });
                    }
                }

                public static string EmailDescrWithColon
                {
                    get { return EmailDescr + ":"; }
                }
                public static string EmailDescr
                {
                    get
                    {
                        // The description says the blasts are sent as PDF reports. This links the
                        // email option to the PDF texts only in wording, not in code.
                        return ResolveTranslation(nameof(EmailDescr), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Send the selected blasts as PDF reports via email."
                            }
                        });
                    }
                }

                public static string SendToBlasterWithColon
                {
                    get { return SendToBlaster + ":"; }
                }
                /// <summary>
                /// The key "SendToBlaster" and the text "Send to Other Blaster" differ by the word
                /// "Other". The text, not the key, is what is displayed.
                /// </summary>
                public static string SendToBlaster
                {
                    get
                    {
                        return ResolveTranslation(nameof(SendToBlaster), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Send to Other Blaster"
                            }
                        });
                    }
                }

                public static string SendToBlasterDescrWithColon
                {
                    get { return SendToBlasterDescr + ":"; }
                }
                public static string SendToBlasterDescr
                {
                    get
                    {
                        return ResolveTranslation(nameof(SendToBlasterDescr), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export the selected blasts to a location where they can be sent to another blaster."
                            }
                        });
                    }
                }

                public static string EmployeeWithColon
                {
                    get { return Employee + ":"; }
                }
                /// <summary>
                /// Employee and ExportForEmployee have no Descr companion in this class, unlike
                /// most export targets.
                /// </summary>
                public static string Employee
                {
                    get
                    {
                        return ResolveTranslation(nameof(Employee), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Employee"
                            }
                        });
                    }
                }

                public static string ExportForEmployeeWithColon
                {
                    get { return ExportForEmployee + ":"; }
                }
                public static string ExportForEmployee
                {
                    get
                    {
                        // The text uses "for" rather than "to": "Export for Employee".
                        return ResolveTranslation(nameof(ExportForEmployee), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export for Employee"
                            }
                        });
                    }
                }

                public static string ToSupportWithColon
                {
                    get { return ToSupport + ":"; }
                }
                /// <summary>
                /// Support triad: ToSupport, ExportToSupport and ToSupportDescr.
                /// </summary>
                public static string ToSupport
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToSupport), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "To Support"
                            }
                        });
                    }
                }

                public static string ExportToSupportWithColon
                {
                    get { return ExportToSupport + ":"; }
                }
                public static string ExportToSupport
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportToSupport), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export to Support"
                            }
                        });
                    }
                }

                public static string ToSupportDescrWithColon
                {
                    get { return ToSupportDescr + ":"; }
                }
                public static string ToSupportDescr
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToSupportDescr), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export the selected blasts to support staff."
                            }
                        });
                    }
                }

                public static string ToBDXWithColon
                {
                    get { return ToBDX + ":"; }
                }
                /// <summary>
                /// BDX triad: ToBDX, ExportToBDX and ToBDXDescr, following the same three-part
                /// pattern.
                /// </summary>
                public static string ToBDX
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToBDX), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "To BDX"
                            }
                        });
                    }
                }

                public static string ExportToBDXWithColon
                {
                    get { return ExportToBDX + ":"; }
                }
                public static string ExportToBDX
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportToBDX), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export to BDX"
                            }
                        });
                    }
                }

                public static string ToBDXDescrWithColon
                {
                    get { return ToBDXDescr + ":"; }
                }
                public static string ToBDXDescr
                {
                    get
                    {
                        // At about 100 characters, this is among the longest values in the file.
                        // As with the other descriptions, the WithColon form ends in ".:".
                        return ResolveTranslation(nameof(ToBDXDescr), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export the selected blasts to BDX by saving them to a file format that can be imported by QED."
                            }
                        });
                    }
                }

                public static string EmailSubjectWithColon
                {
                    get { return EmailSubject + ":"; }
                }
                public static string EmailSubject
                {
                    get
                    {
                        // The key suggests a subject line, but the value is a full sentence ending
                        // in a period. It carries no placeholder for a count or a name.
                        return ResolveTranslation(nameof(EmailSubject), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "See attached Blast Reports you have Requested."
                            }
                        });
                    }
                }

                public static string ToXYZWithColon
                {
                    get { return ToXYZ + ":"; }
                }
                /// <summary>
                /// XYZ triad: ToXYZ, ExportToXYZ and ToXYZDescr. These are the last export-target
                /// texts in Export before its Messages class.
                /// </summary>
                public static string ToXYZ
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToXYZ), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "To XYZ"
                            }
                        });
                    }
                }

                public static string ExportToXYZWithColon
                {
                    get { return ExportToXYZ + ":"; }
                }
                public static string ExportToXYZ
                {
                    get
                    {
                        return ResolveTranslation(nameof(ExportToXYZ), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export to XYZ"
                            }
                        });
                    }
                }

                public static string ToXYZDescrWithColon
                {
                    get { return ToXYZDescr + ":"; }
                }
                public static string ToXYZDescr
                {
                    get
                    {
                        return ResolveTranslation(nameof(ToXYZDescr), new[]
                        {
                            new TranslationItem
                            {
                                AppType = AppType.EBR,
                                Culture = Language.English,
                                Value = "Export the selected blasts to XYZ."
                            }
                        });
                    }
                }

                public static partial class Messages
                {
                    /// <summary>
                    /// This Messages class is Strings.Dialogs.Export.Messages, a different type
                    /// from Strings.Dialogs.ManageBlasts.Messages. Code inside either one reaches
                    /// the other only through its enclosing class name. With the EBR text, this
                    /// gives "Locating export directory...:".
                    /// </summary>
                    public static string LocatingExportDirectoryWithColon
                    {
                        get { return LocatingExportDirectory + ":"; }
                    }
                    public static string LocatingExportDirectory
                    {
                        get
                        {
                            return ResolveTranslation(nameof(LocatingExportDirectory), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Locating export directory..."
                                }
                            });
                        }
                    }

                    public static string AttemptingToAccessImportWithColon
                    {
                        get { return AttemptingToAccessImport + ":"; }
                    }
                    /// <summary>
                    /// The key reads "AttemptingToAccessImport", but the English value says "export
                    /// directory". Lookups go by this key, whatever the text says.
                    /// </summary>
                    public static string AttemptingToAccessImport
                    {
                        get
                        {
                            return ResolveTranslation(nameof(AttemptingToAccessImport), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Attempting to access export directory..."
                                }
                            });
                        }
                    }

                    public static string ExportErrorWithColon
                    {
                        get { return ExportError + ":"; }
                    }
                    /// <summary>
                    /// ExportError reads as a short heading, "Export Error", while UnableToExport
                    /// is lower-case sentence text without a period. Each is a separate key.
                    /// </summary>
                    public static string ExportError
                    {
                        get
                        {
                            return ResolveTranslation(nameof(ExportError), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Export Error"
                                }
                            });
                        }
                    }

                    public static string UnableToExportWithColon
                    {
                        get { return UnableToExport + ":"; }
                    }
                    /// <summary>
                    /// The text has no trailing period, so the colon variant gives "Unable to
                    /// export:", which reads as a lead-in to further detail.
                    /// </summary>
                    public static string UnableToExport
                    {
                        get
                        {
                            return ResolveTranslation(nameof(UnableToExport), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Unable to export"
                                }
                            });
                        }
                    }

                    public static string ExportCancelledWithColon
                    {
                        get { return ExportCancelled + ":"; }
                    }
                    /// <summary>
                    /// ExportCancelled, "Export Cancelled", and ExportWasCancelled, "Export was
                    /// cancelled.", form a heading-and-sentence pair under two keys.
                    /// </summary>
                    public static string ExportCancelled
                    {
                        get
                        {
                            return ResolveTranslation(nameof(ExportCancelled), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Export Cancelled"
                                }
                            });
                        }
                    }

                    public static string ExportWasCancelledWithColon
                    {
                        get { return ExportWasCancelled + ":"; }
                    }
                    public static string ExportWasCancelled
                    {
                        get
                        {
                            // This is the sentence form of the cancellation text. Its colon
                            // variant ends in ".:".
                            return ResolveTranslation(nameof(ExportWasCancelled), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Export was cancelled."
                                }
                            });
                        }
                    }

                    public static string ExportInProgressTitleWithColon
                    {
                        get { return ExportInProgressTitle + ":"; }
                    }
                    /// <summary>
                    /// ExportInProgressTitle and ExportInProgressMessage form a title-and-body
                    /// pair. Showing both requires two separate reads.
                    /// </summary>
                    public static string ExportInProgressTitle
                    {
                        get
                        {
                            return ResolveTranslation(nameof(ExportInProgressTitle), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Export Already in Progress"
                                }
                            });
                        }
                    }

                    public static string ExportInProgressMessageWithColon
                    {
                        get { return ExportInProgressMessage + ":"; }
                    }
                    public static string ExportInProgressMessage
                    {
                        get
                        {
                            // The body text contains two sentences in one value. A translation
                            // must be supplied as one unit under this single key.
                            return ResolveTranslation(nameof(ExportInProgressMessage), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "An export is already running. Please wait for that to complete and then try again."
                                }
                            });
                        }
                    }

                    public static string ExportingBlastsWithColon
                    {
                        get { return ExportingBlasts + ":"; }
                    }
                    /// <summary>
                    /// "Exporting Blasts" has no placeholders, unlike ExportingBlast_0_Of_1_ in
                    /// ManageBlasts.Messages. Formatting it with arguments would leave the text
                    /// unchanged.
                    /// </summary>
                    public static string ExportingBlasts
                    {
                        get
                        {
                            return ResolveTranslation(nameof(ExportingBlasts), new[]
                            {
                                new TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Language.English,
                                    Value = "Exporting Blasts"
                                }
                            });
                        }
                    }

                    /// <summary>
                    /// Reads UnableToExportMessage and appends ":", like every other WithColon
                    /// getter. It resolves nothing by itself and passes no key to
                    /// ResolveTranslation.
                    /// </summary>
                    public static string UnableToExportMessageWithColon
                    {
                        get { return UnableToExportMessage + ":"; }
                    }
                }
            }
        }
    }
}
