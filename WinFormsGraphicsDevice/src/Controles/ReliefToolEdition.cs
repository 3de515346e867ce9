/*
 * Loads a list of colour bands from a JSON configuration in the database, shows each band as a
 * grid row, lets the user edit it, and writes the list back when OK is pressed. The constructor
 * picks the mode: the relief mode keeps the whole "reliefAuxJson" list, while the heat-map mode
 * shows only one type's bands from "heatMapJson". Colour cells keep their "R.G.B" text and show
 * that colour as their background. Double-clicking a colour cell opens ReliefToolEditionColorAux,
 * seeded with the cell's colour. setColor is the public way to write a colour back into a cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Edits the colour bands of a map legend: one row per band, its range (br1 to br2) and the
    /// colours it blends (color1 into color2, kept as "R.G.B"). Opened from the relief tool it
    /// edits the detonating-time relief palette ("reliefAuxJson"); opened with a heat-map type it
    /// edits that type's bands inside "heatMapJson", keeping the other types' bands.
    /// </summary>
    public class ReliefToolEdition : Form
    {
        private Main Main;
        private bool isHeatMap;
        /// <summary>
        /// Only filters and merges bands in heat-map mode; in relief mode it keeps its default
        /// value, and read() still copies it into every band's Type.
        /// </summary>
        private typeHeatMap type;

        /// <summary>
        /// False while a colour dialog of this window is open.
        /// </summary>
        public bool reopen = true;

        private DataGridView dataGridView;
        private Button buttonAdd;
        private Button buttonRemove;
        private Button buttonOk;

        public ReliefToolEdition(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            fill(storedBands("reliefAuxJson"));
        }

        public ReliefToolEdition(Main Main, typeHeatMap type)
        {
            this.Main = Main;
            this.type = type;
            isHeatMap = true;
            InitializeComponent();
            // Only this type's bands are shown; the other types' bands are read again from the
            // database when OK is pressed.
            fill(storedBands("heatMapJson").Where(x => x.Type == type).ToList());
            Text += " - " + type;
        }

        private static List<reliefAux> storedBands(string name)
        {
            DatabaseDefaultConfiguration stored = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == name);
            // A missing configuration, or JSON that deserializes to null, gives an empty list, so
            // the grid opens empty.
            return stored == null ? new List<reliefAux>() : JsonConvert.DeserializeObject<List<reliefAux>>(stored.stringValue) ?? new List<reliefAux>();
        }

        private void InitializeComponent()
        {
            dataGridView = new DataGridView { Left = 12, Top = 12, Width = 360, Height = 260, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.CellSelect };
            dataGridView.Columns.Add("From", "From");
            dataGridView.Columns.Add("To", "To");
            dataGridView.Columns.Add("Color1", "Color 1");
            dataGridView.Columns.Add("Color2", "Color 2");
            dataGridView.Columns[2].ReadOnly = true;
            dataGridView.Columns[3].ReadOnly = true;
            dataGridView.CellDoubleClick += dataGridView_CellDoubleClick;
            buttonAdd = new Button { Left = 12, Top = 280, Width = 80, Text = "Add" };
            buttonRemove = new Button { Left = 100, Top = 280, Width = 80, Text = "Remove" };
            buttonOk = new Button { Left = 292, Top = 280, Width = 80, Text = "OK" };
            buttonAdd.Click += buttonAdd_Click;
            buttonRemove.Click += buttonRemove_Click;
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { dataGridView, buttonAdd, buttonRemove, buttonOk });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(384, 314);
            Text = "Colour bands";
        }

        private void fill(List<reliefAux> bands)
        {
            dataGridView.Rows.Clear();
            foreach (reliefAux band in bands)
                addRow(band.br1, band.br2, band.color1, band.color2);
        }

        private void addRow(double br1, double br2, string color1, string color2)
        {
            int row = dataGridView.Rows.Add(br1, br2, color1, color2);
            // Both colour columns are painted at once, so every row shows its colours as soon as
            // it is added.
            paintColor(row, 2);
            paintColor(row, 3);
        }

        private void paintColor(int row, int column)
        {
            // The cell text must have three integer parts from 0 to 255 split by dots. Any other
            // text makes Convert.ToInt32 or Color.FromArgb throw.
            string[] rgb = dataGridView[column, row].Value.ToString().Split('.');
            dataGridView[column, row].Style.BackColor = Color.FromArgb(Convert.ToInt32(rgb[0]), Convert.ToInt32(rgb[1]), Convert.ToInt32(rgb[2]));
        }

        /// <summary>
        /// Sets the colour of one colour cell (columns 2 and 3).
        /// </summary>
        public void setColor(int r, int g, int b, int row, int column)
        {
            if (row < 0 || row >= dataGridView.Rows.Count || column < 2)
                return;
            // Each part is padded to three digits, so (0, 128, 255) becomes "000.128.255", the
            // same form as the defaults used by buttonAdd_Click.
            dataGridView[column, row].Value = string.Format("{0:000}.{1:000}.{2:000}", r, g, b);
            paintColor(row, column);
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives RowIndex -1. Columns 0 and 1 hold the range numbers, so only
            // the two colour columns open the dialog.
            if (e.RowIndex < 0 || e.ColumnIndex < 2)
                return;
            Color color = dataGridView[e.ColumnIndex, e.RowIndex].Style.BackColor;
            new ReliefToolEditionColorAux(this, e.RowIndex, e.ColumnIndex, color.R, color.G, color.B).ShowDialog(this);
        }

        /// <summary>
        /// A new band continues the last one: it starts where the last ends, is as wide, and
        /// starts from its end colour.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            List<reliefAux> bands = read();
            // Worked example: an empty grid gets the band 0 to 100, blue to red. If the last band
            // is 100 to 250, the new band is 250 to 400, and both its colours are the last band's
            // color2.
            if (bands.Count == 0)
                addRow(0, 100, "000.000.255", "255.000.000");
            else
                addRow(bands.Last().br2, bands.Last().br2 + (bands.Last().br2 - bands.Last().br1), bands.Last().color2, bands.Last().color2);
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // CurrentCell is null when the grid has no rows, so Remove then does nothing.
            if (dataGridView.CurrentCell != null)
                dataGridView.Rows.RemoveAt(dataGridView.CurrentCell.RowIndex);
        }

        private List<reliefAux> read()
        {
            List<reliefAux> bands = new List<reliefAux>();
            // The range cells are parsed from their current text, so unsaved edits are read; an
            // empty range cell would make ToString fail.
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                bands.Add(new reliefAux
                {
                    br1 = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(dataGridView[0, i].Value.ToString()),
                    br2 = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(dataGridView[1, i].Value.ToString()),
                    color1 = dataGridView[2, i].Value.ToString(),
                    color2 = dataGridView[3, i].Value.ToString(),
                    Type = type
                });
            }
            return bands;
        }

        /// <summary>
        /// Saves the bands in ascending order (the maps pick the first band whose upper bound is
        /// above the value) and redraws the heat map shown.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            List<reliefAux> bands = read().OrderBy(x => x.br1).ToList();
            if (isHeatMap)
            {
                // All stored bands of this type are replaced by the edited ones; bands of the
                // other types are kept unchanged.
                List<reliefAux> all = storedBands("heatMapJson").Where(x => x.Type != type).ToList();
                all.AddRange(bands);
                DatabaseUpdate.saveNewJson("heatMapJson", JsonConvert.SerializeObject(all));
                // A heat map of another type, or none at all, is left as it is.
                if (Main.HeatMap != null && Main.HeatMap.TypeHeatMap == type)
                    Main.HeatMap.Calculate();
            }
            else
            {
                // The relief list is overwritten whole with the sorted bands.
                DatabaseUpdate.saveNewJson("reliefAuxJson", JsonConvert.SerializeObject(bands));
            }
            Close();
        }
    }
}
