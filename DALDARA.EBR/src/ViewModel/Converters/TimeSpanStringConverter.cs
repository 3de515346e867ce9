/*
 * Shows a DateTime or TimeSpan as 12-hour AM/PM text and reads text back with DateTime.TryParse
 * alone; a DateTime target gets the time on 1 Jan 1900, others get a TimeSpan, and unparsable text
 * gives null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DALDARA.EBR.ViewModel.Converters
{
	public class TimeSpanStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return null;
			if (value is DateTime)
				return ((DateTime)value).ToString("hh:mm tt", System.Globalization.CultureInfo.CurrentCulture);
			// A span of 25 hours shows as 01:00 AM; the day part is dropped.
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
			if (DateTime.TryParse(timeString, out result))
			{
				if ((targetType == typeof(DateTime)) || (targetType == typeof(DateTime?)))
					return new DateTime(1900, 1, 1).Add(result.TimeOfDay);
				else
					return result.TimeOfDay;
			}
			return null;
		}
	}
}
