namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
    partial class IconPinLayerPropertiesControl
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            Calvobex.GoogleMap.DisplaySettings.Markers.IconPinDisplaySettings iconPinDisplaySettings3 = new Calvobex.GoogleMap.DisplaySettings.Markers.IconPinDisplaySettings();
            Calvobex.GoogleMap.DisplaySettings.Markers.IconPinDisplaySettings iconPinDisplaySettings4 = new Calvobex.GoogleMap.DisplaySettings.Markers.IconPinDisplaySettings();
            this.checkBoxVisible = new System.Windows.Forms.CheckBox();
            this.tabPageDisplaySetting = new System.Windows.Forms.TabPage();
            this.uiDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.IconPinDisplaySettingsControl();
            this.labelHighlightTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelDraggable = new System.Windows.Forms.Label();
            this.checkBoxShowDescription = new System.Windows.Forms.CheckBox();
            this.labelInspectable = new System.Windows.Forms.Label();
            this.checkBoxInspectable = new System.Windows.Forms.CheckBox();
            this.labelClickable = new System.Windows.Forms.Label();
            this.checkBoxClickable = new System.Windows.Forms.CheckBox();
            this.labelDoubleClickable = new System.Windows.Forms.Label();
            this.checkBoxDoubleClickable = new System.Windows.Forms.CheckBox();
            this.buttonSaveLayerImage = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageHighlight = new System.Windows.Forms.TabPage();
            this.uiHighLightDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.IconPinDisplaySettingsControl();
            this.labelZIndex = new System.Windows.Forms.Label();
            this.checkBoxDraggable = new System.Windows.Forms.CheckBox();
            this.labelDisplaySetting = new System.Windows.Forms.Label();
            this.textBoxZIndex = new System.Windows.Forms.TextBox();
            this.buttonClearStatus = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabPageDisplaySetting.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageHighlight.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxVisible
            // 
            this.checkBoxVisible.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.checkBoxVisible, 2);
            this.checkBoxVisible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxVisible.Location = new System.Drawing.Point(106, 339);
            this.checkBoxVisible.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxVisible.Name = "checkBoxVisible";
            this.checkBoxVisible.Size = new System.Drawing.Size(155, 38);
            this.checkBoxVisible.TabIndex = 11;
            this.checkBoxVisible.Text = "Fill";
            this.checkBoxVisible.UseVisualStyleBackColor = true;
            // 
            // tabPageDisplaySetting
            // 
            this.tabPageDisplaySetting.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDisplaySetting.Controls.Add(this.uiDisplaySettingsControl);
            this.tabPageDisplaySetting.Location = new System.Drawing.Point(4, 41);
            this.tabPageDisplaySetting.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageDisplaySetting.Name = "tabPageDisplaySetting";
            this.tabPageDisplaySetting.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageDisplaySetting.Size = new System.Drawing.Size(170, 340);
            this.tabPageDisplaySetting.TabIndex = 0;
            this.tabPageDisplaySetting.Text = "Visible";
            // 
            // uiDisplaySettingsControl
            // 
            iconPinDisplaySettings3.PinStyle = Calvobex.GoogleMap.Features.Markers.PinStyleOption.Default;
            this.uiDisplaySettingsControl.DisplaySettings = iconPinDisplaySettings3;
            this.uiDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
            this.uiDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(5);
            this.uiDisplaySettingsControl.Name = "uiDisplaySettingsControl";
            this.uiDisplaySettingsControl.Size = new System.Drawing.Size(334, 247);
            this.uiDisplaySettingsControl.TabIndex = 4;
            this.uiDisplaySettingsControl.Title = "";
            // 
            // labelHighlightTitle
            // 
            this.labelHighlightTitle.AutoSize = true;
            this.labelHighlightTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHighlightTitle.Location = new System.Drawing.Point(11, 345);
            this.labelHighlightTitle.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
            this.labelHighlightTitle.Name = "labelHighlightTitle";
            this.labelHighlightTitle.Size = new System.Drawing.Size(169, 38);
            this.labelHighlightTitle.TabIndex = 6;
            this.labelHighlightTitle.Text = "Highlight icon image";
            this.labelHighlightTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.labelStatus, 0, 9);
            this.tableLayoutPanel2.Controls.Add(this.tabControl1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelHighlightTitle, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxDraggable, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.labelZIndex, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.textBoxZIndex, 1, 7);
            this.tableLayoutPanel2.Controls.Add(this.buttonClearStatus, 2, 10);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxVisible, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.buttonSaveLayerImage, 1, 10);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxDoubleClickable, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelDoubleClickable, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelDraggable, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxClickable, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxInspectable, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelClickable, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.labelDisplaySetting, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.labelInspectable, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxShowDescription, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(4, 36);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 11;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(197, 341);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // labelDraggable
            // 
            this.labelDraggable.AutoSize = true;
            this.labelDraggable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDraggable.Location = new System.Drawing.Point(11, 342);
            this.labelDraggable.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
            this.labelDraggable.Name = "labelDraggable";
            this.labelDraggable.Size = new System.Drawing.Size(169, 38);
            this.labelDraggable.TabIndex = 12;
            this.labelDraggable.Text = "Draggable";
            this.labelDraggable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxShowDescription
            // 
            this.checkBoxShowDescription.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.checkBoxShowDescription, 2);
            this.checkBoxShowDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxShowDescription.Location = new System.Drawing.Point(106, 342);
            this.checkBoxShowDescription.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxShowDescription.Name = "checkBoxShowDescription";
            this.checkBoxShowDescription.Size = new System.Drawing.Size(155, 38);
            this.checkBoxShowDescription.TabIndex = 15;
            this.checkBoxShowDescription.Text = "Fill";
            this.checkBoxShowDescription.UseVisualStyleBackColor = true;
            // 
            // labelInspectable
            // 
            this.labelInspectable.AutoSize = true;
            this.labelInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelInspectable.Location = new System.Drawing.Point(11, 230);
            this.labelInspectable.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
            this.labelInspectable.Name = "labelInspectable";
            this.labelInspectable.Size = new System.Drawing.Size(169, 38);
            this.labelInspectable.TabIndex = 28;
            this.labelInspectable.Text = "Inspectable";
            this.labelInspectable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxInspectable
            // 
            this.checkBoxInspectable.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.checkBoxInspectable, 2);
            this.checkBoxInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxInspectable.Location = new System.Drawing.Point(106, 230);
            this.checkBoxInspectable.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxInspectable.Name = "checkBoxInspectable";
            this.checkBoxInspectable.Size = new System.Drawing.Size(155, 38);
            this.checkBoxInspectable.TabIndex = 29;
            this.checkBoxInspectable.Text = "Fill";
            this.checkBoxInspectable.UseVisualStyleBackColor = true;
            // 
            // labelClickable
            // 
            this.labelClickable.AutoSize = true;
            this.labelClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelClickable.Location = new System.Drawing.Point(11, 244);
            this.labelClickable.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
            this.labelClickable.Name = "labelClickable";
            this.labelClickable.Size = new System.Drawing.Size(169, 38);
            this.labelClickable.TabIndex = 30;
            this.labelClickable.Text = "Clickable";
            this.labelClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxClickable
            // 
            this.checkBoxClickable.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.checkBoxClickable, 2);
            this.checkBoxClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxClickable.Location = new System.Drawing.Point(106, 244);
            this.checkBoxClickable.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxClickable.Name = "checkBoxClickable";
            this.checkBoxClickable.Size = new System.Drawing.Size(155, 38);
            this.checkBoxClickable.TabIndex = 23;
            this.checkBoxClickable.Text = "Fill";
            this.checkBoxClickable.UseVisualStyleBackColor = true;
            // 
            // labelDoubleClickable
            // 
            this.labelDoubleClickable.AutoSize = true;
            this.labelDoubleClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDoubleClickable.Location = new System.Drawing.Point(11, 242);
            this.labelDoubleClickable.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
            this.labelDoubleClickable.Name = "labelDoubleClickable";
            this.labelDoubleClickable.Size = new System.Drawing.Size(169, 38);
            this.labelDoubleClickable.TabIndex = 31;
            this.labelDoubleClickable.Text = "Double clickable";
            this.labelDoubleClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxDoubleClickable
            // 
            this.checkBoxDoubleClickable.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.checkBoxDoubleClickable, 2);
            this.checkBoxDoubleClickable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxDoubleClickable.Location = new System.Drawing.Point(106, 242);
            this.checkBoxDoubleClickable.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxDoubleClickable.Name = "checkBoxDoubleClickable";
            this.checkBoxDoubleClickable.Size = new System.Drawing.Size(155, 38);
            this.checkBoxDoubleClickable.TabIndex = 32;
            this.checkBoxDoubleClickable.Text = "Fill";
            this.checkBoxDoubleClickable.UseVisualStyleBackColor = true;
            // 
            // buttonSaveLayerImage
            // 
            this.buttonSaveLayerImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonSaveLayerImage.Image = global::Calvobex.GoogleMap.Properties.Resources.icc;
            this.buttonSaveLayerImage.Location = new System.Drawing.Point(343, 165);
            this.buttonSaveLayerImage.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSaveLayerImage.Name = "buttonSaveLayerImage";
            this.buttonSaveLayerImage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonSaveLayerImage.Size = new System.Drawing.Size(134, 47);
            this.buttonSaveLayerImage.TabIndex = 38;
            this.buttonSaveLayerImage.Text = "Update image";
            this.buttonSaveLayerImage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSaveLayerImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSaveLayerImage.UseVisualStyleBackColor = true;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.labelStatus, 3);
            this.labelStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStatus.ForeColor = System.Drawing.Color.Red;
            this.labelStatus.Location = new System.Drawing.Point(11, 344);
            this.labelStatus.Margin = new System.Windows.Forms.Padding(11, 4, 9, 4);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(265, 38);
            this.labelStatus.TabIndex = 6;
            this.labelStatus.Text = "labelStatus";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabControl1
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.tabControl1, 3);
            this.tabControl1.Controls.Add(this.tabPageDisplaySetting);
            this.tabControl1.Controls.Add(this.tabPageHighlight);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(4, 4);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(178, 388);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPageHighlight
            // 
            this.tabPageHighlight.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageHighlight.Controls.Add(this.uiHighLightDisplaySettingsControl);
            this.tabPageHighlight.Location = new System.Drawing.Point(4, 41);
            this.tabPageHighlight.Margin = new System.Windows.Forms.Padding(4);
            this.tabPageHighlight.Name = "tabPageHighlight";
            this.tabPageHighlight.Padding = new System.Windows.Forms.Padding(4);
            this.tabPageHighlight.Size = new System.Drawing.Size(170, 340);
            this.tabPageHighlight.TabIndex = 1;
            this.tabPageHighlight.Text = "Highlight";
            // 
            // uiHighLightDisplaySettingsControl
            // 
            iconPinDisplaySettings4.PinStyle = Calvobex.GoogleMap.Features.Markers.PinStyleOption.Default;
            this.uiHighLightDisplaySettingsControl.DisplaySettings = iconPinDisplaySettings4;
            this.uiHighLightDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiHighLightDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
            this.uiHighLightDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(5);
            this.uiHighLightDisplaySettingsControl.Name = "uiHighLightDisplaySettingsControl";
            this.uiHighLightDisplaySettingsControl.Size = new System.Drawing.Size(334, 247);
            this.uiHighLightDisplaySettingsControl.TabIndex = 5;
            this.uiHighLightDisplaySettingsControl.Title = "";
            // 
            // labelZIndex
            // 
            this.labelZIndex.AutoSize = true;
            this.labelZIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelZIndex.Location = new System.Drawing.Point(11, 176);
            this.labelZIndex.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
            this.labelZIndex.Name = "labelZIndex";
            this.labelZIndex.Size = new System.Drawing.Size(169, 10);
            this.labelZIndex.TabIndex = 7;
            this.labelZIndex.Text = "Z-index";
            this.labelZIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxDraggable
            // 
            this.checkBoxDraggable.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.checkBoxDraggable, 2);
            this.checkBoxDraggable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBoxDraggable.Location = new System.Drawing.Point(106, 345);
            this.checkBoxDraggable.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxDraggable.Name = "checkBoxDraggable";
            this.checkBoxDraggable.Size = new System.Drawing.Size(155, 38);
            this.checkBoxDraggable.TabIndex = 35;
            this.checkBoxDraggable.Text = "Fill";
            this.checkBoxDraggable.UseVisualStyleBackColor = true;
            // 
            // labelDisplaySetting
            // 
            this.labelDisplaySetting.AutoSize = true;
            this.labelDisplaySetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDisplaySetting.Location = new System.Drawing.Point(11, 339);
            this.labelDisplaySetting.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
            this.labelDisplaySetting.Name = "labelDisplaySetting";
            this.labelDisplaySetting.Size = new System.Drawing.Size(169, 38);
            this.labelDisplaySetting.TabIndex = 33;
            this.labelDisplaySetting.Text = "Display setting";
            this.labelDisplaySetting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxZIndex
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.textBoxZIndex, 2);
            this.textBoxZIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxZIndex.Location = new System.Drawing.Point(106, 176);
            this.textBoxZIndex.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxZIndex.Name = "textBoxZIndex";
            this.textBoxZIndex.Size = new System.Drawing.Size(155, 10);
            this.textBoxZIndex.TabIndex = 36;
            this.textBoxZIndex.Text = "Fill";
            // 
            // buttonClearStatus
            // 
            this.buttonClearStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonClearStatus.Image = global::Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
            this.buttonClearStatus.Location = new System.Drawing.Point(346, 165);
            this.buttonClearStatus.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClearStatus.Name = "buttonClearStatus";
            this.buttonClearStatus.Size = new System.Drawing.Size(134, 47);
            this.buttonClearStatus.TabIndex = 10;
            this.buttonClearStatus.Text = "Reset";
            this.buttonClearStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClearStatus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonClearStatus.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(215, 381);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Property";
            // 
            // IconPinLayerPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "IconPinLayerPropertiesControl";
            this.Size = new System.Drawing.Size(215, 381);
            this.tabPageDisplaySetting.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageHighlight.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.CheckBox checkBoxVisible;
        private System.Windows.Forms.TabPage tabPageDisplaySetting;
        private System.Windows.Forms.Label labelDraggable;
        private System.Windows.Forms.CheckBox checkBoxInspectable;
        private System.Windows.Forms.Label labelInspectable;
        private System.Windows.Forms.CheckBox checkBoxClickable;
        private System.Windows.Forms.Label labelClickable;
        private System.Windows.Forms.CheckBox checkBoxDraggable;
        private System.Windows.Forms.Label labelHighlightTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageHighlight;
        private DisplaySettings.GUI.IconPinDisplaySettingsControl uiDisplaySettingsControl;
        private DisplaySettings.GUI.IconPinDisplaySettingsControl uiHighLightDisplaySettingsControl;
        private System.Windows.Forms.Label labelDisplaySetting;
        private System.Windows.Forms.CheckBox checkBoxShowDescription;
        private System.Windows.Forms.Label labelZIndex;
        private System.Windows.Forms.TextBox textBoxZIndex;
        private System.Windows.Forms.Button buttonClearStatus;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonSaveLayerImage;
        private System.Windows.Forms.CheckBox checkBoxDoubleClickable;
        private System.Windows.Forms.Label labelDoubleClickable;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
