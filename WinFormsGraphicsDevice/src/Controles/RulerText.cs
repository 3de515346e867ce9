/*
 * Provides a small dialog that edits a ruler's caption and display in place: its text, font size,
 * colour, horizontal length and azimuth. Each control handler writes straight into the shared
 * Ruler, so changes take effect as they are made, not when Ok is pressed. Length and heading edits
 * rebuild P2 from P1 and snap it onto the terrain through FindAltitud. If no terrain is found, the
 * input box is set back to its backup value, and the avoidChange flag stops that reset from moving
 * P2 again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles
{
    public class RulerText : Form
    {
        private Ruler ruler;
        private Main Main;
        private bool avoidChange;
        /// <summary>
        /// Display units per metre. It stays 3.281 for feet and is set to 1 in metric, so 10 m
        /// shows as 32.81 ft.
        /// </summary>
        private double meters2Feet = 3.281;
        /// <summary>
        /// Last length the terrain lookup accepted, in display units; it is restored into the size
        /// box when a lookup fails.
        /// </summary>
        private double distanceBackup;
        /// <summary>
        /// Last accepted azimuth, restored into the azimuth box when a lookup fails.
        /// </summary>
        private double azimuthBackup;
        private IContainer components;
        private Button buttonOk;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxProjectName;
        private Label label14;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerButton2;
        private Button button4;
        private Button button3;
        private Label label1;
        private Label label2;
        private DevComponents.Editors.DoubleInput size;
        private DevComponents.Editors.DoubleInput azimuth;
        private Label label3;
        public RulerText(Ruler ruler, Main Main)
        {
            // An exception anywhere in this setup is swallowed, so the form still opens with
            // whatever fields were already filled.
            try
            {
                this.Main = Main;
                this.ruler = ruler;
                InitializeComponent();
                this.textBoxProjectName.Text = ruler.Text;
                // ruler.color holds 0–255 channel values rather than 0–1 fractions, so each
                // channel casts directly to an int for FromArgb.
                colorPickerButton2.SelectedColor = (System.Drawing.Color.FromArgb((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z));
                if (Main.getConfiguration().IsMetric)
                    meters2Feet = 1;
                else
                    label2.Text = "XY size (ft):";
                // Horizontal length only: Z is ignored, so P1 (0,0) and P2 (3,4) give 5 whatever
                // their heights.
                double distance = Math.Pow(Math.Pow(ruler.P1.X - ruler.P2.X, 2) + Math.Pow(ruler.P1.Y - ruler.P2.Y, 2), 0.5);
                size.Value = (distance * meters2Feet);
                distanceBackup = size.Value;
                azimuth.Value = ruler.azimuth;
            }catch{}
        }

        /// <summary>
        /// Only the blank-text case waits for Ok; the other edits were already applied by their
        /// handlers.
        /// </summary>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // With blank text the label anchor moves three quarters of the way from P1 to P2,
            // lifted 0.5 in Z.
            if (this.textBoxProjectName.Text.Replace(" ", "") == "")
                ruler.TextPosition = ruler.P1 * 0.25f + ruler.P2 * 0.75f + new Microsoft.Xna.Framework.Vector3(0, 0, 0.5f);
           
            ruler.Text = this.textBoxProjectName.Text;
            this.Close();
        }

        private void textBoxProjectName_TextChanged(object sender, System.EventArgs e)
        {
            string filteredText = "";
            for (int i = 0; i < this.textBoxProjectName.Text.Length; i++)
            {
                // Only characters present in fontArial8 are kept; any others are dropped as they
                // are typed.
                if (this.Main.getXNA().fontArial8.Characters.Contains(System.Convert.ToChar(this.textBoxProjectName.Text.Substring(i, 1))))
                    filteredText += this.textBoxProjectName.Text.Substring(i, 1);
            }
            // Writing back the filtered text can raise this handler again; that pass keeps every
            // character, so it goes no further.
            this.textBoxProjectName.Text = filteredText;
            // The ruler is updated on every keystroke, so the text takes effect even if the window
            // closes without Ok.
            ruler.Text = filteredText;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Font size moves in 0.1 steps and stays between 0.3 and 1.0.
            if (ruler.fontSize + 0.1 <= 1.0)
                ruler.fontSize += 0.1;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            if (ruler.fontSize - 0.1 >= 0.3)
                ruler.fontSize -= 0.1;
        }

        private void colorPickerButton2_SelectedColorChanged(object sender, EventArgs e)
        {
            // The picker's byte channels are stored unscaled, so orange (255,128,0) becomes
            // Vector3(255,128,0), matching the cast back in the constructor.
            ruler.color = new Microsoft.Xna.Framework.Vector3(this.colorPickerButton2.SelectedColor.R, this.colorPickerButton2.SelectedColor.G, this.colorPickerButton2.SelectedColor.B);
        }

        private void size_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Set just before this handler writes size.Value itself. The re-entrant call
                // clears it and exits instead of moving P2 again.
                if (avoidChange)
                {
                    avoidChange = false;
                    return;
                }
                var direction = ruler.P2 - ruler.P1;
                direction = new Microsoft.Xna.Framework.Vector3(direction.X, direction.Y, 0);
                // P1 and P2 share X and Y here, and Normalize on a zero vector would give NaN.
                if (direction.Length() < 0.001f)
                    return;
                direction.Normalize();
                // Converts display units back to metres along the current heading: 32.81 ft /
                // 3.281 = 10 m.
                var newPosition = ruler.P1 + direction * (float)(size.Value / meters2Feet);
                // The end point is snapped onto the terrain. A position with no terrain under it
                // is refused, and the box reverts to the last accepted length.
                FindAltitud.boolPlusPosition aux = FindAltitud.GetXyzPosition(Main, newPosition);
                if (aux.founded)
                {
                    ruler.P2 = aux.position;
                    // Recomputes the ruler's azimuth from the new endpoints, since moving P2 along
                    // the same heading onto terrain can still shift it.
                    ruler.calculateAzimuth();

                    distanceBackup = size.Value;
                }
                else
                {
                    avoidChange = true;
                    size.Value = distanceBackup;
                    // Cleared here too, in case the restored value equals the current one and no
                    // event fires.
                    avoidChange = false;
                }
                // After either branch the backup equals the box, because the failing branch
                // already restored the box to the backup.
                distanceBackup = size.Value;
            }
            catch { }
            // Reset even when an exception was swallowed, so a stale flag cannot make the next
            // real edit be ignored.
            avoidChange = false;
        }

        private void azimuth_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (avoidChange)
                {
                    avoidChange = false;
                    return;
                }
                // The horizontal length is kept; only the heading changes.
                double distance = Math.Pow(Math.Pow(ruler.P1.X - ruler.P2.X, 2) + Math.Pow(ruler.P1.Y - ruler.P2.Y, 2), 0.5);
                var direction = ruler.P2 - ruler.P1;
                direction = new Microsoft.Xna.Framework.Vector3(direction.X, direction.Y, 0);
                // direction is used only for this guard; the new heading comes from the azimuth
                // box, not from the current P2.
                if (direction.Length() < 0.001f)
                    return;
                var auxD = Microsoft.Xna.Framework.Vector3.UnitY;
                // The new heading is the unit Y vector turned about the origin by the negated
                // azimuth, so the azimuth is measured from +Y.
                auxD = Mathes.RotationXYbyAnyDegrees(auxD, Microsoft.Xna.Framework.Vector3.Zero, -(float)azimuth.Value);
                // P2 is placed at the old horizontal distance along that heading before the
                // terrain snap sets its final position.
                var newPosition = ruler.P1 + auxD * (float)distance;
                FindAltitud.boolPlusPosition aux = FindAltitud.GetXyzPosition(Main, newPosition);
                if (aux.founded)
                {
                    ruler.P2 = aux.position;
                    ruler.calculateAzimuth();
                    azimuthBackup = azimuth.Value;
                }
                else
                {
                    avoidChange = true;
                    azimuth.Value = azimuthBackup;
                    avoidChange = false;
                }
                azimuthBackup = azimuth.Value;
            }
            catch { }
            avoidChange = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires their events. The size box rejects values below 0.1, and
        /// the azimuth box is limited to 0–360. AcceptButton makes Enter run the Ok handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RulerText));
            this.buttonOk = new Button();
            this.textBoxProjectName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label14 = new Label();
            this.colorPickerButton2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.button4 = new Button();
            this.button3 = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.size = new DevComponents.Editors.DoubleInput();
            this.azimuth = new DevComponents.Editors.DoubleInput();
            this.label3 = new Label();
            ((ISupportInitialize)(this.size)).BeginInit();
            ((ISupportInitialize)(this.azimuth)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonOk.Location = new System.Drawing.Point(490, 151);
            this.buttonOk.Margin = new Padding(6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(156, 48);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // textBoxProjectName
            // 
            this.textBoxProjectName.BackColor = System.Drawing.Color.White;
            this.textBoxProjectName.Border.Class = "TextBoxBorder";
            this.textBoxProjectName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxProjectName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxProjectName.ForeColor = System.Drawing.Color.Black;
            this.textBoxProjectName.Location = new System.Drawing.Point(80, 24);
            this.textBoxProjectName.Margin = new Padding(6);
            this.textBoxProjectName.MaxLength = 100;
            this.textBoxProjectName.Name = "textBoxProjectName";
            this.textBoxProjectName.PreventEnterBeep = true;
            this.textBoxProjectName.Size = new System.Drawing.Size(567, 29);
            this.textBoxProjectName.TabIndex = 0;
            this.textBoxProjectName.TextChanged += new EventHandler(this.textBoxProjectName_TextChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(14, 26);
            this.label14.Margin = new Padding(6, 0, 6, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(57, 25);
            this.label14.TabIndex = 48;
            this.label14.Text = "Text:";
            // 
            // colorPickerButton2
            // 
            this.colorPickerButton2.AccessibleRole = AccessibleRole.PushButton;
            this.colorPickerButton2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton2.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton2.Image")));
            this.colorPickerButton2.Location = new System.Drawing.Point(204, 73);
            this.colorPickerButton2.Margin = new Padding(6);
            this.colorPickerButton2.Name = "colorPickerButton2";
            this.colorPickerButton2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton2.Size = new System.Drawing.Size(56, 36);
            this.colorPickerButton2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerButton2.TabIndex = 51;
            this.colorPickerButton2.SelectedColorChanged += new EventHandler(this.colorPickerButton2_SelectedColorChanged);
            // 
            // button4
            // 
            this.button4.BackgroundImage = WinFormsGraphicsDevice.Properties.Resources.format_font_size_less;
            this.button4.BackgroundImageLayout = ImageLayout.Stretch;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.button4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.button4.FlatStyle = FlatStyle.Flat;
            this.button4.Location = new System.Drawing.Point(132, 73);
            this.button4.Margin = new Padding(6);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(40, 36);
            this.button4.TabIndex = 50;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.BackgroundImage = WinFormsGraphicsDevice.Properties.Resources.format_font_size_more;
            this.button3.BackgroundImageLayout = ImageLayout.Stretch;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.button3.FlatStyle = FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(81, 73);
            this.button3.Margin = new Padding(6);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(40, 36);
            this.button3.TabIndex = 49;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 25);
            this.label1.TabIndex = 52;
            this.label1.Text = "Font:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 25);
            this.label2.TabIndex = 52;
            this.label2.Text = "XY size (m):";
            // 
            // size
            // 
            this.size.AllowEmptyState = false;
            this.size.BackgroundStyle.Class = "DateTimeInputBackground";
            this.size.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.size.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.size.DisplayFormat = "0.00";
            this.size.Increment = 1D;
            this.size.Location = new System.Drawing.Point(151, 130);
            this.size.MinValue = 0.1D;
            this.size.Name = "size";
            this.size.ShowUpDown = true;
            this.size.Size = new System.Drawing.Size(108, 29);
            this.size.TabIndex = 53;
            this.size.Value = 0.1D;
            this.size.ValueChanged += new EventHandler(this.size_ValueChanged);
            // 
            // azimuth
            // 
            this.azimuth.AllowEmptyState = false;
            this.azimuth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.azimuth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.azimuth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.azimuth.DisplayFormat = "0.0";
            this.azimuth.Increment = 1D;
            this.azimuth.Location = new System.Drawing.Point(152, 170);
            this.azimuth.MaxValue = 360D;
            this.azimuth.MinValue = 0D;
            this.azimuth.Name = "azimuth";
            this.azimuth.ShowUpDown = true;
            this.azimuth.Size = new System.Drawing.Size(108, 29);
            this.azimuth.TabIndex = 55;
            this.azimuth.ValueChanged += new EventHandler(this.azimuth_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 172);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 25);
            this.label3.TabIndex = 54;
            this.label3.Text = "Azimuth (º):";
            // 
            // RulerText
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 223);
            this.Controls.Add(this.azimuth);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.size);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.colorPickerButton2);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.textBoxProjectName);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Margin = new Padding(6);
            this.Name = "RulerText";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Text";
            ((ISupportInitialize)(this.size)).EndInit();
            ((ISupportInitialize)(this.azimuth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
