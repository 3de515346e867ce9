using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    // Written for this build: the first commit declares Attenuation's controls
    // (Attenuation.FieldsAndConstructor.cs) and handlers (Attenuation.ToolStripMenuItems.cs,
    // Attenuation.ConfidenceLevelAndMap.cs) but not the code that builds them.
    public partial class Attenuation
    {
        /// <summary>
        /// Law view (panel1): the measured records (dataGridViewMain) beside the selected
        /// component's chart (chartMain) over the four component charts. Map view: the map
        /// (Mapa) over the whole control, with the centre and tooltip labels and the wait panel
        /// above it. The Main window shows one or the other through Map.Visible.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dataGridViewMain = new DataGridView();
            Column1 = new DataGridViewCheckBoxColumn();
            PPV = new DataGridViewTextBoxColumn();
            Distance = new DataGridViewTextBoxColumn();
            Charge = new DataGridViewTextBoxColumn();
            panel1 = new Panel();
            chartMain = newChart("chartMain");
            chartMain.Series.Add(new Series("Confidence") { ChartType = SeriesChartType.Line });
            chartTran = newChart("chartTran");
            chartVert = newChart("chartVert");
            chartLong = newChart("chartLong");
            chartSum = newChart("chartSum");
            buttonX1 = newNoDataButton("buttonX1");
            buttonX2 = newNoDataButton("buttonX2");
            buttonX3 = newNoDataButton("buttonX3");
            buttonX4 = newNoDataButton("buttonX4");
            timerRefresh = new Timer(components);
            labelToolTip = new Label();
            labelCenter = new Label();
            contextMenuStripMap = new ContextMenuStrip(components);
            moveToolStripMenuItem = new ToolStripMenuItem();
            optionsToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStripStructure = new ContextMenuStrip(components);
            deleteToolStripMenuItem = new ToolStripMenuItem();
            editToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStripMoveBlast = new ContextMenuStrip(components);
            moveBlastToolStripMenuItem = new ToolStripMenuItem();
            panelWait = new PanelEx();
            toolTipMap = new ToolTip(components);
            map = new Mapa();
            SuspendLayout();

            // dataGridViewMain: valid flag, PPV of the selected component, distance, charge
            Column1.HeaderText = "Valid";
            Column1.Name = "Column1";
            PPV.HeaderText = "PPV";
            PPV.Name = "PPV";
            PPV.ReadOnly = true;
            Distance.HeaderText = "Distance";
            Distance.Name = "Distance";
            Distance.ReadOnly = true;
            Charge.HeaderText = "Charge";
            Charge.Name = "Charge";
            Charge.ReadOnly = true;
            dataGridViewMain.Columns.AddRange(new DataGridViewColumn[] { Column1, PPV, Distance, Charge });
            dataGridViewMain.AllowUserToAddRows = false;
            dataGridViewMain.AllowUserToDeleteRows = false;
            dataGridViewMain.RowHeadersVisible = false;
            dataGridViewMain.BackgroundColor = Color.White;
            dataGridViewMain.Dock = DockStyle.Left;
            dataGridViewMain.Width = 320;
            dataGridViewMain.Name = "dataGridViewMain";
            dataGridViewMain.CellEnter += dataGridViewMain_CellEnter;
            dataGridViewMain.CellClick += dataGridViewMain_CellClick;

            // The four component charts, each covered by its button while it has too few points.
            chartTran.Controls.Add(buttonX1);
            chartVert.Controls.Add(buttonX2);
            chartLong.Controls.Add(buttonX3);
            chartSum.Controls.Add(buttonX4);
            chartTran.Click += chartTran_Click;
            chartVert.Click += chartVert_Click;
            chartLong.Click += chartLong_Click;
            chartSum.Click += chartSum_Click;
            TableLayoutPanel tableComponents = new TableLayoutPanel { Dock = DockStyle.Bottom, Height = 200, ColumnCount = 4, RowCount = 1 };
            for (int i = 0; i < 4; i++)
                tableComponents.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            tableComponents.Controls.Add(chartTran, 0, 0);
            tableComponents.Controls.Add(chartVert, 1, 0);
            tableComponents.Controls.Add(chartLong, 2, 0);
            tableComponents.Controls.Add(chartSum, 3, 0);

            // panel1: the law view
            panel1.Dock = DockStyle.Fill;
            panel1.BackColor = Color.White;
            panel1.Name = "panel1";
            panel1.Controls.Add(chartMain);
            panel1.Controls.Add(tableComponents);
            panel1.Controls.Add(dataGridViewMain);

            // timerRefresh
            timerRefresh.Interval = 500;
            timerRefresh.Tick += timerRefresh_Tick;

            // labels shown over the map
            labelToolTip.AutoSize = true;
            labelToolTip.BackColor = Color.LightYellow;
            labelToolTip.BorderStyle = BorderStyle.FixedSingle;
            labelToolTip.Name = "labelToolTip";
            labelToolTip.Visible = false;
            labelCenter.AutoSize = true;
            labelCenter.BackColor = Color.White;
            labelCenter.BorderStyle = BorderStyle.FixedSingle;
            labelCenter.Name = "labelCenter";
            labelCenter.Visible = false;

            // context menus of the map
            moveToolStripMenuItem.Text = "Move";
            moveToolStripMenuItem.Click += moveToolStripMenuItem_Click;
            optionsToolStripMenuItem.Text = "Options";
            optionsToolStripMenuItem.Click += optionsToolStripMenuItem_Click;
            contextMenuStripMap.Items.AddRange(new ToolStripItem[] { moveToolStripMenuItem, optionsToolStripMenuItem });
            deleteToolStripMenuItem.Text = "Delete";
            deleteToolStripMenuItem.Click += deleteToolStripMenuItem_Click;
            deleteToolStripMenuItem.MouseDown += deleteToolStripMenuItem_MouseDown;
            editToolStripMenuItem.Text = "Edit";
            editToolStripMenuItem.Click += editToolStripMenuItem_Click;
            editToolStripMenuItem.MouseDown += editToolStripMenuItem_MouseDown;
            contextMenuStripStructure.Items.AddRange(new ToolStripItem[] { deleteToolStripMenuItem, editToolStripMenuItem });
            moveBlastToolStripMenuItem.Text = "Move blast here";
            moveBlastToolStripMenuItem.Click += moveBlastToolStripMenuItem_Click;
            contextMenuStripMoveBlast.Items.AddRange(new ToolStripItem[] { moveBlastToolStripMenuItem });

            // panelWait
            panelWait.Dock = DockStyle.Fill;
            panelWait.BackColor = Color.White;
            panelWait.Name = "panelWait";
            panelWait.Visible = false;
            panelWait.Controls.Add(new Label { Text = "Please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });

            // map: the vibration map of the Attenuation Map tab
            map.Dock = DockStyle.Fill;
            map.Name = "Map";
            map.Visible = false;

            // Attenuation
            BackColor = Color.White;
            Name = "Attenuation";
            Size = new Size(1100, 600);
            Controls.Add(labelToolTip);
            Controls.Add(labelCenter);
            Controls.Add(panelWait);
            Controls.Add(map);
            Controls.Add(panel1);
            ResumeLayout(false);
        }

        private static Chart newChart(string name)
        {
            Chart chart = new Chart { Name = name, Dock = DockStyle.Fill, BackColor = Color.White };
            chart.ChartAreas.Add(new ChartArea("ChartArea1"));
            chart.Series.Add(new Series("Records") { ChartType = SeriesChartType.Point, MarkerStyle = MarkerStyle.Circle, MarkerSize = 7 });
            chart.Series.Add(new Series("Law") { ChartType = SeriesChartType.Line, BorderWidth = 2 });
            chart.Titles.Add(new Title());
            return chart;
        }

        private static ButtonX newNoDataButton(string name)
        {
            return new ButtonX { Name = name, Dock = DockStyle.Fill, Text = "Not enough data", Visible = false };
        }
    }
}
