namespace WinFormsGraphicsDevice.Controles
{
    partial class ChargeSelective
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
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonAddDetonator = new DevComponents.DotNetBar.ButtonX();
            this.buttonDetonatorDelete = new DevComponents.DotNetBar.ButtonX();
            this.panelBorehole = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(272, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select Explosive using length:";
            // 
            // buttonOK
            // 
            this.buttonOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOK.Location = new System.Drawing.Point(714, 463);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(6);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(169, 46);
            this.buttonOK.TabIndex = 26;
            this.buttonOK.Text = "Apply Rules";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // button1
            // 
            this.button1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.button1.Location = new System.Drawing.Point(533, 463);
            this.button1.Margin = new System.Windows.Forms.Padding(6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(169, 46);
            this.button1.TabIndex = 26;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column3,
            this.Column2});
            this.dataGridView1.Location = new System.Drawing.Point(12, 61);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 31;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(783, 387);
            this.dataGridView1.TabIndex = 27;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "From";
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "To";
            this.Column3.Name = "Column3";
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.FillWeight = 200F;
            this.Column2.HeaderText = "Charge Rule";
            this.Column2.Name = "Column2";
            // 
            // buttonAddDetonator
            // 
            this.buttonAddDetonator.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAddDetonator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAddDetonator.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonAddDetonator.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonAddDetonator.Location = new System.Drawing.Point(72, 457);
            this.buttonAddDetonator.Margin = new System.Windows.Forms.Padding(6);
            this.buttonAddDetonator.Name = "buttonAddDetonator";
            this.buttonAddDetonator.Size = new System.Drawing.Size(48, 52);
            this.buttonAddDetonator.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonAddDetonator.Symbol = "\uF067";
            this.buttonAddDetonator.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonAddDetonator.TabIndex = 28;
            this.buttonAddDetonator.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonAddDetonator.Tooltip = "Add row";
            this.buttonAddDetonator.Click += new System.EventHandler(this.buttonAddDetonator_Click);
            // 
            // buttonDetonatorDelete
            // 
            this.buttonDetonatorDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDetonatorDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDetonatorDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonDetonatorDelete.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonDetonatorDelete.Location = new System.Drawing.Point(12, 457);
            this.buttonDetonatorDelete.Margin = new System.Windows.Forms.Padding(6);
            this.buttonDetonatorDelete.Name = "buttonDetonatorDelete";
            this.buttonDetonatorDelete.Size = new System.Drawing.Size(48, 52);
            this.buttonDetonatorDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonDetonatorDelete.Symbol = "\uF00D";
            this.buttonDetonatorDelete.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonDetonatorDelete.TabIndex = 29;
            this.buttonDetonatorDelete.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonDetonatorDelete.Tooltip = "Remove last row";
            this.buttonDetonatorDelete.Click += new System.EventHandler(this.buttonDetonatorDelete_Click);
            // 
            // panelBorehole
            // 
            this.panelBorehole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBorehole.BackColor = System.Drawing.Color.White;
            this.panelBorehole.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBorehole.Location = new System.Drawing.Point(810, 20);
            this.panelBorehole.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.panelBorehole.Name = "panelBorehole";
            this.panelBorehole.Size = new System.Drawing.Size(73, 431);
            this.panelBorehole.TabIndex = 30;
            this.panelBorehole.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBorehole_Paint);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(738, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 25);
            this.label2.TabIndex = 0;
            this.label2.Text = "Rule:";
            // 
            // ChargeSelective
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(897, 524);
            this.Controls.Add(this.panelBorehole);
            this.Controls.Add(this.buttonAddDetonator);
            this.Controls.Add(this.buttonDetonatorDelete);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChargeSelective";
            this.Text = "Selective charge rule";
            this.Load += new System.EventHandler(this.ChargeSelective_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private DevComponents.DotNetBar.ButtonX buttonAddDetonator;
        private DevComponents.DotNetBar.ButtonX buttonDetonatorDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Panel panelBorehole;
        private System.Windows.Forms.Label label2;
    }
}
