/*
 * Holds the print-preview settings (colours, integer sizes, a three-way radio choice and sliders)
 * and saves and restores them. setMain loads saved values into the form, and closing the form
 * saves them again. Both directions walk the control tree of Main.PrintPreviewWindow recursively
 * and keep one name/value pair per supported control, stored as JSON under "newPrintOptions".
 * Almost every change handler asks Main to rebuild the preview, so the sliders and pickers read
 * their current values from this form's public controls. setMain must run before the user touches
 * any control, since each handler uses the Main field.
 */
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.SaveFiles;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class PrintPreviewWindow : Form
    {
        /// <summary>
        /// Set only by setMain; every change handler and the closing save go through this
        /// reference.
        /// </summary>
        private Main Main;

        /// <summary>
        /// Maps the radio group to 1, 2 or 3. Any state where neither of the first two buttons is
        /// checked, including none checked at all, yields 3.
        /// </summary>
        public int labelConnectorSize
        {
            get
            {
                if (radioButton1.Checked)
                    return 1;
                else if (radioButton2.Checked)
                    return 2;
                else
                    return 3;
            }
        }

        /// <summary>
        /// Scale factor taken from slider1 as a percentage, so a slider value of 150 gives 1.5. It
        /// stays 1 until the slider moves or a stored "zoomHolePrint" value is read.
        /// </summary>
        private double zoomHole = 1;
        public double ZoomHole { get => zoomHole; set => zoomHole = value; }

        public PrintPreviewWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loading order: the newer JSON snapshot wins if present. Otherwise the older
        /// "printOptions" record is applied through printConfiguration, and if that is absent too,
        /// hard-coded defaults are used. Any exception is swallowed, so a partial failure leaves
        /// later controls at their designer values.
        /// </summary>
        public void setMain(Main Main)
        {
            try
            {
                this.Main = Main;

                List<DatabaseDefaultConfiguration> configurations = DatabaseExtraction.getAllJson();

                if (configurations.Any(x => x.configName == "newPrintOptions"))
                {
                    // The stored text is the array built by organizeConfiguration, one object with
                    // "name" and "value" per control.
                    List<dynamic> dynamicObject = JsonConvert.DeserializeObject<List<dynamic>>(configurations.First(x => x.configName == "newPrintOptions").stringValue);

                    mountConfiguration(dynamicObject, Main.PrintPreviewWindow);
                }
                else
                {
                    if (configurations.Any(x => x.configName == "printOptions"))
                    {
                        // The older format is applied by printConfiguration itself, which receives
                        // Main rather than this form.
                        printConfiguration printConfiguration = new printConfiguration(Main);
                        printConfiguration.mountPrintConfiguration();
                    }
                    else
                    { //Seta os valores default dos inputs
                        // These values must stay inside the designer ranges, 4 to 20 for the size
                        // inputs and 0 to 3 for DPLeft and DPRight.
                        NumberColor.SelectedColor = Color.Black;
                        LeftColor.SelectedColor = Color.DarkGreen;
                        RightColor.SelectedColor = Color.DarkGreen;
                        MainColor.SelectedColor = Color.HotPink;
                        integerInputLeft.Value = 5;
                        integerInputRight.Value = 5;
                        integerInputMain.Value = 7;
                        integerInputNumber.Value = 6;
                        DPLeft.Value = 1;
                        DPRight.Value = 1;
                    }

                    List<DatabaseDefaultConfiguration> databaseDefaultConfiguration = DatabaseExtraction.getAllConfigurations();

                    // The zoom is read only in this branch. When the JSON snapshot exists, slider1
                    // is restored from it, but ZoomHole stays at its default until the slider
                    // changes.
                    if (databaseDefaultConfiguration.Any(x => x.configName == "zoomHolePrint"))
                    {
                        // Stored as a whole percentage, so an intValue of 80 gives 0.8.
                        ZoomHole = databaseDefaultConfiguration.First(x => x.configName == "zoomHolePrint").intValue / 100d;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Depth-first restore. The first saved entry whose name equals the control's Name is
        /// applied, so with duplicate names only the first counts. Children are visited whether or
        /// not the parent matched.
        /// </summary>
        private void mountConfiguration(List<dynamic> dynamicObject, Control control)
        {
            dynamic saveConfiguration = dynamicObject.FirstOrDefault(x => (string)x.name == control.Name);

            if (saveConfiguration != null)
            {
                // The lookup uses the exact runtime type, so subclasses of these controls are not
                // matched by this table.
                var controls = new Dictionary<Type, int>
                {
                    { typeof(DevComponents.Editors.IntegerInput), 0 },
                    { typeof(RadioButton), 1 },
                    { typeof(DevComponents.DotNetBar.ColorPickerButton), 2 },
                    { typeof(DevComponents.DotNetBar.Controls.Slider), 3 },
                };

                switch (controls[control.GetType()])
                {
                    case 0:
                        DevComponents.Editors.IntegerInput integerInput = (DevComponents.Editors.IntegerInput)control;
                        integerInput.Value = (int)saveConfiguration.value;
                        break;

                    case 1:
                        RadioButton radioButton = (RadioButton)control;
                        radioButton.Checked = (bool)saveConfiguration.value;
                        break;

                    case 2:
                        DevComponents.DotNetBar.ColorPickerButton colorPickerButton = (DevComponents.DotNetBar.ColorPickerButton)control;
                        colorPickerButton.SelectedColor = (Color)saveConfiguration.value;
                        break;

                    case 3:
                        DevComponents.DotNetBar.Controls.Slider slider = (DevComponents.DotNetBar.Controls.Slider)control;
                        slider.Value = (int)saveConfiguration.value;
                        break;

                }
            }

            foreach (Control item in control.Controls)
            {
                mountConfiguration(dynamicObject, item);
            }
        }
        /// <summary>
        /// Mirror of mountConfiguration. It appends to the list it was given and returns that same
        /// list, visiting each parent before its children. Controls whose exact type is absent from
        /// the table, such as labels and group boxes, add nothing but are still descended into.
        /// </summary>
        private List<dynamic> organizeConfiguration(List<dynamic> dynamicObject, Control control)
        {
            var controls = new Dictionary<Type, int>
            {
                { typeof(DevComponents.Editors.IntegerInput), 0 },
                { typeof(RadioButton), 1 },
                { typeof(DevComponents.DotNetBar.ColorPickerButton), 2 },
                { typeof(DevComponents.DotNetBar.Controls.Slider), 3 },
            };

            dynamic saveConfiguration = new ExpandoObject();

            bool saveData = false;

            if (controls.ContainsKey(control.GetType()))
            {
                saveData = true;

                switch (controls[control.GetType()])
                {
                    case 0:
                        DevComponents.Editors.IntegerInput integerInput = (DevComponents.Editors.IntegerInput)control;
                        saveConfiguration.name = integerInput.Name;
                        saveConfiguration.value = integerInput.Value;
                        break;
                    case 1:
                        RadioButton radioButton = (RadioButton)control;
                        saveConfiguration.name = radioButton.Name;
                        saveConfiguration.value = radioButton.Checked;
                        break;

                    case 2:
                        DevComponents.DotNetBar.ColorPickerButton colorPickerButton = (DevComponents.DotNetBar.ColorPickerButton)control;
                        saveConfiguration.name = colorPickerButton.Name;
                        saveConfiguration.value = colorPickerButton.SelectedColor;
                        break;

                    case 3:
                        DevComponents.DotNetBar.Controls.Slider slider = (DevComponents.DotNetBar.Controls.Slider)control;
                        saveConfiguration.name = slider.Name;
                        saveConfiguration.value = slider.Value;
                        break;
                    default:
                        saveData = false;
                        break;
                }
            }

            if (saveData)
                ((dynamic)dynamicObject).Add(saveConfiguration);

            foreach (Control item in control.Controls)
            {
                organizeConfiguration(dynamicObject, item);
            }


            return dynamicObject;
           
        }

        /// <summary>
        /// Closing raises FormClosing, which is where the settings are saved.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PrintPreviewWindow_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes both formats: the JSON snapshot under "newPrintOptions" and the older print
        /// options through printConfiguration. Errors are discarded, so a failed save closes the
        /// form without notice.
        /// </summary>
        private void PrintPreviewWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                List<dynamic> dynamicObject = new List<dynamic>();


                List<dynamic> configurations = organizeConfiguration(dynamicObject, Main.PrintPreviewWindow);

                DatabaseUpdate.saveNewJson("newPrintOptions", JsonConvert.SerializeObject(configurations));
                new printConfiguration(Main).savePrintOptions();
            }
            catch { }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            Main.preparePreview();

        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            Main.preparePreview();
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            Main.preparePreview();
        }



        private void colorPickerButton1_SelectedColorChanged(object sender, EventArgs e)
        {
            Main.preparePreview();
        }

        private void integerInput1_ValueChanged(object sender, EventArgs e)
        {
            Main.preparePreview();
        }

        private void DPLeft_ValueChanged(object sender, EventArgs e)
        {
            Main.preparePreview();
        }

        private void DPRight_ValueChanged(object sender, EventArgs e)
        {
            Main.preparePreview();
        }
        private void DPBottom_ValueChanged(object sender, EventArgs e)
        {
            Main.preparePreview();
        }

        private void DPMain_ValueChanged(object sender, EventArgs e)
        {
            Main.preparePreview();
        }
        /// <summary>
        /// While dragging, only the zoom factor is updated. The preview rebuild and the database
        /// write wait for the mouse release in slider1_MouseUp.
        /// </summary>
        private void slider1_ValueChanged(object sender, EventArgs e)
        {
            ZoomHole = slider1.Value / 100d;
        }

        private void slider1_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Main.preparePreview();

                // Saved as the raw slider value, the percentage that setMain divides by 100.
                DatabaseUpdate.updateConfiguration("zoomHolePrint", slider1.Value, "", 0f);
            }
            catch { }
        }

        /// <summary>
        /// The preview for this slider is rebuilt in DrillingTransparency_MouseUp once the mouse is
        /// released, not on each value change.
        /// </summary>
        private void DrillingTransparency_ValueChanged(object sender, EventArgs e)
        {
            

        }

        /// <summary>
        /// As with the transparency slider, the rebuild happens in DrillingWidth_MouseUp.
        /// </summary>
        private void DrillingWidth_ValueChanged(object sender, EventArgs e)
        {
            

        }

        private void DrillingLineColor_SelectedColorChanged(object sender, EventArgs e)
        {
            Main.preparePreview();
        }

        private void DrillingTransparency_MouseUp(object sender, MouseEventArgs e)
        {
            Main.preparePreview();
        }

        private void DrillingWidth_MouseUp(object sender, MouseEventArgs e)
        {
            Main.preparePreview();
        }
    }
}
