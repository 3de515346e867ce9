using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.SaveFiles;


public partial class LoadFile
{
  private void load_1_0_0()
  {
    // Any exception thrown in this method ends the load at that point, and whatever was rebuilt so
    // far stays in place.
    try
    {
      //Se desactiva el Dibujado
      Main.canIBeDrawed = false;
      //Se limpian las listas a utilizar
      Main.getTerrain().BoreholesList = new List<Borehole>();
      // Boreholes, connections, charge rules and crest/toe points are replaced outright, while
      // detonators and explosives are not cleared because the file's items are merged into the
      // existing catalogue.
      Main.getTerrain().ListConnections = new List<Connection>();
      // This list is replaced again by the file's charge rules before any borehole is built.
      Main.AllChargeRules = new List<ChargeRule>();
      Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
      Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
      Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
      Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
      //Se carga el archivo a abrir
      saveFiles saveFile = Main.SaveFilesOpenFile;
      //Se crea una lista por si existe un detonador con nombre duplicado
      List<replacedName> name = new List<replacedName>();
      // These two lists map each merged item's name in the file to the name it ends up with, so
      // later references can be redirected.
      List<replacedName> ExName = new List<replacedName>();
      //Se recorre la lista de detonadores del archivo a cargar
      for (int i = 0; i < saveFile.Detonators.Count; i++)
      {
        //Se actualiza la barra de progreso
        Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);
        //Se toma el detonador
        Detonator auxDetonator = saveFile.Detonators[i];
        //Se realiza la comparación para saber si ver si el detonador del archivo esta en la lista de detonadores actual
        if (!Main.AllDetonators.Any((Detonator x) =>
              x.Name == auxDetonator.Name && x.Color == auxDetonator.Color &&
              x.Length == auxDetonator.Length && x.Name == auxDetonator.Name &&
              x.Scatter == auxDetonator.Scatter && x.TimeInhole == auxDetonator.TimeInhole &&
              x.TimeSurface == auxDetonator.TimeSurface && x.TypeDetonator == auxDetonator.TypeDetonator))
        {
          //Si el detonador no existe en la lista de detonadores actual, ver si la lista tiene otro detonador con el mismo nombre
          bool nameRepeat = true;
          // Renaming starts at "(2)". If "Delay" and "Delay(2)" already exist, the item becomes
          // "Delay(3)".
          int count = 2;
          // The base name is kept separately so each suffix replaces the previous one instead of
          // stacking.
          string nameDetonator = auxDetonator.Name;
          // The loop re-checks the current name on every pass and exits on the first free one. A
          // new item with no clash keeps its name but still gets a map entry mapping the name to
          // itself.
          while (nameRepeat)
          {
            //Busca algún detonador existente en la lista de detonadores con el mismo nombre
            if (Main.AllDetonators.Any((Detonator x) => x.Name == auxDetonator.Name))
            {
              //Si existe se renombra
              auxDetonator.Name = nameDetonator + "(" + count.ToString() + ")";
              count++;
            }
            else
              nameRepeat = false;
          }
          //Se agrega el "reemplazo" de nombre para luego poder realizar el cambio en el resto de los archivos
          //y no perder las referencias del uso del detonador en las cargas como inhole y en las conexiones
          name.Add(new replacedName()
            { originalName = nameDetonator, replaced = auxDetonator.Name });
          //Se agrega el detonador modificado a la lista de detonadores
          Main.AllDetonators.Add(auxDetonator);
        }
      }

      //Se recorre la lista de explosivos del archivo a cargar
      for (int i = 0; i < saveFile.Explosives.Count; i++)
      {
        //Se actualiza la barra de progreso
        Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / saveFile.Explosives.Count);
        //Se toma el explosivo
        Explosives auxExplosives = saveFile.Explosives[i];
        //Se realiza la comparación para saber si ver si el Explosivo del archivo esta en la lista de explosivos actual
        if (!Main.AllExplosives.Any((Explosives x) =>
              Math.Abs(x.Density - auxExplosives.Density) < 0.001 && Math.Abs(x.Length - auxExplosives.Length) < 0.001 &&
              Math.Abs(x.Weight - auxExplosives.Weight) < 0.001 && Math.Abs(x.Width - auxExplosives.Width) < 0.001 &&
              x.TypeExplosive == auxExplosives.TypeExplosive && x.ExplosiveName == auxExplosives.ExplosiveName))
        {
          //Si el explosivo no existe en la lista de explosivos actual, ver si la lista tiene otro explosivo con el mismo nombre
          bool nameRepeat = true;
          // The suffix numbering works the same way as for detonators.
          int count = 2;
          string nameEx = auxExplosives.ExplosiveName;
          while (nameRepeat)
          {
            //Busca algún explosivo existente en la lista de explosivos con el mismo nombre
            if (Main.AllExplosives.Any((Explosives x) => x.ExplosiveName == auxExplosives.ExplosiveName))
            {
              //Si existe se renombra
              auxExplosives.ExplosiveName = nameEx + "(" + count.ToString() + ")";
              count++;
            }
            else
              nameRepeat = false;
          }
          //Se agrega el "reemplazo" de nombre para luego poder realizar el cambio en el resto de los archivos
          //y no perder las referencias del uso del explosivo en las cargas como se pretendía en el caso de los detonadores
          ExName.Add(new replacedName() { originalName = nameEx, replaced = auxExplosives.ExplosiveName });
          //Se agrega el explosivo modificado a la lista de explosivos
          Main.AllExplosives.Add(auxExplosives);
        }
      }
      
