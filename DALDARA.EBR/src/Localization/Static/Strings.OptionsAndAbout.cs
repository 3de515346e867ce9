/*
 * Supplies the options, about, exception, feedback, synchronize and file-menu texts as static
 * properties in nested classes, so a caller reads a dotted path such as
 * Strings.Dialogs.Options.Advanced.KeepFor. Each property gives ResolveTranslation its own member
 * name as the key, plus one or more TranslationItems with English text for each AppType, and
 * returns what that call yields. Every text has a WithColon twin that reads the plain property and
 * appends a colon. Some values are composite format strings or carry WPF access-key underscores,
 * and those rules bind translations as much as the English text.
 */
using System.Collections.Generic;
using System.Linq;
using System;

// ReSharper disable InconsistentNaming

namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Dialogs
        {
            public static partial class Options
            {
                public static partial class Printing
                {
                    /// <summary>
                    /// Every getter here is expression-bodied, so each read calls
                    /// ResolveTranslation again and builds new TranslationItem objects; nothing is
                    /// cached in this class. The WithColon variant appends ":" to whatever text is
                    /// resolved, not to the English default, so a translated value gets the same
                    /// colon.
                    /// </summary>
                    public static string FaceProfilesReportWithColon => FaceProfilesReport + ":";
                    /// <summary>
                    /// The lookup key is nameof(FaceProfilesReport). Renaming the property changes
                    /// the key string passed in, and any stored translations filed under the old
                    /// name would no longer match it.
                    /// </summary>
                    public static string FaceProfilesReport => ResolveTranslation(nameof (FaceProfilesReport), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Face Profiles Report"});

                    /// <summary>
                    /// Reads ShowOpenWatermarkOnProfiles, so the colon follows the whole sentence
                    /// and the English gives Show "Open" watermark on Profiles Report:.
                    /// </summary>
                    public static string ShowOpenWatermarkOnProfilesWithColon => ShowOpenWatermarkOnProfiles + ":";
                    /// <summary>
                    /// The \" escapes put literal double quotes around Open in the displayed text,
                    /// and a translation written as a C# literal needs the same escapes.
                    /// </summary>
                    public static string ShowOpenWatermarkOnProfiles => ResolveTranslation(nameof (ShowOpenWatermarkOnProfiles), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Show \"Open\" watermark on Profiles Report"});
                }

                /// <summary>
                /// The Title properties in Templating, Advanced, Overview, About, Exception and
                /// Feedback all pass the same bare key "Title". The enclosing class name is not
                /// part of the argument, so editing one Title's entry must take the others into
                /// account.
                /// </summary>
                public static class Templating
                {
                    /// <summary>
                    /// The unqualified Title binds to Templating's own Title, so with the English
                    /// default this reads "Templating:".
                    /// </summary>
                    public static string TitleWithColon => Title + ":";
                    public static string Title => ResolveTranslation(nameof (Title), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Templating"});

                    public static string TemplatesLocationWithColon => TemplatesLocation + ":";
                    /// <summary>
                    /// The key TemplatesLocation and its English text differ only by a space; the
                    /// key still comes from nameof, not from the text.
                    /// </summary>
                    public static string TemplatesLocation => ResolveTranslation(nameof (TemplatesLocation), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Templates Location"});

                    /// <summary>
                    /// Yields "Restore Default:". Like every twin it reads the base property, so
                    /// the two stay in step whenever the English changes.
                    /// </summary>
                    public static string RestoreDefaultWithColon => RestoreDefault + ":";
                    public static string RestoreDefault => ResolveTranslation(nameof (RestoreDefault), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Restore Default"});
                }

                /// <summary>
                /// Templating, Advanced, Messages, Overview and the dialog classes after them are
                /// declared without partial, so all their members must live here; adding members
                /// from another file means adding partial to this declaration too. Strings,
                /// Dialogs, Options, Printing, Menu and File are the partial ones.
                /// </summary>
                public static class Advanced
                {
                    /// <summary>
                    /// Name lookup finds the nearest enclosing class first, so this resolves
                    /// Advanced's own Title and gives "Advanced:" for the English default.
                    /// </summary>
                    public static string TitleWithColon => Title + ":";
                    public static string Title => ResolveTranslation(nameof (Title), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Advanced"});

                    public static string ToolsWithColon => Tools + ":";
                    public static string Tools => ResolveTranslation(nameof (Tools), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Tools"});

                    public static string BurdenFinderWithColon => BurdenFinder + ":";
                    /// <summary>
                    /// The phrase "Burden Finder" also appears in ProfilerSerialPort's English text
                    /// under a separate key, so renaming the tool in the text means editing both
                    /// entries.
                    /// </summary>
                    public static string BurdenFinder => ResolveTranslation(nameof (BurdenFinder), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Burden Finder"});

                    /// <summary>
                    /// Gives "Burden Finder Serial Port:" for the English default, whatever the
                    /// member name says.
                    /// </summary>
                    public static string ProfilerSerialPortWithColon => ProfilerSerialPort + ":";
                    /// <summary>
                    /// The key stays "ProfilerSerialPort" while the English text says "Burden
                    /// Finder Serial Port". The key is tied to the property name, not to the
                    /// wording, so the text can change without renaming the member.
                    /// </summary>
                    public static string ProfilerSerialPort => ResolveTranslation(nameof (ProfilerSerialPort), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Burden Finder Serial Port"});

                    public static string DataRetentionWithColon => DataRetention + ":";
                    public static string DataRetention => ResolveTranslation(nameof (DataRetention), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Data Retention"});

                    /// <summary>
                    /// Yields "Keep Blast Videos and Attachments for:", with the colon placed after
                    /// "for".
                    /// </summary>
                    public static string KeepForWithColon => KeepFor + ":";
                    /// <summary>
                    /// The English ends with "for" and has no placeholder. Days is a separate key,
                    /// so the order of the two texts on screen is set by the caller, not by a
                    /// translation.
                    /// </summary>
                    public static string KeepFor => ResolveTranslation(nameof (KeepFor), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Keep Blast Videos and Attachments for"});

                    public static string DaysWithColon => Days + ":";
                    /// <summary>
                    /// Lowercase "days", like "bytes" and "seconds" below, so DaysWithColon gives
                    /// "days:".
                    /// </summary>
                    public static string Days => ResolveTranslation(nameof (Days), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "days"});

                    public static string DataRetentionFootnoteWithColon => DataRetentionFootnote + ":";
                    /// <summary>
                    /// WithColon adds ":" after the full footnote sentence, whose English text
                    /// already ends with a period.
                    /// </summary>
                    public static string DataRetentionFootnote => ResolveTranslation(nameof (DataRetentionFootnote), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Note: Once a blast's video or attachment data has been cleaned up, you must have an internet connection to restore this data before making any revisions."});

                    public static string AutoSaveOptionsWithColon => AutoSaveOptions + ":";
                    /// <summary>
                    /// The English writes "Auto-Save" with a hyphen while the keys leave it out, so
                    /// the spelling in the text can change without touching any key.
                    /// </summary>
                    public static string AutoSaveOptions => ResolveTranslation(nameof (AutoSaveOptions), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Auto-Save Options"});

                    public static string AutoSaveForRecoveryWithColon => AutoSaveForRecovery + ":";
                    public static string AutoSaveForRecovery => ResolveTranslation(nameof (AutoSaveForRecovery), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Auto-Save for Crash Recovery"});

                    public static string AutoSaveStackSizeWithColon => AutoSaveStackSize + ":";
                    /// <summary>
                    /// The label and its unit (Bytes) are separate keys with no placeholder linking
                    /// them, so a translation cannot reorder them; the caller fixes their order.
                    /// </summary>
                    public static string AutoSaveStackSize => ResolveTranslation(nameof (AutoSaveStackSize), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Auto-Save Stack Size"});

                    public static string BytesWithColon => Bytes + ":";
                    /// <summary>
                    /// The key is the bare "Bytes", so any other property named Bytes under Strings
                    /// passes the same key.
                    /// </summary>
                    public static string Bytes => ResolveTranslation(nameof(Bytes),
                        new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "bytes" });

                    public static string AutoSaveTimeoutWithColon => AutoSaveTimeout + ":";
                    public static string AutoSaveTimeout => ResolveTranslation(nameof (AutoSaveTimeout), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Auto-Save Timeout"});

                    /// <summary>
                    /// Gives "seconds:" for the English default and, like the other unit words,
                    /// keeps lowercase.
                    /// </summary>
                    public static string SecondsWithColon => Seconds + ":";
                    public static string Seconds => ResolveTranslation(nameof (Seconds), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "seconds"});

                    public static string DefaultUnitSystemOfProfilesDataSourceWithColon => DefaultUnitSystemOfProfilesDataSource + ":";
                    /// <summary>
                    /// The English says "Profile Data" while the key says ProfilesDataSource;
                    /// changing the text leaves the key as it is.
                    /// </summary>
                    public static string DefaultUnitSystemOfProfilesDataSource => ResolveTranslation(nameof (DefaultUnitSystemOfProfilesDataSource), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Default Unit System of Profile Data"});
                }

                /// <summary>
                /// Several of these messages are composite format strings that callers fill with
                /// string.Format, while the rest contain no braces. In a translation of a format
                /// string, a literal brace must be doubled ({{ or }}), or string.Format throws
                /// FormatException.
                /// </summary>
                public static class Messages
                {
                    public static string BackgroundSyncNotificationTitleWithColon => BackgroundSyncNotificationTitle + ":";
                    public static string BackgroundSyncNotificationTitle => ResolveTranslation(nameof (BackgroundSyncNotificationTitle), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Background Sync Notification"});

                    public static string BackgroundSyncNotificationMessageWithColon => BackgroundSyncNotificationMessage + ":";
                    /// <summary>
                    /// The product name is written into this English text directly, not passed as
                    /// {0} as in VersionNotSupportedMessage, so a translation has to spell it
                    /// itself.
                    /// </summary>
                    public static string BackgroundSyncNotificationMessage => ResolveTranslation(nameof (BackgroundSyncNotificationMessage), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "EBR attempted to shut down the Background Sync process but may have been unsuccessful. Background Sync may still be running."});

                    public static string BackgroundSyncEnabledTitleWithColon => BackgroundSyncEnabledTitle + ":";
                    public static string BackgroundSyncEnabledTitle => ResolveTranslation(nameof (BackgroundSyncEnabledTitle), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Background Sync Enabled"});

                    /// <summary>
                    /// For the English default, the colon lands after "restarted." at the end of
                    /// the second line, not after the first sentence.
                    /// </summary>
                    public static string BackgroundSyncEnabledMessageWithColon => BackgroundSyncEnabledMessage + ":";
                    /// <summary>
                    /// Environment.NewLine is evaluated at run time, so the English default
                    /// contains the platform line break ("\r\n" on Windows) between the two
                    /// sentences.
                    /// </summary>
                    public static string BackgroundSyncEnabledMessage => ResolveTranslation(nameof (BackgroundSyncEnabledMessage), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Background Sync has been enabled." + System.Environment.NewLine + "The Background Sync process will start the next time EBR is restarted."});

                    /// <summary>
                    /// The colon follows the format string, so
                    /// string.Format(BackgroundSyncFrequencyRangeWithColon, 15) gives "Background
                    /// Sync Frequency must be at least 15 minutes.:".
                    /// </summary>
                    public static string BackgroundSyncFrequencyRangeWithColon => BackgroundSyncFrequencyRange + ":";
                    /// <summary>
                    /// This is a composite format string. Callers must pass the minimum number of
                    /// minutes as argument {0}, for example
                    /// string.Format(BackgroundSyncFrequencyRange, 15) gives "Background Sync
                    /// Frequency must be at least 15 minutes.". A translation must keep the {0}
                    /// placeholder, or the number is dropped.
                    /// </summary>
                    public static string BackgroundSyncFrequencyRange => ResolveTranslation(nameof (BackgroundSyncFrequencyRange), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Background Sync Frequency must be at least {0} minutes."});

                    public static string MaxDistanceMustBePositiveWithColon => MaxDistanceMustBePositive + ":";
                    /// <summary>
                    /// No placeholder, so this can be shown without string.Format. If it is passed
                    /// through string.Format anyway, any brace a translation adds must be doubled.
                    /// </summary>
                    public static string MaxDistanceMustBePositive => ResolveTranslation(nameof (MaxDistanceMustBePositive), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Default Max Distance Filter must be a positive value."});

                    /// <summary>
                    /// Still a format string with {0}, so string.Format(DateFilterRangeWithColon,
                    /// 12) gives "Default Date Filter Range must be 12 months or less.:".
                    /// </summary>
                    public static string DateFilterRangeWithColon => DateFilterRange + ":";
                    /// <summary>
                    /// Argument {0} is the maximum number of months. Translations must keep the
                    /// placeholder for the limit to appear.
                    /// </summary>
                    public static string DateFilterRange => ResolveTranslation(nameof (DateFilterRange), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Default Date Filter Range must be {0} months or less."});

                    /// <summary>
                    /// DateFilterMustBePositive and DateFilterRange both name the Default Date
                    /// Filter Range, but only DateFilterRange takes {0}.
                    /// </summary>
                    public static string DateFilterMustBePositiveWithColon => DateFilterMustBePositive + ":";
                    public static string DateFilterMustBePositive => ResolveTranslation(nameof (DateFilterMustBePositive), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Default Date Filter Range must be a positive value."});

                    public static string VarianceRangeWithColon => VarianceRange + ":";
                    /// <summary>
                    /// The limits 0% and 100% are fixed in the text rather than placeholders, so
                    /// the shown range changes only when every translation is edited. A "%" inside
                    /// a composite format string is an ordinary character.
                    /// </summary>
                    public static string VarianceRange => ResolveTranslation(nameof (VarianceRange), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Variance must be an integer value between 0% and 100%."});

                    /// <summary>
                    /// With two arguments, string.Format(CleanupThresholdWithColon, 30, 365) gives
                    /// "Blast video cleanup threshold must be between 30 and 365 days.:".
                    /// </summary>
                    public static string CleanupThresholdWithColon => CleanupThreshold + ":";
                    /// <summary>
                    /// Two arguments are required here: {0} is the lower bound and {1} is the upper
                    /// bound in days. If a translation reorders them, it must keep both indices,
                    /// and a string that uses an index with no matching argument makes
                    /// string.Format throw FormatException.
                    /// </summary>
                    public static string CleanupThreshold => ResolveTranslation(nameof (CleanupThreshold), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Blast video cleanup threshold must be between {0} and {1} days."});

                    public static string ChangingUnitSystemWithColon => ChangingUnitSystem + ":";
                    /// <summary>
                    /// The "..." is three periods, not an ellipsis character, so
                    /// ChangingUnitSystemWithColon ends in "Please wait...:".
                    /// </summary>
                    public static string ChangingUnitSystem => ResolveTranslation(nameof (ChangingUnitSystem), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Changing unit system. Please wait..."});

                    public static string RestartToApplyCultureTitleWithColon => RestartToApplyCultureTitle + ":";
                    public static string RestartToApplyCultureTitle => ResolveTranslation(nameof (RestartToApplyCultureTitle), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Restart application"});

                    public static string RestartToApplyCultureMessageWithColon => RestartToApplyCultureMessage + ":";
                    public static string RestartToApplyCultureMessage => ResolveTranslation(nameof (RestartToApplyCultureMessage), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Please restart the application in order for the new language to take effect."});
                }

                public static class Overview
                {
                    /// <summary>
                    /// Gives "Overview Options:" for the English default, taken from Overview's own
                    /// Title rather than the Title in Templating or Advanced.
                    /// </summary>
                    public static string TitleWithColon => Title + ":";
                    public static string Title => ResolveTranslation(nameof (Title), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Overview Options"});

                    public static string TryAutoPopulateCustomerOnNewWithColon => TryAutoPopulateCustomerOnNew + ":";
                    /// <summary>
                    /// The key TryAutoPopulateCustomerOnNew shares no words with its English text,
                    /// so searching for the displayed wording will not find the key.
                    /// </summary>
                    public static string TryAutoPopulateCustomerOnNew => ResolveTranslation(nameof (TryAutoPopulateCustomerOnNew), 
                        new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Copy the last used customer on new shot reports"});
                }
            }

            public static class OpenBlast
            {
                public static string NewWithColon => New + ":";
                /// <summary>
                /// The key is the bare "New", so any other property named New under Strings passes
                /// the same key.
                /// </summary>
                public static string New => ResolveTranslation(nameof (New), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "New"});

                public static string StatusIsOpenMoreThanAWeekWithColon => StatusIsOpenMoreThanAWeek + ":";
                public static string StatusIsOpenMoreThanAWeek => ResolveTranslation(nameof (StatusIsOpenMoreThanAWeek), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Status is Open more than a week"});
            }

            /// <summary>
            /// Only LicensedTo in About is a format string; the other entries are plain labels.
            /// </summary>
            public static class About
            {
                public static string TitleWithColon => Title + ":";
                public static string Title => ResolveTranslation(nameof (Title), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "About"});

                public static string InstallationParametersWithColon => InstallationParameters + ":";
                public static string InstallationParameters => ResolveTranslation(nameof (InstallationParameters), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Installation Parameters"});

                public static string DatabaseNameWithColon => DatabaseName + ":";
                public static string DatabaseName => ResolveTranslation(nameof (DatabaseName), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Database Name"});

                public static string DatabaseSizeWithColon => DatabaseSize + ":";
                public static string DatabaseSize => ResolveTranslation(nameof (DatabaseSize), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Database Size"});

                public static string InstallationDirectoryWithColon => InstallationDirectory + ":";
                public static string InstallationDirectory => ResolveTranslation(nameof (InstallationDirectory), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Installation Directory"});

                public static string CurrentWindowsUserWithColon => CurrentWindowsUser + ":";
                /// <summary>
                /// Current and Effective Windows User are separate keys with nearly identical
                /// English, and a translation must keep the two apart.
                /// </summary>
                public static string CurrentWindowsUser => ResolveTranslation(nameof (CurrentWindowsUser), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Current Windows User"});

                public static string EffectiveWindowsUserWithColon => EffectiveWindowsUser + ":";
                public static string EffectiveWindowsUser => ResolveTranslation(nameof (EffectiveWindowsUser), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Effective Windows User"});

                public static string ThirdPartyLibrariesWithColon => ThirdPartyLibraries + ":";
                public static string ThirdPartyLibraries => ResolveTranslation(nameof (ThirdPartyLibraries), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Third Party Libraries"});
                
                public static string LicenseWithColon => License + ":";
                /// <summary>
                /// License and LicensedTo are different keys, and only LicensedTo takes arguments.
                /// </summary>
                public static string License => ResolveTranslation(nameof (License), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "License"});
                
                /// <summary>
                /// The colon comes after the closing period, so once the licensee and date are
                /// filled in, the result ends in ".:".
                /// </summary>
                public static string LicensedToWithColon => LicensedTo + ":";
                /// <summary>
                /// {0} is the licensee and {1:d} formats the second argument with the short date
                /// pattern of the formatting culture. If the second argument is not a DateTime or
                /// similar, the "d" specifier is read by that type's own formatter instead.
                /// </summary>
                public static string LicensedTo => ResolveTranslation(nameof (LicensedTo), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Licensed to {0} expiring {1:d}."});
                
                public static string UpdateAvailableWithColon => UpdateAvailable + ":";
                public static string UpdateAvailable => ResolveTranslation(nameof (UpdateAvailable), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Update Available"});
            }

            /// <summary>
            /// Inside Strings.Dialogs the simple name Exception refers to this class and hides
            /// System.Exception. Code in Dialogs or its nested classes must write System.Exception
            /// to reach the framework type.
            /// </summary>
            public static class Exception
            {
                public static string TitleWithColon => Title + ":";
                public static string Title => ResolveTranslation(nameof (Title), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Unhandled Exception"});

                public static string MessageWithColon => Message + ":";
                /// <summary>
                /// The key is the bare "Message", shared with any other property named Message
                /// under Strings.
                /// </summary>
                public static string Message => ResolveTranslation(nameof (Message), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "There was an unexpected error in the application. If possible, please save your work and restart the application."});

                /// <summary>
                /// Gives "Submit _Feedback...:", keeping the access-key underscore before the F.
                /// </summary>
                public static string SubmitFeedbackWithColon => SubmitFeedback + ":";
                /// <summary>
                /// The underscore marks the WPF access key, so "_F" makes Alt+F activate the
                /// button. A translation should keep one underscore before its chosen access
                /// letter. Use "__" to show a literal underscore.
                /// </summary>
                public static string SubmitFeedback => ResolveTranslation(nameof (SubmitFeedback), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Submit _Feedback..."});

                public static string ErrorDetailsWithColon => ErrorDetails + ":";
                public static string ErrorDetails => ResolveTranslation(nameof (ErrorDetails), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Error Details"});
            }

            public static class Feedback
            {
                public static string TitleWithColon => Title + ":";
                public static string Title => ResolveTranslation(nameof (Title), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Feedback"});

                public static string FullNameWithColon => FullName + ":";
                /// <summary>
                /// FullName and PhoneNumber are bare keys that any same-named property elsewhere
                /// under Strings would share.
                /// </summary>
                public static string FullName => ResolveTranslation(nameof (FullName), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Full Name"});

                public static string PhoneNumberWithColon => PhoneNumber + ":";
                public static string PhoneNumber => ResolveTranslation(nameof (PhoneNumber), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Phone Number"});

                public static string IndicatesRequiredFieldWithColon => IndicatesRequiredField + ":";
                public static string IndicatesRequiredField => ResolveTranslation(nameof (IndicatesRequiredField), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "indicates required field"});

                public static string ScreenshotsWithColon => Screenshots + ":";
                /// <summary>
                /// The English already has a colon after "Screenshots", so ScreenshotsWithColon
                /// adds a second one at the very end, after "remove.)". The \" escapes put literal
                /// quotes around X.
                /// </summary>
                public static string Screenshots => ResolveTranslation(nameof (Screenshots), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Screenshots: (Click to preview. Use \"X\" to remove.)"});

                public static string RemoveScreenshotWithColon => RemoveScreenshot + ":";
                public static string RemoveScreenshot => ResolveTranslation(nameof (RemoveScreenshot), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Remove screen shot from feedback."});

                public static string CaptureScreenshotsWithColon => CaptureScreenshots + ":";
                /// <summary>
                /// No access-key underscore here, unlike SubmitFeedback in the Exception dialog.
                /// </summary>
                public static string CaptureScreenshots => ResolveTranslation(nameof (CaptureScreenshots), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Capture Screenshots"});

                public static string ClosePreviewWithColon => ClosePreview + ":";
                public static string ClosePreview => ResolveTranslation(nameof (ClosePreview), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Close the screenshot preview."});

                public static string CommentValidationMessageWithColon => CommentValidationMessage + ":";
                public static string CommentValidationMessage => ResolveTranslation(nameof (CommentValidationMessage), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Please enter some text in Feedback and then submit!"});

                public static string SavingFeedbackWithColon => SavingFeedback + ":";
                public static string SavingFeedback => ResolveTranslation(nameof (SavingFeedback), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Saving Feedback"});

                public static string UnableToSaveWithColon => UnableToSave + ":";
                public static string UnableToSave => ResolveTranslation(nameof (UnableToSave), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Unable to save feedback due to an unexpected error."});

                /// <summary>
                /// For AppType.EBR the colon lands at the end of the last of three lines, because
                /// the two NewLines leave a blank line between them. For EDet and Profiler it
                /// follows "feedback!".
                /// </summary>
                public static string FeedbackSavedWithColon => FeedbackSaved + ":";
                /// <summary>
                /// Each product variant gets its own English text under this one key. Only the EBR
                /// text mentions saving to the machine, because EBR's follow-up text
                /// (FeedbackWillBeSent) refers to sending on the next synchronize.
                /// </summary>
                public static string FeedbackSaved => ResolveTranslation(nameof (FeedbackSaved), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Thank you for your feedback!" + Environment.NewLine + Environment.NewLine + "Your feedback has been saved to your machine."}, 
                    new TranslationItem {AppType = AppType.EDet, Culture = Language.English, Value = "Thank you for your feedback!"}, 
                    new TranslationItem {AppType = AppType.Profiler, Culture = Language.English, Value = "Thank you for your feedback!"});

                public static string FeedbackWillBeSentWithColon => FeedbackWillBeSent + ":";
                /// <summary>
                /// The EBR wording depends on feedback leaving only at synchronization, while EDet
                /// and Profiler describe a direct send. Keep these in step with FeedbackSaved,
                /// since the two messages appear to be read together.
                /// </summary>
                public static string FeedbackWillBeSent => ResolveTranslation(nameof (FeedbackWillBeSent), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "It will be sent to the central office the next time you synchronize."}, 
                    new TranslationItem {AppType = AppType.EDet, Culture = Language.English, Value = "Your feedback has been saved and will be sent to Northwind Blasting for review."}, 
                    new TranslationItem {AppType = AppType.Profiler, Culture = Language.English, Value = "Your feedback has been saved and will be sent to Northwind Blasting for review."});
            }

            /// <summary>
            /// VersionNotSupportedMessage and UpdateHelpMessage each take {0};
            /// SynchronizationDisabled takes none and can be shown as it is.
            /// </summary>
            public static class Synchronize
            {
                public static string SynchronizationDisabledWithColon => SynchronizationDisabled + ":";
                public static string SynchronizationDisabled => ResolveTranslation(nameof (SynchronizationDisabled), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Synchronization Disabled"});

                public static string VersionNotSupportedMessageWithColon => VersionNotSupportedMessage + ":";
                /// <summary>
                /// {0} is filled by the caller with the product name, so one string serves every
                /// variant without separate TranslationItems.
                /// </summary>
                public static string VersionNotSupportedMessage => ResolveTranslation(nameof (VersionNotSupportedMessage), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "This version of {0} is no longer supported and synchronization has been disabled."});

                public static string UpdateHelpMessageWithColon => UpdateHelpMessage + ":";
                /// <summary>
                /// {0} is the help desk contact supplied by the caller. Translations must keep the
                /// placeholder.
                /// </summary>
                public static string UpdateHelpMessage => ResolveTranslation(nameof (UpdateHelpMessage), 
                                                                                   new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "Please contact the help desk at {0} for assistance in updating to the latest version."});
            }
        }

        public static partial class Menu
        {
            public static partial class File
            {
                public static string FileHeaderWithColon => FileHeader + ":";
                /// <summary>
                /// The leading underscore makes F the menu access key (Alt+F). FileHeaderWithColon
                /// would include that underscore as well.
                /// </summary>
                public static string FileHeader => ResolveTranslation(nameof (FileHeader), 
                                                                                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "_File"});

                public static string NewBlastReportWithColon => NewBlastReport + ":";
                /// <summary>
                /// Each AppType gets its own label and access key, all on N. A variant with no item
                /// of its own depends on whatever ResolveTranslation does when no item matches, so
                /// a new AppType should get an entry here.
                /// </summary>
                public static string NewBlastReport => ResolveTranslation(nameof (NewBlastReport), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "_New Blast Report"}, 
                    new TranslationItem {AppType = AppType.EDet, Culture = Language.English, Value = "_New Blast"}, 
                    new TranslationItem {AppType = AppType.Profiler, Culture = Language.English, Value = "_New Project"});

                public static string NewBlastFromTemplateWithColon => NewBlastFromTemplate + ":";
                /// <summary>
                /// This entry has no underscore, so unlike its sibling menu items it has no access
                /// key.
                /// </summary>
                public static string NewBlastFromTemplate => ResolveTranslation(nameof (NewBlastFromTemplate), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "New Blast From Template"});

                /// <summary>
                /// The access keys in this menu are N (NewBlastReport), D, L and O (Open). If a
                /// translation gives two items the same letter, WPF moves focus between them on
                /// that key instead of invoking one.
                /// </summary>
                public static string NewDrayTicketWithColon => NewDrayTicket + ":";
                public static string NewDrayTicket => ResolveTranslation(nameof (NewDrayTicket), 
                                                                                   new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "New _Dray Ticket"});

                /// <summary>
                /// The underscore before Log makes L the access key; placed before Drill it would
                /// repeat NewDrayTicket's D.
                /// </summary>
                public static string NewDrillLogWithColon => NewDrillLog + ":";
                public static string NewDrillLog => ResolveTranslation(nameof (NewDrillLog), 
                                                                             new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "New Drill _Log"});

                public static string OpenWithColon => Open + ":";
                /// <summary>
                /// Only EBR and Profiler items are given. EDet has no item of its own here, so its
                /// text comes from whatever ResolveTranslation does when no item matches.
                /// </summary>
                public static string Open => ResolveTranslation(nameof (Open), 
                    new TranslationItem {AppType = AppType.EBR, Culture = Language.English, Value = "_Open"}, 
                    new TranslationItem {AppType = AppType.Profiler, Culture = Language.English, Value = "_Open Project"});
            }
        }
    }
}
