/*
 * Lets a text box edit a nullable int: values show as their text, null shows as empty text, and
 * blank text goes back as null.
 */
using System;
using System.Windows.Data;

namespace DALDARA.EBR.ViewModel.Converters
{
	public class NullableIntConverter : IValueConverter
	{

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value is string)
			{
				var strVal = value as string;
				if (string.IsNullOrWhiteSpace(strVal))
					return null;
				// Text that is not a whole number makes int.Parse throw; the binding's culture is
				// used.
				return int.Parse(strVal, culture);
			}
			return value;
		}

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if ((value == null) || (string.IsNullOrWhiteSpace(value.ToString())))
				return "";
			return value.ToString();
		}

	}
}
