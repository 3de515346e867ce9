/*
 * Searches a coordinate system service by free text and lets the user keep the hits that carry a
 * proj4 definition. The Search button sends the query through Main.WebServices.getETRS, and the
 * answer comes back later through update. update rebuilds the found list and the checked list box
 * in the same order. The Add button merges the checked results into the stored "etrs" JSON list,
 * skipping codes already there, saves it and has TransformCoordinates refill its combo box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Searches coordinate systems by name or EPSG code (through WebServices.getETRS, whose
    /// answer comes back in update) and adds the checked ones to the "etrs" list that
    /// TransformCoordinates offers.
    /// </summary>
    public class getETRS : Form
    {
        private TransformCoordinates TransformCoordinates;
        private Main Main;
        /// <summary>
        /// Kept parallel to the list box: entry i of found is item i, and buttonOk_Click relies on
        /// this when it reads found[index].
        /// </summary>
        private List<Result> found = new List<Result>();
        private TextBox textBoxFilter;
        private Button buttonSearch;
        private CheckedListBox checkedListBoxResults;
        private Button buttonOk;
        private Button buttonCancelate;

        public getETRS(TransformCoordinates TransformCoordinates, Main Main)
        {
            this.TransformCoordinates = TransformCoordinates;
            this.Main = Main;
            InitializeComponent();
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only filter sends no request; otherwise the trimmed text is
            // URL-escaped before it joins the query.
            if (textBoxFilter.Text.Trim() == "")
            {
                return;
            }
            Main.WebServices.getETRS("https://epsg.io/?format=json&q=" + Uri.EscapeDataString(textBoxFilter.Text.Trim()));
        }

        /// <summary>
        /// Lists the coordinate systems of a search answer (epsg.io JSON). An answer that is not
        /// such JSON lists nothing.
        /// </summary>
        public void update(string answer)
        {
            // Both are cleared before parsing, so a failed parse leaves an empty list rather than
            // the previous results.
            checkedListBoxResults.Items.Clear();
            found = new List<Result>();
            try
            {
                CoordinatesSystem system = JsonConvert.DeserializeObject<CoordinatesSystem>(answer);
                // Results without a proj4 string are dropped, and a null answer or a null results
                // list gives an empty list instead of throwing.
                found = system?.results?.Where(x => !string.IsNullOrEmpty(x.proj4)).ToList() ?? new List<Result>();
            }
            catch
            {
                // Shown only when deserialization throws; an answer that parses but has no usable
                // results just leaves the list empty, with no message.
                MessageBox.Show("No coordinate systems were found.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            foreach (Result result in found)
            {
                checkedListBoxResults.Items.Add("EPSG:" + result.code + " " + result.name);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            List<Result> stored = new List<Result>();
            var table = DatabaseExtraction.getAllJson();
            if (table.Any(x => x.configName == "etrs"))
            {
                // The saved list is loaded first, so checked results are appended to it instead of
                // replacing it.
                stored.AddRange(JsonConvert.DeserializeObject<List<Result>>(table.First(x => x.configName == "etrs").stringValue));
            }
            foreach (int index in checkedListBoxResults.CheckedIndices)
            {
                // Duplicates are matched by code: checking a system that is already stored leaves
                // its stored entry as it was.
                if (!stored.Any(x => x.code == found[index].code))
                {
                    stored.Add(found[index]);
                }
            }
            DatabaseUpdate.updateJson("etrs", JsonConvert.SerializeObject(stored));
            // The refill runs after the save, so the combo box shows the newly stored systems.
            TransformCoordinates.fillCombobox();
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.textBoxFilter = new TextBox();
            this.buttonSearch = new Button();
            this.checkedListBoxResults = new CheckedListBox();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.SuspendLayout();
            this.textBoxFilter.Location = new System.Drawing.Point(12, 12);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Size = new Size(270, 20);
            this.buttonSearch.Location = new System.Drawing.Point(287, 10);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new Size(85, 24);
            this.buttonSearch.Text = "Search";
            this.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);
            this.checkedListBoxResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.checkedListBoxResults.CheckOnClick = true;
            this.checkedListBoxResults.Location = new System.Drawing.Point(12, 40);
            this.checkedListBoxResults.Name = "checkedListBoxResults";
            this.checkedListBoxResults.Size = new Size(360, 180);
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(287, 228);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Add";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancelate.Location = new System.Drawing.Point(196, 228);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.AcceptButton = this.buttonSearch;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(384, 266);
            this.Controls.Add(this.textBoxFilter);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.checkedListBoxResults);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Name = "getETRS";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Coordinate systems";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
