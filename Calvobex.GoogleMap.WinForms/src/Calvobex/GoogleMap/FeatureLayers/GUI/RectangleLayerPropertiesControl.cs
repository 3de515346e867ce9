/*
 * A Windows Forms control that shows a rectangle layer's flags, z-index, display settings and
 * highlight display settings, and writes edits back to the layer. Assigning Layer runs UpdateUi,
 * which copies the layer's values into the widgets while isApplyBtnOnAppliedState is raised, so
 * those programmatic changes are not taken as edits. After that, any edit to a checkbox, the
 * z-index box or either settings control adds "*" to the Apply button. Clicking Apply checks the
 * z-index, saves both settings controls, sets each layer property and raises
 * LayerPropertiesChanged, with failures shown in the red error label. The Show info button reloads
 * the widgets from the layer and drops any edits that were not applied.
 */
using System;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.FeatureLayers;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    /// <summary>
    /// Control for showing/editing the properties of a <see cref="RectangleLayer"/>.
    /// </summary>
    public class RectangleLayerPropertiesControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Apply button text with no unapplied edits; OnLayerPropertiesValueChanged adds "*" to it,
        /// and UpdateUi and a successful validation put it back.
        /// </summary>
        private const string DefaultApplyButtonText = "Apply";

        /// <summary>
        /// The layer being edited, which may be null; UpdateUi and OnApplyButtonClick check for
        /// null and report it in the error label instead of touching widgets or layer.
        /// </summary>
        private RectangleLayer layer;
        /// <summary>
        /// True only while UpdateUi writes layer values into the widgets, because those writes fire
        /// CheckedChanged, TextChanged and DisplaySettingsChanged just as user edits do.
        /// </summary>
        private bool isApplyBtnOnAppliedState;

        #endregion

        #region Events

        /// <summary>
        /// Indicates that the layer was changed using this properties control.
        /// </summary>
        public event EventHandler LayerPropertiesChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the layer to show and modify its properties.
        /// </summary>
        public RectangleLayer Layer
        {
            get
            {
                return layer;
            }
            set
            {
                layer = value;
                // Reloads the widgets on every assignment; with null only the error label changes,
                // so the widgets keep the last layer's values.
                UpdateUi();
            }
        }

        /// <summary>
        /// Gets or sets the description text.
        /// </summary>
        public string Title
        {
            // Maps to the outer group box caption, which defaults to "Rectangle layer".
            get { return boldGroupBox.Text; }
            set { boldGroupBox.Text = value; }
        }

        #endregion
        #region C'tor

        /// <summary>
        /// Create new instance.
        /// </summary>
        public RectangleLayerPropertiesControl()
        {
            // Must run first because it creates every control that the subscriptions below attach
            // to.
            InitializeComponent();

            isApplyBtnOnAppliedState = false;

            // All nine change sources share one handler that only marks the Apply button; nothing
            // reaches the layer until Apply is clicked.
            visibleCheckBox.CheckedChanged += OnLayerPropertiesValueChanged;
            clickableCheckBox.CheckedChanged += OnLayerPropertiesValueChanged;
            editableCheckBox.CheckedChanged += OnLayerPropertiesValueChanged;
            inspectableCheckBox.CheckedChanged += OnLayerPropertiesValueChanged;
            doubleClickableCheckBox.CheckedChanged += OnLayerPropertiesValueChanged;
            draggableCheckBox.CheckedChanged += OnLayerPropertiesValueChanged;
            displaySettingsControl.DisplaySettingsChanged += OnLayerPropertiesValueChanged;
            highlightDisplaySettingsControl.DisplaySettingsChanged += OnLayerPropertiesValueChanged;
            zIndexTextBox.TextChanged += OnLayerPropertiesValueChanged;
            showInformationButton.Click += OnShowInformationButtonClick;
            applyButton.Click += OnApplyButtonClick;

        }

        #endregion

        #region Methods

        private void UpdateUi()
        {
            asyncErrorLabel.Text = "";

            if (layer == null)
            {
                asyncErrorLabel.Text = "No layer is set.";
                return;
            }

            // Raised before the widget writes below so their change events leave the Apply button
            // unmarked.
            isApplyBtnOnAppliedState = true;

            visibleCheckBox.Checked = layer.Visible;
            inspectableCheckBox.Checked = layer.Inspectable;
            clickableCheckBox.Checked = layer.Clickable;
            doubleClickableCheckBox.Checked = layer.DoubleClickable;
            editableCheckBox.Checked = layer.Editable;
            draggableCheckBox.Checked = layer.Draggable;
            // Shown as plain decimal text, e.g. 3 becomes "3", which OnApplyButtonClick parses
            // back.
            zIndexTextBox.Text = layer.ZIndex.ToString();
            displaySettingsControl.DisplaySettings = layer.DisplaySettings;
            highlightDisplaySettingsControl.DisplaySettings = layer.HighlightDisplaySettings;
            // Removes any "*" left from earlier edits, since the widgets now match the layer.
            applyButton.Text = DefaultApplyButtonText;

            // Lowered again so later user edits mark the Apply button.
            isApplyBtnOnAppliedState = false;
        }

        #region Events Handlers

        private void OnApplyButtonClick(object sender, EventArgs e)
        {
            asyncErrorLabel.Text = "";

            if (layer == null)
            {
                asyncErrorLabel.Text = "No layer to apply the changes to.";
                return;
            }

            // Each failed check resets the box to "0"; since the flag is false, that text change
            // fires TextChanged and the button becomes "Apply*".
            if (string.IsNullOrEmpty(zIndexTextBox.Text))
            {
                asyncErrorLabel.Text = "Z-index is required.";
                zIndexTextBox.Text = "0";
                return;
            }

            int zIndex;
            // Rejects text such as "abc" or "99999999999", which overflows int.
            if (!int.TryParse(zIndexTextBox.Text, out zIndex))
            {
                asyncErrorLabel.Text = "Z-index must be a non-negative integer.";
                zIndexTextBox.Text = "0";
                return;
            }

            // Text such as "-5" parses but is refused with the same message as unparsable text.
            if (zIndex < 0)
            {
                asyncErrorLabel.Text = "Z-index must be a non-negative integer.";
                zIndexTextBox.Text = "0";
                return;
            }

            try
            {
                // Cleared before the writes; any exception from the steps below goes to the catch
                // and shows its message.
                applyButton.Text = DefaultApplyButtonText;

                // Each settings control is told to save its UI first, and only then is its
                // DisplaySettings read into the layer below.
                displaySettingsControl.SaveDisplaySettingsFromUi();
                highlightDisplaySettingsControl.SaveDisplaySettingsFromUi();

                layer.Visible = visibleCheckBox.Checked;
                layer.Inspectable = inspectableCheckBox.Checked;
                layer.Clickable = clickableCheckBox.Checked;
                layer.DoubleClickable = doubleClickableCheckBox.Checked;
                layer.Editable = editableCheckBox.Checked;
                layer.Draggable = draggableCheckBox.Checked;
                layer.ZIndex = zIndex;
                layer.DisplaySettings = displaySettingsControl.DisplaySettings;
                layer.HighlightDisplaySettings = highlightDisplaySettingsControl.DisplaySettings;

                // Copying the delegate to a local keeps the null check and the call on the same
                // instance if a subscriber is removed in between.
                var handler = LayerPropertiesChanged;
                if (handler != null)
                    handler(this, new EventArgs());
            }
            catch (Exception ex)
            {
                // Properties are set one at a time, so a throw partway leaves the earlier ones
                // already on the layer.
                asyncErrorLabel.Text = ex.Message;
            }
        }

        /// <summary>
        /// Reloads from the layer, which discards unapplied edits and clears the "*" marker.
        /// </summary>
        private void OnShowInformationButtonClick(object sender, EventArgs e)
        {
            UpdateUi();
        }

        private void OnLayerPropertiesValueChanged(object sender, EventArgs e)
        {
            // Ignores the change events that UpdateUi's own widget writes cause.
            if (isApplyBtnOnAppliedState)
                return;

            applyButton.Text = DefaultApplyButtonText + "*";
        }

        #endregion

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // The designer component container is disposed only on an explicit Dispose call, not
            // from a finalizer.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Auto-generated
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.visibleCheckBox = new System.Windows.Forms.CheckBox();
            this.visibleLabel = new System.Windows.Forms.Label();
            this.inspectableLabel = new System.Windows.Forms.Label();
            this.inspectableCheckBox = new System.Windows.Forms.CheckBox();
            this.doubleClickableLabel = new System.Windows.Forms.Label();
            this.clickableCheckBox = new System.Windows.Forms.CheckBox();
            this.clickableLabel = new System.Windows.Forms.Label();
            this.doubleClickableCheckBox = new System.Windows.Forms.CheckBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.asyncErrorLabel = new System.Windows.Forms.Label();
            this.settingsTabControl = new System.Windows.Forms.TabControl();
            this.displaySettingsTabPage = new System.Windows.Forms.TabPage();
            this.displaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.RectangleDisplaySettingsControl();
            this.highlightTabPage = new System.Windows.Forms.TabPage();
            this.draggableLabel = new System.Windows.Forms.Label();
            this.draggableCheckBox = new System.Windows.Forms.CheckBox();
            this.editableLabel = new System.Windows.Forms.Label();
            this.editableCheckBox = new System.Windows.Forms.CheckBox();
            this.showInformationButton = new System.Windows.Forms.Button();
            this.attributesAndSettingsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.zIndexLabel = new System.Windows.Forms.Label();
            this.zIndexTextBox = new System.Windows.Forms.TextBox();
            this.boldGroupBox = new System.Windows.Forms.GroupBox();
            this.highlightDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.RectangleDisplaySettingsControl();
            this.settingsTabControl.SuspendLayout();
            this.displaySettingsTabPage.SuspendLayout();
            this.highlightTabPage.SuspendLayout();
            this.attributesAndSettingsTableLayoutPanel.SuspendLayout();
            this.boldGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // visibleCheckBox
            // 
            this.visibleCheckBox.AutoSize = true;
            this.visibleCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visibleCheckBox.Location = new System.Drawing.Point(106, 219);
            this.visibleCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.visibleCheckBox.Name = "visibleCheckBox";
            this.visibleCheckBox.Size = new System.Drawing.Size(348, 35);
            this.visibleCheckBox.TabIndex = 50;
            this.visibleCheckBox.UseVisualStyleBackColor = true;
            // 
            // visibleLabel
            // 
            this.visibleLabel.AutoSize = true;
            this.visibleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visibleLabel.Location = new System.Drawing.Point(23, 219);
            this.visibleLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.visibleLabel.Name = "visibleLabel";
            this.visibleLabel.Size = new System.Drawing.Size(220, 35);
            this.visibleLabel.TabIndex = 49;
            this.visibleLabel.Text = "Visible:";
            this.visibleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // inspectableLabel
            // 
            this.inspectableLabel.AutoSize = true;
            this.inspectableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inspectableLabel.Location = new System.Drawing.Point(23, 221);
            this.inspectableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.inspectableLabel.Name = "inspectableLabel";
            this.inspectableLabel.Size = new System.Drawing.Size(220, 38);
            this.inspectableLabel.TabIndex = 15;
            this.inspectableLabel.Text = "Inspectable:";
            this.inspectableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // inspectableCheckBox
            // 
            this.inspectableCheckBox.AutoSize = true;
            this.inspectableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inspectableCheckBox.Location = new System.Drawing.Point(106, 221);
            this.inspectableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.inspectableCheckBox.Name = "inspectableCheckBox";
            this.inspectableCheckBox.Size = new System.Drawing.Size(348, 38);
            this.inspectableCheckBox.TabIndex = 28;
            this.inspectableCheckBox.Text = "(enabled)";
            this.inspectableCheckBox.UseVisualStyleBackColor = true;
            // 
            // doubleClickableLabel
            // 
            this.doubleClickableLabel.AutoSize = true;
            this.doubleClickableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleClickableLabel.Location = new System.Drawing.Point(23, 222);
            this.doubleClickableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.doubleClickableLabel.Name = "doubleClickableLabel";
            this.doubleClickableLabel.Size = new System.Drawing.Size(220, 35);
            this.doubleClickableLabel.TabIndex = 29;
            this.doubleClickableLabel.Text = "doubleClickable:";
            this.doubleClickableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clickableCheckBox
            // 
            this.clickableCheckBox.AutoSize = true;
            this.clickableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clickableCheckBox.Location = new System.Drawing.Point(106, 222);
            this.clickableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.clickableCheckBox.Name = "clickableCheckBox";
            this.clickableCheckBox.Size = new System.Drawing.Size(348, 35);
            this.clickableCheckBox.TabIndex = 30;
            this.clickableCheckBox.UseVisualStyleBackColor = true;
            // 
            // clickableLabel
            // 
            this.clickableLabel.AutoSize = true;
            this.clickableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clickableLabel.Location = new System.Drawing.Point(23, 223);
            this.clickableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.clickableLabel.Name = "clickableLabel";
            this.clickableLabel.Size = new System.Drawing.Size(220, 35);
            this.clickableLabel.TabIndex = 23;
            this.clickableLabel.Text = "Clickable:";
            this.clickableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // doubleClickableCheckBox
            // 
            this.doubleClickableCheckBox.AutoSize = true;
            this.doubleClickableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleClickableCheckBox.Location = new System.Drawing.Point(106, 223);
            this.doubleClickableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.doubleClickableCheckBox.Name = "doubleClickableCheckBox";
            this.doubleClickableCheckBox.Size = new System.Drawing.Size(348, 35);
            this.doubleClickableCheckBox.TabIndex = 31;
            this.doubleClickableCheckBox.UseVisualStyleBackColor = true;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Image = global::Calvobex.GoogleMap.Properties.Resources.check;
            this.applyButton.Location = new System.Drawing.Point(349, 161);
            this.applyButton.Margin = new System.Windows.Forms.Padding(4);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(134, 47);
            this.applyButton.TabIndex = 33;
            this.applyButton.Text = "Apply";
            this.applyButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.applyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.applyButton.UseVisualStyleBackColor = true;
            // 
            // asyncErrorLabel
            // 
            this.asyncErrorLabel.AutoSize = true;
            this.attributesAndSettingsTableLayoutPanel.SetColumnSpan(this.asyncErrorLabel, 3);
            this.asyncErrorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.asyncErrorLabel.ForeColor = System.Drawing.Color.Red;
            this.asyncErrorLabel.Location = new System.Drawing.Point(23, 224);
            this.asyncErrorLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.asyncErrorLabel.Name = "asyncErrorLabel";
            this.asyncErrorLabel.Size = new System.Drawing.Size(703, 35);
            this.asyncErrorLabel.TabIndex = 53;
            this.asyncErrorLabel.Text = "ERROR";
            this.asyncErrorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingsTabControl
            // 
            this.attributesAndSettingsTableLayoutPanel.SetColumnSpan(this.settingsTabControl, 3);
            this.settingsTabControl.Controls.Add(this.displaySettingsTabPage);
            this.settingsTabControl.Controls.Add(this.highlightTabPage);
            this.settingsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsTabControl.Location = new System.Drawing.Point(4, 4);
            this.settingsTabControl.Margin = new System.Windows.Forms.Padding(4);
            this.settingsTabControl.Name = "settingsTabControl";
            this.settingsTabControl.SelectedIndex = 0;
            this.settingsTabControl.Size = new System.Drawing.Size(591, 205);
            this.settingsTabControl.TabIndex = 54;
            // 
            // displaySettingsTabPage
            // 
            this.displaySettingsTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.displaySettingsTabPage.Controls.Add(this.displaySettingsControl);
            this.displaySettingsTabPage.Location = new System.Drawing.Point(4, 29);
            this.displaySettingsTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.displaySettingsTabPage.Name = "displaySettingsTabPage";
            this.displaySettingsTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.displaySettingsTabPage.Size = new System.Drawing.Size(583, 172);
            this.displaySettingsTabPage.TabIndex = 0;
            this.displaySettingsTabPage.Text = "Display settings";
            // 
            // displaySettingsControl
            // 
            this.displaySettingsControl.DisplaySettings = new Calvobex.GoogleMap.DisplaySettings.RectangleDisplaySettings() {
                FillOpacity = 0.8,
                StrokeOpacity = 0.2,
                StrokeWeight = 4
            };
            this.displaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.displaySettingsControl.Location = new System.Drawing.Point(4, 4);
            this.displaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
            this.displaySettingsControl.Name = "displaySettingsControl";
            this.displaySettingsControl.Size = new System.Drawing.Size(577, 166);
            this.displaySettingsControl.TabIndex = 0;
            this.displaySettingsControl.Title = "";
            // 
            // highlightTabPage
            // 
            this.highlightTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.highlightTabPage.Controls.Add(this.highlightDisplaySettingsControl);
            this.highlightTabPage.Location = new System.Drawing.Point(4, 29);
            this.highlightTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.highlightTabPage.Name = "highlightTabPage";
            this.highlightTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.highlightTabPage.Size = new System.Drawing.Size(583, 172);
            this.highlightTabPage.TabIndex = 1;
            this.highlightTabPage.Text = "Highlighting settings";
            // 
            // draggableLabel
            // 
            this.draggableLabel.AutoSize = true;
            this.draggableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.draggableLabel.Location = new System.Drawing.Point(23, 229);
            this.draggableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.draggableLabel.Name = "draggableLabel";
            this.draggableLabel.Size = new System.Drawing.Size(220, 35);
            this.draggableLabel.TabIndex = 55;
            this.draggableLabel.Text = "Draggable:";
            this.draggableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // draggableCheckBox
            // 
            this.draggableCheckBox.AutoSize = true;
            this.attributesAndSettingsTableLayoutPanel.SetColumnSpan(this.draggableCheckBox, 2);
            this.draggableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.draggableCheckBox.Location = new System.Drawing.Point(106, 229);
            this.draggableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.draggableCheckBox.Name = "draggableCheckBox";
            this.draggableCheckBox.Size = new System.Drawing.Size(589, 35);
            this.draggableCheckBox.TabIndex = 56;
            this.draggableCheckBox.UseVisualStyleBackColor = true;
            // 
            // editableLabel
            // 
            this.editableLabel.AutoSize = true;
            this.editableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editableLabel.Location = new System.Drawing.Point(23, 231);
            this.editableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.editableLabel.Name = "editableLabel";
            this.editableLabel.Size = new System.Drawing.Size(220, 35);
            this.editableLabel.TabIndex = 57;
            this.editableLabel.Text = "Editable:";
            this.editableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editableCheckBox
            // 
            this.editableCheckBox.AutoSize = true;
            this.attributesAndSettingsTableLayoutPanel.SetColumnSpan(this.editableCheckBox, 2);
            this.editableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editableCheckBox.Location = new System.Drawing.Point(106, 231);
            this.editableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.editableCheckBox.Name = "editableCheckBox";
            this.editableCheckBox.Size = new System.Drawing.Size(589, 35);
            this.editableCheckBox.TabIndex = 58;
            this.editableCheckBox.UseVisualStyleBackColor = true;
            // 
            // showInformationButton
            // 
            this.showInformationButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showInformationButton.Image = global::Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
            this.showInformationButton.Location = new System.Drawing.Point(589, 161);
            this.showInformationButton.Margin = new System.Windows.Forms.Padding(4);
            this.showInformationButton.Name = "showInformationButton";
            this.showInformationButton.Size = new System.Drawing.Size(134, 47);
            this.showInformationButton.TabIndex = 61;
            this.showInformationButton.Text = "Show info";
            this.showInformationButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.showInformationButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.showInformationButton.UseVisualStyleBackColor = true;
            // 
            // attributesAndSettingsTableLayoutPanel
            // 
            this.attributesAndSettingsTableLayoutPanel.ColumnCount = 3;
            this.attributesAndSettingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.attributesAndSettingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.attributesAndSettingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.editableCheckBox, 1, 6);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.showInformationButton, 2, 10);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.draggableCheckBox, 1, 5);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.zIndexLabel, 0, 7);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.zIndexTextBox, 1, 7);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.editableLabel, 0, 6);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.asyncErrorLabel, 0, 8);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.draggableLabel, 0, 5);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.settingsTabControl, 0, 0);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.inspectableLabel, 0, 1);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.visibleCheckBox, 1, 4);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.clickableLabel, 0, 2);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.inspectableCheckBox, 1, 1);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.visibleLabel, 0, 4);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.applyButton, 1, 10);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.clickableCheckBox, 1, 2);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.doubleClickableCheckBox, 1, 3);
            this.attributesAndSettingsTableLayoutPanel.Controls.Add(this.doubleClickableLabel, 0, 3);
            this.attributesAndSettingsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attributesAndSettingsTableLayoutPanel.Location = new System.Drawing.Point(4, 36);
            this.attributesAndSettingsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this.attributesAndSettingsTableLayoutPanel.Name = "attributesAndSettingsTableLayoutPanel";
            this.attributesAndSettingsTableLayoutPanel.RowCount = 11;
            this.attributesAndSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.attributesAndSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.attributesAndSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.attributesAndSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.attributesAndSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.attributesAndSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.attributesAndSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.attributesAndSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.attributesAndSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.attributesAndSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.attributesAndSettingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.attributesAndSettingsTableLayoutPanel.Size = new System.Drawing.Size(701, 736);
            this.attributesAndSettingsTableLayoutPanel.TabIndex = 0;
            // 
            // zIndexLabel
            // 
            this.zIndexLabel.AutoSize = true;
            this.zIndexLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zIndexLabel.Location = new System.Drawing.Point(23, 232);
            this.zIndexLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.zIndexLabel.Name = "zIndexLabel";
            this.zIndexLabel.Size = new System.Drawing.Size(220, 37);
            this.zIndexLabel.TabIndex = 59;
            this.zIndexLabel.Text = "Default highlight settings:";
            this.zIndexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // zIndexTextBox
            // 
            this.attributesAndSettingsTableLayoutPanel.SetColumnSpan(this.zIndexTextBox, 2);
            this.zIndexTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zIndexTextBox.Location = new System.Drawing.Point(233, 234);
            this.zIndexTextBox.Name = "zIndexTextBox";
            this.zIndexTextBox.Size = new System.Drawing.Size(223, 22);
            this.zIndexTextBox.TabIndex = 62;
            // 
            // boldGroupBox
            // 
            this.boldGroupBox.Controls.Add(this.attributesAndSettingsTableLayoutPanel);
            this.boldGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boldGroupBox.Location = new System.Drawing.Point(1, 1);
            this.boldGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.boldGroupBox.Name = "boldGroupBox";
            this.boldGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.boldGroupBox.Size = new System.Drawing.Size(709, 776);
            this.boldGroupBox.TabIndex = 1;
            this.boldGroupBox.TabStop = false;
            this.boldGroupBox.Text = "Rectangle layer";
            // 
            // highlightDisplaySettingsControl
            // 
            this.highlightDisplaySettingsControl.DisplaySettings = new Calvobex.GoogleMap.DisplaySettings.RectangleDisplaySettings() {
                FillOpacity = 0.8,
                StrokeOpacity = 0.2,
                StrokeWeight = 4
            };
            this.highlightDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.highlightDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
            this.highlightDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
            this.highlightDisplaySettingsControl.Name = "highlightDisplaySettingsControl";
            this.highlightDisplaySettingsControl.Size = new System.Drawing.Size(577, 166);
            this.highlightDisplaySettingsControl.TabIndex = 0;
            this.highlightDisplaySettingsControl.Title = "";
            // 
            // RectangleLayerPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.boldGroupBox);
            this.Name = "RectangleLayerPropertiesControl";
            this.Size = new System.Drawing.Size(709, 776);
            this.settingsTabControl.ResumeLayout(false);
            this.displaySettingsTabPage.ResumeLayout(false);
            this.highlightTabPage.ResumeLayout(false);
            this.attributesAndSettingsTableLayoutPanel.ResumeLayout(false);
            this.attributesAndSettingsTableLayoutPanel.PerformLayout();
            this.boldGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Indicates that async operation is done but fails.
        /// </summary>
        private Label asyncErrorLabel;

        /// <summary>
        /// Label for <see cref="visibleCheckBox"/>
        /// </summary>
        private Label visibleLabel;

        /// <summary>
        /// Indicates whether layer is visible.
        /// </summary>
        private CheckBox visibleCheckBox;

        /// <summary>
        /// Label for <see cref="inspectableCheckBox"/>
        /// </summary>
        private Label inspectableLabel;

        /// <summary>
        /// Indicates whether layer is inspectable.
        /// </summary>
        private CheckBox inspectableCheckBox;

        /// <summary>
        /// Label for <see cref="clickableCheckBox"/>
        /// </summary>
        private Label clickableLabel;

        /// <summary>
        /// Indicates whether layer is clickable.
        /// </summary>
        private CheckBox clickableCheckBox;

        /// <summary>
        /// Check to save and apply changes
        /// </summary>
        private Button applyButton;

        /// <summary>
        /// Table layout for checkbox and labels in this control.
        /// </summary>
        private TableLayoutPanel attributesAndSettingsTableLayoutPanel;

        /// <summary>
        /// Indicates whether layer is doubleClickable.
        /// </summary>
        private CheckBox doubleClickableCheckBox;

        /// <summary>
        /// Label for <see cref="doubleClickableCheckBox"/>
        /// </summary>
        private Label doubleClickableLabel;

        /// <summary>
        /// Label for <see cref="draggableCheckBox"/>
        /// </summary>
        private Label draggableLabel;

        /// <summary>
        /// Indicates whether layer is draggable.
        /// </summary>
        private CheckBox draggableCheckBox;

        /// <summary>
        /// Label for <see cref="editableCheckBox"/>
        /// </summary>
        private Label editableLabel;

        /// <summary>
        /// Indicates whether layer is editable.
        /// </summary>
        private CheckBox editableCheckBox;

        /// <summary>
        /// Shows full layer information
        /// </summary>
        private Button showInformationButton;

        /// <summary>
        /// Label for <see cref="zIndexTextBox"/>
        /// </summary>
        private Label zIndexLabel;

        /// <summary>
        /// Numeric z-index value.
        /// </summary>
        private TextBox zIndexTextBox;

        /// <summary>
        /// Outer group box
        /// </summary>
        private GroupBox boldGroupBox;

        /// <summary>
        /// Tab control for settings sub-contents
        /// </summary>
        private TabControl settingsTabControl;

        /// <summary>
        /// Tab page for <see cref="displaySettingsControl"/>
        /// </summary>
        private TabPage displaySettingsTabPage;

        /// <summary>
        /// Sets for display settings of each feature in the layer.
        /// </summary>
        private RectangleDisplaySettingsControl displaySettingsControl;

        /// <summary>
        /// Tab page for <see cref="highlightDisplaySettingsControl"/>
        /// </summary>
        private TabPage highlightTabPage;

        /// <summary>
        /// Sets for display settings of each feature on highlight in the layer.
        /// </summary>
        private RectangleDisplaySettingsControl highlightDisplaySettingsControl;

        #endregion

        #endregion
    }
}
