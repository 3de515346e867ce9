/*
 * Rebuilds the drawing held by Main from the save file already opened into Main.SaveFilesOpenFile,
 * replacing the terrain's boreholes, connections, charge rules and crest and toe points. Saved
 * detonators and explosives are merged into Main's global lists; an entry whose name clashes with
 * a different existing entry is added under a numbered name. Each merged entry is also recorded as
 * an original-to-new name pair. Later stages use these pairs to rewrite the names stored in charge
 * rules, boreholes and connections before looking them up, so the stages must run in this order.
 * The progress bar moves from 0 to 90 across the stages, and any exception stops the load and
 * shows an error message.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Linq;
using DevComponents.DotNetBar;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Win32;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Properties;
#pragma warning disable CA1416 // Validate platform compatibility
#pragma warning disable IDE0028 // Simplify collection initialization
#pragma warning disable IDE1006 // Naming Styles

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        private void load_1_0_1()
        {
            try
            {
                // Drawing is switched off and every terrain collection is replaced with an empty
                // list, so the file's contents replace the current scene rather than being
                // appended to it.
                Main.canIBeDrawed = false;
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                var saveFile = this.Main.SaveFilesOpenFile;

                // aqui vais fazer codigo para garantir que tanto o detonador tanto o explosivo não existem ja na lista, caso ja exista vais ficar igual mas mudar o nome dele para o dobro..
                List<replacedName> replacedNameDetonator = new List<replacedName>();
                // These lists are filled by the detonator and explosive loops and read by the
                // charge rule, borehole and connection loops below.
                List<replacedName> replacedNameExplosive = new List<replacedName>();

                // This loop moves the progress bar from 0 to just under 20, as 20 * i / count;
                // each later stage covers its own range in the same way.
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    //aqui vais fazer aparecer o progresso na progress bar
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);

                    var to_add = saveFile.Detonators[i];

                    // A saved detonator matching an existing one in every compared field is
                    // skipped and no pair is recorded, so references to it by name resolve to the
                    // existing detonator.
                    if (!Main.AllDetonators.Any(x => x.Name == to_add.Name && x.Color == to_add.Color && x.Length == to_add.Length && x.Name == to_add.Name && x.Scatter == to_add.Scatter && x.TimeInhole == to_add.TimeInhole && x.TimeSurface == to_add.TimeSurface && x.TypeDetonator == to_add.TypeDetonator))
                    {
                        var cond = true;
                        // The first suffix tried is "(2)". For example, if "A" and "A(2)" already
                        // exist, the loop tries "A(2)" and then settles on "A(3)".
                        var cnt = 2;

                        var originalName = to_add.Name;
                        while (cond)
                        {
                            // vais ver se tem algum nome igual..
                            if (Main.AllDetonators.Any(x => x.Name == to_add.Name))
                            {
                                to_add.Name = originalName + "(" + cnt.ToString() + ")";
                                cnt += 1;
                            }
                            else
                            {
                                cond = false;
                            }
                        }
                        // A pair is recorded even when no rename happened, in which case both
                        // names are equal.
                        replacedNameDetonator.Add(new replacedName { originalName = originalName, replaced = to_add.Name });
                        Main.AllDetonators.Add(to_add);
                    }
                }

                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    //aqui vais fazer aparecer o progresso na progress bar
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / saveFile.Explosives.Count);

                    // Explosives are merged the same way as detonators, but numeric fields count
                    // as equal when they differ by less than 0.001.
                    var to_add = saveFile.Explosives[i];

                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - to_add.Density) < 0.001 && Math.Abs(x.Length - to_add.Length) < 0.001 && Math.Abs(x.Weight - to_add.Weight) < 0.001 && Math.Abs(x.Width - to_add.Width) < 0.001 && x.TypeExplosive == to_add.TypeExplosive && x.ExplosiveName == to_add.ExplosiveName))
                    {
                        var cond = true;
                        var cnt = 2;

                        var originalName = to_add.ExplosiveName;
                        while (cond)
                        {
                            // vais ver se tem algum nome igual..
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == to_add.ExplosiveName))
                            {
                                to_add.ExplosiveName = originalName + "(" + cnt.ToString() + ")";
                                cnt += 1;
                            }
                            else
                            {
                                cond = false;
                            }
                        }
                        replacedNameExplosive.Add(new replacedName { originalName = originalName, replaced = to_add.ExplosiveName });
                        Main.AllExplosives.Add(to_add);
                    }
                }

                // qui vais substituir o nome antigo selecionado na tabela de rules ao o novo trocado no detonador... caso isso tudo tenha acontecido
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / saveFile.ChargeRules.Count);
                    // Only the first recorded pair with a matching original name is used for the
                    // rewrite.
                    if (replacedNameExplosive.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var explosiveToChange = saveFile.ChargeRules[i].Explosive;
                        var name_replaced = replacedNameExplosive.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        explosiveToChange.ExplosiveName = name_replaced.replaced;
                    }
                }


                // The rules must be in Main.AllChargeRules before the borehole loop, because
                // calculateChargeCylinder reads them from there.
                Main.AllChargeRules = saveFile.ChargeRules;

                // vais desenhar os borehole..
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    //aqui vais fazer aparecer o progresso na progress bar
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / saveFile.Boreholes.Count);

                    // Only the geometry fields go through the config object; the remaining saved
                    // fields are copied onto the new borehole afterwards.
                    var to_add = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    });

                    to_add.Label = saveFile.Boreholes[i].Label;
                    to_add.Comment = saveFile.Boreholes[i].Comment;
                    to_add.Position = saveFile.Boreholes[i].Position;
                    to_add.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    to_add.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    to_add.FirstBorehole = saveFile.Boreholes[i].First;
                    to_add.Number = saveFile.Boreholes[i].Number;

                    to_add.LineNumber = saveFile.Boreholes[i].LineNumber;
                    to_add.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    to_add.Type = saveFile.Boreholes[i].Type;

                    // aqui vais trocar o nome caso esse testeEmolAe ja tenha sido trocado.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {


                        if (replacedNameDetonator.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var detonatorToChange = saveFile.Boreholes[i];
                            var name_replaced = replacedNameDetonator.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            detonatorToChange.DetonatorName = name_replaced.replaced;
                        }

                        // If no detonator with the resulting name exists, InholeDetonator keeps
                        // whatever value the constructor gave it and no error is raised.
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                            to_add.InholeDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                    }

                    Main.getTerrain().BoreholesList.Add(to_add);

                    // Last() is the borehole just added. Its length is set first, and then its
                    // charge cylinders are calculated from its rule code and the loaded rules.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // aqui vais desenhar as ligações..
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    //aqui vais fazer aparecer o progresso na progress bar
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / saveFile.Connections.Count);

                    // aqui vais trocar o nome caso esse testeEmolAe ja tenha sido trocado.
                    if (replacedNameDetonator.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var detonatorToChange = saveFile.Connections[i];
                        var name_replaced = replacedNameDetonator.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        detonatorToChange.DetonatorName = name_replaced.replaced;
                    }

                    // Boreholes are matched by Number and the detonator by its possibly rewritten
                    // name. First throws when nothing matches, which ends the whole load in the
                    // catch block below.
                    var to_add = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };

                    Main.getTerrain().ListConnections.Add(to_add);

                    // update is called only after the connection has been added to the terrain
                    // list.
                    Main.getTerrain().ListConnections.Last().update();
                }

                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Each crest point is stored twice: as a 0.10 sphere in the crest colour for
                    // drawing and as the raw Vector3. Both lists are appended in the same order,
                    // so the same index refers to the same point in each.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.10f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }

                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    // Toe points follow the same pattern as crest points, using the toe colour.
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.10f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }
                // This runs only after every list has been filled.
                Main.afterOpenFile();

            }
            catch (Exception ex)
            {
                // On any failure drawing is switched back on and the error is shown to the user.
                Main.canIBeDrawed = true;
                // The message includes the exception text. Whatever was loaded before the failure
                // stays in place, because the lists cleared at the start are not restored.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
