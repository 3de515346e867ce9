/*
 * Builds the control tree for the layer properties panel: a group box holding a table layout with
 * a check box and label for each layer flag, a z-index text box, a tab control with normal and
 * highlight display-settings editors, a red error label and two buttons. The constructor in the
 * other partial calls InitializeComponent before it wires any event.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    partial class FoamPinLayerPropertiesControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on each container before children are placed and resumed at the end,
        /// so the tree lays out once; each settings editor starts with its own
        /// FoamPinDisplaySettings instance holding medium size and inside text.
        /// </summary>
        private void InitializeComponent()
        {
            Calvobex.GoogleMap.DisplaySettings.Markers.FoamPinDisplaySettings foamPinDisplaySettings1 = new Calvobex.GoogleMap.DisplaySettings.Markers.FoamPinDisplaySettings();
            Calvobex.GoogleMap.DisplaySettings.Markers.FoamPinDisplaySettings foamPinDisplaySettings2 = new Calvobex.GoogleMap.DisplaySettings.Markers.FoamPinDisplaySettings();
            this.highlightDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.FoamPinDisplaySettingsControl();
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.zIndexLabel = new System.Windows.Forms.Label();
            this.draggableCheckBox = new System.Windows.Forms.CheckBox();
            this.draggableLabel = new System.Windows.Forms.Label();
            this.visibleCheckBox = new System.Windows.Forms.CheckBox();
            this.visibleLabel = new System.Windows.Forms.Label();
            this.showDescriptionLabel = new System.Windows.Forms.Label();
            this.showDescriptionCheckBox = new System.Windows.Forms.CheckBox();
            this.inspectableLabel = new System.Windows.Forms.Label();
            this.inspectableCheckBox = new System.Windows.Forms.CheckBox();
            this.clickableLabel = new System.Windows.Forms.Label();
            this.clickableCheckBox = new System.Windows.Forms.CheckBox();
            this.doubleClickableLabel = new System.Windows.Forms.Label();
            this.doubleClickableCheckBox = new System.Windows.Forms.CheckBox();
            this.errorLabel = new System.Windows.Forms.Label();
            this.displaySettingsTabControl = new System.Windows.Forms.TabControl();
            this.normalTabPage = new System.Windows.Forms.TabPage();
            this.normalDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.FoamPinDisplaySettingsControl();
            this.highlightTabPage = new System.Windows.Forms.TabPage();
            this.zIndexTextBox = new System.Windows.Forms.TextBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.zoomButton = new System.Windows.Forms.Button();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.layoutPanel.SuspendLayout();
            this.displaySettingsTabControl.SuspendLayout();
            this.normalTabPage.SuspendLayout();
            this.highlightTabPage.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            this.layoutPanel.ColumnCount = 5;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.layoutPanel.Controls.Add(this.zIndexLabel, 1, 15);
            this.layoutPanel.Controls.Add(this.draggableCheckBox, 0, 12);
            this.layoutPanel.Controls.Add(this.draggableLabel, 1, 12);
            this.layoutPanel.Controls.Add(this.visibleCheckBox, 0, 13);
            this.layoutPanel.Controls.Add(this.visibleLabel, 1, 13);
            this.layoutPanel.Controls.Add(this.showDescriptionLabel, 1, 0);
            this.layoutPanel.Controls.Add(this.showDescriptionCheckBox, 0, 0);
            this.layoutPanel.Controls.Add(this.inspectableLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.inspectableCheckBox, 0, 3);
            this.layoutPanel.Controls.Add(this.clickableLabel, 1, 5);
            this.layoutPanel.Controls.Add(this.clickableCheckBox, 0, 5);
            this.layoutPanel.Controls.Add(this.doubleClickableLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.doubleClickableCheckBox, 0, 4);
            this.layoutPanel.Controls.Add(this.errorLabel, 1, 28);
            this.layoutPanel.Controls.Add(this.displaySettingsTabControl, 0, 1);
            this.layoutPanel.Controls.Add(this.zIndexTextBox, 0, 15);
            this.layoutPanel.Controls.Add(this.applyButton, 0, 30);
            this.layoutPanel.Controls.Add(this.zoomButton, 3, 30);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(1, 36);
            this.layoutPanel.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.layoutPanel.Name = "fdw";
            this.layoutPanel.RowCount = 23;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.Size = new System.Drawing.Size(110, 337);
            this.layoutPanel.TabIndex = 3;
            // 
            // zIndexLabel
            // 
            this.zIndexLabel.AutoSize = true;
            this.zIndexLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zIndexLabel.Location = new System.Drawing.Point(23, 168);
            this.zIndexLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.zIndexLabel.Name = "fdx";
            this.zIndexLabel.Size = new System.Drawing.Size(169, 10);
            this.zIndexLabel.TabIndex = 7;
            this.zIndexLabel.Text = "フォームの詳細設定：";
            this.zIndexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // draggableCheckBox
            // 
            this.draggableCheckBox.AutoSize = true;
            this.layoutPanel.SetColumnSpan(this.draggableCheckBox, 3);
            this.draggableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.draggableCheckBox.Location = new System.Drawing.Point(102, 173);
            this.draggableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.draggableCheckBox.Name = "fdy";
            this.draggableCheckBox.Size = new System.Drawing.Size(146, 38);
            this.draggableCheckBox.TabIndex = 35;
            this.draggableCheckBox.Text = "はい";
            this.draggableCheckBox.UseVisualStyleBackColor = true;
            // 
            // draggableLabel
            // 
            this.draggableLabel.AutoSize = true;
            this.draggableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.draggableLabel.Location = new System.Drawing.Point(23, 173);
            this.draggableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.draggableLabel.Name = "fdz";
            this.draggableLabel.Size = new System.Drawing.Size(169, 38);
            this.draggableLabel.TabIndex = 6;
            this.draggableLabel.Text = "ドラッグによる移動：";
            this.draggableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // visibleCheckBox
            // 
            this.visibleCheckBox.AutoSize = true;
            this.layoutPanel.SetColumnSpan(this.visibleCheckBox, 3);
            this.visibleCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visibleCheckBox.Location = new System.Drawing.Point(102, 175);
            this.visibleCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.visibleCheckBox.Name = "fea";
            this.visibleCheckBox.Size = new System.Drawing.Size(146, 38);
            this.visibleCheckBox.TabIndex = 34;
            this.visibleCheckBox.Text = "はい";
            this.visibleCheckBox.UseVisualStyleBackColor = true;
            // 
            // visibleLabel
            // 
            this.visibleLabel.AutoSize = true;
            this.visibleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visibleLabel.Location = new System.Drawing.Point(23, 175);
            this.visibleLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.visibleLabel.Name = "feb";
            this.visibleLabel.Size = new System.Drawing.Size(169, 38);
            this.visibleLabel.TabIndex = 33;
            this.visibleLabel.Text = "表示：";
            this.visibleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // showDescriptionLabel
            // 
            this.showDescriptionLabel.AutoSize = true;
            this.showDescriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showDescriptionLabel.Location = new System.Drawing.Point(23, 176);
            this.showDescriptionLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.showDescriptionLabel.Name = "fec";
            this.showDescriptionLabel.Size = new System.Drawing.Size(169, 38);
            this.showDescriptionLabel.TabIndex = 12;
            this.showDescriptionLabel.Text = "表示状態：";
            this.showDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // showDescriptionCheckBox
            // 
            this.showDescriptionCheckBox.AutoSize = true;
            this.layoutPanel.SetColumnSpan(this.showDescriptionCheckBox, 3);
            this.showDescriptionCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showDescriptionCheckBox.Location = new System.Drawing.Point(102, 176);
            this.showDescriptionCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.showDescriptionCheckBox.Name = "fed";
            this.showDescriptionCheckBox.Size = new System.Drawing.Size(146, 38);
            this.showDescriptionCheckBox.TabIndex = 15;
            this.showDescriptionCheckBox.Text = "はい";
            this.showDescriptionCheckBox.UseVisualStyleBackColor = true;
            // 
            // inspectableLabel
            // 
            this.inspectableLabel.AutoSize = true;
            this.inspectableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inspectableLabel.Location = new System.Drawing.Point(23, 177);
            this.inspectableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.inspectableLabel.Name = "fee";
            this.inspectableLabel.Size = new System.Drawing.Size(169, 38);
            this.inspectableLabel.TabIndex = 28;
            this.inspectableLabel.Text = "説明表示：";
            this.inspectableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // inspectableCheckBox
            // 
            this.inspectableCheckBox.AutoSize = true;
            this.layoutPanel.SetColumnSpan(this.inspectableCheckBox, 3);
            this.inspectableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inspectableCheckBox.Location = new System.Drawing.Point(102, 177);
            this.inspectableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.inspectableCheckBox.Name = "fef";
            this.inspectableCheckBox.Size = new System.Drawing.Size(146, 38);
            this.inspectableCheckBox.TabIndex = 29;
            this.inspectableCheckBox.Text = "クリックを検出する";
            this.inspectableCheckBox.UseVisualStyleBackColor = true;
            // 
            // clickableLabel
            // 
            this.clickableLabel.AutoSize = true;
            this.clickableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clickableLabel.Location = new System.Drawing.Point(23, 178);
            this.clickableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.clickableLabel.Name = "feg";
            this.clickableLabel.Size = new System.Drawing.Size(169, 38);
            this.clickableLabel.TabIndex = 30;
            this.clickableLabel.Text = "クリックの検出：";
            this.clickableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // clickableCheckBox
            // 
            this.clickableCheckBox.AutoSize = true;
            this.layoutPanel.SetColumnSpan(this.clickableCheckBox, 3);
            this.clickableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clickableCheckBox.Location = new System.Drawing.Point(102, 178);
            this.clickableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.clickableCheckBox.Name = "feh";
            this.clickableCheckBox.Size = new System.Drawing.Size(146, 38);
            this.clickableCheckBox.TabIndex = 23;
            this.clickableCheckBox.Text = "はい";
            this.clickableCheckBox.UseVisualStyleBackColor = true;
            // 
            // doubleClickableLabel
            // 
            this.doubleClickableLabel.AutoSize = true;
            this.doubleClickableLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleClickableLabel.Location = new System.Drawing.Point(23, 179);
            this.doubleClickableLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
            this.doubleClickableLabel.Name = "fei";
            this.doubleClickableLabel.Size = new System.Drawing.Size(169, 38);
            this.doubleClickableLabel.TabIndex = 31;
            this.doubleClickableLabel.Text = "ダブルクリックの検出：";
            this.doubleClickableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // doubleClickableCheckBox
            // 
            this.doubleClickableCheckBox.AutoSize = true;
            this.layoutPanel.SetColumnSpan(this.doubleClickableCheckBox, 3);
            this.doubleClickableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleClickableCheckBox.Location = new System.Drawing.Point(102, 179);
            this.doubleClickableCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.doubleClickableCheckBox.Name = "fej";
            this.doubleClickableCheckBox.Size = new System.Drawing.Size(146, 38);
            this.doubleClickableCheckBox.TabIndex = 32;
            this.doubleClickableCheckBox.Text = "はい";
            this.doubleClickableCheckBox.UseVisualStyleBackColor = true;
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.layoutPanel.SetColumnSpan(this.errorLabel, 5);
            this.errorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorLabel.ForeColor = System.Drawing.Color.Red;
            this.errorLabel.Location = new System.Drawing.Point(23, 180);
            this.errorLabel.Margin = new System.Windows.Forms.Padding(23, 4, 28, 4);
            this.errorLabel.Name = "fek";
            this.errorLabel.Size = new System.Drawing.Size(181, 35);
            this.errorLabel.TabIndex = 37;
            this.errorLabel.Text = "Error";
            this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // displaySettingsTabControl
            // 
            this.layoutPanel.SetColumnSpan(this.displaySettingsTabControl, 5);
            this.displaySettingsTabControl.Controls.Add(this.normalTabPage);
            this.displaySettingsTabControl.Controls.Add(this.highlightTabPage);
            this.displaySettingsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.displaySettingsTabControl.Location = new System.Drawing.Point(1, 4);
            this.displaySettingsTabControl.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.displaySettingsTabControl.Name = "fel";
            this.displaySettingsTabControl.SelectedIndex = 0;
            this.displaySettingsTabControl.ShowToolTips = true;
            this.displaySettingsTabControl.Size = new System.Drawing.Size(110, 182);
            this.displaySettingsTabControl.TabIndex = 5;
            // 
            // normalTabPage
            // 
            this.normalTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.normalTabPage.Controls.Add(this.normalDisplaySettingsControl);
            this.normalTabPage.Location = new System.Drawing.Point(4, 41);
            this.normalTabPage.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.normalTabPage.Name = "fem";
            this.normalTabPage.Padding = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.normalTabPage.Size = new System.Drawing.Size(170, 171);
            this.normalTabPage.TabIndex = 1;
            this.normalTabPage.Text = "平常時";
            // 
            // normalDisplaySettingsControl
            // 
            foamPinDisplaySettings1.Size = Calvobex.GoogleMap.DisplaySettings.Markers.MarkerSizeOption.Medium;
            foamPinDisplaySettings1.TextFontFamily = "";
            foamPinDisplaySettings1.TextFontSize = 31;
            foamPinDisplaySettings1.TextFontStyle = System.Drawing.FontStyle.Regular;
            foamPinDisplaySettings1.TextPosition = Calvobex.GoogleMap.DisplaySettings.Markers.MarkerTextPositionOption.Inside;
            this.normalDisplaySettingsControl.DisplaySettings = foamPinDisplaySettings1;
            this.normalDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.normalDisplaySettingsControl.Location = new System.Drawing.Point(1, 4);
            this.normalDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
            this.normalDisplaySettingsControl.Name = "fen";
            this.normalDisplaySettingsControl.Size = new System.Drawing.Size(170, 172);
            this.normalDisplaySettingsControl.TabIndex = 4;
            this.normalDisplaySettingsControl.Title = "";
            // 
            // highlightTabPage
            // 
            this.highlightTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.highlightTabPage.Controls.Add(this.highlightDisplaySettingsControl);
            this.highlightTabPage.Location = new System.Drawing.Point(4, 41);
            this.highlightTabPage.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.highlightTabPage.Name = "feo";
            this.highlightTabPage.Padding = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.highlightTabPage.Size = new System.Drawing.Size(170, 171);
            this.highlightTabPage.TabIndex = 0;
            this.highlightTabPage.Text = "強調時";
            // 
            // highlightDisplaySettingsControl
            // 
            foamPinDisplaySettings2.Size = Calvobex.GoogleMap.DisplaySettings.Markers.MarkerSizeOption.Medium;
            foamPinDisplaySettings2.TextFontFamily = "";
            foamPinDisplaySettings2.TextFontSize = 31;
            foamPinDisplaySettings2.TextFontStyle = System.Drawing.FontStyle.Regular;
            foamPinDisplaySettings2.TextPosition = Calvobex.GoogleMap.DisplaySettings.Markers.MarkerTextPositionOption.Inside;
            this.highlightDisplaySettingsControl.DisplaySettings = foamPinDisplaySettings2;
            this.highlightDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.highlightDisplaySettingsControl.Location = new System.Drawing.Point(1, 4);
            this.highlightDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
            this.highlightDisplaySettingsControl.Name = "fet";
            this.highlightDisplaySettingsControl.Size = new System.Drawing.Size(170, 172);
            this.highlightDisplaySettingsControl.TabIndex = 13;
            this.highlightDisplaySettingsControl.Title = "";
            // 
            // zIndexTextBox
            // 
            this.layoutPanel.SetColumnSpan(this.zIndexTextBox, 3);
            this.zIndexTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zIndexTextBox.Location = new System.Drawing.Point(102, 168);
            this.zIndexTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.zIndexTextBox.Name = "fep";
            this.zIndexTextBox.Size = new System.Drawing.Size(146, 10);
            this.zIndexTextBox.TabIndex = 36;
            // 
            // applyButton
            // 
            this.applyButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.applyButton.Image = global::Calvobex.GoogleMap.Properties.Resources.icc;
            this.applyButton.Location = new System.Drawing.Point(183, 174);
            this.applyButton.Margin = new System.Windows.Forms.Padding(4);
            this.applyButton.Name = "feq";
            this.applyButton.Size = new System.Drawing.Size(134, 47);
            this.applyButton.TabIndex = 38;
            this.applyButton.Text = "設定を反映する";
            this.applyButton.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.applyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.applyButton.UseVisualStyleBackColor = true;
            // 
            // zoomButton
            // 
            this.zoomButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoomButton.Image = global::Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
            this.zoomButton.Location = new System.Drawing.Point(185, 174);
            this.zoomButton.Margin = new System.Windows.Forms.Padding(4);
            this.zoomButton.Name = "fer";
            this.zoomButton.Size = new System.Drawing.Size(134, 47);
            this.zoomButton.TabIndex = 10;
            this.zoomButton.Text = "リセット";
            this.zoomButton.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.zoomButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.zoomButton.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.layoutPanel);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Location = new System.Drawing.Point(1, 1);
            this.groupBox.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.groupBox.Name = "fes";
            this.groupBox.Padding = new System.Windows.Forms.Padding(1, 4, 1, 4);
            this.groupBox.Size = new System.Drawing.Size(110, 338);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "フォームレイヤー";
            // 
            // FoamPinLayerPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Name = "FoamPinLayerPropertiesControl";
            this.Size = new System.Drawing.Size(110, 338);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.displaySettingsTabControl.ResumeLayout(false);
            this.normalTabPage.ResumeLayout(false);
            this.highlightTabPage.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Calvobex.GoogleMap.DisplaySettings.GUI.FoamPinDisplaySettingsControl normalDisplaySettingsControl;
        private Calvobex.GoogleMap.DisplaySettings.GUI.FoamPinDisplaySettingsControl highlightDisplaySettingsControl;
        private TableLayoutPanel layoutPanel;
        private Label zIndexLabel;
        private Label draggableLabel;
        private Label visibleLabel;
        private Label showDescriptionLabel;
        private Label inspectableLabel;
        private Label clickableLabel;
        private Label doubleClickableLabel;
        private Label errorLabel;
        private TabControl displaySettingsTabControl;
        private TabPage normalTabPage;
        private TabPage highlightTabPage;
        private TextBox zIndexTextBox;
        private Button applyButton;
        private Button zoomButton;
        private GroupBox groupBox;
        private CheckBox draggableCheckBox;
        private CheckBox visibleCheckBox;
        private CheckBox showDescriptionCheckBox;
        private CheckBox inspectableCheckBox;
        private CheckBox clickableCheckBox;
        private CheckBox doubleClickableCheckBox;
    }
}
