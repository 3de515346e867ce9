/*
 * Turns loaded borehole records into Borehole objects and stores each one in the terrain, the plan
 * hole list or the quality hole list, chosen by the mode passed in. For each record it first
 * checks the record's explosive against the catalogue Main.AllExplosives: a new name is added, and
 * a different explosive under a taken name gets a numbered name. It then copies geometry, charge,
 * deck and boretrack data, maps the detonator name through the rename pairs and looks it up in
 * Main.AllDetonators. Last it sets the length and runs the charge rule calculation. A helper
 * parses a nine-digit colour string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.TerrainClass;


namespace WinFormsGraphicsDevice.Class.SaveFiles

{
    public partial class LoadFile
    {
        //#################################################################################
        struct  replacedName
        {
            /// <summary>
            /// Pairs a detonator name as read with the name it must be replaced by; ReadBoreHoles
            /// uses the first pair whose originalName matches.
            /// </summary>
            public string originalName { get; set; }
            public string replaced { get; set; }
        }
        //###################################################
        private void ReadBoreHoles(List<boreholesFile> boreholes,List<replacedName> ReplacedNameDetonator,MWD_api.Model.PlanOrQual iredesPlanOrQuality)
        {

            // A null list adds no holes and leaves the progress bar untouched.
            if (boreholes == null)
            {
                return;
            }
            for (int i = 0; i < boreholes.Count; i++)//Bhs
            {
                // Integer arithmetic: with 4 holes the bar shows 60, 65, 70 and 75, so the loop
                // itself never reaches 80.
                Main.getProgressBarItem().Value = 60 + 20 * i / boreholes.Count;
                //No caso de nao ter o explosivo na lista explosivos
                if( boreholes[i].InputedChargeExplosive.ExplosiveName!="")
                if (!Main.AllExplosives.Any(x=>x.ExplosiveName==boreholes[i].InputedChargeExplosive.ExplosiveName))
                {
                    // Holes with an empty explosive name skip the catalogue check; the fallback
                    // when the explosive is assigned handles them.
                    Main.AllExplosives.Add(boreholes[i].InputedChargeExplosive);
                }
                else {//Nome de explosivo jah existe na lista. Verificar se eh o mesmo explosivo. Caso contrario, replic
                        // When compareTwoExplosives reports a match, nothing is added and the hole
                        // later takes the catalogue entry of that name.
                        if (!Explosives.compareTwoExplosives(boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {//caso explosivo diferente, alterar nome e alterar os furos para ficarem com esse novo nome
                            string backupExpName = boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // Numbering starts at 2 and climbs past taken suffixes. If "ANFO" and
                            // "ANFO(2)" both exist, the loop stops at 3 and the new name is
                            // "ANFO(3)".
                            int backupNumber = 2;
                            while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                                backupNumber++;
                            string newExpName = backupExpName + "(" + backupNumber.ToString() + ")";
                            // Holds the name before renaming, so the loop below can match the
                            // holes that still carry it.
                            string backupExpLoadName = boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // Renames this hole and every later hole carrying the old name. Later
                            // holes then find the new name already in the catalogue and compare
                            // against it instead of being renamed again.
                            for (int j = i; j < boreholes.Count; j++)
                                if (boreholes[j].InputedChargeExplosive.ExplosiveName == backupExpLoadName)
                                    boreholes[j].InputedChargeExplosive.ExplosiveName = newExpName;
                            // The renamed explosive is added, so later holes with the same name
                            // find it by lookup.
                            Main.AllExplosives.Add(boreholes[i].InputedChargeExplosive);
                        }
                }
                //Inicializando nova borehole
                Borehole borehole = new Borehole(new DefaultBoreholeConfig()
                {
                    Angle = boreholes[i].Angle,
                    Azimuth = boreholes[i].Azimuth,
                    Diameter = boreholes[i].Diameter,
                    Stemming = boreholes[i].Stemming,
                    Subdrilling = boreholes[i].Subdrilling,
                },true);
                // These values go across as assigned. Decks, aux decks and extra detonators below
                // are rebuilt element by element through getCopy instead.
                borehole.GarvobexHoleData = boreholes[i].GarvobexHoleData;
                borehole.Label = boreholes[i].Label;
                borehole.Label2 = boreholes[i].Label2;
                borehole.Comment = boreholes[i].Comment;
                borehole.Position = boreholes[i].Position;

                borehole.CylindricalChargeList = boreholes[i].CylindricalCharge1;
                borehole.CylindricalVoidList = boreholes[i].CylindricalVoid1;
                borehole.FirstBoreholeLoad = boreholes[i].First;
                borehole.Number = boreholes[i].Number;
                borehole.LineNumber = boreholes[i].LineNumber;
                borehole.ChargeRuleCode = boreholes[i].ChargeRule;
                borehole.Type = boreholes[i].Type;
                //Upload Boretrack
                borehole.BoretrackMeasure = boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                borehole.BoretrackNumber = boreholes[i].BoretrackNumber;
                borehole.BoretrackAzimuth = boreholes[i].BoretrackAzimuth;
                borehole.WaterColumn = boreholes[i].WaterColumn;//Carrega a coluna d'agua do furo
                //Burden Position
                borehole.PositionBurden = new Vector3(boreholes[i].PositionBurden.X, boreholes[i].PositionBurden.Y, boreholes[i].PositionBurden.Z);
                borehole.PositionSpacing = new Vector3(boreholes[i].PositionSpacing.X, boreholes[i].PositionSpacing.Y, boreholes[i].PositionSpacing.Z);
                borehole.UseBurdenVectorPosition = boreholes[i].UseBurdenPosition;
                borehole.UseSpacingVectorPostion = boreholes[i].UseSpacingPosition;
                borehole.Crushing = boreholes[i].Crushing;

                //Decks
                borehole.Deck = boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                borehole.DecksAux = boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                borehole.ExtraDetonators = boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();

                borehole.GlobalId = boreholes[i].GlobalId;

                borehole.InputedCharge = boreholes[i].InputedCharge;
                // Three cases. An empty name takes the first catalogue entry not named "DECK". A
                // name found in the catalogue takes that entry, which after the renaming step is
                // the matching or renamed explosive. Any other name also falls back to the first
                // non-"DECK" entry. First throws if the catalogue has no non-"DECK" entry.
                borehole.InputedChargeExplosive = (boreholes[i].InputedChargeExplosive.ExplosiveName == "") ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : Main.AllExplosives.Any(x => x.ExplosiveName == boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == boreholes[i].InputedChargeExplosive.ExplosiveName) :  Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                borehole.StemType = boreholes[i].StemType;
                borehole.Drilling = boreholes[i].Drilling;
                borehole.CalculateBurden = boreholes[i].CalculateBurden;
                borehole.InputedChargeList = boreholes[i].InputedChargeList;
                // A nameless drilling is built from the diameter in thousandths, with price 0. A
                // Diameter of 0.089 gives the name "89" and diameter 89.
                if (borehole.Drilling.Name == "")
                    borehole.Drilling = new Drilling()
                    {
                        Name =string.Format("{0:0}", Math.Round(borehole.Diameter*1000,0)),
                        Diameter = (int)Math.Round(borehole.Diameter * 1000, 0),
                        Price=0
                    };
                // Runs after the boretrack fields and drilling are set, since those are read from
                // the borehole.
                borehole.calculateBoretrackShape();
                //Detonator
                if (boreholes[i].DetonatorName!="")
                {
                    // The record's own DetonatorName is overwritten with the replacement, so the
                    // lookups below use the new name.
                    if (ReplacedNameDetonator.Any(x => x.originalName == boreholes[i].DetonatorName))
                        boreholes[i].DetonatorName = ReplacedNameDetonator.First(x => x.originalName == boreholes[i].DetonatorName).replaced;

                    // A name missing from Main.AllDetonators leaves InholeDetonator as the
                    // constructor set it.
                    if (Main.AllDetonators.Any(x => x.Name == boreholes[i].DetonatorName))
                    {
                        //if exist this detonation in all detonators list
                        if (Main.AllDetonators.First(x => x.Name == boreholes[i].DetonatorName).TypeDetonator != Detonator.typeOfDetonator.Electronic)
                        {
                            //not Electronic
                                borehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == boreholes[i].DetonatorName);
                        }
                        else
                        {
                            // Electronic detonators get a new object per hole carrying that hole's
                            // inhole time and a surface time of 0. Editing one hole's timing
                            // therefore leaves the catalogue entry alone, unlike non-electronic
                            // holes, which share the catalogue object.
                            Detonator m = Main.AllDetonators.First(x => x.Name == boreholes[i].DetonatorName);
                            borehole.InholeDetonator = new Detonator()
                            {
                                Name = m.Name,
                                TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                TimeSurface = 0,
                                TimeInhole = boreholes[i].DetonatingTime,
                                Price = m.Price
                            };


                            // Only electronic holes get DetonatingTime from the record.
                            borehole.DetonatingTime = boreholes[i].DetonatingTime;
                        }
                    }


                }
                //Atualizando configur padrao e armazenando nas listas
                if (iredesPlanOrQuality == MWD_api.Model.PlanOrQual.None)
                {
                    // The hole is added first, then its length is set, then the charge cylinder is
                    // calculated from its charge rule code against Main.AllChargeRules; the
                    // calculation works on the stored hole with its final length.
                    Main.getTerrain().BoreholesList.Add(borehole);
                    Main.getTerrain().BoreholesList.Last().updateLength(boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                else
                {
                    if (iredesPlanOrQuality == MWD_api.Model.PlanOrQual.Plan)
                    {
                        Main.IRedesControlViewModel.HolesPlan.Add(borehole);
                        Main.IRedesControlViewModel.HolesPlan.Last().updateLength(boreholes[i].Lenght);
                        ChargeRule.calculateChargeCylinder(Main.IRedesControlViewModel.HolesPlan.Last().ChargeRuleCode, Main.IRedesControlViewModel.HolesPlan.Last(), Main.AllChargeRules);
                    }
                    else
                    {
                        // A mode other than None, Plan or Qual builds the hole but stores it
                        // nowhere.
                        if (iredesPlanOrQuality == MWD_api.Model.PlanOrQual.Qual)
                        {
                            Main.IRedesControlViewModel.HolesQuality.Add(borehole);
                            Main.IRedesControlViewModel.HolesQuality.Last().updateLength(boreholes[i].Lenght);
                            ChargeRule.calculateChargeCylinder(Main.IRedesControlViewModel.HolesQuality.Last().ChargeRuleCode, Main.IRedesControlViewModel.HolesQuality.Last(), Main.AllChargeRules);
                        }
                    }
                }
                
            }

        }
        //########################################
        private Color stringToColor(string color)
        {
            try
            {
                // Expects three three-digit fields: "255128000" gives (255, 128, 0).
                int R = Convert.ToInt32(color.Substring(0, 3));
                int G = Convert.ToInt32(color.Substring(3, 3));
                int B = Convert.ToInt32(color.Substring(6, 3));
                return new Color(R, G, B);
            }
            catch (Exception)
            {
                // A null, short or non-numeric string falls back to white instead of failing the
                // load.
                return Color.White;
            }
            
        }
    }
}
