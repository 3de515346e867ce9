/// <summary>
/// Callback that receives a palette option and an index.
/// </summary>
internal delegate void ItemHandler(PaletteOption option, int index);
