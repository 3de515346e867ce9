using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.GalrevelAccessories;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfoInputedCharge : System.Windows.Forms.Form
    {
        private BoreholeInfo binfo;
        private string backup = "";
        private double kiloToLibra = 2.205;
        private string symbol = " Lb";
        public BoreholeInfoInputedCharge(BoreholeInfo binfo)
        {
            this.binfo = binfo;
            if (binfo.Main.getConfiguration().IsMetric)
            {
                kiloToLibra = 1;
                symbol = " Kg";
            }
            InitializeComponent();
            mountRows();
        }
        private void mountRows()
        {
            try
            {
                List<InputedChargeAuxiliar> auxiliar = binfo.InputedChargeList.Where(x => x.Explosive != null).ToList();

                dataGridView.Columns.Add("Explosive", "Explosive");
                dataGridView.Columns.Add("Quantity", "Quantity");

                List<Explosives> expl = binfo.Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").ToList();
                for (int i = 0; i < auxiliar.Count; i++)
                {
                    dataGridView.Rows.Add(1);
                    DataGridViewComboBoxCell cbcell = new DataGridViewComboBoxCell();
                    int indexSelectd = 0;
                    bool exists = false;
                    for (int j = 0; j < expl.Count; j++)
                    {
                        cbcell.Items.Add(expl[j].ExplosiveName);

                        if(auxiliar[i].Explosive.ExplosiveName == expl[j].ExplosiveName)
                        {
                            exists = true;
                            indexSelectd = j;
                        }
                    }
                    if (exists == false)
                    {
                        expl.Add(auxiliar[i].Explosive);
                        binfo.Main.AllExplosives.Add(auxiliar[i].Explosive);
                        cbcell.Items.Add(auxiliar[i].Explosive.ExplosiveName);
                        for (int jj = 0; jj < expl.Count; jj++)
                        {
                            if (auxiliar[i].Explosive.ExplosiveName == expl[jj].ExplosiveName)
                            {
                                indexSelectd = jj;
                                break;
                            }
                        }
                    }
                    if (cbcell.Items.Count > 0)
                        cbcell.Value = cbcell.Items[indexSelectd];
                    dataGridView[0, dataGridView.Rows.Count - 1] = cbcell;
                    dataGridView[1, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.00}", auxiliar[i].Quantity * kiloToLibra);
                }
                dataGridView.Columns[0].ReadOnly = false;
                dataGridView.Columns[1].ReadOnly = false;


                List<InputedChargeAuxiliar> auxiliar2 = binfo.InputedChargeList.Where(x => x.GalrevelAccessory != null).ToList();

                dataGridViewAccessory.Columns.Add("Accessory", "Accessory");
                dataGridViewAccessory.Columns.Add("Quantity", "Quantity");

                List<GalrevelAccessories> enx = binfo.Main.AllGalrevelAccessories;
                for (int i = 0; i < auxiliar2.Count; i++)
                {
                    dataGridViewAccessory.Rows.Add(1);
                    DataGridViewComboBoxCell cbcell = new DataGridViewComboBoxCell();
                    int indexSelectd = 0;
                    bool exists = false;
                    for (int j = 0; j < enx.Count; j++)
                    {
                        cbcell.Items.Add(enx[j].Name);

                        if (auxiliar2[i].GalrevelAccessory.Name == enx[j].Name)
                        {
                            exists = true;
                            indexSelectd = j;
                        }
                    }
                    if (exists == false)
                    {
                        enx.Add(auxiliar2[i].GalrevelAccessory);
                        cbcell.Items.Add(auxiliar2[i].GalrevelAccessory.Name);

                        for (int jj = 0; jj < enx.Count; jj++)
                        {
                            if (auxiliar2[i].GalrevelAccessory.Name == enx[jj].Name)
                            {
                                indexSelectd = jj;
                                break;
                            }
                        }
                    }
                    if (cbcell.Items.Count > 0)
                        cbcell.Value = cbcell.Items[indexSelectd];
                    dataGridViewAccessory[0, dataGridViewAccessory.Rows.Count - 1] = cbcell;
                    dataGridViewAccessory[1, dataGridViewAccessory.Rows.Count - 1].Value = string.Format("{0:0.00}",auxiliar2[i].Quantity); ;
                }
                dataGridViewAccessory.Columns[0].ReadOnly = false;
                dataGridViewAccessory.Columns[1].ReadOnly = false;
            }
            catch (Exception)
            {
#if DEBUG
                throw;
#endif
            }
        }
        #region Buttons
        private void buttonAllholes_Click(object sender, EventArgs e)
        {
            dataGridView.Rows.Clear();
        }
        private void buttonX1_Click(object sender, EventArgs e)
        {
            dataGridViewAccessory.Rows.Clear();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                List<GalrevelAccessories> accessories = binfo.Main.AllGalrevelAccessories;
                if (accessories.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("You don't have any accessory inside your database!");
                    return;
                }
                dataGridViewAccessory.Rows.Add(1);
                DataGridViewComboBoxCell cbcell = new DataGridViewComboBoxCell();
                for (int j = 0; j < accessories.Count; j++)
                {
                    cbcell.Items.Add(accessories[j].Name);
                }
                if (cbcell.Items.Count > 0)
                    cbcell.Value = cbcell.Items[0];
                dataGridViewAccessory[0, dataGridViewAccessory.Rows.Count - 1] = cbcell;

                dataGridViewAccessory[1, dataGridViewAccessory.Rows.Count - 1].Value = string.Format("{0:0.00}", 0);
            }
            catch (Exception)
            {
#if DEBUG
                throw;
#endif
            }
        }
        private void buttonSelectedHoles_Click(object sender, EventArgs e)
        {
            try
            {
                List<Explosives> expl = binfo.Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").ToList();

                dataGridView.Rows.Add(1);
                DataGridViewComboBoxCell cbcell = new DataGridViewComboBoxCell();
                for (int j = 0; j < expl.Count; j++)
                {
                    cbcell.Items.Add(expl[j].ExplosiveName);
                }
                if (cbcell.Items.Count > 0)
                    cbcell.Value = cbcell.Items[0];
                dataGridView[0, dataGridView.Rows.Count - 1] = cbcell;

                dataGridView[1, dataGridView.Rows.Count - 1].Value = string.Format("{0:0.00}", 0);
            }
            catch (Exception)
            {
#if DEBUG
                throw;
#endif
            }
        }

        #endregion
        #region Datagridview events
        private void dataGridViewAccessory_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex != 1)
                    return;
                if (!NumberComaDotChoose.tryParse(dataGridViewAccessory[e.ColumnIndex, e.RowIndex].Value.ToString()))
                {
                    dataGridViewAccessory[e.ColumnIndex, e.RowIndex].Value = backup;
                    return;
                }
                else
                {
                    double value = NumberComaDotChoose.DotComaSelection(dataGridViewAccessory[e.ColumnIndex, e.RowIndex].Value.ToString());
                    if (value < 0)
                    {
                        dataGridViewAccessory[e.ColumnIndex, e.RowIndex].Value = backup;
                        return;
                    }
                    else if (value > 10000)
                    {
                        dataGridViewAccessory[e.ColumnIndex, e.RowIndex].Value = string.Format("{0:0.00}", 10000);
                        return;
                    }
                    dataGridViewAccessory[e.ColumnIndex, e.RowIndex].Value = string.Format("{0:0.00}", value);
                    backup = string.Format("{0:0.00}", value);
                }
            }
            catch (Exception)
            {
#if DEBUG
                throw;
#endif
            }
        }
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex != 1)
                    return;
                if (!NumberComaDotChoose.tryParse(dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString()))
                {
                    dataGridView[e.ColumnIndex, e.RowIndex].Value =backup;
                    return;
                } else
                {
                    double value = NumberComaDotChoose.DotComaSelection(dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString());
                    if(value < 0)
                    {
                        dataGridView[e.ColumnIndex, e.RowIndex].Value = backup;
                        return;
                    } else if(value > 10000)
                    {
                        dataGridView[e.ColumnIndex, e.RowIndex].Value = string.Format("{0:0.00}", 10000);
                        return;
                    }
                    dataGridView[e.ColumnIndex, e.RowIndex].Value = string.Format("{0:0.00}", value);
                    backup = string.Format("{0:0.00}", value);
                }
            }
            catch (Exception)
            {
#if DEBUG
                throw;
#endif
            }
        }
        private void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                backup = dataGridView[1, e.RowIndex].Value.ToString();
            }
        }
        private void dataGridViewAccessory_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                backup = dataGridViewAccessory[1, e.RowIndex].Value.ToString();
            }
        }
        #endregion
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                List<Explosives> expl = binfo.Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").ToList();
                List<GalrevelAccessories> accessories = Main.GetInstance(null).AllGalrevelAccessories;

                binfo.InputedChargeList = new List<InputedChargeAuxiliar>();
                for (int i = 0; i < dataGridView.Rows.Count; i++)
                {
                    Explosives explosive = expl.FirstOrDefault(x => x.ExplosiveName == Convert.ToString(dataGridView[0, i].Value));
                    if (explosive != null)
                    {
                        binfo.InputedChargeList.Add(new InputedChargeAuxiliar()
                        {
                            Explosive = explosive,
                            Quantity = NumberComaDotChoose.DotComaSelection(dataGridView[1, i].Value.ToString()) / kiloToLibra
                        });
                    }
                }

                for (int i = 0; i < dataGridViewAccessory.Rows.Count; i++)
                {
                    if (dataGridViewAccessory[0, i].Value != null)
                    {
                        GalrevelAccessories accession = accessories.FirstOrDefault(x => x.Name == dataGridViewAccessory[0, i].Value.ToString());
                        if (accession != null)
                        {
                            binfo.InputedChargeList.Add(new InputedChargeAuxiliar()
                            {
                                Explosive = null,
                                Quantity = NumberComaDotChoose.DotComaSelection(dataGridViewAccessory[1, i].Value.ToString()),
                                GalrevelAccessory = accession
                            });
                        }
                    }

                }

                binfo.updateInputedChargeText();
                this.Close();
            }
            catch (Exception)
            {
#if DEBUG
                throw;
#endif
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void BoreholeInfoInputedCharge_Load(object sender, EventArgs e)
        {
            if (!binfo.Main.getConfiguration().IsMetric)
            {
                label2.Text = "*Lb for explosives and units for boosters";
            }
        }
    }
}
