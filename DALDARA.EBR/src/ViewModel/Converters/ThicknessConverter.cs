/*
 * Multi-value converter that builds a WPF Thickness from four bound numbers in Left, Top, Right,
 * Bottom order and splits it back into those four doubles.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace DALDARA.EBR.ViewModel.Converters
{
	public class ThicknessConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values == null || values.Length != 4) throw new ArgumentException("Values must not be null and must have 4 doubles.");
			var converted = new double[4];
			for (var i = 0; i < 4; i++)
			{
				converted[i] = System.Convert.ToDouble(values[i]);
			}
			return new Thickness(converted[0], converted[1], converted[2], converted[3]);
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			var thickness = (Thickness)value;
			return new object[] { thickness.Left, thickness.Top, thickness.Right, thickness.Bottom };
		}
	}
}
