namespace WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic
{
    partial class addDrilling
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addDrilling));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.doubleInputDrillingPrice = new DevComponents.Editors.DoubleInput();
            this.label19 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.drillingName = new System.Windows.Forms.TextBox();
            this.DrillingDiameter = new DevComponents.Editors.DoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDrillingPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrillingDiameter)).BeginInit();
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
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // doubleInputDrillingPrice
            // 
            resources.ApplyResources(this.doubleInputDrillingPrice, "doubleInputDrillingPrice");
            this.doubleInputDrillingPrice.AllowEmptyState = false;
            this.doubleInputDrillingPrice.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputDrillingPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputDrillingPrice.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputDrillingPrice.ButtonCalculator.DisplayPosition")));
            this.doubleInputDrillingPrice.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDrillingPrice.ButtonCalculator.Image")));
            this.doubleInputDrillingPrice.ButtonCalculator.Text = resources.GetString("doubleInputDrillingPrice.ButtonCalculator.Text");
            this.doubleInputDrillingPrice.ButtonCalculator.Tooltip = resources.GetString("doubleInputDrillingPrice.ButtonCalculator.Tooltip");
            this.doubleInputDrillingPrice.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputDrillingPrice.ButtonClear.DisplayPosition")));
            this.doubleInputDrillingPrice.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDrillingPrice.ButtonClear.Image")));
            this.doubleInputDrillingPrice.ButtonClear.Text = resources.GetString("doubleInputDrillingPrice.ButtonClear.Text");
            this.doubleInputDrillingPrice.ButtonClear.Tooltip = resources.GetString("doubleInputDrillingPrice.ButtonClear.Tooltip");
            this.doubleInputDrillingPrice.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputDrillingPrice.ButtonCustom.DisplayPosition")));
            this.doubleInputDrillingPrice.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDrillingPrice.ButtonCustom.Image")));
            this.doubleInputDrillingPrice.ButtonCustom.Text = resources.GetString("doubleInputDrillingPrice.ButtonCustom.Text");
            this.doubleInputDrillingPrice.ButtonCustom.Tooltip = resources.GetString("doubleInputDrillingPrice.ButtonCustom.Tooltip");
            this.doubleInputDrillingPrice.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputDrillingPrice.ButtonCustom2.DisplayPosition")));
            this.doubleInputDrillingPrice.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDrillingPrice.ButtonCustom2.Image")));
            this.doubleInputDrillingPrice.ButtonCustom2.Text = resources.GetString("doubleInputDrillingPrice.ButtonCustom2.Text");
            this.doubleInputDrillingPrice.ButtonCustom2.Tooltip = resources.GetString("doubleInputDrillingPrice.ButtonCustom2.Tooltip");
            this.doubleInputDrillingPrice.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputDrillingPrice.ButtonDropDown.DisplayPosition")));
            this.doubleInputDrillingPrice.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDrillingPrice.ButtonDropDown.Image")));
            this.doubleInputDrillingPrice.ButtonDropDown.Text = resources.GetString("doubleInputDrillingPrice.ButtonDropDown.Text");
            this.doubleInputDrillingPrice.ButtonDropDown.Tooltip = resources.GetString("doubleInputDrillingPrice.ButtonDropDown.Tooltip");
            this.doubleInputDrillingPrice.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputDrillingPrice.ButtonFreeText.DisplayPosition")));
            this.doubleInputDrillingPrice.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputDrillingPrice.ButtonFreeText.Image")));
            this.doubleInputDrillingPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputDrillingPrice.ButtonFreeText.Text = resources.GetString("doubleInputDrillingPrice.ButtonFreeText.Text");
            this.doubleInputDrillingPrice.ButtonFreeText.Tooltip = resources.GetString("doubleInputDrillingPrice.ButtonFreeText.Tooltip");
            this.doubleInputDrillingPrice.Increment = 0.1D;
            this.doubleInputDrillingPrice.Name = "doubleInputDrillingPrice";
            this.doubleInputDrillingPrice.ShowUpDown = true;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // drillingName
            // 
            resources.ApplyResources(this.drillingName, "drillingName");
            this.drillingName.Name = "drillingName";
            this.drillingName.TextChanged += new System.EventHandler(this.drillingName_TextChanged);
            // 
            // DrillingDiameter
            // 
            resources.ApplyResources(this.DrillingDiameter, "DrillingDiameter");
            this.DrillingDiameter.AllowEmptyState = false;
            this.DrillingDiameter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.DrillingDiameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.DrillingDiameter.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("DrillingDiameter.ButtonCalculator.DisplayPosition")));
            this.DrillingDiameter.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("DrillingDiameter.ButtonCalculator.Image")));
            this.DrillingDiameter.ButtonCalculator.Text = resources.GetString("DrillingDiameter.ButtonCalculator.Text");
            this.DrillingDiameter.ButtonCalculator.Tooltip = resources.GetString("DrillingDiameter.ButtonCalculator.Tooltip");
            this.DrillingDiameter.ButtonClear.DisplayPosition = ((int)(resources.GetObject("DrillingDiameter.ButtonClear.DisplayPosition")));
            this.DrillingDiameter.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("DrillingDiameter.ButtonClear.Image")));
            this.DrillingDiameter.ButtonClear.Text = resources.GetString("DrillingDiameter.ButtonClear.Text");
            this.DrillingDiameter.ButtonClear.Tooltip = resources.GetString("DrillingDiameter.ButtonClear.Tooltip");
            this.DrillingDiameter.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("DrillingDiameter.ButtonCustom.DisplayPosition")));
            this.DrillingDiameter.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("DrillingDiameter.ButtonCustom.Image")));
            this.DrillingDiameter.ButtonCustom.Text = resources.GetString("DrillingDiameter.ButtonCustom.Text");
            this.DrillingDiameter.ButtonCustom.Tooltip = resources.GetString("DrillingDiameter.ButtonCustom.Tooltip");
            this.DrillingDiameter.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("DrillingDiameter.ButtonCustom2.DisplayPosition")));
            this.DrillingDiameter.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("DrillingDiameter.ButtonCustom2.Image")));
            this.DrillingDiameter.ButtonCustom2.Text = resources.GetString("DrillingDiameter.ButtonCustom2.Text");
            this.DrillingDiameter.ButtonCustom2.Tooltip = resources.GetString("DrillingDiameter.ButtonCustom2.Tooltip");
            this.DrillingDiameter.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("DrillingDiameter.ButtonDropDown.DisplayPosition")));
            this.DrillingDiameter.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("DrillingDiameter.ButtonDropDown.Image")));
            this.DrillingDiameter.ButtonDropDown.Text = resources.GetString("DrillingDiameter.ButtonDropDown.Text");
            this.DrillingDiameter.ButtonDropDown.Tooltip = resources.GetString("DrillingDiameter.ButtonDropDown.Tooltip");
            this.DrillingDiameter.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("DrillingDiameter.ButtonFreeText.DisplayPosition")));
            this.DrillingDiameter.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("DrillingDiameter.ButtonFreeText.Image")));
            this.DrillingDiameter.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.DrillingDiameter.ButtonFreeText.Text = resources.GetString("DrillingDiameter.ButtonFreeText.Text");
            this.DrillingDiameter.ButtonFreeText.Tooltip = resources.GetString("DrillingDiameter.ButtonFreeText.Tooltip");
            this.DrillingDiameter.DisplayFormat = "0";
            this.DrillingDiameter.Increment = 0.1D;
            this.DrillingDiameter.MaxValue = 1000000D;
            this.DrillingDiameter.MinValue = 0.1D;
            this.DrillingDiameter.Name = "DrillingDiameter";
            this.DrillingDiameter.ShowUpDown = true;
            this.DrillingDiameter.Value = 140D;
            // 
            // addDrilling
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.Controls.Add(this.drillingName);
            this.Controls.Add(this.DrillingDiameter);
            this.Controls.Add(this.doubleInputDrillingPrice);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "addDrilling";
            this.Load += new System.EventHandler(this.addDrilling_Load);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputDrillingPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DrillingDiameter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private System.Windows.Forms.Label label12;
        private DevComponents.Editors.DoubleInput doubleInputDrillingPrice;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox drillingName;
        private DevComponents.Editors.DoubleInput DrillingDiameter;
    }
}
