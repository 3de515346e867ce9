namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        /// <summary>
        /// Strings available for initialization events.
        /// </summary>
        public static partial class Initialization
        {
            /// <summary>
            /// Strings available for feedback status.
            /// </summary>
            public static partial class FeedbackStatus
            {
                /// <summary>'There's no pending feedback data awaiting to be uploaded to the server.'</summary>
                public static string NoPendingFeedbackMessage
                {
                    // This string has no WithColon companion, unlike the other members of this
                    // class.
                    get
                    {
                        return ResolveTranslation("NoPendingFeedbackMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "There's no pending feedback data awaiting to be uploaded to the server." });
                    }
                }

                /// <summary>'Pending Feedback:'</summary>
                public static string PendingFeedbackTitleWithColon
                {
                    get
                    {
                        // Gives "Pending Feedback:".
                        return PendingFeedbackTitle + ":";
                    }
                }

                /// <summary>'Pending Feedback'</summary>
                public static string PendingFeedbackTitle
                {
                    get
                    {
                        // Title for the pending-feedback notice, paired with
                        // PendingFeedbackMessage.
                        return ResolveTranslation("PendingFeedbackTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Pending Feedback" });
                    }
                }

                /// <summary>'There's some pending feedback data awaiting to be uploaded to the server. Perhaps a network related restriction (e.g. firewall, proxy) is preventing data from being sent to the server.:'</summary>
                public static string PendingFeedbackMessageWithColon
                {
                    get
                    {
                        // The colon follows the final period, so the text ends in "server.:".
                        return PendingFeedbackMessage + ":";
                    }
                }

                /// <summary>'There's some pending feedback data awaiting to be uploaded to the server. Perhaps a network related restriction (e.g. firewall, proxy) is preventing data from being sent to the server.'</summary>
                public static string PendingFeedbackMessage
                {
                    get
                    {
                        // The firewall and proxy causes are offered only as a guess in the text
                        // ("Perhaps"). They are not a diagnosis made by this code.
                        return ResolveTranslation("PendingFeedbackMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "There's some pending feedback data awaiting to be uploaded to the server. Perhaps a network related restriction (e.g. firewall, proxy) is preventing data from being sent to the server." });
                    }
                }

                /// <summary>'Feedback Status Error:'</summary>
                public static string ErrorTitleWithColon
                {
                    get
                    {
                        // Gives "Feedback Status Error:".
                        return ErrorTitle + ":";
                    }
                }

                /// <summary>'Feedback Status Error'</summary>
                public static string ErrorTitle
                {
                    get
                    {
                        // The key is the bare "ErrorTitle", with nothing naming this class in the
                        // string itself.
                        return ResolveTranslation("ErrorTitle", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Feedback Status Error" });
                    }
                }

                /// <summary>'Checking feedback status...:'</summary>
                public static string StatusMessageWithColon
                {
                    get
                    {
                        // Gives "Checking feedback status...:".
                        return StatusMessage + ":";
                    }
                }

                /// <summary>'Checking feedback status...'</summary>
                public static string StatusMessage
                {
                    get
                    {
                        // The key "StatusMessage" is the same string passed by
                        // VerifyAppVersion.StatusMessage and PendingAppUpdates.StatusMessage, each
                        // with a different English value.
                        return ResolveTranslation("StatusMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Checking feedback status..." });
                    }
                }
            }

            /// <summary>
            /// Strings available for application version checks.
            /// </summary>
            public static class VerifyAppVersion
            {
                /// <summary>'Application Version Check Failed:'</summary>
                public static string TaskFailedWithColon
                {
                    get
                    {
                        // Gives "Application Version Check Failed:".
                        return TaskFailed + ":";
                    }
                }

                /// <summary>'Application Version Check Failed'</summary>
                public static string TaskFailed
                {
                    get
                    {
                        // Title used when the version check itself fails. This is separate from
                        // UpdateRequired, where the check succeeded but the version is no longer
                        // supported.
                        return ResolveTranslation("TaskFailed", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Application Version Check Failed" });
                    }
                }

                /// <summary>'Application Update Required:'</summary>
                public static string UpdateRequiredWithColon
                {
                    get
                    {
                        // Gives "Application Update Required:".
                        return UpdateRequired + ":";
                    }
                }

                /// <summary>'Application Update Required'</summary>
                public static string UpdateRequired
                {
                    get
                    {
                        // Title paired with UpdateRequiredMessage, ConsequencesMessage and
                        // HowToUpdateMessage.
                        return ResolveTranslation("UpdateRequired", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Application Update Required" });
                    }
                }

                /// <summary>'Application Version Is Supported:'</summary>
                public static string VersionSupportedWithColon
                {
                    get
                    {
                        // Gives "Application Version Is Supported:".
                        return VersionSupported + ":";
                    }
                }

                /// <summary>'Application Version Is Supported'</summary>
                public static string VersionSupported
                {
                    get
                    {
                        // Title paired with ApplicationVersionSupportedMessage.
                        return ResolveTranslation("VersionSupported", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Application Version Is Supported" });
                    }
                }

                /// <summary>'This version of {0} ({1}) is no longer supported and an update is required.:'</summary>
                public static string UpdateRequiredMessageWithColon
                {
                    get
                    {
                        // The colon is appended after the placeholders are still unfilled.
                        // Formatting the result gives, for example, "This version of App (1.2) is
                        // no longer supported and an update is required.:".
                        return UpdateRequiredMessage + ":";
                    }
                }

                /// <summary>'This version of {0} ({1}) is no longer supported and an update is required.'</summary>
                public static string UpdateRequiredMessage
                {
                    get
                    {
                        // This is a composite format string. Callers must supply {0} and {1}, in
                        // the order the text uses them (name, then version in parentheses), or
                        // string.Format throws.
                        return ResolveTranslation("UpdateRequiredMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "This version of {0} ({1}) is no longer supported and an update is required." });
                    }
                }

                /// <summary>'You will not be able to synchronize your data until you receive an update. Since a synchronization is required at least every 4 days, you will have at most 4 days to receive this update or {0} will no longer start without an override code.:'</summary>
                public static string ConsequencesMessageWithColon
                {
                    get
                    {
                        // The colon goes after the final period, and {0} is left in place for the
                        // caller to fill.
                        return ConsequencesMessage + ":";
                    }
                }

                /// <summary>'You will not be able to synchronize your data until you receive an update. Since a synchronization is required at least every 4 days, you will have at most 4 days to receive this update or {0} will no longer start without an override code.'</summary>
                public static string ConsequencesMessage
                {
                    get
                    {
                        // The 4-day limit is plain text, appearing twice in the sentence. It is
                        // not tied to any value in code, so a change to the real limit needs both
                        // mentions edited. {0} takes the application name.
                        return ResolveTranslation("ConsequencesMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "You will not be able to synchronize your data until you receive an update. Since a synchronization is required at least every 4 days, you will have at most 4 days to receive this update or {0} will no longer start without an override code." });
                    }
                }

                /// <summary>'Please contact the help desk at {0} for assistance in obtaining the latest version of the application.:'</summary>
                public static string HowToUpdateMessageWithColon
                {
                    get
                    {
                        // The colon follows the final period, and {0} stays unformatted.
                        return HowToUpdateMessage + ":";
                    }
                }

                /// <summary>'Please contact the help desk at {0} for assistance in obtaining the latest version of the application.'</summary>
                public static string HowToUpdateMessage
                {
                    get
                    {
                        // {0} is the help desk contact, supplied by the caller at format time. No
                        // contact detail is stored in this string.
                        return ResolveTranslation("HowToUpdateMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Please contact the help desk at {0} for assistance in obtaining the latest version of the application." });
                    }
                }

                /// <summary>'You are currently running {0} version {1}. This version is still supported and no action is required at this time.:'</summary>
                public static string ApplicationVersionSupportedMessageWithColon
                {
                    get
                    {
                        // The colon is added after "time.", with {0} and {1} still in place.
                        return ApplicationVersionSupportedMessage + ":";
                    }
                }

                /// <summary>'You are currently running {0} version {1}. This version is still supported and no action is required at this time.'</summary>
                public static string ApplicationVersionSupportedMessage
                {
                    get
                    {
                        // Placeholder order is {0}, the application, and then {1}, the version.
                        // This is the same order as UpdateRequiredMessage, so the same arguments
                        // fit both.
                        return ResolveTranslation("ApplicationVersionSupportedMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "You are currently running {0} version {1}. This version is still supported and no action is required at this time." });
                    }
                }

                /// <summary>'Verify Application Version:'</summary>
                public static string TitleWithColon
                {
                    get
                    {
                        // Gives "Verify Application Version:".
                        return Title + ":";
                    }
                }

                /// <summary>'Verify Application Version'</summary>
                public static string Title
                {
                    get
                    {
                        // The key is the bare "Title", the same string PendingAppUpdates.Title
                        // passes with different English text.
                        return ResolveTranslation("Title", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Verify Application Version" });
                    }
                }

                /// <summary>'Verifying application version...:'</summary>
                public static string StatusMessageWithColon
                {
                    get
                    {
                        // Gives "Verifying application version...:".
                        return StatusMessage + ":";
                    }
                }

                /// <summary>'Verifying application version...'</summary>
                public static string StatusMessage
                {
                    get
                    {
                        // The same "StatusMessage" key string is used by FeedbackStatus and
                        // PendingAppUpdates, each with its own value.
                        return ResolveTranslation("StatusMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Verifying application version..." });
                    }
                }
            }

            /// <summary>
            /// Strings available for pending application updates.
            /// </summary>
            public static class PendingAppUpdates
            {
                /// <summary>'Apply Pending App Updates:'</summary>
                public static string TitleWithColon
                {
                    get
                    {
                        // Gives "Apply Pending App Updates:".
                        return Title + ":";
                    }
                }

                /// <summary>'Apply Pending App Updates'</summary>
                public static string Title
                {
                    get
                    {
                        // Shares the key "Title" with VerifyAppVersion.Title. Only the
                        // TranslationItem value differs between the two.
                        return ResolveTranslation("Title", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Apply Pending App Updates" });
                    }
                }

                /// <summary>'Applying updates...:'</summary>
                public static string StatusMessageWithColon
                {
                    get
                    {
                        // Gives "Applying updates...:".
                        return StatusMessage + ":";
                    }
                }

                /// <summary>'Applying updates...'</summary>
                public static string StatusMessage
                {
                    get
                    {
                        // The third use of the key "StatusMessage" in this file, here with
                        // "Applying updates...".
                        return ResolveTranslation("StatusMessage", new TranslationItem { AppType = AppType.EBR, Culture = Language.English, Value = "Applying updates..." });
                    }
                }
            }
        }
    }
}
