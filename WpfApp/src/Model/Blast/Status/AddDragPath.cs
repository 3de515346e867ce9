/*
 * A blast-editing mode built on GhostLine that lets the user chain boreholes into drag paths,
 * delete those links and turn the resulting hole timings into isolines in the 3D scene. When the
 * mode becomes active it checks the stored paths against the current boreholes, forces drag
 * connections on and dims hole labels, saving the configuration flags it changes so that leaving
 * the mode can restore them. Connections are created and removed through the blast's
 * PathCalculation, whose returned list replaces DragPaths each time. Isolines take two steps:
 * CreateIsolinesFromHoles stores a result tuple in a field, and CreateIsolinesOnView must run
 * afterwards to turn that tuple into scene lines.
 */
using Ab3d.DirectX;
using Ab3d.DirectX.Extensions;
using Ab3d.DirectX.Materials;
using Ab3d.Visuals;
using WpfApp.Model._3D_environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;
using System.Windows;
using WpfApp.Model.Blast.Borehole;
using WpfApp.Model.Blast.Configuration;
using WpfApp.Model.Blast.Isolines;
using WpfApp.Model.Blast.Path;
using WpfApp.Model.Blast.Path.Drag;
using WpfApp.Util;
using WpfApp.Util.Mathes;
using WpfApp.View.DragConnection;
using Point3D = System.Windows.Media.Media3D.Point3D;
using Vector3 = SharpDX.Vector3;
using System.Windows.Media;
using static System.Threading.Timeout;
using System.Windows.Media.Media3D;



