using System;
using System.Collections.Generic;
using System.Linq;
using WpfApp.Model.Blast.Borehole;
using WpfApp.Model.Blast.Path.Drag;
using WpfApp.Model.Blast.Status;
using WpfApp.Util;
using WpfApp.Util.UndoRedo;

namespace WpfApp.Model.Blast.Path
{
    /// <summary>
    /// Builds the paths of a blast from its connections, by the rules of PathGraph: firing paths
    /// (AddPath) are chains, drag paths (AddDragPath) are trees in which each hole is reached by
    /// one connection only, so it gets one time: the path's start time plus the delays of the
    /// connections leading to it. The undo/redo state is the path graph's matrix.
    /// </summary>
    public class PathCalculation : MementoActionsControl
    {
        private readonly PathGraph graph = new();

        public PathCalculation(Func<Blast> GetBlast)
        {
            this.GetBlast = GetBlast;
        }

        public Func<Blast> GetBlast { get; }

        public override void FillActionsDictionary()
        {
            ActionsDictionary.Add(MementoActions.PathAddConnection, ActionRestoreStateBefore);
            ActionsDictionary.Add(MementoActions.PathRemoveConnection, ActionRestoreStateAfter);
        }

        /// <summary>
        /// A copy of the matrix and of both maps, which later changes do not touch.
        /// </summary>
        public override object GetCopy()
        {
            return graph.GetState();
        }

        private IEnumerable<string> HoleIds() => GetBlast?.Invoke()?.Boreholes.Select(hole => hole.Id) ?? Enumerable.Empty<string>();

        private void ActionRestoreStateBefore(object o)
        {
            if (o is PathBackupCaretaker backup) RestoreState(backup.State1);
        }

        private void ActionRestoreStateAfter(object o)
        {
            if (o is PathBackupCaretaker backup) RestoreState(backup.State2);
        }

        /// <summary>
        /// Puts a saved state back and redraws the firing paths of the blast from it.
        /// </summary>
        private void RestoreState((int[,] Matrix, Dictionary<string, int> IdToIndex, Dictionary<int, string> IndexToId) state)
        {
            var blast = GetBlast?.Invoke();
            if (blast == null || state.Matrix == null) return;
            graph.SetState(state);

            var addPath = (AddPath)blast.DictStatus[typeof(AddPath)];
            addPath.Paths.ForEach(path => path.ClearLabelPath(blast));
            addPath.Paths = BuildPaths(addPath.Paths);
            addPath.UpdatePathsGroups(blast);
        }

        #region Firing paths

        /// <summary>
        /// Connects holeFrom to holeTo as PathGraph.Connect says; a refused connection leaves the
        /// paths as they were.
        /// </summary>
        public List<Path> ConnectTwoHoles(Borehole.Borehole holeFrom, Borehole.Borehole holeTo, List<Path> paths, bool allowReverse)
        {
            return graph.Connect(holeFrom.Id, holeTo.Id, allowReverse, HoleIds()) ? BuildPaths(paths) : paths;
        }

        /// <summary>
        /// Takes connections out and removes their lines; a path cut in two keeps its group for the
        /// part with its first hole, and the other part becomes a new path.
        /// </summary>
        public List<Path> RemoveConnection(List<Connection> connectionsToRemove, List<Path> paths)
        {
            graph.Disconnect(connectionsToRemove.Select(connection => (connection.BoreholeFrom.Item1, connection.BoreholeTo.Item1)).ToList(), HoleIds());
            connectionsToRemove.ForEach(connection => connection.DeleteMe());
            return BuildPaths(paths);
        }

        /// <summary>
        /// Replaces all firing paths by the given connections, read in order. pathLetterDict gives
        /// the group letter of each connection by its index in the list; a connection without a
        /// letter, or one the chain rules refuse, is left out.
        /// </summary>
        public List<Path> ConnectSeveralHolesConnections(List<Connection> connections, Dictionary<int, string> pathLetterDict)
        {
            var kept = graph.SetConnections(connections.Select((connection, index) =>
                (connection.BoreholeFrom.Item1, connection.BoreholeTo.Item1, pathLetterDict.TryGetValue(index, out var letter) ? letter : null)).ToList(), HoleIds());
            var keptConnections = connections.Where(connection => kept.Contains((connection.BoreholeFrom.Item1, connection.BoreholeTo.Item1))).ToList();
            connections.Except(keptConnections).ToList().ForEach(connection => connection.DeleteMe());
            return BuildPaths(keptConnections.Select(connection => new Path { Connections = new() { connection } }).ToList());
        }

        /// <summary>
        /// Gives the paths a colour each, in turn from the project colours.
        /// </summary>
        public static void UpdateColorsPaths(List<Path> paths)
        {
            for (int i = 0; i < paths.Count; i++)
            {
                paths[i].Color = StaticUtilities.ProjectBaseColors[i % StaticUtilities.ProjectBaseColors.Count];
            }
        }

        /// <summary>
        /// Makes the paths of the path graph, in the order of their numbers; connections of the old
        /// paths are kept, the others are made, and old paths lose their group label.
        /// </summary>
        private List<Path> BuildPaths(List<Path> oldPaths)
        {
            var blast = GetBlast?.Invoke();
            var oldConnections = oldPaths.SelectMany(path => path.Connections)
                .GroupBy(connection => (connection.BoreholeFrom.Item1, connection.BoreholeTo.Item1))
                .ToDictionary(group => group.Key, group => group.First());
            oldPaths.ForEach(path => path.DeleteLabel());

            var paths = new List<Path>();
            foreach (var (group, chain) in graph.Paths())
            {
                var path = new Path { Group = group };
                chain.ForEach(edge =>
                {
                    if (!oldConnections.TryGetValue(edge, out var connection))
                    {
                        var holeFrom = blast.GetBoreholebyId(edge.From);
                        var holeTo = blast.GetBoreholebyId(edge.To);
                        connection = new Connection((edge.From, holeFrom.StartPosition), (edge.To, holeTo.StartPosition), GetBlast);
                    }
                    oldConnections.Remove(edge);
                    path.Connections.Add(connection);
                });
                paths.Add(path);
            }
            // Connections that are in no path any more lose their line.
            oldConnections.Values.ToList().ForEach(connection => connection.DeleteMe());
            UpdateColorsPaths(paths);
            return paths;
        }

