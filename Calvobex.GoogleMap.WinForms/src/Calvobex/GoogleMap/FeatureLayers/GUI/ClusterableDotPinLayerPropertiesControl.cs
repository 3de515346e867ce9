/*
 * Provides a WinForms panel for editing the properties of a ClusterableDotPinLayer held in
 * clusterableDotPinLayer. Edits to checkboxes, the z-index box or any of the four display-settings
 * sub-controls only mark the Apply button with an asterisk. Apply validates the z-index, copies
 * every input onto the layer and then raises LayerPropertiesChanged. Reset calls SetInput. Two
 * content controls show or hide the dot-pin and cluster tab controls and resize this control to
 * match. The updatingInput flag stops the asterisk from appearing while it is set.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GUI.Events;
using Calvobex.GoogleMap.Properties;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
	public partial class ClusterableDotPinLayerPropertiesControl : UserControl
	{
		/// <summary>
		/// Raised only after Apply has copied every input onto the layer without an exception. It
		/// is not raised when the layer is null or the z-index fails validation.
		/// </summary>
		public event EventHandler LayerPropertiesChanged;

		private const string ApplyText = "Apply";

		public string Title
		{
			get => _groupBoxProperties.Text;
			set => _groupBoxProperties.Text = value;
		}
		#region Constructor
		/// <summary>
		/// Handlers are subscribed after InitializeComponent, so the designer's initial property
		/// values do not reach them.
		/// </summary>
		public ClusterableDotPinLayerPropertiesControl()
		{
			InitializeComponent();


			_visibleCheckBox.CheckedChanged += EventButtonClicked;
			_draggableCheckBox.CheckedChanged += EventButtonClicked;
			_inspectableCheckBox.CheckedChanged += EventButtonClicked;
			_clickableCheckBox.CheckedChanged += EventButtonClicked;
			_doubleClickableCheckBox.CheckedChanged += EventButtonClicked;
			_clusterInspectableCheckBox.CheckedChanged += EventButtonClicked;
			_clusterClickableCheckBox.CheckedChanged += EventButtonClicked;
			_showDescriptionCheckBox.CheckedChanged += EventButtonClicked;

			_dotPinDisplaySettingsControl.DisplaySettingsChanged += EventButtonClicked;
			_highlightDotPinDisplaySettingsControl.DisplaySettingsChanged += EventButtonClicked;
			_clusterDisplaySettingsControl.DisplaySettingsChanged += EventButtonClicked;
			_highlightClusterDisplaySettingsControl.DisplaySettingsChanged += EventButtonClicked;

			resourceContentControlResourceId.ContentChanged += resourceContentControlResourceId_ContentChanged;
			resourceContentControlHighlightResourceId.ContentChanged += resourceContentControlHighlightResourceId_ContentChanged;

			_applyButton.Click += _applyButton_Click;
			_resetButton.Click += _resetButton_Click;

			_zIndexTextBox.TextChanged += EventButtonClicked;

			resourceContentControlHighlightResourceId.SetContent(false);
			// The cluster tabs start hidden. resourceContentControlResourceId_ContentChanged later
			// shows them and adds their height back to this control.
			_clusterTabControl.Visible = false;
			updatingInput = false;
		}
		#endregion

		#region Events
		/// <summary>
		/// Marks pending edits by changing the Apply caption. Checking updatingInput lets code fill
		/// the inputs without the asterisk appearing.
		/// </summary>
		private void EventButtonClicked(object sender, EventArgs e)
		{
			if (updatingInput)
				return;
			_applyButton.Text = "Apply *";
		}
		void resourceContentControlResourceId_ContentChanged(object sender, ContentChangedEventArgs e)
		{
			// The height is read before visibility changes so the same amount is added or removed.
			// For example, with the designer heights, Added grows the control from 296 to 538 (296
			// + 242), and a later removal shrinks it back to 296.
			int height = _clusterTabControl.Height;
			_clusterTabControl.Visible = e.Added;
			if (e.Added)
				this.Height += height;
			else
				this.Height -= height;
		}
		void resourceContentControlHighlightResourceId_ContentChanged(object sender, ContentChangedEventArgs e)
		{
			// Follows the same add-or-subtract height rule as above, but for the dot-pin display
			// settings tab control.
			int height = _tabControl.Height;
			_tabControl.Visible = e.Added;
			if (e.Added)
				this.Height += height;
			else
				this.Height -= height;
		}

		private void _applyButton_Click(object sender, EventArgs e)
		{
			SetPropertiesFromInput();
		}

		private void _resetButton_Click(object sender, EventArgs e)
		{
			SetInput();
		}
		#endregion

		/// <summary>
		/// The layer that Apply writes to. While it is null, Apply only shows "No layer is set".
		/// </summary>
		private ClusterableDotPinLayer clusterableDotPinLayer;
		/// <summary>
		/// When true, edits do not mark the Apply button as changed.
		/// </summary>
		private bool updatingInput;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (_components != null))
			{
				_components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ClusterDisplaySettings clusterDisplaySettings = new ClusterDisplaySettings();
			ClusterDisplaySettings highlightClusterDisplaySettings = new ClusterDisplaySettings();
			DotPinDisplaySettings dotPinDisplaySettings = new DotPinDisplaySettings();
			DotPinDisplaySettings highlightDotPinDisplaySettings = new DotPinDisplaySettings();
			this._groupBoxProperties = new System.Windows.Forms.GroupBox();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._clusterTabControl = new System.Windows.Forms.TabControl();
			this._clusterTabPageResourceId = new System.Windows.Forms.TabPage();
			this._clusterDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl();
			this._highlightClusterTabPageResourceId = new System.Windows.Forms.TabPage();
			this._highlightClusterDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl();
			this._labelZIndex = new System.Windows.Forms.Label();
			this._draggableCheckBox = new System.Windows.Forms.CheckBox();
			this._labelDraggable = new System.Windows.Forms.Label();
			this._visibleCheckBox = new System.Windows.Forms.CheckBox();
			this._labelVisible = new System.Windows.Forms.Label();
			this._labelShowDescription = new System.Windows.Forms.Label();
			this._showDescriptionCheckBox = new System.Windows.Forms.CheckBox();
			this._labelInspectable = new System.Windows.Forms.Label();
			this._inspectableCheckBox = new System.Windows.Forms.CheckBox();
			this._labelClickable = new System.Windows.Forms.Label();
			this._clickableCheckBox = new System.Windows.Forms.CheckBox();
			this._labelDoubleClickable = new System.Windows.Forms.Label();
			this._doubleClickableCheckBox = new System.Windows.Forms.CheckBox();
			this._applyButton = new System.Windows.Forms.Button();
			this._labelLabelException = new System.Windows.Forms.Label();
			this._tabControl = new System.Windows.Forms.TabControl();
			this._tabPageResourceId = new System.Windows.Forms.TabPage();
			this._dotPinDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.DotPinDisplaySettingsControl();
			this._tabPageHighlightResourceId = new System.Windows.Forms.TabPage();
			this._highlightDotPinDisplaySettingsControl = new Calvobex.GoogleMap.DisplaySettings.GUI.DotPinDisplaySettingsControl();
			this._zIndexTextBox = new System.Windows.Forms.TextBox();
			this._resetButton = new System.Windows.Forms.Button();
			this._labelClusterInspectable = new System.Windows.Forms.Label();
			this._labelClusterClickable = new System.Windows.Forms.Label();
			this._clusterInspectableCheckBox = new System.Windows.Forms.CheckBox();
			this._clusterClickableCheckBox = new System.Windows.Forms.CheckBox();
			this.resourceContentControlResourceId = new Calvobex.GoogleMap.GUI.ContentControl();
			this.resourceContentControlHighlightResourceId = new Calvobex.GoogleMap.GUI.ContentControl();
			this._groupBoxProperties.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			this._clusterTabControl.SuspendLayout();
			this._clusterTabPageResourceId.SuspendLayout();
			this._highlightClusterTabPageResourceId.SuspendLayout();
			this._tabControl.SuspendLayout();
			this._tabPageResourceId.SuspendLayout();
			this._tabPageHighlightResourceId.SuspendLayout();
			this.SuspendLayout();
			// 
			// _groupBoxProperties
			// 
			this._groupBoxProperties.Controls.Add(this._tableLayoutPanel);
			this._groupBoxProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this._groupBoxProperties.Location = new System.Drawing.Point(0, 0);
			this._groupBoxProperties.Margin = new System.Windows.Forms.Padding(4);
			this._groupBoxProperties.Name = "_groupBoxProperties";
			this._groupBoxProperties.Padding = new System.Windows.Forms.Padding(4);
			this._groupBoxProperties.Size = new System.Drawing.Size(238, 296);
			this._groupBoxProperties.TabIndex = 1;
			this._groupBoxProperties.TabStop = false;
			this._groupBoxProperties.Text = "Clusterable Dot Pin Layer";
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._tableLayoutPanel.ColumnCount = 5;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanel.Controls.Add(this._clusterTabControl, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._labelZIndex, 0, 32);
			this._tableLayoutPanel.Controls.Add(this._draggableCheckBox, 1, 31);
			this._tableLayoutPanel.Controls.Add(this._labelDraggable, 0, 31);
			this._tableLayoutPanel.Controls.Add(this._visibleCheckBox, 1, 23);
			this._tableLayoutPanel.Controls.Add(this._labelVisible, 0, 23);
			this._tableLayoutPanel.Controls.Add(this._labelShowDescription, 0, 15);
			this._tableLayoutPanel.Controls.Add(this._showDescriptionCheckBox, 1, 15);
			this._tableLayoutPanel.Controls.Add(this._inspectableCheckBox, 1, 28);
			this._tableLayoutPanel.Controls.Add(this._labelInspectable, 0, 28);
			this._tableLayoutPanel.Controls.Add(this._clickableCheckBox, 1, 29);
			this._tableLayoutPanel.Controls.Add(this._labelClickable, 0, 29);
			this._tableLayoutPanel.Controls.Add(this._doubleClickableCheckBox, 1, 30);
			this._tableLayoutPanel.Controls.Add(this._labelDoubleClickable, 0, 30);
			this._tableLayoutPanel.Controls.Add(this._applyButton, 1, 6);
			this._tableLayoutPanel.Controls.Add(this._resetButton, 3, 6);
			this._tableLayoutPanel.Controls.Add(this._labelLabelException, 0, 33);
			this._tableLayoutPanel.Controls.Add(this._tabControl, 0, 5);
			this._tableLayoutPanel.Controls.Add(this._zIndexTextBox, 1, 32);
			this._tableLayoutPanel.Controls.Add(this._clusterInspectableCheckBox, 1, 13);
			this._tableLayoutPanel.Controls.Add(this._labelClusterInspectable, 0, 13);
			this._tableLayoutPanel.Controls.Add(this._clusterClickableCheckBox, 1, 12);
			this._tableLayoutPanel.Controls.Add(this._labelClusterClickable, 0, 12);
			this._tableLayoutPanel.Controls.Add(this.resourceContentControlResourceId, 0, 0);
			this._tableLayoutPanel.Controls.Add(this.resourceContentControlHighlightResourceId, 0, 3);
			this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanel.Location = new System.Drawing.Point(4, 36);
			this._tableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			this._tableLayoutPanel.RowCount = 35;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._tableLayoutPanel.Size = new System.Drawing.Size(177, 297);
			this._tableLayoutPanel.TabIndex = 3;
			// 
			// _clusterTabControl
			// 
			this._tableLayoutPanel.SetColumnSpan(this._clusterTabControl, 5);
			this._clusterTabControl.Controls.Add(this._clusterTabPageResourceId);
			this._clusterTabControl.Controls.Add(this._highlightClusterTabPageResourceId);
			this._clusterTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._clusterTabControl.Location = new System.Drawing.Point(4, 62);
			this._clusterTabControl.Margin = new System.Windows.Forms.Padding(4);
			this._clusterTabControl.Name = "_clusterTabControl";
			this._clusterTabControl.SelectedIndex = 0;
			this._clusterTabControl.ShowToolTips = true;
			this._clusterTabControl.Size = new System.Drawing.Size(241, 242);
			this._clusterTabControl.TabIndex = 4;
			// 
			// _clusterTabPageResourceId
			// 
			this._clusterTabPageResourceId.BackColor = System.Drawing.SystemColors.Control;
			this._clusterTabPageResourceId.Controls.Add(this._clusterDisplaySettingsControl);
			this._clusterTabPageResourceId.Location = new System.Drawing.Point(4, 41);
			this._clusterTabPageResourceId.Margin = new System.Windows.Forms.Padding(4);
			this._clusterTabPageResourceId.Name = "_clusterTabPageResourceId";
			this._clusterTabPageResourceId.Padding = new System.Windows.Forms.Padding(4);
			this._clusterTabPageResourceId.Size = new System.Drawing.Size(243, 244);
			this._clusterTabPageResourceId.TabIndex = 0;
			this._clusterTabPageResourceId.Text = "_Cluster Resource";
			// 
			// _clusterDisplaySettingsControl
			// 
			this._clusterDisplaySettingsControl.DisplaySettings = clusterDisplaySettings;
			this._clusterDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._clusterDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
			this._clusterDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
			this._clusterDisplaySettingsControl.Name = "_clusterDisplaySettingsControl";
			this._clusterDisplaySettingsControl.Size = new System.Drawing.Size(261, 262);
			this._clusterDisplaySettingsControl.TabIndex = 13;
			this._clusterDisplaySettingsControl.Title = "_Cluster DisplaySettings";
			// 
			// _highlightClusterTabPageResourceId
			// 
			this._highlightClusterTabPageResourceId.BackColor = System.Drawing.SystemColors.Control;
			this._highlightClusterTabPageResourceId.Controls.Add(this._highlightClusterDisplaySettingsControl);
			this._highlightClusterTabPageResourceId.Location = new System.Drawing.Point(4, 41);
			this._highlightClusterTabPageResourceId.Margin = new System.Windows.Forms.Padding(4);
			this._highlightClusterTabPageResourceId.Name = "_highlightClusterTabPageResourceId";
			this._highlightClusterTabPageResourceId.Padding = new System.Windows.Forms.Padding(4);
			this._highlightClusterTabPageResourceId.Size = new System.Drawing.Size(243, 244);
			this._highlightClusterTabPageResourceId.TabIndex = 1;
			this._highlightClusterTabPageResourceId.Text = "Highlight Settings";
			// 
			// _highlightClusterDisplaySettingsControl
			// 
			this._highlightClusterDisplaySettingsControl.DisplaySettings = highlightClusterDisplaySettings;
			this._highlightClusterDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._highlightClusterDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
			this._highlightClusterDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
			this._highlightClusterDisplaySettingsControl.Name = "_highlightClusterDisplaySettingsControl";
			this._highlightClusterDisplaySettingsControl.Size = new System.Drawing.Size(261, 262);
			this._highlightClusterDisplaySettingsControl.TabIndex = 12;
			this._highlightClusterDisplaySettingsControl.Title = "_Cluster Highlight DisplaySettings";
			// 
			// _labelZIndex
			// 
			this._labelZIndex.AutoSize = true;
			this._labelZIndex.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelZIndex.Location = new System.Drawing.Point(23, 283);
			this._labelZIndex.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this._labelZIndex.Name = "_labelZIndex";
			this._labelZIndex.Size = new System.Drawing.Size(246, 10);
			this._labelZIndex.TabIndex = 43;
			this._labelZIndex.Text = "ZIndex";
			this._labelZIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _draggableCheckBox
			// 
			this._draggableCheckBox.AutoSize = true;
			this._tableLayoutPanel.SetColumnSpan(this._draggableCheckBox, 3);
			this._draggableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._draggableCheckBox.Location = new System.Drawing.Point(247, 284);
			this._draggableCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this._draggableCheckBox.Name = "_draggableCheckBox";
			this._draggableCheckBox.Size = new System.Drawing.Size(249, 38);
			this._draggableCheckBox.TabIndex = 25;
			this._draggableCheckBox.Text = "";
			this._draggableCheckBox.UseVisualStyleBackColor = true;
			// 
			// _labelDraggable
			// 
			this._labelDraggable.AutoSize = true;
			this._labelDraggable.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelDraggable.Location = new System.Drawing.Point(23, 284);
			this._labelDraggable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this._labelDraggable.Name = "_labelDraggable";
			this._labelDraggable.Size = new System.Drawing.Size(246, 38);
			this._labelDraggable.TabIndex = 42;
			this._labelDraggable.Text = "Draggable";
			this._labelDraggable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _visibleCheckBox
			// 
			this._visibleCheckBox.AutoSize = true;
			this._tableLayoutPanel.SetColumnSpan(this._visibleCheckBox, 3);
			this._visibleCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._visibleCheckBox.Location = new System.Drawing.Point(247, 286);
			this._visibleCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this._visibleCheckBox.Name = "_visibleCheckBox";
			this._visibleCheckBox.Size = new System.Drawing.Size(249, 38);
			this._visibleCheckBox.TabIndex = 41;
			this._visibleCheckBox.Text = "";
			this._visibleCheckBox.UseVisualStyleBackColor = true;
			// 
			// _labelVisible
			// 
			this._labelVisible.AutoSize = true;
			this._labelVisible.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelVisible.Location = new System.Drawing.Point(23, 286);
			this._labelVisible.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this._labelVisible.Name = "_labelVisible";
			this._labelVisible.Size = new System.Drawing.Size(246, 38);
			this._labelVisible.TabIndex = 40;
			this._labelVisible.Text = "Visible";
			this._labelVisible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _labelShowDescription
			// 
			this._labelShowDescription.AutoSize = true;
			this._labelShowDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelShowDescription.Location = new System.Drawing.Point(23, 287);
			this._labelShowDescription.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this._labelShowDescription.Name = "_labelShowDescription";
			this._labelShowDescription.Size = new System.Drawing.Size(246, 38);
			this._labelShowDescription.TabIndex = 6;
			this._labelShowDescription.Text = "Show Description";
			this._labelShowDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _showDescriptionCheckBox
			// 
			this._showDescriptionCheckBox.AutoSize = true;
			this._tableLayoutPanel.SetColumnSpan(this._showDescriptionCheckBox, 3);
			this._showDescriptionCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._showDescriptionCheckBox.Location = new System.Drawing.Point(247, 287);
			this._showDescriptionCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this._showDescriptionCheckBox.Name = "_showDescriptionCheckBox";
			this._showDescriptionCheckBox.Size = new System.Drawing.Size(249, 38);
			this._showDescriptionCheckBox.TabIndex = 35;
			this._showDescriptionCheckBox.Text = "";
			this._showDescriptionCheckBox.UseVisualStyleBackColor = true;
			// 
			// _labelInspectable
			// 
			this._labelInspectable.AutoSize = true;
			this._labelInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelInspectable.Location = new System.Drawing.Point(23, 288);
			this._labelInspectable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this._labelInspectable.Name = "_labelInspectable";
			this._labelInspectable.Size = new System.Drawing.Size(246, 38);
			this._labelInspectable.TabIndex = 7;
			this._labelInspectable.Text = "Inspectable";
			this._labelInspectable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _inspectableCheckBox
			// 
			this._inspectableCheckBox.AutoSize = true;
			this._tableLayoutPanel.SetColumnSpan(this._inspectableCheckBox, 3);
			this._inspectableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._inspectableCheckBox.Location = new System.Drawing.Point(247, 288);
			this._inspectableCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this._inspectableCheckBox.Name = "_inspectableCheckBox";
			this._inspectableCheckBox.Size = new System.Drawing.Size(249, 38);
			this._inspectableCheckBox.TabIndex = 36;
			this._inspectableCheckBox.Text = "";
			this._inspectableCheckBox.UseVisualStyleBackColor = true;
			// 
			// _labelClickable
			// 
			this._labelClickable.AutoSize = true;
			this._labelClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelClickable.Location = new System.Drawing.Point(23, 289);
			this._labelClickable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this._labelClickable.Name = "_labelClickable";
			this._labelClickable.Size = new System.Drawing.Size(246, 38);
			this._labelClickable.TabIndex = 37;
			this._labelClickable.Text = "Clickable";
			this._labelClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _clickableCheckBox
			// 
			this._clickableCheckBox.AutoSize = true;
			this._tableLayoutPanel.SetColumnSpan(this._clickableCheckBox, 3);
			this._clickableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._clickableCheckBox.Location = new System.Drawing.Point(247, 289);
			this._clickableCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this._clickableCheckBox.Name = "_clickableCheckBox";
			this._clickableCheckBox.Size = new System.Drawing.Size(249, 38);
			this._clickableCheckBox.TabIndex = 38;
			this._clickableCheckBox.Text = "";
			this._clickableCheckBox.UseVisualStyleBackColor = true;
			// 
			// _labelDoubleClickable
			// 
			this._labelDoubleClickable.AutoSize = true;
			this._labelDoubleClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelDoubleClickable.Location = new System.Drawing.Point(23, 290);
			this._labelDoubleClickable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this._labelDoubleClickable.Name = "_labelDoubleClickable";
			this._labelDoubleClickable.Size = new System.Drawing.Size(246, 38);
			this._labelDoubleClickable.TabIndex = 10;
			this._labelDoubleClickable.Text = "Double Clickable";
			this._labelDoubleClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _doubleClickableCheckBox
			// 
			this._doubleClickableCheckBox.AutoSize = true;
			this._tableLayoutPanel.SetColumnSpan(this._doubleClickableCheckBox, 3);
			this._doubleClickableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._doubleClickableCheckBox.Location = new System.Drawing.Point(247, 290);
			this._doubleClickableCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this._doubleClickableCheckBox.Name = "_doubleClickableCheckBox";
			this._doubleClickableCheckBox.Size = new System.Drawing.Size(249, 38);
			this._doubleClickableCheckBox.TabIndex = 39;
			this._doubleClickableCheckBox.Text = "";
			this._doubleClickableCheckBox.UseVisualStyleBackColor = true;
			// 
			// _applyButton
			// 
			this._applyButton.Dock = System.Windows.Forms.DockStyle.Right;
			this._applyButton.Image = global::Calvobex.GoogleMap.Properties.Resources.check;
			this._applyButton.Location = new System.Drawing.Point(255, 298);
			this._applyButton.Margin = new System.Windows.Forms.Padding(4);
			this._applyButton.Name = "_applyButton";
			this._applyButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._applyButton.Size = new System.Drawing.Size(134, 47);
			this._applyButton.TabIndex = 45;
			this._applyButton.Text = "Apply";
			this._applyButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._applyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._applyButton.UseVisualStyleBackColor = true;
			// 
			// _labelLabelException
			// 
			this._labelLabelException.AutoSize = true;
			this._tableLayoutPanel.SetColumnSpan(this._labelLabelException, 5);
			this._labelLabelException.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelLabelException.ForeColor = System.Drawing.Color.Red;
			this._labelLabelException.Location = new System.Drawing.Point(23, 292);
			this._labelLabelException.Margin = new System.Windows.Forms.Padding(23, 4, 28, 4);
			this._labelLabelException.Name = "_labelLabelException";
			this._labelLabelException.Size = new System.Drawing.Size(257, 35);
			this._labelLabelException.TabIndex = 37;
			this._labelLabelException.Text = "Exception";
			this._labelLabelException.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _tabControl
			// 
			this._tableLayoutPanel.SetColumnSpan(this._tabControl, 5);
			this._tabControl.Controls.Add(this._tabPageResourceId);
			this._tabControl.Controls.Add(this._tabPageHighlightResourceId);
			this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tabControl.Location = new System.Drawing.Point(4, 243);
			this._tabControl.Margin = new System.Windows.Forms.Padding(4);
			this._tabControl.Name = "_tabControl";
			this._tabControl.SelectedIndex = 0;
			this._tabControl.Size = new System.Drawing.Size(241, 211);
			this._tabControl.TabIndex = 29;
			// 
			// _tabPageResourceId
			// 
			this._tabPageResourceId.BackColor = System.Drawing.SystemColors.Control;
			this._tabPageResourceId.Controls.Add(this._dotPinDisplaySettingsControl);
			this._tabPageResourceId.Location = new System.Drawing.Point(4, 41);
			this._tabPageResourceId.Margin = new System.Windows.Forms.Padding(4);
			this._tabPageResourceId.Name = "_tabPageResourceId";
			this._tabPageResourceId.Padding = new System.Windows.Forms.Padding(4);
			this._tabPageResourceId.Size = new System.Drawing.Size(243, 212);
			this._tabPageResourceId.TabIndex = 0;
			this._tabPageResourceId.Text = "Display Settings";
			// 
			// _dotPinDisplaySettingsControl
			// 
			dotPinDisplaySettings.PinStyle = PinStyleOption.Default;
			this._dotPinDisplaySettingsControl.DisplaySettings = dotPinDisplaySettings;
			this._dotPinDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._dotPinDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
			this._dotPinDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
			this._dotPinDisplaySettingsControl.Name = "_dotPinDisplaySettingsControl";
			this._dotPinDisplaySettingsControl.Size = new System.Drawing.Size(261, 214);
			this._dotPinDisplaySettingsControl.TabIndex = 30;
			this._dotPinDisplaySettingsControl.Title = "";
			// 
			// _tabPageHighlightResourceId
			// 
			this._tabPageHighlightResourceId.BackColor = System.Drawing.SystemColors.Control;
			this._tabPageHighlightResourceId.Controls.Add(this._highlightDotPinDisplaySettingsControl);
			this._tabPageHighlightResourceId.Location = new System.Drawing.Point(4, 41);
			this._tabPageHighlightResourceId.Margin = new System.Windows.Forms.Padding(4);
			this._tabPageHighlightResourceId.Name = "_tabPageHighlightResourceId";
			this._tabPageHighlightResourceId.Padding = new System.Windows.Forms.Padding(4);
			this._tabPageHighlightResourceId.Size = new System.Drawing.Size(243, 212);
			this._tabPageHighlightResourceId.TabIndex = 1;
			this._tabPageHighlightResourceId.Text = "Highlight Display Settings";
			// 
			// _highlightDotPinDisplaySettingsControl
			// 
			highlightDotPinDisplaySettings.PinStyle = PinStyleOption.Default;
			this._highlightDotPinDisplaySettingsControl.DisplaySettings = highlightDotPinDisplaySettings;
			this._highlightDotPinDisplaySettingsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._highlightDotPinDisplaySettingsControl.Location = new System.Drawing.Point(4, 4);
			this._highlightDotPinDisplaySettingsControl.Margin = new System.Windows.Forms.Padding(4);
			this._highlightDotPinDisplaySettingsControl.Name = "_highlightDotPinDisplaySettingsControl";
			this._highlightDotPinDisplaySettingsControl.Size = new System.Drawing.Size(261, 214);
			this._highlightDotPinDisplaySettingsControl.TabIndex = 23;
			this._highlightDotPinDisplaySettingsControl.Title = "";
			// 
			// _zIndexTextBox
			// 
			this._tableLayoutPanel.SetColumnSpan(this._zIndexTextBox, 3);
			this._zIndexTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._zIndexTextBox.Location = new System.Drawing.Point(247, 283);
			this._zIndexTextBox.Margin = new System.Windows.Forms.Padding(4);
			this._zIndexTextBox.Name = "_zIndexTextBox";
			this._zIndexTextBox.Size = new System.Drawing.Size(249, 10);
			this._zIndexTextBox.TabIndex = 44;
			this._zIndexTextBox.Text = "";
			// 
			// _resetButton
			// 
			this._resetButton.Image = global::Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
			this._resetButton.Location = new System.Drawing.Point(258, 298);
			this._resetButton.Margin = new System.Windows.Forms.Padding(4);
			this._resetButton.Name = "_resetButton";
			this._resetButton.Size = new System.Drawing.Size(133, 47);
			this._resetButton.TabIndex = 46;
			this._resetButton.Text = "Reset";
			this._resetButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._resetButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._resetButton.UseVisualStyleBackColor = true;
			// 
			// _labelClusterInspectable
			// 
			this._labelClusterInspectable.AutoSize = true;
			this._labelClusterInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelClusterInspectable.Location = new System.Drawing.Point(23, 293);
			this._labelClusterInspectable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this._labelClusterInspectable.Name = "_labelClusterInspectable";
			this._labelClusterInspectable.Size = new System.Drawing.Size(246, 38);
			this._labelClusterInspectable.TabIndex = 31;
			this._labelClusterInspectable.Text = "Cluster Inspectable";
			this._labelClusterInspectable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _labelClusterClickable
			// 
			this._labelClusterClickable.AutoSize = true;
			this._labelClusterClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelClusterClickable.Location = new System.Drawing.Point(23, 294);
			this._labelClusterClickable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this._labelClusterClickable.Name = "_labelClusterClickable";
			this._labelClusterClickable.Size = new System.Drawing.Size(246, 38);
			this._labelClusterClickable.TabIndex = 33;
			this._labelClusterClickable.Text = "Cluster Clickable";
			this._labelClusterClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _clusterInspectableCheckBox
			// 
			this._clusterInspectableCheckBox.AutoSize = true;
			this._tableLayoutPanel.SetColumnSpan(this._clusterInspectableCheckBox, 3);
			this._clusterInspectableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._clusterInspectableCheckBox.Location = new System.Drawing.Point(247, 293);
			this._clusterInspectableCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this._clusterInspectableCheckBox.Name = "_clusterInspectableCheckBox";
			this._clusterInspectableCheckBox.Size = new System.Drawing.Size(249, 38);
			this._clusterInspectableCheckBox.TabIndex = 32;
			this._clusterInspectableCheckBox.Text = "";
			this._clusterInspectableCheckBox.UseVisualStyleBackColor = true;
			// 
			// _clusterClickableCheckBox
			// 
			this._clusterClickableCheckBox.AutoSize = true;
			this._tableLayoutPanel.SetColumnSpan(this._clusterClickableCheckBox, 3);
			this._clusterClickableCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._clusterClickableCheckBox.Location = new System.Drawing.Point(247, 294);
			this._clusterClickableCheckBox.Margin = new System.Windows.Forms.Padding(4);
			this._clusterClickableCheckBox.Name = "_clusterClickableCheckBox";
			this._clusterClickableCheckBox.Size = new System.Drawing.Size(249, 38);
			this._clusterClickableCheckBox.TabIndex = 34;
			this._clusterClickableCheckBox.Text = "";
			this._clusterClickableCheckBox.UseVisualStyleBackColor = true;
			// 
			// resourceContentControlResourceId
			// 
			this._tableLayoutPanel.SetColumnSpan(this.resourceContentControlResourceId, 5);
			this.resourceContentControlResourceId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resourceContentControlResourceId.Location = new System.Drawing.Point(4, 4);
			this.resourceContentControlResourceId.Margin = new System.Windows.Forms.Padding(4);
			this.resourceContentControlResourceId.Name = "resourceContentControlResourceId";
			this.resourceContentControlResourceId.Size = new System.Drawing.Size(241, 50);
			this.resourceContentControlResourceId.TabIndex = 5;
			this.resourceContentControlResourceId.Title = "Resource Id";
			// 
			// resourceContentControlHighlightResourceId
			// 
			this._tableLayoutPanel.SetColumnSpan(this.resourceContentControlHighlightResourceId, 5);
			this.resourceContentControlHighlightResourceId.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resourceContentControlHighlightResourceId.Location = new System.Drawing.Point(4, 263);
			this.resourceContentControlHighlightResourceId.Margin = new System.Windows.Forms.Padding(4);
			this.resourceContentControlHighlightResourceId.Name = "resourceContentControlHighlightResourceId";
			this.resourceContentControlHighlightResourceId.Size = new System.Drawing.Size(241, 50);
			this.resourceContentControlHighlightResourceId.TabIndex = 28;
			this.resourceContentControlHighlightResourceId.Title = "Highlight Resource Id";
			// 
			// ClusterableDotPinLayerPropertiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._groupBoxProperties);
			this.Name = "ClusterableDotPinLayerPropertiesControl";
			this.Size = new System.Drawing.Size(238, 296);
			this._groupBoxProperties.ResumeLayout(false);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this._clusterTabControl.ResumeLayout(false);
			this._clusterTabPageResourceId.ResumeLayout(false);
			this._highlightClusterTabPageResourceId.ResumeLayout(false);
			this._tabControl.ResumeLayout(false);
			this._tabPageResourceId.ResumeLayout(false);
			this._tabPageHighlightResourceId.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		/// <summary>Sets values in control from inputs in GUI controls</summary>
		private void SetPropertiesFromInput()
		{
			// Clears any earlier message so a stale error does not remain after a successful
			// apply.
			_labelLabelException.Text = "";

			if (clusterableDotPinLayer == null)
			{
				_labelLabelException.Text = "No layer is set";
				return;
			}

			// An empty box is replaced with "0" and nothing is applied, so the user must press
			// Apply again. Writing the text raises TextChanged, which marks the button dirty again
			// unless updatingInput is set.
			if (string.IsNullOrEmpty(_zIndexTextBox.Text))
			{
				_labelLabelException.Text = "Z Index is empty. Set to zero";
				_zIndexTextBox.Text = "0";
				return;
			}

			// Input such as "abc", "3.5" or "2147483648" (which overflows int) fails to parse and
			// is reset to "0" without applying.
			if (!int.TryParse(_zIndexTextBox.Text, out int size))
			{
				_labelLabelException.Text = "Z Index is invalid. Set to zero";
				_zIndexTextBox.Text = "0";
				return;
			}

			// Zero is accepted, but negative values such as -1 are rejected the same way as
			// unparsable text.
			if (size < 0)
			{
				_labelLabelException.Text = "Z Index is invalid. Set to zero";
				_zIndexTextBox.Text = "0";
				return;
			}

			try
			{
				// Replaces the "Apply *" marker while the layer properties are being assigned.
				_applyButton.Text = @"Updating";

				clusterableDotPinLayer.Visible = _visibleCheckBox.Checked;

				clusterableDotPinLayer.Inspectable = _inspectableCheckBox.Checked;
				clusterableDotPinLayer.Clickable = _clickableCheckBox.Checked;
				clusterableDotPinLayer.Draggable = _draggableCheckBox.Checked;
				clusterableDotPinLayer.DoubleClickable = _doubleClickableCheckBox.Checked;
				clusterableDotPinLayer.ShowDescription = _showDescriptionCheckBox.Checked;
				clusterableDotPinLayer.ClusterClickable = _clusterClickableCheckBox.Checked;
				clusterableDotPinLayer.ClusterInspectable = _clusterInspectableCheckBox.Checked;
				clusterableDotPinLayer.ZIndex = size;

				// Each layer property is given the sub-control's DisplaySettings before that
				// sub-control's SaveDisplaySettingsFromUi is called below.
				clusterableDotPinLayer.DisplaySettings = _dotPinDisplaySettingsControl.DisplaySettings;
				clusterableDotPinLayer.HighlightDisplaySettings = _highlightDotPinDisplaySettingsControl.DisplaySettings;
				clusterableDotPinLayer.ClusterDisplaySettings = _clusterDisplaySettingsControl.DisplaySettings;
				clusterableDotPinLayer.ClusterHighlightDisplaySettings = _highlightClusterDisplaySettingsControl.DisplaySettings;

				_clusterDisplaySettingsControl.SaveDisplaySettingsFromUi();
				_highlightClusterDisplaySettingsControl.SaveDisplaySettingsFromUi();
				_dotPinDisplaySettingsControl.SaveDisplaySettingsFromUi();
				_highlightDotPinDisplaySettingsControl.SaveDisplaySettingsFromUi();

				OnLayerPropertiesChanged();
			}
			catch (Exception ex)
			{
				// Setters that ran before the throwing one keep their new values, and
				// LayerPropertiesChanged is not raised.
				_labelLabelException.Text = ex.Message;
			}
		}

		private void OnLayerPropertiesChanged()
		{
			// Copying the delegate to a local means a subscriber removed between the null check
			// and the call cannot cause a null invocation.
			EventHandler handler = LayerPropertiesChanged;
			handler?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Stays null unless assigned elsewhere, in which case Dispose releases it when called with
		/// disposing set to true.
		/// </summary>
		private System.ComponentModel.IContainer _components = null;
		private System.Windows.Forms.GroupBox _groupBoxProperties;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.TabControl _clusterTabControl;
		private System.Windows.Forms.TabPage _clusterTabPageResourceId;
		private Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl _clusterDisplaySettingsControl;
		private System.Windows.Forms.TabPage _highlightClusterTabPageResourceId;
		private Calvobex.GoogleMap.DisplaySettings.GUI.ClusterDisplaySettingsControl _highlightClusterDisplaySettingsControl;
		private System.Windows.Forms.Label _labelZIndex;
		private System.Windows.Forms.CheckBox _draggableCheckBox;
		private System.Windows.Forms.Label _labelDraggable;
		private System.Windows.Forms.CheckBox _visibleCheckBox;
		private System.Windows.Forms.Label _labelVisible;
		private System.Windows.Forms.Label _labelShowDescription;
		private System.Windows.Forms.CheckBox _showDescriptionCheckBox;
		private System.Windows.Forms.Label _labelInspectable;
		private System.Windows.Forms.CheckBox _inspectableCheckBox;
		private System.Windows.Forms.Label _labelClickable;
		private System.Windows.Forms.CheckBox _clickableCheckBox;
		private System.Windows.Forms.Label _labelDoubleClickable;
		private System.Windows.Forms.CheckBox _doubleClickableCheckBox;
		private Label _labelLabelException;
		private System.Windows.Forms.TabControl _tabControl;
		private System.Windows.Forms.TabPage _tabPageResourceId;
		private System.Windows.Forms.TabPage _tabPageHighlightResourceId;
		private System.Windows.Forms.TextBox _zIndexTextBox;
		private Label _labelClusterInspectable;
		private Label _labelClusterClickable;
		private CheckBox _clusterInspectableCheckBox;
		private CheckBox _clusterClickableCheckBox;
		private Calvobex.GoogleMap.GUI.ContentControl resourceContentControlResourceId;
		private Calvobex.GoogleMap.GUI.ContentControl resourceContentControlHighlightResourceId;
		private Calvobex.GoogleMap.DisplaySettings.GUI.DotPinDisplaySettingsControl _dotPinDisplaySettingsControl;
		private Calvobex.GoogleMap.DisplaySettings.GUI.DotPinDisplaySettingsControl _highlightDotPinDisplaySettingsControl;
		private Button _applyButton;
		private Button _resetButton;

	}

}
