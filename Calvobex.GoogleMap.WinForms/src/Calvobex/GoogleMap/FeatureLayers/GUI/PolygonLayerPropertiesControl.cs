/*
 * Shows the settings of one polygon layer for editing: main and highlight display settings,
 * several on/off flags and a Z-index. Assigning Layer copies the layer's values into the child
 * controls, and while that copy runs a loading flag makes the change handlers ignore the events it
 * raises. Any later edit by the user sets the apply button's caption to "Apply", which marks
 * unapplied changes. The reset button copies the layer's values in again and clears that caption.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.GUI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public partial class PolygonLayerPropertiesControl : UserControl
    {
        private const string APPLY_TEXT = "Apply";

        /// <summary>
        /// May be null, in which case the controls keep their values and only the note label
        /// reports that no layer is selected.
        /// </summary>
        private PolygonLayer layer;

        /// <summary>
        /// True only while UpdateControls writes layer values into the controls, so the change
        /// events that those writes raise are not taken as user edits.
        /// </summary>
        private bool loading;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label inspectableLabel;
        private System.Windows.Forms.CheckBox inspectableCheckBox;
        private System.Windows.Forms.Label clickableLabel;
        private System.Windows.Forms.CheckBox clickableCheckBox;
        private System.Windows.Forms.Label doubleClickableLabel;
        private System.Windows.Forms.CheckBox doubleClickableCheckBox;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Label visibleLabel;
        private System.Windows.Forms.CheckBox visibleCheckBox;
        private System.Windows.Forms.Label noteLabel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage mainTabPage;
        private Calvobex.GoogleMap.DisplaySettings.GUI.PolygonDisplaySettingsControl displaySettingsControl;
        private System.Windows.Forms.TabPage highlightTabPage;
        private Calvobex.GoogleMap.DisplaySettings.GUI.PolygonDisplaySettingsControl highlightDisplaySettingsControl;
        private System.Windows.Forms.Label draggableLabel;
        private System.Windows.Forms.CheckBox draggableCheckBox;
        private System.Windows.Forms.Label editableLabel;
        private System.Windows.Forms.CheckBox editableCheckBox;
        private System.Windows.Forms.Label zIndexLabel;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.TextBox zIndexTextBox;

        public event EventHandler LayerPropertiesChanged;

        public PolygonLayer Layer
        {
            get { return this.layer; }
            // Each assignment reloads every control from the new layer, dropping edits the user
            // has not applied.
            set
            {
                this.layer = value;

                this.UpdateControls();
            }
        }

        public PolygonLayerPropertiesControl()
        {
            // Must run first, because it creates the controls that the handlers below are attached
            // to; attaching after it also means the designer's own value assignments raise no
            // change events here.
            this.InitializeComponent();

            this.loading = false;

            this.displaySettingsControl.DisplaySettingsChanged += this.OnPropertiesChanged;

            this.inspectableCheckBox.CheckedChanged += this.OnPropertiesChanged;

            this.applyButton.Click += this.OnApplyButtonClick;

            this.zIndexTextBox.TextChanged += this.OnPropertiesChanged;

            this.visibleCheckBox.CheckedChanged += this.OnPropertiesChanged;

            this.clickableCheckBox.CheckedChanged += this.OnPropertiesChanged;

            this.highlightDisplaySettingsControl.DisplaySettingsChanged += this.OnPropertiesChanged;

            this.doubleClickableCheckBox.CheckedChanged += this.OnPropertiesChanged;

            this.draggableCheckBox.CheckedChanged += this.OnPropertiesChanged;

            this.editableCheckBox.CheckedChanged += this.OnPropertiesChanged;

            this.resetButton.Click += this.OnResetButtonClick;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // Styles.
            PolygonDisplaySettings displaySettings = new PolygonDisplaySettings();
            PolygonDisplaySettings highlightDisplaySettings = new PolygonDisplaySettings();

            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.visibleCheckBox = new System.Windows.Forms.CheckBox();
            this.visibleLabel = new System.Windows.Forms.Label();
            this.inspectableLabel = new System.Windows.Forms.Label();
            this.inspectableCheckBox = new System.Windows.Forms.CheckBox();
            this.clickableLabel = new System.Windows.Forms.Label();
            this.clickableCheckBox = new System.Windows.Forms.CheckBox();
            this.doubleClickableLabel = new System.Windows.Forms.Label();
            this.doubleClickableCheckBox = new System.Windows.Forms.CheckBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.noteLabel = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.mainTabPage = new System.Windows.Forms.TabPage();
            this.displaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.PolygonDisplaySettingsControl();
            this.highlightTabPage = new System.Windows.Forms.TabPage();
            this.highlightDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.PolygonDisplaySettingsControl();
            this.draggableLabel = new System.Windows.Forms.Label();
            this.draggableCheckBox = new System.Windows.Forms.CheckBox();
            this.editableLabel = new System.Windows.Forms.Label();
            this.editableCheckBox = new System.Windows.Forms.CheckBox();
            this.zIndexLabel = new System.Windows.Forms.Label();
            this.resetButton = new System.Windows.Forms.Button();
            this.zIndexTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.mainTabPage.SuspendLayout();
            this.highlightTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(330, 396);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Polygon Layer Properties";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.clickableCheckBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.clickableLabel, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.noteLabel, 1, 28);
            this.tableLayoutPanel1.Controls.Add(this.draggableCheckBox, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.draggableLabel, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.editableCheckBox, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.editableLabel, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.doubleClickableCheckBox, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.doubleClickableLabel, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.inspectableLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.inspectableCheckBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.visibleCheckBox, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.zIndexLabel, 1, 15);
            this.tableLayoutPanel1.Controls.Add(this.visibleLabel, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.zIndexTextBox, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.applyButton, 0, 30);
            this.tableLayoutPanel1.Controls.Add(this.resetButton, 3, 30);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 36);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 23;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(182, 397);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // visibleCheckBox
            // 
            this.visibleCheckBox.AutoSize = true;
            this.visibleCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visibleCheckBox.Location = new System.Drawing.Point(106, 219);
            this.visibleCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.visibleCheckBox.Name = "visibleCheckBox";
            this.visibleCheckBox.Size = new System.Drawing.Size(159, 35);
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
            this.visibleLabel.Text = "Visible";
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
            this.inspectableLabel.Text = "Inspectable";
            this.inspectableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // inspectableCheckBox
            // 
            this.inspectableCheckBox.AutoSize = true;
            this.inspectableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inspectableCheckBox.Location = new System.Drawing.Point(106, 221);
            this.inspectableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.inspectableCheckBox.Name = "inspectableCheckBox";
            this.inspectableCheckBox.Size = new System.Drawing.Size(159, 38);
            this.inspectableCheckBox.TabIndex = 28;
            this.inspectableCheckBox.Text = "Inspectable";
            this.inspectableCheckBox.UseVisualStyleBackColor = true;
            // 
            // clickableLabel
            // 
            this.clickableLabel.AutoSize = true;
            this.clickableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clickableLabel.Location = new System.Drawing.Point(23, 222);
            this.clickableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.clickableLabel.Name = "clickableLabel";
            this.clickableLabel.Size = new System.Drawing.Size(220, 35);
            this.clickableLabel.TabIndex = 29;
            this.clickableLabel.Text = "Clickable";
            this.clickableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clickableCheckBox
            // 
            this.clickableCheckBox.AutoSize = true;
            this.clickableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clickableCheckBox.Location = new System.Drawing.Point(106, 222);
            this.clickableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.clickableCheckBox.Name = "clickableCheckBox";
            this.clickableCheckBox.Size = new System.Drawing.Size(159, 35);
            this.clickableCheckBox.TabIndex = 30;
            this.clickableCheckBox.UseVisualStyleBackColor = true;
            // 
            // doubleClickableLabel
            // 
            this.doubleClickableLabel.AutoSize = true;
            this.doubleClickableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleClickableLabel.Location = new System.Drawing.Point(23, 223);
            this.doubleClickableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.doubleClickableLabel.Name = "doubleClickableLabel";
            this.doubleClickableLabel.Size = new System.Drawing.Size(220, 35);
            this.doubleClickableLabel.TabIndex = 23;
            this.doubleClickableLabel.Text = "Double Clickable";
            this.doubleClickableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // doubleClickableCheckBox
            // 
            this.doubleClickableCheckBox.AutoSize = true;
            this.doubleClickableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleClickableCheckBox.Location = new System.Drawing.Point(106, 223);
            this.doubleClickableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.doubleClickableCheckBox.Name = "doubleClickableCheckBox";
            this.doubleClickableCheckBox.Size = new System.Drawing.Size(159, 35);
            this.doubleClickableCheckBox.TabIndex = 31;
            this.doubleClickableCheckBox.UseVisualStyleBackColor = true;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Image = global::Calvobex.GoogleMap.Properties.Resources.icc;
            this.applyButton.Location = new System.Drawing.Point(398, 377);
            this.applyButton.Margin = new System.Windows.Forms.Padding(4);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(134, 47);
            this.applyButton.TabIndex = 33;
            this.applyButton.Text = "Apply";
            this.applyButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.applyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.applyButton.UseVisualStyleBackColor = true;
            // 
            // noteLabel
            // 
            this.noteLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.noteLabel, 5);
            this.noteLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noteLabel.ForeColor = System.Drawing.Color.Red;
            this.noteLabel.Location = new System.Drawing.Point(23, 224);
            this.noteLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(399, 35);
            this.noteLabel.TabIndex = 53;
            this.noteLabel.Text = "";
            this.noteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.tabControl1, 5);
            this.tabControl1.Controls.Add(this.mainTabPage);
            this.tabControl1.Controls.Add(this.highlightTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 1;
            this.tabControl1.Size = new System.Drawing.Size(400, 155);
            this.tabControl1.TabIndex = 54;
            // 
            // mainTabPage
            // 
            this.mainTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.mainTabPage.Controls.Add(this.displaySettingsControl);
            this.mainTabPage.Location = new System.Drawing.Point(4, 41);
            this.mainTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.mainTabPage.Name = "mainTabPage";
            this.mainTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.mainTabPage.Size = new System.Drawing.Size(219, 218);
            this.mainTabPage.TabIndex = 1;
            this.mainTabPage.Text = "Main";
            // 
            // displaySettingsControl
            // 
            // Fill settings.
            displaySettings.FillOpacity = 0.8D;
            // Outline settings.
            displaySettings.StrokeOpacity = 1.0D;
            displaySettings.StrokeWeight = 4;
            this.displaySettingsControl.DisplaySettings = displaySettings;
            this.displaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.displaySettingsControl.Location = new System.Drawing.Point(4, 4);
            this.displaySettingsControl.Margin = new System.Windows.Forms.Padding(13);
            this.displaySettingsControl.Name = "displaySettingsControl";
            this.displaySettingsControl.Size = new System.Drawing.Size(401, 97);
            this.displaySettingsControl.TabIndex = 52;
            this.displaySettingsControl.Title = "";
            // 
            // highlightTabPage
            // 
            this.highlightTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.highlightTabPage.Controls.Add(this.highlightDisplaySettingsControl);
            this.highlightTabPage.Location = new System.Drawing.Point(4, 41);
            this.highlightTabPage.Margin = new System.Windows.Forms.Padding(4);
            this.highlightTabPage.Name = "highlightTabPage";
            this.highlightTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.highlightTabPage.Size = new System.Drawing.Size(219, 218);
            this.highlightTabPage.TabIndex = 0;
            this.highlightTabPage.Text = "Highlight";
            // 
            // highlightDisplaySettingsControl
            // 
            // Fill settings.
            highlightDisplaySettings.FillOpacity = 0.8D;
            // Outline settings.
            highlightDisplaySettings.StrokeOpacity = 1.0D;
            highlightDisplaySettings.StrokeWeight = 4;
            this.highlightDisplaySettingsControl.DisplaySettings = highlightDisplaySettings;
            this.highlightDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.highlightDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
            this.highlightDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(13);
            this.highlightDisplaySettingsControl.Name = "highlightDisplaySettingsControl";
            this.highlightDisplaySettingsControl.Size = new System.Drawing.Size(401, 97);
            this.highlightDisplaySettingsControl.TabIndex = 53;
            this.highlightDisplaySettingsControl.Title = "";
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
            this.draggableLabel.Text = "Draggable";
            this.draggableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // draggableCheckBox
            // 
            this.draggableCheckBox.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.draggableCheckBox, 3);
            this.draggableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.draggableCheckBox.Location = new System.Drawing.Point(106, 229);
            this.draggableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.draggableCheckBox.Name = "draggableCheckBox";
            this.draggableCheckBox.Size = new System.Drawing.Size(402, 35);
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
            this.editableLabel.Text = "Editable";
            this.editableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editableCheckBox
            // 
            this.editableCheckBox.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.editableCheckBox, 3);
            this.editableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editableCheckBox.Location = new System.Drawing.Point(106, 231);
            this.editableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.editableCheckBox.Name = "editableCheckBox";
            this.editableCheckBox.Size = new System.Drawing.Size(402, 35);
            this.editableCheckBox.TabIndex = 58;
            this.editableCheckBox.UseVisualStyleBackColor = true;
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
            this.zIndexLabel.Text = "Z-Index";
            this.zIndexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // resetButton
            // 
            this.resetButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resetButton.Image = global::Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
            this.resetButton.Location = new System.Drawing.Point(403, 377);
            this.resetButton.Margin = new System.Windows.Forms.Padding(4);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(134, 47);
            this.resetButton.TabIndex = 61;
            this.resetButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.resetButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.resetButton.UseVisualStyleBackColor = true;
            // 
            // zIndexTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.zIndexTextBox, 3);
            this.zIndexTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zIndexTextBox.Location = new System.Drawing.Point(233, 234);
            this.zIndexTextBox.Name = "zIndexTextBox";
            this.zIndexTextBox.Size = new System.Drawing.Size(404, 10);
            this.zIndexTextBox.TabIndex = 62;
            // 
            // PolygonLayerPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PolygonLayerPropertiesControl";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(334, 405);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.mainTabPage.ResumeLayout(false);
            this.highlightTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private void UpdateControls()
        {
            // Cleared first so a note from an earlier call with a null layer does not remain once
            // a layer is set.
            this.noteLabel.Text = "";

            if (this.layer == null)
            {
                this.noteLabel.Text = "No layer selected.";
                return;
            }

            // Setting Checked or Text raises CheckedChanged or TextChanged when the value differs,
            // so without this flag loading a layer would look like an edit and show "Apply".
            this.loading = true;

            this.displaySettingsControl.DisplaySettings = this.layer.DisplaySettings;

            this.highlightDisplaySettingsControl.DisplaySettings = this.layer.HighlightDisplaySettings;

            this.inspectableCheckBox.Checked = this.layer.Inspectable;

            this.zIndexTextBox.Text = this.layer.ZIndex.ToString();

            this.visibleCheckBox.Checked = this.layer.Visible;

            this.clickableCheckBox.Checked = this.layer.Clickable;

            this.doubleClickableCheckBox.Checked = this.layer.DoubleClickable;

            this.draggableCheckBox.Checked = this.layer.Draggable;

            this.editableCheckBox.Checked = this.layer.Editable;

            // An empty caption means nothing is pending, for example after a reset or right after
            // a layer is loaded.
            this.applyButton.Text = "";

            // Reset only after the last control is written, so none of the writes above reaches
            // OnPropertiesChanged as an edit.
            this.loading = false;
        }

        /// <summary>
        /// Shared by every checkbox, the Z-index box and both display settings controls. For
        /// example, ticking the visible checkbox after a load sets the caption to "Apply".
        /// </summary>
        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            // Ignore changes made while the layer values are being loaded.
            if (this.loading)
            {
                return;
            }

            this.applyButton.Text = "Apply";
        }

        /// <summary>
        /// Reloads the controls from the current layer. This drops unapplied edits and clears the
        /// "Apply" caption, or shows the note again if no layer is set.
        /// </summary>
        private void OnResetButtonClick(object sender, EventArgs e)
        {
            this.UpdateControls();
        }
    }
}
