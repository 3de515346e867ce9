/*
 * A WinForms user control edits one icon pin's style and two fill colors, which it keeps in a
 * private settings object. Assigning DisplaySettings copies the given values into that object and
 * pushes them to the combo box and color pickers. SaveDisplaySettingsFromUi pulls the UI values
 * back, so callers read DisplaySettings after calling it. User edits raise DisplaySettingsChanged,
 * and the isUpdatingUi flag keeps that event silent while the code sets the controls itself.
 */
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
	public class IconPinDisplaySettingsControl : UserControl
	{
		public event EventHandler DisplaySettingsChanged;

		/// <summary>
		/// The same instance is returned by the getter and overwritten by the setter and by saves,
		/// so a caller's reference sees later changes.
		/// </summary>
		private readonly IconPinDisplaySettings displaySettings = new IconPinDisplaySettings();
		private bool isUpdatingUi;
		/// <summary>
		/// Remembers the last combo index so that picking the same entry again raises no event.
		/// </summary>
		private int lastSelectedIndex;

		private IContainer components = null;
		private GroupBox groupBox;
		private TableLayoutPanel tableLayoutPanel;
		private Label labelStarColor;
		private Label labelInnerCircleColor;
		private Label labelInteriorStyle;
		private ComboBox comboBoxInteriorStyle;
		private ColorPicker colorPickerInnerCircle;
		private ColorPicker colorPickerStar;

		public string Title
		{
			get { return groupBox.Text; }
			set { groupBox.Text = value; }
		}
		
		public IconPinDisplaySettingsControl()
		{
			InitializeComponent();

			// Overrides the designer's true value for both pickers.
			colorPickerInnerCircle.AlphaBindingEnable = false;
			colorPickerStar.AlphaBindingEnable = false;

			isUpdatingUi = true;
            // Items follow Enum.GetValues order, and SelectedIndex is cast to and from
            // PinStyleOption elsewhere, which assumes each value equals its position.
            foreach (PinStyleOption pinStyleOption in Enum.GetValues(typeof(PinStyleOption)))
            {
                comboBoxInteriorStyle.Items.Add(PinStyleLookup.GetPinStyleName(pinStyleOption));
            }
			lastSelectedIndex = 0;
            comboBoxInteriorStyle.SelectedIndex = 0;
			isUpdatingUi = false;

            // Handlers are attached only after the first selection, so construction raises no
            // change event.
            colorPickerInnerCircle.ColorChanged += ColorPicker_ColorChanged;
			colorPickerStar.ColorChanged += ColorPicker_ColorChanged;
			comboBoxInteriorStyle.SelectedIndexChanged += ComboBoxShapeStyle_SelectedIndexChanged;
		}

		private void LoadDisplaySettingsToUi()
		{
			// Suppresses the change events that the assignments below would fire.
			isUpdatingUi = true;
			comboBoxInteriorStyle.SelectedIndex = (int)displaySettings.PinStyle;
			lastSelectedIndex = comboBoxInteriorStyle.SelectedIndex;
			colorPickerInnerCircle.Color = CalvobexColor.ConvertToDrawingColor(displaySettings.FillColor);
			colorPickerStar.Color = CalvobexColor.ConvertToDrawingColor(displaySettings.StarFillColor);
			isUpdatingUi = false;
		}

		private void ComboBoxShapeStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (isUpdatingUi)
				return;
			if (lastSelectedIndex == comboBoxInteriorStyle.SelectedIndex)
				return;
			lastSelectedIndex = comboBoxInteriorStyle.SelectedIndex;
			DisplaySettingsChanged?.Invoke(this, new EventArgs());
		}

		private void ColorPicker_ColorChanged(object sender, ColorChangedEventArgs e)
		{
			if (isUpdatingUi)
				return;
			DisplaySettingsChanged?.Invoke(this, new EventArgs());
		}

		public void SaveDisplaySettingsFromUi()
		{
			// SelectedIndex is -1 when nothing is selected, which has no PinStyleOption to map to.
			if (comboBoxInteriorStyle.SelectedIndex < 0)
                throw new Exception();
			displaySettings.PinStyle = (PinStyleOption)comboBoxInteriorStyle.SelectedIndex;
			displaySettings.FillColor = CalvobexColor.ConvertFrom(colorPickerInnerCircle.Color);
			displaySettings.StarFillColor = CalvobexColor.ConvertFrom(colorPickerStar.Color);
		}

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
			groupBox = new GroupBox();
			tableLayoutPanel = new TableLayoutPanel();
			labelStarColor = new Label();
			labelInnerCircleColor = new Label();
			labelInteriorStyle = new Label();
			comboBoxInteriorStyle = new ComboBox();
			colorPickerInnerCircle = new ColorPicker();
			colorPickerStar = new ColorPicker();
			groupBox.SuspendLayout();
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			// 
			// groupBox
			// 
			groupBox.Controls.Add(tableLayoutPanel);
			groupBox.Dock = DockStyle.Fill;
			groupBox.Location = new Point(0, 0);
			groupBox.Margin = new Padding(4);
			groupBox.Name = "groupBox";
			groupBox.Padding = new Padding(15, 12, 15, 12);
			groupBox.Size = new Size(600, 200);
			groupBox.TabIndex = 1;
			groupBox.TabStop = false;
			groupBox.Text = "";
			// 
			// tableLayoutPanel
			// 
			tableLayoutPanel.ColumnCount = 2;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel.Controls.Add(labelInteriorStyle, 0, 0);
			tableLayoutPanel.Controls.Add(comboBoxInteriorStyle, 1, 0);
			tableLayoutPanel.Controls.Add(labelInnerCircleColor, 0, 1);
			tableLayoutPanel.Controls.Add(colorPickerInnerCircle, 1, 1);
			tableLayoutPanel.Controls.Add(labelStarColor, 0, 2);
			tableLayoutPanel.Controls.Add(colorPickerStar, 1, 2);
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.Location = new Point(15, 36);
			tableLayoutPanel.Margin = new Padding(4);
			tableLayoutPanel.Name = "tableLayoutPanel";
			tableLayoutPanel.RowCount = 5;
			tableLayoutPanel.RowStyles.Add(new RowStyle());
			tableLayoutPanel.RowStyles.Add(new RowStyle());
			tableLayoutPanel.RowStyles.Add(new RowStyle());
			tableLayoutPanel.RowStyles.Add(new RowStyle());
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel.Size = new Size(570, 152);
			tableLayoutPanel.TabIndex = 2;
			// 
			// labelStarColor
			// 
			labelStarColor.AutoSize = true;
			labelStarColor.Dock = DockStyle.Fill;
			labelStarColor.Location = new Point(4, 93);
			labelStarColor.Margin = new Padding(4);
			labelStarColor.Name = "labelStarColor";
			labelStarColor.Size = new Size(133, 40);
			labelStarColor.TabIndex = 6;
			labelStarColor.Text = "";
			labelStarColor.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelInnerCircleColor
			// 
			labelInnerCircleColor.AutoSize = true;
			labelInnerCircleColor.Dock = DockStyle.Fill;
			labelInnerCircleColor.Location = new Point(4, 45);
			labelInnerCircleColor.Margin = new Padding(4);
			labelInnerCircleColor.Name = "labelInnerCircleColor";
			labelInnerCircleColor.Size = new Size(133, 40);
			labelInnerCircleColor.TabIndex = 5;
			labelInnerCircleColor.Text = "";
			labelInnerCircleColor.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelInteriorStyle
			// 
			labelInteriorStyle.AutoSize = true;
			labelInteriorStyle.Dock = DockStyle.Fill;
			labelInteriorStyle.Location = new Point(4, 4);
			labelInteriorStyle.Margin = new Padding(4);
			labelInteriorStyle.Name = "labelInteriorStyle";
			labelInteriorStyle.Size = new Size(133, 33);
			labelInteriorStyle.TabIndex = 3;
			labelInteriorStyle.Text = "";
			labelInteriorStyle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// comboBoxInteriorStyle
			// 
			comboBoxInteriorStyle.Dock = DockStyle.Fill;
			comboBoxInteriorStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxInteriorStyle.FormattingEnabled = true;
			comboBoxInteriorStyle.Location = new Point(145, 4);
			comboBoxInteriorStyle.Margin = new Padding(4);
			comboBoxInteriorStyle.Name = "comboBoxInteriorStyle";
			comboBoxInteriorStyle.Size = new Size(421, 33);
			comboBoxInteriorStyle.TabIndex = 4;
			// 
			// colorPickerInnerCircle
			// 
			colorPickerInnerCircle.AlphaBindingEnable = true;
			colorPickerInnerCircle.Color = Color.FromArgb(0, 0, 192);
			colorPickerInnerCircle.Dock = DockStyle.Fill;
			colorPickerInnerCircle.Location = new Point(145, 45);
			colorPickerInnerCircle.Margin = new Padding(4, 4, 4, 4);
			colorPickerInnerCircle.Name = "colorPickerInnerCircle";
			colorPickerInnerCircle.Size = new Size(421, 40);
			colorPickerInnerCircle.TabIndex = 7;
			// 
			// colorPickerStar
			// 
			colorPickerStar.AlphaBindingEnable = true;
			colorPickerStar.Color = Color.FromArgb(0, 0, 192);
			colorPickerStar.Dock = DockStyle.Fill;
			colorPickerStar.Location = new Point(145, 93);
			colorPickerStar.Margin = new Padding(4, 4, 4, 4);
			colorPickerStar.Name = "colorPickerStar";
			colorPickerStar.Size = new Size(421, 40);
			colorPickerStar.TabIndex = 8;
			// 
			// IconPinDisplaySettingsControl
			// 
			AutoScaleDimensions = new SizeF(12F, 25F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(groupBox);
			Margin = new Padding(4);
			Name = "IconPinDisplaySettingsControl";
			Size = new Size(600, 200);
			groupBox.ResumeLayout(false);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}

        public IconPinDisplaySettings DisplaySettings
        {
        	get { return displaySettings; }
        	set
        	{
        		// The values are copied rather than the reference stored, so later saves do not
        		// touch the caller's object.
        		displaySettings.CopyFrom(value);
        		LoadDisplaySettingsToUi();
        	}
        }
    }
}
