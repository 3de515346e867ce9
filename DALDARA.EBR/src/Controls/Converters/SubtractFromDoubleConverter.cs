/*
 * Value converter that subtracts a number given as the converter parameter from the bound value
 * and adds it back on the way back, so the two methods cancel out.
 */
using System;
using System.Windows.Data;

namespace DALDARA.EBR.Controls.Converters
{
    public class SubtractFromDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double totalValue = System.Convert.ToDouble(value, System.Globalization.CultureInfo.CurrentCulture);
            double subtractValue = System.Convert.ToDouble(parameter, System.Globalization.CultureInfo.CurrentCulture);

            // Example: value 100 and parameter "20" give 80; ConvertBack turns 80 back into 100.
            return totalValue - subtractValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double totalValue = System.Convert.ToDouble(value, System.Globalization.CultureInfo.CurrentCulture);
            double subtractValue = System.Convert.ToDouble(parameter, System.Globalization.CultureInfo.CurrentCulture);

            return totalValue + subtractValue;
        }
    }
}
