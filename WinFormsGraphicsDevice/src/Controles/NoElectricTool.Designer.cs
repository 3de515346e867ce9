namespace WinFormsGraphicsDevice.Controles
{
    partial class NoElectricTool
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoElectricTool));
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.byClick = new System.Windows.Forms.RadioButton();
            this.byLine = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.integerInputJump = new DevComponents.Editors.IntegerInput();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputJump)).BeginInit();
            this.SuspendLayout();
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
            // byClick
            // 
            resources.ApplyResources(this.byClick, "byClick");
            this.byClick.Name = "byClick";
            this.byClick.UseVisualStyleBackColor = true;
            this.byClick.CheckedChanged += new System.EventHandler(this.byClick_CheckedChanged);
            // 
            // byLine
            // 
            resources.ApplyResources(this.byLine, "byLine");
            this.byLine.Checked = true;
            this.byLine.Name = "byLine";
            this.byLine.TabStop = true;
            this.byLine.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // integerInputJump
            // 
            resources.ApplyResources(this.integerInputJump, "integerInputJump");
            this.integerInputJump.AllowEmptyState = false;
            this.integerInputJump.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputJump.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputJump.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInputJump.ButtonCalculator.DisplayPosition")));
            this.integerInputJump.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInputJump.ButtonCalculator.Image")));
            this.integerInputJump.ButtonCalculator.Text = resources.GetString("integerInputJump.ButtonCalculator.Text");
            this.integerInputJump.ButtonCalculator.Tooltip = resources.GetString("integerInputJump.ButtonCalculator.Tooltip");
            this.integerInputJump.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInputJump.ButtonClear.DisplayPosition")));
            this.integerInputJump.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInputJump.ButtonClear.Image")));
            this.integerInputJump.ButtonClear.Text = resources.GetString("integerInputJump.ButtonClear.Text");
            this.integerInputJump.ButtonClear.Tooltip = resources.GetString("integerInputJump.ButtonClear.Tooltip");
            this.integerInputJump.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInputJump.ButtonCustom.DisplayPosition")));
            this.integerInputJump.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInputJump.ButtonCustom.Image")));
            this.integerInputJump.ButtonCustom.Text = resources.GetString("integerInputJump.ButtonCustom.Text");
            this.integerInputJump.ButtonCustom.Tooltip = resources.GetString("integerInputJump.ButtonCustom.Tooltip");
            this.integerInputJump.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInputJump.ButtonCustom2.DisplayPosition")));
            this.integerInputJump.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInputJump.ButtonCustom2.Image")));
            this.integerInputJump.ButtonCustom2.Text = resources.GetString("integerInputJump.ButtonCustom2.Text");
            this.integerInputJump.ButtonCustom2.Tooltip = resources.GetString("integerInputJump.ButtonCustom2.Tooltip");
            this.integerInputJump.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInputJump.ButtonDropDown.DisplayPosition")));
            this.integerInputJump.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInputJump.ButtonDropDown.Image")));
            this.integerInputJump.ButtonDropDown.Text = resources.GetString("integerInputJump.ButtonDropDown.Text");
            this.integerInputJump.ButtonDropDown.Tooltip = resources.GetString("integerInputJump.ButtonDropDown.Tooltip");
            this.integerInputJump.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInputJump.ButtonFreeText.DisplayPosition")));
            this.integerInputJump.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInputJump.ButtonFreeText.Image")));
            this.integerInputJump.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputJump.ButtonFreeText.Text = resources.GetString("integerInputJump.ButtonFreeText.Text");
            this.integerInputJump.ButtonFreeText.Tooltip = resources.GetString("integerInputJump.ButtonFreeText.Tooltip");
            this.integerInputJump.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.integerInputJump.MaxValue = 100;
            this.integerInputJump.MinValue = 1;
            this.integerInputJump.Name = "integerInputJump";
            this.integerInputJump.ShowUpDown = true;
            this.integerInputJump.Value = 1;
            this.integerInputJump.ValueChanged += new System.EventHandler(this.integerInputJump_ValueChanged);
            // 
            // NoElectricTool
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.Controls.Add(this.integerInputJump);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.byLine);
            this.Controls.Add(this.byClick);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "NoElectricTool";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NoElectricTool_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputJump)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonCancelate;
        private System.Windows.Forms.RadioButton byClick;
        private System.Windows.Forms.RadioButton byLine;
        private System.Windows.Forms.Label label3;
        private DevComponents.Editors.IntegerInput integerInputJump;
    }
}
