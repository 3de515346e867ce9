namespace WinFormsGraphicsDevice.Melbemex
{
    partial class MelbemexDash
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelWebProject = new DevComponents.DotNetBar.LabelX();
            this.panel = new System.Windows.Forms.Panel();
            this.checkBoxHideNullValues = new System.Windows.Forms.CheckBox();
            this.buttonCreateStructure = new DevComponents.DotNetBar.ButtonX();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.dataGridViewProjects = new System.Windows.Forms.DataGridView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBoxValues = new System.Windows.Forms.CheckBox();
            this.checkBoxPoints = new System.Windows.Forms.CheckBox();
            this.checkBoxBlasts = new System.Windows.Forms.CheckBox();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonData = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dataGridViewMeasurementValues = new System.Windows.Forms.DataGridView();
            this.dataGridViewBlasts = new System.Windows.Forms.DataGridView();
            this.dataGridViewMeasurementPoints = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurementValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBlasts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurementPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // labelWebProject
            // 
            this.labelWebProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWebProject.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelWebProject.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelWebProject.BackgroundStyle.BorderBottomWidth = 1;
            this.labelWebProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelWebProject.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWebProject.ForeColor = System.Drawing.Color.DimGray;
            this.labelWebProject.Location = new System.Drawing.Point(8, 3);
            this.labelWebProject.Name = "labelWebProject";
            this.labelWebProject.Size = new System.Drawing.Size(1194, 33);
            this.labelWebProject.TabIndex = 102;
            this.labelWebProject.Text = "Vibration Measurements";
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Controls.Add(this.panel1);
            this.panel.Controls.Add(this.checkBoxHideNullValues);
            this.panel.Controls.Add(this.buttonCreateStructure);
            this.panel.Controls.Add(this.circularProgress1);
            this.panel.Controls.Add(this.labelX1);
            this.panel.Controls.Add(this.dataGridViewProjects);
            this.panel.Controls.Add(this.pictureBox1);
            this.panel.Controls.Add(this.checkBoxValues);
            this.panel.Controls.Add(this.checkBoxPoints);
            this.panel.Controls.Add(this.checkBoxBlasts);
            this.panel.Controls.Add(this.buttonX1);
            this.panel.Controls.Add(this.buttonData);
            this.panel.Controls.Add(this.buttonX3);
            this.panel.Controls.Add(this.labelX3);
            this.panel.Controls.Add(this.labelX4);
            this.panel.Controls.Add(this.labelX2);
            this.panel.Controls.Add(this.dataGridViewMeasurementValues);
            this.panel.Controls.Add(this.dataGridViewBlasts);
            this.panel.Controls.Add(this.dataGridViewMeasurementPoints);
            this.panel.Location = new System.Drawing.Point(3, 41);
            this.panel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1202, 531);
            this.panel.TabIndex = 103;
            // 
            // checkBoxHideNullValues
            // 
            this.checkBoxHideNullValues.AutoSize = true;
            this.checkBoxHideNullValues.ForeColor = System.Drawing.Color.Black;
            this.checkBoxHideNullValues.Location = new System.Drawing.Point(584, 326);
            this.checkBoxHideNullValues.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkBoxHideNullValues.Name = "checkBoxHideNullValues";
            this.checkBoxHideNullValues.Size = new System.Drawing.Size(103, 17);
            this.checkBoxHideNullValues.TabIndex = 102;
            this.checkBoxHideNullValues.Text = "Hide null charge";
            this.checkBoxHideNullValues.UseVisualStyleBackColor = true;
            this.checkBoxHideNullValues.CheckedChanged += new System.EventHandler(this.checkBoxHideNullValues_CheckedChanged);
            // 
            // buttonCreateStructure
            // 
            this.buttonCreateStructure.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCreateStructure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCreateStructure.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCreateStructure.ImageFixedSize = new System.Drawing.Size(28, 25);
            this.buttonCreateStructure.Location = new System.Drawing.Point(904, 456);
            this.buttonCreateStructure.Name = "buttonCreateStructure";
            this.buttonCreateStructure.Size = new System.Drawing.Size(75, 66);
            this.buttonCreateStructure.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCreateStructure.Symbol = "\uF0F7";
            this.buttonCreateStructure.SymbolColor = System.Drawing.Color.FromArgb(178, 59, 0);
            this.buttonCreateStructure.TabIndex = 101;
            this.buttonCreateStructure.Tooltip = "Create Structures";
            this.buttonCreateStructure.Click += new System.EventHandler(this.buttonCreateStructure_Click);
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackColor = System.Drawing.Color.Transparent;
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(228, 92);
            this.circularProgress1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(292, 241);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 93;
            this.circularProgress1.Visible = false;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX1.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX1.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.ForeColor = System.Drawing.Color.DimGray;
            this.labelX1.Location = new System.Drawing.Point(8, 2);
            this.labelX1.Name = "labelX1";
            this.labelX1.SingleLineColor = System.Drawing.Color.Empty;
            this.labelX1.Size = new System.Drawing.Size(722, 23);
            this.labelX1.TabIndex = 90;
            this.labelX1.Text = "Projects";
            // 
            // dataGridViewProjects
            // 
            this.dataGridViewProjects.AllowUserToAddRows = false;
            this.dataGridViewProjects.AllowUserToDeleteRows = false;
            this.dataGridViewProjects.AllowUserToOrderColumns = true;
            this.dataGridViewProjects.AllowUserToResizeRows = false;
            this.dataGridViewProjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewProjects.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewProjects.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewProjects.Location = new System.Drawing.Point(7, 28);
            this.dataGridViewProjects.MultiSelect = false;
            this.dataGridViewProjects.Name = "dataGridViewProjects";
            this.dataGridViewProjects.ReadOnly = true;
            this.dataGridViewProjects.RowHeadersVisible = false;
            this.dataGridViewProjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewProjects.Size = new System.Drawing.Size(724, 113);
            this.dataGridViewProjects.TabIndex = 91;
            this.dataGridViewProjects.SelectionChanged += new System.EventHandler(this.dataGridViewProjects_SelectionChanged);
            this.dataGridViewProjects.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridViewProjects_Paint);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = global::WinFormsGraphicsDevice.Properties.Resources.LegendMelbemex;
            this.pictureBox1.Location = new System.Drawing.Point(740, 27);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(287, 37);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 100;
            this.pictureBox1.TabStop = false;
            // 
            // checkBoxValues
            // 
            this.checkBoxValues.AutoSize = true;
            this.checkBoxValues.ForeColor = System.Drawing.Color.Black;
            this.checkBoxValues.Location = new System.Drawing.Point(697, 326);
            this.checkBoxValues.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkBoxValues.Name = "checkBoxValues";
            this.checkBoxValues.Size = new System.Drawing.Size(37, 17);
            this.checkBoxValues.TabIndex = 99;
            this.checkBoxValues.Text = "All";
            this.checkBoxValues.UseVisualStyleBackColor = true;
            this.checkBoxValues.CheckedChanged += new System.EventHandler(this.checkBoxValues_CheckedChanged);
            // 
            // checkBoxPoints
            // 
            this.checkBoxPoints.AutoSize = true;
            this.checkBoxPoints.ForeColor = System.Drawing.Color.Black;
            this.checkBoxPoints.Location = new System.Drawing.Point(332, 148);
            this.checkBoxPoints.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkBoxPoints.Name = "checkBoxPoints";
            this.checkBoxPoints.Size = new System.Drawing.Size(37, 17);
            this.checkBoxPoints.TabIndex = 99;
            this.checkBoxPoints.Text = "All";
            this.checkBoxPoints.UseVisualStyleBackColor = true;
            this.checkBoxPoints.CheckedChanged += new System.EventHandler(this.checkBoxPoints_CheckedChanged);
            // 
            // checkBoxBlasts
            // 
            this.checkBoxBlasts.AutoSize = true;
            this.checkBoxBlasts.ForeColor = System.Drawing.Color.Black;
            this.checkBoxBlasts.Location = new System.Drawing.Point(697, 148);
            this.checkBoxBlasts.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkBoxBlasts.Name = "checkBoxBlasts";
            this.checkBoxBlasts.Size = new System.Drawing.Size(37, 17);
            this.checkBoxBlasts.TabIndex = 99;
            this.checkBoxBlasts.Text = "All";
            this.checkBoxBlasts.UseVisualStyleBackColor = true;
            this.checkBoxBlasts.CheckedChanged += new System.EventHandler(this.checkBoxBlasts_CheckedChanged);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.ImageFixedSize = new System.Drawing.Size(28, 25);
            this.buttonX1.Location = new System.Drawing.Point(986, 456);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(75, 66);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "59513";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(178, 59, 0);
            this.buttonX1.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonX1.TabIndex = 95;
            this.buttonX1.Tooltip = "Close";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonData
            // 
            this.buttonData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonData.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonData.ImageFixedSize = new System.Drawing.Size(28, 25);
            this.buttonData.Location = new System.Drawing.Point(740, 456);
            this.buttonData.Name = "buttonData";
            this.buttonData.Size = new System.Drawing.Size(75, 66);
            this.buttonData.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonData.Symbol = "\uF01E";
            this.buttonData.SymbolColor = System.Drawing.Color.FromArgb(178, 59, 0);
            this.buttonData.TabIndex = 92;
            this.buttonData.TextColor = System.Drawing.Color.Gray;
            this.buttonData.Tooltip = "Reload projects";
            this.buttonData.Click += new System.EventHandler(this.buttonData_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX3.ImageFixedSize = new System.Drawing.Size(28, 25);
            this.buttonX3.Location = new System.Drawing.Point(822, 456);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(75, 66);
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3.Symbol = "\uF140";
            this.buttonX3.SymbolColor = System.Drawing.Color.FromArgb(178, 59, 0);
            this.buttonX3.TabIndex = 98;
            this.buttonX3.Tooltip = "Use checked data to create attenuation law";
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX3.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX3.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX3.ForeColor = System.Drawing.Color.DimGray;
            this.labelX3.Location = new System.Drawing.Point(373, 147);
            this.labelX3.Name = "labelX3";
            this.labelX3.SingleLineColor = System.Drawing.Color.Empty;
            this.labelX3.Size = new System.Drawing.Size(357, 23);
            this.labelX3.TabIndex = 90;
            this.labelX3.Text = "Blasts";
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX4.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX4.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX4.ForeColor = System.Drawing.Color.DimGray;
            this.labelX4.Location = new System.Drawing.Point(8, 324);
            this.labelX4.Name = "labelX4";
            this.labelX4.SingleLineColor = System.Drawing.Color.Empty;
            this.labelX4.Size = new System.Drawing.Size(722, 23);
            this.labelX4.TabIndex = 90;
            this.labelX4.Text = "Measurement Values (double click to edit)";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX2.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX2.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX2.ForeColor = System.Drawing.Color.DimGray;
            this.labelX2.Location = new System.Drawing.Point(8, 147);
            this.labelX2.Name = "labelX2";
            this.labelX2.SingleLineColor = System.Drawing.Color.Empty;
            this.labelX2.Size = new System.Drawing.Size(356, 23);
            this.labelX2.TabIndex = 90;
            this.labelX2.Text = "Measurement Points";
            // 
            // dataGridViewMeasurementValues
            // 
            this.dataGridViewMeasurementValues.AllowUserToAddRows = false;
            this.dataGridViewMeasurementValues.AllowUserToDeleteRows = false;
            this.dataGridViewMeasurementValues.AllowUserToOrderColumns = true;
            this.dataGridViewMeasurementValues.AllowUserToResizeColumns = false;
            this.dataGridViewMeasurementValues.AllowUserToResizeRows = false;
            this.dataGridViewMeasurementValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridViewMeasurementValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewMeasurementValues.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewMeasurementValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMeasurementValues.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMeasurementValues.Location = new System.Drawing.Point(8, 354);
            this.dataGridViewMeasurementValues.MultiSelect = false;
            this.dataGridViewMeasurementValues.Name = "dataGridViewMeasurementValues";
            this.dataGridViewMeasurementValues.ReadOnly = true;
            this.dataGridViewMeasurementValues.RowHeadersVisible = false;
            this.dataGridViewMeasurementValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMeasurementValues.Size = new System.Drawing.Size(723, 169);
            this.dataGridViewMeasurementValues.TabIndex = 91;
            this.dataGridViewMeasurementValues.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurementValues_CellClick);
            this.dataGridViewMeasurementValues.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurementValues_CellContentClick);
            this.dataGridViewMeasurementValues.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurementValues_CellDoubleClick);
            this.dataGridViewMeasurementValues.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurementValues_CellEndEdit);
            this.dataGridViewMeasurementValues.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurementValues_CellEnter);
            this.dataGridViewMeasurementValues.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewMeasurementValues_DataError);
            this.dataGridViewMeasurementValues.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridViewMeasurementValues_Paint);
            // 
            // dataGridViewBlasts
            // 
            this.dataGridViewBlasts.AllowUserToAddRows = false;
            this.dataGridViewBlasts.AllowUserToDeleteRows = false;
            this.dataGridViewBlasts.AllowUserToOrderColumns = true;
            this.dataGridViewBlasts.AllowUserToResizeRows = false;
            this.dataGridViewBlasts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewBlasts.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewBlasts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewBlasts.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewBlasts.Location = new System.Drawing.Point(373, 177);
            this.dataGridViewBlasts.MultiSelect = false;
            this.dataGridViewBlasts.Name = "dataGridViewBlasts";
            this.dataGridViewBlasts.ReadOnly = true;
            this.dataGridViewBlasts.RowHeadersVisible = false;
            this.dataGridViewBlasts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBlasts.Size = new System.Drawing.Size(357, 136);
            this.dataGridViewBlasts.TabIndex = 91;
            this.dataGridViewBlasts.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBlasts_CellClick);
            this.dataGridViewBlasts.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBlasts_CellEnter);
            this.dataGridViewBlasts.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridViewBlasts_Paint);
            // 
            // dataGridViewMeasurementPoints
            // 
            this.dataGridViewMeasurementPoints.AllowUserToAddRows = false;
            this.dataGridViewMeasurementPoints.AllowUserToDeleteRows = false;
            this.dataGridViewMeasurementPoints.AllowUserToOrderColumns = true;
            this.dataGridViewMeasurementPoints.AllowUserToResizeRows = false;
            this.dataGridViewMeasurementPoints.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewMeasurementPoints.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewMeasurementPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMeasurementPoints.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewMeasurementPoints.Location = new System.Drawing.Point(7, 177);
            this.dataGridViewMeasurementPoints.MultiSelect = false;
            this.dataGridViewMeasurementPoints.Name = "dataGridViewMeasurementPoints";
            this.dataGridViewMeasurementPoints.ReadOnly = true;
            this.dataGridViewMeasurementPoints.RowHeadersVisible = false;
            this.dataGridViewMeasurementPoints.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMeasurementPoints.Size = new System.Drawing.Size(357, 136);
            this.dataGridViewMeasurementPoints.TabIndex = 91;
            this.dataGridViewMeasurementPoints.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurementPoints_CellClick);
            this.dataGridViewMeasurementPoints.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurementPoints_CellEnter);
            this.dataGridViewMeasurementPoints.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridViewMeasurementPoints_Paint);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Location = new System.Drawing.Point(740, 69);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(459, 381);
            this.panel1.TabIndex = 103;
            // 
            // MelbemexDash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelWebProject);
            this.Controls.Add(this.panel);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "MelbemexDash";
            this.Size = new System.Drawing.Size(1214, 578);
            this.Load += new System.EventHandler(this.MelbemexDash_Load);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurementValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBlasts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurementPoints)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelWebProject;
        private System.Windows.Forms.Panel panel;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.DataGridView dataGridViewProjects;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBoxValues;
        private System.Windows.Forms.CheckBox checkBoxPoints;
        private System.Windows.Forms.CheckBox checkBoxBlasts;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonData;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.DataGridView dataGridViewMeasurementValues;
        private System.Windows.Forms.DataGridView dataGridViewBlasts;
        private System.Windows.Forms.DataGridView dataGridViewMeasurementPoints;
        private DevComponents.DotNetBar.ButtonX buttonCreateStructure;
        private System.Windows.Forms.CheckBox checkBoxHideNullValues;
        private System.Windows.Forms.Panel panel1;
    }
}
