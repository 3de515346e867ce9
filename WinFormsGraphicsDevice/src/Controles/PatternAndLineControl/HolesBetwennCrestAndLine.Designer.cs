namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    partial class HolesBetwennCrestAndLine
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolesBetwennCrestAndLine));
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.offsetSpacing = new DevComponents.Editors.DoubleInput();
            this.label5 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.spacing = new DevComponents.Editors.DoubleInput();
            this.azimuth = new DevComponents.Editors.DoubleInput();
            this.labelAzimuth = new System.Windows.Forms.Label();
            this.burden = new DevComponents.Editors.DoubleInput();
            this.label2 = new System.Windows.Forms.Label();
            this.offsetBurden = new DevComponents.Editors.DoubleInput();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.offsetBack = new DevComponents.Editors.DoubleInput();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxStaggered = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.offsetSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.azimuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.burden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBurden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBack)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(391, 277);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(171, 49);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "\uF00C";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX1.TabIndex = 18;
            this.buttonX1.Text = "Apply";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // offsetSpacing
            // 
            this.offsetSpacing.AllowEmptyState = false;
            this.offsetSpacing.BackgroundStyle.Class = "DateTimeInputBackground";
            this.offsetSpacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.offsetSpacing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.offsetSpacing.Increment = 1D;
            this.offsetSpacing.Location = new System.Drawing.Point(439, 63);
            this.offsetSpacing.MaxValue = 100D;
            this.offsetSpacing.MinValue = 0D;
            this.offsetSpacing.Name = "offsetSpacing";
            this.offsetSpacing.ShowUpDown = true;
            this.offsetSpacing.Size = new System.Drawing.Size(104, 29);
            this.offsetSpacing.TabIndex = 10;
            this.offsetSpacing.ValueChanged += new System.EventHandler(this.offsetSpacing_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(311, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 25);
            this.label5.TabIndex = 12;
            this.label5.Text = "Off-set (m):";
            // 
            // timer1
            // 
            this.timer1.Interval = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 25);
            this.label1.TabIndex = 12;
            this.label1.Text = "Spacing (m):";
            // 
            // spacing
            // 
            this.spacing.AllowEmptyState = false;
            this.spacing.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spacing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spacing.Increment = 0.1D;
            this.spacing.Location = new System.Drawing.Point(188, 59);
            this.spacing.MaxValue = 100D;
            this.spacing.MinValue = 0.1D;
            this.spacing.Name = "spacing";
            this.spacing.ShowUpDown = true;
            this.spacing.Size = new System.Drawing.Size(104, 29);
            this.spacing.TabIndex = 10;
            this.spacing.Value = 3D;
            this.spacing.ValueChanged += new System.EventHandler(this.spacing_ValueChanged);
            // 
            // azimuth
            // 
            this.azimuth.AllowEmptyState = false;
            this.azimuth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.azimuth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.azimuth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.azimuth.DisplayFormat = "0.0";
            this.azimuth.Increment = 1D;
            this.azimuth.Location = new System.Drawing.Point(188, 151);
            this.azimuth.MaxValue = 360D;
            this.azimuth.MinValue = -360D;
            this.azimuth.Name = "azimuth";
            this.azimuth.ShowUpDown = true;
            this.azimuth.Size = new System.Drawing.Size(104, 29);
            this.azimuth.TabIndex = 19;
            this.azimuth.ValueChanged += new System.EventHandler(this.azimuth_ValueChanged);
            // 
            // labelAzimuth
            // 
            this.labelAzimuth.AutoSize = true;
            this.labelAzimuth.Location = new System.Drawing.Point(51, 151);
            this.labelAzimuth.Name = "labelAzimuth";
            this.labelAzimuth.Size = new System.Drawing.Size(115, 25);
            this.labelAzimuth.TabIndex = 20;
            this.labelAzimuth.Text = "Azimuth (º):";
            // 
            // burden
            // 
            this.burden.AllowEmptyState = false;
            this.burden.BackgroundStyle.Class = "DateTimeInputBackground";
            this.burden.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.burden.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.burden.Increment = 0.1D;
            this.burden.Location = new System.Drawing.Point(188, 105);
            this.burden.MaxValue = 100D;
            this.burden.MinValue = 0.1D;
            this.burden.Name = "burden";
            this.burden.ShowUpDown = true;
            this.burden.Size = new System.Drawing.Size(104, 29);
            this.burden.TabIndex = 21;
            this.burden.Value = 3D;
            this.burden.ValueChanged += new System.EventHandler(this.burden_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(50, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 25);
            this.label2.TabIndex = 23;
            this.label2.Text = "Burden (m):";
            // 
            // offsetBurden
            // 
            this.offsetBurden.AllowEmptyState = false;
            this.offsetBurden.BackgroundStyle.Class = "DateTimeInputBackground";
            this.offsetBurden.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.offsetBurden.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.offsetBurden.Increment = 1D;
            this.offsetBurden.Location = new System.Drawing.Point(439, 109);
            this.offsetBurden.MaxValue = 100D;
            this.offsetBurden.MinValue = 0D;
            this.offsetBurden.Name = "offsetBurden";
            this.offsetBurden.ShowUpDown = true;
            this.offsetBurden.Size = new System.Drawing.Size(104, 29);
            this.offsetBurden.TabIndex = 22;
            this.offsetBurden.ValueChanged += new System.EventHandler(this.offsetBurden_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(311, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 25);
            this.label3.TabIndex = 24;
            this.label3.Text = "Off-set (m):";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(22, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(139, 32);
            this.label4.TabIndex = 25;
            this.label4.Text = "Geometry";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(22, 212);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(151, 32);
            this.label6.TabIndex = 26;
            this.label6.Text = "Line Back*";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 307);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(223, 25);
            this.label7.TabIndex = 23;
            this.label7.Text = "* Click over line to select";
            // 
            // offsetBack
            // 
            this.offsetBack.AllowEmptyState = false;
            this.offsetBack.BackgroundStyle.Class = "DateTimeInputBackground";
            this.offsetBack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.offsetBack.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.offsetBack.Increment = 1D;
            this.offsetBack.Location = new System.Drawing.Point(188, 257);
            this.offsetBack.MaxValue = 100D;
            this.offsetBack.MinValue = 0D;
            this.offsetBack.Name = "offsetBack";
            this.offsetBack.ShowUpDown = true;
            this.offsetBack.Size = new System.Drawing.Size(104, 29);
            this.offsetBack.TabIndex = 27;
            this.offsetBack.ValueChanged += new System.EventHandler(this.offsetBack_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(51, 257);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 25);
            this.label8.TabIndex = 28;
            this.label8.Text = "Off-set (m):";
            // 
            // checkBoxStaggered
            // 
            this.checkBoxStaggered.AutoSize = true;
            this.checkBoxStaggered.Location = new System.Drawing.Point(316, 158);
            this.checkBoxStaggered.Name = "checkBoxStaggered";
            this.checkBoxStaggered.Size = new System.Drawing.Size(194, 29);
            this.checkBoxStaggered.TabIndex = 29;
            this.checkBoxStaggered.Text = "Staggered pattern";
            this.checkBoxStaggered.UseVisualStyleBackColor = true;
            this.checkBoxStaggered.CheckedChanged += new System.EventHandler(this.checkBoxStaggered_CheckedChanged);
            // 
            // HolesBetwennCrestAndLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(571, 340);
            this.Controls.Add(this.checkBoxStaggered);
            this.Controls.Add(this.offsetBack);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.burden);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.offsetBurden);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.azimuth);
            this.Controls.Add(this.labelAzimuth);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.spacing);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.offsetSpacing);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HolesBetwennCrestAndLine";
            this.Text = "Between Line and Crest";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HolesBetwennCrestAndLine_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.offsetSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.azimuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.burden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBurden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.Editors.DoubleInput offsetSpacing;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
        private DevComponents.Editors.DoubleInput spacing;
        private DevComponents.Editors.DoubleInput azimuth;
        private System.Windows.Forms.Label labelAzimuth;
        private DevComponents.Editors.DoubleInput burden;
        private System.Windows.Forms.Label label2;
        private DevComponents.Editors.DoubleInput offsetBurden;
        private System.Windows.Forms.Label label3;
        private DevComponents.Editors.DoubleInput offsetBack;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBoxStaggered;
    }
}
