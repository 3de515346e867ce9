/*
 * Builds a dllWeldetixFileServer MainClass from the current project held by Main and writes it to
 * a file with BinaryFormatter. saveFile opens the target file, calls prepareAll to fill the
 * mainClass field, and then serializes that field. mainClass is only assigned inside prepareAll,
 * so prepareAll must run before anything reads it. prepareAll copies bench data, crest and toe
 * points, initial coordinates, terrain vertices, blast information, boreholes with their decks,
 * charge rules with explosive totals and connections with detonator counts. Colors are encoded as
 * nine-digit strings by colorToString.
 */
using dllWeldetixFileServer;
using Microsoft.Xna.Framework;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public class SaveFileToServer
    {
        string projectMainClass = "";
        string blastMainClass = "";
        Main Main;

        BackgroundWorker BackgroundWorkerLoadBlastFromServer;

        MainClass mainClass;
        /// <summary>
        /// Creates a fresh mainClass on each call, so nothing from an earlier call carries over.
        /// Every value is read from Main at call time. getInitialCoordinates is indexed 0 to 2, so
        /// it must return at least three values.
        /// </summary>
        public void prepareAll (Main Main, string projectName, string blastName)
        {
            mainClass = new MainClass();
            // Crest and toe points are converted one by one from XNA vectors to MyVector3. Terrain
            // points come from the triangulation vertex positions, in vertex order.
            mainClass.File = new dllWeldetixFileServer.File
            {
                BenchAltitud = Main.getBenchBottom().Level, BenchAngle = Main.getBenchBottom().Inclination, BenchAzimmuth = Main.getBenchBottom().Azimuth, CrestPoints = Main.getTerrain().CrestAndToe.Crest.Select(x => new MyVector3 { X = x.X, Y = x.Y, Z = x.Z}).ToList(),
                ToePoeints = Main.getTerrain().CrestAndToe.Toe.Select(x => new MyVector3 { X = x.X, Y = x.Y, Z = x.Z}).ToList(), InitialX = Main.getConfiguration().getInitialCoordinates()[0],
                InitialY = Main.getConfiguration().getInitialCoordinates()[1], InitialZ = Main.getConfiguration().getInitialCoordinates()[2],
                TerrainPoints = Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList().Select(x => new MyVector3 { X = x.X, Y = x.Y, Z = x.Z}).ToList()
            };
            mainClass.BlastGeneralInformation = new BlastGeneralInformation { Comments = Main.BlastInformation.Comments, Country = Main.BlastInformation.Country, DateAndTime = Main.BlastInformation.Date,
                DBResponsible = Main.BlastInformation.DbResponsible, Location = Main.BlastInformation.Location, RockDensity = Main.RockProperties.Density, Shotfirer = Main.BlastInformation.Shotfirer, SiteName = Main.BlastInformation.SiteName
            };
            mainClass.BlastPlan = new BlastPlan { AlgorithmVersion = "1.0.0", Name = blastName, OpitVersion = System.Windows.Forms.Application.ProductVersion.ToString() };
            // The boreholes keep the terrain list's order, and the deck loop below relies on this:
            // index i here is the same borehole as index i in the terrain list. The loop calls
            // Decks.Add without creating the list, so each new Boreholes must already have a
            // non-null Decks.
            mainClass.BoreholesList = Main.getTerrain().BoreholesList.Select(x => new Boreholes
            {
                Angle = x.Angle, Azimuth = x.Azimuth, Burden = x.Burden, ChargeRuleId = x.ChargeRuleCode, Comment = x.Comment, Diameter = x.Diameter, Label = x.Label, Number = x.Number, Position = new MyVector3 { X = x.Position.X,
                Y = x.Position.Y, Z = x.Position.Z}, Row = x.LineNumber, Spacing = x.Spacing, Stemming = x.Stemming, Subdrilling = x.Subdrilling, TotalExplosives = x.getCharge,
                Type = x.Type.ToString(), DetonatingTime = x.DetonatingTime, NominalDetonatingTime = x.NominalDetonatingTime, WaterColumn = x.WaterColumn
            }).ToList();

            for(int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
            {
                // Adds one deck per cylindrical charge. Deck j pairs CylindricalChargeList[j],
                // which gives the deck length, with CylindricalVoidList[j], which gives the
                // stemming and the detonator. The void list therefore needs at least as many
                // entries as the charge list. DeckPosition is 1-based, so charge 0 becomes deck 1.
                // A void without a detonator gives a null InholeDetonator, and every deck copies
                // the borehole's FirstBorehole flag.
                for (int j = 0; j < Main.getTerrain().BoreholesList[i].CylindricalChargeList.Count; j++)
                {
                    mainClass.BoreholesList[i].Decks.Add(new Decks
                    {
                        DeckPosition = j + 1, InholeDetonator = Main.getTerrain().BoreholesList[i].CylindricalVoidList[j].Detonator != null ? new dllWeldetixFileServer.Detonator
                        {
                            Color = colorToString(Main.getTerrain().BoreholesList[i].CylindricalVoidList[j].Detonator.Color), Length = Main.getTerrain().BoreholesList[i].CylindricalVoidList[j].Detonator.Length,
                            Name = Main.getTerrain().BoreholesList[i].CylindricalVoidList[j].Detonator.Name, Scatter = Main.getTerrain().BoreholesList[i].CylindricalVoidList[j].Detonator.Scatter, TimeInhole = Main.getTerrain().BoreholesList[i].CylindricalVoidList[j].Detonator.TimeInhole,
                            TimeSurface = Main.getTerrain().BoreholesList[i].CylindricalVoidList[j].Detonator.TimeSurface, Type = Main.getTerrain().BoreholesList[i].CylindricalVoidList[j].Detonator.TypeDetonator.ToString()
                        } : null,
                        IsFirstHole = Main.getTerrain().BoreholesList[i].FirstBorehole, Length = Main.getTerrain().BoreholesList[i].CylindricalChargeList[j].Length, Stemming = Main.getTerrain().BoreholesList[i].CylindricalVoidList[j].Length
                    });
                }
            }
            // The login and password of the system user from DatabaseExtraction are stored in the
            // output.
            mainClass.User = new dllWeldetixFileServer.User { Login = DatabaseExtraction.getSystemUser().Login, Password = DatabaseExtraction.getSystemUser().Password };
            mainClass.UserProject = new UserProject { Name = projectName };
            // CrushFactor, Energy, GasVolume, Preassure, Rbs and Vod are written as fixed numbers
            // rather than taken from the explosive. TotalUsed sums totalExplosive over all
            // ExplosivesAndQuantities1 entries of all boreholes whose explosive name matches. Two
            // rules that share an explosive name therefore report the same total.
            mainClass.ChargeRuleList = Main.AllChargeRules.Select(x => new dllWeldetixFileServer.ChargeRule { Code = x.Code, DeckPosition = x.DeckNumber, Qty = x.Qty, RuleName = x.RuleName, UseMeters = x.Metric, Explosive = new dllWeldetixFileServer.Explosive
            { CrushFactor = 1, Density = x.Explosive.Density, Energy = 2500, GasVolume = 1000, Length = x.Explosive.Length, Name = x.Explosive.ExplosiveName, Preassure = 150, Rbs = 100, Rws = x.Explosive.Rws,
            Type = x.Explosive.TypeExplosive.ToString(), Vod = 3500, Weight = x.Explosive.Weight, Width = x.Explosive.Width, TotalUsed = Main.getTerrain().BoreholesList.Sum(p => p.ExplosivesAndQuantities1.Where(k => k.explosive.ExplosiveName == x.Explosive.ExplosiveName).Select(k => k.totalExplosive).Sum()), Price = x.Explosive.Price },
            }).ToList();
            // Each connection must have a Detonator, because it is read without a null check.
            // TotalUsed counts the in-hole voids, across all boreholes, whose detonator has this
            // name, and adds the connections that use this name and are not Electronic. For
            // example, two such voids and three non-electronic connections give 5. Every
            // connection that shares a detonator name repeats that same total.
            mainClass.ConnectionList = Main.getTerrain().ListConnections.Select(x => new dllWeldetixFileServer.Connection
            {
                Borehole1Number = x.Borehole1.Number, Borehole2Number = x.Borehole2.Number, Detonator = new dllWeldetixFileServer.Detonator
                {
                    Color = colorToString(x.Detonator.Color), Length = x.Detonator.Length, Name = x.Detonator.Name, Scatter = x.Detonator.Scatter, TimeInhole = x.Detonator.TimeInhole, TimeSurface = x.Detonator.TimeSurface,
                    Type = x.Detonator.TypeDetonator.ToString(), TotalUsed = Main.getTerrain().BoreholesList.Select(p => p.CylindricalVoidList.Where(k=>k.Detonator!=null).Where(k=>k.Detonator.Name == x.Detonator.Name).Count()).Sum() + Main.getTerrain().ListConnections.Where(p => p.Detonator.Name == x.Detonator.Name && !p.Detonator.TypeDetonator.Equals(Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)).Count(), Price = x.Detonator.Price
                }
            }).ToList();
        }

        /// <summary>
        /// Pads each channel to three digits and joins R, G and B, so the result is always nine
        /// characters long. For example, R=5, G=120, B=255 gives 005120255. Alpha is dropped.
        /// </summary>
        private string colorToString (Color color)
        {
            return String.Format("{0:000}", color.R) + String.Format("{0:000}", color.G) + String.Format("{0:000}", color.B);
        }
        /// <summary>
        /// FileMode.Create truncates any existing file at address before prepareAll has gathered
        /// any data.
        /// </summary>
        public void saveFile (string address, Main Main, string projectName, string blastName)
        {
            FileStream fileStream = new FileStream(address, FileMode.Create);

            prepareAll(Main, projectName, blastName);

            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // Serializes the whole object graph built by prepareAll. BinaryFormatter needs every
            // type in that graph to be serializable.
            binaryFormatter.Serialize(fileStream, mainClass);

            fileStream.Close();
        }
    }
}
