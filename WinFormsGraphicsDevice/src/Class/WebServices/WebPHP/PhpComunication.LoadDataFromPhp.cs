/*
 * Loads a design held in a PHPMainClass payload into the shared static state on Main: detonators,
 * explosives, charge rules, hole types, boreholes with their decks, and connections.
 * LoadDataFromPhp runs the loaders in a fixed order, because later steps look up by name the
 * detonators and explosives that earlier steps registered. Name aliases are tracked in
 * Main.replacedNames through GetReplacedName. Failures while loading holes and points are logged
 * rather than thrown, so a partial design can still load. At the end, the pattern width and height
 * are derived from the X spread of the loaded holes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Entry point for a payload; it appends to the existing lists on Main rather than clearing
        /// them first.
        /// </summary>
        public void LoadDataFromPhp(PHPMainClass MainPHP)
        {
            // The rule window is also forced by LoadRules when the payload carries no charge
            // rules.
            if (Main.configurations.showRulesOnLoad == "Yes" || MainPHP.rulesFromAPI)
            {
                Main.forceRuleWindow = true;
            }
            LoadDetonators(MainPHP);
            // Explosives must be loaded before LoadRules, whose First lookup by explosive name
            // throws when no loaded explosive matches.
            LoadExplosives(MainPHP);
            LoadRules(MainPHP);
            LoadHoleType(MainPHP);
            // A throw inside LoadHoles stops at the failing borehole; holes already added stay in
            // Main.Holes.
            try
            {
                LoadHoles(MainPHP);
            }
            catch (Exception ex)
            {
                Global_Class.PrintLog(ex.ToString());
            }

            // LoadConnections is not wrapped, so an exception there leaves LoadDataFromPhp before
            // LoadPoints and the pattern size step run.
            LoadConnections(MainPHP);
            try
            {
                LoadPoints(MainPHP);
            }
            catch (Exception ex)
            {
                Global_Class.PrintLog(ex.ToString());
            }

            // Main.Holes can also hold holes that existed before this load, so they count toward
            // the spread too.
            var xs = new List<double>();
            foreach (var b in Main.Holes)
            {
                xs.Add(b.Position.X);
            }

            if (xs.Count > 0)
            {
                // For example, holes at X 10 to 50 with an AmtPerimeter of length 4 give (50 - 10)
                // / 4 = 10; with AmtPerimeter null, the divisor is 1 and the result is 40.
                Main.PatternWidth = Main.PatternHeigth = (xs.Max() - xs.Min()) / (Main.AmtPerimeter?.Length ?? 1f);
            }
        }

        /// <summary>
        /// Returns the first Main.replacedNames entry that matches pred1; otherwise it builds a new
        /// entry, without adding it, whose newName is one more than the count of entries that match
        /// pred. Every caller passes the same test for both predicates, so a new entry always gets
        /// newName "1".
        /// </summary>
        private replacedName GetReplacedName(string oldName, Func<replacedName, bool> pred, Func<replacedName, bool> pred1)
        {
            return Main.replacedNames.FirstOrDefault(pred1) ?? new replacedName
            {
                originalName = oldName,
                newName = $"{Main.replacedNames.Where(pred).Count() + 1}"
            };
        }

        private void LoadRules(PHPMainClass MainPHP)
        {
            if (MainPHP.chargeRules.Count == 0)
            {
                Main.forceRuleWindow = true;
                return;
            }
            // An entry found in the list is that same object, so Contains only rejects it and only
            // newly built aliases are added.
            for (var i = 0; i < MainPHP.chargeRules.Count; i++)
            {
                var newName = GetReplacedName(MainPHP.chargeRules[i].ExplosiveName, x => x.originalName == MainPHP.chargeRules[i].ExplosiveName
                , x => x.originalName == MainPHP.chargeRules[i].ExplosiveName);
                if (!Main.replacedNames.Contains(newName))
                {
                    Main.replacedNames.Add(newName);
                }
            }
            // Metric is true only when the payload value is 1, and TotalKilosExplosive starts at
            // zero for each rule.
            foreach (var cr in MainPHP.chargeRules.Select(x => new Class.Elements_Class.Borehole.ChargeRule()
            {
                Code = x.Code,
                DeckNumber = x.DeckPosition,
                Metric = x.Metric == 1,
                Qty = x.Qty,
                RuleName = x.Name,
                TotalKilosExplosive = 0d,
                Explosive = Main.AllExplosives.First(p => p.ExplosiveName == x.ExplosiveName),
            }))
            {
                Main.ChargeRules.Add(cr);
            }
        }
        private void LoadHoleType(PHPMainClass MainPHP)
        {
            foreach (var b in MainPHP.holeTypes)
            {
                // Hole types are matched by name alone, so an existing type keeps its colour even
                // if the payload sends a different one.
                if (Main.AllHoleTypes.Where(x => x.Name == b.Name).Count() > 0)
                {
                    continue;
                }
                var HT = new HoleType();
                HT.Name = b.Name;
                HT.Color = generalFunctions.stringToColorXNA(b.Color);
                Main.AllHoleTypes.Add(HT);
            }
        }
        private void LoadDetonators(PHPMainClass MainPHP)
        {
            foreach (var d in MainPHP.detonators)
            {
                // A detonator counts as already known only if its name, colour and type match and
                // its length, scatter and both times agree within 0.001. Any other difference adds
                // a second entry, which can share the name; later lookups by name with First then
                // return the earlier one.
                if (!Main.AllDetonators.Any(x => x.Name == d.Name && x.Color == generalFunctions.stringToColorXNA(d.Color)
                && Math.Abs(x.Length - d.Length) < 0.001 && x.Name == d.Name && Math.Abs(x.Scatter - d.Scatter) < 0.001
                && Math.Abs(x.TimeInhole - d.TimeInhole) < 0.001 && Math.Abs(x.TimeSurface - d.TimerSurface) < 0.001 && x.TypeDetonator.ToString() == d.Type))
                {
                    var d2 = new Detonator();
                    // The post-increment gives this detonator the current counter value and moves
                    // the counter on for the next one.
                    d2.Id = Main.detonatorID++;
                    d2.Name = d.Name;
                    d2.Color = generalFunctions.stringToColorXNA(d.Color);
                    d2.Length = d.Length;
                    d2.Name = d.Name;
                    d2.Scatter = d.Scatter;
                    d2.TimeInhole = d.TimeInhole;
                    d2.TimeSurface = d.TimerSurface;
                    d2.ProductCode = d.Code;
                    // Enum.Parse is case-sensitive and throws ArgumentException when the type text
                    // is not a member, and nothing in LoadDataFromPhp catches it.
                    d2.TypeDetonator = (Detonator.TypesDetonator)Enum.Parse(typeof(Detonator.TypesDetonator), d.Type);
                    Main.AllDetonators.Add(d2);
                }
            }
        }
        private void LoadExplosives(PHPMainClass MainPHP)
        {
            foreach (var e in MainPHP.explosives)
            {
                // Explosives are compared on density, length, weight and width within 0.001, plus
                // exact type text and name.
                if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - e.Density) < 0.001 && Math.Abs(x.Length - e.Length) < 0.001 && Math.Abs(x.Weight - e.Weight) < 0.001 && Math.Abs(x.Width - e.Width) < 0.001
                && x.TypeExplosive.ToString() == e.Type && x.ExplosiveName == e.Name))
                {
                    var ex2 = new Explosives();
                    ex2.Id = Main.explosiveID++;
                    ex2.Density = e.Density;
                    ex2.ExplosiveName = e.Name;
                    ex2.Length = e.Length;
                    ex2.Weight = e.Weight;
                    ex2.Width = e.Width;
                    ex2.ProductCode = e.Code;
                    ex2.TypeExplosive = (Explosives.TypesExplosive)Enum.Parse(typeof(Explosives.TypesExplosive), e.Type);
                    Main.AllExplosives.Add(ex2);
                }

            }
        }

        private void LoadHoles(PHPMainClass MainPHP)
        {
            for (var i = 0; i < MainPHP.boreholes.Count; i++)
            {
                // First throws when no deck has this borehole's Id, which ends LoadHoles for this
                // and all later boreholes.
                var deck = MainPHP.decks.Where(x => x.BoId == MainPHP.boreholes[i].Id).First();
                var newName = new replacedName();
                newName = GetReplacedName(MainPHP.boreholes[i].DN, x => x.originalName == MainPHP.boreholes[i].DN
                , x => x.originalName == MainPHP.boreholes[i].DN);
                // Registers a placeholder detonator coloured like the hole, with no Id, whenever
                // no detonator has the hole's DN name, including an empty DN.
                if (!Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                {
                    Main.AllDetonators.Add(new Detonator()
                    {
                        Color = generalFunctions.stringToColorXNA(MainPHP.boreholes[i].Color),
                        Length = 1f,
                        Name = MainPHP.boreholes[i].DN,
                        Scatter = 0f,
                        TimeInhole = 0f,
                        TimeSurface = 0f,
                        ProductCode = ""
                    });
                }

                Detonator d = new Detonator();
                // Because of the step above, First normally finds the detonator by name; an empty
                // DN instead keeps a fresh blank Detonator.
                if (!string.IsNullOrEmpty(newName.newName))
                {
                    if (string.IsNullOrEmpty(MainPHP.boreholes[i].DN))
                    {
                        d = new Detonator();
                    }
                    else
                    {
                        try
                        {
                            d = Main.AllDetonators.Where(x => x.Name == MainPHP.boreholes[i].DN).First();
                        }
                        catch(Exception ex)
                        {
                            d = new Detonator()
                            {
                                Color = generalFunctions.stringToColorXNA(MainPHP.boreholes[i].Color),
                                Length = 1f,
                                Name = MainPHP.boreholes[i].DN,
                                Scatter = 0f,
                                TimeInhole = 0f,
                                TimeSurface = 0f,
                                ProductCode = ""
                            };
                            Main.AllDetonators.Add(d);
                        }
                    }
                    // This is reassigned for each hole, so after the loop it holds the last hole's
                    // detonator.
                    Main.holeProperties.Detonator = d;
                }

                Math3d.threeCoordinates ff = new Math3d.threeCoordinates();
                ff.x = deck.X;
                ff.y = deck.Y;
                ff.z = deck.PZ;
                // Deck coordinates are mapped through Main.AllTransformations before they become
                // the hole position.
                ff = Math3d.Apply.transformation.applyTransform_new_gpt(ff, Main.AllTransformations, false);

                // A temporary Borehole that collects the payload values; the hole that is actually
                // stored is newbb, built from it below.
                Borehole b = new Borehole()
                {
                    AmtHoles = MainPHP.AmtHoles,
                    Depth = (float)deck.DP,
                    Diameter = (float)deck.DA,
                    Location = (float)deck.PX,
                    Spacing = (float)deck.SB,
                    Subdrill = (float)deck.SU,
                    Type = MainPHP.boreholes[i].Type,
                    Inclination = (float)deck.IN,
                    AmtPerimeter = Main.AmtPerimeter,
                    Position = new Microsoft.Xna.Framework.Vector3((float)(ff.x), (float)ff.y, (float)ff.z),
                    HoleName = MainPHP.boreholes[i].Nu,
                    Revision = MainPHP.boreholes[i].Re,
                    IdHole = MainPHP.boreholes[i].Id,
                    UnknowToSend = MainPHP.boreholes[i].OP,
                    Layer = MainPHP.boreholes[i].LA,
                    IdSublevel = MainPHP.boreholes[i].IdSub,
                    Detonator = d
                };

                foreach (var pd in MainPHP.padsHoleType)
                {
                    // A pad applies here only when both the hole location and the hole type match
                    // the pad entry.
                    if (b.Location == pd.PdX && b.Type == pd.Cod)
                    {
                        b.Pad = (float)pd.LPd;
                    }
                }
                Main.UsePads = false;
                int per = 0;
                // UsePads becomes true only when the argument at index 1 is exactly "-pads"; it is
                // recomputed for every hole.
                foreach (var a in Main.Args)
                {
                    if (per == 1)
                    {
                        if (a == "-pads")
                        {
                            Main.UsePads = true;
                        }
                    }
                    per++;
                }
                if (Main.UsePads)
                {
                    // With pads enabled, entries that match on location alone override the
                    // type-specific pad, and the last match wins.
                    foreach(var pd in MainPHP.padsHoleType)
                    {
                        if (b.Location == pd.PdX)
                        {
                            b.Pad = (float)pd.LPd;
                        }
                    }
                }

                string holeColor = null;
                // holeColor stays null when no payload hole type has this hole's type name.
                foreach (var ht in MainPHP.holeTypes)
                {
                    if (ht.Name == b.Type)
                    {
                        holeColor = ht.Color;
                        break;
                    }
                }

                // The constructor receives only X and Z, so the full transformed position,
                // including Y, is copied onto newbb afterwards.
                var newbb = new Borehole((float)b.Position.X, (float)b.Position.Z, b.Type, (float)b.Depth, (float)b.Subdrill, (float)b.Diameter
                    , b.HoleName, holeColor, 0, b.Revision, b.IdHole, b.Inclination)._Borehole;
                newbb.Position = b.Position;
                newbb.Detonator = b.Detonator;
                newbb.UnknowToSend = MainPHP.boreholes[i].OP;
                newbb.Layer = MainPHP.boreholes[i].LA;
                newbb.IdSublevel = MainPHP.boreholes[i].IdSub;

                // St marks the firing start ("S") or finish ("E"); the same field is reused below
                // for colours and the deck state.
                if (MainPHP.boreholes[i].St == "S")
                {
                    newbb.isMarkedStart = true;
                    newbb.StartFounded = true;
                }
                else if (MainPHP.boreholes[i].St == "E")
                {
                    newbb.isMarkedFinish = true;
                }

                // Any non-empty St, At or Tm value overwrites the shared colour, so the last hole
                // with a value wins.
                if (MainPHP.boreholes[i].St != "")
                {
                    Main.FireColor = generalFunctions.stringToColorXNA(MainPHP.boreholes[i].St);
                }
                if (MainPHP.boreholes[i].At != "")
                {
                    Main.AuxColor = generalFunctions.stringToColorXNA(MainPHP.boreholes[i].At);
                }
                if (MainPHP.boreholes[i].Tm != "")
                {
                    Main.TimeTextColor = generalFunctions.stringToColorXNA(MainPHP.boreholes[i].Tm);
                }

                newbb.ConnectionColor = generalFunctions.stringToColorXNA(MainPHP.boreholes[i].Cc);
                newbb.Initiator = MainPHP.boreholes[i].At;

                // A null SP gives no voids. A void whose DN is empty or unknown gets a blank
                // detonator named "", otherwise the first detonator with that name.
                var voids = deck.SP != null ? new List<CylindricalVoid>(deck.SP.Select(x => new CylindricalVoid()
                {
                    Detonator = x.DN == "" ? new Detonator() { Name = "" } : Main.AllDetonators.Any(p => p.Name == x.DN) ? Main.AllDetonators.Where(p => p.Name == x.DN).First() : new Detonator() { Name = "" },
                    Length = (float)x.St
                })) : new List<CylindricalVoid>();

                // Unlike SP, CH is used without a null check; each charge takes its diameter, type
                // and position from the temporary hole b.
                var charges = new List<CylindricalCharge>(deck.CH.Select(x => new CylindricalCharge()
                {
                    IsFirstBorehole = x.Fi == 1,
                    BoreholePosition = b.Position,
                    Charge = x.Ch,
                    ChargeBulk = x.CB,
                    ChargeCartridge = x.CC,
                    Color = generalFunctions.stringToColorXNA(x.CCo),
                    Diameter = b.Diameter,
                    Length = (float)x.CL,
                    Type = b.Type
                }));

                var deckInserted = new DeckHole(voids, charges);
                if (MainPHP.boreholes[i].St == "S")
                {
                    deckInserted.BlastState = DeckHole.TypeBlastState.Start;
                }
                else if (MainPHP.boreholes[i].St == "E")
                {
                    deckInserted.BlastState = DeckHole.TypeBlastState.End;
                }

                newbb.InsertDeck(deckInserted);
                if (MainPHP.boreholes[i].St == "E")
                {
                    // The count is read before the Add below, so it equals the new hole's index;
                    // with 5 holes already loaded, ExplosiveIndex becomes 5.
                    Main.ExplosiveIndex = Main.Holes.Count;
                }

                Main.Holes.Add(newbb);
            }
        }
        private void LoadConnections(PHPMainClass MainPHP)
        {
            for (var i = 0; i < MainPHP.connections.Count; i++)
            {
                Detonator d = new Detonator();
                // Detonators for connections are registered even when drawing is switched off by
                // the check further down.
                if (!String.IsNullOrEmpty((string)MainPHP.connections[i].DN))
                {
                    var newi = GetReplacedName(MainPHP.connections[i].DN, x => x.originalName == MainPHP.connections[i].DN
                            , x => x.originalName == MainPHP.connections[i].DN);
                    // For an alias that already existed, the connection's DN is rewritten to the
                    // alias, but the lookup below still uses the original name.
                    if (!Main.replacedNames.Contains(newi))
                    {
                        Main.replacedNames.Add(newi);
                    }
                    else
                    {
                        MainPHP.connections[i].DN = newi.newName;
                    }
                    d = Main.AllDetonators.Where(x => x.Name == newi.originalName).FirstOrDefault();
                    if (d == null)
                    {
                        // An unknown name gets a bare detonator that carries only its name.
                        d = new Detonator();
                        d.Name = newi.originalName;
                        Main.AllDetonators.Add(d);
                    }
                }
                if (Main.DrawConnections == 0)
                {
                    continue;
                }
                float x1 = (float)MainPHP.connections[i].Xr1;
                float y1 = (float)MainPHP.connections[i].Yr1;
                float z1 = (float)MainPHP.connections[i].Zr1;
                float x2 = (float)MainPHP.connections[i].Xr2;
                float y2 = (float)MainPHP.connections[i].Yr2;
                float z2 = (float)MainPHP.connections[i].Zr2;
                Vector3 v1 = new Vector3(x1, y1, z1);
                Vector3 v2 = new Vector3(x2, y2, z2);
                // Each endpoint reuses an existing draw point within 0.15 units; a missing one is
                // created through the same handler a mouse click uses.
                DrawElements.DrawPoint pt1 = Main._elementsDrawController.DrawAllPoints.Where(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v1) < 0.15f).FirstOrDefault();
                DrawElements.DrawPoint pt2 = Main._elementsDrawController.DrawAllPoints.Where(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v2) < 0.15f).FirstOrDefault();
                if (pt1 == null)
                {
                    MainForm.gdiControl1_MouseDownEvent(v1, false);
                }
                if (pt2 == null)
                {
                    MainForm.gdiControl1_MouseDownEvent(v2, false);
                }
                // Each connection end is resolved from the borehole Id to its Nu and then to the
                // hole with that Number; either First throws when nothing matches.
                Main._elementsDrawController.ConnectHoles(
                    Main.Holes.Where(x => x.Number == MainPHP.boreholes.First(p => p.Id == MainPHP.connections[i].B1).Nu).First(),
                    Main.Holes.Where(x => x.Number == MainPHP.boreholes.First(p => p.Id == MainPHP.connections[i].B2).Nu).First(),
                    d,
                    true, v1, v2);
            }
        }
        private void LoadPoints(PHPMainClass MainPHP)
        {
            // Copies the list of references, so adding or removing items on the Global_Class list
            // leaves Main.correctedConnections unchanged, while the items themselves stay shared.
            Global_Class.correctedConnections = new List<Global_Class.correctedConnection>(Main.correctedConnections);
        }
    }
}
