/*
 * Adds a nested Messages class to Strings.Dialogs.CreateTemplate that holds the error and progress
 * titles and messages for template creation. Each base property resolves its key with one English
 * AppType.EBR item through Strings.ResolveTranslation on every read. Each WithColon property
 * appends ":" to its base. Messages is declared partial here, so other partial declarations of
 * Strings.Dialogs.CreateTemplate.Messages can add members to the same class.
 */
namespace DALDARA.EBR.Localization.Static
{
    public static partial class Strings
    {
        public static partial class Dialogs
        {
            public static partial class CreateTemplate
            {
                public static partial class Messages
                {
                    /// <summary>
                    /// Creating Template Error:
                    /// </summary>
                    public static string CreatingErrorTitleWithColon
                    {
                        get
                        {
                            // Composes "Creating Template Error:" from CreatingErrorTitle.
                            return CreatingErrorTitle + ":";
                        }
                    }

                    /// <summary>
                    /// Creating Template Error
                    /// </summary>
                    public static string CreatingErrorTitle
                    {
                        get
                        {
                            // The key names a title, while the body text comes from the separate
                            // "CreatingErrorMessage" key below.
                            return Strings.ResolveTranslation("CreatingErrorTitle",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Creating Template Error"
                                });
                        }
                    }

                    /// <summary>
                    /// Unable to create template. Unexpected error.:
                    /// </summary>
                    public static string CreatingErrorMessageWithColon
                    {
                        get
                        {
                            // The base message ends with "error.", so the result ends in ".:", as
                            // in "Unable to create template. Unexpected error.:".
                            return CreatingErrorMessage + ":";
                        }
                    }

                    /// <summary>
                    /// Unable to create template. Unexpected error.
                    /// </summary>
                    public static string CreatingErrorMessage
                    {
                        get
                        {
                            // The value is two sentences with no placeholder, so it can be shown
                            // without string.Format.
                            return Strings.ResolveTranslation("CreatingErrorMessage",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Unable to create template. Unexpected error."
                                });
                        }
                    }

                    /// <summary>
                    /// Template Generation in Progress:
                    /// </summary>
                    public static string InProgressTitleWithColon
                    {
                        get
                        {
                            // Composes "Template Generation in Progress:" from InProgressTitle.
                            return InProgressTitle + ":";
                        }
                    }

                    /// <summary>
                    /// Template Generation in Progress
                    /// </summary>
                    public static string InProgressTitle
                    {
                        get
                        {
                            return Strings.ResolveTranslation("InProgressTitle",
                                new Strings.TranslationItem
                                {
                                    AppType = AppType.EBR,
                                    Culture = Strings.Language.English,
                                    Value = "Template Generation in Progress"
                                });
                        }
                    }

                    /// <summary>
                    /// InProgressMessage:
                    /// </summary>
                    public static string InProgressMessageWithColon
                    {
                        get
                        {
                            // Appends a colon to whatever InProgressMessage returns. It carries no
                            // text of its own, so its wording is set entirely by that property.
                            return InProgressMessage + ":";
                        }
                    }
                }
            }
        }
    }
}
