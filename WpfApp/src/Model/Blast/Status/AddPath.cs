/*
 * Manages blast paths while path editing is the active status: it keeps the current Paths list,
 * rebuilds it through the blast's PathCalculation whenever holes are connected or connections are
 * removed, and redraws the connection lines and group labels afterwards. Each edit follows the
 * same order: clear the path labels, take a GetCopy snapshot, replace Paths with the
 * PathCalculation result, recreate the groups, then back up the before and after snapshots with
 * the add and remove connection actions. Connections whose boreholes no longer exist are found on
 * a background task and deleted when the status becomes active.
 */
using System.Windows.Input;
using WpfApp.Model.Blast.Borehole;
using WpfApp.Model.Blast.Path;
using WpfApp.Model._3D_environment;
using WpfApp.Util.UndoRedo;

namespace WpfApp.Model.Blast.Status;

public class AddPath : GhostLine
{
    /// <summary>
    /// Cached from blast.PathCalculation in AfterBeMainStatus, lazily in GhostLineChangeHole and
    /// CreatePathsConnections, and refreshed on Ctrl+right-click; DeleteConnection and
    /// DeleteAllConnections remove nothing while it is still null.
    /// </summary>
    private PathCalculation pathCalculation;

    /// <summary>
    /// Replaced as a whole by each PathCalculation call rather than edited in place, so any
    /// reference held to an earlier list stops tracking the current paths.
    /// </summary>
    public List<WpfApp.Model.Blast.Path.Path> Paths { get; set; } = new List<WpfApp.Model.Blast.Path.Path>();

    /// <summary>
    /// The stale-connection check is started but not awaited, so the visibility and backup steps
    /// below run before any deletion it triggers.
    /// </summary>
    public override void AfterBeMainStatus(Blast blast)
    {
        VerifyHolesAndConnection(Paths, blast);
        
        SetVisibilityConnections(true);
        SetVisibilityForGroupName(true, blast);

        pathCalculation = blast.PathCalculation;
        
        // The snapshot goes in as both the before and the after state, so this backup marks the
        // state at entry rather than recording a change.
        if (pathCalculation?.GetCopy() is ValueTuple<int[,], Dictionary<string, int>, Dictionary<int, string>> copy)
        {
            (int[,] tab, Dictionary<string, int> delayDict, Dictionary<int, string> layerDict) beforeChanges = 
                (copy.Item1, copy.Item2, copy.Item3);

            blast.Caretaker.Backup(blast, BackupActions: new() 
            { 

                (new PathBackupCaretaker(beforeChanges, copy), pathCalculation.ActionsDictionary[MementoActions.PathAddConnection], pathCalculation.ActionsDictionary[MementoActions.PathRemoveConnection])
            },
            true);
        }
    }

    /// <summary>
    /// Puts connection and group-name visibility back to the configured ShowConnection setting,
    /// then calls RemoveAllTaggeds on the caretaker that received this status's backups.
    /// </summary>
    public override void BeforeLeaveMainStatus(Blast blast)
    {
        SetVisibilityConnections(blast.Configuration.ShowConnection);
        SetVisibilityForGroupName(blast.Configuration.ShowConnection, blast);

        blast.Caretaker.RemoveAllTaggeds();
    }

    /// <summary>
    /// A connection is stale when its from or to borehole Id is missing from blast.Boreholes; the
    /// scan runs on a worker task and the deletion runs after the await.
    /// </summary>
    private async void VerifyHolesAndConnection(List<WpfApp.Model.Blast.Path.Path> paths, Blast blast)
    {
        var connectionsToRemove = new List<Connection>();
        if (paths != null)
        {
            //Para cada path, para cada connection, verificar se contém holes from ou to na lista atual de borecholes. Ou seja, se algum dos remoed foi deletado e na existe na lista boreholes
            await Task.Run(() =>
            {
                List<WpfApp.Model.Blast.Borehole.Borehole> boreholes = blast.Boreholes;
                paths.ForEach(path =>
                {
                    // For example, with borehole Ids {1, 2}, a connection from 2 to 3 is collected
                    // because no borehole has Id 3.
                    connectionsToRemove.AddRange(path.Connections
                        .Where(c => !boreholes.Any(b => c.BoreholeFrom.Item1 == b.Id) || !boreholes.Any(b => c.BoreholeTo.Item1 == b.Id)).ToList());

                });
                
            });

            if (connectionsToRemove.Count > 0)
            {
                DeleteConnection(connectionsToRemove, blast);
            }
        }
    }

