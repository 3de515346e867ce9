/*
 * Converts the server's PHP-side data (PHPMainClass, PHPDecks) into the application's own
 * borehole, void, detonator, explosive and charge-rule objects, and works out how the server
 * catalogues differ from the local ones held in Main. Boreholes, voids and extra detonators are
 * built by looking up detonators, explosives and charge rules in Main's lists by name or id, so
 * the entries they refer to must already be present. The catalogue methods come in groups of
 * three: new entries, entries whose name clashes with changed physical data (given a generated
 * replacement name), and entries with unchanged physical data but changed display fields (keeping
 * their name). Each method only reads MainPHP and Main; the results are returned, not stored.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Builds one Borehole per server borehole. Its decks are the server decks whose BoId
        /// equals the borehole's Id, and each deck takes the borehole's X/Y, diameter and type. The
        /// charge rule is copied from the server rule whose Id equals Cr_Id, and its Explosive and
        /// the borehole's Detonator are taken from Main.AllExplosives and Main.AllDetonators by
        /// name. Each lookup uses First, so a missing rule id, explosive name or detonator name
        /// throws InvalidOperationException. Any new explosives and detonators must therefore be
        /// added to Main before this runs.
        /// </summary>
        public List<Borehole> getBoreholes(PHPMainClass MainPHP)
        {
            // 1. Boreholes
            List<Borehole> boreholes = MainPHP.boreholes.Select(p => new Borehole
            {
                BoreholeDecks = MainPHP.decks.Where(x => x.BoId == p.Id).Select(x => new CylindricalCharge
                {
                    IsFirstBorehole = x.Fi == 1,

                    BoreholePosition = new Vector2(p.X, p.Y),
                    Charge = x.Ch,
                    ChargeBulk = x.CB,
                    ChargeCartridge = x.CC,
                    Color = generalFunctions.stringToColorXNA(x.CCo),
                    Diameter = p.Diameter,
                    Length = (float)x.CL,
                    Type = p.Tipe,
                }).ToList(),
                ChargeRule = new ChargeRule
                {
                    Code = MainPHP.chargeRules.First(x => x.Id == p.Cr_Id).Code,
                    DeckNumber = MainPHP.chargeRules.First(x => x.Id == p.Cr_Id).DeckPosition,
                    Metric = MainPHP.chargeRules.First(x => x.Id == p.Cr_Id).Metric == 1,
                    Qty = MainPHP.chargeRules.First(x => x.Id == p.Cr_Id).Qty,
                    RuleName = MainPHP.chargeRules.First(x => x.Id == p.Cr_Id).Name,
                    TotalKilosExplosive = MainPHP.chargeRules.First(x => x.Id == p.Cr_Id).Total_Kilos_Explosive,
                    Explosive = this.Main.AllExplosives.First(x => x.ExplosiveName ==
                        MainPHP.chargeRules.First(c => c.Id == p.Cr_Id).ExplosiveName)
                },
                CollarZ = p.Collar_Z,
                deepMeters = p.Deep,
                Diameter = p.Diameter,
                DrawingColor = generalFunctions.stringToColorXNA(p.DrawingColor),
                DrawingLayerName = p.LayerName_Drawing, // capas en cad
                externalPosition = new Vector3(p.X, p.Y, p.Collar_Z),
                fori = p.Fori,
                GeotechCode = p.GeotechCode,
                GeromechName = p.GeromechName,
                Detonator = this.Main.AllDetonators.First(x => x.Name == p.DN),
                HDistance = p.H_Distance,
                Number = p.Nu,
                Label = p.Num,
                Position = new Vector2(p.X, p.Y),
                sequence = p.Seq,
                Stab = p.St,
                Type = p.Tipe,
            }).ToList();

            // Called only after the whole list is built, so each borehole already has its decks,
            // charge rule and detonator when UpdateBoreholeProperties runs.
            boreholes.ForEach(b => { b.UpdateBoreholeProperties(); });
            return boreholes;
        }

        /// <summary>
        /// Maps each deck to a CylindricalVoid whose length is the deck's St value cast to float.
        /// The result is one void per input deck in the same order, and an empty list gives an
        /// empty result.
        /// </summary>
        public List<CylindricalVoid> getSteams(List<PHPDecks> Decks)
        {
            return Decks.Select(x => {
                // An empty DN, or a DN that names no detonator in Main.AllDetonators, gives a
                // placeholder Detonator with an empty name instead of throwing. Otherwise the
                // first detonator with that name is used.
                CylindricalVoid st = new CylindricalVoid    
                {        
                    Detonator =
                        x.DN == "" ||
                        Main.AllDetonators
                        .Where(p => p.Name == x.DN).Any() == false ?
                        new Detonator() { Name = "" }
                        : Main.AllDetonators.First(p => p.Name == x.DN),
                    Length = (float)x.St,
                };
    
                return st; }).ToList();
        }

        /// <summary>
        /// Builds each extra detonator from the catalogue detonator named by DetonatorName via
        /// getCopy with the entry's detonatingTime, and copies its percent and absolute position.
        /// An unknown name makes First throw.
        /// </summary>
        public List<ExtraDetonator> getExtraDetonator(PHPMainClass MainPHP)
        {
            return MainPHP.extraDetonators.Select(x => new ExtraDetonator
            {
                detonator = this.Main.AllDetonators.First(p => p.Name == x.DetonatorName).getCopy(x.detonatingTime),
                positionInsidePercent = x.positionPercent,
                position = x.position,
            }).ToList();
        }

        public List<Structure> getStructures(PHPMainClass MainPHP)
        {
            return null;
        }

        /// <summary>
        /// Returns the server explosives that have no full local match. A match needs density,
        /// length, weight and width within 0.001, plus the same type string and name. For example,
        /// a local weight of 2.5 against a server weight of 2.5004 differs by 0.0004, so it counts
        /// as a match and the explosive is not returned. The same name with a weight of 2.6 is
        /// returned as new.
        /// </summary>
        public List<Explosives> getNewExplosives(PHPMainClass MainPHP)
        {
            // cria uma lista com explosivos novos vinda do jason
            List<Explosives> explosives =
                (from e in MainPHP.explosives
                 where this.Main.AllExplosives.Where(x =>
                             Math.Abs(x.Density - e.Density) < 0.001 &&
                             Math.Abs(x.Length - e.Length) < 0.001 &&
                             Math.Abs(x.Weight - e.Weight) < 0.001 &&
                             Math.Abs(x.Width - e.Width) < 0.001 &&
                             x.TypeExplosive.ToString() == e.Type && x.ExplosiveName == e.Name)
                             .Any() == false
                 select e).
                 Select(e => new Explosives
                 {
                     // Type is kept both as the raw string and as the parsed enum. Enum.Parse
                     // throws ArgumentException if the server type string is not an Explosive_Type
                     // member name.
                     Color = generalFunctions.stringToColorXNA(e.Color),
                     Density = e.Density,
                     DetonationSpeed = e.DetonationSpeed,
                     ExtraData1 = e.ExtraData1,
                     ExtraData2 = e.ExtraData2,
                     ExtraData3 = e.ExtraData3,
                     ExtraData4 = e.ExtraData4,
                     ExtraData5 = e.ExtraData5,
                     ExtraData6 = e.ExtraData6,
                     ImageText = e.Image,
                     Length = e.Length,
                     Shape = e.Shape,
                     Sinalization = e.Sinalization,
                     Type = e.Type,
                     TypeExplosive = (Explosives.Explosive_Type)Enum.Parse(
                         typeof(Explosives.Explosive_Type), e.Type),
                     Weight = e.Weight,
                     Width = e.Width,
                     ExplosiveName = e.Name,
                 }).ToList();
            return explosives;
        }

        /// <summary>
        /// Lists local explosives whose name exists on the server but whose weight, type, width,
        /// length or density differ. These fields are compared exactly here, not within the 0.001
        /// tolerance used by getNewExplosives. The server version of such an explosive also fails
        /// the full-match test there, so it appears in the new list, while the local one gets a
        /// replacement name here.
        /// </summary>
        public List<replacedName> getExplosivesToReplace(PHPMainClass MainPHP)
        {
            return (
                    from e in Main.AllExplosives
                    where
                    MainPHP.explosives.Where(n => n.Name == e.ExplosiveName).Any()
                    &&
                        (
                        e.Weight != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Weight ||
                        e.TypeExplosive.ToString() != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Type ||
                        e.Width != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Width ||
                        e.Length != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Length ||
                        e.Density != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Density
                        )
                     select e.getCopy()).Select(x => new replacedName
                     {
                         // The replacement name comes from generateExplosiveName, which is given a
                         // copy of the explosive and the current local list.
                         originalName = x.ExplosiveName,
                         replacementName = generateExplosiveName(x.getCopy(), this.Main.AllExplosives),
                     }).ToList();
        }

        /// <summary>
        /// Lists local explosives whose name and all five physical fields match a server entry
        /// exactly, but where at least one display or descriptive field differs: color, detonation
        /// speed, ExtraData1–6, image, shape or sinalization. The original and replacement names
        /// are the same, so the entry keeps its name.
        /// </summary>
        public List<replacedName> getExplosivesNamesToChange(PHPMainClass MainPHP)
        {
            return
              (from e in Main.AllExplosives
               where
               MainPHP.explosives.Where(n => n.Name == e.ExplosiveName).Any()
               &&
               (
                   e.Weight == MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Weight &&
                   e.TypeExplosive.ToString() == MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Type &&
                   e.Width == MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Width &&
                   e.Length == MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Length &&
                   e.Density == MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Density

               ) &&
               (e.Color != generalFunctions.stringToColorXNA(MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Color) ||
               e.DetonationSpeed != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).DetonationSpeed ||
               e.ExtraData1 != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).ExtraData1 ||
               e.ExtraData2 != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).ExtraData2 ||
               e.ExtraData3 != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).ExtraData3 ||
               e.ExtraData4 != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).ExtraData4 ||
               e.ExtraData5 != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).ExtraData5 ||
               e.ExtraData6 != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).ExtraData6 ||
               e.ImageText != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Image ||
               e.Shape != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Shape ||
               e.Sinalization != MainPHP.explosives.First(n => n.Name == e.ExplosiveName).Sinalization
               )
               select e.getCopy()).Select(x => new replacedName
               {
                   originalName = x.ExplosiveName,
                   replacementName = x.ExplosiveName,
               }).ToList();

        }

        /// <summary>
        /// Returns the server detonators with no local detonator matching on name, color, type
        /// string and, within 0.001, gramature, length, scatter, in-hole time and surface time.
        /// Unlike the explosive check, color is part of the match, so a color-only change still
        /// makes the server detonator count as new.
        /// </summary>
        public List<Detonator> getNewDetonators(PHPMainClass MainPHP)
        {
            //Detonadores não existentes
            List<Detonator> detonators =
                (from d in MainPHP.Detonators
                 where this.Main.AllDetonators.Where(x =>
                           x.Name == d.Name &&
                           x.Color == generalFunctions.stringToColorXNA(d.Color) &&
                           Math.Abs(x.Gramature - d.gramature) < 0.001 &&
                           Math.Abs(x.Length - d.Length) < 0.001 &&
                           x.Name == d.Name &&
                           Math.Abs(x.Scatter - d.Scatter) < 0.001 &&
                           Math.Abs(x.TimeInhole - d.TimeInhole) < 0.001 &&
                           Math.Abs(x.TimeSurface - d.TimerSurface) < 0.001 &&
                           x.TypeDetonator.ToString() == d.Type).Any() == false
                 select d).Select(d => new Detonator
                 {
                     // The server field TimerSurface feeds TimeSurface. Enum.Parse throws
                     // ArgumentException if the type string is not a DetonatorType member name.
                     Color = generalFunctions.stringToColorXNA(d.Color),
                     Gramature = d.gramature,
                     Length = d.Length,
                     Name = d.Name,
                     Scatter = d.Scatter,
                     TimeInhole = d.TimeInhole,
                     TimeSurface = d.TimerSurface,
                     TypeDetonator = (Detonator.DetonatorType)Enum.Parse(typeof(Detonator.DetonatorType), d.Type),
                 }).ToList();
            return detonators;
        }

        /// <summary>
        /// Lists local detonators that share a name with a server detonator but differ in type,
        /// length, scatter, in-hole time, surface time or gramature. These are compared exactly,
        /// and color is not considered here.
        /// </summary>
        public List<replacedName> getDetonatorsToReplace(PHPMainClass MainPHP)
        {
            //Detonadores que têm que ser alterados
            List<replacedName> renameDetonators =
               (from d in Main.AllDetonators
                where MainPHP.Detonators.Where(n => n.Name == d.Name).Any() &&
                (
                    d.TypeDetonator.ToString() != MainPHP.Detonators.First(n => n.Name == d.Name).Type ||
                    d.Length != MainPHP.Detonators.First(n => n.Name == d.Name).Length ||
                    d.Scatter != MainPHP.Detonators.First(n => n.Name == d.Name).Scatter ||
                    d.TimeInhole != MainPHP.Detonators.First(n => n.Name == d.Name).TimeInhole ||
                    d.TimeSurface != MainPHP.Detonators.First(n => n.Name == d.Name).TimerSurface ||
                    d.Gramature != MainPHP.Detonators.First(n => n.Name == d.Name).gramature

                )
                select d.getCopy()).
                 Select(d =>
                 new replacedName
                 {
                     // The new name comes from generateDetonatorName, which is given a copy of the
                     // detonator and the current local list.
                     originalName = d.Name,
                     replacementName = generateDetonatorName(d.getCopy(), this.Main.AllDetonators),
                 }).ToList();
            return renameDetonators;
        }

        /// <summary>
        /// Lists local detonators whose name and six timing and physical fields all match a server
        /// entry exactly, while the color parsed from the server string differs. This is the
        /// color-only case excluded from getDetonatorsToReplace. The original and replacement names
        /// are the same.
        /// </summary>
        public List<replacedName> getDetoantorsToChangeNames(PHPMainClass MainPHP)
        {
            //Detonadores que têm que aterar os nomes e não são parte dos renameDetonators
             List<replacedName> changeDetonatorsName =
                (from d in Main.AllDetonators
                 where MainPHP.Detonators.Where(n => n.Name == d.Name).Any() &&
                 (
                     d.TypeDetonator.ToString() == MainPHP.Detonators.First(n => n.Name == d.Name).Type &&
                     d.Length == MainPHP.Detonators.First(n => n.Name == d.Name).Length &&
                     d.Scatter == MainPHP.Detonators.First(n => n.Name == d.Name).Scatter &&
                     d.TimeInhole == MainPHP.Detonators.First(n => n.Name == d.Name).TimeInhole &&
                     d.TimeSurface == MainPHP.Detonators.First(n => n.Name == d.Name).TimerSurface &&
                     d.Gramature == MainPHP.Detonators.First(n => n.Name == d.Name).gramature
                 )
                 where (d.Color != generalFunctions.stringToColorXNA(MainPHP.Detonators.First(n => n.Name == d.Name).Color))
                 select d.getCopy()).Select(x =>
                 new replacedName
                 {
                     originalName = x.Name,
                     replacementName = x.Name,
                 }).ToList();
            return changeDetonatorsName;
        }

        /// <summary>
        /// Returns the server charge rules with no local rule matching on code, deck position,
        /// metric flag, quantity, name, explosive name, and total kilos within 0.001. For matching,
        /// a server Metric of 0 is false and any other value is true.
        /// </summary>
        public List<ChargeRule> getNewChargeRules(PHPMainClass MainPHP)
        {
            //get new rules
            List<ChargeRule> rules = (
                  from r in MainPHP.chargeRules
                  where this.Main.AllChargeRules.Where(x =>
                               x.Code == r.Code &&
                               x.DeckNumber == r.DeckPosition &&
                               x.Metric == (r.Metric == 0 ? false : true) &&
                               x.Qty == r.Qty &&
                               x.RuleName == r.Name &&
                               Math.Abs(x.TotalKilosExplosive - r.Total_Kilos_Explosive) < 0.001 &&
                               x.Explosive.ExplosiveName == r.ExplosiveName)
                               .Any() == false
                  select r).Select(x => new ChargeRule
                  {
                      // The explosive is looked up by name in Main.AllExplosives with First, so
                      // the rule's explosive must already exist there or this throws.
                      Code = x.Code,
                      DeckNumber = x.DeckPosition,
                      Metric = x.Metric == 1,
                      Qty = x.Qty,
                      RuleName = x.Name,
                      TotalKilosExplosive = x.Total_Kilos_Explosive,
                      Explosive = Main.AllExplosives.First(p => p.ExplosiveName == x.ExplosiveName),
                  }).ToList();
            // New rules take TotalKilosExplosive from the server total.
            return rules;
        }

        /// <summary>
        /// Selects server charge rules that match some local rule on every compared field except
        /// the name, while no local rule also matches the name. For example, a local rule named "A"
        /// and a server rule named "B" with the same code, deck, metric, quantity, total and
        /// explosive make the server rule qualify. Each qualifying rule is copied with getCopy
        /// before it is mapped.
        /// </summary>
        public List<replacedName> getChargeRulesNamesToChange(PHPMainClass MainPHP)
        {
            //renamedrules
            List<replacedName> changeExplosivesNames = (
                from r in MainPHP.chargeRules
                where this.Main.AllChargeRules.Where(x =>
                             x.Code == r.Code &&
                             x.DeckNumber == r.DeckPosition &&
                             x.Metric == (r.Metric == 0 ? false : true) &&
                             x.Qty == r.Qty &&
                             Math.Abs(x.TotalKilosExplosive - r.Total_Kilos_Explosive) < 0.001 &&
                             x.Explosive.ExplosiveName == r.ExplosiveName)
                             .Any() == true &&
                               this.Main.AllChargeRules.Where(x =>
                               x.Code == r.Code &&
                               x.DeckNumber == r.DeckPosition &&
                               x.Metric == (r.Metric == 0 ? false : true) &&
                               x.Qty == r.Qty &&
                               Math.Abs(x.TotalKilosExplosive - r.Total_Kilos_Explosive) < 0.001 &&
                               x.Explosive.ExplosiveName == r.ExplosiveName &&
                               x.RuleName == r.Name)
                               .Any() == false
                select r.getCopy()).Select(x =>
                new replacedName
                {
                    originalName = x.ExplosiveName,
                    replacementName = x.ExplosiveName,
                }).ToList();
            return changeExplosivesNames;
        }
    }
}
