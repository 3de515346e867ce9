/*
 * Turns a finished elevation lookup into an event: the numeric code becomes an
 * ElevationStatusOption, the response text is parsed into results, and both reach
 * ElevationServiceCompleted subscribers.
 */
using System;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Elevation;

public class ElevationService
{
	private readonly ServiceChannel channel;

	public event EventHandler<ElevationServiceCompletedEventArgs> ElevationServiceCompleted;

	internal ElevationService(ServiceChannel map)
	{
		channel = map;
	}

	internal void RaiseCompleted(int resultCount, string response)
	{
		// Without subscribers the response is never parsed.
		if (ElevationServiceCompleted == null)
		{
			return;
		}
		ElevationStatusOption status = (ElevationStatusOption)resultCount;
		List<ElevationResult> results = ResponseDeserializer.GetElevationResulList(0, response);
		ElevationServiceCompleted(this, new ElevationServiceCompletedEventArgs(status, results));
	}
}
