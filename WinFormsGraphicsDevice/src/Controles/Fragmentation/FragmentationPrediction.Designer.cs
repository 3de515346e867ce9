namespace WinFormsGraphicsDevice.Controles.Fragmentation
{
    partial class FragmentationPrediction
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FragmentationPrediction));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.label1 = new System.Windows.Forms.Label();
            this.uniformityIndex = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.x20 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.x50 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.x80 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.x90 = new System.Windows.Forms.Label();
            this.line1 = new DevComponents.DotNetBar.Controls.Line();
            this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonAdd = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.label7 = new System.Windows.Forms.Label();
            this.line2 = new DevComponents.DotNetBar.Controls.Line();
            this.rockfactor = new DevComponents.Editors.DoubleInput();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.kgperhole = new DevComponents.Editors.DoubleInput();
            this.label11 = new System.Windows.Forms.Label();
            this.line3 = new DevComponents.DotNetBar.Controls.Line();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.burden = new DevComponents.Editors.DoubleInput();
            this.spacing = new DevComponents.Editors.DoubleInput();
            this.diameter = new DevComponents.Editors.DoubleInput();
            this.holedesviation = new DevComponents.Editors.DoubleInput();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.stemming = new DevComponents.Editors.DoubleInput();
            this.subdrilling = new DevComponents.Editors.DoubleInput();
            this.label18 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.length = new DevComponents.Editors.DoubleInput();
            this.label19 = new System.Windows.Forms.Label();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxExplosives = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.rws = new DevComponents.Editors.DoubleInput();
            this.labelPowderFactor = new System.Windows.Forms.Label();
            this.labelKilosPerHole = new System.Windows.Forms.Label();
            this.density = new DevComponents.Editors.DoubleInput();
            this.label22 = new System.Windows.Forms.Label();
            this.buttonCalibration = new DevComponents.DotNetBar.ButtonX();
            this.buttonUpdateRockFactor = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxRockPropertie = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.inputedCharge = new DevComponents.Editors.DoubleInput();
            this.label23 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.comboBoxFragmentationModel = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.exportbutton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.rockfactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgperhole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.burden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.holedesviation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stemming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subdrilling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.length)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rws)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.density)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputedCharge)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Name = "label1";
            // 
            // uniformityIndex
            // 
            resources.ApplyResources(this.uniformityIndex, "uniformityIndex");
            this.uniformityIndex.ForeColor = System.Drawing.Color.DimGray;
            this.uniformityIndex.Name = "uniformityIndex";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Name = "label2";
            // 
            // x20
            // 
            resources.ApplyResources(this.x20, "x20");
            this.x20.ForeColor = System.Drawing.Color.DimGray;
            this.x20.Name = "x20";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Name = "label3";
            // 
            // x50
            // 
            resources.ApplyResources(this.x50, "x50");
            this.x50.ForeColor = System.Drawing.Color.DimGray;
            this.x50.Name = "x50";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Name = "label6";
            // 
            // x80
            // 
            resources.ApplyResources(this.x80, "x80");
            this.x80.ForeColor = System.Drawing.Color.DimGray;
            this.x80.Name = "x80";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.DimGray;
            this.label8.Name = "label8";
            // 
            // x90
            // 
            resources.ApplyResources(this.x90, "x90");
            this.x90.ForeColor = System.Drawing.Color.DimGray;
            this.x90.Name = "x90";
            // 
            // line1
            // 
            resources.ApplyResources(this.line1, "line1");
            this.line1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line1.ForeColor = System.Drawing.Color.DimGray;
            this.line1.Name = "line1";
            // 
            // comboBoxEx1
            // 
            this.comboBoxEx1.DisplayMember = "Text";
            this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEx1.ForeColor = System.Drawing.Color.Black;
            this.comboBoxEx1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEx1, "comboBoxEx1");
            this.comboBoxEx1.Name = "comboBoxEx1";
            this.comboBoxEx1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // buttonAdd
            // 
            this.buttonAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonAdd.Symbol = "\uf055";
            this.buttonAdd.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonAdd.SymbolSize = 13F;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Symbol = "\uf056";
            this.buttonX2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX2.SymbolSize = 13F;
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Name = "label7";
            // 
            // line2
            // 
            resources.ApplyResources(this.line2, "line2");
            this.line2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line2.ForeColor = System.Drawing.Color.DimGray;
            this.line2.Name = "line2";
            // 
            // rockfactor
            // 
            this.rockfactor.AllowEmptyState = false;
            resources.ApplyResources(this.rockfactor, "rockfactor");
            this.rockfactor.BackgroundStyle.Class = "DateTimeInputBackground";
            this.rockfactor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rockfactor.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.rockfactor.Increment = 0.1D;
            this.rockfactor.MaxValue = 100D;
            this.rockfactor.MinValue = 1D;
            this.rockfactor.Name = "rockfactor";
            this.rockfactor.ShowUpDown = true;
            this.rockfactor.Value = 10D;
            this.rockfactor.ValueChanged += new System.EventHandler(this.rockfactor_ValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.DimGray;
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.DimGray;
            this.label10.Name = "label10";
            // 
            // kgperhole
            // 
            this.kgperhole.AllowEmptyState = false;
            resources.ApplyResources(this.kgperhole, "kgperhole");
            this.kgperhole.BackgroundStyle.Class = "DateTimeInputBackground";
            this.kgperhole.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.kgperhole.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.kgperhole.Increment = 1D;
            this.kgperhole.MaxValue = 100000D;
            this.kgperhole.MinValue = 0D;
            this.kgperhole.Name = "kgperhole";
            this.kgperhole.Value = 100D;
            this.kgperhole.ValueChanged += new System.EventHandler(this.rockfactor_ValueChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.DimGray;
            this.label11.Name = "label11";
            // 
            // line3
            // 
            resources.ApplyResources(this.line3, "line3");
            this.line3.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line3.ForeColor = System.Drawing.Color.DimGray;
            this.line3.Name = "line3";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.DimGray;
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.DimGray;
            this.label13.Name = "label13";
            // 
            // burden
            // 
            this.burden.AllowEmptyState = false;
            resources.ApplyResources(this.burden, "burden");
            this.burden.BackgroundStyle.Class = "DateTimeInputBackground";
            this.burden.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.burden.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.burden.Increment = 0.01D;
            this.burden.MaxValue = 10000D;
            this.burden.MinValue = 0D;
            this.burden.Name = "burden";
            this.burden.ShowUpDown = true;
            this.burden.Value = 3D;
            this.burden.ValueChanged += new System.EventHandler(this.rockfactor_ValueChanged);
            // 
            // spacing
            // 
            this.spacing.AllowEmptyState = false;
            resources.ApplyResources(this.spacing, "spacing");
            this.spacing.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spacing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spacing.Increment = 0.01D;
            this.spacing.MaxValue = 10000D;
            this.spacing.MinValue = 0D;
            this.spacing.Name = "spacing";
            this.spacing.ShowUpDown = true;
            this.spacing.Value = 3D;
            this.spacing.ValueChanged += new System.EventHandler(this.rockfactor_ValueChanged);
            // 
            // diameter
            // 
            this.diameter.AllowEmptyState = false;
            resources.ApplyResources(this.diameter, "diameter");
            this.diameter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diameter.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diameter.Increment = 1D;
            this.diameter.MaxValue = 10000D;
            this.diameter.MinValue = 1D;
            this.diameter.Name = "diameter";
            this.diameter.ShowUpDown = true;
            this.diameter.Value = 140D;
            this.diameter.ValueChanged += new System.EventHandler(this.rockfactor_ValueChanged);
            // 
            // holedesviation
            // 
            this.holedesviation.AllowEmptyState = false;
            resources.ApplyResources(this.holedesviation, "holedesviation");
            this.holedesviation.BackgroundStyle.Class = "DateTimeInputBackground";
            this.holedesviation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.holedesviation.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.holedesviation.Increment = 0.01D;
            this.holedesviation.MaxValue = 10000D;
            this.holedesviation.MinValue = 0D;
            this.holedesviation.Name = "holedesviation";
            this.holedesviation.ShowUpDown = true;
            this.holedesviation.ValueChanged += new System.EventHandler(this.rockfactor_ValueChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.DimGray;
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.DimGray;
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.DimGray;
            this.label17.Name = "label17";
            // 
            // stemming
            // 
            this.stemming.AllowEmptyState = false;
            resources.ApplyResources(this.stemming, "stemming");
            this.stemming.BackgroundStyle.Class = "DateTimeInputBackground";
            this.stemming.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stemming.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.stemming.Increment = 0.01D;
            this.stemming.MaxValue = 10000D;
            this.stemming.MinValue = 0D;
            this.stemming.Name = "stemming";
            this.stemming.ShowUpDown = true;
            this.stemming.Value = 3D;
            this.stemming.ValueChanged += new System.EventHandler(this.rockfactor_ValueChanged);
            // 
            // subdrilling
            // 
            this.subdrilling.AllowEmptyState = false;
            resources.ApplyResources(this.subdrilling, "subdrilling");
            this.subdrilling.BackgroundStyle.Class = "DateTimeInputBackground";
            this.subdrilling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.subdrilling.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.subdrilling.Increment = 0.01D;
            this.subdrilling.MaxValue = 10000D;
            this.subdrilling.MinValue = 0D;
            this.subdrilling.Name = "subdrilling";
            this.subdrilling.ShowUpDown = true;
            this.subdrilling.Value = 3D;
            this.subdrilling.ValueChanged += new System.EventHandler(this.rockfactor_ValueChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.Color.DimGray;
            this.label18.Name = "label18";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            resources.ApplyResources(this.buttonCancelate, "buttonCancelate");
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // length
            // 
            this.length.AllowEmptyState = false;
            resources.ApplyResources(this.length, "length");
            this.length.BackgroundStyle.Class = "DateTimeInputBackground";
            this.length.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.length.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.length.Increment = 0.01D;
            this.length.MaxValue = 10000D;
            this.length.MinValue = 1D;
            this.length.Name = "length";
            this.length.ShowUpDown = true;
            this.length.Value = 3D;
            this.length.ValueChanged += new System.EventHandler(this.rockfactor_ValueChanged);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.DimGray;
            this.label19.Name = "label19";
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.SystemColors.Control;
            chartArea1.AxisX.LabelAutoFitMinFontSize = 5;
            chartArea1.AxisX.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisY.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisY.MinorTickMark.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.BackColor = System.Drawing.SystemColors.Control;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "\uf079";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX1.SymbolSize = 13F;
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // comboBoxExplosives
            // 
            resources.ApplyResources(this.comboBoxExplosives, "comboBoxExplosives");
            this.comboBoxExplosives.DisplayMember = "Text";
            this.comboBoxExplosives.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExplosives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExplosives.ForeColor = System.Drawing.Color.Black;
            this.comboBoxExplosives.FormattingEnabled = true;
            this.comboBoxExplosives.Name = "comboBoxExplosives";
            this.comboBoxExplosives.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxExplosives.SelectedIndexChanged += new System.EventHandler(this.comboBoxExplosives_SelectedIndexChanged);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.ForeColor = System.Drawing.Color.DimGray;
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.ForeColor = System.Drawing.Color.DimGray;
            this.label21.Name = "label21";
            // 
            // rws
            // 
            this.rws.AllowEmptyState = false;
            resources.ApplyResources(this.rws, "rws");
            this.rws.BackgroundStyle.Class = "DateTimeInputBackground";
            this.rws.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rws.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.rws.DisplayFormat = "0";
            this.rws.Increment = 1D;
            this.rws.MaxValue = 10000D;
            this.rws.MinValue = 1D;
            this.rws.Name = "rws";
            this.rws.ShowUpDown = true;
            this.rws.Value = 100D;
            this.rws.ValueChanged += new System.EventHandler(this.rws_ValueChanged);
            // 
            // labelPowderFactor
            // 
            resources.ApplyResources(this.labelPowderFactor, "labelPowderFactor");
            this.labelPowderFactor.ForeColor = System.Drawing.Color.DimGray;
            this.labelPowderFactor.Name = "labelPowderFactor";
            // 
            // labelKilosPerHole
            // 
            resources.ApplyResources(this.labelKilosPerHole, "labelKilosPerHole");
            this.labelKilosPerHole.ForeColor = System.Drawing.Color.DimGray;
            this.labelKilosPerHole.Name = "labelKilosPerHole";
            // 
            // density
            // 
            this.density.AllowEmptyState = false;
            resources.ApplyResources(this.density, "density");
            this.density.BackgroundStyle.Class = "DateTimeInputBackground";
            this.density.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.density.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.density.Increment = 0.01D;
            this.density.MaxValue = 1000000D;
            this.density.MinValue = 0.01D;
            this.density.Name = "density";
            this.density.ShowUpDown = true;
            this.density.Value = 1.15D;
            this.density.ValueChanged += new System.EventHandler(this.density_ValueChanged);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.ForeColor = System.Drawing.Color.DimGray;
            this.label22.Name = "label22";
            // 
            // buttonCalibration
            // 
            this.buttonCalibration.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonCalibration, "buttonCalibration");
            this.buttonCalibration.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCalibration.Name = "buttonCalibration";
            this.buttonCalibration.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonCalibration.Symbol = "\uf013";
            this.buttonCalibration.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonCalibration.SymbolSize = 13F;
            this.buttonCalibration.Click += new System.EventHandler(this.buttonCalibration_Click);
            // 
            // buttonUpdateRockFactor
            // 
            this.buttonUpdateRockFactor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonUpdateRockFactor, "buttonUpdateRockFactor");
            this.buttonUpdateRockFactor.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonUpdateRockFactor.Name = "buttonUpdateRockFactor";
            this.buttonUpdateRockFactor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonUpdateRockFactor.Symbol = "\uf0c7";
            this.buttonUpdateRockFactor.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonUpdateRockFactor.SymbolSize = 13F;
            this.buttonUpdateRockFactor.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonUpdateRockFactor.Click += new System.EventHandler(this.buttonUpdateRockFactor_Click);
            // 
            // comboBoxRockPropertie
            // 
            resources.ApplyResources(this.comboBoxRockPropertie, "comboBoxRockPropertie");
            this.comboBoxRockPropertie.DisplayMember = "Text";
            this.comboBoxRockPropertie.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxRockPropertie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRockPropertie.ForeColor = System.Drawing.Color.Black;
            this.comboBoxRockPropertie.FormattingEnabled = true;
            this.comboBoxRockPropertie.Name = "comboBoxRockPropertie";
            this.comboBoxRockPropertie.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxRockPropertie.SelectedIndexChanged += new System.EventHandler(this.comboBoxRockPropertie_SelectedIndexChanged);
            // 
            // labelX17
            // 
            resources.ApplyResources(this.labelX17, "labelX17");
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.ForeColor = System.Drawing.Color.DimGray;
            this.labelX17.Name = "labelX17";
            // 
            // inputedCharge
            // 
            this.inputedCharge.AllowEmptyState = false;
            resources.ApplyResources(this.inputedCharge, "inputedCharge");
            this.inputedCharge.BackgroundStyle.Class = "DateTimeInputBackground";
            this.inputedCharge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.inputedCharge.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.inputedCharge.Increment = 0.1D;
            this.inputedCharge.MaxValue = 10000D;
            this.inputedCharge.MinValue = 0D;
            this.inputedCharge.Name = "inputedCharge";
            this.inputedCharge.ShowUpDown = true;
            this.inputedCharge.ValueChanged += new System.EventHandler(this.rockfactor_ValueChanged);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.ForeColor = System.Drawing.Color.DimGray;
            this.label23.Name = "label23";
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // comboBoxFragmentationModel
            // 
            this.comboBoxFragmentationModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFragmentationModel.FormattingEnabled = true;
            this.comboBoxFragmentationModel.Items.AddRange(new object[] {
            resources.GetString("comboBoxFragmentationModel.Items"),
            resources.GetString("comboBoxFragmentationModel.Items1")});
            resources.ApplyResources(this.comboBoxFragmentationModel, "comboBoxFragmentationModel");
            this.comboBoxFragmentationModel.Name = "comboBoxFragmentationModel";
            this.comboBoxFragmentationModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxFragmentationModel_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Name = "label5";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.Color.DimGray;
            this.label24.Name = "label24";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.ForeColor = System.Drawing.Color.DimGray;
            this.label25.Name = "label25";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.ForeColor = System.Drawing.Color.DimGray;
            this.label26.Name = "label26";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.ForeColor = System.Drawing.Color.DimGray;
            this.label27.Name = "label27";
            // 
            // exportbutton
            // 
            resources.ApplyResources(this.exportbutton, "exportbutton");
            this.exportbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.exportbutton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.exportbutton.Name = "exportbutton";
            this.exportbutton.UseVisualStyleBackColor = true;
            this.exportbutton.Click += new System.EventHandler(this.exportbutton_Click);
            // 
            // FragmentationPrediction
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exportbutton);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBoxFragmentationModel);
            this.Controls.Add(this.inputedCharge);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.comboBoxRockPropertie);
            this.Controls.Add(this.labelX17);
            this.Controls.Add(this.buttonUpdateRockFactor);
            this.Controls.Add(this.buttonCalibration);
            this.Controls.Add(this.density);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.labelKilosPerHole);
            this.Controls.Add(this.labelPowderFactor);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.rws);
            this.Controls.Add(this.comboBoxExplosives);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.holedesviation);
            this.Controls.Add(this.diameter);
            this.Controls.Add(this.kgperhole);
            this.Controls.Add(this.length);
            this.Controls.Add(this.subdrilling);
            this.Controls.Add(this.spacing);
            this.Controls.Add(this.stemming);
            this.Controls.Add(this.burden);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.rockfactor);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxEx1);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.x90);
            this.Controls.Add(this.x50);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.x80);
            this.Controls.Add(this.x20);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uniformityIndex);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.line3);
            this.Controls.Add(this.line2);
            this.Controls.Add(this.chart1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FragmentationPrediction";
            this.Load += new System.EventHandler(this.FragmentationPrediction_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rockfactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kgperhole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.burden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.holedesviation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stemming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subdrilling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.length)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rws)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.density)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputedCharge)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label uniformityIndex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label x20;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label x50;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label x80;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label x90;
        private DevComponents.DotNetBar.Controls.Line line1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevComponents.DotNetBar.ButtonX buttonAdd;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private System.Windows.Forms.Label label7;
        private DevComponents.DotNetBar.Controls.Line line2;
        private DevComponents.Editors.DoubleInput rockfactor;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private DevComponents.Editors.DoubleInput kgperhole;
        private System.Windows.Forms.Label label11;
        private DevComponents.DotNetBar.Controls.Line line3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private DevComponents.Editors.DoubleInput burden;
        private DevComponents.Editors.DoubleInput spacing;
        private DevComponents.Editors.DoubleInput diameter;
        private DevComponents.Editors.DoubleInput holedesviation;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private DevComponents.Editors.DoubleInput stemming;
        private DevComponents.Editors.DoubleInput subdrilling;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private DevComponents.Editors.DoubleInput length;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExplosives;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private DevComponents.Editors.DoubleInput rws;
        private System.Windows.Forms.Label labelPowderFactor;
        private System.Windows.Forms.Label labelKilosPerHole;
        private DevComponents.Editors.DoubleInput density;
        private System.Windows.Forms.Label label22;
        private DevComponents.DotNetBar.ButtonX buttonCalibration;
        private DevComponents.DotNetBar.ButtonX buttonUpdateRockFactor;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxRockPropertie;
        private DevComponents.DotNetBar.LabelX labelX17;
        private System.Windows.Forms.Timer timer1;
        private DevComponents.Editors.DoubleInput inputedCharge;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox comboBoxFragmentationModel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button exportbutton;
    }
}