      //Se recorre la lista de reglas de cargado del archivo a cargar
      for (int i = 0; i < saveFile.ChargeRules.Count; i++)
      {
        //Se actualiza la barra de progreso
        Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / saveFile.ChargeRules.Count);
        //Se ve si existe algún explosivo "renombrado"
        if (ExName.Any((replacedName x) => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
        {
          //Si existe se toma el nuevo explosivo y el registro respectivo
          Explosives explo = saveFile.ChargeRules[i].Explosive;
          // The name of the explosive object inside the rule is changed in place, so the rule
          // keeps pointing at the renamed explosive.
          replacedName replacedName = ExName.First((replacedName x) => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
          //Se modifica el nombre
          explo.ExplosiveName = replacedName.replaced;
        }
      }
      
      //Se agregan a la lista de reglas de cargado las cargadas del archivo
      Main.AllChargeRules = saveFile.ChargeRules;
      
      //Se recorren las lista de barrenos del archivo a cargar
      for (int i = 0; i < saveFile.Boreholes.Count; i++)
      {
        //Se actualiza la barra de progreso
        Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / saveFile.Boreholes.Count);
        //Se crea un objeto barreno con la configuración por defecto y se reemplazan por los valores del archivo guardado
        Borehole auxBorehole = new Borehole(new DefaultBoreholeConfig()
        {
          Angle = saveFile.Boreholes[i].Angle,
          Azimuth = saveFile.Boreholes[i].Azimuth,
          Diameter = saveFile.Boreholes[i].Diameter,
          Stemming = saveFile.Boreholes[i].Stemming,
          Subdrilling = saveFile.Boreholes[i].Subdrilling
        });
        //Se agregan el barreno a la lista de barrenos con los cambios del archivo guardado
        auxBorehole.Position = saveFile.Boreholes[i].Position;
        // The charge and void lists come from the file as they are, and the charge calculation
        // below fills them in using the borehole's rule code.
        auxBorehole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
        auxBorehole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
        auxBorehole.FirstBorehole = saveFile.Boreholes[i].First;
        auxBorehole.Number = saveFile.Boreholes[i].Number;
        auxBorehole.LineNumber = saveFile.Boreholes[i].LineNumber;
        // The rule code is looked up in AllChargeRules, which is why the rules are loaded before
        // the boreholes.
        auxBorehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
        auxBorehole.Type = saveFile.Boreholes[i].Type;
        //Se realiza la comparación de existencia del detonador a utilizar es inhole
        if (saveFile.Boreholes[i].DetonatorName != "")
        {
          //Se actualiza el nombre en caso de que haya sufrido un cambio
          //Para mayor detalle de la situación, remitirse a la etapa de carga de detonadores en esta misma función
          if (name.Any((replacedName x) => x.originalName == saveFile.Boreholes[i].DetonatorName))
          {
            boreholesFile barrenoBase = saveFile.Boreholes[i];
            replacedName replacedName = name.First((replacedName x) => x.originalName == saveFile.Boreholes[i].DetonatorName);
            // The file entry itself is given the new name, so the lookup just below searches for
            // the name that is now in the catalogue.
            barrenoBase.DetonatorName = replacedName.replaced;
          }
          //Luego se busca en la lista de detonadores el detonador
          if (Main.AllDetonators.Any((Detonator x) => x.Name == saveFile.Boreholes[i].DetonatorName))
          {
            //Si lo encuentra lo agrega al barrenado en el detonador inhole
            auxBorehole.InholeDetonator = Main.AllDetonators.First((Detonator x) =>
              x.Name == saveFile.Boreholes[i].DetonatorName);
          }
        }
        //Luego se agrega el barreno a la lista
        Main.getTerrain().BoreholesList.Add(auxBorehole);
        //Se actualiza el largo y el cálculo de cargadas del barreno
        Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
        // The length is set before this call because the charge cylinder depends on the borehole's
        // final length.
        ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode,
          Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
      }
      //Se recorre la lista de las conexiones del archivo guardado
      for (int i = 0; i < saveFile.Connections.Count; i++)
      {
        //Se actualiza la barra de progreso
        Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / saveFile.Connections.Count);
        //Se realiza la verificación de conexión con algún detonador que haya sido renombrado con anterioridad
        if (name.Any((replacedName x) => x.originalName == saveFile.Connections[i].DetonatorName))
        {
          // Connections find their detonator by name, so the same renaming is applied here as for
          // in-hole detonators.
          connectionFile connectionFile = saveFile.Connections[i];
          replacedName replacedName = name.First((replacedName x) => x.originalName == saveFile.Connections[i].DetonatorName);
          connectionFile.DetonatorName = replacedName.replaced;
        }
        //Se crea de forma temporal la conexión y se le da el barreno inicial, barreno final, el main actual
        //y busca dentro de los detonadores ya registrados el que indica la conexión
        Connection auxConection = new Connection(Main)
        {
          Borehole1 =
            Main.getTerrain().BoreholesList
              .First((Borehole x) => x.Number == saveFile.Connections[i].Borehole1),
          Borehole2 = Main.getTerrain().BoreholesList
            .First((Borehole x) => x.Number == saveFile.Connections[i].Borehole2),

          Main = Main,
          Detonator = Main.AllDetonators.First((Detonator x) =>
            x.Name == saveFile.Connections[i].DetonatorName)
        };
        //Se agrega a la lista de conexiones
        Main.getTerrain().ListConnections.Add(auxConection);
        //Se actualiza la conexión
        Main.getTerrain().ListConnections.Last().update();
      }

      //Seguidamente se cargar los datos de las líneas de corona y pie
      //La lógica es simple se recorre la lista de información de crestas y crean los puntos y se agregan a la lista
      for (int i = 0; i < saveFile.Crest.Count; i++)
      {
        // Each crest point gets a marker sphere of radius 0.1 and is also stored as a plain point,
        // so the sphere list and the point list stay in step by index.
        Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(),
          Main.getTerrain().CrestAndToe.CrestColor));
        Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
      }

      //Mismo para el pie
      for (int i = 0; i < saveFile.Toe.Count; i++)
      {
        // Toe points follow the same pairing as crest points.
        Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(),
          Main.getTerrain().CrestAndToe.ToeColor));
        Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
      }

      //Finalmente se actualizan los elementos afectados de las listas y constantes en el main
      Main.afterOpenFile();
    }
      catch (Exception ex)
      {
        // Drawing is switched back on here only when an error occurs. On success this method
        // leaves the flag false and ends with afterOpenFile.
        Main.canIBeDrawed = true;
        System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
  }
}
