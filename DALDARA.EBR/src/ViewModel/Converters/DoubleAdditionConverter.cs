/*
 * WPF converter that adds the binding parameter, parsed as an invariant-culture number, to a
 * double value and subtracts it on the way back; parameter "2.5" maps 10 to 12.5.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DALDARA.EBR.ViewModel.Converters
{
	public class DoubleAdditionConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var added = double.Parse((string)parameter, CultureInfo.InvariantCulture);
			return (double)value + added;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var added = double.Parse((string)parameter, CultureInfo.InvariantCulture);
			return (double)value - added;
		}
	}
}
