using DevComponents.DotNetBar.Controls;
namespace WinFormsGraphicsDevice.Controles
{
    partial class ElectronicDragConnectionFlow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinFormsGraphicsDevice.Controles.ElectronicDragConnectionFlow));
            this.label1 = new System.Windows.Forms.Label();
            this.starter = new DevComponents.Editors.IntegerInput();
            this.label2 = new System.Windows.Forms.Label();
            this.delay = new DevComponents.Editors.IntegerInput();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonDetonatorDelete = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxShowHoleNumber = new System.Windows.Forms.CheckBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.starter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.delay)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 90;
            this.label1.Text = "Starter time (ms):";
            // 
            // starter
            // 
            // 
            // 
            // 
            this.starter.AllowEmptyState = false;
            this.starter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.starter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.starter.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.starter.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.starter.Location = new System.Drawing.Point(122, 46);
            this.starter.MaxValue = 30000;
            this.starter.MinValue = 0;
            this.starter.Name = "starter";
            this.starter.ShowUpDown = true;
            this.starter.Size = new System.Drawing.Size(66, 20);
            this.starter.TabIndex = 89;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 13);
            this.label2.TabIndex = 88;
            this.label2.Text = "Delay (ms):";
            // 
            // delay
            // 
            // 
            // 
            // 
            this.delay.AllowEmptyState = false;
            this.delay.BackgroundStyle.Class = "DateTimeInputBackground";
            this.delay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.delay.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.delay.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.delay.Location = new System.Drawing.Point(122, 21);
            this.delay.MaxValue = 10000;
            this.delay.MinValue = 0;
            this.delay.Name = "delay";
            this.delay.ShowUpDown = true;
            this.delay.Size = new System.Drawing.Size(66, 20);
            this.delay.TabIndex = 87;
            this.delay.Value = 10;
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Location = new System.Drawing.Point(101, 193);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 26);
            this.buttonOk.TabIndex = 92;
            this.buttonOk.Text = "Close";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonDetonatorDelete
            // 
            this.buttonDetonatorDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDetonatorDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonDetonatorDelete.ImagePosition = DevComponents.DotNetBar.eImagePosition.Far;
            this.buttonDetonatorDelete.Location = new System.Drawing.Point(127, 159);
            this.buttonDetonatorDelete.Name = "buttonDetonatorDelete";
            this.buttonDetonatorDelete.Size = new System.Drawing.Size(26, 28);
            this.buttonDetonatorDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonDetonatorDelete.Symbol = "\uF058";
            this.buttonDetonatorDelete.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonDetonatorDelete.TabIndex = 93;
            this.buttonDetonatorDelete.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonDetonatorDelete.Tooltip = "Apply";
            this.buttonDetonatorDelete.Click += new System.EventHandler(this.buttonDetonatorDelete_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Far;
            this.buttonX1.Location = new System.Drawing.Point(162, 159);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(26, 28);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "\uF00D";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonX1.TabIndex = 93;
            this.buttonX1.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonX1.Tooltip = "Clear all";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Far;
            this.buttonX2.Location = new System.Drawing.Point(12, 12);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(21, 23);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Symbol = "\uF059";
            this.buttonX2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonX2.SymbolSize = 10F;
            this.buttonX2.TabIndex = 93;
            this.buttonX2.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonX2.Tooltip = "Help";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(39, 72);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(158, 17);
            this.checkBox1.TabIndex = 94;
            this.checkBox1.Text = "Desactivate non connected";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 166);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 95;
            this.label3.Text = "Non connected:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.14286F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 184);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 24);
            this.label4.TabIndex = 95;
            this.label4.Text = "123";
            // 
            // checkBoxShowHoleNumber
            // 
            this.checkBoxShowHoleNumber.AutoSize = true;
            this.checkBoxShowHoleNumber.Location = new System.Drawing.Point(39, 94);
            this.checkBoxShowHoleNumber.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkBoxShowHoleNumber.Name = "checkBoxShowHoleNumber";
            this.checkBoxShowHoleNumber.Size = new System.Drawing.Size(134, 17);
            this.checkBoxShowHoleNumber.TabIndex = 96;
            this.checkBoxShowHoleNumber.Text = "Show hole Information:";
            this.checkBoxShowHoleNumber.UseVisualStyleBackColor = true;
            this.checkBoxShowHoleNumber.CheckedChanged += new System.EventHandler(this.checkBoxShowHoleNumber_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(64, 118);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(62, 17);
            this.radioButton1.TabIndex = 97;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Number";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(127, 118);
            this.radioButton2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(51, 17);
            this.radioButton2.TabIndex = 98;
            this.radioButton2.Text = "Label";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(128, 159);
            this.circularProgress1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(27, 28);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 99;
            this.circularProgress1.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.circularProgress1);
            this.panel1.Controls.Add(this.delay);
            this.panel1.Controls.Add(this.buttonDetonatorDelete);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.checkBoxShowHoleNumber);
            this.panel1.Controls.Add(this.starter);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.buttonX2);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.buttonX1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(203, 187);
            this.panel1.TabIndex = 100;
            // 
            // ElectronicDragConnectionFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(203, 230);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElectronicDragConnectionFlow";
            this.Text = "Drag and Connect";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ElectronicDragConnectionFlow_FormClosed);
            this.Load += new System.EventHandler(this.ElectronicDragConnectionFlow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.starter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delay)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private DevComponents.Editors.IntegerInput starter;
        private System.Windows.Forms.Label label2;
        private DevComponents.Editors.IntegerInput delay;
        private System.Windows.Forms.Button buttonOk;
        private DevComponents.DotNetBar.ButtonX buttonDetonatorDelete;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxShowHoleNumber;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
    }
}
