/*
 * A read-only dialog that fills a four-column grid with one row per conversion returned by
 * metricAndImperial.getAll, in the order that call returns them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Shows the metric units the importers read and their imperial counterparts with the
    /// conversion factor.
    /// </summary>
    public class unityTable : Form
    {
        private DataGridView dataGridView;
        private Button buttonOk;

        public unityTable()
        {
            InitializeComponent();
            foreach (metricImperailMeasurements conversion in metricAndImperial.getAll(Main.GetInstance()))
            {
                // The values are added in the same order as the column headers set in
                // InitializeComponent: Quantity, Metric, Imperial, Factor.
                dataGridView.Rows.Add(conversion.Quantity, conversion.Metric, conversion.Imperial, conversion.Factor);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.buttonOk = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.ColumnCount = 4;
            this.dataGridView.Columns[0].HeaderText = "Quantity";
            this.dataGridView.Columns[1].HeaderText = "Metric";
            this.dataGridView.Columns[2].HeaderText = "Imperial";
            this.dataGridView.Columns[3].HeaderText = "Factor";
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(400, 240);
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(327, 260);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new Size(424, 298);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonOk);
            this.Name = "unityTable";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Metric and imperial units";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
