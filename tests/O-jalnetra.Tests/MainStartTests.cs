/*
 * Opens the main window the way start-up does, for the user stored in the database, and checks
 * what its constructor sets up. The second test first uses one window to build a default bench
 * terrain, add two holes and serialize the design to a file. It then opens a new window with that
 * file's path, shows it, and pumps messages until the title names the file. This checks that the
 * design is opened only once the window is running.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Controles.Import;
using Xunit;

namespace OJalnetra.Tests
{
    [Collection("database")]
    public class MainStartTests : ProgramData
    {
        [Fact]
        public void MainOpensForTheStoredUserAsTheSplashScreenDoes()
        {
            var user = new Usuario { Id = 7, Login = "cloud.user@mail.example", Name = "Cloud User", OriginalPassword = "cloud-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" };
            // addNewUser must report success and hasUserInSystem must then find the user, because
            // getSystemUser supplies the constructor's first argument.
            Assert.True(DatabaseInserction.addNewUser(user));
            Assert.True(DatabaseExtraction.hasUserInSystem());

            using (Main main = new Main(DatabaseExtraction.getSystemUser(), ""))
            {
                // Created only by InitializeComponentPart2, and filled by the ribbon's recent-documents job.
                Assert.NotNull(main.itemPanelRecentDocuments);
                // Constructing a Main makes it the instance that GetInstance returns.
                Assert.Same(main, Main.GetInstance());
            }
        }

        [Fact]
        public void DesignPassedOnTheCommandLineOpensOnceTheWindowHasLoaded()
        {
            var user = new Usuario { Id = 7, Login = "cloud.user@mail.example", Name = "Cloud User", OriginalPassword = "cloud-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" };
            DatabaseInserction.addNewUser(user);
            // The instructions are not asked for, so the load runs through without a dialog.
            DatabaseUpdate.updateConfiguration("showStepByStep", 1);
            string file = Path.Combine(home, "bench7.opit");
            using (Main designer = new Main(DatabaseExtraction.getSystemUser(), ""))
            {
                DefaultTerrain.startTriangulationUsingDefault(designer, new DefaultTerrainProperties
                {
                    startPoint = new List<double> { 0, 0, 0 }, model = 5, altitud = 10, altitud2 = 10, Angle = 5f, Angle2 = 5f,
                    azimuth = -90, Height = 50, widtchToe = 10f, Width = 10f, Width2 = 10f, benchWidth = 20f
                }, false);
                // The terrain's worker ends on the window's thread and sets the bench bottom that a save records.
                for (var until = System.DateTime.Now.AddSeconds(30); designer.getBenchBottom() == null && System.DateTime.Now < until; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();
                var config = DatabaseExtraction.getDefaultBoreholesConfig(designer);
                // Two holes 4 m apart along X, and the reopened design must hold exactly these
                // two.
                for (int i = 0; i < 2; i++)
                    designer.getTerrain().BoreholesList.Add(new Borehole(new Vector3(4 * i, 0, 0), Borehole.typeOfBorehole.Production, config, 12f, 0));
                // The design is written with BinaryFormatter into the file whose path the second
                // window receives in its constructor.
                using (var stream = new FileStream(file, FileMode.Create))
                    new BinaryFormatter().Serialize(stream, new saveFiles(designer, false));
            }

            using (Main main = new Main(DatabaseExtraction.getSystemUser(), file))
            {
                main.Show();
                for (var until = System.DateTime.Now.AddSeconds(30); main.TitleFile != "bench7" && System.DateTime.Now < until; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();
                // The title is the file name without its .opit extension.
                Assert.Equal("bench7", main.TitleFile);
                Assert.Equal(2, main.getTerrain().BoreholesList.Count);
            }
        }
    }
}
