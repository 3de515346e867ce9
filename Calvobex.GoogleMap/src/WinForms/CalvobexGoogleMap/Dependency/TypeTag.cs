/*
 * Holds two static tags: a Type_FusionMap instance and a string with no initializer, so null.
 */
using System.Xml.Serialization;

namespace Calvobex.GoogleMap.WinForms.CalvobexGoogleMap.Dependency
{
    internal static class TypeTag
	{
		internal static readonly Type_FusionMap FUSIONMAP = new Type_FusionMap();
		internal static readonly string GOOGLEMAP;
	}
}
