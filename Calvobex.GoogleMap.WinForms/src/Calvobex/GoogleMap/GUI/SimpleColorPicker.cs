/*
 * Offers a drop-down of named system colors, each drawn with a color swatch, and reports the
 * chosen color through ColorChanged. The constructor fills the owner-drawn combo box from a slice
 * of KnownColor, DrawItem paints each entry, and SelectedIndexChanged compares the new color with
 * the cached _selectedColor before raising the event. The shared _suppressColorChanged flag lets
 * the constructor and the SelectedIndex setter change the selection without raising ColorChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.GUI
{
    public class SimpleColorPicker : UserControl
    {
        public event EventHandler<Events.ColorChangedEventArgs> ColorChanged;
        public int SelectedIndex
        {
            get => _colorComboBox.SelectedIndex;
            set
            {
                // Out-of-range values are ignored silently, leaving the current selection
                // unchanged.
                if (value < 0 || value >= _colorComboBox.Items.Count)
                {
                    return;
                }

                // Setting the index in code raises SelectedIndexChanged, so the flag keeps
                // ColorChanged from firing; _selectedColor is updated so a later selection is
                // compared against the new color.
                _suppressColorChanged = true;
                _colorComboBox.SelectedIndex = value;
                _selectedColor = ((ColorTextPair)_colorComboBox.SelectedItem).TintColor;
                _suppressColorChanged = false;
            }
        }
        private readonly Font _itemFont;
        private readonly SolidBrush _textBrush;

        /// <summary>
        /// Reused by every DrawItem call rather than allocated per item.
        /// </summary>
        private RectangleF _swatchBounds;

        private bool _suppressColorChanged;

        private Color _selectedColor;

        private System.ComponentModel.IContainer components = null;

        private ComboBox _colorComboBox;

        public SimpleColorPicker()
        {
            InitializeComponent();

            _itemFont = SystemFonts.DefaultFont;
            _swatchBounds = new RectangleF();
            _textBrush = new SolidBrush(SystemColors.ControlText);

            var colorCount = Enum.GetValues(typeof(KnownColor)).Length;
            var index = 0;

            _colorComboBox.DrawItem += ColorComboBox_DrawItem;
            _colorComboBox.SelectedIndexChanged += ColorComboBox_SelectedIndexChanged;

            // Add standard colors to the dropdown control
            foreach (var knownColor in Enum.GetValues(typeof(KnownColor)))
            {
                // Keeps only a contiguous run of enumeration positions, bounded below relative to
                // Transparent and above relative to the end of the enumeration.
                if (index >= (int)KnownColor.Transparent - 10 && index < colorCount - 15)
                {
                    _colorComboBox.Items.Add(new ColorTextPair
                    {
                        TintColor = Color.FromKnownColor((KnownColor)knownColor),
                        Caption = System.Text.RegularExpressions.Regex.Replace(knownColor.ToString(), "([A-Z])", " $1")
                    }
                    );
                }

                index++;
            }
            // The filtered range must yield at least one item, since item 0 becomes the initial
            // color.
            _selectedColor = ((ColorTextPair)_colorComboBox.Items[0]).TintColor;
            _suppressColorChanged = true;

            _colorComboBox.SelectedIndex = 0;
            _suppressColorChanged = false;
        }

        private void ColorComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            var index = e.Index;
            // A negative index means there is no item to paint, so only the background is drawn.
            if (index < 0)
            {
                return;
            }

            var item = (ColorTextPair)_colorComboBox.Items[index];
            using (SolidBrush solidBrush = new SolidBrush(item.TintColor))
            {
                _swatchBounds.X = e.Bounds.Left + 6;
                _swatchBounds.Y = e.Bounds.Top + 7;
                _swatchBounds.Width = _swatchBounds.Height = 15;

                SizeF dropdownTextSize = e.Graphics.MeasureString(item.Caption, _itemFont);

                e.Graphics.FillRectangle(solidBrush, _swatchBounds);
                // Text starts right of the 15-pixel swatch and is centered vertically; for bounds
                // Top 0, Bottom 20 and text height 13, y is (0 + 20 - 13) / 2 = 3.5.
                e.Graphics.DrawString(
                    item.Caption, _itemFont, _textBrush,
                    e.Bounds.Left + 25, (e.Bounds.Top + e.Bounds.Bottom - dropdownTextSize.Height) / 2
                );
            }
        }

        private void ColorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_suppressColorChanged)
            {
                return;
            }

            Color color;
            // With no selection the first item's color is used instead.
            if (_colorComboBox.SelectedIndex < 0)
            {
                color = ((ColorTextPair)_colorComboBox.Items[0]).TintColor;
            }
            else
            {
                color = ((ColorTextPair)_colorComboBox.SelectedItem).TintColor;
            }

            // The event is raised only when the color actually changes.
            if (_selectedColor == color)
            {
                return;
            }
            _selectedColor = color;
            ColorChanged?.Invoke(this, new Events.ColorChangedEventArgs(_selectedColor));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._colorComboBox = new ComboBox();
            this.SuspendLayout();
            // 
            // _colorComboBox
            // 
            this._colorComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this._colorComboBox.FormattingEnabled = true;
            this._colorComboBox.ItemHeight = 10;
            this._colorComboBox.Location = new System.Drawing.Point(0, 0);
            this._colorComboBox.Name = "cey";
            this._colorComboBox.Size = new System.Drawing.Size(117, 43);
            this._colorComboBox.TabIndex = 1;
            this._colorComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            this._colorComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._colorComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.Controls.Add(this._colorComboBox);
            // 
            // SimpleColorPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(4F, 5F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(117, 53);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SimpleColorPicker";
            this.ResumeLayout(false);
        }
    }
}
