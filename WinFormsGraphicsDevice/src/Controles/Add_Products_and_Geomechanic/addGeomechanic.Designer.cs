namespace WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic
{
    partial class addGeomechanic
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addGeomechanic));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.integerInputYoung = new DevComponents.Editors.IntegerInput();
            this.integerInputCompressive = new DevComponents.Editors.IntegerInput();
            this.doubleInputRockFactor = new DevComponents.Editors.DoubleInput();
            this.doubleInputRockDensity = new DevComponents.Editors.DoubleInput();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxRockName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label23 = new System.Windows.Forms.Label();
            this.buttonGeomechanicalHelp = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputYoung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCompressive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputRockFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputRockDensity)).BeginInit();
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
            // integerInputYoung
            // 
            resources.ApplyResources(this.integerInputYoung, "integerInputYoung");
            this.integerInputYoung.AllowEmptyState = false;
            this.integerInputYoung.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputYoung.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputYoung.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputYoung.ButtonCalculator.DisplayPosition")));
            this.integerInputYoung.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputYoung.ButtonCalculator.Image")));
            this.integerInputYoung.ButtonCalculator.Text = resources.GetString("integerInputYoung.ButtonCalculator.Text");
            this.integerInputYoung.ButtonCalculator.Tooltip = resources.GetString("integerInputYoung.ButtonCalculator.Tooltip");
            this.integerInputYoung.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputYoung.ButtonClear.DisplayPosition")));
            this.integerInputYoung.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputYoung.ButtonClear.Image")));
            this.integerInputYoung.ButtonClear.Text = resources.GetString("integerInputYoung.ButtonClear.Text");
            this.integerInputYoung.ButtonClear.Tooltip = resources.GetString("integerInputYoung.ButtonClear.Tooltip");
            this.integerInputYoung.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputYoung.ButtonCustom.DisplayPosition")));
            this.integerInputYoung.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputYoung.ButtonCustom.Image")));
            this.integerInputYoung.ButtonCustom.Text = resources.GetString("integerInputYoung.ButtonCustom.Text");
            this.integerInputYoung.ButtonCustom.Tooltip = resources.GetString("integerInputYoung.ButtonCustom.Tooltip");
            this.integerInputYoung.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputYoung.ButtonCustom2.DisplayPosition")));
            this.integerInputYoung.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputYoung.ButtonCustom2.Image")));
            this.integerInputYoung.ButtonCustom2.Text = resources.GetString("integerInputYoung.ButtonCustom2.Text");
            this.integerInputYoung.ButtonCustom2.Tooltip = resources.GetString("integerInputYoung.ButtonCustom2.Tooltip");
            this.integerInputYoung.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputYoung.ButtonDropDown.DisplayPosition")));
            this.integerInputYoung.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputYoung.ButtonDropDown.Image")));
            this.integerInputYoung.ButtonDropDown.Text = resources.GetString("integerInputYoung.ButtonDropDown.Text");
            this.integerInputYoung.ButtonDropDown.Tooltip = resources.GetString("integerInputYoung.ButtonDropDown.Tooltip");
            this.integerInputYoung.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputYoung.ButtonFreeText.DisplayPosition")));
            this.integerInputYoung.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputYoung.ButtonFreeText.Image")));
            this.integerInputYoung.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputYoung.ButtonFreeText.Text = resources.GetString("integerInputYoung.ButtonFreeText.Text");
            this.integerInputYoung.ButtonFreeText.Tooltip = resources.GetString("integerInputYoung.ButtonFreeText.Tooltip");
            this.integerInputYoung.MaxValue = 100000;
            this.integerInputYoung.MinValue = 1;
            this.integerInputYoung.Name = "integerInputYoung";
            this.integerInputYoung.ShowUpDown = true;
            this.integerInputYoung.Value = 55;
            // 
            // integerInputCompressive
            // 
            resources.ApplyResources(this.integerInputCompressive, "integerInputCompressive");
            this.integerInputCompressive.AllowEmptyState = false;
            this.integerInputCompressive.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputCompressive.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputCompressive.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputCompressive.ButtonCalculator.DisplayPosition")));
            this.integerInputCompressive.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCompressive.ButtonCalculator.Image")));
            this.integerInputCompressive.ButtonCalculator.Text = resources.GetString("integerInputCompressive.ButtonCalculator.Text");
            this.integerInputCompressive.ButtonCalculator.Tooltip = resources.GetString("integerInputCompressive.ButtonCalculator.Tooltip");
            this.integerInputCompressive.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputCompressive.ButtonClear.DisplayPosition")));
            this.integerInputCompressive.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCompressive.ButtonClear.Image")));
            this.integerInputCompressive.ButtonClear.Text = resources.GetString("integerInputCompressive.ButtonClear.Text");
            this.integerInputCompressive.ButtonClear.Tooltip = resources.GetString("integerInputCompressive.ButtonClear.Tooltip");
            this.integerInputCompressive.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputCompressive.ButtonCustom.DisplayPosition")));
            this.integerInputCompressive.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCompressive.ButtonCustom.Image")));
            this.integerInputCompressive.ButtonCustom.Text = resources.GetString("integerInputCompressive.ButtonCustom.Text");
            this.integerInputCompressive.ButtonCustom.Tooltip = resources.GetString("integerInputCompressive.ButtonCustom.Tooltip");
            this.integerInputCompressive.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputCompressive.ButtonCustom2.DisplayPosition")));
            this.integerInputCompressive.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCompressive.ButtonCustom2.Image")));
            this.integerInputCompressive.ButtonCustom2.Text = resources.GetString("integerInputCompressive.ButtonCustom2.Text");
            this.integerInputCompressive.ButtonCustom2.Tooltip = resources.GetString("integerInputCompressive.ButtonCustom2.Tooltip");
            this.integerInputCompressive.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputCompressive.ButtonDropDown.DisplayPosition")));
            this.integerInputCompressive.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCompressive.ButtonDropDown.Image")));
            this.integerInputCompressive.ButtonDropDown.Text = resources.GetString("integerInputCompressive.ButtonDropDown.Text");
            this.integerInputCompressive.ButtonDropDown.Tooltip = resources.GetString("integerInputCompressive.ButtonDropDown.Tooltip");
            this.integerInputCompressive.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputCompressive.ButtonFreeText.DisplayPosition")));
            this.integerInputCompressive.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputCompressive.ButtonFreeText.Image")));
            this.integerInputCompressive.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputCompressive.ButtonFreeText.Text = resources.GetString("integerInputCompressive.ButtonFreeText.Text");
            this.integerInputCompressive.ButtonFreeText.Tooltip = resources.GetString("integerInputCompressive.ButtonFreeText.Tooltip");
            this.integerInputCompressive.MaxValue = 100000;
            this.integerInputCompressive.MinValue = 1;
            this.integerInputCompressive.Name = "integerInputCompressive";
            this.integerInputCompressive.ShowUpDown = true;
            this.integerInputCompressive.Value = 150;
            // 
            // doubleInputRockFactor
            // 
            resources.ApplyResources(this.doubleInputRockFactor, "doubleInputRockFactor");
            this.doubleInputRockFactor.AllowEmptyState = false;
            this.doubleInputRockFactor.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputRockFactor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputRockFactor.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputRockFactor.ButtonCalculator.DisplayPosition")));
            this.doubleInputRockFactor.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockFactor.ButtonCalculator.Image")));
            this.doubleInputRockFactor.ButtonCalculator.Text = resources.GetString("doubleInputRockFactor.ButtonCalculator.Text");
            this.doubleInputRockFactor.ButtonCalculator.Tooltip = resources.GetString("doubleInputRockFactor.ButtonCalculator.Tooltip");
            this.doubleInputRockFactor.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputRockFactor.ButtonClear.DisplayPosition")));
            this.doubleInputRockFactor.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockFactor.ButtonClear.Image")));
            this.doubleInputRockFactor.ButtonClear.Text = resources.GetString("doubleInputRockFactor.ButtonClear.Text");
            this.doubleInputRockFactor.ButtonClear.Tooltip = resources.GetString("doubleInputRockFactor.ButtonClear.Tooltip");
            this.doubleInputRockFactor.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputRockFactor.ButtonCustom.DisplayPosition")));
            this.doubleInputRockFactor.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockFactor.ButtonCustom.Image")));
            this.doubleInputRockFactor.ButtonCustom.Text = resources.GetString("doubleInputRockFactor.ButtonCustom.Text");
            this.doubleInputRockFactor.ButtonCustom.Tooltip = resources.GetString("doubleInputRockFactor.ButtonCustom.Tooltip");
            this.doubleInputRockFactor.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputRockFactor.ButtonCustom2.DisplayPosition")));
            this.doubleInputRockFactor.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockFactor.ButtonCustom2.Image")));
            this.doubleInputRockFactor.ButtonCustom2.Text = resources.GetString("doubleInputRockFactor.ButtonCustom2.Text");
            this.doubleInputRockFactor.ButtonCustom2.Tooltip = resources.GetString("doubleInputRockFactor.ButtonCustom2.Tooltip");
            this.doubleInputRockFactor.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputRockFactor.ButtonDropDown.DisplayPosition")));
            this.doubleInputRockFactor.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockFactor.ButtonDropDown.Image")));
            this.doubleInputRockFactor.ButtonDropDown.Text = resources.GetString("doubleInputRockFactor.ButtonDropDown.Text");
            this.doubleInputRockFactor.ButtonDropDown.Tooltip = resources.GetString("doubleInputRockFactor.ButtonDropDown.Tooltip");
            this.doubleInputRockFactor.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputRockFactor.ButtonFreeText.DisplayPosition")));
            this.doubleInputRockFactor.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockFactor.ButtonFreeText.Image")));
            this.doubleInputRockFactor.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputRockFactor.ButtonFreeText.Text = resources.GetString("doubleInputRockFactor.ButtonFreeText.Text");
            this.doubleInputRockFactor.ButtonFreeText.Tooltip = resources.GetString("doubleInputRockFactor.ButtonFreeText.Tooltip");
            this.doubleInputRockFactor.Increment = 1D;
            this.doubleInputRockFactor.MaxValue = 30D;
            this.doubleInputRockFactor.MinValue = 1D;
            this.doubleInputRockFactor.Name = "doubleInputRockFactor";
            this.doubleInputRockFactor.ShowUpDown = true;
            this.doubleInputRockFactor.Value = 10D;
            // 
            // doubleInputRockDensity
            // 
            resources.ApplyResources(this.doubleInputRockDensity, "doubleInputRockDensity");
            this.doubleInputRockDensity.AllowEmptyState = false;
            this.doubleInputRockDensity.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputRockDensity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputRockDensity.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputRockDensity.ButtonCalculator.DisplayPosition")));
            this.doubleInputRockDensity.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockDensity.ButtonCalculator.Image")));
            this.doubleInputRockDensity.ButtonCalculator.Text = resources.GetString("doubleInputRockDensity.ButtonCalculator.Text");
            this.doubleInputRockDensity.ButtonCalculator.Tooltip = resources.GetString("doubleInputRockDensity.ButtonCalculator.Tooltip");
            this.doubleInputRockDensity.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputRockDensity.ButtonClear.DisplayPosition")));
            this.doubleInputRockDensity.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockDensity.ButtonClear.Image")));
            this.doubleInputRockDensity.ButtonClear.Text = resources.GetString("doubleInputRockDensity.ButtonClear.Text");
            this.doubleInputRockDensity.ButtonClear.Tooltip = resources.GetString("doubleInputRockDensity.ButtonClear.Tooltip");
            this.doubleInputRockDensity.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputRockDensity.ButtonCustom.DisplayPosition")));
            this.doubleInputRockDensity.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockDensity.ButtonCustom.Image")));
            this.doubleInputRockDensity.ButtonCustom.Text = resources.GetString("doubleInputRockDensity.ButtonCustom.Text");
            this.doubleInputRockDensity.ButtonCustom.Tooltip = resources.GetString("doubleInputRockDensity.ButtonCustom.Tooltip");
            this.doubleInputRockDensity.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputRockDensity.ButtonCustom2.DisplayPosition")));
            this.doubleInputRockDensity.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockDensity.ButtonCustom2.Image")));
            this.doubleInputRockDensity.ButtonCustom2.Text = resources.GetString("doubleInputRockDensity.ButtonCustom2.Text");
            this.doubleInputRockDensity.ButtonCustom2.Tooltip = resources.GetString("doubleInputRockDensity.ButtonCustom2.Tooltip");
            this.doubleInputRockDensity.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputRockDensity.ButtonDropDown.DisplayPosition")));
            this.doubleInputRockDensity.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockDensity.ButtonDropDown.Image")));
            this.doubleInputRockDensity.ButtonDropDown.Text = resources.GetString("doubleInputRockDensity.ButtonDropDown.Text");
            this.doubleInputRockDensity.ButtonDropDown.Tooltip = resources.GetString("doubleInputRockDensity.ButtonDropDown.Tooltip");
            this.doubleInputRockDensity.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputRockDensity.ButtonFreeText.DisplayPosition")));
            this.doubleInputRockDensity.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputRockDensity.ButtonFreeText.Image")));
            this.doubleInputRockDensity.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputRockDensity.ButtonFreeText.Text = resources.GetString("doubleInputRockDensity.ButtonFreeText.Text");
            this.doubleInputRockDensity.ButtonFreeText.Tooltip = resources.GetString("doubleInputRockDensity.ButtonFreeText.Tooltip");
            this.doubleInputRockDensity.Increment = 1D;
            this.doubleInputRockDensity.MaxValue = 10D;
            this.doubleInputRockDensity.MinValue = 0.1D;
            this.doubleInputRockDensity.Name = "doubleInputRockDensity";
            this.doubleInputRockDensity.ShowUpDown = true;
            this.doubleInputRockDensity.Value = 2.7D;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // textBoxRockName
            // 
            resources.ApplyResources(this.textBoxRockName, "textBoxRockName");
            this.textBoxRockName.BackColor = System.Drawing.Color.White;
            this.textBoxRockName.Border.Class = "TextBoxBorder";
            this.textBoxRockName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxRockName.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxRockName.ButtonCustom.DisplayPosition")));
            this.textBoxRockName.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxRockName.ButtonCustom.Image")));
            this.textBoxRockName.ButtonCustom.Text = resources.GetString("textBoxRockName.ButtonCustom.Text");
            this.textBoxRockName.ButtonCustom.Tooltip = resources.GetString("textBoxRockName.ButtonCustom.Tooltip");
            this.textBoxRockName.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxRockName.ButtonCustom2.DisplayPosition")));
            this.textBoxRockName.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxRockName.ButtonCustom2.Image")));
            this.textBoxRockName.ButtonCustom2.Text = resources.GetString("textBoxRockName.ButtonCustom2.Text");
            this.textBoxRockName.ButtonCustom2.Tooltip = resources.GetString("textBoxRockName.ButtonCustom2.Tooltip");
            this.textBoxRockName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxRockName.ForeColor = System.Drawing.Color.Black;
            this.textBoxRockName.Name = "textBoxRockName";
            this.textBoxRockName.PreventEnterBeep = true;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // buttonGeomechanicalHelp
            // 
            resources.ApplyResources(this.buttonGeomechanicalHelp, "buttonGeomechanicalHelp");
            this.buttonGeomechanicalHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonGeomechanicalHelp.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonGeomechanicalHelp.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonGeomechanicalHelp.Name = "buttonGeomechanicalHelp";
            this.buttonGeomechanicalHelp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonGeomechanicalHelp.Symbol = "\uF059";
            this.buttonGeomechanicalHelp.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonGeomechanicalHelp.SymbolSize = 12F;
            this.buttonGeomechanicalHelp.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonGeomechanicalHelp.Click += new System.EventHandler(this.buttonGeomechanicalHelp_Click);
            // 
            // addGeomechanic
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.Controls.Add(this.buttonGeomechanicalHelp);
            this.Controls.Add(this.integerInputYoung);
            this.Controls.Add(this.integerInputCompressive);
            this.Controls.Add(this.doubleInputRockFactor);
            this.Controls.Add(this.doubleInputRockDensity);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.textBoxRockName);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "addGeomechanic";
            this.Load += new System.EventHandler(this.addGeomechanic_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputYoung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCompressive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputRockFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputRockDensity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private DevComponents.Editors.IntegerInput integerInputYoung;
        private DevComponents.Editors.IntegerInput integerInputCompressive;
        private DevComponents.Editors.DoubleInput doubleInputRockFactor;
        private DevComponents.Editors.DoubleInput doubleInputRockDensity;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxRockName;
        private System.Windows.Forms.Label label23;
        private DevComponents.DotNetBar.ButtonX buttonGeomechanicalHelp;
    }
}