        #endregion

        #region Drag paths

        /// <summary>
        /// Adds a drag connection with the given delay from holeFrom to holeTo. It goes on the path
        /// that holds holeFrom, or starts a new path with the given start time at holeFrom; a path
        /// that starts at holeTo is joined on behind it. A hole already reached by a connection, a
        /// connection that would close a loop, or a hole joined to itself, is refused.
        /// </summary>
        public List<DragPath> ConnectDragTwoHoles(Borehole.Borehole holeFrom, Borehole.Borehole holeTo, List<DragPath> dragPaths, int delay, int startTime)
        {
            var blast = GetBlast?.Invoke();
            if (holeFrom.Id == holeTo.Id || dragPaths.Any(path => path.Connections.Any(connection => connection.BoreholeTo.Item1 == holeTo.Id))) return dragPaths;

            var pathFrom = dragPaths.Find(path => path.Connections.Any(connection => connection.BoreholeFrom.Item1 == holeFrom.Id || connection.BoreholeTo.Item1 == holeFrom.Id));
            var pathTo = dragPaths.Find(path => path.Connections.Any(connection => connection.BoreholeFrom.Item1 == holeTo.Id));
            if (pathFrom != null && pathFrom == pathTo) return dragPaths;

            var dragConnection = new DragConnection((holeFrom.Id, holeFrom.StartPosition), (holeTo.Id, holeTo.StartPosition), GetBlast)
            {
                TimeConnection = delay
            };

            if (pathFrom == null)
            {
                pathFrom = new DragPath { StartTime = startTime };
                dragPaths.Add(pathFrom);
            }
            pathFrom.Connections.Add(dragConnection);
            if (pathTo != null)
            {
                pathFrom.Connections.AddRange(pathTo.Connections);
                pathTo.DeleteMe(blast.GetXaml().MainModelVisual3D);
                dragPaths.Remove(pathTo);
            }
            pathFrom.CreateCircleOnFirstConnection(blast, pathFrom.StartTime);
            return dragPaths;
        }

        /// <summary>
        /// Makes the drag paths of a loaded design. Each pair of holes takes the delay of the model
        /// that joins the same two holes; a path that starts at a hole takes that hole's timing as
        /// its start time.
        /// </summary>
        public List<DragPath> ConnectSeveralHolesDragConnections(List<(Borehole.Borehole From, Borehole.Borehole To)> holes, List<DragConnectionModel> dragConnections)
        {
            var dragPaths = new List<DragPath>();
            holes.ForEach(pair =>
            {
                var model = dragConnections.Find(dragConnection => dragConnection.IDBoreholeFrom == pair.From.Id && dragConnection.IDBoreholeTo == pair.To.Id);
                dragPaths = ConnectDragTwoHoles(pair.From, pair.To, dragPaths, model?.Timing ?? 0, (int)(pair.From.DetonatingTiming ?? 0));
            });

            // A path that was joined behind another one starts at the first hole of the joined path.
            dragPaths.ForEach(path =>
            {
                var first = GetBlast?.Invoke()?.GetBoreholebyId(path.Connections.First().BoreholeFrom.Item1);
                if (first?.DetonatingTiming != null && first.DetonatingTiming != path.StartTime)
                {
                    path.CreateCircleOnFirstConnection(GetBlast(), first.DetonatingTiming.Value);
                }
            });
            return dragPaths;
        }

        /// <summary>
        /// Takes connections out of the drag paths. What is still joined to a path's first hole
        /// stays that path; each part cut off becomes a new path with the given start time, and
        /// an empty path is dropped.
        /// </summary>
        public List<DragPath> RemoveDragConnection(List<Connection> connectionsToRemove, List<DragPath> dragPaths, int startTime)
        {
            var blast = GetBlast?.Invoke();
            var result = new List<DragPath>();
            foreach (var path in dragPaths)
            {
                var remaining = path.Connections.Where(connection => !connectionsToRemove.Contains(connection)).ToList();
                var trees = PathGraph.Trees(remaining.Select(connection => (connection.BoreholeFrom.Item1, connection.BoreholeTo.Item1)).ToList(), path.Connections.FirstOrDefault()?.BoreholeFrom.Item1)
                    .Select(tree => tree.Select(index => remaining[index]).ToList()).ToList();
                if (trees.Count == 1 && remaining.Count == path.Connections.Count && trees[0].SequenceEqual(path.Connections))
                {
                    result.Add(path);
                    continue;
                }

                path.DeleteMe(blast.GetXaml().MainModelVisual3D);
                for (int i = 0; i < trees.Count; i++)
                {
                    var newPath = new DragPath { StartTime = i == 0 && trees[0].First().BoreholeFrom.Item1 == path.Connections.First().BoreholeFrom.Item1 ? path.StartTime : startTime };
                    newPath.Connections.AddRange(trees[i]);
                    newPath.CreateCircleOnFirstConnection(blast, newPath.StartTime);
                    result.Add(newPath);
                }
            }
            connectionsToRemove.ForEach(connection => connection.DeleteMe());
            return result;
        }

        #endregion
    }
}
