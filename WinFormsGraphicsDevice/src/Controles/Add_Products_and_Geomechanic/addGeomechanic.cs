/*
 * Collects a new rock's name, compressive strength, rock factor, density and Young value, then on
 * OK validates the name against stored rows and the rock currently held by Main before inserting
 * it. A successful insert refreshes Main's rock grid, and each outcome is reported with a toast.
 * The help button opens a classification dialog that is given this form, and the public rockFactor
 * method can set the factor field.
 */
using System;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using System.Linq;
using WinFormsGraphicsDevice.Class.General_Class;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.TerrainClass;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;

namespace WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic
{
    public partial class addGeomechanic : Form
    {
        Main Main;
        public addGeomechanic(Main Main)
        {
            this.Main = Main;
            this.InitializeComponent();
        }
        void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The stored list is read before validation, so a failure while reading it is
                // reported by the catch below.
                var List = DatabaseExtraction.getRockProperties(Main);

                // Spaces and apostrophes are stripped before counting, so "a b c" counts as 3
                // characters and passes, while "a b" counts as 2 and is rejected.
                if (textBoxRockName.Text.Replace(" ", "").Replace("'", "").Length < 3)
                {
                    ToastNotification.Show(this, "Invalid Name...", null, 3000, eToastGlowColor.None);
                    return;
                }
                else if (List.Any(x => x.RockName.ToLower() == textBoxRockName.Text.Replace("'", "").ToLower()))
                {
                    ToastNotification.Show(this, "You are already using this name...", null, 3000, eToastGlowColor.None);
                    return;
                }
                else if (Main.RockProperties.RockName.ToLower() == textBoxRockName.Text.Replace("'", "").ToLower())
                {
                    ToastNotification.Show(this, "You are already using this name...", null, 3000, eToastGlowColor.None);
                    return;
                }
                // The stored name drops apostrophes, as the checks above do, so "Shale's" is saved
                // as "Shales" and compared case-insensitively.
                if (DatabaseInserction.tryInsertNewRockPropertie(
                    new RockProperties(Main)
                    {
                        RockName = textBoxRockName.Text.Replace("'", ""),

                        Compressive = integerInputCompressive.Value,
                        RockFactor = doubleInputRockFactor.Value,
                        Density = doubleInputRockDensity.Value,
                        Young = integerInputYoung.Value

                    }))
                {
                    Main.fillDatagridRockProperties();
                    ToastNotification.Show(this, "Rock propertie inserted...", null, 3000, eToastGlowColor.None);
                }
                else
                    ToastNotification.Show(this, "Rock propertie was not insertd...", null, 3000, eToastGlowColor.None);
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup or the insert are shown with their message instead of
                // propagating.
                ToastNotification.Show(this, "Rock propertie error: " + ex.Message, null, 3000, eToastGlowColor.None);
            }
        }

        /// <summary>
        /// The control accepts values from 1 to 30.
        /// </summary>
        public void rockFactor(double a)
        {
            doubleInputRockFactor.Value = a;
        }

        void buttonGeomechanicalHelp_Click(object sender, EventArgs e)
        {
            // The help dialog is modal, owned by this form.
            GeomechanicalClassification Helpp = new GeomechanicalClassification(Main, this);
            Helpp.ShowDialog(this);
        }

        void addGeomechanic_Load(object sender, EventArgs e)
        {
            metricAndImperial.changeToImperial(this, Main);
        }
    }

}