    /// <summary>
    /// Relabelling and the removal happen only with a cached PathCalculation and a non-empty list,
    /// but line positions and visibility are refreshed in every case.
    /// </summary>
    public void DeleteConnection(List<Connection> connectionsToRemove, Blast blast)
    {
        if (pathCalculation != null && connectionsToRemove.Count > 0)
        {
            Paths.ForEach(path => path.ClearLabelPath(blast));
            Paths = pathCalculation.RemoveConnection(connectionsToRemove, Paths);
        }

        UpdatePathConections(blast);
    }

    /// <summary>
    /// Each connection's line is moved to the current StartPosition of the boreholes matched by Id,
    /// so lines follow moved holes; recolouring is needed only when two or more paths exist.
    /// </summary>
    public void UpdatePathConections(Blast blast)
    {
        if (Paths.Count > 0)
        {
            Paths.ForEach(path =>
            {
                path.ClearLabelPath(blast);
                path.Connections.ForEach(con =>
                {
                    Borehole.Borehole boreholeFrom = blast.Boreholes.Find(borehole => borehole.Id == con.BoreholeFrom.Item1);
                    Borehole.Borehole boreholeTo = blast.Boreholes.Find(borehole => borehole.Id == con.BoreholeTo.Item1);

                    if (con.BoreholeFrom.Item1 == boreholeFrom.Id)
                    {
                        con.UpdateLinePosition(boreholeFrom.Id, boreholeFrom.StartPosition, boreholeTo.StartPosition);
                    }
                });
            });
        }

        if (Paths.Count > 1)
        {
            PathCalculation.UpdateColorsPaths(Paths.ToList());
        }

        UpdatePathsGroups(blast);
        // Connections stay visible while this status is active, even when ShowConnection is off.
        SetVisibilityConnections(blast.Status.GetType() == typeof(AddPath) || blast.Configuration.ShowConnection);
    }

    public override void Camera1_PreviewCameraChanged(object sender, Ab3d.Common.Cameras.PreviewCameraChangedRoutedEventArgs e)
    {
        
    }

    /// <summary>
    /// Undo and redo data go to the blast reached through holeFrom.GetBlast, not to the blast
    /// parameter.
    /// </summary>
    public override void GhostLineChangeHole(Borehole.Borehole holeFrom, Borehole.Borehole holeTo, Blast blast)
    {
        if(pathCalculation == null)
            pathCalculation = blast.PathCalculation;
            
        (int[,] tab, Dictionary<string, int> delayDict, Dictionary<int, string> layerDict) copy = ((int[,] tab, Dictionary<string, int> delayDict, Dictionary<int, string> layerDict))pathCalculation.GetCopy();

        Func<Blast> getBlast = holeFrom.GetBlast;
        
        Paths.ForEach(path => path.ClearLabelPath(blast));
        Paths = pathCalculation.ConnectTwoHoles(holeFrom, holeTo, Paths, false);
        UpdatePathsGroups(blast);
        getBlast.Invoke()?.Caretaker.Backup(getBlast.Invoke(), BackupActions: new() {
            (new PathBackupCaretaker(copy, ((int[,] tab, Dictionary<string, int> delayDict, Dictionary<int, string> layerDict))pathCalculation.GetCopy()), pathCalculation.ActionsDictionary[MementoActions.PathAddConnection], pathCalculation.ActionsDictionary[MementoActions.PathRemoveConnection])
        }, true);
    }

    public override void KeyDownY(object data)
    {
        
    }

    public override void KeyDownZ(object data)
    {
        
    }

    /// <summary>
    /// Ctrl+right-click hit-tests every connection against the last mouse-down position and removes
    /// only the one found, backed up like any other edit.
    /// </summary>
    public override void ViewportBorder_MouseDown(object sender, MouseButtonEventArgs e, object data = null)
    {
        if (e.ChangedButton == MouseButton.Right && IsCtrlPressed() && data is Blast blast)
        {
            List<Connection> connections = Paths.SelectMany(x => x.Connections).ToList();

            Connection conFinded = Connection.VerifyIfMouseClickTouchsAnyConnection(connections, blast.Configuration.LastMouseDownPosition);
            if (conFinded != null)
            {
                pathCalculation = blast.PathCalculation;
                (int[,] tab, Dictionary<string, int> delayDict, Dictionary<int, string> layerDict) copy = ((int[,] tab, Dictionary<string, int> delayDict, Dictionary<int, string> layerDict)) blast.PathCalculation.GetCopy();

                Paths.ForEach(path => path.ClearLabelPath(blast));
                Paths = blast.PathCalculation.RemoveConnection(new() { conFinded }, Paths);
                UpdatePathsGroups(blast);
                
                blast.Caretaker.Backup(blast, BackupActions: new() {
                    (new PathBackupCaretaker(copy, ((int[,] tab, Dictionary<string, int> delayDict, Dictionary<int, string> layerDict))blast.PathCalculation.GetCopy()), blast.PathCalculation.ActionsDictionary[MementoActions.PathAddConnection], blast.PathCalculation.ActionsDictionary[MementoActions.PathRemoveConnection])
                },true);
            }
        }
    }

