/*
 * Checks that computing isolines for a timed design yields one level per whole interval of firing
 * time, leaving out zero. A user is stored, the main window is opened for them, fifteen timed
 * holes are placed on its terrain and every isoline is calculated.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>The firing-time isoline levels of a timed design.</summary>
    [Collection("database")]
    public class IsolineLevelsTests : ProgramData
    {
        [Fact]
        public void TimedDesignGetsOneIsolinePerIntervalAboveZero()
        {
            DatabaseInserction.addNewUser(new Usuario { Id = 7, Login = "iso.user@mail.example", Name = "Iso User", OriginalPassword = "iso-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" });
            using (Main main = new Main(DatabaseExtraction.getSystemUser(), ""))
            {
                // A terrain is only built when the opened window does not already have one.
                if (main.getTerrain() == null) main.setTerrain(new Terrain(main));
                // With times running from 0 to 15 × 14 = 210 ms, an interval of 100 gives the
                // levels 100 and 200, and 300 lies past the latest time.
                main.IsolineInterval = 100;
                // 15 holes in three rows of five, timed 0, 15 ... 210 ms.
                var config = DatabaseExtraction.getDefaultBoreholesConfig(main);
                for (int i = 0; i < 15; i++)
                    main.getTerrain().BoreholesList.Add(new Borehole(new Vector3(4 * (i % 5), 4 * (i / 5), 0), Borehole.typeOfBorehole.Production, config, 10f, 0) { DetonatingTime = 15 * i });

                main.IsolineAuxClass.CalculateAll();

                Assert.Equal(new double[] { 100, 200 }, main.getTerrain().Isolines.Select(x => x.Valor));
            }
        }
    }
}
