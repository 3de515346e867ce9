/*
 * Imports products another user shared under a share code. The constructor chosen sets Kind, which
 * decides the request Search sends, the update method that fills the grid, and how Import stores
 * ticked rows. Each update method fills cloudItems and the grid from the same list, so row i of
 * the grid and item i of cloudItems are the same product; Import reads the Import column by row
 * index and stores cloudItems[i]. Explosives and detonators reload Main's lists from the database
 * after Import.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.DynamicPressure;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using Accessory = WinFormsGraphicsDevice.Class.GalrevelAccessories.GalrevelAccessories;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Imports products that another user shared in the cloud under a share code: explosives of
    /// one type, detonators, drillers, dynamic pressures, accessories (or charge rules). "Search"
    /// asks the server through WebServices, which answers in the update method of the kind; the
    /// rows ticked in the list are added to the database.
    /// </summary>
    public class ImportShared : Form
    {
        /// <summary>
        /// Set once by the constructor and never changed, so the switch statements below always
        /// take the same branch for one form.
        /// </summary>
        private enum kind { explosives, detonators, drillers, dynamicPressures, accessories, chargeRules }

        /// <summary>A listed product that has no aux row type of its own.</summary>
        public class NamedRow
        {
            /// <summary>
            /// Becomes a checkbox column named Import, which buttonImport_Click reads by that name;
            /// every update method starts it true, so all rows come ticked.
            /// </summary>
            public bool Import { get; set; }
            public string Name { get; set; }
        }

        private Main Main;
        private kind Kind;
        /// <summary>
        /// Used only for explosives: it filters the server's list and becomes the type of every
        /// inserted explosive, whatever the server sent.
        /// </summary>
        private Explosives.typeOfExplosive explosiveType;
        /// <summary>
        /// Holds the caller's own list, and Import appends each dynamic pressure it adds, so a
        /// duplicate ticked twice in one import is also skipped.
        /// </summary>
        private List<DynamicPressure> existingDynamicPressures = new List<DynamicPressure>();
        /// <summary>
        /// Items in grid row order; showNothing empties it, so Import has nothing to add.
        /// </summary>
        private List<object> cloudItems = new List<object>();

        private Label labelCode;
        private TextBox textBoxCode;
        private Button buttonSearch;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgressShareCode;
        private DataGridView dataGridView;
        private Button buttonImport;
        private Button buttonCancelate;

        /// <summary>Explosives of one type (bulk, cartridge or booster).</summary>
        public ImportShared(Main Main, Explosives.typeOfExplosive explosiveType) : this(Main, kind.explosives)
        {
            this.explosiveType = explosiveType;
            Text = "Import shared " + explosiveType;
        }

        /// <summary>Detonators.</summary>
        public ImportShared(Main Main) : this(Main, kind.detonators)
        {
            Text = "Import shared detonators";
        }

        /// <summary>Drillers.</summary>
        public ImportShared(Main Main, bool drillers) : this(Main, kind.drillers)
        {
            Text = "Import shared drillers";
        }

        /// <summary>Dynamic pressures; the ones already stored are not added again.</summary>
        public ImportShared(Main Main, List<DynamicPressure> existing) : this(Main, kind.dynamicPressures)
        {
            existingDynamicPressures = existing;
            Text = "Import shared dynamic pressures";
        }

        /// <summary>Accessories.</summary>
        public ImportShared() : this(WinFormsGraphicsDevice.Main.GetInstance(), kind.accessories)
        {
            Text = "Import shared accessories";
        }

        private ImportShared(Main Main, kind Kind)
        {
            this.Main = Main;
            this.Kind = Kind;
            InitializeComponent();
        }

        public string getCode()
        {
            // Trimmed, so a code of only spaces counts as empty in Search.
            return textBoxCode.Text.Trim();
        }

        /// <summary>
        /// While running is true, the spinner shows and Search is disabled, so this form cannot
        /// start a second search until this is called with false.
        /// </summary>
        public void circularProgressShareCode_(bool running)
        {
            circularProgressShareCode.Visible = running;
            circularProgressShareCode.IsRunning = running;
            buttonSearch.Enabled = !running;
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            if (getCode() == "")
            {
                MessageBox.Show("Write the share code.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (Main.WebServices == null)
            {
                // Created on first use and kept on Main, so later searches reuse it.
                Main.WebServices = new WebServices(Main);
            }
            switch (Kind)
            {
                // Explosives and detonators use one request told apart by the flag;
                // updateCloudProducts splits their answers by Kind.
                case kind.explosives: Main.WebServices.getCloudProducts(this, false); break;
                case kind.detonators: Main.WebServices.getCloudProducts(this, true); break;
                case kind.drillers: Main.WebServices.getCloudDrillers(this); break;
                case kind.dynamicPressures: Main.WebServices.getCloudDynamicPressures(this); break;
                case kind.accessories: Main.WebServices.getCloudGalrevelAccessories(this); break;
                case kind.chargeRules: Main.WebServices.getCloudChargeRules(this); break;
            }
        }

        /// <summary>
        /// The server's answer for explosives (PHPExplosive list), detonators (PHPDetonator list)
        /// or accessories. An answer that cannot be read lists nothing.
        /// </summary>
        public void updateCloudProducts(string json)
        {
            try
            {
                switch (Kind)
                {
                    case kind.explosives:
                        // The type match ignores case and compares with the enum name, so
                        // "BOOSTER" matches booster; other types are dropped before cloudItems is
                        // set, which keeps indices aligned.
                        var explosives = JsonConvert.DeserializeObject<List<PHPExplosive>>(json)
                            .Where(x => string.Equals(x.Type, explosiveType.ToString(), StringComparison.OrdinalIgnoreCase)).ToList();
                        cloudItems = explosives.Cast<object>().ToList();
                        dataGridView.DataSource = explosives.Select(x => new auxImportShared
                        {
                            Import = true, Type = explosiveType, Name = x.Name, Density = x.Density, Length = x.Length,
                            Weight = x.Weight, Width = x.Width, RWS = x.Rws, Price = x.Price, VoD = x.VoD
                        }).ToList();
                        break;
                    case kind.detonators:
                        var detonators = JsonConvert.DeserializeObject<List<PHPDetonator>>(json);
                        cloudItems = detonators.Cast<object>().ToList();
                        // Grid rows show the parsed detonator type, and an unknown name shows as
                        // InHoleDelay.
                        dataGridView.DataSource = detonators.Select(x => new auxImportSharedDets
                        {
                            Import = true, Type = detonatorType(x.Type), Name = x.Name, Price = x.Price,
                            Time_Inhole = x.TimeInhole, Time_Surface = x.TimerSurface
                        }).ToList();
                        break;
                    case kind.accessories:
                        var accessories = JsonConvert.DeserializeObject<List<Accessory>>(json);
                        cloudItems = accessories.Cast<object>().ToList();
                        dataGridView.DataSource = accessories.Select(x => new NamedRow { Import = true, Name = x.Name }).ToList();
                        break;
                }
            }
            catch
            {
                // A null answer makes the LINQ calls throw, so "null" lands here just like
                // malformed JSON; an empty list "[]" shows an empty grid with no toast.
                showNothing();
            }
        }

        public void updateCloudDrillers(string json)
        {
            try
            {
                var drillers = JsonConvert.DeserializeObject<List<Drilling>>(json);
                cloudItems = drillers.Cast<object>().ToList();
                dataGridView.DataSource = drillers.Select(x => new auxImportSharedDrillers { Import = true, Name = x.Name, Diameter = x.Diameter, Price = x.Price }).ToList();
            }
            catch
            {
                showNothing();
            }
        }

        public void updateCloudDynamicPressure(string json)
        {
            try
            {
                var pressures = JsonConvert.DeserializeObject<List<DynamicPressure>>(json);
                cloudItems = pressures.Cast<object>().ToList();
                dataGridView.DataSource = pressures.Select(x => new NamedRow { Import = true, Name = x.Name }).ToList();
            }
            catch
            {
                showNothing();
            }
        }

        /// <summary>
        /// The server's answer for charge rules: a list of charge rules, each with its "Name".
        /// </summary>
        public void updateCloudChargeRules(string json)
        {
            try
            {
                var rules = JsonConvert.DeserializeObject<List<JObject>>(json);
                cloudItems = rules.Cast<object>().ToList();
                // A rule without a Name gives a null name in its row.
                dataGridView.DataSource = rules.Select(x => new NamedRow { Import = true, Name = (string)x["Name"] }).ToList();
            }
            catch
            {
                showNothing();
            }
        }

        private void showNothing()
        {
            cloudItems = new List<object>();
            // Clearing both together keeps Import from storing items of an earlier search.
            dataGridView.DataSource = null;
            DevComponents.DotNetBar.ToastNotification.Show(this, "Nothing was shared with this code...");
        }

        private static Detonator.typeOfDetonator detonatorType(string type)
        {
            // Case is ignored, and a null or unknown name gives InHoleDelay, so the grid and
            // Import use the same fallback.
            return Enum.TryParse(type, true, out Detonator.typeOfDetonator parsed) ? parsed : Detonator.typeOfDetonator.InHoleDelay;
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            List<int> ticked = new List<int>();
            // The loop stops at the shorter of the grid and cloudItems; with no DataSource there
            // are no rows and nothing is imported.
            for (int i = 0; i < dataGridView.Rows.Count && i < cloudItems.Count; i++)
            {
                // An empty cell converts to false, so such a row is not imported.
                if (Convert.ToBoolean(dataGridView.Rows[i].Cells["Import"].Value))
                {
                    ticked.Add(i);
                }
            }
            int added = 0;
            foreach (int i in ticked)
            {
                switch (Kind)
                {
                    case kind.explosives:
                        var x = (PHPExplosive)cloudItems[i];
                        // The type comes from explosiveType, and only inserts that return true
                        // count toward added.
                        if (DatabaseInserction.tryInsertNewExplosive(new Explosives
                        {
                            ExplosiveName = x.Name, TypeExplosive = explosiveType, Density = x.Density, Length = x.Length, Weight = x.Weight,
                            Width = x.Width, Rws = x.Rws, Price = x.Price, VoD = x.VoD, Crushing = x.Crushing, EffectiveEnergy = x.EfEnergy
                        })) added++;
                        break;
                    case kind.detonators:
                        var d = (PHPDetonator)cloudItems[i];
                        // Fields come from the stored PHPDetonator, not from the grid, so values
                        // typed into grid cells other than Import are not stored.
                        if (DatabaseInserction.tryInsertNewDetonator(new Detonator
                        {
                            Name = d.Name, TypeDetonator = detonatorType(d.Type), Length = d.Length, Price = d.Price, Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole, TimeSurface = d.TimerSurface, Gramature = d.gramature
                        })) added++;
                        break;
                    case kind.drillers:
                        // The Drilling object is passed on as it was deserialized from the server.
                        if (DatabaseInserction.tryInsertNewDrilling((Drilling)cloudItems[i])) added++;
                        break;
                    case kind.dynamicPressures:
                        var dp = (DynamicPressure)cloudItems[i];
                        // Added only when CompareWithList returns a negative value for the current
                        // list.
                        if (DynamicPressure.CompareWithList(dp, existingDynamicPressures) < 0)
                        {
                            DynamicPressureClass.AddDynamicPressure(dp);
                            existingDynamicPressures.Add(dp);
                            added++;
                        }
                        break;
                    case kind.accessories:
                        var accessory = (Accessory)cloudItems[i];
                        // The full accessory list is read again for each row. The new accessory is
                        // appended, and the whole list is written back as JSON and put on Main, so
                        // Main and the store hold the same list.
                        var all = Class.GalrevelAccessories.GalrevelAccessoriesClass.GetAllGalrevelAccessories();
                        if (!all.Any(a => Accessory.compareTwoAccessories(a, accessory)))
                        {
                            all.Add(accessory);
                            DatabaseUpdate.updateJson("galrevelAccessories", JsonConvert.SerializeObject(all));
                            Main.AllGalrevelAccessories = all;
                            added++;
                        }
                        break;
                    case kind.chargeRules:
                        var rule = (JObject)cloudItems[i];
                        // Charge rules have no duplicate check here and always count as added.
                        DatabaseInserction.insertNewChargeRule(rule.ToObject<Class.Elements_Class.Borehole.ChargeRule>(), (string)rule["Name"]);
                        added++;
                        break;
                }
            }
            switch (Kind)
            {
                // Reloaded once after all inserts so Main lists the new rows; the other kinds are
                // not reloaded here.
                case kind.explosives: Main.AllExplosives = DatabaseExtraction.getExplosives(); break;
                case kind.detonators: Main.AllDetonators = DatabaseExtraction.getDetonators(); break;
            }
            // Shown on Main because this form closes next.
            DevComponents.DotNetBar.ToastNotification.Show(Main, added + " imported.");
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Enter runs Search and Escape closes. The grid has no columns until a DataSource is set;
        /// it then takes them from the properties of the row type.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCode = new Label();
            this.textBoxCode = new TextBox();
            this.buttonSearch = new Button();
            this.circularProgressShareCode = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.dataGridView = new DataGridView();
            this.buttonImport = new Button();
            this.buttonCancelate = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.labelCode.AutoSize = true;
            this.labelCode.Location = new System.Drawing.Point(12, 15);
            this.labelCode.Name = "labelCode";
            this.labelCode.Text = "Share code:";
            this.textBoxCode.Location = new System.Drawing.Point(85, 12);
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.Size = new Size(200, 20);
            this.buttonSearch.Location = new System.Drawing.Point(291, 10);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new Size(85, 24);
            this.buttonSearch.Text = "Search";
            this.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);
            this.circularProgressShareCode.Location = new System.Drawing.Point(382, 8);
            this.circularProgressShareCode.Name = "circularProgressShareCode";
            this.circularProgressShareCode.Size = new Size(28, 28);
            this.circularProgressShareCode.Visible = false;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Location = new System.Drawing.Point(12, 42);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(560, 260);
            this.buttonImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonImport.Location = new System.Drawing.Point(487, 310);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new Size(85, 26);
            this.buttonImport.Text = "Import";
            this.buttonImport.Click += new EventHandler(this.buttonImport_Click);
            this.buttonCancelate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancelate.Location = new System.Drawing.Point(396, 310);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Close";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.AcceptButton = this.buttonSearch;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(584, 348);
            this.Controls.Add(this.labelCode);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.circularProgressShareCode);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonCancelate);
            this.Name = "ImportShared";
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