namespace WpfApp.Model.Blast.Status
{
    internal class AddDragPath : GhostLine
    {
        /// <summary>
        /// Reassigned to whatever list PathCalculation returns after each connect or removal, so it
        /// reflects the current paths only after those calls finish.
        /// </summary>
        public List<DragPath> DragPaths = new();
        public DragConnectionViewModel DragConnectionViewModel { get; set; } = null;
        public List<IsolinesModel> Isolines = new();
        /// <summary>
        /// Holds every isoline line node created by CreateIsolinesOnView; ClearIsolines disposes
        /// them and replaces this with an empty list.
        /// </summary>
        DisposeList _disposables = new();
        /// <summary>
        /// Visuals wrapping those line nodes; SetVisibilityIsolines shows or hides every entry.
        /// </summary>
        readonly List<SceneNodeVisual3D> currentLinhes = new();
        (bool, string, List<IsolinesModel>, int) returnObject = new();
        /// <summary>
        /// Fixed Z height given to every isoline vertex, so all isolines lie in one horizontal
        /// plane whatever the borehole elevations.
        /// </summary>
        readonly float _ZtoIsolines = 30f;
        /// <summary>
        /// Configuration flags saved in AfterBeMainStatus and written back in
        /// BeforeLeaveMainStatus.
        /// </summary>
        bool showDragconnectionsConfigBakup = false;
        bool showIsolinesConfigBakup = false;
        readonly bool showHideTrianglesConnectionBackup = false;
        /// <summary>
        /// Cached from blast.PathCalculation by several methods; DeleteConnections and
        /// DeleteAllDragConnections do nothing while it is still null.
        /// </summary>
        PathCalculation pathCalculation;
        /// <summary>
        /// Computes isolines and stores them in returnObject without drawing them;
        /// CreateIsolinesOnView must be called afterwards.
        /// </summary>
        public void CreateIsolinesFromHoles(Blast blast)     
        {
            // Each borehole becomes its start position in single precision paired with its timing;
            // -1 is mapped to 0, while a null timing stays null.
            List<(Vector3, double?)> boreholes = new();
            blast.Boreholes.ForEach(borehole => boreholes.Add(new(
              new Vector3((float)borehole.StartPosition.X, (float)borehole.StartPosition.Y, (float)borehole.StartPosition.Z),
              borehole.DetonatingTiming == -1 ? 0 : borehole.DetonatingTiming
              )));
            // With no configuration nothing is computed and returnObject keeps its previous value.
            if (blast.Configuration != null)
            {
                // In this status the view model's interval wins, then the configuration's, then
                // 10; in any other status the view model is ignored.
                returnObject = blast.Status is AddDragPath ?
            WpfApp.Util.Mathes.Isolines.GetIsolines_XY_Plan(
            boreholes,
            this.DragConnectionViewModel?.Isolines ?? blast.Configuration?.IsolinesInterval ?? 10,
            Colors.Blue,
            Colors.Red,
            blast.Configuration.MaxNumberIsolines) :
            WpfApp.Util.Mathes.Isolines.GetIsolines_XY_Plan(boreholes,
            blast.Configuration?.IsolinesInterval ?? 10,
            Colors.Blue,
            Colors.Red,
            blast.Configuration.MaxNumberIsolines);
            }
        }
        /// <summary>
        /// Builds scene lines from the stored returnObject, so it shows whatever the last
        /// CreateIsolinesFromHoles call produced.
        /// </summary>
        public void CreateIsolinesOnView(Blast blast)
        {
            List<SceneNodeVisual3D> scenes = [];
            // If no calculation has run, the default tuple has a false flag and the warning branch
            // is taken.
            if (returnObject.Item1)
            {
                // Copies the interval reported by the calculation back into the view model,
                // writing only when it differs.
                if (this.DragConnectionViewModel != null && this.DragConnectionViewModel.Isolines != returnObject.Item4)
                {
                    this.DragConnectionViewModel.Isolines = returnObject.Item4;
                }
                var isolines = returnObject.Item3;
                isolines.ForEach(isoline =>
                {
                    // Alpha is forced to 255 and line thickness is 2, whatever the isoline's own
                    // alpha.
                    var lineMaterial = new LineMaterial(Color.FromArgb(255, (byte)isoline.Color.R, (byte)isoline.Color.G, (byte)isoline.Color.B).ToColor4(), 2);
                    // Save in list of disposable objects so that we can later call the Dispose methods
                    isoline.Segments.ForEach(segments =>
                    {
                        // Each segment of an isoline becomes its own line node, so one isoline can
                        // yield several nodes.
                        List<Vector3> allLineSegment = [];
                        segments.ForEach(position =>
                        {
                            allLineSegment.Add(new Vector3(
                           (float)position.X,
                           (float)position.Y,
                           _ZtoIsolines));
                        });
                        ScreenSpaceLineNode lineSemgnets = new(allLineSegment.ToArray(), true, false, LineCap.None, LineCap.None, lineMaterial);
                        _disposables.Add(lineSemgnets);
                        SceneNodeVisual3D sceneNodeVisual3D = new(lineSemgnets);
                        currentLinhes.Add(sceneNodeVisual3D);
                        scenes.Add(sceneNodeVisual3D);
                    });
                });
                // Registers all new visuals with the isolines container in one call after the
                // loops.
                StaticUtilities.RegisterBlockOnScene(scenes, blast.GetXaml().IsolinesVisual3D);
                // An open drag-connection panel decides visibility; otherwise the blast
                // configuration does.
                if (DragConnectionViewModel != null && DragConnectionViewModel.IsOpen)
                {
                    SetVisibilityIsolines(DragConnectionViewModel.ShowIsolines);
                }
                else if (blast != null && blast.Configuration != null)
                {
                    SetVisibilityIsolines(blast.Configuration.ShowIsolines);
                }

            }
            else
            {
                // Shows the message from the calculation result when it reported failure.
                MessageBox.Show(returnObject.Item2, "", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.Yes);
            }
        }
        /// <summary>
        /// Because this is async void, the caller resumes at the first await and the setup below
        /// runs after verification finishes.
        /// </summary>
        public override async void AfterBeMainStatus(Blast blast)
        {
            // Drops connections whose holes no longer exist and refreshes line positions before
            // anything is drawn.
            DragPaths = await VerifyHolesAndConnection(DragPaths, blast);
            DragPaths.ForEach(dragPath =>
            {
                dragPath.CreateCircleOnFirstConnection(blast, dragPath.StartTime);
            });
            if (blast.Configuration != null)
            {
                // Saves the user's flags before forcing drag connections on, so
                // BeforeLeaveMainStatus can restore them.
                showDragconnectionsConfigBakup = blast.Configuration.ShowDragConnection;
                showIsolinesConfigBakup = blast.Configuration.ShowIsolines;
                blast.Configuration.ShowDragConnection = true;
            }
            // Runs after ShowDragConnection is set to true so the triangle connections are rebuilt
            // with connections shown.
            blast.Boreholes.ForEach(borehole => borehole.UpdateTriangleConnection());
            if (blast.Configuration != null)
                blast.Configuration.ShowDragConnection = true;
            if (DragPaths.Count > 1)
            {
                // Recolouring is skipped when there are zero or one paths.
                PathCalculation.UpdateColorsPaths(DragPaths.Cast<Path.Path>().ToList());
            }
            // Hole labels turn semi-transparent black (alpha 100) while this mode is active;
            // BeforeLeaveMainStatus sets them back to opaque black.
            blast.Boreholes.ForEach(borehole => borehole.SetColorLabel(Color.FromArgb(100, 0, 0, 0)));
            if (blast.Configuration != null)
            {
                SetVisibilityDragConnections(blast.Configuration.ShowDragConnection);
            }

            // Gives the panel the distinct IDs of every hole at either end of a connection, so it
            // can count holes left unconnected.
            if (DragConnectionViewModel != null)
            {
                List<string> IDsDragConnections = new();
                DragPaths.ForEach(path =>
                {
                    path.Connections.ForEach(con =>
                    {
                        IDsDragConnections.AddRange([con.BoreholeFrom.Item1, con.BoreholeTo.Item1]);
                    });
                });
                IDsDragConnections = IDsDragConnections.Distinct().ToList();
                DragConnectionViewModel.NonConnectedHoles = StaticUtilities.NumberHolesWithOutConnections(blast.Boreholes, IDsDragConnections);
                DragConnectionViewModel.LoadDeafultData();
            }
        }

