/*
 * A WinForms user control for viewing and editing an icon layer's settings. Assigning a layer
 * copies its flags, z-index and two sets of icon display settings into check boxes, a text box and
 * two nested settings editors. Any user edit restores the apply button's caption. Apply checks
 * that the draw-order text is a non-negative integer, saves both nested editors, writes every
 * value back to the layer and raises LayerPropertiesChanged. Reset reloads from the layer, and the
 * updatingControls flag keeps the change handlers quiet while values are loaded.
 */
using System;
using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.Properties;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    /// <summary>
    /// User control to collect and set properties of IconLayer instances.
    /// </summary>
    public class IconLayerPropertiesControl: UserControl
    {
        #region Events

        /// <summary>
        /// Occurs when the layer display settings 
        /// have been changed.
        /// </summary>
        public event EventHandler LayerPropertiesChanged;

        #endregion

        #region Private fields and constants

        /// <summary>
        /// Caption put back on the apply button after a load or a user edit. A save clears it to
        /// empty, so the button shows only its image until the next edit or reload.
        /// </summary>
        private const string CHECK_LAYER_PROPERTIES_TEXT = "Apply";
        /// <summary>
        /// Layer being edited. When it is null, load and apply only clear the error label and leave
        /// every control as it was.
        /// </summary>
        private IconLayer layer = null;
        /// <summary>
        /// True only while LoadLayerProperties writes into the controls, so the change handlers can
        /// ignore those programmatic changes.
        /// </summary>
        private bool updatingControls = false;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Public properties

        /// <summary>
        /// Write-only. Assigning a layer immediately loads its values into the controls, so the
        /// controls always reflect the last layer assigned.
        /// </summary>
        public IconLayer Layer
        {
            set
            {
                layer = value;
                LoadLayerProperties();
            }
        }

        /// <summary>
        /// Gets the title of this IconLayerPropertiesControl.
        /// </summary>
        public string Title
        {
            // Returns the group box caption, which InitializeComponent sets to "Layer Properties".
            get { return groupBox.Text; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the IconLayerPropertiesControl class.
        /// </summary>
        public IconLayerPropertiesControl()
        {
            // Must run before the handler wiring below, because it creates every control those
            // handlers attach to.
            InitializeComponent();
            // Every editing control, including both nested settings editors, routes its change
            // event to one handler that only restores the apply button caption.
            layerIdTextBox.TextChanged += new
                System.EventHandler(EnableCheckIconLayerPropertiesButton);
            // The button captioned Reset reloads the layer and discards unsaved edits.
            checkIconLayerPropertiesButton.Click += new
                System.EventHandler(CheckIconLayerPropertiesButton_Click);
            applyLayerPropertiesButton.Click += new
                System.EventHandler(ApplyLayerPropertiesButton_Click);
            highlightDisplaySettingsControl.DisplaySettingsChanged 
                += EnableCheckIconLayerPropertiesButton;
            displaySettingsControl.DisplaySettingsChanged 
                += EnableCheckIconLayerPropertiesButton;
            updatingControls = false;
            visibleCheckBox.CheckedChanged += new 
                System.EventHandler(EnableCheckIconLayerPropertiesButton);
            showDescriptionInBalloonCheckBox.CheckedChanged += new
                System.EventHandler(EnableCheckIconLayerPropertiesButton);
            destinationGlobeCheckBox.CheckedChanged += new 
                System.EventHandler(EnableCheckIconLayerPropertiesButton);
            inspectableCheckBox.CheckedChanged += new 
                System.EventHandler(EnableCheckIconLayerPropertiesButton);
            doubleClickableCheckBox.CheckedChanged += new 
                System.EventHandler(EnableCheckIconLayerPropertiesButton);
            draggableCheckBox.CheckedChanged += new 
                System.EventHandler(EnableCheckIconLayerPropertiesButton);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Copies each layer property into its control. The flag is raised first so the resulting
        /// change events do not count as user edits.
        /// </summary>
        private void LoadLayerProperties()
        {
            checkErrorLabel.Text = "";
            if (layer == null)
            {
                checkErrorLabel.Text = "";
                return;
            }
            updatingControls = true;
            // The layer's Clickable value is bound to destinationGlobeCheckBox, the check box in
            // the row labelled Clickable.
            destinationGlobeCheckBox.Checked = layer.Clickable;
            inspectableCheckBox.Checked = layer.Inspectable;
            // The z-index appears as text in the box labelled Draw Order, which apply later parses
            // back.
            layerIdTextBox.Text = layer.ZIndex.ToString();
            doubleClickableCheckBox.Checked = layer.DoubleClickable;
            highlightDisplaySettingsControl.DisplaySettings =
                layer.HighlightDisplaySettings;
            draggableCheckBox.Checked = layer.Draggable;
            visibleCheckBox.Checked = layer.Visible;
            showDescriptionInBalloonCheckBox.Checked = 
                layer.ShowDescription;
            displaySettingsControl.DisplaySettings = 
                layer.DisplaySettings;
            applyLayerPropertiesButton.Text = CHECK_LAYER_PROPERTIES_TEXT;
            updatingControls = false;
        }

        #endregion

        #region Callbacks

        private void EnableCheckIconLayerPropertiesButton(object sender,
            System.EventArgs e)
        {
            if (updatingControls)
            {
                return;
            }
            applyLayerPropertiesButton.Text = CHECK_LAYER_PROPERTIES_TEXT;
        }

        /// <summary>
        /// Validates before touching the layer. For example, "" gives "You must enter an ID.",
        /// while both "abc" (the parse fails) and "-3" (negative) give the whole-number message; in
        /// each case the text becomes "1" and the layer is unchanged. "0" is accepted.
        /// </summary>
        private void ApplyLayerPropertiesButton_Click(object sender,
            System.EventArgs e)
        {
            checkErrorLabel.Text = "";
            if (layer == null)
            {
                checkErrorLabel.Text = "";
                return;
            }
            if (string.IsNullOrEmpty(layerIdTextBox.Text))
            {
                checkErrorLabel.Text = "You must enter an ID.";
                // Replacing the text raises TextChanged, and because updatingControls is false,
                // this also restores the apply caption.
                layerIdTextBox.Text = "1";
                return;
            }
            if (!int.TryParse(layerIdTextBox.Text, out var id))
            {
                checkErrorLabel.Text = "ID must be a whole number.";
                layerIdTextBox.Text = "1";
                return;
            }
            if (id < 0)
            {
                checkErrorLabel.Text = "ID must be a whole number.";
                layerIdTextBox.Text = "1";
                return;
            }
            // If a nested save or a layer setter throws, its message appears in the error label.
            // Properties assigned before the throw stay on the layer, and the event is not raised.
            try
            {
                applyLayerPropertiesButton.Text = "";
                // Each nested editor must first push its UI into its DisplaySettings, or the layer
                // would receive the values from before the edits.
                displaySettingsControl.SaveDisplaySettingsFromUi();
                highlightDisplaySettingsControl.SaveDisplaySettingsFromUi();
                layer.DisplaySettings = 
                    displaySettingsControl.DisplaySettings;
                layer.HighlightDisplaySettings = 
                    highlightDisplaySettingsControl.DisplaySettings;
                layer.ShowDescription = showDescriptionInBalloonCheckBox.Checked;
                layer.Inspectable = inspectableCheckBox.Checked;
                layer.Clickable = destinationGlobeCheckBox.Checked;
                layer.DoubleClickable = doubleClickableCheckBox.Checked;
                layer.Visible = visibleCheckBox.Checked;
                layer.Draggable = draggableCheckBox.Checked;
                layer.ZIndex = id;
                // Raised only after every property, ending with ZIndex, has been assigned without
                // an exception.
                LayerPropertiesChanged?.Invoke(this,
                    new System.EventArgs());
            }
            catch (Exception ex)
            {
                checkErrorLabel.Text = ex.Message;
            }
        }

        /// <summary>
        /// Discards any unsaved edits by reloading from the current layer, or only clears the error
        /// label when no layer is set.
        /// </summary>
        private void CheckIconLayerPropertiesButton_Click(object sender, 
            EventArgs e)
        {
            this.LoadLayerProperties();
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base class release the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component designer generated code
        /// <summary>
        /// Builds a three-column table. The tab control of display and highlight editors spans row
        /// 0, the label and check box pairs fill rows 1 to 7, the red error label spans row 8, and
        /// Apply and Reset sit in row 10. Each nested editor starts with its own new
        /// IconDisplaySettings until a layer is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            Calvobex.GoogleMap.DisplaySettings.Markers.IconDisplaySettings 
                iconDisplaySettings1 = 
                    new Calvobex.GoogleMap.DisplaySettings.Markers.
                        IconDisplaySettings();
            Calvobex.GoogleMap.DisplaySettings.Markers.IconDisplaySettings 
                iconDisplaySettings2 = 
                    new Calvobex.GoogleMap.DisplaySettings.Markers.
                        IconDisplaySettings();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.table = new System.Windows.Forms.TableLayoutPanel();
            this.sklVisibleLabel = new System.Windows.Forms.Label();
            this.showDescriptionInBalloonLabel = new System.Windows.Forms.Label();
            this.showDescriptionInBalloonCheckBox = new System.Windows.Forms.CheckBox();
            this.inspectableCheckBoxLabel = new System.Windows.Forms.Label();
            this.inspectableCheckBox = new System.Windows.Forms.CheckBox();
            this.clickableLabel = new System.Windows.Forms.Label();
            this.destinationGlobeCheckBox = new System.Windows.Forms.CheckBox();
            this.doubleClickableLabel = new System.Windows.Forms.Label();
            this.doubleClickableCheckBox = new System.Windows.Forms.CheckBox();
            this.applyLayerPropertiesButton = new System.Windows.Forms.Button();
            this.checkErrorLabel = new System.Windows.Forms.Label();
            this.checkIconLayerPropertiesButton = new System.Windows.Forms.Button();
            this.layerDraggableLabel = new System.Windows.Forms.Label();
            this.draggableCheckBox = new System.Windows.Forms.CheckBox();
            this.layerOrderLabel = new System.Windows.Forms.Label();
            this.layerIdTextBox = new System.Windows.Forms.TextBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.displaySettingsTabPage = new System.Windows.Forms.TabPage();
            this.highlightDisplaySettingsTabPage = new System.Windows.Forms.TabPage();
            this.displaySettingsControl =
                new Calvobex.GoogleMap.DisplaySettings.GUI.
                    IconDisplaySettingsControl();
            this.highlightDisplaySettingsControl =
                new Calvobex.GoogleMap.DisplaySettings.GUI.
                    IconDisplaySettingsControl();
            this.visibleCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            this.table.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.displaySettingsTabPage.SuspendLayout();
            this.highlightDisplaySettingsTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.table);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Location = new System.Drawing.Point(7, 6);
            this.groupBox.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox.Name = "groupBox";
            this.groupBox.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox.Size = new System.Drawing.Size(380, 383);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Layer Properties";
            // 
            // table
            // 
            this.table.ColumnCount = 3;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(
                System.Windows.Forms.SizeType.Percent, 50F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.table.Controls.Add(this.sklVisibleLabel, 0, 5);
            this.table.Controls.Add(this.showDescriptionInBalloonLabel, 0, 1);
            this.table.Controls.Add(this.showDescriptionInBalloonCheckBox, 1, 1);
            this.table.Controls.Add(this.inspectableCheckBoxLabel, 0, 2);
            this.table.Controls.Add(this.inspectableCheckBox, 1, 2);
            this.table.Controls.Add(this.clickableLabel, 0, 3);
            this.table.Controls.Add(this.destinationGlobeCheckBox, 1, 3);
            this.table.Controls.Add(this.doubleClickableLabel, 0, 4);
            this.table.Controls.Add(this.doubleClickableCheckBox, 1, 4);
            this.table.Controls.Add(this.applyLayerPropertiesButton, 0, 10);
            this.table.Controls.Add(this.checkErrorLabel, 0, 8);
            this.table.Controls.Add(this.checkIconLayerPropertiesButton, 2, 10);
            this.table.Controls.Add(this.layerDraggableLabel, 0, 6);
            this.table.Controls.Add(this.draggableCheckBox, 1, 6);
            this.table.Controls.Add(this.layerOrderLabel, 0, 7);
            this.table.Controls.Add(this.layerIdTextBox, 1, 7);
            this.table.Controls.Add(this.tabControl, 0, 0);
            this.table.Controls.Add(this.visibleCheckBox, 1, 5);
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.Location = new System.Drawing.Point(4, 36);
            this.table.Margin = new System.Windows.Forms.Padding(4);
            this.table.Name = "table";
            this.table.RowCount = 23;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add
                (new System.Windows.Forms.RowStyle
                    (System.Windows.Forms.SizeType.Percent, 50F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.table.RowStyles.Add
                (new System.Windows.Forms.RowStyle
                    (System.Windows.Forms.SizeType.Absolute, 10F));
            this.table.RowStyles.Add
                (new System.Windows.Forms.RowStyle
                    (System.Windows.Forms.SizeType.Absolute, 10F));
            this.table.RowStyles.Add
                (new System.Windows.Forms.RowStyle
                    (System.Windows.Forms.SizeType.Absolute, 10F));
            this.table.RowStyles.Add
                (new System.Windows.Forms.RowStyle
                    (System.Windows.Forms.SizeType.Absolute, 10F));
            this.table.Size = new System.Drawing.Size(372, 343);
            this.table.TabIndex = 2;
            // 
            // sklVisibleLabel
            // 
            this.sklVisibleLabel.AutoSize = true;
            this.sklVisibleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sklVisibleLabel.Location = new System.Drawing.Point(23, 247);
            this.sklVisibleLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.sklVisibleLabel.Name = "sklVisibleLabel";
            this.sklVisibleLabel.Size = new System.Drawing.Size(166, 19);
            this.sklVisibleLabel.TabIndex = 33;
            this.sklVisibleLabel.Text = "Visible";
            this.sklVisibleLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // showDescriptionInBalloonLabel
            // 
            this.showDescriptionInBalloonLabel.AutoSize = true;
            this.showDescriptionInBalloonLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showDescriptionInBalloonLabel.Location = new System.Drawing.Point(23, 139);
            this.showDescriptionInBalloonLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.showDescriptionInBalloonLabel.Name = "showDescriptionInBalloonLabel";
            this.showDescriptionInBalloonLabel.Size = new System.Drawing.Size(166, 19);
            this.showDescriptionInBalloonLabel.TabIndex = 6;
            this.showDescriptionInBalloonLabel.Text = "Show the description in a balloon.";
            this.showDescriptionInBalloonLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // showDescriptionInBalloonCheckBox
            // 
            this.showDescriptionInBalloonCheckBox.AutoSize = true;
            this.table.SetColumnSpan
                (this.showDescriptionInBalloonCheckBox, 2);
            this.showDescriptionInBalloonCheckBox.Dock = 
                System.Windows.Forms.DockStyle.Fill;
            this.showDescriptionInBalloonCheckBox.Location = 
                new System.Drawing.Point(216, 139);
            this.showDescriptionInBalloonCheckBox.Margin =
                new System.Windows.Forms.Padding(4);
            this.showDescriptionInBalloonCheckBox.Name = 
                "showDescriptionInBalloonCheckBox";
            this.showDescriptionInBalloonCheckBox.Size =
                new System.Drawing.Size(152, 19);
            this.showDescriptionInBalloonCheckBox.TabIndex = 7;
            this.showDescriptionInBalloonCheckBox.Text = "Yes";
            this.showDescriptionInBalloonCheckBox.UseVisualStyleBackColor = true;
            // 
            // inspectableCheckBoxLabel
            // 
            this.inspectableCheckBoxLabel.AutoSize = true;
            this.inspectableCheckBoxLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inspectableCheckBoxLabel.Location = new System.Drawing.Point(23, 166);
            this.inspectableCheckBoxLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.inspectableCheckBoxLabel.Name = "inspectableCheckBoxLabel";
            this.inspectableCheckBoxLabel.Size = new System.Drawing.Size(166, 19);
            this.inspectableCheckBoxLabel.TabIndex = 8;
            this.inspectableCheckBoxLabel.Text = "Inspectable";
            this.inspectableCheckBoxLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // inspectableCheckBox
            // 
            this.inspectableCheckBox.AutoSize = true;
            this.table.SetColumnSpan(this.inspectableCheckBox, 2);
            this.inspectableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inspectableCheckBox.Location = new System.Drawing.Point(216, 166);
            this.inspectableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.inspectableCheckBox.Name = "inspectableCheckBox";
            this.inspectableCheckBox.Size = new System.Drawing.Size(152, 19);
            this.inspectableCheckBox.TabIndex = 29;
            this.inspectableCheckBox.Text = "Yes";
            this.inspectableCheckBox.UseVisualStyleBackColor = true;
            // 
            // clickableLabel
            // 
            this.clickableLabel.AutoSize = true;
            this.clickableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clickableLabel.Location = new System.Drawing.Point(23, 193);
            this.clickableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.clickableLabel.Name = "clickableLabel";
            this.clickableLabel.Size = new System.Drawing.Size(166, 19);
            this.clickableLabel.TabIndex = 10;
            this.clickableLabel.Text = "Clickable";
            this.clickableLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // destinationGlobeCheckBox
            // 
            this.destinationGlobeCheckBox.AutoSize = true;
            this.table.SetColumnSpan(this.destinationGlobeCheckBox, 2);
            this.destinationGlobeCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.destinationGlobeCheckBox.Location = new System.Drawing.Point(216, 193);
            this.destinationGlobeCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.destinationGlobeCheckBox.Name = "destinationGlobeCheckBox";
            this.destinationGlobeCheckBox.Size = new System.Drawing.Size(152, 19);
            this.destinationGlobeCheckBox.TabIndex = 23;
            this.destinationGlobeCheckBox.Text = "Yes";
            this.destinationGlobeCheckBox.UseVisualStyleBackColor = true;
            // 
            // doubleClickableLabel
            // 
            this.doubleClickableLabel.AutoSize = true;
            this.doubleClickableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleClickableLabel.Location = new System.Drawing.Point(23, 220);
            this.doubleClickableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.doubleClickableLabel.Name = "doubleClickableLabel";
            this.doubleClickableLabel.Size = new System.Drawing.Size(166, 19);
            this.doubleClickableLabel.TabIndex = 31;
            this.doubleClickableLabel.Text = "Double Clickable";
            this.doubleClickableLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // doubleClickableCheckBox
            // 
            this.doubleClickableCheckBox.AutoSize = true;
            this.table.SetColumnSpan(this.doubleClickableCheckBox, 2);
            this.doubleClickableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleClickableCheckBox.Location = new System.Drawing.Point(216, 220);
            this.doubleClickableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.doubleClickableCheckBox.Name = "doubleClickableCheckBox";
            this.doubleClickableCheckBox.Size = new System.Drawing.Size(152, 19);
            this.doubleClickableCheckBox.TabIndex = 32;
            this.doubleClickableCheckBox.Text = "Yes";
            this.doubleClickableCheckBox.UseVisualStyleBackColor = true;
            // 
            // applyLayerPropertiesButton
            // 
            this.applyLayerPropertiesButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.applyLayerPropertiesButton.Image = global::Calvobex.GoogleMap.Properties.Resources.ResourceBitmapC;
            this.applyLayerPropertiesButton.Location = new System.Drawing.Point(96, 286);
            this.applyLayerPropertiesButton.Margin = new System.Windows.Forms.Padding(4);
            this.applyLayerPropertiesButton.Name = "applyLayerPropertiesButton";
            this.applyLayerPropertiesButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.applyLayerPropertiesButton.Size = new System.Drawing.Size(135, 47);
            this.applyLayerPropertiesButton.TabIndex = 37;
            this.applyLayerPropertiesButton.Text = "Apply";
            this.applyLayerPropertiesButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.applyLayerPropertiesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.applyLayerPropertiesButton.UseVisualStyleBackColor = true;
            // 
            // checkErrorLabel
            // 
            this.checkErrorLabel.AutoSize = true;
            this.table.SetColumnSpan(this.checkErrorLabel, 3);
            this.checkErrorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkErrorLabel.ForeColor = System.Drawing.Color.Red;
            this.checkErrorLabel.Location = new System.Drawing.Point(4, 243);
            this.checkErrorLabel.Margin = new System.Windows.Forms.Padding(4);
            this.checkErrorLabel.Name = "checkErrorLabel";
            this.checkErrorLabel.Size = new System.Drawing.Size(364, 35);
            this.checkErrorLabel.TabIndex = 37;
            this.checkErrorLabel.Text = "label13";
            this.checkErrorLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // checkIconLayerPropertiesButton
            // 
            this.checkIconLayerPropertiesButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkIconLayerPropertiesButton.Image = global::Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
            this.checkIconLayerPropertiesButton.Location = new System.Drawing.Point(233, 286);
            this.checkIconLayerPropertiesButton.Margin = new System.Windows.Forms.Padding(4);
            this.checkIconLayerPropertiesButton.Name = "checkIconLayerPropertiesButton";
            this.checkIconLayerPropertiesButton.Size = new System.Drawing.Size(135, 47);
            this.checkIconLayerPropertiesButton.TabIndex = 38;
            this.checkIconLayerPropertiesButton.Text = "Reset";
            this.checkIconLayerPropertiesButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkIconLayerPropertiesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkIconLayerPropertiesButton.UseVisualStyleBackColor = true;
            // 
            // layerDraggableLabel
            // 
            this.layerDraggableLabel.AutoSize = true;
            this.layerDraggableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerDraggableLabel.Location = new System.Drawing.Point(23, 274);
            this.layerDraggableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.layerDraggableLabel.Name = "layerDraggableLabel";
            this.layerDraggableLabel.Size = new System.Drawing.Size(166, 19);
            this.layerDraggableLabel.TabIndex = 28;
            this.layerDraggableLabel.Text = "Draggable";
            this.layerDraggableLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // draggableCheckBox
            // 
            this.draggableCheckBox.AutoSize = true;
            this.table.SetColumnSpan(this.draggableCheckBox, 2);
            this.draggableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.draggableCheckBox.Location = new System.Drawing.Point(216, 274);
            this.draggableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.draggableCheckBox.Name = "draggableCheckBox";
            this.draggableCheckBox.Size = new System.Drawing.Size(152, 19);
            this.draggableCheckBox.TabIndex = 35;
            this.draggableCheckBox.Text = "Yes";
            this.draggableCheckBox.UseVisualStyleBackColor = true;
            // 
            // layerOrderLabel
            // 
            this.layerOrderLabel.AutoSize = true;
            this.layerOrderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerOrderLabel.Location = new System.Drawing.Point(23, 301);
            this.layerOrderLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.layerOrderLabel.Name = "layerOrderLabel";
            this.layerOrderLabel.Size = new System.Drawing.Size(166, 23);
            this.layerOrderLabel.TabIndex = 7;
            this.layerOrderLabel.Text = "Draw Order";
            this.layerOrderLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // layerIdTextBox
            // 
            this.table.SetColumnSpan(this.layerIdTextBox, 2);
            this.layerIdTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerIdTextBox.Location = new System.Drawing.Point(216, 301);
            this.layerIdTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.layerIdTextBox.Name = "layerIdTextBox";
            this.layerIdTextBox.Size = new System.Drawing.Size(152, 23);
            this.layerIdTextBox.TabIndex = 36;
            // 
            // tabControl
            // 
            this.table.SetColumnSpan(this.tabControl, 3);
            this.tabControl.Controls.Add(this.displaySettingsTabPage);
            this.tabControl.Controls.Add(this.highlightDisplaySettingsTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(4, 4);
            this.tabControl.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(364, 127);
            this.tabControl.TabIndex = 3;
            // 
            // displaySettingsTabPage
            // 
            this.displaySettingsTabPage.Controls.Add(this.displaySettingsControl);
            this.displaySettingsTabPage.Location = new System.Drawing.Point(4, 26);
            this.displaySettingsTabPage.Name = "displaySettingsTabPage";
            this.displaySettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.displaySettingsTabPage.Size = new System.Drawing.Size(356, 97);
            this.displaySettingsTabPage.TabIndex = 0;
            this.displaySettingsTabPage.Text = "Display Settings";
            this.displaySettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // highlightDisplaySettingsTabPage
            // 
            this.highlightDisplaySettingsTabPage.Controls.Add(this.highlightDisplaySettingsControl);
            this.highlightDisplaySettingsTabPage.Location = new System.Drawing.Point(4, 26);
            this.highlightDisplaySettingsTabPage.Name = "highlightDisplaySettingsTabPage";
            this.highlightDisplaySettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.highlightDisplaySettingsTabPage.Size = new System.Drawing.Size(356, 97);
            this.highlightDisplaySettingsTabPage.TabIndex = 1;
            this.highlightDisplaySettingsTabPage.Text = "Highlight Display Settings";
            this.highlightDisplaySettingsTabPage.UseVisualStyleBackColor = true;
            // 
            // displaySettingsControl
            // 
            iconDisplaySettings1.IconImagePath = "";
            iconDisplaySettings1.TextFontFamily = "Arial";
            iconDisplaySettings1.TextFontSize = 10;
            iconDisplaySettings1.TextFontStyle = 
                System.Drawing.FontStyle.Regular;
            this.displaySettingsControl.DisplaySettings = 
                iconDisplaySettings1;
            this.displaySettingsControl.Dock = 
                System.Windows.Forms.DockStyle.Fill;
            this.displaySettingsControl.Location = 
                new System.Drawing.Point(3, 3);
            this.displaySettingsControl.Margin = 
                new System.Windows.Forms.Padding(4);
            this.displaySettingsControl.Name =
                "displaySettingsControl";
            this.displaySettingsControl.Size = 
                new System.Drawing.Size(350, 91);
            this.displaySettingsControl.TabIndex = 4;
            this.displaySettingsControl.Title = "";
            // 
            // highlightDisplaySettingsControl
            // 
            iconDisplaySettings2.IconImagePath = "";
            iconDisplaySettings2.TextFontFamily = "Arial";
            iconDisplaySettings2.TextFontSize = 10;
            iconDisplaySettings2.TextFontStyle = 
                System.Drawing.FontStyle.Regular;
            this.highlightDisplaySettingsControl.DisplaySettings =
                iconDisplaySettings2;
            this.highlightDisplaySettingsControl.Dock =
                System.Windows.Forms.DockStyle.Fill;
            this.highlightDisplaySettingsControl.Location =
                new System.Drawing.Point(3, 3);
            this.highlightDisplaySettingsControl.Margin = 
                new System.Windows.Forms.Padding(4);
            this.highlightDisplaySettingsControl.Name =
                "highlightDisplaySettingsControl";
            this.highlightDisplaySettingsControl.Size = 
                new System.Drawing.Size(350, 91);
            this.highlightDisplaySettingsControl.TabIndex = 5;
            this.highlightDisplaySettingsControl.Title = "";
            // 
            // visibleCheckBox
            // 
            this.visibleCheckBox.AutoSize = true;
            this.table.SetColumnSpan(this.visibleCheckBox, 2);
            this.visibleCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visibleCheckBox.Location = new System.Drawing.Point(216, 247);
            this.visibleCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.visibleCheckBox.Name = "visibleCheckBox";
            this.visibleCheckBox.Size = new System.Drawing.Size(152, 19);
            this.visibleCheckBox.TabIndex = 34;
            this.visibleCheckBox.Text = "Yes";
            this.visibleCheckBox.UseVisualStyleBackColor = true;
            // 
            // IconLayerPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "IconLayerPropertiesControl";
            this.Padding = 
                new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.Size = new System.Drawing.Size(394, 395);
            this.groupBox.ResumeLayout(false);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.displaySettingsTabPage.ResumeLayout(false);
            this.highlightDisplaySettingsTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Designer fields
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.TableLayoutPanel table;
        private System.Windows.Forms.Label showDescriptionInBalloonLabel;
        private System.Windows.Forms.CheckBox showDescriptionInBalloonCheckBox;
        private System.Windows.Forms.Label inspectableCheckBoxLabel;
        private System.Windows.Forms.CheckBox inspectableCheckBox;
        private System.Windows.Forms.Label clickableLabel;
        /// <summary>
        /// Check box for the layer's Clickable property, shown beside clickableLabel.
        /// </summary>
        private System.Windows.Forms.CheckBox destinationGlobeCheckBox;
        private System.Windows.Forms.Label doubleClickableLabel;
        private System.Windows.Forms.CheckBox doubleClickableCheckBox;
        private System.Windows.Forms.Button applyLayerPropertiesButton;
        private System.Windows.Forms.Label sklVisibleLabel;
        private System.Windows.Forms.Label checkErrorLabel;
        private System.Windows.Forms.Button checkIconLayerPropertiesButton;
        private System.Windows.Forms.Label layerDraggableLabel;
        private System.Windows.Forms.CheckBox draggableCheckBox;
        private System.Windows.Forms.Label layerOrderLabel;
        private System.Windows.Forms.TextBox layerIdTextBox;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage displaySettingsTabPage;
        private System.Windows.Forms.TabPage highlightDisplaySettingsTabPage;
        private IconDisplaySettingsControl displaySettingsControl;
        private IconDisplaySettingsControl highlightDisplaySettingsControl;
        private System.Windows.Forms.CheckBox visibleCheckBox;
        #endregion
    }
}
