using System.ComponentModel;

namespace WinFormsGraphicsDevice.Controles
{
    partial class Histogram
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Histogram));
            DevComponents.DotNetBar.Charts.ChartXy chartXy1 = new DevComponents.DotNetBar.Charts.ChartXy();
            DevComponents.DotNetBar.Charts.Style.Background background1 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.AxisTitle axisTitle1 = new DevComponents.DotNetBar.Charts.AxisTitle();
            DevComponents.DotNetBar.Charts.Style.Background background2 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.AxisTitle axisTitle2 = new DevComponents.DotNetBar.Charts.AxisTitle();
            DevComponents.DotNetBar.Charts.Style.Background background3 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.ChartSeries chartSeries1 = new DevComponents.DotNetBar.Charts.ChartSeries();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint1 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint2 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint3 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint4 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.SeriesPoint seriesPoint5 = new DevComponents.DotNetBar.Charts.SeriesPoint();
            DevComponents.DotNetBar.Charts.Style.Background background4 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background5 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.BorderColor borderColor1 = new DevComponents.DotNetBar.Charts.Style.BorderColor();
            DevComponents.DotNetBar.Charts.Style.Padding padding1 = new DevComponents.DotNetBar.Charts.Style.Padding();
            DevComponents.DotNetBar.Charts.Style.Background background6 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.BorderColor borderColor2 = new DevComponents.DotNetBar.Charts.Style.BorderColor();
            DevComponents.DotNetBar.Charts.Style.Thickness thickness1 = new DevComponents.DotNetBar.Charts.Style.Thickness();
            DevComponents.DotNetBar.Charts.Style.Padding padding2 = new DevComponents.DotNetBar.Charts.Style.Padding();
            DevComponents.DotNetBar.Charts.Style.Background background7 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.BorderColor borderColor3 = new DevComponents.DotNetBar.Charts.Style.BorderColor();
            DevComponents.DotNetBar.Charts.Style.Thickness thickness2 = new DevComponents.DotNetBar.Charts.Style.Thickness();
            DevComponents.DotNetBar.Charts.Style.Padding padding3 = new DevComponents.DotNetBar.Charts.Style.Padding();
            DevComponents.DotNetBar.Charts.Style.Padding padding4 = new DevComponents.DotNetBar.Charts.Style.Padding();
            DevComponents.DotNetBar.Charts.Style.Background background8 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background9 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background10 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background11 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background12 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background13 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background14 = new DevComponents.DotNetBar.Charts.Style.Background();
            DevComponents.DotNetBar.Charts.Style.Background background15 = new DevComponents.DotNetBar.Charts.Style.Background();
            this.slider1 = new DevComponents.DotNetBar.Controls.Slider();
            this.buttonOk = new System.Windows.Forms.Button();
            this.integerInput1 = new DevComponents.Editors.IntegerInput();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxUseCharge = new System.Windows.Forms.CheckBox();
            this.labelTime = new System.Windows.Forms.Label();
            this.checkBoxHideNull = new System.Windows.Forms.CheckBox();
            this.checkBoxCummulative = new System.Windows.Forms.CheckBox();
            this.chartControl1 = new DevComponents.DotNetBar.Charts.ChartControl();
            this.labelCharge = new System.Windows.Forms.Label();
            this.labelMIC = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxContinuos = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttonFixTimes = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // slider1
            // 
            resources.ApplyResources(this.slider1, "slider1");
            // 
            // 
            // 
            this.slider1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.slider1.LabelWidth = 45;
            this.slider1.Name = "slider1";
            this.slider1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.slider1.Value = 0;
            this.slider1.ValueChanged += new System.EventHandler(this.slider1_ValueChanged);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // integerInput1
            // 
            resources.ApplyResources(this.integerInput1, "integerInput1");
            // 
            // 
            // 
            this.integerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput1.ButtonCalculator.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonCalculator.DisplayPosition")));
            this.integerInput1.ButtonCalculator.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonCalculator.Image")));
            this.integerInput1.ButtonCalculator.Text = resources.GetString("integerInput1.ButtonCalculator.Text");
            this.integerInput1.ButtonCalculator.Tooltip = resources.GetString("integerInput1.ButtonCalculator.Tooltip");
            this.integerInput1.ButtonClear.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonClear.DisplayPosition")));
            this.integerInput1.ButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonClear.Image")));
            this.integerInput1.ButtonClear.Text = resources.GetString("integerInput1.ButtonClear.Text");
            this.integerInput1.ButtonClear.Tooltip = resources.GetString("integerInput1.ButtonClear.Tooltip");
            this.integerInput1.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonCustom.DisplayPosition")));
            this.integerInput1.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonCustom.Image")));
            this.integerInput1.ButtonCustom.Text = resources.GetString("integerInput1.ButtonCustom.Text");
            this.integerInput1.ButtonCustom.Tooltip = resources.GetString("integerInput1.ButtonCustom.Tooltip");
            this.integerInput1.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonCustom2.DisplayPosition")));
            this.integerInput1.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonCustom2.Image")));
            this.integerInput1.ButtonCustom2.Text = resources.GetString("integerInput1.ButtonCustom2.Text");
            this.integerInput1.ButtonCustom2.Tooltip = resources.GetString("integerInput1.ButtonCustom2.Tooltip");
            this.integerInput1.ButtonDropDown.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonDropDown.DisplayPosition")));
            this.integerInput1.ButtonDropDown.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonDropDown.Image")));
            this.integerInput1.ButtonDropDown.Text = resources.GetString("integerInput1.ButtonDropDown.Text");
            this.integerInput1.ButtonDropDown.Tooltip = resources.GetString("integerInput1.ButtonDropDown.Tooltip");
            this.integerInput1.ButtonFreeText.DisplayPosition = ((int)(resources.GetObject("integerInput1.ButtonFreeText.DisplayPosition")));
            this.integerInput1.ButtonFreeText.Image = ((System.Drawing.Image)(resources.GetObject("integerInput1.ButtonFreeText.Image")));
            this.integerInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInput1.ButtonFreeText.Text = resources.GetString("integerInput1.ButtonFreeText.Text");
            this.integerInput1.ButtonFreeText.Tooltip = resources.GetString("integerInput1.ButtonFreeText.Tooltip");
            this.integerInput1.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.integerInput1.MaxValue = 1000;
            this.integerInput1.MinValue = 1;
            this.integerInput1.Name = "integerInput1";
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.Value = 8;
            this.integerInput1.ValueChanged += new System.EventHandler(this.integerInput1_ValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label9.Name = "label9";
            // 
            // checkBoxUseCharge
            // 
            resources.ApplyResources(this.checkBoxUseCharge, "checkBoxUseCharge");
            this.checkBoxUseCharge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.checkBoxUseCharge.Name = "checkBoxUseCharge";
            this.checkBoxUseCharge.UseVisualStyleBackColor = true;
            this.checkBoxUseCharge.CheckedChanged += new System.EventHandler(this.checkBoxUseCharge_CheckedChanged);
            // 
            // labelTime
            // 
            resources.ApplyResources(this.labelTime, "labelTime");
            this.labelTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelTime.Name = "labelTime";
            // 
            // checkBoxHideNull
            // 
            resources.ApplyResources(this.checkBoxHideNull, "checkBoxHideNull");
            this.checkBoxHideNull.Checked = true;
            this.checkBoxHideNull.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHideNull.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.checkBoxHideNull.Name = "checkBoxHideNull";
            this.checkBoxHideNull.UseVisualStyleBackColor = true;
            this.checkBoxHideNull.CheckedChanged += new System.EventHandler(this.checkBoxHideNull_CheckedChanged);
            // 
            // checkBoxCummulative
            // 
            resources.ApplyResources(this.checkBoxCummulative, "checkBoxCummulative");
            this.checkBoxCummulative.Checked = true;
            this.checkBoxCummulative.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCummulative.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.checkBoxCummulative.Name = "checkBoxCummulative";
            this.checkBoxCummulative.UseVisualStyleBackColor = true;
            this.checkBoxCummulative.CheckedChanged += new System.EventHandler(this.checkBoxCummulative_CheckedChanged);
            // 
            // chartControl1
            // 
            resources.ApplyResources(this.chartControl1, "chartControl1");
            this.chartControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // 
            // 
            chartXy1.AutoSizeMode = DevComponents.DotNetBar.Charts.AutoSizeMode.Fill;
            background1.Color1 = System.Drawing.Color.NavajoWhite;
            chartXy1.AxisX.CrosshairLabelVisualStyle.Background = background1;
            chartXy1.AxisX.GridSpacing = 1D;
            chartXy1.AxisX.MajorGridLines.GridLinesVisualStyle.LineColor = System.Drawing.Color.Gainsboro;
            chartXy1.AxisX.MajorGridLines.Visible = false;
            chartXy1.AxisX.MajorTickmarks.Visible = false;
            chartXy1.AxisX.MinGridInterval = 0;
            chartXy1.AxisX.MinorGridLines.GridLinesVisualStyle.LineColor = System.Drawing.Color.WhiteSmoke;
            chartXy1.AxisX.MinorGridLines.Visible = false;
            chartXy1.AxisX.MinorTickmarks.Visible = false;
            axisTitle1.Name = null;
            chartXy1.AxisX.Title = axisTitle1;
            chartXy1.AxisX.Visible = false;
            chartXy1.AxisY.AxisAlignment = DevComponents.DotNetBar.Charts.AxisAlignment.Far;
            chartXy1.AxisY.AxisFarMargin = 50;
            chartXy1.AxisY.AxisNearMargin = 0;
            background2.Color1 = System.Drawing.Color.NavajoWhite;
            chartXy1.AxisY.CrosshairLabelVisualStyle.Background = background2;
            chartXy1.AxisY.CrosshairLabelVisualStyle.TextFormat = "0";
            chartXy1.AxisY.GridSpacing = 1D;
            chartXy1.AxisY.MajorGridLines.GridLinesVisualStyle.LineColor = System.Drawing.Color.Gainsboro;
            chartXy1.AxisY.MajorGridLines.GridLinesVisualStyle.LinePattern = DevComponents.DotNetBar.Charts.Style.LinePattern.Solid;
            chartXy1.AxisY.MinorGridLines.GridLinesVisualStyle.LineColor = System.Drawing.Color.WhiteSmoke;
            chartXy1.AxisY.MinorGridLines.Visible = false;
            axisTitle2.Name = null;
            chartXy1.AxisY.Title = axisTitle2;
            chartXy1.BarShadingEnabled = DevComponents.DotNetBar.Charts.Style.Tbool.True;
            chartXy1.ChartCrosshair.CrosshairLabelMode = DevComponents.DotNetBar.Charts.CrosshairLabelMode.Near;
            chartXy1.ChartCrosshair.CrosshairLabelVisualStyle.TextFormat = "";
            background3.Color1 = System.Drawing.Color.White;
            chartXy1.ChartCrosshair.CrosshairVisualStyle.Background = background3;
            chartXy1.ChartCrosshair.CrosshairVisualStyle.ValueXLineStyle.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartXy1.ChartCrosshair.CrosshairVisualStyle.ValueXLineStyle.LinePattern = DevComponents.DotNetBar.Charts.Style.LinePattern.Dash;
            chartXy1.ChartCrosshair.CrosshairVisualStyle.ValueYLineStyle.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            chartXy1.ChartCrosshair.CrosshairVisualStyle.ValueYLineStyle.LinePattern = DevComponents.DotNetBar.Charts.Style.LinePattern.Dash;
            chartXy1.ChartCrosshair.HighlightPoints = true;
            chartXy1.ChartCrosshair.ShowCrosshairLabels = true;
            chartXy1.ChartCrosshair.ShowValueXLabels = true;
            chartXy1.ChartCrosshair.ShowValueXLine = true;
            chartXy1.ChartCrosshair.ShowValueYLabels = true;
            chartXy1.ChartCrosshair.ShowValueYLine = true;
            chartSeries1.EmptyValues = null;
            chartSeries1.Name = "Time Window";
            chartSeries1.PointLabelDisplayMode = DevComponents.DotNetBar.Charts.PointLabelDisplayMode.ValueY;
            chartSeries1.ScaleTypeX = DevComponents.DotNetBar.Charts.ScaleType.Linear;
            chartSeries1.ScaleTypeY = DevComponents.DotNetBar.Charts.ScaleType.Linear;
            seriesPoint1.ValueX = 1;
            seriesPoint1.ValueY = new object[] {
        1D};
            seriesPoint2.ValueX = 2;
            seriesPoint2.ValueY = new object[] {
        1D};
            seriesPoint3.ValueX = 3;
            seriesPoint3.ValueY = new object[] {
        3D};
            seriesPoint4.ValueX = 4;
            seriesPoint4.ValueY = new object[] {
        1D};
            seriesPoint5.ValueX = 5;
            seriesPoint5.ValueY = new object[] {
        1D};
            chartSeries1.SeriesPoints.Add(seriesPoint1);
            chartSeries1.SeriesPoints.Add(seriesPoint2);
            chartSeries1.SeriesPoints.Add(seriesPoint3);
            chartSeries1.SeriesPoints.Add(seriesPoint4);
            chartSeries1.SeriesPoints.Add(seriesPoint5);
            chartSeries1.SeriesType = DevComponents.DotNetBar.Charts.SeriesType.Bar;
            chartSeries1.ShowInLegend = false;
            chartXy1.ChartSeries.Add(chartSeries1);
            chartXy1.ChartSeriesVisualStyle.BarVisualStyle.Border.LineColor = System.Drawing.Color.Black;
            chartXy1.ChartSeriesVisualStyle.BarVisualStyle.Border.LinePattern = DevComponents.DotNetBar.Charts.Style.LinePattern.Solid;
            chartXy1.ChartSeriesVisualStyle.BarVisualStyle.Border.LineWidth = 1;
            background4.Color1 = System.Drawing.Color.Yellow;
            chartXy1.ChartSeriesVisualStyle.MarkerHighlightVisualStyle.Background = background4;
            chartXy1.ChartSeriesVisualStyle.MarkerHighlightVisualStyle.Size = new System.Drawing.Size(15, 15);
            chartXy1.ChartSeriesVisualStyle.MarkerHighlightVisualStyle.Type = DevComponents.DotNetBar.Charts.PointMarkerType.Circle;
            background5.Color1 = System.Drawing.Color.White;
            chartXy1.ChartVisualStyle.Background = background5;
            borderColor1.Bottom = System.Drawing.Color.Black;
            borderColor1.Left = System.Drawing.Color.Black;
            borderColor1.Right = System.Drawing.Color.Black;
            borderColor1.Top = System.Drawing.Color.Black;
            chartXy1.ChartVisualStyle.BorderColor = borderColor1;
            padding1.Bottom = 6;
            padding1.Left = 6;
            padding1.Right = 6;
            padding1.Top = 6;
            chartXy1.ChartVisualStyle.Padding = padding1;
            background6.Color1 = System.Drawing.Color.White;
            chartXy1.ContainerVisualStyles.Default.Background = background6;
            borderColor2.Bottom = System.Drawing.Color.DimGray;
            borderColor2.Left = System.Drawing.Color.DimGray;
            borderColor2.Right = System.Drawing.Color.DimGray;
            borderColor2.Top = System.Drawing.Color.DimGray;
            chartXy1.ContainerVisualStyles.Default.BorderColor = borderColor2;
            thickness1.Bottom = 1;
            thickness1.Left = 1;
            thickness1.Right = 1;
            thickness1.Top = 1;
            chartXy1.ContainerVisualStyles.Default.BorderThickness = thickness1;
            chartXy1.ContainerVisualStyles.Default.DropShadow.Enabled = DevComponents.DotNetBar.Charts.Style.Tbool.True;
            padding2.Bottom = 6;
            padding2.Left = 6;
            padding2.Right = 6;
            padding2.Top = 6;
            chartXy1.ContainerVisualStyles.Default.Padding = padding2;
            chartXy1.Legend.Alignment = DevComponents.DotNetBar.Charts.Style.Alignment.Center;
            chartXy1.Legend.AlignVerticalItems = true;
            background7.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            chartXy1.Legend.ChartLegendVisualStyles.Default.Background = background7;
            borderColor3.Bottom = System.Drawing.Color.Black;
            borderColor3.Left = System.Drawing.Color.Black;
            borderColor3.Right = System.Drawing.Color.Black;
            borderColor3.Top = System.Drawing.Color.Black;
            chartXy1.Legend.ChartLegendVisualStyles.Default.BorderColor = borderColor3;
            thickness2.Bottom = 1;
            thickness2.Left = 1;
            thickness2.Right = 1;
            thickness2.Top = 1;
            chartXy1.Legend.ChartLegendVisualStyles.Default.BorderThickness = thickness2;
            padding3.Bottom = 8;
            padding3.Left = 8;
            padding3.Right = 8;
            padding3.Top = 8;
            chartXy1.Legend.ChartLegendVisualStyles.Default.Margin = padding3;
            padding4.Bottom = 4;
            padding4.Left = 4;
            padding4.Right = 4;
            padding4.Top = 4;
            chartXy1.Legend.ChartLegendVisualStyles.Default.Padding = padding4;
            chartXy1.Legend.Direction = DevComponents.DotNetBar.Charts.Direction.Vertical;
            chartXy1.Legend.MaxHorizontalPct = 75D;
            chartXy1.Legend.Placement = DevComponents.DotNetBar.Charts.Placement.Bottom;
            chartXy1.Legend.Visible = true;
            chartXy1.MinContentSize = new System.Drawing.Size(0, 0);
            chartXy1.Name = "ChartXy1";
            this.chartControl1.ChartPanel.ChartContainers.Add(chartXy1);
            // 
            // 
            // 
            this.chartControl1.ChartPanel.Legend.Visible = false;
            this.chartControl1.ChartPanel.Name = "PrimaryPanel";
            background8.Color1 = System.Drawing.Color.AliceBlue;
            this.chartControl1.DefaultVisualStyles.HScrollBarVisualStyles.MouseOver.ArrowBackground = background8;
            background9.Color1 = System.Drawing.Color.AliceBlue;
            this.chartControl1.DefaultVisualStyles.HScrollBarVisualStyles.MouseOver.ThumbBackground = background9;
            background10.Color1 = System.Drawing.Color.White;
            this.chartControl1.DefaultVisualStyles.HScrollBarVisualStyles.SelectedMouseOver.ArrowBackground = background10;
            background11.Color1 = System.Drawing.Color.White;
            this.chartControl1.DefaultVisualStyles.HScrollBarVisualStyles.SelectedMouseOver.ThumbBackground = background11;
            background12.Color1 = System.Drawing.Color.AliceBlue;
            this.chartControl1.DefaultVisualStyles.VScrollBarVisualStyles.MouseOver.ArrowBackground = background12;
            background13.Color1 = System.Drawing.Color.AliceBlue;
            this.chartControl1.DefaultVisualStyles.VScrollBarVisualStyles.MouseOver.ThumbBackground = background13;
            background14.Color1 = System.Drawing.Color.White;
            this.chartControl1.DefaultVisualStyles.VScrollBarVisualStyles.SelectedMouseOver.ArrowBackground = background14;
            background15.Color1 = System.Drawing.Color.White;
            this.chartControl1.DefaultVisualStyles.VScrollBarVisualStyles.SelectedMouseOver.ThumbBackground = background15;
            this.chartControl1.ForeColor = System.Drawing.Color.Black;
            this.chartControl1.GetCrosshairLabelItem += new System.EventHandler<DevComponents.DotNetBar.Charts.GetCrosshairLabelItemEventArgs>(this.chartControl1_GetCrosshairLabelItem);
            this.chartControl1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.PreRenderSeriesBar += new System.EventHandler<DevComponents.DotNetBar.Charts.PreRenderSeriesBarEventArgs>(this.chartControl1_PreRenderSeriesBar);
            this.chartControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartControl1_MouseDown);
            // 
            // labelCharge
            // 
            resources.ApplyResources(this.labelCharge, "labelCharge");
            this.labelCharge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelCharge.Name = "labelCharge";
            // 
            // labelMIC
            // 
            resources.ApplyResources(this.labelMIC, "labelMIC");
            this.labelMIC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelMIC.Name = "labelMIC";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkBoxContinuos);
            this.groupBox1.Controls.Add(this.integerInput1);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.checkBoxCummulative);
            this.groupBox1.Controls.Add(this.checkBoxHideNull);
            this.groupBox1.Controls.Add(this.checkBoxUseCharge);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxContinuos
            // 
            resources.ApplyResources(this.checkBoxContinuos, "checkBoxContinuos");
            this.checkBoxContinuos.Checked = true;
            this.checkBoxContinuos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxContinuos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.checkBoxContinuos.Name = "checkBoxContinuos";
            this.checkBoxContinuos.UseVisualStyleBackColor = true;
            this.checkBoxContinuos.CheckedChanged += new System.EventHandler(this.checkBoxContinuos_CheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonFixTimes
            // 
            resources.ApplyResources(this.buttonFixTimes, "buttonFixTimes");
            this.buttonFixTimes.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonFixTimes.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonFixTimes.Name = "buttonFixTimes";
            this.buttonFixTimes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonFixTimes.Symbol = "\uF013";
            this.buttonFixTimes.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonFixTimes.SymbolSize = 13F;
            this.buttonFixTimes.Click += new System.EventHandler(this.buttonFixTimes_Click);
            // 
            // Histogram
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOk;
            this.Controls.Add(this.buttonFixTimes);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelMIC);
            this.Controls.Add(this.labelCharge);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.slider1);
            this.Controls.Add(this.chartControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "Histogram";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Histogram_FormClosing);
            this.Load += new System.EventHandler(this.Histogram_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.Controls.Slider slider1;
        private System.Windows.Forms.Button buttonOk;
        private DevComponents.Editors.IntegerInput integerInput1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxUseCharge;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.CheckBox checkBoxHideNull;
        private System.Windows.Forms.CheckBox checkBoxCummulative;
        private DevComponents.DotNetBar.Charts.ChartControl chartControl1;
        private System.Windows.Forms.Label labelCharge;
        private System.Windows.Forms.Label labelMIC;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.ButtonX buttonFixTimes;
        private System.Windows.Forms.CheckBox checkBoxContinuos;
    }
}
