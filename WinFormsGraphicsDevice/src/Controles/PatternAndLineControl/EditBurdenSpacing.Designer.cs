namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    partial class EditBurdenSpacing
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditBurdenSpacing));
            this.allSpacings = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.allBurdens = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.doubleInput1 = new DevComponents.Editors.DoubleInput();
            this.doubleInput2 = new DevComponents.Editors.DoubleInput();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX4 = new DevComponents.DotNetBar.ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.doubleInput3 = new DevComponents.Editors.DoubleInput();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.allSpacings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allBurdens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput3)).BeginInit();
            this.SuspendLayout();
            // 
            // allSpacings
            // 
            this.allSpacings.AllowUserToAddRows = false;
            this.allSpacings.AllowUserToDeleteRows = false;
            this.allSpacings.AllowUserToResizeColumns = false;
            this.allSpacings.AllowUserToResizeRows = false;
            this.allSpacings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.allSpacings.BackgroundColor = System.Drawing.Color.White;
            this.allSpacings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.allSpacings.ColumnHeadersVisible = false;
            this.allSpacings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.Column4});
            this.allSpacings.Location = new System.Drawing.Point(422, 47);
            this.allSpacings.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.allSpacings.MultiSelect = false;
            this.allSpacings.Name = "allSpacings";
            this.allSpacings.RowHeadersVisible = false;
            this.allSpacings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.allSpacings.Size = new System.Drawing.Size(384, 296);
            this.allSpacings.TabIndex = 62;
            this.allSpacings.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.allSpacings_CellEndEdit);
            this.allSpacings.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.allSpacings_CellEnter);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTextBoxColumn1.FillWeight = 60F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn2.FillWeight = 200F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // Column4
            // 
            this.Column4.FillWeight = 200F;
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            // 
            // allBurdens
            // 
            this.allBurdens.AllowUserToAddRows = false;
            this.allBurdens.AllowUserToDeleteRows = false;
            this.allBurdens.AllowUserToResizeColumns = false;
            this.allBurdens.AllowUserToResizeRows = false;
            this.allBurdens.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.allBurdens.BackgroundColor = System.Drawing.Color.White;
            this.allBurdens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.allBurdens.ColumnHeadersVisible = false;
            this.allBurdens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.allBurdens.Location = new System.Drawing.Point(18, 47);
            this.allBurdens.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.allBurdens.MultiSelect = false;
            this.allBurdens.Name = "allBurdens";
            this.allBurdens.RowHeadersVisible = false;
            this.allBurdens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.allBurdens.Size = new System.Drawing.Size(384, 296);
            this.allBurdens.TabIndex = 63;
            this.allBurdens.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.allBurdens_CellEndEdit);
            this.allBurdens.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.allBurdens_CellEnter);
            // 
            // Column1
            // 
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column1.FillWeight = 60F;
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column2.FillWeight = 200F;
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.FillWeight = 200F;
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Gray;
            this.label8.Location = new System.Drawing.Point(418, 9);
            this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(293, 25);
            this.label8.TabIndex = 60;
            this.label8.Text = "Input spacing (average) per row:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Gray;
            this.label7.Location = new System.Drawing.Point(14, 9);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(286, 25);
            this.label7.TabIndex = 61;
            this.label7.Text = "Input burden (average) per row:";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonOk.Location = new System.Drawing.Point(522, 450);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(137, 58);
            this.buttonOk.TabIndex = 64;
            this.buttonOk.Text = "Close";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // doubleInput1
            // 
            this.doubleInput1.AllowEmptyState = false;
            this.doubleInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput1.DisplayFormat = "0.00";
            this.doubleInput1.Increment = 0.1D;
            this.doubleInput1.Location = new System.Drawing.Point(18, 352);
            this.doubleInput1.MaxValue = 10D;
            this.doubleInput1.MinValue = -10D;
            this.doubleInput1.Name = "doubleInput1";
            this.doubleInput1.ShowUpDown = true;
            this.doubleInput1.Size = new System.Drawing.Size(103, 29);
            this.doubleInput1.TabIndex = 65;
            this.doubleInput1.ValueChanged += new System.EventHandler(this.doubleInput1_ValueChanged);
            // 
            // doubleInput2
            // 
            this.doubleInput2.AllowEmptyState = false;
            this.doubleInput2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput2.DisplayFormat = "0.00";
            this.doubleInput2.Increment = 0.1D;
            this.doubleInput2.Location = new System.Drawing.Point(423, 352);
            this.doubleInput2.MaxValue = 10D;
            this.doubleInput2.MinValue = -10D;
            this.doubleInput2.Name = "doubleInput2";
            this.doubleInput2.ShowUpDown = true;
            this.doubleInput2.Size = new System.Drawing.Size(103, 29);
            this.doubleInput2.TabIndex = 66;
            this.doubleInput2.ValueChanged += new System.EventHandler(this.doubleInput2_ValueChanged);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.button1.Location = new System.Drawing.Point(669, 450);
            this.button1.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(137, 58);
            this.button1.TabIndex = 67;
            this.button1.Text = "Apply";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX2.Location = new System.Drawing.Point(18, 400);
            this.buttonX2.Margin = new System.Windows.Forms.Padding(2);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(54, 92);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Symbol = "\uF060";
            this.buttonX2.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonX2.TabIndex = 68;
            this.buttonX2.Tooltip = "Left";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(195, 400);
            this.buttonX1.Margin = new System.Windows.Forms.Padding(2);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(54, 92);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "\uF061";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonX1.TabIndex = 68;
            this.buttonX1.Tooltip = "Right";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX3.Location = new System.Drawing.Point(76, 450);
            this.buttonX3.Margin = new System.Windows.Forms.Padding(2);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(115, 42);
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3.Symbol = "\uF063";
            this.buttonX3.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonX3.TabIndex = 68;
            this.buttonX3.Tooltip = "Down";
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // buttonX4
            // 
            this.buttonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX4.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX4.Location = new System.Drawing.Point(76, 400);
            this.buttonX4.Margin = new System.Windows.Forms.Padding(2);
            this.buttonX4.Name = "buttonX4";
            this.buttonX4.Size = new System.Drawing.Size(115, 42);
            this.buttonX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX4.Symbol = "\uF062";
            this.buttonX4.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonX4.TabIndex = 68;
            this.buttonX4.Tooltip = "Up";
            this.buttonX4.Click += new System.EventHandler(this.buttonX4_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(270, 400);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 25);
            this.label1.TabIndex = 69;
            this.label1.Text = "Δx = 0.00";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(270, 434);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 25);
            this.label2.TabIndex = 69;
            this.label2.Text = "Δy = 0.00";
            // 
            // doubleInput3
            // 
            this.doubleInput3.AllowEmptyState = false;
            this.doubleInput3.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInput3.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput3.DisplayFormat = "0.00";
            this.doubleInput3.Increment = 0.1D;
            this.doubleInput3.Location = new System.Drawing.Point(335, 468);
            this.doubleInput3.MaxValue = 10D;
            this.doubleInput3.MinValue = 0.01D;
            this.doubleInput3.Name = "doubleInput3";
            this.doubleInput3.ShowUpDown = true;
            this.doubleInput3.Size = new System.Drawing.Size(103, 29);
            this.doubleInput3.TabIndex = 70;
            this.doubleInput3.Value = 1D;
            this.doubleInput3.ValueChanged += new System.EventHandler(this.doubleInput3_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(270, 470);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 25);
            this.label3.TabIndex = 71;
            this.label3.Text = "Step:";
            // 
            // EditBurdenSpacing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(825, 521);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.doubleInput3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonX4);
            this.Controls.Add(this.buttonX3);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.doubleInput2);
            this.Controls.Add(this.doubleInput1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.allSpacings);
            this.Controls.Add(this.allBurdens);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditBurdenSpacing";
            this.Text = "Edit";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditBurdenSpacing_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.allSpacings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allBurdens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView allSpacings;
        private System.Windows.Forms.DataGridView allBurdens;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private DevComponents.Editors.DoubleInput doubleInput1;
        private DevComponents.Editors.DoubleInput doubleInput2;
        private System.Windows.Forms.Button button1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private DevComponents.DotNetBar.ButtonX buttonX4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevComponents.Editors.DoubleInput doubleInput3;
        private System.Windows.Forms.Label label3;
    }
}
