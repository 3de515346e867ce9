/*
 * A WinForms panel that edits one ClusterableBallPinLayer. Assigning Layer stores the layer and
 * calls ShowLayerProperties, and Reset calls that same routine again. Edits in any child control
 * raise events that change the Apply button's caption. Apply checks the z-index text, then copies
 * the cluster settings, the marker settings and the flags onto the layer, and raises
 * LayerPropertiesChanged. The two content controls show or hide their tab controls and resize the
 * whole panel by each tab control's height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    /// <summary>
    /// Provides a user control to edit the properties of a ball pin layer with clustering.
    /// </summary>
    public partial class ClusterableBallPinLayerPropertiesControl : UserControl
    {
        #region Events

        private const string APPLY_STRING = "Apply";

        /// <summary>
        /// Raised only at the end of a successful Apply, after every property has been written to
        /// the layer; validation failures and exceptions never raise it.
        /// </summary>
        public event EventHandler LayerPropertiesChanged;

        #endregion

        #region Properties

        /// <summary>
        /// The setter stores the reference before calling ShowLayerProperties, so that call and any
        /// later Apply work on the new layer.
        /// </summary>
        public ClusterableBallPinLayer Layer
        {
            get
            {
                return layer;
            }
            set
            {
                layer = value;
                ShowLayerProperties();
            }
        }

        #endregion

        #region Constructors

        public ClusterableBallPinLayerPropertiesControl()
        {
            components = null;
            InitializeComponent();
            // The cluster tabs start hidden and the marker content is set to false here, before
            // the ContentChanged handlers below are attached, so any event SetContent raises does
            // not reach the height handlers.
            clusterTabControl.Visible = false;
            markerContentControl.SetContent(false);
            isLoading = false;
            clusterContentControl.ContentChanged += new EventHandler<ContentChangedEventArgs>(ClusterContentControl_ContentChanged);
            clusterDisplaySettingsControl.DisplaySettingsChanged += new EventHandler(Control_Changed);
            clusterHighlightDisplaySettingsControl.DisplaySettingsChanged += new EventHandler(Control_Changed);
            clusterInspectableCheckBox.CheckedChanged += new EventHandler(Control_Changed);
            clusterClickableCheckBox.CheckedChanged += new EventHandler(Control_Changed);
            markerContentControl.ContentChanged += new EventHandler<ContentChangedEventArgs>(MarkerContentControl_ContentChanged);
            markerDisplaySettingsControl.DisplaySettingsChanged += new EventHandler(Control_Changed);
            markerHighlightDisplaySettingsControl.DisplaySettingsChanged += new EventHandler(Control_Changed);
            showDescriptionCheckBox.CheckedChanged += new EventHandler(Control_Changed);
            inspectableCheckBox.CheckedChanged += new EventHandler(Control_Changed);
            clickableCheckBox.CheckedChanged += new EventHandler(Control_Changed);
            doubleClickableCheckBox.CheckedChanged += new EventHandler(Control_Changed);
            visibleCheckBox.CheckedChanged += new EventHandler(Control_Changed);
            draggableCheckBox.CheckedChanged += new EventHandler(Control_Changed);
            zIndexTextBox.TextChanged += new EventHandler(Control_Changed);
            applyButton.Click += new EventHandler(ApplyButton_Click);
            resetButton.Click += new EventHandler(ResetButton_Click);
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Reads the tab control's height before toggling visibility and moves the panel's Height
        /// by that amount, e.g. a tab height of 200 takes Height from 400 to 600 when added. Each
        /// event moves Height by the full amount, so add and remove events must stay paired.
        /// </summary>
        private void ClusterContentControl_ContentChanged(object sender, ContentChangedEventArgs e)
        {
            int height = clusterTabControl.Height;
            clusterTabControl.Visible = e.Added;
            if (e.Added)
            {
                Height += height;
            }
            else
            {
                Height -= height;
            }
        }

        /// <summary>
        /// Same resizing rule as the cluster handler, applied to the marker tab control.
        /// </summary>
        private void MarkerContentControl_ContentChanged(object sender, ContentChangedEventArgs e)
        {
            int height = markerTabControl.Height;
            markerTabControl.Visible = e.Added;
            if (e.Added)
            {
                Height += height;
            }
            else
            {
                Height -= height;
            }
        }

        /// <summary>
        /// Shared handler for every setting, check box and the z-index box; while isLoading is true
        /// the caption is left alone.
        /// </summary>
        private void Control_Changed(object sender, EventArgs e)
        {
            if (isLoading)
            {
                return;
            }
            applyButton.Text = StringTable.hyx("", 63606);
        }

        /// <summary>
        /// Checks run in order: missing layer, empty z-index, unparsable z-index, negative z-index.
        /// Each failing check writes a message to errorLabel and returns before the layer is
        /// touched. Inputs such as "abc" or "-3" are rejected, and "0" is accepted.
        /// </summary>
        private void ApplyButton_Click(object sender, EventArgs e)
        {
            errorLabel.Text = string.Empty;

            if (layer == null)
            {
                errorLabel.Text = StringTable.hyx("", 60526);
                return;
            }

            if (string.IsNullOrEmpty(zIndexTextBox.Text))
            {
                errorLabel.Text = StringTable.hyx("", 61531);
                // Resetting the box raises TextChanged, which goes through Control_Changed and
                // changes the Apply caption again.
                zIndexTextBox.Text = StringTable.hyx("", 59402);
                return;
            }

            if (int.TryParse(zIndexTextBox.Text, out int zIndex) == false)
            {
                errorLabel.Text = StringTable.hyx("", 60555);
                zIndexTextBox.Text = StringTable.hyx("", 59402);
                return;
            }

            if (zIndex < 0)
            {
                errorLabel.Text = StringTable.hyx("", 60555);
                zIndexTextBox.Text = StringTable.hyx("", 59402);
                return;
            }

            // Properties are assigned one at a time. If one throws, the ones already written stay
            // on the layer, the event is skipped and only the exception message is shown.
            try
            {
                applyButton.Text = StringTable.hyx("", 61424);

                // SaveDisplaySettingsFromUi is called before DisplaySettings is read, so the value
                // copied onto the layer is the one read after the save.
                clusterDisplaySettingsControl.SaveDisplaySettingsFromUi();
                clusterHighlightDisplaySettingsControl.SaveDisplaySettingsFromUi();
                layer.ClusterDisplaySettings = clusterDisplaySettingsControl.DisplaySettings;
                layer.ClusterHighlightDisplaySettings = clusterHighlightDisplaySettingsControl.DisplaySettings;
                layer.ClusterInspectable = clusterInspectableCheckBox.Checked;
                layer.ClusterClickable = clusterClickableCheckBox.Checked;

                markerDisplaySettingsControl.SaveDisplaySettingsFromUi();
                markerHighlightDisplaySettingsControl.SaveDisplaySettingsFromUi();
                layer.DisplaySettings = markerDisplaySettingsControl.DisplaySettings;
                layer.HighlightDisplaySettings = markerHighlightDisplaySettingsControl.DisplaySettings;

                layer.ShowDescription = showDescriptionCheckBox.Checked;
                layer.Inspectable = inspectableCheckBox.Checked;
                layer.Clickable = clickableCheckBox.Checked;
                layer.DoubleClickable = doubleClickableCheckBox.Checked;
                layer.Visible = visibleCheckBox.Checked;
                layer.Draggable = draggableCheckBox.Checked;
                layer.ZIndex = zIndex;

                // Copying the delegate to a local keeps the null check and the call on the same
                // snapshot, even if a subscriber detaches in between.
                var handler = LayerPropertiesChanged;
                if ((handler == null) == false)
                {
                    handler(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                errorLabel.Text = ex.Message;
            }
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            ShowLayerProperties();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Disposes the designer container only on an explicit Dispose, not from a finalizer, then
        /// lets the base class release the control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree inside SuspendLayout/ResumeLayout so layout runs once at the
        /// end. The cluster and marker content controls and their tab controls take rows 0 to 3 and
        /// span all three columns. The check boxes span two columns beside their labels. Each
        /// display-settings control gets a new default settings object created at the top of this
        /// method.
        /// </summary>
        private void InitializeComponent()
        {
            var clusterDisplaySettings = new ClusterDisplaySettings();
            var clusterHighlightDisplaySettings = new ClusterDisplaySettings();
            var markerDisplaySettings = new BallPinDisplaySettings();
            var markerHighlightDisplaySettings = new BallPinDisplaySettings();

            groupBox = new GroupBox();
            tableLayoutPanel = new TableLayoutPanel();
            clusterTabControl = new TabControl();
            clusterTabPage = new TabPage();
            clusterHighlightTabPage = new TabPage();
            zIndexLabel = new Label();
            draggableCheckBox = new CheckBox();
            draggableLabel = new Label();
            visibleCheckBox = new CheckBox();
            visibleLabel = new Label();
            showDescriptionLabel = new Label();
            showDescriptionCheckBox = new CheckBox();
            inspectableLabel = new Label();
            inspectableCheckBox = new CheckBox();
            clickableLabel = new Label();
            clickableCheckBox = new CheckBox();
            doubleClickableLabel = new Label();
            doubleClickableCheckBox = new CheckBox();
            applyButton = new Button();
            errorLabel = new Label();
            markerTabControl = new TabControl();
            markerTabPage = new TabPage();
            markerHighlightTabPage = new TabPage();
            zIndexTextBox = new TextBox();
            resetButton = new Button();
            clusterInspectableLabel = new Label();
            clusterClickableLabel = new Label();
            clusterInspectableCheckBox = new CheckBox();
            clusterClickableCheckBox = new CheckBox();
            clusterDisplaySettingsControl = new ClusterDisplaySettingsControl();
            clusterHighlightDisplaySettingsControl = new ClusterDisplaySettingsControl();
            markerDisplaySettingsControl = new BallPinDisplaySettingsControl();
            markerHighlightDisplaySettingsControl = new BallPinDisplaySettingsControl();
            clusterContentControl = new ContentControl();
            markerContentControl = new ContentControl();

            groupBox.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            clusterTabControl.SuspendLayout();
            clusterTabPage.SuspendLayout();
            clusterHighlightTabPage.SuspendLayout();
            markerTabControl.SuspendLayout();
            markerTabPage.SuspendLayout();
            markerHighlightTabPage.SuspendLayout();
            SuspendLayout();
            groupBox.Controls.Add(tableLayoutPanel);
            groupBox.Dock = DockStyle.Fill;
            groupBox.Location = new Point(0, 0);
            groupBox.Margin = new Padding(4);
            groupBox.Name = StringTable.hyx("", 61832);
            groupBox.Padding = new Padding(4);
            groupBox.Size = new Size(Numbers.hyp(238), Numbers.hyp(239));
            groupBox.TabIndex = 0;
            groupBox.TabStop = false;
            groupBox.Text = StringTable.hyx("", 62676);
            tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, Numbers.iqq(0)));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.Controls.Add(clusterTabControl, 0, 1);
            tableLayoutPanel.Controls.Add(zIndexLabel, 0, Numbers.hyp(32));
            tableLayoutPanel.Controls.Add(draggableCheckBox, 1, Numbers.hyp(31));
            tableLayoutPanel.Controls.Add(draggableLabel, 0, Numbers.hyp(31));
            tableLayoutPanel.Controls.Add(visibleCheckBox, 1, 11);
            tableLayoutPanel.Controls.Add(visibleLabel, 0, 11);
            tableLayoutPanel.Controls.Add(showDescriptionLabel, 0, Numbers.hyp(15));
            tableLayoutPanel.Controls.Add(showDescriptionCheckBox, 1, Numbers.hyp(15));
            tableLayoutPanel.Controls.Add(inspectableLabel, 0, Numbers.hyp(28));
            tableLayoutPanel.Controls.Add(inspectableCheckBox, 1, Numbers.hyp(28));
            tableLayoutPanel.Controls.Add(clickableLabel, 0, 9);
            tableLayoutPanel.Controls.Add(clickableCheckBox, 1, 9);
            tableLayoutPanel.Controls.Add(doubleClickableLabel, 0, 23);
            tableLayoutPanel.Controls.Add(doubleClickableCheckBox, 1, 23);
            tableLayoutPanel.Controls.Add(applyButton, 1, 16);
            tableLayoutPanel.Controls.Add(errorLabel, 0, Numbers.hyp(33));
            tableLayoutPanel.Controls.Add(markerTabControl, 0, 3);
            tableLayoutPanel.Controls.Add(zIndexTextBox, 1, Numbers.hyp(32));
            tableLayoutPanel.Controls.Add(resetButton, 2, 16);
            tableLayoutPanel.Controls.Add(clusterInspectableLabel, 0, 5);
            tableLayoutPanel.Controls.Add(clusterClickableLabel, 0, Numbers.hyp(12));
            tableLayoutPanel.Controls.Add(clusterInspectableCheckBox, 1, 5);
            tableLayoutPanel.Controls.Add(clusterClickableCheckBox, 1, Numbers.hyp(12));
            tableLayoutPanel.Controls.Add(clusterContentControl, 0, 0);
            tableLayoutPanel.Controls.Add(markerContentControl, 0, 2);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(4, Numbers.hyp(36));
            tableLayoutPanel.Margin = new Padding(4);
            tableLayoutPanel.Name = StringTable.hyx("", 59546);
            tableLayoutPanel.RowCount = Numbers.hyp(35);
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, Numbers.iqq(0)));
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, Numbers.iqq(10)));
            tableLayoutPanel.Size = new Size(Numbers.hyp(177), Numbers.hyp(240));
            tableLayoutPanel.TabIndex = 2;
            tableLayoutPanel.SetColumnSpan(clusterTabControl, 3);
            clusterTabControl.Controls.Add(clusterTabPage);
            clusterTabControl.Controls.Add(clusterHighlightTabPage);
            clusterTabControl.Dock = DockStyle.Fill;
            clusterTabControl.Location = new Point(4, Numbers.hyp(62));
            clusterTabControl.Margin = new Padding(4);
            clusterTabControl.Name = StringTable.hyx("", 59359);
            clusterTabControl.SelectedIndex = 0;
            clusterTabControl.ShowToolTips = true;
            clusterTabControl.Size = new Size(Numbers.hyp(241), Numbers.hyp(242));
            clusterTabControl.TabIndex = 4;
            clusterTabPage.BackColor = SystemColors.Control;
            clusterTabPage.Controls.Add(clusterDisplaySettingsControl);
            clusterTabPage.Location = new Point(4, Numbers.hyp(41));
            clusterTabPage.Margin = new Padding(4);
            clusterTabPage.Name = StringTable.hyx("", 61587);
            clusterTabPage.Padding = new Padding(4);
            clusterTabPage.Size = new Size(Numbers.hyp(243), Numbers.hyp(244));
            clusterTabPage.TabIndex = 0;
            clusterTabPage.Text = StringTable.hyx("", 57429);
            clusterHighlightTabPage.BackColor = SystemColors.Control;
            clusterHighlightTabPage.Controls.Add(clusterHighlightDisplaySettingsControl);
            clusterHighlightTabPage.Location = new Point(4, Numbers.hyp(41));
            clusterHighlightTabPage.Margin = new Padding(4);
            clusterHighlightTabPage.Name = StringTable.hyx("", 61614);
            clusterHighlightTabPage.Padding = new Padding(4);
            clusterHighlightTabPage.Size = new Size(Numbers.hyp(243), Numbers.hyp(244));
            clusterHighlightTabPage.TabIndex = 1;
            clusterHighlightTabPage.Text = StringTable.hyx("", 61293);
            zIndexLabel.AutoSize = true;
            zIndexLabel.Dock = DockStyle.Fill;
            zIndexLabel.Location = new Point(11, Numbers.hyp(245));
            zIndexLabel.Margin = new Padding(11, 4, 11, 4);
            zIndexLabel.Name = StringTable.hyx("", 58078);
            zIndexLabel.Size = new Size(Numbers.hyp(246), Numbers.hyp(10));
            zIndexLabel.TabIndex = Numbers.hyp(25);
            zIndexLabel.Text = StringTable.hyx("", 58082);
            zIndexLabel.TextAlign = ContentAlignment.MiddleLeft;
            draggableCheckBox.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(draggableCheckBox, 2);
            draggableCheckBox.Dock = DockStyle.Fill;
            draggableCheckBox.Location = new Point(Numbers.hyp(247), Numbers.hyp(248));
            draggableCheckBox.Margin = new Padding(4);
            draggableCheckBox.Name = StringTable.hyx("", 61263);
            draggableCheckBox.Size = new Size(Numbers.hyp(249), Numbers.hyp(38));
            draggableCheckBox.TabIndex = Numbers.hyp(42);
            draggableCheckBox.Text = StringTable.hyx("", 62894);
            draggableCheckBox.UseVisualStyleBackColor = true;
            draggableLabel.AutoSize = true;
            draggableLabel.Dock = DockStyle.Fill;
            draggableLabel.Location = new Point(11, Numbers.hyp(248));
            draggableLabel.Margin = new Padding(11, 4, 11, 4);
            draggableLabel.Name = StringTable.hyx("", 62752);
            draggableLabel.Size = new Size(Numbers.hyp(246), Numbers.hyp(38));
            draggableLabel.TabIndex = Numbers.hyp(41);
            draggableLabel.Text = StringTable.hyx("", 58223);
            draggableLabel.TextAlign = ContentAlignment.MiddleLeft;
            visibleCheckBox.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(visibleCheckBox, 2);
            visibleCheckBox.Dock = DockStyle.Fill;
            visibleCheckBox.Location = new Point(Numbers.hyp(247), Numbers.hyp(250));
            visibleCheckBox.Margin = new Padding(4);
            visibleCheckBox.Name = StringTable.hyx("", 57486);
            visibleCheckBox.Size = new Size(Numbers.hyp(249), Numbers.hyp(38));
            visibleCheckBox.TabIndex = Numbers.hyp(40);
            visibleCheckBox.Text = StringTable.hyx("", 62894);
            visibleCheckBox.UseVisualStyleBackColor = true;
            visibleLabel.AutoSize = true;
            visibleLabel.Dock = DockStyle.Fill;
            visibleLabel.Location = new Point(11, Numbers.hyp(250));
            visibleLabel.Margin = new Padding(11, 4, 11, 4);
            visibleLabel.Name = StringTable.hyx("", 57799);
            visibleLabel.Size = new Size(Numbers.hyp(246), Numbers.hyp(38));
            visibleLabel.TabIndex = Numbers.hyp(39);
            visibleLabel.Text = StringTable.hyx("", 60078);
            visibleLabel.TextAlign = ContentAlignment.MiddleLeft;
            showDescriptionLabel.AutoSize = true;
            showDescriptionLabel.Dock = DockStyle.Fill;
            showDescriptionLabel.Location = new Point(11, Numbers.hyp(251));
            showDescriptionLabel.Margin = new Padding(11, 4, 11, 4);
            showDescriptionLabel.Name = StringTable.hyx("", 62029);
            showDescriptionLabel.Size = new Size(Numbers.hyp(246), Numbers.hyp(38));
            showDescriptionLabel.TabIndex = Numbers.hyp(34);
            showDescriptionLabel.Text = StringTable.hyx("", 59952);
            showDescriptionLabel.TextAlign = ContentAlignment.MiddleLeft;
            showDescriptionCheckBox.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(showDescriptionCheckBox, 2);
            showDescriptionCheckBox.Dock = DockStyle.Fill;
            showDescriptionCheckBox.Location = new Point(Numbers.hyp(247), Numbers.hyp(251));
            showDescriptionCheckBox.Margin = new Padding(4);
            showDescriptionCheckBox.Name = StringTable.hyx("", 60890);
            showDescriptionCheckBox.Size = new Size(Numbers.hyp(249), Numbers.hyp(38));
            showDescriptionCheckBox.TabIndex = 16;
            showDescriptionCheckBox.Text = StringTable.hyx("", 62894);
            showDescriptionCheckBox.UseVisualStyleBackColor = true;
            inspectableLabel.AutoSize = true;
            inspectableLabel.Dock = DockStyle.Fill;
            inspectableLabel.Location = new Point(11, Numbers.hyp(252));
            inspectableLabel.Margin = new Padding(11, 4, 11, 4);
            inspectableLabel.Name = StringTable.hyx("", 63098);
            inspectableLabel.Size = new Size(Numbers.hyp(246), Numbers.hyp(38));
            inspectableLabel.TabIndex = Numbers.hyp(35);
            inspectableLabel.Text = StringTable.hyx("", 58530);
            inspectableLabel.TextAlign = ContentAlignment.MiddleLeft;
            inspectableCheckBox.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(inspectableCheckBox, 2);
            inspectableCheckBox.Dock = DockStyle.Fill;
            inspectableCheckBox.Location = new Point(Numbers.hyp(247), Numbers.hyp(252));
            inspectableCheckBox.Margin = new Padding(4);
            inspectableCheckBox.Name = StringTable.hyx("", 60023);
            inspectableCheckBox.Size = new Size(Numbers.hyp(249), Numbers.hyp(38));
            inspectableCheckBox.TabIndex = Numbers.hyp(7);
            inspectableCheckBox.Text = StringTable.hyx("", 58853);
            inspectableCheckBox.UseVisualStyleBackColor = true;
            clickableLabel.AutoSize = true;
            clickableLabel.Dock = DockStyle.Fill;
            clickableLabel.Location = new Point(11, Numbers.hyp(253));
            clickableLabel.Margin = new Padding(11, 4, 11, 4);
            clickableLabel.Name = StringTable.hyx("", 62982);
            clickableLabel.Size = new Size(Numbers.hyp(246), Numbers.hyp(38));
            clickableLabel.TabIndex = Numbers.hyp(36);
            clickableLabel.Text = StringTable.hyx("", 59384);
            clickableLabel.TextAlign = ContentAlignment.MiddleLeft;
            clickableCheckBox.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(clickableCheckBox, 2);
            clickableCheckBox.Dock = DockStyle.Fill;
            clickableCheckBox.Location = new Point(Numbers.hyp(247), Numbers.hyp(253));
            clickableCheckBox.Margin = new Padding(4);
            clickableCheckBox.Name = StringTable.hyx("", 61036);
            clickableCheckBox.Size = new Size(Numbers.hyp(249), Numbers.hyp(38));
            clickableCheckBox.TabIndex = Numbers.hyp(37);
            clickableCheckBox.Text = StringTable.hyx("", 62894);
            clickableCheckBox.UseVisualStyleBackColor = true;
            doubleClickableLabel.AutoSize = true;
            doubleClickableLabel.Dock = DockStyle.Fill;
            doubleClickableLabel.Location = new Point(11, Numbers.hyp(254));
            doubleClickableLabel.Margin = new Padding(11, 4, 11, 4);
            doubleClickableLabel.Name = StringTable.hyx("", 58200);
            doubleClickableLabel.Size = new Size(Numbers.hyp(246), Numbers.hyp(38));
            doubleClickableLabel.TabIndex = Numbers.hyp(38);
            doubleClickableLabel.Text = StringTable.hyx("", 61589);
            doubleClickableLabel.TextAlign = ContentAlignment.MiddleLeft;
            doubleClickableCheckBox.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(doubleClickableCheckBox, 2);
            doubleClickableCheckBox.Dock = DockStyle.Fill;
            doubleClickableCheckBox.Location = new Point(Numbers.hyp(247), Numbers.hyp(254));
            doubleClickableCheckBox.Margin = new Padding(4);
            doubleClickableCheckBox.Name = StringTable.hyx("", 60495);
            doubleClickableCheckBox.Size = new Size(Numbers.hyp(249), Numbers.hyp(38));
            doubleClickableCheckBox.TabIndex = Numbers.hyp(10);
            doubleClickableCheckBox.Text = StringTable.hyx("", 62894);
            doubleClickableCheckBox.UseVisualStyleBackColor = true;
            applyButton.Dock = DockStyle.Right;
            applyButton.Image = Properties.Resources.icc;
            applyButton.Location = new Point(Numbers.hyp(255), Numbers.hyp(256));
            applyButton.Margin = new Padding(4);
            applyButton.Name = StringTable.hyx("", 63159);
            applyButton.RightToLeft = RightToLeft.No;
            applyButton.Size = new Size(Numbers.hyp(134), Numbers.hyp(47));
            applyButton.TabIndex = Numbers.hyp(45);
            applyButton.Text = StringTable.hyx("", 63157);
            applyButton.TextAlign = ContentAlignment.MiddleRight;
            applyButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            applyButton.UseVisualStyleBackColor = true;
            errorLabel.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(errorLabel, 3);
            errorLabel.Dock = DockStyle.Fill;
            errorLabel.ForeColor = Color.Red;
            errorLabel.Location = new Point(11, Numbers.hyp(147));
            errorLabel.Margin = new Padding(11, 4, Numbers.hyp(28), 4);
            errorLabel.Name = StringTable.hyx("", 62854);
            errorLabel.Size = new Size(Numbers.hyp(257), Numbers.hyp(35));
            errorLabel.TabIndex = Numbers.hyp(44);
            errorLabel.Text = StringTable.hyx("", 58853);
            errorLabel.TextAlign = ContentAlignment.MiddleLeft;
            tableLayoutPanel.SetColumnSpan(markerTabControl, 3);
            markerTabControl.Controls.Add(markerTabPage);
            markerTabControl.Controls.Add(markerHighlightTabPage);
            markerTabControl.Dock = DockStyle.Fill;
            markerTabControl.Location = new Point(4, Numbers.hyp(243));
            markerTabControl.Margin = new Padding(4);
            markerTabControl.Name = StringTable.hyx("", 61563);
            markerTabControl.SelectedIndex = 0;
            markerTabControl.Size = new Size(Numbers.hyp(241), Numbers.hyp(182));
            markerTabControl.TabIndex = Numbers.hyp(28);
            markerTabPage.BackColor = SystemColors.Control;
            markerTabPage.Controls.Add(markerDisplaySettingsControl);
            markerTabPage.Location = new Point(4, Numbers.hyp(41));
            markerTabPage.Margin = new Padding(4);
            markerTabPage.Name = StringTable.hyx("", 58098);
            markerTabPage.Padding = new Padding(4);
            markerTabPage.Size = new Size(Numbers.hyp(243), Numbers.hyp(171));
            markerTabPage.TabIndex = 0;
            markerTabPage.Text = StringTable.hyx("", 59745);
            markerHighlightTabPage.BackColor = SystemColors.Control;
            markerHighlightTabPage.Controls.Add(markerHighlightDisplaySettingsControl);
            markerHighlightTabPage.Location = new Point(4, Numbers.hyp(41));
            markerHighlightTabPage.Margin = new Padding(4);
            markerHighlightTabPage.Name = StringTable.hyx("", 58627);
            markerHighlightTabPage.Padding = new Padding(4);
            markerHighlightTabPage.Size = new Size(Numbers.hyp(243), Numbers.hyp(171));
            markerHighlightTabPage.TabIndex = 1;
            markerHighlightTabPage.Text = StringTable.hyx("", 57499);
            tableLayoutPanel.SetColumnSpan(zIndexTextBox, 2);
            zIndexTextBox.Dock = DockStyle.Fill;
            zIndexTextBox.Location = new Point(Numbers.hyp(247), Numbers.hyp(245));
            zIndexTextBox.Margin = new Padding(4);
            zIndexTextBox.Name = StringTable.hyx("", 59502);
            zIndexTextBox.Size = new Size(Numbers.hyp(249), Numbers.hyp(10));
            zIndexTextBox.TabIndex = Numbers.hyp(43);
            zIndexTextBox.Text = StringTable.hyx("", 62894);
            resetButton.Image = Properties.Resources.ResourceBitmapF;
            resetButton.Location = new Point(Numbers.hyp(258), Numbers.hyp(256));
            resetButton.Margin = new Padding(4);
            resetButton.Name = StringTable.hyx("", 58607);
            resetButton.Size = new Size(Numbers.hyp(133), Numbers.hyp(47));
            resetButton.TabIndex = Numbers.hyp(46);
            resetButton.Text = StringTable.hyx("", 62826);
            resetButton.TextAlign = ContentAlignment.MiddleRight;
            resetButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            resetButton.UseVisualStyleBackColor = true;
            clusterInspectableLabel.AutoSize = true;
            clusterInspectableLabel.Dock = DockStyle.Fill;
            clusterInspectableLabel.Location = new Point(11, Numbers.hyp(259));
            clusterInspectableLabel.Margin = new Padding(11, 4, 11, 4);
            clusterInspectableLabel.Name = StringTable.hyx("", 58996);
            clusterInspectableLabel.Size = new Size(Numbers.hyp(246), Numbers.hyp(38));
            clusterInspectableLabel.TabIndex = 11;
            clusterInspectableLabel.Text = StringTable.hyx("", 59915);
            clusterInspectableLabel.TextAlign = ContentAlignment.MiddleLeft;
            clusterClickableLabel.AutoSize = true;
            clusterClickableLabel.Dock = DockStyle.Fill;
            clusterClickableLabel.Location = new Point(11, Numbers.hyp(260));
            clusterClickableLabel.Margin = new Padding(11, 4, 11, 4);
            clusterClickableLabel.Name = StringTable.hyx("", 61443);
            clusterClickableLabel.Size = new Size(Numbers.hyp(246), Numbers.hyp(38));
            clusterClickableLabel.TabIndex = Numbers.hyp(32);
            clusterClickableLabel.Text = StringTable.hyx("", 60760);
            clusterClickableLabel.TextAlign = ContentAlignment.MiddleLeft;
            clusterInspectableCheckBox.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(clusterInspectableCheckBox, 2);
            clusterInspectableCheckBox.Dock = DockStyle.Fill;
            clusterInspectableCheckBox.Location = new Point(Numbers.hyp(247), Numbers.hyp(259));
            clusterInspectableCheckBox.Margin = new Padding(4);
            clusterInspectableCheckBox.Name = StringTable.hyx("", 57578);
            clusterInspectableCheckBox.Size = new Size(Numbers.hyp(249), Numbers.hyp(38));
            clusterInspectableCheckBox.TabIndex = Numbers.hyp(31);
            clusterInspectableCheckBox.Text = StringTable.hyx("", 62894);
            clusterInspectableCheckBox.UseVisualStyleBackColor = true;
            clusterClickableCheckBox.AutoSize = true;
            tableLayoutPanel.SetColumnSpan(clusterClickableCheckBox, 2);
            clusterClickableCheckBox.Dock = DockStyle.Fill;
            clusterClickableCheckBox.Location = new Point(Numbers.hyp(247), Numbers.hyp(260));
            clusterClickableCheckBox.Margin = new Padding(4);
            clusterClickableCheckBox.Name = StringTable.hyx("", 58073);
            clusterClickableCheckBox.Size = new Size(Numbers.hyp(249), Numbers.hyp(38));
            clusterClickableCheckBox.TabIndex = Numbers.hyp(33);
            clusterClickableCheckBox.Text = StringTable.hyx("", 62894);
            clusterClickableCheckBox.UseVisualStyleBackColor = true;
            clusterDisplaySettingsControl.DisplaySettings = clusterDisplaySettings;
            clusterDisplaySettingsControl.Dock = DockStyle.Fill;
            clusterDisplaySettingsControl.Location = new Point(4, 4);
            clusterDisplaySettingsControl.Margin = new Padding(4);
            clusterDisplaySettingsControl.Name = StringTable.hyx("", 59893);
            clusterDisplaySettingsControl.Size = new Size(Numbers.hyp(261), Numbers.hyp(262));
            clusterDisplaySettingsControl.TabIndex = 5;
            clusterDisplaySettingsControl.Title = StringTable.hyx("", 59171);
            clusterHighlightDisplaySettingsControl.DisplaySettings = clusterHighlightDisplaySettings;
            clusterHighlightDisplaySettingsControl.Dock = DockStyle.Fill;
            clusterHighlightDisplaySettingsControl.Location = new Point(4, 4);
            clusterHighlightDisplaySettingsControl.Margin = new Padding(4);
            clusterHighlightDisplaySettingsControl.Name = StringTable.hyx("", 59713);
            clusterHighlightDisplaySettingsControl.Size = new Size(Numbers.hyp(261), Numbers.hyp(262));
            clusterHighlightDisplaySettingsControl.TabIndex = Numbers.hyp(12);
            clusterHighlightDisplaySettingsControl.Title = StringTable.hyx("", 63083);
            markerDisplaySettings.Size = default(MarkerSizeOption);
            markerDisplaySettings.TextFontFamily = StringTable.hyx("", 61903);
            markerDisplaySettings.TextFontSize = Numbers.hyp(31);
            markerDisplaySettings.TextFontStyle = FontStyle.Regular;
            markerDisplaySettings.TextPosition = default(MarkerTextPositionOption);
            markerDisplaySettingsControl.DisplaySettings = markerDisplaySettings;
            markerDisplaySettingsControl.Dock = DockStyle.Fill;
            markerDisplaySettingsControl.Location = new Point(4, 4);
            markerDisplaySettingsControl.Margin = new Padding(4);
            markerDisplaySettingsControl.Name = StringTable.hyx("", 61135);
            markerDisplaySettingsControl.Size = new Size(Numbers.hyp(261), Numbers.hyp(172));
            markerDisplaySettingsControl.TabIndex = 9;
            markerDisplaySettingsControl.Title = "";
            markerHighlightDisplaySettings.Size = default(MarkerSizeOption);
            markerHighlightDisplaySettings.TextFontFamily = StringTable.hyx("", 61903);
            markerHighlightDisplaySettings.TextFontSize = Numbers.hyp(31);
            markerHighlightDisplaySettings.TextFontStyle = FontStyle.Regular;
            markerHighlightDisplaySettings.TextPosition = default(MarkerTextPositionOption);
            markerHighlightDisplaySettingsControl.DisplaySettings = markerHighlightDisplaySettings;
            markerHighlightDisplaySettingsControl.Dock = DockStyle.Fill;
            markerHighlightDisplaySettingsControl.Location = new Point(4, 4);
            markerHighlightDisplaySettingsControl.Margin = new Padding(4);
            markerHighlightDisplaySettingsControl.Name = StringTable.hyx("", 57818);
            markerHighlightDisplaySettingsControl.Size = new Size(Numbers.hyp(261), Numbers.hyp(172));
            markerHighlightDisplaySettingsControl.TabIndex = 23;
            markerHighlightDisplaySettingsControl.Title = "";
            tableLayoutPanel.SetColumnSpan(clusterContentControl, 3);
            clusterContentControl.Dock = DockStyle.Fill;
            clusterContentControl.Location = new Point(4, 4);
            clusterContentControl.Margin = new Padding(4);
            clusterContentControl.Name = StringTable.hyx("", 62332);
            clusterContentControl.Size = new Size(Numbers.hyp(241), Numbers.hyp(50));
            clusterContentControl.TabIndex = 3;
            clusterContentControl.Title = StringTable.hyx("", 58810);
            tableLayoutPanel.SetColumnSpan(markerContentControl, 3);
            markerContentControl.Dock = DockStyle.Fill;
            markerContentControl.Location = new Point(4, Numbers.hyp(263));
            markerContentControl.Margin = new Padding(4);
            markerContentControl.Name = StringTable.hyx("", 62897);
            markerContentControl.Size = new Size(Numbers.hyp(241), Numbers.hyp(50));
            markerContentControl.TabIndex = Numbers.hyp(15);
            markerContentControl.Title = StringTable.hyx("", 61078);
            AutoScaleDimensions = new SizeF(Numbers.iqq(4), Numbers.iqq(5));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox);
            Name = StringTable.hyx("", 59939);
            Size = new Size(Numbers.hyp(238), Numbers.hyp(239));
            groupBox.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            clusterTabControl.ResumeLayout(false);
            clusterTabPage.ResumeLayout(false);
            clusterHighlightTabPage.ResumeLayout(false);
            markerTabControl.ResumeLayout(false);
            markerTabPage.ResumeLayout(false);
            markerHighlightTabPage.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #region Controls

        private GroupBox groupBox;
        private TableLayoutPanel tableLayoutPanel;
        private TabControl clusterTabControl;
        private TabPage clusterTabPage;
        private ClusterDisplaySettingsControl clusterDisplaySettingsControl;
        private TabPage clusterHighlightTabPage;
        private ClusterDisplaySettingsControl clusterHighlightDisplaySettingsControl;
        private Label zIndexLabel;
        private CheckBox draggableCheckBox;
        private Label draggableLabel;
        private CheckBox visibleCheckBox;
        private Label visibleLabel;
        private Label showDescriptionLabel;
        private CheckBox showDescriptionCheckBox;
        private Label inspectableLabel;
        private CheckBox inspectableCheckBox;
        private Label clickableLabel;
        private CheckBox clickableCheckBox;
        private Label doubleClickableLabel;
        private CheckBox doubleClickableCheckBox;
        private Button applyButton;
        private Label errorLabel;
        private TabControl markerTabControl;
        private TabPage markerTabPage;
        private TabPage markerHighlightTabPage;
        private TextBox zIndexTextBox;
        private Button resetButton;
        private Label clusterInspectableLabel;
        private Label clusterClickableLabel;
        private CheckBox clusterInspectableCheckBox;
        private CheckBox clusterClickableCheckBox;
        private ContentControl clusterContentControl;
        private ContentControl markerContentControl;
        private BallPinDisplaySettingsControl markerDisplaySettingsControl;
        private BallPinDisplaySettingsControl markerHighlightDisplaySettingsControl;

        /// <summary>
        /// Null until Layer is assigned, and Apply refuses to run while it is null.
        /// </summary>
        private ClusterableBallPinLayer layer;

        /// <summary>
        /// Guards Control_Changed; it is set to false in the constructor.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// The designer container that Dispose releases; the constructor sets it to null.
        /// </summary>
        private IContainer components;

        #endregion
    }
}
