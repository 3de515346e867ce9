/*
 * Adds a drilling record. On OK it rejects a name the database already holds, or one shorter than
 * two characters once spaces and single quotes are removed. Otherwise it inserts a Drilling and
 * asks Main to refill its drilling list. On load, if the configuration is not metric, the default
 * diameter is scaled to inches; in metric mode both conversion factors become 1, so OK stores the
 * entered values unchanged. The name box drops quote characters and semicolons as the user types.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic
{
    public partial class addDrilling : Form
    {
        Main Main;

        public addDrilling(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// These start as imperial-to-metric factors. addDrilling_Load sets both to 1 in metric
        /// mode, so buttonOk_Click converts the same way for either unit system.
        /// </summary>
        double mm2in = 0.03937;
        double meterToFeet = 3.281;
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The name is compared exactly, quotes included, against every drilling the
                // database returns.
                if (DatabaseExtraction.getDrillingFromDB(Main).Any(x => x.Name == drillingName.Text))
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You already using this description...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                // For example, "a b" becomes "ab", length 2, and is accepted.
                if (drillingName.Text.Replace(" ", "").Replace("\'", "").Length < 2)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Invalid Name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }   

                // The diameter is stored in whole millimetres: 5.51 in / 0.03937 ≈ 139.96, rounded
                // to 140. Price per foot × 3.281 gives price per metre.
                if (DatabaseInserction.tryInsertNewDrilling(new Drilling
                {
                    Diameter = (int)Math.Round((DrillingDiameter.Value / mm2in), 0),
                    Price = doubleInputDrillingPrice.Value * meterToFeet,
                    Name = drillingName.Text.Replace("\'", "")
                })) 
                {
                    Main.fillDrilling();
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Drilling information inserted...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                }
                else 
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Drilling information was not insertd...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                }    
            }
            catch (Exception ex)
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "Drilling information error: " + ex.Message, null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
            }

        }

        private void addDrilling_Load(object sender, EventArgs e)
        {
            metricAndImperial.changeToImperial(this, Main);
            if (!Main.getConfiguration().IsMetric)
            {
                // The 140 mm default becomes 5.5118 in, shown as 5.51.
                DrillingDiameter.Value *= mm2in;
                DrillingDiameter.DisplayFormat = "0.00";
                label19.Text = "Price per feet:";
            }
            else 
            {
                mm2in = 1;
                meterToFeet = 1;
            }
        }

        private void drillingName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // ASCII gives one byte per character, so byte i lines up with character i of Text.
                byte[] encodedBytes = Encoding.ASCII.GetBytes(drillingName.Text);
                if (encodedBytes.Count() > 0)
                {
                    // The text is rebuilt only when its last character is a single (39) or double
                    // (34) quote. The rebuild then drops every quote in the text, not just the
                    // last one.
                    if (encodedBytes.Last() == 39 || encodedBytes.Last() == 34)
                    {
                        string lol = "";
                        for (int i = 0; i < encodedBytes.Length; i++)
                        {
                            if (encodedBytes[i] != 39 && encodedBytes[i] != 34)
                            {
                                lol += drillingName.Text.Substring(i, 1);
                            }
                        }
                        drillingName.Text = lol;
                    }
                }
                // Setting Text to a changed value raises this handler again. On that pass nothing
                // is left to strip, so it stops.
                drillingName.Text = drillingName.Text.Replace(";", "");
            }
            catch { }
        }
    }
}
