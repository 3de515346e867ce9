/*
 * Exercises the program against a fresh database folder from ProgramData. The tests run one at a
 * time in the "database" collection. One test edits a sky-colour setting through the Options grid
 * and its OK handler. The others drive a shown Main window's print controls: saving and applying a
 * named preset, and saving print options while the preview's font input changes. Private event
 * handlers are reached by reflection, so the tests need no clicks.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>A colour changed in Options reads back whole; a print preset saved and applied brings back its paper size and options; the print options are read on the UI thread.</summary>
    [Collection("database")]
    public class OptionsAndPrintPresetTests : ProgramData
    {
        /// <summary>
        /// Looks up a non-public instance handler by name and invokes it with a null sender and
        /// EventArgs.Empty. A misspelt name makes GetMethod return null, so the call fails.
        /// </summary>
        static void click(object form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

        [Fact]
        public void ASkyRedChangedInOptionsKeepsGreenAndBlue()
        {
            // The colour is captured first, so the final check can demand that only red changed.
            var before = DatabaseExtraction.getSkyColor();
            using (var options = new Options(null))
            {
                var grid = ControlesTests.field<DataGridView>(options, "dataGridViewConfigurations");
                // The row is found by its key in column 0, and column 1 gets the text "100". First
                // throws if no such key is shown.
                grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "skyColorR").Cells[1].Value = "100";
                // OK runs before the using block disposes the form, which is when the change is
                // stored.
                click(options, "buttonOk_Click");
            }
            // Expected colour: red 100, with green and blue taken from the earlier reading.
            Assert.Equal(new Microsoft.Xna.Framework.Color(100, before.G, before.B), DatabaseExtraction.getSkyColor());
        }

        /// <summary>The main window of a stored user, shown and settled.</summary>
        static Main ShowMain()
        {
            // With this user stored, getSystemUser below has a user to return to Main.
            DatabaseInserction.addNewUser(new Usuario { Id = 7, Login = "print.user@mail.example", Name = "Print User", OriginalPassword = "print-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" });
            DatabaseUpdate.updateConfiguration("showStepByStep", 1);
            var main = new Main(DatabaseExtraction.getSystemUser(), "");
            main.Show();
            // At least fifty passes of DoEvents with 10 ms sleeps, so the shown window handles its
            // queued messages before the test uses it.
            for (int i = 0; i < 50; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
            return main;
        }

        [Fact]
        public void APrintPresetAppliesItsPaperSizeAndOptions()
        {
            using (var main = ShowMain())
            {
                click(main, "buttonFile_Click");
                var paper = ControlesTests.field<ComboBoxEx>(main, "comboBoxTypeOfPaper");
                var points = ControlesTests.field<CheckBoxX>(main, "checkBoxPrintPoints");
                paper.SelectedIndex = 1;
                // The checkbox is toggled and its new state kept, so the test does not depend on
                // its starting value.
                bool saved = points.Checked = !points.Checked;
                // save returns true for a name not yet in use.
                Assert.True(new printConfiguration(main).save("A3 with points"));

                paper.SelectedIndex = 0;
                // Paper and checkbox are moved off the saved values, so only the preset can bring
                // them back.
                points.Checked = !saved;
                // The preset list is refilled with this name selected, which the use handler then
                // reads.
                main.fillComboboxPrintConfigurations("A3 with points");
                click(main, "buttonPrinConfigurationUse_Click");

                Assert.Equal(saved, points.Checked);
                // Index 1 of the paper list shows as "A3".
                Assert.Equal("A3", paper.Text);
            }
        }

        [Fact]
        public void APrintOptionsSaveReadsThePreviewOnTheUiThread()
        {
            using (var main = ShowMain())
            {
                var font = main.PrintPreviewWindow.integerInputMain;
                font.Value = 7;
                new printConfiguration(main).savePrintOptions();
                // The UI thread is still busy with the control when it changes to 9; the worker must not read it meanwhile.
                System.Threading.Thread.Sleep(1000);
                font.Value = 9;
                Func<int> stored = () =>
                {
                    // With no "printOptions" record yet, a default prinOptionsInfo stands in.
                    // controlName and intValue are read as parallel lists, and -1 means the
                    // control is not listed.
                    var record = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "printOptions");
                    var options = record == null ? new prinOptionsInfo() : JsonConvert.DeserializeObject<prinOptionsInfo>(record.stringValue);
                    int k = options.controlName.IndexOf("integerInputMain");
                    return k < 0 ? -1 : options.intValue[k];
                };
                // Polls up to 500 times, about five seconds or more, until the stored value
                // becomes 9.
                for (int i = 0; i < 500 && stored() != 9; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                Assert.Equal(9, stored());
            }
        }
    }
}
