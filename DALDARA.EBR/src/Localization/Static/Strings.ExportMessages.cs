namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Dialogs
        {
            public static partial class Export
            {
                public static partial class Messages
                {
                    /// <summary>
                    /// Unable to export all of the selected blasts. Unexpected error while exporting.
                    /// </summary>
                    public static string UnableToExportMessage
                    {
                        // Every read calls ResolveTranslation again and caches nothing, so a
                        // change of the current language shows up on the next read without a
                        // restart.
                        get
                        {
                            // The key passed here is the lookup name for the translation, and the
                            // item that follows supplies the English text used under the EBR app
                            // type. Renaming the key breaks the match with any stored
                            // translations, so keep it equal to the property name.
                            return Strings.ResolveTranslation("UnableToExportMessage",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unable to export all of the selected blasts. Unexpected error while exporting."
                                });
                        }
                    }

                    /// <summary>
                    /// Exporting to Email...:
                    /// </summary>
                    public static string ExportingToEmailWithColon
                    {
                        get
                        {
                            // This builds the colon variant by appending ":" to the resolved text.
                            // A translation that already ends in punctuation, such as "..." here,
                            // therefore reads "Exporting to Email...:".
                            return ExportingToEmail + ":";
                        }
                    }

                    /// <summary>
                    /// Exporting to Email...
                    /// </summary>
                    public static string ExportingToEmail
                    {
                        get
                        {
                            return Strings.ResolveTranslation("ExportingToEmail",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Exporting to Email..."
                                });
                        }
                    }

                    /// <summary>
                    /// Exporting {0} blasts to {1}.:
                    /// </summary>
                    public static string ExportingBlastsToWithColon
                    {
                        get
                        {
                            // The colon is added after the unformatted template, so formatting
                            // this variant yields "Exporting 3 blasts to PDF.:" with the period
                            // and the colon side by side.
                            return ExportingBlastsTo + ":";
                        }
                    }

                    /// <summary>
                    /// Exporting {0} blasts to {1}.
                    /// </summary>
                    public static string ExportingBlastsTo
                    {
                        get
                        {
                            // The text holds two format slots, {0} and {1}, which callers fill
                            // with string.Format. Translations must keep both slots, or formatting
                            // fails at run time. For example, 3 and "PDF" give "Exporting 3 blasts
                            // to PDF.".
                            return Strings.ResolveTranslation("ExportingBlastsTo",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Exporting {0} blasts to {1}."
                                });
                        }
                    }

                    /// <summary>
                    /// No files were found to attach. This could indicate a problem with the PDF generation settings.:
                    /// </summary>
                    public static string NoFilesFoundToAttachWithColon
                    {
                        get
                        {
                            return NoFilesFoundToAttach + ":";
                        }
                    }

                    /// <summary>
                    /// No files were found to attach. This could indicate a problem with the PDF generation settings.
                    /// </summary>
                    public static string NoFilesFoundToAttach
                    {
                        get
                        {
                            return Strings.ResolveTranslation("NoFilesFoundToAttach",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "No files were found to attach. This could indicate a problem with the PDF generation settings."
                                });
                        }
                    }

                    /// <summary>
                    /// Unable to send the email. Would you like to try again?:
                    /// </summary>
                    public static string UnableToSendEmailWithColon
                    {
                        get
                        {
                            return UnableToSendEmail + ":";
                        }
                    }

                    /// <summary>
                    /// Unable to send the email. Would you like to try again?
                    /// </summary>
                    public static string UnableToSendEmail
                    {
                        get
                        {
                            return Strings.ResolveTranslation("UnableToSendEmail",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unable to send the email. Would you like to try again?"
                                });
                        }
                    }

                    /// <summary>
                    /// Would you like to view the files so that you can attach them to an email yourself?:
                    /// </summary>
                    public static string ViewFilesWithColon
                    {
                        get
                        {
                            return ViewFiles + ":";
                        }
                    }

                    /// <summary>
                    /// Would you like to view the files so that you can attach them to an email yourself?
                    /// </summary>
                    public static string ViewFiles
                    {
                        get
                        {
                            return Strings.ResolveTranslation("ViewFiles",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Would you like to view the files so that you can attach them to an email yourself?"
                                });
                        }
                    }

                    /// <summary>
                    /// Send Email:
                    /// </summary>
                    public static string SendEmailWithColon
                    {
                        get
                        {
                            return SendEmail + ":";
                        }
                    }

                    /// <summary>
                    /// Send Email
                    /// </summary>
                    public static string SendEmail
                    {
                        get
                        {
                            return Strings.ResolveTranslation("SendEmail",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Send Email"
                                });
                        }
                    }

                    /// <summary>
                    /// Unable to start a new mail message in Outlook. Please close any 'Compose Message' windows you may have open. Outlook may not be installed and setup, or it may be running poorly. Restarting your device may resolve this issue. If this doesn't resolve the issue, PDFCreator may not be installed or setup correctly. Please contact the help desk:
                    /// </summary>
                    public static string FailedToSendEmailMessageWithColon
                    {
                        get
                        {
                            return FailedToSendEmailMessage + ":";
                        }
                    }

                    /// <summary>
                    /// Unable to start a new mail message in Outlook. Please close any 'Compose Message' windows you may have open. Outlook may not be installed and setup, or it may be running poorly. Restarting your device may resolve this issue. If this doesn't resolve the issue, PDFCreator may not be installed or setup correctly. Please contact the help desk
                    /// </summary>
                    public static string FailedToSendEmailMessage
                    {
                        get
                        {
                            // The English text has no closing period, so the colon variant reads
                            // "...contact the help desk:". Any translation should match this if it
                            // is meant to be used with the colon.
                            return Strings.ResolveTranslation("FailedToSendEmailMessage",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unable to start a new mail message in Outlook. Please close any 'Compose Message' windows you may have open. Outlook may not be installed and setup, or it may be running poorly. Restarting your device may resolve this issue. If this doesn't resolve the issue, PDFCreator may not be installed or setup correctly. Please contact the help desk"
                                });
                        }
                    }

                    /// <summary>
                    /// Unable to connect to Notes. Please make sure Notes is running and try again.:
                    /// </summary>
                    public static string UnableToConnectToNotesWithColon
                    {
                        get
                        {
                            return UnableToConnectToNotes + ":";
                        }
                    }

                    /// <summary>
                    /// Unable to connect to Notes. Please make sure Notes is running and try again.
                    /// </summary>
                    public static string UnableToConnectToNotes
                    {
                        get
                        {
                            return Strings.ResolveTranslation("UnableToConnectToNotes",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unable to connect to Notes. Please make sure Notes is running and try again."
                                });
                        }
                    }

                    /// <summary>
                    /// Unable to start a new mail message in Notes. Please make sure Notes is running and try again.:
                    /// </summary>
                    public static string UnableToStartNewMailWithColon
                    {
                        get
                        {
                            return UnableToStartNewMail + ":";
                        }
                    }

                    /// <summary>
                    /// Unable to start a new mail message in Notes. Please make sure Notes is running and try again.
                    /// </summary>
                    public static string UnableToStartNewMail
                    {
                        get
                        {
                            return Strings.ResolveTranslation("UnableToStartNewMail",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unable to start a new mail message in Notes. Please make sure Notes is running and try again."
                                });
                        }
                    }

                    /// <summary>
                    /// Unable to create the Subject for the message in Notes. Please make sure Notes is running and try again.:
                    /// </summary>
                    public static string UnableToCreateSubjectWithColon
                    {
                        get
                        {
                            return UnableToCreateSubject + ":";
                        }
                    }

                    /// <summary>
                    /// Unable to create the Subject for the message in Notes. Please make sure Notes is running and try again.
                    /// </summary>
                    public static string UnableToCreateSubject
                    {
                        get
                        {
                            return Strings.ResolveTranslation("UnableToCreateSubject",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unable to create the Subject for the message in Notes. Please make sure Notes is running and try again."
                                });
                        }
                    }

                    /// <summary>
                    /// Unable to attach the reports to your new mail message in Notes.:
                    /// </summary>
                    public static string UnableToAttachReportsWithColon
                    {
                        get
                        {
                            return UnableToAttachReports + ":";
                        }
                    }

                    /// <summary>
                    /// Unable to attach the reports to your new mail message in Notes.
                    /// </summary>
                    public static string UnableToAttachReports
                    {
                        get
                        {
                            return Strings.ResolveTranslation("UnableToAttachReports",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unable to attach the reports to your new mail message in Notes."
                                });
                        }
                    }

                    /// <summary>
                    /// Unexpected error when attempting to send email to Notes.:
                    /// </summary>
                    public static string UnexpectedErrorSendingEmailWithColon
                    {
                        get
                        {
                            return UnexpectedErrorSendingEmail + ":";
                        }
                    }

                    /// <summary>
                    /// Unexpected error when attempting to send email to Notes.
                    /// </summary>
                    public static string UnexpectedErrorSendingEmail
                    {
                        get
                        {
                            return Strings.ResolveTranslation("UnexpectedErrorSendingEmail",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unexpected error when attempting to send email to Notes."
                                });
                        }
                    }

                    /// <summary>
                    /// The communication between EBR and Notes was lost. Please try again.:
                    /// </summary>
                    public static string CommunicationLostWithColon
                    {
                        get
                        {
                            return CommunicationLost + ":";
                        }
                    }

                    /// <summary>
                    /// The communication between EBR and Notes was lost. Please try again.
                    /// </summary>
                    public static string CommunicationLost
                    {
                        get
                        {
                            return Strings.ResolveTranslation("CommunicationLost",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "The communication between EBR and Notes was lost. Please try again."
                                });
                        }
                    }

                    /// <summary>
                    /// Exporting to BDX...:
                    /// </summary>
                    public static string ExportingToBDXWithColon
                    {
                        get
                        {
                            return ExportingToBDX + ":";
                        }
                    }

                    /// <summary>
                    /// Exporting to BDX...
                    /// </summary>
                    public static string ExportingToBDX
                    {
                        get
                        {
                            return Strings.ResolveTranslation("ExportingToBDX",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Exporting to BDX..."
                                });
                        }
                    }

                    /// <summary>
                    /// Exporting blast {0} of {1} to {2}:
                    /// </summary>
                    public static string ExportingBlast_0_Of_1_To_2_WithColon
                    {
                        get
                        {
                            // The key and the property names end in an underscore, and ":" is
                            // appended straight after the resolved text with no space.
                            return ExportingBlast_0_Of_1_To_2_ + ":";
                        }
                    }

                    /// <summary>
                    /// Exporting blast {0} of {1} to {2}
                    /// </summary>
                    public static string ExportingBlast_0_Of_1_To_2_
                    {
                        get
                        {
                            // There are three slots, {0} of {1} to {2}, and their order is fixed.
                            // For example, 2, 5 and "BDX" give "Exporting blast 2 of 5 to BDX".
                            return Strings.ResolveTranslation("ExportingBlast_0_Of_1_To_2_",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Exporting blast {0} of {1} to {2}"
                                });
                        }
                    }

                    /// <summary>
                    /// You must first assign a Drill Order before you can export.:
                    /// </summary>
                    public static string MustAssignDrillOrderWithColon
                    {
                        get
                        {
                            return MustAssignDrillOrder + ":";
                        }
                    }

                    /// <summary>
                    /// You must first assign a Drill Order before you can export.
                    /// </summary>
                    public static string MustAssignDrillOrder
                    {
                        get
                        {
                            return Strings.ResolveTranslation("MustAssignDrillOrder",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "You must first assign a Drill Order before you can export."
                                });
                        }
                    }

                    /// <summary>
                    /// You must first add Holes to the Pattern before exporting.:
                    /// </summary>
                    public static string MustAddHolesToPatternWithColon
                    {
                        get
                        {
                            return MustAddHolesToPattern + ":";
                        }
                    }

                    /// <summary>
                    /// You must first add Holes to the Pattern before exporting.
                    /// </summary>
                    public static string MustAddHolesToPattern
                    {
                        get
                        {
                            return Strings.ResolveTranslation("MustAddHolesToPattern",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "You must first add Holes to the Pattern before exporting."
                                });
                        }
                    }

                    /// <summary>
                    /// You must create a Pattern for the Blast before exporting.:
                    /// </summary>
                    public static string MustCreatePatternWithColon
                    {
                        get
                        {
                            return MustCreatePattern + ":";
                        }
                    }

                    /// <summary>
                    /// You must create a Pattern for the Blast before exporting.
                    /// </summary>
                    public static string MustCreatePattern
                    {
                        get
                        {
                            return Strings.ResolveTranslation("MustCreatePattern",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "You must create a Pattern for the Blast before exporting."
                                });
                        }
                    }

                    /// <summary>
                    /// Exporting to Vulcan...:
                    /// </summary>
                    public static string ExportingToVulcanWithColon
                    {
                        get
                        {
                            return ExportingToVulcan + ":";
                        }
                    }

                    /// <summary>
                    /// Exporting to Vulcan...
                    /// </summary>
                    public static string ExportingToVulcan
                    {
                        get
                        {
                            return Strings.ResolveTranslation("ExportingToVulcan",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Exporting to Vulcan..."
                                });
                        }
                    }

                    /// <summary>
                    /// Exporting to PDF...:
                    /// </summary>
                    public static string ExportingToPDFWithColon
                    {
                        get
                        {
                            return ExportingToPDF + ":";
                        }
                    }

                    /// <summary>
                    /// Exporting to PDF...
                    /// </summary>
                    public static string ExportingToPDF
                    {
                        get
                        {
                            return Strings.ResolveTranslation("ExportingToPDF",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Exporting to PDF..."
                                });
                        }
                    }

                    /// <summary>
                    /// Before exporting to PDF, you must save changes to the current blast.
                    /// 
                    /// Would you like to save changes now?:
                    /// </summary>
                    public static string SaveChangesBeforeExportToPDFWithColon
                    {
                        get
                        {
                            // With two lines of text, the colon lands after the question mark on
                            // the last line.
                            return SaveChangesBeforeExportToPDF + ":";
                        }
                    }

                    /// <summary>
                    /// Before exporting to PDF, you must save changes to the current blast.
                    /// 
                    /// Would you like to save changes now?
                    /// </summary>
                    public static string SaveChangesBeforeExportToPDF
                    {
                        get
                        {
                            // Environment.NewLine is joined at run time, so the blank line between
                            // the two sentences follows the platform line ending, which is CR LF
                            // on Windows. Stored translations have to carry their own line breaks.
                            return Strings.ResolveTranslation("SaveChangesBeforeExportToPDF",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Before exporting to PDF, you must save changes to the current blast." +
                                    System.Environment.NewLine +
                                    System.Environment.NewLine +
                                    "Would you like to save changes now?"
                                });
                        }
                    }

                    /// <summary>
                    /// Unloading current blast.:
                    /// </summary>
                    public static string UnloadingBlastWithColon
                    {
                        get
                        {
                            return UnloadingBlast + ":";
                        }
                    }

                    /// <summary>
                    /// Unloading current blast.
                    /// </summary>
                    public static string UnloadingBlast
                    {
                        get
                        {
                            return Strings.ResolveTranslation("UnloadingBlast",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unloading current blast."
                                });
                        }
                    }

                    /// <summary>
                    /// Unable to create the Vulcan report.:
                    /// </summary>
                    public static string UnableToCreateVulcanWithColon
                    {
                        get
                        {
                            return UnableToCreateVulcan + ":";
                        }
                    }

                    /// <summary>
                    /// Unable to create the Vulcan report.
                    /// </summary>
                    public static string UnableToCreateVulcan
                    {
                        get
                        {
                            return Strings.ResolveTranslation("UnableToCreateVulcan",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unable to create the Vulcan report."
                                });
                        }
                    }

                    /// <summary>
                    /// Finished exporting blast data to {0}:
                    /// </summary>
                    public static string FinishedExportingWithColon
                    {
                        get
                        {
                            return FinishedExporting + ":";
                        }
                    }

                    /// <summary>
                    /// Finished exporting blast data to {0}
                    /// </summary>
                    public static string FinishedExporting
                    {
                        get
                        {
                            // The single slot {0} is the export target. Callers must pass at least
                            // one argument to string.Format.
                            return Strings.ResolveTranslation("FinishedExporting",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Finished exporting blast data to {0}"
                                });
                        }
                    }

                    /// <summary>
                    /// Exporting to XYZ...:
                    /// </summary>
                    public static string ExportingToXYZWithColon
                    {
                        get
                        {
                            return ExportingToXYZ + ":";
                        }
                    }

                    /// <summary>
                    /// Exporting to XYZ...
                    /// </summary>
                    public static string ExportingToXYZ
                    {
                        get
                        {
                            // This uses the same one-key, one-English-item shape as the other
                            // properties in this class.
                            return Strings.ResolveTranslation("ExportingToXYZ",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Exporting to XYZ..."
                                });
                        }
                    }
                }
            }
        }
    }
}
