namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    partial class HolesBackUsingPolygon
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HolesBackUsingPolygon));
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
            this.offsetBack = new DevComponents.Editors.DoubleInput();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxStaggered = new System.Windows.Forms.CheckBox();
            this.rBCredstLine = new System.Windows.Forms.RadioButton();
            this.rBLineBack = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.offsetSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.azimuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.burden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBurden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBack)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonX1
            // 
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "\uF00C";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // offsetSpacing
            // 
            resources.ApplyResources(this.offsetSpacing, "offsetSpacing");
            this.offsetSpacing.AllowEmptyState = false;
            this.offsetSpacing.BackgroundStyle.Class = "DateTimeInputBackground";
            this.offsetSpacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.offsetSpacing.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("offsetSpacing.ButtonCalculator.DisplayPosition")));
            this.offsetSpacing.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("offsetSpacing.ButtonCalculator.Image")));
            this.offsetSpacing.ButtonCalculator.Text = resources.GetString("offsetSpacing.ButtonCalculator.Text");
            this.offsetSpacing.ButtonCalculator.Tooltip = resources.GetString("offsetSpacing.ButtonCalculator.Tooltip");
            this.offsetSpacing.ButtonClear.DisplayPosition = ((int)(resources.GetObject("offsetSpacing.ButtonClear.DisplayPosition")));
            this.offsetSpacing.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("offsetSpacing.ButtonClear.Image")));
            this.offsetSpacing.ButtonClear.Text = resources.GetString("offsetSpacing.ButtonClear.Text");
            this.offsetSpacing.ButtonClear.Tooltip = resources.GetString("offsetSpacing.ButtonClear.Tooltip");
            this.offsetSpacing.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("offsetSpacing.ButtonCustom.DisplayPosition")));
            this.offsetSpacing.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("offsetSpacing.ButtonCustom.Image")));
            this.offsetSpacing.ButtonCustom.Text = resources.GetString("offsetSpacing.ButtonCustom.Text");
            this.offsetSpacing.ButtonCustom.Tooltip = resources.GetString("offsetSpacing.ButtonCustom.Tooltip");
            this.offsetSpacing.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("offsetSpacing.ButtonCustom2.DisplayPosition")));
            this.offsetSpacing.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("offsetSpacing.ButtonCustom2.Image")));
            this.offsetSpacing.ButtonCustom2.Text = resources.GetString("offsetSpacing.ButtonCustom2.Text");
            this.offsetSpacing.ButtonCustom2.Tooltip = resources.GetString("offsetSpacing.ButtonCustom2.Tooltip");
            this.offsetSpacing.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("offsetSpacing.ButtonDropDown.DisplayPosition")));
            this.offsetSpacing.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("offsetSpacing.ButtonDropDown.Image")));
            this.offsetSpacing.ButtonDropDown.Text = resources.GetString("offsetSpacing.ButtonDropDown.Text");
            this.offsetSpacing.ButtonDropDown.Tooltip = resources.GetString("offsetSpacing.ButtonDropDown.Tooltip");
            this.offsetSpacing.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("offsetSpacing.ButtonFreeText.DisplayPosition")));
            this.offsetSpacing.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("offsetSpacing.ButtonFreeText.Image")));
            this.offsetSpacing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.offsetSpacing.ButtonFreeText.Text = resources.GetString("offsetSpacing.ButtonFreeText.Text");
            this.offsetSpacing.ButtonFreeText.Tooltip = resources.GetString("offsetSpacing.ButtonFreeText.Tooltip");
            this.offsetSpacing.Increment = 1D;
            this.offsetSpacing.MaxValue = 100D;
            this.offsetSpacing.MinValue = 0D;
            this.offsetSpacing.Name = "offsetSpacing";
            this.offsetSpacing.ShowUpDown = true;
            this.offsetSpacing.ValueChanged += new System.EventHandler(this.offsetSpacing_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // timer1
            // 
            this.timer1.Interval = 1;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // spacing
            // 
            resources.ApplyResources(this.spacing, "spacing");
            this.spacing.AllowEmptyState = false;
            this.spacing.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spacing.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonCalculator.DisplayPosition")));
            this.spacing.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonCalculator.Image")));
            this.spacing.ButtonCalculator.Text = resources.GetString("spacing.ButtonCalculator.Text");
            this.spacing.ButtonCalculator.Tooltip = resources.GetString("spacing.ButtonCalculator.Tooltip");
            this.spacing.ButtonClear.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonClear.DisplayPosition")));
            this.spacing.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonClear.Image")));
            this.spacing.ButtonClear.Text = resources.GetString("spacing.ButtonClear.Text");
            this.spacing.ButtonClear.Tooltip = resources.GetString("spacing.ButtonClear.Tooltip");
            this.spacing.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonCustom.DisplayPosition")));
            this.spacing.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonCustom.Image")));
            this.spacing.ButtonCustom.Text = resources.GetString("spacing.ButtonCustom.Text");
            this.spacing.ButtonCustom.Tooltip = resources.GetString("spacing.ButtonCustom.Tooltip");
            this.spacing.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonCustom2.DisplayPosition")));
            this.spacing.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonCustom2.Image")));
            this.spacing.ButtonCustom2.Text = resources.GetString("spacing.ButtonCustom2.Text");
            this.spacing.ButtonCustom2.Tooltip = resources.GetString("spacing.ButtonCustom2.Tooltip");
            this.spacing.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonDropDown.DisplayPosition")));
            this.spacing.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonDropDown.Image")));
            this.spacing.ButtonDropDown.Text = resources.GetString("spacing.ButtonDropDown.Text");
            this.spacing.ButtonDropDown.Tooltip = resources.GetString("spacing.ButtonDropDown.Tooltip");
            this.spacing.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("spacing.ButtonFreeText.DisplayPosition")));
            this.spacing.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("spacing.ButtonFreeText.Image")));
            this.spacing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spacing.ButtonFreeText.Text = resources.GetString("spacing.ButtonFreeText.Text");
            this.spacing.ButtonFreeText.Tooltip = resources.GetString("spacing.ButtonFreeText.Tooltip");
            this.spacing.Increment = 0.1D;
            this.spacing.MaxValue = 100D;
            this.spacing.MinValue = 0.1D;
            this.spacing.Name = "spacing";
            this.spacing.ShowUpDown = true;
            this.spacing.Value = 3D;
            this.spacing.ValueChanged += new System.EventHandler(this.spacing_ValueChanged);
            // 
            // azimuth
            // 
            resources.ApplyResources(this.azimuth, "azimuth");
            this.azimuth.AllowEmptyState = false;
            this.azimuth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.azimuth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.azimuth.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("azimuth.ButtonCalculator.DisplayPosition")));
            this.azimuth.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("azimuth.ButtonCalculator.Image")));
            this.azimuth.ButtonCalculator.Text = resources.GetString("azimuth.ButtonCalculator.Text");
            this.azimuth.ButtonCalculator.Tooltip = resources.GetString("azimuth.ButtonCalculator.Tooltip");
            this.azimuth.ButtonClear.DisplayPosition = ((int)(resources.GetObject("azimuth.ButtonClear.DisplayPosition")));
            this.azimuth.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("azimuth.ButtonClear.Image")));
            this.azimuth.ButtonClear.Text = resources.GetString("azimuth.ButtonClear.Text");
            this.azimuth.ButtonClear.Tooltip = resources.GetString("azimuth.ButtonClear.Tooltip");
            this.azimuth.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("azimuth.ButtonCustom.DisplayPosition")));
            this.azimuth.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("azimuth.ButtonCustom.Image")));
            this.azimuth.ButtonCustom.Text = resources.GetString("azimuth.ButtonCustom.Text");
            this.azimuth.ButtonCustom.Tooltip = resources.GetString("azimuth.ButtonCustom.Tooltip");
            this.azimuth.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("azimuth.ButtonCustom2.DisplayPosition")));
            this.azimuth.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("azimuth.ButtonCustom2.Image")));
            this.azimuth.ButtonCustom2.Text = resources.GetString("azimuth.ButtonCustom2.Text");
            this.azimuth.ButtonCustom2.Tooltip = resources.GetString("azimuth.ButtonCustom2.Tooltip");
            this.azimuth.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("azimuth.ButtonDropDown.DisplayPosition")));
            this.azimuth.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("azimuth.ButtonDropDown.Image")));
            this.azimuth.ButtonDropDown.Text = resources.GetString("azimuth.ButtonDropDown.Text");
            this.azimuth.ButtonDropDown.Tooltip = resources.GetString("azimuth.ButtonDropDown.Tooltip");
            this.azimuth.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("azimuth.ButtonFreeText.DisplayPosition")));
            this.azimuth.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("azimuth.ButtonFreeText.Image")));
            this.azimuth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.azimuth.ButtonFreeText.Text = resources.GetString("azimuth.ButtonFreeText.Text");
            this.azimuth.ButtonFreeText.Tooltip = resources.GetString("azimuth.ButtonFreeText.Tooltip");
            this.azimuth.DisplayFormat = "0.0";
            this.azimuth.Increment = 1D;
            this.azimuth.MaxValue = 360D;
            this.azimuth.MinValue = -360D;
            this.azimuth.Name = "azimuth";
            this.azimuth.ShowUpDown = true;
            this.azimuth.ValueChanged += new System.EventHandler(this.azimuth_ValueChanged);
            // 
            // labelAzimuth
            // 
            resources.ApplyResources(this.labelAzimuth, "labelAzimuth");
            this.labelAzimuth.Name = "labelAzimuth";
            // 
            // burden
            // 
            resources.ApplyResources(this.burden, "burden");
            this.burden.AllowEmptyState = false;
            this.burden.BackgroundStyle.Class = "DateTimeInputBackground";
            this.burden.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.burden.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("burden.ButtonCalculator.DisplayPosition")));
            this.burden.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("burden.ButtonCalculator.Image")));
            this.burden.ButtonCalculator.Text = resources.GetString("burden.ButtonCalculator.Text");
            this.burden.ButtonCalculator.Tooltip = resources.GetString("burden.ButtonCalculator.Tooltip");
            this.burden.ButtonClear.DisplayPosition = ((int)(resources.GetObject("burden.ButtonClear.DisplayPosition")));
            this.burden.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("burden.ButtonClear.Image")));
            this.burden.ButtonClear.Text = resources.GetString("burden.ButtonClear.Text");
            this.burden.ButtonClear.Tooltip = resources.GetString("burden.ButtonClear.Tooltip");
            this.burden.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("burden.ButtonCustom.DisplayPosition")));
            this.burden.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("burden.ButtonCustom.Image")));
            this.burden.ButtonCustom.Text = resources.GetString("burden.ButtonCustom.Text");
            this.burden.ButtonCustom.Tooltip = resources.GetString("burden.ButtonCustom.Tooltip");
            this.burden.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("burden.ButtonCustom2.DisplayPosition")));
            this.burden.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("burden.ButtonCustom2.Image")));
            this.burden.ButtonCustom2.Text = resources.GetString("burden.ButtonCustom2.Text");
            this.burden.ButtonCustom2.Tooltip = resources.GetString("burden.ButtonCustom2.Tooltip");
            this.burden.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("burden.ButtonDropDown.DisplayPosition")));
            this.burden.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("burden.ButtonDropDown.Image")));
            this.burden.ButtonDropDown.Text = resources.GetString("burden.ButtonDropDown.Text");
            this.burden.ButtonDropDown.Tooltip = resources.GetString("burden.ButtonDropDown.Tooltip");
            this.burden.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("burden.ButtonFreeText.DisplayPosition")));
            this.burden.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("burden.ButtonFreeText.Image")));
            this.burden.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.burden.ButtonFreeText.Text = resources.GetString("burden.ButtonFreeText.Text");
            this.burden.ButtonFreeText.Tooltip = resources.GetString("burden.ButtonFreeText.Tooltip");
            this.burden.Increment = 0.1D;
            this.burden.MaxValue = 100D;
            this.burden.MinValue = 0.1D;
            this.burden.Name = "burden";
            this.burden.ShowUpDown = true;
            this.burden.Value = 3D;
            this.burden.ValueChanged += new System.EventHandler(this.burden_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // offsetBurden
            // 
            resources.ApplyResources(this.offsetBurden, "offsetBurden");
            this.offsetBurden.AllowEmptyState = false;
            this.offsetBurden.BackgroundStyle.Class = "DateTimeInputBackground";
            this.offsetBurden.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.offsetBurden.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("offsetBurden.ButtonCalculator.DisplayPosition")));
            this.offsetBurden.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("offsetBurden.ButtonCalculator.Image")));
            this.offsetBurden.ButtonCalculator.Text = resources.GetString("offsetBurden.ButtonCalculator.Text");
            this.offsetBurden.ButtonCalculator.Tooltip = resources.GetString("offsetBurden.ButtonCalculator.Tooltip");
            this.offsetBurden.ButtonClear.DisplayPosition = ((int)(resources.GetObject("offsetBurden.ButtonClear.DisplayPosition")));
            this.offsetBurden.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("offsetBurden.ButtonClear.Image")));
            this.offsetBurden.ButtonClear.Text = resources.GetString("offsetBurden.ButtonClear.Text");
            this.offsetBurden.ButtonClear.Tooltip = resources.GetString("offsetBurden.ButtonClear.Tooltip");
            this.offsetBurden.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("offsetBurden.ButtonCustom.DisplayPosition")));
            this.offsetBurden.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("offsetBurden.ButtonCustom.Image")));
            this.offsetBurden.ButtonCustom.Text = resources.GetString("offsetBurden.ButtonCustom.Text");
            this.offsetBurden.ButtonCustom.Tooltip = resources.GetString("offsetBurden.ButtonCustom.Tooltip");
            this.offsetBurden.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("offsetBurden.ButtonCustom2.DisplayPosition")));
            this.offsetBurden.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("offsetBurden.ButtonCustom2.Image")));
            this.offsetBurden.ButtonCustom2.Text = resources.GetString("offsetBurden.ButtonCustom2.Text");
            this.offsetBurden.ButtonCustom2.Tooltip = resources.GetString("offsetBurden.ButtonCustom2.Tooltip");
            this.offsetBurden.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("offsetBurden.ButtonDropDown.DisplayPosition")));
            this.offsetBurden.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("offsetBurden.ButtonDropDown.Image")));
            this.offsetBurden.ButtonDropDown.Text = resources.GetString("offsetBurden.ButtonDropDown.Text");
            this.offsetBurden.ButtonDropDown.Tooltip = resources.GetString("offsetBurden.ButtonDropDown.Tooltip");
            this.offsetBurden.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("offsetBurden.ButtonFreeText.DisplayPosition")));
            this.offsetBurden.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("offsetBurden.ButtonFreeText.Image")));
            this.offsetBurden.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.offsetBurden.ButtonFreeText.Text = resources.GetString("offsetBurden.ButtonFreeText.Text");
            this.offsetBurden.ButtonFreeText.Tooltip = resources.GetString("offsetBurden.ButtonFreeText.Tooltip");
            this.offsetBurden.Increment = 1D;
            this.offsetBurden.MaxValue = 100D;
            this.offsetBurden.MinValue = 0D;
            this.offsetBurden.Name = "offsetBurden";
            this.offsetBurden.ShowUpDown = true;
            this.offsetBurden.ValueChanged += new System.EventHandler(this.offsetBurden_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // offsetBack
            // 
            resources.ApplyResources(this.offsetBack, "offsetBack");
            this.offsetBack.AllowEmptyState = false;
            this.offsetBack.BackgroundStyle.Class = "DateTimeInputBackground";
            this.offsetBack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.offsetBack.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("offsetBack.ButtonCalculator.DisplayPosition")));
            this.offsetBack.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("offsetBack.ButtonCalculator.Image")));
            this.offsetBack.ButtonCalculator.Text = resources.GetString("offsetBack.ButtonCalculator.Text");
            this.offsetBack.ButtonCalculator.Tooltip = resources.GetString("offsetBack.ButtonCalculator.Tooltip");
            this.offsetBack.ButtonClear.DisplayPosition = ((int)(resources.GetObject("offsetBack.ButtonClear.DisplayPosition")));
            this.offsetBack.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("offsetBack.ButtonClear.Image")));
            this.offsetBack.ButtonClear.Text = resources.GetString("offsetBack.ButtonClear.Text");
            this.offsetBack.ButtonClear.Tooltip = resources.GetString("offsetBack.ButtonClear.Tooltip");
            this.offsetBack.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("offsetBack.ButtonCustom.DisplayPosition")));
            this.offsetBack.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("offsetBack.ButtonCustom.Image")));
            this.offsetBack.ButtonCustom.Text = resources.GetString("offsetBack.ButtonCustom.Text");
            this.offsetBack.ButtonCustom.Tooltip = resources.GetString("offsetBack.ButtonCustom.Tooltip");
            this.offsetBack.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("offsetBack.ButtonCustom2.DisplayPosition")));
            this.offsetBack.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("offsetBack.ButtonCustom2.Image")));
            this.offsetBack.ButtonCustom2.Text = resources.GetString("offsetBack.ButtonCustom2.Text");
            this.offsetBack.ButtonCustom2.Tooltip = resources.GetString("offsetBack.ButtonCustom2.Tooltip");
            this.offsetBack.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("offsetBack.ButtonDropDown.DisplayPosition")));
            this.offsetBack.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("offsetBack.ButtonDropDown.Image")));
            this.offsetBack.ButtonDropDown.Text = resources.GetString("offsetBack.ButtonDropDown.Text");
            this.offsetBack.ButtonDropDown.Tooltip = resources.GetString("offsetBack.ButtonDropDown.Tooltip");
            this.offsetBack.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("offsetBack.ButtonFreeText.DisplayPosition")));
            this.offsetBack.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("offsetBack.ButtonFreeText.Image")));
            this.offsetBack.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.offsetBack.ButtonFreeText.Text = resources.GetString("offsetBack.ButtonFreeText.Text");
            this.offsetBack.ButtonFreeText.Tooltip = resources.GetString("offsetBack.ButtonFreeText.Tooltip");
            this.offsetBack.Increment = 1D;
            this.offsetBack.MaxValue = 100D;
            this.offsetBack.MinValue = 0D;
            this.offsetBack.Name = "offsetBack";
            this.offsetBack.ShowUpDown = true;
            this.offsetBack.ValueChanged += new System.EventHandler(this.offsetBack_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // checkBoxStaggered
            // 
            resources.ApplyResources(this.checkBoxStaggered, "checkBoxStaggered");
            this.checkBoxStaggered.Name = "checkBoxStaggered";
            this.checkBoxStaggered.UseVisualStyleBackColor = true;
            this.checkBoxStaggered.CheckedChanged += new System.EventHandler(this.checkBoxStaggered_CheckedChanged);
            // 
            // rBCredstLine
            // 
            resources.ApplyResources(this.rBCredstLine, "rBCredstLine");
            this.rBCredstLine.Checked = true;
            this.rBCredstLine.Name = "rBCredstLine";
            this.rBCredstLine.TabStop = true;
            this.rBCredstLine.UseVisualStyleBackColor = true;
            // 
            // rBLineBack
            // 
            resources.ApplyResources(this.rBLineBack, "rBLineBack");
            this.rBLineBack.Name = "rBLineBack";
            this.rBLineBack.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.rBCredstLine);
            this.groupBox1.Controls.Add(this.rBLineBack);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // HolesBackUsingPolygon
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxStaggered);
            this.Controls.Add(this.offsetBack);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.burden);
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
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HolesBackUsingPolygon";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HolesBackUsingPolygon_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.offsetSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.azimuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.burden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBurden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetBack)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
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
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBoxStaggered;
        private System.Windows.Forms.RadioButton rBCredstLine;
        private System.Windows.Forms.RadioButton rBLineBack;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
