/*
 * Shows a dot pin layer's properties for editing. Assigning Layer copies its flags, z-index and
 * normal and highlight display settings into check boxes, a text box and two display settings
 * editors. Any edit to those controls reaches SettingsChanged, which resets the test button
 * caption. Changes caused by loading values are skipped through a shared flag. The default button
 * reloads the controls from the stored layer, discarding unapplied edits.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public sealed partial class DotPinLayerPropertiesControl : UserControl
    {
        public event EventHandler LayerPropertiesChanged;

        private const string _applyText = "Apply";
        private DotPinLayer _layer;
        // We use this variable to avoid handling the change events
        // caused by assigning display settings values to controls.
        private bool _ignoreSettingsChange;

        private IContainer components = null;
        private CheckBox _visibleCheckBox;
        private TabPage _normalTabPage;
        private Label _visibleLabel;
        private TableLayoutPanel _tableLayoutPanel;
        private Label _descriptionLabel;
        private CheckBox _descriptionCheckBox;
        private Label _inspectableLabel;
        private CheckBox _inspectableCheckBox;
        private Label _clickableLabel;
        private CheckBox _clickableCheckBox;
        private Label _doubleClickableLabel;
        private CheckBox _doubleClickableCheckBox;
        private Button _testIconButton;
        private Label _errorLable;
        private TabControl _tabControl;
        private TabPage _highlightTabPage;
        private GroupBox _displaySettingsControl;
        private DotPinDisplaySettingsControl _normalDisplaySettingsControl;
        private DotPinDisplaySettingsControl _highlightDisplaySettingsControl;
        private Label _draggableLabel;
        private Label _zIndexLabel;
        private CheckBox _draggableCheckBox;
        private TextBox _zIndexTextBox;
        private Button _defaultButton;

        /// <summary>
        /// Write-only; every assignment, null included, immediately refreshes the controls from the
        /// new value.
        /// </summary>
        public DotPinLayer Layer
        {
            set
            {
                _layer = value;
                SettingsToControl();
            }
        }

        public string Title
        {
            get
            {
                return _displaySettingsControl.Text;
            }
            set
            {
                _displaySettingsControl.Text = value;
            }
        }

        /// <summary>
        /// Handlers are attached only after InitializeComponent, so the designer's own assignments,
        /// such as the default display settings objects, never reach SettingsChanged.
        /// </summary>
        public DotPinLayerPropertiesControl()
        {
            InitializeComponent();
            // Add event handlers for values that have to be transferred to the features.
            _inspectableCheckBox.CheckedChanged += SettingsChanged;
            _clickableCheckBox.CheckedChanged += SettingsChanged;
            _doubleClickableCheckBox.CheckedChanged += SettingsChanged;
            _draggableCheckBox.CheckedChanged += SettingsChanged;
            _visibleCheckBox.CheckedChanged += SettingsChanged;
            _normalDisplaySettingsControl.DisplaySettingsChanged += SettingsChanged;
            _highlightDisplaySettingsControl.DisplaySettingsChanged += SettingsChanged;
            _descriptionCheckBox.CheckedChanged += SettingsChanged;
            _zIndexTextBox.TextChanged += SettingsChanged;
            _defaultButton.Click += new EventHandler(DefaultButtonClick);
            _testIconButton.Click += new EventHandler(_testIconButton_Click);
            _ignoreSettingsChange = false;
        }


        private void SettingsToControl()
        {
            // With no layer the controls keep whatever they showed before; only the error label is
            // cleared.
            if (_layer is null)
            {
                _errorLable.Text = "";
                return;
            }
            // The flag stays true across every assignment below, so each CheckedChanged,
            // TextChanged or DisplaySettingsChanged they raise returns early in SettingsChanged
            // instead of counting as a user edit.
            _ignoreSettingsChange = true;
            _inspectableCheckBox.Checked = _layer.Inspectable;
            _clickableCheckBox.Checked = _layer.Clickable;
            _doubleClickableCheckBox.Checked = _layer.DoubleClickable;
            _draggableCheckBox.Checked = _layer.Draggable;
            _visibleCheckBox.Checked = _layer.Visible;
            _normalDisplaySettingsControl.DisplaySettings = _layer.DisplaySettings;
            _highlightDisplaySettingsControl.DisplaySettings = _layer.HighlightDisplaySettings;
            _descriptionCheckBox.Checked = _layer.ShowDescription;
            // Uses default integer formatting, so a ZIndex of 5 shows as "5"; later typing here
            // raises SettingsChanged on each keystroke.
            _zIndexTextBox.Text = _layer.ZIndex.ToString();
            _testIconButton.Text = "Test Icons";
            _ignoreSettingsChange = false;
        }


        /// <summary>
        /// Shared by every editor control, so sender and event args are ignored.
        /// </summary>
        private void SettingsChanged(object sender, EventArgs e)
        {
            if (_ignoreSettingsChange == true)
            {
                return;
            }
            _testIconButton.Text = "Test Icons";
        }


        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not from a finalizer, where
            // other managed objects may already be gone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reverts the controls to the layer's current values; with no layer only the error label
        /// is cleared.
        /// </summary>
        private void DefaultButtonClick(object sender, EventArgs e)
        {
            SettingsToControl();
        }

        /// <summary>
        /// Lays out a three-column table whose middle column takes the spare width. Its eleven rows
        /// place the tab control across all columns in the first row and label and control pairs
        /// below. The tenth row stretches so both buttons stay in the last row at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            DotPinDisplaySettings normalDisplaySettings = new DotPinDisplaySettings();
            DotPinDisplaySettings highlightDisplaySettings = new DotPinDisplaySettings();
            _visibleCheckBox = new CheckBox();
            _normalTabPage = new TabPage();
            _visibleLabel = new Label();
            _tableLayoutPanel = new TableLayoutPanel();
            _descriptionLabel = new Label();
            _descriptionCheckBox = new CheckBox();
            _inspectableLabel = new Label();
            _inspectableCheckBox = new CheckBox();
            _clickableLabel = new Label();
            _clickableCheckBox = new CheckBox();
            _doubleClickableLabel = new Label();
            _doubleClickableCheckBox = new CheckBox();
            _testIconButton = new Button();
            _errorLable = new Label();
            _tabControl = new TabControl();
            _highlightTabPage = new TabPage();
            _draggableLabel = new Label();
            _zIndexLabel = new Label();
            _draggableCheckBox = new CheckBox();
            _zIndexTextBox = new TextBox();
            _defaultButton = new Button();
            _displaySettingsControl = new GroupBox();
            _normalDisplaySettingsControl = new DotPinDisplaySettingsControl();
            _highlightDisplaySettingsControl = new DotPinDisplaySettingsControl();
            _normalTabPage.SuspendLayout();
            _tableLayoutPanel.SuspendLayout();
            _tabControl.SuspendLayout();
            _highlightTabPage.SuspendLayout();
            _displaySettingsControl.SuspendLayout();
            SuspendLayout();
            // 
            // _visibleCheckBox
            // 
            _visibleCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_visibleCheckBox, 2);
            _visibleCheckBox.Dock = DockStyle.Fill;
            _visibleCheckBox.Location = new Point(146, 407);
            _visibleCheckBox.Margin = new Padding(4);
            _visibleCheckBox.Name = "";
            _visibleCheckBox.Size = new Size(250, 24);
            _visibleCheckBox.TabIndex = 15;
            _visibleCheckBox.Text = "";
            _visibleCheckBox.UseVisualStyleBackColor = true;
            // 
            // _normalTabPage
            // 
            _normalTabPage.BackColor = SystemColors.Control;
            _normalTabPage.Controls.Add(_normalDisplaySettingsControl);
            _normalTabPage.Location = new Point(4, 25);
            _normalTabPage.Margin = new Padding(4);
            _normalTabPage.Name = "";
            _normalTabPage.Padding = new Padding(4);
            _normalTabPage.Size = new Size(392, 238);
            _normalTabPage.TabIndex = 0;
            _normalTabPage.Text = "";
            // 
            // _visibleLabel
            // 
            _visibleLabel.AutoSize = true;
            _visibleLabel.Dock = DockStyle.Fill;
            _visibleLabel.Location = new Point(11, 407);
            _visibleLabel.Margin = new Padding(11, 4, 11, 4);
            _visibleLabel.Name = "";
            _visibleLabel.Size = new Size(120, 24);
            _visibleLabel.TabIndex = 14;
            _visibleLabel.Text = "";
            _visibleLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _tableLayoutPanel
            // 
            _tableLayoutPanel.ColumnCount = 3;
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanel.Controls.Add(_visibleCheckBox, 1, 5);
            _tableLayoutPanel.Controls.Add(_visibleLabel, 0, 5);
            _tableLayoutPanel.Controls.Add(_descriptionLabel, 0, 1);
            _tableLayoutPanel.Controls.Add(_descriptionCheckBox, 1, 1);
            _tableLayoutPanel.Controls.Add(_inspectableLabel, 0, 2);
            _tableLayoutPanel.Controls.Add(_inspectableCheckBox, 1, 2);
            _tableLayoutPanel.Controls.Add(_clickableLabel, 0, 3);
            _tableLayoutPanel.Controls.Add(_clickableCheckBox, 1, 3);
            _tableLayoutPanel.Controls.Add(_doubleClickableLabel, 0, 4);
            _tableLayoutPanel.Controls.Add(_doubleClickableCheckBox, 1, 4);
            _tableLayoutPanel.Controls.Add(_testIconButton, 1, 10);
            _tableLayoutPanel.Controls.Add(_errorLable, 0, 8);
            _tableLayoutPanel.Controls.Add(_tabControl, 0, 0);
            _tableLayoutPanel.Controls.Add(_draggableLabel, 0, 6);
            _tableLayoutPanel.Controls.Add(_zIndexLabel, 0, 7);
            _tableLayoutPanel.Controls.Add(_draggableCheckBox, 1, 6);
            _tableLayoutPanel.Controls.Add(_zIndexTextBox, 1, 7);
            _tableLayoutPanel.Controls.Add(_defaultButton, 2, 10);
            _tableLayoutPanel.Dock = DockStyle.Fill;
            _tableLayoutPanel.Location = new Point(4, 18);
            _tableLayoutPanel.Margin = new Padding(4);
            _tableLayoutPanel.Name = "";
            _tableLayoutPanel.RowCount = 11;
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.Size = new Size(412, 600);
            _tableLayoutPanel.TabIndex = 2;
            // 
            // _descriptionLabel
            // 
            _descriptionLabel.AutoSize = true;
            _descriptionLabel.Dock = DockStyle.Fill;
            _descriptionLabel.Location = new Point(11, 279);
            _descriptionLabel.Margin = new Padding(11, 4, 11, 4);
            _descriptionLabel.Name = "";
            _descriptionLabel.Size = new Size(120, 24);
            _descriptionLabel.TabIndex = 6;
            _descriptionLabel.Text = "";
            _descriptionLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _descriptionCheckBox
            // 
            _descriptionCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_descriptionCheckBox, 2);
            _descriptionCheckBox.Dock = DockStyle.Fill;
            _descriptionCheckBox.Location = new Point(146, 279);
            _descriptionCheckBox.Margin = new Padding(4);
            _descriptionCheckBox.Name = "";
            _descriptionCheckBox.Size = new Size(250, 24);
            _descriptionCheckBox.TabIndex = 7;
            _descriptionCheckBox.Text = "";
            _descriptionCheckBox.UseVisualStyleBackColor = true;
            // 
            // _inspectableLabel
            // 
            _inspectableLabel.AutoSize = true;
            _inspectableLabel.Dock = DockStyle.Fill;
            _inspectableLabel.Location = new Point(11, 311);
            _inspectableLabel.Margin = new Padding(11, 4, 11, 4);
            _inspectableLabel.Name = "";
            _inspectableLabel.Size = new Size(120, 24);
            _inspectableLabel.TabIndex = 8;
            _inspectableLabel.Text = "";
            _inspectableLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _inspectableCheckBox
            // 
            _inspectableCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_inspectableCheckBox, 2);
            _inspectableCheckBox.Dock = DockStyle.Fill;
            _inspectableCheckBox.Location = new Point(146, 311);
            _inspectableCheckBox.Margin = new Padding(4);
            _inspectableCheckBox.Name = "";
            _inspectableCheckBox.Size = new Size(250, 24);
            _inspectableCheckBox.TabIndex = 9;
            _inspectableCheckBox.Text = "";
            _inspectableCheckBox.UseVisualStyleBackColor = true;
            // 
            // _clickableLabel
            // 
            _clickableLabel.AutoSize = true;
            _clickableLabel.Dock = DockStyle.Fill;
            _clickableLabel.Location = new Point(11, 343);
            _clickableLabel.Margin = new Padding(11, 4, 11, 4);
            _clickableLabel.Name = "";
            _clickableLabel.Size = new Size(120, 24);
            _clickableLabel.TabIndex = 10;
            _clickableLabel.Text = "";
            _clickableLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _clickableCheckBox
            // 
            _clickableCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_clickableCheckBox, 2);
            _clickableCheckBox.Dock = DockStyle.Fill;
            _clickableCheckBox.Location = new Point(146, 343);
            _clickableCheckBox.Margin = new Padding(4);
            _clickableCheckBox.Name = "";
            _clickableCheckBox.Size = new Size(250, 24);
            _clickableCheckBox.TabIndex = 11;
            _clickableCheckBox.Text = "";
            _clickableCheckBox.UseVisualStyleBackColor = true;
            // 
            // _doubleClickableLabel
            // 
            _doubleClickableLabel.AutoSize = true;
            _doubleClickableLabel.Dock = DockStyle.Fill;
            _doubleClickableLabel.Location = new Point(11, 375);
            _doubleClickableLabel.Margin = new Padding(11, 4, 11, 4);
            _doubleClickableLabel.Name = "";
            _doubleClickableLabel.Size = new Size(120, 24);
            _doubleClickableLabel.TabIndex = 12;
            _doubleClickableLabel.Text = "";
            _doubleClickableLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _doubleClickableCheckBox
            // 
            _doubleClickableCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_doubleClickableCheckBox, 2);
            _doubleClickableCheckBox.Dock = DockStyle.Fill;
            _doubleClickableCheckBox.Location = new Point(146, 375);
            _doubleClickableCheckBox.Margin = new Padding(4);
            _doubleClickableCheckBox.Name = "";
            _doubleClickableCheckBox.Size = new Size(250, 24);
            _doubleClickableCheckBox.TabIndex = 13;
            _doubleClickableCheckBox.Text = "";
            _doubleClickableCheckBox.UseVisualStyleBackColor = true;
            // 
            // _testIconButton
            // 
            _testIconButton.Dock = DockStyle.Right;
            _testIconButton.Image = Resources.icc;
            _testIconButton.Location = new Point(162, 564);
            _testIconButton.Margin = new Padding(4);
            _testIconButton.Name = "";
            _testIconButton.RightToLeft = RightToLeft.No;
            _testIconButton.Size = new Size(120, 32);
            _testIconButton.TabIndex = 24;
            _testIconButton.Text = "";
            _testIconButton.TextAlign = ContentAlignment.MiddleRight;
            _testIconButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            _testIconButton.UseVisualStyleBackColor = true;
            // 
            // _errorLable
            // 
            _errorLable.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_errorLable, 3);
            _errorLable.Dock = DockStyle.Fill;
            _errorLable.ForeColor = Color.Red;
            _errorLable.Location = new Point(11, 503);
            _errorLable.Margin = new Padding(11, 4, 8, 4);
            _errorLable.Name = "";
            _errorLable.Size = new Size(392, 17);
            _errorLable.TabIndex = 19;
            _errorLable.Text = "";
            _errorLable.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _tabControl
            // 
            _tableLayoutPanel.SetColumnSpan(_tabControl, 3);
            _tabControl.Controls.Add(_normalTabPage);
            _tabControl.Controls.Add(_highlightTabPage);
            _tabControl.Dock = DockStyle.Fill;
            _tabControl.Location = new Point(4, 4);
            _tabControl.Margin = new Padding(4);
            _tabControl.Name = "";
            _tabControl.SelectedIndex = 0;
            _tabControl.Size = new Size(400, 267);
            _tabControl.TabIndex = 3;
            // 
            // _highlightTabPage
            // 
            _highlightTabPage.BackColor = SystemColors.Control;
            _highlightTabPage.Controls.Add(_highlightDisplaySettingsControl);
            _highlightTabPage.Location = new Point(4, 25);
            _highlightTabPage.Margin = new Padding(4);
            _highlightTabPage.Name = "";
            _highlightTabPage.Padding = new Padding(4);
            _highlightTabPage.Size = new Size(392, 238);
            _highlightTabPage.TabIndex = 1;
            _highlightTabPage.Text = "";
            // 
            // _draggableLabel
            // 
            _draggableLabel.AutoSize = true;
            _draggableLabel.Dock = DockStyle.Fill;
            _draggableLabel.Location = new Point(11, 439);
            _draggableLabel.Margin = new Padding(11, 4, 11, 4);
            _draggableLabel.Name = "";
            _draggableLabel.Size = new Size(120, 24);
            _draggableLabel.TabIndex = 16;
            _draggableLabel.Text = "";
            _draggableLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _zIndexLabel
            // 
            _zIndexLabel.AutoSize = true;
            _zIndexLabel.Dock = DockStyle.Fill;
            _zIndexLabel.Location = new Point(11, 471);
            _zIndexLabel.Margin = new Padding(11, 4, 11, 4);
            _zIndexLabel.Name = "";
            _zIndexLabel.Size = new Size(120, 22);
            _zIndexLabel.TabIndex = 21;
            _zIndexLabel.Text = "";
            _zIndexLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _draggableCheckBox
            // 
            _draggableCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_draggableCheckBox, 2);
            _draggableCheckBox.Dock = DockStyle.Fill;
            _draggableCheckBox.Location = new Point(146, 439);
            _draggableCheckBox.Margin = new Padding(4);
            _draggableCheckBox.Name = "";
            _draggableCheckBox.Size = new Size(250, 24);
            _draggableCheckBox.TabIndex = 17;
            _draggableCheckBox.Text = "";
            _draggableCheckBox.UseVisualStyleBackColor = true;
            // 
            // _zIndexTextBox
            // 
            _tableLayoutPanel.SetColumnSpan(_zIndexTextBox, 2);
            _zIndexTextBox.Dock = DockStyle.Fill;
            _zIndexTextBox.Location = new Point(146, 471);
            _zIndexTextBox.Margin = new Padding(4);
            _zIndexTextBox.Name = "";
            _zIndexTextBox.Size = new Size(250, 22);
            _zIndexTextBox.TabIndex = 18;
            _zIndexTextBox.Text = "";
            // 
            // _defaultButton
            // 
            _defaultButton.Dock = DockStyle.Fill;
            _defaultButton.Image = Resources.ResourceBitmapF;
            _defaultButton.Location = new Point(288, 564);
            _defaultButton.Margin = new Padding(4);
            _defaultButton.Name = "";
            _defaultButton.Size = new Size(120, 32);
            _defaultButton.TabIndex = 22;
            _defaultButton.Text = "";
            _defaultButton.TextAlign = ContentAlignment.MiddleRight;
            _defaultButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            _defaultButton.UseVisualStyleBackColor = true;
            // 
            // _displaySettingsControl
            // 
            _displaySettingsControl.Controls.Add(_tableLayoutPanel);
            _displaySettingsControl.Dock = DockStyle.Fill;
            _displaySettingsControl.Location = new Point(0, 0);
            _displaySettingsControl.Margin = new Padding(4);
            _displaySettingsControl.Name = "";
            _displaySettingsControl.Padding = new Padding(4);
            _displaySettingsControl.Size = new Size(420, 625);
            _displaySettingsControl.TabIndex = 1;
            _displaySettingsControl.TabStop = false;
            _displaySettingsControl.Text = "";
            // 
            // _normalDisplaySettingsControl
            // 
            normalDisplaySettings.PinStyle = PinStyleOption.Default;
            _normalDisplaySettingsControl.DisplaySettings = normalDisplaySettings;
            _normalDisplaySettingsControl.Dock = DockStyle.Fill;
            _normalDisplaySettingsControl.Location = new Point(4, 4);
            _normalDisplaySettingsControl.Margin = new Padding(5);
            _normalDisplaySettingsControl.Name = "";
            _normalDisplaySettingsControl.Size = new Size(386, 230);
            _normalDisplaySettingsControl.TabIndex = 4;
            _normalDisplaySettingsControl.Title = "";
            // 
            // _highlightDisplaySettingsControl
            // 
            highlightDisplaySettings.PinStyle = PinStyleOption.Default;
            _highlightDisplaySettingsControl.DisplaySettings = highlightDisplaySettings;
            _highlightDisplaySettingsControl.Dock = DockStyle.Fill;
            _highlightDisplaySettingsControl.Location = new Point(4, 4);
            _highlightDisplaySettingsControl.Margin = new Padding(5);
            _highlightDisplaySettingsControl.Name = "";
            _highlightDisplaySettingsControl.Size = new Size(386, 230);
            _highlightDisplaySettingsControl.TabIndex = 5;
            _highlightDisplaySettingsControl.Title = "";
            // 
            // DotPinLayerPropertiesControl
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_displaySettingsControl);
            Margin = new Padding(4);
            Name = "";
            Size = new Size(420, 625);
            _normalTabPage.ResumeLayout(false);
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            _tabControl.ResumeLayout(false);
            _highlightTabPage.ResumeLayout(false);
            _displaySettingsControl.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