        /// <summary>
        /// Undoes AfterBeMainStatus: labels return to black, and only when a configuration exists
        /// are the saved flags restored and the connections and isolines re-shown to match them.
        /// </summary>
        public override void BeforeLeaveMainStatus(Blast blast)
        {
            blast.Boreholes.ForEach(borehole => borehole.SetColorLabel(Colors.Black));
            if (blast.Configuration != null)
            {
                blast.Configuration.ShowDragConnection = showDragconnectionsConfigBakup;
                blast.Configuration.ShowIsolines = showIsolinesConfigBakup;
                blast.Boreholes.ForEach(borehole =>
                {
                    borehole.UpdateTriangleConnection();
                });
                SetVisibilityDragConnections(blast.Configuration.ShowDragConnection);
                SetVisibilityIsolines(blast.Configuration.ShowIsolines);
            }
        }

        public override void Camera1_PreviewCameraChanged(object sender, Ab3d.Common.Cameras.PreviewCameraChangedRoutedEventArgs e)
        {
            //nothing to do
        }

        /// <summary>
        /// Links two holes into the drag paths using the panel's delay and start time; nothing
        /// happens when the panel view model is absent.
        /// </summary>
        public override void GhostLineChangeHole(Borehole.Borehole holeFrom, Borehole.Borehole holeTo, Blast blast)
        {
            if (DragConnectionViewModel != null)
            {
                // Caches the calculator here, which the later deletion methods need before they do
                // anything.
                pathCalculation = blast.PathCalculation;
                DragPaths = blast.PathCalculation.ConnectDragTwoHoles(holeFrom, holeTo, DragPaths, DragConnectionViewModel.Delay, DragConnectionViewModel.StartTime);
                holeFrom.IsConnected = true;
                holeTo.IsConnected = true;
                DragConnectionViewModel.NonConnectedHoles = StaticUtilities.NumberHolesWithOutConnections(blast.Boreholes, ListIdHolesConnected());
            }
        }

