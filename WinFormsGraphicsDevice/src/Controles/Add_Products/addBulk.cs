/*
 * A dialog that adds a bulk explosive: the user enters a name, density, price, RWS, discount, VoD
 * and effective energy, and OK checks the name against the database list and Main's in-memory
 * list, then inserts a new Explosives record. On success the record is also added to
 * Main.AllExplosives and Main's bulk grid is refreshed. On load the form sets the two unit
 * factors, which the OK handler applies to price and VoD. The name box drops quote characters as
 * they are typed.
 */
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles.Add_Products
{
    public partial class addBulk : Form
    {
        private Main Main;
        /// <summary>
        /// These factors keep their values in imperial mode and are set to 1 in metric mode by
        /// addBulk_Load. Example: in imperial mode a price of 10 is stored as 22.05, and a VoD of
        /// 3000 as about 914.4.
        /// </summary>
        double kilo2lb = 2.205;
        double meter2feet = 3.281;
        public addBulk(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                var allDetonatorsName = DatabaseExtraction.getExplosives();

                // At least 5 characters must remain once spaces and quotes are removed, so "a b'c"
                // becomes "abc" (3 characters) and is rejected.
                if (textBoxBulkName.Text.Replace(" ", "").Replace("'", "").Replace("\"", "").Length < 5)
                {
                    ToastNotification.Show(this, "Invalid Name...", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                if(allDetonatorsName.Any(x=> x.ExplosiveName.ToLower() == textBoxBulkName.Text.Replace("'", "").Replace("\"","").ToLower()))
                {
                    ToastNotification.Show(this, "You already using this name...", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                // Main's in-memory list is also checked, which catches names added while this form
                // is open.
                if (Main.AllExplosives.Any(x => x.ExplosiveName.ToLower() == textBoxBulkName.Text.Replace("'", "").ToLower()))
                {
                    ToastNotification.Show(this, "You are already using this name...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                // Bulk entries get fixed Length, Width and Weight of 1, and the stored name has
                // all quotes removed.
                Explosives explosive = new Explosives()
                {
                    ExplosiveName = textBoxBulkName.Text.Replace("'", "").Replace("\"",""),
                    Length = 1,
                    Width = 1,
                    Weight = 1,
                    Density = doubleInputDensityBulk.Value,
                    TypeExplosive = Explosives.typeOfExplosive.bulk,
                    Price = doubleInputBulkPrice.Value * kilo2lb,
                    Rws = doubleInputBulkRws.Value,
                    Descount = doubleInputDescountBulk.Value,
                    VoD = doubleInputBulkVod.Value / meter2feet,
                    EffectiveEnergy = doubleInputEffectiveEnergyBulk.Value
                  
                };

                // The list and grid change only after the database insert succeeds. The dialog
                // stays open so another entry can be added.
                if (DatabaseInserction.tryInsertNewExplosive(explosive))
                {
                    Main.AllExplosives.Add(explosive);
                    Main.fillDatagridBulk();
                    ToastNotification.Show(this, "Bulk inserted...", null, 3000, eToastGlowColor.Blue);
                }
                else
                {
                    ToastNotification.Show(this, "Bulk was not insertd...", null, 3000, eToastGlowColor.Blue);
                }

            }
            catch { }
        }

        private void textBoxBulkName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var bytes = System.Text.Encoding.ASCII.GetBytes(textBoxBulkName.Text);
                if (bytes.Count() > 0)
                {
                    // ASCII encoding gives one byte per character, so byte index i lines up with
                    // Text index i. Rewriting Text raises this event again, but the last character
                    // is then no longer a quote, so the loop stops.
                    if (bytes.Last() == 39 || bytes.Last() == 34)
                    {
                        string newName = "";
                        for(int i =0; i < bytes.Length; i++)
                        {
                            if(bytes[i ]!= 39 && bytes[i] != 34)
                            {
                                newName += textBoxBulkName.Text.Substring(i, 1);
                            }
                        }
                        textBoxBulkName.Text = newName;
                    }
                }
            }
            catch { }
        }

        private void addBulk_Load(object sender, EventArgs e)
        {
            metricAndImperial.changeToImperial(this, Main); ;
            if (Main.getConfiguration().IsMetric)
            {
                kilo2lb = 1;
                meter2feet = 1;
            }
        }
    }
}
