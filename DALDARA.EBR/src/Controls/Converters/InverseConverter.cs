/*
 * Value converter that maps a number to its reciprocal, optionally clamped to a range, and applies
 * the same mapping in both directions because a reciprocal undoes itself.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;

namespace DALDARA.EBR.Controls.Converters
{
    public class InverseConverter : IValueConverter
    {
        public double? MinValue
        {
            get;
            set;
        }
        public double? MaxValue
        {
            get;
            set;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            // The value must be a boxed double, or the cast throws. A zero gives infinity, which
            // MaxValue can clamp. Example: 4 gives 0.25, and with MinValue 0.5 the result becomes
            // 0.5.
            var v = (double)value;
            var r = 1.0 / v;

            if (MinValue.HasValue)
                r = Math.Max(MinValue.Value, r);
            if (MaxValue.HasValue)
                r = Math.Min(MaxValue.Value, r);
            return r;
        }

        /// <summary>
        /// Same steps as Convert, so with clamping set a round trip may not return the original
        /// value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            var v = (double)value;
            var r = 1.0 / v;

            if (MinValue.HasValue)
                r = Math.Max(MinValue.Value, r);
            if (MaxValue.HasValue)
                r = Math.Min(MaxValue.Value, r);
            return r;            
        }
    }
}
