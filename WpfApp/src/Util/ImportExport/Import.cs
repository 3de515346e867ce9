using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using WpfApp.Model.Blast;
using WpfApp.Model.Blast.Borehole;
using WpfApp.Model.Blast.Path;
using WpfApp.Model.Blast.Status;
using WpfApp.Model.Export;
using Point3D = System.Windows.Media.Media3D.Point3D;

namespace WpfApp.Util.ImportExport
{
    /// <summary>
    /// Reads a design file in the format O-jalnetra writes (export.json) into a blast.
    /// </summary>
    public static class Import
    {
        /// <summary>
        /// Replaces the blast's boreholes, paths and drag paths by those of the file. Holes keep
        /// their id, number, label, diameter, position and timing (an unset timing stays unset);
        /// connections are read per path and order, and a connection naming a missing hole is left
        /// out. Gives false when the file holds no borehole list.
        /// </summary>
        public static bool ImportJson(string path, Blast blast)
        {
            var exportModel = JsonConvert.DeserializeObject<ExportModel>(File.ReadAllText(path));
            if (exportModel?.ListBoreHoleModel == null) return false;

            var addPath = (AddPath)blast.DictStatus[typeof(AddPath)];
            var addDragPath = (AddDragPath)blast.DictStatus[typeof(AddDragPath)];
            Clear(blast, addPath, addDragPath);

            foreach (var model in exportModel.ListBoreHoleModel)
            {
                var borehole = (Borehole)new ProductionBorehole(() => blast).ChangeProperties<ProductionBorehole>(new List<Tuple<string, object>>
                {
                    new("StartPosition", new Point3D(model.Position.X, model.Position.Y, model.Position.Z)),
                    new("Diameter", model.Diameter),
                    new("DiameterVisual", blast.Configuration?.DefaultVisualDiameter ?? 2d),
                    new("Id", model.ID),
                    new("Number", model.Number),
                    new("Label", model.Label ?? ""),
                    new("DetonatingTiming", model.DetonatingTiming)
                }).RegisterMe();
                borehole.LabelHole = new LabelHole().RegisterMe(borehole);
                borehole.LabelHole.DrawNumeberOnVisual3D();
                borehole.LabelHole.DrawLabelOnVisual3D();
                borehole.LabelHole.TextLabelHole = borehole.Label;
                borehole.LabelHole.DrawTimingOnVisual3D();
                borehole.UpdateTimingOnLabel();
            }

            // Firing paths, in the order of their path number and of each connection in its path.
            var connectionModels = exportModel.ListBoreHoleModel.Where(model => model.Connection != null).Select(model => model.Connection)
                .Where(model => blast.GetBoreholebyId(model.IDBoreholeFrom) != null && blast.GetBoreholebyId(model.IDBoreholeTo) != null)
                .OrderBy(model => model.PathNumber ?? int.MaxValue).ThenBy(model => model.OrderNumber ?? int.MaxValue).ToList();
            var connections = connectionModels.Select(model => new Connection(
                (model.IDBoreholeFrom, blast.GetBoreholebyId(model.IDBoreholeFrom).StartPosition),
                (model.IDBoreholeTo, blast.GetBoreholebyId(model.IDBoreholeTo).StartPosition), () => blast)).ToList();
            var pathLetterDict = connectionModels.Select((model, index) => (index, letter: !string.IsNullOrEmpty(model.GroupLetter)
                    ? model.GroupLetter
                    : model.PathNumber > 0 ? StaticUtilities.GetAlphabeticalLetter(model.PathNumber.Value) : null))
                .ToDictionary(pair => pair.index, pair => pair.letter);
            addPath.CreatePathsConnections(connections, blast, pathLetterDict);

            var dragConnections = exportModel.ListBoreHoleModel.Where(model => model.DragConnections != null).SelectMany(model => model.DragConnections).ToList();
            addDragPath.LoadFileDragPathsConnections(dragConnections, blast);
            if (blast.Configuration != null)
            {
                addPath.SetVisibilityConnections(blast.Configuration.ShowConnection);
                addDragPath.SetVisibilityDragConnections(blast.Configuration.ShowDragConnection);
            }
            return true;
        }

        /// <summary>
        /// Takes the current design out of the blast and the scene.
        /// </summary>
        private static void Clear(Blast blast, AddPath addPath, AddDragPath addDragPath)
        {
            addPath.Paths.ForEach(path =>
            {
                path.ClearLabelPath(blast);
                path.DeleteLabel();
                path.Connections.ForEach(connection => connection.DeleteMe());
            });
            addPath.Paths = new();
            addDragPath.DragPaths.ForEach(path =>
            {
                path.DeleteMe(blast.GetXaml().MainModelVisual3D);
                path.Connections.ForEach(connection => connection.DeleteMe());
            });
            addDragPath.DragPaths = new();
            blast.Boreholes.ToList().ForEach(hole => hole.DeleteMe());
        }
    }
}
