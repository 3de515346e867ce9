/*
 * Turns the cursor's screen position over the XNA view into a terrain position on a background
 * thread and feeds it to the tools active in the current terrain status. Two BackgroundWorkers
 * form a chain: the auxiliary worker waits until the main worker is idle and a minimum time has
 * passed since timeNow, and its completion starts the main worker. The main worker resolves
 * MouseActualPosition with FindAltitud, stores the hit in shared fields, and moves markers, color
 * maps and edit handles. Its completion then rebuilds the pattern row preview. The properties
 * expose this shared cursor state to other code.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using File = System.IO.File;
using Application = System.Windows.Forms.Application;
using WinFormsGraphicsDevice.Class.Elements_Class;
using System.Collections.Concurrent;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using Color = Microsoft.Xna.Framework.Color;
using Point = System.Drawing.Point;
using WinFormsGraphicsDevice.MWD_api.Utils;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
    public partial class MouseEventsXNA
    {
        /// <summary>
        /// Owning control; the handlers reach the main form, terrain, configuration and camera
        /// through it.
        /// </summary>
        private XNAControl XNAControl;
        private MouseMove mouseMove = new MouseMove();
        /// <summary>
        /// Cursor screen point, read by the main worker as the input to FindAltitud.
        /// </summary>
        private Point mouseActualPosition;
        private List<DrawPoint> pointsZone = new List<DrawPoint>();
        private bool movePrepareRow=true;
        public MouseBoxDivision MouseBoxDivision = new MouseBoxDivision();
        /// <summary>
        /// Main worker: resolves the cursor to a terrain point and updates the tools; it is started
        /// by the auxiliary worker's completion handler.
        /// </summary>
        private BackgroundWorker BackgroundWorker;
        /// <summary>
        /// Throttle worker: its DoWork only waits, so its completion marks the moment the main
        /// worker may run again.
        /// </summary>
        private BackgroundWorker BackgroundWorkerAux;
        /// <summary>
        /// Last terrain point the cursor hit; a lookup that misses leaves it unchanged, so the
        /// tools keep the previous position.
        /// </summary>
        private Vector3 mouseActualPositionV3;
        /// <summary>
        /// Anchor for zooming: the cursor's terrain point on a hit, or the camera target on a miss.
        /// </summary>
        public Vector3 vector3RealToZoom;
        private FindAltitud.boolPlusPosition mouseActualPositionV3OnClick;
        /// <summary>
        /// Full result of the latest lookup, misses included, so readers must check founded before
        /// using position.
        /// </summary>
        private FindAltitud.boolPlusPosition mouseActualPositionV3OnClickMove;
        private Vector3 cameraPositionOnMiddleClick;
        private Vector3 cameraTargetOnMiddleClick;
        private Point mouseDownClickPosition;
        private float vAngleInitial;
        private float hAngleInitial;
        /// <summary>
        /// Hole whose burden or spacing handle follows the cursor in EditBurden and EditSpacing;
        /// null means nothing is being dragged.
        /// </summary>
        private Borehole boreholeToEditBurdenSpacing;
        private Borehole boreholeToEditBoretrackAzimuth;
        // Hole picked by the EditLength status, which no tool of this edition sets.
        private Borehole boreholeToEditLength;
        private double boreholeOriginalBoretrackAzimuth;
        private bool isMovingPointFromAddRow;
        private bool moveVectorElectronic;
        private bool addElectronicVectorCanMove;
        public GeometricalZone geometricZoneRadial;
        private Ruler rulerTextChange;
        private DateTime lastUpdateMouseWheel = DateTime.Now;
        private bool leftButoonPressed;
        private bool avoidAddPolygon;
        private bool avoidCreatePolyLinesTool;
        private CalculateValuesInPlanes calculateValuesInPlanes = new CalculateValuesInPlanes();
        private Vector3 newCamPosition;
        private int newCamPositionCounter;
        private float radioCamera;
        private float vangleStep;
        private float hangleStep;
        /// <summary>
        /// Reference time for the auxiliary worker's minimum delay; it is set here when the object
        /// is created.
        /// </summary>
        private DateTime timeNow = DateTime.Now;
        private BackgroundWorker backgroundWorkerMouseWheel;

        // Aggressive mode delay constants (heatmap-style performance)
        // These delays ensure UI updates wait for background calculations to complete
        private const double AggressiveMouseMoveWorkerDelayMs = 150.0; // Delay after BackgroundWorker completes
        private const double AggressiveMouseWheelDelayMs = 400.0; // Delay during zoom operations to allow background calculations

        public Vector3 MouseActualPositionV3
        {
            get { return mouseActualPositionV3; }
            set { mouseActualPositionV3 = value; }
        }

        public Point MouseActualPosition
        {
            get { return mouseActualPosition; }
            set { mouseActualPosition = value; }
        }

        public MouseMove MouseMove1
        {
            get { return mouseMove; }
            set { mouseMove = value; }
        }

        public bool IsMovingPointFromAddRow
        {
            get => isMovingPointFromAddRow;
            set => isMovingPointFromAddRow = value;
        }
        public List<DrawPoint> PointsZone
        {
            get => pointsZone;
            set => pointsZone = value;
        }
        public bool LeftButoonPressed
        {
            get => leftButoonPressed;
            set => leftButoonPressed = value;
        }

        public bool MovePrepareRow
        {
            get => movePrepareRow;
            set => movePrepareRow = value;
        }

        public Point MouseDownClickPosition
        {
            get => mouseDownClickPosition;
            set => mouseDownClickPosition = value;
        }

        public FindAltitud.boolPlusPosition MouseActualPositionV3OnClickMove
        {
            get => mouseActualPositionV3OnClickMove;
            set => mouseActualPositionV3OnClickMove = value;
        }

        /// <summary>
        /// Only wires the handlers; neither worker is started here, so the chain begins when
        /// BackgroundWorkerAux is run.
        /// </summary>
        public MouseEventsXNA(XNAControl XNAControl)
        {
            this.XNAControl = XNAControl;
            BackgroundWorker = new BackgroundWorker();
            BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            BackgroundWorkerAux = new BackgroundWorker();
            BackgroundWorkerAux.RunWorkerCompleted += BackgroundWorkerAux_RunWorkerCompleted;
            BackgroundWorkerAux.DoWork += BackgroundWorkerAux_DoWork;
        }

        /// <summary>
        /// Runs on a pool thread and only waits; the wait makes sure BackgroundWorker is no longer
        /// busy before the completion handler calls RunWorkerAsync, which throws
        /// InvalidOperationException on a busy worker.
        /// </summary>
        private void BackgroundWorkerAux_DoWork(object sender, DoWorkEventArgs e)
        {
            // Performance mode-aware delay to wait for BackgroundWorker completion
            if (this.XNAControl.getMain() != null && this.XNAControl.getMain().IsAggressivePerformanceEnabled)
            {
                // Aggressive mode: wait for BackgroundWorker and ensure minimum delay
                while (BackgroundWorker.IsBusy ||
                       (DateTime.Now - timeNow).TotalMilliseconds < AggressiveMouseMoveWorkerDelayMs)
                {
                    // Checks every 5 ms until the worker is idle and at least 150 ms have passed
                    // since timeNow; with the worker idle and timeNow 40 ms old, it waits about
                    // 110 ms more.
                    Thread.Sleep(5); // Short yield to check completion
                }
            }
            else
            {
                // Fast mode: minimal delay
                while (true)
                {
                    // Fast mode uses a fixed 100 ms floor instead of the constant and rechecks in
                    // a tight loop.
                    if (!BackgroundWorker.IsBusy && (DateTime.Now - timeNow).TotalMilliseconds>=100)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the throttle: the main worker starts only after the wait above has ended.
        /// </summary>
        private void BackgroundWorkerAux_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs after each lookup; in Pattern status with Update set, the row preview is rebuilt
        /// from the mouseActualPositionV3 just stored. It is skipped while a borehole is being
        /// moved, and any exception ends the refresh silently.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (this.XNAControl.getMain().IsMovingBorehole)
                {
                    return;
                }

                if (this.XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Pattern
                    && this.XNAControl.getMain().getTerrain().Pattern.Update)
                {
                    this.XNAControl.getMain().getTerrain().Pattern.updateArow(this.XNAControl, mouseActualPositionV3);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resolves MouseActualPosition to terrain coordinates and pushes a hit to each consumer
        /// shown below that tracks the cursor; it returns at once while a borehole is being moved,
        /// leaving all cursor fields untouched.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (this.XNAControl.getMain().IsMovingBorehole)
                {
                    return;
                }

                var findAltitudPosition = FindAltitud.GetXyzPosition(this.XNAControl.getMain(), MouseActualPosition);
                // Stored before the founded check, so a miss is visible to readers of
                // MouseActualPositionV3OnClickMove.
                MouseActualPositionV3OnClickMove = findAltitudPosition;
                if (findAltitudPosition.founded)
                {
                    this.XNAControl.getMain().setLabelPosition(findAltitudPosition.position);
                    mouseActualPositionV3 = findAltitudPosition.position;
                    // Both detonating-time color maps and the optional heat map get the same
                    // point, so their cursor readouts agree.
                    this.XNAControl.getMain().getTerrain().MapColorsDetonatingTime.updatePosition(mouseActualPositionV3);
                    this.XNAControl.getMain().getTerrain().MapColorsDetonatingTimeByIsoline.updatePosition(mouseActualPositionV3);
                    if (this.XNAControl.getMain().HeatMap != null)
                    {
                        this.XNAControl.getMain().HeatMap.updatePosition(mouseActualPositionV3);
                    }

                    vector3RealToZoom = findAltitudPosition.position;
                    // Outside MoveGeometricPoint status a pending point follows the cursor and its
                    // zone is rebuilt from its drawpoints; inside that status the switch below
                    // moves the point without touching the zone.
                    if (this.XNAControl.getMain().getTerrain().GeometricalPointToMove != null
                        && this.XNAControl.getMain().getConfiguration().getStatus() !=
                        Configuration.StatusTerrain.MoveGeometricPoint)
                    {
                        this.XNAControl.getMain().getTerrain().GeometricalPointToMove.update(
                            findAltitudPosition.position, 0.3f, this.XNAControl, Color.Red);
                        if (this.XNAControl.getMain().getTerrain().GeometricalPointToMove.geometricalZone != null)
                        {
                            this.XNAControl.getMain().getTerrain().GeometricalPointToMove.geometricalZone.update(
                                this.XNAControl.getMain().getTerrain().GeometricalPointToMove
                                    .geometricalZone.Drawpoints);
                        }
                    }

                    if (this.XNAControl.getMain().getTerrain().GeometricalPointToMove != null
                        && this.XNAControl.getMain().getTerrain().Pattern.Marker1 != null)
                    {
                        // The pattern line is refreshed when a point is pending and Marker1 is
                        // placed.
                        this.XNAControl.getMain().getTerrain().Pattern.Line.update();
                    }

                    switch (this.XNAControl.getMain().getConfiguration().getStatus())
                    {
                        case Configuration.StatusTerrain.EditAzimuthReference:
                            // The azimuth end point P2 follows the cursor only while the XNA left
                            // button reads Pressed, so hovering does not change the reference.
                            if (Mouse.GetState().LeftButton.ToString() == "Pressed")
                            {
                                this.XNAControl.getMain().getTerrain().AzimuthReference.P2 =
                                    findAltitudPosition.position;
                                this.XNAControl.getMain().getTerrain().AzimuthReference.IsCalculated =
                                    true;
                            }

                            break;
                        case Configuration.StatusTerrain.MovePoint:
                            this.XNAControl.getMain().getTerrain().ArrowMovePoint.update(Color.Red, findAltitudPosition);
                            break;
                        case Configuration.StatusTerrain.AddRow:
                            // In AddRow the arrow marker tracks the cursor only while a row point
                            // is being dragged.
                            if (IsMovingPointFromAddRow)
                            {
                                this.XNAControl.getMain().getTerrain().ArrowMovePoint.update(Color.Red, findAltitudPosition);
                            }

                            break;
                        case Configuration.StatusTerrain.MoveGeometricPoint:
                            if (this.XNAControl.getMain().getTerrain().GeometricalPointToMove != null)
                            {
                                this.XNAControl.getMain().getTerrain().GeometricalPointToMove.update(
                                    findAltitudPosition.position, 0.3f, this.XNAControl, Color.Red);
                            }
                            break;
                        case Configuration.StatusTerrain.EditBurden:
                            {
                                if (boreholeToEditBurdenSpacing != null)
                                {

                                    // Only the horizontal offset is applied: a hole at (10,20,5)
                                    // and a cursor at (13,24,2) give an offset of (3,4,-3) and a
                                    // burden point of (13,24,5), which keeps the hole's height.
                                    Vector3 newPositionTemp = findAltitudPosition.position - boreholeToEditBurdenSpacing.Position;
                                    newPositionTemp = boreholeToEditBurdenSpacing.Position + new Vector3(newPositionTemp.X, newPositionTemp.Y, 0);

                                    boreholeToEditBurdenSpacing.PositionBurden = newPositionTemp;
                                    boreholeToEditBurdenSpacing.UseBurdenVectorPosition = true;

                                }
                                break;
                            }
                        case Configuration.StatusTerrain.EditSpacing:
                            {
                                if (boreholeToEditBurdenSpacing != null)
                                {

                                    // Same flattening as EditBurden, written to the spacing handle
                                    // instead.
                                    Vector3 newPositionTemp = findAltitudPosition.position - boreholeToEditBurdenSpacing.Position;
                                    newPositionTemp = boreholeToEditBurdenSpacing.Position + new Vector3(newPositionTemp.X, newPositionTemp.Y, 0);

                                    boreholeToEditBurdenSpacing.PositionSpacing = newPositionTemp;
                                    boreholeToEditBurdenSpacing.UseSpacingVectorPostion = true;

                                }
                                break;
                            }
                        default:
                            break;
                    }
                  
                }
                else
                {
                    // On a miss the label is reset and zoom falls back to the camera target, while
                    // mouseActualPositionV3 keeps its last hit.
                    this.XNAControl.getMain().setLabelPosition();
                    vector3RealToZoom = this.XNAControl.getCamera().getTarget();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
