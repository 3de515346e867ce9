namespace WinFormsGraphicsDevice.Controles.Fragmentation
{
    partial class addFragmentation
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
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.textBoxFragmentationName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label14 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Location = new System.Drawing.Point(148, 38);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 26);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Location = new System.Drawing.Point(57, 38);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(85, 26);
            this.buttonCancelate.TabIndex = 5;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // textBoxFragmentationName
            // 
            this.textBoxFragmentationName.BackColor = System.Drawing.Color.White;
            this.textBoxFragmentationName.Border.Class = "TextBoxBorder";
            this.textBoxFragmentationName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxFragmentationName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxFragmentationName.ForeColor = System.Drawing.Color.Black;
            this.textBoxFragmentationName.Location = new System.Drawing.Point(56, 12);
            this.textBoxFragmentationName.MaxLength = 100;
            this.textBoxFragmentationName.Name = "textBoxFragmentationName";
            this.textBoxFragmentationName.PreventEnterBeep = true;
            this.textBoxFragmentationName.Size = new System.Drawing.Size(177, 20);
            this.textBoxFragmentationName.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(38, 13);
            this.label14.TabIndex = 48;
            this.label14.Text = "Name:";
            // 
            // addFragmentation
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new System.Drawing.Size(243, 74);
            this.Controls.Add(this.textBoxFragmentationName);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "addFragmentation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxFragmentationName;
        private System.Windows.Forms.Label label14;
    }
}
