/*
 * Gathers small helpers that share no state. A WebBrowser subclass keeps the native ActiveX object
 * it is given and forwards a zoom value to it. BinarySerializer drives SerializableBase objects in
 * array order over one UTF-8 BinaryWriter or BinaryReader on a MemoryStream, so each object reads
 * back exactly what it wrote. Defaults builds its label from the StringLookup table, and the
 * remaining classes check dates and text.
 */
using System;
using System.Windows.Forms;

internal class BrowserHost : WebBrowser
{
    private IBrowserControl browserControl;

    /// <summary>
    /// WebBrowser calls this once the ActiveX control exists. Until then browserControl is null, so
    /// an earlier Zoom call throws inside the try and is discarded.
    /// </summary>
    protected override void AttachInterfaces(object nativeActiveXObject)
    {
        base.AttachInterfaces(nativeActiveXObject);
        this.browserControl = (IBrowserControl)nativeActiveXObject;
    }

    public void Zoom(int factor)
    {
        // The int is boxed because the call takes the value by ref as an object.
        object obj = factor;
        try
        {
            browserControl.BeginTransfer(ChannelOption.Primary, ProcessModeOption.Default, ref obj, IntPtr.Zero);
        }
        catch
        {
        }
    }
}
/// <summary>
/// Deserialize must read fields in the same order and types that Serialize wrote them, or every
/// object after it in the same stream reads shifted bytes.
/// </summary>
internal abstract class SerializableBase
{
    protected SerializableBase() {}

    internal abstract void Serialize(System.IO.BinaryWriter a);
    internal abstract void Deserialize(System.IO.BinaryReader a);
}
internal static partial class StringLookup
{
    private const int m_LINE = 0;

    private const int m_BAR = 1;

    private static readonly Object[,] m_TYPE = {
                                                           { "Bar", "" },
                                                           { "Line", "" },
                                                           { "", "" }
                                                       };
    internal static String Lookup(ConnectionModeOption eValue)
    {
        // The enum's integer value is used directly as the row index, so any value outside 0 to 2
        // throws IndexOutOfRangeException.
        String sType = (String)m_TYPE[ToInt(eValue), 0];

        return sType;
    }

    private static int ToInt(ConnectionModeOption eValue)
    {
        return (int)eValue;
    }
}
internal static class Defaults
{
    internal const String NotAvailable = "N/A";
    internal const String NullText = "NULL";

    internal const int NoValue = -1;

    internal const int RetryLimit = 30;

    internal const int MaxAttempts = 5;

    internal const ConnectionModeOption DefaultKind = ConnectionModeOption.Disabled;

    /// <summary>
    /// Static readonly fields run the lookup when Defaults is first touched, so a throwing lookup
    /// surfaces as a TypeInitializationException.
    /// </summary>
    internal static readonly String DefaultLabel = StringLookup.Lookup(DefaultKind);

    internal static readonly String DefaultHint = StringLookup.LookupDetail(DefaultKind);

    internal const int AngleLimit = 45; 
    internal const int PreviewLength = 20;

    internal const int PrecisionDigits = 2;
    internal const int TimeoutHours = 24;
    internal const int BatchSize = 5;
    internal const int PageSize = 15;
    internal const int MaxItems = 100;
}
internal static partial class DateHelper
{
    internal static DateTime MinimumDate()
    {
        DateTime pdtMinimumSupportedDateTime = default(DateTime);
        // Equal to DateTime.MinValue: midnight on 1 January of year 1.
        pdtMinimumSupportedDateTime = new DateTime(1, 1, 1);
        return pdtMinimumSupportedDateTime;
    }

    internal static bool IsDefaultDate(DateTime pdtDateTime)
    {
        // Only the date part is compared, so 0001-01-01 with any time of day also counts as the
        // default.
        return pdtDateTime.Year == 1 && pdtDateTime.Month == 1 && pdtDateTime.Day == 1;
    }
}