        /// <summary>
        /// Collects both end IDs of every connection with duplicates removed; paths A→B and B→C
        /// give A, B, B, C, reduced to A, B, C.
        /// </summary>
        private List<string> ListIdHolesConnected()
        {
            List<string> IDsDragConnections = new();
            DragPaths.ForEach(path =>
            {
                path.Connections.ForEach(con =>
                {
                    IDsDragConnections.AddRange([con.BoreholeFrom.Item1, con.BoreholeTo.Item1]);
                });
            });
            IDsDragConnections = IDsDragConnections.Distinct().ToList();
            return IDsDragConnections;
        }

        /// <summary>
        /// Rebuilds the whole ID list on each call, so its cost grows with the total number of
        /// connections.
        /// </summary>
        public bool HoleHasConnection(string boreholeID)
        {
            List<string> IDsDragConnections = ListIdHolesConnected();
            return IDsDragConnections.Contains(boreholeID);
        }



        /// <summary>
        /// Rebuilds DragPaths from loaded connection records, marking both ends of each resolvable
        /// record as connected.
        /// </summary>
        public void LoadFileDragPathsConnections(List<DragConnectionModel> dragConnections, Blast blast)
        {
            if (pathCalculation == null)
                pathCalculation = blast.PathCalculation;
            Dictionary<string, Borehole.Borehole> dict = new();
            // Dictionary.Add throws if two boreholes share an Id.
            blast.Boreholes.ForEach(x => dict.Add(x.Id, x));

            List<(Borehole.Borehole, Borehole.Borehole)> ListHoles = [];
            dragConnections.ForEach(dragCon =>
            {
                // Records with a missing ID, or an ID that matches no borehole, add no hole pair.
                if (dragCon.IDBoreholeFrom != null && dragCon.IDBoreholeTo != null)
                {
                    Borehole.Borehole BOFrom = dict.GetValueOrDefault(dragCon.IDBoreholeFrom);
                    Borehole.Borehole BOTo = dict.GetValueOrDefault(dragCon.IDBoreholeTo);

                    if (BOFrom != null && BOTo != null)
                    {
                        BOFrom.IsConnected = true;
                        BOTo.IsConnected = true;
                        ListHoles.Add((dict[dragCon.IDBoreholeFrom], dict[dragCon.IDBoreholeTo]));
                    }
                }
            });
            DragPaths = pathCalculation.ConnectSeveralHolesDragConnections(ListHoles, dragConnections);
        }

        public override void KeyDownY(object data)
        {
            //Not aplicable
        }

        public override void KeyDownZ(object data)
        {
            //Not aplicable
        }

        /// <summary>
        /// Only a right-button press with a Blast passed as data is handled; other buttons are
        /// ignored.
        /// </summary>
        public override void ViewportBorder_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e, object data = null)
        {
            if (e.RightButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                if (data is Blast blast)
                {
                    RightMousePressed(sender, e, blast);
                }
            }
        }

        private void RightMousePressed(object sender, System.Windows.Input.MouseButtonEventArgs e, Blast blast)
        {
            // The right click deletes a connection only while Ctrl is held.
            if (blast != null && blast.Status != null && blast.Status.IsCtrlPressed())
            {
                DeleteCloseLine(blast);
            }
        }


