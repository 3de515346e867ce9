/*
 * Writes boreholes to JSON files with Newtonsoft.Json. ExportJson fills an ExportModel whose
 * borehole list comes from boreHoleModel only when syncData is true; otherwise the list is left
 * null. ExportJsonOriginal serializes the raw Borehole objects to a sibling file. boreHoleModel
 * reads the AddPath and AddDragPath status objects, keyed by their types, and flattens each hole's
 * outgoing drag connections, first path connection, positions and colour into plain models. Both
 * public methods catch every exception and only print its message to the console, so callers get
 * neither an exception nor a result on failure.
 */
using System;
using Newtonsoft.Json;
using System.Windows.Media.Media3D;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using WpfApp.Model.Blast.Borehole;
using WpfApp.Model.Blast.Path.Drag;
using WpfApp.Model.Blast.Path;
using WpfApp.Model.Blast.Status;
using WpfApp.Model.Export;
using System.Windows.Media;
using IOPath = System.IO.Path;

namespace WpfApp.Util.ImportExport
{
    public static class Export
    {
        public static void ExportJson(List<Borehole> listBoreHole, string savePath, Dictionary<Type, Status> statusPath, bool syncData = true)
        {
            try
            {
                ExportModel exportModel = new ExportModel();
                // TerrainModel and TerrainConvexHullVertices are never set here, so with default
                // Newtonsoft settings they are written as null.
                var listBoreHoleModel = syncData ? boreHoleModel(listBoreHole, statusPath) : null;
                exportModel.Synchronize = syncData;
                exportModel.ListBoreHoleModel = listBoreHoleModel;
                var jsonData = JsonConvert.SerializeObject(exportModel, Formatting.Indented);
                File.WriteAllText(savePath, jsonData);
            }
            catch (Exception ex)
            {
                // A missing status entry, a bad cast or an IO error all end here, and the file may
                // not be written.
                Console.WriteLine("An error occurred: " + ex.Message);
            }
        }

