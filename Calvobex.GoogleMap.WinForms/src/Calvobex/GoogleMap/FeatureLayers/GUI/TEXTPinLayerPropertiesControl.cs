/*
 * Edits a TextPinLayer's settings through a WinForms panel. Assigning Layer copies its z-index,
 * flags and two display-settings objects into the controls. The Apply button validates the
 * z-index, writes every value back and then raises LayerPropertiesChanged. Edits in the
 * checkboxes, the z-index box and both display-settings controls go to SettingChanged, which is
 * muted by _updatingControls while the form itself is being filled. The Reset button reloads the
 * controls from the layer. With no layer assigned, both loading and applying stop and show a
 * status message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Properties;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public class TextPinLayerPropertiesControl : UserControl
    {
        /// <summary>
        /// Raised only after Apply has validated the z-index and every assignment to the layer has
        /// finished without throwing; reset and rejected input never raise it.
        /// </summary>
        public event EventHandler LayerPropertiesChanged;

        private const string ApplyButtonText = "Apply";

        private TextPinLayer _layer;
        /// <summary>
        /// True only while UpdateFormDataForCurrentLayer writes into the controls, so the change
        /// events those writes fire are ignored by SettingChanged rather than treated as user
        /// edits.
        /// </summary>
        private bool _updatingControls;

        private IContainer components = null;
        private CheckBox chkVisible;
        private TabPage tabDisplay;
        private Label lblVisible;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblShowDescription;
        private CheckBox chkShowDescription;
        private Label lblInspectable;
        private CheckBox chkInspectable;
        private Label lblClickable;
        private CheckBox chkClickable;
        private Label lblDoubleClickable;
        private CheckBox chkDoubleClickable;
        private Button btnApply;
        private Label lblStatus;
        private TabControl tabControl1;
        private TabPage tabHighlight;
        private GroupBox groupBox1;
        private TextPinDisplaySettingsControl textPinDisplaySettingsControl1;
        private TextPinDisplaySettingsControl textPinDisplaySettingsControl2;
        private Label lblDraggable;
        private CheckBox chkDraggable;
        private Label lblZIndex;
        private TextBox txtZIndex;
        private Button btnCenter;

        public TextPinLayer Layer
        {
            get { return _layer; }
            // Setting the layer, even to null, refreshes the controls at once; with null the
            // controls keep their previous values and only the status message changes.
            set
            {
                _layer = value;
                UpdateFormDataForCurrentLayer();
            }
        }

        public string Title
        {
            set
            {
                groupBox1.Text = value;
            }
        }

        public TextPinLayerPropertiesControl()
        {
            InitializeComponent();

            _updatingControls = false;

            textPinDisplaySettingsControl1.DisplaySettingsChanged += SettingChanged;
            textPinDisplaySettingsControl2.DisplaySettingsChanged += SettingChanged;

            chkVisible.CheckedChanged += SettingChanged;
            chkClickable.CheckedChanged += SettingChanged;
            chkInspectable.CheckedChanged += SettingChanged;
            chkDraggable.CheckedChanged += SettingChanged;
            chkDoubleClickable.CheckedChanged += SettingChanged;
            chkShowDescription.CheckedChanged += SettingChanged;
            txtZIndex.TextChanged += SettingChanged;

            btnApply.Click += btnApply_Click;

            btnCenter.Click += BtnCenterOnClick;
        }

        /// <summary>
        /// Wired to the button labelled Reset: it reloads every control from the current layer, so
        /// edits that were not applied are discarded.
        /// </summary>
        private void BtnCenterOnClick(object sender, EventArgs eventArgs)
        {
            UpdateFormDataForCurrentLayer();
        }

        private void SettingChanged(object sender, EventArgs e)
        {
            if (_updatingControls)
                return;
            btnApply.Text = ApplyButtonText;
        }

        private void UpdateFormDataForCurrentLayer()
        {
            lblStatus.Text = "";

            if (_layer == null)
            {
                lblStatus.Text = "This control hasn't been hooked up to any layer yet.";
                return;
            }

            // Raised before the first control write and cleared after the last; an exception in
            // between would leave the flag set and keep SettingChanged muted.
            _updatingControls = true;

            btnApply.Text = ApplyButtonText;
            txtZIndex.Text = _layer.ZIndex.ToString();
            chkVisible.Checked = _layer.Visible;
            chkClickable.Checked = _layer.Clickable;
            chkInspectable.Checked = _layer.Inspectable;
            chkDraggable.Checked = _layer.Draggable;
            chkDoubleClickable.Checked = _layer.DoubleClickable;
            chkShowDescription.Checked = _layer.ShowDescription;
            textPinDisplaySettingsControl1.DisplaySettings = _layer.DisplaySettings;
            textPinDisplaySettingsControl2.DisplaySettings = _layer.HighlightDisplaySettings;

            _updatingControls = false;
        }

        /// <summary>
        /// Checks run in order: empty text, then int.TryParse, then sign. For example, "12" applies
        /// 12; "abc", "1.5" or a number beyond int range fails parsing; "-3" parses but is
        /// rejected. Each failure clears the box and leaves the layer untouched.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            lblStatus.Text = "";

            if (_layer == null)
            {
                lblStatus.Text = "This control hasn't been hooked up to any layer yet.";
                return;
            }

            if (string.IsNullOrEmpty(txtZIndex.Text))
            {
                lblStatus.Text = "ZIndex must not be null";
                txtZIndex.Text = "";
                return;
            }

            int zIndex;
            if (!int.TryParse(txtZIndex.Text, out zIndex))
            {
                lblStatus.Text = "ZIndex must be an integer.";
                txtZIndex.Text = "";
                return;
            }

            if (zIndex < 0)
            {
                lblStatus.Text = "ZIndex must be an integer.";
                txtZIndex.Text = "";
                return;
            }

            // Assignments run one after another, so if a setter throws, values already written
            // stay on the layer, the event is skipped, and the exception message appears in the
            // status label.
            try
            {
                btnApply.Text = ApplyButtonText;

                _layer.ZIndex = zIndex;
                _layer.Visible = chkVisible.Checked;
                _layer.Clickable = chkClickable.Checked;
                _layer.Inspectable = chkInspectable.Checked;
                _layer.Draggable = chkDraggable.Checked;
                _layer.DoubleClickable = chkDoubleClickable.Checked;
                _layer.ShowDescription = chkShowDescription.Checked;
                // SaveDisplaySettingsFromUi runs before DisplaySettings is read back, so the layer
                // receives the settings object only after the control has saved its UI values into
                // it.
                textPinDisplaySettingsControl1.SaveDisplaySettingsFromUi();
                _layer.DisplaySettings = textPinDisplaySettingsControl1.DisplaySettings;
                textPinDisplaySettingsControl2.SaveDisplaySettingsFromUi();
                _layer.HighlightDisplaySettings = textPinDisplaySettingsControl2.DisplaySettings;

                if (LayerPropertiesChanged != null)
                    LayerPropertiesChanged(this, new EventArgs());
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
            }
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
        /// Builds the layout. A table's first row holds the Display and Highlight tabs. Each
        /// checkbox and the z-index box span two columns, and the status label spans all three.
        /// Apply and Reset sit side by side in row 9. Both display-settings controls start at font
        /// size 10, not bold, with rotation 0 and scale 1 until a layer is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            TextPinDisplaySettings textPinDisplaySettings1 = new TextPinDisplaySettings();
            TextPinDisplaySettings textPinDisplaySettings2 = new TextPinDisplaySettings();
            chkVisible = new CheckBox();
            tabDisplay = new TabPage();
            textPinDisplaySettingsControl1 = new TextPinDisplaySettingsControl();
            lblVisible = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblShowDescription = new Label();
            chkShowDescription = new CheckBox();
            lblInspectable = new Label();
            chkInspectable = new CheckBox();
            lblClickable = new Label();
            chkClickable = new CheckBox();
            lblDoubleClickable = new Label();
            chkDoubleClickable = new CheckBox();
            btnApply = new Button();
            lblStatus = new Label();
            tabControl1 = new TabControl();
            tabHighlight = new TabPage();
            textPinDisplaySettingsControl2 = new TextPinDisplaySettingsControl();
            lblDraggable = new Label();
            chkDraggable = new CheckBox();
            lblZIndex = new Label();
            txtZIndex = new TextBox();
            btnCenter = new Button();
            groupBox1 = new GroupBox();
            tabDisplay.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabHighlight.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();

            // chkVisible
            chkVisible.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(chkVisible, 2);
            chkVisible.Dock = DockStyle.Fill;
            chkVisible.Location = new Point(114, 328);
            chkVisible.Margin = new Padding(4);
            chkVisible.Name = "chkVisible";
            chkVisible.Size = new Size(174, 21);
            chkVisible.TabIndex = 14;
            chkVisible.Text = "";
            chkVisible.UseVisualStyleBackColor = true;

            // tabDisplay
            tabDisplay.BackColor = SystemColors.Control;
            tabDisplay.Controls.Add(textPinDisplaySettingsControl1);
            tabDisplay.Location = new Point(4, 25);
            tabDisplay.Margin = new Padding(4);
            tabDisplay.Name = "tabDisplay";
            tabDisplay.Padding = new Padding(4);
            tabDisplay.Size = new Size(276, 171);
            tabDisplay.TabIndex = 0;
            tabDisplay.Text = "Display";

            // textPinDisplaySettingsControl1
            textPinDisplaySettings1.FontBold = false;
            textPinDisplaySettings1.FontSize = 10;
            textPinDisplaySettings1.RotationDegree = 0;
            textPinDisplaySettings1.ScaleFactor = 1;
            textPinDisplaySettingsControl1.DisplaySettings = textPinDisplaySettings1;
            textPinDisplaySettingsControl1.Dock = DockStyle.Fill;
            textPinDisplaySettingsControl1.Location = new Point(4, 4);
            textPinDisplaySettingsControl1.Margin = new Padding(5);
            textPinDisplaySettingsControl1.Name = "textPinDisplaySettingsControl1";
            textPinDisplaySettingsControl1.Size = new Size(268, 163);
            textPinDisplaySettingsControl1.TabIndex = 4;
            textPinDisplaySettingsControl1.Title = "";

            // lblVisible
            lblVisible.AutoSize = true;
            lblVisible.Dock = DockStyle.Fill;
            lblVisible.Location = new Point(10, 328);
            lblVisible.Margin = new Padding(10, 4, 10, 4);
            lblVisible.Name = "lblVisible";
            lblVisible.Size = new Size(90, 21);
            lblVisible.TabIndex = 13;
            lblVisible.Text = "Visible";
            lblVisible.TextAlign = ContentAlignment.MiddleLeft;

            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(lblShowDescription, 0, 1);
            tableLayoutPanel1.Controls.Add(chkShowDescription, 1, 1);
            tableLayoutPanel1.Controls.Add(lblInspectable, 0, 2);
            tableLayoutPanel1.Controls.Add(chkInspectable, 1, 2);
            tableLayoutPanel1.Controls.Add(lblClickable, 0, 3);
            tableLayoutPanel1.Controls.Add(chkClickable, 1, 3);
            tableLayoutPanel1.Controls.Add(lblDoubleClickable, 0, 4);
            tableLayoutPanel1.Controls.Add(chkDoubleClickable, 1, 4);
            tableLayoutPanel1.Controls.Add(lblVisible, 0, 5);
            tableLayoutPanel1.Controls.Add(chkVisible, 1, 5);
            tableLayoutPanel1.Controls.Add(btnApply, 1, 9);
            tableLayoutPanel1.Controls.Add(lblStatus, 0, 8);
            tableLayoutPanel1.Controls.Add(tabControl1, 0, 0);
            tableLayoutPanel1.Controls.Add(lblDraggable, 0, 6);
            tableLayoutPanel1.Controls.Add(chkDraggable, 1, 6);
            tableLayoutPanel1.Controls.Add(lblZIndex, 0, 7);
            tableLayoutPanel1.Controls.Add(txtZIndex, 1, 7);
            tableLayoutPanel1.Controls.Add(btnCenter, 2, 9);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(4, 19);
            tableLayoutPanel1.Margin = new Padding(4);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 10;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(292, 497);
            tableLayoutPanel1.TabIndex = 2;

            // lblShowDescription
            lblShowDescription.AutoSize = true;
            lblShowDescription.Dock = DockStyle.Fill;
            lblShowDescription.Location = new Point(10, 212);
            lblShowDescription.Margin = new Padding(10, 4, 10, 4);
            lblShowDescription.Name = "lblShowDescription";
            lblShowDescription.Size = new Size(90, 21);
            lblShowDescription.TabIndex = 6;
            lblShowDescription.Text = "Show description";
            lblShowDescription.TextAlign = ContentAlignment.MiddleLeft;

            // chkShowDescription
            chkShowDescription.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(chkShowDescription, 2);
            chkShowDescription.Dock = DockStyle.Fill;
            chkShowDescription.Location = new Point(114, 212);
            chkShowDescription.Margin = new Padding(4);
            chkShowDescription.Name = "chkShowDescription";
            chkShowDescription.Size = new Size(174, 21);
            chkShowDescription.TabIndex = 7;
            chkShowDescription.Text = "";
            chkShowDescription.UseVisualStyleBackColor = true;

            // lblInspectable
            lblInspectable.AutoSize = true;
            lblInspectable.Dock = DockStyle.Fill;
            lblInspectable.Location = new Point(10, 241);
            lblInspectable.Margin = new Padding(10, 4, 10, 4);
            lblInspectable.Name = "lblInspectable";
            lblInspectable.Size = new Size(90, 21);
            lblInspectable.TabIndex = 8;
            lblInspectable.Text = "Inspectable";
            lblInspectable.TextAlign = ContentAlignment.MiddleLeft;

            // chkInspectable
            chkInspectable.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(chkInspectable, 2);
            chkInspectable.Dock = DockStyle.Fill;
            chkInspectable.Location = new Point(114, 241);
            chkInspectable.Margin = new Padding(4);
            chkInspectable.Name = "chkInspectable";
            chkInspectable.Size = new Size(174, 21);
            chkInspectable.TabIndex = 10;
            chkInspectable.Text = "";
            chkInspectable.UseVisualStyleBackColor = true;

            // lblClickable
            lblClickable.AutoSize = true;
            lblClickable.Dock = DockStyle.Fill;
            lblClickable.Location = new Point(10, 270);
            lblClickable.Margin = new Padding(10, 4, 10, 4);
            lblClickable.Name = "lblClickable";
            lblClickable.Size = new Size(90, 21);
            lblClickable.TabIndex = 9;
            lblClickable.Text = "Clickable";
            lblClickable.TextAlign = ContentAlignment.MiddleLeft;

            // chkClickable
            chkClickable.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(chkClickable, 2);
            chkClickable.Dock = DockStyle.Fill;
            chkClickable.Location = new Point(114, 270);
            chkClickable.Margin = new Padding(4);
            chkClickable.Name = "chkClickable";
            chkClickable.Size = new Size(174, 21);
            chkClickable.TabIndex = 10;
            chkClickable.Text = "";
            chkClickable.UseVisualStyleBackColor = true;

            // lblDoubleClickable
            lblDoubleClickable.AutoSize = true;
            lblDoubleClickable.Dock = DockStyle.Fill;
            lblDoubleClickable.Location = new Point(10, 299);
            lblDoubleClickable.Margin = new Padding(10, 4, 10, 4);
            lblDoubleClickable.Name = "lblDoubleClickable";
            lblDoubleClickable.Size = new Size(90, 21);
            lblDoubleClickable.TabIndex = 11;
            lblDoubleClickable.Text = "Double-clickable";
            lblDoubleClickable.TextAlign = ContentAlignment.MiddleLeft;

            // chkDoubleClickable
            chkDoubleClickable.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(chkDoubleClickable, 2);
            chkDoubleClickable.Dock = DockStyle.Fill;
            chkDoubleClickable.Location = new Point(114, 299);
            chkDoubleClickable.Margin = new Padding(4);
            chkDoubleClickable.Name = "chkDoubleClickable";
            chkDoubleClickable.Size = new Size(174, 21);
            chkDoubleClickable.TabIndex = 12;
            chkDoubleClickable.Text = "";
            chkDoubleClickable.UseVisualStyleBackColor = true;

            // btnApply
            btnApply.Dock = DockStyle.Right;
            btnApply.Image = Resources.ResourceBitmapC;
            btnApply.Location = new Point(82, 439);
            btnApply.Margin = new Padding(4);
            btnApply.Name = "btnApply";
            btnApply.RightToLeft = RightToLeft.No;
            btnApply.Size = new Size(100, 30);
            btnApply.TabIndex = 21;
            btnApply.Text = ApplyButtonText;
            btnApply.TextAlign = ContentAlignment.MiddleRight;
            btnApply.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnApply.UseVisualStyleBackColor = true;

            // lblStatus
            lblStatus.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(lblStatus, 3);
            lblStatus.Dock = DockStyle.Fill;
            lblStatus.ForeColor = Color.Red;
            lblStatus.Location = new Point(10, 416);
            lblStatus.Margin = new Padding(10, 4, 8, 4);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(274, 15);
            lblStatus.TabIndex = 20;
            lblStatus.Text = "";
            lblStatus.TextAlign = ContentAlignment.MiddleLeft;

            // tabControl1
            tableLayoutPanel1.SetColumnSpan(tabControl1, 3);
            tabControl1.Controls.Add(tabDisplay);
            tabControl1.Controls.Add(tabHighlight);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(4, 4);
            tabControl1.Margin = new Padding(4);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(284, 200);
            tabControl1.TabIndex = 3;

            // tabHighlight
            tabHighlight.BackColor = SystemColors.Control;
            tabHighlight.Controls.Add(textPinDisplaySettingsControl2);
            tabHighlight.Location = new Point(4, 25);
            tabHighlight.Margin = new Padding(4);
            tabHighlight.Name = "tabHighlight";
            tabHighlight.Padding = new Padding(4);
            tabHighlight.Size = new Size(276, 171);
            tabHighlight.TabIndex = 1;
            tabHighlight.Text = "Highlight";

            // textPinDisplaySettingsControl2
            textPinDisplaySettings2.FontBold = false;
            textPinDisplaySettings2.FontSize = 10;
            textPinDisplaySettings2.RotationDegree = 0;
            textPinDisplaySettings2.ScaleFactor = 1;
            textPinDisplaySettingsControl2.DisplaySettings = textPinDisplaySettings2;
            textPinDisplaySettingsControl2.Dock = DockStyle.Fill;
            textPinDisplaySettingsControl2.Location = new Point(4, 4);
            textPinDisplaySettingsControl2.Margin = new Padding(5);
            textPinDisplaySettingsControl2.Name = "textPinDisplaySettingsControl2";
            textPinDisplaySettingsControl2.Size = new Size(268, 163);
            textPinDisplaySettingsControl2.TabIndex = 5;
            textPinDisplaySettingsControl2.Title = "";

            // lblDraggable
            lblDraggable.AutoSize = true;
            lblDraggable.Dock = DockStyle.Fill;
            lblDraggable.Location = new Point(10, 357);
            lblDraggable.Margin = new Padding(10, 4, 10, 4);
            lblDraggable.Name = "lblDraggable";
            lblDraggable.Size = new Size(90, 21);
            lblDraggable.TabIndex = 16;
            lblDraggable.Text = "Draggable";
            lblDraggable.TextAlign = ContentAlignment.MiddleLeft;

            // chkDraggable
            chkDraggable.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(chkDraggable, 2);
            chkDraggable.Dock = DockStyle.Fill;
            chkDraggable.Location = new Point(114, 357);
            chkDraggable.Margin = new Padding(4);
            chkDraggable.Name = "chkDraggable";
            chkDraggable.Size = new Size(174, 21);
            chkDraggable.TabIndex = 15;
            chkDraggable.Text = "";
            chkDraggable.UseVisualStyleBackColor = true;

            // lblZIndex
            lblZIndex.AutoSize = true;
            lblZIndex.Dock = DockStyle.Fill;
            lblZIndex.Location = new Point(10, 386);
            lblZIndex.Margin = new Padding(10, 4, 10, 4);
            lblZIndex.Name = "lblZIndex";
            lblZIndex.Size = new Size(90, 22);
            lblZIndex.TabIndex = 17;
            lblZIndex.Text = "ZIndex";
            lblZIndex.TextAlign = ContentAlignment.MiddleLeft;

            // txtZIndex
            tableLayoutPanel1.SetColumnSpan(txtZIndex, 2);
            txtZIndex.Dock = DockStyle.Fill;
            txtZIndex.Location = new Point(114, 386);
            txtZIndex.Margin = new Padding(4);
            txtZIndex.Name = "txtZIndex";
            txtZIndex.Size = new Size(174, 22);
            txtZIndex.TabIndex = 19;
            txtZIndex.Text = "";

            // btnCenter
            btnCenter.Dock = DockStyle.Fill;
            btnCenter.Image = Resources.ResourceBitmapF;
            btnCenter.Location = new Point(189, 435);
            btnCenter.Name = "btnCenter";
            btnCenter.Size = new Size(100, 38);
            btnCenter.TabIndex = 22;
            btnCenter.Text = "Reset";
            btnCenter.TextAlign = ContentAlignment.MiddleRight;
            btnCenter.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnCenter.UseVisualStyleBackColor = true;

            // groupBox1
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Margin = new Padding(4);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new Padding(4);
            groupBox1.Size = new Size(300, 520);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Layer properties";

            // TextPinLayerPropertiesControl
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Margin = new Padding(4);
            Name = "TextPinLayerPropertiesControl";
            Size = new Size(300, 520);
            tabDisplay.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabHighlight.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
