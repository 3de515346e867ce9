/*
 * Edits ball-pin marker settings, held in a private BallPinDisplaySettings instance, through a
 * grid of combo boxes, color pickers, text boxes and two radio buttons. Edits in the UI do not
 * touch that instance: each input handler can only raise DisplaySettingsChanged, and the host must
 * call SaveDisplaySettingsFromUi to check the inputs and copy them into the settings. Assigning
 * DisplaySettings goes the other way, copying the given values in and then calling
 * InitializeDisplaySettingsToUi. The _isUiInitialized flag is set true only when the constructor
 * finishes, and every handler returns early while it is false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    public sealed partial class BallPinDisplaySettingsControl : UserControl
    {
        /// <summary>
        /// Raised for user edits once construction is done; it carries no data, so listeners read
        /// or save the settings themselves.
        /// </summary>
        public event EventHandler DisplaySettingsChanged;

        public string Title { get => this._groupBoxMain.Text; set => this._groupBoxMain.Text = value; }

        /// <summary>
        /// The getter returns the internal field, which matches the UI only after
        /// SaveDisplaySettingsFromUi has run.
        /// </summary>
        public BallPinDisplaySettings DisplaySettings
        {
            get => this._ballPinDisplaySettings;
            set
            {
                // Copies into the existing readonly instance rather than replacing it, then calls
                // InitializeDisplaySettingsToUi.
                this._ballPinDisplaySettings.CopyFrom(value);
                this.InitializeDisplaySettingsToUi();
            }
        }

        public BallPinDisplaySettingsControl()
        {
            this._isUiInitialized = false;
            this._ballPinDisplaySettings = new BallPinDisplaySettings();

            this.InitializeComponent();

            // Items are added in Enum.GetValues order, and a combo index is later used as the
            // MarkerSizeOption value by the size handler and by SaveDisplaySettingsFromUi; this
            // holds only while the enum's values run 0, 1, 2 and so on with no gaps.
            foreach (MarkerSizeOption type in Enum.GetValues(typeof(MarkerSizeOption)))
            {
                this._comboBoxSize.Items.Add(MarkerSizeFormatter.Format(type));
            }
            // Picks the first size so the size combo is never unselected after construction; no
            // handler is attached yet, so no event fires.
            this._comboBoxSize.SelectedIndex = 0;

            // FontStyle yields only its single flags (Regular, Bold, Italic, Underline,
            // Strikeout), so a combined style such as Bold plus Italic has no matching item.
            foreach (FontStyle style in Enum.GetValues(typeof(FontStyle)))
            {
                this._comboBoxTextFontStyle.Items.Add(style);
            }
            // Selects the item equal to the default style; if none matches, the combo stays
            // unselected and SaveDisplaySettingsFromUi would throw.
            this.InitializeInputFontStyleComboComboBox(_ballPinDisplaySettings.TextFontStyle);

            // Top maps to MarkerTextPositionOption.Outside and bottom to Inside wherever a
            // position is read from the radios.
            this._inputControlTextPositionTop.Checked = true;
            this._inputControlTextPositionBottom.Checked = false;

            // Handlers are attached only after the defaults above are set.
            this._comboBoxSize.SelectedIndexChanged += this._comboBoxSize_SelectedIndexChanged;
            this._inputControlFillColor.ColorChanged += this._inputControlFillColor_ColorChanged;
            this._inputControlBorderColor.ColorChanged += this._inputControlBorderColor_ColorChanged;
            this._inputControlTextColor.ColorChanged += this._inputControlTextColor_ColorChanged;
            // Both radio buttons share one click handler, which tells them apart by sender.
            this._inputControlTextPositionTop.Click += this._inputControlTextPosition_Click;
            this._inputControlTextPositionBottom.Click += this._inputControlTextPosition_Click;
            this._inputControlTextFontFamily.TextChanged += this._inputControlTextFontFamily_TextChanged;
            this._inputControlTextFontSize.TextChanged += this._inputControlTextFontSize_TextChanged;
            this._comboBoxTextFontStyle.SelectedIndexChanged += this._comboBoxTextFontStyle_SelectedIndexChanged;

            this._isUiInitialized = true;
        }
        #region User Interface

        #region Components

        private GroupBox _groupBoxMain;

        private TableLayoutPanel _tableLayoutPanelMain;

        private Label _labelTextColor;

        private Label _labelFillColor;

        private Label _labelBorderColor;

        private Label _labelTitleSize;

        private ComboBox _comboBoxSize;

        private ColorPicker _inputControlBorderColor;

        private ColorPicker _inputControlFillColor;

        private ColorPicker _inputControlTextColor;

        private Label _labelTextPosition;

        private RadioButton _inputControlTextPositionTop;

        private RadioButton _inputControlTextPositionBottom;

        private Label _labelTextFontFamily;

        private TextBox _inputControlTextFontFamily;

        private Label _labelTextFontSize;

        private TextBox _inputControlTextFontSize;

        private Label _labelTextFontStyle;

        private ComboBox _comboBoxTextFontStyle;
        #endregion

        /// <summary>
        /// Three columns, the first two sized to content and the third taking the rest, and nine
        /// rows with the last one stretched. Inputs span columns 1 and 2, except on the
        /// text-position row, where the two radio buttons sit side by side in columns 1 and 2. Each
        /// color picker starts black.
        /// </summary>
        private void InitializeComponent()
        {
            this._groupBoxMain = new GroupBox();
            this._tableLayoutPanelMain = new TableLayoutPanel();
            this._labelTextColor = new Label();
            this._labelFillColor = new Label();
            this._labelBorderColor = new Label();
            this._labelTitleSize = new Label();
            this._comboBoxSize = new ComboBox();
            this._inputControlBorderColor = new ColorPicker();
            this._inputControlFillColor = new ColorPicker();
            this._inputControlTextColor = new ColorPicker();
            this._labelTextPosition = new Label();
            this._inputControlTextPositionTop = new RadioButton();
            this._inputControlTextPositionBottom = new RadioButton();
            this._labelTextFontFamily = new Label();
            this._inputControlTextFontFamily = new TextBox();
            this._labelTextFontSize = new Label();
            this._inputControlTextFontSize = new TextBox();
            this._labelTextFontStyle = new Label();
            this._comboBoxTextFontStyle = new ComboBox();
            this._groupBoxMain.SuspendLayout();
            this._tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBoxMain
            // 
            this._groupBoxMain.Controls.Add(this._tableLayoutPanelMain);
            this._groupBoxMain.Dock = DockStyle.Fill;
            this._groupBoxMain.Location = new Point(0, 0);
            this._groupBoxMain.Margin = new Padding(4);
            this._groupBoxMain.Name = "_groupBoxMain";
            this._groupBoxMain.Padding = new Padding(7, 6, 7, 6);
            this._groupBoxMain.Size = new Size(475, 350);
            this._groupBoxMain.TabIndex = 1;
            this._groupBoxMain.TabStop = false;
            this._groupBoxMain.Text = @"Ball pin";
            // 
            // _tableLayoutPanelMain
            // 
            this._tableLayoutPanelMain.ColumnCount = 3;
            this._tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this._tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this._tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._tableLayoutPanelMain.Controls.Add(this._labelTitleSize, 0, 0);
            this._tableLayoutPanelMain.Controls.Add(this._inputControlTextPositionBottom, 2, 7);
            this._tableLayoutPanelMain.Controls.Add(this._labelTextFontFamily, 0, 3);
            this._tableLayoutPanelMain.Controls.Add(this._inputControlTextFontFamily, 1, 3);
            this._tableLayoutPanelMain.Controls.Add(this._labelTextFontSize, 0, 4);
            this._tableLayoutPanelMain.Controls.Add(this._inputControlTextFontSize, 1, 4);
            this._tableLayoutPanelMain.Controls.Add(this._labelTextFontStyle, 0, 5);
            this._tableLayoutPanelMain.Controls.Add(this._comboBoxTextFontStyle, 1, 5);
            this._tableLayoutPanelMain.Controls.Add(this._labelFillColor, 0, 2);
            this._tableLayoutPanelMain.Controls.Add(this._inputControlFillColor, 1, 2);
            this._tableLayoutPanelMain.Controls.Add(this._labelBorderColor, 0, 1);
            this._tableLayoutPanelMain.Controls.Add(this._inputControlBorderColor, 1, 1);
            this._tableLayoutPanelMain.Controls.Add(this._labelTextPosition, 0, 7);
            this._tableLayoutPanelMain.Controls.Add(this._inputControlTextPositionTop, 1, 7);
            this._tableLayoutPanelMain.Controls.Add(this._labelTextColor, 0, 6);
            this._tableLayoutPanelMain.Controls.Add(this._inputControlTextColor, 1, 6);
            this._tableLayoutPanelMain.Controls.Add(this._comboBoxSize, 1, 0);
            this._tableLayoutPanelMain.Dock = DockStyle.Fill;
            this._tableLayoutPanelMain.Location = new Point(7, 38);
            this._tableLayoutPanelMain.Margin = new Padding(4);
            this._tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
            this._tableLayoutPanelMain.RowCount = 9;
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._tableLayoutPanelMain.Size = new Size(443, 330);
            this._tableLayoutPanelMain.TabIndex = 2;
            // 
            // _labelTextColor
            // 
            this._labelTextColor.AutoSize = true;
            this._labelTextColor.Dock = DockStyle.Fill;
            this._labelTextColor.Location = new Point(4, 150);
            this._labelTextColor.Margin = new Padding(4);
            this._labelTextColor.Name = "_labelTextColor";
            this._labelTextColor.Size = new Size(476, 50);
            this._labelTextColor.TabIndex = 34;
            this._labelTextColor.Text = @"Text color";
            this._labelTextColor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _labelFillColor
            // 
            this._labelFillColor.AutoSize = true;
            this._labelFillColor.Dock = DockStyle.Fill;
            this._labelFillColor.Location = new Point(4, 100);
            this._labelFillColor.Margin = new Padding(4);
            this._labelFillColor.Name = "_labelFillColor";
            this._labelFillColor.Size = new Size(476, 50);
            this._labelFillColor.TabIndex = 7;
            this._labelFillColor.Text = @"Fill color";
            this._labelFillColor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _labelBorderColor
            // 
            this._labelBorderColor.AutoSize = true;
            this._labelBorderColor.Dock = DockStyle.Fill;
            this._labelBorderColor.Location = new Point(4, 50);
            this._labelBorderColor.Margin = new Padding(4);
            this._labelBorderColor.Name = "_labelBorderColor";
            this._labelBorderColor.Size = new Size(476, 50);
            this._labelBorderColor.TabIndex = 5;
            this._labelBorderColor.Text = @"Border color";
            this._labelBorderColor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _labelTitleSize
            // 
            this._labelTitleSize.AutoSize = true;
            this._labelTitleSize.Dock = DockStyle.Fill;
            this._labelTitleSize.Location = new Point(4, 4);
            this._labelTitleSize.Margin = new Padding(4);
            this._labelTitleSize.Name = "_labelTitleSize";
            this._labelTitleSize.Size = new Size(476, 40);
            this._labelTitleSize.TabIndex = 3;
            this._labelTitleSize.Text = @"Size";
            this._labelTitleSize.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _labelTextPosition
            // 
            this._labelTextPosition.AutoSize = true;
            this._labelTextPosition.Dock = DockStyle.Fill;
            this._labelTextPosition.Location = new Point(4, 477);
            this._labelTextPosition.Margin = new Padding(4);
            this._labelTextPosition.Name = "_labelTextPosition";
            this._labelTextPosition.Size = new Size(476, 38);
            this._labelTextPosition.TabIndex = 23;
            this._labelTextPosition.Text = @"Text position";
            this._labelTextPosition.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _comboBoxSize
            // 
            this._tableLayoutPanelMain.SetColumnSpan(this._comboBoxSize, 2);
            this._comboBoxSize.Dock = DockStyle.Fill;
            this._comboBoxSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this._comboBoxSize.FormattingEnabled = true;
            this._comboBoxSize.Location = new Point(462, 4);
            this._comboBoxSize.Margin = new Padding(4);
            this._comboBoxSize.Name = "_comboBoxSize";
            this._comboBoxSize.Size = new Size(339, 40);
            this._comboBoxSize.TabIndex = 4;
            // 
            // _inputControlBorderColor
            // 
            this._tableLayoutPanelMain.SetColumnSpan(this._inputControlBorderColor, 2);
            this._inputControlBorderColor.Color = Color.FromArgb(0, 0, 0);
            this._inputControlBorderColor.Dock = DockStyle.Fill;
            this._inputControlBorderColor.Location = new Point(462, 50);
            this._inputControlBorderColor.Margin = new Padding(4);
            this._inputControlBorderColor.Name = "_inputControlBorderColor";
            this._inputControlBorderColor.AlphaBindingEnable = true;
            this._inputControlBorderColor.Size = new Size(339, 50);
            this._inputControlBorderColor.TabIndex = 6;
            // 
            // _inputControlFillColor
            // 
            this._tableLayoutPanelMain.SetColumnSpan(this._inputControlFillColor, 2);
            this._inputControlFillColor.Color = Color.FromArgb(0, 0, 0);
            this._inputControlFillColor.Dock = DockStyle.Fill;
            this._inputControlFillColor.Location = new Point(462, 100);
            this._inputControlFillColor.Margin = new Padding(4);
            this._inputControlFillColor.Name = "_inputControlFillColor";
            this._inputControlFillColor.Size = new Size(339, 50);
            this._inputControlFillColor.TabIndex = 15;
            this._inputControlFillColor.AlphaBindingEnable = true;
            // 
            // _inputControlTextColor
            // 
            this._tableLayoutPanelMain.SetColumnSpan(this._inputControlTextColor, 2);
            this._inputControlTextColor.Color = Color.FromArgb(0, 0, 0);
            this._inputControlTextColor.Dock = DockStyle.Fill;
            this._inputControlTextColor.Location = new Point(462, 150);
            this._inputControlTextColor.Margin = new Padding(4);
            this._inputControlTextColor.Name = "_inputControlTextColor";
            this._inputControlTextColor.Size = new Size(339, 50);
            this._inputControlTextColor.TabIndex = 16;
            this._inputControlTextColor.AlphaBindingEnable = true;
            // 
            // _inputControlTextPositionTop
            // 
            this._inputControlTextPositionTop.AutoSize = true;
            this._inputControlTextPositionTop.Dock = DockStyle.Fill;
            this._inputControlTextPositionTop.Location = new Point(462, 477);
            this._inputControlTextPositionTop.Margin = new Padding(4);
            this._inputControlTextPositionTop.Name = "_inputControlTextPositionTop";
            this._inputControlTextPositionTop.Size = new Size(203, 38);
            this._inputControlTextPositionTop.TabIndex = 36;
            this._inputControlTextPositionTop.TabStop = true;
            this._inputControlTextPositionTop.Text = @"on top";
            this._inputControlTextPositionTop.UseVisualStyleBackColor = true;
            // 
            // _inputControlTextPositionBottom
            // 
            this._inputControlTextPositionBottom.AutoSize = true;
            this._inputControlTextPositionBottom.Dock = DockStyle.Fill;
            this._inputControlTextPositionBottom.Location = new Point(214, 477);
            this._inputControlTextPositionBottom.Margin = new Padding(4);
            this._inputControlTextPositionBottom.Name = "_inputControlTextPositionBottom";
            this._inputControlTextPositionBottom.Size = new Size(428, 38);
            this._inputControlTextPositionBottom.TabIndex = 37;
            this._inputControlTextPositionBottom.TabStop = true;
            this._inputControlTextPositionBottom.Text = @"at the bottom";
            this._inputControlTextPositionBottom.UseVisualStyleBackColor = true;
            // 
            // _labelTextFontFamily
            // 
            this._labelTextFontFamily.AutoSize = true;
            this._labelTextFontFamily.Dock = DockStyle.Fill;
            this._labelTextFontFamily.Location = new Point(4, 200);
            this._labelTextFontFamily.Margin = new Padding(4);
            this._labelTextFontFamily.Name = "_labelTextFontFamily";
            this._labelTextFontFamily.Size = new Size(476, 50);
            this._labelTextFontFamily.TabIndex = 34;
            this._labelTextFontFamily.Text = @"Font family";
            this._labelTextFontFamily.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _inputControlTextFontFamily
            // 
            this._tableLayoutPanelMain.SetColumnSpan(this._inputControlTextFontFamily, 2);
            this._inputControlTextFontFamily.Dock = DockStyle.Fill;
            this._inputControlTextFontFamily.Location = new Point(462, 250);
            this._inputControlTextFontFamily.Margin = new Padding(4);
            this._inputControlTextFontFamily.Name = "_inputControlTextFontFamily";
            this._inputControlTextFontFamily.Size = new Size(339, 23);
            this._inputControlTextFontFamily.TabIndex = 28;
            // 
            // _labelTextFontSize
            // 
            this._labelTextFontSize.AutoSize = true;
            this._labelTextFontSize.Dock = DockStyle.Fill;
            this._labelTextFontSize.Location = new Point(4, 300);
            this._labelTextFontSize.Margin = new Padding(4);
            this._labelTextFontSize.Name = "_labelTextFontSize";
            this._labelTextFontSize.Size = new Size(476, 50);
            this._labelTextFontSize.TabIndex = 34;
            this._labelTextFontSize.Text = @"Font size";
            this._labelTextFontSize.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _inputControlTextFontSize
            // 
            this._tableLayoutPanelMain.SetColumnSpan(this._inputControlTextFontSize, 2);
            this._inputControlTextFontSize.Dock = DockStyle.Fill;
            this._inputControlTextFontSize.Location = new Point(462, 350);
            this._inputControlTextFontSize.Margin = new Padding(4);
            this._inputControlTextFontSize.Name = "_inputControlTextFontSize";
            this._inputControlTextFontSize.Size = new Size(339, 23);
            this._inputControlTextFontSize.TabIndex = 28;
            // 
            // _labelTextFontStyle
            // 
            this._labelTextFontStyle.AutoSize = true;
            this._labelTextFontStyle.Dock = DockStyle.Fill;
            this._labelTextFontStyle.Location = new Point(4, 400);
            this._labelTextFontStyle.Margin = new Padding(4);
            this._labelTextFontStyle.Name = "_labelTextFontStyle";
            this._labelTextFontStyle.Size = new Size(476, 40);
            this._labelTextFontStyle.TabIndex = 34;
            this._labelTextFontStyle.Text = @"Font style";
            this._labelTextFontStyle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _comboBoxTextFontStyle
            // 
            this._tableLayoutPanelMain.SetColumnSpan(this._comboBoxTextFontStyle, 2);
            this._comboBoxTextFontStyle.Dock = DockStyle.Fill;
            this._comboBoxTextFontStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this._comboBoxTextFontStyle.FormattingEnabled = true;
            this._comboBoxTextFontStyle.ItemHeight = 16;
            this._comboBoxTextFontStyle.Location = new Point(462, 400);
            this._comboBoxTextFontStyle.Margin = new Padding(4);
            this._comboBoxTextFontStyle.Name = "_comboBoxTextFontStyle";
            this._comboBoxTextFontStyle.Size = new Size(339, 40);
            this._comboBoxTextFontStyle.TabIndex = 29;
            // 
            // BallPinDisplaySettingsControl
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._groupBoxMain);
            this.Name = "MarkerDisplaySettingsControl";
            this.Size = new Size(475, 350);
            this._groupBoxMain.ResumeLayout(false);
            this._tableLayoutPanelMain.ResumeLayout(false);
            this._tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Original UI Control Event
        /// <summary>
        /// Scans the items for one equal to fontStyle and selects the first hit; with no hit the
        /// selection is left as it was, so Bold | Italic against the single-flag list changes
        /// nothing.
        /// </summary>
        private void InitializeInputFontStyleComboComboBox(FontStyle fontStyle)
        {
            int index = 0;

            while (index < _comboBoxTextFontStyle.Items.Count)
            {
                if ((FontStyle)_comboBoxTextFontStyle.Items[index] == fontStyle)
                {
                    _comboBoxTextFontStyle.SelectedIndex = index;
                    break;
                }

                index += 1;
            }

        }

        /// <summary>
        /// Compares against the last saved Size rather than the previous selection: moving to
        /// another size raises the event, and moving back to the saved size raises nothing.
        /// </summary>
        private void _comboBoxSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._isUiInitialized == false)
            {
                return;
            }

            if (this._comboBoxSize.SelectedIndex == (int)this._ballPinDisplaySettings.Size)
            {
                return;
            }

            this.HandleDisplaySettingsChanged();
        }

        /// <summary>
        /// The color and text handlers raise on every change with no comparison to the saved value.
        /// </summary>
        private void _inputControlFillColor_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (this._isUiInitialized == false)
            {
                return;
            }

            this.HandleDisplaySettingsChanged();
        }

        private void _inputControlBorderColor_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (this._isUiInitialized == false)
            {
                return;
            }

            this.HandleDisplaySettingsChanged();
        }

        private void _inputControlTextColor_ColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (this._isUiInitialized == false)
            {
                return;
            }

            this.HandleDisplaySettingsChanged();
        }

        private void _inputControlTextFontFamily_TextChanged(object sender, EventArgs e)
        {
            if (this._isUiInitialized == false)
            {
                return;
            }

            this.HandleDisplaySettingsChanged();
        }

        /// <summary>
        /// Fires on each keystroke, including text such as "abc" that SaveDisplaySettingsFromUi
        /// would reject.
        /// </summary>
        private void _inputControlTextFontSize_TextChanged(object sender, EventArgs e)
        {
            if (this._isUiInitialized == false)
            {
                return;
            }

            this.HandleDisplaySettingsChanged();
        }

        private void _comboBoxTextFontStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._isUiInitialized == false)
            {
                return;
            }

            this.HandleDisplaySettingsChanged();
        }

        private void _inputControlTextPosition_Click(object sender, EventArgs e)
        {
            if (this._isUiInitialized == false)
            {
                return;
            }

            // Clears both buttons and then checks only the sender, so exactly one stays checked
            // whichever button was clicked.
            this._inputControlTextPositionTop.Checked = false;
            this._inputControlTextPositionBottom.Checked = false;

            if (sender == this._inputControlTextPositionTop)
            {
                this._inputControlTextPositionTop.Checked = true;
            }
            else if (sender == this._inputControlTextPositionBottom)
            {
                this._inputControlTextPositionBottom.Checked = true;
            }

            // Clicking "at the bottom" gives Inside; if the saved TextPosition is already Inside,
            // the method returns without raising.
            MarkerTextPositionOption textPosition = this._inputControlTextPositionTop.Checked == true ? MarkerTextPositionOption.Outside : MarkerTextPositionOption.Inside;

            if (textPosition == this._ballPinDisplaySettings.TextPosition)
            {
                return;
            }

            this.HandleDisplaySettingsChanged();
        }
        #endregion

        #region Event
        /// <summary>
        /// Falls back to Regular when no valid item is selected, for example when the index is -1.
        /// </summary>
        private FontStyle GetInputFontStyle()
        {
            int index = this._comboBoxTextFontStyle.SelectedIndex;

            if ((index < 0) || (index >= this._comboBoxTextFontStyle.Items.Count))
            {
                return FontStyle.Regular;
            }

            return (FontStyle)this._comboBoxTextFontStyle.Items[index];
        }

        /// <summary>
        /// Repeats the handlers' guard, so any caller of this method is also silent before setup
        /// ends.
        /// </summary>
        private void HandleDisplaySettingsChanged()
        {
            if (this._isUiInitialized == false)
            {
                return;
            }

            this.DisplaySettingsChanged?.Invoke(this, new EventArgs());
        }

        #endregion

        #region Method
        /// <summary>
        /// Checks every input before writing anything, so a thrown Exception leaves the stored
        /// settings as they were.
        /// </summary>
        public void SaveDisplaySettingsFromUi()
        {
            if (this._comboBoxSize.SelectedIndex < 0)
            {
                throw new Exception("'_comboBoxSize' is not selected.");
            }

            if (string.IsNullOrEmpty(this._inputControlTextFontFamily.Text) == true)
            {
                throw new Exception("'_inputControlTextFontFamily' is empty.");
            }

            string text = this._inputControlTextFontSize.Text;
            if (string.IsNullOrEmpty(text) == true)
            {
                throw new Exception("'_inputControlTextFontSize' is empty.");
            }

            const int MinFontSize = 6;

            const int MaxFontSize = 100;

            // The font size must parse as a whole number from 6 to 100 inclusive: "12" is kept,
            // "5" and "101" fail the range test, and "12.5" or "abc" fail parsing; both failures
            // throw the same message.
            bool isInt = int.TryParse(text, out int size);

            if (isInt == false)
            {
                throw new Exception($"'_inputControlTextFontSize is between {MinFontSize} and {MaxFontSize}");
            }

            bool isValidFontSize = (size >= MinFontSize) && (size <= MaxFontSize);

            if (isValidFontSize == false)
            {
                throw new Exception($"'_inputControlTextFontSize is between {MinFontSize} and {MaxFontSize}");
            }

            if (this._comboBoxTextFontStyle.SelectedIndex < 0)
            {
                throw new Exception("'_comboBoxTextFontStyle' is not selected.");
            }

            // Casts the index straight to MarkerSizeOption, relying on the item order set in the
            // constructor.
            this._ballPinDisplaySettings.Size = (MarkerSizeOption)this._comboBoxSize.SelectedIndex;
            this._ballPinDisplaySettings.BorderColor = CalvobexColor.ConvertFrom(this._inputControlBorderColor.Color);
            this._ballPinDisplaySettings.TextColor = CalvobexColor.ConvertFrom(this._inputControlTextColor.Color);
            this._ballPinDisplaySettings.FillColor = CalvobexColor.ConvertFrom(this._inputControlFillColor.Color);
            this._ballPinDisplaySettings.TextFontSize = size;
            this._ballPinDisplaySettings.TextFontFamily = this._inputControlTextFontFamily.Text;
            this._ballPinDisplaySettings.TextFontStyle = this.GetInputFontStyle();
            this._ballPinDisplaySettings.TextPosition = this._inputControlTextPositionTop.Checked == true ? MarkerTextPositionOption.Outside : MarkerTextPositionOption.Inside;
        }

        /// <summary>
        /// The container is disposed only when disposing is true, that is on an explicit Dispose
        /// and not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                this._components?.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Field
        /// <summary>
        /// False while the constructor sets defaults; it is set true as the last step of the
        /// constructor.
        /// </summary>
        private bool _isUiInitialized;

        /// <summary>
        /// Readonly, so the instance is never swapped; assigning DisplaySettings copies into it
        /// instead.
        /// </summary>
        private readonly BallPinDisplaySettings _ballPinDisplaySettings;

        private IContainer _components = null;
        #endregion
    }
}
