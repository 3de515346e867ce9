/*
 * A WinForms panel that edits one bubble-pin layer: assigning Layer copies its flags, Z-index and
 * two display-settings objects into check boxes, a text box and two nested display-settings
 * editors. Edits stay in the controls until Apply checks that the Z-index text is a non-negative
 * integer, writes every value back to the layer and raises LayerPropertiesChanged. Undo reloads
 * the controls from the layer, overwriting edits that were not applied. The isLoading flag is
 * raised while loading so the change handlers ignore updates made by code.
 */
using System.Drawing;
using Calvobex.GoogleMap.DisplaySettings.GUI;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;

namespace Calvobex.GoogleMap.FeatureLayers.GUI
{
	public sealed class BubblePinLayerPropertiesControl : System.Windows.Forms.UserControl
	{
		private const string ApplyText = "Apply";

		/// <summary>
		/// Null until Layer is assigned; loading and Apply both return early, with an empty
		/// validation label, while it is null.
		/// </summary>
		private BubblePinLayer layer;

		/// <summary>
		/// True only while LoadLayerProperties runs, so the CheckedChanged, TextChanged and
		/// DisplaySettingsChanged events it triggers return at once in OnPropertyChanged.
		/// </summary>
		private bool isLoading;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProperties;

		private System.Windows.Forms.Label labelZIndex;

		private System.Windows.Forms.CheckBox checkBoxDraggable;

		private System.Windows.Forms.Label labelDraggable;

		private System.Windows.Forms.CheckBox checkBoxVisible;

		private System.Windows.Forms.Label labelVisible;

		private System.Windows.Forms.Label labelShowDescription;

		private System.Windows.Forms.CheckBox checkBoxShowDescription;

		private System.Windows.Forms.Label labelInspectable;

		private System.Windows.Forms.CheckBox checkBoxInspectable;

		private System.Windows.Forms.Label labelClickable;

		private System.Windows.Forms.CheckBox checkBoxClickable;

		private System.Windows.Forms.Label labelDoubleClickable;

		private System.Windows.Forms.CheckBox checkBoxDoubleClickable;

		private System.Windows.Forms.Label labelValidation;

		private System.Windows.Forms.TabControl tabControlDisplaySettings;

		private System.Windows.Forms.TabPage tabPageInactive;

		private System.Windows.Forms.TabPage tabPageHighlight;

		private System.Windows.Forms.TextBox textBoxZIndex;

		private System.Windows.Forms.Button buttonApply;

		private System.Windows.Forms.Button buttonUndo;

		private System.Windows.Forms.GroupBox groupBoxProperties;

		private BubblePinDisplaySettingsControl displaySettingsControlInactive;

		private BubblePinDisplaySettingsControl displaySettingsControlHighlight;

		/// <summary>
		/// Raised only after every layer setter in Apply has run without throwing; this control is
		/// passed as sender.
		/// </summary>
		public event System.EventHandler LayerPropertiesChanged;

		/// <summary>
		/// Write-only; each assignment reloads every control from the new layer, and assigning null
		/// only clears the validation label.
		/// </summary>
		public BubblePinLayer Layer
		{
			set
			{
				this.layer = value;
				this.LoadLayerProperties();
			}
		}

		public string Title
		{
			set
			{
				this.groupBoxProperties.Text = value;
			}
		}

		/// <summary>
		/// The handlers are attached after InitializeComponent because that method creates the
		/// controls, so subscribing earlier would dereference null fields. It also means the
		/// designer's initial values do not reach OnPropertyChanged.
		/// </summary>
		public BubblePinLayerPropertiesControl()
		{
			this.components = null;
			this.InitializeComponent();
			this.checkBoxDraggable.CheckedChanged += this.OnPropertyChanged;
			this.checkBoxClickable.CheckedChanged += this.OnPropertyChanged;
			this.checkBoxShowDescription.CheckedChanged += this.OnPropertyChanged;
			this.checkBoxVisible.CheckedChanged += this.OnPropertyChanged;
			this.checkBoxInspectable.CheckedChanged += this.OnPropertyChanged;
			this.displaySettingsControlInactive.DisplaySettingsChanged += this.OnPropertyChanged;
			this.buttonApply.Click += this.OnApplyClick;
			this.isLoading = false;
			this.textBoxZIndex.TextChanged += this.OnPropertyChanged;
			this.checkBoxDoubleClickable.CheckedChanged += this.OnPropertyChanged;
			this.buttonUndo.Click += this.OnUndoClick;
			this.displaySettingsControlHighlight.DisplaySettingsChanged += this.OnPropertyChanged;
		}

