/*
 * Shows the stroke and fill options of a circle as editable colour pickers and text boxes, and
 * copies them back into one CircleDisplaySettings instance. The constructor fills the inputs from
 * a fresh settings object, and every later edit raises DisplaySettingsChanged. A caller must
 * invoke SaveDisplaySettingsFromUi to validate the inputs and write them into DisplaySettings; the
 * event itself carries no values.
 */
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    public class CircleDisplaySettingsControl : UserControl
    {
        /// <summary>
        /// Raised on any colour or text change while publishEvents is true, with plain EventArgs
        /// and this control as sender.
        /// </summary>
        public event EventHandler DisplaySettingsChanged;
        readonly CircleDisplaySettings circleDisplaySettings;
        /// <summary>
        /// Suppresses DisplaySettingsChanged while the code itself writes to the inputs, so that
        /// filling them does not look like a user edit.
        /// </summary>
        bool publishEvents;
        
        private IContainer components = null;
        private GroupBox groupBox;
        private TableLayoutPanel tableLayoutPanel;
        private ColorPicker colorPickerFillColor;
        private Label labelFillColorTitle;
        private Label labelStrokeWeight;
        private TextBox textBoxStrokeOpacity;
        private ColorPicker colorPickerStrokeColor;
        private Label labelStrokeColor;
        private TextBox textBoxStrokeWeight;
        private Label labelStrokeWeightTitle;
        private Label labelFillOpacity;
        private TextBox textBoxFillOpacity;

        public string Title { get { return groupBox.Text; } set { groupBox.Text = value; } }
        public CircleDisplaySettings DisplaySettings { get { return circleDisplaySettings; } }
        public CircleDisplaySettingsControl()
        {
            // This must run before the handlers are wired, because the controls do not exist until
            // it creates them.
            InitializeComponent();

            circleDisplaySettings = new CircleDisplaySettings();

            colorPickerFillColor.AlphaBindingEnable = false;
            colorPickerFillColor.ColorChanged += OnDisplaySettingsChanged;
            textBoxStrokeWeight.TextChanged += OnDisplaySettingsChanged;
            colorPickerStrokeColor.AlphaBindingEnable = false;
            textBoxFillOpacity.TextChanged += OnDisplaySettingsChanged;
            colorPickerStrokeColor.ColorChanged += OnDisplaySettingsChanged;
            textBoxStrokeOpacity.TextChanged += OnDisplaySettingsChanged;

            publishEvents = false;
            // This overwrites the designer's placeholder colours and texts with the settings'
            // defaults, and then turns publishing on.
            SetDisplaySettings();
        }
        /// <summary>
        /// The ColorChanged event needs this overload's signature; otherwise it behaves the same as
        /// the EventArgs overload.
        /// </summary>
        void OnDisplaySettingsChanged(object sender, ColorChangedEventArgs e)
        {
            if (publishEvents == false) return;
            // Copying the delegate to a local means the null check and the call see the same
            // handler list.
            var eventHandler = DisplaySettingsChanged;
            if (eventHandler == null) return;
            eventHandler(this, new EventArgs());
        }
        void OnDisplaySettingsChanged(object sender, EventArgs e)
        {
            if (publishEvents == false) return;
            var eventHandler = DisplaySettingsChanged;
            if (eventHandler == null) return;
            eventHandler(this, new EventArgs());
        }
        /// <summary>
        /// All three text boxes are checked before any field is written, so a thrown exception
        /// leaves DisplaySettings unchanged. An empty box throws without clearing itself. Text that
        /// does not parse (using the current culture) or is out of range is cleared first, which
        /// fires TextChanged and may raise DisplaySettingsChanged.
        /// </summary>
        public void SaveDisplaySettingsFromUi()
        {
            if (string.IsNullOrEmpty(textBoxStrokeOpacity.Text))
            {
                throw new Exception();
            }
            if (double.TryParse(textBoxStrokeOpacity.Text, out double strokeOpacity) == false)
            {
                textBoxStrokeOpacity.Text = "";
                throw new Exception();
            }
            // Both opacity bounds are inclusive: "1" passes, and "1.5" parses but is cleared.
            if (strokeOpacity < 0 || strokeOpacity > 1)
            {
                textBoxStrokeOpacity.Text = "";
                throw new Exception();
            }
            if (string.IsNullOrEmpty(textBoxStrokeWeight.Text))
            {
                throw new Exception();
            }
            if (int.TryParse(textBoxStrokeWeight.Text, out int strokeWeight) == false)
            {
                textBoxStrokeWeight.Text = "";
                throw new Exception();
            }
            // The weight must be a whole number from 1 to 10, so "2.5" fails int.TryParse.
            if (strokeWeight < 1 || strokeWeight > 10)
            {
                textBoxStrokeWeight.Text = "";
                throw new Exception();
            }
            if (string.IsNullOrEmpty(textBoxFillOpacity.Text))
            {
                throw new Exception();
            }
            if (double.TryParse(textBoxFillOpacity.Text, out double fillOpacity) == false)
            {
                textBoxFillOpacity.Text = "";
                throw new Exception();
            }
            if (fillOpacity < 0 || fillOpacity > 1)
            {
                textBoxFillOpacity.Text = "";
                throw new Exception();
            }
            circleDisplaySettings.StrokeColor = CalvobexColor.ConvertFrom(colorPickerStrokeColor.Color);
            circleDisplaySettings.StrokeOpacity = strokeOpacity;
            circleDisplaySettings.FillColor = CalvobexColor.ConvertFrom(colorPickerFillColor.Color);
            circleDisplaySettings.StrokeWeight = strokeWeight;
            circleDisplaySettings.FillOpacity = fillOpacity;
        }
        void SetDisplaySettings()
        {
            // Publishing is turned off here as well, so this method is quiet even when it is
            // called outside the constructor.
            publishEvents = false;
            textBoxStrokeOpacity.Text = circleDisplaySettings.StrokeOpacity.ToString();
            textBoxFillOpacity.Text = circleDisplaySettings.FillOpacity.ToString();
            textBoxStrokeWeight.Text = circleDisplaySettings.StrokeWeight.ToString();
            colorPickerFillColor.Color = CalvobexColor.ConvertToDrawingColor(circleDisplaySettings.FillColor);
            colorPickerStrokeColor.Color = CalvobexColor.ConvertToDrawingColor(circleDisplaySettings.StrokeColor);
            publishEvents = true;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds a grid with a label column and an input column. Stroke colour is on row 0, stroke
        /// opacity on row 1, stroke weight on row 2, fill opacity on row 4 and fill colour on row
        /// 5.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxStrokeOpacity = new System.Windows.Forms.TextBox();
            this.colorPickerStrokeColor = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.labelFillOpacity = new System.Windows.Forms.Label();
            this.labelFillColorTitle = new System.Windows.Forms.Label();
            this.colorPickerFillColor = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.labelStrokeColor = new System.Windows.Forms.Label();
            this.labelStrokeWeightTitle = new System.Windows.Forms.Label();
            this.textBoxFillOpacity = new System.Windows.Forms.TextBox();
            this.labelStrokeWeight = new System.Windows.Forms.Label();
            this.textBoxStrokeWeight = new System.Windows.Forms.TextBox();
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
            this.groupBox.Name = "groupBox";
            this.groupBox.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox.Size = new System.Drawing.Size(113, 353);
            this.groupBox.TabIndex = 1;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "塗りつぶしオプション";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.textBoxStrokeOpacity, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.colorPickerStrokeColor, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.labelFillOpacity, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.labelFillColorTitle, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.colorPickerFillColor, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.labelStrokeColor, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.labelStrokeWeightTitle, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.textBoxFillOpacity, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.labelStrokeWeight, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.textBoxStrokeWeight, 1, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(4, 36);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 12;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(486, 329);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // textBoxStrokeOpacity
            // 
            this.textBoxStrokeOpacity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxStrokeOpacity.Location = new System.Drawing.Point(220, 63);
            this.textBoxStrokeOpacity.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxStrokeOpacity.Name = "textBoxStrokeOpacity";
            this.textBoxStrokeOpacity.Size = new System.Drawing.Size(196, 10);
            this.textBoxStrokeOpacity.TabIndex = 12;
            // 
            // colorPickerStrokeColor
            // 
            this.colorPickerStrokeColor.AlphaBindingEnable = true;
            this.colorPickerStrokeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(255)))));
            this.colorPickerStrokeColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPickerStrokeColor.Location = new System.Drawing.Point(220, 4);
            this.colorPickerStrokeColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.colorPickerStrokeColor.Name = "colorPickerStrokeColor";
            this.colorPickerStrokeColor.Size = new System.Drawing.Size(196, 51);
            this.colorPickerStrokeColor.TabIndex = 4;
            // 
            // labelFillOpacity
            // 
            this.labelFillOpacity.AutoSize = true;
            this.labelFillOpacity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFillOpacity.Location = new System.Drawing.Point(4, 63);
            this.labelFillOpacity.Margin = new System.Windows.Forms.Padding(4);
            this.labelFillOpacity.Name = "labelFillOpacity";
            this.labelFillOpacity.Size = new System.Drawing.Size(487, 10);
            this.labelFillOpacity.TabIndex = 5;
            this.labelFillOpacity.Text = "線の不透明度";
            this.labelFillOpacity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFillColorTitle
            // 
            this.labelFillColorTitle.AutoSize = true;
            this.labelFillColorTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelFillColorTitle.Location = new System.Drawing.Point(4, 4);
            this.labelFillColorTitle.Margin = new System.Windows.Forms.Padding(4);
            this.labelFillColorTitle.Name = "labelFillColorTitle";
            this.labelFillColorTitle.Size = new System.Drawing.Size(487, 51);
            this.labelFillColorTitle.TabIndex = 5;
            this.labelFillColorTitle.Text = "塗りつぶし色";
            this.labelFillColorTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colorPickerFillColor
            // 
            this.colorPickerFillColor.AlphaBindingEnable = true;
            this.colorPickerFillColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(255)))));
            this.colorPickerFillColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPickerFillColor.Location = new System.Drawing.Point(220, 422);
            this.colorPickerFillColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.colorPickerFillColor.Name = "colorPickerFillColor";
            this.colorPickerFillColor.Size = new System.Drawing.Size(196, 51);
            this.colorPickerFillColor.TabIndex = 30;
            // 
            // labelStrokeColor
            // 
            this.labelStrokeColor.AutoSize = true;
            this.labelStrokeColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStrokeColor.Location = new System.Drawing.Point(4, 422);
            this.labelStrokeColor.Margin = new System.Windows.Forms.Padding(4);
            this.labelStrokeColor.Name = "labelStrokeColor";
            this.labelStrokeColor.Size = new System.Drawing.Size(487, 51);
            this.labelStrokeColor.TabIndex = 29;
            this.labelStrokeColor.Text = "線の色";
            this.labelStrokeColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelStrokeWeightTitle
            // 
            this.labelStrokeWeightTitle.AutoSize = true;
            this.labelStrokeWeightTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStrokeWeightTitle.Location = new System.Drawing.Point(4, 123);
            this.labelStrokeWeightTitle.Margin = new System.Windows.Forms.Padding(4);
            this.labelStrokeWeightTitle.Name = "labelStrokeWeightTitle";
            this.labelStrokeWeightTitle.Size = new System.Drawing.Size(487, 10);
            this.labelStrokeWeightTitle.TabIndex = 15;
            this.labelStrokeWeightTitle.Text = "線の太さ";
            this.labelStrokeWeightTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxFillOpacity
            // 
            this.textBoxFillOpacity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFillOpacity.Location = new System.Drawing.Point(220, 247);
            this.textBoxFillOpacity.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFillOpacity.Name = "textBoxFillOpacity";
            this.textBoxFillOpacity.Size = new System.Drawing.Size(196, 10);
            this.textBoxFillOpacity.TabIndex = 31;
            // 
            // labelStrokeWeight
            // 
            this.labelStrokeWeight.AutoSize = true;
            this.labelStrokeWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStrokeWeight.Location = new System.Drawing.Point(4, 247);
            this.labelStrokeWeight.Margin = new System.Windows.Forms.Padding(4);
            this.labelStrokeWeight.Name = "labelStrokeWeight";
            this.labelStrokeWeight.Size = new System.Drawing.Size(487, 10);
            this.labelStrokeWeight.TabIndex = 23;
            this.labelStrokeWeight.Text = "塗りつぶしの不透明度";
            this.labelStrokeWeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxStrokeWeight
            // 
            this.textBoxStrokeWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxStrokeWeight.Location = new System.Drawing.Point(220, 123);
            this.textBoxStrokeWeight.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxStrokeWeight.Name = "textBoxStrokeWeight";
            this.textBoxStrokeWeight.Size = new System.Drawing.Size(196, 10);
            this.textBoxStrokeWeight.TabIndex = 28;
            // 
            // CircleDisplaySettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Name = "CircleDisplaySettingsControl";
            this.Size = new System.Drawing.Size(113, 353);
            this.groupBox.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
