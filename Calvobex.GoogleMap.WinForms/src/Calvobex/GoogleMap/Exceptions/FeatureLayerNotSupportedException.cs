/*
 * Exception with a fixed message that points callers from FeatureLayer to FoamPinCollection.
 */
using System;

namespace Calvobex.GoogleMap.Exceptions;

public class FeatureLayerNotSupportedException : Exception
{
	public FeatureLayerNotSupportedException()
		: base("FeatureLayer is not longer supported. Please use FoamPinCollection instead.")
	{
	}
}
