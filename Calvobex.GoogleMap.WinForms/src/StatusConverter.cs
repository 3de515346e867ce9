/*
 * Computes a status for a marker entry without touching shared state. The public EvaluateEntry
 * parses a labeled marker's label into a record and passes it, together with the marker's
 * DataRecord, to a typed overload chosen by the record's Parent value. The typed overloads act
 * only when state.Assign() succeeds and the record's StartTime lies more than a threshold number
 * of hours in the past. They then compare record fields against the state to pick a status, and
 * any failure yields default.
 */
using System;

internal static partial class StatusConverter
{
	private static readonly RemoteResponseReader responseReader;

	static StatusConverter()
	{
		responseReader = new RemoteResponseReader();
	}

	/// <summary>
	/// isEnabled is accepted but not read here.
	/// </summary>
	private static PaletteOption EvaluateEntry(StandardRecord record, bool isEnabled, DataRecord state)
	{
		PaletteOption licStatus = default(PaletteOption);

		if ((record == null) || (state == null) || !state.Assign())
		{
			return licStatus;
		}

		try
		{
			TimeSpan span = (DateTime.UtcNow - record.StartTime);
			// If the start time is within the threshold, the result stays default.
			var cacheExpired = (span.TotalHours > NumericHelper.iqr(4));

			if (cacheExpired)
			{
				if (record.Kind == state.Kind)
				{
					// Uses EndTime here, with the same threshold applied in days: if EndTime is 10
					// days after Stamp, resync holds whenever the threshold is below 10.
					span = record.EndTime - state.Stamp;
					bool resync = span.TotalDays > NumericHelper.iqr(4);

					// A matching Kind always produces one of two non-default statuses, while a
					// mismatched Kind leaves the result default.
					licStatus = resync
						? (PaletteOption)NumericHelper.hyp(4)
						: (PaletteOption)NumericHelper.hyp(12);
				}
			}
		}
		catch
		{
			licStatus = default(PaletteOption);
		}

		return licStatus;
	}

	private static PaletteOption EvaluateEntry(CompactRecord record, bool isEnabled, DataRecord state)
	{
		PaletteOption licStatus = default(PaletteOption);

		if ((record == null) || (state == null) || !state.Assign())
		{
			return licStatus;
		}

		try
		{
			TimeSpan span = (DateTime.UtcNow - record.StartTime);
			var cacheExpired = (span.TotalHours > NumericHelper.iqr(4));

			if (cacheExpired)
			{
				// Also requires Tag to equal the state's Level; unlike the standard overload, a
				// mismatch here produces its own non-default status.
				if ((record.Kind == state.Kind) && (record.Tag == state.Level))
				{
					// Measured from StartTime rather than EndTime, and a span within the threshold
					// leaves the result default.
					span = record.StartTime - state.Stamp;
					bool resync = span.TotalDays > NumericHelper.iqr(4);

					if (resync)
					{
						licStatus = (PaletteOption)NumericHelper.hyp(28);
					}
				}
				else
				{
					licStatus = (PaletteOption)NumericHelper.hyp(30);
				}
			}
		}
		catch
		{
			licStatus = default(PaletteOption);
		}

		return licStatus;
	}

	internal static PaletteOption EvaluateEntry(MarkerBase entry)
	{
		PaletteOption licStatus = default(PaletteOption);
		var marker = entry as LabeledMarker;

		if ((marker == null) || !marker.NeedsRefresh())
		{
			return licStatus;
		}

		try
		{
			StateBase state = responseReader.ParseValue(marker.Label);
			OrientationOption orientation = state.Parent;

			// Parent values other than 1, 2 or 3 fall through and leave the result default.
			switch ((int)orientation)
			{
				case 1:
					licStatus = EvaluateEntry(state as StandardRecord, marker.IsEnabled, marker.State);
					break;
				case 2:
					licStatus = EvaluateEntry(state as CompactRecord, marker.IsEnabled, marker.State);
					break;
				case 3:
					licStatus = EvaluateEntry(state as IntegerValueRecord, marker.IsEnabled, marker.State);
					break;
			}
		}
		catch
		{
			licStatus = default(PaletteOption);
		}

		return licStatus;
	}
}
