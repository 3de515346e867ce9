/*
 * Two value converters that join a bound string with the converter parameter, one placing the
 * parameter after the value and one before it. Blank values pass through unchanged, and a blank
 * parameter becomes a single space. Both work one way only.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace DALDARA.EBR.Controls.Converters
{
    public class StringAppendConverter : IValueConverter
    {
        /// <summary>
        /// Used only when the parameter is not blank; it puts a space between the value and the
        /// parameter.
        /// </summary>
        public bool AddSpace
        {
            get;
            set;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a string becomes null here and is returned as null by the blank
            // check below.
            var val = value as string;
            var param = parameter as string;

            if (string.IsNullOrWhiteSpace(val))
                return val;

            // Example: value "10" with parameter "kg" gives "10kg", or "10 kg" with AddSpace set;
            // with no parameter it gives "10 ".
            if (string.IsNullOrWhiteSpace(param))
                param = " ";
            else if (AddSpace)
                param = " " + param;

            return val + param;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("Convertering from uppercase to original casing is not supported.");
        }
    }

    /// <summary>
    /// Mirror of StringAppendConverter: the parameter goes in front of the value, and AddSpace puts
    /// a space after the parameter.
    /// </summary>
    public class StringPrependConverter : IValueConverter
    {
        public bool AddSpace
        {
            get;
            set;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = value as string;
            var param = parameter as string;

            if (string.IsNullOrWhiteSpace(val))
                return val;

            // Example: value "10" with parameter "$" and AddSpace set gives "$ 10"; with a blank
            // parameter it gives " 10".
            if (string.IsNullOrWhiteSpace(param))
                param = " ";
            else if (AddSpace)
                param += " ";

            return param + val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("Convertering from uppercase to original casing is not supported.");
        }
    }
}
