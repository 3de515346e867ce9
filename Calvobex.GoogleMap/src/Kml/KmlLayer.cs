/*
 * Represents a KML layer by id, URL and options. Code outside the assembly can read these, but
 * only code inside it can change the URL, the options or Status.
 */
namespace Calvobex.GoogleMap.Kml;

public class KmlLayer
{
    private KmlLayerOptions m_options;
    private string m_url;

    public string LayerId { get; private set; } = null!;
    public EKmlLayerStatus Status { get; internal set; }

    /// <summary>
    /// Without explicit options, a new default KmlLayerOptions is stored. Both constructors start
    /// Status at Ok.
    /// </summary>
    internal KmlLayer(string layerId, string url)
    {
        m_options = new KmlLayerOptions();
        m_url = url;
        Status = EKmlLayerStatus.Ok;
        LayerId = layerId;
    }

    internal KmlLayer(string layerId, string url, KmlLayerOptions options)
    {
        m_options = options;
        m_url = url;

        Status = EKmlLayerStatus.Ok;
        LayerId = layerId;
    }

    public string GetUrl()
    {
        return m_url;
    }

    internal void SetUrl(string url)
    {
        m_url = url;
    }

    public KmlLayerOptions GetOptions()
    {
        return m_options;
    }

    internal void SetOptions(KmlLayerOptions options)
    {
        m_options = options;
    }
}
