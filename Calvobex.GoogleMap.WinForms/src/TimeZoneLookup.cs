/*
 * Loads the system time zones once into a static cache and finds a zone, or its position in the
 * cache, by Id, display name or standard name. Each Find method uses the matching index search, so
 * an unmatched name throws rather than returning null.
 */
using System;
using System.Collections.ObjectModel;

internal class TimeZoneLookup
{
	private static readonly ReadOnlyCollection<TimeZoneInfo> zones;

	static TimeZoneLookup()
	{
		zones = TimeZoneInfo.GetSystemTimeZones();
	}

	internal static int GetZoneCount()
	{
		return zones.Count;
	}

	internal static int GetCurrentZoneIndex()
	{
		// The first cached zone whose standard name matches wins, and no match throws.
		return FindIndexByStandardName(TimeZone.CurrentTimeZone.StandardName);
	}

	internal static int FindIndexById(string id)
	{
		for (int i = 0; i < zones.Count; i++)
		{
			// The match is ordinal and case-sensitive, and a null id matches nothing.
			if (zones[i].Id.Equals(id))
			{
				return i;
			}
		}

		throw new Exception(StringLookup2.hyx("", 63010));
	}

	internal static int FindIndexByDisplayName(string displayName)
	{
		for (int i = 0; i < zones.Count; i++)
		{
			if (zones[i].DisplayName.Equals(displayName))
			{
				return i;
			}
		}

		throw new Exception(StringLookup2.hyx("", 58931));
	}

	internal static int FindIndexByStandardName(string standardName)
	{
		for (int i = 0; i < zones.Count; i++)
		{
			if (zones[i].StandardName.Equals(standardName))
			{
				return i;
			}
		}

		throw new Exception(StringLookup2.hyx("", 61781));
	}

	internal static TimeZoneInfo FindById(string id)
	{
		return zones[FindIndexById(id)];
	}

	internal static TimeZoneInfo FindByDisplayName(string displayName)
	{
		return zones[FindIndexByDisplayName(displayName)];
	}

	internal static TimeZoneInfo FindByStandardName(string standardName)
	{
		return zones[FindIndexByStandardName(standardName)];
	}
}
