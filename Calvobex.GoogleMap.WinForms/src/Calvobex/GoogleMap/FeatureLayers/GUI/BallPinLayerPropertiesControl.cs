/*
 * Edits a ball-pin marker layer through a WinForms panel. UpdateUiForProperties copies the layer's
 * main and highlight display settings, six flags and z-index into the child controls. The Save
 * button validates the z-index, has both display-settings controls commit their own edits, writes
 * every value back onto the layer and then raises LayerPropertiesChanged. The Reset button reloads
 * the controls from the layer. Problems are shown as text in the red ErrorData label instead of
 * being thrown.
 */
using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    public sealed class BallPinLayerPropertiesControl : UserControl
    {
        private const string ApplyChangesText = "Apply";

        /// <summary>
        /// Layer being edited; while it is null, loading and saving stop early with a message in
        /// ErrorData.
        /// </summary>
        private BallPinLayer mBallPinLayer = null;
        /// <summary>
        /// True only while UpdateUiForProperties fills the controls, so the change handlers ignore
        /// the events that filling raises.
        /// </summary>
        private bool mLoadingUi = false;

        /// <summary>
        /// Raised only after a save has written every value to the layer without an exception.
        /// </summary>
        public event EventHandler LayerPropertiesChanged;

        public string Title
        {
            get
            {
                return this.GroupBox1.Text;
            }

            set
            {
                this.GroupBox1.Text = value;
            }
        }
        /// <summary>
        /// Every editable control shares CustomChangesMade, so a change in any of them takes the
        /// same path.
        /// </summary>
        public BallPinLayerPropertiesControl()
        {
            InitializeComponent();

            this.mLoadingUi = false;
            this.StandardDisplaySettingsControl.DisplaySettingsChanged += new EventHandler(this.CustomChangesMade);
            this.HighlightDisplaySettingsControl.DisplaySettingsChanged += new EventHandler(this.CustomChangesMade);
            this.ShowDescriptionData.CheckedChanged += new EventHandler(this.CustomChangesMade);
            this.InspectableData.CheckedChanged += new EventHandler(this.CustomChangesMade);
            this.ClickableData.CheckedChanged += new EventHandler(this.CustomChangesMade);
            this.DoubleClickableData.CheckedChanged += new EventHandler(this.CustomChangesMade);
            this.VisibilityData.CheckedChanged += new EventHandler(this.CustomChangesMade);
            this.AllowDraggingData.CheckedChanged += new EventHandler(this.CustomChangesMade);
            this.ZIndexData.TextChanged += new EventHandler(this.CustomChangesMade);
            this.SavePropertyChangesButton.Click += new EventHandler(this.SavePropertyChangesButton_Click);
            this.InactiveSavePropertyChangesButton.Click += new EventHandler(this.InactiveSavePropertyChangesButton_Click);
        }

        /// <summary>
        /// Copies layer values into the controls and clears any old error. The flag is set before
        /// the first assignment and cleared after the last, because each assignment can raise
        /// CheckedChanged, TextChanged or DisplaySettingsChanged.
        /// </summary>
        private void UpdateUiForProperties()
        {
            this.ErrorData.Text = "";

            if (this.mBallPinLayer == null)
            {
                this.ErrorData.Text = "No layer to display";
                return;
            }

            this.mLoadingUi = true;
            this.SavePropertyChangesButton.Text = ApplyChangesText;
            this.StandardDisplaySettingsControl.DisplaySettings = this.mBallPinLayer.DisplaySettings;
            this.HighlightDisplaySettingsControl.DisplaySettings = this.mBallPinLayer.HighlightDisplaySettings;
            this.ShowDescriptionData.Checked = this.mBallPinLayer.ShowDescription;
            this.InspectableData.Checked = this.mBallPinLayer.Inspectable;
            this.ClickableData.Checked = this.mBallPinLayer.Clickable;
            this.DoubleClickableData.Checked = this.mBallPinLayer.DoubleClickable;
            this.VisibilityData.Checked = this.mBallPinLayer.Visible;
            this.AllowDraggingData.Checked = this.mBallPinLayer.Draggable;
            this.ZIndexData.Text = this.mBallPinLayer.ZIndex.ToString();
            this.mLoadingUi = false;
        }

        /// <summary>
        /// Ignores the change events raised while UpdateUiForProperties is loading values; handles
        /// only changes the user makes.
        /// </summary>
        private void CustomChangesMade(object sender, EventArgs e)
        {
            if (this.mLoadingUi)
            {
                return;
            }

            this.SavePropertyChangesButton.Text = ApplyChangesText;
        }

        private void SavePropertyChangesButton_Click(object sender, EventArgs e)
        {
            this.ErrorData.Text = "";

            if (this.mBallPinLayer == null)
            {
                this.ErrorData.Text = "No layer to save";
                return;
            }

            // Checks run in order and stop at the first failure: no layer, then an empty z-index,
            // then a bad z-index. On a failed check nothing is written to the layer.
            if (string.IsNullOrEmpty(this.ZIndexData.Text))
            {
                this.ErrorData.Text = "Z Index is required";
                this.ZIndexData.Text = string.Empty;
                return;
            }

            // Accepts only whole numbers of zero or more. For example "5" passes, while "-3" and
            // "abc" both show "Invalid Z Index" and empty the box.
            if ((!int.TryParse(this.ZIndexData.Text, out int newZIndex)) || (newZIndex < 0))
            {
                this.ErrorData.Text = "Invalid Z Index";
                this.ZIndexData.Text = string.Empty;
                return;
            }

            try
            {
                this.SavePropertyChangesButton.Text = ApplyChangesText;
                // The child controls must commit their UI values before their DisplaySettings are
                // read below; otherwise the layer would get settings without the latest edits.
                this.StandardDisplaySettingsControl.SaveDisplaySettingsFromUi();
                this.HighlightDisplaySettingsControl.SaveDisplaySettingsFromUi();
                this.mBallPinLayer.DisplaySettings = this.StandardDisplaySettingsControl.DisplaySettings;
                this.mBallPinLayer.HighlightDisplaySettings = this.HighlightDisplaySettingsControl.DisplaySettings;
                this.mBallPinLayer.ShowDescription = this.ShowDescriptionData.Checked;
                this.mBallPinLayer.Inspectable = this.InspectableData.Checked;
                this.mBallPinLayer.Clickable = this.ClickableData.Checked;
                this.mBallPinLayer.DoubleClickable = this.DoubleClickableData.Checked;
                this.mBallPinLayer.Visible = this.VisibilityData.Checked;
                this.mBallPinLayer.Draggable = this.AllowDraggingData.Checked;
                this.mBallPinLayer.ZIndex = newZIndex;
                // Returns without raising the event when no handler is subscribed.
                if (this.LayerPropertiesChanged == null)
                {
                    return;
                }

                this.LayerPropertiesChanged(this, new EventArgs());
            }
            catch (Exception x)
            {
                this.ErrorData.Text = x.Message;
            }
        }

        /// <summary>
        /// Reset discards unsaved edits by reloading every control from the layer.
        /// </summary>
        private void InactiveSavePropertyChangesButton_Click(object sender, EventArgs e)
        {
            this.UpdateUiForProperties();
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
        /// Builds a three-column, ten-row table inside GroupBox1. The tab control with the Main
        /// Style and Highlight Style settings sits in row 0, the six flag checkboxes in rows 1 to
        /// 6, the z-index in row 7, the error label in row 8 and the Save and Reset buttons in row
        /// 9. Each settings control starts with its own default BallPinDisplaySettings until a
        /// layer is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            BallPinDisplaySettings highlightSettings = new BallPinDisplaySettings();
            BallPinDisplaySettings standardSettings = new BallPinDisplaySettings();
            this.ZIndexLabel = new Label();
            this.HighlightDisplaySettingsTab = new TabPage();
            this.HighlightDisplaySettingsControl = new BallPinDisplaySettingsControl();
            this.StandardDisplaySettingsTab = new TabPage();
            this.StandardDisplaySettingsControl = new BallPinDisplaySettingsControl();
            this.AllowDraggingData = new CheckBox();
            this.AllowDraggingLabel = new Label();
            this.PropertiesDataPanel = new TableLayoutPanel();
            this.VisibilityData = new CheckBox();
            this.VisibilityLabel = new Label();
            this.ShowDescriptionLabel = new Label();
            this.ShowDescriptionData = new CheckBox();
            this.InspectableLabel = new Label();
            this.InspectableData = new CheckBox();
            this.ClickableLabel = new Label();
            this.ClickableData = new CheckBox();
            this.DoubleClickableLabel = new Label();
            this.DoubleClickableData = new CheckBox();
            this.ErrorData = new Label();
            this.PropertiesTabPanel = new TabControl();
            this.ZIndexData = new TextBox();
            this.SavePropertyChangesButton = new Button();
            this.InactiveSavePropertyChangesButton = new Button();
            this.GroupBox1 = new GroupBox();

            this.HighlightDisplaySettingsTab.SuspendLayout();
            this.StandardDisplaySettingsTab.SuspendLayout();
            this.PropertiesDataPanel.SuspendLayout();
            this.PropertiesTabPanel.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();

            this.ZIndexLabel.AutoSize = true;
            this.ZIndexLabel.Dock = DockStyle.Fill;
            this.ZIndexLabel.Location = new Point(23, 168);
            this.ZIndexLabel.Margin = new Padding(23, 4, 23, 4);
            this.ZIndexLabel.Name = "ZIndexLabel";
            this.ZIndexLabel.Size = new Size(169, 10);
            this.ZIndexLabel.TabIndex = 7;
            this.ZIndexLabel.Text = "Z-Index:";
            this.ZIndexLabel.TextAlign = ContentAlignment.MiddleLeft;

            this.HighlightDisplaySettingsTab.BackColor = SystemColors.Control;
            this.HighlightDisplaySettingsTab.Controls.Add(this.HighlightDisplaySettingsControl);
            this.HighlightDisplaySettingsTab.Location = new Point(4, 41);
            this.HighlightDisplaySettingsTab.Margin = new Padding(0, 4, 0, 4);
            this.HighlightDisplaySettingsTab.Name = "HighlightDisplaySettingsTab";
            this.HighlightDisplaySettingsTab.Padding = new Padding(0, 4, 0, 4);
            this.HighlightDisplaySettingsTab.Size = new Size(170, 171);
            this.HighlightDisplaySettingsTab.TabIndex = 1;
            this.HighlightDisplaySettingsTab.Text = "Highlight Style";

            highlightSettings.Size = MarkerSizeOption.Small;
            highlightSettings.TextFontFamily = "Arial";
            highlightSettings.TextFontSize = 7;
            highlightSettings.TextFontStyle = FontStyle.Regular;
            highlightSettings.TextPosition = MarkerTextPositionOption.Outside;
            this.HighlightDisplaySettingsControl.DisplaySettings = highlightSettings;
            this.HighlightDisplaySettingsControl.Dock = DockStyle.Fill;
            this.HighlightDisplaySettingsControl.Location = new Point(0, 4);
            this.HighlightDisplaySettingsControl.Margin = new Padding(4);
            this.HighlightDisplaySettingsControl.Name = "HighlightDisplaySettingsControl";
            this.HighlightDisplaySettingsControl.Size = new Size(170, 172);
            this.HighlightDisplaySettingsControl.TabIndex = 5;
            this.HighlightDisplaySettingsControl.Title = " ";

            this.StandardDisplaySettingsTab.BackColor = SystemColors.Control;
            this.StandardDisplaySettingsTab.Controls.Add(this.StandardDisplaySettingsControl);
            this.StandardDisplaySettingsTab.Location = new Point(4, 41);
            this.StandardDisplaySettingsTab.Margin = new Padding(0, 4, 0, 4);
            this.StandardDisplaySettingsTab.Name = "StandardDisplaySettingsTab";
            this.StandardDisplaySettingsTab.Padding = new Padding(0, 4, 0, 4);
            this.StandardDisplaySettingsTab.Size = new Size(170, 171);
            this.StandardDisplaySettingsTab.TabIndex = 0;
            this.StandardDisplaySettingsTab.Text = "Main Style";

            standardSettings.Size = MarkerSizeOption.Small;
            standardSettings.TextFontFamily = "Arial";
            standardSettings.TextFontSize = 7;
            standardSettings.TextFontStyle = FontStyle.Regular;
            standardSettings.TextPosition = MarkerTextPositionOption.Outside;
            this.StandardDisplaySettingsControl.DisplaySettings = standardSettings;
            this.StandardDisplaySettingsControl.Dock = DockStyle.Fill;
            this.StandardDisplaySettingsControl.Location = new Point(0, 4);
            this.StandardDisplaySettingsControl.Margin = new Padding(4);
            this.StandardDisplaySettingsControl.Name = "StandardDisplaySettingsControl";
            this.StandardDisplaySettingsControl.Size = new Size(170, 172);
            this.StandardDisplaySettingsControl.TabIndex = 4;
            this.StandardDisplaySettingsControl.Title = " ";

            this.AllowDraggingData.AutoSize = true;
            this.PropertiesDataPanel.SetColumnSpan(this.AllowDraggingData, 2);
            this.AllowDraggingData.Dock = DockStyle.Fill;
            this.AllowDraggingData.Location = new Point(102, 173);
            this.AllowDraggingData.Margin = new Padding(4);
            this.AllowDraggingData.Name = "AllowDraggingData";
            this.AllowDraggingData.Size = new Size(146, 38);
            this.AllowDraggingData.TabIndex = 35;
            this.AllowDraggingData.Text = "Yes";
            this.AllowDraggingData.UseVisualStyleBackColor = true;

            this.AllowDraggingLabel.AutoSize = true;
            this.AllowDraggingLabel.Dock = DockStyle.Fill;
            this.AllowDraggingLabel.Location = new Point(23, 173);
            this.AllowDraggingLabel.Margin = new Padding(23, 4, 23, 4);
            this.AllowDraggingLabel.Name = "AllowDraggingLabel";
            this.AllowDraggingLabel.Size = new Size(169, 38);
            this.AllowDraggingLabel.TabIndex = 6;
            this.AllowDraggingLabel.Text = "Allow Dragging:";
            this.AllowDraggingLabel.TextAlign = ContentAlignment.MiddleLeft;

            this.PropertiesDataPanel.ColumnCount = 3;
            this.PropertiesDataPanel.ColumnStyles.Add(new ColumnStyle());
            this.PropertiesDataPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.PropertiesDataPanel.ColumnStyles.Add(new ColumnStyle());
            this.PropertiesDataPanel.Controls.Add(this.ZIndexLabel, 0, 7);
            this.PropertiesDataPanel.Controls.Add(this.AllowDraggingData, 1, 6);
            this.PropertiesDataPanel.Controls.Add(this.AllowDraggingLabel, 0, 6);
            this.PropertiesDataPanel.Controls.Add(this.VisibilityData, 1, 5);
            this.PropertiesDataPanel.Controls.Add(this.VisibilityLabel, 0, 5);
            this.PropertiesDataPanel.Controls.Add(this.ShowDescriptionLabel, 0, 1);
            this.PropertiesDataPanel.Controls.Add(this.ShowDescriptionData, 1, 1);
            this.PropertiesDataPanel.Controls.Add(this.InspectableLabel, 0, 2);
            this.PropertiesDataPanel.Controls.Add(this.InspectableData, 1, 2);
            this.PropertiesDataPanel.Controls.Add(this.ClickableLabel, 0, 3);
            this.PropertiesDataPanel.Controls.Add(this.ClickableData, 1, 3);
            this.PropertiesDataPanel.Controls.Add(this.DoubleClickableLabel, 0, 4);
            this.PropertiesDataPanel.Controls.Add(this.DoubleClickableData, 1, 4);
            this.PropertiesDataPanel.Controls.Add(this.ErrorData, 0, 8);
            this.PropertiesDataPanel.Controls.Add(this.PropertiesTabPanel, 0, 0);
            this.PropertiesDataPanel.Controls.Add(this.ZIndexData, 1, 7);
            this.PropertiesDataPanel.Controls.Add(this.SavePropertyChangesButton, 1, 9);
            this.PropertiesDataPanel.Controls.Add(this.InactiveSavePropertyChangesButton, 2, 9);
            this.PropertiesDataPanel.Dock = DockStyle.Fill;
            this.PropertiesDataPanel.Location = new Point(0, 36);
            this.PropertiesDataPanel.Margin = new Padding(0, 4, 0, 4);
            this.PropertiesDataPanel.Name = "PropertiesDataPanel";
            this.PropertiesDataPanel.RowCount = 10;
            this.PropertiesDataPanel.RowStyles.Add(new RowStyle());
            this.PropertiesDataPanel.RowStyles.Add(new RowStyle());
            this.PropertiesDataPanel.RowStyles.Add(new RowStyle());
            this.PropertiesDataPanel.RowStyles.Add(new RowStyle());
            this.PropertiesDataPanel.RowStyles.Add(new RowStyle());
            this.PropertiesDataPanel.RowStyles.Add(new RowStyle());
            this.PropertiesDataPanel.RowStyles.Add(new RowStyle());
            this.PropertiesDataPanel.RowStyles.Add(new RowStyle());
            this.PropertiesDataPanel.RowStyles.Add(new RowStyle());
            this.PropertiesDataPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.PropertiesDataPanel.RowStyles.Add(new RowStyle());
            this.PropertiesDataPanel.Size = new Size(110, 174);
            this.PropertiesDataPanel.TabIndex = 2;

            this.VisibilityData.AutoSize = true;
            this.PropertiesDataPanel.SetColumnSpan(this.VisibilityData, 2);
            this.VisibilityData.Dock = DockStyle.Fill;
            this.VisibilityData.Location = new Point(102, 175);
            this.VisibilityData.Margin = new Padding(4);
            this.VisibilityData.Name = "VisibilityData";
            this.VisibilityData.Size = new Size(146, 38);
            this.VisibilityData.TabIndex = 34;
            this.VisibilityData.Text = "Yes";
            this.VisibilityData.UseVisualStyleBackColor = true;

            this.VisibilityLabel.AutoSize = true;
            this.VisibilityLabel.Dock = DockStyle.Fill;
            this.VisibilityLabel.Location = new Point(23, 175);
            this.VisibilityLabel.Margin = new Padding(23, 4, 23, 4);
            this.VisibilityLabel.Name = "VisibilityLabel";
            this.VisibilityLabel.Size = new Size(169, 38);
            this.VisibilityLabel.TabIndex = 33;
            this.VisibilityLabel.Text = "Visible:";
            this.VisibilityLabel.TextAlign = ContentAlignment.MiddleLeft;

            this.ShowDescriptionLabel.AutoSize = true;
            this.ShowDescriptionLabel.Dock = DockStyle.Fill;
            this.ShowDescriptionLabel.Location = new Point(23, 176);
            this.ShowDescriptionLabel.Margin = new Padding(23, 4, 23, 4);
            this.ShowDescriptionLabel.Name = "ShowDescriptionLabel";
            this.ShowDescriptionLabel.Size = new Size(169, 38);
            this.ShowDescriptionLabel.TabIndex = 12;
            this.ShowDescriptionLabel.Text = "Show Description:";
            this.ShowDescriptionLabel.TextAlign = ContentAlignment.MiddleLeft;

            this.ShowDescriptionData.AutoSize = true;
            this.PropertiesDataPanel.SetColumnSpan(this.ShowDescriptionData, 2);
            this.ShowDescriptionData.Dock = DockStyle.Fill;
            this.ShowDescriptionData.Location = new Point(102, 176);
            this.ShowDescriptionData.Margin = new Padding(4);
            this.ShowDescriptionData.Name = "ShowDescriptionData";
            this.ShowDescriptionData.Size = new Size(146, 38);
            this.ShowDescriptionData.TabIndex = 15;
            this.ShowDescriptionData.Text = "Yes";
            this.ShowDescriptionData.UseVisualStyleBackColor = true;

            this.InspectableLabel.AutoSize = true;
            this.InspectableLabel.Dock = DockStyle.Fill;
            this.InspectableLabel.Location = new Point(23, 177);
            this.InspectableLabel.Margin = new Padding(23, 4, 23, 4);
            this.InspectableLabel.Name = "InspectableLabel";
            this.InspectableLabel.Size = new Size(169, 38);
            this.InspectableLabel.TabIndex = 28;
            this.InspectableLabel.Text = "Inspectable:";
            this.InspectableLabel.TextAlign = ContentAlignment.MiddleLeft;

            this.InspectableData.AutoSize = true;
            this.PropertiesDataPanel.SetColumnSpan(this.InspectableData, 2);
            this.InspectableData.Dock = DockStyle.Fill;
            this.InspectableData.Location = new Point(102, 177);
            this.InspectableData.Margin = new Padding(4);
            this.InspectableData.Name = "InspectableData";
            this.InspectableData.Size = new Size(146, 38);
            this.InspectableData.TabIndex = 29;
            this.InspectableData.Text = "Yes";
            this.InspectableData.UseVisualStyleBackColor = true;

            this.ClickableLabel.AutoSize = true;
            this.ClickableLabel.Dock = DockStyle.Fill;
            this.ClickableLabel.Location = new Point(23, 178);
            this.ClickableLabel.Margin = new Padding(23, 4, 23, 4);
            this.ClickableLabel.Name = "ClickableLabel";
            this.ClickableLabel.Size = new Size(169, 38);
            this.ClickableLabel.TabIndex = 30;
            this.ClickableLabel.Text = "Clickable:";
            this.ClickableLabel.TextAlign = ContentAlignment.MiddleLeft;

            this.ClickableData.AutoSize = true;
            this.PropertiesDataPanel.SetColumnSpan(this.ClickableData, 2);
            this.ClickableData.Dock = DockStyle.Fill;
            this.ClickableData.Location = new Point(102, 178);
            this.ClickableData.Margin = new Padding(4);
            this.ClickableData.Name = "ClickableData";
            this.ClickableData.Size = new Size(146, 38);
            this.ClickableData.TabIndex = 23;
            this.ClickableData.Text = "Yes";
            this.ClickableData.UseVisualStyleBackColor = true;

            this.DoubleClickableLabel.AutoSize = true;
            this.DoubleClickableLabel.Dock = DockStyle.Fill;
            this.DoubleClickableLabel.Location = new Point(23, 179);
            this.DoubleClickableLabel.Margin = new Padding(23, 4, 23, 4);
            this.DoubleClickableLabel.Name = "DoubleClickableLabel";
            this.DoubleClickableLabel.Size = new Size(169, 38);
            this.DoubleClickableLabel.TabIndex = 31;
            this.DoubleClickableLabel.Text = "DblClickable:";
            this.DoubleClickableLabel.TextAlign = ContentAlignment.MiddleLeft;

            this.DoubleClickableData.AutoSize = true;
            this.PropertiesDataPanel.SetColumnSpan(this.DoubleClickableData, 2);
            this.DoubleClickableData.Dock = DockStyle.Fill;
            this.DoubleClickableData.Location = new Point(102, 179);
            this.DoubleClickableData.Margin = new Padding(4);
            this.DoubleClickableData.Name = "DoubleClickableData";
            this.DoubleClickableData.Size = new Size(146, 38);
            this.DoubleClickableData.TabIndex = 32;
            this.DoubleClickableData.Text = "Yes";
            this.DoubleClickableData.UseVisualStyleBackColor = true;

            this.ErrorData.AutoSize = true;
            this.PropertiesDataPanel.SetColumnSpan(this.ErrorData, 3);
            this.ErrorData.Dock = DockStyle.Fill;
            this.ErrorData.ForeColor = Color.Red;
            this.ErrorData.Location = new Point(23, 180);
            this.ErrorData.Margin = new Padding(23, 4, 28, 4);
            this.ErrorData.Name = "ErrorData";
            this.ErrorData.Size = new Size(181, 35);
            this.ErrorData.TabIndex = 37;
            this.ErrorData.Text = "Yes";
            this.ErrorData.TextAlign = ContentAlignment.MiddleLeft;

            this.PropertiesDataPanel.SetColumnSpan(this.PropertiesTabPanel, 3);
            this.PropertiesTabPanel.Controls.Add(this.StandardDisplaySettingsTab);
            this.PropertiesTabPanel.Controls.Add(this.HighlightDisplaySettingsTab);
            this.PropertiesTabPanel.Dock = DockStyle.Fill;
            this.PropertiesTabPanel.Location = new Point(0, 4);
            this.PropertiesTabPanel.Margin = new Padding(0, 4, 0, 4);
            this.PropertiesTabPanel.Name = "PropertiesTabPanel";
            this.PropertiesTabPanel.SelectedIndex = 0;
            this.PropertiesTabPanel.ShowToolTips = true;
            this.PropertiesTabPanel.Size = new Size(110, 182);
            this.PropertiesTabPanel.TabIndex = 3;

            this.PropertiesDataPanel.SetColumnSpan(this.ZIndexData, 2);
            this.ZIndexData.Dock = DockStyle.Fill;
            this.ZIndexData.Location = new Point(102, 168);
            this.ZIndexData.Margin = new Padding(4);
            this.ZIndexData.Name = "ZIndexData";
            this.ZIndexData.Size = new Size(146, 10);
            this.ZIndexData.TabIndex = 36;
            this.ZIndexData.Text = "Yes";

            this.SavePropertyChangesButton.Dock = DockStyle.Right;
            this.SavePropertyChangesButton.Image = Calvobex.GoogleMap.Properties.Resources.icc;
            this.SavePropertyChangesButton.Location = new Point(183, 184);
            this.SavePropertyChangesButton.Margin = new Padding(4);
            this.SavePropertyChangesButton.Name = "SavePropertyChangesButton";
            this.SavePropertyChangesButton.Size = new Size(134, 47);
            this.SavePropertyChangesButton.TabIndex = 38;
            this.SavePropertyChangesButton.Text = "Save Changes";
            this.SavePropertyChangesButton.TextAlign = ContentAlignment.MiddleRight;
            this.SavePropertyChangesButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.SavePropertyChangesButton.UseVisualStyleBackColor = true;

            this.InactiveSavePropertyChangesButton.Dock = DockStyle.Fill;
            this.InactiveSavePropertyChangesButton.Image = Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
            this.InactiveSavePropertyChangesButton.Location = new Point(185, 184);
            this.InactiveSavePropertyChangesButton.Margin = new Padding(4);
            this.InactiveSavePropertyChangesButton.Name = "InactiveSavePropertyChangesButton";
            this.InactiveSavePropertyChangesButton.Size = new Size(134, 47);
            this.InactiveSavePropertyChangesButton.TabIndex = 10;
            this.InactiveSavePropertyChangesButton.Text = "Reset";
            this.InactiveSavePropertyChangesButton.TextAlign = ContentAlignment.MiddleRight;
            this.InactiveSavePropertyChangesButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.InactiveSavePropertyChangesButton.UseVisualStyleBackColor = true;

            this.GroupBox1.Controls.Add(this.PropertiesDataPanel);
            this.GroupBox1.Dock = DockStyle.Fill;
            this.GroupBox1.Location = new Point(0, 0);
            this.GroupBox1.Margin = new Padding(0, 4, 0, 4);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Padding = new Padding(0, 4, 0, 4);
            this.GroupBox1.Size = new Size(110, 186);
            this.GroupBox1.TabIndex = 1;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = " ";

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.GroupBox1);
            this.Name = "BallPinLayerPropertiesControl";
            this.Size = new Size(110, 186);
            this.HighlightDisplaySettingsTab.ResumeLayout(false);
            this.StandardDisplaySettingsTab.ResumeLayout(false);
            this.PropertiesDataPanel.ResumeLayout(false);
            this.PropertiesDataPanel.PerformLayout();
            this.PropertiesTabPanel.ResumeLayout(false);
            this.GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer container that Dispose releases when disposing is true.
        /// </summary>
        private IContainer components = null;
        private Label ZIndexLabel;
        private TabPage HighlightDisplaySettingsTab;
        private TabPage StandardDisplaySettingsTab;
        private CheckBox AllowDraggingData;
        private TableLayoutPanel PropertiesDataPanel;
        private Label AllowDraggingLabel;
        private CheckBox VisibilityData;
        private Label VisibilityLabel;
        private Label ShowDescriptionLabel;
        private CheckBox ShowDescriptionData;
        private Label InspectableLabel;
        private CheckBox InspectableData;
        private Label ClickableLabel;
        private CheckBox ClickableData;
        private Label DoubleClickableLabel;
        private CheckBox DoubleClickableData;
        private Label ErrorData;
        private TabControl PropertiesTabPanel;
        private TextBox ZIndexData;
        private Button SavePropertyChangesButton;
        private Button InactiveSavePropertyChangesButton;
        private GroupBox GroupBox1;
        private BallPinDisplaySettingsControl StandardDisplaySettingsControl;
        private BallPinDisplaySettingsControl HighlightDisplaySettingsControl;
    }
}
