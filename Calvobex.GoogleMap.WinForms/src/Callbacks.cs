/*
 * Callback delegate signatures: a feature with its index and south, west, north, east bounds,
 * parameterless actions, a text provider, palette item with index, byte buffers, named data and
 * grid size.
 */
using Calvobex.GoogleMap.DataLayers;

internal delegate void FeatureBoundsCallback(DataFeature feature, int index, double south, double west, double north, double east);

internal delegate void ActionCallback();

internal delegate void CompletionCallback();

internal delegate string TextProvider();

internal delegate void ItemIndexCallback(PaletteOption color, int index);

internal delegate void BufferReceivedCallback(byte[] buffer);

internal delegate void NamedDataCallback(string name, byte[] data);

internal delegate void GridSizeCallback(GridSizeOption size);
