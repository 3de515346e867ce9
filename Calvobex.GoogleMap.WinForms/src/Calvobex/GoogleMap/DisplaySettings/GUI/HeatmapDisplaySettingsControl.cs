/*
 * A WinForms control for editing heatmap display settings: a list of gradient colors, a radius and
 * an opacity. Adding or removing a color, or typing in either text box, raises
 * DisplaySettingsChanged; typing raises it only while isUpdatingUi is false. Settings come in
 * through the DisplaySettings setter. SaveDisplaySettingsFromUi checks the text boxes and writes
 * all three values back, so edits reach the held object only after that call succeeds.
 */
using Calvobex.GoogleMap.GeoData;
using GoogleMap.GoogleData;
using GoogleMap.GoogleData.GUI;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;
using Calvobex.GoogleMap.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
	public partial class HeatmapDisplaySettingsControl : UserControl
	{
		public event EventHandler DisplaySettingsChanged;

		public string Title
		{
			get { return heatmapSettingsGroupBox.Text; }
			set { heatmapSettingsGroupBox.Text = value; }
		}

		public HeatmapDisplaySettings DisplaySettings
		{
			get { return displaySettings; }
			// The getter hands out the control's own instance, and the setter copies into it
			// rather than replacing it, so the field keeps the same object for the control's
			// lifetime.
			set { displaySettings.CopyFrom(value); LoadDisplaySettingsToUi(); }
		}

		public HeatmapDisplaySettingsControl()
		{
			components = null;
			InitializeComponent();
			displaySettings = new HeatmapDisplaySettings();
			isUpdatingUi = false;
			colorAddButton.Click += ColorAddButton_Click;
			colorRemoveButton.Click += ColorRemoveButton_Click;
			radiusTextBox.TextChanged += TextBox_TextChanged;
			opacityTextBox.TextChanged += TextBox_TextChanged;
			LoadDisplaySettingsToUi();
		}

		private void ColorAddButton_Click(object sender, EventArgs e)
		{
			Rgba color = new Rgba(colorPicker.Color);
			colorsListBox.AddItem(color);
			DisplaySettingsChanged?.Invoke(this, new EventArgs());
		}

		private void ColorRemoveButton_Click(object sender, EventArgs e)
		{
			// An empty list returns silently; a list with items but no selection shows a message
			// instead.
			if (colorsListBox.GetItemCount() <= 0)
			{
				return;
			}

			if (colorsListBox.SelectedIndex < 0)
			{
				MessageBox.Show("No color selected to remove", Title);
				return;
			}

			colorsListBox.RemoveItem(colorsListBox.SelectedIndex);

			DisplaySettingsChanged?.Invoke(this, new EventArgs());
		}

		private void TextBox_TextChanged(object sender, EventArgs e)
		{
			if (!isUpdatingUi)
			{
				DisplaySettingsChanged?.Invoke(this, new EventArgs());
			}
		}

		public void SaveDisplaySettingsFromUi()
		{
			// Every check runs before anything is written, so a thrown exception leaves
			// displaySettings unchanged. A value that fails to parse or is out of range is also
			// cleared, while an empty box is not: "0" for radius fails, and "1.2" for opacity
			// fails while "0.5" passes.
			if (string.IsNullOrEmpty(radiusTextBox.Text))
			{
				throw new Exception("The radius is required.");
			}
			if(!double.TryParse(radiusTextBox.Text, out double radius))
			{
				radiusTextBox.Text = "";
				throw new Exception("The radius must be greater than zero.");
			}
			if (radius <= 0)
			{
				radiusTextBox.Text = "";
				throw new Exception("The radius must be greater than zero.");
			}
			if (string.IsNullOrEmpty(opacityTextBox.Text))
			{
				throw new Exception("The opacity is required.");
			}
			if (!double.TryParse(opacityTextBox.Text, out double opacity))
			{
				opacityTextBox.Text = "";
				throw new Exception("The opacity must be between 0 and 1.");
			}
			if (opacity < 0 || opacity > 1)
			{
				opacityTextBox.Text = "";
				throw new Exception("The opacity must be between 0 and 1.");
			}

			// The gradient is rebuilt from scratch in list order, so removed colors do not linger.
			displaySettings.Gradient.Clear();

			for (int i = 0; i < colorsListBox.GetItemCount(); i++)
			{
				displaySettings.Gradient.Add(colorsListBox.GetItem(i));
			}

			displaySettings.Radius = radius;
			displaySettings.Opacity = opacity;
		}

		/// <inheritdoc />
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			heatmapSettingsGroupBox = new GroupBox();
			tableLayoutPanel = new TableLayoutPanel();
			opacityTextBox = new TextBox();
			opacityLabel = new Label();
			radiusLabel = new Label();
			colorRemoveButton = new Button();
			colorsLabel = new Label();
			colorPicker = new ColorPicker();
			colorAddButton = new Button();
			colorsListBox = new RgbaListBox();
			radiusTextBox = new TextBox();
			heatmapSettingsGroupBox.SuspendLayout();
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			heatmapSettingsGroupBox.Controls.Add(tableLayoutPanel);
			heatmapSettingsGroupBox.Dock = DockStyle.Fill;
			heatmapSettingsGroupBox.Location = new Point(4, 4);
			heatmapSettingsGroupBox.Margin = new Padding(4);
			heatmapSettingsGroupBox.Name = "heatmapSettingsGroupBox";
			heatmapSettingsGroupBox.Padding = new Padding(4);
			heatmapSettingsGroupBox.Size = new Size(231, 506);
			heatmapSettingsGroupBox.TabIndex = 1;
			heatmapSettingsGroupBox.TabStop = false;
			heatmapSettingsGroupBox.Text = "Heatmap Settings";
			tableLayoutPanel.ColumnCount = 4;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel.Controls.Add(opacityTextBox, 1, 3);
			tableLayoutPanel.Controls.Add(opacityLabel, 0, 3);
			tableLayoutPanel.Controls.Add(radiusLabel, 0, 2);
			tableLayoutPanel.Controls.Add(colorRemoveButton, 3, 0);
			tableLayoutPanel.Controls.Add(colorsLabel, 0, 0);
			tableLayoutPanel.Controls.Add(colorPicker, 1, 0);
			tableLayoutPanel.Controls.Add(colorAddButton, 2, 0);
			tableLayoutPanel.Controls.Add(colorsListBox, 1, 1);
			tableLayoutPanel.Controls.Add(radiusTextBox, 1, 2);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Location = new Point(4, 36);
			tableLayoutPanel.Margin = new Padding(4);
			tableLayoutPanel.Name = "tableLayoutPanel";
			tableLayoutPanel.RowCount = 4;
			tableLayoutPanel.RowStyles.Add(new RowStyle());
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanel.RowStyles.Add(new RowStyle());
			tableLayoutPanel.RowStyles.Add(new RowStyle());
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
			tableLayoutPanel.Size = new Size(209, 507);
			tableLayoutPanel.TabIndex = 2;
			tableLayoutPanel.SetColumnSpan(opacityTextBox, 3);
			opacityTextBox.Dock = DockStyle.Fill;
			opacityTextBox.Location = new Point(89, 242);
			opacityTextBox.Margin = new Padding(4);
			opacityTextBox.Name = "opacityTextBox";
			opacityTextBox.Size = new Size(410, 10);
			opacityTextBox.TabIndex = 23;
			opacityLabel.AutoSize = true;
			opacityLabel.Dock = DockStyle.Fill;
			opacityLabel.Location = new Point(4, 242);
			opacityLabel.Margin = new Padding(4);
			opacityLabel.Name = "label2";
			opacityLabel.Size = new Size(77, 10);
			opacityLabel.TabIndex = 30;
			opacityLabel.Text = "Opacity:";
			opacityLabel.TextAlign = ContentAlignment.MiddleLeft;
			radiusLabel.AutoSize = true;
			radiusLabel.Dock = DockStyle.Fill;
			radiusLabel.Location = new Point(4, 508);
			radiusLabel.Margin = new Padding(4);
			radiusLabel.Name = "label1";
			radiusLabel.Size = new Size(77, 10);
			radiusLabel.TabIndex = 28;
			radiusLabel.Text = "Radius:";
			radiusLabel.TextAlign = ContentAlignment.MiddleLeft;
			colorRemoveButton.Dock = DockStyle.Fill;
			colorRemoveButton.Image = Resources.ResourceBitmapF;
			colorRemoveButton.Location = new Point(509, 15);
			colorRemoveButton.Margin = new Padding(4, 15, 4, 15);
			colorRemoveButton.Name = "colorRemoveButton";
			colorRemoveButton.Size = new Size(47, 47);
			colorRemoveButton.TabIndex = 12;
			colorRemoveButton.UseVisualStyleBackColor = true;
			colorsLabel.AutoSize = true;
			colorsLabel.Dock = DockStyle.Fill;
			colorsLabel.Location = new Point(4, 4);
			colorsLabel.Margin = new Padding(4);
			colorsLabel.Name = "label1";
			colorsLabel.Size = new Size(77, 52);
			colorsLabel.TabIndex = 3;
			colorsLabel.Text = "Colors:";
			colorsLabel.TextAlign = ContentAlignment.MiddleLeft;
			colorPicker.AlphaBindingEnable = true;
			colorPicker.Color = Color.FromArgb(0, 0, 255);
			colorPicker.Dock = DockStyle.Fill;
			colorPicker.Location = new Point(89, 4);
			colorPicker.Margin = new Padding(4, 4, 4, 4);
			colorPicker.Name = "colorPicker";
			colorPicker.Size = new Size(230, 52);
			colorPicker.TabIndex = 4;
			colorAddButton.Dock = DockStyle.Fill;
			colorAddButton.Image = Resources.ResourceBitmapB;
			colorAddButton.Location = new Point(510, 15);
			colorAddButton.Margin = new Padding(4, 15, 4, 15);
			colorAddButton.Name = "colorAddButton";
			colorAddButton.Size = new Size(47, 47);
			colorAddButton.TabIndex = 5;
			colorAddButton.UseVisualStyleBackColor = true;
			tableLayoutPanel.SetColumnSpan(colorsListBox, 3);
			colorsListBox.Dock = DockStyle.Fill;
			colorsListBox.Location = new Point(89, 64);
			colorsListBox.Margin = new Padding(4, 4, 4, 4);
			colorsListBox.Name = "colorsListBox";
			colorsListBox.SelectedIndex = -1;
			colorsListBox.Size = new Size(410, 511);
			colorsListBox.TabIndex = 15;
			tableLayoutPanel.SetColumnSpan(radiusTextBox, 3);
			radiusTextBox.Dock = DockStyle.Fill;
			radiusTextBox.Location = new Point(89, 508);
			radiusTextBox.Margin = new Padding(4);
			radiusTextBox.Name = "radiusTextBox";
			radiusTextBox.Size = new Size(410, 10);
			radiusTextBox.TabIndex = 29;
			AutoScaleDimensions = new SizeF(8f, 16f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(heatmapSettingsGroupBox);
			Margin = new Padding(4);
			Name = "HeatmapDisplaySettingsControl";
			Padding = new Padding(4);
			Size = new Size(344, 512);
			heatmapSettingsGroupBox.ResumeLayout(performLayout: false);
			tableLayoutPanel.ResumeLayout(performLayout: false);
			tableLayoutPanel.PerformLayout();
			ResumeLayout(performLayout: false);
		}

		private readonly HeatmapDisplaySettings displaySettings;
		private bool isUpdatingUi;
		private IContainer components;
		private GroupBox heatmapSettingsGroupBox;
		private TableLayoutPanel tableLayoutPanel;
		private Label colorsLabel;
		private ColorPicker colorPicker;
		private Button colorAddButton;
		private Button colorRemoveButton;
		private RgbaListBox colorsListBox;
		private Label radiusLabel;
		private TextBox radiusTextBox;
		private Label opacityLabel;
		private TextBox opacityTextBox;
	}
}
