namespace WinFormsGraphicsDevice.Controles.Import
{
    partial class ImportTerrainLaser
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportTerrainLaser));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonImport = new DevComponents.DotNetBar.ButtonX();
            this.buttonSelectFile = new DevComponents.DotNetBar.ButtonX();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.button1 = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.holeOffSet = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAddExtra = new System.Windows.Forms.CheckBox();
            this.switchButton1 = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.buttonReference = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.holeOffSet)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.superTooltip1.SetSuperTooltip(this.dataGridView, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("dataGridView.SuperTooltip"))));
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.progressBar.Name = "progressBar";
            this.superTooltip1.SetSuperTooltip(this.progressBar, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("progressBar.SuperTooltip"))));
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonImport.ColorTable = DevComponents.DotNetBar.eButtonColor.White;
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.superTooltip1.SetSuperTooltip(this.buttonImport, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonImport.SuperTooltip"), resources.GetString("buttonImport.SuperTooltip1"), resources.GetString("buttonImport.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.Import, global::WinFormsGraphicsDevice.Properties.Resources.logo_horozintal_fullcolo, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonImport.SuperTooltip3")))));
            this.buttonImport.Symbol = "\uF01A";
            this.buttonImport.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonImport.SymbolSize = 24F;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonSelectFile
            // 
            resources.ApplyResources(this.buttonSelectFile, "buttonSelectFile");
            this.buttonSelectFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSelectFile.ColorTable = DevComponents.DotNetBar.eButtonColor.White;
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.superTooltip1.SetSuperTooltip(this.buttonSelectFile, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonSelectFile.SuperTooltip"), resources.GetString("buttonSelectFile.SuperTooltip1"), resources.GetString("buttonSelectFile.SuperTooltip2"), global::WinFormsGraphicsDevice.Properties.Resources.openFile, ((System.Drawing.Image)(resources.GetObject("buttonSelectFile.SuperTooltip3"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonSelectFile.SuperTooltip4")))));
            this.buttonSelectFile.Symbol = "\uF07C";
            this.buttonSelectFile.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonSelectFile.SymbolSize = 25F;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // superTooltip1
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // buttonX1
            // 
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.White;
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.superTooltip1.SetSuperTooltip(this.buttonX1, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonX1.SuperTooltip"), resources.GetString("buttonX1.SuperTooltip1"), resources.GetString("buttonX1.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("buttonX1.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("buttonX1.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonX1.SuperTooltip5")))));
            this.buttonX1.Symbol = "\uF05A";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonX1.SymbolSize = 25F;
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonX2
            // 
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.White;
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.superTooltip1.SetSuperTooltip(this.buttonX2, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("buttonX2.SuperTooltip"), resources.GetString("buttonX2.SuperTooltip1"), resources.GetString("buttonX2.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("buttonX2.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("buttonX2.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("buttonX2.SuperTooltip5")))));
            this.buttonX2.Symbol = "57544";
            this.buttonX2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonX2.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonX2.SymbolSize = 23F;
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Name = "button1";
            this.superTooltip1.SetSuperTooltip(this.button1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("button1.SuperTooltip"))));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.superTooltip1.SetSuperTooltip(this.checkBox1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("checkBox1.SuperTooltip"))));
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.superTooltip1.SetSuperTooltip(this.label1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("label1.SuperTooltip"))));
            // 
            // holeOffSet
            // 
            resources.ApplyResources(this.holeOffSet, "holeOffSet");
            this.holeOffSet.DecimalPlaces = 2;
            this.holeOffSet.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.holeOffSet.Name = "holeOffSet";
            this.superTooltip1.SetSuperTooltip(this.holeOffSet, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("holeOffSet.SuperTooltip"))));
            // 
            // checkBoxAddExtra
            // 
            resources.ApplyResources(this.checkBoxAddExtra, "checkBoxAddExtra");
            this.checkBoxAddExtra.Name = "checkBoxAddExtra";
            this.superTooltip1.SetSuperTooltip(this.checkBoxAddExtra, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("checkBoxAddExtra.SuperTooltip"))));
            this.checkBoxAddExtra.UseVisualStyleBackColor = true;
            // 
            // switchButton1
            // 
            resources.ApplyResources(this.switchButton1, "switchButton1");
            // 
            // 
            // 
            this.switchButton1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.switchButton1.Name = "switchButton1";
            this.switchButton1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.superTooltip1.SetSuperTooltip(this.switchButton1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("switchButton1.SuperTooltip"))));
            this.switchButton1.Value = true;
            this.switchButton1.ValueObject = "Y";
            this.switchButton1.ValueChanged += new System.EventHandler(this.switchButton1_ValueChanged);
            // 
            // buttonX3
            // 
            resources.ApplyResources(this.buttonX3, "buttonX3");
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.White;
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.superTooltip1.SetSuperTooltip(this.buttonX3, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("buttonX3.SuperTooltip"))));
            this.buttonX3.Symbol = "\uF0D0";
            this.buttonX3.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX3.SymbolSize = 12F;
            this.buttonX3.Tag = "x";
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // buttonReference
            // 
            resources.ApplyResources(this.buttonReference, "buttonReference");
            this.buttonReference.Name = "buttonReference";
            this.superTooltip1.SetSuperTooltip(this.buttonReference, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("buttonReference.SuperTooltip"))));
            this.buttonReference.UseVisualStyleBackColor = true;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
            // 
            // ImportTerrainLaser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button1;
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.buttonReference);
            this.Controls.Add(this.buttonX3);
            this.Controls.Add(this.switchButton1);
            this.Controls.Add(this.checkBoxAddExtra);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.holeOffSet);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ImportTerrainLaser";
            this.superTooltip1.SetSuperTooltip(this, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("$this.SuperTooltip"))));
            this.Load += new System.EventHandler(this.ImportTerrainLaser_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.holeOffSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public System.Windows.Forms.DataGridView dataGridView;


        private System.Windows.Forms.ProgressBar progressBar;
        private DevComponents.DotNetBar.ButtonX buttonImport;

        private DevComponents.DotNetBar.ButtonX buttonSelectFile;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox checkBox1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown holeOffSet;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private System.Windows.Forms.CheckBox checkBoxAddExtra;
        private DevComponents.DotNetBar.Controls.SwitchButton switchButton1;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private System.Windows.Forms.Button buttonReference;
    }
}
