namespace DALDARA.EBR.Localization.Static
{
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;


    public static partial class Strings
    {
        /// <summary>
        /// Contains localized strings for the Initialization menu 
        /// </summary>
        public static partial class Initialization
        {
            public static partial class AppUpdate
            {
                /// <summary>English - "Checking for updates..."</summary>
                public static string StatusMessageWithColon => StatusMessage + ":";
                /// <summary>English - "Checking for updates..."</summary>
                public static string StatusMessage
                {
                    // The paired StatusMessageWithColon appends ":" after the text's own ellipsis.
                    // The English text "Checking for updates..." therefore becomes "Checking for
                    // updates...:".
                    get
                    {
                        // The key "StatusMessage" is also passed by DBUpdate, DBExists and
                        // DBAvailable. The call itself carries no class name, so this key text
                        // alone does not tell the four apart. Only the English fallback item
                        // differs between them.
                        return ResolveTranslation(
                               "StatusMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Checking for updates..."
                                   });
                    }
                }
                /// <summary>English - "Allow the download to complete, then close the program and run the downloaded .msi file to complete the update."</summary>
                public static string LicensedAppUpdateInstructionsWithColon => LicensedAppUpdateInstructions + ":";
                /// <summary>English - "Allow the download to complete, then close the program and run the downloaded .msi file to complete the update."</summary>
                public static string LicensedAppUpdateInstructions
                {
                    // LicensedAppUpdateInstructionsWithColon adds ":" after the closing full stop.
                    // The result ends in ".:", so it fits a heading better than running text.
                    get
                    {
                        // This is the English fallback for the key
                        // "LicensedAppUpdateInstructions". It is one long sentence with no line
                        // break, so any wrapping is left to the control that shows it.
                        return ResolveTranslation(
                               "LicensedAppUpdateInstructions",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Allow the download to complete, then close the program and run the downloaded .msi file to complete the update."
                                   });
                    }
                }
            }

