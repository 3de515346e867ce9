/*
 * Opens three windows that hold a map, each either as a form or hosted in a new one. After a
 * second of message pumping, each must contain a map control and a button somewhere in its control
 * tree. An imported reading is then handed to the seismograph upload window, and it must appear as
 * a new last row of that window's only grid.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using Xunit;

namespace OJalnetra.Tests
{
    [Collection("database")]
    public class MapWindowsTests : ProgramData
    {
        /// <summary>
        /// Flattens a control tree depth-first, each child followed by all its descendants, and
        /// leaves out the root itself.
        /// </summary>
        static Control[] All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))).ToArray();

        [Fact]
        public void WindowsThatHoldAMapOpenWithoutTheBrowser()
        {
            var user = new Usuario { Id = 7, Login = "cloud.user@mail.example", Name = "Cloud User", OriginalPassword = "cloud-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" };
            DatabaseInserction.addNewUser(user);
            using (Main main = new Main(DatabaseExtraction.getSystemUser(), ""))
            using (var zone = new SafetyZone(main))
            using (var dashboard = new WinFormsGraphicsDevice.Melbemex.MelbemexDash(main, new WinFormsGraphicsDevice.Melbemex.circularProgressMelbemex(main)))
            using (var seismographs = new uploadSeismographData(main, new WinFormsGraphicsDevice.Class.WebServices.WebProject { ServerId = 3, Name = "Pit", Owner = user.Login }))
            {
                // A form is shown directly, while a plain control is first placed in a new Form so
                // that it has a window to appear in.
                foreach (Control window in new Control[] { zone, dashboard, seismographs })
                {
                    (window as Form ?? new Form { Controls = { window } }).Show();
                    // Pumps messages for one second so that controls created while loading exist
                    // before the tree is searched.
                    for (var until = System.DateTime.Now.AddSeconds(1); System.DateTime.Now < until;) Application.DoEvents();
                    Control[] controls = All(window);
                    Assert.Contains(controls, x => x is Calvobex.GoogleMap.Map);
                    Assert.Contains(controls, x => x is Button || x is DevComponents.DotNetBar.ButtonX);
                }

                // The rows an import hands over are added below those the server sent, if any, in the grid.
                var grid = All(seismographs).OfType<DataGridView>().Single();
                // The count is taken first because rows sent by the server may already be present.
                int before = grid.Rows.Count;
                seismographs.prepareDataUpload(new List<vibrationData> { new vibrationData { labelName = "S1", latitude = 38.7, longitude = -9.1, sum = 4.2 } });
                Assert.Equal(before + 1, grid.Rows.Count);
                Assert.Equal("S1", grid.Rows[before].Cells["Label"].Value);
            }
        }
    }
}
