/*
 * A WinForms user control that edits one PolylineDisplaySettings instance, which it creates itself
 * and keeps for its lifetime. Assigning DisplaySettings passes the value to CopyFrom on that
 * instance and then pushes its values into the child controls, with _isInitializing set so the
 * control's own change handlers stay silent. User edits raise DisplaySettingsChanged, but nothing
 * is written back until the host calls SaveDisplaySettingsFromUi. That method validates both text
 * boxes and only then stores colour, opacity, width and either a dash or an arrow style, depending
 * on which radio button is checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Calvobex.GoogleMap.Styles;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    /// <summary>
    /// Provides controls for the display settings of a polyline to visualize on the map.
    /// </summary>
    public class PolylineDisplaySettingsControl : UserControl
    {
        /// <summary>
        /// Owned instance; the DisplaySettings setter fills it via CopyFrom rather than replacing
        /// the reference, so a host holding the getter's result sees later saves.
        /// </summary>
        private readonly PolylineDisplaySettings _displaySettings;
        /// <summary>
        /// True while code, not the user, is changing controls; every input handler returns early
        /// when it is set, so loading values raises no DisplaySettingsChanged.
        /// </summary>
        private bool _isInitializing;

        private IContainer _components = null;
        private GroupBox _titleGroupBox;
        private TableLayoutPanel _layoutPanel;
        private Label _titleLabel;
        private Label _strokeOpacityLabel;
        private TextBox _strokeOpacityTextBox;
        private ColorPicker _strokeColorPicker;
        private Label _strokeWeightLabel;
        private TextBox _strokeWeightTextBox;
        private RadioButton _strokeLineStyleRadioButton;
        private ComboBox _strokeDashStyleComboBox;
        private RadioButton _strokeLineArrowStyleRadioButton;
        private ComboBox _strokeArrowStyleComboBox;

        /// <summary>
        /// Raised on user edits only; it signals that the UI differs, not that _displaySettings has
        /// been updated.
        /// </summary>
        public event System.EventHandler DisplaySettingsChanged;

        public string Title
        {
            set { _titleGroupBox.Text = value; }
        }

        public PolylineDisplaySettings DisplaySettings
        {
            get { return _displaySettings; }
            set
            {
                // Assumes a non-null value; the controls are refreshed from the owned instance,
                // not from the argument.
                _displaySettings.CopyFrom(value);
                UpdateControlsFromDisplaySettings();
            }
        }

        public PolylineDisplaySettingsControl()
        {
            this.InitializeComponent();
            // Set before items and handlers are added so that the SelectedIndex assignments and
            // the initial load below trigger no handler logic.
            this._isInitializing = true;
            // Item order must match the DashStyleOption values, because save and load convert
            // directly between SelectedIndex and the enum (index 0 to option 0, index 1 to option
            // 1).
            this._strokeDashStyleComboBox.Items.Add("Dash style 1");
            this._strokeDashStyleComboBox.Items.Add("Dash style 2");
            this._strokeDashStyleComboBox.SelectedIndex = 0;
            // Likewise the five arrow items map by position to ArrowStyleOption values 0 to 4.
            this._strokeArrowStyleComboBox.Items.Add("Arrow style 1");
            this._strokeArrowStyleComboBox.Items.Add("Arrow style 2");
            this._strokeArrowStyleComboBox.Items.Add("Arrow style 3");
            this._strokeArrowStyleComboBox.Items.Add("Arrow style 4");
            this._strokeArrowStyleComboBox.Items.Add("Arrow style 5");
            this._strokeArrowStyleComboBox.SelectedIndex = 0;
            // Both radio buttons report CheckedChanged, so switching between them usually raises
            // DisplaySettingsChanged once for the button being unchecked and once for the one
            // being checked.
            this._strokeLineStyleRadioButton.CheckedChanged += new System.EventHandler(this.OnDisplaySettingInputChanged);
            this._strokeLineArrowStyleRadioButton.CheckedChanged += new System.EventHandler(this.OnDisplaySettingInputChanged);
            this._strokeLineStyleRadioButton.Click += new System.EventHandler(this.OnStrokeLineStyleRadioButtonFinished);
            this._strokeLineArrowStyleRadioButton.Click += new System.EventHandler(this.OnStrokeLineArrowStyleRadioButtonFinished);
            this._strokeDashStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.OnStrokeDashStyleComboBoxChanged);
            this._strokeArrowStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.OnStrokeArrowStyleComboBoxChanged);
            this._strokeOpacityTextBox.TextChanged += new System.EventHandler(this.OnDisplaySettingInputChanged);
            this._strokeWeightTextBox.TextChanged += new System.EventHandler(this.OnDisplaySettingInputChanged);
            this._displaySettings = new PolylineDisplaySettings();
            this.UpdateControlsFromDisplaySettings();
            this._isInitializing = false;
            // Subscribed only after the initial load, so setting the picker colour in
            // UpdateControlsFromDisplaySettings during construction cannot reach
            // OnStrokeColorChanged.
            this._strokeColorPicker.ColorChanged += new System.EventHandler<ColorChangedEventArgs>(this.OnStrokeColorChanged);
            this._strokeColorPicker.AlphaBindingEnable = false;
        }

        private void InitializeComponent()
        {
            this._titleGroupBox = new System.Windows.Forms.GroupBox();
            this._layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._titleLabel = new System.Windows.Forms.Label();
            this._strokeOpacityLabel = new System.Windows.Forms.Label();
            this._strokeOpacityTextBox = new System.Windows.Forms.TextBox();
            this._strokeColorPicker = new Calvobex.GoogleMap.GUI.ColorPicker();
            this._strokeWeightLabel = new System.Windows.Forms.Label();
            this._strokeWeightTextBox = new System.Windows.Forms.TextBox();
            this._strokeDashStyleComboBox = new System.Windows.Forms.ComboBox();
            this._strokeLineArrowStyleRadioButton = new System.Windows.Forms.RadioButton();
            this._strokeArrowStyleComboBox = new System.Windows.Forms.ComboBox();
            this._strokeLineStyleRadioButton = new System.Windows.Forms.RadioButton();
            this._titleGroupBox.SuspendLayout();
            this._layoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // _titleGroupBox
            //
            this._titleGroupBox.Controls.Add(this._layoutPanel);
            this._titleGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._titleGroupBox.Location = new System.Drawing.Point(0, 0);
            this._titleGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this._titleGroupBox.Name = "titleGroupBox";
            this._titleGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this._titleGroupBox.Size = new System.Drawing.Size(514, 404);
            this._titleGroupBox.TabIndex = 1;
            this._titleGroupBox.TabStop = false;
            this._titleGroupBox.Text = "";
            //
            // _layoutPanel
            //
            this._layoutPanel.ColumnCount = 2;
            this._layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._layoutPanel.Controls.Add(this._titleLabel, 0, 0);
            this._layoutPanel.Controls.Add(this._strokeOpacityLabel, 0, 1);
            this._layoutPanel.Controls.Add(this._strokeOpacityTextBox, 1, 1);
            this._layoutPanel.Controls.Add(this._strokeColorPicker, 1, 0);
            this._layoutPanel.Controls.Add(this._strokeWeightTextBox, 1, 2);
            this._layoutPanel.Controls.Add(this._strokeDashStyleComboBox, 1, 3);
            this._layoutPanel.Controls.Add(this._strokeWeightLabel, 0, 2);
            this._layoutPanel.Controls.Add(this._strokeLineArrowStyleRadioButton, 0, 4);
            this._layoutPanel.Controls.Add(this._strokeLineStyleRadioButton, 0, 3);
            this._layoutPanel.Controls.Add(this._strokeArrowStyleComboBox, 1, 4);
            this._layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._layoutPanel.Location = new System.Drawing.Point(4, 36);
            this._layoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this._layoutPanel.Name = "tableLayoutPanel_displaysettings";
            this._layoutPanel.RowCount = 12;
            this._layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._layoutPanel.Size = new System.Drawing.Size(515, 481);
            this._layoutPanel.TabIndex = 2;
            //
            // _titleLabel
            //
            this._titleLabel.AutoSize = true;
            this._titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._titleLabel.Location = new System.Drawing.Point(4, 4);
            this._titleLabel.Margin = new System.Windows.Forms.Padding(4);
            this._titleLabel.Name = "titleLabel_strokeLineStyle";
            this._titleLabel.Size = new System.Drawing.Size(487, 51);
            this._titleLabel.TabIndex = 5;
            this._titleLabel.Text = "Stroke line style";
            this._titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // _strokeOpacityLabel
            //
            this._strokeOpacityLabel.AutoSize = true;
            this._strokeOpacityLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._strokeOpacityLabel.Location = new System.Drawing.Point(4, 63);
            this._strokeOpacityLabel.Margin = new System.Windows.Forms.Padding(4);
            this._strokeOpacityLabel.Name = "strokeOpacityLabel";
            this._strokeOpacityLabel.Size = new System.Drawing.Size(487, 10);
            this._strokeOpacityLabel.TabIndex = 5;
            this._strokeOpacityLabel.Text = "Stroke opacity";
            this._strokeOpacityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // _strokeOpacityTextBox
            //
            this._strokeOpacityTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._strokeOpacityTextBox.Location = new System.Drawing.Point(220, 63);
            this._strokeOpacityTextBox.Margin = new System.Windows.Forms.Padding(4);
            this._strokeOpacityTextBox.Name = "IbeamTextBox";
            this._strokeOpacityTextBox.Size = new System.Drawing.Size(350, 10);
            this._strokeOpacityTextBox.TabIndex = 12;
            //
            // _strokeColorPicker
            //
            this._strokeColorPicker.AlphaBindingEnable = true;
            this._strokeColorPicker.Color = System.Drawing.Color.Blue;
            this._strokeColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this._strokeColorPicker.Location = new System.Drawing.Point(220, 4);
            this._strokeColorPicker.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._strokeColorPicker.Name = "colorpicker";
            this._strokeColorPicker.Size = new System.Drawing.Size(350, 51);
            this._strokeColorPicker.TabIndex = 4;
            //
            // _strokeWeightLabel
            //
            this._strokeWeightLabel.AutoSize = true;
            this._strokeWeightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._strokeWeightLabel.Location = new System.Drawing.Point(4, 123);
            this._strokeWeightLabel.Margin = new System.Windows.Forms.Padding(4);
            this._strokeWeightLabel.Name = "strokeWeightLabel";
            this._strokeWeightLabel.Size = new System.Drawing.Size(487, 10);
            this._strokeWeightLabel.TabIndex = 15;
            this._strokeWeightLabel.Text = "Stroke width";
            this._strokeWeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // _strokeWeightTextBox
            //
            this._strokeWeightTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._strokeWeightTextBox.Location = new System.Drawing.Point(220, 123);
            this._strokeWeightTextBox.Margin = new System.Windows.Forms.Padding(4);
            this._strokeWeightTextBox.Name = "IbeamTextBox";
            this._strokeWeightTextBox.Size = new System.Drawing.Size(350, 10);
            this._strokeWeightTextBox.TabIndex = 28;
            //
            // _strokeDashStyleComboBox
            //
            this._strokeDashStyleComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._strokeDashStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._strokeDashStyleComboBox.FormattingEnabled = true;
            this._strokeDashStyleComboBox.ItemHeight = 16;
            this._strokeDashStyleComboBox.Location = new System.Drawing.Point(220, 422);
            this._strokeDashStyleComboBox.Margin = new System.Windows.Forms.Padding(4);
            this._strokeDashStyleComboBox.Name = "comboBox_LineDashStyle";
            this._strokeDashStyleComboBox.Size = new System.Drawing.Size(350, 40);
            this._strokeDashStyleComboBox.TabIndex = 30;
            //
            // _strokeLineArrowStyleRadioButton
            //
            this._strokeLineArrowStyleRadioButton.AutoSize = true;
            this._strokeLineArrowStyleRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._strokeLineArrowStyleRadioButton.Location = new System.Drawing.Point(4, 495);
            this._strokeLineArrowStyleRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this._strokeLineArrowStyleRadioButton.Name = "radioButton_LineArrowStyle";
            this._strokeLineArrowStyleRadioButton.Size = new System.Drawing.Size(487, 40);
            this._strokeLineArrowStyleRadioButton.TabIndex = 23;
            this._strokeLineArrowStyleRadioButton.TabStop = true;
            this._strokeLineArrowStyleRadioButton.Text = "Line arrow style";
            this._strokeLineArrowStyleRadioButton.UseVisualStyleBackColor = true;
            //
            // _strokeArrowStyleComboBox
            //
            this._strokeArrowStyleComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._strokeArrowStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._strokeArrowStyleComboBox.FormattingEnabled = true;
            this._strokeArrowStyleComboBox.Location = new System.Drawing.Point(220, 495);
            this._strokeArrowStyleComboBox.Margin = new System.Windows.Forms.Padding(4);
            this._strokeArrowStyleComboBox.Name = "comboBox_LineArrowStyle";
            this._strokeArrowStyleComboBox.Size = new System.Drawing.Size(350, 40);
            this._strokeArrowStyleComboBox.TabIndex = 31;
            //
            // _strokeLineStyleRadioButton
            //
            this._strokeLineStyleRadioButton.AutoSize = true;
            this._strokeLineStyleRadioButton.Location = new System.Drawing.Point(4, 422);
            this._strokeLineStyleRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this._strokeLineStyleRadioButton.Name = "radioButton_LineStyle";
            this._strokeLineStyleRadioButton.Size = new System.Drawing.Size(516, 38);
            this._strokeLineStyleRadioButton.TabIndex = 29;
            this._strokeLineStyleRadioButton.TabStop = true;
            this._strokeLineStyleRadioButton.Text = "Stroke line style";
            this._strokeLineStyleRadioButton.UseVisualStyleBackColor = true;
            //
            // PolylineDisplaySettingsControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._titleGroupBox);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PolylineDisplaySettingsControl";
            this.Size = new System.Drawing.Size(514, 404);
            this._titleGroupBox.ResumeLayout(false);
            this._layoutPanel.ResumeLayout(false);
            this._layoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on click rather than on CheckedChanged and keeps the combo boxes in step with the
        /// choice: dash list enabled for line style, arrow list for arrow style. The else branch
        /// forces the other button on so one mode always stays selected.
        /// </summary>
        private void OnStrokeLineStyleRadioButtonFinished(object sender, System.EventArgs e)
        {
            if (_isInitializing) return;
            if (_strokeLineStyleRadioButton.Checked)
            {
                _strokeArrowStyleComboBox.Enabled = false;
                _strokeDashStyleComboBox.Enabled = true;
                _strokeLineArrowStyleRadioButton.Checked = false;
            }
            else
            {
                _strokeLineArrowStyleRadioButton.Checked = true;
                _strokeArrowStyleComboBox.Enabled = true;
                _strokeDashStyleComboBox.Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of OnStrokeLineStyleRadioButtonFinished for the arrow button.
        /// </summary>
        private void OnStrokeLineArrowStyleRadioButtonFinished(object sender, System.EventArgs e)
        {
            if (_isInitializing) return;
            if (_strokeLineArrowStyleRadioButton.Checked)
            {
                _strokeDashStyleComboBox.Enabled = false;
                _strokeArrowStyleComboBox.Enabled = true;
                _strokeLineStyleRadioButton.Checked = false;
            }
            else
            {
                _strokeArrowStyleComboBox.Enabled = false;
                _strokeDashStyleComboBox.Enabled = true;
                _strokeLineStyleRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// A dash selection only counts as a settings change while line style is the active mode;
        /// with arrow mode checked the list is disabled and its value is ignored on save.
        /// </summary>
        private void OnStrokeDashStyleComboBoxChanged(object sender, System.EventArgs e)
        {
            if (_isInitializing) return;
            if (_strokeLineStyleRadioButton.Checked)
            {
                if (this.DisplaySettingsChanged != null)
                {
                    this.DisplaySettingsChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Same rule for the arrow list: it only signals a change while arrow mode is checked.
        /// </summary>
        private void OnStrokeArrowStyleComboBoxChanged(object sender, System.EventArgs e)
        {
            if (_isInitializing) return;
            if (_strokeLineArrowStyleRadioButton.Checked)
            {
                if (this.DisplaySettingsChanged != null)
                {
                    this.DisplaySettingsChanged(this, new EventArgs());
                }
            }
        }

        private void OnStrokeColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (_isInitializing) return;
            if (this.DisplaySettingsChanged != null)
            {
                this.DisplaySettingsChanged(this, new EventArgs());
            }
        }

        private void OnDisplaySettingInputChanged(object sender, System.EventArgs e)
        {
            if (_isInitializing) return;
            if (this.DisplaySettingsChanged != null)
            {
                this.DisplaySettingsChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Validates in a fixed order, opacity then width, and throws on the first failure before
        /// touching _displaySettings, so a failed save leaves the stored settings unchanged. Empty
        /// text throws without clearing; unparsable or out-of-range text is cleared first, which
        /// itself raises DisplaySettingsChanged through TextChanged.
        /// </summary>
        public void SaveDisplaySettingsFromUi()
        {
            if (string.IsNullOrEmpty(_strokeOpacityTextBox.Text))
            {
                throw new Exception("Stroke opacity is required.");
            }
            double opacity;
            // Parsing uses the current culture, matching the ToString used when loading; for
            // example "0.5" passes and "1.5" is cleared and rejected.
            if (!double.TryParse(_strokeOpacityTextBox.Text, out opacity))
            {
                _strokeOpacityTextBox.Text = "";
                throw new Exception("Stroke opacity must be a valid number in the allowed range.");
            }
            if (opacity < 0.0 || opacity > 1.0)
            {
                _strokeOpacityTextBox.Text = "";
                throw new Exception("Stroke opacity must be a valid number in the allowed range.");
            }
            if (string.IsNullOrEmpty(_strokeWeightTextBox.Text))
            {
                throw new Exception("Stroke width is required.");
            }
            int weight;
            if (!int.TryParse(_strokeWeightTextBox.Text, out weight))
            {
                _strokeWeightTextBox.Text = "";
                throw new Exception("Stroke width must be a valid whole number in the allowed range.");
            }
            // Accepted widths are 1 to 10 inclusive; "0" or "11" is cleared and rejected, and
            // "2.5" already fails int.TryParse above.
            if (weight < 1 || weight > 10)
            {
                _strokeWeightTextBox.Text = "";
                throw new Exception("Stroke width must be a valid whole number in the allowed range.");
            }
            _displaySettings.StrokeColor = CalvobexColor.ConvertFrom(_strokeColorPicker.Color);
            _displaySettings.StrokeOpacity = opacity;
            _displaySettings.StrokeWeight = weight;
            // The radio button decides the style type; the combo box index is cast straight to the
            // matching enum.
            if (_strokeLineStyleRadioButton.Checked)
            {
                _displaySettings.Style = new LineDashStyle((DashStyleOption)_strokeDashStyleComboBox.SelectedIndex);
            }
            else
            {
                _displaySettings.Style = new LineArrowStyle((ArrowStyleOption)_strokeArrowStyleComboBox.SelectedIndex);
            }
        }

        /// <summary>
        /// Sets _isInitializing for the whole update and resets it to false at the end. If Style is
        /// neither a LineDashStyle nor a LineArrowStyle, for example null, the radio buttons and
        /// combo boxes keep their current state and only colour, opacity and width are refreshed.
        /// </summary>
        private void UpdateControlsFromDisplaySettings()
        {
            _isInitializing = true;
            var displaySettings = _displaySettings;
            LineDashStyle dashStyle = displaySettings.Style as LineDashStyle;
            LineArrowStyle arrowStyle = displaySettings.Style as LineArrowStyle;
            bool isDashStyle = dashStyle != null;
            _strokeColorPicker.Color = CalvobexColor.ConvertToDrawingColor(displaySettings.StrokeColor);
            _strokeOpacityTextBox.Text = displaySettings.StrokeOpacity.ToString();
            _strokeWeightTextBox.Text = displaySettings.StrokeWeight.ToString();
            if (!isDashStyle)
            {
                if (arrowStyle != null)
                {
                    _strokeLineStyleRadioButton.Checked = false;
                    _strokeDashStyleComboBox.Enabled = false;
                    _strokeLineArrowStyleRadioButton.Checked = true;
                    _strokeArrowStyleComboBox.Enabled = true;
                    // The enum value becomes the list position, so an option outside 0 to 4 would
                    // be out of range for the five items.
                    _strokeArrowStyleComboBox.SelectedIndex = (int)arrowStyle.Option;
                }
            }
            else
            {
                _strokeArrowStyleComboBox.Enabled = false;
                _strokeDashStyleComboBox.Enabled = true;
                _strokeLineArrowStyleRadioButton.Checked = false;
                _strokeLineStyleRadioButton.Checked = true;
                _strokeDashStyleComboBox.SelectedIndex = (int)dashStyle.Option;
            }
            _isInitializing = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when one exists, then lets the base class dispose
            // the child controls.
            if (disposing && this._components != null)
            {
                this._components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
