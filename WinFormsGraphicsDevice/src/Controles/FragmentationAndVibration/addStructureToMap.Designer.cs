namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    partial class addStructureToMap
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NumericUpDown numericUpDown4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDown3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxFragmentationName;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addStructureToMap));
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxFragmentationName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label14 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.colorPickerButton1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownAcceleration = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownFrequency = new System.Windows.Forms.NumericUpDown();
            this.correctionX = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.correctionY = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.basedG = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAcceleration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionY)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.DecimalPlaces = 6;
            this.numericUpDown4.Increment = new decimal(new int[] { 1, 0, 0, 393216 });
            resources.ApplyResources(this.numericUpDown4, "numericUpDown4");
            this.numericUpDown4.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numericUpDown4.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown4_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.DecimalPlaces = 6;
            this.numericUpDown3.Increment = new decimal(new int[] { 1, 0, 0, 393216 });
            resources.ApplyResources(this.numericUpDown3, "numericUpDown3");
            this.numericUpDown3.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numericUpDown3.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.ValueChanged += new System.EventHandler(this.numericUpDown3_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.DecimalPlaces = 3;
            resources.ApplyResources(this.numericUpDown2, "numericUpDown2");
            this.numericUpDown2.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numericUpDown2.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DecimalPlaces = 3;
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxFragmentationName
            // 
            this.textBoxFragmentationName.BackColor = System.Drawing.Color.White;
            this.textBoxFragmentationName.Border.Class = "TextBoxBorder";
            this.textBoxFragmentationName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxFragmentationName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxFragmentationName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxFragmentationName, "textBoxFragmentationName");
            this.textBoxFragmentationName.Name = "textBoxFragmentationName";
            this.textBoxFragmentationName.PreventEnterBeep = true;
            this.textBoxFragmentationName.TextChanged += new System.EventHandler(this.textBoxFragmentationName_TextChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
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
            // numericUpDown5
            // 
            this.numericUpDown5.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDown5, "numericUpDown5");
            this.numericUpDown5.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numericUpDown5.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDown5.Name = "numericUpDown5";
            this.numericUpDown5.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown5.ValueChanged += new System.EventHandler(this.numericUpDown5_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // colorPickerButton1
            // 
            this.colorPickerButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton1.Image = ((System.Drawing.Image)(resources.GetObject("colorPickerButton1.Image")));
            resources.ApplyResources(this.colorPickerButton1, "colorPickerButton1");
            this.colorPickerButton1.Name = "colorPickerButton1";
            this.colorPickerButton1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorPickerButton1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerButton1.SelectedColorChanged += new System.EventHandler(this.colorPickerButton1_SelectedColorChanged);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numericUpDownAcceleration
            // 
            this.numericUpDownAcceleration.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDownAcceleration, "numericUpDownAcceleration");
            this.numericUpDownAcceleration.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownAcceleration.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownAcceleration.Name = "numericUpDownAcceleration";
            this.numericUpDownAcceleration.Value = new decimal(new int[] { 200, 0, 0, 0 });
            this.numericUpDownAcceleration.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // numericUpDownFrequency
            // 
            this.numericUpDownFrequency.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDownFrequency, "numericUpDownFrequency");
            this.numericUpDownFrequency.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownFrequency.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownFrequency.Name = "numericUpDownFrequency";
            this.numericUpDownFrequency.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownFrequency.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
            // 
            // correctionX
            // 
            this.correctionX.DecimalPlaces = 3;
            resources.ApplyResources(this.correctionX, "correctionX");
            this.correctionX.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.correctionX.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.correctionX.Name = "correctionX";
            this.correctionX.ValueChanged += new System.EventHandler(this.correctionX_ValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // correctionY
            // 
            this.correctionY.DecimalPlaces = 3;
            resources.ApplyResources(this.correctionY, "correctionY");
            this.correctionY.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.correctionY.Minimum = new decimal(new int[] { 10000000, 0, 0, -2147483648 });
            this.correctionY.Name = "correctionY";
            this.correctionY.ValueChanged += new System.EventHandler(this.correctionY_ValueChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // basedG
            // 
            resources.ApplyResources(this.basedG, "basedG");
            this.basedG.Name = "basedG";
            this.basedG.UseVisualStyleBackColor = true;
            // 
            // addStructureToMap
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.Controls.Add(this.basedG);
            this.Controls.Add(this.correctionY);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.correctionX);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.colorPickerButton1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numericUpDown5);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.textBoxFragmentationName);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.numericUpDown4);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numericUpDown3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericUpDownFrequency);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.numericUpDownAcceleration);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numericUpDown2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "addStructureToMap";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.addStructureToMap_FormClosed);
            this.Load += new System.EventHandler(this.addStructureToMap_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAcceleration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.correctionY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
