/*
 * Lets the user edit a DotPinDisplaySettings instance through a pin-style combo box and three
 * color pickers. Setting DisplaySettings loads the given values into the control's own instance
 * and pushes them into the widgets. User edits only raise DisplaySettingsChanged. The owned
 * instance takes the widget values only when SaveDisplaySettingsFromUi is called. A suppress flag
 * keeps widget updates made by code from raising the event.
 */
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    public sealed class DotPinDisplaySettingsControl : UserControl
    {
        /// <summary>
        /// This object lives as long as the control, and the getter always returns it, so it
        /// reflects widget edits only after SaveDisplaySettingsFromUi.
        /// </summary>
        private readonly DotPinDisplaySettings m_displaySettings;

        /// <summary>
        /// True while code writes to the widgets, so the handlers ignore the change events that
        /// those writes produce.
        /// </summary>
        private bool m_suppressEvents = false;
        /// <summary>
        /// Holds the last combo index seen, so a SelectedIndexChanged that leaves the index the
        /// same raises no event.
        /// </summary>
        private int m_lastPinStyleSelectionIndex = 0;

        private IContainer components = null;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelStarColor;
        private Label labelFillColor;
        private Label labelDotColor;
        private Label labelPinStyle;
        private ComboBox comboBoxPinStyle;
        private ColorPicker colorPickerDotColor;
        private ColorPicker colorPickerFillColor;
        private ColorPicker colorPickerStarColor;

        public event EventHandler DisplaySettingsChanged;
        public string Title { get => groupBox1.Text; set => groupBox1.Text = value; }

        public DotPinDisplaySettings DisplaySettings { get { return m_displaySettings; } 
            set 
            { 
                // Keeps the existing instance and calls CopyFrom on it instead of replacing the
                // reference, then refreshes the widgets from it.
                m_displaySettings.CopyFrom(value);
                UpdateDisplaySettingsUI();
            } 
        }

        public DotPinDisplaySettingsControl()
        {
            InitializeComponent();

            m_displaySettings = new DotPinDisplaySettings();
            m_suppressEvents = true;

            // Items are added in Enum.GetValues order. The casts between SelectedIndex and
            // PinStyleOption rely on each item's position equalling its enum value.
            foreach (PinStyleOption option in Enum.GetValues(typeof(PinStyleOption)))
            {
                comboBoxPinStyle.Items.Add(PinStyleLookup.GetPinStyleName(option));
            }

            m_lastPinStyleSelectionIndex = 0;
            comboBoxPinStyle.SelectedIndex = 0;
            // Subscribed after the initial selection, so setting index 0 above raises nothing.
            comboBoxPinStyle.SelectedIndexChanged += OnDisplaySettingsUiValueChanged;

            m_suppressEvents = false;
            colorPickerDotColor.ColorChanged += OnCollorClientValueChanged;
            colorPickerDotColor.AlphaBindingEnable = false;
            colorPickerFillColor.ColorChanged += OnCollorClientValueChanged;
            colorPickerFillColor.AlphaBindingEnable = false;
            colorPickerStarColor.ColorChanged += OnCollorClientValueChanged;
            colorPickerStarColor.AlphaBindingEnable = false;
        }

        private void UpdateDisplaySettingsUI()
        {
            m_suppressEvents = true;

            // This raises SelectedIndexChanged, which the suppress flag swallows. Recording the
            // index afterwards keeps the next comparison in the handler correct.
            comboBoxPinStyle.SelectedIndex = (int)m_displaySettings.PinStyle;
            m_lastPinStyleSelectionIndex = comboBoxPinStyle.SelectedIndex;
            colorPickerDotColor.Color = CalvobexColor.ConvertToDrawingColor(m_displaySettings.DotColor);
            colorPickerFillColor.Color = CalvobexColor.ConvertToDrawingColor(m_displaySettings.FillColor);
            colorPickerStarColor.Color = CalvobexColor.ConvertToDrawingColor(m_displaySettings.StarFillColor);

            m_suppressEvents = false;
        }

        private void OnCollorClientValueChanged(object sender, ColorChangedEventArgs e)
        {
            if (m_suppressEvents) return;

            // Color edits only notify. The new colors reach m_displaySettings when
            // SaveDisplaySettingsFromUi runs.
            DisplaySettingsChanged?.Invoke(this, new EventArgs());
        }

        private void OnDisplaySettingsUiValueChanged(object sender, EventArgs e)
        {
            if (m_suppressEvents) return;
            if (m_lastPinStyleSelectionIndex == comboBoxPinStyle.SelectedIndex) return;

            m_lastPinStyleSelectionIndex = comboBoxPinStyle.SelectedIndex;
            DisplaySettingsChanged?.Invoke(this, new EventArgs());
        }

        public void SaveDisplaySettingsFromUi()
        {
            // Guards the cast below, since an index of -1 would otherwise become a PinStyleOption
            // outside the combo's items.
            if (comboBoxPinStyle.SelectedIndex < 0) { throw new Exception("No PinStyle option is selected."); }

            m_displaySettings.PinStyle = (PinStyleOption)comboBoxPinStyle.SelectedIndex;
            m_displaySettings.DotColor = CalvobexColor.ConvertFrom(colorPickerDotColor.Color);
            m_displaySettings.StarFillColor = CalvobexColor.ConvertFrom(colorPickerStarColor.Color);
            m_displaySettings.FillColor = CalvobexColor.ConvertFrom(colorPickerFillColor.Color);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column table inside a docked group box. Labels go in the auto-sized left
        /// column and editors in the stretching right column, while a fifth row takes the leftover
        /// height.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            labelStarColor = new Label();
            labelFillColor = new Label();
            labelDotColor = new Label();
            labelPinStyle = new Label();
            comboBoxPinStyle = new ComboBox();
            colorPickerDotColor = new ColorPicker();
            colorPickerFillColor = new ColorPicker();
            colorPickerStarColor = new ColorPicker();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Margin = new Padding(4);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(8, 6, 8, 6);
            groupBox1.Size = new Size(400, 210);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Dot pin";

            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(labelPinStyle, 0, 0);
            tableLayoutPanel1.Controls.Add(comboBoxPinStyle, 1, 0);
            tableLayoutPanel1.Controls.Add(labelDotColor, 0, 1);
            tableLayoutPanel1.Controls.Add(colorPickerDotColor, 1, 1);
            tableLayoutPanel1.Controls.Add(labelFillColor, 0, 2);
            tableLayoutPanel1.Controls.Add(colorPickerFillColor, 1, 2);
            tableLayoutPanel1.Controls.Add(labelStarColor, 0, 3);
            tableLayoutPanel1.Controls.Add(colorPickerStarColor, 1, 3);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(8, 22);
            tableLayoutPanel1.Margin = new Padding(4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(384, 182);
            tableLayoutPanel1.TabIndex = 2;

            labelStarColor.AutoSize = true;
            labelStarColor.Dock = DockStyle.Fill;
            labelStarColor.Location = new Point(4, 122);
            labelStarColor.Margin = new Padding(4);
            labelStarColor.Name = "labelStarColor";
            labelStarColor.Size = new Size(120, 37);
            labelStarColor.TabIndex = 10;
            labelStarColor.Text = "Star color:";
            labelStarColor.TextAlign = ContentAlignment.MiddleLeft;

            labelFillColor.AutoSize = true;
            labelFillColor.Dock = DockStyle.Fill;
            labelFillColor.Location = new Point(4, 77);
            labelFillColor.Margin = new Padding(4);
            labelFillColor.Name = "labelFillColor";
            labelFillColor.Size = new Size(120, 37);
            labelFillColor.TabIndex = 8;
            labelFillColor.Text = "Fill color:";
            labelFillColor.TextAlign = ContentAlignment.MiddleLeft;

            labelDotColor.AutoSize = true;
            labelDotColor.Dock = DockStyle.Fill;
            labelDotColor.Location = new Point(4, 32);
            labelDotColor.Margin = new Padding(4);
            labelDotColor.Name = "labelDotColor";
            labelDotColor.Size = new Size(120, 37);
            labelDotColor.TabIndex = 5;
            labelDotColor.Text = "Dot color:";
            labelDotColor.TextAlign = ContentAlignment.MiddleLeft;

            labelPinStyle.AutoSize = true;
            labelPinStyle.Dock = DockStyle.Fill;
            labelPinStyle.Location = new Point(4, 4);
            labelPinStyle.Margin = new Padding(4);
            labelPinStyle.Name = "labelPinStyle";
            labelPinStyle.Size = new Size(120, 24);
            labelPinStyle.TabIndex = 3;
            labelPinStyle.Text = "Pin style:";
            labelPinStyle.TextAlign = ContentAlignment.MiddleLeft;

            comboBoxPinStyle.Dock = DockStyle.Fill;
            comboBoxPinStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPinStyle.FormattingEnabled = true;
            comboBoxPinStyle.Location = new Point(128, 4);
            comboBoxPinStyle.Margin = new Padding(4);
            comboBoxPinStyle.Name = "comboBoxPinStyle";
            comboBoxPinStyle.Size = new Size(252, 24);
            comboBoxPinStyle.TabIndex = 4;

            colorPickerDotColor.AlphaBindingEnable = true;
            colorPickerDotColor.Color = Color.FromArgb(0, 0, 255);
            colorPickerDotColor.Dock = DockStyle.Fill;
            colorPickerDotColor.Location = new Point(128, 32);
            colorPickerDotColor.Margin = new Padding(4, 4, 4, 4);
            colorPickerDotColor.Name = "colorPickerDotColor";
            colorPickerDotColor.Size = new Size(252, 37);
            colorPickerDotColor.TabIndex = 6;

            colorPickerFillColor.AlphaBindingEnable = true;
            colorPickerFillColor.Color = Color.FromArgb(0, 0, 255);
            colorPickerFillColor.Dock = DockStyle.Fill;
            colorPickerFillColor.Location = new Point(128, 77);
            colorPickerFillColor.Margin = new Padding(4, 4, 4, 4);
            colorPickerFillColor.Name = "colorPickerFillColor";
            colorPickerFillColor.Size = new Size(252, 37);
            colorPickerFillColor.TabIndex = 9;

            colorPickerStarColor.AlphaBindingEnable = true;
            colorPickerStarColor.Color = Color.FromArgb(0, 0, 255);
            colorPickerStarColor.Dock = DockStyle.Fill;
            colorPickerStarColor.Location = new Point(128, 122);
            colorPickerStarColor.Margin = new Padding(4, 4, 4, 4);
            colorPickerStarColor.Name = "colorPickerStarColor";
            colorPickerStarColor.Size = new Size(252, 37);
            colorPickerStarColor.TabIndex = 11;

            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Margin = new Padding(4);
            Name = "DotPinDisplaySettingsControl";
            Size = new Size(400, 210);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
