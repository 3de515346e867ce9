namespace WinFormsGraphicsDevice.Controles.Add_Products
{
    partial class addBulk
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addBulk));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.doubleInputDensityBulk = new DevComponents.Editors.DoubleInput();
            this.textBoxBulkName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.doubleInputBulkPrice = new DevComponents.Editors.DoubleInput();
            this.label20 = new System.Windows.Forms.Label();
            this.doubleInputBulkRws = new DevComponents.Editors.DoubleInput();
            this.label27 = new System.Windows.Forms.Label();
            this.doubleInputDescountBulk = new DevComponents.Editors.DoubleInput();
            this.label38 = new System.Windows.Forms.Label();
            this.doubleInputBulkVod = new DevComponents.Editors.DoubleInput();
            this.label53 = new System.Windows.Forms.Label();
            this.doubleInputEffectiveEnergyBulk = new DevComponents.Editors.DoubleInput();
            this.label59 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDensityBulk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBulkPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBulkRws)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDescountBulk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBulkVod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputEffectiveEnergyBulk)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            resources.ApplyResources(this.buttonCancelate, "buttonCancelate");
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // doubleInputDensityBulk
            // 
            resources.ApplyResources(this.doubleInputDensityBulk, "doubleInputDensityBulk");
            this.doubleInputDensityBulk.AllowEmptyState = false;
            this.doubleInputDensityBulk.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDensityBulk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputDensityBulk.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputDensityBulk.ButtonCalculator.DisplayPosition")));
            this.doubleInputDensityBulk.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDensityBulk.ButtonCalculator.Image")));
            this.doubleInputDensityBulk.ButtonCalculator.Text = resources.GetString("doubleInputDensityBulk.ButtonCalculator.Text");
            this.doubleInputDensityBulk.ButtonCalculator.Tooltip = resources.GetString("doubleInputDensityBulk.ButtonCalculator.Tooltip");
            this.doubleInputDensityBulk.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputDensityBulk.ButtonClear.DisplayPosition")));
            this.doubleInputDensityBulk.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDensityBulk.ButtonClear.Image")));
            this.doubleInputDensityBulk.ButtonClear.Text = resources.GetString("doubleInputDensityBulk.ButtonClear.Text");
            this.doubleInputDensityBulk.ButtonClear.Tooltip = resources.GetString("doubleInputDensityBulk.ButtonClear.Tooltip");
            this.doubleInputDensityBulk.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputDensityBulk.ButtonCustom.DisplayPosition")));
            this.doubleInputDensityBulk.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDensityBulk.ButtonCustom.Image")));
            this.doubleInputDensityBulk.ButtonCustom.Text = resources.GetString("doubleInputDensityBulk.ButtonCustom.Text");
            this.doubleInputDensityBulk.ButtonCustom.Tooltip = resources.GetString("doubleInputDensityBulk.ButtonCustom.Tooltip");
            this.doubleInputDensityBulk.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputDensityBulk.ButtonCustom2.DisplayPosition")));
            this.doubleInputDensityBulk.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDensityBulk.ButtonCustom2.Image")));
            this.doubleInputDensityBulk.ButtonCustom2.Text = resources.GetString("doubleInputDensityBulk.ButtonCustom2.Text");
            this.doubleInputDensityBulk.ButtonCustom2.Tooltip = resources.GetString("doubleInputDensityBulk.ButtonCustom2.Tooltip");
            this.doubleInputDensityBulk.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputDensityBulk.ButtonDropDown.DisplayPosition")));
            this.doubleInputDensityBulk.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDensityBulk.ButtonDropDown.Image")));
            this.doubleInputDensityBulk.ButtonDropDown.Text = resources.GetString("doubleInputDensityBulk.ButtonDropDown.Text");
            this.doubleInputDensityBulk.ButtonDropDown.Tooltip = resources.GetString("doubleInputDensityBulk.ButtonDropDown.Tooltip");
            this.doubleInputDensityBulk.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputDensityBulk.ButtonFreeText.DisplayPosition")));
            this.doubleInputDensityBulk.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDensityBulk.ButtonFreeText.Image")));
            this.doubleInputDensityBulk.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDensityBulk.ButtonFreeText.Text = resources.GetString("doubleInputDensityBulk.ButtonFreeText.Text");
            this.doubleInputDensityBulk.ButtonFreeText.Tooltip = resources.GetString("doubleInputDensityBulk.ButtonFreeText.Tooltip");
            this.doubleInputDensityBulk.Increment = 0.01D;
            this.doubleInputDensityBulk.MaxValue = 10000D;
            this.doubleInputDensityBulk.MinValue = 0.1D;
            this.doubleInputDensityBulk.Name = "doubleInputDensityBulk";
            this.doubleInputDensityBulk.ShowUpDown = true;
            this.doubleInputDensityBulk.Value = 1D;
            // 
            // textBoxBulkName
            // 
            resources.ApplyResources(this.textBoxBulkName, "textBoxBulkName");
            this.textBoxBulkName.BackColor = System.Drawing.Color.White;
            this.textBoxBulkName.Border.Class = "TextBoxBorder";
            this.textBoxBulkName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxBulkName.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxBulkName.ButtonCustom.DisplayPosition")));
            this.textBoxBulkName.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxBulkName.ButtonCustom.Image")));
            this.textBoxBulkName.ButtonCustom.Text = resources.GetString("textBoxBulkName.ButtonCustom.Text");
            this.textBoxBulkName.ButtonCustom.Tooltip = resources.GetString("textBoxBulkName.ButtonCustom.Tooltip");
            this.textBoxBulkName.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxBulkName.ButtonCustom2.DisplayPosition")));
            this.textBoxBulkName.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxBulkName.ButtonCustom2.Image")));
            this.textBoxBulkName.ButtonCustom2.Text = resources.GetString("textBoxBulkName.ButtonCustom2.Text");
            this.textBoxBulkName.ButtonCustom2.Tooltip = resources.GetString("textBoxBulkName.ButtonCustom2.Tooltip");
            this.textBoxBulkName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxBulkName.ForeColor = System.Drawing.Color.Black;
            this.textBoxBulkName.Name = "textBoxBulkName";
            this.textBoxBulkName.PreventEnterBeep = true;
            this.textBoxBulkName.TextChanged += new System.EventHandler(this.textBoxBulkName_TextChanged);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // doubleInputBulkPrice
            // 
            resources.ApplyResources(this.doubleInputBulkPrice, "doubleInputBulkPrice");
            this.doubleInputBulkPrice.AllowEmptyState = false;
            this.doubleInputBulkPrice.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputBulkPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputBulkPrice.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkPrice.ButtonCalculator.DisplayPosition")));
            this.doubleInputBulkPrice.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkPrice.ButtonCalculator.Image")));
            this.doubleInputBulkPrice.ButtonCalculator.Text = resources.GetString("doubleInputBulkPrice.ButtonCalculator.Text");
            this.doubleInputBulkPrice.ButtonCalculator.Tooltip = resources.GetString("doubleInputBulkPrice.ButtonCalculator.Tooltip");
            this.doubleInputBulkPrice.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkPrice.ButtonClear.DisplayPosition")));
            this.doubleInputBulkPrice.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkPrice.ButtonClear.Image")));
            this.doubleInputBulkPrice.ButtonClear.Text = resources.GetString("doubleInputBulkPrice.ButtonClear.Text");
            this.doubleInputBulkPrice.ButtonClear.Tooltip = resources.GetString("doubleInputBulkPrice.ButtonClear.Tooltip");
            this.doubleInputBulkPrice.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkPrice.ButtonCustom.DisplayPosition")));
            this.doubleInputBulkPrice.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkPrice.ButtonCustom.Image")));
            this.doubleInputBulkPrice.ButtonCustom.Text = resources.GetString("doubleInputBulkPrice.ButtonCustom.Text");
            this.doubleInputBulkPrice.ButtonCustom.Tooltip = resources.GetString("doubleInputBulkPrice.ButtonCustom.Tooltip");
            this.doubleInputBulkPrice.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkPrice.ButtonCustom2.DisplayPosition")));
            this.doubleInputBulkPrice.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkPrice.ButtonCustom2.Image")));
            this.doubleInputBulkPrice.ButtonCustom2.Text = resources.GetString("doubleInputBulkPrice.ButtonCustom2.Text");
            this.doubleInputBulkPrice.ButtonCustom2.Tooltip = resources.GetString("doubleInputBulkPrice.ButtonCustom2.Tooltip");
            this.doubleInputBulkPrice.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkPrice.ButtonDropDown.DisplayPosition")));
            this.doubleInputBulkPrice.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkPrice.ButtonDropDown.Image")));
            this.doubleInputBulkPrice.ButtonDropDown.Text = resources.GetString("doubleInputBulkPrice.ButtonDropDown.Text");
            this.doubleInputBulkPrice.ButtonDropDown.Tooltip = resources.GetString("doubleInputBulkPrice.ButtonDropDown.Tooltip");
            this.doubleInputBulkPrice.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkPrice.ButtonFreeText.DisplayPosition")));
            this.doubleInputBulkPrice.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkPrice.ButtonFreeText.Image")));
            this.doubleInputBulkPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputBulkPrice.ButtonFreeText.Text = resources.GetString("doubleInputBulkPrice.ButtonFreeText.Text");
            this.doubleInputBulkPrice.ButtonFreeText.Tooltip = resources.GetString("doubleInputBulkPrice.ButtonFreeText.Tooltip");
            this.doubleInputBulkPrice.Increment = 0.1D;
            this.doubleInputBulkPrice.Name = "doubleInputBulkPrice";
            this.doubleInputBulkPrice.ShowUpDown = true;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // doubleInputBulkRws
            // 
            resources.ApplyResources(this.doubleInputBulkRws, "doubleInputBulkRws");
            this.doubleInputBulkRws.AllowEmptyState = false;
            this.doubleInputBulkRws.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputBulkRws.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputBulkRws.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkRws.ButtonCalculator.DisplayPosition")));
            this.doubleInputBulkRws.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkRws.ButtonCalculator.Image")));
            this.doubleInputBulkRws.ButtonCalculator.Text = resources.GetString("doubleInputBulkRws.ButtonCalculator.Text");
            this.doubleInputBulkRws.ButtonCalculator.Tooltip = resources.GetString("doubleInputBulkRws.ButtonCalculator.Tooltip");
            this.doubleInputBulkRws.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkRws.ButtonClear.DisplayPosition")));
            this.doubleInputBulkRws.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkRws.ButtonClear.Image")));
            this.doubleInputBulkRws.ButtonClear.Text = resources.GetString("doubleInputBulkRws.ButtonClear.Text");
            this.doubleInputBulkRws.ButtonClear.Tooltip = resources.GetString("doubleInputBulkRws.ButtonClear.Tooltip");
            this.doubleInputBulkRws.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkRws.ButtonCustom.DisplayPosition")));
            this.doubleInputBulkRws.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkRws.ButtonCustom.Image")));
            this.doubleInputBulkRws.ButtonCustom.Text = resources.GetString("doubleInputBulkRws.ButtonCustom.Text");
            this.doubleInputBulkRws.ButtonCustom.Tooltip = resources.GetString("doubleInputBulkRws.ButtonCustom.Tooltip");
            this.doubleInputBulkRws.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkRws.ButtonCustom2.DisplayPosition")));
            this.doubleInputBulkRws.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkRws.ButtonCustom2.Image")));
            this.doubleInputBulkRws.ButtonCustom2.Text = resources.GetString("doubleInputBulkRws.ButtonCustom2.Text");
            this.doubleInputBulkRws.ButtonCustom2.Tooltip = resources.GetString("doubleInputBulkRws.ButtonCustom2.Tooltip");
            this.doubleInputBulkRws.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkRws.ButtonDropDown.DisplayPosition")));
            this.doubleInputBulkRws.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkRws.ButtonDropDown.Image")));
            this.doubleInputBulkRws.ButtonDropDown.Text = resources.GetString("doubleInputBulkRws.ButtonDropDown.Text");
            this.doubleInputBulkRws.ButtonDropDown.Tooltip = resources.GetString("doubleInputBulkRws.ButtonDropDown.Tooltip");
            this.doubleInputBulkRws.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkRws.ButtonFreeText.DisplayPosition")));
            this.doubleInputBulkRws.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkRws.ButtonFreeText.Image")));
            this.doubleInputBulkRws.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputBulkRws.ButtonFreeText.Text = resources.GetString("doubleInputBulkRws.ButtonFreeText.Text");
            this.doubleInputBulkRws.ButtonFreeText.Tooltip = resources.GetString("doubleInputBulkRws.ButtonFreeText.Tooltip");
            this.doubleInputBulkRws.DisplayFormat = "0";
            this.doubleInputBulkRws.Increment = 1D;
            this.doubleInputBulkRws.MaxValue = 1000D;
            this.doubleInputBulkRws.MinValue = 1D;
            this.doubleInputBulkRws.Name = "doubleInputBulkRws";
            this.doubleInputBulkRws.ShowUpDown = true;
            this.doubleInputBulkRws.Value = 100D;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // doubleInputDescountBulk
            // 
            resources.ApplyResources(this.doubleInputDescountBulk, "doubleInputDescountBulk");
            this.doubleInputDescountBulk.AllowEmptyState = false;
            this.doubleInputDescountBulk.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDescountBulk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputDescountBulk.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountBulk.ButtonCalculator.DisplayPosition")));
            this.doubleInputDescountBulk.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountBulk.ButtonCalculator.Image")));
            this.doubleInputDescountBulk.ButtonCalculator.Text = resources.GetString("doubleInputDescountBulk.ButtonCalculator.Text");
            this.doubleInputDescountBulk.ButtonCalculator.Tooltip = resources.GetString("doubleInputDescountBulk.ButtonCalculator.Tooltip");
            this.doubleInputDescountBulk.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountBulk.ButtonClear.DisplayPosition")));
            this.doubleInputDescountBulk.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountBulk.ButtonClear.Image")));
            this.doubleInputDescountBulk.ButtonClear.Text = resources.GetString("doubleInputDescountBulk.ButtonClear.Text");
            this.doubleInputDescountBulk.ButtonClear.Tooltip = resources.GetString("doubleInputDescountBulk.ButtonClear.Tooltip");
            this.doubleInputDescountBulk.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountBulk.ButtonCustom.DisplayPosition")));
            this.doubleInputDescountBulk.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountBulk.ButtonCustom.Image")));
            this.doubleInputDescountBulk.ButtonCustom.Text = resources.GetString("doubleInputDescountBulk.ButtonCustom.Text");
            this.doubleInputDescountBulk.ButtonCustom.Tooltip = resources.GetString("doubleInputDescountBulk.ButtonCustom.Tooltip");
            this.doubleInputDescountBulk.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountBulk.ButtonCustom2.DisplayPosition")));
            this.doubleInputDescountBulk.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountBulk.ButtonCustom2.Image")));
            this.doubleInputDescountBulk.ButtonCustom2.Text = resources.GetString("doubleInputDescountBulk.ButtonCustom2.Text");
            this.doubleInputDescountBulk.ButtonCustom2.Tooltip = resources.GetString("doubleInputDescountBulk.ButtonCustom2.Tooltip");
            this.doubleInputDescountBulk.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountBulk.ButtonDropDown.DisplayPosition")));
            this.doubleInputDescountBulk.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountBulk.ButtonDropDown.Image")));
            this.doubleInputDescountBulk.ButtonDropDown.Text = resources.GetString("doubleInputDescountBulk.ButtonDropDown.Text");
            this.doubleInputDescountBulk.ButtonDropDown.Tooltip = resources.GetString("doubleInputDescountBulk.ButtonDropDown.Tooltip");
            this.doubleInputDescountBulk.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountBulk.ButtonFreeText.DisplayPosition")));
            this.doubleInputDescountBulk.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountBulk.ButtonFreeText.Image")));
            this.doubleInputDescountBulk.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDescountBulk.ButtonFreeText.Text = resources.GetString("doubleInputDescountBulk.ButtonFreeText.Text");
            this.doubleInputDescountBulk.ButtonFreeText.Tooltip = resources.GetString("doubleInputDescountBulk.ButtonFreeText.Tooltip");
            this.doubleInputDescountBulk.DisplayFormat = "0.0";
            this.doubleInputDescountBulk.Increment = 0.1D;
            this.doubleInputDescountBulk.MaxValue = 100D;
            this.doubleInputDescountBulk.MinValue = 0D;
            this.doubleInputDescountBulk.Name = "doubleInputDescountBulk";
            this.doubleInputDescountBulk.ShowUpDown = true;
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // doubleInputBulkVod
            // 
            resources.ApplyResources(this.doubleInputBulkVod, "doubleInputBulkVod");
            this.doubleInputBulkVod.AllowEmptyState = false;
            this.doubleInputBulkVod.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputBulkVod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputBulkVod.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkVod.ButtonCalculator.DisplayPosition")));
            this.doubleInputBulkVod.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkVod.ButtonCalculator.Image")));
            this.doubleInputBulkVod.ButtonCalculator.Text = resources.GetString("doubleInputBulkVod.ButtonCalculator.Text");
            this.doubleInputBulkVod.ButtonCalculator.Tooltip = resources.GetString("doubleInputBulkVod.ButtonCalculator.Tooltip");
            this.doubleInputBulkVod.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkVod.ButtonClear.DisplayPosition")));
            this.doubleInputBulkVod.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkVod.ButtonClear.Image")));
            this.doubleInputBulkVod.ButtonClear.Text = resources.GetString("doubleInputBulkVod.ButtonClear.Text");
            this.doubleInputBulkVod.ButtonClear.Tooltip = resources.GetString("doubleInputBulkVod.ButtonClear.Tooltip");
            this.doubleInputBulkVod.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkVod.ButtonCustom.DisplayPosition")));
            this.doubleInputBulkVod.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkVod.ButtonCustom.Image")));
            this.doubleInputBulkVod.ButtonCustom.Text = resources.GetString("doubleInputBulkVod.ButtonCustom.Text");
            this.doubleInputBulkVod.ButtonCustom.Tooltip = resources.GetString("doubleInputBulkVod.ButtonCustom.Tooltip");
            this.doubleInputBulkVod.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkVod.ButtonCustom2.DisplayPosition")));
            this.doubleInputBulkVod.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkVod.ButtonCustom2.Image")));
            this.doubleInputBulkVod.ButtonCustom2.Text = resources.GetString("doubleInputBulkVod.ButtonCustom2.Text");
            this.doubleInputBulkVod.ButtonCustom2.Tooltip = resources.GetString("doubleInputBulkVod.ButtonCustom2.Tooltip");
            this.doubleInputBulkVod.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkVod.ButtonDropDown.DisplayPosition")));
            this.doubleInputBulkVod.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkVod.ButtonDropDown.Image")));
            this.doubleInputBulkVod.ButtonDropDown.Text = resources.GetString("doubleInputBulkVod.ButtonDropDown.Text");
            this.doubleInputBulkVod.ButtonDropDown.Tooltip = resources.GetString("doubleInputBulkVod.ButtonDropDown.Tooltip");
            this.doubleInputBulkVod.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputBulkVod.ButtonFreeText.DisplayPosition")));
            this.doubleInputBulkVod.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputBulkVod.ButtonFreeText.Image")));
            this.doubleInputBulkVod.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputBulkVod.ButtonFreeText.Text = resources.GetString("doubleInputBulkVod.ButtonFreeText.Text");
            this.doubleInputBulkVod.ButtonFreeText.Tooltip = resources.GetString("doubleInputBulkVod.ButtonFreeText.Tooltip");
            this.doubleInputBulkVod.DisplayFormat = "0";
            this.doubleInputBulkVod.Increment = 1D;
            this.doubleInputBulkVod.MaxValue = 100000D;
            this.doubleInputBulkVod.MinValue = 1D;
            this.doubleInputBulkVod.Name = "doubleInputBulkVod";
            this.doubleInputBulkVod.ShowUpDown = true;
            this.doubleInputBulkVod.Value = 3000D;
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.Name = "label53";
            // 
            // doubleInputEffectiveEnergyBulk
            // 
            resources.ApplyResources(this.doubleInputEffectiveEnergyBulk, "doubleInputEffectiveEnergyBulk");
            this.doubleInputEffectiveEnergyBulk.AllowEmptyState = false;
            this.doubleInputEffectiveEnergyBulk.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputEffectiveEnergyBulk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputEffectiveEnergyBulk.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonCalculator.DisplayPosition")));
            this.doubleInputEffectiveEnergyBulk.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonCalculator.Image")));
            this.doubleInputEffectiveEnergyBulk.ButtonCalculator.Text = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonCalculator.Text");
            this.doubleInputEffectiveEnergyBulk.ButtonCalculator.Tooltip = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonCalculator.Tooltip");
            this.doubleInputEffectiveEnergyBulk.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonClear.DisplayPosition")));
            this.doubleInputEffectiveEnergyBulk.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonClear.Image")));
            this.doubleInputEffectiveEnergyBulk.ButtonClear.Text = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonClear.Text");
            this.doubleInputEffectiveEnergyBulk.ButtonClear.Tooltip = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonClear.Tooltip");
            this.doubleInputEffectiveEnergyBulk.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonCustom.DisplayPosition")));
            this.doubleInputEffectiveEnergyBulk.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonCustom.Image")));
            this.doubleInputEffectiveEnergyBulk.ButtonCustom.Text = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonCustom.Text");
            this.doubleInputEffectiveEnergyBulk.ButtonCustom.Tooltip = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonCustom.Tooltip");
            this.doubleInputEffectiveEnergyBulk.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonCustom2.DisplayPosition")));
            this.doubleInputEffectiveEnergyBulk.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonCustom2.Image")));
            this.doubleInputEffectiveEnergyBulk.ButtonCustom2.Text = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonCustom2.Text");
            this.doubleInputEffectiveEnergyBulk.ButtonCustom2.Tooltip = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonCustom2.Tooltip");
            this.doubleInputEffectiveEnergyBulk.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonDropDown.DisplayPosition")));
            this.doubleInputEffectiveEnergyBulk.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonDropDown.Image")));
            this.doubleInputEffectiveEnergyBulk.ButtonDropDown.Text = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonDropDown.Text");
            this.doubleInputEffectiveEnergyBulk.ButtonDropDown.Tooltip = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonDropDown.Tooltip");
            this.doubleInputEffectiveEnergyBulk.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonFreeText.DisplayPosition")));
            this.doubleInputEffectiveEnergyBulk.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyBulk.ButtonFreeText.Image")));
            this.doubleInputEffectiveEnergyBulk.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputEffectiveEnergyBulk.ButtonFreeText.Text = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonFreeText.Text");
            this.doubleInputEffectiveEnergyBulk.ButtonFreeText.Tooltip = resources.GetString("doubleInputEffectiveEnergyBulk.ButtonFreeText.Tooltip");
            this.doubleInputEffectiveEnergyBulk.DisplayFormat = "0";
            this.doubleInputEffectiveEnergyBulk.Increment = 1D;
            this.doubleInputEffectiveEnergyBulk.MaxValue = 100000D;
            this.doubleInputEffectiveEnergyBulk.MinValue = 1D;
            this.doubleInputEffectiveEnergyBulk.Name = "doubleInputEffectiveEnergyBulk";
            this.doubleInputEffectiveEnergyBulk.ShowUpDown = true;
            this.doubleInputEffectiveEnergyBulk.Value = 2200D;
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // addBulk
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.Controls.Add(this.doubleInputEffectiveEnergyBulk);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.doubleInputBulkVod);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.doubleInputDescountBulk);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.doubleInputBulkRws);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.doubleInputBulkPrice);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.doubleInputDensityBulk);
            this.Controls.Add(this.textBoxBulkName);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "addBulk";
            this.Load += new System.EventHandler(this.addBulk_Load);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDensityBulk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBulkPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBulkRws)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDescountBulk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBulkVod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputEffectiveEnergyBulk)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private DevComponents.Editors.DoubleInput doubleInputDensityBulk;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxBulkName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private DevComponents.Editors.DoubleInput doubleInputBulkPrice;
        private System.Windows.Forms.Label label20;
        private DevComponents.Editors.DoubleInput doubleInputBulkRws;
        private System.Windows.Forms.Label label27;
        private DevComponents.Editors.DoubleInput doubleInputDescountBulk;
        private System.Windows.Forms.Label label38;
        private DevComponents.Editors.DoubleInput doubleInputBulkVod;
        private System.Windows.Forms.Label label53;
        private DevComponents.Editors.DoubleInput doubleInputEffectiveEnergyBulk;
        private System.Windows.Forms.Label label59;
    }
}
