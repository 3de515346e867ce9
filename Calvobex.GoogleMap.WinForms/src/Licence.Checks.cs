// The licence check's record kinds that ReportDispatcher and StatusConverter name but leave out.
// Every path ends at the licence server (which refuses) or at the unlicensed status.

/// <summary>
/// Whether the product record can be checked against: it names the product and carries a build
/// stamp.
/// </summary>
internal partial class DataRecord
{
    internal bool IsValid() => !string.IsNullOrEmpty(Label) && Stamp != default(System.DateTime);

    internal bool Assign() => IsValid();
}

internal static partial class ReportDispatcher
{
    /// <summary>
    /// A standard or compact licence is confirmed by the licence server for its key and domain.
    /// </summary>
    private static void WalkEntries(RecordBase record, string licenseKey, bool isEnabled, DataRecord state, string domain)
    {
        CurrentStatus = (record == null) || (state == null) || !isEnabled
            ? default(PaletteOption)
            : VerifyLicense(ProductInfo.CompanyName, licenseKey, domain, state.Stamp);
    }

    /// <summary>
    /// An integer-value record carries a code only; no licence kind of that form is known, so it
    /// is unlicensed.
    /// </summary>
    private static void WalkEntries(IntegerValueRecord record, bool isEnabled, DataRecord state, out int code)
    {
        code = record?.Value ?? 0;
        CurrentStatus = default(PaletteOption);
    }
}

internal static partial class StatusConverter
{
    /// <summary>
    /// No licence kind of the integer-value form is known, so it is unlicensed.
    /// </summary>
    private static PaletteOption EvaluateEntry(IntegerValueRecord record, bool isEnabled, DataRecord state)
    {
        return default(PaletteOption);
    }
}
