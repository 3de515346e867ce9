namespace WinFormsGraphicsDevice.Controles.Add_Products {
    partial class addCartridge {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addCartridge));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxCartridgeName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label17 = new System.Windows.Forms.Label();
            this.doubleInputCartridgePrice = new DevComponents.Editors.DoubleInput();
            this.label21 = new System.Windows.Forms.Label();
            this.doubleInputCartridgeRws = new DevComponents.Editors.DoubleInput();
            this.label28 = new System.Windows.Forms.Label();
            this.doubleInputDescountCartridge = new DevComponents.Editors.DoubleInput();
            this.label39 = new System.Windows.Forms.Label();
            this.perKilo = new System.Windows.Forms.RadioButton();
            this.perUnit = new System.Windows.Forms.RadioButton();
            this.doubleInputCrushingFactor = new DevComponents.Editors.DoubleInput();
            this.label41 = new System.Windows.Forms.Label();
            this.doubleInputCartridgeDensity = new DevComponents.Editors.DoubleInput();
            this.label42 = new System.Windows.Forms.Label();
            this.integerInputCartridgeDiameter = new DevComponents.Editors.DoubleInput();
            this.integerInputCartridgeLength = new DevComponents.Editors.DoubleInput();
            this.integerInputCartridgeWeight = new DevComponents.Editors.DoubleInput();
            this.doubleInputCartridgeVod = new DevComponents.Editors.DoubleInput();
            this.label54 = new System.Windows.Forms.Label();
            this.doubleInputEffectiveEnergyCartridge = new DevComponents.Editors.DoubleInput();
            this.label59 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgePrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgeRws)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDescountCartridge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCrushingFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgeDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCartridgeDiameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCartridgeLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCartridgeWeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgeVod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputEffectiveEnergyCartridge)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            resources.ApplyResources(this.buttonCancelate, "buttonCancelate");
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // textBoxCartridgeName
            // 
            resources.ApplyResources(this.textBoxCartridgeName, "textBoxCartridgeName");
            this.textBoxCartridgeName.BackColor = System.Drawing.Color.White;
            this.textBoxCartridgeName.Border.Class = "TextBoxBorder";
            this.textBoxCartridgeName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxCartridgeName.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxCartridgeName.ButtonCustom.DisplayPosition")));
            this.textBoxCartridgeName.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxCartridgeName.ButtonCustom.Image")));
            this.textBoxCartridgeName.ButtonCustom.Text = resources.GetString("textBoxCartridgeName.ButtonCustom.Text");
            this.textBoxCartridgeName.ButtonCustom.Tooltip = resources.GetString("textBoxCartridgeName.ButtonCustom.Tooltip");
            this.textBoxCartridgeName.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxCartridgeName.ButtonCustom2.DisplayPosition")));
            this.textBoxCartridgeName.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxCartridgeName.ButtonCustom2.Image")));
            this.textBoxCartridgeName.ButtonCustom2.Text = resources.GetString("textBoxCartridgeName.ButtonCustom2.Text");
            this.textBoxCartridgeName.ButtonCustom2.Tooltip = resources.GetString("textBoxCartridgeName.ButtonCustom2.Tooltip");
            this.textBoxCartridgeName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxCartridgeName.ForeColor = System.Drawing.Color.Black;
            this.textBoxCartridgeName.Name = "textBoxCartridgeName";
            this.textBoxCartridgeName.PreventEnterBeep = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // doubleInputCartridgePrice
            // 
            resources.ApplyResources(this.doubleInputCartridgePrice, "doubleInputCartridgePrice");
            this.doubleInputCartridgePrice.AllowEmptyState = false;
            this.doubleInputCartridgePrice.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputCartridgePrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputCartridgePrice.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgePrice.ButtonCalculator.DisplayPosition")));
            this.doubleInputCartridgePrice.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgePrice.ButtonCalculator.Image")));
            this.doubleInputCartridgePrice.ButtonCalculator.Text = resources.GetString("doubleInputCartridgePrice.ButtonCalculator.Text");
            this.doubleInputCartridgePrice.ButtonCalculator.Tooltip = resources.GetString("doubleInputCartridgePrice.ButtonCalculator.Tooltip");
            this.doubleInputCartridgePrice.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgePrice.ButtonClear.DisplayPosition")));
            this.doubleInputCartridgePrice.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgePrice.ButtonClear.Image")));
            this.doubleInputCartridgePrice.ButtonClear.Text = resources.GetString("doubleInputCartridgePrice.ButtonClear.Text");
            this.doubleInputCartridgePrice.ButtonClear.Tooltip = resources.GetString("doubleInputCartridgePrice.ButtonClear.Tooltip");
            this.doubleInputCartridgePrice.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgePrice.ButtonCustom.DisplayPosition")));
            this.doubleInputCartridgePrice.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgePrice.ButtonCustom.Image")));
            this.doubleInputCartridgePrice.ButtonCustom.Text = resources.GetString("doubleInputCartridgePrice.ButtonCustom.Text");
            this.doubleInputCartridgePrice.ButtonCustom.Tooltip = resources.GetString("doubleInputCartridgePrice.ButtonCustom.Tooltip");
            this.doubleInputCartridgePrice.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgePrice.ButtonCustom2.DisplayPosition")));
            this.doubleInputCartridgePrice.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgePrice.ButtonCustom2.Image")));
            this.doubleInputCartridgePrice.ButtonCustom2.Text = resources.GetString("doubleInputCartridgePrice.ButtonCustom2.Text");
            this.doubleInputCartridgePrice.ButtonCustom2.Tooltip = resources.GetString("doubleInputCartridgePrice.ButtonCustom2.Tooltip");
            this.doubleInputCartridgePrice.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgePrice.ButtonDropDown.DisplayPosition")));
            this.doubleInputCartridgePrice.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgePrice.ButtonDropDown.Image")));
            this.doubleInputCartridgePrice.ButtonDropDown.Text = resources.GetString("doubleInputCartridgePrice.ButtonDropDown.Text");
            this.doubleInputCartridgePrice.ButtonDropDown.Tooltip = resources.GetString("doubleInputCartridgePrice.ButtonDropDown.Tooltip");
            this.doubleInputCartridgePrice.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgePrice.ButtonFreeText.DisplayPosition")));
            this.doubleInputCartridgePrice.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgePrice.ButtonFreeText.Image")));
            this.doubleInputCartridgePrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputCartridgePrice.ButtonFreeText.Text = resources.GetString("doubleInputCartridgePrice.ButtonFreeText.Text");
            this.doubleInputCartridgePrice.ButtonFreeText.Tooltip = resources.GetString("doubleInputCartridgePrice.ButtonFreeText.Tooltip");
            this.doubleInputCartridgePrice.Increment = 0.1D;
            this.doubleInputCartridgePrice.Name = "doubleInputCartridgePrice";
            this.doubleInputCartridgePrice.ShowUpDown = true;
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // doubleInputCartridgeRws
            // 
            resources.ApplyResources(this.doubleInputCartridgeRws, "doubleInputCartridgeRws");
            this.doubleInputCartridgeRws.AllowEmptyState = false;
            this.doubleInputCartridgeRws.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputCartridgeRws.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputCartridgeRws.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeRws.ButtonCalculator.DisplayPosition")));
            this.doubleInputCartridgeRws.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeRws.ButtonCalculator.Image")));
            this.doubleInputCartridgeRws.ButtonCalculator.Text = resources.GetString("doubleInputCartridgeRws.ButtonCalculator.Text");
            this.doubleInputCartridgeRws.ButtonCalculator.Tooltip = resources.GetString("doubleInputCartridgeRws.ButtonCalculator.Tooltip");
            this.doubleInputCartridgeRws.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeRws.ButtonClear.DisplayPosition")));
            this.doubleInputCartridgeRws.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeRws.ButtonClear.Image")));
            this.doubleInputCartridgeRws.ButtonClear.Text = resources.GetString("doubleInputCartridgeRws.ButtonClear.Text");
            this.doubleInputCartridgeRws.ButtonClear.Tooltip = resources.GetString("doubleInputCartridgeRws.ButtonClear.Tooltip");
            this.doubleInputCartridgeRws.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeRws.ButtonCustom.DisplayPosition")));
            this.doubleInputCartridgeRws.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeRws.ButtonCustom.Image")));
            this.doubleInputCartridgeRws.ButtonCustom.Text = resources.GetString("doubleInputCartridgeRws.ButtonCustom.Text");
            this.doubleInputCartridgeRws.ButtonCustom.Tooltip = resources.GetString("doubleInputCartridgeRws.ButtonCustom.Tooltip");
            this.doubleInputCartridgeRws.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeRws.ButtonCustom2.DisplayPosition")));
            this.doubleInputCartridgeRws.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeRws.ButtonCustom2.Image")));
            this.doubleInputCartridgeRws.ButtonCustom2.Text = resources.GetString("doubleInputCartridgeRws.ButtonCustom2.Text");
            this.doubleInputCartridgeRws.ButtonCustom2.Tooltip = resources.GetString("doubleInputCartridgeRws.ButtonCustom2.Tooltip");
            this.doubleInputCartridgeRws.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeRws.ButtonDropDown.DisplayPosition")));
            this.doubleInputCartridgeRws.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeRws.ButtonDropDown.Image")));
            this.doubleInputCartridgeRws.ButtonDropDown.Text = resources.GetString("doubleInputCartridgeRws.ButtonDropDown.Text");
            this.doubleInputCartridgeRws.ButtonDropDown.Tooltip = resources.GetString("doubleInputCartridgeRws.ButtonDropDown.Tooltip");
            this.doubleInputCartridgeRws.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeRws.ButtonFreeText.DisplayPosition")));
            this.doubleInputCartridgeRws.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeRws.ButtonFreeText.Image")));
            this.doubleInputCartridgeRws.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputCartridgeRws.ButtonFreeText.Text = resources.GetString("doubleInputCartridgeRws.ButtonFreeText.Text");
            this.doubleInputCartridgeRws.ButtonFreeText.Tooltip = resources.GetString("doubleInputCartridgeRws.ButtonFreeText.Tooltip");
            this.doubleInputCartridgeRws.DisplayFormat = "0";
            this.doubleInputCartridgeRws.Increment = 1D;
            this.doubleInputCartridgeRws.MaxValue = 1000D;
            this.doubleInputCartridgeRws.MinValue = 1D;
            this.doubleInputCartridgeRws.Name = "doubleInputCartridgeRws";
            this.doubleInputCartridgeRws.ShowUpDown = true;
            this.doubleInputCartridgeRws.Value = 100D;
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // doubleInputDescountCartridge
            // 
            resources.ApplyResources(this.doubleInputDescountCartridge, "doubleInputDescountCartridge");
            this.doubleInputDescountCartridge.AllowEmptyState = false;
            this.doubleInputDescountCartridge.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDescountCartridge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputDescountCartridge.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountCartridge.ButtonCalculator.DisplayPosition")));
            this.doubleInputDescountCartridge.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountCartridge.ButtonCalculator.Image")));
            this.doubleInputDescountCartridge.ButtonCalculator.Text = resources.GetString("doubleInputDescountCartridge.ButtonCalculator.Text");
            this.doubleInputDescountCartridge.ButtonCalculator.Tooltip = resources.GetString("doubleInputDescountCartridge.ButtonCalculator.Tooltip");
            this.doubleInputDescountCartridge.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountCartridge.ButtonClear.DisplayPosition")));
            this.doubleInputDescountCartridge.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountCartridge.ButtonClear.Image")));
            this.doubleInputDescountCartridge.ButtonClear.Text = resources.GetString("doubleInputDescountCartridge.ButtonClear.Text");
            this.doubleInputDescountCartridge.ButtonClear.Tooltip = resources.GetString("doubleInputDescountCartridge.ButtonClear.Tooltip");
            this.doubleInputDescountCartridge.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountCartridge.ButtonCustom.DisplayPosition")));
            this.doubleInputDescountCartridge.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountCartridge.ButtonCustom.Image")));
            this.doubleInputDescountCartridge.ButtonCustom.Text = resources.GetString("doubleInputDescountCartridge.ButtonCustom.Text");
            this.doubleInputDescountCartridge.ButtonCustom.Tooltip = resources.GetString("doubleInputDescountCartridge.ButtonCustom.Tooltip");
            this.doubleInputDescountCartridge.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountCartridge.ButtonCustom2.DisplayPosition")));
            this.doubleInputDescountCartridge.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountCartridge.ButtonCustom2.Image")));
            this.doubleInputDescountCartridge.ButtonCustom2.Text = resources.GetString("doubleInputDescountCartridge.ButtonCustom2.Text");
            this.doubleInputDescountCartridge.ButtonCustom2.Tooltip = resources.GetString("doubleInputDescountCartridge.ButtonCustom2.Tooltip");
            this.doubleInputDescountCartridge.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountCartridge.ButtonDropDown.DisplayPosition")));
            this.doubleInputDescountCartridge.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountCartridge.ButtonDropDown.Image")));
            this.doubleInputDescountCartridge.ButtonDropDown.Text = resources.GetString("doubleInputDescountCartridge.ButtonDropDown.Text");
            this.doubleInputDescountCartridge.ButtonDropDown.Tooltip = resources.GetString("doubleInputDescountCartridge.ButtonDropDown.Tooltip");
            this.doubleInputDescountCartridge.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputDescountCartridge.ButtonFreeText.DisplayPosition")));
            this.doubleInputDescountCartridge.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDescountCartridge.ButtonFreeText.Image")));
            this.doubleInputDescountCartridge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDescountCartridge.ButtonFreeText.Text = resources.GetString("doubleInputDescountCartridge.ButtonFreeText.Text");
            this.doubleInputDescountCartridge.ButtonFreeText.Tooltip = resources.GetString("doubleInputDescountCartridge.ButtonFreeText.Tooltip");
            this.doubleInputDescountCartridge.DisplayFormat = "0.0";
            this.doubleInputDescountCartridge.Increment = 0.1D;
            this.doubleInputDescountCartridge.MaxValue = 100D;
            this.doubleInputDescountCartridge.MinValue = 0D;
            this.doubleInputDescountCartridge.Name = "doubleInputDescountCartridge";
            this.doubleInputDescountCartridge.ShowUpDown = true;
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // perKilo
            // 
            resources.ApplyResources(this.perKilo, "perKilo");
            this.perKilo.Checked = true;
            this.perKilo.Name = "perKilo";
            this.perKilo.TabStop = true;
            this.perKilo.UseVisualStyleBackColor = true;
            // 
            // perUnit
            // 
            resources.ApplyResources(this.perUnit, "perUnit");
            this.perUnit.Name = "perUnit";
            this.perUnit.UseVisualStyleBackColor = true;
            // 
            // doubleInputCrushingFactor
            // 
            resources.ApplyResources(this.doubleInputCrushingFactor, "doubleInputCrushingFactor");
            this.doubleInputCrushingFactor.AllowEmptyState = false;
            this.doubleInputCrushingFactor.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputCrushingFactor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputCrushingFactor.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputCrushingFactor.ButtonCalculator.DisplayPosition")));
            this.doubleInputCrushingFactor.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCrushingFactor.ButtonCalculator.Image")));
            this.doubleInputCrushingFactor.ButtonCalculator.Text = resources.GetString("doubleInputCrushingFactor.ButtonCalculator.Text");
            this.doubleInputCrushingFactor.ButtonCalculator.Tooltip = resources.GetString("doubleInputCrushingFactor.ButtonCalculator.Tooltip");
            this.doubleInputCrushingFactor.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputCrushingFactor.ButtonClear.DisplayPosition")));
            this.doubleInputCrushingFactor.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCrushingFactor.ButtonClear.Image")));
            this.doubleInputCrushingFactor.ButtonClear.Text = resources.GetString("doubleInputCrushingFactor.ButtonClear.Text");
            this.doubleInputCrushingFactor.ButtonClear.Tooltip = resources.GetString("doubleInputCrushingFactor.ButtonClear.Tooltip");
            this.doubleInputCrushingFactor.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputCrushingFactor.ButtonCustom.DisplayPosition")));
            this.doubleInputCrushingFactor.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCrushingFactor.ButtonCustom.Image")));
            this.doubleInputCrushingFactor.ButtonCustom.Text = resources.GetString("doubleInputCrushingFactor.ButtonCustom.Text");
            this.doubleInputCrushingFactor.ButtonCustom.Tooltip = resources.GetString("doubleInputCrushingFactor.ButtonCustom.Tooltip");
            this.doubleInputCrushingFactor.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputCrushingFactor.ButtonCustom2.DisplayPosition")));
            this.doubleInputCrushingFactor.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCrushingFactor.ButtonCustom2.Image")));
            this.doubleInputCrushingFactor.ButtonCustom2.Text = resources.GetString("doubleInputCrushingFactor.ButtonCustom2.Text");
            this.doubleInputCrushingFactor.ButtonCustom2.Tooltip = resources.GetString("doubleInputCrushingFactor.ButtonCustom2.Tooltip");
            this.doubleInputCrushingFactor.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputCrushingFactor.ButtonDropDown.DisplayPosition")));
            this.doubleInputCrushingFactor.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCrushingFactor.ButtonDropDown.Image")));
            this.doubleInputCrushingFactor.ButtonDropDown.Text = resources.GetString("doubleInputCrushingFactor.ButtonDropDown.Text");
            this.doubleInputCrushingFactor.ButtonDropDown.Tooltip = resources.GetString("doubleInputCrushingFactor.ButtonDropDown.Tooltip");
            this.doubleInputCrushingFactor.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputCrushingFactor.ButtonFreeText.DisplayPosition")));
            this.doubleInputCrushingFactor.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCrushingFactor.ButtonFreeText.Image")));
            this.doubleInputCrushingFactor.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputCrushingFactor.ButtonFreeText.Text = resources.GetString("doubleInputCrushingFactor.ButtonFreeText.Text");
            this.doubleInputCrushingFactor.ButtonFreeText.Tooltip = resources.GetString("doubleInputCrushingFactor.ButtonFreeText.Tooltip");
            this.doubleInputCrushingFactor.DisplayFormat = "0.0";
            this.doubleInputCrushingFactor.Increment = 1D;
            this.doubleInputCrushingFactor.MaxValue = 90D;
            this.doubleInputCrushingFactor.MinValue = 0D;
            this.doubleInputCrushingFactor.Name = "doubleInputCrushingFactor";
            this.doubleInputCrushingFactor.ShowUpDown = true;
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // doubleInputCartridgeDensity
            // 
            resources.ApplyResources(this.doubleInputCartridgeDensity, "doubleInputCartridgeDensity");
            this.doubleInputCartridgeDensity.AllowEmptyState = false;
            this.doubleInputCartridgeDensity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputCartridgeDensity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputCartridgeDensity.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeDensity.ButtonCalculator.DisplayPosition")));
            this.doubleInputCartridgeDensity.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeDensity.ButtonCalculator.Image")));
            this.doubleInputCartridgeDensity.ButtonCalculator.Text = resources.GetString("doubleInputCartridgeDensity.ButtonCalculator.Text");
            this.doubleInputCartridgeDensity.ButtonCalculator.Tooltip = resources.GetString("doubleInputCartridgeDensity.ButtonCalculator.Tooltip");
            this.doubleInputCartridgeDensity.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeDensity.ButtonClear.DisplayPosition")));
            this.doubleInputCartridgeDensity.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeDensity.ButtonClear.Image")));
            this.doubleInputCartridgeDensity.ButtonClear.Text = resources.GetString("doubleInputCartridgeDensity.ButtonClear.Text");
            this.doubleInputCartridgeDensity.ButtonClear.Tooltip = resources.GetString("doubleInputCartridgeDensity.ButtonClear.Tooltip");
            this.doubleInputCartridgeDensity.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeDensity.ButtonCustom.DisplayPosition")));
            this.doubleInputCartridgeDensity.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeDensity.ButtonCustom.Image")));
            this.doubleInputCartridgeDensity.ButtonCustom.Text = resources.GetString("doubleInputCartridgeDensity.ButtonCustom.Text");
            this.doubleInputCartridgeDensity.ButtonCustom.Tooltip = resources.GetString("doubleInputCartridgeDensity.ButtonCustom.Tooltip");
            this.doubleInputCartridgeDensity.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeDensity.ButtonCustom2.DisplayPosition")));
            this.doubleInputCartridgeDensity.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeDensity.ButtonCustom2.Image")));
            this.doubleInputCartridgeDensity.ButtonCustom2.Text = resources.GetString("doubleInputCartridgeDensity.ButtonCustom2.Text");
            this.doubleInputCartridgeDensity.ButtonCustom2.Tooltip = resources.GetString("doubleInputCartridgeDensity.ButtonCustom2.Tooltip");
            this.doubleInputCartridgeDensity.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeDensity.ButtonDropDown.DisplayPosition")));
            this.doubleInputCartridgeDensity.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeDensity.ButtonDropDown.Image")));
            this.doubleInputCartridgeDensity.ButtonDropDown.Text = resources.GetString("doubleInputCartridgeDensity.ButtonDropDown.Text");
            this.doubleInputCartridgeDensity.ButtonDropDown.Tooltip = resources.GetString("doubleInputCartridgeDensity.ButtonDropDown.Tooltip");
            this.doubleInputCartridgeDensity.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeDensity.ButtonFreeText.DisplayPosition")));
            this.doubleInputCartridgeDensity.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeDensity.ButtonFreeText.Image")));
            this.doubleInputCartridgeDensity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputCartridgeDensity.ButtonFreeText.Text = resources.GetString("doubleInputCartridgeDensity.ButtonFreeText.Text");
            this.doubleInputCartridgeDensity.ButtonFreeText.Tooltip = resources.GetString("doubleInputCartridgeDensity.ButtonFreeText.Tooltip");
            this.doubleInputCartridgeDensity.Increment = 0.1D;
            this.doubleInputCartridgeDensity.MaxValue = 10000D;
            this.doubleInputCartridgeDensity.MinValue = 0.1D;
            this.doubleInputCartridgeDensity.Name = "doubleInputCartridgeDensity";
            this.doubleInputCartridgeDensity.ShowUpDown = true;
            this.doubleInputCartridgeDensity.Value = 1D;
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // integerInputCartridgeDiameter
            // 
            resources.ApplyResources(this.integerInputCartridgeDiameter, "integerInputCartridgeDiameter");
            this.integerInputCartridgeDiameter.AllowEmptyState = false;
            this.integerInputCartridgeDiameter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputCartridgeDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputCartridgeDiameter.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeDiameter.ButtonCalculator.DisplayPosition")));
            this.integerInputCartridgeDiameter.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeDiameter.ButtonCalculator.Image")));
            this.integerInputCartridgeDiameter.ButtonCalculator.Text = resources.GetString("integerInputCartridgeDiameter.ButtonCalculator.Text");
            this.integerInputCartridgeDiameter.ButtonCalculator.Tooltip = resources.GetString("integerInputCartridgeDiameter.ButtonCalculator.Tooltip");
            this.integerInputCartridgeDiameter.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeDiameter.ButtonClear.DisplayPosition")));
            this.integerInputCartridgeDiameter.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeDiameter.ButtonClear.Image")));
            this.integerInputCartridgeDiameter.ButtonClear.Text = resources.GetString("integerInputCartridgeDiameter.ButtonClear.Text");
            this.integerInputCartridgeDiameter.ButtonClear.Tooltip = resources.GetString("integerInputCartridgeDiameter.ButtonClear.Tooltip");
            this.integerInputCartridgeDiameter.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeDiameter.ButtonCustom.DisplayPosition")));
            this.integerInputCartridgeDiameter.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeDiameter.ButtonCustom.Image")));
            this.integerInputCartridgeDiameter.ButtonCustom.Text = resources.GetString("integerInputCartridgeDiameter.ButtonCustom.Text");
            this.integerInputCartridgeDiameter.ButtonCustom.Tooltip = resources.GetString("integerInputCartridgeDiameter.ButtonCustom.Tooltip");
            this.integerInputCartridgeDiameter.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeDiameter.ButtonCustom2.DisplayPosition")));
            this.integerInputCartridgeDiameter.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeDiameter.ButtonCustom2.Image")));
            this.integerInputCartridgeDiameter.ButtonCustom2.Text = resources.GetString("integerInputCartridgeDiameter.ButtonCustom2.Text");
            this.integerInputCartridgeDiameter.ButtonCustom2.Tooltip = resources.GetString("integerInputCartridgeDiameter.ButtonCustom2.Tooltip");
            this.integerInputCartridgeDiameter.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeDiameter.ButtonDropDown.DisplayPosition")));
            this.integerInputCartridgeDiameter.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeDiameter.ButtonDropDown.Image")));
            this.integerInputCartridgeDiameter.ButtonDropDown.Text = resources.GetString("integerInputCartridgeDiameter.ButtonDropDown.Text");
            this.integerInputCartridgeDiameter.ButtonDropDown.Tooltip = resources.GetString("integerInputCartridgeDiameter.ButtonDropDown.Tooltip");
            this.integerInputCartridgeDiameter.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeDiameter.ButtonFreeText.DisplayPosition")));
            this.integerInputCartridgeDiameter.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeDiameter.ButtonFreeText.Image")));
            this.integerInputCartridgeDiameter.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputCartridgeDiameter.ButtonFreeText.Text = resources.GetString("integerInputCartridgeDiameter.ButtonFreeText.Text");
            this.integerInputCartridgeDiameter.ButtonFreeText.Tooltip = resources.GetString("integerInputCartridgeDiameter.ButtonFreeText.Tooltip");
            this.integerInputCartridgeDiameter.DisplayFormat = "0";
            this.integerInputCartridgeDiameter.Increment = 1D;
            this.integerInputCartridgeDiameter.MaxValue = 100000D;
            this.integerInputCartridgeDiameter.MinValue = 0.1D;
            this.integerInputCartridgeDiameter.Name = "integerInputCartridgeDiameter";
            this.integerInputCartridgeDiameter.ShowUpDown = true;
            this.integerInputCartridgeDiameter.Value = 140D;
            // 
            // integerInputCartridgeLength
            // 
            resources.ApplyResources(this.integerInputCartridgeLength, "integerInputCartridgeLength");
            this.integerInputCartridgeLength.AllowEmptyState = false;
            this.integerInputCartridgeLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputCartridgeLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputCartridgeLength.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeLength.ButtonCalculator.DisplayPosition")));
            this.integerInputCartridgeLength.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeLength.ButtonCalculator.Image")));
            this.integerInputCartridgeLength.ButtonCalculator.Text = resources.GetString("integerInputCartridgeLength.ButtonCalculator.Text");
            this.integerInputCartridgeLength.ButtonCalculator.Tooltip = resources.GetString("integerInputCartridgeLength.ButtonCalculator.Tooltip");
            this.integerInputCartridgeLength.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeLength.ButtonClear.DisplayPosition")));
            this.integerInputCartridgeLength.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeLength.ButtonClear.Image")));
            this.integerInputCartridgeLength.ButtonClear.Text = resources.GetString("integerInputCartridgeLength.ButtonClear.Text");
            this.integerInputCartridgeLength.ButtonClear.Tooltip = resources.GetString("integerInputCartridgeLength.ButtonClear.Tooltip");
            this.integerInputCartridgeLength.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeLength.ButtonCustom.DisplayPosition")));
            this.integerInputCartridgeLength.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeLength.ButtonCustom.Image")));
            this.integerInputCartridgeLength.ButtonCustom.Text = resources.GetString("integerInputCartridgeLength.ButtonCustom.Text");
            this.integerInputCartridgeLength.ButtonCustom.Tooltip = resources.GetString("integerInputCartridgeLength.ButtonCustom.Tooltip");
            this.integerInputCartridgeLength.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeLength.ButtonCustom2.DisplayPosition")));
            this.integerInputCartridgeLength.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeLength.ButtonCustom2.Image")));
            this.integerInputCartridgeLength.ButtonCustom2.Text = resources.GetString("integerInputCartridgeLength.ButtonCustom2.Text");
            this.integerInputCartridgeLength.ButtonCustom2.Tooltip = resources.GetString("integerInputCartridgeLength.ButtonCustom2.Tooltip");
            this.integerInputCartridgeLength.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeLength.ButtonDropDown.DisplayPosition")));
            this.integerInputCartridgeLength.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeLength.ButtonDropDown.Image")));
            this.integerInputCartridgeLength.ButtonDropDown.Text = resources.GetString("integerInputCartridgeLength.ButtonDropDown.Text");
            this.integerInputCartridgeLength.ButtonDropDown.Tooltip = resources.GetString("integerInputCartridgeLength.ButtonDropDown.Tooltip");
            this.integerInputCartridgeLength.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeLength.ButtonFreeText.DisplayPosition")));
            this.integerInputCartridgeLength.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeLength.ButtonFreeText.Image")));
            this.integerInputCartridgeLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputCartridgeLength.ButtonFreeText.Text = resources.GetString("integerInputCartridgeLength.ButtonFreeText.Text");
            this.integerInputCartridgeLength.ButtonFreeText.Tooltip = resources.GetString("integerInputCartridgeLength.ButtonFreeText.Tooltip");
            this.integerInputCartridgeLength.DisplayFormat = "0";
            this.integerInputCartridgeLength.Increment = 1D;
            this.integerInputCartridgeLength.MaxValue = 9999999D;
            this.integerInputCartridgeLength.MinValue = 0.1D;
            this.integerInputCartridgeLength.Name = "integerInputCartridgeLength";
            this.integerInputCartridgeLength.ShowUpDown = true;
            this.integerInputCartridgeLength.Value = 250D;
            // 
            // integerInputCartridgeWeight
            // 
            resources.ApplyResources(this.integerInputCartridgeWeight, "integerInputCartridgeWeight");
            this.integerInputCartridgeWeight.AllowEmptyState = false;
            this.integerInputCartridgeWeight.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputCartridgeWeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputCartridgeWeight.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeWeight.ButtonCalculator.DisplayPosition")));
            this.integerInputCartridgeWeight.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeWeight.ButtonCalculator.Image")));
            this.integerInputCartridgeWeight.ButtonCalculator.Text = resources.GetString("integerInputCartridgeWeight.ButtonCalculator.Text");
            this.integerInputCartridgeWeight.ButtonCalculator.Tooltip = resources.GetString("integerInputCartridgeWeight.ButtonCalculator.Tooltip");
            this.integerInputCartridgeWeight.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeWeight.ButtonClear.DisplayPosition")));
            this.integerInputCartridgeWeight.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeWeight.ButtonClear.Image")));
            this.integerInputCartridgeWeight.ButtonClear.Text = resources.GetString("integerInputCartridgeWeight.ButtonClear.Text");
            this.integerInputCartridgeWeight.ButtonClear.Tooltip = resources.GetString("integerInputCartridgeWeight.ButtonClear.Tooltip");
            this.integerInputCartridgeWeight.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeWeight.ButtonCustom.DisplayPosition")));
            this.integerInputCartridgeWeight.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeWeight.ButtonCustom.Image")));
            this.integerInputCartridgeWeight.ButtonCustom.Text = resources.GetString("integerInputCartridgeWeight.ButtonCustom.Text");
            this.integerInputCartridgeWeight.ButtonCustom.Tooltip = resources.GetString("integerInputCartridgeWeight.ButtonCustom.Tooltip");
            this.integerInputCartridgeWeight.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeWeight.ButtonCustom2.DisplayPosition")));
            this.integerInputCartridgeWeight.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeWeight.ButtonCustom2.Image")));
            this.integerInputCartridgeWeight.ButtonCustom2.Text = resources.GetString("integerInputCartridgeWeight.ButtonCustom2.Text");
            this.integerInputCartridgeWeight.ButtonCustom2.Tooltip = resources.GetString("integerInputCartridgeWeight.ButtonCustom2.Tooltip");
            this.integerInputCartridgeWeight.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeWeight.ButtonDropDown.DisplayPosition")));
            this.integerInputCartridgeWeight.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeWeight.ButtonDropDown.Image")));
            this.integerInputCartridgeWeight.ButtonDropDown.Text = resources.GetString("integerInputCartridgeWeight.ButtonDropDown.Text");
            this.integerInputCartridgeWeight.ButtonDropDown.Tooltip = resources.GetString("integerInputCartridgeWeight.ButtonDropDown.Tooltip");
            this.integerInputCartridgeWeight.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputCartridgeWeight.ButtonFreeText.DisplayPosition")));
            this.integerInputCartridgeWeight.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCartridgeWeight.ButtonFreeText.Image")));
            this.integerInputCartridgeWeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputCartridgeWeight.ButtonFreeText.Text = resources.GetString("integerInputCartridgeWeight.ButtonFreeText.Text");
            this.integerInputCartridgeWeight.ButtonFreeText.Tooltip = resources.GetString("integerInputCartridgeWeight.ButtonFreeText.Tooltip");
            this.integerInputCartridgeWeight.DisplayFormat = "0";
            this.integerInputCartridgeWeight.Increment = 1D;
            this.integerInputCartridgeWeight.MaxValue = 90000000D;
            this.integerInputCartridgeWeight.MinValue = 0.1D;
            this.integerInputCartridgeWeight.Name = "integerInputCartridgeWeight";
            this.integerInputCartridgeWeight.ShowUpDown = true;
            this.integerInputCartridgeWeight.Value = 3000D;
            // 
            // doubleInputCartridgeVod
            // 
            resources.ApplyResources(this.doubleInputCartridgeVod, "doubleInputCartridgeVod");
            this.doubleInputCartridgeVod.AllowEmptyState = false;
            this.doubleInputCartridgeVod.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputCartridgeVod.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputCartridgeVod.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeVod.ButtonCalculator.DisplayPosition")));
            this.doubleInputCartridgeVod.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeVod.ButtonCalculator.Image")));
            this.doubleInputCartridgeVod.ButtonCalculator.Text = resources.GetString("doubleInputCartridgeVod.ButtonCalculator.Text");
            this.doubleInputCartridgeVod.ButtonCalculator.Tooltip = resources.GetString("doubleInputCartridgeVod.ButtonCalculator.Tooltip");
            this.doubleInputCartridgeVod.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeVod.ButtonClear.DisplayPosition")));
            this.doubleInputCartridgeVod.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeVod.ButtonClear.Image")));
            this.doubleInputCartridgeVod.ButtonClear.Text = resources.GetString("doubleInputCartridgeVod.ButtonClear.Text");
            this.doubleInputCartridgeVod.ButtonClear.Tooltip = resources.GetString("doubleInputCartridgeVod.ButtonClear.Tooltip");
            this.doubleInputCartridgeVod.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeVod.ButtonCustom.DisplayPosition")));
            this.doubleInputCartridgeVod.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeVod.ButtonCustom.Image")));
            this.doubleInputCartridgeVod.ButtonCustom.Text = resources.GetString("doubleInputCartridgeVod.ButtonCustom.Text");
            this.doubleInputCartridgeVod.ButtonCustom.Tooltip = resources.GetString("doubleInputCartridgeVod.ButtonCustom.Tooltip");
            this.doubleInputCartridgeVod.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeVod.ButtonCustom2.DisplayPosition")));
            this.doubleInputCartridgeVod.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeVod.ButtonCustom2.Image")));
            this.doubleInputCartridgeVod.ButtonCustom2.Text = resources.GetString("doubleInputCartridgeVod.ButtonCustom2.Text");
            this.doubleInputCartridgeVod.ButtonCustom2.Tooltip = resources.GetString("doubleInputCartridgeVod.ButtonCustom2.Tooltip");
            this.doubleInputCartridgeVod.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeVod.ButtonDropDown.DisplayPosition")));
            this.doubleInputCartridgeVod.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeVod.ButtonDropDown.Image")));
            this.doubleInputCartridgeVod.ButtonDropDown.Text = resources.GetString("doubleInputCartridgeVod.ButtonDropDown.Text");
            this.doubleInputCartridgeVod.ButtonDropDown.Tooltip = resources.GetString("doubleInputCartridgeVod.ButtonDropDown.Tooltip");
            this.doubleInputCartridgeVod.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputCartridgeVod.ButtonFreeText.DisplayPosition")));
            this.doubleInputCartridgeVod.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputCartridgeVod.ButtonFreeText.Image")));
            this.doubleInputCartridgeVod.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputCartridgeVod.ButtonFreeText.Text = resources.GetString("doubleInputCartridgeVod.ButtonFreeText.Text");
            this.doubleInputCartridgeVod.ButtonFreeText.Tooltip = resources.GetString("doubleInputCartridgeVod.ButtonFreeText.Tooltip");
            this.doubleInputCartridgeVod.DisplayFormat = "0";
            this.doubleInputCartridgeVod.Increment = 100D;
            this.doubleInputCartridgeVod.MaxValue = 100000D;
            this.doubleInputCartridgeVod.MinValue = 1D;
            this.doubleInputCartridgeVod.Name = "doubleInputCartridgeVod";
            this.doubleInputCartridgeVod.ShowUpDown = true;
            this.doubleInputCartridgeVod.Value = 3000D;
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // doubleInputEffectiveEnergyCartridge
            // 
            resources.ApplyResources(this.doubleInputEffectiveEnergyCartridge, "doubleInputEffectiveEnergyCartridge");
            this.doubleInputEffectiveEnergyCartridge.AllowEmptyState = false;
            this.doubleInputEffectiveEnergyCartridge.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputEffectiveEnergyCartridge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputEffectiveEnergyCartridge.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonCalculator.DisplayPosition")));
            this.doubleInputEffectiveEnergyCartridge.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonCalculator.Image")));
            this.doubleInputEffectiveEnergyCartridge.ButtonCalculator.Text = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonCalculator.Text");
            this.doubleInputEffectiveEnergyCartridge.ButtonCalculator.Tooltip = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonCalculator.Tooltip");
            this.doubleInputEffectiveEnergyCartridge.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonClear.DisplayPosition")));
            this.doubleInputEffectiveEnergyCartridge.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonClear.Image")));
            this.doubleInputEffectiveEnergyCartridge.ButtonClear.Text = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonClear.Text");
            this.doubleInputEffectiveEnergyCartridge.ButtonClear.Tooltip = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonClear.Tooltip");
            this.doubleInputEffectiveEnergyCartridge.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonCustom.DisplayPosition")));
            this.doubleInputEffectiveEnergyCartridge.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonCustom.Image")));
            this.doubleInputEffectiveEnergyCartridge.ButtonCustom.Text = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonCustom.Text");
            this.doubleInputEffectiveEnergyCartridge.ButtonCustom.Tooltip = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonCustom.Tooltip");
            this.doubleInputEffectiveEnergyCartridge.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonCustom2.DisplayPosition")));
            this.doubleInputEffectiveEnergyCartridge.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonCustom2.Image")));
            this.doubleInputEffectiveEnergyCartridge.ButtonCustom2.Text = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonCustom2.Text");
            this.doubleInputEffectiveEnergyCartridge.ButtonCustom2.Tooltip = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonCustom2.Tooltip");
            this.doubleInputEffectiveEnergyCartridge.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonDropDown.DisplayPosition")));
            this.doubleInputEffectiveEnergyCartridge.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonDropDown.Image")));
            this.doubleInputEffectiveEnergyCartridge.ButtonDropDown.Text = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonDropDown.Text");
            this.doubleInputEffectiveEnergyCartridge.ButtonDropDown.Tooltip = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonDropDown.Tooltip");
            this.doubleInputEffectiveEnergyCartridge.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonFreeText.DisplayPosition")));
            this.doubleInputEffectiveEnergyCartridge.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputEffectiveEnergyCartridge.ButtonFreeText.Image")));
            this.doubleInputEffectiveEnergyCartridge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputEffectiveEnergyCartridge.ButtonFreeText.Text = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonFreeText.Text");
            this.doubleInputEffectiveEnergyCartridge.ButtonFreeText.Tooltip = resources.GetString("doubleInputEffectiveEnergyCartridge.ButtonFreeText.Tooltip");
            this.doubleInputEffectiveEnergyCartridge.DisplayFormat = "0";
            this.doubleInputEffectiveEnergyCartridge.Increment = 1D;
            this.doubleInputEffectiveEnergyCartridge.MaxValue = 100000D;
            this.doubleInputEffectiveEnergyCartridge.MinValue = 1D;
            this.doubleInputEffectiveEnergyCartridge.Name = "doubleInputEffectiveEnergyCartridge";
            this.doubleInputEffectiveEnergyCartridge.ShowUpDown = true;
            this.doubleInputEffectiveEnergyCartridge.Value = 2200D;
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // addCartridge
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.Controls.Add(this.doubleInputEffectiveEnergyCartridge);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.doubleInputCartridgeVod);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.integerInputCartridgeWeight);
            this.Controls.Add(this.integerInputCartridgeLength);
            this.Controls.Add(this.integerInputCartridgeDiameter);
            this.Controls.Add(this.doubleInputCartridgeDensity);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.doubleInputCrushingFactor);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.perUnit);
            this.Controls.Add(this.perKilo);
            this.Controls.Add(this.doubleInputDescountCartridge);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.doubleInputCartridgeRws);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.doubleInputCartridgePrice);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.textBoxCartridgeName);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "addCartridge";
            this.Load += new System.EventHandler(this.addCartridge_Load);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgePrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgeRws)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDescountCartridge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCrushingFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgeDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCartridgeDiameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCartridgeLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCartridgeWeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputCartridgeVod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputEffectiveEnergyCartridge)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label15;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxCartridgeName;
        private System.Windows.Forms.Label label17;
        private DevComponents.Editors.DoubleInput doubleInputCartridgePrice;
        private System.Windows.Forms.Label label21;
        private DevComponents.Editors.DoubleInput doubleInputCartridgeRws;
        private System.Windows.Forms.Label label28;
        private DevComponents.Editors.DoubleInput doubleInputDescountCartridge;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.RadioButton perKilo;
        private System.Windows.Forms.RadioButton perUnit;
        private DevComponents.Editors.DoubleInput doubleInputCrushingFactor;
        private System.Windows.Forms.Label label41;
        private DevComponents.Editors.DoubleInput doubleInputCartridgeDensity;
        private System.Windows.Forms.Label label42;
        private DevComponents.Editors.DoubleInput integerInputCartridgeDiameter;
        private DevComponents.Editors.DoubleInput integerInputCartridgeLength;
        private DevComponents.Editors.DoubleInput integerInputCartridgeWeight;
        private DevComponents.Editors.DoubleInput doubleInputCartridgeVod;
        private System.Windows.Forms.Label label54;
        private DevComponents.Editors.DoubleInput doubleInputEffectiveEnergyCartridge;
        private System.Windows.Forms.Label label59;
    }
}
