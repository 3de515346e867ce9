/*
 * Collects a name and three numbers (K, Alpha, Beta) for an attenuation law and stores them as a
 * PpvClass through DatabaseInserction. The dialog opens either blank, showing the designer
 * defaults, or prefilled from an existing PpvClass. As the name is typed, quote characters are
 * stripped from it. On OK, the name is checked for length and for clashes with
 * DatabaseExtraction.getAttenuationLaws, then inserted, and Main's attenuation grid and law
 * combobox are refreshed while the dialog stays open.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Linq;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic
{
    public partial class addAttenuation : Form
    {
        /// <summary>
        /// Owning main form, used for the law lookup, the grid and combobox refresh after an
        /// insert, and on load.
        /// </summary>
        Main Main;
        public addAttenuation(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
        }

        public addAttenuation(Main Main,PpvClass attenuation)
        {
            this.Main = Main;
            InitializeComponent();
            // Assignments run in the order K, Alpha, Beta. If attenuation is null or an assignment
            // throws, the catch swallows it and the remaining inputs keep the designer defaults (K
            // 1200, Alpha 0.8, Beta -1.6).
            try
            {
                this.doubleInputK.Value = attenuation.K;
                this.doubleInputAlpha.Value = attenuation.Alpha;
                this.doubleInputBeta.Value = attenuation.Beta;
            }
            catch { }
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void textBoxAttenuation_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // ASCII encoding gives one byte per character here, so the byte index i below is
                // also used as a character index into Text.
                byte[] stringWithAllowedCharacters = Encoding.ASCII.GetBytes(this.textBoxAttenuation.Text);
                if (stringWithAllowedCharacters.Count() > 0)
                {
                    // Acts only when the last character is ' or ", then removes every quote in the
                    // text, not just the last one. Setting Text fires this handler again, but the
                    // last character is no longer a quote, so it does not loop. Example: ab'c"
                    // becomes abc.
                    if (stringWithAllowedCharacters.Last() == '\'' || stringWithAllowedCharacters.Last() == '"')
                    {
                        string newString = "";
                        for (int i = 0; i < stringWithAllowedCharacters.Length; i++)
                        {
                            if (stringWithAllowedCharacters[i] != '\'' && stringWithAllowedCharacters[i] != '"')
                            {
                                newString += this.textBoxAttenuation.Text.Substring(i, 1);
                            }
                        }
                        this.textBoxAttenuation.Text = newString;
                    }
                }
            }
            catch { }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                var db = DatabaseExtraction.getAttenuationLaws(Main);
                // Length is counted without spaces and single quotes, so "ab c'" counts as 3 and
                // is rejected; at least five such characters are needed.
                if (this.textBoxAttenuation.Text.Replace(" ", "").Replace("'", "").Length < 5)
                {
                    DevComponents.DotNetBar.ToastNotification.Show((this), "Invalid Name...",
                        null, 3000, DevComponents.DotNetBar.eToastGlowColor.Auto);
                    return;
                }
                // The duplicate check ignores case and strips single quotes but keeps spaces, so
                // "My Law" clashes with "my law" but not with "MyLaw".
                if (db.Any(x => x.Name.ToLower() == this.textBoxAttenuation.Text.Replace("'", "").ToLower()))
                {
                    DevComponents.DotNetBar.ToastNotification.Show((this), "You already using this name...",
                        null, 3000, DevComponents.DotNetBar.eToastGlowColor.Auto);
                    return;
                }
                PpvClass thisAttenuation = new PpvClass()
                {
                    Name = this.textBoxAttenuation.Text.Replace("'", ""),
                    K = this.doubleInputK.Value,
                    Alpha = this.doubleInputAlpha.Value,
                    Beta = this.doubleInputBeta.Value
                };
                // On success the grid is reloaded and the first row whose column 0 matches the
                // name, ignoring case, is selected.
                if (DatabaseInserction.tryInsertNewAttenuation(thisAttenuation))
                {
                    Main.fillDatagridAttenuation();
                    for (int j = 0; j < Main.dataGridViewAttenuation.Rows.Count; j++)
                    {
                        if (Main.dataGridViewAttenuation[0, j].Value.ToString().ToLower() == thisAttenuation.Name.ToLower())
                        {
                            Main.dataGridViewAttenuation.Rows[j].Selected = true;
                            break;
                        }
                    }
                    DevComponents.DotNetBar.ToastNotification.Show((this), "Attenuation law inserted...",
                        null, 3000, DevComponents.DotNetBar.eToastGlowColor.Auto);

                    Main.addToComboboxAttenuationLaw(thisAttenuation.Name);
                }
                else
                {
                    DevComponents.DotNetBar.ToastNotification.Show((this), "Attenuation law was not insertd...",
                        null, 3000, DevComponents.DotNetBar.eToastGlowColor.Auto);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including from the lookup or the insert, is shown as a toast and
                // the dialog stays open.
                DevComponents.DotNetBar.ToastNotification.Show((this), "Attenuation law error: " + ex.Message,
                    null, 3000, DevComponents.DotNetBar.eToastGlowColor.Auto);
            }
        }

        /// <summary>
        /// Runs when the form loads, passing this form and Main to
        /// metricAndImperial.changeToImperial.
        /// </summary>
        private void addAttenuation_Load(object sender, EventArgs e)
        {
            metricAndImperial.changeToImperial(this, Main);
        }
    }
}
