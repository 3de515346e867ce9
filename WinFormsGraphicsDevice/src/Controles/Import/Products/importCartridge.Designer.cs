#nullable disable
namespace WinFormsGraphicsDevice.Controles.Import.Products
{
    partial class importCartridge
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
            this.m_imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.checkBoxUseSeparator = new System.Windows.Forms.CheckBox();
            this.textBoxSeparator = new System.Windows.Forms.TextBox();
            this.checkBoxHeadersName = new System.Windows.Forms.CheckBox();
            this.timerForBackGrounDataGrid = new System.Windows.Forms.Timer(this.components);
            this.buttonImport = new DevComponents.DotNetBar.ButtonX();
            this.buttonSelectFile = new DevComponents.DotNetBar.ButtonX();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_imageListTreeView
            // 
            this.m_imageListTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.m_imageListTreeView.ImageSize = new System.Drawing.Size(16, 16);
            this.m_imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(575, 385);
            this.dataGridView.TabIndex = 5;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.progressBar.Location = new System.Drawing.Point(79, 159);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(417, 24);
            this.progressBar.TabIndex = 6;
            this.progressBar.Visible = false;
            // 
            // checkBoxUseSeparator
            // 
            this.checkBoxUseSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxUseSeparator.AutoSize = true;
            this.checkBoxUseSeparator.Location = new System.Drawing.Point(12, 402);
            this.checkBoxUseSeparator.Name = "checkBoxUseSeparator";
            this.checkBoxUseSeparator.Size = new System.Drawing.Size(92, 17);
            this.checkBoxUseSeparator.TabIndex = 2;
            this.checkBoxUseSeparator.Text = "Use separator";
            this.checkBoxUseSeparator.UseVisualStyleBackColor = true;
            this.checkBoxUseSeparator.CheckedChanged += new System.EventHandler(this.checkBoxUseSeparator_CheckedChanged);
            // 
            // textBoxSeparator
            // 
            this.textBoxSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxSeparator.Enabled = false;
            this.textBoxSeparator.Location = new System.Drawing.Point(108, 400);
            this.textBoxSeparator.MaxLength = 1;
            this.textBoxSeparator.Name = "textBoxSeparator";
            this.textBoxSeparator.Size = new System.Drawing.Size(22, 20);
            this.textBoxSeparator.TabIndex = 3;
            this.textBoxSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxSeparator.TextChanged += new System.EventHandler(this.textBoxSeparator_TextChanged);
            // 
            // checkBoxHeadersName
            // 
            this.checkBoxHeadersName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxHeadersName.AutoSize = true;
            this.checkBoxHeadersName.Location = new System.Drawing.Point(149, 402);
            this.checkBoxHeadersName.Name = "checkBoxHeadersName";
            this.checkBoxHeadersName.Size = new System.Drawing.Size(97, 17);
            this.checkBoxHeadersName.TabIndex = 4;
            this.checkBoxHeadersName.Text = "Headers Name";
            this.checkBoxHeadersName.UseVisualStyleBackColor = true;
            this.checkBoxHeadersName.CheckedChanged += new System.EventHandler(this.checkBoxHeadersName_CheckedChanged);
            // 
            // buttonImport
            // 
            this.buttonImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonImport.Location = new System.Drawing.Point(519, 391);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(43, 37);
            this.buttonImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTooltip1.SetSuperTooltip(this.buttonImport, new DevComponents.DotNetBar.SuperTooltipInfo("Import the coordinates", "", "Click here in order to import your cartridges.", global::WinFormsGraphicsDevice.Properties.Resources.Import, global::WinFormsGraphicsDevice.Properties.Resources.logo_horozintal_fullcolo, DevComponents.DotNetBar.eTooltipColor.Gray));
            this.buttonImport.Symbol = "\uF01A";
            this.buttonImport.SymbolColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.buttonImport.SymbolSize = 24F;
            this.buttonImport.TabIndex = 1;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSelectFile.Location = new System.Drawing.Point(470, 391);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(43, 37);
            this.buttonSelectFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTooltip1.SetSuperTooltip(this.buttonSelectFile, new DevComponents.DotNetBar.SuperTooltipInfo("Open File", "", "Select a file in order to import the XYZ coordinates", global::WinFormsGraphicsDevice.Properties.Resources.openFile, null, DevComponents.DotNetBar.eTooltipColor.Gray));
            this.buttonSelectFile.Symbol = "\uF07C";
            this.buttonSelectFile.SymbolColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.buttonSelectFile.SymbolSize = 25F;
            this.buttonSelectFile.TabIndex = 0;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(476, 398);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(28, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // importCartridge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(574, 440);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.checkBoxHeadersName);
            this.Controls.Add(this.textBoxSeparator);
            this.Controls.Add(this.checkBoxUseSeparator);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "importCartridge";
            this.Text = "Import Data";
            this.Load += new System.EventHandler(this.importDetonators_Load);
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
        private System.Windows.Forms.CheckBox checkBoxHeadersName;
        private System.Windows.Forms.Timer timerForBackGrounDataGrid;
        private DevComponents.DotNetBar.ButtonX buttonImport;
        private DevComponents.DotNetBar.ButtonX buttonSelectFile;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.Button button1;
    }
}
