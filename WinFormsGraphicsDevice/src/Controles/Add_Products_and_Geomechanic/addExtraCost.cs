/*
 * A dialog for adding an extra cost. The description box drops certain bytes as they are typed.
 * The OK handler checks the description, inserts an ExtraCosts record, then refreshes the Main
 * form's extra-cost grid and selects the new row. The Main reference passed to the constructor is
 * used by both the load handler and the OK handler. Enter clicks OK and Escape clicks Cancel, and
 * the dialog stays open after a successful insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic
{
    public partial class addExtraCost : Form
    {
        Main Main;
        public addExtraCost(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
        }

        /// <summary>
        /// When the last byte of the text is 39 or 34, every byte with either value is removed from
        /// the whole text, not just the last one. Setting Text raises this handler again, but the
        /// new last byte no longer matches, so it stops there. Any error is silently ignored.
        /// </summary>
        private void textBoxExtraCostDescription_TextChanged(object sender, EventArgs e)
        {
            try
            {
                byte[] Values = System.Text.Encoding.ASCII.GetBytes(textBoxExtraCostDescription.Text);

                if (Values.Count() > 0)
                {
                    if (Values.Last() == 39 || Values.Last() == 34)
                    {
                        string ValuesString = "";

                        // Byte index i picks character i of Text, so this relies on one ASCII byte
                        // per character.
                        for (int i = 0; i < Values.Length; i++)
                            if (Values[i] != 39 && Values[i] != 34)
                                ValuesString += textBoxExtraCostDescription.Text.Substring(i, 1);

                        textBoxExtraCostDescription.Text = ValuesString;
                    }
                }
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
                #region Controlo

                //Exctract all records
                List<ExtraCosts> ListExtraCosts = DatabaseExtraction.getAllExtraCosts();

                //Control the name don't contain only space(s)
                if (textBoxExtraCostDescription.Text.Replace(" ", "").Replace("'", "").Length < 5)
                {
                    // Reached when fewer than five characters remain after spaces and apostrophes
                    // are removed; for example " a'b c " becomes "abc", which has length 3.
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Invalid Name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }

                //Control the name is used
                if (ListExtraCosts.Any(x => x.Description.ToLower() == textBoxExtraCostDescription.Text.Replace("'", "").ToLower()))
                {
                    // Descriptions are compared in lowercase, and apostrophes are removed only
                    // from the new one, so "Drill" and "drill" count as a duplicate.
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You already using this name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                #endregion

                //Instance teh class
                ExtraCosts ExtraCost = new ExtraCosts
                {
                    Description = textBoxExtraCostDescription.Text.Replace("'", ""),
                    Price = doubleInputExtraCostUnitPrice.Value,
                    Id = 0,
                    Qty = 0,
                    Use = false
                };

                //Insert new extra cost database
                if (DatabaseInserction.tryInsertNewExtraCost(ExtraCost))
                {
                    //Refresh the dategridview
                    Main.fillDatagridExtraCost();

                    //Search the row to be highlighted
                    for (int index = 0; index < Main.dataGridViewExtraCosts.Rows.Count; index++)
                    {
                        // Column 1 is read as the description, and only the first case-insensitive
                        // match is selected.
                        if (Main.dataGridViewExtraCosts[1, index].Value.ToString().ToLower() == ExtraCost.Description.ToLower())
                        {
                            Main.dataGridViewExtraCosts.Rows[index].Selected = true;
                            break;
                        }
                    }

                    //Concluded
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Extra cost inserted...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                }
                else
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Extra cost was not insertd...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the database calls or the grid search land here and are shown as
                // a toast with their message.
                DevComponents.DotNetBar.ToastNotification.Show(this, "Extra cost error: " + ex.Message, null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
            }
        }

        private void addExtraCost_Load(object sender, EventArgs e)
        {
            metricAndImperial.changeToImperial(this, Main);
        }
    }
}
