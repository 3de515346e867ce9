/*
 * Rebuilds the whole blast design held by Main from the save-file object in
 * Main.SaveFilesOpenFile, using the 1_5_67 layout. Detonators and explosives from the file are
 * merged into the shared libraries first, and clashing names get "(n)" suffixes that are kept in
 * two rename lists. Charge rules, holes and surface connections are then matched to those
 * libraries through the renamed names and to each other through hole Numbers. Once the holes
 * exist, electronic links, crest and toe, offset backups, geometric points, lines and zones,
 * rulers and costs are rebuilt. The user is asked about very large imports and about settings that
 * differ from the file, and an exception outside the line import ends the load with a message.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
  public partial class LoadFile
  {
     /// <summary>
     /// Every later step reads the collections built by earlier ones: holes need the merged
     /// libraries and AllChargeRules, and connections, electronic links and rulers need the
     /// finished hole list, so the steps cannot be reordered freely.
     /// </summary>
     private void load_1_5_67()
    {
      try
      {
        // Drawing is switched off while the terrain lists are being replaced. This method turns it
        // back on only in the outer catch; on success the flag is left false here.
        this.Main.canIBeDrawed = false;
        // The hole, connection, charge-rule and crest/toe lists are replaced rather than merged,
        // so loading a file discards the design that was on screen.
        this.Main.getTerrain().BoreholesList = new List<Borehole>();
        this.Main.getTerrain().ListConnections = new List<Connection>();
        this.Main.AllChargeRules = new List<ChargeRule>();
        this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
        this.Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
        this.Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
        this.Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
        // All reads below come from this object, and several of its lists are changed in place
        // while loading: names are renamed, points are deduplicated and zones are trimmed.
        saveFiles saveFile = this.Main.SaveFilesOpenFile;
        // The tool is created only if missing and gets Main again either way. It may be replaced
        // later if any loaded hole turns out to be electronic.
        if (this.Main.ElectronicTool == null)
          this.Main.ElectronicTool = new ElectronicTool();
        this.Main.ElectronicTool.setMain(this.Main);
        // Each entry maps a name from the file to the name the item finally has in the library.
        // Later lookups by original name use these lists to find the renamed item.
        List<LoadFile.replacedName> replacedDetonatorNames = new List<LoadFile.replacedName>();
        List<LoadFile.replacedName> replacedExplosiveNames = new List<LoadFile.replacedName>();
        this.Main.TheoreticalBurden = saveFile.TheoreticalBurden;
        this.Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
        this.Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;
        // A copy is taken, so edits to the map data in Main do not change the save-file object.
        this.Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
        this.Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;
        // Detonators fill the first fifth of the progress bar. With 5 detonators, index 2 gives
        // 20*2/5 = 8.
        for (int index = 0; index < saveFile.Detonators.Count; ++index)
        {
          this.Main.getProgressBarItem().Value = (int) (20.0 * index / saveFile.Detonators.Count);
          Detonator d = saveFile.Detonators[index];
          // Non-electronic detonators count as already present only if every listed property
          // matches. Electronic ones are compared only on name, length, scatter and type, because
          // their timing is set per hole further down.
          if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic)
          {
            // A matching library entry means the detonator is skipped and no rename entry is
            // written, so holes using this name resolve straight to the existing entry.
            if (!this.Main.AllDetonators.Any<Detonator>(x => x.Name == d.Name && x.Color == d.Color && x.Length == d.Length && x.Name == d.Name && x.Scatter == d.Scatter && x.TimeInhole == d.TimeInhole && x.TimeSurface == d.TimeSurface && x.TypeDetonator == d.TypeDetonator))
            {
              bool nameRepeat = true;
              int suffix = 2;
              string originalName = d.Name;
              // Finds the first free suffix. With "A" and "A(2)" already in the library, suffix 2
              // gives "A(2)", which is taken, then suffix 3 gives "A(3)", which is free, so the
              // loop stops with "A(3)".
              for (; nameRepeat; ++suffix)
              {
                if (this.Main.AllDetonators.Any<Detonator>(x => x.Name == d.Name))
                {
                  d.Name = originalName + "(" + suffix.ToString() + ")";
                }
                else
                {
                  nameRepeat = false;
                  break;
                }
              }
              // An entry is added even when no rename was needed, in which case originalName
              // equals replaced.
              replacedDetonatorNames.Add(new LoadFile.replacedName()
              {
                originalName = originalName,
                replaced = d.Name
              });
              // The file's own Detonator object goes into the library, now carrying its possibly
              // changed Name.
              this.Main.AllDetonators.Add(d);
            }
          }
          else if (!this.Main.AllDetonators.Any<Detonator>(x => x.Name == d.Name && x.Length == d.Length && x.Scatter == d.Scatter && x.TypeDetonator == d.TypeDetonator))
          {
            bool nameRepeat = true;
            int suffix = 2;
            string originalName = d.Name;
            for (; nameRepeat; ++suffix)
            {
              if (this.Main.AllDetonators.Any<Detonator>(x => x.Name == d.Name))
              {
                d.Name = originalName + "(" + suffix.ToString() + ")";
              }
              else
              {
                nameRepeat = false;
                break;
              }
            }
            replacedDetonatorNames.Add(new LoadFile.replacedName()
            {
              originalName = originalName,
              replaced = d.Name
            });
            this.Main.AllDetonators.Add(d);
          }
        }
        // New explosives are collected separately first, so the used-explosive filter below can
        // drop the ones nothing in the file refers to.
        List<Explosives> newExplosives = new List<Explosives>();
        for (int index = 0; index < saveFile.Explosives.Count; ++index)
        {
          // Explosives fill the second fifth of the progress bar, from 20 to 40.
          this.Main.getProgressBarItem().Value = 20 + (int) (20.0 * index / saveFile.Explosives.Count);
          Explosives e = saveFile.Explosives[index];
          // Numeric properties match within a tolerance of 0.001 and type and name must match
          // exactly. Any explosive found equal is left out and gets no rename entry.
          if (!this.Main.AllExplosives.Any<Explosives>(x => (double)Math.Abs(x.Density - e.Density) < 1.0 / 1000.0 && (double)Math.Abs(x.Length - e.Length) < 1.0 / 1000.0 && (double)Math.Abs(x.Weight - e.Weight) < 1.0 / 1000.0 && (double)Math.Abs(x.Width - e.Width) < 1.0 / 1000.0 && x.TypeExplosive == e.TypeExplosive && x.ExplosiveName == e.ExplosiveName))
          {
            bool nameRepeat = true;
            int suffix = 2;
            string originalName = e.ExplosiveName;
            // Uses the same "(n)" search as for detonators, but checks against AllExplosives only.
            // Items still in newExplosives are not in the library yet and are not checked.
            for (; nameRepeat; ++suffix)
            {
              if (this.Main.AllExplosives.Any<Explosives>(x => x.ExplosiveName == e.ExplosiveName))
              {
                e.ExplosiveName = originalName + "(" + suffix.ToString() + ")";
              }
              else
              {
                nameRepeat = false;
                break;
              }
            }
            // This list and newExplosives are always added to together, so index i in one matches
            // index i in the other. The filter below relies on that.
            replacedExplosiveNames.Add(new LoadFile.replacedName()
            {
              originalName = originalName,
              replaced = e.ExplosiveName
            });
            newExplosives.Add(e);
          }
        }
        // A new explosive is kept if a charge rule names it by its new or original name, or if a
        // hole with a positive InputedCharge names it. Hole names are checked only against the new
        // name, because holes have not been renamed yet at this point.
        List<Explosives> usedExplosives = newExplosives.Where<Explosives>((x, i) => saveFile.ChargeRules.Any<ChargeRule>(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == replacedExplosiveNames[i].originalName) || saveFile.Boreholes.Any<boreholesFile>(p =>
        {
            if (!(p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName))
                return false;
            return p.InputedCharge > 0.0;
        })).ToList<Explosives>();
        // Only explosives that pass this filter reach the library. The rest are dropped, together
        // with their "(n)" names.
        this.Main.AllExplosives.AddRange(usedExplosives);
        for (int index = 0; index < saveFile.ChargeRules.Count; ++index)
        {
          // Charge rules fill 40 to 60 on the progress bar.
          this.Main.getProgressBarItem().Value = 40 + (int) (20.0 * index / saveFile.ChargeRules.Count);
          // A rule whose explosive kept its name also matches here, and it just gets the same name
          // assigned again.
          if (replacedExplosiveNames.Any<LoadFile.replacedName>(x => x.originalName == saveFile.ChargeRules[index].Explosive.ExplosiveName))
          {
            Explosives explosive = saveFile.ChargeRules[index].Explosive;
            LoadFile.replacedName replacedName = replacedExplosiveNames.First<LoadFile.replacedName>(x => x.originalName == saveFile.ChargeRules[index].Explosive.ExplosiveName);
            explosive.ExplosiveName = replacedName.replaced;
          }
        }
        // The rules are assigned as a reference to the file's list, so the renamed explosives
        // above are the ones the holes will use in calculateChargeCylinder.
        this.Main.AllChargeRules = saveFile.ChargeRules;
        for (int index = 0; index < saveFile.Boreholes.Count; ++index)
        {
          // Holes fill 60 to 80 on the progress bar.
          this.Main.getProgressBarItem().Value = 60 + (int) (20.0 * index / saveFile.Boreholes.Count);
          // A hole's inputed explosive may share a name with a library entry but differ in
          // definition. In that case it is added under the first free "(n)" name. Every later hole
          // in the file using the old name is renamed too, so later holes resolve to this same new
          // entry and do not add duplicates.
          if (saveFile.Boreholes[index].InputedChargeExplosive.ExplosiveName != "")
          {
            // A name that is not in the library at all makes the hole's own explosive object be
            // added as is, in the else branch.
            if (this.Main.AllExplosives.Any<Explosives>(x => x.ExplosiveName == saveFile.Boreholes[index].InputedChargeExplosive.ExplosiveName))
            {
              if (!Explosives.compareTwoExplosives(saveFile.Boreholes[index].InputedChargeExplosive, this.Main.AllExplosives.First<Explosives>(x => x.ExplosiveName == saveFile.Boreholes[index].InputedChargeExplosive.ExplosiveName)))
              {
                string backupExpName = saveFile.Boreholes[index].InputedChargeExplosive.ExplosiveName;
                int backupNumber = 2;
                // The loop has an empty body and only moves backupNumber forward. If "X(2)"
                // already exists, it stops at 3 and newName becomes "X(3)".
                for (; this.Main.AllExplosives.Any<Explosives>(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"); ++backupNumber)
                  ;
                string newName = backupExpName + "(" + backupNumber.ToString() + ")";
                string oldName = saveFile.Boreholes[index].InputedChargeExplosive.ExplosiveName;
                // The loop starts at index, so the current hole is renamed too, and the object
                // added next already carries newName.
                for (int otherIndex = index; otherIndex < saveFile.Boreholes.Count; ++otherIndex)
                {
                  if (saveFile.Boreholes[otherIndex].InputedChargeExplosive.ExplosiveName == oldName)
                    saveFile.Boreholes[otherIndex].InputedChargeExplosive.ExplosiveName = newName;
                }
                this.Main.AllExplosives.Add(saveFile.Boreholes[index].InputedChargeExplosive);
              }
            }
            else
              this.Main.AllExplosives.Add(saveFile.Boreholes[index].InputedChargeExplosive);
          }
          // The constructor gets the geometry from a DefaultBoreholeConfig, and all other saved
          // properties are copied in afterwards through the initializer.
          Borehole newBorehole = new Borehole(new DefaultBoreholeConfig()
          {
            Angle = saveFile.Boreholes[index].Angle,
            Azimuth = saveFile.Boreholes[index].Azimuth,
            Diameter = saveFile.Boreholes[index].Diameter,
            Stemming = saveFile.Boreholes[index].Stemming,
            Subdrilling = saveFile.Boreholes[index].Subdrilling
          }, true)
          {
            // The charge and void lists and the InputedChargeList are assigned by reference.
            // Decks, aux decks and extra detonators are copied through getCopy.
            Label = saveFile.Boreholes[index].Label,
            Label2 = saveFile.Boreholes[index].Label2,
            Comment = saveFile.Boreholes[index].Comment,
            Position = saveFile.Boreholes[index].Position,
            CylindricalChargeList = saveFile.Boreholes[index].CylindricalCharge1,
            CylindricalVoidList = saveFile.Boreholes[index].CylindricalVoid1,
            FirstBoreholeLoad = saveFile.Boreholes[index].First,
            Number = saveFile.Boreholes[index].Number,
            LineNumber = saveFile.Boreholes[index].LineNumber,
            ChargeRuleCode = saveFile.Boreholes[index].ChargeRule,
            Type = saveFile.Boreholes[index].Type,
            BoretrackMeasure = saveFile.Boreholes[index].Boretrack.Select<boreholesFile.myVector3, Vector3>(x => new Vector3(x.X, x.Y, x.Z)).ToList<Vector3>(),
            BoretrackNumber = saveFile.Boreholes[index].BoretrackNumber,
            BoretrackAzimuth = saveFile.Boreholes[index].BoretrackAzimuth,
            WaterColumn = saveFile.Boreholes[index].WaterColumn,
            PositionBurden = new Vector3(saveFile.Boreholes[index].PositionBurden.X, saveFile.Boreholes[index].PositionBurden.Y, saveFile.Boreholes[index].PositionBurden.Z),
            PositionSpacing = new Vector3(saveFile.Boreholes[index].PositionSpacing.X, saveFile.Boreholes[index].PositionSpacing.Y, saveFile.Boreholes[index].PositionSpacing.Z),
            UseBurdenVectorPosition = saveFile.Boreholes[index].UseBurdenPosition,
            UseSpacingVectorPostion = saveFile.Boreholes[index].UseSpacingPosition,
            Crushing = saveFile.Boreholes[index].Crushing,
            Deck = saveFile.Boreholes[index].Deck.Select<deck, deck>(x => x.getCopy()).ToList<deck>(),
            DecksAux = saveFile.Boreholes[index].DeckAux.Select<deckAux, deckAux>(x => x.getCopy()).ToList<deckAux>(),
            ExtraDetonators = saveFile.Boreholes[index].ExtraDetonators.Select<ExtraDetonator, ExtraDetonator>(x => x.getCopy()).ToList<ExtraDetonator>(),
            GlobalId = saveFile.Boreholes[index].GlobalId,
            InputedCharge = saveFile.Boreholes[index].InputedCharge,
            InputedChargeExplosive = !(saveFile.Boreholes[index].InputedChargeExplosive.ExplosiveName == "") ? (this.Main.AllExplosives.Any<Explosives>(x => x.ExplosiveName == saveFile.Boreholes[index].InputedChargeExplosive.ExplosiveName) ? this.Main.AllExplosives.First<Explosives>(x => x.ExplosiveName == saveFile.Boreholes[index].InputedChargeExplosive.ExplosiveName) : this.Main.AllExplosives.First<Explosives>(x => x.ExplosiveName != "DECK")) : this.Main.AllExplosives.First<Explosives>(x => x.ExplosiveName != "DECK"),
            StemType = saveFile.Boreholes[index].StemType,
            Drilling = saveFile.Boreholes[index].Drilling,
            CalculateBurden = saveFile.Boreholes[index].CalculateBurden,
            InputedChargeList = saveFile.Boreholes[index].InputedChargeList
          };
          // Holes saved without a drilling name get one made from the diameter times 1000, rounded
          // to a whole number. A diameter of 0.1143 gives 114.3, so the name is "114", the
          // Diameter is 114 and the Price is 0.
          if (newBorehole.Drilling.Name == "")
            newBorehole.Drilling = new Drilling()
            {
              Name = string.Format("{0:0}", Math.Round((double)(newBorehole.Diameter * 1000f), 0)),
              Diameter = (int) Math.Round((double) (newBorehole.Diameter * 1000f), 0),
              Price = 0.0
            };
          // Runs after BoretrackMeasure, BoretrackNumber and BoretrackAzimuth have been set by the
          // initializer above.
          newBorehole.calculateBoretrackShape();
          // Holes with an empty detonator name keep whatever InholeDetonator the constructor gave
          // them.
          if (saveFile.Boreholes[index].DetonatorName != "")
          {
            // The saved hole record is renamed in place, so the library lookup below uses the
            // final name.
            if (replacedDetonatorNames.Any<LoadFile.replacedName>(x => x.originalName == saveFile.Boreholes[index].DetonatorName))
            {
              boreholesFile boreholesFile = saveFile.Boreholes[index];
              LoadFile.replacedName replacedName = replacedDetonatorNames.First<LoadFile.replacedName>(x => x.originalName == saveFile.Boreholes[index].DetonatorName);
              boreholesFile.DetonatorName = replacedName.replaced;
            }
            if (this.Main.AllDetonators.Any<Detonator>(x => x.Name == saveFile.Boreholes[index].DetonatorName))
            {
              Detonator detonator = this.Main.AllDetonators.First<Detonator>(x => x.Name == saveFile.Boreholes[index].DetonatorName);
              // Non-electronic holes share the library object. An electronic hole gets its own
              // Detonator that copies the name and price and takes its in-hole time from this
              // hole's saved DetonatingTime, so each hole keeps its own delay.
              if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
              {
                newBorehole.InholeDetonator = detonator;
              }
              else
              {
                newBorehole.InholeDetonator = new Detonator()
                {
                  Name = detonator.Name,
                  TypeDetonator = Detonator.typeOfDetonator.Electronic,
                  TimeSurface = 0.0,
                  TimeInhole = saveFile.Boreholes[index].DetonatingTime,
                  Price = detonator.Price
                };
                newBorehole.DetonatingTime = saveFile.Boreholes[index].DetonatingTime;
              }
            }
          }
          // The hole must be in the list before the next calls, which reach it through Last.
          this.Main.getTerrain().BoreholesList.Add(newBorehole);
          // The saved length is applied after the Borehole is built.
          this.Main.getTerrain().BoreholesList.Last<Borehole>().updateLength(saveFile.Boreholes[index].Lenght);
          // The charge is computed from the hole's rule code against AllChargeRules, which is why
          // the rules are assigned before this loop.
          ChargeRule.calculateChargeCylinder(this.Main.getTerrain().BoreholesList.Last<Borehole>().ChargeRuleCode, this.Main.getTerrain().BoreholesList.Last<Borehole>(), this.Main.AllChargeRules);
        }
        // The electronic tool is rebuilt from the file only when at least one loaded hole has an
        // electronic detonator. Otherwise the tool set up at the start is kept.
        if (this.Main.getTerrain().BoreholesList.Count > 0 && this.Main.getTerrain().BoreholesList.Any<Borehole>(x => x.InholeDetonator != null) && this.Main.getTerrain().BoreholesList.Where<Borehole>(x => x.InholeDetonator != null).Any<Borehole>(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
        {
          this.Main.ElectronicTool = new ElectronicTool(this.Main);
          this.Main.ElectronicTool.connectionInterHoles = new List<holesAndElectronic>();
          // Links name their holes by Number. Each end takes the first hole with that Number, or
          // null if there is none.
          this.Main.ElectronicTool.connectionInterHoles = saveFile.ElectronicTool.connectionInterHoles.Select<holesAndElectronicSaveFileAux, holesAndElectronic>(x => new holesAndElectronic(true)
          {
              loadingFile = true,
              b1 = this.Main.getTerrain().BoreholesList.Any<Borehole>(p => p.Number == x.b1) ? this.Main.getTerrain().BoreholesList.First<Borehole>(p => p.Number == x.b1) : null,
              b2 = this.Main.getTerrain().BoreholesList.Any<Borehole>(p => p.Number == x.b2) ? this.Main.getTerrain().BoreholesList.First<Borehole>(p => p.Number == x.b2) : null,
              Time1 = x.time1,
              Time2 = x.time2
          }).ToList<holesAndElectronic>();
          // Links missing either hole are dropped, so every kept link has both b1 and b2.
          this.Main.ElectronicTool.connectionInterHoles = this.Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<holesAndElectronic>() : this.Main.ElectronicTool.connectionInterHoles.Where<holesAndElectronic>(x =>
          {
              if (x.b1 != null)
                  return x.b2 != null;
              return false;
          }).ToList<holesAndElectronic>();
          // Row links are resolved and filtered exactly like the hole links above.
          this.Main.ElectronicTool.connectionInterRows = saveFile.ElectronicTool.connectionInterRows.Select<holesAndElectronicSaveFileAux, holesAndElectronic>(x => new holesAndElectronic(true)
          {
              loadingFile = true,
              b1 = this.Main.getTerrain().BoreholesList.Any<Borehole>(p => p.Number == x.b1) ? this.Main.getTerrain().BoreholesList.First<Borehole>(p => p.Number == x.b1) : null,
              b2 = this.Main.getTerrain().BoreholesList.Any<Borehole>(p => p.Number == x.b2) ? this.Main.getTerrain().BoreholesList.First<Borehole>(p => p.Number == x.b2) : null,
              Time1 = x.time1,
              Time2 = x.time2
          }).ToList<holesAndElectronic>();
          this.Main.ElectronicTool.connectionInterRows = this.Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<holesAndElectronic>() : this.Main.ElectronicTool.connectionInterRows.Where<holesAndElectronic>(x =>
          {
              if (x.b1 != null)
                  return x.b2 != null;
              return false;
          }).ToList<holesAndElectronic>();
        }
        // Drag connections are rebuilt whether or not any holes are electronic, and hole Numbers
        // are resolved the same way, with null when no hole matches.
        this.Main.ListAuxELectronicDragConnect = saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select<auxELectronicDragConnectSaveFileAux, auxELectronicDragConnect>(x => new auxELectronicDragConnect()
        {
            b1 = this.Main.getTerrain().BoreholesList.Any<Borehole>(p => p.Number == x.b1) ? this.Main.getTerrain().BoreholesList.First<Borehole>(p => p.Number == x.b1) : null,
            b2 = this.Main.getTerrain().BoreholesList.Any<Borehole>(p => p.Number == x.b2) ? this.Main.getTerrain().BoreholesList.First<Borehole>(p => p.Number == x.b2) : null,
            interval = x.interval
        }).ToList<auxELectronicDragConnect>();
        // Entries with a missing hole at either end are discarded.
        this.Main.ListAuxELectronicDragConnect = this.Main.ListAuxELectronicDragConnect.Count == 0 ? new List<auxELectronicDragConnect>() : this.Main.ListAuxELectronicDragConnect.Where<auxELectronicDragConnect>(x =>
        {
            if (x.b1 != null)
                return x.b2 != null;
            return false;
        }).ToList<auxELectronicDragConnect>();
        // Surface connections fill 80 to 90 on the progress bar.
        for (int index = 0; index < saveFile.Connections.Count; ++index)
        {
          this.Main.getProgressBarItem().Value = 80 + (int) (10.0 * index / saveFile.Connections.Count);
          // The detonator name in the saved connection is changed in place to the library name.
          if (replacedDetonatorNames.Any<LoadFile.replacedName>(x => x.originalName == saveFile.Connections[index].DetonatorName))
          {
            connectionFile connectionFile = saveFile.Connections[index];
            LoadFile.replacedName replacedName = replacedDetonatorNames.First<LoadFile.replacedName>(x => x.originalName == saveFile.Connections[index].DetonatorName);
            connectionFile.DetonatorName = replacedName.replaced;
          }
          // First throws when no hole has the saved Number or no detonator has the name. That
          // exception goes to the outer catch and ends the load.
          Connection connection = new Connection(this.Main)
          {
            Borehole1 = this.Main.getTerrain().BoreholesList.First<Borehole>(x => x.Number == saveFile.Connections[index].Borehole1),
            Borehole2 = this.Main.getTerrain().BoreholesList.First<Borehole>(x => x.Number == saveFile.Connections[index].Borehole2),
            Main = this.Main,
            Detonator = this.Main.AllDetonators.First<Detonator>(x => x.Name == saveFile.Connections[index].DetonatorName)
          };
          this.Main.getTerrain().ListConnections.Add(connection);
          // update runs only after the connection is in the terrain list.
          this.Main.getTerrain().ListConnections.Last<Connection>().update();
        }
        // Each crest point is stored twice: as a drawable sphere of radius 0.1 in the crest
        // colour, and as a plain position. The two lists stay the same length and order.
        for (int index = 0; index < saveFile.Crest.Count; ++index)
        {
          this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[index], 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
          this.Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[index]);
        }
        for (int index = 0; index < saveFile.Toe.Count; ++index)
        {
          this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[index], 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
          this.Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[index]);
        }
        // The cut-and-expand backup is replaced with a new one, and its point and line lists start
        // empty and are filled from the file below.
        this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();
        this.Main.backupsForCutAndExpand.geometricalLines = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line>();
        this.Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
        this.Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
        // The bench colour comes from the current configuration, not from the file.
        this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
        this.Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
        this.Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
        this.Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;
        this.Main.backupsForCutAndExpand.ExtraChargeData = saveFile.ExtraChargeData;
        this.Main.backupsForCutAndExpand.ExtraInitiationSystemData = saveFile.ExtraInitiationSystemData;
        this.Main.backupsForCutAndExpand.layerConfiguration = saveFile.LayerConfiguration;
        this.Main.backupsForCutAndExpand.layerIndex = saveFile.LayerIndex;
        this.Main.backupsForCutAndExpand.layerPoints = saveFile.LayerPoints;
        this.Main.backupsForCutAndExpand.VerticalLine = saveFile.BackupBench.VerticalLine;
        if (this.Main.backupsForCutAndExpand.electronicPolyTool == null)
          this.Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>();
        // The polylines are copied with getCopy, so later edits do not reach the save-file object.
        this.Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select<polyLineAux, polyLineAux>(x => x.getCopy()).ToList<polyLineAux>();
        // The offset backup is built only when the saved record exists and has at least one entry.
        // Otherwise LineBoreholesOffSetBackup is left as it was.
        if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
        {
          this.Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
          this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
          // BoreholeLineNumber, Borehole1, Borehole2, BoreholeStart and BoreholeNumber are
          // parallel lists read at the same index, so they must have at least as many items as
          // Borehole1.
          for (int index = 0; index < saveFile.BoreholesOffSetToSave.Borehole1.Count; ++index)
            this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
            {
              boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[index],
              v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[index].X, saveFile.BoreholesOffSetToSave.Borehole1[index].Y, saveFile.BoreholesOffSetToSave.Borehole1[index].Z),
              v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[index].X, saveFile.BoreholesOffSetToSave.Borehole2[index].Y, saveFile.BoreholesOffSetToSave.Borehole2[index].Z),
              vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[index].X, saveFile.BoreholesOffSetToSave.BoreholeStart[index].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[index].Z),
              boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[index]
            });
          // Each offset becomes a two-point list made from OffSet1[i] and OffSet2[i], which must
          // be the same length.
          for (int index = 0; index < saveFile.BoreholesOffSetToSave.OffSet1.Count; ++index)
            this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
            {
              new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[index].X, saveFile.BoreholesOffSetToSave.OffSet1[index].Y, saveFile.BoreholesOffSetToSave.OffSet1[index].Z),
              new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[index].X, saveFile.BoreholesOffSetToSave.OffSet2[index].Y, saveFile.BoreholesOffSetToSave.OffSet2[index].Z)
            });
        }
        // Points with a radius under 0.1 count as plain points, and the rest as circles. Circles
        // are all kept, but plain points are reduced to distinct positions with radius 0. Small
        // points at (1,2,3), (1,2,3) and (4,5,6) become two points.
        List<GeometricDrawsPoints> smallPoints = saveFile.GeometricPoints.Where<GeometricDrawsPoints>(x => (double)x.CircleRadio < 0.1).ToList<GeometricDrawsPoints>();
        List<GeometricDrawsPoints> circlePoints = saveFile.GeometricPoints.Where<GeometricDrawsPoints>(x => (double)x.CircleRadio >= 0.1).ToList<GeometricDrawsPoints>();
        List<Vector3> smallPositions = smallPoints.Select<GeometricDrawsPoints, Vector3>(x => new Vector3(x.Position.X, x.Position.Y, x.Position.Z)).ToList<Vector3>();
        List<Vector3> distinctPositions = smallPositions.Distinct<Vector3>().ToList<Vector3>();
        // The file's list is replaced, with circles first and plain points after them.
        saveFile.GeometricPoints = new List<GeometricDrawsPoints>(circlePoints);
        if (distinctPositions.Count > 0)
          saveFile.GeometricPoints.AddRange(distinctPositions.Select<Vector3, GeometricDrawsPoints>(x => new GeometricDrawsPoints()
          {
              CircleRadio = 0.0f,
              Position = new GeometricDrawsPoints.myVector3()
              {
                  X = x.X,
                  Y = x.Y,
                  Z = x.Z
              }
          }).ToList<GeometricDrawsPoints>());
        // Answering No drops the lines as well as the points, because lines are attached only to
        // loaded points.
        if (saveFile.GeometricPoints.Count > 1000 && MessageBox.Show("A total of " + saveFile.GeometricPoints.Count.ToString() + " spheres will be imported.\nThis operation can slow down the process. Do you want to import the spheres?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
          saveFile.GeometricPoints = new List<GeometricDrawsPoints>();
          saveFile.GeometricLines = new List<GeometricDrawLines>();
        }
        for (int index = 0; index < saveFile.GeometricPoints.Count; ++index)
        {
          // Every point is created with size 0.3 and a fixed colour. The saved radius is applied
          // on the next line.
          this.Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[index].Position.X, saveFile.GeometricPoints[index].Position.Y, saveFile.GeometricPoints[index].Position.Z), 0.3f, this.Main.getXNA(), new Color(178, 58, 0)));
          this.Main.backupsForCutAndExpand.geometricalPoints.Last<DrawPoint>().circleRadio = saveFile.GeometricPoints[index].CircleRadio;
          // For plain points the circle buffers are cleared before updateCircle is called.
          if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1)
          {
            this.Main.backupsForCutAndExpand.geometricalPoints.Last<DrawPoint>().VertexBufferCircuference = null;
            this.Main.backupsForCutAndExpand.geometricalPoints.Last<DrawPoint>().VertexBufferCircle = null;
          }
          this.Main.backupsForCutAndExpand.geometricalPoints.Last<DrawPoint>().updateCircle();
        }
        // An exception while importing lines ends only the line import. Loading carries on with
        // the lines built so far.
        try
        {
          // The limit for lines is 100, lower than the 1000 used for points.
          if (saveFile.GeometricLines.Count > 100 && MessageBox.Show("A total of " + saveFile.GeometricLines.Count.ToString() + " lines will be imported.\nThis operation can slow down the process. Do you want to import the lines?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            saveFile.GeometricLines = new List<GeometricDrawLines>();
          for (int index = 0; index < saveFile.GeometricLines.Count; ++index)
          {
            Vector3 v1 = new Vector3(saveFile.GeometricLines[index].Position1.X, saveFile.GeometricLines[index].Position1.Y, saveFile.GeometricLines[index].Position1.Z);
            Vector3 v2 = new Vector3(saveFile.GeometricLines[index].Position2.X, saveFile.GeometricLines[index].Position2.Y, saveFile.GeometricLines[index].Position2.Z);
            bool useArrow = saveFile.GeometricLines[index].UseArrow;
            // Each end must lie within 0.15 of a loaded point. The line attaches to the first such
            // point in list order, and a line with either end unmatched is left out.
            if (this.Main.backupsForCutAndExpand.geometricalPoints.Any<DrawPoint>(x => (double)Vector3.Distance(x.sphere.Position, v1) < 0.150000005960464) && this.Main.backupsForCutAndExpand.geometricalPoints.Any<DrawPoint>(x => (double)Vector3.Distance(x.sphere.Position, v2) < 0.150000005960464))
            {
              DrawPoint startPoint = this.Main.backupsForCutAndExpand.geometricalPoints.First<DrawPoint>(x => (double)Vector3.Distance(x.sphere.Position, v1) < 0.150000005960464);
              DrawPoint endPoint = this.Main.backupsForCutAndExpand.geometricalPoints.First<DrawPoint>(x => (double)Vector3.Distance(x.sphere.Position, v2) < 0.150000005960464);
              this.Main.backupsForCutAndExpand.geometricalLines.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line(startPoint, endPoint, this.Main, useArrow));
            }
          }
        }
        catch (Exception ex)
        {
        }
        // Runs once holes, connections and geometry are loaded. The rock, blast and fragmentation
        // data are assigned after this call.
        this.Main.afterOpenFile();
        this.Main.RockProperties = saveFile.RockProperties;
        this.Main.BlastInformation = saveFile.BlastInformation;
        this.Main.ListFragmentation = saveFile.ListFragmentation;
        this.Main.eliminateListFragmentation = false;
        this.Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
        // Exact duplicate vertices are removed from each zone first.
        for (int index = 0; index < saveFile.GeometricalZone.Count; ++index)
          saveFile.GeometricalZone[index] = saveFile.GeometricalZone[index].Distinct<DrawPoint.MyVector3>().ToList<DrawPoint.MyVector3>();
        for (int index1 = 0; index1 < saveFile.GeometricalZone.Count; ++index1)
        {
          List<DrawPoint.MyVector3> zone = saveFile.GeometricalZone[index1];
          bool keepZone = true;
          // Zones with more than 100 vertices are reduced to the first vertex plus every vertex
          // more than 0.01 from it. The first vertex is dropped from the filtered set, since its
          // own distance is 0.
          if (zone.Count > 100)
          {
            List<DrawPoint.MyVector3> farPoints = zone.Select(x => new { x, distance = Math.Pow(Math.Pow((double) (x.X - zone.First<DrawPoint.MyVector3>().X), 2.0) + Math.Pow((double) (x.Y - zone.First<DrawPoint.MyVector3>().Y), 2.0) + Math.Pow((double) (x.Z - zone.First<DrawPoint.MyVector3>().Z), 2.0), 0.5) }).Where(x => x.distance > 1.0 / 100.0).Select(x => x.x).ToList<DrawPoint.MyVector3>();
            List<DrawPoint.MyVector3> reducedZone = new List<DrawPoint.MyVector3>();
            reducedZone.Add(zone.First<DrawPoint.MyVector3>());
            reducedZone.AddRange(farPoints);
            // A zone left with fewer than 3 vertices is not created at all. If all 150 vertices
            // lie within 0.01 of the first, only 1 remains and the zone is skipped.
            if (reducedZone.Count < 3)
              keepZone = false;
            else
              saveFile.GeometricalZone[index1] = reducedZone;
          }
          if (keepZone)
          {
            List<DrawPoint> zonePoints = new List<DrawPoint>();
            // Each vertex collects every loaded point within 0.01 of it, so one vertex can bring
            // in several points, and a vertex with no point nearby brings in none.
            for (int index2 = 0; index2 < saveFile.GeometricalZone[index1].Count; ++index2)
            {
              for (int index3 = 0; index3 < this.Main.backupsForCutAndExpand.geometricalPoints.Count; ++index3)
              {
                if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[index3].sphere.Position, new Vector3(saveFile.GeometricalZone[index1][index2].X, saveFile.GeometricalZone[index1][index2].Y, saveFile.GeometricalZone[index1][index2].Z)) < 0.01f)
                  zonePoints.Add(this.Main.backupsForCutAndExpand.geometricalPoints[index3]);
              }
            }
            // The saved colour is stored as a vector and each part is cast to int for the Color
            // constructor.
            int r = (int) saveFile.GeometricalZoneColor[index1].X;
            int g = (int) saveFile.GeometricalZoneColor[index1].Y;
            int b = (int) saveFile.GeometricalZoneColor[index1].Z;
            // The label, colour and blast-volume lists are parallel to GeometricalZone and are
            // read at index1.
            this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(zonePoints.Select<DrawPoint, Vector3>(x => x.sphere.Position).ToList<Vector3>(), this.Main, saveFile.GeometricalZoneLabel[index1], new Color(r, g, b), true, zonePoints)
            {
              BlastVolume = saveFile.GeometricalZoneBlastVolume[index1],
              BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[index1],
              BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[index1],
              IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[index1],
              IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[index1],
              IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[index1]
            });
          }
        }
        if (this.Main.getTerrain().PolyLinesToolElectronic == null)
          this.Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(this.Main);
        // Rulers are rebuilt against the loaded hole list.
        this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, this.Main.getTerrain().BoreholesList);
        this.Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select<ExtraCosts, ExtraCosts>(x => x.getCopy()).ToList<ExtraCosts>();
        // The saved method is labelled 0 "By Holes", 1 "Convex Hull" and anything else "Manual
        // Polygon". Accepting stores the mapped enum value and the database setting, and passes
        // the raw saved value on to setVolumeMethod.
        if (saveFile.VolumeCalculationMethod != (int) this.Main.getConfiguration().VolumeMet && MessageBox.Show("You are using the method: " + this.Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " + (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : (saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon")) + ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          this.Main.getConfiguration().VolumeMet = (Configuration.volumeMethod) (saveFile.VolumeCalculationMethod == 0 ? 0 : (saveFile.VolumeCalculationMethod == 1 ? 1 : 2));
          DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod, "", 0.0f);
          this.Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
        }
        // Asked only when the current method is not enum value 0 and the file's bench setting
        // differs. Accepting updates the configuration, the database and Main.
        if (Main.getConfiguration().VolumeMet != 0 && saveFile.VolumeCalculationUseBench != this.Main.getConfiguration().CalculateVolumeMethodUseBench && MessageBox.Show(saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          this.Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
          DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench ? 1 : 0, "", 0.0f);
          this.Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
        }
        // Accepting writes the setting to the database before changing the configuration in
        // memory.
        if (saveFile.ShowCoordinatesInFeet != this.Main.getConfiguration().ShowCoordinatesInFeet && MessageBox.Show("This file was saved showing the coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + ".\nDo you want update your options to see your coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + "?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", saveFile.ShowCoordinatesInFeet ? 1 : 0, "", 0.0f);
          this.Main.getConfiguration().ShowCoordinatesInFeet = saveFile.ShowCoordinatesInFeet;
        }
        // Unlike the settings above, these are taken from the file without asking.
        this.Main.getConfiguration().UseVolumeTheoreticalyInputed = saveFile.UseVolumeInputed;
        this.Main.getConfiguration().VolumeTheoreticalyInputed = saveFile.VolumeInputed;
        this.Main.ListAuxDragFlow = saveFile.ListAuxDragFlow;
        this.Main.ListAuxDragFlow2 = saveFile.ListAuxDragFlow2;
        this.Main.getTerrain().FloatingHoles = saveFile.FloatingHoles;
        // Each floating hole gets mountIt with Main after the list has been assigned.
        this.Main.getTerrain().FloatingHoles.ForEach(x => x.mountIt(this.Main));
        this.Main.getConfiguration().JalberenBlastId = saveFile.JalberenId;
        // Returns unless the file has no JalberenId and some hole has a GlobalId. Only in that case
        // is the id looked up, using the first hole whose GlobalId is not empty.
        if (!(this.Main.getConfiguration().JalberenBlastId == "") || !this.Main.getTerrain().BoreholesList.Any<Borehole>(x => x.GlobalId != ""))
          return;
        this.Main.WebServices.getJalberenIdByHoleGlobalId(this.Main.getTerrain().BoreholesList.First<Borehole>(x => x.GlobalId != "").GlobalId, false);
      }
      catch (Exception ex)
      {
        // Drawing is turned back on, so the screen keeps working after a failed load. Anything
        // loaded before the exception stays in Main.
        this.Main.canIBeDrawed = true;
        System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }
  }
}
