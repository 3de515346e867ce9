using DevComponents.DotNetBar.Controls;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    partial class FromBack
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FromBack));
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.burden = new DevComponents.Editors.DoubleInput();
            this.spacing = new DevComponents.Editors.DoubleInput();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rows = new DevComponents.Editors.IntegerInput();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.offset = new DevComponents.Editors.DoubleInput();
            this.label5 = new System.Windows.Forms.Label();
            this.stagged = new System.Windows.Forms.CheckBox();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.allBurdens = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonX4 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX5 = new DevComponents.DotNetBar.ButtonX();
            this.allSpacings = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label8 = new System.Windows.Forms.Label();
            this.burden2 = new DevComponents.Editors.DoubleInput();
            this.spacing2 = new DevComponents.Editors.DoubleInput();
            this.buttonVolumeCalculationHelp = new DevComponents.DotNetBar.ButtonX();
            this.buttonX6 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX7 = new DevComponents.DotNetBar.ButtonX();
            this.offSetSpacing = new DevComponents.Editors.DoubleInput();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonResizeUp = new DevComponents.DotNetBar.ButtonX();
            this.buttonResizeDown = new DevComponents.DotNetBar.ButtonX();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel = new System.Windows.Forms.Panel();
            this.buttonX8 = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxUseLabel = new System.Windows.Forms.CheckBox();
            this.checkBoxReverse = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.burden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allBurdens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allSpacings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.burden2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offSetSpacing)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton3
            // 
            this.radioButton3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton3.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.Pattern31;
            this.radioButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.radioButton3.FlatAppearance.BorderSize = 0;
            this.radioButton3.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightBlue;
            this.radioButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            this.radioButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.radioButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton3.Location = new System.Drawing.Point(257, 16);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(116, 115);
            this.radioButton3.TabIndex = 4;
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton2.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.Pattern21;
            this.radioButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.radioButton2.FlatAppearance.BorderSize = 0;
            this.radioButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightBlue;
            this.radioButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            this.radioButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.radioButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton2.Location = new System.Drawing.Point(135, 16);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(116, 115);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton1.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.Pattern11;
            this.radioButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.radioButton1.Checked = true;
            this.radioButton1.FlatAppearance.BorderSize = 0;
            this.radioButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightBlue;
            this.radioButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            this.radioButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButton1.Location = new System.Drawing.Point(13, 16);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(116, 115);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(410, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 25);
            this.label1.TabIndex = 3;
            this.label1.Text = "Burden (m):";
            // 
            // burden
            // 
            // 
            // 
            // 
            this.burden.AllowEmptyState = false;
            this.burden.BackgroundStyle.Class = "DateTimeInputBackground";
            this.burden.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.burden.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.burden.Increment = 1D;
            this.burden.Location = new System.Drawing.Point(532, 12);
            this.burden.MaxValue = 100D;
            this.burden.MinValue = 0.1D;
            this.burden.Name = "burden";
            this.burden.ShowUpDown = true;
            this.burden.Size = new System.Drawing.Size(104, 29);
            this.burden.TabIndex = 6;
            this.burden.Value = 3D;
            this.burden.ValueChanged += new System.EventHandler(this.burden_ValueChanged);
            // 
            // spacing
            // 
            // 
            // 
            // 
            this.spacing.AllowEmptyState = false;
            this.spacing.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spacing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spacing.Increment = 1D;
            this.spacing.Location = new System.Drawing.Point(532, 58);
            this.spacing.MaxValue = 100D;
            this.spacing.MinValue = 0.1D;
            this.spacing.Name = "spacing";
            this.spacing.ShowUpDown = true;
            this.spacing.Size = new System.Drawing.Size(104, 29);
            this.spacing.TabIndex = 7;
            this.spacing.Value = 3D;
            this.spacing.ValueChanged += new System.EventHandler(this.spacing_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(401, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 25);
            this.label2.TabIndex = 5;
            this.label2.Text = "Spacing (m):";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(700, 123);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 25);
            this.label4.TabIndex = 9;
            this.label4.Text = "Rows:";
            // 
            // rows
            // 
            // 
            // 
            // 
            this.rows.AllowEmptyState = false;
            this.rows.BackgroundStyle.Class = "DateTimeInputBackground";
            this.rows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rows.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.rows.Location = new System.Drawing.Point(772, 119);
            this.rows.MaxValue = 100;
            this.rows.MinValue = 1;
            this.rows.Name = "rows";
            this.rows.ShowUpDown = true;
            this.rows.Size = new System.Drawing.Size(104, 29);
            this.rows.TabIndex = 9;
            this.rows.Value = 1;
            this.rows.ValueChanged += new System.EventHandler(this.rows_ValueChanged);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX1.Location = new System.Drawing.Point(723, 219);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(171, 49);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX1.Symbol = "\uF00C";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX1.TabIndex = 18;
            this.buttonX1.Text = "Apply";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // offset
            // 
            // 
            // 
            // 
            this.offset.AllowEmptyState = false;
            this.offset.BackgroundStyle.Class = "DateTimeInputBackground";
            this.offset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.offset.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.offset.Increment = 1D;
            this.offset.Location = new System.Drawing.Point(772, 12);
            this.offset.MaxValue = 100D;
            this.offset.MinValue = 0D;
            this.offset.Name = "offset";
            this.offset.ShowUpDown = true;
            this.offset.Size = new System.Drawing.Size(104, 29);
            this.offset.TabIndex = 10;
            this.offset.ValueChanged += new System.EventHandler(this.offset_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(654, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 25);
            this.label5.TabIndex = 12;
            this.label5.Text = "Off-set (m):";
            // 
            // stagged
            // 
            this.stagged.AutoSize = true;
            this.stagged.Location = new System.Drawing.Point(761, 163);
            this.stagged.Name = "stagged";
            this.stagged.Size = new System.Drawing.Size(129, 29);
            this.stagged.TabIndex = 11;
            this.stagged.Text = "Staggered";
            this.stagged.UseVisualStyleBackColor = true;
            this.stagged.CheckedChanged += new System.EventHandler(this.stagged_CheckedChanged);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX2.Location = new System.Drawing.Point(379, 15);
            this.buttonX2.Margin = new System.Windows.Forms.Padding(2);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(44, 42);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX2.Symbol = "\uF055";
            this.buttonX2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX2.TabIndex = 13;
            this.buttonX2.Tooltip = "Add new row";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX3.Location = new System.Drawing.Point(14, 296);
            this.buttonX3.Margin = new System.Windows.Forms.Padding(2);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(54, 56);
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX3.Symbol = "59506";
            this.buttonX3.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX3.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonX3.TabIndex = 14;
            this.buttonX3.Tooltip = "Clear all";
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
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
            this.Column2});
            this.allBurdens.Location = new System.Drawing.Point(14, 65);
            this.allBurdens.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.allBurdens.MultiSelect = false;
            this.allBurdens.Name = "allBurdens";
            this.allBurdens.RowHeadersVisible = false;
            this.allBurdens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.allBurdens.Size = new System.Drawing.Size(409, 223);
            this.allBurdens.TabIndex = 61;
            this.allBurdens.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.allBurdens_CellEndEdit);
            // 
            // Column1
            // 
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.FillWeight = 20.30457F;
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.FillWeight = 179.6954F;
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(9, 28);
            this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(196, 25);
            this.label7.TabIndex = 60;
            this.label7.Text = "Input burden per row:";
            // 
            // buttonX4
            // 
            this.buttonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX4.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX4.Location = new System.Drawing.Point(830, 15);
            this.buttonX4.Margin = new System.Windows.Forms.Padding(2);
            this.buttonX4.Name = "buttonX4";
            this.buttonX4.Size = new System.Drawing.Size(44, 42);
            this.buttonX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX4.Symbol = "\uF055";
            this.buttonX4.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX4.TabIndex = 16;
            this.buttonX4.Tooltip = "Add new spacing";
            this.buttonX4.Click += new System.EventHandler(this.buttonX4_Click);
            // 
            // buttonX5
            // 
            this.buttonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX5.Location = new System.Drawing.Point(465, 296);
            this.buttonX5.Margin = new System.Windows.Forms.Padding(2);
            this.buttonX5.Name = "buttonX5";
            this.buttonX5.Size = new System.Drawing.Size(54, 56);
            this.buttonX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX5.Symbol = "59506";
            this.buttonX5.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX5.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonX5.TabIndex = 17;
            this.buttonX5.Tooltip = "Clear all";
            this.buttonX5.Click += new System.EventHandler(this.buttonX5_Click);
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
            this.dataGridViewTextBoxColumn2});
            this.allSpacings.Location = new System.Drawing.Point(465, 65);
            this.allSpacings.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.allSpacings.MultiSelect = false;
            this.allSpacings.Name = "allSpacings";
            this.allSpacings.RowHeadersVisible = false;
            this.allSpacings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.allSpacings.Size = new System.Drawing.Size(409, 223);
            this.allSpacings.TabIndex = 65;
            this.allSpacings.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.allSpacings_CellEndEdit);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn1.FillWeight = 60F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Column1";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 200F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Column2";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(457, 28);
            this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(203, 25);
            this.label8.TabIndex = 64;
            this.label8.Text = "Input spacing per row:";
            // 
            // burden2
            // 
            // 
            // 
            // 
            this.burden2.AllowEmptyState = false;
            this.burden2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.burden2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.burden2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.burden2.Increment = 1D;
            this.burden2.Location = new System.Drawing.Point(265, 20);
            this.burden2.MaxValue = 100D;
            this.burden2.MinValue = 0.1D;
            this.burden2.Name = "burden2";
            this.burden2.ShowUpDown = true;
            this.burden2.Size = new System.Drawing.Size(104, 29);
            this.burden2.TabIndex = 12;
            this.burden2.Value = 3D;
            // 
            // spacing2
            // 
            // 
            // 
            // 
            this.spacing2.AllowEmptyState = false;
            this.spacing2.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spacing2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spacing2.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spacing2.Increment = 1D;
            this.spacing2.Location = new System.Drawing.Point(720, 20);
            this.spacing2.MaxValue = 100D;
            this.spacing2.MinValue = 0.1D;
            this.spacing2.Name = "spacing2";
            this.spacing2.ShowUpDown = true;
            this.spacing2.Size = new System.Drawing.Size(104, 29);
            this.spacing2.TabIndex = 15;
            this.spacing2.Value = 3D;
            // 
            // buttonVolumeCalculationHelp
            // 
            this.buttonVolumeCalculationHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonVolumeCalculationHelp.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonVolumeCalculationHelp.Location = new System.Drawing.Point(97, 110);
            this.buttonVolumeCalculationHelp.Name = "buttonVolumeCalculationHelp";
            this.buttonVolumeCalculationHelp.Size = new System.Drawing.Size(32, 36);
            this.buttonVolumeCalculationHelp.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonVolumeCalculationHelp.Symbol = "\uF128";
            this.buttonVolumeCalculationHelp.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonVolumeCalculationHelp.SymbolSize = 10F;
            this.buttonVolumeCalculationHelp.TabIndex = 1;
            this.buttonVolumeCalculationHelp.Tooltip = "How it works?";
            this.buttonVolumeCalculationHelp.Click += new System.EventHandler(this.buttonVolumeCalculationHelp_Click);
            // 
            // buttonX6
            // 
            this.buttonX6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX6.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX6.Location = new System.Drawing.Point(223, 111);
            this.buttonX6.Name = "buttonX6";
            this.buttonX6.Size = new System.Drawing.Size(32, 36);
            this.buttonX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX6.Symbol = "\uF128";
            this.buttonX6.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX6.SymbolSize = 10F;
            this.buttonX6.TabIndex = 3;
            this.buttonX6.Tooltip = "How it works?";
            this.buttonX6.Click += new System.EventHandler(this.buttonX6_Click);
            // 
            // buttonX7
            // 
            this.buttonX7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX7.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX7.Location = new System.Drawing.Point(356, 110);
            this.buttonX7.Name = "buttonX7";
            this.buttonX7.Size = new System.Drawing.Size(32, 36);
            this.buttonX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX7.Symbol = "\uF128";
            this.buttonX7.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX7.SymbolSize = 10F;
            this.buttonX7.TabIndex = 5;
            this.buttonX7.Tooltip = "How it works?";
            this.buttonX7.Click += new System.EventHandler(this.buttonX7_Click);
            // 
            // offSetSpacing
            // 
            // 
            // 
            // 
            this.offSetSpacing.AllowEmptyState = false;
            this.offSetSpacing.BackgroundStyle.Class = "DateTimeInputBackground";
            this.offSetSpacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.offSetSpacing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.offSetSpacing.Increment = 1D;
            this.offSetSpacing.Location = new System.Drawing.Point(772, 58);
            this.offSetSpacing.MaxValue = 100D;
            this.offSetSpacing.MinValue = 0D;
            this.offSetSpacing.Name = "offSetSpacing";
            this.offSetSpacing.ShowUpDown = true;
            this.offSetSpacing.Size = new System.Drawing.Size(104, 29);
            this.offSetSpacing.TabIndex = 66;
            this.offSetSpacing.ValueChanged += new System.EventHandler(this.offSetSpacing_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(654, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 25);
            this.label6.TabIndex = 67;
            this.label6.Text = "Off-set (m):";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.Location = new System.Drawing.Point(407, 102);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(473, 1);
            this.panel1.TabIndex = 68;
            // 
            // buttonResizeUp
            // 
            this.buttonResizeUp.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonResizeUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonResizeUp.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonResizeUp.Location = new System.Drawing.Point(17, 219);
            this.buttonResizeUp.Name = "buttonResizeUp";
            this.buttonResizeUp.Size = new System.Drawing.Size(171, 49);
            this.buttonResizeUp.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonResizeUp.Symbol = "\uF102";
            this.buttonResizeUp.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonResizeUp.TabIndex = 69;
            this.buttonResizeUp.Click += new System.EventHandler(this.buttonResize_Click);
            // 
            // buttonResizeDown
            // 
            this.buttonResizeDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonResizeDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonResizeDown.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonResizeDown.Location = new System.Drawing.Point(17, 219);
            this.buttonResizeDown.Name = "buttonResizeDown";
            this.buttonResizeDown.Size = new System.Drawing.Size(171, 49);
            this.buttonResizeDown.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonResizeDown.Symbol = "\uF103";
            this.buttonResizeDown.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonResizeDown.TabIndex = 70;
            this.buttonResizeDown.Click += new System.EventHandler(this.buttonResizeDown_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.label7);
            this.panel.Controls.Add(this.allBurdens);
            this.panel.Controls.Add(this.buttonX3);
            this.panel.Controls.Add(this.buttonX2);
            this.panel.Controls.Add(this.label8);
            this.panel.Controls.Add(this.allSpacings);
            this.panel.Controls.Add(this.buttonX5);
            this.panel.Controls.Add(this.buttonX4);
            this.panel.Controls.Add(this.burden2);
            this.panel.Controls.Add(this.spacing2);
            this.panel.Location = new System.Drawing.Point(6, 235);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(888, 372);
            this.panel.TabIndex = 71;
            this.panel.Visible = false;
            // 
            // buttonX8
            // 
            this.buttonX8.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX8.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX8.Location = new System.Drawing.Point(479, 165);
            this.buttonX8.Margin = new System.Windows.Forms.Padding(2);
            this.buttonX8.Name = "buttonX8";
            this.buttonX8.Size = new System.Drawing.Size(157, 49);
            this.buttonX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX8.Symbol = "\uF0CA";
            this.buttonX8.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX8.TabIndex = 73;
            this.buttonX8.Text = "Edit label";
            this.buttonX8.Click += new System.EventHandler(this.buttonX8_Click);
            // 
            // checkBoxUseLabel
            // 
            this.checkBoxUseLabel.AutoSize = true;
            this.checkBoxUseLabel.Enabled = false;
            this.checkBoxUseLabel.ForeColor = System.Drawing.Color.Gray;
            this.checkBoxUseLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxUseLabel.Location = new System.Drawing.Point(353, 183);
            this.checkBoxUseLabel.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.checkBoxUseLabel.Name = "checkBoxUseLabel";
            this.checkBoxUseLabel.Size = new System.Drawing.Size(119, 29);
            this.checkBoxUseLabel.TabIndex = 72;
            this.checkBoxUseLabel.Text = "Use label";
            this.checkBoxUseLabel.UseVisualStyleBackColor = true;
            // 
            // checkBoxReverse
            // 
            this.checkBoxReverse.AutoSize = true;
            this.checkBoxReverse.ForeColor = System.Drawing.Color.Black;
            this.checkBoxReverse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxReverse.Location = new System.Drawing.Point(532, 119);
            this.checkBoxReverse.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.checkBoxReverse.Name = "checkBoxReverse";
            this.checkBoxReverse.Size = new System.Drawing.Size(110, 29);
            this.checkBoxReverse.TabIndex = 74;
            this.checkBoxReverse.Text = "Reverse";
            this.checkBoxReverse.UseVisualStyleBackColor = true;
            this.checkBoxReverse.CheckedChanged += new System.EventHandler(this.checkBoxReverse_CheckedChanged);
            // 
            // FromBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(903, 282);
            this.Controls.Add(this.checkBoxReverse);
            this.Controls.Add(this.buttonResizeDown);
            this.Controls.Add(this.buttonX8);
            this.Controls.Add(this.checkBoxUseLabel);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.offSetSpacing);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonX7);
            this.Controls.Add(this.buttonX6);
            this.Controls.Add(this.buttonVolumeCalculationHelp);
            this.Controls.Add(this.stagged);
            this.Controls.Add(this.offset);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.rows);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.spacing);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.burden);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.buttonResizeUp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FromBack";
            this.Text = "From Back";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FromBack_FormClosed);
            this.Load += new System.EventHandler(this.FromBack_Load);
            ((System.ComponentModel.ISupportInitialize)(this.burden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allBurdens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allSpacings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.burden2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offSetSpacing)).EndInit();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Label label1;
        private DevComponents.Editors.DoubleInput burden;
        private DevComponents.Editors.DoubleInput spacing;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private DevComponents.Editors.IntegerInput rows;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.Editors.DoubleInput offset;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox stagged;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private System.Windows.Forms.DataGridView allBurdens;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Label label7;
        private DevComponents.DotNetBar.ButtonX buttonX4;
        private DevComponents.DotNetBar.ButtonX buttonX5;
        private System.Windows.Forms.DataGridView allSpacings;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DevComponents.Editors.DoubleInput burden2;
        private DevComponents.Editors.DoubleInput spacing2;
        private DevComponents.DotNetBar.ButtonX buttonVolumeCalculationHelp;
        private DevComponents.DotNetBar.ButtonX buttonX6;
        private DevComponents.DotNetBar.ButtonX buttonX7;
        private DevComponents.Editors.DoubleInput offSetSpacing;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.ButtonX buttonResizeUp;
        private DevComponents.DotNetBar.ButtonX buttonResizeDown;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel;
        private DevComponents.DotNetBar.ButtonX buttonX8;
        private System.Windows.Forms.CheckBox checkBoxUseLabel;
        private System.Windows.Forms.CheckBox checkBoxReverse;
    }
}
