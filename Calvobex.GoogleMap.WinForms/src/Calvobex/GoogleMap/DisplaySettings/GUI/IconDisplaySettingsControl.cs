/*
 * A WinForms user control edits an icon marker's display settings: image path, font family, font
 * size, font style and text color. The control owns one settings object. The DisplaySettings
 * setter copies incoming values into it and pushes them to the child editors. Edits in those
 * editors only raise DisplaySettingsChanged and leave the object as it is until
 * SaveDisplaySettingsFromUi checks the inputs and writes them back. An updating flag keeps
 * programmatic refreshes from being reported as user edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.DisplaySettings.GUI
{
    public partial class IconDisplaySettingsControl : System.Windows.Forms.UserControl
    {
        #region Public events

        /// <summary>
        /// Raised with empty EventArgs for any editor change made outside a refresh; it carries no
        /// values, so a listener must call SaveDisplaySettingsFromUi to move the edits into
        /// DisplaySettings.
        /// </summary>
        public event System.EventHandler DisplaySettingsChanged;

        #endregion

        /// <summary>
        /// Write-only; the value becomes the group box caption that frames every editor.
        /// </summary>
        public string Title
        {
            set
            {
                this.iconImageGroupBox.Text = value;
            }
        }

        public Calvobex.GoogleMap.DisplaySettings.Markers.IconDisplaySettings DisplaySettings
        {
            // Returns the control's own instance, so it reflects the UI only after a successful
            // SaveDisplaySettingsFromUi.
            get { return this.iconDisplaySettings; }
            set
            {
                // Copying into the existing object keeps the readonly field's identity, so
                // references a caller took from the getter stay current.
                this.iconDisplaySettings.CopyFrom(value);

                this.updateUI();
            }
        }

        #region Controls

        /// <summary>
        /// Created once in the constructor and never replaced; the getter, the setter and the save
        /// method all work on this same instance.
        /// </summary>
        readonly Calvobex.GoogleMap.DisplaySettings.Markers.IconDisplaySettings iconDisplaySettings;

        /// <summary>
        /// True while the constructor or updateUI sets editor values, so the change handlers stay
        /// silent during those writes.
        /// </summary>
        bool updating;
        private System.ComponentModel.IContainer components;
        private GroupBox iconImageGroupBox;
        private TableLayoutPanel iconImageTableLayoutPanel;
        private Label textColorLabel;
        private Label iconImageLabel;
        private ColorPicker textColorPicker;
        private ImagePicker iconImageImagePicker;
        private Label textFontLabel;
        private TextBox textFontTextBox;
        private TextBox fontSizeTextBox;
        private ComboBox fontStyleComboBox;
        private Label fontSizeLabel;
        private Label fontStyleLabel;

        public IconDisplaySettingsControl()
        {
            this.components = null;

            // Must run before anything below, because it creates the child controls that the later
            // lines fill and subscribe to.
            this.InitializeComponent();

            this.iconDisplaySettings = new Calvobex.GoogleMap.DisplaySettings.Markers.IconDisplaySettings();

            this.updating = true;

            // Enum.GetValues yields only the single named FontStyle members, so combined styles
            // such as bold plus italic are not offered as items.
            foreach (System.Drawing.FontStyle style in System.Enum.GetValues(typeof(System.Drawing.FontStyle)))
            {
                this.fontStyleComboBox.Items.Add(style);
            }
            this.SelectFontStyle(this.iconDisplaySettings.TextFontStyle);

            // The handlers are attached after the initial selection, so setting up the combo box
            // raises no change event.
            this.textColorPicker.ColorChanged += new System.EventHandler<Calvobex.GoogleMap.GUI.Events.ColorChangedEventArgs>(this.OnTextColorChanged);

            this.fontStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFontStyleChanged);

            this.textFontTextBox.TextChanged += new System.EventHandler(this.OnTextFontChanged);

            this.fontSizeTextBox.TextChanged += new System.EventHandler(this.OnFontSizeChanged);

            this.iconImageImagePicker.ImagePathChanged += new System.EventHandler<Calvobex.GoogleMap.GUI.Events.ImagePathChangedEventArgs>(this.OnIconImagePathChanged);

            this.updating = false;
        }

        /// <summary>
        /// Linear search over the combo items; when no item equals the style, for example a
        /// combined flag value, the current selection is left as it was.
        /// </summary>
        private void SelectFontStyle(System.Drawing.FontStyle style)
        {
            for (int index = 0; index < this.fontStyleComboBox.Items.Count; ++index)
            {
                var item = (System.Drawing.FontStyle)this.fontStyleComboBox.Items[index];
                if (item == style)
                {
                    this.fontStyleComboBox.SelectedIndex = index;
                    break;
                }
            }
        }

        /// <summary>
        /// Mirrors every field of iconDisplaySettings into its editor, with updating raised so that
        /// each assignment's change event is ignored.
        /// </summary>
        void updateUI()
        {
            this.updating = true;

            this.textColorPicker.Color = Calvobex.GoogleMap.DisplaySettings.CalvobexColor.ConvertToDrawingColor(this.iconDisplaySettings.TextColor);

            this.SelectFontStyle(this.iconDisplaySettings.TextFontStyle);

            this.textFontTextBox.Text = this.iconDisplaySettings.TextFontFamily;

            this.fontSizeTextBox.Text = this.iconDisplaySettings.TextFontSize.ToString();

            this.iconImageImagePicker.ImagePath = this.iconDisplaySettings.IconImagePath;

            this.updating = false;
        }

        /// <summary>
        /// This and the four handlers below are identical: each forwards an editor change as
        /// DisplaySettingsChanged unless a refresh is in progress.
        /// </summary>
        private void OnIconImagePathChanged(object sender, Calvobex.GoogleMap.GUI.Events.ImagePathChangedEventArgs e)
        {
            if (!this.updating)
            {
                this.DisplaySettingsChanged?.Invoke(this, new System.EventArgs());
            }
        }

        private void OnTextFontChanged(object sender, System.EventArgs e)
        {
            if (!this.updating)
            {
                this.DisplaySettingsChanged?.Invoke(this, new System.EventArgs());
            }
        }

        private void OnFontSizeChanged(object sender, System.EventArgs e)
        {
            if (!this.updating)
            {
                this.DisplaySettingsChanged?.Invoke(this, new System.EventArgs());
            }
        }

        private void OnFontStyleChanged(object sender, System.EventArgs e)
        {
            if (!this.updating)
            {
                this.DisplaySettingsChanged?.Invoke(this, new System.EventArgs());
            }
        }

        private void OnTextColorChanged(object sender, Calvobex.GoogleMap.GUI.Events.ColorChangedEventArgs e)
        {
            if (!this.updating)
            {
                this.DisplaySettingsChanged?.Invoke(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Checks run in a fixed order: image path set, file exists, font family set, font size an
        /// integer from 7 to 32 inclusive, then a font style selected. The first failure throws
        /// System.Exception, and nothing is written unless every check passes.
        /// </summary>
        public void SaveDisplaySettingsFromUi()
        {
            System.Int32 minFontSize;
            System.Int32 fontSize;
            System.Boolean parsed = false;
            System.Boolean imagePathEmpty = string.IsNullOrEmpty(this.iconImageImagePicker.ImagePath);

            if (imagePathEmpty)
            {
                throw new System.Exception("[20-07-13-C6-9B]: Icon image path is empty!");
            }

            if (System.IO.File.Exists(this.iconImageImagePicker.ImagePath) != true)
            {
                throw new System.Exception(this.iconImageImagePicker.ImagePath + " is not existed!");
            }

            if (string.IsNullOrEmpty(this.textFontTextBox.Text))
            {
                throw new System.Exception("[20-07-14-26-DB]: Font family is empty!");
            }

            //Font size.
            var fontSizeText = this.fontSizeTextBox.Text;

            if (string.IsNullOrEmpty(fontSizeText))
            {
                throw new System.Exception("[20-07-21-8F-BB]: Font size is empty!");
            }

            // Fails for text such as "12.5" or "abc", which then throws below.
            parsed = System.Int32.TryParse(fontSizeText, out fontSize) == true;

            minFontSize = 7;
            System.Int32 maxFontSize = 32;

            if (parsed == false)
            {
                throw new System.Exception("[20-08-15-53-B7]: Font size must be integer between " + minFontSize.ToString() + " and " + maxFontSize.ToString());
            }

            // Both ends are inclusive: "7" and "32" pass, while "6" parses but throws here.
            if (fontSize < minFontSize || fontSize > maxFontSize)
            {
                throw new System.Exception("[20-08-15-53-B7]: Font size must be integer between " + minFontSize.ToString() + " and " + maxFontSize.ToString());
            }

            //Font style.
            if (this.fontStyleComboBox.SelectedIndex < 0)
            {
                // SelectedIndex is -1 when no item is selected; the DropDownList style means a
                // user can only choose existing items, not type one.
                throw new System.Exception("[20-09-63-EE-BB]: Font style is wrong!");
            }

            // Assignments start only after all checks, so a rejected save leaves the settings
            // unchanged.
            this.iconDisplaySettings.IconImagePath = this.iconImageImagePicker.ImagePath;

            this.iconDisplaySettings.TextFontSize = fontSize;

            this.iconDisplaySettings.TextFontStyle = this.GetSelectedFontStyle();

            // Converts the picker's System.Drawing.Color back to CalvobexColor, the reverse of the
            // conversion in updateUI.
            this.iconDisplaySettings.TextColor = Calvobex.GoogleMap.DisplaySettings.CalvobexColor.ConvertFrom(this.textColorPicker.Color);

            this.iconDisplaySettings.TextFontFamily = this.textFontTextBox.Text;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds a group box holding a two-column table with labels on the left and editors on the
        /// right. The rows are 0 image, 1 font family, 2 font size, 4 text color and 5 font style.
        /// Row 3 holds no control, and the last row takes the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            System.String controlName;
            this.iconImageGroupBox = new System.Windows.Forms.GroupBox();
            this.iconImageTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.textColorLabel = new System.Windows.Forms.Label();
            this.iconImageLabel = new System.Windows.Forms.Label();
            this.iconImageImagePicker = new Calvobex.GoogleMap.GUI.ImagePicker();
            this.textFontLabel = new System.Windows.Forms.Label();
            this.textFontTextBox = new System.Windows.Forms.TextBox();
            this.fontSizeTextBox = new System.Windows.Forms.TextBox();
            this.fontStyleComboBox = new System.Windows.Forms.ComboBox();
            this.fontSizeLabel = new System.Windows.Forms.Label();
            this.fontStyleLabel = new System.Windows.Forms.Label();
            this.textColorPicker = new Calvobex.GoogleMap.GUI.ColorPicker();
            this.iconImageGroupBox.SuspendLayout();
            this.iconImageTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();

            //
            // iconImageGroupBox
            //
            this.iconImageGroupBox.Controls.Add(this.iconImageTableLayoutPanel);
            this.iconImageGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconImageGroupBox.Location = new System.Drawing.Point(0, 0);
            this.iconImageGroupBox.Margin = new System.Windows.Forms.Padding(4);
            controlName = "iconImageGroupBox";
            this.iconImageGroupBox.Name = controlName;
            this.iconImageGroupBox.Padding = new System.Windows.Forms.Padding(15, 12, 15, 12);
            this.iconImageGroupBox.Size = new System.Drawing.Size(498, 365);
            this.iconImageGroupBox.TabIndex = 0;
            this.iconImageGroupBox.TabStop = false;
            this.iconImageGroupBox.Text = "Icon display settings";

            //
            // iconImageTableLayoutPanel
            //
            this.iconImageTableLayoutPanel.ColumnCount = 2;
            this.iconImageTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.iconImageTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.iconImageTableLayoutPanel.Controls.Add(this.textColorLabel, 0, 4);
            this.iconImageTableLayoutPanel.Controls.Add(this.iconImageLabel, 0, 0);
            this.iconImageTableLayoutPanel.Controls.Add(this.textFontLabel, 0, 1);
            this.iconImageTableLayoutPanel.Controls.Add(this.iconImageImagePicker, 1, 0);
            this.iconImageTableLayoutPanel.Controls.Add(this.textFontTextBox, 1, 1);
            this.iconImageTableLayoutPanel.Controls.Add(this.fontSizeTextBox, 1, 2);
            this.iconImageTableLayoutPanel.Controls.Add(this.fontStyleComboBox, 1, 5);
            this.iconImageTableLayoutPanel.Controls.Add(this.fontSizeLabel, 0, 2);
            this.iconImageTableLayoutPanel.Controls.Add(this.fontStyleLabel, 0, 5);
            this.iconImageTableLayoutPanel.Controls.Add(this.textColorPicker, 1, 4);
            this.iconImageTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconImageTableLayoutPanel.Location = new System.Drawing.Point(15, 38);
            this.iconImageTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
            controlName = "iconImageTableLayoutPanel";
            this.iconImageTableLayoutPanel.Name = controlName;
            this.iconImageTableLayoutPanel.RowCount = 6;
            this.iconImageTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.iconImageTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.iconImageTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.iconImageTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.iconImageTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.iconImageTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.iconImageTableLayoutPanel.Size = new System.Drawing.Size(345, 404);
            this.iconImageTableLayoutPanel.TabIndex = 3;

            //
            // textColorLabel
            //
            this.textColorLabel.AutoSize = true;
            this.textColorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textColorLabel.Location = new System.Drawing.Point(4, 495);
            this.textColorLabel.Margin = new System.Windows.Forms.Padding(4);
            controlName = "textColorLabel";
            this.textColorLabel.Name = controlName;
            this.textColorLabel.Size = new System.Drawing.Size(476, 51);
            this.textColorLabel.TabIndex = 23;
            this.textColorLabel.Text = "Font size (7 - 32)";
            this.textColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // iconImageLabel
            //
            this.iconImageLabel.AutoSize = true;
            this.iconImageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconImageLabel.Location = new System.Drawing.Point(4, 4);
            this.iconImageLabel.Margin = new System.Windows.Forms.Padding(4);
            controlName = "iconImageLabel";
            this.iconImageLabel.Name = controlName;
            this.iconImageLabel.Size = new System.Drawing.Size(476, 51);
            this.iconImageLabel.TabIndex = 5;
            this.iconImageLabel.Text = "Icon image ('Select...' to browse the image file)";
            this.iconImageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // iconImageImagePicker
            //
            this.iconImageImagePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconImageImagePicker.ImagePath = "";
            this.iconImageImagePicker.Location = new System.Drawing.Point(462, 4);
            this.iconImageImagePicker.Margin = new System.Windows.Forms.Padding(4);
            controlName = "iconImageImagePicker";
            this.iconImageImagePicker.Name = controlName;
            this.iconImageImagePicker.Size = new System.Drawing.Size(97, 51);
            this.iconImageImagePicker.TabIndex = 4;

            //
            // textFontLabel
            //
            this.textFontLabel.AutoSize = true;
            this.textFontLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textFontLabel.Location = new System.Drawing.Point(4, 63);
            this.textFontLabel.Margin = new System.Windows.Forms.Padding(4);
            controlName = "textFontLabel";
            this.textFontLabel.Name = controlName;
            this.textFontLabel.Size = new System.Drawing.Size(476, 22);
            this.textFontLabel.TabIndex = 13;
            this.textFontLabel.Text = "Text font family (e.g., Arial)";
            this.textFontLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // textFontTextBox
            //
            this.textFontTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textFontTextBox.Location = new System.Drawing.Point(462, 63);
            this.textFontTextBox.Margin = new System.Windows.Forms.Padding(4);
            controlName = "textFontTextBox";
            this.textFontTextBox.Name = controlName;
            this.textFontTextBox.Size = new System.Drawing.Size(97, 22);
            this.textFontTextBox.TabIndex = 12;

            //
            // fontSizeTextBox
            //
            this.fontSizeTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontSizeTextBox.Location = new System.Drawing.Point(462, 123);
            this.fontSizeTextBox.Margin = new System.Windows.Forms.Padding(4);
            controlName = "fontSizeTextBox";
            this.fontSizeTextBox.Name = controlName;
            this.fontSizeTextBox.Size = new System.Drawing.Size(97, 22);
            this.fontSizeTextBox.TabIndex = 28;

            //
            // fontStyleComboBox
            //
            this.fontStyleComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontStyleComboBox.FormattingEnabled = true;
            this.fontStyleComboBox.ItemHeight = 16;
            this.fontStyleComboBox.Location = new System.Drawing.Point(462, 422);
            this.fontStyleComboBox.Margin = new System.Windows.Forms.Padding(4);
            controlName = "fontStyleComboBox";
            this.fontStyleComboBox.Name = controlName;
            this.fontStyleComboBox.Size = new System.Drawing.Size(97, 40);
            this.fontStyleComboBox.TabIndex = 30;

            //
            // fontSizeLabel
            //
            this.fontSizeLabel.AutoSize = true;
            this.fontSizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontSizeLabel.Location = new System.Drawing.Point(4, 123);
            this.fontSizeLabel.Margin = new System.Windows.Forms.Padding(4);
            controlName = "fontSizeLabel";
            this.fontSizeLabel.Name = controlName;
            this.fontSizeLabel.Size = new System.Drawing.Size(476, 22);
            this.fontSizeLabel.TabIndex = 15;
            this.fontSizeLabel.Text = "Font size";
            this.fontSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // fontStyleLabel
            //
            this.fontStyleLabel.AutoSize = true;
            this.fontStyleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontStyleLabel.Location = new System.Drawing.Point(4, 422);
            this.fontStyleLabel.Margin = new System.Windows.Forms.Padding(4);
            controlName = "fontStyleLabel";
            this.fontStyleLabel.Name = controlName;
            this.fontStyleLabel.Size = new System.Drawing.Size(476, 40);
            this.fontStyleLabel.TabIndex = 29;
            this.fontStyleLabel.Text = "Font style";
            this.fontStyleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // textColorPicker
            //
            this.textColorPicker.AlphaBindingEnable = false;
            this.textColorPicker.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.textColorPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textColorPicker.Location = new System.Drawing.Point(462, 495);
            this.textColorPicker.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            controlName = "textColorPicker";
            this.textColorPicker.Name = controlName;
            this.textColorPicker.Size = new System.Drawing.Size(97, 51);
            this.textColorPicker.TabIndex = 31;

            //
            // IconDisplaySettingsControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iconImageGroupBox);
            controlName = "IconDi" +
                "splaySetti" +
                "ngsControl";
            this.Name = controlName;
            this.Size = new System.Drawing.Size(498, 365);
            this.iconImageGroupBox.ResumeLayout(false);
            this.iconImageTableLayoutPanel.ResumeLayout(false);
            this.iconImageTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the designer component container only on an explicit dispose and when it
        /// exists, then lets the base class release the child controls.
        /// </summary>
        protected override void Dispose(System.Boolean disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
