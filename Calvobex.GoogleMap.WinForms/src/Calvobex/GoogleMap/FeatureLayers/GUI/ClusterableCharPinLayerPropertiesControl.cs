/*
 * Lets the user edit a ClusterableCharPinLayer in a WinForms panel. Assigning Layer stores the
 * layer and calls InitializeUi, and the Reset button makes the same call. Every checkbox,
 * display-settings editor and the z-index box report edits to OnSettingsChanged. Apply validates
 * the z-index, saves each display-settings editor, copies every value onto the stored layer and
 * then raises LayerPropertiesChanged. Two ContentControls show or hide the cluster and pin tab
 * controls and grow or shrink the panel's Height by that tab control's height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;
using Calvobex.GoogleMap.Properties;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public partial class ClusterableCharPinLayerPropertiesControl : UserControl
    {
        /// <summary>
        /// Backing delegate for LayerPropertiesChanged; it is invoked only at the end of a
        /// successful Apply.
        /// </summary>
        private event EventHandler LayerPropertiesChangedEvent;
        public event EventHandler LayerPropertiesChanged
        {
            add { LayerPropertiesChangedEvent += value; }
            remove { LayerPropertiesChangedEvent -= value; }
        }

        /// <summary>
        /// Write-only: each assignment replaces the edited layer and immediately calls
        /// InitializeUi.
        /// </summary>
        public ClusterableCharPinLayer Layer
        {
            set
            {
                _layer = value;

                InitializeUi();
            }
        }

        private const string _applyButtonText = "Apply";
        private ClusterableCharPinLayer _layer;

        private bool _showLegacyUIElements;

        private IContainer _components = null;
        private Label _zIndexLabel;
        private CharPinDisplaySettingsControl _highlightedDisplaySettingsControl;
        private TabPage _highlightedTabPage;
        private CharPinDisplaySettingsControl _charPinDisplaySettingsControl;
        private TabPage _defaultTabPage;
        private CheckBox _showDragHandlesCheckBox;
        private TableLayoutPanel _tableLayoutPanel;
        private Label _draggableLabel;
        private CheckBox _showCheckBox;
        private Label _showLabel;
        private Label _showDescriptionLabel;
        private CheckBox _showDescriptionCheckBox;
        private Label _inspectableLabel;
        private CheckBox _inspectableCheckBox;
        private Label _clickableLabel;
        private CheckBox _callOutInfoImplementedCheckBox;
        private Label _doubleClickableLabel;
        private CheckBox _doubleClickableCheckBox;
        private Button _applyButton;
        private Label _errorLabel;
        private TabControl _propertiesTabControl;
        private TextBox _zIndexTextBox;
        private Button _resetButton;
        private GroupBox _groupBox;
        private TabControl _clusterTabControl;
        private TabPage _clusterTabPage;
        private ClusterDisplaySettingsControl _clusterDisplaySettingsControl;
        private ClusterDisplaySettingsControl _clusterDisplaySettingsHighlightControl;
        private Label _clusterInspectableLabel;
        private Label _clusterClickableLabel;
        private CheckBox _clusterInspectableCheckBox;
        private CheckBox _showPinDataLabelCheckBox;
        private TabPage _clusterHighlightTabPage;
        private ContentControl _clusterContentControl;
        private ContentControl _contentControl;

        public ClusterableCharPinLayerPropertiesControl()
        {
            InitializeComponent();

            _clusterTabControl.Visible = false;
            // These calls run before the ContentChanged handlers are attached below, so any change
            // they raise cannot reach the resize handlers.
            _contentControl.SetContent(false);
            _showLegacyUIElements = false;

            // Every editor's change event is routed to OnSettingsChanged; the z-index box uses
            // TextChanged, so each keystroke counts as an edit.
            _clusterContentControl.ContentChanged += _clusterContentControl_ContentChanged;
            _clusterDisplaySettingsControl.DisplaySettingsChanged += OnSettingsChanged;
            _clusterDisplaySettingsHighlightControl.DisplaySettingsChanged += OnSettingsChanged;
            _clusterInspectableCheckBox.CheckedChanged += OnSettingsChanged;
            _showPinDataLabelCheckBox.CheckedChanged += OnSettingsChanged;
            _contentControl.ContentChanged += _contentControl_ContentChanged;
            _charPinDisplaySettingsControl.DisplaySettingsChanged += OnSettingsChanged;
            _highlightedDisplaySettingsControl.DisplaySettingsChanged += OnSettingsChanged;
            _showDescriptionCheckBox.CheckedChanged += OnSettingsChanged;
            _inspectableCheckBox.CheckedChanged += OnSettingsChanged;
            _callOutInfoImplementedCheckBox.CheckedChanged += OnSettingsChanged;
            _doubleClickableCheckBox.CheckedChanged += OnSettingsChanged;
            _showCheckBox.CheckedChanged += OnSettingsChanged;
            _showDragHandlesCheckBox.CheckedChanged += OnSettingsChanged;
            _zIndexTextBox.TextChanged += OnSettingsChanged;
            _applyButton.Click += OnApplyButtonClicked;
            _resetButton.Click += OnResetButtonClick;
        }

        private void _clusterContentControl_ContentChanged(object sender, ContentChangedEventArgs e)
        {
            // The height is read before the visibility flips, so the same amount is added when
            // shown and removed when hidden. With the designed height of 308, showing adds 308 and
            // hiding subtracts 308. The calls must alternate or Height drifts.
            var controlHeight = _clusterTabControl.Height;

            _clusterTabControl.Visible = e.Added;

            if (e.Added)
            {
                Height += controlHeight;
            }
            else
            {
                Height -= controlHeight;
            }
        }

        private void _contentControl_ContentChanged(object sender, ContentChangedEventArgs e)
        {
            var controlHeight = _propertiesTabControl.Height;

            _propertiesTabControl.Visible = e.Added;

            if (e.Added)
            {
                Height += controlHeight;
            }
            else
            {
                Height -= controlHeight;
            }
        }

        private void OnSettingsChanged(object sender, EventArgs e)
        {
            // The constructor sets the flag to false, so every edit reaches the next line.
            if (_showLegacyUIElements) return;

            // The designer leaves the button text empty, so the first edit gives the Apply button
            // its caption.
            _applyButton.Text = _applyButtonText;
        }

        private void OnApplyButtonClicked(object sender, EventArgs eventArgs)
        {
            // Clears any message from a previous attempt before validating again.
            _errorLabel.Text = string.Empty;

            // With no layer assigned, nothing is validated or written.
            if (_layer == null)
            {
                _errorLabel.Text = "";
                return;
            }

            // The checks run in order: empty, not an integer, negative. Each one writes the error
            // label, clears the box and returns without touching the layer. "abc" fails TryParse,
            // "-3" parses but fails the sign check, and "0" passes. Clearing the box raises
            // TextChanged, and that reaches OnSettingsChanged.
            if (string.IsNullOrEmpty(_zIndexTextBox.Text))
            {
                _errorLabel.Text = "";
                _zIndexTextBox.Text = "";
                return;
            }

            if (!int.TryParse(_zIndexTextBox.Text, out var zIndex))
            {
                _errorLabel.Text = "";
                _zIndexTextBox.Text = "";
                return;
            }

            if (zIndex < 0)
            {
                _errorLabel.Text = "";
                _zIndexTextBox.Text = "";
                return;
            }

            // If a setter throws partway through, the values already assigned stay on the layer,
            // the event is not raised and the message is shown.
            try
            {
                _applyButton.Text = _applyButtonText;
                // Each editor's save call comes before its DisplaySettings is read and assigned to
                // the layer.
                _clusterDisplaySettingsControl.SaveDisplaySettingsFromUi();
                _clusterDisplaySettingsHighlightControl.SaveDisplaySettingsFromUi();
                _layer.ClusterDisplaySettings = _clusterDisplaySettingsControl.DisplaySettings;
                _layer.ClusterHighlightDisplaySettings = _clusterDisplaySettingsHighlightControl.DisplaySettings;
                _layer.ClusterInspectable = _clusterInspectableCheckBox.Checked;
                // Cluster clickability is taken from _showPinDataLabelCheckBox, and layer
                // Clickable is taken from _callOutInfoImplementedCheckBox. Keep these pairings in
                // mind when editing the layout.
                _layer.ClusterClickable = _showPinDataLabelCheckBox.Checked;
                _charPinDisplaySettingsControl.SaveDisplaySettingsFromUi();
                _highlightedDisplaySettingsControl.SaveDisplaySettingsFromUi();
                _layer.DisplaySettings = _charPinDisplaySettingsControl.DisplaySettings;
                _layer.HighlightDisplaySettings = _highlightedDisplaySettingsControl.DisplaySettings;
                _layer.ShowDescription = _showDescriptionCheckBox.Checked;
                _layer.Inspectable = _inspectableCheckBox.Checked;
                _layer.Clickable = _callOutInfoImplementedCheckBox.Checked;
                _layer.DoubleClickable = _doubleClickableCheckBox.Checked;
                _layer.Visible = _showCheckBox.Checked;
                _layer.Draggable = _showDragHandlesCheckBox.Checked;
                // zIndex holds the value validated above, an integer of 0 or more.
                _layer.ZIndex = zIndex;

                // Raised only after every assignment succeeded, so subscribers see the finished
                // layer state.
                LayerPropertiesChangedEvent?.Invoke(this, new EventArgs());
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, and only its message is shown in the error
                // label.
                _errorLabel.Text = ex.Message;
            }
        }

        /// <summary>
        /// Runs the same InitializeUi as the Layer setter, using the layer currently stored.
        /// </summary>
        private void OnResetButtonClick(object a, EventArgs b) => InitializeUi();

        /// <summary>
        /// Disposes the designer component container before the base control's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_components != null)
                    _components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-column, eighteen-row table inside a group box. Rows 0 and 1 hold the
        /// cluster toggle and its tabs, and rows 2 and 3 the pin toggle and its tabs. Rows 4 and 5
        /// hold the cluster checkboxes, rows 7 to 13 the layer checkboxes and z-index, and row 14
        /// the error label. Row 15 takes the leftover height, and row 16 holds Apply and Reset.
        /// Layout stays suspended until every child is configured.
        /// </summary>
        private void InitializeComponent()
        {
            var highlightedDisplaySettings = new CharPinDisplaySettings();
            var charPinDisplaySettings = new CharPinDisplaySettings();
            var clusterDisplaySettings = new ClusterDisplaySettings();
            var clusterHighlightDisplaySettings = new ClusterDisplaySettings();
            _zIndexLabel = new Label();
            _highlightedTabPage = new TabPage();
            _highlightedDisplaySettingsControl = new CharPinDisplaySettingsControl();
            _defaultTabPage = new TabPage();
            _charPinDisplaySettingsControl = new CharPinDisplaySettingsControl();
            _showDragHandlesCheckBox = new CheckBox();
            _draggableLabel = new Label();
            _tableLayoutPanel = new TableLayoutPanel();
            _clusterTabControl = new TabControl();
            _clusterTabPage = new TabPage();
            _clusterDisplaySettingsControl = new ClusterDisplaySettingsControl();
            _clusterHighlightTabPage = new TabPage();
            _clusterDisplaySettingsHighlightControl = new ClusterDisplaySettingsControl();
            _showCheckBox = new CheckBox();
            _showLabel = new Label();
            _showDescriptionLabel = new Label();
            _showDescriptionCheckBox = new CheckBox();
            _inspectableLabel = new Label();
            _inspectableCheckBox = new CheckBox();
            _clickableLabel = new Label();
            _callOutInfoImplementedCheckBox = new CheckBox();
            _doubleClickableLabel = new Label();
            _doubleClickableCheckBox = new CheckBox();
            _applyButton = new Button();
            _errorLabel = new Label();
            _propertiesTabControl = new TabControl();
            _zIndexTextBox = new TextBox();
            _resetButton = new Button();
            _clusterInspectableLabel = new Label();
            _clusterClickableLabel = new Label();
            _clusterInspectableCheckBox = new CheckBox();
            _showPinDataLabelCheckBox = new CheckBox();
            _clusterContentControl = new ContentControl();
            _contentControl = new ContentControl();
            _groupBox = new GroupBox();
            _highlightedTabPage.SuspendLayout();
            _defaultTabPage.SuspendLayout();
            _tableLayoutPanel.SuspendLayout();
            _clusterTabControl.SuspendLayout();
            _clusterTabPage.SuspendLayout();
            _clusterHighlightTabPage.SuspendLayout();
            _propertiesTabControl.SuspendLayout();
            _groupBox.SuspendLayout();
            SuspendLayout();
            // 
            // _zIndexLabel
            // 
            _zIndexLabel.AutoSize = true;
            _zIndexLabel.Dock = DockStyle.Fill;
            _zIndexLabel.Location = new Point(8, 930);
            _zIndexLabel.Margin = new Padding(8, 4, 8, 4);
            _zIndexLabel.Name = "";
            _zIndexLabel.Size = new Size(150, 22);
            _zIndexLabel.TabIndex = 27;
            _zIndexLabel.Text = "";
            _zIndexLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _highlightedTabPage
            // 
            _highlightedTabPage.BackColor = SystemColors.Control;
            _highlightedTabPage.Controls.Add(_highlightedDisplaySettingsControl);
            _highlightedTabPage.Location = new Point(4, 29);
            _highlightedTabPage.Margin = new Padding(4);
            _highlightedTabPage.Name = "";
            _highlightedTabPage.Padding = new Padding(4);
            _highlightedTabPage.Size = new Size(396, 237);
            _highlightedTabPage.TabIndex = 1;
            _highlightedTabPage.Text = "";
            // 
            // _highlightedDisplaySettingsControl
            // 
            highlightedDisplaySettings.PinStyle = default(PinStyleOption);
            _highlightedDisplaySettingsControl.DisplaySettings = highlightedDisplaySettings;
            _highlightedDisplaySettingsControl.Dock = DockStyle.Fill;
            _highlightedDisplaySettingsControl.Location = new Point(4, 4);
            _highlightedDisplaySettingsControl.Margin = new Padding(5);
            _highlightedDisplaySettingsControl.Name = "";
            _highlightedDisplaySettingsControl.Size = new Size(388, 229);
            _highlightedDisplaySettingsControl.TabIndex = 11;
            _highlightedDisplaySettingsControl.Title = "";
            // 
            // _defaultTabPage
            // 
            _defaultTabPage.BackColor = SystemColors.Control;
            _defaultTabPage.Controls.Add(_charPinDisplaySettingsControl);
            _defaultTabPage.Location = new Point(4, 29);
            _defaultTabPage.Margin = new Padding(4);
            _defaultTabPage.Name = "";
            _defaultTabPage.Padding = new Padding(4);
            _defaultTabPage.Size = new Size(396, 237);
            _defaultTabPage.TabIndex = 0;
            _defaultTabPage.Text = "";
            // 
            // _charPinDisplaySettingsControl
            // 
            charPinDisplaySettings.PinStyle = default(PinStyleOption);
            _charPinDisplaySettingsControl.DisplaySettings = charPinDisplaySettings;
            _charPinDisplaySettingsControl.Dock = DockStyle.Fill;
            _charPinDisplaySettingsControl.Location = new Point(4, 4);
            _charPinDisplaySettingsControl.Margin = new Padding(5);
            _charPinDisplaySettingsControl.Name = "";
            _charPinDisplaySettingsControl.Size = new Size(388, 229);
            _charPinDisplaySettingsControl.TabIndex = 10;
            _charPinDisplaySettingsControl.Title = "";
            // 
            // _showDragHandlesCheckBox
            // 
            _showDragHandlesCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_showDragHandlesCheckBox, 2);
            _showDragHandlesCheckBox.Dock = DockStyle.Fill;
            _showDragHandlesCheckBox.Location = new Point(170, 898);
            _showDragHandlesCheckBox.Margin = new Padding(4);
            _showDragHandlesCheckBox.Name = "";
            _showDragHandlesCheckBox.Size = new Size(238, 24);
            _showDragHandlesCheckBox.TabIndex = 25;
            _showDragHandlesCheckBox.Text = "";
            _showDragHandlesCheckBox.UseVisualStyleBackColor = true;
            // 
            // _draggableLabel
            // 
            _draggableLabel.AutoSize = true;
            _draggableLabel.Dock = DockStyle.Fill;
            _draggableLabel.Location = new Point(8, 898);
            _draggableLabel.Margin = new Padding(8, 4, 8, 4);
            _draggableLabel.Name = "";
            _draggableLabel.Size = new Size(150, 24);
            _draggableLabel.TabIndex = 29;
            _draggableLabel.Text = "";
            _draggableLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _tableLayoutPanel
            // 
            _tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanel.ColumnCount = 3;
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanel.Controls.Add(_clusterTabControl, 0, 1);
            _tableLayoutPanel.Controls.Add(_zIndexLabel, 0, 13);
            _tableLayoutPanel.Controls.Add(_showDragHandlesCheckBox, 1, 12);
            _tableLayoutPanel.Controls.Add(_draggableLabel, 0, 12);
            _tableLayoutPanel.Controls.Add(_showCheckBox, 1, 8);
            _tableLayoutPanel.Controls.Add(_showLabel, 0, 8);
            _tableLayoutPanel.Controls.Add(_showDescriptionLabel, 0, 7);
            _tableLayoutPanel.Controls.Add(_showDescriptionCheckBox, 1, 7);
            _tableLayoutPanel.Controls.Add(_inspectableLabel, 0, 9);
            _tableLayoutPanel.Controls.Add(_inspectableCheckBox, 1, 9);
            _tableLayoutPanel.Controls.Add(_clickableLabel, 0, 10);
            _tableLayoutPanel.Controls.Add(_callOutInfoImplementedCheckBox, 1, 10);
            _tableLayoutPanel.Controls.Add(_doubleClickableLabel, 0, 11);
            _tableLayoutPanel.Controls.Add(_doubleClickableCheckBox, 1, 11);
            _tableLayoutPanel.Controls.Add(_applyButton, 1, 16);
            _tableLayoutPanel.Controls.Add(_errorLabel, 0, 14);
            _tableLayoutPanel.Controls.Add(_propertiesTabControl, 0, 3);
            _tableLayoutPanel.Controls.Add(_zIndexTextBox, 1, 13);
            _tableLayoutPanel.Controls.Add(_resetButton, 2, 16);
            _tableLayoutPanel.Controls.Add(_clusterInspectableLabel, 0, 5);
            _tableLayoutPanel.Controls.Add(_clusterClickableLabel, 0, 4);
            _tableLayoutPanel.Controls.Add(_clusterInspectableCheckBox, 1, 5);
            _tableLayoutPanel.Controls.Add(_showPinDataLabelCheckBox, 1, 4);
            _tableLayoutPanel.Controls.Add(_clusterContentControl, 0, 0);
            _tableLayoutPanel.Controls.Add(_contentControl, 0, 2);
            _tableLayoutPanel.Dock = DockStyle.Fill;
            _tableLayoutPanel.Location = new Point(4, 19);
            _tableLayoutPanel.Margin = new Padding(4);
            _tableLayoutPanel.Name = "";
            _tableLayoutPanel.RowCount = 18;
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
            _tableLayoutPanel.RowStyles.Add(new RowStyle());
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
            _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tableLayoutPanel.Size = new Size(412, 1044);
            _tableLayoutPanel.TabIndex = 2;
            // 
            // _clusterTabControl
            // 
            _tableLayoutPanel.SetColumnSpan(_clusterTabControl, 3);
            _clusterTabControl.Controls.Add(_clusterTabPage);
            _clusterTabControl.Controls.Add(_clusterHighlightTabPage);
            _clusterTabControl.Dock = DockStyle.Fill;
            _clusterTabControl.Location = new Point(4, 42);
            _clusterTabControl.Margin = new Padding(4);
            _clusterTabControl.Name = "";
            _clusterTabControl.SelectedIndex = 0;
            _clusterTabControl.ShowToolTips = true;
            _clusterTabControl.Size = new Size(404, 308);
            _clusterTabControl.TabIndex = 4;
            // 
            // _clusterTabPage
            // 
            _clusterTabPage.BackColor = SystemColors.Control;
            _clusterTabPage.Controls.Add(_clusterDisplaySettingsControl);
            _clusterTabPage.Location = new Point(4, 29);
            _clusterTabPage.Margin = new Padding(4);
            _clusterTabPage.Name = "";
            _clusterTabPage.Padding = new Padding(4);
            _clusterTabPage.Size = new Size(396, 275);
            _clusterTabPage.TabIndex = 0;
            _clusterTabPage.Text = "";
            // 
            // _clusterDisplaySettingsControl
            // 
            _clusterDisplaySettingsControl.DisplaySettings = clusterDisplaySettings;
            _clusterDisplaySettingsControl.Dock = DockStyle.Fill;
            _clusterDisplaySettingsControl.Location = new Point(4, 4);
            _clusterDisplaySettingsControl.Margin = new Padding(4);
            _clusterDisplaySettingsControl.Name = "";
            _clusterDisplaySettingsControl.Size = new Size(388, 267);
            _clusterDisplaySettingsControl.TabIndex = 5;
            _clusterDisplaySettingsControl.Title = "";
            // 
            // _clusterHighlightTabPage
            // 
            _clusterHighlightTabPage.BackColor = SystemColors.Control;
            _clusterHighlightTabPage.Controls.Add(_clusterDisplaySettingsHighlightControl);
            _clusterHighlightTabPage.Location = new Point(4, 29);
            _clusterHighlightTabPage.Margin = new Padding(4);
            _clusterHighlightTabPage.Name = "";
            _clusterHighlightTabPage.Padding = new Padding(4);
            _clusterHighlightTabPage.Size = new Size(396, 275);
            _clusterHighlightTabPage.TabIndex = 1;
            _clusterHighlightTabPage.Text = "";
            // 
            // _clusterDisplaySettingsHighlightControl
            // 
            _clusterDisplaySettingsHighlightControl.DisplaySettings = clusterHighlightDisplaySettings;
            _clusterDisplaySettingsHighlightControl.Dock = DockStyle.Fill;
            _clusterDisplaySettingsHighlightControl.Location = new Point(4, 4);
            _clusterDisplaySettingsHighlightControl.Margin = new Padding(4);
            _clusterDisplaySettingsHighlightControl.Name = "";
            _clusterDisplaySettingsHighlightControl.Size = new Size(388, 267);
            _clusterDisplaySettingsHighlightControl.TabIndex = 4;
            _clusterDisplaySettingsHighlightControl.Title = "";
            // 
            // _showCheckBox
            // 
            _showCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_showCheckBox, 2);
            _showCheckBox.Dock = DockStyle.Fill;
            _showCheckBox.Location = new Point(170, 770);
            _showCheckBox.Margin = new Padding(4);
            _showCheckBox.Name = "";
            _showCheckBox.Size = new Size(238, 24);
            _showCheckBox.TabIndex = 23;
            _showCheckBox.Text = "";
            _showCheckBox.UseVisualStyleBackColor = true;
            // 
            // _showLabel
            // 
            _showLabel.AutoSize = true;
            _showLabel.Dock = DockStyle.Fill;
            _showLabel.Location = new Point(8, 770);
            _showLabel.Margin = new Padding(8, 4, 8, 4);
            _showLabel.Name = "";
            _showLabel.Size = new Size(150, 24);
            _showLabel.TabIndex = 21;
            _showLabel.Text = "";
            _showLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _showDescriptionLabel
            // 
            _showDescriptionLabel.AutoSize = true;
            _showDescriptionLabel.Dock = DockStyle.Fill;
            _showDescriptionLabel.Location = new Point(8, 738);
            _showDescriptionLabel.Margin = new Padding(8, 4, 8, 4);
            _showDescriptionLabel.Name = "";
            _showDescriptionLabel.Size = new Size(150, 24);
            _showDescriptionLabel.TabIndex = 17;
            _showDescriptionLabel.Text = "";
            _showDescriptionLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _showDescriptionCheckBox
            // 
            _showDescriptionCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_showDescriptionCheckBox, 2);
            _showDescriptionCheckBox.Dock = DockStyle.Fill;
            _showDescriptionCheckBox.Location = new Point(170, 738);
            _showDescriptionCheckBox.Margin = new Padding(4);
            _showDescriptionCheckBox.Name = "";
            _showDescriptionCheckBox.Size = new Size(238, 24);
            _showDescriptionCheckBox.TabIndex = 16;
            _showDescriptionCheckBox.Text = "";
            _showDescriptionCheckBox.UseVisualStyleBackColor = true;
            // 
            // _inspectableLabel
            // 
            _inspectableLabel.AutoSize = true;
            _inspectableLabel.Dock = DockStyle.Fill;
            _inspectableLabel.Location = new Point(8, 802);
            _inspectableLabel.Margin = new Padding(8, 4, 8, 4);
            _inspectableLabel.Name = "";
            _inspectableLabel.Size = new Size(150, 24);
            _inspectableLabel.TabIndex = 18;
            _inspectableLabel.Text = "";
            _inspectableLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _inspectableCheckBox
            // 
            _inspectableCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_inspectableCheckBox, 2);
            _inspectableCheckBox.Dock = DockStyle.Fill;
            _inspectableCheckBox.Location = new Point(170, 802);
            _inspectableCheckBox.Margin = new Padding(4);
            _inspectableCheckBox.Name = "";
            _inspectableCheckBox.Size = new Size(238, 24);
            _inspectableCheckBox.TabIndex = 18;
            _inspectableCheckBox.Text = "";
            _inspectableCheckBox.UseVisualStyleBackColor = true;
            // 
            // _clickableLabel
            // 
            _clickableLabel.AutoSize = true;
            _clickableLabel.Dock = DockStyle.Fill;
            _clickableLabel.Location = new Point(8, 834);
            _clickableLabel.Margin = new Padding(8, 4, 8, 4);
            _clickableLabel.Name = "";
            _clickableLabel.Size = new Size(150, 24);
            _clickableLabel.TabIndex = 19;
            _clickableLabel.Text = "";
            _clickableLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _callOutInfoImplementedCheckBox
            // 
            _callOutInfoImplementedCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_callOutInfoImplementedCheckBox, 2);
            _callOutInfoImplementedCheckBox.Dock = DockStyle.Fill;
            _callOutInfoImplementedCheckBox.Location = new Point(170, 834);
            _callOutInfoImplementedCheckBox.Margin = new Padding(4);
            _callOutInfoImplementedCheckBox.Name = "";
            _callOutInfoImplementedCheckBox.Size = new Size(238, 24);
            _callOutInfoImplementedCheckBox.TabIndex = 20;
            _callOutInfoImplementedCheckBox.Text = "";
            _callOutInfoImplementedCheckBox.UseVisualStyleBackColor = true;
            // 
            // _doubleClickableLabel
            // 
            _doubleClickableLabel.AutoSize = true;
            _doubleClickableLabel.Dock = DockStyle.Fill;
            _doubleClickableLabel.Location = new Point(8, 866);
            _doubleClickableLabel.Margin = new Padding(8, 4, 8, 4);
            _doubleClickableLabel.Name = "";
            _doubleClickableLabel.Size = new Size(150, 24);
            _doubleClickableLabel.TabIndex = 24;
            _doubleClickableLabel.Text = "";
            _doubleClickableLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _doubleClickableCheckBox
            // 
            _doubleClickableCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_doubleClickableCheckBox, 2);
            _doubleClickableCheckBox.Dock = DockStyle.Fill;
            _doubleClickableCheckBox.Location = new Point(170, 866);
            _doubleClickableCheckBox.Margin = new Padding(4);
            _doubleClickableCheckBox.Name = "";
            _doubleClickableCheckBox.Size = new Size(238, 24);
            _doubleClickableCheckBox.TabIndex = 22;
            _doubleClickableCheckBox.Text = "";
            _doubleClickableCheckBox.UseVisualStyleBackColor = true;
            // 
            // _applyButton
            // 
            _applyButton.Dock = DockStyle.Right;
            _applyButton.Image = Resources.icc;
            _applyButton.Location = new Point(180, 986);
            _applyButton.Margin = new Padding(4);
            _applyButton.Name = "";
            _applyButton.RightToLeft = RightToLeft.No;
            _applyButton.Size = new Size(110, 34);
            _applyButton.TabIndex = 28;
            _applyButton.Text = "";
            _applyButton.TextAlign = ContentAlignment.MiddleRight;
            _applyButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            _applyButton.UseVisualStyleBackColor = true;
            // 
            // _errorLabel
            // 
            _errorLabel.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_errorLabel, 3);
            _errorLabel.Dock = DockStyle.Fill;
            _errorLabel.ForeColor = Color.Red;
            _errorLabel.Location = new Point(8, 960);
            _errorLabel.Margin = new Padding(8, 4, 9, 4);
            _errorLabel.Name = "";
            _errorLabel.RightToLeft = RightToLeft.Yes;
            _errorLabel.Size = new Size(395, 18);
            _errorLabel.TabIndex = 27;
            _errorLabel.Text = "";
            _errorLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _propertiesTabControl
            // 
            _tableLayoutPanel.SetColumnSpan(_propertiesTabControl, 3);
            _propertiesTabControl.Controls.Add(_defaultTabPage);
            _propertiesTabControl.Controls.Add(_highlightedTabPage);
            _propertiesTabControl.Dock = DockStyle.Fill;
            _propertiesTabControl.Location = new Point(4, 396);
            _propertiesTabControl.Margin = new Padding(4);
            _propertiesTabControl.Name = "";
            _propertiesTabControl.SelectedIndex = 0;
            _propertiesTabControl.Size = new Size(404, 270);
            _propertiesTabControl.TabIndex = 9;
            // 
            // _zIndexTextBox
            // 
            _tableLayoutPanel.SetColumnSpan(_zIndexTextBox, 2);
            _zIndexTextBox.Dock = DockStyle.Fill;
            _zIndexTextBox.Location = new Point(170, 930);
            _zIndexTextBox.Margin = new Padding(4);
            _zIndexTextBox.Name = "";
            _zIndexTextBox.Size = new Size(238, 22);
            _zIndexTextBox.TabIndex = 26;
            // 
            // _resetButton
            // 
            _resetButton.Image = Resources.ResourceBitmapF;
            _resetButton.Location = new Point(298, 986);
            _resetButton.Margin = new Padding(4);
            _resetButton.Name = "";
            _resetButton.Size = new Size(110, 34);
            _resetButton.TabIndex = 30;
            _resetButton.Text = "";
            _resetButton.TextAlign = ContentAlignment.MiddleRight;
            _resetButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            _resetButton.UseVisualStyleBackColor = true;
            // 
            // _clusterInspectableLabel
            // 
            _clusterInspectableLabel.AutoSize = true;
            _clusterInspectableLabel.Dock = DockStyle.Fill;
            _clusterInspectableLabel.Location = new Point(8, 706);
            _clusterInspectableLabel.Margin = new Padding(8, 4, 8, 4);
            _clusterInspectableLabel.Name = "";
            _clusterInspectableLabel.Size = new Size(150, 24);
            _clusterInspectableLabel.TabIndex = 8;
            _clusterInspectableLabel.Text = "";
            _clusterInspectableLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _clusterClickableLabel
            // 
            _clusterClickableLabel.AutoSize = true;
            _clusterClickableLabel.Dock = DockStyle.Fill;
            _clusterClickableLabel.Location = new Point(8, 674);
            _clusterClickableLabel.Margin = new Padding(8, 4, 8, 4);
            _clusterClickableLabel.Name = "";
            _clusterClickableLabel.Size = new Size(150, 24);
            _clusterClickableLabel.TabIndex = 13;
            _clusterClickableLabel.Text = "";
            _clusterClickableLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _clusterInspectableCheckBox
            // 
            _clusterInspectableCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_clusterInspectableCheckBox, 2);
            _clusterInspectableCheckBox.Dock = DockStyle.Fill;
            _clusterInspectableCheckBox.Location = new Point(170, 706);
            _clusterInspectableCheckBox.Margin = new Padding(4);
            _clusterInspectableCheckBox.Name = "";
            _clusterInspectableCheckBox.Size = new Size(238, 24);
            _clusterInspectableCheckBox.TabIndex = 12;
            _clusterInspectableCheckBox.Text = "";
            _clusterInspectableCheckBox.UseVisualStyleBackColor = true;
            // 
            // _showPinDataLabelCheckBox
            // 
            _showPinDataLabelCheckBox.AutoSize = true;
            _tableLayoutPanel.SetColumnSpan(_showPinDataLabelCheckBox, 2);
            _showPinDataLabelCheckBox.Dock = DockStyle.Fill;
            _showPinDataLabelCheckBox.Location = new Point(170, 674);
            _showPinDataLabelCheckBox.Margin = new Padding(4);
            _showPinDataLabelCheckBox.Name = "";
            _showPinDataLabelCheckBox.Size = new Size(238, 24);
            _showPinDataLabelCheckBox.TabIndex = 14;
            _showPinDataLabelCheckBox.Text = "";
            _showPinDataLabelCheckBox.UseVisualStyleBackColor = true;
            // 
            // _clusterContentControl
            // 
            _tableLayoutPanel.SetColumnSpan(_clusterContentControl, 3);
            _clusterContentControl.Dock = DockStyle.Fill;
            _clusterContentControl.Location = new Point(4, 4);
            _clusterContentControl.Margin = new Padding(4);
            _clusterContentControl.Name = "";
            _clusterContentControl.Size = new Size(404, 30);
            _clusterContentControl.TabIndex = 3;
            _clusterContentControl.Title = "";
            // 
            // _contentControl
            // 
            _tableLayoutPanel.SetColumnSpan(_contentControl, 3);
            _contentControl.Dock = DockStyle.Fill;
            _contentControl.Location = new Point(4, 358);
            _contentControl.Margin = new Padding(4);
            _contentControl.Name = "";
            _contentControl.Size = new Size(404, 30);
            _contentControl.TabIndex = 7;
            _contentControl.Title = "";
            // 
            // _groupBox
            // 
            _groupBox.Controls.Add(_tableLayoutPanel);
            _groupBox.Dock = DockStyle.Fill;
            _groupBox.Location = new Point(0, 0);
            _groupBox.Margin = new Padding(4);
            _groupBox.Name = "";
            _groupBox.Padding = new Padding(4);
            _groupBox.Size = new Size(420, 1067);
            _groupBox.TabIndex = 1;
            _groupBox.TabStop = false;
            _groupBox.Text = "";
            // 
            // ClusterableCharPinLayerPropertiesControl
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(_groupBox);
            Name = "";
            Size = new Size(420, 1067);
            _highlightedTabPage.ResumeLayout(false);
            _defaultTabPage.ResumeLayout(false);
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            _clusterTabControl.ResumeLayout(false);
            _clusterTabPage.ResumeLayout(false);
            _clusterHighlightTabPage.ResumeLayout(false);
            _propertiesTabControl.ResumeLayout(false);
            _groupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
