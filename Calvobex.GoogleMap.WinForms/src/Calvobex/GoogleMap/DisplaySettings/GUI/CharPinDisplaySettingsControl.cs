/*
 * Provides an editor for a CharPinDisplaySettings instance: a pin-style drop-down and three colour
 * pickers inside a group box. Values flow from the settings into the UI through the
 * DisplaySettings setter. They flow back only when SaveDisplaySettingsFromUi is called. User edits
 * raise DisplaySettingsChanged but leave the settings object unchanged until that save. The
 * isUpdatingUi flag keeps changes made by code from raising the event.
 */
namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Calvobex.GoogleMap.DisplaySettings.Markers;
    using Calvobex.GoogleMap.Features.Markers;
    using Calvobex.GoogleMap.GUI;
    using Calvobex.GoogleMap.GUI.Events;

    public sealed class CharPinDisplaySettingsControl : UserControl
    {
        /// <summary>
        /// Owned for the control's whole life; the setter copies into it, so callers holding the
        /// getter's reference see later saves.
        /// </summary>
        private readonly CharPinDisplaySettings displaySettings;
        /// <summary>
        /// While true, both change handlers return early, so filling the controls from code never
        /// raises DisplaySettingsChanged.
        /// </summary>
        private bool isUpdatingUi;
        /// <summary>
        /// The last index that was reported, used to suppress repeated notifications for an
        /// unchanged pin style.
        /// </summary>
        private int lastSelectedIndex;
        private IContainer components = null;
        private GroupBox groupBox;
        private TableLayoutPanel tableLayoutPanel;
        private Label starFillColorLabel;
        private Label fillColorLabel;
        private Label charColorLabel;
        private Label pinStyleLabel;
        private ComboBox pinStyleComboBox;
        private ColorPicker charColorPicker;
        private ColorPicker fillColorPicker;
        private ColorPicker starFillColorPicker;

        public event EventHandler DisplaySettingsChanged;

        public string Title { set => groupBox.Text = value; }

        public CharPinDisplaySettings DisplaySettings
        {
            get => displaySettings;
            // Copies the incoming values rather than keeping the caller's object, then refreshes
            // every editor without raising the change event.
            set
            {
                displaySettings.CopyFrom(value);
                UpdateUiFromDisplaySettings();
            }
        }

        public CharPinDisplaySettingsControl()
        {
            InitializeComponent();

            // Overrides the true value set in InitializeComponent for all three pickers.
            charColorPicker.AlphaBindingEnable = false;
            fillColorPicker.AlphaBindingEnable = false;
            starFillColorPicker.AlphaBindingEnable = false;

            displaySettings = new CharPinDisplaySettings();

            // Guards the initial selection below, so construction raises no event even though the
            // handlers are already attached.
            isUpdatingUi = true;

            foreach (var pinStyle in Enum.GetValues(typeof(PinStyleOption)))
            {
                var pinStyleOption = (PinStyleOption)pinStyle;
                pinStyleComboBox.Items.Add(PinStyleLookup.GetPinStyleName(pinStyleOption));
            }
            lastSelectedIndex = 0;

            starFillColorPicker.ColorChanged += OnColorChanged;
            pinStyleComboBox.SelectedIndexChanged += OnPinStyleSelectedIndexChanged;
            charColorPicker.ColorChanged += OnColorChanged;
            fillColorPicker.ColorChanged += OnColorChanged;

            pinStyleComboBox.SelectedIndex = 0;

            isUpdatingUi = false;
        }

        /// <summary>
        /// Writes the current editor values into the owned settings; throws when the drop-down has
        /// no selection (SelectedIndex -1).
        /// </summary>
        public void SaveDisplaySettingsFromUi()
        {
            if (pinStyleComboBox.SelectedIndex < 0)
                throw new Exception("kein Symbol gewählt");

            // The list position is cast directly to the enum, so item i must stand for the
            // PinStyleOption whose value is i; items are added in Enum.GetValues order.
            displaySettings.PinStyle = (PinStyleOption)pinStyleComboBox.SelectedIndex;
            displaySettings.CharColor = CalvobexColor.ConvertFrom(charColorPicker.Color);
            displaySettings.StarFillColor = CalvobexColor.ConvertFrom(starFillColorPicker.Color);
            displaySettings.FillColor = CalvobexColor.ConvertFrom(fillColorPicker.Color);
        }

        private void UpdateUiFromDisplaySettings()
        {
            isUpdatingUi = true;

            pinStyleComboBox.SelectedIndex = (int)displaySettings.PinStyle;
            lastSelectedIndex = pinStyleComboBox.SelectedIndex;
            charColorPicker.Color = CalvobexColor.ConvertToDrawingColor(displaySettings.CharColor);
            starFillColorPicker.Color = CalvobexColor.ConvertToDrawingColor(displaySettings.StarFillColor);
            fillColorPicker.Color = CalvobexColor.ConvertToDrawingColor(displaySettings.FillColor);

            isUpdatingUi = false;
        }

        private void OnPinStyleSelectedIndexChanged(object sender, EventArgs e)
        {
            if (isUpdatingUi) return;
            // Selecting the same style again, e.g. index 2 after 2, is ignored.
            if (lastSelectedIndex == pinStyleComboBox.SelectedIndex) return;
            lastSelectedIndex = pinStyleComboBox.SelectedIndex;

            var evt = this.DisplaySettingsChanged;
            if (!(evt is null))
                evt(this, new EventArgs());
        }

        private void OnColorChanged(object sender, ColorChangedEventArgs e)
        {
            if (isUpdatingUi) return;

            var evt = this.DisplaySettingsChanged;
            if (!(evt is null))
                evt(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (!(components is null))
                    components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column table with labels in column 0 and editors in column 1 for rows 0
        /// to 3. A fifth, percentage row takes the leftover height.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox = new GroupBox();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.starFillColorLabel = new Label();
            this.fillColorLabel = new Label();
            this.charColorLabel = new Label();
            this.pinStyleLabel = new Label();
            this.pinStyleComboBox = new ComboBox();
            this.charColorPicker = new ColorPicker();
            this.fillColorPicker = new ColorPicker();
            this.starFillColorPicker = new ColorPicker();
            this.groupBox.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            this.groupBox.Controls.Add(this.tableLayoutPanel);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Location = new Point(0, 0);
            this.groupBox.Margin = new Padding(4);
            this.groupBox.Name = "fyx";
            this.groupBox.Padding = new Padding(15, 12, 15, 12);
            this.groupBox.Size = new Size(475, 483);
            this.groupBox.TabIndex = 1;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "?";
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.starFillColorLabel, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.charColorLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.pinStyleLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.pinStyleComboBox, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.fillColorLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.charColorPicker, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.fillColorPicker, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.starFillColorPicker, 1, 3);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(15, 38);
            this.tableLayoutPanel.Margin = new Padding(4);
            this.tableLayoutPanel.Name = "fyy";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new Size(445, 430);
            this.tableLayoutPanel.TabIndex = 2;
            this.starFillColorLabel.AutoSize = true;
            this.starFillColorLabel.Dock = DockStyle.Fill;
            this.starFillColorLabel.Location = new Point(4, 140);
            this.starFillColorLabel.Margin = new Padding(4);
            this.starFillColorLabel.Name = "fyz";
            this.starFillColorLabel.Size = new Size(160, 40);
            this.starFillColorLabel.TabIndex = 29;
            this.starFillColorLabel.Text = "Farbenfüllfläche";
            this.starFillColorLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.fillColorLabel.AutoSize = true;
            this.fillColorLabel.Dock = DockStyle.Fill;
            this.fillColorLabel.Location = new Point(4, 92);
            this.fillColorLabel.Margin = new Padding(4);
            this.fillColorLabel.Name = "fza";
            this.fillColorLabel.Size = new Size(160, 40);
            this.fillColorLabel.TabIndex = 15;
            this.fillColorLabel.Text = "Symbolfarbe";
            this.fillColorLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.charColorLabel.AutoSize = true;
            this.charColorLabel.Dock = DockStyle.Fill;
            this.charColorLabel.Location = new Point(4, 44);
            this.charColorLabel.Margin = new Padding(4);
            this.charColorLabel.Name = "fzb";
            this.charColorLabel.Size = new Size(160, 40);
            this.charColorLabel.TabIndex = 5;
            this.charColorLabel.Text = "Hintergrundfarbe (Weiß)";
            this.charColorLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.pinStyleLabel.AutoSize = true;
            this.pinStyleLabel.Dock = DockStyle.Fill;
            this.pinStyleLabel.Location = new Point(4, 4);
            this.pinStyleLabel.Margin = new Padding(4);
            this.pinStyleLabel.Name = "fzc";
            this.pinStyleLabel.Size = new Size(160, 32);
            this.pinStyleLabel.TabIndex = 3;
            this.pinStyleLabel.Text = "Symbol";
            this.pinStyleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.pinStyleComboBox.Dock = DockStyle.Fill;
            this.pinStyleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.pinStyleComboBox.FormattingEnabled = true;
            this.pinStyleComboBox.Location = new Point(172, 4);
            this.pinStyleComboBox.Margin = new Padding(4);
            this.pinStyleComboBox.Name = "fzd";
            this.pinStyleComboBox.Size = new Size(269, 32);
            this.pinStyleComboBox.TabIndex = 4;
            this.charColorPicker.AlphaBindingEnable = true;
            this.charColorPicker.Color = Color.FromArgb(0, 0, 255);
            this.charColorPicker.Dock = DockStyle.Fill;
            this.charColorPicker.Location = new Point(172, 44);
            this.charColorPicker.Margin = new Padding(4, 4, 4, 4);
            this.charColorPicker.Name = "fze";
            this.charColorPicker.Size = new Size(269, 40);
            this.charColorPicker.TabIndex = 12;
            this.fillColorPicker.AlphaBindingEnable = true;
            this.fillColorPicker.Color = Color.FromArgb(0, 0, 255);
            this.fillColorPicker.Dock = DockStyle.Fill;
            this.fillColorPicker.Location = new Point(172, 92);
            this.fillColorPicker.Margin = new Padding(4, 4, 4, 4);
            this.fillColorPicker.Name = "fzf";
            this.fillColorPicker.Size = new Size(269, 40);
            this.fillColorPicker.TabIndex = 28;
            this.starFillColorPicker.AlphaBindingEnable = true;
            this.starFillColorPicker.Color = Color.FromArgb(0, 0, 255);
            this.starFillColorPicker.Dock = DockStyle.Fill;
            this.starFillColorPicker.Location = new Point(172, 140);
            this.starFillColorPicker.Margin = new Padding(4, 4, 4, 4);
            this.starFillColorPicker.Name = "fzg";
            this.starFillColorPicker.Size = new Size(269, 40);
            this.starFillColorPicker.TabIndex = 30;
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Margin = new Padding(4);
            this.Name = "CharPinDisplaySettingsControl";
            this.Size = new Size(475, 483);
            this.groupBox.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