        /// <summary>
        /// Removes the connection under the last mouse position and drops any path that becomes
        /// empty.
        /// </summary>
        public void DeleteCloseLine(Blast blast)
        {
            if (blast != null && blast.Configuration != null && blast.Status is AddDragPath dragStatus)
            {
                // Hit-tests against the connections of every path, using the stored last
                // mouse-move position rather than the click event's position.
                Connection connection = Connection.VerifyIfMouseClickTouchsAnyConnection(dragStatus.DragPaths.SelectMany(x => x.Connections).ToList(), blast.Configuration.LastMouseMovePosition);

                if (connection != null)
                {
                    
                    // Empty paths are collected first and removed after the ForEach, because
                    // List.ForEach throws if the list it walks is changed.
                    List<DragPath> pathsToRemove = new();

                    // Encontre e marque os paths que precisam ser removidos
                    dragStatus.DragPaths.ForEach(path =>
                    {
                        if (path.Connections.Contains(connection))
                        {
                            path.Connections.Remove(connection);
                        }
                        if (path.Connections.Count == 0)
                        {
                            pathsToRemove.Add(path);
                        }
                        
                    });
                 

                    foreach (var path in pathsToRemove)
                    {
                        // Rebuilds the path's first-point marker before the path is dropped from
                        // the list.
                        path.RecreateFirstPoint(blast);
                        dragStatus.DragPaths.Remove(path);
                    }
                                       

                    if (connection != null)
                    {
                        if (dragStatus.DragConnectionViewModel != null)
                        {
                            // The unconnected-hole count and the recalculation run only while the
                            // panel view model exists.
                            dragStatus.DragConnectionViewModel.NonConnectedHoles = StaticUtilities.NumberHolesWithOutConnections(blast.Boreholes, ListIdHolesConnected());
                            if (pathCalculation != null)
                            {
                                // The calculator receives the removed connection so it can rebuild
                                // the paths and their timing from the panel's start time.
                                List<Connection> connectionsToRemove = new() { connection };
                                DragPaths = pathCalculation.RemoveDragConnection(connectionsToRemove, DragPaths, dragStatus.DragConnectionViewModel.StartTime);
                                if (DragPaths.Count > 1)
                                {
                                    PathCalculation.UpdateColorsPaths(DragPaths.Cast<Path.Path>().ToList());
                                }

                            }
                            // Re-evaluates whether the two holes of the removed connection are
                            // still used by any other connection.
                            UpdateConnectionVisual(blast, connection);
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// A hole keeps IsConnected true if any remaining connection still uses it at either end;
        /// nothing changes if either hole is not found.
        /// </summary>
        public void UpdateConnectionVisual(Blast blast, Connection c)
        {
            Borehole.Borehole firstBorehole = blast.GetBoreholebyId(c.BoreholeFrom.Item1);
            Borehole.Borehole lastBorehole = blast.GetBoreholebyId(c.BoreholeTo.Item1);
            if (firstBorehole != null && lastBorehole != null)
            {
                firstBorehole.IsConnected = HoleHasConnection(c.BoreholeFrom.Item1);
                lastBorehole.IsConnected = HoleHasConnection(c.BoreholeTo.Item1);
            }
        }
  
   

        /// <summary>
        /// Removes connections whose holes no longer exist, then moves the remaining lines to the
        /// holes' current positions.
        /// </summary>
        private async Task<List<DragPath>> VerifyHolesAndConnection(List<DragPath> paths, Blast blast)
        {
            // Mova a existência de conexões inválidas para uma thread separada
            List<Connection> connectionsToRemove = [];

            // The search over all connections runs on the thread pool; a connection is kept only
            // if both its end IDs match an existing borehole.
            await Task.Run(() =>
            {
                var allboreHoles = blast.Boreholes;
                paths.ForEach(path =>
                {
                    connectionsToRemove.AddRange(path.Connections.Where(c =>
                        !allboreHoles.Any(b => c.BoreholeFrom.Item1 == b.Id) ||
                        !allboreHoles.Any(b => c.BoreholeTo.Item1 == b.Id)).ToList());
                });
            });

            // The removal itself runs after the await, back on the calling context.
            if (pathCalculation == null)
                pathCalculation = blast.PathCalculation;

            // Certifique-se de que esta parte do código é executada na thread principal novamente
            paths = pathCalculation.RemoveDragConnection(
                connectionsToRemove,
                paths,
                DragConnectionViewModel?.StartTime ?? blast.Configuration?.DelayDefault ?? 0
            );

            // Each removed connection also gets DeleteMe called on it after the paths are rebuilt.
            foreach (var delete in connectionsToRemove)
            {
                delete.DeleteMe();
            }

            if (paths.Count > 0)
            {
                paths.ForEach(path =>
                {
                    path.Connections.ForEach(con =>
                    {
                        Borehole.Borehole boreholeFrom = blast.Boreholes.Find(borehole => borehole.Id == con.BoreholeFrom.Item1);
                        Borehole.Borehole boreholeTo = blast.Boreholes.Find(borehole => borehole.Id == con.BoreholeTo.Item1);

                        // A line is moved only when a stored end position differs from the hole's
                        // current start position; the text update assumes the connection is a
                        // DragConnection.
                        if (con.BoreholeFrom.Item2 != boreholeFrom.StartPosition || con.BoreholeTo.Item2 != boreholeTo?.StartPosition)
                        {
                            con.UpdateLinePosition(con.BoreholeFrom.Item1, boreholeFrom.StartPosition, boreholeTo.StartPosition);
                            ((DragConnection)con).UpdateLineTextPosition();
                        }
                    });
                });
            }

            // Every path refreshes its first position, and each line's visibility follows the
            // configuration flag.
            paths.ForEach(path =>
            {
                path.UpdateFirstPosition();
                path.Connections.ForEach(c => c.Line.IsVisible = blast.Configuration.ShowDragConnection);
            });

            return paths;
        }



     

        /// <summary>
        /// Does nothing unless the calculator, the panel view model and the list are all set;
        /// recolouring happens only with more than one path.
        /// </summary>
        public void DeleteConnections(List<Connection> connections)
        {
            if (pathCalculation != null && DragConnectionViewModel != null && connections != null)
            {
                DragPaths = pathCalculation.RemoveDragConnection(connections, DragPaths, DragConnectionViewModel.StartTime);
                if (DragPaths.Count > 1)
                {
                    PathCalculation.UpdateColorsPaths(DragPaths.Cast<Path.Path>().ToList());
                }
            }
        }

        public override void VisualEventSource3D_MouseEnter(object sender, Ab3d.Common.EventManager3D.Mouse3DEventArgs e, object data = null)
        {
            //nothinhg to do here
        }

        public override void VisualEventSource3D_MouseLeave(object sender, Ab3d.Common.EventManager3D.Mouse3DEventArgs e, object data = null)
        {
            //nothinhg to do here
        }

        public override void VisualEventSource3D_MouseUp(object sender, Ab3d.Common.EventManager3D.MouseButton3DEventArgs e, object data = null)
        {
            //nothinhg to do here
        }

        /// <summary>
        /// Writes path timings onto the boreholes, then starts an isoline recalculation.
        /// </summary>
        internal void ApplyDragPathToBoreholes(Blast blast)
        {
            DragPaths.ForEach(path =>
            {
                // First() requires every path to hold at least one connection.
                DragConnection first = (DragConnection)path.Connections.First();
                // apply time from path to first borehole of connections
                Borehole.Borehole firstBorehole = blast.Boreholes.Find(hole => hole.Id == first.BoreholeFrom.Item1);
                if (firstBorehole != null)
                {
                    // The path's start time is given to the hole where its first connection
                    // begins.
                    firstBorehole.DetonatingTiming = path.StartTime;
                    firstBorehole.LabelHole?.DrawTimingOnVisual3D();
                }

                path.Connections.ForEach(connection =>
                {
                    // apply time from path to each hole of connections making a acc of time with delayTime
                    Borehole.Borehole firstBoreholeConnection = blast.Boreholes.Find(hole => hole.Id == connection.BoreholeFrom.Item1);
                    Borehole.Borehole lastBoreholeConnection = blast.Boreholes.Find(hole => hole.Id == connection.BoreholeTo.Item1);
                    if (firstBoreholeConnection != null && lastBoreholeConnection != null)
                    {
                        // Timings accumulate along the path: start 100, A→B time 25, B→C time 17
                        // gives A=100, B=125, C=142, which holds only when each connection's
                        // from-hole already has its timing from an earlier step.
                        lastBoreholeConnection.DetonatingTiming = ((DragConnection)connection).TimeConnection + firstBoreholeConnection.DetonatingTiming;
                        lastBoreholeConnection.LabelHole?.DrawTimingOnVisual3D();
                    }
                });
            });
            // apply isolines and visisiblyti of Isolines
            ShowIsolines(blast);
            if (blast != null && this.DragConnectionViewModel != null && blast.Configuration != null)
            {
                // Copies the panel's isoline interval into the borehole control view so both show
                // the same value.
                blast.GetXaml().BoreholeControlView.ViewModel.IsolinesInterval = this.DragConnectionViewModel.Isolines;
                SetVisibilityIsolines(blast.Configuration.ShowIsolines);
            }
        }

        /// <summary>
        /// Only marks the view as loading and starts the isolines operation; the drawing itself
        /// happens elsewhere.
        /// </summary>
        private void ShowIsolines(Blast blast)
        {
            blast.GetXaml().UserControl3DComponentViewModel.Loading = true;
            blast.StoplightIsolines.StartOperation();
            
        }

        /// <summary>
        /// Removes the isoline visuals from the scene before disposing their line nodes, then
        /// starts a fresh disposal list.
        /// </summary>
        public void ClearIsolines(Blast blast)
        {
            blast.GetXaml().IsolinesVisual3D.Children.Clear();
            _disposables?.Dispose();
            _disposables = new DisposeList();
        }

        /// <summary>
        /// Updates the panel flag only when it differs, then applies visibility to every tracked
        /// isoline visual.
        /// </summary>
        public void SetVisibilityIsolines(bool visibility)
        {
            if (DragConnectionViewModel != null)
            {
                if (visibility != DragConnectionViewModel.ShowIsolines)
                {
                    DragConnectionViewModel.ShowIsolines = visibility;
                }
            }
            currentLinhes.ForEach(isolinhe => isolinhe.IsVisible = visibility);
        }

        /// <summary>
        /// Writes the panel's borehole-number flag only when it differs; without a panel nothing
        /// happens.
        /// </summary>
        public void SetVisibilityNumber(bool visibility)
        {
            if (DragConnectionViewModel != null)
            {
                if (visibility != DragConnectionViewModel.ShowBoreholeNumber)
                {
                    DragConnectionViewModel.ShowBoreholeNumber = visibility;
                }
            }
        }

        /// <summary>
        /// Writes the panel's borehole-label flag only when it differs; without a panel nothing
        /// happens.
        /// </summary>
        public void SetVisibilityLabel(bool visibility)
        {
            if (DragConnectionViewModel != null)
            {
                if (visibility != DragConnectionViewModel.ShowBoreholeLabel)
                {
                    DragConnectionViewModel.ShowBoreholeLabel = visibility;
                }
            }
        }

        /// <summary>
        /// True only when line2 is line1 reversed: (P,Q) with (Q,P) is true, (P,Q) with (P,Q) is
        /// false; positions must match exactly.
        /// </summary>
        public static bool AreConnected((Vector3, Vector3) line1, (Vector3, Vector3) line2)
        {
            return line1.Item1 == line2.Item2 && line1.Item2 == line2.Item1;
        }

        /// <summary>
        /// Holes that are in no connection get a null timing, after which isolines are recomputed
        /// if they are shown and any hole still has a timing.
        /// </summary>
        internal void DeactivateNonConnectedBoreholes(Blast blast)
        {
            List<string> idsHoles = new();
            DragPaths.ForEach(path =>
            {
                path.Connections.ForEach(connection =>
                {
                    idsHoles.Add(connection.BoreholeFrom.Item1);
                    idsHoles.Add(connection.BoreholeTo.Item1);
                });
            });
            
            blast.Boreholes.ForEach(hole =>
            {
                if (!idsHoles.Any(idConnected => hole.Id == idConnected))
                {
                    hole.DetonatingTiming = null;
                }
            });
            // When the panel view model exists its ShowIsolines flag decides, and the
            // configuration flag is not consulted.
            if (DragConnectionViewModel != null)
            {
                if (DragConnectionViewModel.ShowIsolines && blast.HoleHaveTiming())
                {
                    ShowIsolines( blast);
                }
            }
            else if(blast.Configuration != null && blast.Configuration.ShowIsolines && blast.HoleHaveTiming())
            {
                ShowIsolines(blast);
            }
        }

        /// <summary>
        /// Showing calls ShowMe and recolours every path, even a single one; hiding calls
        /// HideDragPathOnScene on each path.
        /// </summary>
        internal void SetVisibilityDragConnections(
            bool showConnections)
        {
            if (showConnections)
            {
                DragPaths.ForEach(p =>
                {
                    p.ShowMe();
                });
                PathCalculation.UpdateColorsPaths(DragPaths.Cast<Path.Path>().ToList());
            }
            else
            {
                DragPaths.ForEach(p =>
                {
                    p.HideDragPathOnScene();
                });
            }
        }

        /// <summary>
        /// Async void like AfterBeMainStatus: the caller resumes at the await, and recolouring,
        /// isolines and visibility follow once verification ends.
        /// </summary>
        internal async void RecreateConnections(Blast blast)
        {
            DragPaths = await VerifyHolesAndConnection(DragPaths, blast);
            // Recolours whenever any path remains, unlike the deletion methods, which need more
            // than one.
            if (DragPaths.Count > 0)
            {
                PathCalculation.UpdateColorsPaths(DragPaths.Cast<Path.Path>().ToList());
            }
            if (blast.Configuration != null && blast.Configuration.ShowIsolines && blast.HoleHaveTiming())
            {
                ShowIsolines(blast);
            }
            if (blast.Configuration != null)
            {
                SetVisibilityDragConnections(blast.Configuration.ShowDragConnection);
            }
        }

        /// <summary>
        /// Hands every connection of every path to the calculator in one call; does nothing until
        /// the calculator and panel view model are set.
        /// </summary>
        internal void DeleteAllDragConnections(Blast blast)
        {
            if (pathCalculation != null && DragConnectionViewModel != null)
            {
                List<Connection> allConnections = new();
                DragPaths.ForEach(dragPath =>
                {
                    allConnections.AddRange(dragPath.Connections);
                });
                DragPaths = pathCalculation.RemoveDragConnection(allConnections, DragPaths, DragConnectionViewModel.StartTime);
                if (DragPaths.Count > 1)
                {
                    PathCalculation.UpdateColorsPaths(DragPaths.Cast<Path.Path>().ToList());
                }
            }
        }

        /// <summary>
        /// Gathers every connection that starts or ends at the given hole and removes them through
        /// DeleteConnections, with the same preconditions.
        /// </summary>
        internal void DeleteConnectionsFromHole(Borehole.Borehole first)
        {
            List<Connection> connections = new();
            DragPaths.ForEach(dragPath =>
            {
                dragPath.Connections.ForEach(connection =>
                {
                    if (connection.BoreholeFrom.Item1 == first.Id || connection.BoreholeTo.Item1 == first.Id)
                    {
                        connections.Add(connection);
                    }
                });
            });

            DeleteConnections(connections);
        }
    }
}
