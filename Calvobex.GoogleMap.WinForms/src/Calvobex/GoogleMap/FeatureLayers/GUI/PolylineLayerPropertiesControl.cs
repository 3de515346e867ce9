/*
 * Hosts a WinForms editor for a PolylineLayer. Assigning Layer and pressing Reset both call
 * UpdateUi to refill the controls. An edit to a checkbox, the z-index box or either
 * display-settings control blanks the Apply button's text through OnUiChanged. Apply validates the
 * z-index, copies the checkbox, display-settings and z-index values onto the held layer, then
 * raises LayerPropertiesChanged. Validation errors and caught exception messages go to the red
 * error label.
 */
namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
	/// <summary>
	/// Shows and allows editing properties of a PolylineLayer.
	/// </summary>
	public partial class PolylineLayerPropertiesControl : System.Windows.Forms.UserControl
	{
		#region events

		/// <summary>
		/// Raised when the <see cref="Layer"/> was modified
		/// </summary>
		public event System.EventHandler LayerPropertiesChanged;

		#endregion

		#region fields

		const string m_sApply = "Apply";	// The value of the ApplyButton
		/// <summary>
		/// Null until Layer is set; Apply refuses to run while it is null.
		/// </summary>
		PolylineLayer m_layer;              // The layer
		/// <summary>
		/// Set to false in the constructor and read only by OnUiChanged, where true makes UI edits
		/// leave the Apply button text unchanged.
		/// </summary>
		bool m_bShouldTextCleared = false;  // if true, changes of the UI are not marked at the ApplyButton

		#endregion

		#region designer fields

		System.ComponentModel.IContainer components = null;
		System.Windows.Forms.GroupBox m_GroupBox;
		System.Windows.Forms.TableLayoutPanel m_TableLayoutPanel;
		System.Windows.Forms.Label m_InspectableLabel;
		System.Windows.Forms.CheckBox m_InspectableCheckbox;
		System.Windows.Forms.Label m_ClickableLabel;
		System.Windows.Forms.CheckBox m_ClickableCheckbox;
		System.Windows.Forms.Label m_DoubleClickableLabel;
		System.Windows.Forms.CheckBox m_DoubleClickableCheckbox;
		System.Windows.Forms.TabControl m_TabControl;
		System.Windows.Forms.TabPage m_DisplaySettingsTabPage;
		System.Windows.Forms.TabPage m_HighlightDisplaySettingsTabPage;
		System.Windows.Forms.CheckBox m_VisibleCheckbox;
		System.Windows.Forms.Label m_VisibleLabel;
		System.Windows.Forms.Label m_DraggableLabel;
		System.Windows.Forms.CheckBox m_DraggableCheckbox;
		System.Windows.Forms.Label m_EditableLabel;
		System.Windows.Forms.CheckBox m_EditableCheckbox;
		Calvobex.GoogleMap.DisplaySettings.GUI.PolylineDisplaySettingsControl m_DisplaySettings;
		Calvobex.GoogleMap.DisplaySettings.GUI.PolylineDisplaySettingsControl m_HighlightDisplaySettings;
		System.Windows.Forms.Label m_ZIndexLabel;
		System.Windows.Forms.TextBox m_ZIndexTextbox;
		System.Windows.Forms.Label m_LabelError;
		System.Windows.Forms.Button m_ApplyButton;
		System.Windows.Forms.Button m_ResetButton;

		#endregion

		#region properties

		/// <summary>
		/// The PolylineLayer that is shown and that will be changed.
		/// If <see cref="Layer"/> is set to a non-null value, the displayed properties are set to this layers properties.
		/// When  changes are applied to this control, this value is set to the (changed) layer.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Not needed")]
		public PolylineLayer Layer
		{
			get => m_layer;
			set
			{
				// Stored before UpdateUi is called, so anything UpdateUi reads from m_layer is
				// already the new value; a null value is stored as well.
				m_layer = value;
				UpdateUi();
			}
		}

		/// <summary>
		/// The title text shown at top left for display/editing the properties of the PolylineLayer
		/// </summary>
		public string Title
		{
			get => m_GroupBox.Text;
		}

		#endregion properties

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.Control.set_Text(System.String)", Justification = "Not needed.")]
		public PolylineLayerPropertiesControl()
		{
			InitializeComponent();

			m_bShouldTextCleared = false;

			// Handlers are attached only after InitializeComponent, because the control fields are
			// null until it has created them.
			m_ApplyButton.Click += new System.EventHandler(OnApplyButton_Click);
			m_ResetButton.Click += new System.EventHandler(OnResetButton_Click);
			m_DisplaySettings.DisplaySettingsChanged += new System.EventHandler(OnUiChanged);
			m_ClickableCheckbox.CheckedChanged += new System.EventHandler(OnUiChanged);
			m_InspectableCheckbox.CheckedChanged += new System.EventHandler(OnUiChanged);
			m_DraggableCheckbox.CheckedChanged += new System.EventHandler(OnUiChanged);
			m_EditableCheckbox.CheckedChanged += new System.EventHandler(OnUiChanged);
			m_DoubleClickableCheckbox.CheckedChanged += new System.EventHandler(OnUiChanged);
			m_VisibleCheckbox.CheckedChanged += new System.EventHandler(OnUiChanged);
			m_HighlightDisplaySettings.DisplaySettingsChanged += new System.EventHandler(OnUiChanged);
			m_ZIndexTextbox.TextChanged += new System.EventHandler(OnUiChanged);
		}

		private void OnUiChanged(object sender, System.EventArgs e)
		{
			if (m_bShouldTextCleared)
				return;

			// Any edit, including each keystroke in the z-index box, clears the Apply button's
			// text as the mark of pending changes.
			m_ApplyButton.Text = "";
		}

		/// <summary>
		/// Save the UI values to the associated PolylineLayer
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:Do not catch general exception types", Justification = "Not needed")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Forms.Control.set_Text(System.String)", Justification = "Not needed.")]
		private void OnApplyButton_Click(object sender, System.EventArgs e)
		{
			// Cleared first so that a message from an earlier click does not remain after a
			// successful apply.
			m_LabelError.Text = "";

			if (m_layer == null)
			{
				m_LabelError.Text = StringTable.hyx("", 62748);
				return;
			}

			// Checks run in order: missing layer, empty z-index, then unparsable or negative
			// z-index. The first failure sets the error label and returns before the layer is
			// touched.
			if (string.IsNullOrEmpty(m_ZIndexTextbox.Text))
			{
				m_LabelError.Text = StringTable.hyx("", 62120);
				m_ZIndexTextbox.Text = StringTable.hyx("", 62288);
				return;
			}

			int zIndex;
			// "12" gives zIndex 12 and passes; "-3" parses but fails the zIndex < 0 test; "abc" or
			// "99999999999" (beyond Int32) fail TryParse. On failure the box is refilled from the
			// string table.
			if (!System.Int32.TryParse(m_ZIndexTextbox.Text, out zIndex) || zIndex < 0)
			{
				m_LabelError.Text = StringTable.hyx("", 63117);
				m_ZIndexTextbox.Text = StringTable.hyx("", 62288);
				return;
			}

			try
			{
				m_ApplyButton.Text = "";

				// Both sub-controls save before their DisplaySettings are read below, so the layer
				// receives the values as they stand after the save step.
				m_DisplaySettings.SaveDisplaySettingsFromUi();
				m_HighlightDisplaySettings.SaveDisplaySettingsFromUi();
				m_layer.DisplaySettings = m_DisplaySettings.DisplaySettings;
				m_layer.HighlightDisplaySettings = m_HighlightDisplaySettings.DisplaySettings;
				// Properties are assigned one at a time; if a setter throws, those already
				// assigned keep their new values and the catch only reports the message.
				m_layer.Inspectable = m_InspectableCheckbox.Checked;
				m_layer.Clickable = m_ClickableCheckbox.Checked;
				m_layer.DoubleClickable = m_DoubleClickableCheckbox.Checked;
				m_layer.Visible = m_VisibleCheckbox.Checked;
				m_layer.Draggable = m_DraggableCheckbox.Checked;
				m_layer.Editable = m_EditableCheckbox.Checked;

				m_layer.ZIndex = zIndex;

				// Copying the delegate to a local before the null check keeps a concurrent
				// unsubscribe from making it null between the test and the call.
				System.EventHandler eh = LayerPropertiesChanged;
				if (eh == null)
					return;

				eh(this, new System.EventArgs());
			}
			catch (System.Exception exc)
			{
				// Because the event is raised inside the try, exceptions thrown by subscribers
				// also end up in this label.
				m_LabelError.Text = exc.Message;
			}
		}

		/// <summary>
		/// Restores the UI from the layer
		/// </summary>
		private void OnResetButton_Click(object sender, System.EventArgs e)
		{
			// Discards unapplied edits by calling UpdateUi, as the Layer setter does.
			UpdateUi();
		}

		#endregion

		#region private and protected functions

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "NA")]
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the base class disposes child controls
			// through the Controls collection.
			if (disposing)
				components?.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the child controls
		/// </summary>
		void InitializeComponent()
		{
			var displaySettings = new Calvobex.GoogleMap.DisplaySettings.PolylineDisplaySettings();
			var highlightDisplaySettings = new Calvobex.GoogleMap.DisplaySettings.PolylineDisplaySettings();
			m_GroupBox = new System.Windows.Forms.GroupBox();
			m_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			m_VisibleCheckbox = new System.Windows.Forms.CheckBox();
			m_VisibleLabel = new System.Windows.Forms.Label();
			m_InspectableLabel = new System.Windows.Forms.Label();
			m_InspectableCheckbox = new System.Windows.Forms.CheckBox();
			m_ClickableLabel = new System.Windows.Forms.Label();
			m_ClickableCheckbox = new System.Windows.Forms.CheckBox();
			m_DoubleClickableLabel = new System.Windows.Forms.Label();
			m_DoubleClickableCheckbox = new System.Windows.Forms.CheckBox();
			m_TabControl = new System.Windows.Forms.TabControl();
			m_DisplaySettingsTabPage = new System.Windows.Forms.TabPage();
			m_DisplaySettings = new Calvobex.GoogleMap.DisplaySettings.GUI.PolylineDisplaySettingsControl();
			m_HighlightDisplaySettingsTabPage = new System.Windows.Forms.TabPage();
			m_HighlightDisplaySettings = new Calvobex.GoogleMap.DisplaySettings.GUI.PolylineDisplaySettingsControl();
			m_DraggableLabel = new System.Windows.Forms.Label();
			m_DraggableCheckbox = new System.Windows.Forms.CheckBox();
			m_EditableLabel = new System.Windows.Forms.Label();
			m_EditableCheckbox = new System.Windows.Forms.CheckBox();
			m_ZIndexLabel = new System.Windows.Forms.Label();
			m_ZIndexTextbox = new System.Windows.Forms.TextBox();
			m_LabelError = new System.Windows.Forms.Label();
			m_ApplyButton = new System.Windows.Forms.Button();
			m_ResetButton = new System.Windows.Forms.Button();
			m_GroupBox.SuspendLayout();
			m_TableLayoutPanel.SuspendLayout();
			m_TabControl.SuspendLayout();
			m_DisplaySettingsTabPage.SuspendLayout();
			m_HighlightDisplaySettingsTabPage.SuspendLayout();
			this.SuspendLayout();

			// m_GroupBox
			m_GroupBox.Controls.Add(m_TableLayoutPanel);
			m_GroupBox.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_GroupBox.Location = new System.Drawing.Point(0, Numbers.hyp(4));
			m_GroupBox.Margin = new System.Windows.Forms.Padding(0, Numbers.hyp(4), 0, Numbers.hyp(4));
			m_GroupBox.Name = StringTable.hyx("", 58771);
			m_GroupBox.Padding = new System.Windows.Forms.Padding(0, Numbers.hyp(4), 0, Numbers.hyp(4));
			m_GroupBox.Size = new System.Drawing.Size(Numbers.hyp(399), Numbers.hyp(406));
			m_GroupBox.TabIndex = 0;
			m_GroupBox.TabStop = false;
			m_GroupBox.Text = StringTable.hyx("", 62595);

			// m_TableLayoutPanel
			m_TableLayoutPanel.ColumnCount = Numbers.hyp(5);
			m_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			m_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle((System.Windows.Forms.SizeType)Numbers.hyp(3), Numbers.iqq(0)));
			m_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			m_TableLayoutPanel.Controls.Add(m_VisibleCheckbox, Numbers.hyp(0), Numbers.hyp(4));
			m_TableLayoutPanel.Controls.Add(m_VisibleLabel, 0, Numbers.hyp(4));
			m_TableLayoutPanel.Controls.Add(m_InspectableLabel, 0, Numbers.hyp(0));
			m_TableLayoutPanel.Controls.Add(m_InspectableCheckbox, Numbers.hyp(0), Numbers.hyp(0));
			m_TableLayoutPanel.Controls.Add(m_ClickableLabel, 0, Numbers.hyp(3));
			m_TableLayoutPanel.Controls.Add(m_ClickableCheckbox, Numbers.hyp(0), Numbers.hyp(3));
			m_TableLayoutPanel.Controls.Add(m_DoubleClickableLabel, 0, Numbers.hyp(5));
			m_TableLayoutPanel.Controls.Add(m_DoubleClickableCheckbox, Numbers.hyp(0), Numbers.hyp(5));
			m_TableLayoutPanel.Controls.Add(m_TabControl, 0, 0);
			m_TableLayoutPanel.Controls.Add(m_DraggableLabel, 0, Numbers.hyp(13));
			m_TableLayoutPanel.Controls.Add(m_DraggableCheckbox, Numbers.hyp(0), Numbers.hyp(13));
			m_TableLayoutPanel.Controls.Add(m_EditableLabel, 0, Numbers.hyp(12));
			m_TableLayoutPanel.Controls.Add(m_EditableCheckbox, Numbers.hyp(0), Numbers.hyp(12));
			m_TableLayoutPanel.Controls.Add(m_ZIndexLabel, 0, Numbers.hyp(15));
			m_TableLayoutPanel.Controls.Add(m_ZIndexTextbox, Numbers.hyp(0), Numbers.hyp(15));
			m_TableLayoutPanel.Controls.Add(m_LabelError, 0, Numbers.hyp(28));
			m_TableLayoutPanel.Controls.Add(m_ApplyButton, Numbers.hyp(0), Numbers.hyp(30));
			m_TableLayoutPanel.Controls.Add(m_ResetButton, Numbers.hyp(3), Numbers.hyp(30));
			m_TableLayoutPanel.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_TableLayoutPanel.Location = new System.Drawing.Point(0, Numbers.hyp(36));
			m_TableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, Numbers.hyp(4), 0, Numbers.hyp(4));
			m_TableLayoutPanel.Name = StringTable.hyx("", 61730);
			m_TableLayoutPanel.RowCount = Numbers.hyp(23);
			m_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle((System.Windows.Forms.SizeType)Numbers.hyp(3), Numbers.iqq(0)));
			m_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_TableLayoutPanel.Size = new System.Drawing.Size(Numbers.hyp(399), Numbers.hyp(407));
			m_TableLayoutPanel.TabIndex = 0;

			// m_VisibleCheckbox
			m_VisibleCheckbox.AutoSize = true;
			m_TableLayoutPanel.SetColumnSpan(m_VisibleCheckbox, Numbers.hyp(3));
			m_VisibleCheckbox.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_VisibleCheckbox.Location = new System.Drawing.Point(Numbers.hyp(106), Numbers.hyp(408));
			m_VisibleCheckbox.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4));
			m_VisibleCheckbox.Name = StringTable.hyx("", 62614);
			m_VisibleCheckbox.Size = new System.Drawing.Size(Numbers.hyp(145), Numbers.hyp(35));
			m_VisibleCheckbox.TabIndex = Numbers.hyp(43);
			m_VisibleCheckbox.UseVisualStyleBackColor = true;

			// m_VisibleLabel
			m_VisibleLabel.AutoSize = true;
			m_VisibleLabel.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_VisibleLabel.Location = new System.Drawing.Point(Numbers.hyp(23), Numbers.hyp(408));
			m_VisibleLabel.Margin = new System.Windows.Forms.Padding(Numbers.hyp(23), Numbers.hyp(4), Numbers.hyp(23), Numbers.hyp(4));
			m_VisibleLabel.Name = StringTable.hyx("", 58185);
			m_VisibleLabel.Size = new System.Drawing.Size(Numbers.hyp(220), Numbers.hyp(35));
			m_VisibleLabel.TabIndex = Numbers.hyp(25);
			m_VisibleLabel.Text = StringTable.hyx("", 59165);
			m_VisibleLabel.TextAlign = (System.Drawing.ContentAlignment)Numbers.hyp(6);

			// m_InspectableLabel
			m_InspectableLabel.AutoSize = true;
			m_InspectableLabel.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_InspectableLabel.Location = new System.Drawing.Point(Numbers.hyp(23), Numbers.hyp(155));
			m_InspectableLabel.Margin = new System.Windows.Forms.Padding(Numbers.hyp(23), Numbers.hyp(4), Numbers.hyp(23), Numbers.hyp(4));
			m_InspectableLabel.Name = StringTable.hyx("", 59342);
			m_InspectableLabel.Size = new System.Drawing.Size(Numbers.hyp(220), Numbers.hyp(38));
			m_InspectableLabel.TabIndex = Numbers.hyp(15);
			m_InspectableLabel.Text = StringTable.hyx("", 59221);
			m_InspectableLabel.TextAlign = (System.Drawing.ContentAlignment)Numbers.hyp(6);

			// m_InspectableCheckbox
			m_InspectableCheckbox.AutoSize = true;
			m_TableLayoutPanel.SetColumnSpan(m_InspectableCheckbox, Numbers.hyp(3));
			m_InspectableCheckbox.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_InspectableCheckbox.Location = new System.Drawing.Point(Numbers.hyp(106), Numbers.hyp(155));
			m_InspectableCheckbox.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4));
			m_InspectableCheckbox.Name = StringTable.hyx("", 59116);
			m_InspectableCheckbox.Size = new System.Drawing.Size(Numbers.hyp(145), Numbers.hyp(38));
			m_InspectableCheckbox.TabIndex = Numbers.hyp(28);
			m_InspectableCheckbox.Text = StringTable.hyx("", 57981);
			m_InspectableCheckbox.UseVisualStyleBackColor = true;

			// m_ClickableLabel
			m_ClickableLabel.AutoSize = true;
			m_ClickableLabel.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_ClickableLabel.Location = new System.Drawing.Point(Numbers.hyp(23), Numbers.hyp(409));
			m_ClickableLabel.Margin = new System.Windows.Forms.Padding(Numbers.hyp(23), Numbers.hyp(4), Numbers.hyp(23), Numbers.hyp(4));
			m_ClickableLabel.Name = StringTable.hyx("", 60620);
			m_ClickableLabel.Size = new System.Drawing.Size(Numbers.hyp(220), Numbers.hyp(35));
			m_ClickableLabel.TabIndex = Numbers.hyp(29);
			m_ClickableLabel.Text = StringTable.hyx("", 58066);
			m_ClickableLabel.TextAlign = (System.Drawing.ContentAlignment)Numbers.hyp(6);

			// m_ClickableCheckbox
			m_ClickableCheckbox.AutoSize = true;
			m_TableLayoutPanel.SetColumnSpan(m_ClickableCheckbox, Numbers.hyp(3));
			m_ClickableCheckbox.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_ClickableCheckbox.Location = new System.Drawing.Point(Numbers.hyp(106), Numbers.hyp(409));
			m_ClickableCheckbox.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4));
			m_ClickableCheckbox.Name = StringTable.hyx("", 59883);
			m_ClickableCheckbox.Size = new System.Drawing.Size(Numbers.hyp(145), Numbers.hyp(35));
			m_ClickableCheckbox.TabIndex = Numbers.hyp(30);
			m_ClickableCheckbox.UseVisualStyleBackColor = true;

			// m_DoubleClickableLabel
			m_DoubleClickableLabel.AutoSize = true;
			m_DoubleClickableLabel.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_DoubleClickableLabel.Location = new System.Drawing.Point(Numbers.hyp(23), Numbers.hyp(410));
			m_DoubleClickableLabel.Margin = new System.Windows.Forms.Padding(Numbers.hyp(23), Numbers.hyp(4), Numbers.hyp(23), Numbers.hyp(4));
			m_DoubleClickableLabel.Name = StringTable.hyx("", 59007);
			m_DoubleClickableLabel.Size = new System.Drawing.Size(Numbers.hyp(220), Numbers.hyp(35));
			m_DoubleClickableLabel.TabIndex = Numbers.hyp(23);
			m_DoubleClickableLabel.Text = StringTable.hyx("", 62397);
			m_DoubleClickableLabel.TextAlign = (System.Drawing.ContentAlignment)Numbers.hyp(6);

			// m_DoubleClickableCheckbox
			m_DoubleClickableCheckbox.AutoSize = true;
			m_TableLayoutPanel.SetColumnSpan(m_DoubleClickableCheckbox, Numbers.hyp(3));
			m_DoubleClickableCheckbox.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_DoubleClickableCheckbox.Location = new System.Drawing.Point(Numbers.hyp(106), Numbers.hyp(410));
			m_DoubleClickableCheckbox.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4));
			m_DoubleClickableCheckbox.Name = StringTable.hyx("", 60809);
			m_DoubleClickableCheckbox.Size = new System.Drawing.Size(Numbers.hyp(145), Numbers.hyp(35));
			m_DoubleClickableCheckbox.TabIndex = Numbers.hyp(31);
			m_DoubleClickableCheckbox.UseVisualStyleBackColor = true;

			// m_TabControl
			m_TableLayoutPanel.SetColumnSpan(m_TabControl, Numbers.hyp(5));
			m_TabControl.Controls.Add(m_DisplaySettingsTabPage);
			m_TabControl.Controls.Add(m_HighlightDisplaySettingsTabPage);
			m_TabControl.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_TabControl.Location = new System.Drawing.Point(0, Numbers.hyp(4));
			m_TabControl.Margin = new System.Windows.Forms.Padding(0, Numbers.hyp(4), 0, Numbers.hyp(4));
			m_TabControl.Name = StringTable.hyx("", 61269);
			m_TabControl.SelectedIndex = 0;
			m_TabControl.Size = new System.Drawing.Size(Numbers.hyp(399), Numbers.hyp(202));
			m_TabControl.TabIndex = Numbers.hyp(47);

			// m_DisplaySettingsTabPage
			m_DisplaySettingsTabPage.BackColor = System.Drawing.SystemColors.Control;
			m_DisplaySettingsTabPage.Controls.Add(m_DisplaySettings);
			m_DisplaySettingsTabPage.Location = new System.Drawing.Point(Numbers.hyp(4), Numbers.hyp(41));
			m_DisplaySettingsTabPage.Margin = new System.Windows.Forms.Padding(0, Numbers.hyp(4), 0, Numbers.hyp(4));
			m_DisplaySettingsTabPage.Name = StringTable.hyx("", 60684);
			m_DisplaySettingsTabPage.Padding = new System.Windows.Forms.Padding(0, Numbers.hyp(4), 0, Numbers.hyp(4));
			m_DisplaySettingsTabPage.Size = new System.Drawing.Size(Numbers.hyp(411), Numbers.hyp(412));
			m_DisplaySettingsTabPage.TabIndex = 0;
			m_DisplaySettingsTabPage.Text = StringTable.hyx("", 63418);

			// m_DisplaySettings
			displaySettings.StrokeOpacity = Numbers.iqr(2);
			displaySettings.StrokeWeight = Numbers.hyp(4);
			m_DisplaySettings.DisplaySettings = displaySettings;
			m_DisplaySettings.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_DisplaySettings.Location = new System.Drawing.Point(0, Numbers.hyp(4));
			m_DisplaySettings.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4), Numbers.hyp(4), Numbers.hyp(4), Numbers.hyp(4));
			m_DisplaySettings.Name = StringTable.hyx("", 57526);
			m_DisplaySettings.Size = new System.Drawing.Size(Numbers.hyp(411), Numbers.hyp(255));
			m_DisplaySettings.TabIndex = 0;
			m_DisplaySettings.Title = "";

			// m_HighlightDisplaySettingsTabPage
			m_HighlightDisplaySettingsTabPage.BackColor = System.Drawing.SystemColors.Control;
			m_HighlightDisplaySettingsTabPage.Controls.Add(m_HighlightDisplaySettings);
			m_HighlightDisplaySettingsTabPage.Location = new System.Drawing.Point(Numbers.hyp(4), Numbers.hyp(41));
			m_HighlightDisplaySettingsTabPage.Margin = new System.Windows.Forms.Padding(0, Numbers.hyp(4), 0, Numbers.hyp(4));
			m_HighlightDisplaySettingsTabPage.Name = StringTable.hyx("", 58919);
			m_HighlightDisplaySettingsTabPage.Padding = new System.Windows.Forms.Padding(0, Numbers.hyp(4), 0, Numbers.hyp(4));
			m_HighlightDisplaySettingsTabPage.Size = new System.Drawing.Size(Numbers.hyp(411), Numbers.hyp(412));
			m_HighlightDisplaySettingsTabPage.TabIndex = Numbers.hyp(0);
			m_HighlightDisplaySettingsTabPage.Text = StringTable.hyx("", 59391);

			// m_HighlightDisplaySettings
			highlightDisplaySettings.StrokeOpacity = Numbers.iqr(2);
			highlightDisplaySettings.StrokeWeight = Numbers.hyp(4);
			m_HighlightDisplaySettings.DisplaySettings = highlightDisplaySettings;
			m_HighlightDisplaySettings.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_HighlightDisplaySettings.Location = new System.Drawing.Point(0, Numbers.hyp(4));
			m_HighlightDisplaySettings.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4), Numbers.hyp(4), Numbers.hyp(4), Numbers.hyp(4));
			m_HighlightDisplaySettings.Name = StringTable.hyx("", 62018);
			m_HighlightDisplaySettings.Size = new System.Drawing.Size(Numbers.hyp(411), Numbers.hyp(255));
			m_HighlightDisplaySettings.TabIndex = 0;
			m_HighlightDisplaySettings.Title = "";

			// m_DraggableLabel
			m_DraggableLabel.AutoSize = true;
			m_DraggableLabel.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_DraggableLabel.Location = new System.Drawing.Point(Numbers.hyp(23), Numbers.hyp(201));
			m_DraggableLabel.Margin = new System.Windows.Forms.Padding(Numbers.hyp(23), Numbers.hyp(4), Numbers.hyp(23), Numbers.hyp(4));
			m_DraggableLabel.Name = StringTable.hyx("", 62628);
			m_DraggableLabel.Size = new System.Drawing.Size(Numbers.hyp(220), Numbers.hyp(35));
			m_DraggableLabel.TabIndex = Numbers.hyp(26);
			m_DraggableLabel.Text = StringTable.hyx("", 63190);
			m_DraggableLabel.TextAlign = (System.Drawing.ContentAlignment)Numbers.hyp(6);

			// m_DraggableCheckbox
			m_DraggableCheckbox.AutoSize = true;
			m_TableLayoutPanel.SetColumnSpan(m_DraggableCheckbox, Numbers.hyp(3));
			m_DraggableCheckbox.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_DraggableCheckbox.Location = new System.Drawing.Point(Numbers.hyp(106), Numbers.hyp(201));
			m_DraggableCheckbox.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4));
			m_DraggableCheckbox.Name = StringTable.hyx("", 58486);
			m_DraggableCheckbox.Size = new System.Drawing.Size(Numbers.hyp(145), Numbers.hyp(35));
			m_DraggableCheckbox.TabIndex = Numbers.hyp(49);
			m_DraggableCheckbox.UseVisualStyleBackColor = true;

			// m_EditableLabel
			m_EditableLabel.AutoSize = true;
			m_EditableLabel.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_EditableLabel.Location = new System.Drawing.Point(Numbers.hyp(23), Numbers.hyp(257));
			m_EditableLabel.Margin = new System.Windows.Forms.Padding(Numbers.hyp(23), Numbers.hyp(4), Numbers.hyp(23), Numbers.hyp(4));
			m_EditableLabel.Name = StringTable.hyx("", 63509);
			m_EditableLabel.Size = new System.Drawing.Size(Numbers.hyp(220), Numbers.hyp(35));
			m_EditableLabel.TabIndex = Numbers.hyp(50);
			m_EditableLabel.Text = StringTable.hyx("", 61453);
			m_EditableLabel.TextAlign = (System.Drawing.ContentAlignment)Numbers.hyp(6);

			// m_EditableCheckbox
			m_EditableCheckbox.AutoSize = true;
			m_TableLayoutPanel.SetColumnSpan(m_EditableCheckbox, Numbers.hyp(3));
			m_EditableCheckbox.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_EditableCheckbox.Location = new System.Drawing.Point(Numbers.hyp(106), Numbers.hyp(257));
			m_EditableCheckbox.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4));
			m_EditableCheckbox.Name = StringTable.hyx("", 61804);
			m_EditableCheckbox.Size = new System.Drawing.Size(Numbers.hyp(145), Numbers.hyp(35));
			m_EditableCheckbox.TabIndex = Numbers.hyp(51);
			m_EditableCheckbox.UseVisualStyleBackColor = true;

			// m_ZIndexLabel
			m_ZIndexLabel.AutoSize = true;
			m_ZIndexLabel.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_ZIndexLabel.Location = new System.Drawing.Point(Numbers.hyp(23), Numbers.hyp(413));
			m_ZIndexLabel.Margin = new System.Windows.Forms.Padding(Numbers.hyp(23), Numbers.hyp(4), Numbers.hyp(23), Numbers.hyp(4));
			m_ZIndexLabel.Name = StringTable.hyx("", 61125);
			m_ZIndexLabel.Size = new System.Drawing.Size(Numbers.hyp(220), Numbers.hyp(10));
			m_ZIndexLabel.TabIndex = Numbers.hyp(52);
			m_ZIndexLabel.Text = StringTable.hyx("", 57442);
			m_ZIndexLabel.TextAlign = (System.Drawing.ContentAlignment)Numbers.hyp(6);

			// m_ZIndexTextbox
			m_TableLayoutPanel.SetColumnSpan(m_ZIndexTextbox, Numbers.hyp(3));
			m_ZIndexTextbox.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_ZIndexTextbox.Location = new System.Drawing.Point(Numbers.hyp(106), Numbers.hyp(413));
			m_ZIndexTextbox.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4));
			m_ZIndexTextbox.Name = StringTable.hyx("", 58348);
			m_ZIndexTextbox.Size = new System.Drawing.Size(Numbers.hyp(145), Numbers.hyp(10));
			m_ZIndexTextbox.TabIndex = Numbers.hyp(53);

			// m_LabelError
			m_LabelError.AutoSize = true;
			m_TableLayoutPanel.SetColumnSpan(m_LabelError, Numbers.hyp(5));
			m_LabelError.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_LabelError.ForeColor = System.Drawing.Color.Red;
			m_LabelError.Location = new System.Drawing.Point(Numbers.hyp(4), Numbers.hyp(414));
			m_LabelError.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4));
			m_LabelError.Name = StringTable.hyx("", 63713);
			m_LabelError.Size = new System.Drawing.Size(Numbers.hyp(411), Numbers.hyp(35));
			m_LabelError.TabIndex = Numbers.hyp(54);
			m_LabelError.TextAlign = (System.Drawing.ContentAlignment)Numbers.hyp(6);

			// m_ApplyButton
			m_ApplyButton.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(4);
			m_ApplyButton.Image = Calvobex.GoogleMap.Properties.Resources.icc;
			m_ApplyButton.Location = new System.Drawing.Point(Numbers.hyp(150), Numbers.hyp(415));
			m_ApplyButton.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4));
			m_ApplyButton.Name = StringTable.hyx("", 59697);
			m_ApplyButton.Size = new System.Drawing.Size(Numbers.hyp(134), Numbers.hyp(47));
			m_ApplyButton.TabIndex = Numbers.hyp(55);
			m_ApplyButton.Text = StringTable.hyx("", 57974);
			m_ApplyButton.TextAlign = (System.Drawing.ContentAlignment)Numbers.hyp(78);
			m_ApplyButton.TextImageRelation = (System.Windows.Forms.TextImageRelation)Numbers.hyp(4);
			m_ApplyButton.UseVisualStyleBackColor = true;

			// m_ResetButton
			m_ResetButton.Dock = (System.Windows.Forms.DockStyle)Numbers.hyp(13);
			m_ResetButton.Image = Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
			m_ResetButton.Location = new System.Drawing.Point(Numbers.hyp(202), Numbers.hyp(415));
			m_ResetButton.Margin = new System.Windows.Forms.Padding(Numbers.hyp(4));
			m_ResetButton.Name = StringTable.hyx("", 61100);
			m_ResetButton.Size = new System.Drawing.Size(Numbers.hyp(134), Numbers.hyp(47));
			m_ResetButton.TabIndex = Numbers.hyp(56);
			m_ResetButton.Text = StringTable.hyx("", 62849);
			m_ResetButton.TextAlign = (System.Drawing.ContentAlignment)Numbers.hyp(78);
			m_ResetButton.TextImageRelation = (System.Windows.Forms.TextImageRelation)Numbers.hyp(4);
			m_ResetButton.UseVisualStyleBackColor = true;

			// PolylineLayerPropertiesControl
			this.AutoScaleDimensions = new System.Drawing.SizeF(Numbers.iqq(4), Numbers.iqq(5));
			this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)Numbers.hyp(0);
			this.Controls.Add(m_GroupBox);
			this.Margin = new System.Windows.Forms.Padding(0, Numbers.hyp(4), 0, Numbers.hyp(4));
			this.Name = StringTable.hyx("", 61621);
			this.Padding = new System.Windows.Forms.Padding(0, Numbers.hyp(4), 0, Numbers.hyp(4));
			this.Size = new System.Drawing.Size(Numbers.hyp(399), Numbers.hyp(416));
			m_GroupBox.ResumeLayout(false);
			m_TableLayoutPanel.ResumeLayout(false);
			m_TableLayoutPanel.PerformLayout();
			m_TabControl.ResumeLayout(false);
			m_DisplaySettingsTabPage.ResumeLayout(false);
			m_HighlightDisplaySettingsTabPage.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion private and protected functions
	}
}
