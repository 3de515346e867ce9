/*
 * A WinForms user control that edits a polygon's stroke colour, stroke opacity, stroke weight,
 * fill colour and fill opacity. The DisplaySettings setter copies incoming values into a private
 * instance the control owns, then pushes them to the pickers and text boxes.
 * UpdateUiFromDisplaySettings turns raiseChangedEvents off while it writes, so loading values
 * never fires DisplaySettingsChanged. User edits raise DisplaySettingsChanged but leave the
 * settings object untouched. Only SaveDisplaySettingsFromUi validates the text boxes and writes
 * them back, so callers react to the event and then call it, catching its exceptions.
 */
using System;
using System.ComponentModel;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    /// <summary>
    /// GUI-Control zum Festlegen der Darstellungs-Einstellungen eines Polygons.
    /// </summary>
    public class PolygonDisplaySettingsControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Carries no values. Until SaveDisplaySettingsFromUi runs, DisplaySettings still holds the
        /// previously loaded values, not the edited ones.
        /// </summary>
        public event EventHandler DisplaySettingsChanged;

        /// <summary>
        /// The getter hands out the control's own instance. The setter never replaces that instance
        /// but copies value into it, so references obtained earlier stay valid and see the new
        /// values.
        /// </summary>
        public PolygonDisplaySettings DisplaySettings
        {
            get { return displaySettings; }
            set
            {
                displaySettings.CopyFrom(value);
                UpdateUiFromDisplaySettings();
            }
        }

        public PolygonDisplaySettingsControl()
        {
            InitializeComponent();

            displaySettings = new PolygonDisplaySettings();
            strokeColorPicker.AlphaBindingEnable = false;
            fillColorPicker.AlphaBindingEnable = false;
            // Handlers are subscribed while events are off. The final UpdateUiFromDisplaySettings
            // call fills the controls and then switches events on.
            raiseChangedEvents = false;

            // Colour pickers bind to the ColorChangedEventArgs overload and text boxes to the
            // EventArgs overload; both overloads apply the same checks.
            strokeColorPicker.ColorChanged += OnSettingChanged;
            strokeOpacityTextBox.TextChanged += OnSettingChanged;

            fillColorPicker.ColorChanged += OnSettingChanged;
            strokeWeightTextBox.TextChanged += OnSettingChanged;
            fillOpacityTextBox.TextChanged += OnSettingChanged;

            UpdateUiFromDisplaySettings();
        }

        /// <summary>
        /// Readonly, so one instance lives as long as the control and every getter call returns it.
        /// </summary>
        private readonly PolygonDisplaySettings displaySettings;
        /// <summary>
        /// When false, both OnSettingChanged overloads return before raising
        /// DisplaySettingsChanged.
        /// </summary>
        private bool raiseChangedEvents;

        private void UpdateUiFromDisplaySettings()
        {
            // Setting Color and Text below fires the subscribed handlers. Turning the flag off
            // first keeps a programmatic load from looking like a user edit.
            raiseChangedEvents = false;
            strokeColorPicker.Color = CalvobexColor.ConvertToDrawingColor(displaySettings.StrokeColor);
            // ToString and the later double.TryParse both use the current culture, so the round
            // trip matches. For example, 0.5 is shown as "0,5" under a German culture and parses
            // back to 0.5.
            strokeOpacityTextBox.Text = displaySettings.StrokeOpacity.ToString();
            strokeWeightTextBox.Text = displaySettings.StrokeWeight.ToString();
            fillColorPicker.Color = CalvobexColor.ConvertToDrawingColor(displaySettings.FillColor);
            fillOpacityTextBox.Text = displaySettings.FillOpacity.ToString();
            raiseChangedEvents = true;
        }

        private void OnSettingChanged(object sender, Calvobex.GoogleMap.GUI.Events.ColorChangedEventArgs e)
        {
            if (!raiseChangedEvents)
                return;

            // The delegate is copied into a local so a handler removed between the null check and
            // the call cannot turn the invocation into a null call.
            EventHandler eventHandler = DisplaySettingsChanged;
            if (eventHandler == null)
                return;

            eventHandler(this, new EventArgs());
        }

        private void OnSettingChanged(object sender, EventArgs e)
        {
            if (!raiseChangedEvents)
                return;

            EventHandler eventHandler = DisplaySettingsChanged;
            if (eventHandler == null)
                return;

            eventHandler(this, new EventArgs());
        }

        /// <summary>
        /// Checks stroke opacity, then stroke weight, then fill opacity, and throws on the first
        /// failure. displaySettings is written only after all three pass, so a failed save leaves
        /// it unchanged. An empty box throws without clearing it. An unparsable or out-of-range
        /// value clears its box first, and because raiseChangedEvents is true, that clearing also
        /// raises DisplaySettingsChanged.
        /// </summary>
        public void SaveDisplaySettingsFromUi()
        {
            if (string.IsNullOrEmpty(strokeOpacityTextBox.Text))
                throw new Exception(StringTable.hyx
                ("holyfucknow", 61997));

            double strokeOpacity;
            // Range is 0.0 to 1.0 inclusive: "0.5" passes, "1.2" fails the range test, and "abc"
            // fails parsing.
            if (!double.TryParse(strokeOpacityTextBox.Text, out strokeOpacity) || strokeOpacity < 0.0 || strokeOpacity > 1.0)
            {
                strokeOpacityTextBox.Text = "";
                throw new Exception(StringTable.hyx
                ("holyfucknow", 58230));
            }

            if (string.IsNullOrEmpty(strokeWeightTextBox.Text))
                throw new Exception(StringTable.hyx
                ("holyfucknow", 62333));

            int strokeWeight;
            // Weight must be a whole number from 1 to 10 inclusive. "2.5" fails int.TryParse, and
            // "0" fails the range test.
            if (!int.TryParse(strokeWeightTextBox.Text, out strokeWeight) || strokeWeight < 1 || strokeWeight > 10)
            {
                strokeWeightTextBox.Text = "";
                throw new Exception(StringTable.hyx
                ("holyfucknow", 60427));
            }

            if (string.IsNullOrEmpty(fillOpacityTextBox.Text))
                throw new Exception(StringTable.hyx
                ("holyfucknow", 59140));

            double fillOpacity;
            if (!double.TryParse(fillOpacityTextBox.Text, out fillOpacity) || fillOpacity < 0.0 || fillOpacity > 1.0)
            {
                fillOpacityTextBox.Text = "";
                throw new Exception(StringTable.hyx
                ("holyfucknow", 60033));
            }

            // Colours come straight from the pickers and are not checked.
            displaySettings.StrokeColor = CalvobexColor.ConvertFrom(strokeColorPicker.Color);
            displaySettings.StrokeOpacity = strokeOpacity;
            displaySettings.StrokeWeight = strokeWeight;

            displaySettings.FillColor = CalvobexColor.ConvertFrom(fillColorPicker.Color);
            displaySettings.FillOpacity = fillOpacity;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

#region Vom Komponenten-Designer generierter Code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The picker Color and AlphaBindingEnable values set here are overwritten by the
        /// constructor right after this call.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.strokeColorLabel = new System.Windows.Forms.Label();
            this.strokeOpacityLabel = new System.Windows.Forms.Label();
            this.strokeOpacityTextBox = new System.Windows.Forms.TextBox();
            this.strokeColorPicker = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.strokeWeightLabel = new System.Windows.Forms.Label();
            this.strokeWeightTextBox = new System.Windows.Forms.TextBox();
            this.fillColorLabel = new System.Windows.Forms.Label();
            this.fillColorPicker = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.fillOpacityLabel = new System.Windows.Forms.Label();
            this.fillOpacityTextBox = new System.Windows.Forms.TextBox();
            this.groupBox.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.tableLayoutPanel);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Location = new System.Drawing.Point(0, 0);
            this.groupBox.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox.Name = StringTable.hyx
            ("123456_CALVOBEX_Functions_Framework1000270627_REF", 57455);
            this.groupBox.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox.Size = new System.Drawing.Size(371, 429);
            this.groupBox.TabIndex = 1;
            this.groupBox.TabStop = false;
            this.groupBox.Text = StringTable.hyx
            ("abcd", 58878);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.strokeColorLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.strokeOpacityLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.strokeOpacityTextBox, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.strokeColorPicker, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.strokeWeightLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.strokeWeightTextBox, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.fillColorLabel, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.fillColorPicker, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.fillOpacityLabel, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.fillOpacityTextBox, 1, 4);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(4, 36);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel.Name = StringTable.hyx
            ("123456_CALVOBEX_Functions_Framework1000270627_REF", 61224);
            this.tableLayoutPanel.RowCount = 12;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(363, 389);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // strokeColorLabel
            // 
            this.strokeColorLabel.AutoSize = true;
            this.strokeColorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strokeColorLabel.Location = new System.Drawing.Point(4, 4);
            this.strokeColorLabel.Margin = new System.Windows.Forms.Padding(4);
            this.strokeColorLabel.Name = StringTable.hyx
            ("123456_CALVOBEX_Functions_Framework1000270627_REF", 63045);
            this.strokeColorLabel.Size = new System.Drawing.Size(355, 51);
            this.strokeColorLabel.TabIndex = 5;
            this.strokeColorLabel.Text = StringTable.hyx
            ("abcd", 62576);
            this.strokeColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // strokeOpacityLabel
            // 
            this.strokeOpacityLabel.AutoSize = true;
            this.strokeOpacityLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strokeOpacityLabel.Location = new System.Drawing.Point(4, 63);
            this.strokeOpacityLabel.Margin = new System.Windows.Forms.Padding(4);
            this.strokeOpacityLabel.Name = StringTable.hyx
            ("123456_CALVOBEX_Functions_Framework1000270627_REF", 63226);
            this.strokeOpacityLabel.Size = new System.Drawing.Size(355, 22);
            this.strokeOpacityLabel.TabIndex = 13;
            this.strokeOpacityLabel.Text = StringTable.hyx
            ("abcd", 62419);
            this.strokeOpacityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // strokeOpacityTextBox
            // 
            this.strokeOpacityTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strokeOpacityTextBox.Location = new System.Drawing.Point(220, 63);
            this.strokeOpacityTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.strokeOpacityTextBox.Name = StringTable.hyx
            ("123456_CALVOBEX_Functions_Framework1000270627_REF", 61948);
            this.strokeOpacityTextBox.Size = new System.Drawing.Size(139, 22);
            this.strokeOpacityTextBox.TabIndex = 12;
            // 
            // strokeColorPicker
            // 
            this.strokeColorPicker.AlphaBindingEnable = true;
            this.strokeColorPicker.Color = System.Drawing.Color.FromArgb(0, 0, 95);
            this.strokeColorPicker.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.strokeColorPicker.Size = new System.Drawing.Size(139, 51);
            this.strokeColorPicker.TabIndex = 4;
            this.strokeColorPicker.Name = StringTable.hyx
           ("123456_CALVOBEX_Functions_Framework1000270627_REF", 60385);
            
            this.strokeColorPicker.Location = new System.Drawing.Point(220, 4);
            this.strokeColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // strokeWeightLabel
            // 
            this.strokeWeightLabel.AutoSize = true;
            this.strokeWeightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strokeWeightLabel.Location = new System.Drawing.Point(4, 123);
            this.strokeWeightLabel.Margin = new System.Windows.Forms.Padding(4);
            this.strokeWeightLabel.Name = StringTable.hyx
            ("123456_CALVOBEX_Functions_Framework1000270627_REF", 63154);
            this.strokeWeightLabel.Size = new System.Drawing.Size(355, 22);
            this.strokeWeightLabel.TabIndex = 15;
            this.strokeWeightLabel.Text = StringTable.hyx
            ("abcd", 61761);
            this.strokeWeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // strokeWeightTextBox
            // 
            this.strokeWeightTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strokeWeightTextBox.Location = new System.Drawing.Point(220, 123);
            this.strokeWeightTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.strokeWeightTextBox.Name = StringTable.hyx
            ("123456_CALVOBEX_Functions_Framework1000270627_REF", 63685);
            this.strokeWeightTextBox.Size = new System.Drawing.Size(139, 22);
            this.strokeWeightTextBox.TabIndex = 28;
            // 
            // fillColorLabel
            // 
            this.fillColorLabel.AutoSize = true;
            this.fillColorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillColorLabel.Location = new System.Drawing.Point(4, 422);
            this.fillColorLabel.Margin = new System.Windows.Forms.Padding(4);
            this.fillColorLabel.Name = StringTable.hyx
            ("123456_CALVOBEX_Functions_Framework1000270627_REF", 62559);
            this.fillColorLabel.Size = new System.Drawing.Size(355, 51);
            this.fillColorLabel.TabIndex = 29;
            this.fillColorLabel.Text = StringTable.hyx
            ("abcd", 62994);
            this.fillColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fillColorPicker
            // 
            this.fillColorPicker.AlphaBindingEnable = true;
            this.fillColorPicker.Color = System.Drawing.Color.FromArgb(0, 0, 95);
            this.fillColorPicker.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.fillColorPicker.Size = new System.Drawing.Size(139, 51);
            this.fillColorPicker.TabIndex = 30;
            this.fillColorPicker.Name = StringTable.hyx
           ("123456_CALVOBEX_Functions_Framework1000270627_REF", 61485);
            this.fillColorPicker.Location = new System.Drawing.Point(220, 422);
            this.fillColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // fillOpacityLabel
            // 
            this.fillOpacityLabel.AutoSize = true;
            this.fillOpacityLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillOpacityLabel.Location = new System.Drawing.Point(4, 247);
            this.fillOpacityLabel.Margin = new System.Windows.Forms.Padding(4);
            this.fillOpacityLabel.Name = StringTable.hyx
            ("123456_CALVOBEX_Functions_Framework1000270627_REF", 57618);
            this.fillOpacityLabel.Size = new System.Drawing.Size(355, 22);
            this.fillOpacityLabel.TabIndex = 23;
            this.fillOpacityLabel.Text = StringTable.hyx
            ("abcd", 58659);
            this.fillOpacityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fillOpacityTextBox
            // 
            this.fillOpacityTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillOpacityTextBox.Location = new System.Drawing.Point(220, 247);
            this.fillOpacityTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.fillOpacityTextBox.Name = StringTable.hyx
            ("123456_CALVOBEX_Functions_Framework1000270627_REF", 62466);
            this.fillOpacityTextBox.Size = new System.Drawing.Size(139, 22);
            this.fillOpacityTextBox.TabIndex = 31;
            // 
            // PolygonDisplaySettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = StringTable.hyx
           ("123456_CALVOBEX_Functions_Framework1000270627_REF", 57457);
            this.Size = new System.Drawing.Size(371, 429);
            this.groupBox.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label strokeColorLabel;
        private System.Windows.Forms.Label strokeOpacityLabel;
        private System.Windows.Forms.TextBox strokeOpacityTextBox;
        private Calvobex.GoogleMap.GUI.ColorPicker strokeColorPicker;
        private System.Windows.Forms.Label strokeWeightLabel;
        private System.Windows.Forms.TextBox strokeWeightTextBox;
        private System.Windows.Forms.Label fillColorLabel;
        private Calvobex.GoogleMap.GUI.ColorPicker fillColorPicker;
        private System.Windows.Forms.Label fillOpacityLabel;
        private System.Windows.Forms.TextBox fillOpacityTextBox;

#endregion

        /// <summary>
        /// Reads and writes the group box caption, replacing the text assigned in
        /// InitializeComponent.
        /// </summary>
        public string Title
        {
            get { return groupBox.Text; }
            set { groupBox.Text = value; }
        }
    }
}
