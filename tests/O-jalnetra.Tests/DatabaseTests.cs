// Runs the program's Database classes against a fresh database.sdf made from the shipped schema
// in a temporary folder.
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using Xunit;

namespace OJalnetra.Tests
{
    [Collection("database")]
    public class DatabaseTests : ProgramData
    {
        /// <summary>
        /// Opens its own connection to database.sdf in home's O-jalnetra folder and counts the rows
        /// of DatabaseCommands, which the seed test treats as the number of preparation steps
        /// recorded. The using block closes the connection on each call, so no handle stays open
        /// between the counts.
        /// </summary>
        int recordedSteps()
        {
            using (var connection = new SqlCeConnection("Data Source = " + Path.Combine(home, "O-jalnetra", "database.sdf")))
            {
                connection.Open();
                return Convert.ToInt32(new SqlCeCommand("select count(*) from DatabaseCommands", connection).ExecuteScalar());
            }
        }

        /// <summary>
        /// Calling prepareDatabase a second time must leave the count at 48 and keep exactly one
        /// ConfirmLengthBoreholes row, so steps already recorded are not replayed into duplicate
        /// data.
        /// </summary>
        [Fact]
        public void SeedStepsRunOnceOnANewFileAndNotAgain()
        {
            Assert.Equal(48, recordedSteps());
            // Four explosives without a charge rule and a single attenuation law named Best Fit
            // are what the seed steps leave in the file.
            Assert.Equal(4, DatabaseExtraction.getExplosivesWithoutChargeRule().Count);
            Assert.Equal("Best Fit", DatabaseExtraction.getAttenuationLaws(null).Single().Name);

            DatabaseCommands.prepareDatabase();

            Assert.Equal(48, recordedSteps());
            Assert.Single(DatabaseExtraction.getAllConfigurations(), x => x.configName == "ConfirmLengthBoreholes");
        }

        [Fact]
        public void UpdateConfigurationReplacesTheRowWhateverTheCase()
        {
            // The first call stores a string under the lower-case name. The second uses another
            // case and passes no string, yet it must replace that row: the result is one row with
            // intValue 7 and stringValue "", not the earlier "abc".
            DatabaseUpdate.updateConfiguration("shareCode", 0, "abc");
            DatabaseUpdate.updateConfiguration("ShareCode", 7);

            // Names are lowered before matching so both spellings count, and Assert.Single fails
            // if the two calls left two rows.
            DatabaseDefaultConfiguration stored = Assert.Single(DatabaseExtraction.getAllConfigurations(), x => x.configName.ToLower() == "sharecode");
            Assert.Equal(7, stored.intValue);
            Assert.Equal("", stored.stringValue);
        }

        [Fact]
        public void CatalogueKeepsADetonatorAndAnExplosive()
        {
            // The colour is compared as one value after the round trip, so all three channels must
            // survive storage.
            var connector = new Detonator { TypeDetonator = Detonator.typeOfDetonator.SurfaceConnector, TimeSurface = 42, Length = 6, Color = new Color(255, 165, 0), Name = "SC 42", Price = 90, Descount = 10 };
            Assert.True(DatabaseInserction.tryInsertNewDetonator(connector));
            Assert.True(DatabaseInserction.tryInsertNewExplosive(new Explosives { TypeExplosive = Explosives.typeOfExplosive.cartridge, ExplosiveName = "Gel 32", Density = 1.15, Length = 0.5, Weight = 0.5, Width = 0.032, Price = 4, Rws = 90, VoD = 5000, EffectiveEnergy = 3000 }));

            Detonator detonator = DatabaseExtraction.getDetonators().Single(x => x.Name == "SC 42");
            Assert.Equal(42, detonator.TimeSurface);
            Assert.Equal(connector.Price, detonator.Price, 3); // stored undiscounted, discounted again on reading
            Assert.Equal(new Color(255, 165, 0), detonator.Color);
            Explosives explosive = DatabaseExtraction.getExplosives().Single(x => x.ExplosiveName == "Gel 32");
            Assert.Equal(Explosives.typeOfExplosive.cartridge, explosive.TypeExplosive);
            Assert.Equal(1.15, explosive.Density, 3);
        }

        [Fact]
        public void ReopenedDocumentMovesToTheTopOnce()
        {
            // Reopening "a" with a later hour must put it first without adding a second row, which
            // gives the order a, b.
            DatabaseInserction.tryInsertRecentDocument(new RecentDocuments { fileName = "a", fileAddress = "/designs/a.opit", fileDate = "01/01/2026", fileHour = "10:00" }, null);
            DatabaseInserction.tryInsertRecentDocument(new RecentDocuments { fileName = "b", fileAddress = "/designs/b.opit", fileDate = "01/01/2026", fileHour = "10:01" }, null);
            DatabaseInserction.tryInsertRecentDocument(new RecentDocuments { fileName = "a", fileAddress = "/designs/a.opit", fileDate = "01/01/2026", fileHour = "10:02" }, null);

            Assert.Equal(new[] { "a", "b" }, DatabaseExtraction.getAllRecentDocuments().Select(x => x.fileName));
        }
    }
}