		/// <summary>
		/// Clears the old validation message first so a stale error does not survive a reload or an
		/// Undo.
		/// </summary>
		private void LoadLayerProperties()
		{
			this.labelValidation.Text = "";
			if (this.layer == null)
			{
				this.labelValidation.Text = "";
				return;
			}
			this.isLoading = true;
			this.buttonApply.Text = "Apply";
			this.checkBoxDraggable.Checked = this.layer.Draggable;
			this.displaySettingsControlInactive.DisplaySettings = this.layer.DisplaySettings;
			this.checkBoxShowDescription.Checked = this.layer.ShowDescription;
			this.textBoxZIndex.Text = this.layer.ZIndex.ToString();
			this.checkBoxVisible.Checked = this.layer.Visible;
			this.checkBoxDoubleClickable.Checked = this.layer.DoubleClickable;
			this.displaySettingsControlHighlight.DisplaySettings = this.layer.HighlightDisplaySettings;
			this.checkBoxInspectable.Checked = this.layer.Inspectable;
			this.checkBoxClickable.Checked = this.layer.Clickable;
			this.isLoading = false;
		}

		/// <summary>
		/// Shared by every editable control; it does nothing while isLoading is set.
		/// </summary>
		private void OnPropertyChanged(object sender, System.EventArgs e)
		{
			if (this.isLoading)
			{
				return;
			}
			this.buttonApply.Text = "Apply";
		}

		/// <summary>
		/// Checks the Z-index in three steps, each of which shows its own message and empties the
		/// box: "" fails the empty check, "abc" or "3.5" fails Int32.TryParse, and "-3" parses but
		/// fails the zero-or-greater check. "12" passes all three and is applied.
		/// </summary>
		private void OnApplyClick(object sender, System.EventArgs e)
		{
			this.labelValidation.Text = "";
			if (this.layer == null)
			{
				this.labelValidation.Text = "";
				return;
			}
			if (System.String.IsNullOrEmpty(this.textBoxZIndex.Text))
			{
				this.labelValidation.Text = "Invalid Z-Index";
				this.textBoxZIndex.Text = "";
				return;
			}
			int zIndex;
			if (!System.Int32.TryParse(this.textBoxZIndex.Text, out zIndex))
			{
				this.labelValidation.Text = "Incorrect Z-Index format";
				this.textBoxZIndex.Text = "";
				return;
			}
			if (zIndex < 0)
			{
				this.labelValidation.Text = "Z-Index can be zero or grater";
				this.textBoxZIndex.Text = "";
				return;
			}
			// If a setter or SaveDisplaySettingsFromUi throws, the assignments after it are
			// skipped and the ones before it stay on the layer. The message is shown and the event
			// is not raised.
			try
			{
				this.buttonApply.Text = "Apply";
				this.layer.ZIndex = zIndex;
				this.layer.Visible = this.checkBoxVisible.Checked;
				this.layer.HighlightDisplaySettings = this.displaySettingsControlHighlight.DisplaySettings;
				this.layer.Draggable = this.checkBoxDraggable.Checked;
				this.layer.ShowDescription = this.checkBoxShowDescription.Checked;
				this.layer.Inspectable = this.checkBoxInspectable.Checked;
				this.displaySettingsControlHighlight.SaveDisplaySettingsFromUi();
				this.layer.Clickable = this.checkBoxClickable.Checked;
				this.layer.DoubleClickable = this.checkBoxDoubleClickable.Checked;
				this.layer.DisplaySettings = this.displaySettingsControlInactive.DisplaySettings;
				this.displaySettingsControlInactive.SaveDisplaySettingsFromUi();
				// Copying to a local keeps the null check and the call on the same delegate even
				// if a handler unsubscribes in between.
				System.EventHandler layerPropertiesChanged = this.LayerPropertiesChanged;
				if (layerPropertiesChanged != null)
				{
					layerPropertiesChanged(this, new System.EventArgs());
				}
			}
			catch (System.Exception ex)
			{
				this.labelValidation.Text = ex.Message;
			}
		}

