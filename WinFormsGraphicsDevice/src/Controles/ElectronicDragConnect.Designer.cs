namespace WinFormsGraphicsDevice.Controles
{
    partial class ElectronicDragConnect
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElectronicDragConnect));
            this.label2 = new System.Windows.Forms.Label();
            this.delay = new DevComponents.Editors.IntegerInput();
            this.label1 = new System.Windows.Forms.Label();
            this.starter = new DevComponents.Editors.IntegerInput();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.automatically = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.delay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.starter)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(97, 30);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 25);
            this.label2.TabIndex = 84;
            this.label2.Text = "Delay (ms):";
            // 
            // delay
            // 
            this.delay.AllowEmptyState = false;
            // 
            // 
            // 
            this.delay.BackgroundStyle.Class = "DateTimeInputBackground";
            this.delay.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.delay.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.delay.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            this.delay.Location = new System.Drawing.Point(222, 29);
            this.delay.Margin = new System.Windows.Forms.Padding(6);
            this.delay.MaxValue = 10000;
            this.delay.MinValue = 0;
            this.delay.Name = "delay";
            this.delay.ShowUpDown = true;
            this.delay.Size = new System.Drawing.Size(121, 29);
            this.delay.TabIndex = 83;
            this.delay.Value = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(48, 77);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 25);
            this.label1.TabIndex = 86;
            this.label1.Text = "Starter time (ms):";
            // 
            // starter
            // 
            this.starter.AllowEmptyState = false;
            // 
            // 
            // 
            this.starter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.starter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.starter.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.starter.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            this.starter.Location = new System.Drawing.Point(222, 76);
            this.starter.Margin = new System.Windows.Forms.Padding(6);
            this.starter.MaxValue = 10000;
            this.starter.MinValue = 0;
            this.starter.Name = "starter";
            this.starter.ShowUpDown = true;
            this.starter.Size = new System.Drawing.Size(121, 29);
            this.starter.TabIndex = 85;
            this.starter.ValueChanged += new System.EventHandler(this.starter_ValueChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Location = new System.Drawing.Point(213, 180);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(156, 48);
            this.buttonOk.TabIndex = 88;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Location = new System.Drawing.Point(47, 180);
            this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(156, 48);
            this.buttonCancelate.TabIndex = 87;
            this.buttonCancelate.Text = "Close";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(198, 127);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(145, 29);
            this.checkBox1.TabIndex = 89;
            this.checkBox1.Text = "Select Node";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // automatically
            // 
            this.automatically.AutoSize = true;
            this.automatically.Location = new System.Drawing.Point(30, 127);
            this.automatically.Name = "automatically";
            this.automatically.Size = new System.Drawing.Size(154, 29);
            this.automatically.TabIndex = 90;
            this.automatically.Text = "Automatically";
            this.automatically.UseVisualStyleBackColor = true;
            this.automatically.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // ElectronicDragConnect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 250);
            this.Controls.Add(this.automatically);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.starter);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.delay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElectronicDragConnect";
            this.Text = "Drag Connect";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ElectronicDragConnect_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ElectronicDragConnect_FormClosed);
            this.Load += new System.EventHandler(this.ElectronicDragConnect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.delay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.starter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private DevComponents.Editors.IntegerInput delay;
        private System.Windows.Forms.Label label1;
        private DevComponents.Editors.IntegerInput starter;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox automatically;
    }
}
