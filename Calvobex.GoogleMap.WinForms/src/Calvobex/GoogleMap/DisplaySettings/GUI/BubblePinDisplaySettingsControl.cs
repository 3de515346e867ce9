/*
 * A settings panel that edits the owned BubblePinDisplaySettings instance: marker size, four
 * colors, font family, font size, font style and text position. When a caller assigns
 * DisplaySettings, the values go into that instance and then into the child controls while change
 * events are suppressed. User edits only raise DisplaySettingsChanged and leave the instance
 * untouched. Callers must call SaveDisplaySettingsFromUi to validate the inputs and copy them
 * back, and it throws on bad input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
	public sealed class BubblePinDisplaySettingsControl : UserControl
	{
		/// <summary>
		/// Created once in the constructor and never replaced, so a reference obtained from the
		/// getter stays valid and shows the values written by later saves.
		/// </summary>
		private readonly BubblePinDisplaySettings _DisplaySettings;
		/// <summary>
		/// True while this class itself writes to the controls, so the handlers don't report
		/// programmatic changes as user edits.
		/// </summary>
		private bool SuppressEventsChanged;
		private IContainer components = null;
		private GroupBox groupBox1;
		private TableLayoutPanel tableLayoutPanel1;
		private Label labelTextColor;
		private Label labelFillColor;
		private Label labelBorderColor;
		private Label labelSize;
		private ComboBox comboBoxMarkerSize;
		private ColorPicker colorPicker1;
		private ColorPicker colorPicker4;
		private ColorPicker colorPicker3;
		private Label labelTextPosition;
		private RadioButton radio_top;
		private RadioButton radio_bottom;
		private Label labelCircleFillColor;
		private ColorPicker colorPicker2;
		private Label labelFontFamily;
		private Label labelFontSize;
		private Label labelFontStyle;
		private TextBox textBoxFontFamily;
		private TextBox textBoxFontSize;
		private ComboBox comboBoxFs;

		/// <summary>
		/// Carries no values. The settings instance still holds the old values until
		/// SaveDisplaySettingsFromUi runs.
		/// </summary>
		public event EventHandler DisplaySettingsChanged;

		public string Title
		{
			get { return groupBox1.Text; }
			set { groupBox1.Text = value; }
		}

		public BubblePinDisplaySettings DisplaySettings
		{
			get { return _DisplaySettings; }
			set
			{
				// Copies into the existing instance rather than swapping the reference, then
				// refreshes every control from it.
				_DisplaySettings.CopyFrom(value);
				SetDisplaySettingsToUi();
			}
		}

		public BubblePinDisplaySettingsControl()
		{
			// Held true until the initial selections and radio states are set.
			SuppressEventsChanged = true;

			InitializeComponent();

			_DisplaySettings = new BubblePinDisplaySettings();

			// Kích thước
			foreach (var e in Enum.GetValues(typeof(MarkerSizeOption)))
				comboBoxMarkerSize.Items.Add(((MarkerSizeOption)e).GetString());
			// SaveDisplaySettingsFromUi casts the selected index straight to MarkerSizeOption, so
			// the items must stay in enum order (index 2 becomes enum value 2).
			comboBoxMarkerSize.SelectedIndex = 0;

			// Kiểu nét chữ
			foreach (var f in Enum.GetValues(typeof(FontStyle)))
				comboBoxFs.Items.Add(f);
			// Preselects the default font style of a fresh settings object. If that style is not
			// an item, nothing is selected.
			SelectedIndex_comboBoxFs(_DisplaySettings.TextFontStyle);

			comboBoxMarkerSize.SelectedIndexChanged += comboBoxMarkerSize_SelectedIndexChanged;
			colorPicker1.ColorChanged += ColorPicker_ColorChanged;
			colorPicker2.ColorChanged += ColorPicker_ColorChanged;
			colorPicker3.ColorChanged += ColorPicker_ColorChanged;
			colorPicker4.ColorChanged += ColorPicker_ColorChanged;
			comboBoxFs.SelectedIndexChanged += comboBoxFs_SelectedIndexChanged;
			radio_top.Checked = true;
			radio_top.Click += radio_top_Click;
			radio_bottom.Checked = false;
			radio_bottom.Click += radio_bottom_Click;
			SuppressEventsChanged = false;
			// These two handlers are attached after the flag is cleared, so suppression only
			// matters during SetDisplaySettingsToUi.
			textBoxFontFamily.TextChanged += TextBoxFontFamily_TextChanged;
			textBoxFontSize.TextChanged += TextBoxFontSizeTextChanged;
		}

		/// <summary>
		/// Falls back to Regular when nothing is selected (index -1).
		/// </summary>
		private FontStyle GetFontStyle()
		{
			if (comboBoxFs.SelectedIndex < comboBoxFs.Items.Count
				&& comboBoxFs.SelectedIndex >= 0)
				return (FontStyle)comboBoxFs.Items[comboBoxFs.SelectedIndex];
			return FontStyle.Regular;
		}

		/// <summary>
		/// Linear search over the items. An unmatched style such as Bold|Italic (3) leaves the
		/// selection unchanged, because the items hold only the values Enum.GetValues defines.
		/// </summary>
		private void SelectedIndex_comboBoxFs(FontStyle style)
		{
			for (var i = 0; i < comboBoxFs.Items.Count; i++)
			{
				bool goodItem = (FontStyle)comboBoxFs.Items[i] == style;
				if (goodItem)
				{
					comboBoxFs.SelectedIndex = i;
					return;
				}
			}
		}

		private void comboBoxMarkerSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (SuppressEventsChanged) return;
			// No event fires when the pick equals the stored size, for example a stored size of 1
			// and a selection of index 1.
			if (comboBoxMarkerSize.SelectedIndex == (int)_DisplaySettings.Size) return;
			DisplaySettingsChanged?.Invoke(this, new EventArgs());
		}

		private void TextBoxFontFamily_TextChanged(object sender, EventArgs e)
		{
			if (SuppressEventsChanged) return;
			DisplaySettingsChanged?.Invoke(this, new EventArgs());
		}

		private void TextBoxFontSizeTextChanged(object sender, EventArgs e)
		{
			if (SuppressEventsChanged) return;
			DisplaySettingsChanged?.Invoke(this, new EventArgs());
		}

		private void comboBoxFs_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (SuppressEventsChanged) return;
			DisplaySettingsChanged?.Invoke(this, new EventArgs());
		}

		private void ColorPicker_ColorChanged(object sender, ColorChangedEventArgs e)
		{
			if (SuppressEventsChanged) return;
			DisplaySettingsChanged?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// The top button stands for Outside. Both buttons are set explicitly here, and no event
		/// fires if the stored position is already Outside.
		/// </summary>
		private void radio_top_Click(object sender, EventArgs e)
		{
			if (SuppressEventsChanged) return;

			radio_top.Checked = true;
			radio_bottom.Checked = false;
			if (_DisplaySettings.TextPosition == MarkerTextPositionOption.Outside) return;
			DisplaySettingsChanged?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Mirror of radio_top_Click for Inside.
		/// </summary>
		private void radio_bottom_Click(object sender, EventArgs e)
		{
			if (SuppressEventsChanged) return;
			radio_top.Checked = false;
			radio_bottom.Checked = true;
			if (_DisplaySettings.TextPosition == MarkerTextPositionOption.Inside) return;
			DisplaySettingsChanged?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Every check runs before any field is written, so a thrown exception leaves the settings
		/// instance unchanged.
		/// </summary>
		public void SaveDisplaySettingsFromUi()
		{
			if (comboBoxMarkerSize.SelectedIndex < 0)
			{
				throw new Exception($"comboBoxMarkerSize.SelectedIndex, Is null or shold be over![https://www.youtube.com/watch?v=ICBJANw7OpE]");
			}

			if (string.IsNullOrEmpty(textBoxFontFamily.Text))
			{
				throw new Exception($"FontFamily dose not null.");
			}

			string textvalue = textBoxFontSize.Text;
			if (string.IsNullOrEmpty(textvalue))
			{
				throw new Exception($"FontSize dose not null.");
			}

			// Inclusive bounds for the font size.
			int MIN_SIZE = NumericHelper.GetInt32(12), MAX_SIZE = NumericHelper.GetInt32(145);

			// Non-numeric text such as "abc" fails here and throws the same range message as an
			// out-of-range number.
			bool goodValue = int.TryParse(textvalue, out int iValue) == true;

			if (!goodValue)
				throw new Exception($"Value not in range from {MIN_SIZE} to {MAX_SIZE} ![000nnngkdy123]");
			if (iValue < MIN_SIZE || iValue > MAX_SIZE)
				throw new Exception($"Value not in range from {MIN_SIZE} to {MAX_SIZE} ![000nnngkdy123]");

			if (comboBoxFs.SelectedIndex < 0)
				throw new Exception($"Font style is insvalid.");

			// This direct cast depends on the combo items being listed in enum order.
			_DisplaySettings.Size = (MarkerSizeOption)comboBoxMarkerSize.SelectedIndex;
			_DisplaySettings.TextFontSize = iValue;
			_DisplaySettings.TextColor = CalvobexColor.ConvertFrom(colorPicker3.Color);
			_DisplaySettings.FillColor = CalvobexColor.ConvertFrom(colorPicker4.Color);
			_DisplaySettings.TextFontStyle = GetFontStyle();
			_DisplaySettings.BorderColor = CalvobexColor.ConvertFrom(colorPicker1.Color);
			_DisplaySettings.TextFontFamily = textBoxFontFamily.Text;
			_DisplaySettings.CircleFillColor = CalvobexColor.ConvertFrom(colorPicker2.Color);
			// A checked top button maps to Outside, and anything else maps to Inside.
			_DisplaySettings.TextPosition = radio_top.Checked ? MarkerTextPositionOption.Outside : MarkerTextPositionOption.Inside;
		}

		/// <summary>
		/// Writes every control under suppression, so the combo, picker and text-box handlers raise
		/// nothing while they are refreshed. The flag is cleared only at the end.
		/// </summary>
		private void SetDisplaySettingsToUi()
		{
			SuppressEventsChanged = true;
			comboBoxMarkerSize.SelectedIndex = (int)_DisplaySettings.Size;
			colorPicker1.Color = CalvobexColor.ConvertToDrawingColor(_DisplaySettings.BorderColor);
			colorPicker2.Color = CalvobexColor.ConvertToDrawingColor(_DisplaySettings.CircleFillColor);
			radio_top.Checked = _DisplaySettings.TextPosition == MarkerTextPositionOption.Outside;
			textBoxFontSize.Text = _DisplaySettings.TextFontSize.ToString();
			colorPicker3.Color = CalvobexColor.ConvertToDrawingColor(_DisplaySettings.TextColor);
			radio_bottom.Checked = _DisplaySettings.TextPosition == MarkerTextPositionOption.Inside;
			colorPicker4.Color = CalvobexColor.ConvertToDrawingColor(_DisplaySettings.FillColor);
			textBoxFontFamily.Text = _DisplaySettings.TextFontFamily;
			SelectedIndex_comboBoxFs(_DisplaySettings.TextFontStyle);
			SuppressEventsChanged = false;
		}

		/// <summary>
		/// Disposes the designer component container along with the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the group box and its table layout and places each label and editor in its cell.
		/// Layout is suspended while properties are set and resumed at the end.
		/// </summary>
		private void InitializeComponent()
		{
			groupBox1 = new GroupBox();
			tableLayoutPanel1 = new TableLayoutPanel();
			labelTextColor = new Label();
			labelFillColor = new Label();
			labelBorderColor = new Label();
			labelSize = new Label();
			comboBoxMarkerSize = new ComboBox();
			colorPicker1 = new ColorPicker();
			colorPicker4 = new ColorPicker();
			colorPicker3 = new ColorPicker();
			labelTextPosition = new Label();
			radio_top = new RadioButton();
			radio_bottom = new RadioButton();
			labelCircleFillColor = new Label();
			colorPicker2 = new ColorPicker();
			labelFontFamily = new Label();
			labelFontSize = new Label();
			labelFontStyle = new Label();
			textBoxFontFamily = new TextBox();
			textBoxFontSize = new TextBox();
			comboBoxFs = new ComboBox();
			groupBox1.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();

			groupBox1.Controls.Add(tableLayoutPanel1);
			groupBox1.Dock = DockStyle.Fill;
			groupBox1.Location = new Point(0, 0);
			groupBox1.Margin = new Padding(NumericHelper.GetInt32(4));
			groupBox1.Name = StringLookup2.GetString("", 61459);
			groupBox1.Padding = new Padding(NumericHelper.GetInt32(15), NumericHelper.GetInt32(12), NumericHelper.GetInt32(15), NumericHelper.GetInt32(12));
			groupBox1.Size = new Size(NumericHelper.GetInt32(475), NumericHelper.GetInt32(480));
			groupBox1.TabIndex = 1;
			groupBox1.TabStop = false;
			groupBox1.Text = StringLookup2.GetString("", 63528);

			tableLayoutPanel1.ColumnCount = 3;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, NumericHelper.GetSingle(0)));
			tableLayoutPanel1.Controls.Add(labelTextColor, 0, NumericHelper.GetInt32(15));
			tableLayoutPanel1.Controls.Add(labelFillColor, 0, 2);
			tableLayoutPanel1.Controls.Add(labelBorderColor, 0, 1);
			tableLayoutPanel1.Controls.Add(labelSize, 0, 0);
			tableLayoutPanel1.Controls.Add(comboBoxMarkerSize, 1, 0);
			tableLayoutPanel1.Controls.Add(colorPicker1, 1, 1);
			tableLayoutPanel1.Controls.Add(colorPicker4, 1, 2);
			tableLayoutPanel1.Controls.Add(labelCircleFillColor, 0, 3);
			tableLayoutPanel1.Controls.Add(colorPicker2, 1, 3);
			tableLayoutPanel1.Controls.Add(labelTextPosition, 0, NumericHelper.GetInt32(28));
			tableLayoutPanel1.Controls.Add(radio_top, 1, NumericHelper.GetInt32(28));
			tableLayoutPanel1.Controls.Add(radio_bottom, 2, NumericHelper.GetInt32(28));
			tableLayoutPanel1.Controls.Add(colorPicker3, 1, NumericHelper.GetInt32(15));
			tableLayoutPanel1.Controls.Add(labelFontFamily, 0, NumericHelper.GetInt32(4));
			tableLayoutPanel1.Controls.Add(textBoxFontFamily, 1, NumericHelper.GetInt32(4));
			tableLayoutPanel1.Controls.Add(labelFontStyle, 0, NumericHelper.GetInt32(12));
			tableLayoutPanel1.Controls.Add(comboBoxFs, 1, NumericHelper.GetInt32(12));
			tableLayoutPanel1.Controls.Add(labelFontSize, 0, 5);
			tableLayoutPanel1.Controls.Add(textBoxFontSize, 1, 5);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(NumericHelper.GetInt32(15), NumericHelper.GetInt32(38));
			tableLayoutPanel1.Margin = new Padding(NumericHelper.GetInt32(4));
			tableLayoutPanel1.Name = StringLookup2.GetString("", 61682);
			tableLayoutPanel1.RowCount = 10;
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, NumericHelper.GetSingle(0)));
			tableLayoutPanel1.Size = new Size(NumericHelper.GetInt32(192), NumericHelper.GetInt32(191));
			tableLayoutPanel1.TabIndex = 2;

			labelTextColor.AutoSize = true;
			labelTextColor.Dock = DockStyle.Fill;
			labelTextColor.Location = new Point(NumericHelper.GetInt32(4), NumericHelper.GetInt32(477));
			labelTextColor.Margin = new Padding(NumericHelper.GetInt32(4));
			labelTextColor.Name = StringLookup2.GetString("", 62623);
			labelTextColor.Size = new Size(NumericHelper.GetInt32(476), NumericHelper.GetInt32(51));
			labelTextColor.TabIndex = NumericHelper.GetInt32(35);
			labelTextColor.Text = StringLookup2.GetString("", 62922);
			labelTextColor.TextAlign = (ContentAlignment)NumericHelper.GetInt32(6);

			labelFillColor.AutoSize = true;
			labelFillColor.Dock = DockStyle.Fill;
			labelFillColor.Location = new Point(NumericHelper.GetInt32(4), NumericHelper.GetInt32(124));
			labelFillColor.Margin = new Padding(NumericHelper.GetInt32(4));
			labelFillColor.Name = StringLookup2.GetString("", 63061);
			labelFillColor.Size = new Size(NumericHelper.GetInt32(476), NumericHelper.GetInt32(51));
			labelFillColor.TabIndex = NumericHelper.GetInt32(15);
			labelFillColor.Text = StringLookup2.GetString("", 59762);
			labelFillColor.TextAlign = (ContentAlignment)NumericHelper.GetInt32(6);

			labelBorderColor.AutoSize = true;
			labelBorderColor.Dock = DockStyle.Fill;
			labelBorderColor.Location = new Point(NumericHelper.GetInt32(4), NumericHelper.GetInt32(50));
			labelBorderColor.Margin = new Padding(NumericHelper.GetInt32(4));
			labelBorderColor.Name = StringLookup2.GetString("", 57559);
			labelBorderColor.Size = new Size(NumericHelper.GetInt32(476), NumericHelper.GetInt32(51));
			labelBorderColor.TabIndex = 5;
			labelBorderColor.Text = StringLookup2.GetString("", 59564);
			labelBorderColor.TextAlign = (ContentAlignment)NumericHelper.GetInt32(6);

			labelSize.AutoSize = true;
			labelSize.Dock = DockStyle.Fill;
			labelSize.Location = new Point(NumericHelper.GetInt32(4), NumericHelper.GetInt32(4));
			labelSize.Margin = new Padding(NumericHelper.GetInt32(4));
			labelSize.Name = StringLookup2.GetString("", 58424);
			labelSize.Size = new Size(NumericHelper.GetInt32(476), NumericHelper.GetInt32(40));
			labelSize.TabIndex = 3;
			labelSize.Text = StringLookup2.GetString("", 63642);
			labelSize.TextAlign = (ContentAlignment)NumericHelper.GetInt32(6);

			tableLayoutPanel1.SetColumnSpan(comboBoxMarkerSize, 2);
			comboBoxMarkerSize.Dock = DockStyle.Fill;
			comboBoxMarkerSize.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxMarkerSize.FormattingEnabled = true;
			comboBoxMarkerSize.Location = new Point(NumericHelper.GetInt32(462), NumericHelper.GetInt32(4));
			comboBoxMarkerSize.Margin = new Padding(NumericHelper.GetInt32(4));
			comboBoxMarkerSize.Name = StringLookup2.GetString("", 57838);
			comboBoxMarkerSize.Size = new Size(NumericHelper.GetInt32(339), NumericHelper.GetInt32(40));
			comboBoxMarkerSize.TabIndex = NumericHelper.GetInt32(4);

			colorPicker1.AlphaBindingEnable = true;
			colorPicker1.Color = Color.FromArgb(0, 0, NumericHelper.GetInt32(95));
			tableLayoutPanel1.SetColumnSpan(colorPicker1, 2);
			colorPicker1.Dock = DockStyle.Fill;
			colorPicker1.Location = new Point(NumericHelper.GetInt32(462), NumericHelper.GetInt32(50));
			colorPicker1.Margin = new Padding(NumericHelper.GetInt32(4), NumericHelper.GetInt32(4), NumericHelper.GetInt32(4), NumericHelper.GetInt32(4));
			colorPicker1.Name = StringLookup2.GetString("", 59114);
			colorPicker1.Size = new Size(NumericHelper.GetInt32(339), NumericHelper.GetInt32(51));
			colorPicker1.TabIndex = NumericHelper.GetInt32(12);

			colorPicker4.AlphaBindingEnable = true;
			colorPicker4.Color = Color.FromArgb(0, 0, NumericHelper.GetInt32(95));
			tableLayoutPanel1.SetColumnSpan(colorPicker4, 2);
			colorPicker4.Dock = DockStyle.Fill;
			colorPicker4.Location = new Point(NumericHelper.GetInt32(462), NumericHelper.GetInt32(124));
			colorPicker4.Margin = new Padding(NumericHelper.GetInt32(4), NumericHelper.GetInt32(4), NumericHelper.GetInt32(4), NumericHelper.GetInt32(4));
			colorPicker4.Name = StringLookup2.GetString("", 61819);
			colorPicker4.Size = new Size(NumericHelper.GetInt32(339), NumericHelper.GetInt32(51));
			colorPicker4.TabIndex = NumericHelper.GetInt32(28);

			colorPicker3.AlphaBindingEnable = true;
			colorPicker3.Color = Color.FromArgb(0, 0, NumericHelper.GetInt32(95));
			tableLayoutPanel1.SetColumnSpan(colorPicker3, 2);
			colorPicker3.Dock = DockStyle.Fill;
			colorPicker3.Location = new Point(NumericHelper.GetInt32(462), NumericHelper.GetInt32(477));
			colorPicker3.Margin = new Padding(NumericHelper.GetInt32(4), NumericHelper.GetInt32(4), NumericHelper.GetInt32(4), NumericHelper.GetInt32(4));
			colorPicker3.Name = StringLookup2.GetString("", 57345);
			colorPicker3.Size = new Size(NumericHelper.GetInt32(339), NumericHelper.GetInt32(51));
			colorPicker3.TabIndex = NumericHelper.GetInt32(7);

			labelTextPosition.AutoSize = true;
			labelTextPosition.Dock = DockStyle.Fill;
			labelTextPosition.Location = new Point(NumericHelper.GetInt32(4), NumericHelper.GetInt32(346));
			labelTextPosition.Margin = new Padding(NumericHelper.GetInt32(4));
			labelTextPosition.Name = StringLookup2.GetString("", 61747);
			labelTextPosition.Size = new Size(NumericHelper.GetInt32(476), NumericHelper.GetInt32(38));
			labelTextPosition.TabIndex = NumericHelper.GetInt32(36);
			labelTextPosition.Text = StringLookup2.GetString("", 60042);
			labelTextPosition.TextAlign = (ContentAlignment)NumericHelper.GetInt32(6);

			radio_top.AutoSize = true;
			radio_top.Dock = DockStyle.Fill;
			radio_top.Location = new Point(NumericHelper.GetInt32(462), NumericHelper.GetInt32(346));
			radio_top.Margin = new Padding(NumericHelper.GetInt32(4));
			radio_top.Name = StringLookup2.GetString("", 61896);
			radio_top.Size = new Size(NumericHelper.GetInt32(80), NumericHelper.GetInt32(38));
			radio_top.TabIndex = NumericHelper.GetInt32(37);
			radio_top.TabStop = true;
			radio_top.Text = StringLookup2.GetString("", 63153);
			radio_top.UseVisualStyleBackColor = true;

			radio_bottom.AutoSize = true;
			radio_bottom.Dock = DockStyle.Fill;
			radio_bottom.Location = new Point(NumericHelper.GetInt32(214), NumericHelper.GetInt32(346));
			radio_bottom.Margin = new Padding(NumericHelper.GetInt32(4));
			radio_bottom.Name = StringLookup2.GetString("", 59293);
			radio_bottom.Size = new Size(NumericHelper.GetInt32(428), NumericHelper.GetInt32(38));
			radio_bottom.TabIndex = NumericHelper.GetInt32(38);
			radio_bottom.TabStop = true;
			radio_bottom.Text = StringLookup2.GetString("", 57400);
			radio_bottom.UseVisualStyleBackColor = true;

			labelCircleFillColor.AutoSize = true;
			labelCircleFillColor.Dock = DockStyle.Fill;
			labelCircleFillColor.Location = new Point(NumericHelper.GetInt32(4), NumericHelper.GetInt32(478));
			labelCircleFillColor.Margin = new Padding(NumericHelper.GetInt32(4));
			labelCircleFillColor.Name = StringLookup2.GetString("", 61960);
			labelCircleFillColor.Size = new Size(NumericHelper.GetInt32(476), NumericHelper.GetInt32(51));
			labelCircleFillColor.TabIndex = NumericHelper.GetInt32(29);
			labelCircleFillColor.Text = StringLookup2.GetString("", 60378);
			labelCircleFillColor.TextAlign = (ContentAlignment)NumericHelper.GetInt32(6);

			colorPicker2.AlphaBindingEnable = true;
			colorPicker2.Color = Color.Blue;
			tableLayoutPanel1.SetColumnSpan(colorPicker2, 2);
			colorPicker2.Dock = DockStyle.Fill;
			colorPicker2.Location = new Point(NumericHelper.GetInt32(462), NumericHelper.GetInt32(478));
			colorPicker2.Margin = new Padding(NumericHelper.GetInt32(4), NumericHelper.GetInt32(4), NumericHelper.GetInt32(4), NumericHelper.GetInt32(4));
			colorPicker2.Name = StringLookup2.GetString("", 61364);
			colorPicker2.Size = new Size(NumericHelper.GetInt32(339), NumericHelper.GetInt32(51));
			colorPicker2.TabIndex = 10;

			labelFontFamily.AutoSize = true;
			labelFontFamily.Dock = DockStyle.Fill;
			labelFontFamily.Location = new Point(NumericHelper.GetInt32(4), NumericHelper.GetInt32(322));
			labelFontFamily.Margin = new Padding(NumericHelper.GetInt32(4));
			labelFontFamily.Name = StringLookup2.GetString("", 61194);
			labelFontFamily.Size = new Size(NumericHelper.GetInt32(476), NumericHelper.GetInt32(10));
			labelFontFamily.TabIndex = NumericHelper.GetInt32(23);
			labelFontFamily.Text = StringLookup2.GetString("", 60486);
			labelFontFamily.TextAlign = (ContentAlignment)NumericHelper.GetInt32(6);

			labelFontSize.AutoSize = true;
			labelFontSize.Dock = DockStyle.Fill;
			labelFontSize.Location = new Point(NumericHelper.GetInt32(4), NumericHelper.GetInt32(481));
			labelFontSize.Margin = new Padding(NumericHelper.GetInt32(4));
			labelFontSize.Name = StringLookup2.GetString("", 58321);
			labelFontSize.Size = new Size(NumericHelper.GetInt32(476), NumericHelper.GetInt32(10));
			labelFontSize.TabIndex = NumericHelper.GetInt32(32);
			labelFontSize.Text = StringLookup2.GetString("", 57908);
			labelFontSize.TextAlign = (ContentAlignment)NumericHelper.GetInt32(6);

			labelFontStyle.AutoSize = true;
			labelFontStyle.Dock = DockStyle.Fill;
			labelFontStyle.Location = new Point(NumericHelper.GetInt32(4), NumericHelper.GetInt32(482));
			labelFontStyle.Margin = new Padding(NumericHelper.GetInt32(4));
			labelFontStyle.Name = StringLookup2.GetString("", 58562);
			labelFontStyle.Size = new Size(NumericHelper.GetInt32(476), NumericHelper.GetInt32(40));
			labelFontStyle.TabIndex = NumericHelper.GetInt32(34);
			labelFontStyle.Text = StringLookup2.GetString("", 62376);
			labelFontStyle.TextAlign = (ContentAlignment)NumericHelper.GetInt32(6);

			tableLayoutPanel1.SetColumnSpan(textBoxFontFamily, 2);
			textBoxFontFamily.Dock = DockStyle.Fill;
			textBoxFontFamily.Location = new Point(NumericHelper.GetInt32(462), NumericHelper.GetInt32(322));
			textBoxFontFamily.Margin = new Padding(NumericHelper.GetInt32(4));
			textBoxFontFamily.Name = StringLookup2.GetString("", 61765);
			textBoxFontFamily.Size = new Size(NumericHelper.GetInt32(339), NumericHelper.GetInt32(10));
			textBoxFontFamily.TabIndex = NumericHelper.GetInt32(31);

			tableLayoutPanel1.SetColumnSpan(textBoxFontSize, 2);
			textBoxFontSize.Dock = DockStyle.Fill;
			textBoxFontSize.Location = new Point(NumericHelper.GetInt32(462), NumericHelper.GetInt32(481));
			textBoxFontSize.Margin = new Padding(NumericHelper.GetInt32(4));
			textBoxFontSize.Name = StringLookup2.GetString("", 60485);
			textBoxFontSize.Size = new Size(NumericHelper.GetInt32(339), NumericHelper.GetInt32(10));
			textBoxFontSize.TabIndex = NumericHelper.GetInt32(33);

			tableLayoutPanel1.SetColumnSpan(comboBoxFs, 2);
			comboBoxFs.Dock = DockStyle.Fill;
			comboBoxFs.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxFs.FormattingEnabled = true;
			comboBoxFs.Location = new Point(NumericHelper.GetInt32(462), NumericHelper.GetInt32(482));
			comboBoxFs.Margin = new Padding(NumericHelper.GetInt32(4));
			comboBoxFs.Name = StringLookup2.GetString("", 57733);
			comboBoxFs.Size = new Size(NumericHelper.GetInt32(339), NumericHelper.GetInt32(40));
			comboBoxFs.TabIndex = NumericHelper.GetInt32(6);

			AutoScaleDimensions = new SizeF(NumericHelper.GetSingle(4), NumericHelper.GetSingle(5));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(groupBox1);
			Name = StringLookup2.GetString("", 57915);
			Size = new Size(NumericHelper.GetInt32(475), NumericHelper.GetInt32(480));
			groupBox1.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
