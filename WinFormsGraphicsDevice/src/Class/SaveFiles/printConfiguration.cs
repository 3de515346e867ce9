/*
 * Saves print settings to the database as JSON and restores them onto the controls of Main's
 * panels and preview window. Each recognised control becomes one entry in a set of parallel lists,
 * and restoring matches each entry back to a control by name and exact type. Named configurations
 * use printConfigurationInfo: save and tryConfig write them, mountConfiguration applies one,
 * listAll lists them and delete removes them. The single "printOptions" record uses
 * prinOptionsInfo: savePrintOptions writes it through a reused BackgroundWorker, and
 * mountPrintConfiguration restores it. Every public method except delete and the constructor
 * catches all exceptions and stops quietly.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public class printConfiguration
    {
        /// <summary>
        /// The form whose panels and preview window are read and written. It is set once in the
        /// constructor.
        /// </summary>
        Main Main;

        public printConfiguration(Main Main)
        {
            this.Main = Main;

        }
        /// <summary>
        /// Returns the configName of every stored named configuration, in the order the database
        /// layer gives them. If reading fails, the exception is swallowed and an empty list comes
        /// back.
        /// </summary>
        public List<string> listAll()
        {

            var ret = new List<string>();

            try
            {
                var alldata = DatabaseExtraction.getAllPrintOptions();
                if (alldata.Count > 0)
                {
                    ret.AddRange(alldata.Select(x => x.configName).ToList());

                }
            }
            catch
            {

            }
            return ret;

        }
        /// <summary>
        /// Returns false and shows a toast if the name is taken. Otherwise it collects the controls
        /// of three panels into one printConfigurationInfo and stores its JSON under that name. Any
        /// exception on the way, including one from the database write, gives false.
        /// </summary>
        public bool save(String name)
        {


            try
            {

                var allName = new List<string>();
                var allDataRead = DatabaseExtraction.getAllPrintOptions();

                // Uses an exact, case-sensitive comparison, so "Plan" and "plan" count as
                // different names.
                if (allDataRead.Any(x => x.configName == name))
                {
                    DevComponents.DotNetBar.ToastNotification.Show(Main, "This name is already in use...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);

                    return false;

                }
                var printConfiguration = new printConfigurationInfo();

                printConfiguration.configName = name;

                // Entries are appended panel by panel in this order. When restoring, the first
                // entry with a matching name wins, so this order decides which value applies if
                // two panels share a control name.
                tryConfig(Main.ExpandablePanelPrintPlanGeneral(), printConfiguration);
                tryConfig(Main.ExpandablePanelPrintPlanOptions(), printConfiguration);
                tryConfig(Main.ExpandablePanelPrintPlans(), printConfiguration);
                DevComponents.DotNetBar.ToastNotification.Show(Main, "Saved...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);

                DatabaseUpdate.saveNewPrintConfiguration(name, JsonConvert.SerializeObject(printConfiguration));

                return true;
            }
            catch (Exception)
            {
                return false; ;
            }



        }
        /// <summary>
        /// Adds one entry to each of the four lists for every direct child of expand whose runtime
        /// type is exactly CheckBoxX, ComboBoxEx or ButtonX. Nested controls and subclasses are
        /// skipped. On an exception, the entries already added stay in printConfigurationInfo.
        /// </summary>
        public void tryConfig(DevComponents.DotNetBar.ExpandablePanel expand, printConfigurationInfo printConfigurationInfo)
        {

            try
            {


                for (int i = 0; i < expand.Controls.Count; i++)
                {

                    var control = expand.Controls[i];
                    if (control.GetType() == typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
                    {
                        var cast = (DevComponents.DotNetBar.Controls.CheckBoxX)(object)control;

                        printConfigurationInfo.type.Add(WinFormsGraphicsDevice.Class.SaveFiles.printConfigurationInfo.typeObject.checkbox);
                        printConfigurationInfo.controlName.Add(cast.Name);
                        printConfigurationInfo.isChecked.Add(cast.Checked);
                        // Non-combobox entries still get a selectedIndex, so that position k
                        // refers to the same control in all four lists.
                        printConfigurationInfo.selectedIndex.Add(0);
                    }

                    if (control.GetType() == typeof(DevComponents.DotNetBar.Controls.ComboBoxEx))
                    {
                        var cast = (DevComponents.DotNetBar.Controls.ComboBoxEx)(object)control;

                        printConfigurationInfo.type.Add(WinFormsGraphicsDevice.Class.SaveFiles.printConfigurationInfo.typeObject.combobox);
                        printConfigurationInfo.controlName.Add(cast.Name);
                        // A combobox has no checked state, so true is stored only to keep the
                        // lists aligned.
                        printConfigurationInfo.isChecked.Add(true);
                        // An empty combobox stores 0. Otherwise SelectedIndex is stored, which is
                        // -1 when nothing is selected. For example, three items and no selection
                        // store -1, and mountConfiguration then clears the selection.
                        printConfigurationInfo.selectedIndex.Add(cast.Items.Count > 0 ? cast.SelectedIndex : 0);

                    }

                    if (control.GetType() == typeof(DevComponents.DotNetBar.ButtonX))
                    {
                        var cast = (DevComponents.DotNetBar.ButtonX)(object)control;

                        printConfigurationInfo.type.Add(WinFormsGraphicsDevice.Class.SaveFiles.printConfigurationInfo.typeObject.button);
                        printConfigurationInfo.controlName.Add(cast.Name);
                        // ButtonX is saved by its Checked state, which mountConfiguration sets
                        // back the same way.
                        printConfigurationInfo.isChecked.Add(cast.Checked);
                        printConfigurationInfo.selectedIndex.Add(0);
                    }
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Writes the print-preview options on a worker thread, created once and reused on later
        /// calls; the controls themselves are read on the UI thread.
        /// </summary>
        public void savePrintOptions()
        {
            try
            {
                // The worker and its two handlers are set up only on the first call. Repeated
                // calls therefore do not attach the handlers again, which would run each save more
                // than once.
                if (BackgroundWorker1 == null)
                {
                    this.BackgroundWorker1 = new BackgroundWorker();
                    BackgroundWorker1.DoWork += BackgroundWorker1_DoWork;
                    BackgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
                }

                // While an earlier run is busy, the request is kept and run when that run
                // finishes, because RunWorkerAsync throws while the worker is busy.
                if (BackgroundWorker1.IsBusy)
                {
                    savePrintOptionsPending = true;
                    return;
                }

                // Returns at once; DoWork then runs on a thread-pool thread.
                BackgroundWorker1.RunWorkerAsync();
            }
            catch (Exception)
            {

            }

        }
        BackgroundWorker BackgroundWorker1;
        /// <summary>
        /// Set when a save is requested while a run is busy. Being a bool, it collapses any number
        /// of such requests into one extra run: three calls during a run lead to exactly one more.
        /// </summary>
        bool savePrintOptionsPending;

        /// <summary>
        /// The worker is no longer busy when this event is raised, so it can be restarted here. The
        /// flag is cleared first, so a request made during the new run sets it again and queues one
        /// more run.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (savePrintOptionsPending)
            {
                savePrintOptionsPending = false;
                BackgroundWorker1.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Reads the preview window's controls on the UI thread that owns them and stores them, from
        /// the worker thread, as the single "printOptions" JSON record.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {

                // This name is the key mountPrintConfiguration looks for.
                var printConfiguretion = new prinOptionsInfo();
                printConfiguretion.configName = "printOptions";
                // Invoke blocks the worker until the UI thread has finished the walk. The object
                // is therefore complete before it is serialized below. An exception thrown inside
                // the delegate is rethrown here and skips the write.
                Main.Invoke(new Action(() => {
                // Walks three levels: the window's children, their children and their
                // grandchildren. Deeper controls are not saved. Each level handles the same four
                // exact types.
                for (int i = 0; i < Main.PrintPreviewWindow.Controls.Count; i++)
                {
                    var AA = Main.PrintPreviewWindow.Controls[i];

                    if (AA.GetType() == typeof(CheckBox))
                    {

                        var a = ((CheckBox)(object)AA);
                        printConfiguretion.controlName.Add(a.Name);
                        // Every branch adds to all five lists, filling unused slots with 0, true
                        // or an empty color list, so index i stays aligned across them.
                        printConfiguretion.intValue.Add(0);
                        printConfiguretion.isChecked.Add(a.Checked);
                        printConfiguretion.color.Add(new List<int>());

                        printConfiguretion.type.Add(prinOptionsInfo.typeObject.checkbox);
                    }
                    if (AA.GetType() == typeof(RadioButton))
                    {

                        var a = ((RadioButton)(object)AA);
                        printConfiguretion.controlName.Add(a.Name);
                        printConfiguretion.intValue.Add(0);
                        printConfiguretion.isChecked.Add(a.Checked);
                        printConfiguretion.color.Add(new List<int>());

                        printConfiguretion.type.Add(prinOptionsInfo.typeObject.radiobutton);
                    }
                    if (AA.GetType() == typeof(DevComponents.Editors.IntegerInput))
                    {

                        var a = ((DevComponents.Editors.IntegerInput)(object)AA);
                        printConfiguretion.controlName.Add(a.Name);
                        printConfiguretion.intValue.Add(a.Value);
                        printConfiguretion.isChecked.Add(true);
                        printConfiguretion.color.Add(new List<int>());

                        printConfiguretion.type.Add(prinOptionsInfo.typeObject.integerinput);
                    }
                    if (AA.GetType() == typeof(DevComponents.DotNetBar.ColorPickerButton))
                    {

                        var a = ((DevComponents.DotNetBar.ColorPickerButton)(object)AA);
                        printConfiguretion.controlName.Add(a.Name);
                        printConfiguretion.intValue.Add(0);
                        printConfiguretion.isChecked.Add(true);
                        // Only red, green and blue are saved. On restore, Color.FromArgb(r, g, b)
                        // makes the color opaque, so (128, 255, 0, 0) comes back as (255, 255, 0,
                        // 0).
                        printConfiguretion.color.Add(new List<int>() { a.SelectedColor.R, a.SelectedColor.G, a.SelectedColor.B });

                        printConfiguretion.type.Add(prinOptionsInfo.typeObject.colorbox);
                    }



                    // Runs for every child of the window, whatever its type. A recognised control
                    // that has children is saved, and so are its children.
                    for (int j = 0; j < Main.PrintPreviewWindow.Controls[i].Controls.Count; j++)
                    {//second tab pages
                        var BB = Main.PrintPreviewWindow.Controls[i].Controls[j];

                        if (BB.GetType() == typeof(CheckBox))
                        {

                            var a = ((CheckBox)(object)BB);
                            printConfiguretion.controlName.Add(a.Name);
                            printConfiguretion.intValue.Add(0);
                            printConfiguretion.isChecked.Add(a.Checked);
                            printConfiguretion.color.Add(new List<int>());

                            printConfiguretion.type.Add(prinOptionsInfo.typeObject.checkbox);

                        }
                        if (BB.GetType() == typeof(RadioButton))
                        {

                            var a = ((RadioButton)(object)BB);
                            printConfiguretion.controlName.Add(a.Name);
                            printConfiguretion.intValue.Add(0);
                            printConfiguretion.isChecked.Add(a.Checked);
                            printConfiguretion.color.Add(new List<int>());

                            printConfiguretion.type.Add(prinOptionsInfo.typeObject.radiobutton);

                        }
                        if (BB.GetType() == typeof(DevComponents.Editors.IntegerInput))
                        {

                            var a = ((DevComponents.Editors.IntegerInput)(object)BB);
                            printConfiguretion.controlName.Add(a.Name);
                            printConfiguretion.intValue.Add(a.Value);
                            printConfiguretion.isChecked.Add(true);
                            printConfiguretion.color.Add(new List<int>());

                            printConfiguretion.type.Add(prinOptionsInfo.typeObject.integerinput);
                        }
                        if (BB.GetType() == typeof(DevComponents.DotNetBar.ColorPickerButton))
                        {

                            var a = ((DevComponents.DotNetBar.ColorPickerButton)(object)BB);
                            printConfiguretion.controlName.Add(a.Name);
                            printConfiguretion.intValue.Add(0);
                            printConfiguretion.isChecked.Add(true);
                            printConfiguretion.color.Add(new List<int>() { a.SelectedColor.R, a.SelectedColor.G, a.SelectedColor.B });

                            printConfiguretion.type.Add(prinOptionsInfo.typeObject.colorbox);
                        }





                        for (int k = 0; k < Main.PrintPreviewWindow.Controls[i].Controls[j].Controls.Count; k++)
                        {//third group box
                            var CC = Main.PrintPreviewWindow.Controls[i].Controls[j].Controls[k];

                            if (CC.GetType() == typeof(CheckBox))
                            {
                                var a = ((CheckBox)(object)CC);
                                printConfiguretion.controlName.Add(a.Name);
                                printConfiguretion.intValue.Add(0);
                                printConfiguretion.isChecked.Add(a.Checked);
                                printConfiguretion.color.Add(new List<int>());

                                printConfiguretion.type.Add(prinOptionsInfo.typeObject.checkbox);
                            }
                            if (CC.GetType() == typeof(RadioButton))
                            {
                                var a = ((RadioButton)(object)CC);
                                printConfiguretion.controlName.Add(a.Name);
                                printConfiguretion.intValue.Add(0);
                                printConfiguretion.isChecked.Add(a.Checked);
                                printConfiguretion.color.Add(new List<int>());

                                printConfiguretion.type.Add(prinOptionsInfo.typeObject.radiobutton);
                            }
                            if (CC.GetType() == typeof(DevComponents.Editors.IntegerInput))
                            {

                                var a = ((DevComponents.Editors.IntegerInput)(object)CC);
                                printConfiguretion.controlName.Add(a.Name);
                                printConfiguretion.intValue.Add(a.Value);
                                printConfiguretion.isChecked.Add(true);
                                printConfiguretion.color.Add(new List<int>());

                                printConfiguretion.type.Add(prinOptionsInfo.typeObject.integerinput);
                            }
                            if (CC.GetType() == typeof(DevComponents.DotNetBar.ColorPickerButton))
                            {

                                var a = ((DevComponents.DotNetBar.ColorPickerButton)(object)CC);
                                printConfiguretion.controlName.Add(a.Name);
                                printConfiguretion.intValue.Add(0);
                                printConfiguretion.isChecked.Add(true);
                                printConfiguretion.color.Add(new List<int>() { a.SelectedColor.R, a.SelectedColor.G, a.SelectedColor.B });

                                printConfiguretion.type.Add(prinOptionsInfo.typeObject.colorbox);
                            }
                        }// third group box
                    }// second tab pages
                }// first tab pages
                }));


                // Always written under the fixed key. mountPrintConfiguration later reads the
                // first record stored with that name.
                DatabaseUpdate.saveNewJson("printOptions", JsonConvert.SerializeObject(printConfiguretion));

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Passes the name straight to the database layer. There is no existence check and no catch
        /// here, so its exceptions reach the caller.
        /// </summary>
        public void delete(String name)
        {

            DatabaseUpdate.deletePrintConfiguration(name);

        }
        /// <summary>
        /// Returns quietly if no "printOptions" record exists. Otherwise it sets each saved entry
        /// on the first collected control with the same exact type and name. If a saved name has no
        /// matching control, First() throws and the catch ends the restore: entries before it stay
        /// applied and later ones are skipped.
        /// </summary>
        public void mountPrintConfiguration()
        {

            try
            {
                var allJson = DatabaseExtraction.getAllJson();
                if (!allJson.Any(x => x.configName == "printOptions"))
                {
                    return;
                }



                // If several records carry this name, only the first is used.
                prinOptionsInfo printOptionsInfo = JsonConvert.DeserializeObject<prinOptionsInfo>(allJson.Where(x => x.configName == "printOptions").First().stringValue);

                // Collects controls at the same three levels that DoWork saved, each parent before
                // its children, so a name is looked up among the same set of controls it came
                // from.
                var targetObj = new List<Object>();
                for (int i = 0; i < Main.PrintPreviewWindow.Controls.Count; i++)
                {
                    targetObj.Add(Main.PrintPreviewWindow.Controls[i]);
                    for (int j = 0; j < Main.PrintPreviewWindow.Controls[i].Controls.Count; j++)
                    {
                        targetObj.Add(Main.PrintPreviewWindow.Controls[i].Controls[j]);

                        for (int k = 0; k < Main.PrintPreviewWindow.Controls[i].Controls[j].Controls.Count; k++)
                        {
                            targetObj.Add(Main.PrintPreviewWindow.Controls[i].Controls[j].Controls[k]);
                        }
                    }
                }




                // The loop runs over controlName, and the other lists are read at the same index.
                // This relies on DoWork having filled every list with one item per control.
                for (int i = 0; i < printOptionsInfo.controlName.Count; i++)
                {
                    var type = printOptionsInfo.type[i];

                    switch (type)
                    {
                        case prinOptionsInfo.typeObject.checkbox:
                            targetObj.Where(x => x.GetType() == typeof(CheckBox)).Select(x => (CheckBox)x).Where(x => x.Name == printOptionsInfo.controlName[i]).First().Checked = printOptionsInfo.isChecked[i];
                            break;
                        case prinOptionsInfo.typeObject.colorbox:
                            // An empty color list, or a component outside 0 to 255, throws and
                            // ends the restore through the catch.
                            targetObj.Where(x => x.GetType() == typeof(DevComponents.DotNetBar.ColorPickerButton)).Select(x => (DevComponents.DotNetBar.ColorPickerButton)x).Where(x => x.Name == printOptionsInfo.controlName[i]).First().SelectedColor = Color.FromArgb(printOptionsInfo.color[i][0], printOptionsInfo.color[i][1], printOptionsInfo.color[i][2]);
                            break;
                        case prinOptionsInfo.typeObject.integerinput:
                            targetObj.Where(x => x.GetType() == typeof(
                                DevComponents.Editors.IntegerInput)).Select(x => (DevComponents.Editors.IntegerInput)x).Where(x => x.Name == printOptionsInfo.controlName[i]).First().Value = printOptionsInfo.intValue[i];
                            break;
                        case prinOptionsInfo.typeObject.radiobutton:
                            targetObj.Where(x => x.GetType() == typeof(RadioButton)).Select(x => (RadioButton)x).Where(x => x.Name == printOptionsInfo.controlName[i]).First().Checked = printOptionsInfo.isChecked[i];
                            break;
                    }

                }
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Applies a named configuration to the direct children of every panel from
        /// getPrintConfigurationAllExpand. For each CheckBoxX, ComboBoxEx or ButtonX, the saved
        /// lists are searched in order for the first entry with the same name. The saved type is
        /// not compared, and a control with no entry keeps its current state. An exception stops
        /// all controls that follow.
        /// </summary>
        public void mountConfiguration(printConfigurationInfo printConfigurationInfo)
        {

            try
            {
                var listExpand = Main.getPrintConfigurationAllExpand();

                for (int j = 0; j < listExpand.Count; j++)
                {
                    var expand = listExpand[j];

                    for (int i = 0; i < expand.Controls.Count; i++)
                    {
                        var control = expand.Controls[i];
                        if (control.GetType() == typeof(DevComponents.DotNetBar.Controls.CheckBoxX))
                        {
                            var cast = (DevComponents.DotNetBar.Controls.CheckBoxX)(object)control;

                            for (int k = 0; k < printConfigurationInfo.controlName.Count; k++)
                            {
                                if (cast.Name == printConfigurationInfo.controlName[k])
                                {
                                    // Entries are matched by name only, so a saved button entry
                                    // with this name would also set this checkbox.
                                    cast.Checked = printConfigurationInfo.isChecked[k];

                                    break;
                                }
                            }

                        }


                        if (control.GetType() == typeof(DevComponents.DotNetBar.Controls.ComboBoxEx))
                        {
                            var cast = (DevComponents.DotNetBar.Controls.ComboBoxEx)(object)control;

                            for (int k = 0; k < printConfigurationInfo.controlName.Count; k++)
                            {

                                if (cast.Name == printConfigurationInfo.controlName[k])
                                {

                                    // The -1 saved for "no selection" clears the selection; any
                                    // other out-of-range index throws, and the catch below skips
                                    // every control that follows.
                                    if (printConfigurationInfo.selectedIndex[k] >= 0)
                                        cast.Text = cast.Items[printConfigurationInfo.selectedIndex[k]].ToString();
                                    cast.SelectedIndex = printConfigurationInfo.selectedIndex[k];

                                    break;
                                }
                            }
                        }
                        if (control.GetType() == typeof(DevComponents.DotNetBar.ButtonX))
                        {
                            var cast = (DevComponents.DotNetBar.ButtonX)(object)control;

                            for (int k = 0; k < printConfigurationInfo.controlName.Count; k++)
                            {
                                if (cast.Name == printConfigurationInfo.controlName[k])
                                {
                                    // Restores the Checked state that tryConfig saved for ButtonX.
                                    cast.Checked = printConfigurationInfo.isChecked[k];

                                    break;
                                }
                            }

                        }
                    }

                }
            }
            catch
            {

            }
        }

    }
}
