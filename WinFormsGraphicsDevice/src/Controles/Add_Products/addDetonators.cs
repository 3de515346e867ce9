/*
 * Collects a new detonator's name, colour, length, scatter, delays, type, price and discount, then
 * saves it through DatabaseInserction and, on success, adds it to Main's in-memory list and
 * refreshes Main's grid. On load, meter2feet is set to 1 in metric mode, so the later division
 * turns an imperial length back into metres and leaves a metric one unchanged. Changing the type
 * enables only the inputs that apply to that type. The name box drops quote characters as soon as
 * one is typed at the end.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using Color = Microsoft.Xna.Framework.Color;

namespace WinFormsGraphicsDevice.Controles.Add_Products
{
    public partial class addDetonators : Form
    {
        /// <summary>
        /// Supplies the configuration, the AllDetonators list and fillDatagridDetonators used by
        /// this form.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Feet per metre in imperial mode; addDetonators_Load resets it to 1 in metric mode, so
        /// Length = value / meter2feet is always in metres.
        /// </summary>
        private double meter2feet = 3.281;

        public addDetonators(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            // Must follow InitializeComponent, which fills Items; before that, Items[0] would
            // throw.
            comboBoxDetonatorType.Text = comboBoxDetonatorType.Items[0].ToString();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            // Only closes the form and inserts nothing; the button is also the form's
            // CancelButton, so Escape triggers it.
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The empty catch swallows any exception, so a failure here closes nothing and shows
            // no toast.
            try
            {
                // Stored detonators, read on every click for the duplicate-name check below.
                var Detonators = DatabaseExtraction.getDetonators();

                //Verify charachters of detonator
                if (textBoxDetonatorName.Text.Replace(" ", "").Replace("'", "").Length < 5)
                {
                    // Reached when the name is shorter than 5 characters after spaces and
                    // apostrophes are removed, e.g. "A B 'C" counts as 3.
                    ToastNotification.Show(this, "Invalid Name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
                    return;
                }

                //Verify name of detonator from database
                if (Detonators.Any(x => x.Name.ToLower() == textBoxDetonatorName.Text.Replace("'", "").ToLower()))
                {
                    // The comparison ignores case and ignores apostrophes in the typed name, so
                    // "Det'One" matches a stored "detone".
                    ToastNotification.Show(this, "You are already using this name...", null, 3000,
                        DevComponents.DotNetBar.eToastGlowColor.Red);
                    return;
                }

                //Verify name of detonator from memory
                if (Main.AllDetonators.Any(x => x.Name.ToLower() == textBoxDetonatorName.Text.Replace("'", "").ToLower()))
                {
                    // Same comparison against Main.AllDetonators, so a name must be unique in both
                    // the database result and the in-memory list.
                    ToastNotification.Show(this, "You are already using this name...", null, 3000,
                        DevComponents.DotNetBar.eToastGlowColor.Red);
                    return;
                }

                // Only R, G and B are passed, so the alpha of the picked colour is not kept. The
                // list's types are this edition's: connector is the surface connector, booster
                // connector the in-hole delay, HTDD the dual delay, and an index other than 0 to 3
                // the cord. Price is divided by 3.28084 only for the cord in imperial, e.g. 10
                // becomes about 3.048.
                var d = new Detonator
                {
                    Name = textBoxDetonatorName.Text.Replace("'", ""),
                    Color = new Color(colorPickerButtonDetonator.SelectedColor.R,
                        colorPickerButtonDetonator.SelectedColor.G, colorPickerButtonDetonator.SelectedColor.B),
                    Length = doubleInputDetonatorLength.Value / meter2feet,
                    Scatter = integerInputDetonatorScatter.Value,
                    TimeInhole = integerInputInholeDelay.Value,
                    TimeSurface = integerInputSurfaceDelay.Value,
                    TypeDetonator = comboBoxDetonatorType.SelectedIndex == 0
                        ? Detonator.typeOfDetonator.Electronic
                        : comboBoxDetonatorType.SelectedIndex == 1
                            ? Detonator.typeOfDetonator.SurfaceConnector
                            : comboBoxDetonatorType.SelectedIndex == 2
                                ? Detonator.typeOfDetonator.InHoleDelay
                                : comboBoxDetonatorType.SelectedIndex == 3
                                    ? Detonator.typeOfDetonator.DualDelay
                                    : Detonator.typeOfDetonator.Cord,
                    Price = doubleInputDetonatorPrice.Value /
                            (comboBoxDetonatorType.SelectedIndex == 4 ? Main.getConfiguration().IsMetric ? 1 : 3.28084 : 1),
                    Descount = doubleInputDetonatorDescount.Value
                };


                // Only a true result updates Main's list and grid; either way the form stays open
                // for another entry.
                if (DatabaseInserction.tryInsertNewDetonator(d))
                {
                    Main.AllDetonators.Add(d);
                    Main.fillDatagridDetonators();
                    ToastNotification.Show(this, "Detonator inserted...", null, 3000,
                        DevComponents.DotNetBar.eToastGlowColor.Red);
                }
                else
                {
                    ToastNotification.Show(this, "Detonator was not insertd...", null, 3000,
                        DevComponents.DotNetBar.eToastGlowColor.Red);
                }
            }
            catch { }
        }

        private void textBoxDetonatorName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // ASCII encoding gives one byte per character, so byte positions match string
                // positions for the Substring call below.
                var charac = System.Text.Encoding.ASCII.GetBytes(textBoxDetonatorName.Text);

                // The rebuild runs only when the last character is an apostrophe (39) or a double
                // quote (34); it then removes every quote, e.g. a"b' becomes ab.
                if (charac.Count() > 0)
                    if (charac.Last() == 39 || charac.Last() == 34)
                    {
                        var myCharacters = "";

                        for (var xc = 0; xc < charac.Length; xc++)
                            if (charac[xc] != 39 && charac[xc] != 34)
                                myCharacters += textBoxDetonatorName.Text.Substring(xc, 1);

                        // Assigning Text raises TextChanged again, but the new text no longer ends
                        // in a quote, so the rebuild does not repeat.
                        textBoxDetonatorName.Text = myCharacters;
                    }
            }
            catch { }
        }

        private void addDetonators_Load(object sender, EventArgs e)
        {
            // White is the default colour; its R, G and B are copied into the detonator on OK.
            colorPickerButtonDetonator.SelectedColor = System.Drawing.Color.White;
            metricAndImperial.changeToImperial(this, Main);
            // In imperial mode, the designer default length of 6 is shown as 6 × 3.281 = 19.686
            // feet, which buttonOk_Click divides back to 6.
            if (!Main.getConfiguration().IsMetric)
                doubleInputDetonatorLength.Value *= meter2feet;
            else
            {
                meter2feet = 1;
            }
        }

        private void comboBoxDetonatorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change starts from the same base state (colour, length and their labels
                // on; gramature off), so no state is left over from the previous type.
                colorPickerButtonDetonator.Enabled = true;
                label6.Enabled = true;

                labelGramature.Enabled = false;
                doubleInputGramature.Enabled = false;
                label7.Enabled = true;
                doubleInputDetonatorLength.Enabled = true;

                switch (comboBoxDetonatorType.SelectedIndex)
                {
                    // Index 0 enables both delay inputs.
                    case 0:
                        integerInputSurfaceDelay.Enabled = true;
                        integerInputInholeDelay.Enabled = true;
                        colorPickerButtonDetonator.Enabled = true;
                        label3.Enabled = true;
                        label4.Enabled = true;
                        break;
                    // Index 1 keeps the surface delay and disables the in-hole delay.
                    case 1:
                        integerInputSurfaceDelay.Enabled = true;
                        integerInputInholeDelay.Enabled = false;
                        colorPickerButtonDetonator.Enabled = true;
                        label3.Enabled = true;
                        label4.Enabled = false;
                        break;
                    // Index 2 keeps only the in-hole delay and also disables the colour picker.
                    case 2:
                        integerInputSurfaceDelay.Enabled = false;
                        integerInputInholeDelay.Enabled = true;
                        colorPickerButtonDetonator.Enabled = false;
                        label6.Enabled = false;
                        label3.Enabled = false;
                        label4.Enabled = true;
                        break;
                    // Index 3 disables both delays and the colour picker.
                    case 3:
                        integerInputSurfaceDelay.Enabled = false;
                        integerInputInholeDelay.Enabled = false;
                        colorPickerButtonDetonator.Enabled = false;
                        label3.Enabled = false;
                        label4.Enabled = false;
                        label6.Enabled = false;
                        break;
                    // Index 4 enables every input except length; gramature replaces length for
                    // this type, which is also the only type whose price is converted in imperial
                    // mode.
                    case 4:
                        integerInputSurfaceDelay.Enabled = true;
                        integerInputInholeDelay.Enabled = true;
                        colorPickerButtonDetonator.Enabled = true;
                        label3.Enabled = true;
                        label4.Enabled = true;
                        label6.Enabled = true;

                        labelGramature.Enabled = true;
                        doubleInputGramature.Enabled = true;
                        label7.Enabled = false;
                        doubleInputDetonatorLength.Enabled = false;
                        break;
                }
            }
            catch { }
        }
    }
}
