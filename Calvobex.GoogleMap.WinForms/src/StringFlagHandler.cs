/// <summary>
/// Callback taking a string value and a boolean flag.
/// </summary>
internal delegate void StringFlagHandler(string value, bool flag);
