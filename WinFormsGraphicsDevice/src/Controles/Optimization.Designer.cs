namespace WinFormsGraphicsDevice.Controles
{
    partial class Optimization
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Optimization));
            this.label5 = new System.Windows.Forms.Label();
            this.line2 = new DevComponents.DotNetBar.Controls.Line();
            this.labelDiameter = new System.Windows.Forms.Label();
            this.labelBenchHigh = new System.Windows.Forms.Label();
            this.benchhigh = new DevComponents.Editors.DoubleInput();
            this.rockFactor = new DevComponents.Editors.DoubleInput();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.density = new DevComponents.Editors.DoubleInput();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.volume = new DevComponents.Editors.DoubleInput();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.burden = new DevComponents.Editors.DoubleInput();
            this.label11 = new System.Windows.Forms.Label();
            this.spacing = new DevComponents.Editors.DoubleInput();
            this.label12 = new System.Windows.Forms.Label();
            this.subdrilling = new DevComponents.Editors.DoubleInput();
            this.label13 = new System.Windows.Forms.Label();
            this.stemming = new DevComponents.Editors.DoubleInput();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.line1 = new DevComponents.DotNetBar.Controls.Line();
            this.label16 = new System.Windows.Forms.Label();
            this.line3 = new DevComponents.DotNetBar.Controls.Line();
            this.label17 = new System.Windows.Forms.Label();
            this.line4 = new DevComponents.DotNetBar.Controls.Line();
            this.label18 = new System.Windows.Forms.Label();
            this.line5 = new DevComponents.DotNetBar.Controls.Line();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.line6 = new DevComponents.DotNetBar.Controls.Line();
            this.line7 = new DevComponents.DotNetBar.Controls.Line();
            this.cost = new System.Windows.Forms.Label();
            this.line8 = new DevComponents.DotNetBar.Controls.Line();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.costSI = new DevComponents.Editors.DoubleInput();
            this.label24 = new System.Windows.Forms.Label();
            this.costBulk = new DevComponents.Editors.DoubleInput();
            this.label25 = new System.Windows.Forms.Label();
            this.costDrilling = new DevComponents.Editors.DoubleInput();
            this.line9 = new DevComponents.DotNetBar.Controls.Line();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.spacingBurdenInf = new DevComponents.Editors.DoubleInput();
            this.spacingBurdenSup = new DevComponents.Editors.DoubleInput();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.stemmingBurdenInf = new DevComponents.Editors.DoubleInput();
            this.stemmingBurdenSup = new DevComponents.Editors.DoubleInput();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.subdrillingBurdenInf = new DevComponents.Editors.DoubleInput();
            this.subdrillingBurdenSup = new DevComponents.Editors.DoubleInput();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.nInf = new DevComponents.Editors.DoubleInput();
            this.nSup = new DevComponents.Editors.DoubleInput();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.stifnessRatio = new DevComponents.Editors.DoubleInput();
            this.icon1 = new DevComponents.DotNetBar.LabelX();
            this.icon2 = new DevComponents.DotNetBar.LabelX();
            this.icon3 = new DevComponents.DotNetBar.LabelX();
            this.icon4 = new DevComponents.DotNetBar.LabelX();
            this.icon5 = new DevComponents.DotNetBar.LabelX();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonOptimize = new DevComponents.DotNetBar.ButtonX();
            this.numberOfHoles = new DevComponents.Editors.IntegerInput();
            this.numberOfRows = new DevComponents.Editors.IntegerInput();
            this.rws = new DevComponents.Editors.IntegerInput();
            this.porcentagemPassante = new DevComponents.Editors.IntegerInput();
            this.label21 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.l1 = new System.Windows.Forms.Label();
            this.l2 = new System.Windows.Forms.Label();
            this.l3 = new System.Windows.Forms.Label();
            this.l4 = new System.Windows.Forms.Label();
            this.l5 = new System.Windows.Forms.Label();
            this.l6 = new System.Windows.Forms.Label();
            this.l7 = new System.Windows.Forms.Label();
            this.l8 = new System.Windows.Forms.Label();
            this.l9 = new System.Windows.Forms.Label();
            this.icon6 = new DevComponents.DotNetBar.LabelX();
            this.icon7 = new DevComponents.DotNetBar.LabelX();
            this.labelDisclaimer = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.label45 = new System.Windows.Forms.Label();
            this.line10 = new DevComponents.DotNetBar.Controls.Line();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.powderFactor = new System.Windows.Forms.Label();
            this.specificDrilling = new System.Windows.Forms.Label();
            this.line11 = new DevComponents.DotNetBar.Controls.Line();
            this.buttonApplyPattern = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.passanteMaximo = new DevComponents.Editors.DoubleInput();
            this.diameter = new DevComponents.Editors.DoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.benchhigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rockFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.density)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.burden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subdrilling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stemming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.costSI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.costBulk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.costDrilling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacingBurdenInf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacingBurdenSup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stemmingBurdenInf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stemmingBurdenSup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subdrillingBurdenInf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.subdrillingBurdenSup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nInf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nSup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stifnessRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfHoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rws)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.porcentagemPassante)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passanteMaximo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diameter)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Name = "label5";
            // 
            // line2
            // 
            this.line2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line2.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.line2, "line2");
            this.line2.Name = "line2";
            // 
            // labelDiameter
            // 
            resources.ApplyResources(this.labelDiameter, "labelDiameter");
            this.labelDiameter.ForeColor = System.Drawing.Color.DimGray;
            this.labelDiameter.Name = "labelDiameter";
            // 
            // labelBenchHigh
            // 
            resources.ApplyResources(this.labelBenchHigh, "labelBenchHigh");
            this.labelBenchHigh.ForeColor = System.Drawing.Color.DimGray;
            this.labelBenchHigh.Name = "labelBenchHigh";
            // 
            // benchhigh
            // 
            this.benchhigh.AllowEmptyState = false;
            this.benchhigh.BackgroundStyle.Class = "DateTimeInputBackground";
            this.benchhigh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.benchhigh.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.benchhigh.Increment = 0.1D;
            resources.ApplyResources(this.benchhigh, "benchhigh");
            this.benchhigh.MaxValue = 1000D;
            this.benchhigh.MinValue = 0.5D;
            this.benchhigh.Name = "benchhigh";
            this.benchhigh.ShowUpDown = true;
            this.benchhigh.Value = 10D;
            this.benchhigh.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // rockFactor
            // 
            this.rockFactor.AllowEmptyState = false;
            this.rockFactor.BackgroundStyle.Class = "DateTimeInputBackground";
            this.rockFactor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rockFactor.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.rockFactor.Increment = 0.1D;
            resources.ApplyResources(this.rockFactor, "rockFactor");
            this.rockFactor.MaxValue = 100D;
            this.rockFactor.MinValue = 1D;
            this.rockFactor.Name = "rockFactor";
            this.rockFactor.ShowUpDown = true;
            this.rockFactor.Value = 10D;
            this.rockFactor.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Name = "label3";
            // 
            // density
            // 
            this.density.AllowEmptyState = false;
            this.density.BackgroundStyle.Class = "DateTimeInputBackground";
            this.density.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.density.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.density.DisplayFormat = "0.00";
            this.density.Increment = 0.1D;
            resources.ApplyResources(this.density, "density");
            this.density.MaxValue = 100000D;
            this.density.MinValue = 0.01D;
            this.density.Name = "density";
            this.density.ShowUpDown = true;
            this.density.Value = 1D;
            this.density.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Name = "label6";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.DimGray;
            this.label8.Name = "label8";
            // 
            // volume
            // 
            this.volume.AllowEmptyState = false;
            this.volume.BackgroundStyle.Class = "DateTimeInputBackground";
            this.volume.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.volume.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.volume.DisplayFormat = "N0";
            this.volume.Increment = 1D;
            resources.ApplyResources(this.volume, "volume");
            this.volume.MaxValue = 10000000D;
            this.volume.MinValue = 1D;
            this.volume.Name = "volume";
            this.volume.ShowUpDown = true;
            this.volume.Value = 10000D;
            this.volume.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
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
            // burden
            // 
            this.burden.AllowEmptyState = false;
            this.burden.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(100, 255, 242, 204);
            this.burden.BackgroundStyle.Class = "DateTimeInputBackground";
            this.burden.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.burden.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.burden.Increment = 0.1D;
            resources.ApplyResources(this.burden, "burden");
            this.burden.MaxValue = 1000D;
            this.burden.MinValue = 0.01D;
            this.burden.Name = "burden";
            this.burden.ShowUpDown = true;
            this.burden.Value = 3D;
            this.burden.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.DimGray;
            this.label11.Name = "label11";
            // 
            // spacing
            // 
            this.spacing.AllowEmptyState = false;
            this.spacing.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(100, 255, 242, 204);
            this.spacing.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spacing.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spacing.Increment = 0.1D;
            resources.ApplyResources(this.spacing, "spacing");
            this.spacing.MaxValue = 1000D;
            this.spacing.MinValue = 0.01D;
            this.spacing.Name = "spacing";
            this.spacing.ShowUpDown = true;
            this.spacing.Value = 3D;
            this.spacing.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.DimGray;
            this.label12.Name = "label12";
            // 
            // subdrilling
            // 
            this.subdrilling.AllowEmptyState = false;
            this.subdrilling.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(100, 255, 242, 204);
            this.subdrilling.BackgroundStyle.Class = "DateTimeInputBackground";
            this.subdrilling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.subdrilling.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.subdrilling.Increment = 0.1D;
            resources.ApplyResources(this.subdrilling, "subdrilling");
            this.subdrilling.MaxValue = 1000D;
            this.subdrilling.MinValue = 0.01D;
            this.subdrilling.Name = "subdrilling";
            this.subdrilling.ShowUpDown = true;
            this.subdrilling.Value = 2.1D;
            this.subdrilling.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.DimGray;
            this.label13.Name = "label13";
            // 
            // stemming
            // 
            this.stemming.AllowEmptyState = false;
            this.stemming.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(100, 255, 242, 204);
            this.stemming.BackgroundStyle.Class = "DateTimeInputBackground";
            this.stemming.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stemming.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.stemming.Increment = 0.1D;
            resources.ApplyResources(this.stemming, "stemming");
            this.stemming.MaxValue = 1000D;
            this.stemming.MinValue = 0.01D;
            this.stemming.Name = "stemming";
            this.stemming.ShowUpDown = true;
            this.stemming.Value = 1D;
            this.stemming.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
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
            // line1
            // 
            this.line1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line1.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.line1, "line1");
            this.line1.Name = "line1";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.DimGray;
            this.label16.Name = "label16";
            // 
            // line3
            // 
            this.line3.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line3.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.line3, "line3");
            this.line3.Name = "line3";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.DimGray;
            this.label17.Name = "label17";
            // 
            // line4
            // 
            this.line4.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line4.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.line4, "line4");
            this.line4.Name = "line4";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.Color.DimGray;
            this.label18.Name = "label18";
            // 
            // line5
            // 
            this.line5.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line5.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.line5, "line5");
            this.line5.Name = "line5";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.DimGray;
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.ForeColor = System.Drawing.Color.DimGray;
            this.label20.Name = "label20";
            // 
            // line6
            // 
            this.line6.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line6.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.line6, "line6");
            this.line6.Name = "line6";
            // 
            // line7
            // 
            this.line7.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line7.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.line7, "line7");
            this.line7.Name = "line7";
            // 
            // cost
            // 
            resources.ApplyResources(this.cost, "cost");
            this.cost.ForeColor = System.Drawing.Color.DimGray;
            this.cost.Name = "cost";
            // 
            // line8
            // 
            this.line8.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line8.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.line8, "line8");
            this.line8.Name = "line8";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.ForeColor = System.Drawing.Color.DimGray;
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.ForeColor = System.Drawing.Color.DimGray;
            this.label23.Name = "label23";
            // 
            // costSI
            // 
            this.costSI.AllowEmptyState = false;
            this.costSI.BackgroundStyle.Class = "DateTimeInputBackground";
            this.costSI.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.costSI.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.costSI.Increment = 0.1D;
            resources.ApplyResources(this.costSI, "costSI");
            this.costSI.MaxValue = 10000D;
            this.costSI.MinValue = 0.01D;
            this.costSI.Name = "costSI";
            this.costSI.ShowUpDown = true;
            this.costSI.Value = 10D;
            this.costSI.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.Color.DimGray;
            this.label24.Name = "label24";
            // 
            // costBulk
            // 
            this.costBulk.AllowEmptyState = false;
            this.costBulk.BackgroundStyle.Class = "DateTimeInputBackground";
            this.costBulk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.costBulk.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.costBulk.Increment = 0.1D;
            resources.ApplyResources(this.costBulk, "costBulk");
            this.costBulk.MaxValue = 10000D;
            this.costBulk.MinValue = 0.01D;
            this.costBulk.Name = "costBulk";
            this.costBulk.ShowUpDown = true;
            this.costBulk.Value = 4D;
            this.costBulk.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.ForeColor = System.Drawing.Color.DimGray;
            this.label25.Name = "label25";
            // 
            // costDrilling
            // 
            this.costDrilling.AllowEmptyState = false;
            this.costDrilling.BackgroundStyle.Class = "DateTimeInputBackground";
            this.costDrilling.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.costDrilling.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.costDrilling.Increment = 0.1D;
            resources.ApplyResources(this.costDrilling, "costDrilling");
            this.costDrilling.MaxValue = 10000D;
            this.costDrilling.MinValue = 0.01D;
            this.costDrilling.Name = "costDrilling";
            this.costDrilling.ShowUpDown = true;
            this.costDrilling.Value = 7D;
            this.costDrilling.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // line9
            // 
            this.line9.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line9.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.line9, "line9");
            this.line9.Name = "line9";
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
            // spacingBurdenInf
            // 
            this.spacingBurdenInf.AllowEmptyState = false;
            this.spacingBurdenInf.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spacingBurdenInf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spacingBurdenInf.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spacingBurdenInf.Increment = 0.1D;
            resources.ApplyResources(this.spacingBurdenInf, "spacingBurdenInf");
            this.spacingBurdenInf.MaxValue = 100D;
            this.spacingBurdenInf.MinValue = 0.01D;
            this.spacingBurdenInf.Name = "spacingBurdenInf";
            this.spacingBurdenInf.ShowUpDown = true;
            this.spacingBurdenInf.Value = 1D;
            this.spacingBurdenInf.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // spacingBurdenSup
            // 
            this.spacingBurdenSup.AllowEmptyState = false;
            this.spacingBurdenSup.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spacingBurdenSup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spacingBurdenSup.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.spacingBurdenSup.Increment = 0.1D;
            resources.ApplyResources(this.spacingBurdenSup, "spacingBurdenSup");
            this.spacingBurdenSup.MaxValue = 100D;
            this.spacingBurdenSup.MinValue = 0.01D;
            this.spacingBurdenSup.Name = "spacingBurdenSup";
            this.spacingBurdenSup.ShowUpDown = true;
            this.spacingBurdenSup.Value = 1.4D;
            this.spacingBurdenSup.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.ForeColor = System.Drawing.Color.DimGray;
            this.label28.Name = "label28";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.ForeColor = System.Drawing.Color.DimGray;
            this.label29.Name = "label29";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.ForeColor = System.Drawing.Color.DimGray;
            this.label30.Name = "label30";
            // 
            // stemmingBurdenInf
            // 
            this.stemmingBurdenInf.AllowEmptyState = false;
            this.stemmingBurdenInf.BackgroundStyle.Class = "DateTimeInputBackground";
            this.stemmingBurdenInf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stemmingBurdenInf.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.stemmingBurdenInf.Increment = 0.1D;
            resources.ApplyResources(this.stemmingBurdenInf, "stemmingBurdenInf");
            this.stemmingBurdenInf.MaxValue = 100D;
            this.stemmingBurdenInf.MinValue = 0.01D;
            this.stemmingBurdenInf.Name = "stemmingBurdenInf";
            this.stemmingBurdenInf.ShowUpDown = true;
            this.stemmingBurdenInf.Value = 0.7D;
            this.stemmingBurdenInf.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // stemmingBurdenSup
            // 
            this.stemmingBurdenSup.AllowEmptyState = false;
            this.stemmingBurdenSup.BackgroundStyle.Class = "DateTimeInputBackground";
            this.stemmingBurdenSup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stemmingBurdenSup.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.stemmingBurdenSup.Increment = 0.1D;
            resources.ApplyResources(this.stemmingBurdenSup, "stemmingBurdenSup");
            this.stemmingBurdenSup.MaxValue = 100D;
            this.stemmingBurdenSup.MinValue = 0.01D;
            this.stemmingBurdenSup.Name = "stemmingBurdenSup";
            this.stemmingBurdenSup.ShowUpDown = true;
            this.stemmingBurdenSup.Value = 1D;
            this.stemmingBurdenSup.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.ForeColor = System.Drawing.Color.DimGray;
            this.label31.Name = "label31";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.ForeColor = System.Drawing.Color.DimGray;
            this.label32.Name = "label32";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.ForeColor = System.Drawing.Color.DimGray;
            this.label33.Name = "label33";
            // 
            // subdrillingBurdenInf
            // 
            this.subdrillingBurdenInf.AllowEmptyState = false;
            this.subdrillingBurdenInf.BackgroundStyle.Class = "DateTimeInputBackground";
            this.subdrillingBurdenInf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.subdrillingBurdenInf.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.subdrillingBurdenInf.Increment = 0.1D;
            resources.ApplyResources(this.subdrillingBurdenInf, "subdrillingBurdenInf");
            this.subdrillingBurdenInf.MaxValue = 100D;
            this.subdrillingBurdenInf.MinValue = 0.01D;
            this.subdrillingBurdenInf.Name = "subdrillingBurdenInf";
            this.subdrillingBurdenInf.ShowUpDown = true;
            this.subdrillingBurdenInf.Value = 0.3D;
            this.subdrillingBurdenInf.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // subdrillingBurdenSup
            // 
            this.subdrillingBurdenSup.AllowEmptyState = false;
            this.subdrillingBurdenSup.BackgroundStyle.Class = "DateTimeInputBackground";
            this.subdrillingBurdenSup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.subdrillingBurdenSup.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.subdrillingBurdenSup.Increment = 0.1D;
            resources.ApplyResources(this.subdrillingBurdenSup, "subdrillingBurdenSup");
            this.subdrillingBurdenSup.MaxValue = 100D;
            this.subdrillingBurdenSup.MinValue = 0.01D;
            this.subdrillingBurdenSup.Name = "subdrillingBurdenSup";
            this.subdrillingBurdenSup.ShowUpDown = true;
            this.subdrillingBurdenSup.Value = 0.5D;
            this.subdrillingBurdenSup.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.ForeColor = System.Drawing.Color.DimGray;
            this.label34.Name = "label34";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.ForeColor = System.Drawing.Color.DimGray;
            this.label35.Name = "label35";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.ForeColor = System.Drawing.Color.DimGray;
            this.label36.Name = "label36";
            // 
            // nInf
            // 
            this.nInf.AllowEmptyState = false;
            this.nInf.BackgroundStyle.Class = "DateTimeInputBackground";
            this.nInf.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nInf.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.nInf.Increment = 0.1D;
            resources.ApplyResources(this.nInf, "nInf");
            this.nInf.MaxValue = 100D;
            this.nInf.MinValue = 0.01D;
            this.nInf.Name = "nInf";
            this.nInf.ShowUpDown = true;
            this.nInf.Value = 0.7D;
            this.nInf.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // nSup
            // 
            this.nSup.AllowEmptyState = false;
            this.nSup.BackgroundStyle.Class = "DateTimeInputBackground";
            this.nSup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nSup.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.nSup.Increment = 0.1D;
            resources.ApplyResources(this.nSup, "nSup");
            this.nSup.MaxValue = 100D;
            this.nSup.MinValue = 0.01D;
            this.nSup.Name = "nSup";
            this.nSup.ShowUpDown = true;
            this.nSup.Value = 2.2D;
            this.nSup.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.ForeColor = System.Drawing.Color.DimGray;
            this.label37.Name = "label37";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.ForeColor = System.Drawing.Color.DimGray;
            this.label38.Name = "label38";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.ForeColor = System.Drawing.Color.DimGray;
            this.label39.Name = "label39";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.ForeColor = System.Drawing.Color.DimGray;
            this.label40.Name = "label40";
            // 
            // stifnessRatio
            // 
            this.stifnessRatio.AllowEmptyState = false;
            this.stifnessRatio.BackgroundStyle.Class = "DateTimeInputBackground";
            this.stifnessRatio.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.stifnessRatio.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.stifnessRatio.Increment = 0.1D;
            resources.ApplyResources(this.stifnessRatio, "stifnessRatio");
            this.stifnessRatio.MaxValue = 100D;
            this.stifnessRatio.MinValue = 0.01D;
            this.stifnessRatio.Name = "stifnessRatio";
            this.stifnessRatio.ShowUpDown = true;
            this.stifnessRatio.Value = 3D;
            this.stifnessRatio.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // icon1
            // 
            this.icon1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.icon1, "icon1");
            this.icon1.Name = "icon1";
            this.icon1.Symbol = "\uF00C";
            this.icon1.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            // 
            // icon2
            // 
            this.icon2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.icon2, "icon2");
            this.icon2.Name = "icon2";
            this.icon2.Symbol = "\uF00C";
            this.icon2.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            // 
            // icon3
            // 
            this.icon3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.icon3, "icon3");
            this.icon3.Name = "icon3";
            this.icon3.Symbol = "\uF00D";
            this.icon3.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            // 
            // icon4
            // 
            this.icon4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.icon4, "icon4");
            this.icon4.Name = "icon4";
            this.icon4.Symbol = "\uF00C";
            this.icon4.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            // 
            // icon5
            // 
            this.icon5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.icon5, "icon5");
            this.icon5.Name = "icon5";
            this.icon5.Symbol = "\uF00C";
            this.icon5.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonOptimize
            // 
            this.buttonOptimize.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOptimize.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonOptimize, "buttonOptimize");
            this.buttonOptimize.Name = "buttonOptimize";
            this.buttonOptimize.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOptimize.Symbol = "\uF013";
            this.buttonOptimize.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonOptimize.Click += new System.EventHandler(this.buttonOptimize_Click);
            // 
            // numberOfHoles
            // 
            this.numberOfHoles.AllowEmptyState = false;
            this.numberOfHoles.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(100, 255, 242, 204);
            this.numberOfHoles.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numberOfHoles.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numberOfHoles.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.numberOfHoles, "numberOfHoles");
            this.numberOfHoles.MaxValue = 1000000;
            this.numberOfHoles.MinValue = 1;
            this.numberOfHoles.Name = "numberOfHoles";
            this.numberOfHoles.ShowUpDown = true;
            this.numberOfHoles.Value = 30;
            this.numberOfHoles.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // numberOfRows
            // 
            this.numberOfRows.AllowEmptyState = false;
            this.numberOfRows.BackgroundStyle.Class = "DateTimeInputBackground";
            this.numberOfRows.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numberOfRows.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.numberOfRows, "numberOfRows");
            this.numberOfRows.MaxValue = 10000;
            this.numberOfRows.MinValue = 1;
            this.numberOfRows.Name = "numberOfRows";
            this.numberOfRows.ShowUpDown = true;
            this.numberOfRows.Value = 3;
            this.numberOfRows.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // rws
            // 
            this.rws.AllowEmptyState = false;
            this.rws.BackgroundStyle.Class = "DateTimeInputBackground";
            this.rws.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rws.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.rws, "rws");
            this.rws.MaxValue = 5000;
            this.rws.MinValue = 10;
            this.rws.Name = "rws";
            this.rws.ShowUpDown = true;
            this.rws.Value = 100;
            this.rws.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // porcentagemPassante
            // 
            this.porcentagemPassante.AllowEmptyState = false;
            this.porcentagemPassante.BackgroundStyle.Class = "DateTimeInputBackground";
            this.porcentagemPassante.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.porcentagemPassante.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.porcentagemPassante, "porcentagemPassante");
            this.porcentagemPassante.MaxValue = 99;
            this.porcentagemPassante.MinValue = 50;
            this.porcentagemPassante.Name = "porcentagemPassante";
            this.porcentagemPassante.ShowUpDown = true;
            this.porcentagemPassante.Value = 90;
            this.porcentagemPassante.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.ForeColor = System.Drawing.Color.DimGray;
            this.label21.Name = "label21";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.ForeColor = System.Drawing.Color.DimGray;
            this.label41.Name = "label41";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.ForeColor = System.Drawing.Color.DimGray;
            this.label42.Name = "label42";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.ForeColor = System.Drawing.Color.DimGray;
            this.label43.Name = "label43";
            // 
            // l1
            // 
            resources.ApplyResources(this.l1, "l1");
            this.l1.ForeColor = System.Drawing.Color.DimGray;
            this.l1.Name = "l1";
            // 
            // l2
            // 
            resources.ApplyResources(this.l2, "l2");
            this.l2.ForeColor = System.Drawing.Color.DimGray;
            this.l2.Name = "l2";
            // 
            // l3
            // 
            resources.ApplyResources(this.l3, "l3");
            this.l3.ForeColor = System.Drawing.Color.DimGray;
            this.l3.Name = "l3";
            // 
            // l4
            // 
            resources.ApplyResources(this.l4, "l4");
            this.l4.ForeColor = System.Drawing.Color.DimGray;
            this.l4.Name = "l4";
            // 
            // l5
            // 
            resources.ApplyResources(this.l5, "l5");
            this.l5.ForeColor = System.Drawing.Color.DimGray;
            this.l5.Name = "l5";
            // 
            // l6
            // 
            resources.ApplyResources(this.l6, "l6");
            this.l6.ForeColor = System.Drawing.Color.DimGray;
            this.l6.Name = "l6";
            // 
            // l7
            // 
            resources.ApplyResources(this.l7, "l7");
            this.l7.ForeColor = System.Drawing.Color.DimGray;
            this.l7.Name = "l7";
            // 
            // l8
            // 
            resources.ApplyResources(this.l8, "l8");
            this.l8.ForeColor = System.Drawing.Color.DimGray;
            this.l8.Name = "l8";
            // 
            // l9
            // 
            resources.ApplyResources(this.l9, "l9");
            this.l9.ForeColor = System.Drawing.Color.DimGray;
            this.l9.Name = "l9";
            // 
            // icon6
            // 
            this.icon6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.icon6, "icon6");
            this.icon6.Name = "icon6";
            this.icon6.Symbol = "\uF00C";
            this.icon6.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            // 
            // icon7
            // 
            this.icon7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.icon7, "icon7");
            this.icon7.Name = "icon7";
            this.icon7.Symbol = "\uF00C";
            this.icon7.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            // 
            // labelDisclaimer
            // 
            this.labelDisclaimer.BackColor = System.Drawing.Color.FromArgb(178, 58, 0);
            resources.ApplyResources(this.labelDisclaimer, "labelDisclaimer");
            this.labelDisclaimer.ForeColor = System.Drawing.Color.White;
            this.labelDisclaimer.Name = "labelDisclaimer";
            this.toolTip1.SetToolTip(this.labelDisclaimer, resources.GetString("labelDisclaimer.ToolTip"));
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.circularProgress1, "circularProgress1");
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.ForeColor = System.Drawing.Color.DimGray;
            this.label45.Name = "label45";
            // 
            // line10
            // 
            this.line10.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line10.ForeColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.line10, "line10");
            this.line10.Name = "line10";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.ForeColor = System.Drawing.Color.DimGray;
            this.label46.Name = "label46";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.ForeColor = System.Drawing.Color.DimGray;
            this.label47.Name = "label47";
            // 
            // powderFactor
            // 
            resources.ApplyResources(this.powderFactor, "powderFactor");
            this.powderFactor.ForeColor = System.Drawing.Color.DimGray;
            this.powderFactor.Name = "powderFactor";
            // 
            // specificDrilling
            // 
            resources.ApplyResources(this.specificDrilling, "specificDrilling");
            this.specificDrilling.ForeColor = System.Drawing.Color.DimGray;
            this.specificDrilling.Name = "specificDrilling";
            // 
            // line11
            // 
            this.line11.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.line11.ForeColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.line11, "line11");
            this.line11.Name = "line11";
            // 
            // buttonApplyPattern
            // 
            this.buttonApplyPattern.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonApplyPattern.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonApplyPattern, "buttonApplyPattern");
            this.buttonApplyPattern.Name = "buttonApplyPattern";
            this.buttonApplyPattern.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonApplyPattern.Symbol = "\uF055";
            this.buttonApplyPattern.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonApplyPattern.Click += new System.EventHandler(this.buttonApplyPattern_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "57944";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(178, 58, 0);
            this.buttonX1.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // passanteMaximo
            // 
            this.passanteMaximo.AllowEmptyState = false;
            this.passanteMaximo.BackgroundStyle.Class = "DateTimeInputBackground";
            this.passanteMaximo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.passanteMaximo.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.passanteMaximo.DisplayFormat = "0";
            this.passanteMaximo.Increment = 1D;
            resources.ApplyResources(this.passanteMaximo, "passanteMaximo");
            this.passanteMaximo.MaxValue = 1000000D;
            this.passanteMaximo.MinValue = 1D;
            this.passanteMaximo.Name = "passanteMaximo";
            this.passanteMaximo.ShowUpDown = true;
            this.passanteMaximo.Value = 500D;
            this.passanteMaximo.ValueChanged += new System.EventHandler(this.passanteMaximo_ValueChanged);
            // 
            // diameter
            // 
            this.diameter.AllowEmptyState = false;
            this.diameter.BackgroundStyle.Class = "DateTimeInputBackground";
            this.diameter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.diameter.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.diameter.DisplayFormat = "0";
            this.diameter.Increment = 1D;
            resources.ApplyResources(this.diameter, "diameter");
            this.diameter.MaxValue = 10000D;
            this.diameter.MinValue = 1D;
            this.diameter.Name = "diameter";
            this.diameter.ShowUpDown = true;
            this.diameter.Value = 102D;
            this.diameter.ValueChanged += new System.EventHandler(this.diameter_ValueChanged);
            // 
            // Optimization
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.diameter);
            this.Controls.Add(this.passanteMaximo);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonApplyPattern);
            this.Controls.Add(this.specificDrilling);
            this.Controls.Add(this.powderFactor);
            this.Controls.Add(this.label47);
            this.Controls.Add(this.label46);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.line10);
            this.Controls.Add(this.labelDisclaimer);
            this.Controls.Add(this.porcentagemPassante);
            this.Controls.Add(this.numberOfRows);
            this.Controls.Add(this.rws);
            this.Controls.Add(this.numberOfHoles);
            this.Controls.Add(this.buttonOptimize);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.icon7);
            this.Controls.Add(this.icon6);
            this.Controls.Add(this.icon5);
            this.Controls.Add(this.icon4);
            this.Controls.Add(this.icon3);
            this.Controls.Add(this.icon2);
            this.Controls.Add(this.icon1);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.cost);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.line7);
            this.Controls.Add(this.line6);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.stemming);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.subdrilling);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.spacing);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.burden);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.costDrilling);
            this.Controls.Add(this.costBulk);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.rockFactor);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.costSI);
            this.Controls.Add(this.stifnessRatio);
            this.Controls.Add(this.nSup);
            this.Controls.Add(this.nInf);
            this.Controls.Add(this.subdrillingBurdenSup);
            this.Controls.Add(this.subdrillingBurdenInf);
            this.Controls.Add(this.stemmingBurdenSup);
            this.Controls.Add(this.stemmingBurdenInf);
            this.Controls.Add(this.spacingBurdenSup);
            this.Controls.Add(this.spacingBurdenInf);
            this.Controls.Add(this.benchhigh);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelBenchHigh);
            this.Controls.Add(this.volume);
            this.Controls.Add(this.l9);
            this.Controls.Add(this.l7);
            this.Controls.Add(this.l8);
            this.Controls.Add(this.l6);
            this.Controls.Add(this.l5);
            this.Controls.Add(this.l4);
            this.Controls.Add(this.l3);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.density);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelDiameter);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.line3);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.line11);
            this.Controls.Add(this.line9);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.line8);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.line5);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.line4);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.line2);
            this.Controls.Add(this.circularProgress1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Optimization";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Optimization_FormClosed);
            this.Load += new System.EventHandler(this.Optimization_Load);
            ((System.ComponentModel.ISupportInitialize)(this.benchhigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rockFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.density)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.burden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subdrilling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stemming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.costSI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.costBulk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.costDrilling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacingBurdenInf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacingBurdenSup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stemmingBurdenInf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stemmingBurdenSup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subdrillingBurdenInf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.subdrillingBurdenSup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nInf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nSup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stifnessRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfHoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rws)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.porcentagemPassante)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passanteMaximo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diameter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label5;
        private DevComponents.DotNetBar.Controls.Line line2;
        private System.Windows.Forms.Label labelDiameter;
        private System.Windows.Forms.Label labelBenchHigh;
        private DevComponents.Editors.DoubleInput benchhigh;
        private DevComponents.Editors.DoubleInput rockFactor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevComponents.Editors.DoubleInput density;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private DevComponents.Editors.DoubleInput volume;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private DevComponents.Editors.DoubleInput burden;
        private System.Windows.Forms.Label label11;
        private DevComponents.Editors.DoubleInput spacing;
        private System.Windows.Forms.Label label12;
        private DevComponents.Editors.DoubleInput subdrilling;
        private System.Windows.Forms.Label label13;
        private DevComponents.Editors.DoubleInput stemming;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private DevComponents.DotNetBar.Controls.Line line1;
        private System.Windows.Forms.Label label16;
        private DevComponents.DotNetBar.Controls.Line line3;
        private System.Windows.Forms.Label label17;
        private DevComponents.DotNetBar.Controls.Line line4;
        private System.Windows.Forms.Label label18;
        private DevComponents.DotNetBar.Controls.Line line5;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private DevComponents.DotNetBar.Controls.Line line6;
        private DevComponents.DotNetBar.Controls.Line line7;
        private System.Windows.Forms.Label cost;
        private DevComponents.DotNetBar.Controls.Line line8;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private DevComponents.Editors.DoubleInput costSI;
        private System.Windows.Forms.Label label24;
        private DevComponents.Editors.DoubleInput costBulk;
        private System.Windows.Forms.Label label25;
        private DevComponents.Editors.DoubleInput costDrilling;
        private DevComponents.DotNetBar.Controls.Line line9;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private DevComponents.Editors.DoubleInput spacingBurdenInf;
        private DevComponents.Editors.DoubleInput spacingBurdenSup;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private DevComponents.Editors.DoubleInput stemmingBurdenInf;
        private DevComponents.Editors.DoubleInput stemmingBurdenSup;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private DevComponents.Editors.DoubleInput subdrillingBurdenInf;
        private DevComponents.Editors.DoubleInput subdrillingBurdenSup;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private DevComponents.Editors.DoubleInput nInf;
        private DevComponents.Editors.DoubleInput nSup;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private DevComponents.Editors.DoubleInput stifnessRatio;
        private DevComponents.DotNetBar.LabelX icon1;
        private DevComponents.DotNetBar.LabelX icon2;
        private DevComponents.DotNetBar.LabelX icon3;
        private DevComponents.DotNetBar.LabelX icon4;
        private DevComponents.DotNetBar.LabelX icon5;
        private System.Windows.Forms.Button buttonOk;
        private DevComponents.DotNetBar.ButtonX buttonOptimize;
        private DevComponents.Editors.IntegerInput numberOfHoles;
        private DevComponents.Editors.IntegerInput numberOfRows;
        private DevComponents.Editors.IntegerInput rws;
        private DevComponents.Editors.IntegerInput porcentagemPassante;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label l1;
        private System.Windows.Forms.Label l2;
        private System.Windows.Forms.Label l3;
        private System.Windows.Forms.Label l4;
        private System.Windows.Forms.Label l5;
        private System.Windows.Forms.Label l6;
        private System.Windows.Forms.Label l7;
        private System.Windows.Forms.Label l8;
        private System.Windows.Forms.Label l9;
        private DevComponents.DotNetBar.LabelX icon6;
        private DevComponents.DotNetBar.LabelX icon7;
        private System.Windows.Forms.Label labelDisclaimer;
        private System.Windows.Forms.ToolTip toolTip1;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private System.Windows.Forms.Label label45;
        private DevComponents.DotNetBar.Controls.Line line10;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label powderFactor;
        private System.Windows.Forms.Label specificDrilling;
        private DevComponents.DotNetBar.Controls.Line line11;
        private DevComponents.DotNetBar.ButtonX buttonApplyPattern;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.Editors.DoubleInput passanteMaximo;
        private DevComponents.Editors.DoubleInput diameter;
    }
}
