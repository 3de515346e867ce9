/*
 * Tests the program's cloud-facing pieces: IREDES drill plan import, the Jalberen check that
 * compares designed holes with a gateway's hole list, the detonating cord report, the scheme the
 * Jalberen update requests, and round trips of blasts and seismograph rows through a local server
 * process. The "database" collection and the ProgramData base share database state, and OpenMain
 * registers a user and builds the Main most tests use. Server tests start the process on free
 * ports, wait until it answers, store its address under serverAddress, and kill it in a finally
 * block. Private WebServices fields and handlers are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Jalberen;
using WinFormsGraphicsDevice.MWD_api.Data.Import;
using WinFormsGraphicsDevice.MWD_api.Model;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>The cloud client's own writers, readers and checks.</summary>
    [Collection("database")]
    public class CloudClientTests : ProgramData
    {
        /// <summary>
        /// A two-hole plan must read back as a RootPlan marked Plan, with its holes in file order
        /// and coordinates kept as written; the same content under another extension is refused.
        /// </summary>
        [Fact]
        public void IredesDrillPlanImportsItsHolesAndOtherExtensionsAreRefused()
        {
            // The folder is created first because File.WriteAllText does not create missing
            // folders.
            string plan = Path.Combine(home, "plan.xml");
            Directory.CreateDirectory(home);
            // The second hole's Y is written with a decimal comma, and the test expects that text
            // back unchanged.
            File.WriteAllText(plan,
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                "<DRPPlan xmlns:IR=\"http://www.iredes.org/xml\" DRPPlanVersion=\"1.0\"><IR:PlanId>P7</IR:PlanId><DrillPlan><NumberOfHoles>2</NumberOfHoles>" +
                PlanHole("1", "10.5", "20", "100", "10.5", "20", "85") +
                PlanHole("2", "14", "20,25", "100", "15", "21", "86") +
                "</DrillPlan></DRPPlan>");

            // The tuple holds the success flag, a message (shown by Assert.True on failure) and
            // the parsed object.
            var result = AReadData.ReadDataFromFile(plan);

            Assert.True(result.Item1, result.Item2);
            var root = Assert.IsType<RootPlan>(result.Item3);
            Assert.Equal(PlanOrQual.Plan, root.GetPlanOrQual());
            var holes = root.GetIdrp().GetAllHoles();
            Assert.Equal(new[] { "1", "2" }, holes.Select(h => h.HoleName));
            // holes[1] is hole "2", whose "20,25" passes through as a string rather than being
            // parsed as a number.
            Assert.Equal("20,25", holes[1].StartPoint.IRPointY);
            Assert.Equal("85", holes[0].EndPoint.IRPointZ);

            // The copy has identical content, so the refusal comes from the extension alone.
            string other = Path.ChangeExtension(plan, ".csv");
            File.Copy(plan, other);
            var refused = AReadData.ReadDataFromFile(other);
            Assert.False(refused.Item1);
            Assert.Equal("Format not allowed", refused.Item2);
        }

        /// <summary>
        /// Builds one Hole element whose point values use the IR prefix bound on the plan root;
        /// HoleId and HoleName both get the name, and the type is always Production.
        /// </summary>
        static string PlanHole(string name, string x, string y, string z, string endX, string endY, string endZ) =>
            "<Hole><HoleId>" + name + "</HoleId><HoleName>" + name + "</HoleName>" +
            "<StartPoint><IR:PointX>" + x + "</IR:PointX><IR:PointY>" + y + "</IR:PointY><IR:PointZ>" + z + "</IR:PointZ></StartPoint>" +
            "<EndPoint><IR:PointX>" + endX + "</IR:PointX><IR:PointY>" + endY + "</IR:PointY><IR:PointZ>" + endZ + "</IR:PointZ></EndPoint>" +
            "<TypeOfHole>Production</TypeOfHole></Hole>";

        /// <summary>
        /// Registers user 7 and builds a Main from the system user; callers dispose it with using.
        /// </summary>
        internal static Main OpenMain()
        {
            var user = new Usuario { Id = 7, Login = "cloud.user@mail.example", Name = "Cloud User", OriginalPassword = "cloud-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" };
            DatabaseInserction.addNewUser(user);
            var main = new Main(DatabaseExtraction.getSystemUser(), "");
            // What TriangulationOperations sets up when a surface is made.
            main.setConfiguration(new Configuration(main));
            // The terrain holds the BoreholesList and ListConnections that the tests fill through
            // getTerrain.
            main.setTerrain(new Terrain(main));
            return main;
        }

        /// <summary>
        /// Designed holes 1 to 3 against a gateway list of 1 drilled, 2 deleted and 4 planned: only
        /// hole 1 matches.
        /// </summary>
        [Fact]
        public void JalberenCheckFindsHolesAddedOnTheGatewayAndHolesOnlyInTheDesign()
        {
            using (Main main = OpenMain())
            {
                for (int n = 1; n <= 3; n++)
                {
                    // x = 1 + 4n places the holes at 5, 9 and 13, all at y 5.
                    main.getTerrain().BoreholesList.Add(new Borehole { Number = n, Position = new Vector3(1 + 4 * n, 5, 0) });
                }

                // Hole 1 as designed, hole 2 deleted on the gateway, hole 3 missing there, hole 4 drilled only there.
                string json = "{\"holes\":[" +
                    ServerHole(1, 5, 5, "drilled") + "," + ServerHole(2, 9, 5, "deleted") + "," + ServerHole(4, 17, 5, "planned") + "]}";

                // ReceiveData parses the JSON and fills the form's only grid, which the test reads
                // through its BindingSource.
                using (var check = new JalberenCheckBlastConsistency())
                {
                    check.ReceiveData(json);

                    var grid = check.Controls.OfType<DataGridView>().Single();
                    var issues = ((IEnumerable<object>)((BindingSource)grid.DataSource).List).Cast<auxClassJalberenCheckBlast>().ToList();
                    // Hole 2 counts as absent because the gateway marks it deleted, hole 3 is not
                    // sent at all, and hole 4 exists only on the gateway.
                    Assert.Equal(new[] { 2, 3, 4 }, issues.Select(i => i.number));
                    Assert.Equal("The hole is present on O-PitSurface but is absent on foraware", issues[0].error);
                    Assert.Equal("The hole is present on O-PitSurface but is absent on foraware", issues[1].error);
                    Assert.Equal("The hole is present on foraware but is absent on O-PitSurface", issues[2].error);
                }
            }
        }

        /// <summary>
        /// One connection from a to b carries a cord; the reverse connection has no detonator, and
        /// the report must still list the cord exactly once.
        /// </summary>
        [Fact]
        public void DetonatingCordReportListsTheCordWhenAnotherConnectionHasNoDetonator()
        {
            using (Main main = OpenMain())
            {
                var a = new Borehole { Number = 1, Position = new Vector3(0, 0, 0) };
                var b = new Borehole { Number = 2, Position = new Vector3(5, 0, 0) };
                main.getTerrain().BoreholesList.AddRange(new[] { a, b });
                var cord = new WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator { Name = "Cord 5g", TypeDetonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord, Price = 2 };
                main.getTerrain().ListConnections.Add(new WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Connection(main) { Borehole1 = a, Borehole2 = b, Detonator = cord });
                main.getTerrain().ListConnections.Add(new WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Connection(main) { Borehole1 = b, Borehole2 = a });

                // getDetonatingCord returns JSON text, which is deserialized into
                // PHPDetonatingCord entries.
                var cords = JsonConvert.DeserializeObject<List<PHPDetonatingCord>>(new PhpComunication(main, new WebServices(main)).getDetonatingCord());

                Assert.Equal("Cord 5g", Assert.Single(cords).name);
                // The quantity 5 equals the distance between a at x 0 and b at x 5, checked to
                // three decimals.
                Assert.Equal(5, cords[0].qty, 3);
            }
        }

        /// <summary>Notes the address of each request made to the testing host; the request it hands back finds no server.</summary>
        sealed class TestingHost : IWebRequestCreate
        {
            /// <summary>
            /// Filled in the order Create is called.
            /// </summary>
            public readonly List<Uri> Asked = new List<Uri>();

            /// <summary>
            /// Records the address, then returns a request to loopback port 1, so nothing goes past
            /// this machine.
            /// </summary>
            public WebRequest Create(Uri uri)
            {
                Asked.Add(uri);
                return WebRequest.Create("http://127.0.0.1:1/");
            }
        }

        /// <summary>
        /// Both schemes are routed to the same host, so whichever one executeInServer uses is
        /// recorded; exactly one https request is expected.
        /// </summary>
        [Fact]
        public void JalberenUpdateSendsItsCredentialsToTheTestingHostOverHttps()
        {
            var host = new TestingHost();
            // WebRequest.RegisterPrefix is process-wide, so these prefixes stay registered for the
            // rest of the run.
            WebRequest.RegisterPrefix("http://testing.blastserver.example/", host);
            WebRequest.RegisterPrefix("https://testing.blastserver.example/", host);

            // Only the created request matters here; Single asserts that exactly one was made.
            new Jalberen(null).executeInServer(2);

            Assert.Equal("https", host.Asked.Single().Scheme);
        }

        /// <summary>
        /// Builds one gateway hole object with its status and its number and planned x and y under
        /// "planned".
        /// </summary>
        static string ServerHole(int number, double x, double y, string status) =>
            "{\"status\":\"" + status + "\",\"connectable\":true,\"movable\":false,\"planned\":{\"x\":" + x + ",\"y\":" + y + ",\"holeNumber\":" + number + "}}";

        /// <summary>
        /// Resolved from the test output folder four levels up into the stubs build output.
        /// </summary>
        static readonly string CloudServer = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/CloudServer/bin/Debug/CloudServer.exe"));

        /// <summary>Runs only where the stand-in server is built (dotnet build stubs/CloudServer/CloudServer.csproj).</summary>
        public sealed class CloudServerFactAttribute : FactAttribute
        {
            /// <summary>
            /// When the executable is missing, Skip is set and xUnit reports these tests as skipped
            /// instead of failed.
            /// </summary>
            public CloudServerFactAttribute()
            {
                if (!File.Exists(CloudServer)) Skip = "stubs/CloudServer is not built";
            }
        }

        /// <summary>
        /// Binding port 0 lets the operating system choose a free loopback port; the listener is
        /// stopped so the server process can bind it.
        /// </summary>
        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The stand-in on free ports, its data in folder; address is where it answers over http.</summary>
        internal static Process StartCloudServer(string folder, out string address)
        {
            // This port serves http; the https port comes from a second FreePort call and is not
            // returned.
            int port = FreePort();
            address = "http://127.0.0.1:" + port;
            // Runs the server under mono with its data folder and both ports; standard output is
            // redirected.
            var server = Process.Start(new ProcessStartInfo("mono", "\"" + CloudServer + "\" --data \"" + folder + "\" --https-port " + FreePort() + " --http-port " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            var web = new WebClient();
            // Polls up to 50 times, 200 ms apart (about 10 s); it returns even if the server never
            // answered, so later assertions fail instead.
            for (int i = 0; i < 50; i++)
            {
                try { web.DownloadString(address + "/compatibilityVersions.php"); break; } catch (WebException) { System.Threading.Thread.Sleep(200); }
            }
            return server;
        }

        /// <summary>
        /// A blast with three holes on a 40 by 40 surface is uploaded, a duplicate upload is
        /// refused, and then a download followed by readInfo must restore the same hole numbers and
        /// positions.
        /// </summary>
        [CloudServerFact]
        public void BlastUploadedWithTheWritersComesBackThroughReadInfoWithTheSameHoles()
        {
            var server = StartCloudServer(Path.Combine(home, "server"), out string address);
            try
            {
                var web = new WebClient();
                Assert.Equal("ok", web.DownloadString(address + "/APIProjects.php?p=insert&projectsName=Pit&login=cloud.user@mail.example"));
                // Stores the server's address under serverAddress in the database before the Main
                // below is built.
                DatabaseUpdate.updateConfiguration("serverAddress", 0, address, 0f);

                using (Main main = OpenMain())
                {
                    // Two triangles, (0,1,2) and (1,3,2), cover the four corners of the square.
                    new TriangulationOperations(main).StartTriangulation(
                        new List<Vector3> { new Vector3(0, 0, 0), new Vector3(40, 0, 0), new Vector3(0, 40, 0), new Vector3(40, 40, 0) },
                        new List<int> { 0, 1, 2, 1, 3, 2 }, new List<double> { 0, 0, 0 });
                    var config = DatabaseExtraction.getDefaultBoreholesConfig(main);
                    foreach (var at in new[] { new Vector3(10, 10, 0), new Vector3(15, 10, 0), new Vector3(20, 12, 0) })
                    {
                        main.getTerrain().BoreholesList.Add(new Borehole(at, Borehole.typeOfBorehole.Production, config));
                    }
                    // Anonymous types compare by value, so the final Assert.Equal checks each
                    // number and position pairwise and in order.
                    var sent = main.getTerrain().BoreholesList.Select(b => new { b.Number, b.Position }).ToList();

                    var services = new WebServices(main);
                    var project = new WebProject { Name = "Pit", Owner = "cloud.user@mail.example" };
                    // The server's reply is stored in services.resultCreateBlast.
                    new PhpComunication(main, services).uploadBlastForServer("North 1", project, false, "[]", main.getPrintOptions());
                    Assert.Equal("ok", services.resultCreateBlast);

                    // The server refuses a second blast of that name and the client passes its answer on.
                    new PhpComunication(main, services).uploadBlastForServer("North 1", project, false, "[]", main.getPrintOptions());
                    Assert.Equal("This blast already exists in this project...", services.resultCreateBlast);

                    // Clearing first means any holes present after readInfo can only come from the
                    // download.
                    main.getTerrain().BoreholesList.Clear();
                    var download = new PhpComunication(main, services);
                    download.loadBlastFromServer(project, "North 1", "cloud.user@mail.example");
                    Assert.Equal("ok", services.resultLoadBlastFromServer);
                    // The four points are the four surface corners sent with the blast.
                    Assert.Equal(4, download.PointsTerrain.Count);
                    // readInfo turns the downloaded data back into holes on the terrain.
                    download.readInfo();

                    Assert.Equal(sent, main.getTerrain().BoreholesList.Select(b => new { b.Number, b.Position }).ToList());
                }
            }
            finally
            {
                // Killing the process in finally keeps it from outliving a failed assertion.
                server.Kill();
            }
        }

        [CloudServerFact]
        public void SeismographRowsSentToTheServerComeBackOnTheReload()
        {
            // Rows are uploaded through the private upload handler, then read back through the
            // private reload handler, in the same order and with the same values.
            var server = StartCloudServer(Path.Combine(home, "server"), out string address);
            try
            {
                var web = new WebClient();
                Assert.Equal("ok", web.DownloadString(address + "/APIProjects.php?p=insert&projectsName=Pit&login=cloud.user@mail.example"));
                // The ServerId of the first listed project identifies where the rows are stored.
                int id = (int)JArray.Parse(web.DownloadString(address + "/APIProjects.php?p=listall&login=cloud.user@mail.example"))[0]["ServerId"];
                DatabaseUpdate.updateConfiguration("serverAddress", 0, address, 0f);
                using (Main main = OpenMain())
                {
                    var services = new WebServices(main);
                    // set, get and run reach WebServices' private members; run calls a DoWork
                    // handler directly on this thread with a null sender and null arguments, so
                    // its results are ready as soon as it returns.
                    void set(string name, object value) => typeof(WebServices).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(services, value);
                    object get(string name) => typeof(WebServices).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(services);
                    void run(string worker) => typeof(WebServices).GetMethod(worker, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(services, new object[] { null, null });

                    // What setSeismographData hands its worker for "Update information on server": the rows kept.
                    set("tempWebProject", new WebProject { Name = "Pit", Owner = "cloud.user@mail.example", ServerId = id });
                    set("json", JsonConvert.SerializeObject(new[] { new vibrationData { labelName = "S1", sum = 2.5 }, new vibrationData { labelName = "S2", sum = 4 } }));
                    // Sends the json rows for tempWebProject.
                    run("BackgroundWorkersetSeismographData_DoWork");
                    Assert.Equal("ok", get("resultUploadVibrationData"));

                    // "Reload from server".
                    run("BackgroundWorkergetSeismographData_DoWork");
                    // The reload reports its status through the same resultUploadVibrationData
                    // field.
                    Assert.Equal("ok", get("resultUploadVibrationData"));
                    // The vibrationData field holds the rows read back from the server.
                    var rows = (List<vibrationData>)get("vibrationData");
                    Assert.Equal(new[] { "S1", "S2" }, rows.Select(x => x.labelName));
                    Assert.Equal(new[] { 2.5, 4 }, rows.Select(x => x.sum));
                }
            }
            finally
            {
                server.Kill();
            }
        }
    }
}
