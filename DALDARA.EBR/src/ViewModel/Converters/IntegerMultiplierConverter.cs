/*
 * WPF converter that multiplies an int by the binding parameter, parsed as an invariant-culture
 * integer, and divides it back.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DALDARA.EBR.ViewModel.Converters
{
	public class IntegerMultiplierConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var multiplyFactor = int.Parse((string)parameter, CultureInfo.InvariantCulture);
			return (int)value * multiplyFactor;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var multiplyFactor = int.Parse((string)parameter, CultureInfo.InvariantCulture);
			// Integer division truncates: with factor 3 a value of 10 comes back as 3, and a
			// factor of 0 throws.
			return (int) value / multiplyFactor;
		}
	}
}
