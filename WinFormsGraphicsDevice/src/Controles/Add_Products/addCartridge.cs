/*
 * A dialog that collects a new cartridge explosive's properties, checks its name, converts the
 * entered values to metric, and stores it through DatabaseInserction before adding it to Main's
 * explosive list and cartridge grid. The same formulas in buttonOk_Click serve both unit systems
 * because addCartridge_Load sets the conversion factors to 1 in metric mode, so Load must run
 * before OK is pressed. In imperial mode, Load instead converts the metric designer defaults into
 * imperial display values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles.Add_Products {
    public partial class addCartridge : Form {
        Main Main;
        /// <summary>
        /// Imperial-to-metric factors; addCartridge_Load resets all four to 1 when the
        /// configuration is metric.
        /// </summary>
        double meter2feet = 3.281, mm2in = 0.03937, grama2onza = 0.03527, kilo2libra = 2.205;
            
        public addCartridge(Main Main){
            
            this.Main = Main;
            InitializeComponent();
        }

        private void buttonCancelate_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e) {

            try {

                List<Explosives> allCartridges = DatabaseExtraction.getExplosives();
                
                // The name needs at least 5 characters once spaces and quotes are removed. It is
                // then compared case-insensitively, with quotes stripped, against both the
                // database and Main.AllExplosives.
                if (textBoxCartridgeName.Text.Replace(" ", "").Replace("'", "").Replace("\"", "").Length < 5) {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Invalid Name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                } else if (allCartridges.Any(x => x.ExplosiveName.ToLower() == textBoxCartridgeName.Text.Replace("'", "").Replace("\"", "").ToLower())) {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You already using this name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                } else if (this.Main.AllExplosives.Any(x => x.ExplosiveName.ToLower() == textBoxCartridgeName.Text.Replace("'", "").Replace("\"", "").ToLower())) {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You are already using this name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                } else {




                    // Values are stored in metric. For example, in metric mode a 140 mm diameter
                    // gives a Width of 0.14 and 3000 g gives a Weight of 3. A per-unit price of 15
                    // divided by 3 kg is stored as 5 per kilo. In imperial mode, a per-lb price is
                    // multiplied by 2.205 to give a price per kg.
                    Explosives cartridge = new Explosives() {

                        //Atribues by the user
                        ExplosiveName = textBoxCartridgeName.Text.Replace("'","").Replace("\"", ""),

                        
                        Length = this.Main.getConfiguration().IsMetric ? (double)integerInputCartridgeLength.Value / 1000.0 : (double)integerInputCartridgeLength.Value / meter2feet,
                        Width = ((double)integerInputCartridgeDiameter.Value /mm2in )/1000.0,
                        Weight = ((double)integerInputCartridgeWeight.Value/grama2onza)/1000.0,
                        Density = doubleInputCartridgeDensity.Value,

                        TypeExplosive = Explosives.typeOfExplosive.cartridge,
                        Price = (perKilo.Checked ? doubleInputCartridgePrice.Value * kilo2libra : doubleInputCartridgePrice.Value / ((double)integerInputCartridgeWeight.Value / grama2onza / 1000.0)),
                        Rws = doubleInputCartridgeRws.Value,
                        Descount = doubleInputDescountCartridge.Value,
                        Crushing = doubleInputCrushingFactor.Value,
                        VoD = doubleInputCartridgeVod.Value/ meter2feet,
                        EffectiveEnergy = doubleInputEffectiveEnergyCartridge.Value

                    };

                    cartridge.updateMyDensity();


                    // Main's list and grid are updated only when the database insert succeeds, so
                    // the two stay in step.
                    if (DatabaseInserction.tryInsertNewExplosive(cartridge)) {

                        this.Main.AllExplosives.Add(cartridge);
                        this.Main.fillDatagridCartridge();

                        DevComponents.DotNetBar.ToastNotification.Show(this, "Cartridge inserted...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                    } else
                        DevComponents.DotNetBar.ToastNotification.Show(this, "Cartridge was not insertd...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                }

            } catch {


            }

        }

        private void addCartridge_Load(object sender, EventArgs e) {
            bool addSize = false;
            // Grows the form one pixel at a time until generalFunctions.ChildReallyVisible reports
            // the OK button visible. If any growth was needed, one button height is then added as
            // a margin.
            while (!generalFunctions.ChildReallyVisible(buttonOk, this))
            {
                addSize = true;
                this.Size = new Size(this.Size.Width, this.Size.Height + 1);
            }

            if (addSize)
            {
                this.Size = new Size(this.Size.Width, this.Size.Height + buttonOk.Size.Height);
            }

            metricAndImperial.changeToImperial(this, Main);
            // Converts the metric designer defaults for display. Diameter 140 mm becomes about 5.5
            // in and weight 3000 g becomes about 105.8 oz.
            if (!this.Main.getConfiguration().IsMetric) {

                integerInputCartridgeDiameter.DisplayFormat = "0.0";
                integerInputCartridgeDiameter.Value *= mm2in;

                integerInputCartridgeLength.DisplayFormat = "0.0";
                // The length default is in millimetres, so it is divided by 1000 before converting
                // metres to feet: 250 becomes 0.25 m, then about 0.8 ft.
                integerInputCartridgeLength.Value = ((double)integerInputCartridgeLength.Value/1000) * meter2feet;

                integerInputCartridgeWeight.DisplayFormat = "0.0";
                integerInputCartridgeWeight.Value *= grama2onza;

                perKilo.Text = "per Lb";
            } else {
                this.meter2feet = 1;
                this.mm2in = 1;
                this.grama2onza = 1;
                this.kilo2libra = 1;
            }
        }
    }
}
