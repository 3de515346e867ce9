namespace WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic
{
    partial class addExtraCost
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addExtraCost));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.doubleInputExtraCostUnitPrice = new DevComponents.Editors.DoubleInput();
            this.label45 = new System.Windows.Forms.Label();
            this.textBoxExtraCostDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label46 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputExtraCostUnitPrice)).BeginInit();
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
            // doubleInputExtraCostUnitPrice
            // 
            resources.ApplyResources(this.doubleInputExtraCostUnitPrice, "doubleInputExtraCostUnitPrice");
            this.doubleInputExtraCostUnitPrice.AllowEmptyState = false;
            this.doubleInputExtraCostUnitPrice.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputExtraCostUnitPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputExtraCostUnitPrice.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonCalculator.DisplayPosition")));
            this.doubleInputExtraCostUnitPrice.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonCalculator.Image")));
            this.doubleInputExtraCostUnitPrice.ButtonCalculator.Text = resources.GetString("doubleInputExtraCostUnitPrice.ButtonCalculator.Text");
            this.doubleInputExtraCostUnitPrice.ButtonCalculator.Tooltip = resources.GetString("doubleInputExtraCostUnitPrice.ButtonCalculator.Tooltip");
            this.doubleInputExtraCostUnitPrice.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonClear.DisplayPosition")));
            this.doubleInputExtraCostUnitPrice.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonClear.Image")));
            this.doubleInputExtraCostUnitPrice.ButtonClear.Text = resources.GetString("doubleInputExtraCostUnitPrice.ButtonClear.Text");
            this.doubleInputExtraCostUnitPrice.ButtonClear.Tooltip = resources.GetString("doubleInputExtraCostUnitPrice.ButtonClear.Tooltip");
            this.doubleInputExtraCostUnitPrice.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonCustom.DisplayPosition")));
            this.doubleInputExtraCostUnitPrice.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonCustom.Image")));
            this.doubleInputExtraCostUnitPrice.ButtonCustom.Text = resources.GetString("doubleInputExtraCostUnitPrice.ButtonCustom.Text");
            this.doubleInputExtraCostUnitPrice.ButtonCustom.Tooltip = resources.GetString("doubleInputExtraCostUnitPrice.ButtonCustom.Tooltip");
            this.doubleInputExtraCostUnitPrice.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonCustom2.DisplayPosition")));
            this.doubleInputExtraCostUnitPrice.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonCustom2.Image")));
            this.doubleInputExtraCostUnitPrice.ButtonCustom2.Text = resources.GetString("doubleInputExtraCostUnitPrice.ButtonCustom2.Text");
            this.doubleInputExtraCostUnitPrice.ButtonCustom2.Tooltip = resources.GetString("doubleInputExtraCostUnitPrice.ButtonCustom2.Tooltip");
            this.doubleInputExtraCostUnitPrice.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonDropDown.DisplayPosition")));
            this.doubleInputExtraCostUnitPrice.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonDropDown.Image")));
            this.doubleInputExtraCostUnitPrice.ButtonDropDown.Text = resources.GetString("doubleInputExtraCostUnitPrice.ButtonDropDown.Text");
            this.doubleInputExtraCostUnitPrice.ButtonDropDown.Tooltip = resources.GetString("doubleInputExtraCostUnitPrice.ButtonDropDown.Tooltip");
            this.doubleInputExtraCostUnitPrice.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonFreeText.DisplayPosition")));
            this.doubleInputExtraCostUnitPrice.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputExtraCostUnitPrice.ButtonFreeText.Image")));
            this.doubleInputExtraCostUnitPrice.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputExtraCostUnitPrice.ButtonFreeText.Text = resources.GetString("doubleInputExtraCostUnitPrice.ButtonFreeText.Text");
            this.doubleInputExtraCostUnitPrice.ButtonFreeText.Tooltip = resources.GetString("doubleInputExtraCostUnitPrice.ButtonFreeText.Tooltip");
            this.doubleInputExtraCostUnitPrice.DisplayFormat = "0.00";
            this.doubleInputExtraCostUnitPrice.Increment = 1D;
            this.doubleInputExtraCostUnitPrice.MaxValue = 100000D;
            this.doubleInputExtraCostUnitPrice.MinValue = 0D;
            this.doubleInputExtraCostUnitPrice.Name = "doubleInputExtraCostUnitPrice";
            this.doubleInputExtraCostUnitPrice.ShowUpDown = true;
            this.doubleInputExtraCostUnitPrice.Value = 100D;
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // textBoxExtraCostDescription
            // 
            resources.ApplyResources(this.textBoxExtraCostDescription, "textBoxExtraCostDescription");
            this.textBoxExtraCostDescription.BackColor = System.Drawing.Color.White;
            this.textBoxExtraCostDescription.Border.Class = "TextBoxBorder";
            this.textBoxExtraCostDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxExtraCostDescription.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("textBoxExtraCostDescription.ButtonCustom.DisplayPosition")));
            this.textBoxExtraCostDescription.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxExtraCostDescription.ButtonCustom.Image")));
            this.textBoxExtraCostDescription.ButtonCustom.Text = resources.GetString("textBoxExtraCostDescription.ButtonCustom.Text");
            this.textBoxExtraCostDescription.ButtonCustom.Tooltip = resources.GetString("textBoxExtraCostDescription.ButtonCustom.Tooltip");
            this.textBoxExtraCostDescription.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("textBoxExtraCostDescription.ButtonCustom2.DisplayPosition")));
            this.textBoxExtraCostDescription.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxExtraCostDescription.ButtonCustom2.Image")));
            this.textBoxExtraCostDescription.ButtonCustom2.Text = resources.GetString("textBoxExtraCostDescription.ButtonCustom2.Text");
            this.textBoxExtraCostDescription.ButtonCustom2.Tooltip = resources.GetString("textBoxExtraCostDescription.ButtonCustom2.Tooltip");
            this.textBoxExtraCostDescription.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxExtraCostDescription.ForeColor = System.Drawing.Color.Black;
            this.textBoxExtraCostDescription.Name = "textBoxExtraCostDescription";
            this.textBoxExtraCostDescription.PreventEnterBeep = true;
            this.textBoxExtraCostDescription.TextChanged += new System.EventHandler(this.textBoxExtraCostDescription_TextChanged);
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // addExtraCost
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.Controls.Add(this.doubleInputExtraCostUnitPrice);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.textBoxExtraCostDescription);
            this.Controls.Add(this.label46);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "addExtraCost";
            this.Load += new System.EventHandler(this.addExtraCost_Load);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputExtraCostUnitPrice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private DevComponents.Editors.DoubleInput doubleInputExtraCostUnitPrice;
        private System.Windows.Forms.Label label45;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxExtraCostDescription;
        private System.Windows.Forms.Label label46;
    }
}
