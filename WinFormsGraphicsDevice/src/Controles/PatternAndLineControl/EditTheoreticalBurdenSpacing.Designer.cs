namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    partial class EditTheoreticalBurdenSpacing
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.Editors.DoubleInput doubleInputSpacingTheoretical;
        private DevComponents.Editors.DoubleInput doubleInputBurdenTheoretical;
        private DevComponents.DotNetBar.LabelX labelX27;
        private DevComponents.DotNetBar.LabelX labelX26;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private DevComponents.Editors.DoubleInput doubleInputTheoreticalBenchHigh;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.CheckBox checkBox1;
        private DevComponents.Editors.DoubleInput doubleInput1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTheoreticalBurdenSpacing));
            this.doubleInputSpacingTheoretical = new DevComponents.Editors.DoubleInput();
            this.doubleInputBurdenTheoretical = new DevComponents.Editors.DoubleInput();
            this.labelX27 = new DevComponents.DotNetBar.LabelX();
            this.labelX26 = new DevComponents.DotNetBar.LabelX();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.doubleInputTheoreticalBenchHigh = new DevComponents.Editors.DoubleInput();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.doubleInput1 = new DevComponents.Editors.DoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputSpacingTheoretical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBurdenTheoretical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputTheoreticalBenchHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).BeginInit();
            this.SuspendLayout();
            // 
            // doubleInputSpacingTheoretical
            // 
            this.doubleInputSpacingTheoretical.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInputSpacingTheoretical.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputSpacingTheoretical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputSpacingTheoretical.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputSpacingTheoretical.ForeColor = System.Drawing.Color.Black;
            this.doubleInputSpacingTheoretical.Increment = 1D;
            this.doubleInputSpacingTheoretical.Location = new System.Drawing.Point(197, 82);
            this.doubleInputSpacingTheoretical.MaxValue = 100D;
            this.doubleInputSpacingTheoretical.MinValue = 0.1D;
            this.doubleInputSpacingTheoretical.Name = "doubleInputSpacingTheoretical";
            this.doubleInputSpacingTheoretical.ShowUpDown = true;
            this.doubleInputSpacingTheoretical.Size = new System.Drawing.Size(144, 29);
            this.doubleInputSpacingTheoretical.TabIndex = 1;
            this.doubleInputSpacingTheoretical.Value = 3D;
            // 
            // doubleInputBurdenTheoretical
            // 
            this.doubleInputBurdenTheoretical.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInputBurdenTheoretical.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputBurdenTheoretical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputBurdenTheoretical.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputBurdenTheoretical.ForeColor = System.Drawing.Color.Black;
            this.doubleInputBurdenTheoretical.Increment = 1D;
            this.doubleInputBurdenTheoretical.Location = new System.Drawing.Point(197, 32);
            this.doubleInputBurdenTheoretical.MaxValue = 100D;
            this.doubleInputBurdenTheoretical.MinValue = 0.1D;
            this.doubleInputBurdenTheoretical.Name = "doubleInputBurdenTheoretical";
            this.doubleInputBurdenTheoretical.ShowUpDown = true;
            this.doubleInputBurdenTheoretical.Size = new System.Drawing.Size(144, 29);
            this.doubleInputBurdenTheoretical.TabIndex = 0;
            this.doubleInputBurdenTheoretical.Value = 3D;
            // 
            // labelX27
            // 
            this.labelX27.AutoSize = true;
            // 
            // 
            // 
            this.labelX27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX27.ForeColor = System.Drawing.Color.DimGray;
            this.labelX27.Location = new System.Drawing.Point(44, 82);
            this.labelX27.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.labelX27.Name = "labelX27";
            this.labelX27.Size = new System.Drawing.Size(110, 24);
            this.labelX27.TabIndex = 18;
            this.labelX27.Text = "Spacing (m):";
            // 
            // labelX26
            // 
            this.labelX26.AutoSize = true;
            // 
            // 
            // 
            this.labelX26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX26.ForeColor = System.Drawing.Color.DimGray;
            this.labelX26.Location = new System.Drawing.Point(51, 32);
            this.labelX26.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.labelX26.Name = "labelX26";
            this.labelX26.Size = new System.Drawing.Size(103, 24);
            this.labelX26.TabIndex = 19;
            this.labelX26.Text = "Burden (m):";
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Location = new System.Drawing.Point(197, 236);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(147, 58);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Location = new System.Drawing.Point(40, 236);
            this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(147, 58);
            this.buttonCancelate.TabIndex = 5;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // doubleInputTheoreticalBenchHigh
            // 
            this.doubleInputTheoreticalBenchHigh.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInputTheoreticalBenchHigh.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputTheoreticalBenchHigh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputTheoreticalBenchHigh.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputTheoreticalBenchHigh.ForeColor = System.Drawing.Color.Black;
            this.doubleInputTheoreticalBenchHigh.Increment = 1D;
            this.doubleInputTheoreticalBenchHigh.Location = new System.Drawing.Point(197, 133);
            this.doubleInputTheoreticalBenchHigh.MaxValue = 100D;
            this.doubleInputTheoreticalBenchHigh.MinValue = 0.1D;
            this.doubleInputTheoreticalBenchHigh.Name = "doubleInputTheoreticalBenchHigh";
            this.doubleInputTheoreticalBenchHigh.ShowUpDown = true;
            this.doubleInputTheoreticalBenchHigh.Size = new System.Drawing.Size(144, 29);
            this.doubleInputTheoreticalBenchHigh.TabIndex = 2;
            this.doubleInputTheoreticalBenchHigh.Value = 3D;
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.DimGray;
            this.labelX1.Location = new System.Drawing.Point(15, 133);
            this.labelX1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(139, 24);
            this.labelX1.TabIndex = 21;
            this.labelX1.Text = "Bench High (m):";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(40, 185);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(111, 29);
            this.checkBox1.TabIndex = 22;
            this.checkBox1.Text = "Volume:";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // doubleInput1
            // 
            this.doubleInput1.AllowEmptyState = false;
            // 
            // 
            // 
            this.doubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput1.Enabled = false;
            this.doubleInput1.ForeColor = System.Drawing.Color.Black;
            this.doubleInput1.Increment = 1D;
            this.doubleInput1.Location = new System.Drawing.Point(197, 185);
            this.doubleInput1.MaxValue = 10000000D;
            this.doubleInput1.MinValue = 0D;
            this.doubleInput1.Name = "doubleInput1";
            this.doubleInput1.ShowUpDown = true;
            this.doubleInput1.Size = new System.Drawing.Size(144, 29);
            this.doubleInput1.TabIndex = 3;
            // 
            // EditTheoreticalBurdenSpacing
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new System.Drawing.Size(380, 319);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.doubleInput1);
            this.Controls.Add(this.doubleInputTheoreticalBenchHigh);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.doubleInputSpacingTheoretical);
            this.Controls.Add(this.doubleInputBurdenTheoretical);
            this.Controls.Add(this.labelX27);
            this.Controls.Add(this.labelX26);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditTheoreticalBurdenSpacing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Theoretical Information";
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputSpacingTheoretical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBurdenTheoretical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputTheoreticalBenchHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
