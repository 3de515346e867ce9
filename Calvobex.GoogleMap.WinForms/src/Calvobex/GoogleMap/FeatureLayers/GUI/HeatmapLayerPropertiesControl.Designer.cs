using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.GUI;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
	partial class HeatmapLayerPropertiesControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			HeatmapDisplaySettings heatmapDisplaySettings1 = new HeatmapDisplaySettings();
			HeatmapDisplaySettings heatmapDisplaySettings2 = new HeatmapDisplaySettings();
			this.PropertiesGroup = new System.Windows.Forms.GroupBox();
			this.DetailsControl = new System.Windows.Forms.TableLayoutPanel();
			this.VisibleCheckBox = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ApplyButton = new System.Windows.Forms.Button();
			this.LayerPropertiesLabel = new System.Windows.Forms.Label();
			this.LayerPropertiesTab = new System.Windows.Forms.TabControl();
			this.GeneralTab = new System.Windows.Forms.TabPage();
			this.DisplaySettingsControl1 = new HeatmapDisplaySettingsControl();
			this.HeatmapTab = new System.Windows.Forms.TabPage();
			this.HighlightDisplaySettingsControl = new HeatmapDisplaySettingsControl();
			this.ExportButton = new System.Windows.Forms.Button();
			this.PropertiesGroup.SuspendLayout();
			this.DetailsControl.SuspendLayout();
			this.LayerPropertiesTab.SuspendLayout();
			this.GeneralTab.SuspendLayout();
			this.HeatmapTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// DisplaySettingsControl1
			// 
			heatmapDisplaySettings1.Opacity = 0.6D;
			heatmapDisplaySettings1.Radius = 10D;
			this.DisplaySettingsControl1.DisplaySettings = heatmapDisplaySettings1;
			this.DisplaySettingsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DisplaySettingsControl1.Location = new System.Drawing.Point(4, 4);
			this.DisplaySettingsControl1.Margin = new System.Windows.Forms.Padding(5);
			this.DisplaySettingsControl1.Name = "DisplaySettingsControl1";
			this.DisplaySettingsControl1.Padding = new System.Windows.Forms.Padding(4);
			this.DisplaySettingsControl1.Size = new System.Drawing.Size(384, 385);
			this.DisplaySettingsControl1.TabIndex = 5;
			this.DisplaySettingsControl1.Title = "";
			// 
			// PropertiesGroup
			// 
			this.PropertiesGroup.Controls.Add(this.DetailsControl);
			this.PropertiesGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropertiesGroup.Location = new System.Drawing.Point(4, 4);
			this.PropertiesGroup.Margin = new System.Windows.Forms.Padding(4);
			this.PropertiesGroup.Name = "PropertiesGroup";
			this.PropertiesGroup.Padding = new System.Windows.Forms.Padding(4);
			this.PropertiesGroup.Size = new System.Drawing.Size(375, 293);
			this.PropertiesGroup.TabIndex = 0;
			this.PropertiesGroup.TabStop = false;
			this.PropertiesGroup.Text = "Layer properties";
			// 
			// DetailsControl
			// 
			this.DetailsControl.ColumnCount = 5;
			this.DetailsControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.DetailsControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.DetailsControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.DetailsControl.Controls.Add(this.VisibleCheckBox, 1, 1);
			this.DetailsControl.Controls.Add(this.label4, 0, 1);
			this.DetailsControl.Controls.Add(this.ApplyButton, 1, 4);
			this.DetailsControl.Controls.Add(this.LayerPropertiesLabel, 0, 2);
			this.DetailsControl.Controls.Add(this.LayerPropertiesTab, 0, 0);
			this.DetailsControl.Controls.Add(this.ExportButton, 2, 4);
			this.DetailsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DetailsControl.Location = new System.Drawing.Point(4, 36);
			this.DetailsControl.Margin = new System.Windows.Forms.Padding(4);
			this.DetailsControl.Name = "DetailsControl";
			this.DetailsControl.RowCount = 5;
			this.DetailsControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.DetailsControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.DetailsControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.DetailsControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.DetailsControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.DetailsControl.Size = new System.Drawing.Size(376, 377);
			this.DetailsControl.TabIndex = 0;
			// 
			// VisibleCheckBox
			// 
			this.VisibleCheckBox.AutoSize = true;
			this.DetailsControl.SetColumnSpan(this.VisibleCheckBox, 2);
			this.VisibleCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.VisibleCheckBox.Location = new System.Drawing.Point(132, 378);
			this.VisibleCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this.VisibleCheckBox.Name = "VisibleCheckBox";
			this.VisibleCheckBox.Size = new System.Drawing.Size(264, 35);
			this.VisibleCheckBox.TabIndex = 15;
			this.VisibleCheckBox.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label4.Location = new System.Drawing.Point(23, 378);
			this.label4.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(79, 35);
			this.label4.TabIndex = 12;
			this.label4.Text = "Visible";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LayerPropertiesTab
			// 
			this.DetailsControl.SetColumnSpan(this.LayerPropertiesTab, 5);
			this.LayerPropertiesTab.Controls.Add(this.GeneralTab);
			this.LayerPropertiesTab.Controls.Add(this.HeatmapTab);
			this.LayerPropertiesTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LayerPropertiesTab.Location = new System.Drawing.Point(4, 4);
			this.LayerPropertiesTab.Margin = new System.Windows.Forms.Padding(4);
			this.LayerPropertiesTab.Name = "LayerPropertiesTab";
			this.LayerPropertiesTab.SelectedIndex = 0;
			this.LayerPropertiesTab.Size = new System.Drawing.Size(382, 346);
			this.LayerPropertiesTab.TabIndex = 28;
			// 
			// GeneralTab
			// 
			this.GeneralTab.BackColor = System.Drawing.SystemColors.Control;
			this.GeneralTab.Controls.Add(this.DisplaySettingsControl1);
			this.GeneralTab.Location = new System.Drawing.Point(4, 41);
			this.GeneralTab.Margin = new System.Windows.Forms.Padding(4);
			this.GeneralTab.Name = "GeneralTab";
			this.GeneralTab.Padding = new System.Windows.Forms.Padding(4);
			this.GeneralTab.Size = new System.Drawing.Size(383, 167);
			this.GeneralTab.TabIndex = 0;
			this.GeneralTab.Text = "General";
			// 
			// HeatmapTab
			// 
			this.HeatmapTab.BackColor = System.Drawing.SystemColors.Control;
			this.HeatmapTab.Controls.Add(this.HighlightDisplaySettingsControl);
			this.HeatmapTab.Location = new System.Drawing.Point(4, 41);
			this.HeatmapTab.Margin = new System.Windows.Forms.Padding(4);
			this.HeatmapTab.Name = "HeatmapTab";
			this.HeatmapTab.Padding = new System.Windows.Forms.Padding(4);
			this.HeatmapTab.Size = new System.Drawing.Size(383, 167);
			this.HeatmapTab.TabIndex = 1;
			this.HeatmapTab.Text = "Heatmap";
			// 
			// HighlightDisplaySettingsControl
			// 
			heatmapDisplaySettings2.Opacity = 0.6D;
			heatmapDisplaySettings2.Radius = 10D;
			this.HighlightDisplaySettingsControl.DisplaySettings = heatmapDisplaySettings2;
			this.HighlightDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.HighlightDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
			this.HighlightDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(5);
			this.HighlightDisplaySettingsControl.Name = "HighlightDisplaySettingsControl";
			this.HighlightDisplaySettingsControl.Padding = new System.Windows.Forms.Padding(4);
			this.HighlightDisplaySettingsControl.Size = new System.Drawing.Size(384, 385);
			this.HighlightDisplaySettingsControl.TabIndex = 5;
			this.HighlightDisplaySettingsControl.Title = "";
			// 
			// LayerPropertiesLabel
			// 
			this.LayerPropertiesLabel.AutoSize = true;
			this.DetailsControl.SetColumnSpan(this.LayerPropertiesLabel, 5);
			this.LayerPropertiesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LayerPropertiesLabel.ForeColor = System.Drawing.Color.Red;
			this.LayerPropertiesLabel.Location = new System.Drawing.Point(23, 381);
			this.LayerPropertiesLabel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.LayerPropertiesLabel.Name = "LayerPropertiesLabel";
			this.LayerPropertiesLabel.Size = new System.Drawing.Size(18, 35);
			this.LayerPropertiesLabel.TabIndex = 5;
			this.LayerPropertiesLabel.Text = "";
			this.LayerPropertiesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ApplyButton
			// 
			this.ApplyButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.ApplyButton.Image = global::Calvobex.GoogleMap.Properties.Resources.icc;
			this.ApplyButton.Location = new System.Drawing.Point(379, 380);
			this.ApplyButton.Margin = new System.Windows.Forms.Padding(4);
			this.ApplyButton.Name = "ApplyButton";
			this.ApplyButton.Size = new System.Drawing.Size(134, 47);
			this.ApplyButton.TabIndex = 2;
			this.ApplyButton.Text = "Apply";
			this.ApplyButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ApplyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.ApplyButton.UseVisualStyleBackColor = true;
			// 
			// ExportButton
			// 
			this.ExportButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ExportButton.Image = global::Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
			this.ExportButton.Location = new System.Drawing.Point(351, 380);
			this.ExportButton.Margin = new System.Windows.Forms.Padding(4);
			this.ExportButton.Name = "ExportButton";
			this.ExportButton.Size = new System.Drawing.Size(134, 47);
			this.ExportButton.TabIndex = 29;
			this.ExportButton.Text = "Reset";
			this.ExportButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ExportButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.ExportButton.UseVisualStyleBackColor = true;
			// 
			// HeatmapLayerPropertiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.PropertiesGroup);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "HeatmapLayerPropertiesControl";
			this.Padding = new System.Windows.Forms.Padding(4);
			this.Size = new System.Drawing.Size(386, 387);
			this.PropertiesGroup.ResumeLayout(false);
			this.DetailsControl.ResumeLayout(false);
			this.DetailsControl.PerformLayout();
			this.LayerPropertiesTab.ResumeLayout(false);
			this.GeneralTab.ResumeLayout(false);
			this.HeatmapTab.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox PropertiesGroup;
		private System.Windows.Forms.TableLayoutPanel DetailsControl;
		private System.Windows.Forms.CheckBox VisibleCheckBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button ApplyButton;
		private System.Windows.Forms.Label LayerPropertiesLabel;
		private System.Windows.Forms.TabControl LayerPropertiesTab;
		private System.Windows.Forms.TabPage HeatmapTab;
		private System.Windows.Forms.TabPage GeneralTab;
		private HeatmapDisplaySettingsControl DisplaySettingsControl1;
		private HeatmapDisplaySettingsControl HighlightDisplaySettingsControl;
		private System.Windows.Forms.Button ExportButton;
	}
}
