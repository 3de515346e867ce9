namespace WinFormsGraphicsDevice.Controles.Pattern
{
    partial class Pattern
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pattern));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.line1 = new DevComponents.DotNetBar.Controls.Line();
            this.label2 = new System.Windows.Forms.Label();
            this.burden = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.spacing = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.holesPerRow = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numberOfRows = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.azimuth = new System.Windows.Forms.NumericUpDown();
            this.buttonOk = new System.Windows.Forms.Button();
            this.attenuation = new System.Windows.Forms.NumericUpDown();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.allBurdens = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.radioButtonCrest = new System.Windows.Forms.RadioButton();
            this.radioButtonToe = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonCrestAndToe = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.allSpacings = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX4 = new DevComponents.DotNetBar.ButtonX();
            this.attenuationToe = new System.Windows.Forms.NumericUpDown();
            this.labelAttenuationToe = new System.Windows.Forms.Label();
            this.checkBoxUseLabel = new System.Windows.Forms.CheckBox();
            this.buttonX5 = new DevComponents.DotNetBar.ButtonX();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.burden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.holesPerRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.azimuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attenuation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allBurdens)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allSpacings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attenuationToe)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Name = "label1";
            this.label1.MouseLeave += new System.EventHandler(this.label1_MouseLeave);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.MouseLeave += new System.EventHandler(this.label1_MouseLeave);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.cruz1;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // line1
            // 
            this.line1.BackColor = System.Drawing.Color.Transparent;
            this.line1.ForeColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.line1, "line1");
            this.line1.Name = "line1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Name = "label2";
            // 
            // burden
            // 
            this.burden.DecimalPlaces = 2;
            this.burden.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.burden, "burden");
            this.burden.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.burden.Name = "burden";
            this.burden.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.burden.ValueChanged += new System.EventHandler(this.burden_ValueChanged);
            this.burden.Leave += new System.EventHandler(this.radioButton1_Leave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Gray;
            this.label3.Name = "label3";
            // 
            // spacing
            // 
            this.spacing.DecimalPlaces = 2;
            this.spacing.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.spacing, "spacing");
            this.spacing.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spacing.Name = "spacing";
            this.spacing.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.spacing.ValueChanged += new System.EventHandler(this.burden_ValueChanged);
            this.spacing.Leave += new System.EventHandler(this.radioButton1_Leave);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Gray;
            this.label4.Name = "label4";
            // 
            // holesPerRow
            // 
            resources.ApplyResources(this.holesPerRow, "holesPerRow");
            this.holesPerRow.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.holesPerRow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.holesPerRow.Name = "holesPerRow";
            this.holesPerRow.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.holesPerRow.ValueChanged += new System.EventHandler(this.burden_ValueChanged);
            this.holesPerRow.Leave += new System.EventHandler(this.radioButton1_Leave);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Name = "label5";
            // 
            // numberOfRows
            // 
            resources.ApplyResources(this.numberOfRows, "numberOfRows");
            this.numberOfRows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfRows.Name = "numberOfRows";
            this.numberOfRows.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numberOfRows.ValueChanged += new System.EventHandler(this.burden_ValueChanged);
            this.numberOfRows.Leave += new System.EventHandler(this.radioButton1_Leave);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Gray;
            this.label6.Name = "label6";
            // 
            // azimuth
            // 
            this.azimuth.DecimalPlaces = 1;
            resources.ApplyResources(this.azimuth, "azimuth");
            this.azimuth.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.azimuth.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.azimuth.Name = "azimuth";
            this.azimuth.ValueChanged += new System.EventHandler(this.burden_ValueChanged);
            this.azimuth.Leave += new System.EventHandler(this.radioButton1_Leave);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            this.buttonOk.Leave += new System.EventHandler(this.radioButton1_Leave);
            // 
            // attenuation
            // 
            resources.ApplyResources(this.attenuation, "attenuation");
            this.attenuation.Name = "attenuation";
            this.attenuation.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.attenuation.ValueChanged += new System.EventHandler(this.attenuation_ValueChanged);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.ForeColor = System.Drawing.Color.Gray;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.ForeColor = System.Drawing.Color.Gray;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 1;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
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
            resources.ApplyResources(this.allBurdens, "allBurdens");
            this.allBurdens.MultiSelect = false;
            this.allBurdens.Name = "allBurdens";
            this.allBurdens.RowHeadersVisible = false;
            this.allBurdens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.allBurdens.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.allBurdens_CellEndEdit);
            // 
            // Column1
            // 
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.FillWeight = 60F;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.FillWeight = 179.6954F;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Gray;
            this.label7.Name = "label7";
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX2.Symbol = "\uF055";
            this.buttonX2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX1.Symbol = "59506";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX1.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // circularProgress1
            // 
            resources.ApplyResources(this.circularProgress1, "circularProgress1");
            // 
            // 
            // 
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // radioButtonCrest
            // 
            resources.ApplyResources(this.radioButtonCrest, "radioButtonCrest");
            this.radioButtonCrest.Checked = true;
            this.radioButtonCrest.ForeColor = System.Drawing.Color.Gray;
            this.radioButtonCrest.Name = "radioButtonCrest";
            this.radioButtonCrest.TabStop = true;
            this.radioButtonCrest.UseVisualStyleBackColor = true;
            this.radioButtonCrest.CheckedChanged += new System.EventHandler(this.radioButtonCrest_CheckedChanged);
            // 
            // radioButtonToe
            // 
            resources.ApplyResources(this.radioButtonToe, "radioButtonToe");
            this.radioButtonToe.ForeColor = System.Drawing.Color.Gray;
            this.radioButtonToe.Name = "radioButtonToe";
            this.radioButtonToe.UseVisualStyleBackColor = true;
            this.radioButtonToe.CheckedChanged += new System.EventHandler(this.radioButtonToe_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonToe);
            this.groupBox1.Controls.Add(this.radioButtonCrestAndToe);
            this.groupBox1.Controls.Add(this.radioButtonCrest);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonCrestAndToe
            // 
            resources.ApplyResources(this.radioButtonCrestAndToe, "radioButtonCrestAndToe");
            this.radioButtonCrestAndToe.ForeColor = System.Drawing.Color.Gray;
            this.radioButtonCrestAndToe.Name = "radioButtonCrestAndToe";
            this.radioButtonCrestAndToe.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.Gray;
            this.label8.Name = "label8";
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
            this.Column3});
            resources.ApplyResources(this.allSpacings, "allSpacings");
            this.allSpacings.MultiSelect = false;
            this.allSpacings.Name = "allSpacings";
            this.allSpacings.RowHeadersVisible = false;
            this.allSpacings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.allSpacings.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.allSpacings_CellEndEdit);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 200F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // Column3
            // 
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonX3, "buttonX3");
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX3.Symbol = "59506";
            this.buttonX3.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX3.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // buttonX4
            // 
            this.buttonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX4.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonX4, "buttonX4");
            this.buttonX4.Name = "buttonX4";
            this.buttonX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX4.Symbol = "\uF055";
            this.buttonX4.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX4.Click += new System.EventHandler(this.buttonX4_Click);
            // 
            // attenuationToe
            // 
            resources.ApplyResources(this.attenuationToe, "attenuationToe");
            this.attenuationToe.Name = "attenuationToe";
            this.attenuationToe.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.attenuationToe.ValueChanged += new System.EventHandler(this.attenuationToe_ValueChanged);
            // 
            // labelAttenuationToe
            // 
            resources.ApplyResources(this.labelAttenuationToe, "labelAttenuationToe");
            this.labelAttenuationToe.ForeColor = System.Drawing.Color.Gray;
            this.labelAttenuationToe.Name = "labelAttenuationToe";
            // 
            // checkBoxUseLabel
            // 
            resources.ApplyResources(this.checkBoxUseLabel, "checkBoxUseLabel");
            this.checkBoxUseLabel.ForeColor = System.Drawing.Color.Gray;
            this.checkBoxUseLabel.Name = "checkBoxUseLabel";
            this.checkBoxUseLabel.UseVisualStyleBackColor = true;
            this.checkBoxUseLabel.CheckedChanged += new System.EventHandler(this.checkBoxUseLabel_CheckedChanged);
            // 
            // buttonX5
            // 
            this.buttonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonX5, "buttonX5");
            this.buttonX5.Name = "buttonX5";
            this.buttonX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX5.Symbol = "\uF0CA";
            this.buttonX5.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX5.Click += new System.EventHandler(this.buttonX5_Click);
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.Pattern3;
            this.radioButton3.FlatAppearance.BorderSize = 0;
            this.radioButton3.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightBlue;
            this.radioButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            this.radioButton3.Leave += new System.EventHandler(this.radioButton1_Leave);
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.Pattern2;
            this.radioButton2.FlatAppearance.BorderSize = 0;
            this.radioButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightBlue;
            this.radioButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            this.radioButton2.Leave += new System.EventHandler(this.radioButton1_Leave);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.Pattern1;
            this.radioButton1.FlatAppearance.BorderSize = 0;
            this.radioButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightBlue;
            this.radioButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            this.radioButton1.Leave += new System.EventHandler(this.radioButton1_Leave);
            // 
            // Pattern
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.attenuationToe);
            this.Controls.Add(this.attenuation);
            this.Controls.Add(this.azimuth);
            this.Controls.Add(this.numberOfRows);
            this.Controls.Add(this.holesPerRow);
            this.Controls.Add(this.spacing);
            this.Controls.Add(this.burden);
            this.Controls.Add(this.buttonX5);
            this.Controls.Add(this.checkBoxUseLabel);
            this.Controls.Add(this.labelAttenuationToe);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.buttonX4);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.buttonX3);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.allSpacings);
            this.Controls.Add(this.allBurdens);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.panel1);
            this.Name = "Pattern";
            this.Load += new System.EventHandler(this.Pattern_Load);
            this.MouseEnter += new System.EventHandler(this.Pattern_MouseEnter);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.burden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.holesPerRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.azimuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attenuation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allBurdens)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.allSpacings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attenuationToe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.Windows.Forms.DataGridView dataGridViewLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private DevComponents.DotNetBar.Controls.Line line1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown burden;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown spacing;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown holesPerRow;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numberOfRows;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown azimuth;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.NumericUpDown attenuation;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridView allBurdens;
        private System.Windows.Forms.Label label7;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private System.Windows.Forms.RadioButton radioButtonCrest;
        private System.Windows.Forms.RadioButton radioButtonToe;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridView allSpacings;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private DevComponents.DotNetBar.ButtonX buttonX4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.RadioButton radioButtonCrestAndToe;
        private System.Windows.Forms.NumericUpDown attenuationToe;
        private System.Windows.Forms.Label labelAttenuationToe;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.CheckBox checkBoxUseLabel;
        private DevComponents.DotNetBar.ButtonX buttonX5;
    }
}
