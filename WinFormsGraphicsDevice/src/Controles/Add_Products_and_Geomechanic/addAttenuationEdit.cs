/*
 * Dialog that edits the K, Alpha and Beta coefficients of a stored attenuation law. The
 * constructor copies the passed law's coefficients into the three numeric inputs, then fills the
 * combo box with every law read from the database and selects the first. OK writes the input
 * values under the selected law's name, reports the result in a toast and closes the dialog.
 * Cancel only closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic
{
    public partial class addAttenuationEdit : Form
    {
        /// <summary>
        /// Passed to every database read and update, and used as the toast owner once the dialog
        /// has closed.
        /// </summary>
        private Main Main;
        private WinFormsGraphicsDevice.Class.Elements_Class.PpvClass attenuation;
        public addAttenuationEdit(Main Main, WinFormsGraphicsDevice.Class.Elements_Class.PpvClass attenuation)
        {
            this.attenuation = attenuation;
            this.Main = Main;
            InitializeComponent();

            // Any failure here is swallowed and leaves the designer defaults in place. For
            // example, an empty law list makes SelectedIndex = 0 throw.
            try
            {
                doubleInputK.Value = attenuation.K;
                doubleInputAlpha.Value = attenuation.Alpha;
                doubleInputBeta.Value = attenuation.Beta;

                List<PpvClass> att = DatabaseExtraction.getAttenuationLaws(Main);

                BindingSource bind = new BindingSource();

                bind.DataSource = att;
                comboBox1.DataSource = bind.DataSource;
                comboBox1.DisplayMember = "name";
                comboBox1.ValueMember = "name   ";
                comboBox1.SelectedIndex = 0;
            }
            catch { }
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // First() throws when no stored law has the selected name (case-insensitive), so
                // the dialog stays open and the catch shows the error in a toast.
                PpvClass att = DatabaseExtraction.getAttenuationLaws(Main).ToList().Where(x => x.Name.ToLower() == ((PpvClass)comboBox1.SelectedValue).Name.ToLower()).First();
                // The new record keeps the selected name, so only the coefficients change. The
                // inputs start from the law passed in, not from the law selected in the combo box.
                if (DatabaseUpdate.tryUpdateAttenuation(new PpvClass() { Name = ((PpvClass)comboBox1.SelectedValue).Name, K = doubleInputK.Value, Alpha = doubleInputAlpha.Value, Beta = doubleInputBeta.Value }, ((PpvClass)comboBox1.SelectedValue).Name))
                {
                    // The toast goes to Main because this dialog closes right after. The error
                    // toast at the end uses this form, which stays open.
                    ToastNotification.Show(Main, "Attenuation law updated...", null, 3000, eToastGlowColor.Red);

                }
                else
                {
                    ToastNotification.Show(Main, "Attenuation law was not updated...", null, 3000, eToastGlowColor.Red);
                }

                this.Close();
            }
            catch (Exception ex)
            {
                ToastNotification.Show(this, "Attenuation law error: " + ex.Message, null, 3000, eToastGlowColor.Red);
            }

        }
    }
}
