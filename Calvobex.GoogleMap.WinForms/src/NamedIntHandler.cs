/// <summary>
/// Callback taking a string name and an integer value.
/// </summary>
internal delegate void NamedIntHandler(string name, int value);
