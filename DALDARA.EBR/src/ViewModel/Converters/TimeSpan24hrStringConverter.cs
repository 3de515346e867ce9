/*
 * Shows a time of day as 12-hour text with AM/PM and reads typed text back, including shorthand
 * DateTime.TryParse cannot read. ConvertBack first tries a plain parse; failing that, it rewrites
 * the text by its length into a parsable form using GetTimeString, ContainsPorA and
 * ContainsPMorAM, then parses again, returning null if that fails too.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace DALDARA.EBR.ViewModel.Converters
{
	public class TimeSpan24hrStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return null;
			if (value is DateTime)
				return ((DateTime)value).ToString("hh:mm tt", System.Globalization.CultureInfo.CurrentCulture);
			// The span's ticks become a time on the first day, so a span of 25 hours shows as
			// 01:00 AM and its day part is dropped.
			return new DateTime(((TimeSpan)value).Ticks).ToString("hh:mm tt", CultureInfo.CurrentCulture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string timeString = value as string;
			if (string.IsNullOrEmpty(timeString))
			{
				return null;
			}

			DateTime result;
			string strResult;
			// A DateTime target gets the time on 1 Jan 1900; any other target gets the bare
			// TimeOfDay, so any typed date is lost.
			if (DateTime.TryParse(timeString, out result))
			{
				if ((targetType == typeof(DateTime)) || (targetType == typeof(DateTime?)))
					return new DateTime(1900, 1, 1).Add(result.TimeOfDay);
				else
					return result.TimeOfDay;
			}
			else
			{
				strResult = string.Empty;
				// Rewrites by length: "7" becomes "7 AM" through GetTimeString, "7p" becomes "7
				// PM", "730" becomes "7:30" and "7pm" becomes "7 PM".
				if (timeString.Length == 1)
					strResult = GetTimeString(timeString);
				else if (timeString.Length == 2)
				{
					if (ContainsPorA(timeString))
						strResult = timeString.Substring(0, 1) + " " + timeString.Substring(1, 1).ToUpper(CultureInfo.CurrentCulture) + "M";
					else
						strResult = GetTimeString(timeString);
				}
				else if (timeString.Length == 3)
				{
					if (ContainsPorA(timeString))
						strResult = timeString.Substring(0, 2) + " " + timeString.Substring(2, 1).ToUpper(CultureInfo.CurrentCulture) + "M";
					else
					{
						if (ContainsPMorAM(timeString))
							strResult = timeString.Substring(0, 1) + " " + timeString.Substring(1, 2).ToUpper(CultureInfo.CurrentCulture);
						else
							strResult = timeString.Substring(0, 1) + ":" + timeString.Substring(1, 2);
					}
				}
				else if (timeString.Length == 4)
				{
					// Four characters: "730p" becomes "7:30 PM", "12pm" becomes "12 PM" and "1945"
					// becomes "19:45".
					if (ContainsPorA(timeString))
						strResult = timeString.Substring(0, 1) + ":" + timeString.Substring(1, 2) + " " + timeString.Substring(3, 1).ToUpper(CultureInfo.CurrentCulture) + "M";
					else
					{
						if (ContainsPMorAM(timeString))
							strResult = timeString.Substring(0, 2) + " " + timeString.Substring(timeString.Length - 2, 2).ToUpper(CultureInfo.CurrentCulture);
						else
							strResult = timeString.Substring(0, 2) + ":" + timeString.Substring(2, 2);
					}
				}
				else if (timeString.Length == 5)
				{
					// Five characters: "1230p" becomes "12:30 PM" and "730pm" becomes "7:30 PM";
					// other text stays empty and yields null.
					if (ContainsPorA(timeString))
						strResult = timeString.Substring(0, 2) + ":" + timeString.Substring(2, 2) + " " + timeString.Substring(4, 1).ToUpper(CultureInfo.CurrentCulture) + "M";
					else if (ContainsPMorAM(timeString))
						strResult = timeString.Substring(0, 1) + ":" + timeString.Substring(1, 2) + " " + timeString.Substring(timeString.Length - 2, 2).ToUpper(CultureInfo.CurrentCulture);
				}
				else if (timeString.Length == 6)
				{
					// "1230pm" becomes "12:30 PM"; text of seven or more characters gets no
					// rewrite and yields null.
					if (ContainsPMorAM(timeString))
						strResult = timeString.Substring(0, 2) + ":" + timeString.Substring(2, 2) + " " + timeString.Substring(timeString.Length - 2, 2).ToUpper(CultureInfo.CurrentCulture);
				}
				// As with the first parse, a DateTime target gets a DateTime and any other target
				// gets a TimeSpan.
				if (!string.IsNullOrEmpty(strResult) && DateTime.TryParse(strResult, out result))
				{
					if ((targetType == typeof(DateTime)) || (targetType == typeof(DateTime?)))
						return new DateTime(1900, 1, 1).Add(result.TimeOfDay);
					else
						return result.TimeOfDay;
				}
				else
					return null;
			}
		}
		private string GetTimeString(string input)
		{
			int i;
			string result = "";
			// "07" gives "07 AM", 18 gives "18:00", and 24 wraps through the modulo to "0:00".
			if (int.TryParse(input, out i))
			{
				// An hour of 12 gets PM, 13 to 24 are read as 24-hour time and 0 to 11 gets AM;
				// anything else yields empty text, so the result is null.
				if (i == 12)
					result = input + " PM";
				else if (i > 12 && i <= 24)
					result = (i % 24).ToString(CultureInfo.InvariantCulture) + ":00";
				else if (i >= 0 && i < 12)
					result = input + " AM";
			}
			return result;
		}

		/// <summary>
		/// Only the last character counts, so "7p" and "7A" match but "7pm" does not; the input
		/// must not be empty.
		/// </summary>
		private bool ContainsPorA(string input)
		{
			return (input.Substring(input.Length - 1).ToUpper(CultureInfo.CurrentCulture) == "P" || input.Substring(input.Length - 1).ToUpper(CultureInfo.CurrentCulture) == "A");
		}

		/// <summary>
		/// Callers pass only text of three or more characters, which keeps the two-character
		/// Substring in range.
		/// </summary>
		private bool ContainsPMorAM(string input)
		{
			return (input.Substring(input.Length - 2).ToUpper(CultureInfo.CurrentCulture) == "PM" || input.Substring(input.Length - 2).ToUpper(CultureInfo.CurrentCulture) == "AM");
		}
	}
}
