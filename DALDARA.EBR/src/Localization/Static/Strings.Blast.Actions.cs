using System;

namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        /// <summary>
        /// Strings available for modes.
        /// </summary>
        public static class Modes
        {
            /// <summary>'Trial Mode:'</summary>
            public static string TrialWithColon
            {
                // Built from Trial on every read, so a translated Trial is followed here without a
                // separate entry. For example, "Trial Mode" becomes "Trial Mode:".
                get
                {
                    return Trial + ":";
                }
            }
            /// <summary>'Trial Mode'</summary>
            public static string Trial
            {
                get
                {
                    // The first argument is the lookup key and the TranslationItem holds the
                    // English EBR wording. A new item is built on every read, because this getter
                    // keeps no cached value.
                    return ResolveTranslation("Trial", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Trial Mode" });
                }
            }
        }

        /// <summary>
        /// Strings available for the blast project.
        /// </summary>
        public static partial class Blast
        {
            /// <summary>
            /// Strings available for project actions.
            /// </summary>
            public static class Actions
            {
                /// <summary>'Finalize:'</summary>
                public static string FinalizeWithColon
                {
                    // Appends the colon to whatever Finalize returns at the time of the call, so
                    // this label never has a lookup key of its own.
                    get
                    {
                        return Finalize + ":";
                    }
                }

                /// <summary>'Finalize'</summary>
                public static string Finalize
                {
                    get
                    {
                        // The key matches the property name. Only an EBR item is given, so no
                        // separate Profiler wording is supplied for this label.
                        return ResolveTranslation("Finalize", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Finalize" });
                    }
                }

                /// <summary>'Data Transfer:'</summary>
                public static string DataTransferWithColon
                {
                    get
                    {
                        // Follows DataTransfer, so a change to that wording changes this label as
                        // well.
                        return DataTransfer + ":";
                    }
                }

                /// <summary>'Data Transfer'</summary>
                public static string DataTransfer
                {
                    get
                    {
                        // The key "DataTransfer" has no space, while the English value "Data
                        // Transfer" does. The key is an identifier and the value is display text.
                        return ResolveTranslation("DataTransfer", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Data Transfer" });
                    }
                }

                /// <summary>
                /// Strings available for saving project actions.
                /// </summary>
                public static class Save
                {
                    /// <summary>'This blast was created in an earlier version of this application and is read-only. Saving changes is not supported.:'</summary>
                    public static string ErrorReadonlyMessageWithColon
                    {
                        // The colon goes after the final period of the message, so the text ends
                        // in "supported.:". Callers that want a clean sentence should use
                        // ErrorReadonlyMessage.
                        get
                        {
                            return ErrorReadonlyMessage + ":";
                        }
                    }

                    /// <summary>'This blast was created in an earlier version of this application and is read-only. Saving changes is not supported.'</summary>
                    public static string ErrorReadonlyMessage
                    {
                        get
                        {
                            // This text is shown when a blast from an earlier version is opened
                            // read-only. It pairs with UnableToSaveReadonlyStatus, which is the
                            // shorter status-bar form.
                            return ResolveTranslation("ErrorReadonlyMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "This blast was created in an earlier version of this application and is read-only. Saving changes is not supported." });
                        }
                    }

                    /// <summary>'Unable to Save:'</summary>
                    public static string UnableToSaveTitleWithColon
                    {
                        get
                        {
                            // Gives "Unable to Save:" from the title below.
                            return UnableToSaveTitle + ":";
                        }
                    }

                    /// <summary>'Unable to Save'</summary>
                    public static string UnableToSaveTitle
                    {
                        get
                        {
                            // Dialog title. The message bodies for the same failure are the
                            // read-only and unexpected-error properties in this class.
                            return ResolveTranslation("UnableToSaveTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Unable to Save" });
                        }
                    }

                    /// <summary>'Unable to save. Blast is read-only.:'</summary>
                    public static string UnableToSaveReadonlyStatusWithColon
                    {
                        get
                        {
                            // The colon follows the period, so the result is "Unable to save.
                            // Blast is read-only.:".
                            return UnableToSaveReadonlyStatus + ":";
                        }
                    }

                    /// <summary>'Unable to save. Blast is read-only.'</summary>
                    public static string UnableToSaveReadonlyStatus
                    {
                        get
                        {
                            // This is the short status form of the read-only refusal. Only EBR
                            // wording is supplied, even though nearby status strings carry a
                            // Profiler variant.
                            return ResolveTranslation("UnableToSaveReadonlyStatus", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Unable to save. Blast is read-only." });
                        }
                    }

                    /// <summary>'You have selected inactive products which displayed in red color on products page. It is recommended to use new products with code starting from 20000. Do you want to review your products list?:'</summary>
                    public static string InactiveProductsMessageWithColon
                    {
                        get
                        {
                            // The colon follows the question mark, so the text ends in "list?:".
                            return InactiveProductsMessage + ":";
                        }
                    }

                    /// <summary>'You have selected inactive products which displayed in red color on products page. It is recommended to use new products with code starting from 20000. Do you want to review your products list?'</summary>
                    public static string InactiveProductsMessage
                    {
                        get
                        {
                            // The product code threshold 20000 and the "red color" cue are fixed
                            // inside the text. If either changes in the products page, this
                            // wording has to be edited by hand because nothing links them.
                            return ResolveTranslation("InactiveProductsMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "You have selected inactive products which displayed in red color on products page. It is recommended to use new products with code starting from 20000. Do you want to review your products list?" });
                        }
                    }

                    /// <summary>'Saving Blast...:'</summary>
                    public static string SavingBlastWithColon
                    {
                        get
                        {
                            // Appending to an ellipsis gives "Saving Blast...:".
                            return SavingBlast + ":";
                        }
                    }

                    /// <summary>'Saving Blast...'</summary>
                    public static string SavingBlast
                    {
                        get
                        {
                            // Two items are passed, one for EBR and one for Profiler, so the same
                            // key can show "Saving Blast..." or "Saving Project..." depending on
                            // which AppType applies.
                            return ResolveTranslation("SavingBlast", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Saving Blast..." },
                                                                       new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Saving Project..." });
                        }
                    }

                    /// <summary>'Finalizing Blast...:'</summary>
                    public static string FinalizingBlastWithColon
                    {
                        get
                        {
                            // Gives "Finalizing Blast...:" when a colon form is requested.
                            return FinalizingBlast + ":";
                        }
                    }

                    /// <summary>'Finalizing Blast...'</summary>
                    public static string FinalizingBlast
                    {
                        get
                        {
                            // Progress text for finalizing. It has no Profiler variant, unlike
                            // SavingBlast.
                            return ResolveTranslation("FinalizingBlast", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Finalizing Blast..." });
                        }
                    }

                    /// <summary>'Generating Finalized Report PDF...:'</summary>
                    public static string GeneratingFinalizedPDFWithColon
                    {
                        get
                        {
                            // Gives "Generating Finalized Report PDF...:".
                            return GeneratingFinalizedPDF + ":";
                        }
                    }

                    /// <summary>'Generating Finalized Report PDF...'</summary>
                    public static string GeneratingFinalizedPDF
                    {
                        get
                        {
                            // Progress text shown while the finalized report is produced. Only EBR
                            // wording is supplied.
                            return ResolveTranslation("GeneratingFinalizedPDF", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Generating Finalized Report PDF..." });
                        }
                    }

                    /// <summary>'Fix information before saving?:'</summary>
                    public static string ErrorDataFormatTitleWithColon
                    {
                        get
                        {
                            // The title is itself a question, so this form ends in "saving?:".
                            return ErrorDataFormatTitle + ":";
                        }
                    }

                    /// <summary>'Fix information before saving?'</summary>
                    public static string ErrorDataFormatTitle
                    {
                        get
                        {
                            // This is the dialog title paired with ErrorDataFormatMessage below.
                            return ResolveTranslation("ErrorDataFormatTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Fix information before saving?" });
                        }
                    }

                    /// <summary>'Some information in your blast is in the wrong format. This information should be corrected before saving.<NewLine>Examples include values that should be a number or a date.<NewLine>Would you like to fix these issues before saving?:'</summary>
                    public static string ErrorDataFormatMessageWithColon
                    {
                        get
                        {
                            // The colon lands after the last line's question mark, following the
                            // final Environment.NewLine segment, so it is added to the third line
                            // only.
                            return ErrorDataFormatMessage + ":";
                        }
                    }

                    /// <summary>'Some information in your blast is in the wrong format. This information should be corrected before saving.<NewLine>Examples include values that should be a number or a date.<NewLine>Would you like to fix these issues before saving?'</summary>
                    public static string ErrorDataFormatMessage
                    {
                        get
                        {
                            // The lines are joined with System.Environment.NewLine when the getter
                            // runs, so the separator is the platform newline ("\r\n" on Windows).
                            // The Profiler item repeats the same three lines with "project" in
                            // place of "blast". Edits to one should be mirrored in the other.
                            return ResolveTranslation("ErrorDataFormatMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Some information in your blast is in the wrong format. This information should be corrected before saving." + Environment.NewLine + "Examples include values that should be a number or a date." + Environment.NewLine + "Would you like to fix these issues before saving?" },
                                                                                new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Some information in your project is in the wrong format. This information should be corrected before saving." + Environment.NewLine + "Examples include values that should be a number or a date." + Environment.NewLine + "Would you like to fix these issues before saving?" });
                        }
                    }

                    /// <summary>'Save Blast:'</summary>
                    public static string SaveBlastTitleWithColon
                    {
                        get
                        {
                            // Gives "Save Blast:" or "Save Project:", because it follows
                            // SaveBlastTitle.
                            return SaveBlastTitle + ":";
                        }
                    }

                    /// <summary>'Save Blast'</summary>
                    public static string SaveBlastTitle
                    {
                        get
                        {
                            // The EBR and Profiler items share the key "SaveBlastTitle" and differ
                            // only in the noun.
                            return ResolveTranslation("SaveBlastTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Save Blast" },
                                                                        new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Save Project" });
                        }
                    }

                    /// <summary>'The current blast has some invalid information preventing it from saving. Please review the validation errors.:'</summary>
                    public static string ValidationErrorMessageWithColon
                    {
                        get
                        {
                            // The colon goes after the final period, so the result is "errors.:".
                            return ValidationErrorMessage + ":";
                        }
                    }

                    /// <summary>'The current blast has some invalid information preventing it from saving. Please review the validation errors.'</summary>
                    public static string ValidationErrorMessage
                    {
                        get
                        {
                            // The Profiler wording is more than a noun swap. It leaves out
                            // "preventing it from saving", so the two editions do not say the same
                            // thing about saving.
                            return ResolveTranslation("ValidationErrorMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The current blast has some invalid information preventing it from saving. Please review the validation errors." },
                                                                                new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "The current project has some invalid information. Please review the validation errors." });
                        }
                    }

                    /// <summary>'There was an error updating the original blast's status to be 'Amended'.<NewLine>Your changes to the amended copy were saved, but the original copy of the blast still has a status of 'Final'.<NewLine>Please contact support to correct this issue.:'</summary>
                    public static string ErrorAmendingMessageWithColon
                    {
                        get
                        {
                            // Appends to a three-line message, so the colon ends up after "issue."
                            // on the last line.
                            return ErrorAmendingMessage + ":";
                        }
                    }

                    /// <summary>'There was an error updating the original blast's status to be 'Amended'.<NewLine>Your changes to the amended copy were saved, but the original copy of the blast still has a status of 'Final'.<NewLine>Please contact support to correct this issue.'</summary>
                    public static string ErrorAmendingMessage
                    {
                        get
                        {
                            // The text states the order of events: the amended copy was saved
                            // first, and the original's status change to 'Amended' is what failed.
                            // The quoted status names 'Amended' and 'Final' are fixed in the text.
                            return ResolveTranslation("ErrorAmendingMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "There was an error updating the original blast's status to be 'Amended'." + Environment.NewLine + "Your changes to the amended copy were saved, but the original copy of the blast still has a status of 'Final'." + Environment.NewLine + "Please contact support to correct this issue." });
                        }
                    }

                    /// <summary>'Validating Blast...:'</summary>
                    public static string ValidatingBlastWithColon
                    {
                        get
                        {
                            // Gives "Validating Blast...:" or the Profiler equivalent.
                            return ValidatingBlast + ":";
                        }
                    }

                    /// <summary>'Validating Blast...'</summary>
                    public static string ValidatingBlast
                    {
                        get
                        {
                            // Validation progress text, with separate EBR and Profiler wording
                            // under one key.
                            return ResolveTranslation("ValidatingBlast", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Validating Blast..." },
                                                                         new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Validating Project..." });
                        }
                    }

                    /// <summary>'Saving Auto-Pick Values...:'</summary>
                    public static string SavingAutoPicksWithColon
                    {
                        get
                        {
                            // Gives "Saving Auto-Pick Values...:".
                            return SavingAutoPicks + ":";
                        }
                    }

                    /// <summary>'Saving Auto-Pick Values...'</summary>
                    public static string SavingAutoPicks
                    {
                        get
                        {
                            // Only EBR wording is supplied. The key "SavingAutoPicks" differs from
                            // the display words "Auto-Pick Values".
                            return ResolveTranslation("SavingAutoPicks", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Saving Auto-Pick Values..." });
                        }
                    }

                    /// <summary>'Unable to save due to an unexpected error.<NewLine>Please use the Feedback button below to submit a brief description and screenshots.<NewLine><NewLine>Error::'</summary>
                    public static string UnableToSaveMessageWithColon
                    {
                        get
                        {
                            // The base text already ends in "Error:", so this returns "Error::"
                            // with two colons.
                            return UnableToSaveMessage + ":";
                        }
                    }

                    /// <summary>'Unable to save due to an unexpected error.<NewLine>Please use the Feedback button below to submit a brief description and screenshots.<NewLine><NewLine>Error:'</summary>
                    public static string UnableToSaveMessage
                    {
                        get
                        {
                            // The text ends in "Error:" after a blank line, made from two NewLines
                            // in a row. This leaves room for callers to put error detail after it.
                            return ResolveTranslation("UnableToSaveMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Unable to save due to an unexpected error." + Environment.NewLine + "Please use the Feedback button below to submit a brief description and screenshots." + Environment.NewLine + Environment.NewLine + "Error:" });
                        }
                    }

                    /// <summary>'Unable to save blast.:'</summary>
                    public static string UnableToSaveStatusWithColon
                    {
                        get
                        {
                            // Gives "Unable to save blast.:" or "Unable to save project.:".
                            return UnableToSaveStatus + ":";
                        }
                    }

                    /// <summary>'Unable to save blast.'</summary>
                    public static string UnableToSaveStatus
                    {
                        get
                        {
                            // The status-bar form of the save failure, with an EBR and a Profiler
                            // variant. The longer dialog text is UnableToSaveMessage.
                            return ResolveTranslation("UnableToSaveStatus", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Unable to save blast." },
                                                                            new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Unable to save project." });
                        }
                    }

                    /// <summary>'Cancelled saving blast.:'</summary>
                    public static string CancelledStatusWithColon
                    {
                        get
                        {
                            // The colon follows the period, giving "Cancelled saving blast.:".
                            return CancelledStatus + ":";
                        }
                    }

                    /// <summary>'Cancelled saving blast.'</summary>
                    public static string CancelledStatus
                    {
                        get
                        {
                            // Status text for a cancelled save. The Profiler item swaps "blast"
                            // for "project".
                            return ResolveTranslation("CancelledStatus", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Cancelled saving blast." },
                                                                         new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Cancelled saving project." });
                        }
                    }

                    /// <summary>'Blast saved.:'</summary>
                    public static string BlastSavedWithColon
                    {
                        get
                        {
                            // Gives "Blast saved.:" or "Project saved.:".
                            return BlastSaved + ":";
                        }
                    }

                    /// <summary>'Blast saved.'</summary>
                    public static string BlastSaved
                    {
                        get
                        {
                            // Success status, with the EBR and Profiler wording under the same
                            // key.
                            return ResolveTranslation("BlastSaved", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast saved." },
                                                                     new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Project saved." });
                        }
                    }

                    /// <summary>'No Blasts Loaded:'</summary>
                    public static string NoBlastsLoadedWithColon
                    {
                        get
                        {
                            // Gives "No Blasts Loaded:".
                            return NoBlastsLoaded + ":";
                        }
                    }

                    /// <summary>'No Blasts Loaded'</summary>
                    public static string NoBlastsLoaded
                    {
                        get
                        {
                            // The plural noun is kept in both variants: "Blasts" and "Projects".
                            return ResolveTranslation("NoBlastsLoaded", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "No Blasts Loaded" },
                                                                           new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "No Projects Loaded" });
                        }
                    }

                    /// <summary>'Auto Save Detected:'</summary>
                    public static string AutoSaveTitleWithColon
                    {
                        get
                        {
                            // Gives "Auto Save Detected:".
                            return AutoSaveTitle + ":";
                        }
                    }

                    /// <summary>'Auto Save Detected'</summary>
                    public static string AutoSaveTitle
                    {
                        get
                        {
                            // Dialog title paired with AutoSaveMessage. Only EBR wording is
                            // supplied.
                            return ResolveTranslation("AutoSaveTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Auto Save Detected" });
                        }
                    }

                    /// <summary>'It seems an unexpected close happened the last time the application was open.<NewLine><NewLine>Do you want to attempt to recover your changes by opening the auto-saved backup file?:'</summary>
                    public static string AutoSaveMessageWithColon
                    {
                        get
                        {
                            // The colon follows the final question mark of the second paragraph.
                            return AutoSaveMessage + ":";
                        }
                    }

                    /// <summary>'It seems an unexpected close happened the last time the application was open.<NewLine><NewLine>Do you want to attempt to recover your changes by opening the auto-saved backup file?'</summary>
                    public static string AutoSaveMessage
                    {
                        get
                        {
                            // Two NewLines make a blank line between the explanation and the
                            // question. The text offers a yes/no choice about opening the
                            // auto-saved backup.
                            return ResolveTranslation("AutoSaveMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "It seems an unexpected close happened the last time the application was open." + Environment.NewLine + Environment.NewLine + "Do you want to attempt to recover your changes by opening the auto-saved backup file?" });
                        }
                    }

                    /// <summary>'Save Blast?:'</summary>
                    public static string SaveBlastQuestionTitleWithColon
                    {
                        get
                        {
                            // Gives "Save Blast?:" or "Save Project?:".
                            return SaveBlastQuestionTitle + ":";
                        }
                    }

                    /// <summary>'Save Blast?'</summary>
                    public static string SaveBlastQuestionTitle
                    {
                        get
                        {
                            // This question title comes in EBR and Profiler forms, unlike
                            // SaveChangesQuestionTitle, which is EBR only.
                            return ResolveTranslation("SaveBlastQuestionTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Save Blast?" },
                                                                                new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Save Project?" });
                        }
                    }

                    /// <summary>'The current blast has unsaved changes. Do you want to save the current blast?:'</summary>
                    public static string SaveBlastQuestionMessageWithColon
                    {
                        get
                        {
                            // The colon follows the question mark of the message.
                            return SaveBlastQuestionMessage + ":";
                        }
                    }

                    /// <summary>'The current blast has unsaved changes. Do you want to save the current blast?'</summary>
                    public static string SaveBlastQuestionMessage
                    {
                        get
                        {
                            // The Profiler item changes both occurrences of "blast" to "project".
                            return ResolveTranslation("SaveBlastQuestionMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "The current blast has unsaved changes. Do you want to save the current blast?" },
                                                                                  new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "The current project has unsaved changes. Do you want to save the current project?" });
                        }
                    }

                    /// <summary>'Save Changes?:'</summary>
                    public static string SaveChangesQuestionTitleWithColon
                    {
                        get
                        {
                            // Gives "Save Changes?:".
                            return SaveChangesQuestionTitle + ":";
                        }
                    }

                    /// <summary>'Save Changes?'</summary>
                    public static string SaveChangesQuestionTitle
                    {
                        get
                        {
                            // A generic save prompt title with no blast or project noun. This is
                            // why a single EBR item covers it.
                            return ResolveTranslation("SaveChangesQuestionTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Save Changes?" });
                        }
                    }

                    /// <summary>'Would you like to save your changes before continuing? (Recommended):'</summary>
                    public static string SaveChangesQuestionMessageWithColon
                    {
                        get
                        {
                            // The colon follows "(Recommended)".
                            return SaveChangesQuestionMessage + ":";
                        }
                    }

                    /// <summary>'Would you like to save your changes before continuing? (Recommended)'</summary>
                    public static string SaveChangesQuestionMessage
                    {
                        get
                        {
                            // The "(Recommended)" hint is part of the translatable text, so
                            // translations carry it too.
                            return ResolveTranslation("SaveChangesQuestionMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Would you like to save your changes before continuing? (Recommended)" });
                        }
                    }
                }

                /// <summary>
                /// Strings available for loading blast project actions.
                /// </summary>
                public static class Load
                {
                    /// <summary>'Unable to Load Blast:'</summary>
                    public static string LoadBlastErrorTitleWithColon
                    {
                        get
                        {
                            // Gives "Unable to Load Blast:" or "Unable to Load Project:".
                            return LoadBlastErrorTitle + ":";
                        }
                    }

                    /// <summary>'Unable to Load Blast'</summary>
                    public static string LoadBlastErrorTitle
                    {
                        get
                        {
                            // Load failure title, with the EBR and Profiler variants under one
                            // key.
                            return ResolveTranslation("LoadBlastErrorTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Unable to Load Blast" },
                                                                             new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Unable to Load Project" });
                        }
                    }

                    /// <summary>'Unable to open the blast due to an unexpected error.:'</summary>
                    public static string LoadBlastErrorMessageWithColon
                    {
                        get
                        {
                            // The colon follows the period, giving "error.:".
                            return LoadBlastErrorMessage + ":";
                        }
                    }

                    /// <summary>'Unable to open the blast due to an unexpected error.'</summary>
                    public static string LoadBlastErrorMessage
                    {
                        get
                        {
                            // The message body paired with LoadBlastErrorTitle. It swaps the noun
                            // per edition.
                            return ResolveTranslation("LoadBlastErrorMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Unable to open the blast due to an unexpected error." },
                                                                               new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Unable to open the project due to an unexpected error." });
                        }
                    }

                    /// <summary>'Opening Blast...:'</summary>
                    public static string OpeningBlastWithColon
                    {
                        get
                        {
                            // Gives "Opening Blast...:" or "Opening Project...:".
                            return OpeningBlast + ":";
                        }
                    }

                    /// <summary>'Opening Blast...'</summary>
                    public static string OpeningBlast
                    {
                        get
                        {
                            // Progress text for a normal open. Recovery loads use
                            // LoadingFromRecovery instead.
                            return ResolveTranslation("OpeningBlast", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Opening Blast..." },
                                                                      new TranslationItem { AppType = AppType.Profiler, Culture = Language.English, Value = "Opening Project..." });
                        }
                    }

                    /// <summary>'Loading Blast from crash recovery file...:'</summary>
                    public static string LoadingFromRecoveryWithColon
                    {
                        get
                        {
                            // Gives "Loading Blast from crash recovery file...:".
                            return LoadingFromRecovery + ":";
                        }
                    }

                    /// <summary>'Loading Blast from crash recovery file...'</summary>
                    public static string LoadingFromRecovery
                    {
                        get
                        {
                            // Shown when the auto-saved backup offered by AutoSaveMessage is being
                            // opened. Only EBR wording is supplied.
                            return ResolveTranslation("LoadingFromRecovery", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Loading Blast from crash recovery file..." });
                        }
                    }
                }

                /// <summary>
                /// Strings available for creating blast project actions.
                /// </summary>
                public static class Create
                {
                    /// <summary>'Creating Blast from Template...:'</summary>
                    public static string CreatingFromTemplateWithColon
                    {
                        get
                        {
                            // Gives "Creating Blast from Template...:".
                            return CreatingFromTemplate + ":";
                        }
                    }

                    /// <summary>'Creating Blast from Template...'</summary>
                    public static string CreatingFromTemplate
                    {
                        get
                        {
                            // Progress text while a blast is built from a template.
                            return ResolveTranslation("CreatingFromTemplate", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Creating Blast from Template..." });
                        }
                    }

                    /// <summary>'Blast Creation Error:'</summary>
                    public static string BlastCreationErrorWithColon
                    {
                        get
                        {
                            // Gives "Blast Creation Error:".
                            return BlastCreationError + ":";
                        }
                    }

                    /// <summary>'Blast Creation Error'</summary>
                    public static string BlastCreationError
                    {
                        get
                        {
                            // Dialog title for template creation failures, paired with
                            // FailedToCreateFromTemplate.
                            return ResolveTranslation("BlastCreationError", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Blast Creation Error" });
                        }
                    }

                    /// <summary>'Failed to create blast from template. Unexpected error.:'</summary>
                    public static string FailedToCreateFromTemplateWithColon
                    {
                        get
                        {
                            // The colon follows the period, so the result ends in "error.:".
                            return FailedToCreateFromTemplate + ":";
                        }
                    }

                    /// <summary>'Failed to create blast from template. Unexpected error.'</summary>
                    public static string FailedToCreateFromTemplate
                    {
                        get
                        {
                            // The body text for a failed template creation. It gives no error
                            // detail itself.
                            return ResolveTranslation("FailedToCreateFromTemplate", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Failed to create blast from template. Unexpected error." });
                        }
                    }

                    /// <summary>'Loading Blast from template:'</summary>
                    public static string LoadingFromTemplateWithColon
                    {
                        get
                        {
                            // Gives "Loading Blast from template:". Unlike CreatingFromTemplate,
                            // the base text has no ellipsis.
                            return LoadingFromTemplate + ":";
                        }
                    }

                    /// <summary>'Loading Blast from template'</summary>
                    public static string LoadingFromTemplate
                    {
                        get
                        {
                            // This has its own key, separate from CreatingFromTemplate, so the two
                            // can be translated differently.
                            return ResolveTranslation("LoadingFromTemplate", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Loading Blast from template" });
                        }
                    }
                }

                /// <summary>
                /// Strings available for exit project actions.
                /// </summary>
                public static class Exit
                {
                    /// <summary>'Exiting App...:'</summary>
                    public static string ExitingAppWithColon
                    {
                        get
                        {
                            // Gives "Exiting App...:".
                            return ExitingApp + ":";
                        }
                    }

                    /// <summary>'Exiting App...'</summary>
                    public static string ExitingApp
                    {
                        get
                        {
                            // Progress text shown on exit. Only EBR wording is supplied.
                            return ResolveTranslation("ExitingApp", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Exiting App..." });
                        }
                    }
                }
            }
        }
    }
}
