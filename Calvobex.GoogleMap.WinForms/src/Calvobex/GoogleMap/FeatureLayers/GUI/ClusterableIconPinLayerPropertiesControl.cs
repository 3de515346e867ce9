/*
 * Edits the settings of a ClusterableIconPinLayer in a WinForms control made of cluster and
 * icon-pin settings sub-controls, checkboxes and a ZIndex text box. Assigning Layer copies every
 * layer value into the controls while the updatingUi flag is set. Apply validates the ZIndex text,
 * has each settings sub-control save its UI, writes all values back to the layer and then raises
 * LayerPropertiesChanged. The reload button copies the layer's values back into the controls,
 * overwriting unapplied edits. A content change in the editor container shows or hides the cluster
 * tabs and resizes the control to match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;
using Calvobex.GoogleMap.Properties;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
	/// <summary>
	/// A user control for <see cref="T:Calvobex.GoogleMap.FeatureLayers.MarkerLayers.ClusterableIconPinLayer" />
	///  display properties.
	///  The display settings for all IconPins, highlighted IconPins and
	///  ClusterPins as well as the cluster group settings can be edited
	///  via tabs.
	///  Layer management i.e. ZIndex is also supported.
	/// </summary>
	public class ClusterableIconPinLayerPropertiesControl : UserControl
	{
		/// <summary>
		/// Raised whenever the layer properties have changed.
		/// </summary>
		public event EventHandler LayerPropertiesChanged;
		
		/// <summary>
		/// Caption written to the Apply button when the UI is loaded, when a setting changes and
		/// when Apply runs.
		/// </summary>
		private const string ApplyText = "Apply";

		/// <summary>
		/// Null until Layer is assigned; Apply then only shows a message and changes nothing.
		/// </summary>
		private ClusterableIconPinLayer layer;

		/// <summary>
		/// True only while SetClusterIconPinLayerPropertiesToUi writes values into the controls, so
		/// the change handlers can tell that copy apart from user edits.
		/// </summary>
		private bool updatingUi;

		private IContainer components = null;

		/// <summary>
		/// Gets or sets the <see cref="T:Calvobex.GoogleMap.FeatureLayers.MarkerLayers.ClusterableIconPinLayer" />.
		/// </summary>
		public ClusterableIconPinLayer Layer
		{
			get
			{
				return layer;
			}
			set
			{
				// Every assignment, null included, refreshes the controls; null only clears the
				// message label and leaves the previous values shown.
				layer = value;
				SetClusterIconPinLayerPropertiesToUi();
			}
		}

		/// <summary>
		/// Gets or sets the title that is displayed for this control, a group box is
		/// used to encase the control and act as a title.
		/// </summary>
		public string Title
		{
			get
			{
				return groupBoxClusterableIconPinLayerSettings.Text;
			}
			set
			{
				groupBoxClusterableIconPinLayerSettings.Text = value;
			}
		}

		/// <summary>
		/// Creates a new instance of the control.
		/// </summary>
		public ClusterableIconPinLayerPropertiesControl()
		{
			InitializeComponent();
			// The cluster tabs stay hidden until contentControlEditor reports added content.
			tabControlDisplaySettings.Visible = false;
			updatingUi = false;
			contentControlEditor.ContentChanged += featureLayerPropertiesContainer_ContentChanged;
			clusterDisplaySettingsControlDefault.DisplaySettingsChanged += control_SettingChanged;
			clusterDisplaySettingsControlHighlight.DisplaySettingsChanged += control_SettingChanged;
			checkBoxClusterInspectable.CheckedChanged += control_SettingChanged;
			checkBoxClusterClickable.CheckedChanged += control_SettingChanged;
			// A content change in this container runs the full Apply path, validation included,
			// rather than only marking a change.
			containerControl_LayerPropertiesContainer.ContentChanged += buttonApply_Click;
			iconPinDisplaySettingsControlDefault.DisplaySettingsChanged += control_SettingChanged;
			iconPinDisplaySettingsControlHighlight.DisplaySettingsChanged += control_SettingChanged;
			checkBoxShowDescription.CheckedChanged += control_SettingChanged;
			checkBoxInfoWindow.CheckedChanged += control_SettingChanged;
			checkBoxZoomable.CheckedChanged += control_SettingChanged;
			checkBoxDoubleClickSupported.CheckedChanged += control_SettingChanged;
			checkBoxVisible.CheckedChanged += control_SettingChanged;
			checkBoxDrawingsEditable.CheckedChanged += control_SettingChanged;
			textBoxZIndex.TextChanged += control_SettingChanged;
			buttonApply.Click += buttonApply_Click;
			buttonShowLayerControl.Click += buttonShowLayerControl_Click;
		}
		
		/// <summary>
		/// Copies the layer into the controls; it writes the same pairs that buttonApply_Click
		/// reads back, so the two must be changed together.
		/// </summary>
		private void SetClusterIconPinLayerPropertiesToUi()
		{
			labelMessages.Text = "";
			if (layer == null)
			{
				labelMessages.Text = "";
				return;
			}
			// Set before the first control write so that events raised by these assignments pass
			// through control_SettingChanged without effect.
			updatingUi = true;
			buttonApply.Text = ApplyText;
			clusterDisplaySettingsControlDefault.DisplaySettings = layer.ClusterDisplaySettings;
			clusterDisplaySettingsControlHighlight.DisplaySettings = layer.ClusterHighlightDisplaySettings;
			checkBoxClusterInspectable.Checked = layer.ClusterInspectable;
			checkBoxClusterClickable.Checked = layer.ClusterClickable;
			iconPinDisplaySettingsControlDefault.DisplaySettings = layer.DisplaySettings;
			iconPinDisplaySettingsControlHighlight.DisplaySettings = layer.HighlightDisplaySettings;
			checkBoxShowDescription.Checked = layer.ShowDescription;
			// The pairing is checkBoxInfoWindow to Inspectable, checkBoxZoomable to Clickable and
			// checkBoxDrawingsEditable to Draggable.
			checkBoxInfoWindow.Checked = layer.Inspectable;
			checkBoxZoomable.Checked = layer.Clickable;
			checkBoxDoubleClickSupported.Checked = layer.DoubleClickable;
			checkBoxVisible.Checked = layer.Visible;
			checkBoxDrawingsEditable.Checked = layer.Draggable;
			// Concatenating with an empty string turns the int into text, for example 3 becomes
			// "3".
			textBoxZIndex.Text = "" + layer.ZIndex;
			updatingUi = false;
		}
		
		private void featureLayerPropertiesContainer_ContentChanged(object sender, ContentChangedEventArgs e)
		{
			// The height is read before the visibility changes, so one value is both added and
			// subtracted; with a height of 242 the control grows by 242 when content is added and
			// shrinks by 242 when it is removed.
			int height = tabControlDisplaySettings.Height;
			tabControlDisplaySettings.Visible = e.Added;
			if (e.Added)
			{
				this.Height += height;
			}
			else
			{
				this.Height -= height;
			}
		}
		
		/// <summary>
		/// Ignored while updatingUi is true; otherwise sets the Apply button caption to ApplyText.
		/// </summary>
		private void control_SettingChanged(object sender, EventArgs e)
		{
			if (!updatingUi)
			{
				buttonApply.Text = ApplyText;
			}
		}
		
		/// <summary>
		/// Nothing is written to the layer until the ZIndex text passes every check.
		/// </summary>
		private void buttonApply_Click(object sender, EventArgs e)
		{
			labelMessages.Text = "";
			if (layer == null)
			{
				labelMessages.Text = "This control is made visible by another control by setting its '" + "Layer" + "' property.";
				return;
			}
			// An empty box, an unparsable value such as "abc", "1.5" or "99999999999", and a
			// negative value such as "-3" each show a message, reset the box to "0" and return;
			// "7" passes with result 7.
			if (string.IsNullOrEmpty(textBoxZIndex.Text))
			{
				labelMessages.Text = "Please enter some Text for the " + "ZIndex" + " of the layer!";
				// Resetting the text raises TextChanged, which reaches control_SettingChanged
				// because updatingUi is false here.
				textBoxZIndex.Text = "0";
				return;
			}
			int result;
			bool value = int.TryParse(textBoxZIndex.Text, out result);
			if (!value)
			{
				labelMessages.Text = "Sorry, this is no valid " + "ZIndex" + " of the layer!";
				textBoxZIndex.Text = "0";
				return;
			}
			if (result < 0)
			{
				labelMessages.Text = "Sorry, this is no valid " + "ZIndex" + " of the layer!";
				textBoxZIndex.Text = "0";
				return;
			}
			try
			{
				buttonApply.Text = ApplyText;
				// Each sub-control must save its UI before its DisplaySettings is read, or the
				// layer would receive the settings as they were before the user's edits.
				clusterDisplaySettingsControlDefault.SaveDisplaySettingsFromUi();
				clusterDisplaySettingsControlHighlight.SaveDisplaySettingsFromUi();
				layer.ClusterDisplaySettings = clusterDisplaySettingsControlDefault.DisplaySettings;
				layer.ClusterHighlightDisplaySettings = clusterDisplaySettingsControlHighlight.DisplaySettings;
				layer.ClusterInspectable = checkBoxClusterInspectable.Checked;
				layer.ClusterClickable = checkBoxClusterClickable.Checked;
				iconPinDisplaySettingsControlDefault.SaveDisplaySettingsFromUi();
				iconPinDisplaySettingsControlHighlight.SaveDisplaySettingsFromUi();
				layer.DisplaySettings = iconPinDisplaySettingsControlDefault.DisplaySettings;
				layer.HighlightDisplaySettings = iconPinDisplaySettingsControlHighlight.DisplaySettings;
				layer.ShowDescription = checkBoxShowDescription.Checked;
				layer.Inspectable = checkBoxInfoWindow.Checked;
				layer.Clickable = checkBoxZoomable.Checked;
				layer.DoubleClickable = checkBoxDoubleClickSupported.Checked;
				layer.Visible = checkBoxVisible.Checked;
				layer.Draggable = checkBoxDrawingsEditable.Checked;
				// Zero passes validation, so the accepted range is zero up to int.MaxValue.
				layer.ZIndex = result;
				// Raised only when every assignment above has succeeded.
				LayerPropertiesChanged?.Invoke(this, new EventArgs());
			}
			catch (Exception ex)
			{
				// Any exception from a save or a layer setter ends up here; assignments made
				// before the throw stay on the layer and the event is not raised.
				labelMessages.Text = ex.Message;
			}
		}
		
		/// <summary>
		/// Reloads the controls from the current layer, discarding edits that have not been
		/// applied.
		/// </summary>
		private void buttonShowLayerControl_Click(object sender, EventArgs e)
		{
			SetClusterIconPinLayerPropertiesToUi();
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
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
			Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterDisplaySettings clusterDisplaySettings1 = new Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterDisplaySettings();
			Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterDisplaySettings clusterDisplaySettings2 = new Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterDisplaySettings();
			Calvobex.GoogleMap.DisplaySettings.Markers.IconPinDisplaySettings iconPinDisplaySettings1 = new Calvobex.GoogleMap.DisplaySettings.Markers.IconPinDisplaySettings();
			Calvobex.GoogleMap.DisplaySettings.Markers.IconPinDisplaySettings iconPinDisplaySettings2 = new Calvobex.GoogleMap.DisplaySettings.Markers.IconPinDisplaySettings();
			this.groupBoxClusterableIconPinLayerSettings = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelRoot = new System.Windows.Forms.TableLayoutPanel();
			this.tabControlDisplaySettings = new System.Windows.Forms.TabControl();
			this.tabPageDefault = new System.Windows.Forms.TabPage();
			this.clusterDisplaySettingsControlDefault = new Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl();
			this.tabPageClusterHighlight = new System.Windows.Forms.TabPage();
			this.clusterDisplaySettingsControlHighlight = new Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl();
			this.labelZIndex = new System.Windows.Forms.Label();
			this.checkBoxDrawingsEditable = new System.Windows.Forms.CheckBox();
			this.labelDraggable = new System.Windows.Forms.Label();
			this.checkBoxVisible = new System.Windows.Forms.CheckBox();
			this.labelVisible = new System.Windows.Forms.Label();
			this.labelDescription = new System.Windows.Forms.Label();
			this.checkBoxShowDescription = new System.Windows.Forms.CheckBox();
			this.labelInfoWindow = new System.Windows.Forms.Label();
			this.checkBoxInfoWindow = new System.Windows.Forms.CheckBox();
			this.labelClickable = new System.Windows.Forms.Label();
			this.checkBoxZoomable = new System.Windows.Forms.CheckBox();
			this.labelDoubleClickSupport = new System.Windows.Forms.Label();
			this.checkBoxDoubleClickSupported = new System.Windows.Forms.CheckBox();
			this.buttonApply = new System.Windows.Forms.Button();
			this.labelMessages = new System.Windows.Forms.Label();
			this.tabControlIconPinDisplaySettings = new System.Windows.Forms.TabControl();
			this.tabPageDefault1 = new System.Windows.Forms.TabPage();
			this.iconPinDisplaySettingsControlDefault = new Calvobex.GoogleMap.DisplaySettings.GUI.IconPinDisplaySettingsControl();
			this.tabPageHighlight = new System.Windows.Forms.TabPage();
			this.iconPinDisplaySettingsControlHighlight = new Calvobex.GoogleMap.DisplaySettings.GUI.IconPinDisplaySettingsControl();
			this.textBoxZIndex = new System.Windows.Forms.TextBox();
			this.buttonShowLayerControl = new System.Windows.Forms.Button();
			this.labelClusterInspectable = new System.Windows.Forms.Label();
			this.labelClusterClickable = new System.Windows.Forms.Label();
			this.checkBoxClusterInspectable = new System.Windows.Forms.CheckBox();
			this.checkBoxClusterClickable = new System.Windows.Forms.CheckBox();
			this.contentControlEditor = new Calvobex.GoogleMap.GUI.ContentControl();
			this.containerControl_LayerPropertiesContainer = new Calvobex.GoogleMap.GUI.ContentControl();
			this.groupBoxClusterableIconPinLayerSettings.SuspendLayout();
			this.tableLayoutPanelRoot.SuspendLayout();
			this.tabControlDisplaySettings.SuspendLayout();
			this.tabPageDefault.SuspendLayout();
			this.tabPageClusterHighlight.SuspendLayout();
			this.tabControlIconPinDisplaySettings.SuspendLayout();
			this.tabPageDefault1.SuspendLayout();
			this.tabPageHighlight.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxClusterableIconPinLayerSettings
			// 
			this.groupBoxClusterableIconPinLayerSettings.Controls.Add(this.tableLayoutPanelRoot);
			this.groupBoxClusterableIconPinLayerSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxClusterableIconPinLayerSettings.Location = new System.Drawing.Point(1, 1);
			this.groupBoxClusterableIconPinLayerSettings.Margin = new System.Windows.Forms.Padding(4);
			this.groupBoxClusterableIconPinLayerSettings.Name = "groupBoxClusterableIconPinLayerSettings";
			this.groupBoxClusterableIconPinLayerSettings.Padding = new System.Windows.Forms.Padding(4);
			this.groupBoxClusterableIconPinLayerSettings.Size = new System.Drawing.Size(238, 311);
			this.groupBoxClusterableIconPinLayerSettings.TabIndex = 1;
			this.groupBoxClusterableIconPinLayerSettings.TabStop = false;
			this.groupBoxClusterableIconPinLayerSettings.Text = "Layer Properties";
			// 
			// tableLayoutPanelRoot
			// 
			this.tableLayoutPanelRoot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelRoot.ColumnCount = 3;
			this.tableLayoutPanelRoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelRoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelRoot.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelRoot.Controls.Add(this.tabControlDisplaySettings, 0, 1);
			this.tableLayoutPanelRoot.Controls.Add(this.labelZIndex, 0, 13);
			this.tableLayoutPanelRoot.Controls.Add(this.checkBoxDrawingsEditable, 1, 12);
			this.tableLayoutPanelRoot.Controls.Add(this.labelDraggable, 0, 12);
			this.tableLayoutPanelRoot.Controls.Add(this.checkBoxVisible, 1, 11);
			this.tableLayoutPanelRoot.Controls.Add(this.labelVisible, 0, 11);
			this.tableLayoutPanelRoot.Controls.Add(this.labelDescription, 0, 7);
			this.tableLayoutPanelRoot.Controls.Add(this.checkBoxShowDescription, 1, 7);
			this.tableLayoutPanelRoot.Controls.Add(this.labelInfoWindow, 0, 8);
			this.tableLayoutPanelRoot.Controls.Add(this.checkBoxInfoWindow, 1, 8);
			this.tableLayoutPanelRoot.Controls.Add(this.labelClickable, 0, 9);
			this.tableLayoutPanelRoot.Controls.Add(this.checkBoxZoomable, 1, 9);
			this.tableLayoutPanelRoot.Controls.Add(this.labelDoubleClickSupport, 0, 10);
			this.tableLayoutPanelRoot.Controls.Add(this.checkBoxDoubleClickSupported, 1, 10);
			this.tableLayoutPanelRoot.Controls.Add(this.buttonApply, 1, 16);
			this.tableLayoutPanelRoot.Controls.Add(this.labelMessages, 0, 14);
			this.tableLayoutPanelRoot.Controls.Add(this.tabControlIconPinDisplaySettings, 0, 3);
			this.tableLayoutPanelRoot.Controls.Add(this.textBoxZIndex, 1, 13);
			this.tableLayoutPanelRoot.Controls.Add(this.buttonShowLayerControl, 2, 16);
			this.tableLayoutPanelRoot.Controls.Add(this.labelClusterInspectable, 0, 5);
			this.tableLayoutPanelRoot.Controls.Add(this.labelClusterClickable, 0, 6);
			this.tableLayoutPanelRoot.Controls.Add(this.checkBoxClusterInspectable, 1, 5);
			this.tableLayoutPanelRoot.Controls.Add(this.checkBoxClusterClickable, 1, 6);
			this.tableLayoutPanelRoot.Controls.Add(this.contentControlEditor, 0, 0);
			this.tableLayoutPanelRoot.Controls.Add(this.containerControl_LayerPropertiesContainer, 0, 2);
			this.tableLayoutPanelRoot.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelRoot.Location = new System.Drawing.Point(4, 36);
			this.tableLayoutPanelRoot.Margin = new System.Windows.Forms.Padding(4);
			this.tableLayoutPanelRoot.Name = "tableLayoutPanelRoot";
			this.tableLayoutPanelRoot.RowCount = 17;
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelRoot.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelRoot.Size = new System.Drawing.Size(177, 312);
			this.tableLayoutPanelRoot.TabIndex = 2;
			// 
			// tabControlDisplaySettings
			// 
			this.tableLayoutPanelRoot.SetColumnSpan(this.tabControlDisplaySettings, 3);
			this.tabControlDisplaySettings.Controls.Add(this.tabPageDefault);
			this.tabControlDisplaySettings.Controls.Add(this.tabPageClusterHighlight);
			this.tabControlDisplaySettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlDisplaySettings.Location = new System.Drawing.Point(4, 62);
			this.tabControlDisplaySettings.Margin = new System.Windows.Forms.Padding(4);
			this.tabControlDisplaySettings.Name = "tabControlDisplaySettings";
			this.tabControlDisplaySettings.SelectedIndex = 0;
			this.tabControlDisplaySettings.ShowToolTips = true;
			this.tabControlDisplaySettings.Size = new System.Drawing.Size(241, 242);
			this.tabControlDisplaySettings.TabIndex = 4;
			// 
			// tabPageDefault
			// 
			this.tabPageDefault.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageDefault.Controls.Add(this.clusterDisplaySettingsControlDefault);
			this.tabPageDefault.Location = new System.Drawing.Point(4, 41);
			this.tabPageDefault.Margin = new System.Windows.Forms.Padding(4);
			this.tabPageDefault.Name = "tabPageDefault";
			this.tabPageDefault.Padding = new System.Windows.Forms.Padding(4);
			this.tabPageDefault.Size = new System.Drawing.Size(243, 244);
			this.tabPageDefault.TabIndex = 0;
			this.tabPageDefault.Text = "Default";
			// 
			// clusterDisplaySettingsControlDefault
			// 
			this.clusterDisplaySettingsControlDefault.DisplaySettings = clusterDisplaySettings1;
			this.clusterDisplaySettingsControlDefault.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clusterDisplaySettingsControlDefault.Location = new System.Drawing.Point(4, 4);
			this.clusterDisplaySettingsControlDefault.Margin = new System.Windows.Forms.Padding(4);
			this.clusterDisplaySettingsControlDefault.Name = "clusterDisplaySettingsControlDefault";
			this.clusterDisplaySettingsControlDefault.Size = new System.Drawing.Size(261, 262);
			this.clusterDisplaySettingsControlDefault.TabIndex = 5;
			this.clusterDisplaySettingsControlDefault.Title = "Default Cluster Display Settings";
			// 
			// tabPageClusterHighlight
			// 
			this.tabPageClusterHighlight.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageClusterHighlight.Controls.Add(this.clusterDisplaySettingsControlHighlight);
			this.tabPageClusterHighlight.Location = new System.Drawing.Point(4, 41);
			this.tabPageClusterHighlight.Margin = new System.Windows.Forms.Padding(4);
			this.tabPageClusterHighlight.Name = "tabPageClusterHighlight";
			this.tabPageClusterHighlight.Padding = new System.Windows.Forms.Padding(4);
			this.tabPageClusterHighlight.Size = new System.Drawing.Size(243, 244);
			this.tabPageClusterHighlight.TabIndex = 1;
			this.tabPageClusterHighlight.Text = "Highlight";
			// 
			// clusterDisplaySettingsControlHighlight
			// 
			this.clusterDisplaySettingsControlHighlight.DisplaySettings = clusterDisplaySettings2;
			this.clusterDisplaySettingsControlHighlight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clusterDisplaySettingsControlHighlight.Location = new System.Drawing.Point(4, 4);
			this.clusterDisplaySettingsControlHighlight.Margin = new System.Windows.Forms.Padding(4);
			this.clusterDisplaySettingsControlHighlight.Name = "clusterDisplaySettingsControlHighlight";
			this.clusterDisplaySettingsControlHighlight.Size = new System.Drawing.Size(261, 262);
			this.clusterDisplaySettingsControlHighlight.TabIndex = 6;
			this.clusterDisplaySettingsControlHighlight.Title = "Zoom-In Highlight Cluster Display Settings";
			// 
			// labelZIndex
			// 
			this.labelZIndex.AutoSize = true;
			this.labelZIndex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelZIndex.Location = new System.Drawing.Point(11, 313);
			this.labelZIndex.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
			this.labelZIndex.Name = "labelZIndex";
			this.labelZIndex.Size = new System.Drawing.Size(246, 10);
			this.labelZIndex.TabIndex = 27;
			this.labelZIndex.Text = "";
			this.labelZIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxDrawingsEditable
			// 
			this.checkBoxDrawingsEditable.AutoSize = true;
			this.tableLayoutPanelRoot.SetColumnSpan(this.checkBoxDrawingsEditable, 2);
			this.checkBoxDrawingsEditable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxDrawingsEditable.Location = new System.Drawing.Point(247, 314);
			this.checkBoxDrawingsEditable.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxDrawingsEditable.Name = "checkBoxDrawingsEditable";
			this.checkBoxDrawingsEditable.Size = new System.Drawing.Size(249, 38);
			this.checkBoxDrawingsEditable.TabIndex = 42;
			this.checkBoxDrawingsEditable.Text = "User editable";
			this.checkBoxDrawingsEditable.UseVisualStyleBackColor = true;
			// 
			// labelDraggable
			// 
			this.labelDraggable.AutoSize = true;
			this.labelDraggable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDraggable.Location = new System.Drawing.Point(11, 314);
			this.labelDraggable.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
			this.labelDraggable.Name = "labelDraggable";
			this.labelDraggable.Size = new System.Drawing.Size(246, 38);
			this.labelDraggable.TabIndex = 41;
			this.labelDraggable.Text = "Draggable";
			this.labelDraggable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxVisible
			// 
			this.checkBoxVisible.AutoSize = true;
			this.tableLayoutPanelRoot.SetColumnSpan(this.checkBoxVisible, 2);
			this.checkBoxVisible.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxVisible.Location = new System.Drawing.Point(247, 315);
			this.checkBoxVisible.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxVisible.Name = "checkBoxVisible";
			this.checkBoxVisible.Size = new System.Drawing.Size(249, 38);
			this.checkBoxVisible.TabIndex = 40;
			this.checkBoxVisible.Text = "User editable";
			this.checkBoxVisible.UseVisualStyleBackColor = true;
			// 
			// labelVisible
			// 
			this.labelVisible.AutoSize = true;
			this.labelVisible.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelVisible.Location = new System.Drawing.Point(11, 315);
			this.labelVisible.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
			this.labelVisible.Name = "labelVisible";
			this.labelVisible.Size = new System.Drawing.Size(246, 38);
			this.labelVisible.TabIndex = 39;
			this.labelVisible.Text = "Visible";
			this.labelVisible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDescription.Location = new System.Drawing.Point(11, 316);
			this.labelDescription.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(246, 38);
			this.labelDescription.TabIndex = 34;
			this.labelDescription.Text = "Description";
			this.labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxShowDescription
			// 
			this.checkBoxShowDescription.AutoSize = true;
			this.tableLayoutPanelRoot.SetColumnSpan(this.checkBoxShowDescription, 2);
			this.checkBoxShowDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxShowDescription.Location = new System.Drawing.Point(247, 316);
			this.checkBoxShowDescription.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxShowDescription.Name = "checkBoxShowDescription";
			this.checkBoxShowDescription.Size = new System.Drawing.Size(249, 38);
			this.checkBoxShowDescription.TabIndex = 16;
			this.checkBoxShowDescription.Text = "User editable";
			this.checkBoxShowDescription.UseVisualStyleBackColor = true;
			// 
			// labelInfoWindow
			// 
			this.labelInfoWindow.AutoSize = true;
			this.labelInfoWindow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelInfoWindow.Location = new System.Drawing.Point(11, 317);
			this.labelInfoWindow.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
			this.labelInfoWindow.Name = "labelInfoWindow";
			this.labelInfoWindow.Size = new System.Drawing.Size(246, 38);
			this.labelInfoWindow.TabIndex = 17;
			this.labelInfoWindow.Text = "Info-Window";
			this.labelInfoWindow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxInfoWindow
			// 
			this.checkBoxInfoWindow.AutoSize = true;
			this.tableLayoutPanelRoot.SetColumnSpan(this.checkBoxInfoWindow, 2);
			this.checkBoxInfoWindow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxInfoWindow.Location = new System.Drawing.Point(247, 317);
			this.checkBoxInfoWindow.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxInfoWindow.Name = "checkBoxInfoWindow";
			this.checkBoxInfoWindow.Size = new System.Drawing.Size(249, 38);
			this.checkBoxInfoWindow.TabIndex = 7;
			this.checkBoxInfoWindow.Text = "label2";
			this.checkBoxInfoWindow.UseVisualStyleBackColor = true;
			// 
			// labelClickable
			// 
			this.labelClickable.AutoSize = true;
			this.labelClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelClickable.Location = new System.Drawing.Point(11, 318);
			this.labelClickable.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
			this.labelClickable.Name = "labelClickable";
			this.labelClickable.Size = new System.Drawing.Size(246, 38);
			this.labelClickable.TabIndex = 36;
			this.labelClickable.Text = "Clickable";
			this.labelClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxZoomable
			// 
			this.checkBoxZoomable.AutoSize = true;
			this.tableLayoutPanelRoot.SetColumnSpan(this.checkBoxZoomable, 2);
			this.checkBoxZoomable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxZoomable.Location = new System.Drawing.Point(247, 318);
			this.checkBoxZoomable.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxZoomable.Name = "checkBoxZoomable";
			this.checkBoxZoomable.Size = new System.Drawing.Size(249, 38);
			this.checkBoxZoomable.TabIndex = 37;
			this.checkBoxZoomable.Text = "User editable";
			this.checkBoxZoomable.UseVisualStyleBackColor = true;
			// 
			// labelDoubleClickSupport
			// 
			this.labelDoubleClickSupport.AutoSize = true;
			this.labelDoubleClickSupport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDoubleClickSupport.Location = new System.Drawing.Point(11, 319);
			this.labelDoubleClickSupport.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
			this.labelDoubleClickSupport.Name = "labelDoubleClickSupport";
			this.labelDoubleClickSupport.Size = new System.Drawing.Size(246, 38);
			this.labelDoubleClickSupport.TabIndex = 38;
			this.labelDoubleClickSupport.Text = "Zoom-in on double-click";
			this.labelDoubleClickSupport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxDoubleClickSupported
			// 
			this.checkBoxDoubleClickSupported.AutoSize = true;
			this.tableLayoutPanelRoot.SetColumnSpan(this.checkBoxDoubleClickSupported, 2);
			this.checkBoxDoubleClickSupported.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxDoubleClickSupported.Location = new System.Drawing.Point(247, 319);
			this.checkBoxDoubleClickSupported.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxDoubleClickSupported.Name = "checkBoxDoubleClickSupported";
			this.checkBoxDoubleClickSupported.Size = new System.Drawing.Size(249, 38);
			this.checkBoxDoubleClickSupported.TabIndex = 10;
			this.checkBoxDoubleClickSupported.Text = "User editable";
			this.checkBoxDoubleClickSupported.UseVisualStyleBackColor = true;
			// 
			// buttonApply
			// 
			this.buttonApply.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonApply.Image = global::Calvobex.GoogleMap.Properties.Resources.CheckMarkGreenFilled;
			this.buttonApply.Location = new System.Drawing.Point(255, 320);
			this.buttonApply.Margin = new System.Windows.Forms.Padding(4);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonApply.Size = new System.Drawing.Size(134, 47);
			this.buttonApply.TabIndex = 45;
			this.buttonApply.Text = "     &Apply";
			this.buttonApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonApply.UseVisualStyleBackColor = true;
			// 
			// labelMessages
			// 
			this.labelMessages.AutoSize = true;
			this.tableLayoutPanelRoot.SetColumnSpan(this.labelMessages, 3);
			this.labelMessages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelMessages.ForeColor = System.Drawing.Color.Red;
			this.labelMessages.Location = new System.Drawing.Point(11, 321);
			this.labelMessages.Margin = new System.Windows.Forms.Padding(11, 4, 28, 4);
			this.labelMessages.Name = "labelMessages";
			this.labelMessages.Size = new System.Drawing.Size(257, 35);
			this.labelMessages.TabIndex = 29;
			this.labelMessages.Text = "label2";
			this.labelMessages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabControlIconPinDisplaySettings
			// 
			this.tableLayoutPanelRoot.SetColumnSpan(this.tabControlIconPinDisplaySettings, 3);
			this.tabControlIconPinDisplaySettings.Controls.Add(this.tabPageDefault1);
			this.tabControlIconPinDisplaySettings.Controls.Add(this.tabPageHighlight);
			this.tabControlIconPinDisplaySettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlIconPinDisplaySettings.Location = new System.Drawing.Point(4, 243);
			this.tabControlIconPinDisplaySettings.Margin = new System.Windows.Forms.Padding(4);
			this.tabControlIconPinDisplaySettings.Name = "tabControlIconPinDisplaySettings";
			this.tabControlIconPinDisplaySettings.SelectedIndex = 0;
			this.tabControlIconPinDisplaySettings.Size = new System.Drawing.Size(241, 145);
			this.tabControlIconPinDisplaySettings.TabIndex = 8;
			// 
			// tabPageDefault1
			// 
			this.tabPageDefault1.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageDefault1.Controls.Add(this.iconPinDisplaySettingsControlDefault);
			this.tabPageDefault1.Location = new System.Drawing.Point(4, 41);
			this.tabPageDefault1.Margin = new System.Windows.Forms.Padding(4);
			this.tabPageDefault1.Name = "tabPageDefault1";
			this.tabPageDefault1.Padding = new System.Windows.Forms.Padding(4);
			this.tabPageDefault1.Size = new System.Drawing.Size(243, 322);
			this.tabPageDefault1.TabIndex = 0;
			this.tabPageDefault1.Text = "";
			// 
			// iconPinDisplaySettingsControlDefault
			// 
			iconPinDisplaySettings1.PinStyle = Calvobex.GoogleMap.Features.Markers.PinStyleOption.Default;
			this.iconPinDisplaySettingsControlDefault.DisplaySettings = iconPinDisplaySettings1;
			this.iconPinDisplaySettingsControlDefault.Dock = System.Windows.Forms.DockStyle.Fill;
			this.iconPinDisplaySettingsControlDefault.Location = new System.Drawing.Point(4, 4);
			this.iconPinDisplaySettingsControlDefault.Margin = new System.Windows.Forms.Padding(4);
			this.iconPinDisplaySettingsControlDefault.Name = "iconPinDisplaySettingsControlDefault";
			this.iconPinDisplaySettingsControlDefault.Size = new System.Drawing.Size(261, 323);
			this.iconPinDisplaySettingsControlDefault.TabIndex = 9;
			this.iconPinDisplaySettingsControlDefault.Title = "";
			// 
			// tabPageHighlight
			// 
			this.tabPageHighlight.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageHighlight.Controls.Add(this.iconPinDisplaySettingsControlHighlight);
			this.tabPageHighlight.Location = new System.Drawing.Point(4, 41);
			this.tabPageHighlight.Margin = new System.Windows.Forms.Padding(4);
			this.tabPageHighlight.Name = "tabPageHighlight";
			this.tabPageHighlight.Padding = new System.Windows.Forms.Padding(4);
			this.tabPageHighlight.Size = new System.Drawing.Size(243, 322);
			this.tabPageHighlight.TabIndex = 1;
			this.tabPageHighlight.Text = "";
			// 
			// iconPinDisplaySettingsControlHighlight
			// 
			iconPinDisplaySettings2.PinStyle = Calvobex.GoogleMap.Features.Markers.PinStyleOption.Default;
			this.iconPinDisplaySettingsControlHighlight.DisplaySettings = iconPinDisplaySettings2;
			this.iconPinDisplaySettingsControlHighlight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.iconPinDisplaySettingsControlHighlight.Location = new System.Drawing.Point(4, 4);
			this.iconPinDisplaySettingsControlHighlight.Margin = new System.Windows.Forms.Padding(4);
			this.iconPinDisplaySettingsControlHighlight.Name = "iconPinDisplaySettingsControlHighlight";
			this.iconPinDisplaySettingsControlHighlight.Size = new System.Drawing.Size(261, 323);
			this.iconPinDisplaySettingsControlHighlight.TabIndex = 10;
			this.iconPinDisplaySettingsControlHighlight.Title = "";
			// 
			// textBoxZIndex
			// 
			this.tableLayoutPanelRoot.SetColumnSpan(this.textBoxZIndex, 2);
			this.textBoxZIndex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxZIndex.Location = new System.Drawing.Point(247, 313);
			this.textBoxZIndex.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxZIndex.Name = "textBoxZIndex";
			this.textBoxZIndex.Size = new System.Drawing.Size(249, 10);
			this.textBoxZIndex.TabIndex = 43;
			this.textBoxZIndex.Text = "User editable";
			// 
			// buttonShowLayerControl
			// 
			this.buttonShowLayerControl.Image = global::Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
			this.buttonShowLayerControl.Location = new System.Drawing.Point(258, 320);
			this.buttonShowLayerControl.Margin = new System.Windows.Forms.Padding(4);
			this.buttonShowLayerControl.Name = "buttonShowLayerControl";
			this.buttonShowLayerControl.Size = new System.Drawing.Size(133, 47);
			this.buttonShowLayerControl.TabIndex = 46;
			this.buttonShowLayerControl.Text = "";
			this.buttonShowLayerControl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonShowLayerControl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonShowLayerControl.UseVisualStyleBackColor = true;
			// 
			// labelClusterInspectable
			// 
			this.labelClusterInspectable.AutoSize = true;
			this.labelClusterInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelClusterInspectable.Location = new System.Drawing.Point(11, 324);
			this.labelClusterInspectable.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
			this.labelClusterInspectable.Name = "labelClusterInspectable";
			this.labelClusterInspectable.Size = new System.Drawing.Size(246, 38);
			this.labelClusterInspectable.TabIndex = 11;
			this.labelClusterInspectable.Text = "";
			this.labelClusterInspectable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelClusterClickable
			// 
			this.labelClusterClickable.AutoSize = true;
			this.labelClusterClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelClusterClickable.Location = new System.Drawing.Point(11, 325);
			this.labelClusterClickable.Margin = new System.Windows.Forms.Padding(11, 4, 11, 4);
			this.labelClusterClickable.Name = "labelClusterClickable";
			this.labelClusterClickable.Size = new System.Drawing.Size(246, 38);
			this.labelClusterClickable.TabIndex = 13;
			this.labelClusterClickable.Text = "";
			this.labelClusterClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxClusterInspectable
			// 
			this.checkBoxClusterInspectable.AutoSize = true;
			this.tableLayoutPanelRoot.SetColumnSpan(this.checkBoxClusterInspectable, 2);
			this.checkBoxClusterInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxClusterInspectable.Location = new System.Drawing.Point(247, 324);
			this.checkBoxClusterInspectable.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxClusterInspectable.Name = "checkBoxClusterInspectable";
			this.checkBoxClusterInspectable.Size = new System.Drawing.Size(249, 38);
			this.checkBoxClusterInspectable.TabIndex = 12;
			this.checkBoxClusterInspectable.Text = "User editable";
			this.checkBoxClusterInspectable.UseVisualStyleBackColor = true;
			// 
			// checkBoxClusterClickable
			// 
			this.checkBoxClusterClickable.AutoSize = true;
			this.tableLayoutPanelRoot.SetColumnSpan(this.checkBoxClusterClickable, 2);
			this.checkBoxClusterClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxClusterClickable.Location = new System.Drawing.Point(247, 325);
			this.checkBoxClusterClickable.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxClusterClickable.Name = "checkBoxClusterClickable";
			this.checkBoxClusterClickable.Size = new System.Drawing.Size(249, 38);
			this.checkBoxClusterClickable.TabIndex = 14;
			this.checkBoxClusterClickable.Text = "User editable";
			this.checkBoxClusterClickable.UseVisualStyleBackColor = true;
			// 
			// contentControlEditor
			// 
			this.tableLayoutPanelRoot.SetColumnSpan(this.contentControlEditor, 3);
			this.contentControlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.contentControlEditor.Location = new System.Drawing.Point(4, 4);
			this.contentControlEditor.Margin = new System.Windows.Forms.Padding(4);
			this.contentControlEditor.Name = "contentControlEditor";
			this.contentControlEditor.Size = new System.Drawing.Size(241, 50);
			this.contentControlEditor.TabIndex = 3;
			this.contentControlEditor.Title = "";
			// 
			// containerControl_LayerPropertiesContainer
			// 
			this.tableLayoutPanelRoot.SetColumnSpan(this.containerControl_LayerPropertiesContainer, 3);
			this.containerControl_LayerPropertiesContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.containerControl_LayerPropertiesContainer.Location = new System.Drawing.Point(4, 263);
			this.containerControl_LayerPropertiesContainer.Margin = new System.Windows.Forms.Padding(4);
			this.containerControl_LayerPropertiesContainer.Name = "containerControl_LayerPropertiesContainer";
			this.containerControl_LayerPropertiesContainer.Size = new System.Drawing.Size(241, 50);
			this.containerControl_LayerPropertiesContainer.TabIndex = 7;
			this.containerControl_LayerPropertiesContainer.Title = "";
			// 
			// ClusterableIconPinLayerPropertiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxClusterableIconPinLayerSettings);
			this.Name = "ClusterableIconPinLayerPropertiesControl";
			this.Size = new System.Drawing.Size(238, 311);
			this.groupBoxClusterableIconPinLayerSettings.ResumeLayout(false);
			this.tableLayoutPanelRoot.ResumeLayout(false);
			this.tableLayoutPanelRoot.PerformLayout();
			this.tabControlDisplaySettings.ResumeLayout(false);
			this.tabPageDefault.ResumeLayout(false);
			this.tabPageClusterHighlight.ResumeLayout(false);
			this.tabControlIconPinDisplaySettings.ResumeLayout(false);
			this.tabPageDefault1.ResumeLayout(false);
			this.tabPageHighlight.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBoxClusterableIconPinLayerSettings;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRoot;
		private System.Windows.Forms.TabControl tabControlDisplaySettings;
		private System.Windows.Forms.TabPage tabPageDefault;
		private Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl clusterDisplaySettingsControlDefault;
		private System.Windows.Forms.TabPage tabPageClusterHighlight;
		private Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl clusterDisplaySettingsControlHighlight;
		private System.Windows.Forms.Label labelZIndex;
		private System.Windows.Forms.CheckBox checkBoxDrawingsEditable;
		private System.Windows.Forms.Label labelDraggable;
		private System.Windows.Forms.CheckBox checkBoxVisible;
		private System.Windows.Forms.Label labelVisible;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.CheckBox checkBoxShowDescription;
		private System.Windows.Forms.Label labelInfoWindow;
		private System.Windows.Forms.CheckBox checkBoxInfoWindow;
		private System.Windows.Forms.Label labelClickable;
		private System.Windows.Forms.CheckBox checkBoxZoomable;
		private System.Windows.Forms.Label labelDoubleClickSupport;
		private System.Windows.Forms.CheckBox checkBoxDoubleClickSupported;
		private System.Windows.Forms.Label labelMessages;
		private System.Windows.Forms.TabControl tabControlIconPinDisplaySettings;
		private System.Windows.Forms.TabPage tabPageDefault1;
		private System.Windows.Forms.TabPage tabPageHighlight;
		private System.Windows.Forms.TextBox textBoxZIndex;
		private System.Windows.Forms.Label labelClusterInspectable;
		private System.Windows.Forms.Label labelClusterClickable;
		private System.Windows.Forms.CheckBox checkBoxClusterInspectable;
		private System.Windows.Forms.CheckBox checkBoxClusterClickable;
		/// <summary>
		/// Its ContentChanged event toggles tabControlDisplaySettings and resizes this control.
		/// </summary>
		private Calvobex.GoogleMap.GUI.ContentControl contentControlEditor;
		/// <summary>
		/// Its ContentChanged event is routed to buttonApply_Click.
		/// </summary>
		private Calvobex.GoogleMap.GUI.ContentControl containerControl_LayerPropertiesContainer;
		private Calvobex.GoogleMap.DisplaySettings.GUI.IconPinDisplaySettingsControl iconPinDisplaySettingsControlDefault;
		private Calvobex.GoogleMap.DisplaySettings.GUI.IconPinDisplaySettingsControl iconPinDisplaySettingsControlHighlight;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonShowLayerControl;
	}
}
