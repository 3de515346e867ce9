/// <summary>
/// Static holder of fixed strings, here one warning text for oversized imports.
/// </summary>
public static class Constants
{
    public static class NotificationText
    {
        public static string ImportFileCaution = "The file is too large to import. Some points might not make it.";
    }
}
