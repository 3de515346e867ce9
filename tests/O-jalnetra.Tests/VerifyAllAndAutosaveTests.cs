/*
 * One test runs the autosave worker's body directly and expects a single .opit copy in the
 * autosave folder under home, also registered as a recent document. The other lays out thirty
 * holes, one longer than the rest, runs Verify All, and expects an alert naming that hole and the
 * hole to be selected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles.Import;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>Verify All's outlier search and the autosave's own copy.</summary>
    [Collection("database")]
    public class VerifyAllAndAutosaveTests : ProgramData
    {
        [Fact]
        public void AutosaveCopySurvivesItsOwnCleanUpAndIsListedInTheRecentDocuments()
        {
            using (Main main = ControlesTests.openMain())
            {
                ImportTests.call(main, "BackGroundWorkerAutoSave_DoWork", null, null);
                // Single also shows that the clean-up after saving left the copy it had just made.
                var copy = Assert.Single(new DirectoryInfo(Path.Combine(home, "O-jalnetra", "autosave")).GetFiles());
                Assert.Equal(".opit", copy.Extension);
                Assert.Contains(DatabaseExtraction.getAllRecentDocuments(), d => d.fileAddress == copy.FullName);
            }
        }

        [Fact]
        public void VerifyAllNamesTheHoleWhoseLengthStandsOut()
        {
            using (Main main = ControlesTests.openMain())
            {
                var config = DatabaseExtraction.getDefaultBoreholesConfig(main);
                // Thirty holes on a 6 by 5 grid, all 12 m long except index 13, which is 20 m.
                for (int i = 0; i < 30; i++)
                    main.getTerrain().BoreholesList.Add(new Borehole(new Vector3(4 * (i % 6), 3 * (i / 6), 0), Borehole.typeOfBorehole.Production, config, i == 13 ? 20f : 12f, 0));
                Borehole longer = main.getTerrain().BoreholesList[13];

                ImportTests.call(main, "buttonItemVerifyAll_Click", null, EventArgs.Empty);
                // The alerts are open forms, so they are collected here and closed in finally so
                // that none outlives the test.
                var alerts = Application.OpenForms.OfType<DesktopAlertWindow>().ToList();
                try
                {
                    Assert.Contains(alerts, a => a.Text == "Verify the length of boreholes " + longer.Number + "!");
                    Assert.True(longer.Selected);
                }
                finally { alerts.ForEach(a => a.Close()); }
            }
        }
    }
}
