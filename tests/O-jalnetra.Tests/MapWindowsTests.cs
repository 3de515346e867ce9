using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Controles;
using Xunit;

namespace OJalnetra.Tests
{
    [Collection("database")]
    public class MapWindowsTests : ProgramData
    {
        static Control[] All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))).ToArray();

        [Fact]
        public void WindowsThatHoldAMapOpenWithoutTheBrowser()
        {
            var user = new Usuario { Id = 7, Login = "cloud.user@mail.example", Name = "Cloud User", OriginalPassword = "cloud-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" };
            DatabaseInserction.addNewUser(user);
            using (Main main = new Main(DatabaseExtraction.getSystemUser(), ""))
            using (var zone = new SafetyZone(main))
            using (var dashboard = new WinFormsGraphicsDevice.Melbemex.MelbemexDash(main, new WinFormsGraphicsDevice.Melbemex.circularProgressMelbemex(main)))
            {
                foreach (Control window in new Control[] { zone, dashboard })
                {
                    Control[] controls = All(window);
                    Assert.Contains(controls, x => x is Calvobex.GoogleMap.Map);
                    Assert.Contains(controls, x => x is Button || x is DevComponents.DotNetBar.ButtonX);
                }
            }
        }
    }
}
