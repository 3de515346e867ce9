/*
 * Loads a version 1.0.2 save file from Main.SaveFilesOpenFile into the main form and its terrain.
 * The terrain's boreholes, connections, charge rules and crest and toe lists are first replaced
 * with empty lists. The file's detonators and explosives are then merged into the global
 * catalogues, and any clashing name gets a "(n)" suffix, with each original-to-new name recorded.
 * Those records are used to rewrite the names in charge rules, boreholes and connections before
 * they are rebuilt and linked. If any step throws, loading stops, drawing is switched back on and
 * an error box is shown.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        #region bestanden inlezen versie 1.0.2
        private void load_1_0_2()
        {
            try
            {
                // Drawing stays off while the lists are swapped out; within this method it is set
                // back to true only in the catch block.
                Main.canIBeDrawed = false;
                #region declarations
                // New lists replace the old ones, so the loaded project never mixes with what was
                // open before.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();

                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();

                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                #endregion


                var openFile = Main.SaveFilesOpenFile;
                // These hold one original-to-stored name pair for each detonator or explosive
                // added from the file, and later loops use them to follow the renames.
                List<replacedName> detonatorNameList = new List<replacedName>();
                List<replacedName> explosiveNameList = new List<replacedName>();

                for (int i = 0; i < openFile.Detonators.Count; i++) 
                {
                    // The progress bar moves through fixed bands: detonators 0–20, explosives
                    // 20–40, charge rules 40–60, boreholes 60–80, connections 80–90. Integer
                    // division makes i=3 of 7 give 60/7 = 8, and an empty list skips its loop, so
                    // the count is never zero here.
                    Main.getProgressBarItem().Value = 20 * i / openFile.Detonators.Count;

                    var detonator = openFile.Detonators[i];

                    // A detonator is added only when no catalogue entry matches it on every
                    // compared field. An exact match is not added and not recorded, so later
                    // lookups by its name find the existing entry.
                    if (!Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Color == detonator.Color && x.Length == detonator.Length && x.Name == detonator.Name && x.Scatter == detonator.Scatter && x.TimeInhole == detonator.TimeInhole && x.TimeSurface == detonator.TimeSurface && x.TypeDetonator == detonator.TypeDetonator))
                    {
                        bool namechange = true;
                        int number = 2;
                        string originalName = detonator.Name;
                        // For example, if the catalogue holds "X" and "X(2)", the first pass
                        // renames the detonator to "X(2)" and the second to "X(3)". The third pass
                        // finds no clash and stops.
                        while (namechange)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                            {
                                detonator.Name = originalName + "(" + number.ToString() + ")";
                                number = number + 1;
                            }
                            else
                            {
                                namechange = false;
                            }
                        }

                        // A pair is recorded even when the name did not change, and then both
                        // names are the same.
                        detonatorNameList.Add(new replacedName()
                        {
                            originalName = originalName,
                            replaced = detonator.Name
                        });

                        Main.AllDetonators.Add(detonator);
                    }


                }

                for (int i = 0; i < openFile.Explosives.Count; i++)           //leest alle Explosives
                {
                    Main.getProgressBarItem().Value = 20 + 20 * i / openFile.Explosives.Count;

                    var explosive = openFile.Explosives[i];

                    // Numeric fields count as equal within 0.001, so values that differ only by
                    // rounding still match an existing explosive; type and name must match
                    // exactly.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - explosive.Density)<0.001 && Math.Abs(x.Length - explosive.Length) < 0.001 && Math.Abs(x.Weight - explosive.Weight) < 0.001 && Math.Abs(x.Width - explosive.Width)< 0.001 && x.TypeExplosive == explosive.TypeExplosive && x.ExplosiveName == explosive.ExplosiveName))
                    {
                        bool namechange = true;
                        int number = 2;
                        string originalName = explosive.ExplosiveName;
                        while (namechange)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.ExplosiveName))
                            {
                                explosive.ExplosiveName = originalName + "(" + number.ToString() + ")";
                                number = number + 1;
                            }
                            else
                            {
                                namechange = false;
                            }
                        }

                        explosiveNameList.Add(new replacedName()
                        {
                            originalName = originalName,
                            replaced = explosive.ExplosiveName
                        });


                        Main.AllExplosives.Add(explosive);
                    }


                }

                for (int i = 0; i < openFile.ChargeRules.Count; i++)          //leest alle chargenRules
                {
                    Main.getProgressBarItem().Value = 40 + 20 * i / openFile.ChargeRules.Count;
                    // If the charge rule's explosive was stored under a new name, that name is
                    // written onto the charge rule's explosive object, and the first recorded pair
                    // for the original name wins.
                    if (explosiveNameList.Any(x => x.originalName == openFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var replacedExplosive = openFile.ChargeRules[i].Explosive;
                        var replaced = explosiveNameList.First(x => x.originalName == openFile.ChargeRules[i].Explosive.ExplosiveName);
                        replacedExplosive.ExplosiveName = replaced.replaced;
                    }

                }

                // The file's charge rule list becomes the global list as it is, replacing the
                // empty list made above. It must be set before the borehole loop, which calculates
                // charges from it.
                Main.AllChargeRules = openFile.ChargeRules;

                for (int i = 0; i < openFile.Boreholes.Count; i++)            //leest alle boorgaten
                {
                    Main.getProgressBarItem().Value = 60 + 20 * i / openFile.Boreholes.Count;
                    // The constructor receives only the geometry values, and the remaining fields
                    // are copied onto the new borehole afterwards.
                    var borehole = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = openFile.Boreholes[i].Angle,
                        Azimuth = openFile.Boreholes[i].Azimuth,
                        Diameter = openFile.Boreholes[i].Diameter,
                        Stemming = openFile.Boreholes[i].Stemming,
                        Subdrilling = openFile.Boreholes[i].Subdrilling
                    });

                    borehole.Label = openFile.Boreholes[i].Label;
                    borehole.Comment = openFile.Boreholes[i].Comment;
                    borehole.Position = openFile.Boreholes[i].Position;
                    borehole.CylindricalChargeList = openFile.Boreholes[i].CylindricalCharge1;
                    borehole.CylindricalVoidList = openFile.Boreholes[i].CylindricalVoid1;
                    borehole.FirstBorehole = openFile.Boreholes[i].First;
                    borehole.Number = openFile.Boreholes[i].Number;
                    borehole.LineNumber = openFile.Boreholes[i].LineNumber;
                    borehole.ChargeRuleCode = openFile.Boreholes[i].ChargeRule;
                    borehole.Type = openFile.Boreholes[i].Type;

                    // An empty name means the borehole has no in-hole detonator. Otherwise the
                    // name is first mapped to its new form and then looked up; if the catalogue
                    // has no such name, InholeDetonator is left unset.
                    if (openFile.Boreholes[i].DetonatorName != "")
                    {
                        if (detonatorNameList.Any(x => x.originalName == openFile.Boreholes[i].DetonatorName))
                        {
                            var replacedDetonator = openFile.Boreholes[i];
                            var replaced = detonatorNameList.First(x => x.originalName == openFile.Boreholes[i].DetonatorName);
                            replacedDetonator.DetonatorName = replaced.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == openFile.Boreholes[i].DetonatorName))
                        {
                            borehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == openFile.Boreholes[i].DetonatorName);
                        }
                    }
                    Main.getTerrain().BoreholesList.Add(borehole);

                    // The length is applied after the borehole is in the list. The charge cylinder
                    // is then worked out from its ChargeRuleCode against AllChargeRules.
                    Main.getTerrain().BoreholesList.Last().updateLength(openFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);

                }


                for (int i = 0; i < openFile.Connections.Count; i++)         //leest alle connecties
                {
                    // This band uses 10 instead of 20, so the bar reaches at most 90.
                    Main.getProgressBarItem().Value = 80 + 10 * i / openFile.Connections.Count;

                    if (detonatorNameList.Any(x => x.originalName == openFile.Connections[i].DetonatorName))
                    {
                        var replacedDetonator = openFile.Connections[i];
                        var replaced = detonatorNameList.First(x => x.originalName == openFile.Connections[i].DetonatorName);
                        replacedDetonator.DetonatorName = replaced.replaced;
                    }

                    // Both ends are found by borehole Number, so boreholes must be loaded first.
                    // First throws if a number or the detonator name is missing, and that ends the
                    // load in the catch block.
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == openFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == openFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x=>x.Name==openFile.Connections[i].DetonatorName)
                    };

                    Main.getTerrain().ListConnections.Add(connection);
                    // update runs only after the connection has its boreholes and detonator.
                    Main.getTerrain().ListConnections.Last().update();
                }





                // Each crest point is stored twice: as a raw Vector3 and as a 0.1-radius sphere in
                // the crest colour. Toe points are handled the same way below with the toe colour.
                for (int i = 0; i < openFile.Crest.Count; i++)          //bladcrests
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(openFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(openFile.Crest[i]);
                }
                for (int i = 0; i < openFile.Toe.Count; i++)            //bladtoe
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(openFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(openFile.Toe[i]);
                }

                // RockProperties and BlastInformation are assigned only after afterOpenFile
                // returns, so during that call they still hold their earlier values.
                Main.afterOpenFile();
                Main.RockProperties = openFile.RockProperties;
                Main.BlastInformation = openFile.BlastInformation;
            }
            catch (Exception ex)
            {
                // Whatever was already loaded before the exception stays in place, and only
                // drawing is turned back on.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            
        }
        #endregion
    }
}
