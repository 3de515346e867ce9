using System;
using System.Windows.Forms;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// The map's callback for "the page is ready", raised on the UI thread.
    /// </summary>
    internal delegate void PendingCallback();
}

/// <summary>
/// The panel shown over the map while the page loads; it names the product it loads for.
/// </summary>
internal class PageLoaderControl : UserControl
{
    private readonly Label productLabel = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

    internal PageLoaderControl()
    {
        Controls.Add(productLabel);
    }

    internal DataRecord Product { get; private set; }

    internal void SetProduct(DataRecord product)
    {
        Product = product;
        productLabel.Text = product?.ProductName;
    }
}

/// <summary>
/// The browser settings shared by every map: the title shown and the API key the page uses.
/// </summary>
internal class TitleAdapter
{
    internal TitleAdapter(object sharedCache)
    {
        SharedCache = sharedCache;
    }

    internal object SharedCache { get; }

    internal string DisplayTitle { get; set; } = string.Empty;

    internal string ApiKey { get; set; } = string.Empty;
}

/// <summary>
/// The product record: kind, level, label, detail and build stamp.
/// </summary>
internal partial class DataRecord
{
    internal byte Kind { get; set; }

    internal short Level { get; set; }

    internal string Label { get; set; } = string.Empty;

    internal string Detail { get; set; } = string.Empty;

    internal DateTime Stamp { get; set; }

    internal string ProductName => Label;
}
