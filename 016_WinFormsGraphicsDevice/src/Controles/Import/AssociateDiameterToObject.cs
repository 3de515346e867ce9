using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Associates each distinct diameter read from the file with a drilling of the database (the
    /// one of nearest diameter is offered). Ok fills ImportBoreholes.diameterListDrilling with one
    /// drilling per imported row; Cancel leaves it empty.
    /// </summary>
    public class AssociateDiameterToObject : Form
    {
        private ImportBoreholes ImportBoreholes;
        private List<string> diameterString;
        private List<double> diameterList;
        private List<Drilling> drillings;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn columnValue;
        private DataGridViewComboBoxColumn columnDrilling;
        private Button buttonOk;
        private Button buttonCancelate;

        public AssociateDiameterToObject(List<string> diameterString, List<double> diameterList, ImportBoreholes ImportBoreholes)
        {
            this.diameterString = diameterString;
            this.diameterList = diameterList;
            this.ImportBoreholes = ImportBoreholes;
            InitializeComponent();
            drillings = DatabaseExtraction.getDrillingFromDB(Main.GetInstance());
            columnDrilling.Items.AddRange(drillings.Select(x => (object)x.Name).ToArray());
            foreach (string value in diameterString.Distinct())
            {
                // diameters are in metres here, drillings in millimetres
                double diameter = diameterList[diameterString.IndexOf(value)] * 1000;
                Drilling nearest = drillings.OrderBy(x => Math.Abs(x.Diameter - diameter)).FirstOrDefault();
                dataGridView.Rows.Add(value, nearest?.Name);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Dictionary<string, Drilling> chosen = new Dictionary<string, Drilling>();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                string name = row.Cells[1].Value as string;
                Drilling drilling = drillings.FirstOrDefault(x => x.Name == name);
                if (drilling == null)
                {
                    MessageBox.Show("Choose a drilling for every diameter.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                chosen[(string)row.Cells[0].Value] = drilling;
            }
            ImportBoreholes.diameterListDrilling = diameterString.Select(x => chosen[x]).ToList();
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.columnValue = new DataGridViewTextBoxColumn();
            this.columnDrilling = new DataGridViewComboBoxColumn();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.columnValue.HeaderText = "Diameter in the file";
            this.columnValue.Name = "columnValue";
            this.columnValue.ReadOnly = true;
            this.columnDrilling.HeaderText = "Drilling";
            this.columnDrilling.Name = "columnDrilling";
            this.columnDrilling.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnValue, this.columnDrilling });
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(360, 200);
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(287, 220);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancelate.Location = new System.Drawing.Point(196, 220);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(384, 258);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Name = "AssociateDiameterToObject";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Associate diameters to drillings";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
