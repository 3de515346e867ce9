/*
 * A WinForms user control for editing foam-pin marker display settings: marker size, border, fill
 * and text colours, text font and text position. The control holds one settings object. Assigning
 * DisplaySettings copies values into that object and refreshes the editors. User edits only raise
 * DisplaySettingsChanged, and the held object changes only when the host calls
 * SaveDisplaySettingsFromUi. While the editors are filled from code, a flag stops the change
 * handlers from raising that event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    public sealed class FoamPinDisplaySettingsControl : UserControl
    {
        /// <summary>
        /// Created once in the constructor and never replaced. The getter therefore returns the
        /// same object on every call, and the setter and SaveDisplaySettingsFromUi both write into
        /// it.
        /// </summary>
        private FoamPinDisplaySettings displaySettings;
        /// <summary>
        /// Set to true while the editors are filled from code. Every change handler returns early
        /// while it is set.
        /// </summary>
        private bool suppressEvents;

        private IContainer components;
        private GroupBox groupBox;
        private TableLayoutPanel tableLayoutPanel;
        private Label textColorLabel;
        private Label fillColorLabel;
        private Label borderColorLabel;
        private Label sizeLabel;
        private ComboBox sizeComboBox;
        private ColorPicker borderColorPicker;
        private ColorPicker fillColorPicker;
        private ColorPicker textColorPicker;
        private Label textPositionLabel;
        private RadioButton upperRadioButton;
        private RadioButton centerRadioButton;
        private Label fontFamilyLabel;
        private Label fontSizeLabel;
        private Label fontStyleLabel;
        private TextBox fontFamilyTextBox;
        private TextBox fontSizeTextBox;
        private ComboBox fontStyleComboBox;

        /// <summary>
        /// Carries no values. Until SaveDisplaySettingsFromUi is called, DisplaySettings still
        /// holds the previous values.
        /// </summary>
        public event EventHandler DisplaySettingsChanged;

        public string Title
        {
            set
            {
                this.groupBox.Text = value;
            }
        }

        public FoamPinDisplaySettings DisplaySettings
        {
            get
            {
                return this.displaySettings;
            }
            set
            {
                // Values from the argument are copied into the held instance instead of replacing
                // it. UpdateUi then shows them.
                this.displaySettings.CopyFrom(value);
                this.UpdateUi();
            }
        }

        public FoamPinDisplaySettingsControl()
        {
            this.components = null;

            // Must run first, because every control field is null until it has built the controls.
            this.InitializeComponent();

            this.displaySettings = new FoamPinDisplaySettings();
            // The editors are filled with suppressEvents still set. Handlers are attached only
            // afterwards, so the initial selections raise nothing.
            this.suppressEvents = true;

            foreach (var item in Enum.GetValues(typeof(MarkerSizeOption)))
            {
                var option = (MarkerSizeOption)item;
                this.sizeComboBox.Items.Add(option.AsString());
            }
            // UpdateUi and SaveDisplaySettingsFromUi treat the combo index as the MarkerSizeOption
            // value. This assumes the enum values are 0, 1, 2 and so on, in the same order as
            // Enum.GetValues.
            this.sizeComboBox.SelectedIndex = 0;

            // Items are the boxed FontStyle values, so the combo shows their names. It lists only
            // the defined members, not combinations such as Bold | Italic.
            foreach (var item in Enum.GetValues(typeof(FontStyle)))
            {
                this.fontStyleComboBox.Items.Add(item);
            }
            this.SetSelectedTextFontStyle(this.displaySettings.TextFontStyle);

            this.sizeComboBox.SelectedIndexChanged += OnSettingChanged;

            this.borderColorPicker.ColorChanged += OnSettingChanged;
            this.fillColorPicker.ColorChanged += OnSettingChanged;
            this.textColorPicker.ColorChanged += OnSettingChanged;

            this.fontStyleComboBox.SelectedIndexChanged += OnTextFontStyleChanged;

            this.centerRadioButton.Checked = false;
            this.centerRadioButton.Click += OnTextPositionMiddle;
            this.upperRadioButton.Checked = true;
            this.upperRadioButton.Click += OnTextPositionOverlap;

            this.fontFamilyTextBox.TextChanged += OnTextFontFamilyChanged;
            this.fontSizeTextBox.TextChanged += OnTextFontSizeChanged;

            this.suppressEvents = false;
        }

        /// <summary>
        /// If nothing is selected or the index is out of range, Regular is returned.
        /// </summary>
        private FontStyle GetSelectedTextFontStyle()
        {
            var index = this.fontStyleComboBox.SelectedIndex;
            if (index < 0)
                return FontStyle.Regular;

            if (index >= this.fontStyleComboBox.Items.Count)
                return FontStyle.Regular;

            return (FontStyle)this.fontStyleComboBox.Items[index];
        }

        /// <summary>
        /// Linear search by value. If no item matches, for example a combined style, the previous
        /// selection stays unchanged.
        /// </summary>
        private void SetSelectedTextFontStyle(FontStyle style)
        {
            for (var i = 0; i < this.fontStyleComboBox.Items.Count; i++)
            {
                if ((FontStyle)this.fontStyleComboBox.Items[i] == style)
                {
                    this.fontStyleComboBox.SelectedIndex = i;
                    break;
                }
            }
        }

        private void UpdateUi()
        {
            this.suppressEvents = true;

            // A Size whose value is 2 selects the third item. A value outside the item range makes
            // the combo box throw.
            this.sizeComboBox.SelectedIndex = (int)this.displaySettings.Size;
            this.borderColorPicker.Color = CalvobexColor.ConvertToDrawingColor(this.displaySettings.BorderColor);
            this.fillColorPicker.Color = CalvobexColor.ConvertToDrawingColor(this.displaySettings.FillColor);
            this.textColorPicker.Color = CalvobexColor.ConvertToDrawingColor(this.displaySettings.TextColor);
            this.fontFamilyTextBox.Text = this.displaySettings.TextFontFamily;
            this.fontSizeTextBox.Text = this.displaySettings.TextFontSize.ToString();
            this.SetSelectedTextFontStyle(this.displaySettings.TextFontStyle);

            // If TextPosition is neither Inside nor Outside, both radio buttons are left
            // unchecked.
            this.centerRadioButton.Checked = this.displaySettings.TextPosition == MarkerTextPositionOption.Inside;
            this.upperRadioButton.Checked = this.displaySettings.TextPosition == MarkerTextPositionOption.Outside;

            this.suppressEvents = false;
        }

        private void OnSettingChanged(object sender, EventArgs e)
        {
            if (this.suppressEvents)
                return;

            // The combo is compared with the stored settings, not with the previous selection.
            // Picking an index that equals the stored Size raises nothing, even after other
            // unsaved edits.
            if (this.sizeComboBox.SelectedIndex == (int)this.displaySettings.Size)
                return;

            var eh = this.DisplaySettingsChanged;
            if (eh == null)
                return;
            eh(this, new EventArgs());
        }

        private void OnTextFontFamilyChanged(object sender, EventArgs e)
        {
            if (this.suppressEvents)
                return;

            var eh = this.DisplaySettingsChanged;
            if (eh == null)
                return;
            eh(this, new EventArgs());
        }

        private void OnTextFontSizeChanged(object sender, EventArgs e)
        {
            if (this.suppressEvents)
                return;

            var eh = this.DisplaySettingsChanged;
            if (eh == null)
                return;
            eh(this, new EventArgs());
        }

        private void OnTextFontStyleChanged(object sender, EventArgs e)
        {
            if (this.suppressEvents)
                return;

            var eh = this.DisplaySettingsChanged;
            if (eh == null)
                return;
            eh(this, new EventArgs());
        }

        /// <summary>
        /// Overload for the colour pickers' ColorChanged. After the suppress check it raises the
        /// event with no further comparison.
        /// </summary>
        private void OnSettingChanged(object sender, ColorChangedEventArgs e)
        {
            if (this.suppressEvents)
                return;

            var eh = this.DisplaySettingsChanged;
            if (eh == null)
                return;
            eh(this, new EventArgs());
        }

        /// <summary>
        /// Click handler for the centre button. It sets both buttons itself. The event is raised
        /// only if the stored position is not already Inside, and the stored position changes only
        /// on save.
        /// </summary>
        private void OnTextPositionMiddle(object sender, EventArgs e)
        {
            if (this.suppressEvents)
                return;

            this.upperRadioButton.Checked = false;
            this.centerRadioButton.Checked = true;

            if (this.displaySettings.TextPosition == MarkerTextPositionOption.Inside)
                return;

            var eh = this.DisplaySettingsChanged;
            if (eh == null)
                return;
            eh(this, new EventArgs());
        }

        /// <summary>
        /// Mirror of OnTextPositionMiddle for the upper button. The event is skipped when the
        /// stored position is already Outside.
        /// </summary>
        private void OnTextPositionOverlap(object sender, EventArgs e)
        {
            if (this.suppressEvents)
                return;

            this.upperRadioButton.Checked = true;
            this.centerRadioButton.Checked = false;

            if (this.displaySettings.TextPosition == MarkerTextPositionOption.Outside)
                return;

            var eh = this.DisplaySettingsChanged;
            if (eh == null)
                return;
            eh(this, new EventArgs());
        }

        /// <summary>
        /// All checks run before any field is assigned. An invalid input throws and leaves the held
        /// settings unchanged, while a valid one writes every field.
        /// </summary>
        public void SaveDisplaySettingsFromUi()
        {
            const string ErrorMessage1 = "";
            const string ErrorMessage2 = " ";
            const string ErrorMessage3 = "";
            const string ErrorMessage4 = " ";
            const string ErrorMessage5 = "";

            // 检查标记尺寸。
            if (this.sizeComboBox.SelectedIndex < 0)
                throw new Exception(ErrorMessage1);

            // 检查字体名称。
            if (string.IsNullOrEmpty(this.fontFamilyTextBox.Text))
                throw new Exception(ErrorMessage2);

            // 获取文本尺寸字符串。
            var textSizeTempString = this.fontSizeTextBox.Text;
            if (string.IsNullOrEmpty(textSizeTempString))
                throw new Exception(ErrorMessage3);

            // 校验文本尺寸是数字。
            var textSize = 0;
            const int minFontSize = 6;
            const int maxFontSize = 15;
            // int.TryParse rejects text such as "12.5" or "abc". Both that failure and an
            // out-of-range value throw the same message with the bounds appended.
            if (!int.TryParse(textSizeTempString, out textSize))
                throw new Exception(ErrorMessage4 + minFontSize + " " + maxFontSize);

            // 校验文本尺寸的范围。
            if (textSize < minFontSize || textSize > maxFontSize)
                throw new Exception(ErrorMessage4 + minFontSize + " " + maxFontSize);

            // 检查文本字体格式。
            if (this.fontStyleComboBox.SelectedIndex < 0)
                throw new Exception(ErrorMessage5);

            // 配置标记尺寸。
            this.displaySettings.Size = (MarkerSizeOption)this.sizeComboBox.SelectedIndex;

            // 配置文本字体名称。
            this.displaySettings.TextFontFamily = this.fontFamilyTextBox.Text;

            // 配置文本字体尺寸。
            this.displaySettings.TextFontSize = textSize;

            // 配置文本字体样式。
            this.displaySettings.TextFontStyle = this.GetSelectedTextFontStyle();

            // 配置文本字体颜色。
            this.displaySettings.TextColor = CalvobexColor.ConvertFrom(this.textColorPicker.Color);

            // 配置边框颜色。
            this.displaySettings.BorderColor = CalvobexColor.ConvertFrom(this.borderColorPicker.Color);

            // 配置填充颜色。
            this.displaySettings.FillColor = CalvobexColor.ConvertFrom(this.fillColorPicker.Color);

            // 配置文本位置。
            if (this.upperRadioButton.Checked)
                this.displaySettings.TextPosition = MarkerTextPositionOption.Outside;
            else
                this.displaySettings.TextPosition = MarkerTextPositionOption.Inside;
        }

        /// <summary>
        /// Disposes the components container when disposing and it is set, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 3-column, 9-row table inside the group box, with labels in column 0. Editors
        /// span columns 1 and 2, except row 7, which places the two radio buttons in columns 1 and
        /// 2. The last column and last row take the remaining space. SuspendLayout and ResumeLayout
        /// wrap the setup so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox = new GroupBox();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.textColorLabel = new Label();
            this.fillColorLabel = new Label();
            this.borderColorLabel = new Label();
            this.sizeLabel = new Label();
            this.sizeComboBox = new ComboBox();
            this.borderColorPicker = new ColorPicker();
            this.fillColorPicker = new ColorPicker();
            this.textColorPicker = new ColorPicker();
            this.textPositionLabel = new Label();
            this.upperRadioButton = new RadioButton();
            this.centerRadioButton = new RadioButton();
            this.fontFamilyLabel = new Label();
            this.fontSizeLabel = new Label();
            this.fontStyleLabel = new Label();
            this.fontFamilyTextBox = new TextBox();
            this.fontSizeTextBox = new TextBox();
            this.fontStyleComboBox = new ComboBox();
            this.groupBox.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.tableLayoutPanel);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Location = new Point(0, 0);
            this.groupBox.Margin = new Padding(4);
            this.groupBox.Name = "";
            this.groupBox.Padding = new Padding(7, 6, 7, 6);
            this.groupBox.Size = new Size(334, 295);
            this.groupBox.TabIndex = 1;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.textColorLabel, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.fillColorLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.borderColorLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.sizeLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.sizeComboBox, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.borderColorPicker, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.fillColorPicker, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.textColorPicker, 1, 6);
            this.tableLayoutPanel.Controls.Add(this.textPositionLabel, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.upperRadioButton, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.centerRadioButton, 2, 7);
            this.tableLayoutPanel.Controls.Add(this.fontFamilyLabel, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.fontSizeLabel, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.fontStyleLabel, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.fontFamilyTextBox, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.fontSizeTextBox, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.fontStyleComboBox, 1, 5);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(7, 19);
            this.tableLayoutPanel.Margin = new Padding(4);
            this.tableLayoutPanel.Name = "";
            this.tableLayoutPanel.RowCount = 9;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new Size(320, 270);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // textColorLabel
            // 
            this.textColorLabel.AutoSize = true;
            this.textColorLabel.Dock = DockStyle.Fill;
            this.textColorLabel.Location = new Point(4, 194);
            this.textColorLabel.Margin = new Padding(4);
            this.textColorLabel.Name = "";
            this.textColorLabel.Size = new Size(100, 30);
            this.textColorLabel.TabIndex = 14;
            this.textColorLabel.Text = "";
            this.textColorLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // fillColorLabel
            // 
            this.fillColorLabel.AutoSize = true;
            this.fillColorLabel.Dock = DockStyle.Fill;
            this.fillColorLabel.Location = new Point(4, 70);
            this.fillColorLabel.Margin = new Padding(4);
            this.fillColorLabel.Name = "";
            this.fillColorLabel.Size = new Size(100, 30);
            this.fillColorLabel.TabIndex = 7;
            this.fillColorLabel.Text = "";
            this.fillColorLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // borderColorLabel
            // 
            this.borderColorLabel.AutoSize = true;
            this.borderColorLabel.Dock = DockStyle.Fill;
            this.borderColorLabel.Location = new Point(4, 32);
            this.borderColorLabel.Margin = new Padding(4);
            this.borderColorLabel.Name = "";
            this.borderColorLabel.Size = new Size(100, 30);
            this.borderColorLabel.TabIndex = 5;
            this.borderColorLabel.Text = "";
            this.borderColorLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // sizeLabel
            // 
            this.sizeLabel.AutoSize = true;
            this.sizeLabel.Dock = DockStyle.Fill;
            this.sizeLabel.Location = new Point(4, 4);
            this.sizeLabel.Margin = new Padding(4);
            this.sizeLabel.Name = "";
            this.sizeLabel.Size = new Size(100, 20);
            this.sizeLabel.TabIndex = 3;
            this.sizeLabel.Text = "";
            this.sizeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // sizeComboBox
            // 
            this.tableLayoutPanel.SetColumnSpan(this.sizeComboBox, 2);
            this.sizeComboBox.Dock = DockStyle.Fill;
            this.sizeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sizeComboBox.FormattingEnabled = true;
            this.sizeComboBox.Location = new Point(108, 4);
            this.sizeComboBox.Margin = new Padding(4);
            this.sizeComboBox.Name = "";
            this.sizeComboBox.Size = new Size(208, 20);
            this.sizeComboBox.TabIndex = 4;
            // 
            // borderColorPicker
            // 
            this.borderColorPicker.AlphaBindingEnable = true;
            this.borderColorPicker.Color = Color.FromArgb(0, 0, 255);
            this.tableLayoutPanel.SetColumnSpan(this.borderColorPicker, 2);
            this.borderColorPicker.Dock = DockStyle.Fill;
            this.borderColorPicker.Location = new Point(108, 32);
            this.borderColorPicker.Margin = new Padding(4, 4, 4, 4);
            this.borderColorPicker.Name = "";
            this.borderColorPicker.Size = new Size(208, 30);
            this.borderColorPicker.TabIndex = 6;
            // 
            // fillColorPicker
            // 
            this.fillColorPicker.AlphaBindingEnable = true;
            this.fillColorPicker.Color = Color.FromArgb(0, 0, 255);
            this.tableLayoutPanel.SetColumnSpan(this.fillColorPicker, 2);
            this.fillColorPicker.Dock = DockStyle.Fill;
            this.fillColorPicker.Location = new Point(108, 70);
            this.fillColorPicker.Margin = new Padding(4, 4, 4, 4);
            this.fillColorPicker.Name = "";
            this.fillColorPicker.Size = new Size(208, 30);
            this.fillColorPicker.TabIndex = 8;
            // 
            // textColorPicker
            // 
            this.textColorPicker.AlphaBindingEnable = true;
            this.textColorPicker.Color = Color.FromArgb(0, 0, 255);
            this.tableLayoutPanel.SetColumnSpan(this.textColorPicker, 2);
            this.textColorPicker.Dock = DockStyle.Fill;
            this.textColorPicker.Location = new Point(108, 194);
            this.textColorPicker.Margin = new Padding(4, 4, 4, 4);
            this.textColorPicker.Name = "";
            this.textColorPicker.Size = new Size(208, 30);
            this.textColorPicker.TabIndex = 16;
            // 
            // textPositionLabel
            // 
            this.textPositionLabel.AutoSize = true;
            this.textPositionLabel.Dock = DockStyle.Fill;
            this.textPositionLabel.Location = new Point(4, 232);
            this.textPositionLabel.Margin = new Padding(4);
            this.textPositionLabel.Name = "";
            this.textPositionLabel.Size = new Size(100, 19);
            this.textPositionLabel.TabIndex = 15;
            this.textPositionLabel.Text = "";
            this.textPositionLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // upperRadioButton
            // 
            this.upperRadioButton.AutoSize = true;
            this.upperRadioButton.Dock = DockStyle.Fill;
            this.upperRadioButton.Location = new Point(108, 232);
            this.upperRadioButton.Margin = new Padding(4);
            this.upperRadioButton.Name = "";
            this.upperRadioButton.Size = new Size(80, 19);
            this.upperRadioButton.TabIndex = 17;
            this.upperRadioButton.TabStop = true;
            this.upperRadioButton.Text = "";
            this.upperRadioButton.UseVisualStyleBackColor = true;
            // 
            // centerRadioButton
            // 
            this.centerRadioButton.AutoSize = true;
            this.centerRadioButton.Dock = DockStyle.Fill;
            this.centerRadioButton.Location = new Point(196, 232);
            this.centerRadioButton.Margin = new Padding(4);
            this.centerRadioButton.Name = "";
            this.centerRadioButton.Size = new Size(120, 19);
            this.centerRadioButton.TabIndex = 16;
            this.centerRadioButton.TabStop = true;
            this.centerRadioButton.Text = "";
            this.centerRadioButton.UseVisualStyleBackColor = true;
            // 
            // fontFamilyLabel
            // 
            this.fontFamilyLabel.AutoSize = true;
            this.fontFamilyLabel.Dock = DockStyle.Fill;
            this.fontFamilyLabel.Location = new Point(4, 108);
            this.fontFamilyLabel.Margin = new Padding(4);
            this.fontFamilyLabel.Name = "";
            this.fontFamilyLabel.Size = new Size(100, 21);
            this.fontFamilyLabel.TabIndex = 9;
            this.fontFamilyLabel.Text = "";
            this.fontFamilyLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // fontSizeLabel
            // 
            this.fontSizeLabel.AutoSize = true;
            this.fontSizeLabel.Dock = DockStyle.Fill;
            this.fontSizeLabel.Location = new Point(4, 137);
            this.fontSizeLabel.Margin = new Padding(4);
            this.fontSizeLabel.Name = "";
            this.fontSizeLabel.Size = new Size(100, 21);
            this.fontSizeLabel.TabIndex = 18;
            this.fontSizeLabel.Text = "";
            this.fontSizeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // fontStyleLabel
            // 
            this.fontStyleLabel.AutoSize = true;
            this.fontStyleLabel.Dock = DockStyle.Fill;
            this.fontStyleLabel.Location = new Point(4, 166);
            this.fontStyleLabel.Margin = new Padding(4);
            this.fontStyleLabel.Name = "";
            this.fontStyleLabel.Size = new Size(100, 20);
            this.fontStyleLabel.TabIndex = 12;
            this.fontStyleLabel.Text = "";
            this.fontStyleLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // fontFamilyTextBox
            // 
            this.tableLayoutPanel.SetColumnSpan(this.fontFamilyTextBox, 2);
            this.fontFamilyTextBox.Dock = DockStyle.Fill;
            this.fontFamilyTextBox.Location = new Point(108, 108);
            this.fontFamilyTextBox.Margin = new Padding(4);
            this.fontFamilyTextBox.Name = "";
            this.fontFamilyTextBox.Size = new Size(208, 21);
            this.fontFamilyTextBox.TabIndex = 10;
            // 
            // fontSizeTextBox
            // 
            this.tableLayoutPanel.SetColumnSpan(this.fontSizeTextBox, 2);
            this.fontSizeTextBox.Dock = DockStyle.Fill;
            this.fontSizeTextBox.Location = new Point(108, 137);
            this.fontSizeTextBox.Margin = new Padding(4);
            this.fontSizeTextBox.Name = "";
            this.fontSizeTextBox.Size = new Size(208, 21);
            this.fontSizeTextBox.TabIndex = 11;
            // 
            // fontStyleComboBox
            // 
            this.tableLayoutPanel.SetColumnSpan(this.fontStyleComboBox, 2);
            this.fontStyleComboBox.Dock = DockStyle.Fill;
            this.fontStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.fontStyleComboBox.FormattingEnabled = true;
            this.fontStyleComboBox.Location = new Point(108, 166);
            this.fontStyleComboBox.Margin = new Padding(4);
            this.fontStyleComboBox.Name = "";
            this.fontStyleComboBox.Size = new Size(208, 20);
            this.fontStyleComboBox.TabIndex = 13;
            // 
            // FoamPinDisplaySettingsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Name = "";
            this.Size = new Size(334, 295);
            this.groupBox.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