    public override void VisualEventSource3D_MouseEnter(object sender, Ab3d.Common.EventManager3D.Mouse3DEventArgs e, object data = null)
    {
       
    }

    public override void VisualEventSource3D_MouseLeave(object sender, Ab3d.Common.EventManager3D.Mouse3DEventArgs e, object data = null)
    {
        
    }

    /// <summary>
    /// Ctrl+right-button release on a 3D object clears labels and runs the stale-connection check
    /// again, so connections to deleted holes are removed.
    /// </summary>
    public override void VisualEventSource3D_MouseUp(object sender, Ab3d.Common.EventManager3D.MouseButton3DEventArgs e, object data = null)
    {
        if (data is Blast blast && e.MouseData.ChangedButton is MouseButton.Right && IsCtrlPressed())
        {
                    
            Paths.ForEach(path => path.ClearLabelPath(blast));
            VerifyHolesAndConnection(Paths, blast);
            if (Paths.Count() > 0)
            {
                UpdatePathsGroups(blast);
            }
        }
    }
    
    /// <summary>
    /// Rebuilds Paths wholesale from the given connections and path letters, with no undo backup.
    /// </summary>
    internal void CreatePathsConnections(List<Connection> connections, Blast blast, Dictionary<int, string> pathLetterDict)
    {
        if (pathCalculation == null) 
            pathCalculation = blast.PathCalculation;

        Paths.ForEach(path => path.ClearLabelPath(blast));
        
        Paths = pathCalculation.ConnectSeveralHolesConnections(connections, pathLetterDict);
        
        UpdatePathsGroups(blast);
        SetVisibilityForGroupName(blast.Configuration.ShowConnection, blast);
    }

    internal void SetVisibilityForGroupName(bool visible, Blast blast)
    {
        Paths?.ForEach(path =>
        {
            path.GroupTextBlockVisual3D.IsVisible = visible;
            // Keeps each group label facing Camera1 when its visibility changes.
            path.GroupTextBlockVisual3D.AlignWithCamera(blast.GetXaml().Camera1);
        });
    }

    internal void UpdatePathsGroups(Blast blast)
    {
        Paths.ForEach(path => { path.CreateGroup(blast); });
    }

    internal void SetVisibilityConnections(bool showConnections)
    {
        if(Paths.Count > 0)
        {
            Paths.ForEach(p => { p.SetVisibilityPath(showConnections); });
        }
    }

    /// <summary>
    /// Removes every connection through PathCalculation; unlike DeleteConnection, it does not
    /// refresh line positions or visibility afterwards.
    /// </summary>
    internal void DeleteAllConnections(Blast blast)
    {
        if (pathCalculation != null)
        {

            List<Connection> allConnections = new List<Connection>();
            Paths.ForEach(dragPath =>
            {
                allConnections.AddRange(dragPath.Connections);
            });
            
            Paths.ForEach(path => path.ClearLabelPath(blast));

            Paths = pathCalculation.RemoveConnection(allConnections, Paths);
           
            if(Paths.Count() > 1)
            {
                PathCalculation.UpdateColorsPaths(Paths);
            }

            UpdatePathsGroups(blast);
                    
        }
    }

    /// <summary>
    /// Collects connections whose from or to borehole Id matches the hole, then removes them
    /// through DeleteConnection using the hole's own blast.
    /// </summary>
    internal void DeleteConnectionsFromHole(Borehole.Borehole first)
    {
        List<Connection> connections = new List<Connection>();

        Paths.ForEach(dragPath =>
        {
            dragPath.Connections.ForEach(connection =>
            {
                if (connection.BoreholeFrom.Item1 == first.Id || connection.BoreholeTo.Item1 == first.Id)
                {
                    connections.Add(connection);
                }
            });
        });
        connections.Distinct();
        
        Blast blast = first.GetBlast();
        DeleteConnection(connections, blast);
    }
}