        public static void ExportJsonOriginal(List<Borehole> listBoreHole, string savePath)
        {
            try
            {
                var jsonData = JsonConvert.SerializeObject(listBoreHole, Formatting.Indented);
                // The raw list goes next to savePath with "orig" prefixed to the file name, e.g.
                // out\blast.json becomes out\origblast.json.
                File.WriteAllText(IOPath.Combine(IOPath.GetDirectoryName(savePath), "orig" + IOPath.GetFileName(savePath)), jsonData);
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds one BoreholeModel per hole, in input order. statusPath must hold entries for
        /// typeof(AddPath) and typeof(AddDragPath); if either is missing, the indexer throws and
        /// the whole export aborts.
        /// </summary>
        private static List<BoreholeModel> boreHoleModel(List<Borehole> listActualBoreHole, Dictionary<Type, Status> statusPath)
        {

            List<BoreholeModel> listBoreHoleModel = listActualBoreHole.Select(hole =>
            {
                List<DragConnection>? dragConList = null;
                Connection? connection = null;
                var addPath = (AddPath)statusPath[typeof(AddPath)];
                var addDragPath = (AddDragPath)statusPath[typeof(AddDragPath)];

                // dragConList becomes non-null as soon as any drag path exists, even when none of
                // its connections start at this hole. In that case DragConnections is an empty
                // list rather than null.
                addDragPath.DragPaths.ForEach(dragpath =>
                {
                    dragConList ??= new List<DragConnection>();
                    // Only connections whose source id equals this hole's id are kept.
                    dragConList.AddRange(dragpath.Connections.FindAll(dragCon => dragCon.BoreholeFrom.Item1 == hole.Id).Cast<DragConnection>());
                });
                // Label is null when the hole has no LabelHole.
                BoreholeModel boreholeModel = new BoreholeModel
                {
                    ID = hole.Id,
                    Label = hole.LabelHole?.TextLabelHole,
                    Number = hole.Number,
                    Diameter = hole.Diameter,
                    DetonatingTiming = hole.DetonatingTiming,
                    Position = new Position()
                    {
                        X = hole.StartPosition.X,
                        Y = hole.StartPosition.Y,
                        Z = hole.StartPosition.Z
                    }
                };

                // Export drag paths
                if (dragConList is not null)
                {
                    // Copies both endpoint ids and positions plus the connection's TimeConnection
                    // as Timing.
                    boreholeModel.DragConnections = dragConList?.Select(dragCon => new DragConnectionModel()
                    {
                        IDBoreholeFrom = dragCon.BoreholeFrom.Item1,
                        IDBoreholeTo = dragCon.BoreholeTo.Item1,
                        PositionBoreholeFrom = new Position()
                        {
                            X = dragCon.BoreholeFrom.Item2.X,
                            Y = dragCon.BoreholeFrom.Item2.Y,
                            Z = dragCon.BoreholeFrom.Item2.Z,
                        },
                        PositionBoreholeTo = new Position()
                        {
                            X = dragCon.BoreholeTo.Item2.X,
                            Y = dragCon.BoreholeTo.Item2.Y,
                            Z = dragCon.BoreholeTo.Item2.Z,
                        },
                        Timing = dragCon.TimeConnection
                    }).ToList();
                }

                // Export paths

                string groupLetter = string.Empty;
                // Stays 0 when the hole is the source of no path connection; otherwise it holds
                // the 1-based position of the kept connection within its path.
                int orderNumber = 0;
                Color? color = null;

                // Only the first connection starting at this hole is kept, searching paths in list
                // order and then connections in order. Example: if the hole is the source of
                // connection 3 in path A and connection 1 in path B, and A comes first,
                // OrderNumber is 3 and GroupLetter is A's Group. A null Paths list skips this
                // step.
                addPath.Paths?.ForEach(path =>
                {
                    int looporderNumber = 0;
                    path.Connections.ForEach(con =>
                    {
                        // Incremented before the check so the first connection of a path counts as
                        // 1.
                        looporderNumber += 1;

                        if (con.BoreholeFrom.Item1 == hole.Id)
                        {
                            // Later matches in the same or following paths are ignored once a
                            // connection is captured.
                            if (connection is null)
                            {
                                connection = con;
                                groupLetter = path.Group;
                                orderNumber = looporderNumber;
                                color = path.Color;
                            }
                        }
                    });
                });

                // Holes that start no path connection get no Connection model.
                if (connection is not null)
                {
                    // PathNumber comes from the first character of groupLetter, so an empty Group
                    // would throw and abort the export. Only the R, G and B channels of the path
                    // colour are copied; alpha is dropped.
                    boreholeModel.Connection = new ConnectionModel()
                    {
                        IDBoreholeFrom = connection.BoreholeFrom.Item1,
                        PositionBoreholeFrom = new Position()
                        {
                            X = connection.BoreholeFrom.Item2.X,
                            Y = connection.BoreholeFrom.Item2.Y,
                            Z = connection.BoreholeFrom.Item2.Z,
                        },
                        IDBoreholeTo = connection.BoreholeTo.Item1,
                        PositionBoreholeTo = new Position()
                        {
                            X = connection.BoreholeTo.Item2.X,
                            Y = connection.BoreholeTo.Item2.Y,
                            Z = connection.BoreholeTo.Item2.Z,
                        },
                        GroupLetter = groupLetter,
                        OrderNumber = orderNumber,
                        PathNumber = StaticUtilities.GetAlphabeticalPosition(groupLetter[0]),
                        Color = color is null ? null : new ConnectionColor
                        {
                            R = color.Value.R,
                            G = color.Value.G,
                            B = color.Value.B
                        }
                    };
                }

                return boreholeModel;
            }).ToList();
            return listBoreHoleModel;
        }
    }
}
