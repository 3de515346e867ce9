namespace WinFormsGraphicsDevice.Controles.Boretrack
{
    partial class BoretrackCable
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoretrackCable));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.buttonData = new DevComponents.DotNetBar.ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.doubleInputNorth = new DevComponents.Editors.DoubleInput();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputNorth)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX1.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX1.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.DimGray;
            this.labelX1.Name = "labelX1";
            // 
            // buttonData
            // 
            resources.ApplyResources(this.buttonData, "buttonData");
            this.buttonData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonData.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.buttonData.ImageFixedSize = new System.Drawing.Size(28, 25);
            this.buttonData.Name = "buttonData";
            this.buttonData.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonData.Symbol = "\uF063";
            this.buttonData.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonData.TextColor = System.Drawing.Color.Gray;
            this.buttonData.Click += new System.EventHandler(this.buttonData_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.FlatAppearance.BorderSize = 0;
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            resources.ApplyResources(this.buttonCancelate, "buttonCancelate");
            this.buttonCancelate.FlatAppearance.BorderSize = 0;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // doubleInputNorth
            // 
            resources.ApplyResources(this.doubleInputNorth, "doubleInputNorth");
            this.doubleInputNorth.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInputNorth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputNorth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputNorth.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("doubleInputNorth.ButtonCalculator.DisplayPosition")));
            this.doubleInputNorth.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputNorth.ButtonCalculator.Image")));
            this.doubleInputNorth.ButtonCalculator.Text = resources.GetString("doubleInputNorth.ButtonCalculator.Text");
            this.doubleInputNorth.ButtonCalculator.Tooltip = resources.GetString("doubleInputNorth.ButtonCalculator.Tooltip");
            this.doubleInputNorth.ButtonClear.DisplayPosition = ((int)(resources.GetObject("doubleInputNorth.ButtonClear.DisplayPosition")));
            this.doubleInputNorth.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputNorth.ButtonClear.Image")));
            this.doubleInputNorth.ButtonClear.Text = resources.GetString("doubleInputNorth.ButtonClear.Text");
            this.doubleInputNorth.ButtonClear.Tooltip = resources.GetString("doubleInputNorth.ButtonClear.Tooltip");
            this.doubleInputNorth.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("doubleInputNorth.ButtonCustom.DisplayPosition")));
            this.doubleInputNorth.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputNorth.ButtonCustom.Image")));
            this.doubleInputNorth.ButtonCustom.Text = resources.GetString("doubleInputNorth.ButtonCustom.Text");
            this.doubleInputNorth.ButtonCustom.Tooltip = resources.GetString("doubleInputNorth.ButtonCustom.Tooltip");
            this.doubleInputNorth.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("doubleInputNorth.ButtonCustom2.DisplayPosition")));
            this.doubleInputNorth.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputNorth.ButtonCustom2.Image")));
            this.doubleInputNorth.ButtonCustom2.Text = resources.GetString("doubleInputNorth.ButtonCustom2.Text");
            this.doubleInputNorth.ButtonCustom2.Tooltip = resources.GetString("doubleInputNorth.ButtonCustom2.Tooltip");
            this.doubleInputNorth.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("doubleInputNorth.ButtonDropDown.DisplayPosition")));
            this.doubleInputNorth.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputNorth.ButtonDropDown.Image")));
            this.doubleInputNorth.ButtonDropDown.Text = resources.GetString("doubleInputNorth.ButtonDropDown.Text");
            this.doubleInputNorth.ButtonDropDown.Tooltip = resources.GetString("doubleInputNorth.ButtonDropDown.Tooltip");
            this.doubleInputNorth.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("doubleInputNorth.ButtonFreeText.DisplayPosition")));
            this.doubleInputNorth.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("doubleInputNorth.ButtonFreeText.Image")));
            this.doubleInputNorth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputNorth.ButtonFreeText.Text = resources.GetString("doubleInputNorth.ButtonFreeText.Text");
            this.doubleInputNorth.ButtonFreeText.Tooltip = resources.GetString("doubleInputNorth.ButtonFreeText.Tooltip");
            this.doubleInputNorth.DisplayFormat = "0";
            this.doubleInputNorth.Increment = 1D;
            this.doubleInputNorth.MaxValue = 360D;
            this.doubleInputNorth.MinValue = 0D;
            this.doubleInputNorth.Name = "doubleInputNorth";
            this.doubleInputNorth.ShowUpDown = true;
            this.doubleInputNorth.ValueChanged += new System.EventHandler(this.doubleInputNorth_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // BoretrackCable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.doubleInputNorth);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonData);
            this.Controls.Add(this.labelX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BoretrackCable";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BoretrackCable_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputNorth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX buttonData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private System.Windows.Forms.CheckBox checkBox1;
        private DevComponents.Editors.DoubleInput doubleInputNorth;
        private System.Windows.Forms.Label label2;
    }
}