internal static class TextHelper
{
    internal const int AsciiLimit = 128;
    /// <summary>
    /// Trims first and then keeps at most 127 characters. For example, a 200-character input
    /// becomes its first 127 characters after trimming. Null and empty input come back unchanged,
    /// and whitespace-only input becomes an empty string.
    /// </summary>
    internal static String Truncate(String acSourceData)
    {
        if (!String.IsNullOrEmpty(acSourceData))
        {
            String psString = acSourceData.Trim();

            if (psString.Length > AsciiLimit - 1) 
                psString = psString.Substring(0, AsciiLimit - 1);

            return psString;
        }

        return acSourceData;
    }
}
/// <summary>
/// Binary serialization wrapper.
/// </summary>
internal static class BinarySerializer
{
    internal static byte[] Serialize(params SerializableBase[] classSerializationManagers)
    {
        using (System.IO.MemoryStream objMemStream = new System.IO.MemoryStream())
        {
            // The writer is disposed before ToArray, which flushes it. ToArray still works on the
            // closed MemoryStream.
            using (System.IO.BinaryWriter objBinaryFormatter = new System.IO.BinaryWriter(objMemStream, new System.Text.UTF8Encoding()))
            {
                for (int i = 0; i < classSerializationManagers.Length; i++)
                {
                    SerializableBase objClassSerializationManager = classSerializationManagers[i];
                    objClassSerializationManager.Serialize(objBinaryFormatter);
                }
            }

            return objMemStream.ToArray();
        }
    }


    internal static byte[] SerializeString(String value)
    {
        using (System.IO.MemoryStream objMemStream = new System.IO.MemoryStream())
        {
            using (System.IO.BinaryWriter objBinaryFormatter = new System.IO.BinaryWriter(objMemStream, new System.Text.UTF8Encoding()))
            {
                // BinaryWriter writes the string with a length prefix, which ReadString in
                // DeserializeString expects. A null value throws ArgumentNullException.
                objBinaryFormatter.Write(value);
            }
            return objMemStream.ToArray();
        }
    }

    /// <summary>
    /// The objects must be passed in the same order used for Serialize, because they all share one
    /// reader position.
    /// </summary>
    internal static void Deserialize(byte[] bytes, params SerializableBase[] classSerializationManagers)
    {
        using (System.IO.MemoryStream objMemStream = new System.IO.MemoryStream(bytes))
        {
            using (System.IO.BinaryReader objBinaryFormatter = new System.IO.BinaryReader(objMemStream, new System.Text.UTF8Encoding()))
            {
                for (int i = 0; i < classSerializationManagers.Length; i++)
                {
                    SerializableBase objClassSerializationManager = classSerializationManagers[i];
                    objClassSerializationManager.Deserialize(objBinaryFormatter);
                }
            }
        }
    }
    internal static String DeserializeString(byte[] bytes)
    {
        String sString;
        try
        {
            using (System.IO.MemoryStream objMemStream = new System.IO.MemoryStream(bytes))
            {
                using (System.IO.BinaryReader objBinaryFormatter = new System.IO.BinaryReader(objMemStream, new System.Text.UTF8Encoding()))
                {
                    sString = objBinaryFormatter.ReadString();
                }
            }
        }
        catch (Exception ex)
        {
            // On any failure, such as truncated bytes or a null array, the caller gets the
            // exception message in place of the decoded string.
            sString = ex.Message;
        }
        return sString;
    }
}
internal class TextChecks
{
    private static bool IsLowAlphabet(char c)
    {
        return ((c.CompareTo('a') >= 0) && (c.CompareTo('z') <= 0));
    }
    private static bool IsHighAlphabet(char c)
    {
        return ((c.CompareTo('A') >= 0) && (c.CompareTo('Z') <= 0));
    }
    private static bool IsNumber(char c)
    {
        return ((c.CompareTo('0') >= 0) && (c.CompareTo('9') <= 0));
    }

    /// <summary>
    /// Returns true only when the string is non-empty and every character lies between '0' and '9'.
    /// For example, "123" gives true and "12a" gives false.
    /// </summary>
    internal static bool IsAllPlainText(string s)
    {
        if (String.IsNullOrEmpty(s))
            return false;

        for (int i = 0; i < s.Length; i++)
        {
            bool isOk = false;
            char c = s[i];

            if (TextChecks.IsNumber(c))
                isOk = true;

            if (!isOk)
                return false;
        }

        return true;
    }
}
