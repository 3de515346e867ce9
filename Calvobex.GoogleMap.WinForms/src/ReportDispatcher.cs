/*
 * Keeps one shared license status, stored in a LockedValue and read or written through
 * CurrentStatus, and sets it either from a remote check or from marker entries. VerifyLicense
 * posts company, key and domain as form values to a remote address. It accepts the reply's level
 * only when the reply's stamp equals the caller's stamp, and it retries after a pause otherwise.
 * WalkEntries parses a labeled marker's label into a record and passes it to a typed overload
 * chosen by the record's Parent value, then returns whatever CurrentStatus then holds.
 */
using Calvobex.GoogleMap;
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

internal static partial class ReportDispatcher
{
	private static readonly LockedValue<PaletteOption> currentStatus;
	private static readonly LockedValue<bool> verificationCompleted;
	private static readonly CacheLoader cacheLoader;
	private static readonly RemoteResponseReader responseReader;

	static ReportDispatcher()
	{
		currentStatus = new LockedValue<PaletteOption>(default(PaletteOption));
		responseReader = new RemoteResponseReader();
		cacheLoader = new CacheLoader();
		verificationCompleted = new LockedValue<bool>(false);
	}

	internal static PaletteOption CurrentStatus
	{
		get
		{
			return currentStatus.Value;
		}
		private set
		{
			currentStatus.Value = value;
		}
	}

	#region - Private Methods -

	private static PaletteOption VerifyLicense(string company, string licenseKey, string domain, DateTime stamp)
	{
		int retryCounter = 0;

		// Starts true so that each pass ends in a retry unless a reply with a matching stamp
		// clears it.
		bool secondPass = true;
		PaletteOption licenseStatus = default(PaletteOption);
		// Each failed pass sleeps and increments the counter, so once the bound is reached without
		// an accepted reply the method returns the default status.
		while (retryCounter < NumericHelper.hyp(13))
		{
			try
			{
				using (var client = new WebClient())
				{
					var values = new NameValueCollection()
					{
						{ StringLookup2.hyx("", 58184), company },
						{ StringLookup2.hyx("", 60442), licenseKey },
						{ StringLookup2.hyx("", 58217), domain }
					};

					var response = client.UploadValues(string.Concat(Defaults.DefaultHint, StringLookup2.hyx("", 63614)), StringLookup2.hyx("", 57993), values);
					var responseString = Encoding.UTF8.GetString(response);
					// An empty reply leaves secondPass true, so this pass counts as a failure and
					// is retried.
					var ret = string.IsNullOrEmpty(responseString);

					if (!ret)
					{
						var licStatus = responseReader.ReadContentRecord(responseString);

						// A reply whose stamp differs from the caller's is discarded, which ties
						// the accepted level to this exact request.
						if (stamp == licStatus.Stamp)
						{
							licenseStatus = licStatus.Level;
							secondPass = false;
						}
					}
				}
			}
			catch
			{
				// Any exception, whether from the upload or from parsing the reply, resets the
				// status and forces another attempt.
				licenseStatus = default(PaletteOption);
				secondPass = true;
			}

			if (!secondPass)
			{
				break;
			}

			System.Threading.Thread.Sleep(NumericHelper.hyp(146));
			++retryCounter;
		}

		// Set even when every attempt failed, so it records that checking finished, not that it
		// succeeded.
		verificationCompleted.Value = true;
		return licenseStatus;
	}

	#endregion - Private Methods -

	internal static PaletteOption WalkEntries(MarkerBase entry, out int code)
	{
		code = 0;
		var marker = entry as LabeledMarker;

		// Markers that are not LabeledMarker, or that need no refresh, reset the shared status to
		// default.
		if ((marker == null) || !marker.NeedsRefresh())
		{
			CurrentStatus = default(PaletteOption);
			return CurrentStatus;
		}

		try
		{
			StateBase state = responseReader.ParseValue(marker.Label);
			OrientationOption orientation = state.Parent;

			// Values 1 and 2 pass the label and marker fields, and only value 3 can set code; any
			// other value resets the status.
			switch ((int)orientation)
			{
				case 1:
					WalkEntries(state as StandardRecord, marker.Label, marker.IsEnabled, marker.State, marker.Tag);
					break;
				case 2:
					WalkEntries(state as CompactRecord, marker.Label, marker.IsEnabled, marker.State, marker.Tag);
					break;
				case 3:
					WalkEntries(state as IntegerValueRecord, marker.IsEnabled, marker.State, out code);
					break;
				default:
					CurrentStatus = default(PaletteOption);
					break;
			}
		}
		catch
		{
			// A parse or dispatch exception resets the shared status rather than propagating.
			CurrentStatus = default(PaletteOption);
		}

		return CurrentStatus;
	}
}
