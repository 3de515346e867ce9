using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
	partial class ClusterableBubblePinLayerPropertiesControl
	{
		#region Wymagana metoda obs≥ugi projektanta

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TabControl tabControlClusterStates;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblMarkerKMZPrioritizationPriority;
		private System.Windows.Forms.CheckBox cbIsClickable;
		private System.Windows.Forms.Label lblIsClickable;
		private System.Windows.Forms.CheckBox cbAreClusteringPinsMovable;
		private System.Windows.Forms.Label lblAreMarkersMovable;
		private System.Windows.Forms.Label lblMarkerMinZoomLevel;
		private System.Windows.Forms.CheckBox cbMarkerMinZoomLevelUnlimited;
		private System.Windows.Forms.Label lblIsHidden;
		private System.Windows.Forms.CheckBox cbIsHidden;
		private System.Windows.Forms.Label lblMarkerMaxZoomLevel;
		private System.Windows.Forms.CheckBox cbMarkerMaxZoomLevelUnlimited;
		private System.Windows.Forms.Label lblIsVisible;
		private System.Windows.Forms.CheckBox cbIsVisible;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.TabControl tabControlDisplaySettings;
		private System.Windows.Forms.TabPage tabMarkerDisplaySettings;
		private Calvobex.GoogleMap.DisplaySettings.GUI.BubblePinDisplaySettingsControl bubblePinDisplaySettingsControlNeutral;
		private System.Windows.Forms.TabPage tabMarkerDisplaySettings2;
		private System.Windows.Forms.TextBox txtStatus;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label lblMarkerCache;
		private System.Windows.Forms.Label lblCustomIsHidden;
		private System.Windows.Forms.CheckBox cbMarkerCacheEnabled;
		private System.Windows.Forms.CheckBox cbUseCustomIsHidden;
		private Calvobex.GoogleMap.GUI.ContentControl ccName;
		private Calvobex.GoogleMap.GUI.ContentControl ccMarkerGeoJSONUrl;
		private System.Windows.Forms.TabPage tabClusterDisplaySettings;
		private Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl clusterDisplaySettingsControlNeutral;
		private System.Windows.Forms.TabPage tabClusterDisplaySettings2;
		private Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl clusterDisplaySettingsControlSelected;
		private System.Windows.Forms.GroupBox groupBox1;
		private Calvobex.GoogleMap.DisplaySettings.GUI.BubblePinDisplaySettingsControl bubblePinDisplaySettingsControlSelected;

		/// <summary> 
		/// Wymagana metoda wsparcia projektanta - nie naleŇy modyfikowaÊ 
		/// zawartoúci tej metody z edytorem kodu.
		/// </summary>
		private void InitializeComponent()
		{
			Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterDisplaySettings clusterDisplaySettings1 = new Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterDisplaySettings();
			Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterDisplaySettings clusterDisplaySettings2 = new Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterDisplaySettings();
			Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings bubblePinDisplaySettings1 = new Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings();
			Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings bubblePinDisplaySettings2 = new Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings();
			this.tabControlClusterStates = new System.Windows.Forms.TabControl();
			this.tabClusterDisplaySettings = new System.Windows.Forms.TabPage();
			this.clusterDisplaySettingsControlNeutral = new Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl();
			this.tabClusterDisplaySettings2 = new System.Windows.Forms.TabPage();
			this.clusterDisplaySettingsControlSelected = new Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl();
			this.lblMarkerKMZPrioritizationPriority = new System.Windows.Forms.Label();
			this.cbIsClickable = new System.Windows.Forms.CheckBox();
			this.lblIsClickable = new System.Windows.Forms.Label();
			this.cbAreClusteringPinsMovable = new System.Windows.Forms.CheckBox();
			this.lblAreMarkersMovable = new System.Windows.Forms.Label();
			this.lblMarkerMinZoomLevel = new System.Windows.Forms.Label();
			this.cbMarkerMinZoomLevelUnlimited = new System.Windows.Forms.CheckBox();
			this.lblIsHidden = new System.Windows.Forms.Label();
			this.cbIsHidden = new System.Windows.Forms.CheckBox();
			this.lblMarkerMaxZoomLevel = new System.Windows.Forms.Label();
			this.cbMarkerMaxZoomLevelUnlimited = new System.Windows.Forms.CheckBox();
			this.lblIsVisible = new System.Windows.Forms.Label();
			this.cbIsVisible = new System.Windows.Forms.CheckBox();
			this.btnApply = new System.Windows.Forms.Button();
			this.lblStatus = new System.Windows.Forms.Label();
			this.tabControlDisplaySettings = new System.Windows.Forms.TabControl();
			this.tabMarkerDisplaySettings = new System.Windows.Forms.TabPage();
			this.bubblePinDisplaySettingsControlNeutral = new Calvobex.GoogleMap.DisplaySettings.GUI.BubblePinDisplaySettingsControl();
			this.tabMarkerDisplaySettings2 = new System.Windows.Forms.TabPage();
			this.bubblePinDisplaySettingsControlSelected = new Calvobex.GoogleMap.DisplaySettings.GUI.BubblePinDisplaySettingsControl();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblMarkerCache = new System.Windows.Forms.Label();
			this.lblCustomIsHidden = new System.Windows.Forms.Label();
			this.cbMarkerCacheEnabled = new System.Windows.Forms.CheckBox();
			this.cbUseCustomIsHidden = new System.Windows.Forms.CheckBox();
			this.ccName = new Calvobex.GoogleMap.GUI.ContentControl();
			this.ccMarkerGeoJSONUrl = new Calvobex.GoogleMap.GUI.ContentControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tabControlClusterStates.SuspendLayout();
			this.tabClusterDisplaySettings.SuspendLayout();
			this.tabClusterDisplaySettings2.SuspendLayout();
			this.tabControlDisplaySettings.SuspendLayout();
			this.tabMarkerDisplaySettings.SuspendLayout();
			this.tabMarkerDisplaySettings2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlClusterStates
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.tabControlClusterStates, 5);
			this.tabControlClusterStates.Controls.Add(this.tabClusterDisplaySettings);
			this.tabControlClusterStates.Controls.Add(this.tabClusterDisplaySettings2);
			this.tabControlClusterStates.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlClusterStates.Location = new System.Drawing.Point(4, 62);
			this.tabControlClusterStates.Margin = new System.Windows.Forms.Padding(4);
			this.tabControlClusterStates.Name = "tabControlClusterStates";
			this.tabControlClusterStates.SelectedIndex = 0;
			this.tabControlClusterStates.ShowToolTips = true;
			this.tabControlClusterStates.Size = new System.Drawing.Size(264, 242);
			this.tabControlClusterStates.TabIndex = 4;
			// 
			// tabClusterDisplaySettings
			// 
			this.tabClusterDisplaySettings.BackColor = System.Drawing.SystemColors.Control;
			this.tabClusterDisplaySettings.Controls.Add(this.clusterDisplaySettingsControlNeutral);
			this.tabClusterDisplaySettings.Location = new System.Drawing.Point(4, 41);
			this.tabClusterDisplaySettings.Margin = new System.Windows.Forms.Padding(4);
			this.tabClusterDisplaySettings.Name = "tabClusterDisplaySettings";
			this.tabClusterDisplaySettings.Padding = new System.Windows.Forms.Padding(4);
			this.tabClusterDisplaySettings.Size = new System.Drawing.Size(265, 244);
			this.tabClusterDisplaySettings.TabIndex = 1;
			this.tabClusterDisplaySettings.Text = "Display Settings";
			// 
			// clusterDisplaySettingsControlNeutral
			// 
			this.clusterDisplaySettingsControlNeutral.DisplaySettings = clusterDisplaySettings1;
			this.clusterDisplaySettingsControlNeutral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clusterDisplaySettingsControlNeutral.Location = new System.Drawing.Point(4, 4);
			this.clusterDisplaySettingsControlNeutral.Margin = new System.Windows.Forms.Padding(4);
			this.clusterDisplaySettingsControlNeutral.Name = "clusterDisplaySettingsControlNeutral";
			this.clusterDisplaySettingsControlNeutral.Size = new System.Drawing.Size(181, 262);
			this.clusterDisplaySettingsControlNeutral.TabIndex = 13;
			this.clusterDisplaySettingsControlNeutral.Title = "";
			// 
			// tabClusterDisplaySettings2
			// 
			this.tabClusterDisplaySettings2.BackColor = System.Drawing.SystemColors.Control;
			this.tabClusterDisplaySettings2.Controls.Add(this.clusterDisplaySettingsControlSelected);
			this.tabClusterDisplaySettings2.Location = new System.Drawing.Point(4, 41);
			this.tabClusterDisplaySettings2.Margin = new System.Windows.Forms.Padding(4);
			this.tabClusterDisplaySettings2.Name = "tabClusterDisplaySettings2";
			this.tabClusterDisplaySettings2.Padding = new System.Windows.Forms.Padding(4);
			this.tabClusterDisplaySettings2.Size = new System.Drawing.Size(265, 244);
			this.tabClusterDisplaySettings2.TabIndex = 0;
			this.tabClusterDisplaySettings2.Text = "Display Settings Selected";
			// 
			// clusterDisplaySettingsControlSelected
			// 
			this.clusterDisplaySettingsControlSelected.DisplaySettings = clusterDisplaySettings2;
			this.clusterDisplaySettingsControlSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clusterDisplaySettingsControlSelected.Location = new System.Drawing.Point(4, 4);
			this.clusterDisplaySettingsControlSelected.Margin = new System.Windows.Forms.Padding(4);
			this.clusterDisplaySettingsControlSelected.Name = "clusterDisplaySettingsControlSelected";
			this.clusterDisplaySettingsControlSelected.Size = new System.Drawing.Size(181, 262);
			this.clusterDisplaySettingsControlSelected.TabIndex = 12;
			this.clusterDisplaySettingsControlSelected.Title = "";
			// 
			// lblMarkerKMZPrioritizationPriority
			// 
			this.lblMarkerKMZPrioritizationPriority.AutoSize = true;
			this.lblMarkerKMZPrioritizationPriority.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMarkerKMZPrioritizationPriority.Location = new System.Drawing.Point(23, 266);
			this.lblMarkerKMZPrioritizationPriority.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.lblMarkerKMZPrioritizationPriority.Name = "lblMarkerKMZPrioritizationPriority";
			this.lblMarkerKMZPrioritizationPriority.Size = new System.Drawing.Size(246, 10);
			this.lblMarkerKMZPrioritizationPriority.TabIndex = 25;
			this.lblMarkerKMZPrioritizationPriority.Text = "Ignores project and KMZ priorities";
			this.lblMarkerKMZPrioritizationPriority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbIsClickable
			// 
			this.cbIsClickable.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.cbIsClickable, 3);
			this.cbIsClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbIsClickable.Location = new System.Drawing.Point(247, 267);
			this.cbIsClickable.Margin = new System.Windows.Forms.Padding(4);
			this.cbIsClickable.Name = "cbIsClickable";
			this.cbIsClickable.Size = new System.Drawing.Size(268, 38);
			this.cbIsClickable.TabIndex = 42;
			this.cbIsClickable.Text = "Default";
			this.cbIsClickable.UseVisualStyleBackColor = true;
			// 
			// lblIsClickable
			// 
			this.lblIsClickable.AutoSize = true;
			this.lblIsClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblIsClickable.Location = new System.Drawing.Point(23, 267);
			this.lblIsClickable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.lblIsClickable.Name = "lblIsClickable";
			this.lblIsClickable.Size = new System.Drawing.Size(246, 38);
			this.lblIsClickable.TabIndex = 41;
			this.lblIsClickable.Text = "Clickable";
			this.lblIsClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbAreClusteringPinsMovable
			// 
			this.cbAreClusteringPinsMovable.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.cbAreClusteringPinsMovable, 3);
			this.cbAreClusteringPinsMovable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbAreClusteringPinsMovable.Location = new System.Drawing.Point(247, 269);
			this.cbAreClusteringPinsMovable.Margin = new System.Windows.Forms.Padding(4);
			this.cbAreClusteringPinsMovable.Name = "cbAreClusteringPinsMovable";
			this.cbAreClusteringPinsMovable.Size = new System.Drawing.Size(268, 38);
			this.cbAreClusteringPinsMovable.TabIndex = 40;
			this.cbAreClusteringPinsMovable.Text = "Default";
			this.cbAreClusteringPinsMovable.UseVisualStyleBackColor = true;
			// 
			// lblAreMarkersMovable
			// 
			this.lblAreMarkersMovable.AutoSize = true;
			this.lblAreMarkersMovable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAreMarkersMovable.Location = new System.Drawing.Point(23, 269);
			this.lblAreMarkersMovable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.lblAreMarkersMovable.Name = "lblAreMarkersMovable";
			this.lblAreMarkersMovable.Size = new System.Drawing.Size(246, 38);
			this.lblAreMarkersMovable.TabIndex = 39;
			this.lblAreMarkersMovable.Text = "PINs movable";
			this.lblAreMarkersMovable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMarkerMinZoomLevel
			// 
			this.lblMarkerMinZoomLevel.AutoSize = true;
			this.lblMarkerMinZoomLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMarkerMinZoomLevel.Location = new System.Drawing.Point(23, 270);
			this.lblMarkerMinZoomLevel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.lblMarkerMinZoomLevel.Name = "lblMarkerMinZoomLevel";
			this.lblMarkerMinZoomLevel.Size = new System.Drawing.Size(246, 38);
			this.lblMarkerMinZoomLevel.TabIndex = 34;
			this.lblMarkerMinZoomLevel.Text = "Min zoom level";
			this.lblMarkerMinZoomLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbMarkerMinZoomLevelUnlimited
			// 
			this.cbMarkerMinZoomLevelUnlimited.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.cbMarkerMinZoomLevelUnlimited, 3);
			this.cbMarkerMinZoomLevelUnlimited.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbMarkerMinZoomLevelUnlimited.Location = new System.Drawing.Point(247, 270);
			this.cbMarkerMinZoomLevelUnlimited.Margin = new System.Windows.Forms.Padding(4);
			this.cbMarkerMinZoomLevelUnlimited.Name = "cbMarkerMinZoomLevelUnlimited";
			this.cbMarkerMinZoomLevelUnlimited.Size = new System.Drawing.Size(268, 38);
			this.cbMarkerMinZoomLevelUnlimited.TabIndex = 6;
			this.cbMarkerMinZoomLevelUnlimited.Text = "Default";
			this.cbMarkerMinZoomLevelUnlimited.UseVisualStyleBackColor = true;
			// 
			// lblIsHidden
			// 
			this.lblIsHidden.AutoSize = true;
			this.lblIsHidden.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblIsHidden.Location = new System.Drawing.Point(23, 271);
			this.lblIsHidden.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.lblIsHidden.Name = "cbMarkerMaxZoomLevelUnlimited";
			this.lblIsHidden.Size = new System.Drawing.Size(246, 38);
			this.lblIsHidden.TabIndex = 35;
			this.lblIsHidden.Text = "IsHidden";
			this.lblIsHidden.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbIsHidden
			// 
			this.cbIsHidden.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.cbIsHidden, 3);
			this.cbIsHidden.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbIsHidden.Location = new System.Drawing.Point(247, 271);
			this.cbIsHidden.Margin = new System.Windows.Forms.Padding(4);
			this.cbIsHidden.Name = "cbIsHidden";
			this.cbIsHidden.Size = new System.Drawing.Size(268, 38);
			this.cbIsHidden.TabIndex = 7;
			this.cbIsHidden.Text = "lblStatus";
			this.cbIsHidden.UseVisualStyleBackColor = true;
			// 
			// lblMarkerMaxZoomLevel
			// 
			this.lblMarkerMaxZoomLevel.AutoSize = true;
			this.lblMarkerMaxZoomLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMarkerMaxZoomLevel.Location = new System.Drawing.Point(23, 272);
			this.lblMarkerMaxZoomLevel.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.lblMarkerMaxZoomLevel.Name = "lblMarkerMaxZoomLevel";
			this.lblMarkerMaxZoomLevel.Size = new System.Drawing.Size(246, 38);
			this.lblMarkerMaxZoomLevel.TabIndex = 36;
			this.lblMarkerMaxZoomLevel.Text = "Max zoom level";
			this.lblMarkerMaxZoomLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbMarkerMaxZoomLevelUnlimited
			// 
			this.cbMarkerMaxZoomLevelUnlimited.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.cbMarkerMaxZoomLevelUnlimited, 3);
			this.cbMarkerMaxZoomLevelUnlimited.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbMarkerMaxZoomLevelUnlimited.Location = new System.Drawing.Point(247, 272);
			this.cbMarkerMaxZoomLevelUnlimited.Margin = new System.Windows.Forms.Padding(4);
			this.cbMarkerMaxZoomLevelUnlimited.Name = "cbMarkerMaxZoomLevelUnlimited";
			this.cbMarkerMaxZoomLevelUnlimited.Size = new System.Drawing.Size(268, 38);
			this.cbMarkerMaxZoomLevelUnlimited.TabIndex = 37;
			this.cbMarkerMaxZoomLevelUnlimited.Text = "Default";
			this.cbMarkerMaxZoomLevelUnlimited.UseVisualStyleBackColor = true;
			// 
			// lblIsVisible
			// 
			this.lblIsVisible.AutoSize = true;
			this.lblIsVisible.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblIsVisible.Location = new System.Drawing.Point(23, 273);
			this.lblIsVisible.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.lblIsVisible.Name = "lblIsVisible";
			this.lblIsVisible.Size = new System.Drawing.Size(246, 38);
			this.lblIsVisible.TabIndex = 38;
			this.lblIsVisible.Text = "Visibility";
			this.lblIsVisible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbIsVisible
			// 
			this.cbIsVisible.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.cbIsVisible, 3);
			this.cbIsVisible.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbIsVisible.Location = new System.Drawing.Point(247, 273);
			this.cbIsVisible.Margin = new System.Windows.Forms.Padding(4);
			this.cbIsVisible.Name = "cbIsVisible";
			this.cbIsVisible.Size = new System.Drawing.Size(268, 38);
			this.cbIsVisible.TabIndex = 10;
			this.cbIsVisible.Text = "Default";
			this.cbIsVisible.UseVisualStyleBackColor = true;
			// 
			// btnApply
			// 
			this.btnApply.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnApply.Image = global::Calvobex.GoogleMap.Properties.Resources.icc;
			this.btnApply.Location = new System.Drawing.Point(212, 274);
			this.btnApply.Margin = new System.Windows.Forms.Padding(4);
			this.btnApply.Name = "btnApply";
			this.btnApply.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnApply.Size = new System.Drawing.Size(134, 47);
			this.btnApply.TabIndex = 45;
			this.btnApply.Text = "Apply";
			this.btnApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnApply.UseVisualStyleBackColor = true;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.lblStatus, 5);
			this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblStatus.ForeColor = System.Drawing.Color.Red;
			this.lblStatus.Location = new System.Drawing.Point(23, 275);
			this.lblStatus.Margin = new System.Windows.Forms.Padding(23, 4, 28, 4);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(235, 35);
			this.lblStatus.TabIndex = 44;
			this.lblStatus.Text = "lblStatus";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabControlDisplaySettings
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.tabControlDisplaySettings, 5);
			this.tabControlDisplaySettings.Controls.Add(this.tabMarkerDisplaySettings);
			this.tabControlDisplaySettings.Controls.Add(this.tabMarkerDisplaySettings2);
			this.tabControlDisplaySettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlDisplaySettings.Location = new System.Drawing.Point(4, 243);
			this.tabControlDisplaySettings.Margin = new System.Windows.Forms.Padding(4);
			this.tabControlDisplaySettings.Name = "tabControlDisplaySettings";
			this.tabControlDisplaySettings.SelectedIndex = 0;
			this.tabControlDisplaySettings.Size = new System.Drawing.Size(264, 197);
			this.tabControlDisplaySettings.TabIndex = 28;
			// 
			// tabMarkerDisplaySettings
			// 
			this.tabMarkerDisplaySettings.BackColor = System.Drawing.SystemColors.Control;
			this.tabMarkerDisplaySettings.Controls.Add(this.bubblePinDisplaySettingsControlNeutral);
			this.tabMarkerDisplaySettings.Location = new System.Drawing.Point(4, 41);
			this.tabMarkerDisplaySettings.Margin = new System.Windows.Forms.Padding(4);
			this.tabMarkerDisplaySettings.Name = "tabMarkerDisplaySettings";
			this.tabMarkerDisplaySettings.Padding = new System.Windows.Forms.Padding(4);
			this.tabMarkerDisplaySettings.Size = new System.Drawing.Size(265, 116);
			this.tabMarkerDisplaySettings.TabIndex = 1;
			this.tabMarkerDisplaySettings.Text = "Display Settings";
			// 
			// bubblePinDisplaySettingsControlNeutral
			// 
			bubblePinDisplaySettings1.Size = Calvobex.GoogleMap.DisplaySettings.Markers.MarkerSizeOption.Large;
			bubblePinDisplaySettings1.TextFontFamily = "Arial";
			bubblePinDisplaySettings1.TextFontSize = 14;
			bubblePinDisplaySettings1.TextFontStyle = System.Drawing.FontStyle.Regular;
			bubblePinDisplaySettings1.TextPosition = Calvobex.GoogleMap.DisplaySettings.Markers.MarkerTextPositionOption.Inside;
			this.bubblePinDisplaySettingsControlNeutral.DisplaySettings = bubblePinDisplaySettings1;
			this.bubblePinDisplaySettingsControlNeutral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bubblePinDisplaySettingsControlNeutral.Location = new System.Drawing.Point(4, 4);
			this.bubblePinDisplaySettingsControlNeutral.Margin = new System.Windows.Forms.Padding(4);
			this.bubblePinDisplaySettingsControlNeutral.Name = "bubblePinDisplaySettingsControlNeutral";
			this.bubblePinDisplaySettingsControlNeutral.Size = new System.Drawing.Size(181, 198);
			this.bubblePinDisplaySettingsControlNeutral.TabIndex = 29;
			this.bubblePinDisplaySettingsControlNeutral.Title = "";
			// 
			// tabMarkerDisplaySettings2
			// 
			this.tabMarkerDisplaySettings2.BackColor = System.Drawing.SystemColors.Control;
			this.tabMarkerDisplaySettings2.Controls.Add(this.bubblePinDisplaySettingsControlSelected);
			this.tabMarkerDisplaySettings2.Location = new System.Drawing.Point(4, 41);
			this.tabMarkerDisplaySettings2.Margin = new System.Windows.Forms.Padding(4);
			this.tabMarkerDisplaySettings2.Name = "tabMarkerDisplaySettings2";
			this.tabMarkerDisplaySettings2.Padding = new System.Windows.Forms.Padding(4);
			this.tabMarkerDisplaySettings2.Size = new System.Drawing.Size(265, 116);
			this.tabMarkerDisplaySettings2.TabIndex = 0;
			this.tabMarkerDisplaySettings2.Text = "Display Settings Selected";
			// 
			// bubblePinDisplaySettingsControlSelected
			// 
			bubblePinDisplaySettings2.Size = Calvobex.GoogleMap.DisplaySettings.Markers.MarkerSizeOption.Large;
			bubblePinDisplaySettings2.TextFontFamily = "Arial";
			bubblePinDisplaySettings2.TextFontSize = 14;
			bubblePinDisplaySettings2.TextFontStyle = System.Drawing.FontStyle.Regular;
			bubblePinDisplaySettings2.TextPosition = Calvobex.GoogleMap.DisplaySettings.Markers.MarkerTextPositionOption.Inside;
			this.bubblePinDisplaySettingsControlSelected.DisplaySettings = bubblePinDisplaySettings2;
			this.bubblePinDisplaySettingsControlSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bubblePinDisplaySettingsControlSelected.Location = new System.Drawing.Point(4, 4);
			this.bubblePinDisplaySettingsControlSelected.Margin = new System.Windows.Forms.Padding(4);
			this.bubblePinDisplaySettingsControlSelected.Name = "bubblePinDisplaySettingsControlSelected";
			this.bubblePinDisplaySettingsControlSelected.Size = new System.Drawing.Size(181, 198);
			this.bubblePinDisplaySettingsControlSelected.TabIndex = 30;
			this.bubblePinDisplaySettingsControlSelected.Title = "";
			// 
			// txtStatus
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.txtStatus, 3);
			this.txtStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtStatus.Location = new System.Drawing.Point(247, 266);
			this.txtStatus.Margin = new System.Windows.Forms.Padding(4);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.Size = new System.Drawing.Size(268, 10);
			this.txtStatus.TabIndex = 43;
			this.txtStatus.Text = "Default";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Image = global::Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
			this.btnBrowse.Location = new System.Drawing.Point(276, 274);
			this.btnBrowse.Margin = new System.Windows.Forms.Padding(4);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(133, 47);
			this.btnBrowse.TabIndex = 46;
			this.btnBrowse.Text = "node.&ino";
			this.btnBrowse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnBrowse.UseVisualStyleBackColor = true;
			// 
			// lblMarkerCache
			// 
			this.lblMarkerCache.AutoSize = true;
			this.lblMarkerCache.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMarkerCache.Location = new System.Drawing.Point(23, 277);
			this.lblMarkerCache.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.lblMarkerCache.Name = "lblMarkerCache";
			this.lblMarkerCache.Size = new System.Drawing.Size(246, 38);
			this.lblMarkerCache.TabIndex = 23;
			this.lblMarkerCache.Text = "Cache";
			this.lblMarkerCache.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCustomIsHidden
			// 
			this.lblCustomIsHidden.AutoSize = true;
			this.lblCustomIsHidden.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCustomIsHidden.Location = new System.Drawing.Point(23, 278);
			this.lblCustomIsHidden.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.lblCustomIsHidden.Name = "lblCustomIsHidden";
			this.lblCustomIsHidden.Size = new System.Drawing.Size(246, 38);
			this.lblCustomIsHidden.TabIndex = 32;
			this.lblCustomIsHidden.Text = "IsHidden 2nd";
			this.lblCustomIsHidden.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbMarkerCacheEnabled
			// 
			this.cbMarkerCacheEnabled.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.cbMarkerCacheEnabled, 3);
			this.cbMarkerCacheEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbMarkerCacheEnabled.Location = new System.Drawing.Point(247, 277);
			this.cbMarkerCacheEnabled.Margin = new System.Windows.Forms.Padding(4);
			this.cbMarkerCacheEnabled.Name = "tabClusterDisplaySettings2";
			this.cbMarkerCacheEnabled.Size = new System.Drawing.Size(268, 38);
			this.cbMarkerCacheEnabled.TabIndex = 31;
			this.cbMarkerCacheEnabled.Text = "Default";
			this.cbMarkerCacheEnabled.UseVisualStyleBackColor = true;
			// 
			// cbUseCustomIsHidden
			// 
			this.cbUseCustomIsHidden.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.cbUseCustomIsHidden, 3);
			this.cbUseCustomIsHidden.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbUseCustomIsHidden.Location = new System.Drawing.Point(247, 278);
			this.cbUseCustomIsHidden.Margin = new System.Windows.Forms.Padding(4);
			this.cbUseCustomIsHidden.Name = "cbUseCustomIsHidden";
			this.cbUseCustomIsHidden.Size = new System.Drawing.Size(268, 38);
			this.cbUseCustomIsHidden.TabIndex = 33;
			this.cbUseCustomIsHidden.Text = "Default";
			this.cbUseCustomIsHidden.UseVisualStyleBackColor = true;
			// 
			// ccName
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.ccName, 5);
			this.ccName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ccName.Location = new System.Drawing.Point(4, 4);
			this.ccName.Margin = new System.Windows.Forms.Padding(4);
			this.ccName.Name = "ccName";
			this.ccName.Size = new System.Drawing.Size(264, 50);
			this.ccName.TabIndex = 5;
			this.ccName.Title = "";
			// 
			// ccMarkerGeoJSONUrl
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.ccMarkerGeoJSONUrl, 5);
			this.ccMarkerGeoJSONUrl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ccMarkerGeoJSONUrl.Location = new System.Drawing.Point(4, 263);
			this.ccMarkerGeoJSONUrl.Margin = new System.Windows.Forms.Padding(4);
			this.ccMarkerGeoJSONUrl.Name = "ccMarkerGeoJSONUrl";
			this.ccMarkerGeoJSONUrl.Size = new System.Drawing.Size(264, 50);
			this.ccMarkerGeoJSONUrl.TabIndex = 15;
			this.ccMarkerGeoJSONUrl.Title = "NodeINO";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.tabControlClusterStates, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblMarkerKMZPrioritizationPriority, 0, 12);
			this.tableLayoutPanel1.Controls.Add(this.cbIsClickable, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this.lblIsClickable, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.cbAreClusteringPinsMovable, 1, 11);
			this.tableLayoutPanel1.Controls.Add(this.lblAreMarkersMovable, 0, 11);
			this.tableLayoutPanel1.Controls.Add(this.lblMarkerMinZoomLevel, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.cbMarkerMinZoomLevelUnlimited, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.lblIsHidden, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.cbIsHidden, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.lblMarkerMaxZoomLevel, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this.cbMarkerMaxZoomLevelUnlimited, 1, 9);
			this.tableLayoutPanel1.Controls.Add(this.lblIsVisible, 0, 10);
			this.tableLayoutPanel1.Controls.Add(this.cbIsVisible, 1, 10);
			this.tableLayoutPanel1.Controls.Add(this.lblMarkerCache, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.cbMarkerCacheEnabled, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblCustomIsHidden, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.cbUseCustomIsHidden, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.txtStatus, 1, 12);
			this.tableLayoutPanel1.Controls.Add(this.lblStatus, 0, 13);
			this.tableLayoutPanel1.Controls.Add(this.btnApply, 1, 14);
			this.tableLayoutPanel1.Controls.Add(this.btnBrowse, 3, 14);
			this.tableLayoutPanel1.Controls.Add(this.ccName, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.ccMarkerGeoJSONUrl, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.tabControlDisplaySettings, 0, 3);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 36);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 16;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(279, 280);
			this.tableLayoutPanel1.TabIndex = 3;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
			this.groupBox1.Size = new System.Drawing.Size(281, 282);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "groupBox1";
			// 
			// ClusterableBubblePinLayerPropertiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.groupBox1);
			this.Name = "ClusterableBubblePinLayerPropertiesControl";
			this.Size = new System.Drawing.Size(281, 282);
			this.tabControlClusterStates.ResumeLayout(false);
			this.tabClusterDisplaySettings.ResumeLayout(false);
			this.tabClusterDisplaySettings2.ResumeLayout(false);
			this.tabControlDisplaySettings.ResumeLayout(false);
			this.tabMarkerDisplaySettings.ResumeLayout(false);
			this.tabMarkerDisplaySettings2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
