namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    partial class BullEyeView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BullEyeView));
            this.SuspendLayout();
            // 
            // BullEyeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 461);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(777, 445);
            this.Name = "BullEyeView";
            this.Text = "DP/DQ Analysis";
            this.Load += new System.EventHandler(this.BullEyeView_Load);
            this.ResumeLayout(false);
        }
    }
}
