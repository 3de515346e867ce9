/*
 * Reads the stored points once when the form opens and keeps them in references. After every add
 * or delete it writes the whole list back as one json string and rebinds the grid to a fresh copy.
 * The grid rows therefore follow the order of references, which lets Delete map selected row
 * indexes straight to list positions. The add path depends on the modal dialog having filled
 * addNew and the new* fields before ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// The list of geo-reference points (label, east, north, altitude) kept in the json table
    /// under "geoReferences". "Add" opens AddNewGeoReference, which hands its point back through
    /// addNew and the new* fields; "Delete" removes the selected rows.
    /// </summary>
    public class SaveGeoReferences : Form
    {
        public class GeoReference
        {
            public string Label { get; set; }
            public double East { get; set; }
            public double North { get; set; }
            public double Altitude { get; set; }
        }

        public bool addNew;
        public string newLabel = "";
        public double newNorth;
        public double newEast;
        public double newAltitud;

        private List<GeoReference> references = new List<GeoReference>();
        private DataGridView dataGridView;
        private Button buttonAdd;
        private Button buttonDelete;
        private Button buttonClose;

        public SaveGeoReferences()
        {
            InitializeComponent();
            references = GetAll();
            dataGridView.DataSource = references.ToList();
        }

        /// <summary>
        /// Static, so the points can be read without opening the form. A missing entry, a json null
        /// or any exception while reading or parsing all give an empty list instead of an error.
        /// </summary>
        public static List<GeoReference> GetAll()
        {
            try
            {
                var stored = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "geoReferences");
                if (stored != null)
                {
                    return JsonConvert.DeserializeObject<List<GeoReference>>(stored.stringValue) ?? new List<GeoReference>();
                }
            }
            catch { }
            return new List<GeoReference>();
        }

        private void save()
        {
            DatabaseUpdate.updateJson("geoReferences", JsonConvert.SerializeObject(references));
            dataGridView.DataSource = references.ToList();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the child closes, so addNew and the new* values are read
            // only after it has written them.
            new AddNewGeoReference(this) { TopMost = true }.ShowDialog(this);
            if (addNew)
            {
                references.Add(new GeoReference { Label = newLabel, East = newEast, North = newNorth, Altitude = newAltitud });
                save();
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Indexes are removed from highest to lowest so each removal leaves the others valid:
            // with rows 1 and 3 selected, 3 goes first and index 1 still points at the same point.
            var selected = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(x => x.Index).OrderByDescending(x => x).ToList();
            foreach (int index in selected)
            {
                references.RemoveAt(index);
            }
            // With no row selected nothing changed, so the store is not rewritten.
            if (selected.Count > 0)
            {
                save();
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.buttonAdd = new Button();
            this.buttonDelete = new Button();
            this.buttonClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new Size(460, 220);
            this.buttonAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonAdd.Location = new System.Drawing.Point(12, 240);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(85, 26);
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.buttonDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonDelete.Location = new System.Drawing.Point(103, 240);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(85, 26);
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonClose.Location = new System.Drawing.Point(387, 240);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(85, 26);
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(484, 278);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonClose);
            this.Name = "SaveGeoReferences";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Geo references";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
