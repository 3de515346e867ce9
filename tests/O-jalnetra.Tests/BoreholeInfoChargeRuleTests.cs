/*
 * Checks that a charge rule typed into BoreholeInfo's explosives grid is applied to the hole and
 * appears again when the form reopens. The test adds a user, opens Main, builds a default terrain
 * and adds one production hole to it. It shows the form, sets the charge count and grid cells
 * through private fields, and calls the apply handler directly. It then checks the hole's rule
 * code, Main's rule list and the hole's charge, and reopens the form to read the grid back. The
 * database collection keeps it from running alongside other tests that share the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Import;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>A charge rule edited in BoreholeInfo's grid reaches the hole and comes back on reopening.</summary>
    [Collection("database")]
    public class BoreholeInfoChargeRuleTests : ProgramData
    {
        /// <summary>
        /// Reads an instance field, private or public, of the form by name, such as its designer
        /// controls.
        /// </summary>
        static T field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        /// <summary>
        /// Twenty rounds of DoEvents with 10 ms sleeps, about 200 ms in all, let the form process
        /// its queued messages after Show and after edits.
        /// </summary>
        static void pump()
        {
            for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        [Fact]
        public void ARuleEditedInTheGridIsAppliedToTheHoleAndShownAgainOnReopening()
        {
            DatabaseInserction.addNewUser(new Usuario { Id = 7, Login = "charge.user@mail.example", Name = "Charge User", OriginalPassword = "charge-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" });
            using var main = new Main(DatabaseExtraction.getSystemUser(), "");
            DefaultTerrain.startTriangulationUsingDefault(main, new DefaultTerrainProperties
            {
                startPoint = new List<double> { 0, 0, 0 }, model = 5, altitud = 10, altitud2 = 10, Angle = 5f, Angle2 = 5f,
                azimuth = -90, Height = 50, widtchToe = 10f, Width = 10f, Width2 = 10f, benchWidth = 20f
            }, false);
            var hole = new Borehole(new Vector3(5, 5, 0), Borehole.typeOfBorehole.Production,
                new DefaultBoreholeConfig { Angle = 0, Azimuth = 0, Burden = 3, Spacing = 4, Diameter = 0.115f, Stemming = 2.5f, Subdrilling = 1 }, 10f, 0);
            // The hole must be in the terrain's list as well as passed to the form.
            main.getTerrain().BoreholesList.Add(hole);

            using (var info = new BoreholeInfo(main, new List<Borehole> { hole }))
            {
                info.Show();
                pump();
                // One charge row, then the explosive and 80 % of the column typed into the grid, as the user does.
                field<NumericUpDown>(info, "numericUpDownQtyCharge").Value = 1;
                var grid = field<DataGridView>(info, "dataGridViewExplosives");
                // Column 1 takes the explosive name and column 2 the percentage of the column.
                grid[1, 0].Value = "Anfo 0,8";
                grid[2, 0].Value = 80.0;
                pump();
                // The click handler is invoked directly, with a null sender.
                info.GetType().GetMethod("buttonApplySelectedBorehole_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(info, new object[] { null, EventArgs.Empty });
            }
            // The hole carries code 1, and Main holds exactly one rule, with the typed explosive
            // and quantity.
            Assert.Equal(1, hole.ChargeRuleCode);
            var rule = Assert.Single(main.AllChargeRules);
            Assert.Equal(("Anfo 0,8", 80.0), (rule.Explosive.ExplosiveName, rule.Qty));
            // A positive charge shows the rule was applied to the hole, not only stored.
            Assert.True(hole.getCharge > 0);

            using (var info = new BoreholeInfo(main, new List<Borehole> { hole }))
            {
                info.Show();
                pump();
                var grid = field<DataGridView>(info, "dataGridViewExplosives");
                // The reopened grid has one row, loaded from the hole's rule.
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Anfo 0,8", grid[1, 0].Value.ToString());
            }
        }
    }
}
