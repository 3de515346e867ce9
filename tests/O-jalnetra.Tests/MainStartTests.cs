using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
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
            Assert.True(DatabaseInserction.addNewUser(user));
            Assert.True(DatabaseExtraction.hasUserInSystem());

            using (Main main = new Main(DatabaseExtraction.getSystemUser(), ""))
            {
                // Created only by InitializeComponentPart2, and filled by the ribbon's recent-documents job.
                Assert.NotNull(main.itemPanelRecentDocuments);
                Assert.Same(main, Main.GetInstance());
            }
        }
    }
}
