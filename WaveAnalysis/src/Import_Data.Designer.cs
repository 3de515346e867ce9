namespace WaveAnalysis
{
    partial class Import_Data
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
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(Import_Data));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.textBoxSeparator = new System.Windows.Forms.TextBox();
            this.checkBoxUseSeparator = new System.Windows.Forms.CheckBox();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize) (this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left |
                                      System.Windows.Forms.AnchorStyles.Right;
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.progressBar.Location = new System.Drawing.Point(54, 348);
            this.progressBar.Margin = new System.Windows.Forms.Padding(6);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(908, 44);
            this.progressBar.TabIndex = 10;
            this.progressBar.Visible = false;
            // 
            // textBoxSeparator
            // 
            this.textBoxSeparator.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.textBoxSeparator.Enabled = false;
            this.textBoxSeparator.Location = new System.Drawing.Point(192, 722);
            this.textBoxSeparator.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxSeparator.MaxLength = 1;
            this.textBoxSeparator.Name = "textBoxSeparator";
            this.textBoxSeparator.Size = new System.Drawing.Size(37, 29);
            this.textBoxSeparator.TabIndex = 8;
            this.textBoxSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxSeparator.TextChanged += new System.EventHandler(this.textBoxSeparator_TextChanged);
            // 
            // checkBoxUseSeparator
            // 
            this.checkBoxUseSeparator.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxUseSeparator.AutoSize = true;
            this.checkBoxUseSeparator.Location = new System.Drawing.Point(16, 728);
            this.checkBoxUseSeparator.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxUseSeparator.Name = "checkBoxUseSeparator";
            this.checkBoxUseSeparator.Size = new System.Drawing.Size(160, 29);
            this.checkBoxUseSeparator.TabIndex = 7;
            this.checkBoxUseSeparator.Text = "";
            this.checkBoxUseSeparator.UseVisualStyleBackColor = true;
            this.checkBoxUseSeparator.CheckedChanged += new System.EventHandler(this.checkBoxUseSeparator_CheckedChanged);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                       System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(-2, -1);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(6);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(1020, 710);
            this.dataGridView.TabIndex = 9;
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(941, 735);
            this.button1.Margin = new System.Windows.Forms.Padding(6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(51, 42);
            this.button1.TabIndex = 12;
            this.button1.Text = "";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSelectFile.BackgroundImage = WaveAnalysis.Properties.Resources.openFile;
            this.buttonSelectFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonSelectFile.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonSelectFile.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightBlue;
            this.buttonSelectFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.buttonSelectFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.buttonSelectFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSelectFile.Location = new System.Drawing.Point(841, 722);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(79, 68);
            this.buttonSelectFile.TabIndex = 11;
            this.buttonSelectFile.UseVisualStyleBackColor = true;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonImport.BackgroundImage = WaveAnalysis.Properties.Resources.Import;
            this.buttonImport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonImport.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonImport.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightBlue;
            this.buttonImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.buttonImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.buttonImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonImport.Location = new System.Drawing.Point(926, 722);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(79, 68);
            this.buttonImport.TabIndex = 11;
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // Import_Data
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1017, 811);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.textBoxSeparator);
            this.Controls.Add(this.checkBoxUseSeparator);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.Name = "Import_Data";
            this.Text = "";
            this.Load += new System.EventHandler(this.Import_Data_Load);
            ((System.ComponentModel.ISupportInitialize) (this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.TextBox textBoxSeparator;
        private System.Windows.Forms.CheckBox checkBoxUseSeparator;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonSelectFile;
        private System.Windows.Forms.Button button1;
    }
}
