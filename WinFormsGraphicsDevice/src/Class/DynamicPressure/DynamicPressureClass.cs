/*
 * Keeps a list of dynamic pressure records as one JSON string in the database config entry
 * "dynamicPressure", shows them in a grid and checks whether a record fits a set of boreholes.
 * Each storage method reads that entry again, deserializes it, changes the list and writes the
 * whole list back with DatabaseUpdate.updateJson. The association methods compare each hole's
 * length, charge column, diameter and explosive, and the main window's rock properties, against a
 * record. They return an ExpandoObject holding result plus either validHoles and invalidHoles or a
 * message. showResults and TryApplyDPToIndividualHole both depend on that object shape.
 */
using WinFormsGraphicsDevice.Class.Database;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic;
using System.Dynamic;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Class.DynamicPressure
{
    public class DynamicPressureClass
    {
        public static void AddNewDynamicPressureForm()
        {
            // The form is shown modally and kept topmost, so this call blocks until the user
            // closes it.
            AddDynamicPressure form = new AddDynamicPressure();
            form.TopMost = true;
            form.ShowDialog();
        }

        public static void MountDataGrid(DataGridView datagrid)
        {
            // Unbinding first means the grid stays empty when no "dynamicPressure" entry exists.
            datagrid.DataSource = null;
            dynamic dataset = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "dynamicPressure");
            if (dataset != null)
            {
                // The stored stringValue is the JSON array of every record, kept in the order the
                // records were added.
                List<DynamicPressure> arrayDP = JsonConvert.DeserializeObject<List<DynamicPressure>>(dataset.stringValue);

                // The projection keeps only three columns (record name, driller name, explosive
                // name), bound as X1, X2 and X3. Rows stay in list order, which lets the
                // cell-click handler map a row index straight back to a stored record.
                dynamic data2 = arrayDP.Select(x => new
                {
                    X1 = x.Name,
                    X2 = x.Driller.Name,
                    X3 = x.Explosive.ExplosiveName
                }).ToList();

                datagrid.DataSource = new BindingSource() { DataSource = data2 };

                // The first record is pushed into the main window so that something is selected as
                // soon as the grid is filled.
                if (arrayDP.Count > 0) Main.GetInstance().mountDynamicPressure(arrayDP.First());
            }
        }

        public static List<DynamicPressure> GetAllDynamicPressure()
        {
            try
            {
                List<DynamicPressure> arrayDP = new List<DynamicPressure>();
                return arrayDP;
            }
            catch
            {
                return new List<DynamicPressure>();
            }
        }

        public static void DataGridViewDynamicPressure_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView gridSelection = (DataGridView)sender;
                // A click on the column header gives RowIndex -1 and is ignored.
                if (e.RowIndex >= 0)
                {
                    // The list is read again from the database on each click rather than cached,
                    // so the row index picks from the stored order that MountDataGrid bound.
                    dynamic dataset = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "dynamicPressure");
                    List<DynamicPressure> arrayDP = new List<DynamicPressure>();
                    if (dataset != null)
                    {
                        arrayDP = JsonConvert.DeserializeObject<List<DynamicPressure>>(dataset.stringValue);
                    }

                    // The bounds check guards against a grid that is out of date and has more rows
                    // than the stored list.
                    if (e.RowIndex < arrayDP.Count()) Main.GetInstance().mountDynamicPressure(arrayDP[e.RowIndex]);
                }
            }
            catch (Exception)
            {
            }
        }

        public static void DeleteDynamicPressure(List<int> dynamicPressureIndex)
        {
            // Indexes are handled from highest to lowest so each removal leaves lower positions
            // unchanged. For example, deleting [1, 3] from five records removes index 3 first, and
            // index 1 still points to the same record.
            dynamicPressureIndex = dynamicPressureIndex.OrderByDescending(x => x).ToList();

            dynamic dataset = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "dynamicPressure");
            if (dataset != null)
            {
                string arrDinamicPressure_str_json = dataset.stringValue;
                List<DynamicPressure> deserializeDP = JsonConvert.DeserializeObject<List<DynamicPressure>>(arrDinamicPressure_str_json);

                for (int i = 0; i < dynamicPressureIndex.Count; i++)
                {
                    int indexDelete = dynamicPressureIndex[i];

                    // Indexes at or beyond the current count are skipped without error.
                    if (indexDelete < deserializeDP.Count)
                    {
                        deserializeDP = deserializeDP.Where(x => x != deserializeDP[indexDelete]).ToList();
                    }
                }

                // The rebuilt list replaces the stored JSON as a whole.
                DatabaseUpdate.updateJson("dynamicPressure", JsonConvert.SerializeObject(deserializeDP));
            }
        }

        public static void AddDynamicPressure(DynamicPressure dp)
        {
            try
            {
                dynamic dataset = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "dynamicPressure");
                List<DynamicPressure> arrayDP = new List<DynamicPressure>();
                if (dataset != null)
                {
                    arrayDP = JsonConvert.DeserializeObject<List<DynamicPressure>>(dataset.stringValue);
                }

                // The new record is appended only when CompareWithList returns -1. The list is
                // written back either way.
                if (DynamicPressure.CompareWithList(dp, arrayDP) == -1)
                {
                    arrayDP.Add(dp);
                }

                DatabaseUpdate.updateJson("dynamicPressure", JsonConvert.SerializeObject(arrayDP));
            }
            catch
            {
            }
        }

        public static dynamic AssociateDynamicPressureToHoles(DynamicPressure dp, List<Borehole> holes)
        {
            dynamic result = new ExpandoObject();

            try
            {
                List<dynamic> invalidHoles = new List<dynamic>();
                List<Borehole> invalidHolesList = new List<Borehole>();

                // Each hole ends up carrying dp, whether or not it passes. Only
                // DynamicPressureValid tells the two apart.
                holes.ForEach(x => x.DynamicPressure = null);
                holes.ForEach(x =>
                {
                    dynamic infos = new ExpandoObject();

                    x.DynamicPressure = dp;
                    x.DynamicPressureValid = false;

                    // The checks run in a fixed order and the first mismatch wins, so an invalid
                    // hole gets exactly one problem and problemNumber (1 to 5). Length uses a 0.1
                    // tolerance. A hole of 10.05 against a record of 10.0 differs by 0.05 and
                    // passes; 10.2 differs by 0.2 and fails with problem 1.
                    if (Math.Abs(x.Length - dp.HoleLenght) > 0.1)
                    {
                        infos.valid = false;
                        infos.hole = x;
                        infos.problem = "Different length";
                        infos.problemNumber = 1;
                        invalidHoles.Add(infos);
                        invalidHolesList.Add(x);
                    }
                    else if (Math.Abs(x.getChargeColumnLength - dp.ExplosiveLenght) > 0.1)
                    {
                        infos.valid = false;
                        infos.hole = x;
                        infos.problem = "Different charge column length";
                        infos.problemNumber = 2;
                        invalidHoles.Add(infos);
                        invalidHolesList.Add(x);
                    }
                    else if (Math.Abs(x.Drilling.Diameter - dp.Driller.Diameter) > 0.01)
                    {
                        infos.valid = false;
                        infos.hole = x;
                        infos.problem = "Different diameters";
                        infos.problemNumber = 3;
                        invalidHoles.Add(infos);
                        invalidHolesList.Add(x);
                    }
                    else if (x.ChargeRuleCode < 0 || !Main.GetInstance().AllChargeRules.Where(p => p.Code == x.ChargeRuleCode).Any(p => Explosives.areEquals(p.Explosive, dp.Explosive)))
                    {
                        infos.valid = false;
                        infos.hole = x;
                        infos.problem = "Different explosives";
                        infos.problemNumber = 4;
                        invalidHoles.Add(infos);
                        invalidHolesList.Add(x);
                    }
                    else if (Math.Abs(Main.GetInstance().RockProperties.Density - dp.Lithology.Density) > 0.01 ||
                            Math.Abs(Main.GetInstance().RockProperties.Compressive - dp.Lithology.Compressive) > 0.1 ||
                            Math.Abs(Main.GetInstance().RockProperties.RockFactor - dp.Lithology.RockFactor) > 0.1 ||
                            Math.Abs(Main.GetInstance().RockProperties.Young - dp.Lithology.Young) > 0.1)
                    {
                        infos.valid = false;
                        infos.hole = x;
                        infos.problem = "Different lithologies";
                        infos.problemNumber = 5;
                        invalidHoles.Add(infos);
                        invalidHolesList.Add(x);
                    }
                });

                // Valid holes are those not gathered as invalid, matched by reference. They are
                // the only holes whose flag is set back to true.
                List<Borehole> validHoles = holes.Where(x => !invalidHolesList.Any(p => p == x)).ToList();
                validHoles.ForEach(x => x.DynamicPressureValid = true);

                // On success the result carries result = true, invalidHoles (entries with valid,
                // hole, problem and problemNumber) and validHoles. On an exception it carries
                // result = false and message instead.
                result.result = true;
                result.invalidHoles = invalidHoles;
                result.validHoles = validHoles;
            }
            catch (Exception err)
            {
                result.result = false;
                result.message = err.Message;
            }
            return result;
        }

        /// <summary>
        /// This overload checks each hole against the record it already carries, with the same
        /// rules and tolerances as the overload above. The holes' DynamicPressure values are left
        /// as they are.
        /// </summary>
        public static dynamic AssociateDynamicPressureToHoles(List<Borehole> holes)
        {
            dynamic result = new ExpandoObject();

            try
            {
                List<dynamic> invalidHoles = new List<dynamic>();
                List<Borehole> invalidHolesList = new List<Borehole>();


                holes.ForEach(x =>
                {
                    // If a hole has no record here, reading dp.HoleLenght throws. The catch below
                    // then reports result = false with that exception's message, and holes
                    // processed before it keep their flags.
                    DynamicPressure dp = x.DynamicPressure;
                    dynamic infos = new ExpandoObject();

                    x.DynamicPressureValid = false;

                    if (Math.Abs(x.Length - dp.HoleLenght) > 0.1)
                    {
                        infos.valid = false;
                        infos.hole = x;
                        infos.problem = "Different length";
                        infos.problemNumber = 1;
                        invalidHoles.Add(infos);
                        invalidHolesList.Add(x);
                    }
                    else if (Math.Abs(x.getChargeColumnLength - dp.ExplosiveLenght) > 0.1)
                    {
                        infos.valid = false;
                        infos.hole = x;
                        infos.problem = "Different charge column length";
                        infos.problemNumber = 2;
                        invalidHoles.Add(infos);
                        invalidHolesList.Add(x);
                    }
                    else if (Math.Abs(x.Drilling.Diameter - dp.Driller.Diameter) > 0.01)
                    {
                        infos.valid = false;
                        infos.hole = x;
                        infos.problem = "Different diameters";
                        infos.problemNumber = 3;
                        invalidHoles.Add(infos);
                        invalidHolesList.Add(x);
                    }
                    else if (x.ChargeRuleCode < 0 || !Main.GetInstance().AllChargeRules.Where(p => p.Code == x.ChargeRuleCode).Any(p => Explosives.areEquals(p.Explosive, dp.Explosive)))
                    {
                        infos.valid = false;
                        infos.hole = x;
                        infos.problem = "Different explosives";
                        infos.problemNumber = 4;
                        invalidHoles.Add(infos);
                        invalidHolesList.Add(x);
                    }
                    else if (Math.Abs(Main.GetInstance().RockProperties.Density - dp.Lithology.Density) > 0.01 ||
                            Math.Abs(Main.GetInstance().RockProperties.Compressive - dp.Lithology.Compressive) > 0.1 ||
                            Math.Abs(Main.GetInstance().RockProperties.RockFactor - dp.Lithology.RockFactor) > 0.1 ||
                            Math.Abs(Main.GetInstance().RockProperties.Young - dp.Lithology.Young) > 0.1)
                    {
                        infos.valid = false;
                        infos.hole = x;
                        infos.problem = "Different lithologies";
                        infos.problemNumber = 5;
                        invalidHoles.Add(infos);
                        invalidHolesList.Add(x);
                    }
                });

                List<Borehole> validHoles = holes.Where(x => !invalidHolesList.Any(p => p == x)).ToList();
                validHoles.ForEach(x => x.DynamicPressureValid = true);

                result.result = true;
                result.invalidHoles = invalidHoles;
                result.validHoles = validHoles;
            }
            catch (Exception err)
            {
                result.result = false;
                result.message = err.Message;
            }
            return result;
        }

        public static void showResults(dynamic result, bool showBox = true)
        {
            try
            {
                // The result is read through dynamic binding, so an object that lacks the expected
                // members throws and ends in the empty catch.
                if (result.result == true)
                {
                    List<Borehole> validHoles = (List<Borehole>)result.validHoles;
                    List<dynamic> invalidHoles = (List<dynamic>)result.invalidHoles;

                    // When showBox is true, every invalid hole is listed in a modal dialog. When
                    // it is false, only the first invalid hole's problem text appears as a toast
                    // for 3000 ms. When there are no invalid holes, nothing is shown.
                    if (invalidHoles.Count > 0 && showBox)
                    {
                        DynamicPressureForm form = new DynamicPressureForm(validHoles, invalidHoles, null, true);
                        form.TopMost = true;
                        form.ShowDialog();
                    }
                    else if (invalidHoles.Count > 0)
                    {
                        dynamic invalidHole = invalidHoles[0];
                        Main m = Main.GetInstance();


                        ToastNotification.Show(m, (string)invalidHole.problem, null, 3000, eToastGlowColor.None);
                    }
                }
                else
                {
                    // A new topmost form owns the warning box so that it opens above other
                    // windows. The form itself is never shown.
                    Form formPopUp = new Form();
                    formPopUp.TopMost = true;
                    MessageBox.Show(formPopUp, (string)result.message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception)
            { }
        }

        public static dynamic TryApplyDPToIndividualHole(Borehole b, DynamicPressure dp = null)
        {
            dynamic result = new ExpandoObject();
            try
            {
                // When no record is passed in, the one selected in the main window's combo box is
                // used. If none is selected either, the user gets an explanatory message.
                if (dp == null) dp = Main.GetInstance().GetSelectedComboboxDynamicPressure();
                if (dp == null)
                {
                    result.result = false;
                    result.message = "You must to select a dynamic pressure!";
                }
                else
                {
                    // A single hole is run through the full check, which also assigns dp to it and
                    // sets its valid flag.
                    var res = AssociateDynamicPressureToHoles(dp, new List<Borehole>() { b });

                    if (res.result == true)
                    {
                        // On success the association result is returned as it is, so callers get
                        // validHoles and invalidHoles as well as result and can pass it straight
                        // to showResults.
                        result = res;
                    }
                    else
                    {
                        result.result = false;
                        result.message = res.message;
                    }
                }
            }
            catch (Exception err)
            {
                result.result = false;
                result.message = err.Message;
            }

            return result;
        }
    }
}
