/*
 * Defines Strings.Dialogs.Templates.Messages, the prompt and error texts for choosing a default
 * templates location and for a file move that cannot complete. Each base property resolves its key
 * through Strings.ResolveTranslation with one English AppType.EBR item on every read, and each
 * WithColon property appends ":" to its base. Two values are shaped beyond a plain literal:
 * SelectDefaultLocationMessage joins two lines with Environment.NewLine, and
 * UnableToMoveFileMessage is a composite format string with three placeholders.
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
                /// Declared static but not partial, so every member of Templates.Messages must stay
                /// in this one declaration. A second declaration of this nested class would not
                /// compile, unlike the partial Messages class under CreateTemplate.
                /// </summary>
                public static class Messages
                {
                    /// <summary>
                    /// Select Default Templates Location:
                    /// </summary>
                    public static string SelectDefaultLocationTitleWithColon
                    {
                        get
                        {
                            // Composes "Select Default Templates Location:" from the title below.
                            return SelectDefaultLocationTitle + ":";
                        }
                    }

                    /// <summary>
                    /// Select Default Templates Location
                    /// </summary>
                    public static string SelectDefaultLocationTitle
                    {
                        get
                        {
                            // A title key whose matching body text is resolved separately under
                            // "SelectDefaultLocationMessage".
                            return Strings.ResolveTranslation("SelectDefaultLocationTitle",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Select Default Templates Location"
                                });
                        }
                    }

                    /// <summary>
                    /// Please select a default templates location.
                    /// (Options -> Advanced -> Templates):
                    /// </summary>
                    public static string SelectDefaultLocationMessageWithColon
                    {
                        get
                        {
                            // The colon lands after the second line, giving "Please select a
                            // default templates location." + NewLine + "(Options -> Advanced ->
                            // Templates):".
                            return SelectDefaultLocationMessage + ":";
                        }
                    }

                    /// <summary>
                    /// Please select a default templates location.
                    /// (Options -> Advanced -> Templates)
                    /// </summary>
                    public static string SelectDefaultLocationMessage
                    {
                        get
                        {
                            // Environment.NewLine is "\r\n" on Windows and "\n" on Unix-like
                            // systems, so the length of the value depends on the platform. The
                            // "->" arrows are plain text.
                            return Strings.ResolveTranslation("SelectDefaultLocationMessage",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Please select a default templates location." + System.Environment.NewLine + "(Options -> Advanced -> Templates)"
                                });
                        }
                    }

                    /// <summary>
                    /// Unable to Move File:
                    /// </summary>
                    public static string UnableToMoveFileTitleWithColon
                    {
                        get
                        {
                            // Composes "Unable to Move File:" from UnableToMoveFileTitle.
                            return UnableToMoveFileTitle + ":";
                        }
                    }

                    /// <summary>
                    /// Unable to Move File
                    /// </summary>
                    public static string UnableToMoveFileTitle
                    {
                        get
                        {
                            // A title-case heading whose detailed explanation is the separate
                            // UnableToMoveFileMessage key.
                            return Strings.ResolveTranslation("UnableToMoveFileTitle",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unable to Move File"
                                });
                        }
                    }

                    /// <summary>
                    /// Unable to move file {0} from {1} to {2} because another file with the same name exists at the target location.:
                    /// </summary>
                    public static string UnableToMoveFileMessageWithColon
                    {
                        get
                        {
                            // The placeholders remain, so string.Format on this result still needs
                            // three arguments, and the colon follows "target location.".
                            return UnableToMoveFileMessage + ":";
                        }
                    }

                    /// <summary>
                    /// Unable to move file {0} from {1} to {2} because another file with the same name exists at the target location.
                    /// </summary>
                    public static string UnableToMoveFileMessage
                    {
                        get
                        {
                            // Fills placeholders in the order file name, source, target:
                            // string.Format(value, "a", "x", "y") yields "Unable to move file a
                            // from x to y because another file ...". Fewer than three arguments
                            // throws FormatException.
                            return Strings.ResolveTranslation("UnableToMoveFileMessage",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unable to move file {0} from {1} to {2} because another file with the same name exists at the target location."
                                });
                        }
                    }
                }
            }
        }
    }
}
