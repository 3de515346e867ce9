namespace WinFormsGraphicsDevice.Controles.Import
{
    partial class ImportTerrainInformation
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportTerrainInformation));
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
            this.checkBoxAddExtra = new System.Windows.Forms.CheckBox();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonReference = new System.Windows.Forms.Button();
            this.buttonCut = new DevComponents.DotNetBar.ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxCoordUnit = new System.Windows.Forms.ComboBox();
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
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.superTooltip1.SetSuperTooltip(this.dataGridView, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("dataGridView.SuperTooltip"))));
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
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
            this.buttonImport.SymbolColor = System.Drawing.Color.FromArgb(192, 64, 0);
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
            this.buttonSelectFile.SymbolColor = System.Drawing.Color.FromArgb(192, 64, 0);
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
            // checkBoxAddExtra
            // 
            resources.ApplyResources(this.checkBoxAddExtra, "checkBoxAddExtra");
            this.checkBoxAddExtra.Name = "checkBoxAddExtra";
            this.superTooltip1.SetSuperTooltip(this.checkBoxAddExtra, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("checkBoxAddExtra.SuperTooltip"))));
            this.checkBoxAddExtra.UseVisualStyleBackColor = true;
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
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonX1.SymbolSize = 12F;
            this.buttonX1.Tag = "x";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonReference
            // 
            resources.ApplyResources(this.buttonReference, "buttonReference");
            this.buttonReference.Name = "buttonReference";
            this.superTooltip1.SetSuperTooltip(this.buttonReference, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("buttonReference.SuperTooltip"))));
            this.buttonReference.UseVisualStyleBackColor = true;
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
            this.buttonCut.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonCut.SymbolSize = 12F;
            this.buttonCut.Tag = "x";
            this.buttonCut.Click += new System.EventHandler(this.buttonCut_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.superTooltip1.SetSuperTooltip(this.label1, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("label1.SuperTooltip"))));
            // 
            // comboBoxCoordUnit
            // 
            resources.ApplyResources(this.comboBoxCoordUnit, "comboBoxCoordUnit");
            this.comboBoxCoordUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCoordUnit.FormattingEnabled = true;
            this.comboBoxCoordUnit.Items.AddRange(new object[] {
            resources.GetString("comboBoxCoordUnit.Items"),
            resources.GetString("comboBoxCoordUnit.Items1")});
            this.comboBoxCoordUnit.Name = "comboBoxCoordUnit";
            this.superTooltip1.SetSuperTooltip(this.comboBoxCoordUnit, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("comboBoxCoordUnit.SuperTooltip"))));
            this.comboBoxCoordUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxCoordUnit_SelectedIndexChanged);
            // 
            // ImportTerrainInformation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button1;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxCoordUnit);
            this.Controls.Add(this.buttonCut);
            this.Controls.Add(this.buttonReference);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.checkBoxAddExtra);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.textBoxSeparator);
            this.Controls.Add(this.checkBoxUseSeparator);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ImportTerrainInformation";
            this.superTooltip1.SetSuperTooltip(this, ((DevComponents.DotNetBar.SuperTooltipInfo)(resources.GetObject("$this.SuperTooltip"))));
            this.Load += new System.EventHandler(this.ImportTerrainInformation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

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
        private System.Windows.Forms.CheckBox checkBoxAddExtra;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private System.Windows.Forms.Button buttonReference;
        private DevComponents.DotNetBar.ButtonX buttonCut;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxCoordUnit;
    }
}
