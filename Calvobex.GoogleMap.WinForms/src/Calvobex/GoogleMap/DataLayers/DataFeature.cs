using Calvobex.GoogleMap.DataLayers.Geometries;
using System.Collections.Generic;
using System.Diagnostics;

namespace Calvobex.GoogleMap.DataLayers
{
  public partial class DataFeature
  {
    // Private constants.
    private const string kstrType = "type";
    private const string kstrFeature = "Feature";
    private const string kstrProperties = "properties";
    private const string kstrGeometry = "geometry";

    // Private storage.
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Geometries.Geometry mGeometry;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string mId;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Dictionary<string, string> mProperties;

    /// <summary>
    /// This is the constructor for the instance.
    /// </summary>
    public DataFeature()
    {
      Properties = new Dictionary<string, string>();
    }

    /// <summary>
    /// This read-write property gets and sets the geometry.
    /// </summary>
    public Geometries.Geometry Geometry
    {
      get { return mGeometry; }
      set { mGeometry = value; }
    }

    /// <summary>
    /// This read-write property gets or sets the ID that
    /// uniquely identifies this feature.
    /// </summary>
    public string Id
    {
      get { return mId; }
      set { mId = value; }
    }

    /// <summary>
    /// This read-only property returns the current property
    /// collection.
    /// </summary>
    public Dictionary<string, string> Properties
    {
      get { return mProperties; }
      private set { mProperties = value; }
    }

    /// <summary>
    /// This method clears the data currently stored by this
    /// instance.
    /// </summary>
    public void Clear()
    {
      if (Geometry != null)
      {
        Geometry.Clear();
      }

      Properties.Clear();
    }

    /// <summary>
    /// This method returns the hash code for the instance.
    /// </summary>
    public override int GetHashCode()
    {
      var hashCode = Properties.GetHashCode();

      if (Id != null)
      {
        hashCode ^= Id.GetHashCode();
      }

      if (Geometry != null)
      {
        hashCode ^= Geometry.GetHashCode();
      }

      return hashCode;
    }
  }
}
