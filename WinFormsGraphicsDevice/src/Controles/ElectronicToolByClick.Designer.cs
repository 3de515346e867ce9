namespace WinFormsGraphicsDevice.Controles
{
    partial class ElectronicToolByClick
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElectronicToolByClick));
            this.label1 = new System.Windows.Forms.Label();
            this.actualTime = new DevComponents.Editors.IntegerInput();
            this.step = new DevComponents.Editors.IntegerInput();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.actualTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.step)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 38);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 25);
            this.label1.TabIndex = 80;
            this.label1.Text = "Actual Time (ms):";
            // 
            // actualTime
            // 
            this.actualTime.AllowEmptyState = false;
            // 
            // 
            // 
            this.actualTime.BackgroundStyle.Class = "DateTimeInputBackground";
            this.actualTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.actualTime.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.actualTime.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.actualTime.Location = new System.Drawing.Point(202, 38);
            this.actualTime.Margin = new System.Windows.Forms.Padding(6);
            this.actualTime.MaxValue = 1000000;
            this.actualTime.MinValue = 0;
            this.actualTime.Name = "actualTime";
            this.actualTime.ShowUpDown = true;
            this.actualTime.Size = new System.Drawing.Size(121, 29);
            this.actualTime.TabIndex = 79;
            // 
            // step
            // 
            this.step.AllowEmptyState = false;
            // 
            // 
            // 
            this.step.BackgroundStyle.Class = "DateTimeInputBackground";
            this.step.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.step.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.step.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.step.Location = new System.Drawing.Point(202, 84);
            this.step.Margin = new System.Windows.Forms.Padding(6);
            this.step.MaxValue = 10000;
            this.step.MinValue = 0;
            this.step.Name = "step";
            this.step.ShowUpDown = true;
            this.step.Size = new System.Drawing.Size(121, 29);
            this.step.TabIndex = 78;
            this.step.Value = 15;
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Location = new System.Drawing.Point(183, 154);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(156, 48);
            this.buttonOk.TabIndex = 82;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Location = new System.Drawing.Point(17, 154);
            this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(156, 48);
            this.buttonCancelate.TabIndex = 81;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(86, 84);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 25);
            this.label2.TabIndex = 80;
            this.label2.Text = "Step (ms):";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(348, -14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(278, 264);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 83;
            this.pictureBox1.TabStop = false;
            // 
            // ElectronicToolByClick
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new System.Drawing.Size(641, 234);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.actualTime);
            this.Controls.Add(this.step);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElectronicToolByClick";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "By Click";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ElectronicToolByClick_FormClosed);
            this.Load += new System.EventHandler(this.ElectronicToolByClick_Load);
            ((System.ComponentModel.ISupportInitialize)(this.actualTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.step)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private DevComponents.Editors.IntegerInput actualTime;
        private DevComponents.Editors.IntegerInput step;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