		private void OnUndoClick(object sender, System.EventArgs e)
		{
			this.LoadLayerProperties();
		}

		/// <summary>
		/// Child controls are disposed by base.Dispose through the Controls collection; components
		/// is disposed only when it is not null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both editors get default settings here: medium size, 12-point regular text placed
		/// inside. Setting Layer replaces them.
		/// </summary>
		private void InitializeComponent()
		{
			BubblePinDisplaySettings inactiveDisplaySettings = new BubblePinDisplaySettings();
			BubblePinDisplaySettings highlightDisplaySettings = new BubblePinDisplaySettings();
			this.tableLayoutPanelProperties = new System.Windows.Forms.TableLayoutPanel();
			this.labelZIndex = new System.Windows.Forms.Label();
			this.checkBoxDraggable = new System.Windows.Forms.CheckBox();
			this.labelDraggable = new System.Windows.Forms.Label();
			this.checkBoxVisible = new System.Windows.Forms.CheckBox();
			this.labelVisible = new System.Windows.Forms.Label();
			this.labelShowDescription = new System.Windows.Forms.Label();
			this.checkBoxShowDescription = new System.Windows.Forms.CheckBox();
			this.labelInspectable = new System.Windows.Forms.Label();
			this.checkBoxInspectable = new System.Windows.Forms.CheckBox();
			this.labelClickable = new System.Windows.Forms.Label();
			this.checkBoxClickable = new System.Windows.Forms.CheckBox();
			this.labelDoubleClickable = new System.Windows.Forms.Label();
			this.checkBoxDoubleClickable = new System.Windows.Forms.CheckBox();
			this.labelValidation = new System.Windows.Forms.Label();
			this.tabControlDisplaySettings = new System.Windows.Forms.TabControl();
			this.tabPageInactive = new System.Windows.Forms.TabPage();
			this.displaySettingsControlInactive = new Calvobex.GoogleMap.DisplaySettings.GUI.BubblePinDisplaySettingsControl();
			this.tabPageHighlight = new System.Windows.Forms.TabPage();
			this.displaySettingsControlHighlight = new Calvobex.GoogleMap.DisplaySettings.GUI.BubblePinDisplaySettingsControl();
			this.textBoxZIndex = new System.Windows.Forms.TextBox();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonUndo = new System.Windows.Forms.Button();
			this.groupBoxProperties = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelProperties.SuspendLayout();
			this.tabControlDisplaySettings.SuspendLayout();
			this.tabPageInactive.SuspendLayout();
			this.tabPageHighlight.SuspendLayout();
			this.groupBoxProperties.SuspendLayout();
			this.SuspendLayout();
			this.tableLayoutPanelProperties.ColumnCount = 5;
			this.tableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4F));
			this.tableLayoutPanelProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanelProperties.Controls.Add(this.labelZIndex, 1, 15);
			this.tableLayoutPanelProperties.Controls.Add(this.checkBoxDraggable, 0, 12);
			this.tableLayoutPanelProperties.Controls.Add(this.labelDraggable, 1, 12);
			this.tableLayoutPanelProperties.Controls.Add(this.tabControlDisplaySettings, 1, 1);
			this.tableLayoutPanelProperties.Controls.Add(this.labelValidation, 1, 28);
			this.tableLayoutPanelProperties.Controls.Add(this.checkBoxClickable, 0, 5);
			this.tableLayoutPanelProperties.Controls.Add(this.checkBoxDoubleClickable, 0, 4);
			this.tableLayoutPanelProperties.Controls.Add(this.checkBoxInspectable, 0, 3);
			this.tableLayoutPanelProperties.Controls.Add(this.checkBoxShowDescription, 0, 0);
			this.tableLayoutPanelProperties.Controls.Add(this.labelInspectable, 1, 3);
			this.tableLayoutPanelProperties.Controls.Add(this.labelDoubleClickable, 1, 4);
			this.tableLayoutPanelProperties.Controls.Add(this.labelClickable, 1, 5);
			this.tableLayoutPanelProperties.Controls.Add(this.checkBoxVisible, 0, 13);
			this.tableLayoutPanelProperties.Controls.Add(this.labelVisible, 1, 13);
			this.tableLayoutPanelProperties.Controls.Add(this.labelShowDescription, 1, 0);
			this.tableLayoutPanelProperties.Controls.Add(this.textBoxZIndex, 0, 15);
			this.tableLayoutPanelProperties.Controls.Add(this.buttonApply, 0, 30);
			this.tableLayoutPanelProperties.Controls.Add(this.buttonUndo, 3, 30);
			this.tableLayoutPanelProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelProperties.Location = new System.Drawing.Point(1, 36);
			this.tableLayoutPanelProperties.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
			this.tableLayoutPanelProperties.Name = "tableLayoutPanel1";
			this.tableLayoutPanelProperties.RowCount = 23;
			for (int num = 0; num < 9; num++)
			{
				this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
			}
			this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4F));
			this.tableLayoutPanelProperties.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelProperties.Size = new System.Drawing.Size(110, 187);
			this.tableLayoutPanelProperties.TabIndex = 3;
			this.labelZIndex.AutoSize = true;
			this.labelZIndex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelZIndex.Location = new System.Drawing.Point(23, 188);
			this.labelZIndex.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.labelZIndex.Name = "label12";
			this.labelZIndex.Size = new System.Drawing.Size(169, 10);
			this.labelZIndex.TabIndex = 7;
			this.labelZIndex.Text = "Z-Index";
			this.labelZIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.checkBoxDraggable.AutoSize = true;
			this.tableLayoutPanelProperties.SetColumnSpan(this.checkBoxDraggable, 3);
			this.checkBoxDraggable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxDraggable.Location = new System.Drawing.Point(102, 189);
			this.checkBoxDraggable.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxDraggable.Name = "checkBoxDraggable";
			this.checkBoxDraggable.Size = new System.Drawing.Size(146, 38);
			this.checkBoxDraggable.TabIndex = 35;
			this.checkBoxDraggable.Text = "Apply display settings";
			this.checkBoxDraggable.UseVisualStyleBackColor = true;
			this.labelDraggable.AutoSize = true;
			this.labelDraggable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDraggable.Location = new System.Drawing.Point(23, 189);
			this.labelDraggable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.labelDraggable.Name = "label6";
			this.labelDraggable.Size = new System.Drawing.Size(169, 38);
			this.labelDraggable.TabIndex = 6;
			this.labelDraggable.Text = "Draggable";
			this.labelDraggable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.checkBoxVisible.AutoSize = true;
			this.tableLayoutPanelProperties.SetColumnSpan(this.checkBoxVisible, 3);
			this.checkBoxVisible.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxVisible.Location = new System.Drawing.Point(102, 190);
			this.checkBoxVisible.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxVisible.Name = "checkBoxVisible";
			this.checkBoxVisible.Size = new System.Drawing.Size(146, 38);
			this.checkBoxVisible.TabIndex = 34;
			this.checkBoxVisible.Text = "Apply display settings";
			this.checkBoxVisible.UseVisualStyleBackColor = true;
			this.labelVisible.AutoSize = true;
			this.labelVisible.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelVisible.Location = new System.Drawing.Point(23, 190);
			this.labelVisible.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.labelVisible.Name = "label3";
			this.labelVisible.Size = new System.Drawing.Size(169, 38);
			this.labelVisible.TabIndex = 33;
			this.labelVisible.Text = "Visible";
			this.labelVisible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelShowDescription.AutoSize = true;
			this.labelShowDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelShowDescription.Location = new System.Drawing.Point(23, 191);
			this.labelShowDescription.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.labelShowDescription.Name = "label7";
			this.labelShowDescription.Size = new System.Drawing.Size(169, 38);
			this.labelShowDescription.TabIndex = 12;
			this.labelShowDescription.Text = "ShowDescription";
			this.labelShowDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.checkBoxShowDescription.AutoSize = true;
			this.tableLayoutPanelProperties.SetColumnSpan(this.checkBoxShowDescription, 3);
			this.checkBoxShowDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxShowDescription.Location = new System.Drawing.Point(102, 191);
			this.checkBoxShowDescription.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxShowDescription.Name = "checkBoxShowDescription";
			this.checkBoxShowDescription.Size = new System.Drawing.Size(146, 38);
			this.checkBoxShowDescription.TabIndex = 15;
			this.checkBoxShowDescription.Text = "Apply display settings";
			this.checkBoxShowDescription.UseVisualStyleBackColor = true;
			this.labelInspectable.AutoSize = true;
			this.labelInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelInspectable.Location = new System.Drawing.Point(23, 192);
			this.labelInspectable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.labelInspectable.Name = "label8";
			this.labelInspectable.Size = new System.Drawing.Size(169, 38);
			this.labelInspectable.TabIndex = 28;
			this.labelInspectable.Text = "Inspectable";
			this.labelInspectable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.checkBoxInspectable.AutoSize = true;
			this.tableLayoutPanelProperties.SetColumnSpan(this.checkBoxInspectable, 3);
			this.checkBoxInspectable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxInspectable.Location = new System.Drawing.Point(102, 192);
			this.checkBoxInspectable.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxInspectable.Name = "checkBoxInspectable";
			this.checkBoxInspectable.Size = new System.Drawing.Size(146, 38);
			this.checkBoxInspectable.TabIndex = 29;
			this.checkBoxInspectable.Text = "Apply display settings";
			this.checkBoxInspectable.UseVisualStyleBackColor = true;
			this.labelClickable.AutoSize = true;
			this.labelClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelClickable.Location = new System.Drawing.Point(23, 193);
			this.labelClickable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.labelClickable.Name = "label4";
			this.labelClickable.Size = new System.Drawing.Size(169, 38);
			this.labelClickable.TabIndex = 30;
			this.labelClickable.Text = "Clickable";
			this.labelClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.checkBoxClickable.AutoSize = true;
			this.tableLayoutPanelProperties.SetColumnSpan(this.checkBoxClickable, 3);
			this.checkBoxClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxClickable.Location = new System.Drawing.Point(102, 193);
			this.checkBoxClickable.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxClickable.Name = "checkBoxClickable";
			this.checkBoxClickable.Size = new System.Drawing.Size(146, 38);
			this.checkBoxClickable.TabIndex = 23;
			this.checkBoxClickable.Text = "Apply display settings";
			this.checkBoxClickable.UseVisualStyleBackColor = true;
			this.labelDoubleClickable.AutoSize = true;
			this.labelDoubleClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDoubleClickable.Location = new System.Drawing.Point(23, 194);
			this.labelDoubleClickable.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.labelDoubleClickable.Name = "label11";
			this.labelDoubleClickable.Size = new System.Drawing.Size(169, 38);
			this.labelDoubleClickable.TabIndex = 31;
			this.labelDoubleClickable.Text = "DoubleClickable";
			this.labelDoubleClickable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.checkBoxDoubleClickable.AutoSize = true;
			this.tableLayoutPanelProperties.SetColumnSpan(this.checkBoxDoubleClickable, 3);
			this.checkBoxDoubleClickable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkBoxDoubleClickable.Location = new System.Drawing.Point(102, 194);
			this.checkBoxDoubleClickable.Margin = new System.Windows.Forms.Padding(4);
			this.checkBoxDoubleClickable.Name = "checkBoxDoubleClickable";
			this.checkBoxDoubleClickable.Size = new System.Drawing.Size(146, 38);
			this.checkBoxDoubleClickable.TabIndex = 32;
			this.checkBoxDoubleClickable.Text = "Apply display settings";
			this.checkBoxDoubleClickable.UseVisualStyleBackColor = true;
			this.labelValidation.AutoSize = true;
			this.tableLayoutPanelProperties.SetColumnSpan(this.labelValidation, 5);
			this.labelValidation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelValidation.ForeColor = System.Drawing.Color.Red;
			this.labelValidation.Location = new System.Drawing.Point(23, 195);
			this.labelValidation.Margin = new System.Windows.Forms.Padding(23, 4, 23, 4);
			this.labelValidation.Name = "labelValidation";
			this.labelValidation.Size = new System.Drawing.Size(196, 35);
			this.labelValidation.TabIndex = 37;
			this.labelValidation.Text = "";
			this.labelValidation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tableLayoutPanelProperties.SetColumnSpan(this.tabControlDisplaySettings, 5);
			this.tabControlDisplaySettings.Controls.Add(this.tabPageInactive);
			this.tabControlDisplaySettings.Controls.Add(this.tabPageHighlight);
			this.tabControlDisplaySettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlDisplaySettings.Location = new System.Drawing.Point(1, 4);
			this.tabControlDisplaySettings.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
			this.tabControlDisplaySettings.Name = "tabControlDisplaySettings";
			this.tabControlDisplaySettings.SelectedIndex = 1;
			this.tabControlDisplaySettings.Size = new System.Drawing.Size(110, 197);
			this.tabControlDisplaySettings.TabIndex = 5;
			this.tabPageInactive.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageInactive.Controls.Add(this.displaySettingsControlInactive);
			this.tabPageInactive.Location = new System.Drawing.Point(4, 41);
			this.tabPageInactive.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
			this.tabPageInactive.Name = "tabPageInactive";
			this.tabPageInactive.Padding = new System.Windows.Forms.Padding(1, 4, 1, 4);
			this.tabPageInactive.Size = new System.Drawing.Size(170, 116);
			this.tabPageInactive.TabIndex = 1;
			this.tabPageInactive.Text = "Inactive";
			inactiveDisplaySettings.Size = MarkerSizeOption.Medium;
			inactiveDisplaySettings.TextFontFamily = "Microsoft Sans Serif";
			inactiveDisplaySettings.TextFontSize = 12;
			inactiveDisplaySettings.TextFontStyle = System.Drawing.FontStyle.Regular;
			inactiveDisplaySettings.TextPosition = MarkerTextPositionOption.Inside;
			this.displaySettingsControlInactive.DisplaySettings = inactiveDisplaySettings;
			this.displaySettingsControlInactive.Dock = System.Windows.Forms.DockStyle.Fill;
			this.displaySettingsControlInactive.Location = new System.Drawing.Point(1, 4);
			this.displaySettingsControlInactive.Margin = new System.Windows.Forms.Padding(4);
			this.displaySettingsControlInactive.Name = "markerDisplaySettingsControlInactive";
			this.displaySettingsControlInactive.Size = new System.Drawing.Size(170, 198);
			this.displaySettingsControlInactive.TabIndex = 4;
			this.displaySettingsControlInactive.Title = "";
			this.tabPageHighlight.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageHighlight.Controls.Add(this.displaySettingsControlHighlight);
			this.tabPageHighlight.Location = new System.Drawing.Point(4, 41);
			this.tabPageHighlight.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
			this.tabPageHighlight.Name = "tabPageHighlight";
			this.tabPageHighlight.Padding = new System.Windows.Forms.Padding(1, 4, 1, 4);
			this.tabPageHighlight.Size = new System.Drawing.Size(170, 116);
			this.tabPageHighlight.TabIndex = 0;
			this.tabPageHighlight.Text = "Highlight";
			highlightDisplaySettings.Size = MarkerSizeOption.Medium;
			highlightDisplaySettings.TextFontFamily = "Microsoft Sans Serif";
			highlightDisplaySettings.TextFontSize = 12;
			highlightDisplaySettings.TextFontStyle = System.Drawing.FontStyle.Regular;
			highlightDisplaySettings.TextPosition = MarkerTextPositionOption.Inside;
			this.displaySettingsControlHighlight.DisplaySettings = highlightDisplaySettings;
			this.displaySettingsControlHighlight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.displaySettingsControlHighlight.Location = new System.Drawing.Point(1, 4);
			this.displaySettingsControlHighlight.Margin = new System.Windows.Forms.Padding(4);
			this.displaySettingsControlHighlight.Name = "markerDisplaySettingsControlHighlight";
			this.displaySettingsControlHighlight.Size = new System.Drawing.Size(170, 198);
			this.displaySettingsControlHighlight.TabIndex = 13;
			this.displaySettingsControlHighlight.Title = "";
			this.tableLayoutPanelProperties.SetColumnSpan(this.textBoxZIndex, 3);
			this.textBoxZIndex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxZIndex.Location = new System.Drawing.Point(102, 188);
			this.textBoxZIndex.Margin = new System.Windows.Forms.Padding(4);
			this.textBoxZIndex.Name = "textBoxZIndex";
			this.textBoxZIndex.Size = new System.Drawing.Size(146, 10);
			this.textBoxZIndex.TabIndex = 36;
			this.textBoxZIndex.Text = "";
			this.buttonApply.Dock = System.Windows.Forms.DockStyle.Left;
			this.buttonApply.Image = Calvobex.GoogleMap.Properties.Resources.icc;
			this.buttonApply.Location = new System.Drawing.Point(183, 199);
			this.buttonApply.Margin = new System.Windows.Forms.Padding(4);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(134, 47);
			this.buttonApply.TabIndex = 38;
			this.buttonApply.Text = "Apply";
			this.buttonApply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonApply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonUndo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonUndo.Image = Calvobex.GoogleMap.Properties.Resources.ResourceBitmapF;
			this.buttonUndo.Location = new System.Drawing.Point(185, 199);
			this.buttonUndo.Margin = new System.Windows.Forms.Padding(4);
			this.buttonUndo.Name = "buttonUndo";
			this.buttonUndo.Size = new System.Drawing.Size(134, 47);
			this.buttonUndo.TabIndex = 10;
			this.buttonUndo.Text = "";
			this.buttonUndo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonUndo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonUndo.UseVisualStyleBackColor = true;
			this.groupBoxProperties.Controls.Add(this.tableLayoutPanelProperties);
			this.groupBoxProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxProperties.Location = new System.Drawing.Point(1, 1);
			this.groupBoxProperties.Margin = new System.Windows.Forms.Padding(1, 4, 1, 4);
			this.groupBoxProperties.Name = "groupBoxProperties";
			this.groupBoxProperties.Padding = new System.Windows.Forms.Padding(1, 4, 1, 4);
			this.groupBoxProperties.Size = new System.Drawing.Size(110, 200);
			this.groupBoxProperties.TabIndex = 0;
			this.groupBoxProperties.TabStop = false;
			this.groupBoxProperties.Text = "Properties";
			this.AutoScaleDimensions = new System.Drawing.SizeF(62F, 62F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.groupBoxProperties);
			this.Name = "BubblePinLayerPropertiesControl";
			this.Size = new System.Drawing.Size(110, 200);
			this.tableLayoutPanelProperties.ResumeLayout(false);
			this.tableLayoutPanelProperties.PerformLayout();
			this.tabControlDisplaySettings.ResumeLayout(false);
			this.tabPageInactive.ResumeLayout(false);
			this.tabPageHighlight.ResumeLayout(false);
			this.groupBoxProperties.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
