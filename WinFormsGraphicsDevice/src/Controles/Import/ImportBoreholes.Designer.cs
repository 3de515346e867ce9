namespace WinFormsGraphicsDevice.Controles.Import
{
    partial class ImportBoreholes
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportBoreholes));
            this.m_imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.checkBoxUseSeparator = new System.Windows.Forms.CheckBox();
            this.textBoxSeparator = new System.Windows.Forms.TextBox();
            this.timerForBackGrounDataGrid = new System.Windows.Forms.Timer(this.components);
            this.buttonImport = new DevComponents.DotNetBar.ButtonX();
            this.buttonSelectFile = new DevComponents.DotNetBar.ButtonX();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.button1 = new System.Windows.Forms.Button();
            this.comboBoxDiameterUnit = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonMetricAndImperial = new DevComponents.DotNetBar.ButtonX();
            this.useImperial = new System.Windows.Forms.CheckBox();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonCut = new DevComponents.DotNetBar.ButtonX();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxCollarUnit = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_imageListTreeView
            // 
            this.m_imageListTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_imageListTreeView, "m_imageListTreeView");
            this.m_imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dataGridView
            // 
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.superTooltip1.SetSuperTooltip(this.dataGridView, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("dataGridView.SuperTooltip"))));
            this.dataGridView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.dataGridView_PreviewKeyDown);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.progressBar.Name = "progressBar";
            this.superTooltip1.SetSuperTooltip(this.progressBar, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("progressBar.SuperTooltip"))));
            // 
            // checkBoxUseSeparator
            // 
            resources.ApplyResources(this.checkBoxUseSeparator, "checkBoxUseSeparator");
            this.checkBoxUseSeparator.Name = "checkBoxUseSeparator";
            this.superTooltip1.SetSuperTooltip(this.checkBoxUseSeparator, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("checkBoxUseSeparator.SuperTooltip"))));
            this.checkBoxUseSeparator.UseVisualStyleBackColor = true;
            this.checkBoxUseSeparator.CheckedChanged += new System.EventHandler(this.checkBoxUseSeparator_CheckedChanged);
            // 
            // textBoxSeparator
            // 
            resources.ApplyResources(this.textBoxSeparator, "textBoxSeparator");
            this.textBoxSeparator.Name = "textBoxSeparator";
            this.superTooltip1.SetSuperTooltip(this.textBoxSeparator, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("textBoxSeparator.SuperTooltip"))));
            this.textBoxSeparator.TextChanged += new System.EventHandler(this.textBoxSeparator_TextChanged);
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            this.buttonSelectFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Name = "button1";
            this.superTooltip1.SetSuperTooltip(this.button1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("button1.SuperTooltip"))));
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBoxDiameterUnit
            // 
            resources.ApplyResources(this.comboBoxDiameterUnit, "comboBoxDiameterUnit");
            this.comboBoxDiameterUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDiameterUnit.FormattingEnabled = true;
            this.comboBoxDiameterUnit.Items.AddRange(new object[] {
            resources.GetString("comboBoxDiameterUnit.Items"),
            resources.GetString("comboBoxDiameterUnit.Items1"),
            resources.GetString("comboBoxDiameterUnit.Items2"),
            resources.GetString("comboBoxDiameterUnit.Items3")});
            this.comboBoxDiameterUnit.Name = "comboBoxDiameterUnit";
            this.superTooltip1.SetSuperTooltip(this.comboBoxDiameterUnit, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("comboBoxDiameterUnit.SuperTooltip"))));
            this.comboBoxDiameterUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxDiameterUnit_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.superTooltip1.SetSuperTooltip(this.label1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("label1.SuperTooltip"))));
            // 
            // buttonMetricAndImperial
            // 
            resources.ApplyResources(this.buttonMetricAndImperial, "buttonMetricAndImperial");
            this.buttonMetricAndImperial.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonMetricAndImperial.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonMetricAndImperial.Name = "buttonMetricAndImperial";
            this.buttonMetricAndImperial.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTooltip1.SetSuperTooltip(this.buttonMetricAndImperial, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("buttonMetricAndImperial.SuperTooltip"))));
            this.buttonMetricAndImperial.Symbol = "\uF059";
            this.buttonMetricAndImperial.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonMetricAndImperial.SymbolSize = 12F;
            this.buttonMetricAndImperial.Tag = "x";
            this.buttonMetricAndImperial.Click += new System.EventHandler(this.buttonMetricAndImperial_Click);
            // 
            // useImperial
            // 
            resources.ApplyResources(this.useImperial, "useImperial");
            this.useImperial.Name = "useImperial";
            this.superTooltip1.SetSuperTooltip(this.useImperial, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("useImperial.SuperTooltip"))));
            this.useImperial.UseVisualStyleBackColor = true;
            // 
            // buttonX1
            // 
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTooltip1.SetSuperTooltip(this.buttonX1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("buttonX1.SuperTooltip"))));
            this.buttonX1.Symbol = "\uF0D0";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX1.SymbolSize = 12F;
            this.buttonX1.Tag = "x";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonCut
            // 
            resources.ApplyResources(this.buttonCut, "buttonCut");
            this.buttonCut.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCut.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCut.Name = "buttonCut";
            this.buttonCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTooltip1.SetSuperTooltip(this.buttonCut, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("buttonCut.SuperTooltip"))));
            this.buttonCut.Symbol = "\uF0C4";
            this.buttonCut.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonCut.SymbolSize = 12F;
            this.buttonCut.Tag = "x";
            this.buttonCut.Click += new System.EventHandler(this.buttonCut_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.superTooltip1.SetSuperTooltip(this.label2, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("label2.SuperTooltip"))));
            // 
            // comboBoxCollarUnit
            // 
            resources.ApplyResources(this.comboBoxCollarUnit, "comboBoxCollarUnit");
            this.comboBoxCollarUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCollarUnit.FormattingEnabled = true;
            this.comboBoxCollarUnit.Items.AddRange(new object[] {
            resources.GetString("comboBoxCollarUnit.Items"),
            resources.GetString("comboBoxCollarUnit.Items1")});
            this.comboBoxCollarUnit.Name = "comboBoxCollarUnit";
            this.superTooltip1.SetSuperTooltip(this.comboBoxCollarUnit, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("comboBoxCollarUnit.SuperTooltip"))));
            this.comboBoxCollarUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxCollarUnit_SelectedIndexChanged);
            // 
            // ImportBoreholes
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button1;
            this.Controls.Add(this.comboBoxCollarUnit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonCut);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonMetricAndImperial);
            this.Controls.Add(this.useImperial);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDiameterUnit);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.textBoxSeparator);
            this.Controls.Add(this.checkBoxUseSeparator);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.dataGridView);
            this.Name = "ImportBoreholes";
            this.superTooltip1.SetSuperTooltip(this, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("$this.SuperTooltip"))));
            this.Load += new System.EventHandler(this.ImportBoreholes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList m_imageListTreeView;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.CheckBox checkBoxUseSeparator;
        private System.Windows.Forms.TextBox textBoxSeparator;
        private System.Windows.Forms.Timer timerForBackGrounDataGrid;
        private DevComponents.DotNetBar.ButtonX buttonImport;
        private DevComponents.DotNetBar.ButtonX buttonSelectFile;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboBoxDiameterUnit;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.ButtonX buttonMetricAndImperial;
        private System.Windows.Forms.CheckBox useImperial;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonCut;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxCollarUnit;
    }
}
