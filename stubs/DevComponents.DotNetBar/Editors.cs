// Stands in for the commercial DevComponents DotNetBar control library: the number inputs and combo
// items of DevComponents.Editors. The inputs are NumericUpDowns that keep a double or int Value,
// show it in their DisplayFormat and read back what is typed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>The settings of one of an input's extra buttons (kept).</summary>
    public class InputButtonSettings
    {
        public int DisplayPosition { get; set; }
        public Image Image { get; set; }
        public string Text { get; set; }
        public string Tooltip { get; set; }
        public eShortcut Shortcut { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; } = true;
    }

    /// <summary>An item of a combo box; shows its Text.</summary>
    public class ComboItem
    {
        public ComboItem() { }
        public ComboItem(string text) { Text = text; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public override string ToString() => Text ?? "";
    }

    /// <summary>The shared part of the number inputs.</summary>
    public abstract class NumericInputBase : NumericUpDown
    {
        static readonly decimal Low = decimal.MinValue, High = decimal.MaxValue;
        string displayFormat = "";

        protected NumericInputBase()
        {
            base.Minimum = Low;
            base.Maximum = High;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// Only stored: no extra buttons appear beside the input in this stub, and nothing handles
        /// their clicks, whereas DotNetBar shows each button set Visible next to the input.
        /// </summary>
        public InputButtonSettings ButtonCalculator { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonClear { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        /// <summary>
        /// Only stored: setting ValueObject to null gives 0 in this stub, so an input never holds
        /// an empty value, whereas DotNetBar lets an input with AllowEmptyState have no value.
        /// </summary>
        public bool AllowEmptyState { get; set; }
        /// <summary>
        /// Ignored here because the NumericUpDown always shows its spin buttons, whereas in
        /// DotNetBar ShowUpDown decides whether they appear.
        /// </summary>
        public bool ShowUpDown { get; set; }
        public eHorizontalAlignment InputHorizontalAlignment
        {
            get => TextAlign == HorizontalAlignment.Center ? eHorizontalAlignment.Center : TextAlign == HorizontalAlignment.Right ? eHorizontalAlignment.Right : eHorizontalAlignment.Left;
            set => TextAlign = value == eHorizontalAlignment.Center ? HorizontalAlignment.Center : value == eHorizontalAlignment.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        public string DisplayFormat
        {
            get => displayFormat;
            set { displayFormat = value ?? ""; UpdateEditText(); }
        }

        internal static decimal ToDecimal(double value)
        {
            if (double.IsNaN(value)) return 0;
            if (value >= (double)High) return High;
            if (value <= (double)Low) return Low;
            return (decimal)value;
        }

        internal decimal Constrain(decimal value) => Math.Max(base.Minimum, Math.Min(base.Maximum, value));

        protected abstract string Format(decimal value);

        protected string FormatWith(IFormattable value) => displayFormat.Length > 0 ? value.ToString(displayFormat, CultureInfo.CurrentCulture) : value.ToString(null, CultureInfo.CurrentCulture);

        protected override void UpdateEditText()
        {
            if (UserEdit) ParseText();
            string text = Format(base.Value);
            if (Text != text)
            {
                ChangingText = true;
                Text = text;
            }
        }

        protected override void ValidateEditText()
        {
            ParseText();
            UpdateEditText();
        }

        /// <summary>Reads the number out of what is typed (the display format's other text is left aside).</summary>
        void ParseText()
        {
            try
            {
                string separator = Regex.Escape(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                Match match = Regex.Match(Text ?? "", @"[-+]?\d*(" + separator + @")?\d+([eE][-+]?\d+)?");
                if (match.Success && double.TryParse(match.Value, NumberStyles.Float, CultureInfo.CurrentCulture, out double parsed))
                    base.Value = Constrain(ToDecimal(parsed));
            }
            finally { UserEdit = false; }
        }
    }

    /// <summary>An input for a double.</summary>
    public class DoubleInput : NumericInputBase
    {
        public DoubleInput() { DecimalPlaces = 2; }

        public new double Value
        {
            get => (double)base.Value;
            set => base.Value = Constrain(ToDecimal(value));
        }

        public object ValueObject
        {
            get => Value;
            set => Value = Convert.ToDouble(value, CultureInfo.CurrentCulture);
        }

        public double MinValue
        {
            get => (double)Minimum;
            set => Minimum = ToDecimal(value);
        }

        public double MaxValue
        {
            get => (double)Maximum;
            set => Maximum = ToDecimal(value);
        }

        public new double Increment
        {
            get => (double)base.Increment;
            set => base.Increment = ToDecimal(value);
        }

        protected override string Format(decimal value) => FormatWith((double)value);
    }

    /// <summary>An input for an int.</summary>
    public class IntegerInput : NumericInputBase
    {
        public new int Value
        {
            get => (int)Math.Round(base.Value);
            set => base.Value = Constrain(value);
        }

        public object ValueObject
        {
            get => Value;
            set => Value = Convert.ToInt32(value, CultureInfo.CurrentCulture);
        }

        public int MinValue
        {
            get => (int)Math.Max(int.MinValue, Minimum);
            set => Minimum = value;
        }

        public int MaxValue
        {
            get => (int)Math.Min(int.MaxValue, Maximum);
            set => Maximum = value;
        }

        public new int Increment
        {
            get => (int)base.Increment;
            set => base.Increment = value;
        }

        protected override string Format(decimal value) => FormatWith((int)Math.Round(value));
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    /// <summary>A date and time input (holds the namespace the program's using lines name).</summary>
    public class DateTimeInput : System.Windows.Forms.DateTimePicker
    {
    }
}
