/*
 * Event data for a finished elevation request: the constructor stores the given status and results
 * list as they are, and both stay settable.
 */
using System;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Elevation;

public class ElevationServiceCompletedEventArgs : EventArgs
{
	public ElevationStatusOption Status { get; set; }

	public List<ElevationResult> Results { get; set; }

	public ElevationServiceCompletedEventArgs(ElevationStatusOption status, List<ElevationResult> results)
	{
		Status = status;
		Results = results;
	}
}
