/// <summary>
/// Callback with a palette option, an index, and key and value strings.
/// </summary>
internal delegate void ItemEventHandler(PaletteOption option, int index, string key, string value);
