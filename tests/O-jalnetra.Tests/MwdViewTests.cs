/*
 * Drives the MWD view through reflection. An IREDES quality report is read, and its holes are
 * placed on the terrain and handed to the view model. Two MWD logs are then loaded, one whose hole
 * id matches a quality hole and one that matches none. The grid must show that join, and opening
 * the view again must go straight to the chart of the joined hole.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Charts;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles.Garvobex;
using WinFormsGraphicsDevice.MWD_api.Data.Import;
using WinFormsGraphicsDevice.MWD_api.Model;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>MWDView opens on the quality holes an IREDES MWD log was joined to.</summary>
    [Collection("database")]
    public class MwdViewTests : ProgramData
    {
        /// <summary>
        /// Invokes a member of any visibility by name, or reads the field of that name when no
        /// method has it; a name that is neither throws.
        /// </summary>
        static object member(object owner, string name, params object[] arguments)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var method = owner.GetType().GetMethod(name, all);
            return method != null ? method.Invoke(owner, arguments) : owner.GetType().GetField(name, all).GetValue(owner);
        }

        string write(string name, string body) { File.WriteAllText(Path.Combine(home, name), "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + body); return Path.Combine(home, name); }

        /// <summary>
        /// Start and end share X and Y while Z falls from 100 to 88, so each hole is vertical and
        /// 12 m long.
        /// </summary>
        static string qualityHole(string id, string x) => "<HoleQualityData><Hole><HoleId>" + id + "</HoleId>" +
            "<StartPoint><IR:PointX>" + x + "</IR:PointX><IR:PointY>20</IR:PointY><IR:PointZ>100</IR:PointZ></StartPoint>" +
            "<EndPoint><IR:PointX>" + x + "</IR:PointX><IR:PointY>20</IR:PointY><IR:PointZ>88</IR:PointZ></EndPoint></Hole></HoleQualityData>";

        /// <summary>
        /// Each Samples element is one sample, with its values in the order of the PR and FP
        /// parameters. Sample i sits at depth i + 1.5, so three samples give depths 1.5, 2.5 and
        /// 3.5.
        /// </summary>
        static string mwdLog(string holeId, params string[] samples) =>
            "<DRMWD xmlns:IR=\"http://www.iredes.org/xml\"><MWDholeId>" + holeId + "</MWDholeId><CompactMWDdata><MWDparams>" +
            "<Parameter Unit=\"m/min\" Full=\"PenetrRate\">PR</Parameter><Parameter Unit=\"Bar\" Full=\"FeedPressure\">FP</Parameter></MWDparams>" +
            string.Concat(samples.Select((s, i) => "<Samples TimeTag=\"2026-03-0" + (i + 1) + "T10:00:00\" DepthTag=\"" + (i + 1) + ".5\">" + s + "</Samples>")) +
            "</CompactMWDdata></DRMWD>";

        [Fact]
        public void MwdLogJoinedToQualityHolesOpensTheViewOnItsParametersAndSamples()
        {
            Directory.CreateDirectory(home);
            Assert.True(DatabaseInserction.addNewUser(new Usuario { Id = 7, Login = "mwd.user@mail.example", Name = "Mwd User", OriginalPassword = "mwd-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" }));
            using (Main main = new Main(DatabaseExtraction.getSystemUser(), ""))
            {
                main.setConfiguration(new Configuration(main));
                main.setTerrain(new Terrain(main));
                // the quality report, read and put in the terrain as ImportIRedes does
                var quality = (RootQual)AReadData.ReadDataFromFile(write("quality.xml", "<DRPQual xmlns:IR=\"http://www.iredes.org/xml\"><DrillQuality>" +
                    qualityHole("1", "10") + qualityHole("2", "14") + "</DrillQuality></DRPQual>")).Item3;
                // Each hole is numbered by its HoleId and keeps the parsed hole, so log hole id 1
                // can be joined to hole Number 1.
                var holes = quality.GetIdrp().GetAllHoles().Select(x => new Borehole(new Vector3(float.Parse(x.StartPoint.IRPointX), 20, 100), Borehole.typeOfBorehole.Production, main.ConfigBoreholes, 12f, 0)
                    { Number = int.Parse(x.HoleId), Label = "", GlobalId = "G" + x.HoleId, GarvobexHoleData = x }).ToList();
                main.getTerrain().BoreholesList.AddRange(holes);
                main.IRedesControlViewModel.ReceiveHoleData(holes, PlanOrQual.Qual);

                // the ribbon's MWD button, then the log picked in its file grid (what buttonOk_Click does after the dialog)
                member(main, "buttonItemMWDData_Click", null, EventArgs.Empty);
                MWDView view = main.MWDView;
                ((List<string>)member(view, "allFiles")).AddRange(new[] { write("mwd1.xml", mwdLog("1", "1.2 150", "1.6 140", "0.8 160")), write("mwd9.xml", mwdLog("9", "1 1", "2 2")) });
                member(view, "readFiles");
                var grid = (DataGridView)member(view, "dataGridViewData");
                // The wait ends when the grid becomes enabled or after 20 seconds, since reading
                // the files is expected to enable it again when done.
                for (var until = DateTime.Now.AddSeconds(20); !grid.Enabled && DateTime.Now < until;) Application.DoEvents();
                Assert.Equal(new object[] { "Number: 1", "No hole associated" }, grid.Rows.Cast<DataGridViewRow>().Select(x => x.Cells[2].Value));
                view.Close();

                // opened again, the view goes straight to the chart of the joined hole's samples
                member(main, "buttonItemMWDData_Click", null, EventArgs.Empty);
                view = main.MWDView;
                Assert.True(view.Visible);
                Assert.Equal(1, ((TabControl)member(view, "tabControl1")).SelectedIndex);
                var parameters = (ComboBox)member(view, "comboBoxParameters");
                // Parameters are listed by their full names, with FeedPressure first even though
                // the log declares PR first.
                Assert.Equal(new[] { "FeedPressure", "PenetrRate" }, parameters.Items.Cast<string>());
                // the depth chart plots the first parameter's samples, none of them outside the 1.5 sd band
                var chart = (ChartXy)((ChartControl)member(view, "chartControl1")).ChartPanel.ChartContainers[0];
                // Series 2 holds the plotted samples. FeedPressure 150, 140, 160 has a mean of 150
                // and a standard deviation of at most 10, so 1.5 sd is at least 12.2. Both 140 and
                // 160 therefore stay inside the band, which leaves series 3 empty.
                Assert.Equal(new[] { 1.5, 2.5, 3.5 }, chart.ChartSeries[2].SeriesPoints.Select(x => (double)x.ValueX));
                Assert.Equal(new[] { 150.0, 140, 160 }, chart.ChartSeries[2].SeriesPoints.Select(x => (double)x.ValueY[0]));
                Assert.Empty(chart.ChartSeries[3].SeriesPoints);
                // The mean, 150, shown with three decimals and the Bar unit.
                Assert.Equal("150.000 Bar", ((Label)member(view, "labelAverage")).Text);
                view.Close();
            }
        }
    }
}
