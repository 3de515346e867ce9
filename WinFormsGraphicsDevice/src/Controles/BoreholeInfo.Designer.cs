namespace WinFormsGraphicsDevice.Controles
{
    partial class BoreholeInfo
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoreholeInfo));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.nodeBorehole = new DevComponents.AdvTree.Node();
            this.nodeTerrain = new DevComponents.AdvTree.Node();
            this.nodeCrest = new DevComponents.AdvTree.Node();
            this.nodeCylinder = new DevComponents.AdvTree.Node();
            this.nodeCriticalBurden = new DevComponents.AdvTree.Node();
            this.nodeShhowOffset = new DevComponents.AdvTree.Node();
            this.nodeBenchBottom = new DevComponents.AdvTree.Node();
            this.nodeRows = new DevComponents.AdvTree.Node();
            this.nodeBenchLevel = new DevComponents.AdvTree.Node();
            this.nodeShowHole = new DevComponents.AdvTree.Node();
            this.nodeShowBoretrack = new DevComponents.AdvTree.Node();
            this.nodeWaterColumn = new DevComponents.AdvTree.Node();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.radioButtonCritical = new System.Windows.Forms.RadioButton();
            this.radioButtonStrait = new System.Windows.Forms.RadioButton();
            this.buttonBoreholeNumberRight = new System.Windows.Forms.Button();
            this.buttonboreholenumberleft = new System.Windows.Forms.Button();
            this.buttonRowRight = new System.Windows.Forms.Button();
            this.buttonRowLeft = new System.Windows.Forms.Button();
            this.rownumber = new System.Windows.Forms.TextBox();
            this.textBoxGeometryLabel = new System.Windows.Forms.TextBox();
            this.boreholenumber = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonX4 = new DevComponents.DotNetBar.ButtonX();
            this.warningBox1 = new DevComponents.DotNetBar.Controls.WarningBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.checkBoxCalculateBurden = new System.Windows.Forms.CheckBox();
            this.label41 = new System.Windows.Forms.Label();
            this.comboBoxLayers = new System.Windows.Forms.ComboBox();
            this.comboBoxConfiguration = new System.Windows.Forms.ComboBox();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.labelDiameter = new System.Windows.Forms.Label();
            this.comboBoxDrill = new System.Windows.Forms.ComboBox();
            this.numericSubdrilling = new System.Windows.Forms.NumericUpDown();
            this.checkBoxGraph = new System.Windows.Forms.CheckBox();
            this.CBInterval = new System.Windows.Forms.CheckBox();
            this.numerictollerance = new System.Windows.Forms.NumericUpDown();
            this.CBTolerance = new System.Windows.Forms.CheckBox();
            this.numericidealburden = new System.Windows.Forms.NumericUpDown();
            this.CBIdealBurden = new System.Windows.Forms.CheckBox();
            this.cbPorcentagem = new System.Windows.Forms.CheckBox();
            this.numericPorcentagem = new System.Windows.Forms.NumericUpDown();
            this.numericBenchBottom = new System.Windows.Forms.NumericUpDown();
            this.buttonAdjustButtom = new DevComponents.DotNetBar.ButtonX();
            this.buttonAdjustAzimuth = new DevComponents.DotNetBar.ButtonX();
            this.cbBenchBottom = new System.Windows.Forms.CheckBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.cbAzimuth = new System.Windows.Forms.CheckBox();
            this.cbSubdrilling = new System.Windows.Forms.CheckBox();
            this.cbInclination = new System.Windows.Forms.CheckBox();
            this.cbStemming = new System.Windows.Forms.CheckBox();
            this.cbHoleDiameter = new System.Windows.Forms.CheckBox();
            this.cbView = new System.Windows.Forms.CheckBox();
            this.numericaveragespacing = new System.Windows.Forms.NumericUpDown();
            this.numericaverageburden = new System.Windows.Forms.NumericUpDown();
            this.numericazimuth = new System.Windows.Forms.NumericUpDown();
            this.numericcriticalspacing = new System.Windows.Forms.NumericUpDown();
            this.numericInclination = new System.Windows.Forms.NumericUpDown();
            this.numericCriticalBurden = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.numericview = new System.Windows.Forms.NumericUpDown();
            this.numerictoeSpacing = new System.Windows.Forms.NumericUpDown();
            this.numericz1 = new System.Windows.Forms.NumericUpDown();
            this.numericStemming = new System.Windows.Forms.NumericUpDown();
            this.numerictoeburden = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUtmY = new System.Windows.Forms.NumericUpDown();
            this.numericLength = new System.Windows.Forms.NumericUpDown();
            this.numericCrestSpacing = new System.Windows.Forms.NumericUpDown();
            this.numericUtmX = new System.Windows.Forms.NumericUpDown();
            this.numericbenchheight = new System.Windows.Forms.NumericUpDown();
            this.numericCrestBurden = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numericDiameter = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.cbLength = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tabPageCharge = new System.Windows.Forms.TabPage();
            this.buttonInputedChargeDetails = new System.Windows.Forms.Button();
            this.comboBoxStemmingType = new System.Windows.Forms.ComboBox();
            this.doubleInputStemmingPercente = new DevComponents.Editors.DoubleInput();
            this.numericUpDownQtyCharge = new System.Windows.Forms.NumericUpDown();
            this.checkBoxQuantityElements = new System.Windows.Forms.CheckBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.numericUpDownOffSetLayers = new System.Windows.Forms.NumericUpDown();
            this.label49 = new System.Windows.Forms.Label();
            this.comboBoxSetOfLayers2 = new System.Windows.Forms.ComboBox();
            this.checkBoxLayerTo = new System.Windows.Forms.CheckBox();
            this.comboBoxSetOfLayers = new System.Windows.Forms.ComboBox();
            this.checkBoxLayerFrom = new System.Windows.Forms.CheckBox();
            this.checkBoxPacking = new System.Windows.Forms.CheckBox();
            this.buttonAutoPacking = new DevComponents.DotNetBar.ButtonX();
            this.warningBox2 = new DevComponents.DotNetBar.Controls.WarningBox();
            this.numericUpDownPackingFactor = new System.Windows.Forms.NumericUpDown();
            this.panelBorehole = new System.Windows.Forms.Panel();
            this.panelRuler = new System.Windows.Forms.Panel();
            this.buttonApplySelectedBorehole = new DevComponents.DotNetBar.ButtonX();
            this.buttonItemApplyChargeAllHoles = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemApplyChargeProduction = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemApplyChargeBuffer = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemApplyChargeContour = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemApplyChargeGhost = new DevComponents.DotNetBar.ButtonItem();
            this.buttonSaveChargeRule = new DevComponents.DotNetBar.ButtonX();
            this.dataGridViewExplosives = new System.Windows.Forms.DataGridView();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.labelInputedCharge = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.labelPowderFactor = new System.Windows.Forms.Label();
            this.labelHoleVolume = new System.Windows.Forms.Label();
            this.labelTotalCharge = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.panelWarning = new System.Windows.Forms.Panel();
            this.cbPorcentagem2 = new System.Windows.Forms.CheckBox();
            this.label50 = new System.Windows.Forms.Label();
            this.cbStemmingType = new System.Windows.Forms.CheckBox();
            this.label51 = new System.Windows.Forms.Label();
            this.checkBoxInputedCharge = new System.Windows.Forms.CheckBox();
            this.label37 = new System.Windows.Forms.Label();
            this.tabPageTiming = new System.Windows.Forms.TabPage();
            this.buttonEditTimes = new DevComponents.DotNetBar.ButtonX();
            this.buttonDeleteExtraDetonators = new DevComponents.DotNetBar.ButtonX();
            this.buttonAddExtraDetonators = new DevComponents.DotNetBar.ButtonX();
            this.buttonApplyTiming = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.dataGridViewTiming = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTiming = new System.Windows.Forms.Panel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.textBoxLabel2 = new System.Windows.Forms.TextBox();
            this.cbComments = new System.Windows.Forms.CheckBox();
            this.textBoxLabel = new System.Windows.Forms.TextBox();
            this.comboBoxTypeOfHole = new System.Windows.Forms.ComboBox();
            this.numericWaterColumn = new System.Windows.Forms.NumericUpDown();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.buttonApplyLabel = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.cbWaterColumn = new System.Windows.Forms.CheckBox();
            this.label34 = new System.Windows.Forms.Label();
            this.cBoxLabel = new System.Windows.Forms.CheckBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cBoxLabel2 = new System.Windows.Forms.CheckBox();
            this.label53 = new System.Windows.Forms.Label();
            this.cbTypeOfHole = new System.Windows.Forms.CheckBox();
            this.label40 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timerWheelUpdateDatabase = new System.Windows.Forms.Timer(this.components);
            this.timerUpdateDataGrid = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStripExplosiveOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemFit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPlus1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMinus1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPlus01 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMinus01 = new System.Windows.Forms.ToolStripMenuItem();
            this.timerAfterBurden = new System.Windows.Forms.Timer(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.Nr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Explosive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Qty = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.ColumnUnidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Metric = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSubdrilling)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numerictollerance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericidealburden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPorcentagem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBenchBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericaveragespacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericaverageburden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericazimuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericcriticalspacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericInclination)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCriticalBurden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numerictoeSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericz1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStemming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numerictoeburden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUtmY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCrestSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUtmX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericbenchheight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCrestBurden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDiameter)).BeginInit();
            this.tabPageCharge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputStemmingPercente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQtyCharge)).BeginInit();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffSetLayers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackingFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExplosives)).BeginInit();
            this.tabPageTiming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTiming)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericWaterColumn)).BeginInit();
            this.contextMenuStripExplosiveOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonX1);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.radioButtonCritical);
            this.panel1.Controls.Add(this.radioButtonStrait);
            this.panel1.Controls.Add(this.buttonBoreholeNumberRight);
            this.panel1.Controls.Add(this.buttonboreholenumberleft);
            this.panel1.Controls.Add(this.buttonRowRight);
            this.panel1.Controls.Add(this.buttonRowLeft);
            this.panel1.Controls.Add(this.rownumber);
            this.panel1.Controls.Add(this.textBoxGeometryLabel);
            this.panel1.Controls.Add(this.boreholenumber);
            this.panel1.Controls.Add(this.label52);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.AutoExpandOnClick = true;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonX1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1,
            this.buttonItem2,
            this.buttonItem3,
            this.buttonItem4});
            // 
            // buttonItem1
            // 
            this.buttonItem1.AutoCollapseOnClick = false;
            this.buttonItem1.Checked = true;
            this.buttonItem1.GlobalItem = false;
            this.buttonItem1.Image = global::WinFormsGraphicsDevice.Properties.Resources.general_view;
            this.buttonItem1.Name = "buttonItem1";
            resources.ApplyResources(this.buttonItem1, "buttonItem1");
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // buttonItem2
            // 
            this.buttonItem2.AutoCollapseOnClick = false;
            this.buttonItem2.GlobalItem = false;
            this.buttonItem2.Image = global::WinFormsGraphicsDevice.Properties.Resources.Right_side;
            this.buttonItem2.Name = "buttonItem2";
            resources.ApplyResources(this.buttonItem2, "buttonItem2");
            this.buttonItem2.Click += new System.EventHandler(this.buttonItem2_Click);
            // 
            // buttonItem3
            // 
            this.buttonItem3.AutoCollapseOnClick = false;
            this.buttonItem3.GlobalItem = false;
            this.buttonItem3.Image = global::WinFormsGraphicsDevice.Properties.Resources.left_side;
            this.buttonItem3.Name = "buttonItem3";
            resources.ApplyResources(this.buttonItem3, "buttonItem3");
            this.buttonItem3.Click += new System.EventHandler(this.buttonItem3_Click);
            // 
            // buttonItem4
            // 
            this.buttonItem4.AutoCollapseOnClick = false;
            this.buttonItem4.GlobalItem = false;
            this.buttonItem4.Image = global::WinFormsGraphicsDevice.Properties.Resources.front_side;
            this.buttonItem4.Name = "buttonItem4";
            resources.ApplyResources(this.buttonItem4, "buttonItem4");
            this.buttonItem4.Click += new System.EventHandler(this.buttonItem4_Click);
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Controls.Add(this.expandableSplitter1);
            this.panel6.Name = "panel6";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.advTree1);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            this.panel7.MouseEnter += new System.EventHandler(this.panel7_MouseEnter);
            this.panel7.MouseLeave += new System.EventHandler(this.panel7_MouseLeave);
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.AllowExternalDrop = false;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.advTree1, "advTree1");
            this.advTree1.DragDropEnabled = false;
            this.advTree1.DragDropNodeCopyEnabled = false;
            this.advTree1.GridRowLines = true;
            this.advTree1.HotTracking = true;
            this.advTree1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeBorehole,
            this.nodeTerrain,
            this.nodeCrest,
            this.nodeCylinder,
            this.nodeCriticalBurden,
            this.nodeShhowOffset,
            this.nodeBenchBottom,
            this.nodeRows,
            this.nodeBenchLevel,
            this.nodeShowHole,
            this.nodeShowBoretrack,
            this.nodeWaterColumn,
            this.node1});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.NodeClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTree1_NodeClick);
            this.advTree1.MouseEnter += new System.EventHandler(this.advTree1_MouseEnter);
            this.advTree1.MouseLeave += new System.EventHandler(this.advTree1_MouseLeave);
            // 
            // nodeBorehole
            // 
            this.nodeBorehole.CheckBoxVisible = true;
            this.nodeBorehole.Checked = true;
            this.nodeBorehole.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeBorehole.Name = "nodeBorehole";
            resources.ApplyResources(this.nodeBorehole, "nodeBorehole");
            // 
            // nodeTerrain
            // 
            this.nodeTerrain.CheckBoxVisible = true;
            this.nodeTerrain.Checked = true;
            this.nodeTerrain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeTerrain.Expanded = true;
            this.nodeTerrain.Name = "nodeTerrain";
            resources.ApplyResources(this.nodeTerrain, "nodeTerrain");
            // 
            // nodeCrest
            // 
            this.nodeCrest.CheckBoxVisible = true;
            this.nodeCrest.Checked = true;
            this.nodeCrest.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeCrest.Name = "nodeCrest";
            resources.ApplyResources(this.nodeCrest, "nodeCrest");
            // 
            // nodeCylinder
            // 
            this.nodeCylinder.CheckBoxVisible = true;
            this.nodeCylinder.Name = "nodeCylinder";
            resources.ApplyResources(this.nodeCylinder, "nodeCylinder");
            // 
            // nodeCriticalBurden
            // 
            this.nodeCriticalBurden.CheckBoxVisible = true;
            this.nodeCriticalBurden.Checked = true;
            this.nodeCriticalBurden.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeCriticalBurden.Expanded = true;
            this.nodeCriticalBurden.Name = "nodeCriticalBurden";
            resources.ApplyResources(this.nodeCriticalBurden, "nodeCriticalBurden");
            // 
            // nodeShhowOffset
            // 
            this.nodeShhowOffset.CheckBoxVisible = true;
            this.nodeShhowOffset.Checked = true;
            this.nodeShhowOffset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeShhowOffset.Expanded = true;
            this.nodeShhowOffset.Name = "nodeShhowOffset";
            resources.ApplyResources(this.nodeShhowOffset, "nodeShhowOffset");
            // 
            // nodeBenchBottom
            // 
            this.nodeBenchBottom.CheckBoxVisible = true;
            this.nodeBenchBottom.Checked = true;
            this.nodeBenchBottom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeBenchBottom.Name = "nodeBenchBottom";
            resources.ApplyResources(this.nodeBenchBottom, "nodeBenchBottom");
            // 
            // nodeRows
            // 
            this.nodeRows.CheckBoxVisible = true;
            this.nodeRows.Name = "nodeRows";
            resources.ApplyResources(this.nodeRows, "nodeRows");
            // 
            // nodeBenchLevel
            // 
            this.nodeBenchLevel.CheckBoxVisible = true;
            this.nodeBenchLevel.Checked = true;
            this.nodeBenchLevel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeBenchLevel.Name = "nodeBenchLevel";
            resources.ApplyResources(this.nodeBenchLevel, "nodeBenchLevel");
            // 
            // nodeShowHole
            // 
            this.nodeShowHole.CheckBoxVisible = true;
            this.nodeShowHole.Checked = true;
            this.nodeShowHole.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeShowHole.Name = "nodeShowHole";
            resources.ApplyResources(this.nodeShowHole, "nodeShowHole");
            // 
            // nodeShowBoretrack
            // 
            this.nodeShowBoretrack.CheckBoxVisible = true;
            this.nodeShowBoretrack.Checked = true;
            this.nodeShowBoretrack.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeShowBoretrack.Name = "nodeShowBoretrack";
            resources.ApplyResources(this.nodeShowBoretrack, "nodeShowBoretrack");
            // 
            // nodeWaterColumn
            // 
            this.nodeWaterColumn.CheckBoxVisible = true;
            this.nodeWaterColumn.Checked = true;
            this.nodeWaterColumn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nodeWaterColumn.Name = "nodeWaterColumn";
            resources.ApplyResources(this.nodeWaterColumn, "nodeWaterColumn");
            // 
            // node1
            // 
            this.node1.CheckBoxVisible = true;
            this.node1.Checked = true;
            this.node1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            resources.ApplyResources(this.node1, "node1");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.expandableSplitter1, "expandableSplitter1");
            this.expandableSplitter1.ExpandableControl = this.panel7;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.ForeColor = System.Drawing.Color.Black;
            this.expandableSplitter1.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemCheckedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemCheckedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2010;
            this.expandableSplitter1.TabStop = false;
            this.expandableSplitter1.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandableSplitter1_ExpandedChanged);
            // 
            // radioButtonCritical
            // 
            resources.ApplyResources(this.radioButtonCritical, "radioButtonCritical");
            this.radioButtonCritical.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.perfil_critico;
            this.radioButtonCritical.Checked = true;
            this.radioButtonCritical.FlatAppearance.BorderSize = 0;
            this.radioButtonCritical.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightBlue;
            this.radioButtonCritical.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.radioButtonCritical.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this.radioButtonCritical.Name = "radioButtonCritical";
            this.radioButtonCritical.TabStop = true;
            this.radioButtonCritical.UseVisualStyleBackColor = true;
            // 
            // radioButtonStrait
            // 
            resources.ApplyResources(this.radioButtonStrait, "radioButtonStrait");
            this.radioButtonStrait.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.perfil_perpendicular;
            this.radioButtonStrait.FlatAppearance.BorderSize = 0;
            this.radioButtonStrait.FlatAppearance.CheckedBackColor = System.Drawing.Color.LightBlue;
            this.radioButtonStrait.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.radioButtonStrait.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this.radioButtonStrait.Name = "radioButtonStrait";
            this.radioButtonStrait.UseVisualStyleBackColor = true;
            this.radioButtonStrait.CheckedChanged += new System.EventHandler(this.radioButtonStrait_CheckedChanged);
            // 
            // buttonBoreholeNumberRight
            // 
            this.buttonBoreholeNumberRight.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.righthOrange;
            resources.ApplyResources(this.buttonBoreholeNumberRight, "buttonBoreholeNumberRight");
            this.buttonBoreholeNumberRight.FlatAppearance.BorderSize = 0;
            this.buttonBoreholeNumberRight.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonBoreholeNumberRight.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this.buttonBoreholeNumberRight.Name = "buttonBoreholeNumberRight";
            this.buttonBoreholeNumberRight.UseVisualStyleBackColor = true;
            // 
            // buttonboreholenumberleft
            // 
            this.buttonboreholenumberleft.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.leftOrange;
            resources.ApplyResources(this.buttonboreholenumberleft, "buttonboreholenumberleft");
            this.buttonboreholenumberleft.FlatAppearance.BorderSize = 0;
            this.buttonboreholenumberleft.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonboreholenumberleft.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this.buttonboreholenumberleft.Name = "buttonboreholenumberleft";
            this.buttonboreholenumberleft.UseVisualStyleBackColor = true;
            // 
            // buttonRowRight
            // 
            this.buttonRowRight.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.righthOrange;
            resources.ApplyResources(this.buttonRowRight, "buttonRowRight");
            this.buttonRowRight.FlatAppearance.BorderSize = 0;
            this.buttonRowRight.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonRowRight.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this.buttonRowRight.Name = "buttonRowRight";
            this.buttonRowRight.UseVisualStyleBackColor = true;
            this.buttonRowRight.Click += new System.EventHandler(this.buttonrowright_Click);
            // 
            // buttonRowLeft
            // 
            this.buttonRowLeft.BackgroundImage = global::WinFormsGraphicsDevice.Properties.Resources.leftOrange;
            resources.ApplyResources(this.buttonRowLeft, "buttonRowLeft");
            this.buttonRowLeft.FlatAppearance.BorderSize = 0;
            this.buttonRowLeft.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonRowLeft.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this.buttonRowLeft.Name = "buttonRowLeft";
            this.buttonRowLeft.UseVisualStyleBackColor = true;
            this.buttonRowLeft.Click += new System.EventHandler(this.buttonrowleft_Click);
            // 
            // rownumber
            // 
            resources.ApplyResources(this.rownumber, "rownumber");
            this.rownumber.Name = "rownumber";
            // 
            // textBoxGeometryLabel
            // 
            resources.ApplyResources(this.textBoxGeometryLabel, "textBoxGeometryLabel");
            this.textBoxGeometryLabel.Name = "textBoxGeometryLabel";
            this.textBoxGeometryLabel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxGeometryLabel_KeyDown);
            this.textBoxGeometryLabel.Leave += new System.EventHandler(this.textBoxGeometryLabel_Leave);
            // 
            // boreholenumber
            // 
            resources.ApplyResources(this.boreholenumber, "boreholenumber");
            this.boreholenumber.Name = "boreholenumber";
            this.boreholenumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.boreholenumber_KeyDown);
            this.boreholenumber.Leave += new System.EventHandler(this.boreholenumber_Leave);
            this.boreholenumber.MouseDown += new System.Windows.Forms.MouseEventHandler(this.boreholenumber_MouseDown);
            this.boreholenumber.MouseUp += new System.Windows.Forms.MouseEventHandler(this.boreholenumber_MouseUp);
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPageCharge);
            this.tabControl1.Controls.Add(this.tabPageTiming);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.White;
            this.tabPage1.Controls.Add(this.buttonX4);
            this.tabPage1.Controls.Add(this.warningBox1);
            this.tabPage1.Controls.Add(this.label48);
            this.tabPage1.Controls.Add(this.label46);
            this.tabPage1.Controls.Add(this.label45);
            this.tabPage1.Controls.Add(this.label44);
            this.tabPage1.Controls.Add(this.label43);
            this.tabPage1.Controls.Add(this.label42);
            this.tabPage1.Controls.Add(this.label47);
            this.tabPage1.Controls.Add(this.checkBoxCalculateBurden);
            this.tabPage1.Controls.Add(this.label41);
            this.tabPage1.Controls.Add(this.comboBoxLayers);
            this.tabPage1.Controls.Add(this.comboBoxConfiguration);
            this.tabPage1.Controls.Add(this.buttonX2);
            this.tabPage1.Controls.Add(this.buttonX3);
            this.tabPage1.Controls.Add(this.labelDiameter);
            this.tabPage1.Controls.Add(this.comboBoxDrill);
            this.tabPage1.Controls.Add(this.numericSubdrilling);
            this.tabPage1.Controls.Add(this.checkBoxGraph);
            this.tabPage1.Controls.Add(this.CBInterval);
            this.tabPage1.Controls.Add(this.numerictollerance);
            this.tabPage1.Controls.Add(this.CBTolerance);
            this.tabPage1.Controls.Add(this.numericidealburden);
            this.tabPage1.Controls.Add(this.CBIdealBurden);
            this.tabPage1.Controls.Add(this.cbPorcentagem);
            this.tabPage1.Controls.Add(this.numericPorcentagem);
            this.tabPage1.Controls.Add(this.numericBenchBottom);
            this.tabPage1.Controls.Add(this.buttonAdjustButtom);
            this.tabPage1.Controls.Add(this.buttonAdjustAzimuth);
            this.tabPage1.Controls.Add(this.cbBenchBottom);
            this.tabPage1.Controls.Add(this.buttonApply);
            this.tabPage1.Controls.Add(this.buttonClose);
            this.tabPage1.Controls.Add(this.cbAzimuth);
            this.tabPage1.Controls.Add(this.cbSubdrilling);
            this.tabPage1.Controls.Add(this.cbInclination);
            this.tabPage1.Controls.Add(this.cbStemming);
            this.tabPage1.Controls.Add(this.cbHoleDiameter);
            this.tabPage1.Controls.Add(this.cbView);
            this.tabPage1.Controls.Add(this.numericaveragespacing);
            this.tabPage1.Controls.Add(this.numericaverageburden);
            this.tabPage1.Controls.Add(this.numericazimuth);
            this.tabPage1.Controls.Add(this.numericcriticalspacing);
            this.tabPage1.Controls.Add(this.numericInclination);
            this.tabPage1.Controls.Add(this.numericCriticalBurden);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.numericview);
            this.tabPage1.Controls.Add(this.numerictoeSpacing);
            this.tabPage1.Controls.Add(this.numericz1);
            this.tabPage1.Controls.Add(this.numericStemming);
            this.tabPage1.Controls.Add(this.numerictoeburden);
            this.tabPage1.Controls.Add(this.label23);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.label22);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.numericUtmY);
            this.tabPage1.Controls.Add(this.numericLength);
            this.tabPage1.Controls.Add(this.numericCrestSpacing);
            this.tabPage1.Controls.Add(this.numericUtmX);
            this.tabPage1.Controls.Add(this.numericbenchheight);
            this.tabPage1.Controls.Add(this.numericCrestBurden);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.label21);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.numericDiameter);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.label26);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.label35);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.label25);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.label36);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.panel4);
            this.tabPage1.Controls.Add(this.panel9);
            this.tabPage1.Controls.Add(this.panel5);
            this.tabPage1.Controls.Add(this.panel3);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.cbLength);
            this.tabPage1.Controls.Add(this.label19);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // buttonX4
            // 
            this.buttonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX4.AutoCheckOnClick = true;
            this.buttonX4.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonX4, "buttonX4");
            this.buttonX4.Name = "buttonX4";
            this.buttonX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonX4.Symbol = "\uF013";
            this.buttonX4.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX4.Click += new System.EventHandler(this.buttonX4_Click);
            // 
            // warningBox1
            // 
            this.warningBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(219)))), ((int)(((byte)(249)))));
            this.warningBox1.CloseButtonVisible = false;
            this.warningBox1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.warningBox1, "warningBox1");
            this.warningBox1.Name = "warningBox1";
            this.warningBox1.OptionsButtonVisible = false;
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.ForeColor = System.Drawing.Color.DimGray;
            this.label48.Name = "label48";
            this.label48.Tag = "onlyMulti";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.ForeColor = System.Drawing.Color.DimGray;
            this.label46.Name = "label46";
            this.label46.Tag = "onlyMulti";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.ForeColor = System.Drawing.Color.DimGray;
            this.label45.Name = "label45";
            this.label45.Tag = "onlyMulti";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.ForeColor = System.Drawing.Color.DimGray;
            this.label44.Name = "label44";
            this.label44.Tag = "onlyMulti";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.ForeColor = System.Drawing.Color.DimGray;
            this.label43.Name = "label43";
            this.label43.Tag = "onlyMulti";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.ForeColor = System.Drawing.Color.DimGray;
            this.label42.Name = "label42";
            this.label42.Tag = "onlyMulti";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.ForeColor = System.Drawing.Color.DimGray;
            this.label47.Name = "label47";
            this.label47.Tag = "onlyMulti";
            // 
            // checkBoxCalculateBurden
            // 
            resources.ApplyResources(this.checkBoxCalculateBurden, "checkBoxCalculateBurden");
            this.checkBoxCalculateBurden.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxCalculateBurden.Name = "checkBoxCalculateBurden";
            this.toolTip1.SetToolTip(this.checkBoxCalculateBurden, resources.GetString("checkBoxCalculateBurden.ToolTip"));
            this.checkBoxCalculateBurden.UseVisualStyleBackColor = true;
            this.checkBoxCalculateBurden.CheckedChanged += new System.EventHandler(this.checkBoxCalculateBurden_CheckedChanged);
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.ForeColor = System.Drawing.Color.DimGray;
            this.label41.Name = "label41";
            // 
            // comboBoxLayers
            // 
            this.comboBoxLayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLayers.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLayers, "comboBoxLayers");
            this.comboBoxLayers.Name = "comboBoxLayers";
            // 
            // comboBoxConfiguration
            // 
            this.comboBoxConfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfiguration.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxConfiguration, "comboBoxConfiguration");
            this.comboBoxConfiguration.Name = "comboBoxConfiguration";
            this.comboBoxConfiguration.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfiguration_SelectedIndexChanged);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonX2.Symbol = "59506";
            this.buttonX2.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX2.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click_1);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.AutoCheckOnClick = true;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonX3, "buttonX3");
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonX3.Symbol = "\uF055";
            this.buttonX3.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // labelDiameter
            // 
            resources.ApplyResources(this.labelDiameter, "labelDiameter");
            this.labelDiameter.ForeColor = System.Drawing.Color.DimGray;
            this.labelDiameter.Name = "labelDiameter";
            // 
            // comboBoxDrill
            // 
            this.comboBoxDrill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDrill.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDrill, "comboBoxDrill");
            this.comboBoxDrill.Name = "comboBoxDrill";
            this.comboBoxDrill.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrill_SelectedIndexChanged);
            // 
            // numericSubdrilling
            // 
            this.numericSubdrilling.BackColor = System.Drawing.Color.White;
            this.numericSubdrilling.DecimalPlaces = 2;
            this.numericSubdrilling.ForeColor = System.Drawing.Color.Black;
            this.numericSubdrilling.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericSubdrilling, "numericSubdrilling");
            this.numericSubdrilling.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericSubdrilling.Name = "numericSubdrilling";
            this.numericSubdrilling.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericSubdrilling.ValueChanged += new System.EventHandler(this.numericsubdrilling_ValueChanged);
            // 
            // checkBoxGraph
            // 
            resources.ApplyResources(this.checkBoxGraph, "checkBoxGraph");
            this.checkBoxGraph.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxGraph.Name = "checkBoxGraph";
            this.checkBoxGraph.UseVisualStyleBackColor = true;
            this.checkBoxGraph.CheckedChanged += new System.EventHandler(this.checkBoxGraph_CheckedChanged);
            // 
            // CBInterval
            // 
            resources.ApplyResources(this.CBInterval, "CBInterval");
            this.CBInterval.ForeColor = System.Drawing.Color.DimGray;
            this.CBInterval.Name = "CBInterval";
            this.CBInterval.UseVisualStyleBackColor = true;
            this.CBInterval.CheckedChanged += new System.EventHandler(this.CBInterval_CheckedChanged);
            // 
            // numerictollerance
            // 
            this.numerictollerance.BackColor = System.Drawing.Color.White;
            this.numerictollerance.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.numerictollerance, "numerictollerance");
            this.numerictollerance.Name = "numerictollerance";
            this.numerictollerance.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numerictollerance.ValueChanged += new System.EventHandler(this.criticalBurdeOptions_ValueChanged);
            // 
            // CBTolerance
            // 
            resources.ApplyResources(this.CBTolerance, "CBTolerance");
            this.CBTolerance.ForeColor = System.Drawing.Color.DimGray;
            this.CBTolerance.Name = "CBTolerance";
            this.CBTolerance.UseVisualStyleBackColor = true;
            this.CBTolerance.CheckedChanged += new System.EventHandler(this.CBTolerance_CheckedChanged);
            // 
            // numericidealburden
            // 
            this.numericidealburden.BackColor = System.Drawing.Color.White;
            this.numericidealburden.DecimalPlaces = 2;
            this.numericidealburden.ForeColor = System.Drawing.Color.Black;
            this.numericidealburden.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericidealburden, "numericidealburden");
            this.numericidealburden.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericidealburden.Name = "numericidealburden";
            this.numericidealburden.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericidealburden.ValueChanged += new System.EventHandler(this.criticalBurdeOptions_ValueChanged);
            // 
            // CBIdealBurden
            // 
            resources.ApplyResources(this.CBIdealBurden, "CBIdealBurden");
            this.CBIdealBurden.ForeColor = System.Drawing.Color.DimGray;
            this.CBIdealBurden.Name = "CBIdealBurden";
            this.CBIdealBurden.UseVisualStyleBackColor = true;
            this.CBIdealBurden.CheckedChanged += new System.EventHandler(this.CBIdealBurden_CheckedChanged);
            // 
            // cbPorcentagem
            // 
            resources.ApplyResources(this.cbPorcentagem, "cbPorcentagem");
            this.cbPorcentagem.ForeColor = System.Drawing.Color.DimGray;
            this.cbPorcentagem.Name = "cbPorcentagem";
            this.cbPorcentagem.UseVisualStyleBackColor = true;
            this.cbPorcentagem.CheckedChanged += new System.EventHandler(this.cbPorcentagem_CheckedChanged);
            // 
            // numericPorcentagem
            // 
            this.numericPorcentagem.BackColor = System.Drawing.Color.White;
            this.numericPorcentagem.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.numericPorcentagem, "numericPorcentagem");
            this.numericPorcentagem.Name = "numericPorcentagem";
            this.numericPorcentagem.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericPorcentagem.ValueChanged += new System.EventHandler(this.numericPorcentagem_ValueChanged);
            // 
            // numericBenchBottom
            // 
            this.numericBenchBottom.BackColor = System.Drawing.Color.White;
            this.numericBenchBottom.DecimalPlaces = 2;
            this.numericBenchBottom.ForeColor = System.Drawing.Color.Black;
            this.numericBenchBottom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericBenchBottom, "numericBenchBottom");
            this.numericBenchBottom.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericBenchBottom.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.numericBenchBottom.Name = "numericBenchBottom";
            this.numericBenchBottom.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericBenchBottom.ValueChanged += new System.EventHandler(this.numericBenchBottom_ValueChanged);
            // 
            // buttonAdjustButtom
            // 
            this.buttonAdjustButtom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAdjustButtom.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonAdjustButtom, "buttonAdjustButtom");
            this.buttonAdjustButtom.Name = "buttonAdjustButtom";
            this.buttonAdjustButtom.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonAdjustButtom.Click += new System.EventHandler(this.buttonAdjustButtom_Click);
            // 
            // buttonAdjustAzimuth
            // 
            this.buttonAdjustAzimuth.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAdjustAzimuth.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonAdjustAzimuth, "buttonAdjustAzimuth");
            this.buttonAdjustAzimuth.Name = "buttonAdjustAzimuth";
            this.buttonAdjustAzimuth.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonAdjustAzimuth.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // cbBenchBottom
            // 
            resources.ApplyResources(this.cbBenchBottom, "cbBenchBottom");
            this.cbBenchBottom.ForeColor = System.Drawing.Color.DimGray;
            this.cbBenchBottom.Name = "cbBenchBottom";
            this.cbBenchBottom.UseVisualStyleBackColor = true;
            this.cbBenchBottom.CheckedChanged += new System.EventHandler(this.cbBenchBottom_CheckedChanged);
            // 
            // buttonApply
            // 
            this.buttonApply.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // cbAzimuth
            // 
            resources.ApplyResources(this.cbAzimuth, "cbAzimuth");
            this.cbAzimuth.ForeColor = System.Drawing.Color.DimGray;
            this.cbAzimuth.Name = "cbAzimuth";
            this.cbAzimuth.UseVisualStyleBackColor = true;
            this.cbAzimuth.CheckedChanged += new System.EventHandler(this.cbAzimuth_CheckedChanged);
            // 
            // cbSubdrilling
            // 
            resources.ApplyResources(this.cbSubdrilling, "cbSubdrilling");
            this.cbSubdrilling.ForeColor = System.Drawing.Color.DimGray;
            this.cbSubdrilling.Name = "cbSubdrilling";
            this.cbSubdrilling.UseVisualStyleBackColor = true;
            this.cbSubdrilling.CheckedChanged += new System.EventHandler(this.cbSubdrilling_CheckedChanged);
            // 
            // cbInclination
            // 
            resources.ApplyResources(this.cbInclination, "cbInclination");
            this.cbInclination.ForeColor = System.Drawing.Color.DimGray;
            this.cbInclination.Name = "cbInclination";
            this.cbInclination.UseVisualStyleBackColor = true;
            this.cbInclination.CheckedChanged += new System.EventHandler(this.cbInclination_CheckedChanged);
            // 
            // cbStemming
            // 
            resources.ApplyResources(this.cbStemming, "cbStemming");
            this.cbStemming.ForeColor = System.Drawing.Color.DimGray;
            this.cbStemming.Name = "cbStemming";
            this.cbStemming.UseVisualStyleBackColor = true;
            this.cbStemming.CheckedChanged += new System.EventHandler(this.cbStemming_CheckedChanged);
            // 
            // cbHoleDiameter
            // 
            resources.ApplyResources(this.cbHoleDiameter, "cbHoleDiameter");
            this.cbHoleDiameter.ForeColor = System.Drawing.Color.DimGray;
            this.cbHoleDiameter.Name = "cbHoleDiameter";
            this.cbHoleDiameter.UseVisualStyleBackColor = true;
            this.cbHoleDiameter.CheckedChanged += new System.EventHandler(this.cbHoleDiameter_CheckedChanged);
            // 
            // cbView
            // 
            resources.ApplyResources(this.cbView, "cbView");
            this.cbView.Checked = true;
            this.cbView.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbView.ForeColor = System.Drawing.Color.DimGray;
            this.cbView.Name = "cbView";
            this.cbView.UseVisualStyleBackColor = true;
            this.cbView.CheckedChanged += new System.EventHandler(this.cbview_CheckedChanged);
            // 
            // numericaveragespacing
            // 
            this.numericaveragespacing.BackColor = System.Drawing.Color.White;
            this.numericaveragespacing.DecimalPlaces = 2;
            resources.ApplyResources(this.numericaveragespacing, "numericaveragespacing");
            this.numericaveragespacing.ForeColor = System.Drawing.Color.Black;
            this.numericaveragespacing.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericaveragespacing.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericaveragespacing.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericaveragespacing.Name = "numericaveragespacing";
            this.numericaveragespacing.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // numericaverageburden
            // 
            this.numericaverageburden.BackColor = System.Drawing.Color.White;
            this.numericaverageburden.DecimalPlaces = 2;
            resources.ApplyResources(this.numericaverageburden, "numericaverageburden");
            this.numericaverageburden.ForeColor = System.Drawing.Color.Black;
            this.numericaverageburden.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericaverageburden.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericaverageburden.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericaverageburden.Name = "numericaverageburden";
            this.numericaverageburden.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // numericazimuth
            // 
            this.numericazimuth.BackColor = System.Drawing.Color.White;
            this.numericazimuth.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.numericazimuth, "numericazimuth");
            this.numericazimuth.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numericazimuth.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.numericazimuth.Name = "numericazimuth";
            this.numericazimuth.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericazimuth.ValueChanged += new System.EventHandler(this.numericazimuth_ValueChanged);
            // 
            // numericcriticalspacing
            // 
            this.numericcriticalspacing.BackColor = System.Drawing.Color.White;
            this.numericcriticalspacing.DecimalPlaces = 2;
            resources.ApplyResources(this.numericcriticalspacing, "numericcriticalspacing");
            this.numericcriticalspacing.ForeColor = System.Drawing.Color.Black;
            this.numericcriticalspacing.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericcriticalspacing.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericcriticalspacing.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericcriticalspacing.Name = "numericcriticalspacing";
            this.numericcriticalspacing.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // numericInclination
            // 
            this.numericInclination.BackColor = System.Drawing.Color.White;
            this.numericInclination.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.numericInclination, "numericInclination");
            this.numericInclination.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericInclination.Name = "numericInclination";
            this.numericInclination.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericInclination.ValueChanged += new System.EventHandler(this.numericInclination_ValueChanged);
            // 
            // numericCriticalBurden
            // 
            this.numericCriticalBurden.BackColor = System.Drawing.Color.White;
            this.numericCriticalBurden.DecimalPlaces = 2;
            resources.ApplyResources(this.numericCriticalBurden, "numericCriticalBurden");
            this.numericCriticalBurden.ForeColor = System.Drawing.Color.Black;
            this.numericCriticalBurden.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericCriticalBurden.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericCriticalBurden.Name = "numericCriticalBurden";
            this.numericCriticalBurden.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Name = "label15";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.DimGray;
            this.label10.Name = "label10";
            // 
            // numericview
            // 
            this.numericview.BackColor = System.Drawing.Color.White;
            this.numericview.DecimalPlaces = 2;
            this.numericview.ForeColor = System.Drawing.Color.Black;
            this.numericview.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericview, "numericview");
            this.numericview.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericview.Name = "numericview";
            this.numericview.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericview.ValueChanged += new System.EventHandler(this.criticalBurdeOptions_ValueChanged);
            // 
            // numerictoeSpacing
            // 
            this.numerictoeSpacing.BackColor = System.Drawing.Color.White;
            this.numerictoeSpacing.DecimalPlaces = 2;
            resources.ApplyResources(this.numerictoeSpacing, "numerictoeSpacing");
            this.numerictoeSpacing.ForeColor = System.Drawing.Color.Black;
            this.numerictoeSpacing.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numerictoeSpacing.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numerictoeSpacing.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numerictoeSpacing.Name = "numerictoeSpacing";
            this.numerictoeSpacing.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // numericz1
            // 
            this.numericz1.BackColor = System.Drawing.Color.White;
            this.numericz1.DecimalPlaces = 2;
            resources.ApplyResources(this.numericz1, "numericz1");
            this.numericz1.ForeColor = System.Drawing.Color.Black;
            this.numericz1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericz1.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericz1.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.numericz1.Name = "numericz1";
            this.numericz1.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericz1.ValueChanged += new System.EventHandler(this.numericz1_ValueChanged);
            // 
            // numericStemming
            // 
            this.numericStemming.BackColor = System.Drawing.Color.White;
            this.numericStemming.DecimalPlaces = 2;
            this.numericStemming.ForeColor = System.Drawing.Color.Black;
            this.numericStemming.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericStemming, "numericStemming");
            this.numericStemming.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericStemming.Name = "numericStemming";
            this.numericStemming.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericStemming.ValueChanged += new System.EventHandler(this.numericStemming_ValueChanged);
            // 
            // numerictoeburden
            // 
            this.numerictoeburden.BackColor = System.Drawing.Color.White;
            this.numerictoeburden.DecimalPlaces = 2;
            resources.ApplyResources(this.numerictoeburden, "numerictoeburden");
            this.numerictoeburden.ForeColor = System.Drawing.Color.Black;
            this.numerictoeburden.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numerictoeburden.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numerictoeburden.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numerictoeburden.Name = "numerictoeburden";
            this.numerictoeburden.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.ForeColor = System.Drawing.Color.DimGray;
            this.label23.Name = "label23";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.DimGray;
            this.label14.Name = "label14";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.ForeColor = System.Drawing.Color.DimGray;
            this.label22.Name = "label22";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.DimGray;
            this.label9.Name = "label9";
            // 
            // numericUtmY
            // 
            this.numericUtmY.BackColor = System.Drawing.Color.White;
            this.numericUtmY.DecimalPlaces = 2;
            this.numericUtmY.ForeColor = System.Drawing.Color.Black;
            this.numericUtmY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUtmY, "numericUtmY");
            this.numericUtmY.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericUtmY.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.numericUtmY.Name = "numericUtmY";
            this.numericUtmY.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUtmY.ValueChanged += new System.EventHandler(this.numericutmx_ValueChanged);
            // 
            // numericLength
            // 
            this.numericLength.BackColor = System.Drawing.Color.White;
            this.numericLength.DecimalPlaces = 2;
            this.numericLength.ForeColor = System.Drawing.Color.Black;
            this.numericLength.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericLength, "numericLength");
            this.numericLength.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericLength.Name = "numericLength";
            this.numericLength.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericLength.ValueChanged += new System.EventHandler(this.numericLength_ValueChanged);
            // 
            // numericCrestSpacing
            // 
            this.numericCrestSpacing.BackColor = System.Drawing.Color.White;
            this.numericCrestSpacing.DecimalPlaces = 2;
            this.numericCrestSpacing.ForeColor = System.Drawing.Color.Black;
            this.numericCrestSpacing.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericCrestSpacing, "numericCrestSpacing");
            this.numericCrestSpacing.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericCrestSpacing.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericCrestSpacing.Name = "numericCrestSpacing";
            this.numericCrestSpacing.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericCrestSpacing.ValueChanged += new System.EventHandler(this.numericcrestspacing_ValueChanged);
            // 
            // numericUtmX
            // 
            this.numericUtmX.BackColor = System.Drawing.Color.White;
            this.numericUtmX.DecimalPlaces = 2;
            this.numericUtmX.ForeColor = System.Drawing.Color.Black;
            this.numericUtmX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericUtmX, "numericUtmX");
            this.numericUtmX.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericUtmX.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.numericUtmX.Name = "numericUtmX";
            this.numericUtmX.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUtmX.ValueChanged += new System.EventHandler(this.numericutmx_ValueChanged);
            // 
            // numericbenchheight
            // 
            this.numericbenchheight.BackColor = System.Drawing.Color.White;
            this.numericbenchheight.DecimalPlaces = 2;
            resources.ApplyResources(this.numericbenchheight, "numericbenchheight");
            this.numericbenchheight.ForeColor = System.Drawing.Color.Black;
            this.numericbenchheight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericbenchheight.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericbenchheight.Name = "numericbenchheight";
            this.numericbenchheight.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericbenchheight.ValueChanged += new System.EventHandler(this.numericbenchheight_ValueChanged);
            // 
            // numericCrestBurden
            // 
            this.numericCrestBurden.BackColor = System.Drawing.Color.White;
            this.numericCrestBurden.DecimalPlaces = 2;
            this.numericCrestBurden.ForeColor = System.Drawing.Color.Black;
            this.numericCrestBurden.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericCrestBurden, "numericCrestBurden");
            this.numericCrestBurden.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericCrestBurden.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericCrestBurden.Name = "numericCrestBurden";
            this.numericCrestBurden.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericCrestBurden.ValueChanged += new System.EventHandler(this.numericCrestBurden_ValueChanged);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.ForeColor = System.Drawing.Color.DimGray;
            this.label28.Name = "label28";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.ForeColor = System.Drawing.Color.DimGray;
            this.label21.Name = "label21";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.DimGray;
            this.label13.Name = "label13";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.Color.DimGray;
            this.label24.Name = "label24";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.ForeColor = System.Drawing.Color.DimGray;
            this.label27.Name = "label27";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.ForeColor = System.Drawing.Color.DimGray;
            this.label20.Name = "label20";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.DimGray;
            this.label8.Name = "label8";
            // 
            // numericDiameter
            // 
            this.numericDiameter.BackColor = System.Drawing.Color.White;
            this.numericDiameter.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.numericDiameter, "numericDiameter");
            this.numericDiameter.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericDiameter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericDiameter.Name = "numericDiameter";
            this.numericDiameter.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericDiameter.ValueChanged += new System.EventHandler(this.numericdiameter_ValueChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.DimGray;
            this.label17.Name = "label17";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.ForeColor = System.Drawing.Color.DimGray;
            this.label26.Name = "label26";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.DimGray;
            this.label12.Name = "label12";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.ForeColor = System.Drawing.Color.DimGray;
            this.label35.Name = "label35";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.DimGray;
            this.label16.Name = "label16";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.ForeColor = System.Drawing.Color.DimGray;
            this.label25.Name = "label25";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.Color.DimGray;
            this.label18.Name = "label18";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Name = "label7";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.DimGray;
            this.label11.Name = "label11";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.ForeColor = System.Drawing.Color.DimGray;
            this.label36.Name = "label36";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Name = "label6";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Name = "label5";
            // 
            // cbLength
            // 
            resources.ApplyResources(this.cbLength, "cbLength");
            this.cbLength.ForeColor = System.Drawing.Color.DimGray;
            this.cbLength.Name = "cbLength";
            this.cbLength.UseVisualStyleBackColor = true;
            this.cbLength.CheckedChanged += new System.EventHandler(this.cbLength_CheckedChanged);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.DimGray;
            this.label19.Name = "label19";
            // 
            // tabPageCharge
            // 
            this.tabPageCharge.Controls.Add(this.buttonInputedChargeDetails);
            this.tabPageCharge.Controls.Add(this.comboBoxStemmingType);
            this.tabPageCharge.Controls.Add(this.doubleInputStemmingPercente);
            this.tabPageCharge.Controls.Add(this.numericUpDownQtyCharge);
            this.tabPageCharge.Controls.Add(this.checkBoxQuantityElements);
            this.tabPageCharge.Controls.Add(this.panel11);
            this.tabPageCharge.Controls.Add(this.checkBoxPacking);
            this.tabPageCharge.Controls.Add(this.buttonAutoPacking);
            this.tabPageCharge.Controls.Add(this.warningBox2);
            this.tabPageCharge.Controls.Add(this.numericUpDownPackingFactor);
            this.tabPageCharge.Controls.Add(this.panelBorehole);
            this.tabPageCharge.Controls.Add(this.panelRuler);
            this.tabPageCharge.Controls.Add(this.buttonApplySelectedBorehole);
            this.tabPageCharge.Controls.Add(this.buttonSaveChargeRule);
            this.tabPageCharge.Controls.Add(this.dataGridViewExplosives);
            this.tabPageCharge.Controls.Add(this.comboBox1);
            this.tabPageCharge.Controls.Add(this.labelInputedCharge);
            this.tabPageCharge.Controls.Add(this.label31);
            this.tabPageCharge.Controls.Add(this.labelPowderFactor);
            this.tabPageCharge.Controls.Add(this.labelHoleVolume);
            this.tabPageCharge.Controls.Add(this.labelTotalCharge);
            this.tabPageCharge.Controls.Add(this.label30);
            this.tabPageCharge.Controls.Add(this.panelWarning);
            this.tabPageCharge.Controls.Add(this.cbPorcentagem2);
            this.tabPageCharge.Controls.Add(this.label50);
            this.tabPageCharge.Controls.Add(this.cbStemmingType);
            this.tabPageCharge.Controls.Add(this.label51);
            this.tabPageCharge.Controls.Add(this.checkBoxInputedCharge);
            this.tabPageCharge.Controls.Add(this.label37);
            resources.ApplyResources(this.tabPageCharge, "tabPageCharge");
            this.tabPageCharge.Name = "tabPageCharge";
            this.tabPageCharge.UseVisualStyleBackColor = true;
            // 
            // buttonInputedChargeDetails
            // 
            resources.ApplyResources(this.buttonInputedChargeDetails, "buttonInputedChargeDetails");
            this.buttonInputedChargeDetails.Name = "buttonInputedChargeDetails";
            this.toolTip1.SetToolTip(this.buttonInputedChargeDetails, resources.GetString("buttonInputedChargeDetails.ToolTip"));
            this.buttonInputedChargeDetails.UseVisualStyleBackColor = true;
            this.buttonInputedChargeDetails.Click += new System.EventHandler(this.buttonInputedChargeDetails_Click);
            // 
            // comboBoxStemmingType
            // 
            resources.ApplyResources(this.comboBoxStemmingType, "comboBoxStemmingType");
            this.comboBoxStemmingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStemmingType.FormattingEnabled = true;
            this.comboBoxStemmingType.Items.AddRange(new object[] {
            resources.GetString("comboBoxStemmingType.Items"),
            resources.GetString("comboBoxStemmingType.Items1"),
            resources.GetString("comboBoxStemmingType.Items2"),
            resources.GetString("comboBoxStemmingType.Items3"),
            resources.GetString("comboBoxStemmingType.Items4"),
            resources.GetString("comboBoxStemmingType.Items5"),
            resources.GetString("comboBoxStemmingType.Items6")});
            this.comboBoxStemmingType.Name = "comboBoxStemmingType";
            this.comboBoxStemmingType.SelectedIndexChanged += new System.EventHandler(this.comboBoxStemmingType_SelectedIndexChanged);
            // 
            // doubleInputStemmingPercente
            // 
            this.doubleInputStemmingPercente.AllowEmptyState = false;
            resources.ApplyResources(this.doubleInputStemmingPercente, "doubleInputStemmingPercente");
            // 
            // 
            // 
            this.doubleInputStemmingPercente.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputStemmingPercente.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputStemmingPercente.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputStemmingPercente.Increment = 1D;
            this.doubleInputStemmingPercente.MaxValue = 15000D;
            this.doubleInputStemmingPercente.MinValue = 0D;
            this.doubleInputStemmingPercente.Name = "doubleInputStemmingPercente";
            this.doubleInputStemmingPercente.ShowUpDown = true;
            this.doubleInputStemmingPercente.ValueChanged += new System.EventHandler(this.doubleInputStemmingPercente_ValueChanged);
            // 
            // numericUpDownQtyCharge
            // 
            resources.ApplyResources(this.numericUpDownQtyCharge, "numericUpDownQtyCharge");
            this.numericUpDownQtyCharge.Name = "numericUpDownQtyCharge";
            this.numericUpDownQtyCharge.ValueChanged += new System.EventHandler(this.numericUpDownQtyCharge_ValueChanged);
            // 
            // checkBoxQuantityElements
            // 
            resources.ApplyResources(this.checkBoxQuantityElements, "checkBoxQuantityElements");
            this.checkBoxQuantityElements.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxQuantityElements.Name = "checkBoxQuantityElements";
            this.checkBoxQuantityElements.UseVisualStyleBackColor = true;
            this.checkBoxQuantityElements.CheckedChanged += new System.EventHandler(this.checkBoxQuantityElements_CheckedChanged);
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel11.Controls.Add(this.numericUpDownOffSetLayers);
            this.panel11.Controls.Add(this.label49);
            this.panel11.Controls.Add(this.comboBoxSetOfLayers2);
            this.panel11.Controls.Add(this.checkBoxLayerTo);
            this.panel11.Controls.Add(this.comboBoxSetOfLayers);
            this.panel11.Controls.Add(this.checkBoxLayerFrom);
            this.panel11.Name = "panel11";
            // 
            // numericUpDownOffSetLayers
            // 
            this.numericUpDownOffSetLayers.DecimalPlaces = 2;
            resources.ApplyResources(this.numericUpDownOffSetLayers, "numericUpDownOffSetLayers");
            this.numericUpDownOffSetLayers.Name = "numericUpDownOffSetLayers";
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label49.Name = "label49";
            // 
            // comboBoxSetOfLayers2
            // 
            this.comboBoxSetOfLayers2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSetOfLayers2, "comboBoxSetOfLayers2");
            this.comboBoxSetOfLayers2.FormattingEnabled = true;
            this.comboBoxSetOfLayers2.Items.AddRange(new object[] {
            resources.GetString("comboBoxSetOfLayers2.Items"),
            resources.GetString("comboBoxSetOfLayers2.Items1"),
            resources.GetString("comboBoxSetOfLayers2.Items2"),
            resources.GetString("comboBoxSetOfLayers2.Items3")});
            this.comboBoxSetOfLayers2.Name = "comboBoxSetOfLayers2";
            // 
            // checkBoxLayerTo
            // 
            resources.ApplyResources(this.checkBoxLayerTo, "checkBoxLayerTo");
            this.checkBoxLayerTo.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxLayerTo.Name = "checkBoxLayerTo";
            this.checkBoxLayerTo.UseVisualStyleBackColor = true;
            this.checkBoxLayerTo.CheckedChanged += new System.EventHandler(this.checkBoxLayerTo_CheckedChanged);
            // 
            // comboBoxSetOfLayers
            // 
            this.comboBoxSetOfLayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSetOfLayers, "comboBoxSetOfLayers");
            this.comboBoxSetOfLayers.FormattingEnabled = true;
            this.comboBoxSetOfLayers.Items.AddRange(new object[] {
            resources.GetString("comboBoxSetOfLayers.Items"),
            resources.GetString("comboBoxSetOfLayers.Items1"),
            resources.GetString("comboBoxSetOfLayers.Items2"),
            resources.GetString("comboBoxSetOfLayers.Items3")});
            this.comboBoxSetOfLayers.Name = "comboBoxSetOfLayers";
            // 
            // checkBoxLayerFrom
            // 
            resources.ApplyResources(this.checkBoxLayerFrom, "checkBoxLayerFrom");
            this.checkBoxLayerFrom.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxLayerFrom.Name = "checkBoxLayerFrom";
            this.checkBoxLayerFrom.UseVisualStyleBackColor = true;
            this.checkBoxLayerFrom.CheckedChanged += new System.EventHandler(this.checkBoxLayerFrom_CheckedChanged);
            // 
            // checkBoxPacking
            // 
            resources.ApplyResources(this.checkBoxPacking, "checkBoxPacking");
            this.checkBoxPacking.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxPacking.Name = "checkBoxPacking";
            this.checkBoxPacking.UseVisualStyleBackColor = true;
            this.checkBoxPacking.CheckedChanged += new System.EventHandler(this.checkBoxPacking_CheckedChanged);
            // 
            // buttonAutoPacking
            // 
            this.buttonAutoPacking.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAutoPacking.AutoCheckOnClick = true;
            this.buttonAutoPacking.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonAutoPacking, "buttonAutoPacking");
            this.buttonAutoPacking.Name = "buttonAutoPacking";
            this.buttonAutoPacking.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonAutoPacking.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            // 
            // warningBox2
            // 
            resources.ApplyResources(this.warningBox2, "warningBox2");
            this.warningBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(219)))), ((int)(((byte)(249)))));
            this.warningBox2.CloseButtonVisible = false;
            this.warningBox2.ForeColor = System.Drawing.Color.Black;
            this.warningBox2.Name = "warningBox2";
            this.warningBox2.OptionsButtonVisible = false;
            this.warningBox2.VisibleChanged += new System.EventHandler(this.warningBox2_VisibleChanged);
            // 
            // numericUpDownPackingFactor
            // 
            resources.ApplyResources(this.numericUpDownPackingFactor, "numericUpDownPackingFactor");
            this.numericUpDownPackingFactor.Maximum = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.numericUpDownPackingFactor.Name = "numericUpDownPackingFactor";
            this.numericUpDownPackingFactor.ValueChanged += new System.EventHandler(this.numericUpDownPackingFactor_ValueChanged);
            // 
            // panelBorehole
            // 
            resources.ApplyResources(this.panelBorehole, "panelBorehole");
            this.panelBorehole.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBorehole.Name = "panelBorehole";
            this.panelBorehole.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBorehole_Paint);
            // 
            // panelRuler
            // 
            resources.ApplyResources(this.panelRuler, "panelRuler");
            this.panelRuler.Name = "panelRuler";
            this.panelRuler.Paint += new System.Windows.Forms.PaintEventHandler(this.panelRuler_Paint);
            // 
            // buttonApplySelectedBorehole
            // 
            this.buttonApplySelectedBorehole.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonApplySelectedBorehole, "buttonApplySelectedBorehole");
            this.buttonApplySelectedBorehole.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonApplySelectedBorehole.Name = "buttonApplySelectedBorehole";
            this.buttonApplySelectedBorehole.PopupSide = DevComponents.DotNetBar.ePopupSide.Right;
            this.buttonApplySelectedBorehole.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonApplySelectedBorehole.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemApplyChargeAllHoles,
            this.buttonItemApplyChargeProduction,
            this.buttonItemApplyChargeBuffer,
            this.buttonItemApplyChargeContour,
            this.buttonItemApplyChargeGhost});
            this.buttonApplySelectedBorehole.Symbol = "\uF046";
            this.buttonApplySelectedBorehole.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonApplySelectedBorehole.Click += new System.EventHandler(this.buttonApplySelectedBorehole_Click);
            // 
            // buttonItemApplyChargeAllHoles
            // 
            this.buttonItemApplyChargeAllHoles.GlobalItem = false;
            this.buttonItemApplyChargeAllHoles.Name = "buttonItemApplyChargeAllHoles";
            resources.ApplyResources(this.buttonItemApplyChargeAllHoles, "buttonItemApplyChargeAllHoles");
            this.buttonItemApplyChargeAllHoles.Click += new System.EventHandler(this.buttonItemApplyChargeAllHoles_Click);
            // 
            // buttonItemApplyChargeProduction
            // 
            this.buttonItemApplyChargeProduction.GlobalItem = false;
            this.buttonItemApplyChargeProduction.Name = "buttonItemApplyChargeProduction";
            resources.ApplyResources(this.buttonItemApplyChargeProduction, "buttonItemApplyChargeProduction");
            this.buttonItemApplyChargeProduction.Click += new System.EventHandler(this.buttonItemApplyChargeProduction_Click);
            // 
            // buttonItemApplyChargeBuffer
            // 
            this.buttonItemApplyChargeBuffer.GlobalItem = false;
            this.buttonItemApplyChargeBuffer.Name = "buttonItemApplyChargeBuffer";
            resources.ApplyResources(this.buttonItemApplyChargeBuffer, "buttonItemApplyChargeBuffer");
            this.buttonItemApplyChargeBuffer.Click += new System.EventHandler(this.buttonItemApplyChargeBuffer_Click);
            // 
            // buttonItemApplyChargeContour
            // 
            this.buttonItemApplyChargeContour.GlobalItem = false;
            this.buttonItemApplyChargeContour.Name = "buttonItemApplyChargeContour";
            resources.ApplyResources(this.buttonItemApplyChargeContour, "buttonItemApplyChargeContour");
            this.buttonItemApplyChargeContour.Click += new System.EventHandler(this.buttonItemApplyChargeContour_Click);
            // 
            // buttonItemApplyChargeGhost
            // 
            this.buttonItemApplyChargeGhost.GlobalItem = false;
            this.buttonItemApplyChargeGhost.Name = "buttonItemApplyChargeGhost";
            resources.ApplyResources(this.buttonItemApplyChargeGhost, "buttonItemApplyChargeGhost");
            this.buttonItemApplyChargeGhost.Click += new System.EventHandler(this.buttonItemApplyChargeGhost_Click);
            // 
            // buttonSaveChargeRule
            // 
            this.buttonSaveChargeRule.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonSaveChargeRule, "buttonSaveChargeRule");
            this.buttonSaveChargeRule.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.buttonSaveChargeRule.Name = "buttonSaveChargeRule";
            this.buttonSaveChargeRule.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonSaveChargeRule.Symbol = "\uF0C7";
            this.buttonSaveChargeRule.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonSaveChargeRule.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonSaveChargeRule.Click += new System.EventHandler(this.buttonSaveChargeRule_Click);
            // 
            // dataGridViewExplosives
            // 
            this.dataGridViewExplosives.AllowUserToAddRows = false;
            this.dataGridViewExplosives.AllowUserToDeleteRows = false;
            this.dataGridViewExplosives.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewExplosives, "dataGridViewExplosives");
            this.dataGridViewExplosives.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewExplosives.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewExplosives.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewExplosives.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Nr,
            this.Explosive,
            this.Qty,
            this.ColumnUnidade,
            this.Metric});
            this.dataGridViewExplosives.Name = "dataGridViewExplosives";
            this.dataGridViewExplosives.RowHeadersVisible = false;
            this.dataGridViewExplosives.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewExplosives.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewExplosives_CellMouseDown);
            this.dataGridViewExplosives.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewExplosives_CurrentCellDirtyStateChanged);
            this.dataGridViewExplosives.CellValueChanged += (s, e) => updateDataGridExplosives();
            this.dataGridViewExplosives.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewExplosives_DataError);
            this.dataGridViewExplosives.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridViewExplosives_Paint);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // labelInputedCharge
            // 
            resources.ApplyResources(this.labelInputedCharge, "labelInputedCharge");
            this.labelInputedCharge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelInputedCharge.Name = "labelInputedCharge";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label31.Name = "label31";
            // 
            // labelPowderFactor
            // 
            resources.ApplyResources(this.labelPowderFactor, "labelPowderFactor");
            this.labelPowderFactor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelPowderFactor.Name = "labelPowderFactor";
            // 
            // labelHoleVolume
            // 
            resources.ApplyResources(this.labelHoleVolume, "labelHoleVolume");
            this.labelHoleVolume.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelHoleVolume.Name = "labelHoleVolume";
            // 
            // labelTotalCharge
            // 
            resources.ApplyResources(this.labelTotalCharge, "labelTotalCharge");
            this.labelTotalCharge.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelTotalCharge.Name = "labelTotalCharge";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label30.Name = "label30";
            // 
            // panelWarning
            // 
            resources.ApplyResources(this.panelWarning, "panelWarning");
            this.panelWarning.Name = "panelWarning";
            // 
            // cbPorcentagem2
            // 
            resources.ApplyResources(this.cbPorcentagem2, "cbPorcentagem2");
            this.cbPorcentagem2.ForeColor = System.Drawing.Color.DimGray;
            this.cbPorcentagem2.Name = "cbPorcentagem2";
            this.cbPorcentagem2.UseVisualStyleBackColor = true;
            this.cbPorcentagem2.CheckedChanged += new System.EventHandler(this.cbPorcentagem2_CheckedChanged);
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label50.Name = "label50";
            // 
            // cbStemmingType
            // 
            resources.ApplyResources(this.cbStemmingType, "cbStemmingType");
            this.cbStemmingType.ForeColor = System.Drawing.Color.DimGray;
            this.cbStemmingType.Name = "cbStemmingType";
            this.cbStemmingType.UseVisualStyleBackColor = true;
            this.cbStemmingType.CheckedChanged += new System.EventHandler(this.cbStemmingType_CheckedChanged);
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label51.Name = "label51";
            // 
            // checkBoxInputedCharge
            // 
            resources.ApplyResources(this.checkBoxInputedCharge, "checkBoxInputedCharge");
            this.checkBoxInputedCharge.ForeColor = System.Drawing.Color.DimGray;
            this.checkBoxInputedCharge.Name = "checkBoxInputedCharge";
            this.checkBoxInputedCharge.UseVisualStyleBackColor = true;
            this.checkBoxInputedCharge.CheckedChanged += new System.EventHandler(this.checkBoxInputedCharge_CheckedChanged);
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label37.Name = "label37";
            // 
            // tabPageTiming
            // 
            this.tabPageTiming.Controls.Add(this.buttonEditTimes);
            this.tabPageTiming.Controls.Add(this.buttonDeleteExtraDetonators);
            this.tabPageTiming.Controls.Add(this.buttonAddExtraDetonators);
            this.tabPageTiming.Controls.Add(this.buttonApplyTiming);
            this.tabPageTiming.Controls.Add(this.label29);
            this.tabPageTiming.Controls.Add(this.dataGridViewTiming);
            this.tabPageTiming.Controls.Add(this.panelTiming);
            resources.ApplyResources(this.tabPageTiming, "tabPageTiming");
            this.tabPageTiming.Name = "tabPageTiming";
            this.tabPageTiming.UseVisualStyleBackColor = true;
            // 
            // buttonEditTimes
            // 
            this.buttonEditTimes.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonEditTimes.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonEditTimes, "buttonEditTimes");
            this.buttonEditTimes.Name = "buttonEditTimes";
            this.buttonEditTimes.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonEditTimes.Symbol = "\uF1DA";
            this.buttonEditTimes.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonEditTimes.Click += new System.EventHandler(this.buttonEditTimes_Click);
            // 
            // buttonDeleteExtraDetonators
            // 
            this.buttonDeleteExtraDetonators.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDeleteExtraDetonators.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonDeleteExtraDetonators, "buttonDeleteExtraDetonators");
            this.buttonDeleteExtraDetonators.Name = "buttonDeleteExtraDetonators";
            this.buttonDeleteExtraDetonators.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonDeleteExtraDetonators.Symbol = "59506";
            this.buttonDeleteExtraDetonators.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonDeleteExtraDetonators.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonDeleteExtraDetonators.Click += new System.EventHandler(this.buttonDeleteExtraDetonators_Click);
            // 
            // buttonAddExtraDetonators
            // 
            this.buttonAddExtraDetonators.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAddExtraDetonators.AutoCheckOnClick = true;
            this.buttonAddExtraDetonators.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonAddExtraDetonators, "buttonAddExtraDetonators");
            this.buttonAddExtraDetonators.Name = "buttonAddExtraDetonators";
            this.buttonAddExtraDetonators.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.buttonAddExtraDetonators.Symbol = "\uF055";
            this.buttonAddExtraDetonators.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(58)))), ((int)(((byte)(0)))));
            this.buttonAddExtraDetonators.Click += new System.EventHandler(this.buttonAddExtraDetonators_Click);
            // 
            // buttonApplyTiming
            // 
            resources.ApplyResources(this.buttonApplyTiming, "buttonApplyTiming");
            this.buttonApplyTiming.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonApplyTiming.Name = "buttonApplyTiming";
            this.buttonApplyTiming.UseVisualStyleBackColor = true;
            this.buttonApplyTiming.Click += new System.EventHandler(this.buttonApplyTiming_Click);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.ForeColor = System.Drawing.Color.DimGray;
            this.label29.Name = "label29";
            // 
            // dataGridViewTiming
            // 
            this.dataGridViewTiming.AllowUserToAddRows = false;
            this.dataGridViewTiming.AllowUserToDeleteRows = false;
            this.dataGridViewTiming.AllowUserToResizeRows = false;
            this.dataGridViewTiming.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTiming.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewTiming.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTiming.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
            resources.ApplyResources(this.dataGridViewTiming, "dataGridViewTiming");
            this.dataGridViewTiming.Name = "dataGridViewTiming";
            this.dataGridViewTiming.RowHeadersVisible = false;
            this.dataGridViewTiming.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewTiming_CurrentCellDirtyStateChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 30F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 120F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // panelTiming
            // 
            resources.ApplyResources(this.panelTiming, "panelTiming");
            this.panelTiming.Name = "panelTiming";
            this.panelTiming.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTiming_Paint);
            this.panelTiming.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelTiming_MouseClick);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.textBoxLabel2);
            this.tabPage2.Controls.Add(this.cbComments);
            this.tabPage2.Controls.Add(this.textBoxLabel);
            this.tabPage2.Controls.Add(this.comboBoxTypeOfHole);
            this.tabPage2.Controls.Add(this.numericWaterColumn);
            this.tabPage2.Controls.Add(this.panel10);
            this.tabPage2.Controls.Add(this.panel8);
            this.tabPage2.Controls.Add(this.buttonApplyLabel);
            this.tabPage2.Controls.Add(this.richTextBox1);
            this.tabPage2.Controls.Add(this.label33);
            this.tabPage2.Controls.Add(this.cbWaterColumn);
            this.tabPage2.Controls.Add(this.label34);
            this.tabPage2.Controls.Add(this.cBoxLabel);
            this.tabPage2.Controls.Add(this.label32);
            this.tabPage2.Controls.Add(this.cBoxLabel2);
            this.tabPage2.Controls.Add(this.label53);
            this.tabPage2.Controls.Add(this.cbTypeOfHole);
            this.tabPage2.Controls.Add(this.label40);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // textBoxLabel2
            // 
            resources.ApplyResources(this.textBoxLabel2, "textBoxLabel2");
            this.textBoxLabel2.Name = "textBoxLabel2";
            this.textBoxLabel2.TextChanged += new System.EventHandler(this.textBoxLabel2_TextChanged);
            // 
            // cbComments
            // 
            resources.ApplyResources(this.cbComments, "cbComments");
            this.cbComments.ForeColor = System.Drawing.Color.DimGray;
            this.cbComments.Name = "cbComments";
            this.cbComments.UseVisualStyleBackColor = true;
            this.cbComments.CheckedChanged += new System.EventHandler(this.cbComments_CheckedChanged);
            // 
            // textBoxLabel
            // 
            resources.ApplyResources(this.textBoxLabel, "textBoxLabel");
            this.textBoxLabel.Name = "textBoxLabel";
            this.textBoxLabel.TextChanged += new System.EventHandler(this.textBoxLabel_TextChanged);
            // 
            // comboBoxTypeOfHole
            // 
            this.comboBoxTypeOfHole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTypeOfHole.FormattingEnabled = true;
            this.comboBoxTypeOfHole.Items.AddRange(new object[] {
            resources.GetString("comboBoxTypeOfHole.Items"),
            resources.GetString("comboBoxTypeOfHole.Items1"),
            resources.GetString("comboBoxTypeOfHole.Items2"),
            resources.GetString("comboBoxTypeOfHole.Items3")});
            resources.ApplyResources(this.comboBoxTypeOfHole, "comboBoxTypeOfHole");
            this.comboBoxTypeOfHole.Name = "comboBoxTypeOfHole";
            this.comboBoxTypeOfHole.SelectedIndexChanged += new System.EventHandler(this.comboBoxTypeOfHole_SelectedIndexChanged);
            // 
            // numericWaterColumn
            // 
            this.numericWaterColumn.BackColor = System.Drawing.Color.White;
            this.numericWaterColumn.DecimalPlaces = 2;
            this.numericWaterColumn.ForeColor = System.Drawing.Color.Black;
            this.numericWaterColumn.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this.numericWaterColumn, "numericWaterColumn");
            this.numericWaterColumn.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericWaterColumn.Name = "numericWaterColumn";
            this.numericWaterColumn.ValueChanged += new System.EventHandler(this.numericWaterColumn_ValueChanged);
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // buttonApplyLabel
            // 
            resources.ApplyResources(this.buttonApplyLabel, "buttonApplyLabel");
            this.buttonApplyLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonApplyLabel.Name = "buttonApplyLabel";
            this.buttonApplyLabel.UseVisualStyleBackColor = true;
            this.buttonApplyLabel.Click += new System.EventHandler(this.buttonApplyLabel_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.ForeColor = System.Drawing.Color.DimGray;
            this.label33.Name = "label33";
            // 
            // cbWaterColumn
            // 
            resources.ApplyResources(this.cbWaterColumn, "cbWaterColumn");
            this.cbWaterColumn.ForeColor = System.Drawing.Color.DimGray;
            this.cbWaterColumn.Name = "cbWaterColumn";
            this.cbWaterColumn.UseVisualStyleBackColor = true;
            this.cbWaterColumn.CheckedChanged += new System.EventHandler(this.cbWaterColumn_CheckedChanged);
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.ForeColor = System.Drawing.Color.DimGray;
            this.label34.Name = "label34";
            // 
            // cBoxLabel
            // 
            resources.ApplyResources(this.cBoxLabel, "cBoxLabel");
            this.cBoxLabel.ForeColor = System.Drawing.Color.DimGray;
            this.cBoxLabel.Name = "cBoxLabel";
            this.cBoxLabel.UseVisualStyleBackColor = true;
            this.cBoxLabel.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.ForeColor = System.Drawing.Color.DimGray;
            this.label32.Name = "label32";
            // 
            // cBoxLabel2
            // 
            resources.ApplyResources(this.cBoxLabel2, "cBoxLabel2");
            this.cBoxLabel2.ForeColor = System.Drawing.Color.DimGray;
            this.cBoxLabel2.Name = "cBoxLabel2";
            this.cBoxLabel2.UseVisualStyleBackColor = true;
            this.cBoxLabel2.CheckedChanged += new System.EventHandler(this.cBoxLabel2_CheckedChanged);
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.ForeColor = System.Drawing.Color.DimGray;
            this.label53.Name = "label53";
            // 
            // cbTypeOfHole
            // 
            resources.ApplyResources(this.cbTypeOfHole, "cbTypeOfHole");
            this.cbTypeOfHole.ForeColor = System.Drawing.Color.DimGray;
            this.cbTypeOfHole.Name = "cbTypeOfHole";
            this.cbTypeOfHole.UseVisualStyleBackColor = true;
            this.cbTypeOfHole.CheckedChanged += new System.EventHandler(this.cbTypeOfHole_CheckedChanged);
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.ForeColor = System.Drawing.Color.DimGray;
            this.label40.Name = "label40";
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 50;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // timerWheelUpdateDatabase
            // 
            this.timerWheelUpdateDatabase.Tick += new System.EventHandler(this.timerWheelUpdateDatabase_Tick);
            // 
            // timerUpdateDataGrid
            // 
            this.timerUpdateDataGrid.Interval = 1;
            this.timerUpdateDataGrid.Tick += new System.EventHandler(this.timerUpdateDataGrid_Tick);
            // 
            // toolTip1
            // 
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // contextMenuStripExplosiveOptions
            // 
            this.contextMenuStripExplosiveOptions.ImageScalingSize = new System.Drawing.Size(28, 28);
            this.contextMenuStripExplosiveOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFit,
            this.toolStripMenuItemPlus1,
            this.toolStripMenuItemMinus1,
            this.toolStripMenuItemPlus01,
            this.toolStripMenuItemMinus01});
            this.contextMenuStripExplosiveOptions.Name = "contextMenuStripExplosiveOptions";
            resources.ApplyResources(this.contextMenuStripExplosiveOptions, "contextMenuStripExplosiveOptions");
            this.contextMenuStripExplosiveOptions.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStripExplosiveOptions_Closing);
            // 
            // toolStripMenuItemFit
            // 
            this.toolStripMenuItemFit.Name = "toolStripMenuItemFit";
            resources.ApplyResources(this.toolStripMenuItemFit, "toolStripMenuItemFit");
            this.toolStripMenuItemFit.Click += new System.EventHandler(this.toolStripMenuItemFit_Click);
            this.toolStripMenuItemFit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripMenuItemFit_MouseDown);
            // 
            // toolStripMenuItemPlus1
            // 
            this.toolStripMenuItemPlus1.Name = "toolStripMenuItemPlus1";
            resources.ApplyResources(this.toolStripMenuItemPlus1, "toolStripMenuItemPlus1");
            this.toolStripMenuItemPlus1.Click += new System.EventHandler(this.toolStripMenuItemPlus1_Click);
            this.toolStripMenuItemPlus1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripMenuItemPlus1_MouseDown_1);
            // 
            // toolStripMenuItemMinus1
            // 
            this.toolStripMenuItemMinus1.Name = "toolStripMenuItemMinus1";
            resources.ApplyResources(this.toolStripMenuItemMinus1, "toolStripMenuItemMinus1");
            this.toolStripMenuItemMinus1.Click += new System.EventHandler(this.toolStripMenuItemMinus1_Click);
            this.toolStripMenuItemMinus1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripMenuItemMinus1_MouseDown);
            // 
            // toolStripMenuItemPlus01
            // 
            this.toolStripMenuItemPlus01.Name = "toolStripMenuItemPlus01";
            resources.ApplyResources(this.toolStripMenuItemPlus01, "toolStripMenuItemPlus01");
            this.toolStripMenuItemPlus01.Click += new System.EventHandler(this.toolStripMenuItemPlus01_Click);
            this.toolStripMenuItemPlus01.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripMenuItemPlus01_MouseDown);
            // 
            // toolStripMenuItemMinus01
            // 
            this.toolStripMenuItemMinus01.Name = "toolStripMenuItemMinus01";
            resources.ApplyResources(this.toolStripMenuItemMinus01, "toolStripMenuItemMinus01");
            this.toolStripMenuItemMinus01.Click += new System.EventHandler(this.toolStripMenuItemMinus01_Click);
            this.toolStripMenuItemMinus01.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripMenuItemMinus01_MouseDown);
            // 
            // timerAfterBurden
            // 
            this.timerAfterBurden.Interval = 2000;
            this.timerAfterBurden.Tick += new System.EventHandler(this.timerAfterBurden_Tick);
            // 
            // Nr
            // 
            this.Nr.FillWeight = 42.00248F;
            resources.ApplyResources(this.Nr, "Nr");
            this.Nr.Name = "Nr";
            // 
            // Explosive
            // 
            this.Explosive.FillWeight = 221.4464F;
            resources.ApplyResources(this.Explosive, "Explosive");
            this.Explosive.Name = "Explosive";
            this.Explosive.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Qty
            // 
            this.Qty.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.Qty.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            dataGridViewCellStyle1.Format = "0%";
            this.Qty.DefaultCellStyle = dataGridViewCellStyle1;
            this.Qty.FillWeight = 74.36449F;
            resources.ApplyResources(this.Qty, "Qty");
            this.Qty.Increment = 1D;
            this.Qty.Name = "Qty";
            this.Qty.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ColumnUnidade
            // 
            this.ColumnUnidade.FillWeight = 55.08011F;
            resources.ApplyResources(this.ColumnUnidade, "ColumnUnidade");
            this.ColumnUnidade.Name = "ColumnUnidade";
            this.ColumnUnidade.ReadOnly = true;
            // 
            // Metric
            // 
            this.Metric.FillWeight = 57.10661F;
            resources.ApplyResources(this.Metric, "Metric");
            this.Metric.Name = "Metric";
            this.Metric.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Metric.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // BoreholeInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimizeBox = false;
            this.Name = "BoreholeInfo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BoreholeInfo_FormClosing);
            this.Load += new System.EventHandler(this.BoreholeInfo_Load);
            this.ResizeEnd += new System.EventHandler(this.BoreholeInfo_ResizeEnd);
            this.SizeChanged += new System.EventHandler(this.BoreholeInfo_SizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericSubdrilling)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numerictollerance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericidealburden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPorcentagem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBenchBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericaveragespacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericaverageburden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericazimuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericcriticalspacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericInclination)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCriticalBurden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numerictoeSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericz1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStemming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numerictoeburden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUtmY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCrestSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUtmX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericbenchheight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCrestBurden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDiameter)).EndInit();
            this.tabPageCharge.ResumeLayout(false);
            this.tabPageCharge.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputStemmingPercente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQtyCharge)).EndInit();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffSetLayers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPackingFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExplosives)).EndInit();
            this.tabPageTiming.ResumeLayout(false);
            this.tabPageTiming.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTiming)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericWaterColumn)).EndInit();
            this.contextMenuStripExplosiveOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