            /// <summary>
            /// Every property in this class resolves on each read and keeps nothing between reads.
            /// Each read builds a new TranslationItem for ResolveTranslation. The English item is
            /// constant for the program, so only the string returned by ResolveTranslation can
            /// differ from one read to the next.
            /// </summary>
            public static class DBUpdate
            {
                /// <summary>English - "Check for Database Updates"</summary>
                public static string TitleWithColon => Title + ":";
                /// <summary>English - "Check for Database Updates"</summary>
                public static string Title
                {
                    get
                    {
                        // The key "Title" is also used by DBExists, DBAvailable and
                        // LicenseValidation, each with a different English fallback. Only the
                        // fallback item sets them apart in this call.
                        return ResolveTranslation(
                               "Title",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Check for Database Updates"
                                   });
                    }
                }
                /// <summary>English - "Database Update Failed"</summary>
                public static string DBUpdateFailedWithColon => DBUpdateFailed + ":";
                /// <summary>English - "Database Update Failed"</summary>
                public static string DBUpdateFailed
                {
                    get
                    {
                        return ResolveTranslation(
                               "DBUpdateFailed",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Database Update Failed"
                                   });
                    }
                }
                /// <summary>English - "A new version of {0} was recently installed on your computer but your database failed to upgrade with the following error:"</summary>
                public static string FailedToUpgradeHeaderWithColon => FailedToUpgradeHeader + ":";
                /// <summary>English - "A new version of {0} was recently installed on your computer but your database failed to upgrade with the following error:"</summary>
                public static string FailedToUpgradeHeader
                {
                    // The text stops at "the following error:". The error detail has to be shown
                    // after it by whoever displays this header.
                    get
                    {
                        // The English text holds a {0} placeholder and ends with a colon, so the
                        // caller has to run it through string.Format. For example, the argument
                        // "EBR" gives "A new version of EBR was recently installed ...".
                        // FailedToUpgradeHeaderWithColon then ends in "::", because the text
                        // already ends in ":".
                        return ResolveTranslation(
                               "FailedToUpgradeHeader",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "A new version of {0} was recently installed on your computer but your database failed to upgrade with the following error:"
                                   });
                    }
                }
                /// <summary>English - "Database Not Up To Date"</summary>
                public static string DatabaseNotUpToDateWithColon => DatabaseNotUpToDate + ":";
                /// <summary>English - "Database Not Up To Date"</summary>
                public static string DatabaseNotUpToDate
                {
                    get
                    {
                        return ResolveTranslation(
                               "DatabaseNotUpToDate",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Database Not Up To Date"
                                   });
                    }
                }
                /// <summary>English - "The database is not up to date for the version of {0} you are running."</summary>
                public static string DBNotUpToDateMessageWithColon => DBNotUpToDateMessage + ":";
                /// <summary>English - "The database is not up to date for the version of {0} you are running."</summary>
                public static string DBNotUpToDateMessage
                {
                    get
                    {
                        // The English text holds a {0} placeholder for string.Format. If it is
                        // shown without formatting, the literal "{0}" appears to the user. The
                        // WithColon form keeps the placeholder, so formatting still works on it:
                        // "... of {0} you are running.:".
                        return ResolveTranslation(
                               "DBNotUpToDateMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The database is not up to date for the version of {0} you are running."
                                   });
                    }
                }
                /// <summary>English - "Local Database Version"</summary>
                public static string LocalDatabaseVersionWithColon => LocalDatabaseVersion + ":";
                /// <summary>English - "Local Database Version"</summary>
                public static string LocalDatabaseVersion
                {
                    get
                    {
                        // This is a label, and it is meant to be paired with a version value shown
                        // elsewhere. In that setting LocalDatabaseVersionWithColon gives "Local
                        // Database Version:".
                        return ResolveTranslation(
                               "LocalDatabaseVersion",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Local Database Version"
                                   });
                    }
                }
                /// <summary>English - "Expected Database Version"</summary>
                public static string ExpectedDatabaseVersionWithColon => ExpectedDatabaseVersion + ":";
                /// <summary>English - "Expected Database Version"</summary>
                public static string ExpectedDatabaseVersion
                {
                    get
                    {
                        // This pairs with LocalDatabaseVersion in the same way.
                        // ExpectedDatabaseVersionWithColon gives "Expected Database Version:".
                        return ResolveTranslation(
                               "ExpectedDatabaseVersion",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Expected Database Version"
                                   });
                    }
                }
                /// <summary>English - "Your database should have been upgraded to the newest version automatically.&#xD;&#xA;Please contact support staff for assistance in resolving this issue."</summary>
                public static string DBNotUpgradedWithColon => DBNotUpgraded + ":";
                /// <summary>English - "Your database should have been upgraded to the newest version automatically.&#xD;&#xA;Please contact support staff for assistance in resolving this issue."</summary>
                public static string DBNotUpgraded
                {
                    // DBNotUpgradedWithColon adds ":" after "...resolving this issue.", and the
                    // colon lands on the second line of the text.
                    get
                    {
                        // Environment.NewLine on Windows is CR LF. That matches the &#xD;&#xA;
                        // shown in the summary, so the fallback becomes two lines. Translations
                        // are resolved by ResolveTranslation, so they may break the text
                        // differently.
                        return ResolveTranslation(
                               "DBNotUpgraded",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Your database should have been upgraded to the newest version automatically." + Environment.NewLine + "Please contact support staff for assistance in resolving this issue."
                                   });
                    }
                }
                /// <summary>English - "Invalid Database State"</summary>
                public static string InvalidDatabaseStateWithColon => InvalidDatabaseState + ":";
                /// <summary>English - "Invalid Database State"</summary>
                public static string InvalidDatabaseState
                {
                    get
                    {
                        return ResolveTranslation(
                               "InvalidDatabaseState",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Invalid Database State"
                                   });
                    }
                }
                /// <summary>English - "The database is in an invalid state or has become corrupted. You cannot use {0} until this problem is resolved."</summary>
                public static string InvalidStateMessageWithColon => InvalidStateMessage + ":";
                /// <summary>English - "The database is in an invalid state or has become corrupted. You cannot use {0} until this problem is resolved."</summary>
                public static string InvalidStateMessage
                {
                    get
                    {
                        // The English text holds a {0} placeholder for string.Format. Without
                        // formatting, the user sees "You cannot use {0}".
                        return ResolveTranslation(
                               "InvalidStateMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The database is in an invalid state or has become corrupted. You cannot use {0} until this problem is resolved."
                                   });
                    }
                }
                /// <summary>English - "Database Update Succeeded"</summary>
                public static string DatabaseUpdateSucceededWithColon => DatabaseUpdateSucceeded + ":";
                /// <summary>English - "Database Update Succeeded"</summary>
                public static string DatabaseUpdateSucceeded
                {
                    get
                    {
                        return ResolveTranslation(
                               "DatabaseUpdateSucceeded",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Database Update Succeeded"
                                   });
                    }
                }
                /// <summary>English - "{0} recently received an update. Your database has been successfully upgraded."</summary>
                public static string UpdateSucceededHeaderWithColon => UpdateSucceededHeader + ":";
                /// <summary>English - "{0} recently received an update. Your database has been successfully upgraded."</summary>
                public static string UpdateSucceededHeader
                {
                    get
                    {
                        // The English text opens with the {0} placeholder. String.Format with the
                        // name "EBR" gives "EBR recently received an update. Your database has
                        // been successfully upgraded."
                        return ResolveTranslation(
                               "UpdateSucceededHeader",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "{0} recently received an update. Your database has been successfully upgraded."
                                   });
                    }
                }
                /// <summary>English - "Database Is Up To Date"</summary>
                public static string DatabaseUpToDateWithColon => DatabaseUpToDate + ":";
                /// <summary>English - "Database Is Up To Date"</summary>
                public static string DatabaseUpToDate
                {
                    get
                    {
                        return ResolveTranslation(
                               "DatabaseUpToDate",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Database Is Up To Date"
                                   });
                    }
                }
                /// <summary>English - "Checking for database updates..."</summary>
                public static string StatusMessageWithColon => StatusMessage + ":";
                /// <summary>English - "Checking for database updates..."</summary>
                public static string StatusMessage
                {
                    // As in AppUpdate, the WithColon variant gives "Checking for database
                    // updates...:".
                    get
                    {
                        // The key "StatusMessage" matches AppUpdate's key, but the English
                        // fallback differs: "Checking for database updates...".
                        return ResolveTranslation(
                               "StatusMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Checking for database updates..."
                                   });
                    }
                }
            }

            /// <summary>
            /// The strings here cover the check that finds the database file and, if needed,
            /// creates it. Several entries come in title and message pairs, such as
            /// CreateDatabaseFailed with CreateDatabaseFailedMessage.
            /// </summary>
            public static class DBExists
            {
                /// <summary>English - "Verify Database Exists"</summary>
                public static string TitleWithColon => Title + ":";
                /// <summary>English - "Verify Database Exists"</summary>
                public static string Title
                {
                    get
                    {
                        // The key "Title" is shared with other classes in this file. The English
                        // fallback here is "Verify Database Exists".
                        return ResolveTranslation(
                               "Title",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Verify Database Exists"
                                   });
                    }
                }
                /// <summary>English - "Database Exists"</summary>
                public static string DatabaseExistsWithColon => DatabaseExists + ":";
                /// <summary>English - "Database Exists"</summary>
                public static string DatabaseExists
                {
                    get
                    {
                        return ResolveTranslation(
                               "DatabaseExists",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Database Exists"
                                   });
                    }
                }
                /// <summary>English - "The application was able to find the database file for {0}."</summary>
                public static string DBExistsMessageWithColon => DBExistsMessage + ":";
                /// <summary>English - "The application was able to find the database file for {0}."</summary>
                public static string DBExistsMessage
                {
                    get
                    {
                        // The English text holds a {0} placeholder for string.Format. For example,
                        // "EBR" gives "The application was able to find the database file for
                        // EBR."
                        return ResolveTranslation(
                               "DBExistsMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The application was able to find the database file for {0}."
                                   });
                    }
                }
                /// <summary>English - "Database Not Found"</summary>
                public static string DBNotFoundWithColon => DBNotFound + ":";
                /// <summary>English - "Database Not Found"</summary>
                public static string DBNotFound
                {
                    get
                    {
                        return ResolveTranslation(
                               "DBNotFound",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Database Not Found"
                                   });
                    }
                }
                /// <summary>English - "Your local database does not exist or was not found.&#xD;&#xA;Click the Create Database button to create the local database now."</summary>
                public static string NotFoundHeaderWithColon => NotFoundHeader + ":";
                /// <summary>English - "Your local database does not exist or was not found.&#xD;&#xA;Click the Create Database button to create the local database now."</summary>
                public static string NotFoundHeader
                {
                    // NotFoundHeaderWithColon adds ":" after the second sentence's closing full
                    // stop.
                    get
                    {
                        // The two sentences are joined with Environment.NewLine, so they show as
                        // two lines. The second line names a button, so its wording has to stay
                        // matched to the label CreateDatabase returns.
                        return ResolveTranslation(
                               "NotFoundHeader",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Your local database does not exist or was not found." + Environment.NewLine + "Click the Create Database button to create the local database now."
                                   });
                    }
                }
                /// <summary>English - "Note: Only use the Create Database action if you fully understand the ramifications.&#xD;&#xA;If you have used this application in the past and are now getting this message, call the help desk and do not attempt to create a new database on your own."</summary>
                public static string NotFoundMessageWithColon => NotFoundMessage + ":";
                /// <summary>English - "Note: Only use the Create Database action if you fully understand the ramifications.&#xD;&#xA;If you have used this application in the past and are now getting this message, call the help desk and do not attempt to create a new database on your own."</summary>
                public static string NotFoundMessage
                {
                    get
                    {
                        // The two parts are joined with Environment.NewLine. The first part starts
                        // with "Note:", so this text already carries its own colon.
                        // NotFoundMessageWithColon adds another colon at the very end.
                        return ResolveTranslation(
                               "NotFoundMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Note: Only use the Create Database action if you fully understand the ramifications." + Environment.NewLine + "If you have used this application in the past and are now getting this message, call the help desk and do not attempt to create a new database on your own."
                                   });
                    }
                }
                /// <summary>English - "Create Database"</summary>
                public static string CreateDatabaseWithColon => CreateDatabase + ":";
                /// <summary>English - "Create Database"</summary>
                public static string CreateDatabase
                {
                    get
                    {
                        // The text NotFoundHeader quotes in its English fallback is "Create
                        // Database". Changing this fallback alone leaves that quoted text
                        // unchanged.
                        return ResolveTranslation(
                               "CreateDatabase",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Create Database"
                                   });
                    }
                }
                /// <summary>English - "The local database was created successfully.&#xD;&#xA;Please click Continue to resume the initialization process."</summary>
                public static string SuccessMessageWithColon => SuccessMessage + ":";
                /// <summary>English - "The local database was created successfully.&#xD;&#xA;Please click Continue to resume the initialization process."</summary>
                public static string SuccessMessage
                {
                    get
                    {
                        // The English text refers to a button by the name "Continue", and that
                        // label does not come from this class. The two sentences are split with
                        // Environment.NewLine.
                        return ResolveTranslation(
                               "SuccessMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The local database was created successfully." + Environment.NewLine + "Please click Continue to resume the initialization process."
                                   });
                    }
                }
                /// <summary>English - "Create Database Succeeded"</summary>
                public static string CreateDatabaseSucceededWithColon => CreateDatabaseSucceeded + ":";
                /// <summary>English - "Create Database Succeeded"</summary>
                public static string CreateDatabaseSucceeded
                {
                    get
                    {
                        return ResolveTranslation(
                               "CreateDatabaseSucceeded",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Create Database Succeeded"
                                   });
                    }
                }
                /// <summary>English - "The database was created successfully."</summary>
                public static string DatabaseCreatedSuccessfullyWithColon => DatabaseCreatedSuccessfully + ":";
                /// <summary>English - "The database was created successfully."</summary>
                public static string DatabaseCreatedSuccessfully
                {
                    get
                    {
                        // The English text is a full sentence ending in a full stop, unlike the
                        // title CreateDatabaseSucceeded. Its WithColon form ends in ".:".
                        return ResolveTranslation(
                               "DatabaseCreatedSuccessfully",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The database was created successfully."
                                   });
                    }
                }
                /// <summary>English - "Create Database Failed"</summary>
                public static string CreateDatabaseFailedWithColon => CreateDatabaseFailed + ":";
                /// <summary>English - "Create Database Failed"</summary>
                public static string CreateDatabaseFailed
                {
                    get
                    {
                        return ResolveTranslation(
                               "CreateDatabaseFailed",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Create Database Failed"
                                   });
                    }
                }
                /// <summary>English - "The database was still not found. Please contact support for assistance."</summary>
                public static string CreateDatabaseFailedMessageWithColon => CreateDatabaseFailedMessage + ":";
                /// <summary>English - "The database was still not found. Please contact support for assistance."</summary>
                public static string CreateDatabaseFailedMessage
                {
                    get
                    {
                        // This is the message paired with the CreateDatabaseFailed title in its
                        // English text. It says the file "was still not found", which describes
                        // the state after a creation attempt.
                        return ResolveTranslation(
                               "CreateDatabaseFailedMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The database was still not found. Please contact support for assistance."
                                   });
                    }
                }
                /// <summary>English - "Create Database?"</summary>
                public static string CreateDatabaseQuestionTitleWithColon => CreateDatabaseQuestionTitle + ":";
                /// <summary>English - "Create Database?"</summary>
                public static string CreateDatabaseQuestionTitle
                {
                    get
                    {
                        // The English title already ends in "?".
                        // CreateDatabaseQuestionTitleWithColon gives "Create Database?:".
                        return ResolveTranslation(
                               "CreateDatabaseQuestionTitle",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Create Database?"
                                   });
                    }
                }
                /// <summary>English - "Are you sure you want to create a new local database?"</summary>
                public static string CreateDatabaseQuestionMessageWithColon => CreateDatabaseQuestionMessage + ":";
                /// <summary>English - "Are you sure you want to create a new local database?"</summary>
                public static string CreateDatabaseQuestionMessage
                {
                    get
                    {
                        // The English text is a yes-or-no question, and it pairs with
                        // CreateDatabaseQuestionTitle.
                        return ResolveTranslation(
                               "CreateDatabaseQuestionMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Are you sure you want to create a new local database?"
                                   });
                    }
                }
                /// <summary>English - "The database creation process did not complete successfully. Your local database has not been created."</summary>
                public static string CreateDatabaseFailedMessage2WithColon => CreateDatabaseFailedMessage2 + ":";
                /// <summary>English - "The database creation process did not complete successfully. Your local database has not been created."</summary>
                public static string CreateDatabaseFailedMessage2
                {
                    get
                    {
                        // This is a second failure text. CreateDatabaseFailedMessage says the file
                        // was still missing, while this one says the creation process did not
                        // complete.
                        return ResolveTranslation(
                               "CreateDatabaseFailedMessage2",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The database creation process did not complete successfully. Your local database has not been created."
                                   });
                    }
                }
                /// <summary>English - "Create Database Canceled"</summary>
                public static string CreateDatabaseCanceledWithColon => CreateDatabaseCanceled + ":";
                /// <summary>English - "Create Database Canceled"</summary>
                public static string CreateDatabaseCanceled
                {
                    get
                    {
                        // This is the title paired with CreateDatabaseCanceledMessage.
                        return ResolveTranslation(
                               "CreateDatabaseCanceled",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Create Database Canceled"
                                   });
                    }
                }
                /// <summary>English - "The database creation process was canceled. Your local database has not been created."</summary>
                public static string CreateDatabaseCanceledMessageWithColon => CreateDatabaseCanceledMessage + ":";
                /// <summary>English - "The database creation process was canceled. Your local database has not been created."</summary>
                public static string CreateDatabaseCanceledMessage
                {
                    get
                    {
                        // The English text is the cancel case, set apart from the failure texts
                        // CreateDatabaseFailedMessage and CreateDatabaseFailedMessage2.
                        return ResolveTranslation(
                               "CreateDatabaseCanceledMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The database creation process was canceled. Your local database has not been created."
                                   });
                    }
                }
                /// <summary>English - "Verifying database exists..."</summary>
                public static string StatusMessageWithColon => StatusMessage + ":";
                /// <summary>English - "Verifying database exists..."</summary>
                public static string StatusMessage
                {
                    get
                    {
                        // The key "StatusMessage" is shared with AppUpdate, DBUpdate and
                        // DBAvailable. The English fallback here is "Verifying database
                        // exists...".
                        return ResolveTranslation(
                               "StatusMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Verifying database exists..."
                                   });
                    }
                }
            }

            /// <summary>
            /// The strings here cover connecting to a database file that DBExists has already
            /// found. FailedMessage says so in its English text: "Your database exists but...".
            /// </summary>
            public static class DBAvailable
            {
                /// <summary>English - "Verify Database Is Available"</summary>
                public static string TitleWithColon => Title + ":";
                /// <summary>English - "Verify Database Is Available"</summary>
                public static string Title
                {
                    get
                    {
                        // The key "Title" is shared across classes. The English fallback here is
                        // "Verify Database Is Available".
                        return ResolveTranslation(
                               "Title",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Verify Database Is Available"
                                   });
                    }
                }
                /// <summary>English - "Database Available"</summary>
                public static string DatabaseAvailableWithColon => DatabaseAvailable + ":";
                /// <summary>English - "Database Available"</summary>
                public static string DatabaseAvailable
                {
                    get
                    {
                        return ResolveTranslation(
                               "DatabaseAvailable",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Database Available"
                                   });
                    }
                }
                /// <summary>English - "Database Not Available"</summary>
                public static string DatabaseNotAvailableWithColon => DatabaseNotAvailable + ":";
                /// <summary>English - "Database Not Available"</summary>
                public static string DatabaseNotAvailable
                {
                    get
                    {
                        return ResolveTranslation(
                               "DatabaseNotAvailable",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Database Not Available"
                                   });
                    }
                }
                /// <summary>English - "Your database exists but the application was unable to establish a connection to the local database {0}. The database may be corrupted.&#xD;&#xA;Please connect your computer to the internet and contact the help desk for assistance."</summary>
                public static string FailedMessageWithColon => FailedMessage + ":";
                /// <summary>English - "Your database exists but the application was unable to establish a connection to the local database {0}. The database may be corrupted.&#xD;&#xA;Please connect your computer to the internet and contact the help desk for assistance."</summary>
                public static string FailedMessage
                {
                    // FailedMessageWithColon adds ":" at the end of the second line, after "for
                    // assistance.".
                    get
                    {
                        // The {0} placeholder sits in the first sentence, ahead of
                        // Environment.NewLine. String.Format with "local.db" gives "...the local
                        // database local.db. The database may be corrupted." followed by a line
                        // break and the help desk line.
                        return ResolveTranslation(
                               "FailedMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Your database exists but the application was unable to establish a connection to the local database {0}. The database may be corrupted." + Environment.NewLine + "Please connect your computer to the internet and contact the help desk for assistance."
                                   });
                    }
                }
                /// <summary>English - "The application successfully established a connection with database {0}."</summary>
                public static string ConnectionSuccessMessageWithColon => ConnectionSuccessMessage + ":";
                /// <summary>English - "The application successfully established a connection with database {0}."</summary>
                public static string ConnectionSuccessMessage
                {
                    get
                    {
                        // The English text holds a {0} placeholder for the database name, to be
                        // filled with string.Format.
                        return ResolveTranslation(
                               "ConnectionSuccessMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The application successfully established a connection with database {0}."
                                   });
                    }
                }
                /// <summary>English - "Verifying database is available..."</summary>
                public static string StatusMessageWithColon => StatusMessage + ":";
                /// <summary>English - "Verifying database is available..."</summary>
                public static string StatusMessage
                {
                    get
                    {
                        // The key "StatusMessage" is shared with the other classes. The English
                        // fallback here is "Verifying database is available...".
                        return ResolveTranslation(
                               "StatusMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Verifying database is available..."
                                   });
                    }
                }
            }

            public static partial class LicenseValidation
            {
                /// <summary>English - "License Validation"</summary>
                public static string TitleWithColon => Title + ":";
                /// <summary>English - "License Validation"</summary>
                public static string Title
                {
                    get
                    {
                        // The key "Title" is shared across classes. The English fallback here is
                        // "License Validation".
                        return ResolveTranslation(
                               "Title",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "License Validation"
                                   });
                    }
                }
                /// <summary>English - "License Validation Failed"</summary>
                public static string LicenseValidationFailedWithColon => LicenseValidationFailed + ":";
                /// <summary>English - "License Validation Failed"</summary>
                public static string LicenseValidationFailed
                {
                    get
                    {
                        return ResolveTranslation(
                               "LicenseValidationFailed",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "License Validation Failed"
                                   });
                    }
                }
                /// <summary>English - "License Validation Succeeded"</summary>
                public static string LicenseValidationSucceededWithColon => LicenseValidationSucceeded + ":";
                /// <summary>English - "License Validation Succeeded"</summary>
                public static string LicenseValidationSucceeded
                {
                    get
                    {
                        return ResolveTranslation(
                               "LicenseValidationSucceeded",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "License Validation Succeeded"
                                   });
                    }
                }
                /// <summary>English - "You have a valid license for this application."</summary>
                public static string YouHaveValidLicenseWithColon => YouHaveValidLicense + ":";
                /// <summary>English - "You have a valid license for this application."</summary>
                public static string YouHaveValidLicense
                {
                    get
                    {
                        return ResolveTranslation(
                               "YouHaveValidLicense",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "You have a valid license for this application."
                                   });
                    }
                }
                /// <summary>English - "The license key on this computer is invalid or may be corrupted. This could occur if certain hardware changes were made to your computer or if you attempted to modify the license.&#xD;&#xA;&#xD;&#xA;You must request a new license to continue using the application."</summary>
                public static string InvalidLicenseMessageWithColon => InvalidLicenseMessage + ":";
                /// <summary>English - "The license key on this computer is invalid or may be corrupted. This could occur if certain hardware changes were made to your computer or if you attempted to modify the license.&#xD;&#xA;&#xD;&#xA;You must request a new license to continue using the application."</summary>
                public static string InvalidLicenseMessage
                {
                    get
                    {
                        // Environment.NewLine appears twice, which leaves a blank line before the
                        // last sentence. On Windows that is CR LF CR LF, matching the summary.
                        // InvalidLicenseMessageWithColon adds ":" after "...the application.".
                        return ResolveTranslation(
                               "InvalidLicenseMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The license key on this computer is invalid or may be corrupted. This could occur if certain hardware changes were made to your computer or if you attempted to modify the license." + Environment.NewLine + Environment.NewLine + "You must request a new license to continue using the application."
                                   });
                    }
                }
                /// <summary>English - "License Expires Soon"</summary>
                public static string LicenseExpiresSoonWithColon => LicenseExpiresSoon + ":";
                /// <summary>English - "License Expires Soon"</summary>
                public static string LicenseExpiresSoon
                {
                    get
                    {
                        // This is a title only. The number of days is carried by
                        // YourLicenseWillExpire, not by this text.
                        return ResolveTranslation(
                               "LicenseExpiresSoon",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "License Expires Soon"
                                   });
                    }
                }
                /// <summary>English - "Welcome to {0}"</summary>
                public static string WelcomeWithColon => Welcome + ":";
                /// <summary>English - "Welcome to {0}"</summary>
                public static string Welcome
                {
                    get
                    {
                        // The English text holds a {0} placeholder. String.Format with "EBR" gives
                        // "Welcome to EBR". WelcomeWithColon gives "Welcome to {0}:", which
                        // formats to "Welcome to EBR:".
                        return ResolveTranslation(
                               "Welcome",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Welcome to {0}"
                                   });
                    }
                }
                /// <summary>English - "To get started, you can either enter an invitation code if you have one, or you can submit a new license request. With your computer online, please enter the following information and click Register."</summary>
                public static string GetStartedMessageWithColon => GetStartedMessage + ":";
                /// <summary>English - "To get started, you can either enter an invitation code if you have one, or you can submit a new license request. With your computer online, please enter the following information and click Register."</summary>
                public static string GetStartedMessage
                {
                    get
                    {
                        // The English text names a button "Register", which is the same text
                        // Register returns. The two are resolved under separate keys, so a
                        // translation can change one without the other.
                        return ResolveTranslation(
                               "GetStartedMessage",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "To get started, you can either enter an invitation code if you have one, or you can submit a new license request. With your computer online, please enter the following information and click Register."
                                   });
                    }
                }
                /// <summary>English - "Name"</summary>
                public static string NameWithColon => Name + ":";
                /// <summary>English - "Name"</summary>
                public static string Name
                {
                    get
                    {
                        // The key "Name" is a general word. The English fallback is the field
                        // label, and NameWithColon gives "Name:".
                        return ResolveTranslation(
                               "Name",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Name"
                                   });
                    }
                }
                /// <summary>English - "Email"</summary>
                public static string EmailWithColon => Email + ":";
                /// <summary>English - "Email"</summary>
                public static string Email
                {
                    get
                    {
                        return ResolveTranslation(
                               "Email",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Email"
                                   });
                    }
                }
                /// <summary>English - "Phone Number"</summary>
                public static string PhoneNumberWithColon => PhoneNumber + ":";
                /// <summary>English - "Phone Number"</summary>
                public static string PhoneNumber
                {
                    get
                    {
                        return ResolveTranslation(
                               "PhoneNumber",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Phone Number"
                                   });
                    }
                }
                /// <summary>English - "Company"</summary>
                public static string CompanyWithColon => Company + ":";
                /// <summary>English - "Company"</summary>
                public static string Company
                {
                    get
                    {
                        return ResolveTranslation(
                               "Company",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Company"
                                   });
                    }
                }
                /// <summary>English - "Reason for Request"</summary>
                public static string ReasonWithColon => Reason + ":";
                /// <summary>English - "Reason for Request"</summary>
                public static string Reason
                {
                    get
                    {
                        // The key is "Reason", but the English fallback is "Reason for Request".
                        // ReasonWithColon gives "Reason for Request:".
                        return ResolveTranslation(
                               "Reason",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Reason for Request"
                                   });
                    }
                }
                /// <summary>English - "Register"</summary>
                public static string RegisterWithColon => Register + ":";
                /// <summary>English - "Register"</summary>
                public static string Register
                {
                    get
                    {
                        // LicenseValidation's GetStartedMessage quotes this text in its English
                        // fallback.
                        return ResolveTranslation(
                               "Register",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Register"
                                   });
                    }
                }
                /// <summary>English - "Name is required."</summary>
                public static string NameIsRequiredWithColon => NameIsRequired + ":";
                /// <summary>English - "Name is required."</summary>
                public static string NameIsRequired
                {
                    get
                    {
                        // This is a validation message with its own full stop, so
                        // NameIsRequiredWithColon ends in ".:". The same holds for
                        // EmailIsRequired, PhoneNumberIsRequired and CompanyIsRequired below.
                        return ResolveTranslation(
                               "NameIsRequired",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Name is required."
                                   });
                    }
                }
                /// <summary>English - "Email is required."</summary>
                public static string EmailIsRequiredWithColon => EmailIsRequired + ":";
                /// <summary>English - "Email is required."</summary>
                public static string EmailIsRequired
                {
                    get
                    {
                        return ResolveTranslation(
                               "EmailIsRequired",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Email is required."
                                   });
                    }
                }
                /// <summary>English - "Phone number is required."</summary>
                public static string PhoneNumberIsRequiredWithColon => PhoneNumberIsRequired + ":";
                /// <summary>English - "Phone number is required."</summary>
                public static string PhoneNumberIsRequired
                {
                    get
                    {
                        return ResolveTranslation(
                               "PhoneNumberIsRequired",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Phone number is required."
                                   });
                    }
                }
                /// <summary>English - "Company is required."</summary>
                public static string CompanyIsRequiredWithColon => CompanyIsRequired + ":";
                /// <summary>English - "Company is required."</summary>
                public static string CompanyIsRequired
                {
                    get
                    {
                        return ResolveTranslation(
                               "CompanyIsRequired",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Company is required."
                                   });
                    }
                }
                /// <summary>English - "The license key is in an invalid format."</summary>
                public static string InvalidFormatLicenseKeyWithColon => InvalidFormatLicenseKey + ":";
                /// <summary>English - "The license key is in an invalid format."</summary>
                public static string InvalidFormatLicenseKey
                {
                    get
                    {
                        // The English text covers a key that is present but badly formed. An empty
                        // key has its own text in LicenseKeyRequired.
                        return ResolveTranslation(
                               "InvalidFormatLicenseKey",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The license key is in an invalid format."
                                   });
                    }
                }
                /// <summary>English - "The email is in an invalid format."</summary>
                public static string EmailIsInvalidWithColon => EmailIsInvalid + ":";
                /// <summary>English - "The email is in an invalid format."</summary>
                public static string EmailIsInvalid
                {
                    get
                    {
                        return ResolveTranslation(
                               "EmailIsInvalid",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The email is in an invalid format."
                                   });
                    }
                }
                /// <summary>English - "The license key is required."</summary>
                public static string LicenseKeyRequiredWithColon => LicenseKeyRequired + ":";
                /// <summary>English - "The license key is required."</summary>
                public static string LicenseKeyRequired
                {
                    get
                    {
                        // The English text covers a missing key, while InvalidFormatLicenseKey
                        // covers a key that is present.
                        return ResolveTranslation(
                               "LicenseKeyRequired",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The license key is required."
                                   });
                    }
                }
                /// <summary>English - "License Renewal"</summary>
                public static string LicenseRenewalWithColon => LicenseRenewal + ":";
                /// <summary>English - "License Renewal"</summary>
                public static string LicenseRenewal
                {
                    get
                    {
                        return ResolveTranslation(
                               "LicenseRenewal",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "License Renewal"
                                   });
                    }
                }
                /// <summary>English - "To renew your license, please confirm the following information is correct then click Renew License."</summary>
                public static string LicenseRenewalInstructionsWithColon => LicenseRenewalInstructions + ":";
                /// <summary>English - "To renew your license, please confirm the following information is correct then click Renew License."</summary>
                public static string LicenseRenewalInstructions
                {
                    get
                    {
                        // The English text names a button "Renew License", which is the text
                        // RenewLicense returns. Each is resolved under its own key.
                        return ResolveTranslation(
                               "LicenseRenewalInstructions",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "To renew your license, please confirm the following information is correct then click Renew License."
                                   });
                    }
                }
                /// <summary>English - "License Expired"</summary>
                public static string LicenseExpiredWithColon => LicenseExpired + ":";
                /// <summary>English - "License Expired"</summary>
                public static string LicenseExpired
                {
                    get
                    {
                        return ResolveTranslation(
                               "LicenseExpired",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "License Expired"
                                   });
                    }
                }
                /// <summary>English - "Your license has expired."</summary>
                public static string YourLicenseExpiredWithColon => YourLicenseExpired + ":";
                /// <summary>English - "Your license has expired."</summary>
                public static string YourLicenseExpired
                {
                    get
                    {
                        return ResolveTranslation(
                               "YourLicenseExpired",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Your license has expired."
                                   });
                    }
                }
                /// <summary>English - "You can submit a request to renew your license."</summary>
                public static string YouCanSubmitRenewalRequestWithColon => YouCanSubmitRenewalRequest + ":";
                /// <summary>English - "You can submit a request to renew your license."</summary>
                public static string YouCanSubmitRenewalRequest
                {
                    get
                    {
                        return ResolveTranslation(
                               "YouCanSubmitRenewalRequest",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "You can submit a request to renew your license."
                                   });
                    }
                }
                /// <summary>English - "Renew License"</summary>
                public static string RenewLicenseWithColon => RenewLicense + ":";
                /// <summary>English - "Renew License"</summary>
                public static string RenewLicense
                {
                    get
                    {
                        return ResolveTranslation(
                               "RenewLicense",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Renew License"
                                   });
                    }
                }
                /// <summary>English - "Your license will expire in {0} days."</summary>
                public static string YourLicenseWillExpireWithColon => YourLicenseWillExpire + ":";
                /// <summary>English - "Your license will expire in {0} days."</summary>
                public static string YourLicenseWillExpire
                {
                    // YourLicenseWillExpireWithColon gives "Your license will expire in {0}
                    // days.:" and still formats the same way.
                    get
                    {
                        // The English text holds a {0} placeholder for the number of days.
                        // String.Format with 14 gives "Your license will expire in 14 days." The
                        // plural "days" is fixed, so 1 gives "1 days".
                        return ResolveTranslation(
                               "YourLicenseWillExpire",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Your license will expire in {0} days."
                                   });
                    }
                }
                /// <summary>English - "License Key"</summary>
                public static string LicenseKeyWithColon => LicenseKey + ":";
                /// <summary>English - "License Key"</summary>
                public static string LicenseKey
                {
                    get
                    {
                        return ResolveTranslation(
                               "LicenseKey",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "License Key"
                                   });
                    }
                }
                /// <summary>English - "Import License from File"</summary>
                public static string ImportLicenseWithColon => ImportLicense + ":";
                /// <summary>English - "Import License from File"</summary>
                public static string ImportLicense
                {
                    get
                    {
                        // The key "ImportLicense" maps to the English "Import License from File".
                        // The key and the visible text differ, so search by key when tracing its
                        // use.
                        return ResolveTranslation(
                               "ImportLicense",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Import License from File"
                                   });
                    }
                }
                /// <summary>English - "No Internet Connection"</summary>
                public static string NoInternetConnectionWithColon => NoInternetConnection + ":";
                /// <summary>English - "No Internet Connection"</summary>
                public static string NoInternetConnection
                {
                    get
                    {
                        return ResolveTranslation(
                               "NoInternetConnection",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "No Internet Connection"
                                   });
                    }
                }
                /// <summary>English - "Server Not Reachable"</summary>
                public static string ServerNotReachableWithColon => ServerNotReachable + ":";
                /// <summary>English - "Server Not Reachable"</summary>
                public static string ServerNotReachable
                {
                    get
                    {
                        return ResolveTranslation(
                               "ServerNotReachable",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Server Not Reachable"
                                   });
                    }
                }
                /// <summary>English - "Application Outdated"</summary>
                public static string ApplicationOutdatedWithColon => ApplicationOutdated + ":";
                /// <summary>English - "Application Outdated"</summary>
                public static string ApplicationOutdated
                {
                    get
                    {
                        // The key and the English fallback are both "Application Outdated".
                        return ResolveTranslation(
                               "ApplicationOutdated",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Application Outdated"
                                   });
                    }
                }
                /// <summary>English - "The application needs to be online in order to complete the current operation."</summary>
                public static string ServerConnectionRequiredFootnoteWithColon => ServerConnectionRequiredFootnote + ":";
                /// <summary>English - "The application needs to be online in order to complete the current operation."</summary>
                public static string ServerConnectionRequiredFootnote
                {
                    get
                    {
                        // The English text is a footnote sentence. It sits with the
                        // NoInternetConnection and ServerNotReachable titles but is resolved under
                        // its own key.
                        return ResolveTranslation(
                               "ServerConnectionRequiredFootnote",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "The application needs to be online in order to complete the current operation."
                                   });
                    }
                }
                /// <summary>English - "Invitation Code"</summary>
                public static string InvitationCodeWithColon => InvitationCode + ":";
                /// <summary>English - "Invitation Code"</summary>
                public static string InvitationCode
                {
                    get
                    {
                        // The key "InvitationCode" is used as a field label. GetStartedMessage's
                        // English text mentions entering an invitation code.
                        return ResolveTranslation(
                               "InvitationCode",
                               new TranslationItem
                                   {
                                           AppType = AppType.EBR,
                                           Culture = Language.English,
                                           Value = "Invitation Code"
                                   });
                    }
                }
                public static string InvitationCodeIsRequiredWithColon => InvitationCodeIsRequired + ":";
            }
        }
    }
}
