namespace WinFormsGraphicsDevice.Controles
{
    partial class PrintPreviewWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreviewWindow));
            this.buttonOk = new DevComponents.DotNetBar.ButtonX();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.slider1 = new DevComponents.DotNetBar.Controls.Slider();
            this.label8 = new System.Windows.Forms.Label();
            this.DPMain = new DevComponents.Editors.IntegerInput();
            this.label7 = new System.Windows.Forms.Label();
            this.DPLeft = new DevComponents.Editors.IntegerInput();
            this.label3 = new System.Windows.Forms.Label();
            this.DPRight = new DevComponents.Editors.IntegerInput();
            this.integerInputRight = new DevComponents.Editors.IntegerInput();
            this.integerInputLeft = new DevComponents.Editors.IntegerInput();
            this.integerInputMain = new DevComponents.Editors.IntegerInput();
            this.integerInputNumber = new DevComponents.Editors.IntegerInput();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.DrillingWidth = new DevComponents.DotNetBar.Controls.Slider();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.DrillingTransparency = new DevComponents.DotNetBar.Controls.Slider();
            this.RightColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.LeftColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.MainColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.NumberColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.DrillingLineColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DPMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DPLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DPRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputNumber)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOk.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOk.Symbol = "\uF122";
            this.buttonOk.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.slider1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // slider1
            // 
            resources.ApplyResources(this.slider1, "slider1");
            this.slider1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.slider1.LabelWidth = 1;
            this.slider1.Minimum = 1;
            this.slider1.Name = "slider1";
            this.slider1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.slider1.Value = 0;
            this.slider1.ValueChanged += new System.EventHandler(this.slider1_ValueChanged);
            this.slider1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.slider1_MouseUp);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // DPMain
            // 
            resources.ApplyResources(this.DPMain, "DPMain");
            this.DPMain.AllowEmptyState = false;
            this.DPMain.BackgroundStyle.Class = "DateTimeInputBackground";
            this.DPMain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DPMain.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("DPMain.ButtonCalculator.DisplayPosition")));
            this.DPMain.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("DPMain.ButtonCalculator.Image")));
            this.DPMain.ButtonCalculator.Text = resources.GetString("DPMain.ButtonCalculator.Text");
            this.DPMain.ButtonCalculator.Tooltip = resources.GetString("DPMain.ButtonCalculator.Tooltip");
            this.DPMain.ButtonClear.DisplayPosition = ((int)(resources.GetObject("DPMain.ButtonClear.DisplayPosition")));
            this.DPMain.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("DPMain.ButtonClear.Image")));
            this.DPMain.ButtonClear.Text = resources.GetString("DPMain.ButtonClear.Text");
            this.DPMain.ButtonClear.Tooltip = resources.GetString("DPMain.ButtonClear.Tooltip");
            this.DPMain.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("DPMain.ButtonCustom.DisplayPosition")));
            this.DPMain.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("DPMain.ButtonCustom.Image")));
            this.DPMain.ButtonCustom.Text = resources.GetString("DPMain.ButtonCustom.Text");
            this.DPMain.ButtonCustom.Tooltip = resources.GetString("DPMain.ButtonCustom.Tooltip");
            this.DPMain.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("DPMain.ButtonCustom2.DisplayPosition")));
            this.DPMain.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("DPMain.ButtonCustom2.Image")));
            this.DPMain.ButtonCustom2.Text = resources.GetString("DPMain.ButtonCustom2.Text");
            this.DPMain.ButtonCustom2.Tooltip = resources.GetString("DPMain.ButtonCustom2.Tooltip");
            this.DPMain.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("DPMain.ButtonDropDown.DisplayPosition")));
            this.DPMain.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("DPMain.ButtonDropDown.Image")));
            this.DPMain.ButtonDropDown.Text = resources.GetString("DPMain.ButtonDropDown.Text");
            this.DPMain.ButtonDropDown.Tooltip = resources.GetString("DPMain.ButtonDropDown.Tooltip");
            this.DPMain.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("DPMain.ButtonFreeText.DisplayPosition")));
            this.DPMain.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("DPMain.ButtonFreeText.Image")));
            this.DPMain.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.DPMain.ButtonFreeText.Text = resources.GetString("DPMain.ButtonFreeText.Text");
            this.DPMain.ButtonFreeText.Tooltip = resources.GetString("DPMain.ButtonFreeText.Tooltip");
            this.DPMain.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.DPMain.MaxValue = 4;
            this.DPMain.MinValue = 0;
            this.DPMain.Name = "DPMain";
            this.DPMain.ShowUpDown = true;
            this.DPMain.Value = 1;
            this.DPMain.ValueChanged += new System.EventHandler(this.DPMain_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // DPLeft
            // 
            resources.ApplyResources(this.DPLeft, "DPLeft");
            this.DPLeft.AllowEmptyState = false;
            this.DPLeft.BackgroundStyle.Class = "DateTimeInputBackground";
            this.DPLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DPLeft.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("DPLeft.ButtonCalculator.DisplayPosition")));
            this.DPLeft.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("DPLeft.ButtonCalculator.Image")));
            this.DPLeft.ButtonCalculator.Text = resources.GetString("DPLeft.ButtonCalculator.Text");
            this.DPLeft.ButtonCalculator.Tooltip = resources.GetString("DPLeft.ButtonCalculator.Tooltip");
            this.DPLeft.ButtonClear.DisplayPosition = ((int)(resources.GetObject("DPLeft.ButtonClear.DisplayPosition")));
            this.DPLeft.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("DPLeft.ButtonClear.Image")));
            this.DPLeft.ButtonClear.Text = resources.GetString("DPLeft.ButtonClear.Text");
            this.DPLeft.ButtonClear.Tooltip = resources.GetString("DPLeft.ButtonClear.Tooltip");
            this.DPLeft.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("DPLeft.ButtonCustom.DisplayPosition")));
            this.DPLeft.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("DPLeft.ButtonCustom.Image")));
            this.DPLeft.ButtonCustom.Text = resources.GetString("DPLeft.ButtonCustom.Text");
            this.DPLeft.ButtonCustom.Tooltip = resources.GetString("DPLeft.ButtonCustom.Tooltip");
            this.DPLeft.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("DPLeft.ButtonCustom2.DisplayPosition")));
            this.DPLeft.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("DPLeft.ButtonCustom2.Image")));
            this.DPLeft.ButtonCustom2.Text = resources.GetString("DPLeft.ButtonCustom2.Text");
            this.DPLeft.ButtonCustom2.Tooltip = resources.GetString("DPLeft.ButtonCustom2.Tooltip");
            this.DPLeft.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("DPLeft.ButtonDropDown.DisplayPosition")));
            this.DPLeft.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("DPLeft.ButtonDropDown.Image")));
            this.DPLeft.ButtonDropDown.Text = resources.GetString("DPLeft.ButtonDropDown.Text");
            this.DPLeft.ButtonDropDown.Tooltip = resources.GetString("DPLeft.ButtonDropDown.Tooltip");
            this.DPLeft.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("DPLeft.ButtonFreeText.DisplayPosition")));
            this.DPLeft.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("DPLeft.ButtonFreeText.Image")));
            this.DPLeft.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.DPLeft.ButtonFreeText.Text = resources.GetString("DPLeft.ButtonFreeText.Text");
            this.DPLeft.ButtonFreeText.Tooltip = resources.GetString("DPLeft.ButtonFreeText.Tooltip");
            this.DPLeft.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.DPLeft.MaxValue = 3;
            this.DPLeft.MinValue = 0;
            this.DPLeft.Name = "DPLeft";
            this.DPLeft.ShowUpDown = true;
            this.DPLeft.Value = 1;
            this.DPLeft.ValueChanged += new System.EventHandler(this.DPLeft_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // DPRight
            // 
            resources.ApplyResources(this.DPRight, "DPRight");
            this.DPRight.AllowEmptyState = false;
            this.DPRight.BackgroundStyle.Class = "DateTimeInputBackground";
            this.DPRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DPRight.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("DPRight.ButtonCalculator.DisplayPosition")));
            this.DPRight.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("DPRight.ButtonCalculator.Image")));
            this.DPRight.ButtonCalculator.Text = resources.GetString("DPRight.ButtonCalculator.Text");
            this.DPRight.ButtonCalculator.Tooltip = resources.GetString("DPRight.ButtonCalculator.Tooltip");
            this.DPRight.ButtonClear.DisplayPosition = ((int)(resources.GetObject("DPRight.ButtonClear.DisplayPosition")));
            this.DPRight.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("DPRight.ButtonClear.Image")));
            this.DPRight.ButtonClear.Text = resources.GetString("DPRight.ButtonClear.Text");
            this.DPRight.ButtonClear.Tooltip = resources.GetString("DPRight.ButtonClear.Tooltip");
            this.DPRight.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("DPRight.ButtonCustom.DisplayPosition")));
            this.DPRight.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("DPRight.ButtonCustom.Image")));
            this.DPRight.ButtonCustom.Text = resources.GetString("DPRight.ButtonCustom.Text");
            this.DPRight.ButtonCustom.Tooltip = resources.GetString("DPRight.ButtonCustom.Tooltip");
            this.DPRight.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("DPRight.ButtonCustom2.DisplayPosition")));
            this.DPRight.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("DPRight.ButtonCustom2.Image")));
            this.DPRight.ButtonCustom2.Text = resources.GetString("DPRight.ButtonCustom2.Text");
            this.DPRight.ButtonCustom2.Tooltip = resources.GetString("DPRight.ButtonCustom2.Tooltip");
            this.DPRight.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("DPRight.ButtonDropDown.DisplayPosition")));
            this.DPRight.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("DPRight.ButtonDropDown.Image")));
            this.DPRight.ButtonDropDown.Text = resources.GetString("DPRight.ButtonDropDown.Text");
            this.DPRight.ButtonDropDown.Tooltip = resources.GetString("DPRight.ButtonDropDown.Tooltip");
            this.DPRight.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("DPRight.ButtonFreeText.DisplayPosition")));
            this.DPRight.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("DPRight.ButtonFreeText.Image")));
            this.DPRight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.DPRight.ButtonFreeText.Text = resources.GetString("DPRight.ButtonFreeText.Text");
            this.DPRight.ButtonFreeText.Tooltip = resources.GetString("DPRight.ButtonFreeText.Tooltip");
            this.DPRight.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.DPRight.MaxValue = 3;
            this.DPRight.MinValue = 0;
            this.DPRight.Name = "DPRight";
            this.DPRight.ShowUpDown = true;
            this.DPRight.Value = 1;
            this.DPRight.ValueChanged += new System.EventHandler(this.DPRight_ValueChanged);
            // 
            // integerInputRight
            // 
            resources.ApplyResources(this.integerInputRight, "integerInputRight");
            this.integerInputRight.AllowEmptyState = false;
            this.integerInputRight.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputRight.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputRight.ButtonCalculator.DisplayPosition")));
            this.integerInputRight.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputRight.ButtonCalculator.Image")));
            this.integerInputRight.ButtonCalculator.Text = resources.GetString("integerInputRight.ButtonCalculator.Text");
            this.integerInputRight.ButtonCalculator.Tooltip = resources.GetString("integerInputRight.ButtonCalculator.Tooltip");
            this.integerInputRight.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputRight.ButtonClear.DisplayPosition")));
            this.integerInputRight.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputRight.ButtonClear.Image")));
            this.integerInputRight.ButtonClear.Text = resources.GetString("integerInputRight.ButtonClear.Text");
            this.integerInputRight.ButtonClear.Tooltip = resources.GetString("integerInputRight.ButtonClear.Tooltip");
            this.integerInputRight.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputRight.ButtonCustom.DisplayPosition")));
            this.integerInputRight.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputRight.ButtonCustom.Image")));
            this.integerInputRight.ButtonCustom.Text = resources.GetString("integerInputRight.ButtonCustom.Text");
            this.integerInputRight.ButtonCustom.Tooltip = resources.GetString("integerInputRight.ButtonCustom.Tooltip");
            this.integerInputRight.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputRight.ButtonCustom2.DisplayPosition")));
            this.integerInputRight.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputRight.ButtonCustom2.Image")));
            this.integerInputRight.ButtonCustom2.Text = resources.GetString("integerInputRight.ButtonCustom2.Text");
            this.integerInputRight.ButtonCustom2.Tooltip = resources.GetString("integerInputRight.ButtonCustom2.Tooltip");
            this.integerInputRight.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputRight.ButtonDropDown.DisplayPosition")));
            this.integerInputRight.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputRight.ButtonDropDown.Image")));
            this.integerInputRight.ButtonDropDown.Text = resources.GetString("integerInputRight.ButtonDropDown.Text");
            this.integerInputRight.ButtonDropDown.Tooltip = resources.GetString("integerInputRight.ButtonDropDown.Tooltip");
            this.integerInputRight.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputRight.ButtonFreeText.DisplayPosition")));
            this.integerInputRight.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputRight.ButtonFreeText.Image")));
            this.integerInputRight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputRight.ButtonFreeText.Text = resources.GetString("integerInputRight.ButtonFreeText.Text");
            this.integerInputRight.ButtonFreeText.Tooltip = resources.GetString("integerInputRight.ButtonFreeText.Tooltip");
            this.integerInputRight.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.integerInputRight.MaxValue = 20;
            this.integerInputRight.MinValue = 4;
            this.integerInputRight.Name = "integerInputRight";
            this.integerInputRight.ShowUpDown = true;
            this.integerInputRight.Value = 4;
            this.integerInputRight.ValueChanged += new System.EventHandler(this.integerInput1_ValueChanged);
            // 
            // integerInputLeft
            // 
            resources.ApplyResources(this.integerInputLeft, "integerInputLeft");
            this.integerInputLeft.AllowEmptyState = false;
            this.integerInputLeft.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputLeft.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputLeft.ButtonCalculator.DisplayPosition")));
            this.integerInputLeft.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputLeft.ButtonCalculator.Image")));
            this.integerInputLeft.ButtonCalculator.Text = resources.GetString("integerInputLeft.ButtonCalculator.Text");
            this.integerInputLeft.ButtonCalculator.Tooltip = resources.GetString("integerInputLeft.ButtonCalculator.Tooltip");
            this.integerInputLeft.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputLeft.ButtonClear.DisplayPosition")));
            this.integerInputLeft.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputLeft.ButtonClear.Image")));
            this.integerInputLeft.ButtonClear.Text = resources.GetString("integerInputLeft.ButtonClear.Text");
            this.integerInputLeft.ButtonClear.Tooltip = resources.GetString("integerInputLeft.ButtonClear.Tooltip");
            this.integerInputLeft.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputLeft.ButtonCustom.DisplayPosition")));
            this.integerInputLeft.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputLeft.ButtonCustom.Image")));
            this.integerInputLeft.ButtonCustom.Text = resources.GetString("integerInputLeft.ButtonCustom.Text");
            this.integerInputLeft.ButtonCustom.Tooltip = resources.GetString("integerInputLeft.ButtonCustom.Tooltip");
            this.integerInputLeft.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputLeft.ButtonCustom2.DisplayPosition")));
            this.integerInputLeft.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputLeft.ButtonCustom2.Image")));
            this.integerInputLeft.ButtonCustom2.Text = resources.GetString("integerInputLeft.ButtonCustom2.Text");
            this.integerInputLeft.ButtonCustom2.Tooltip = resources.GetString("integerInputLeft.ButtonCustom2.Tooltip");
            this.integerInputLeft.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputLeft.ButtonDropDown.DisplayPosition")));
            this.integerInputLeft.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputLeft.ButtonDropDown.Image")));
            this.integerInputLeft.ButtonDropDown.Text = resources.GetString("integerInputLeft.ButtonDropDown.Text");
            this.integerInputLeft.ButtonDropDown.Tooltip = resources.GetString("integerInputLeft.ButtonDropDown.Tooltip");
            this.integerInputLeft.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputLeft.ButtonFreeText.DisplayPosition")));
            this.integerInputLeft.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputLeft.ButtonFreeText.Image")));
            this.integerInputLeft.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputLeft.ButtonFreeText.Text = resources.GetString("integerInputLeft.ButtonFreeText.Text");
            this.integerInputLeft.ButtonFreeText.Tooltip = resources.GetString("integerInputLeft.ButtonFreeText.Tooltip");
            this.integerInputLeft.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.integerInputLeft.MaxValue = 20;
            this.integerInputLeft.MinValue = 4;
            this.integerInputLeft.Name = "integerInputLeft";
            this.integerInputLeft.ShowUpDown = true;
            this.integerInputLeft.Value = 4;
            this.integerInputLeft.ValueChanged += new System.EventHandler(this.integerInput1_ValueChanged);
            // 
            // integerInputMain
            // 
            resources.ApplyResources(this.integerInputMain, "integerInputMain");
            this.integerInputMain.AllowEmptyState = false;
            this.integerInputMain.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputMain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputMain.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputMain.ButtonCalculator.DisplayPosition")));
            this.integerInputMain.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputMain.ButtonCalculator.Image")));
            this.integerInputMain.ButtonCalculator.Text = resources.GetString("integerInputMain.ButtonCalculator.Text");
            this.integerInputMain.ButtonCalculator.Tooltip = resources.GetString("integerInputMain.ButtonCalculator.Tooltip");
            this.integerInputMain.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputMain.ButtonClear.DisplayPosition")));
            this.integerInputMain.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputMain.ButtonClear.Image")));
            this.integerInputMain.ButtonClear.Text = resources.GetString("integerInputMain.ButtonClear.Text");
            this.integerInputMain.ButtonClear.Tooltip = resources.GetString("integerInputMain.ButtonClear.Tooltip");
            this.integerInputMain.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputMain.ButtonCustom.DisplayPosition")));
            this.integerInputMain.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputMain.ButtonCustom.Image")));
            this.integerInputMain.ButtonCustom.Text = resources.GetString("integerInputMain.ButtonCustom.Text");
            this.integerInputMain.ButtonCustom.Tooltip = resources.GetString("integerInputMain.ButtonCustom.Tooltip");
            this.integerInputMain.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputMain.ButtonCustom2.DisplayPosition")));
            this.integerInputMain.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputMain.ButtonCustom2.Image")));
            this.integerInputMain.ButtonCustom2.Text = resources.GetString("integerInputMain.ButtonCustom2.Text");
            this.integerInputMain.ButtonCustom2.Tooltip = resources.GetString("integerInputMain.ButtonCustom2.Tooltip");
            this.integerInputMain.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputMain.ButtonDropDown.DisplayPosition")));
            this.integerInputMain.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputMain.ButtonDropDown.Image")));
            this.integerInputMain.ButtonDropDown.Text = resources.GetString("integerInputMain.ButtonDropDown.Text");
            this.integerInputMain.ButtonDropDown.Tooltip = resources.GetString("integerInputMain.ButtonDropDown.Tooltip");
            this.integerInputMain.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputMain.ButtonFreeText.DisplayPosition")));
            this.integerInputMain.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputMain.ButtonFreeText.Image")));
            this.integerInputMain.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputMain.ButtonFreeText.Text = resources.GetString("integerInputMain.ButtonFreeText.Text");
            this.integerInputMain.ButtonFreeText.Tooltip = resources.GetString("integerInputMain.ButtonFreeText.Tooltip");
            this.integerInputMain.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.integerInputMain.MaxValue = 20;
            this.integerInputMain.MinValue = 4;
            this.integerInputMain.Name = "integerInputMain";
            this.integerInputMain.ShowUpDown = true;
            this.integerInputMain.Value = 4;
            this.integerInputMain.ValueChanged += new System.EventHandler(this.integerInput1_ValueChanged);
            // 
            // integerInputNumber
            // 
            resources.ApplyResources(this.integerInputNumber, "integerInputNumber");
            this.integerInputNumber.AllowEmptyState = false;
            this.integerInputNumber.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputNumber.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputNumber.ButtonCalculator.DisplayPosition")));
            this.integerInputNumber.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputNumber.ButtonCalculator.Image")));
            this.integerInputNumber.ButtonCalculator.Text = resources.GetString("integerInputNumber.ButtonCalculator.Text");
            this.integerInputNumber.ButtonCalculator.Tooltip = resources.GetString("integerInputNumber.ButtonCalculator.Tooltip");
            this.integerInputNumber.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputNumber.ButtonClear.DisplayPosition")));
            this.integerInputNumber.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputNumber.ButtonClear.Image")));
            this.integerInputNumber.ButtonClear.Text = resources.GetString("integerInputNumber.ButtonClear.Text");
            this.integerInputNumber.ButtonClear.Tooltip = resources.GetString("integerInputNumber.ButtonClear.Tooltip");
            this.integerInputNumber.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputNumber.ButtonCustom.DisplayPosition")));
            this.integerInputNumber.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputNumber.ButtonCustom.Image")));
            this.integerInputNumber.ButtonCustom.Text = resources.GetString("integerInputNumber.ButtonCustom.Text");
            this.integerInputNumber.ButtonCustom.Tooltip = resources.GetString("integerInputNumber.ButtonCustom.Tooltip");
            this.integerInputNumber.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputNumber.ButtonCustom2.DisplayPosition")));
            this.integerInputNumber.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputNumber.ButtonCustom2.Image")));
            this.integerInputNumber.ButtonCustom2.Text = resources.GetString("integerInputNumber.ButtonCustom2.Text");
            this.integerInputNumber.ButtonCustom2.Tooltip = resources.GetString("integerInputNumber.ButtonCustom2.Tooltip");
            this.integerInputNumber.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputNumber.ButtonDropDown.DisplayPosition")));
            this.integerInputNumber.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputNumber.ButtonDropDown.Image")));
            this.integerInputNumber.ButtonDropDown.Text = resources.GetString("integerInputNumber.ButtonDropDown.Text");
            this.integerInputNumber.ButtonDropDown.Tooltip = resources.GetString("integerInputNumber.ButtonDropDown.Tooltip");
            this.integerInputNumber.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputNumber.ButtonFreeText.DisplayPosition")));
            this.integerInputNumber.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputNumber.ButtonFreeText.Image")));
            this.integerInputNumber.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputNumber.ButtonFreeText.Text = resources.GetString("integerInputNumber.ButtonFreeText.Text");
            this.integerInputNumber.ButtonFreeText.Tooltip = resources.GetString("integerInputNumber.ButtonFreeText.Tooltip");
            this.integerInputNumber.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.integerInputNumber.MaxValue = 20;
            this.integerInputNumber.MinValue = 4;
            this.integerInputNumber.Name = "integerInputNumber";
            this.integerInputNumber.ShowUpDown = true;
            this.integerInputNumber.Value = 4;
            this.integerInputNumber.ValueChanged += new System.EventHandler(this.integerInput1_ValueChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.radioButton3);
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX4.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX4.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.ForeColor = System.Drawing.Color.DimGray;
            this.labelX4.Name = "labelX4";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.DPMain);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.DPLeft);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.DPRight);
            this.tabPage1.Controls.Add(this.pictureBox2);
            this.tabPage1.Controls.Add(this.integerInputRight);
            this.tabPage1.Controls.Add(this.NumberColor);
            this.tabPage1.Controls.Add(this.integerInputLeft);
            this.tabPage1.Controls.Add(this.MainColor);
            this.tabPage1.Controls.Add(this.integerInputMain);
            this.tabPage1.Controls.Add(this.LeftColor);
            this.tabPage1.Controls.Add(this.integerInputNumber);
            this.tabPage1.Controls.Add(this.RightColor);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.DrillingLineColor);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.DrillingWidth);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // DrillingWidth
            // 
            resources.ApplyResources(this.DrillingWidth, "DrillingWidth");
            this.DrillingWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DrillingWidth.LabelWidth = 1;
            this.DrillingWidth.Maximum = 200;
            this.DrillingWidth.Minimum = 20;
            this.DrillingWidth.Name = "DrillingWidth";
            this.DrillingWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.DrillingWidth.Value = 50;
            this.DrillingWidth.ValueChanged += new System.EventHandler(this.DrillingWidth_ValueChanged);
            this.DrillingWidth.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrillingWidth_MouseUp);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.DrillingTransparency);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // DrillingTransparency
            // 
            resources.ApplyResources(this.DrillingTransparency, "DrillingTransparency");
            this.DrillingTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DrillingTransparency.LabelWidth = 1;
            this.DrillingTransparency.Maximum = 250;
            this.DrillingTransparency.Minimum = 10;
            this.DrillingTransparency.Name = "DrillingTransparency";
            this.DrillingTransparency.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.DrillingTransparency.Value = 50;
            this.DrillingTransparency.ValueChanged += new System.EventHandler(this.DrillingTransparency_ValueChanged);
            this.DrillingTransparency.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrillingTransparency_MouseUp);
            // 
            // RightColor
            // 
            resources.ApplyResources(this.RightColor, "RightColor");
            this.RightColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.RightColor.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.RightColor.Image = ((System.Drawing.Image)(resources.GetObject("RightColor.Image")));
            this.RightColor.Name = "RightColor";
            this.RightColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.RightColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.RightColor.SelectedColorChanged += new System.EventHandler(this.colorPickerButton1_SelectedColorChanged);
            // 
            // LeftColor
            // 
            resources.ApplyResources(this.LeftColor, "LeftColor");
            this.LeftColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.LeftColor.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.LeftColor.Image = ((System.Drawing.Image)(resources.GetObject("LeftColor.Image")));
            this.LeftColor.Name = "LeftColor";
            this.LeftColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.LeftColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.LeftColor.SelectedColorChanged += new System.EventHandler(this.colorPickerButton1_SelectedColorChanged);
            // 
            // MainColor
            // 
            resources.ApplyResources(this.MainColor, "MainColor");
            this.MainColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.MainColor.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.MainColor.Image = ((System.Drawing.Image)(resources.GetObject("MainColor.Image")));
            this.MainColor.Name = "MainColor";
            this.MainColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.MainColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.MainColor.SelectedColorChanged += new System.EventHandler(this.colorPickerButton1_SelectedColorChanged);
            // 
            // NumberColor
            // 
            resources.ApplyResources(this.NumberColor, "NumberColor");
            this.NumberColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.NumberColor.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.NumberColor.Image = ((System.Drawing.Image)(resources.GetObject("NumberColor.Image")));
            this.NumberColor.Name = "NumberColor";
            this.NumberColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.NumberColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.NumberColor.SelectedColorChanged += new System.EventHandler(this.colorPickerButton1_SelectedColorChanged);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // DrillingLineColor
            // 
            resources.ApplyResources(this.DrillingLineColor, "DrillingLineColor");
            this.DrillingLineColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.DrillingLineColor.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.DrillingLineColor.Image = ((System.Drawing.Image)(resources.GetObject("DrillingLineColor.Image")));
            this.DrillingLineColor.Name = "DrillingLineColor";
            this.DrillingLineColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.DrillingLineColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.DrillingLineColor.SelectedColorChanged += new System.EventHandler(this.DrillingLineColor_SelectedColorChanged);
            // 
            // PrintPreviewWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelX4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintPreviewWindow";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintPreviewWindow_FormClosing);
            this.Load += new System.EventHandler(this.PrintPreviewWindow_Load);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DPMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DPLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DPRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputNumber)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.ButtonX buttonOk;
        private System.Windows.Forms.Label label4;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public DevComponents.DotNetBar.ColorPickerButton NumberColor;
        public DevComponents.DotNetBar.ColorPickerButton RightColor;
        public DevComponents.DotNetBar.ColorPickerButton LeftColor;
        public DevComponents.DotNetBar.ColorPickerButton MainColor;
        public DevComponents.Editors.IntegerInput integerInputNumber;
        public DevComponents.Editors.IntegerInput integerInputRight;
        public DevComponents.Editors.IntegerInput integerInputLeft;
        public DevComponents.Editors.IntegerInput integerInputMain;
        private System.Windows.Forms.Label label7;
        public DevComponents.Editors.IntegerInput DPLeft;
        private System.Windows.Forms.Label label3;
        public DevComponents.Editors.IntegerInput DPRight;
        private System.Windows.Forms.Label label8;
        public DevComponents.Editors.IntegerInput DPMain;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevComponents.DotNetBar.Controls.Slider slider1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        public DevComponents.DotNetBar.Controls.Slider DrillingTransparency;
        public DevComponents.DotNetBar.ColorPickerButton DrillingLineColor;
        private System.Windows.Forms.GroupBox groupBox4;
        public DevComponents.DotNetBar.Controls.Slider DrillingWidth;
    }
}
